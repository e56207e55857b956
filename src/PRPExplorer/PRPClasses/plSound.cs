/*
 * Reads and writes the sound data of a page object: the synched-object part, then plSound's fixed
 * fields, two fade blocks, references and EAX settings, and for plWin32Sound a final channel byte.
 * Each class's Parse calls base.Parse first and each Create calls base.Create first, so both walk
 * the fields from base to derived. For a round trip, Create must emit exactly the sequence Parse
 * consumes. The most derived constructor calls Parse; plSound's own constructor does not.
 */
using System.IO;
using static Solririo.UruPrpUtils;

namespace Solririo.PRPExplorer.PRPClasses
{
	/// <summary>
	/// The part of a sound that every kind of sound shares.
	/// </summary>
	public class plSound : plSynchedObject
	{
		/// <summary>
		/// A bitset read from one uint, so several flags can be set at once; for example, 0x5 is a
		/// 3D looping sound.
		/// </summary>
		[System.Flags]
		public enum Property : uint
		{
			kPropIs3DSound = 0x1,
			kPropDisableLOD = 0x2,
			kPropLooping = 0x4,
			kPropAutoStart = 0x8,
			kPropLocalOnly = 0x10,
			kPropLoadOnlyOnCall = 0x20,
			kPropFullyDisabled = 0x40,
			kPropDontFade = 0x80,
			kPropIncidental = 0x100
		}

		public enum SoundType : byte
		{
			/// <summary>
			/// kSoundFX and kStartType are both 0; the type is stored in one byte.
			/// </summary>
			kStartType = 0,
			kSoundFX = kStartType,
			kAmbience = 1,
			kBackgroundMusic = 2,
			kGUISound = 3,
			kNPCVoices = 4
		}

		public class plFadeParams
		{
			public enum Type : byte
			{
				kLinear = 0,
				kLogarithmic = 1,
				kExponential = 2
			}

			public float LengthInSecs;
			public float VolStart;
			public float VolEnd;
			public Type FPType;
			public float CurrTime;
			public bool StopWhenDone;
			public bool FadeSoftVol;

			/// <summary>
			/// Fixed layout of 25 bytes: three floats, a type byte, a float, then each flag as a
			/// 32-bit word. Any nonzero word reads as true.
			/// </summary>
			public void Read(BinaryReader r)
			{
				LengthInSecs = r.ReadSingle();
				VolStart = r.ReadSingle();
				VolEnd = r.ReadSingle();
				FPType = (Type)r.ReadByte();
				CurrTime = r.ReadSingle();
				StopWhenDone = r.ReadUInt32() != 0;
				FadeSoftVol = r.ReadUInt32() != 0;
			}

			public void Write(BinaryWriter w)
			{
				w.Write(LengthInSecs);
				w.Write(VolStart);
				w.Write(VolEnd);
				w.Write((byte)FPType);
				w.Write(CurrTime);
				// Booleans go back as 1 or 0 in four bytes, so a word that was read as 7 is
				// written as 1.
				w.Write(StopWhenDone ? 1u : 0u);
				w.Write(FadeSoftVol ? 1u : 0u);
			}
		}

		public bool Playing;
		public double Time;
		public int MaxFalloff;
		public int MinFalloff;
		public float CurrVolume;
		public float DesiredVol;
		public int OuterVol;
		public int InnerCone;
		public int OuterCone;
		public float FadedVolume;
		public Property Properties;
		public SoundType SType;
		public byte Priority;
		public plFadeParams FadeInParams = new plFadeParams();
		public plFadeParams FadeOutParams = new plFadeParams();
		public UruObjectRef SoftVolume = new UruObjectRef();
		public UruObjectRef DataBuffer = new UruObjectRef();
		public plEAXSourceSettings EAXSettings = new plEAXSourceSettings();
		public UruObjectRef SoftOcclusion = new UruObjectRef();

		public plSound()
		{
		}

		public plSound(IndexEntry idx, BinaryReader reader)
			: base(idx, reader)
		{
		}

		protected override BinaryReader Parse()
		{
			BinaryReader r = base.Parse();
			// ReadBoolean takes one byte here, unlike the four-byte flags of plFadeParams.
			Playing = r.ReadBoolean();
			Time = r.ReadDouble();
			MaxFalloff = r.ReadInt32();
			MinFalloff = r.ReadInt32();
			CurrVolume = r.ReadSingle();
			DesiredVol = r.ReadSingle();
			OuterVol = r.ReadInt32();
			InnerCone = r.ReadInt32();
			OuterCone = r.ReadInt32();
			FadedVolume = r.ReadSingle();
			Properties = (Property)r.ReadUInt32();
			SType = (SoundType)r.ReadByte();
			Priority = r.ReadByte();
			FadeInParams.Read(r);
			FadeOutParams.Read(r);
			SoftVolume.ReadIn(r);
			DataBuffer.ReadIn(r);
			EAXSettings.Read(r);
			SoftOcclusion.ReadIn(r);
			return r;
		}

		public override void Create(BinaryWriter writer)
		{
			base.Create(writer);
			writer.Write(Playing);
			writer.Write(Time);
			writer.Write(MaxFalloff);
			writer.Write(MinFalloff);
			writer.Write(CurrVolume);
			writer.Write(DesiredVol);
			writer.Write(OuterVol);
			writer.Write(InnerCone);
			writer.Write(OuterCone);
			writer.Write(FadedVolume);
			writer.Write((uint)Properties);
			writer.Write((byte)SType);
			writer.Write(Priority);
			FadeInParams.Write(writer);
			FadeOutParams.Write(writer);
			SoftVolume.Write(writer);
			DataBuffer.Write(writer);
			EAXSettings.Write(writer);
			SoftOcclusion.Write(writer);
		}
	}

	/// <summary>
	/// A sound played through the Windows audio of the game (static or streaming).
	/// </summary>
	public sealed class plWin32Sound : plSound
	{
		public enum ChannelSelect : byte
		{
			kLeftChannel = 0,
			kRightChannel = 1
		}

		public ChannelSelect ChanSelect;

		public plWin32Sound()
		{
		}

		public plWin32Sound(IndexEntry idx, BinaryReader reader)
			: base(idx, reader)
		{
			// Runs after all base constructors have finished; the override chain reads plSound's
			// fields before the channel byte.
			Parse();
		}

		protected override BinaryReader Parse()
		{
			BinaryReader r = base.Parse();
			ChanSelect = (ChannelSelect)r.ReadByte();
			return r;
		}

		public override void Create(BinaryWriter writer)
		{
			base.Create(writer);
			writer.Write((byte)ChanSelect);
		}
	}
}
