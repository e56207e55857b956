/*
 * Parses a material object from a page. After the base fields it reads load flags, composition
 * flags, the layer count and the light-map count, then both lists of object references, and
 * ignores whatever follows; Create writes the same fields in the same order. GetFirstTexRef
 * resolves layers through the global MainForm.prpIDs page table to find the first layer whose
 * texture is a mipmap.
 */
using System.IO;
using System.Windows.Forms;
using static Solririo.UruPrpUtils;

namespace Solririo.PRPExplorer.PRPClasses
{
	/// <summary>
	/// Summary description for hsGMaterial.
	/// </summary>
	public sealed class hsGMaterial: plSynchedObject
	{
		public uint LoadFlags;
		public hsGCompFlags CompFlags;
		public UruObjectRef[] Layers;
		public UruObjectRef[] LightMaps;

		public enum UpdateFlags
		{
			kUpdateAgain				= 0x01
		}

		public enum hsGCompFlags : uint
		{
			kCompShaded				= 0x00000001,
			kCompEnvironMap			= 0x00000002,
			kCompProjectOnto		= 0x00000004,
			kCompSoftShadow			= 0x00000008,
			kCompSpecular			= 0x00000010,
			kCompTwoSided			= 0x00000020,
			kCompDrawAsSplats		= 0x00000040,
			kCompAdjusted			= 0x00000080,
			kCompNoSoftShadow		= 0x00000100,
			kCompDynamic			= 0x00000200,
			kCompDecal				= 0x00000400,
			kCompIsEmissive			= 0x00000800,
			kCompIsLightMapped		= 0x00001000,
			kCompNeedsBlendChannel	= 0x00002000
		}

		public hsGMaterial()
		{
		}

		public hsGMaterial(IndexEntry idx, BinaryReader reader)
			: base(idx, reader)
		{
			Parse();
		}

		protected override BinaryReader Parse()
		{
			BinaryReader r = base.Parse();

			this.LoadFlags = r.ReadUInt32();
			this.CompFlags = (hsGCompFlags)r.ReadUInt32();
			// Both counts come before either list, so they are read together here, and Create
			// writes them the same way.
			int numLayers = ReadCount(r);
			int numLightMaps = ReadCount(r);
			Layers = new UruObjectRef[numLayers];
			for (int i = 0; i < numLayers; i++)
			{
				Layers[i] = new UruObjectRef();
				Layers[i].ReadIn(r);
			}
			LightMaps = new UruObjectRef[numLightMaps];
			for (int i = 0; i < numLightMaps; i++)
			{
				LightMaps[i] = new UruObjectRef();
				LightMaps[i].ReadIn(r);
			}

			// Right now I don't care about the rest of this data.

			return null;
		}

		/// <summary>
		/// Rejects a negative count. On a seekable stream it also rejects a count larger than the
		/// bytes left; for example, a count of 1000 with 200 bytes remaining throws before the
		/// array is allocated. On a stream that can't seek, only the sign is checked.
		/// </summary>
		private static int ReadCount(BinaryReader r)
		{
			int count = r.ReadInt32();
			Stream s = r.BaseStream;
			if (count < 0 || (s.CanSeek && count > s.Length - s.Position))
				throw new InvalidDataException("Object reference count exceeds the remaining data.");
			return count;
		}

		public override void Create(BinaryWriter writer)
		{
			base.Create(writer);
			writer.Write(this.LoadFlags);
			writer.Write((uint)this.CompFlags);
			// Layers and LightMaps must be non-null here, filled either by Parse or by the caller,
			// because their lengths become the counts.
			writer.Write(this.Layers.Length);
			writer.Write(this.LightMaps.Length);
			foreach(UruObjectRef lay in this.Layers)
			{
				lay.Write(writer);
			}
			foreach(UruObjectRef lm in this.LightMaps)
			{
				lm.Write(writer);
			}
		}

		/// <summary>
		/// Returns the descriptor of the layer itself, not of its mipmap, or a new empty
		/// UruObjectDesc when no layer qualifies. Each reference is looked up by its page id in
		/// MainForm.prpIDs and by its string form within that page, so those pages must already be
		/// loaded.
		/// </summary>
		public UruObjectDesc GetFirstTexRef()
		{
			UruObjectDesc texRef = new UruObjectDesc();
			UruObjectDesc layref;
			bool got = false;
			foreach(UruObjectRef oref in Layers)
			{
				UruObjectRef lr = (oref);
				layref = lr.ObjectDesc;
				switch(lr.ObjectDesc.ObjectType)
				{
					case (ushort)ObjectType.Layer :
						plLayer layer = (plLayer)((PrpPage)(MainForm.prpIDs[layref.PageId])).GetObject((ushort)ObjectType.Layer, layref.ToString());
						layref = (layer.Texture.ObjectDesc);
						if(layref.ObjectType == (ushort)ObjectType.MipMap)
						{
							texRef = layer.ObjectDesc;
							got = true;
						}
						break;
					case (ushort)ObjectType.LayerAnimation :
						plLayerAnimation layanim = (plLayerAnimation)((PrpPage)(MainForm.prpIDs[layref.PageId])).GetObject((ushort)ObjectType.LayerAnimation, lr.ToString());
						// Follows animations that wrap other animations until the wrapped
						// reference is something else. Only a plain Layer at the end of the chain
						// is checked for a mipmap; anything else skips this entry.
						while (layanim.LayerRef.ObjectDesc.ObjectType == (ushort)ObjectType.LayerAnimation)
							layanim = (plLayerAnimation)((PrpPage)(MainForm.prpIDs[layanim.LayerRef.ObjectDesc.PageId])).GetObject((ushort)ObjectType.LayerAnimation, layanim.LayerRef.ToString());
						if (layanim.LayerRef.ObjectDesc.ObjectType != (ushort)ObjectType.Layer)
							break;
						layref = layanim.LayerRef.ObjectDesc;
						layer = (plLayer)((PrpPage)(MainForm.prpIDs[layref.PageId])).GetObject((ushort)ObjectType.Layer, layref.ToString());
						layref = (layer.Texture.ObjectDesc);
						if(layref.ObjectType == (ushort)ObjectType.MipMap)
						{
							texRef = layer.ObjectDesc;
							got = true;
						}
						break;
					default :
						break;
				}
				// Stops at the first match, so later layers are never resolved.
				if(got)
					break;
			}
			return texRef;
		}
	}
}
