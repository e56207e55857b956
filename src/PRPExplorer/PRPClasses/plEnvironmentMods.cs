/*
 * Holds EAX audio settings for listeners and sound sources as plain public fields. The source
 * settings read and write themselves from a binary stream, field by field in a fixed order. Each
 * Write mirrors its Read exactly, so a record read and then written again gives the same bytes.
 * The source record begins with its Enabled flag, and the two nested soft-setting blocks follow
 * inline, starts before ends.
 */
using System.IO;

namespace Solririo.PRPExplorer.PRPClasses
{
    /// <summary>
    /// EAX Listener direct settings
    /// </summary>
    public class plEAXListenerMod : plSingleModifier
    {
		public uint Environment;
		public float EnvironmentSize;
		public float EnvironmentDiffusion;

		public int Room;
		public int RoomHF;
		public int RoomLF;
		public float DecayTime;
		public float DecayHFRation;
		public float DecayLFRatio;

		public int Reflections;
		public float ReflactionsDelay;

		public int Reverb;
		public float ReverbDelay;

		public float EchoTime;
		public float EchoDepth;

		public float ModulationTime;
		public float ModulationDepth;

		public float AirAbsorbtionHF;

		public float HFReference;
		public float LFReference;
		public float RoomRolloffFactor;

		public uint EFlags;

		/// <summary>
		/// This is created up front, so the field is never null before any value is assigned.
		/// </summary>
		public UruPrpUtils.UruObjectRef SoftVolume = new UruPrpUtils.UruObjectRef();
    }

    /// <summary>
    /// One occlusion block is 14 bytes: a 2-byte short followed by three 4-byte floats.
    /// </summary>
    public class plEAXSourceSoftSettings
    {
        public short Occlusion;
        public float OcclusionLFRatio;
        public float OcclusionRoomRatio;
        public float OcclusionDirectRatio;

        public void Read(BinaryReader r)
        {
            // Occlusion is a short, so the matching Write below uses the 2-byte overload and keeps
            // both sides in step.
            Occlusion = r.ReadInt16();
            OcclusionLFRatio = r.ReadSingle();
            OcclusionRoomRatio = r.ReadSingle();
            OcclusionDirectRatio = r.ReadSingle();
        }
        public void Write(BinaryWriter w)
        {
            w.Write(Occlusion);
            w.Write(OcclusionLFRatio);
            w.Write(OcclusionRoomRatio);
            w.Write(OcclusionDirectRatio);
        }
    }

    public class plEAXSourceSettings
    {
        /// <summary>
        /// A new object is disabled, so Write emits a single false byte and nothing else.
        /// </summary>
        public bool Enabled = false;
        public short Room;
        public short RoomHF;
        public bool RoomAuto;
        public bool RoomHFAuto;
        public short OutsideVolHF;
        public float AirAbsorptionFactor;
        public float RoomRolloffFactor;
        public float DopplerFactor;
        public float RolloffFactor;
        /// <summary>
        /// Both blocks are created here because Read fills them in place and never replaces them.
        /// </summary>
        public plEAXSourceSoftSettings SoftStarts = new plEAXSourceSoftSettings();
        public plEAXSourceSoftSettings SoftEnds = new plEAXSourceSoftSettings();
        public float OcclusionSoftValue;

        public void Read(BinaryReader r)
        {
            Enabled = r.ReadBoolean();
            // A disabled record ends after its flag byte, and the fields below keep whatever
            // values they already held.
            if (!Enabled) return;
            Room = r.ReadInt16();
            RoomHF = r.ReadInt16();
            RoomAuto = r.ReadBoolean();
            RoomHFAuto = r.ReadBoolean();
            OutsideVolHF = r.ReadInt16();
            AirAbsorptionFactor = r.ReadSingle();
            RoomRolloffFactor = r.ReadSingle();
            DopplerFactor = r.ReadSingle();
            RolloffFactor = r.ReadSingle();
            SoftStarts.Read(r);
            SoftEnds.Read(r);
            OcclusionSoftValue = r.ReadSingle();
        }
        /// <summary>
        /// An enabled record takes 57 bytes: flag 1, two shorts 4, two bools 2, a short 2, four
        /// floats 16, two soft blocks 28, and a final float 4.
        /// </summary>
        public void Write(BinaryWriter w)
        {
            w.Write(Enabled);
            // This early return must match the one in Read, or a reader would run past the end of
            // the record.
            if (!Enabled) return;
            w.Write(Room);
            w.Write(RoomHF);
            w.Write(RoomAuto);
            w.Write(RoomHFAuto);
            w.Write(OutsideVolHF);
            w.Write(AirAbsorptionFactor);
            w.Write(RoomRolloffFactor);
            w.Write(DopplerFactor);
            w.Write(RolloffFactor);
            SoftStarts.Write(w);
            SoftEnds.Write(w);
            w.Write(OcclusionSoftValue);
        }
    }
}
