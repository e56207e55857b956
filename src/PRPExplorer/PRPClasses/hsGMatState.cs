/*
 * Holds a material state as five 32-bit flag words and moves them between a binary stream and
 * typed enum fields. Read and Write use the same fixed order (blend, clamp, shade, Z, misc), so
 * reading and then writing reproduces the same twenty bytes. The casts keep any bits that no enum
 * member names.
 */
using System;
using System.IO;

namespace Solririo.PRPExplorer.PRPClasses
{
	/// <summary>
	/// Summary description for hsGMatState.
	/// </summary>
	public class hsGMatState
	{
		[Flags]
		public enum hsGMatBlendFlags : uint
		{
			kBlendTest					= 0x00000001,
			kBlendAlpha					= 0x00000002,
			kBlendMult					= 0x00000004,
			kBlendAdd					= 0x00000008,
			kBlendAddColorTimesAlpha	= 0x00000010,
			kBlendAntiAlias				= 0x00000020,
			kBlendDetail				= 0x00000040,
			kBlendNoColor				= 0x00000080,
			kBlendMADD					= 0x00000100,
			kBlendDot3					= 0x00000200,
			kBlendAddSigned				= 0x00000400,
			kBlendAddSigned2X			= 0x00000800,
			/// <summary>
			/// Combined mask: 0xf5e is Alpha, Mult, Add, AddColorTimesAlpha, Detail, MADD, Dot3,
			/// AddSigned and AddSigned2X together, leaving out Test, AntiAlias and NoColor.
			/// </summary>
			kBlendMask					= 0x00000f5e,
			kBlendInvertAlpha			= 0x00001000,
			kBlendInvertColor			= 0x00002000,
			kBlendAlphaMult				= 0x00004000,
			kBlendAlphaAdd				= 0x00008000,
			kBlendNoVtxAlpha			= 0x00010000,
			kBlendNoTexColor			= 0x00020000,
			kBlendNoTexAlpha			= 0x00040000,
			kBlendInvertVtxAlpha		= 0x00080000,
			kBlendAlphaAlways			= 0x00100000,
			kBlendInvertFinalColor		= 0x00200000,
			kBlendInvertFinalAlpha		= 0x00400000,
			kBlendEnvBumpNext			= 0x00800000,
			kBlendSubtract				= 0x01000000,
			kBlendRevSubtract			= 0x02000000,
			kBlendAlphaTestHigh			= 0x04000000
		}

		[Flags]
		public enum hsGMatClampFlags : uint
		{
			kClampTextureU		= 0x1,
			kClampTextureV		= 0x2,
			/// <summary>
			/// Both axes together, 0x1 | 0x2.
			/// </summary>
			kClampTexture		= 0x3
		}

		[Flags]
		public enum hsGMatMiscFlags : uint
		{
			kMiscWireFrame			= 0x00000001,
			kMiscDrawMeshOutlines	= 0x00000002,
			kMiscTwoSided			= 0x00000004,
			kMiscDrawAsSplats		= 0x00000008,
			kMiscAdjustPlane		= 0x00000010,
			kMiscAdjustCylinder		= 0x00000020,
			kMiscAdjustSphere		= 0x00000040,
			/// <summary>
			/// Union of the three adjust modes: 0x10 | 0x20 | 0x40 = 0x70.
			/// </summary>
			kMiscAdjust				= 0x00000070,
			kMiscTroubledLoner		= 0x00000080,
			kMiscBindSkip			= 0x00000100,
			kMiscBindMask			= 0x00000200,
			kMiscBindNext			= 0x00000400,
			kMiscLightMap			= 0x00000800,
			kMiscUseReflectionXform	= 0x00001000,
			kMiscPerspProjection	= 0x00002000,
			kMiscOrthoProjection	= 0x00004000,
			/// <summary>
			/// Either projection: 0x2000 | 0x4000 = 0x6000.
			/// </summary>
			kMiscProjection			= 0x00006000,
			kMiscRestartPassHere	= 0x00008000,
			kMiscBumpLayer			= 0x00010000,
			kMiscBumpDu				= 0x00020000,
			kMiscBumpDv				= 0x00040000,
			kMiscBumpDw				= 0x00080000,
			/// <summary>
			/// The three bump channel bits Du, Dv and Dw: 0x20000 | 0x40000 | 0x80000 = 0xE0000.
			/// </summary>
			kMiscBumpChans			= 0x000E0000,
			kMiscNoShadowAlpha		= 0x00100000,
			kMiscUseRefractionXform	= 0x00200000,
			kMiscCam2Screen			= 0x00400000,
			/// <summary>
			/// Covers only the low eight bits, WireFrame through TroubledLoner, and none of the
			/// bind, projection or bump bits above them.
			/// </summary>
			kAllMiscFlags			= 0x000000FF
		}

		[Flags]
		public enum hsGMatShadeFlags : uint
		{
			kShadeSoftShadow			= 0x00000001,
			kShadeNoProjectors			= 0x00000002,
			kShadeEnvironMap			= 0x00000004,
			kShadeVertexShade			= 0x00000020,
			kShadeNoShade				= 0x00000040,
			/// <summary>
			/// Shares 0x40 with kShadeNoShade, so both names are the same value and ToString prints
			/// only one of them.
			/// </summary>
			kShadeBlack					= 0x00000040,
			kShadeSpecular				= 0x00000080,
			kShadeNoFog					= 0x00000100,
			kShadeWhite					= 0x00000200,
			kShadeSpecularAlpha			= 0x00000400,
			kShadeSpecularColor			= 0x00000800,
			kShadeSpecularHighlight		= 0x00001000,
			kShadeVertColShade			= 0x00002000,
			kShadeInherit				= 0x00004000,
			kShadeIgnoreVtxIllum		= 0x00008000,
			kShadeEmissive				= 0x00010000,
			kShadeReallyNoFog			= 0x00020000
		}


		[Flags]
		public enum hsGMatZFlags : uint
		{
			kZIncLayer		= 0x1,
			kZClearZ		= 0x4,
			kZNoZRead		= 0x8,
			kZNoZWrite		= 0x10,
			/// <summary>
			/// The depth-buffer bits ClearZ, NoZRead and NoZWrite: 0x4 | 0x8 | 0x10 = 0x1C;
			/// IncLayer and LODBias lie outside it.
			/// </summary>
			kZMask			= 0x1C,
			kZLODBias		= 0x20
		}

		public hsGMatBlendFlags BlendFlags;
		public hsGMatClampFlags ClampFlags;
		public hsGMatShadeFlags ShadeFlags;
		public hsGMatZFlags ZFlags;
		public hsGMatMiscFlags MiscFlags;

		/// <summary>
		/// Needs 20 bytes ahead; on a shorter stream BinaryReader throws EndOfStreamException, and
		/// the fields read before that point keep their new values.
		/// </summary>
		public void Read(BinaryReader r)
		{
			this.BlendFlags = (hsGMatBlendFlags)r.ReadUInt32();
			this.ClampFlags = (hsGMatClampFlags)r.ReadUInt32();
			this.ShadeFlags = (hsGMatShadeFlags)r.ReadUInt32();
			this.ZFlags = (hsGMatZFlags)r.ReadUInt32();
			this.MiscFlags = (hsGMatMiscFlags)r.ReadUInt32();
		}
		public void Write(BinaryWriter w)
		{
			// The order must match Read so that a file round-trips.
			w.Write((uint)this.BlendFlags);
			w.Write((uint)this.ClampFlags);
			w.Write((uint)this.ShadeFlags);
			w.Write((uint)this.ZFlags);
			w.Write((uint)this.MiscFlags);
		}
	}
}
