/*
 * Reads and writes the synch part shared by networked objects, and the bit-vector struct that
 * modifiers use. SynchFlags decides which state-name lists follow it: Parse reads a list and
 * Create writes it only when its bit is set, with the exclude list before the volatile list.
 */
using System.IO;
using static Solririo.UruPrpUtils;

namespace Solririo.PRPExplorer.PRPClasses
{
	/// <summary>
	/// The synch flags of a networked object, with the state lists they announce.
	/// </summary>
	public class plSynchedObject : hsKeyedObject
	{
		public const int kExcludePersistentState = 0x10;
		public const int kHasVolatileState = 0x40;

		public int SynchFlags;
		/// <summary>
		/// Empty by default, so an object built without parsing still has lists; they are written
		/// only under their flag bits.
		/// </summary>
		public UruString[] ExcludeStates = new UruString[0];
		public UruString[] VolatileStates = new UruString[0];

		public plSynchedObject()
		{
		}

		public plSynchedObject(IndexEntry idx, BinaryReader reader)
			: base(idx, reader)
		{
		}

		protected override BinaryReader Parse()
		{
			BinaryReader r = base.Parse();
			SynchFlags = r.ReadInt32();
			// With SynchFlags 0x50 both lists follow; with 0x10 only the exclude list follows.
			if ((SynchFlags & kExcludePersistentState) != 0)
				ExcludeStates = ReadStates(r);
			if ((SynchFlags & kHasVolatileState) != 0)
				VolatileStates = ReadStates(r);
			return r;
		}

		private static UruString[] ReadStates(BinaryReader r)
		{
			// A 16-bit count precedes the strings, so a list holds at most 65535 names.
			UruString[] states = new UruString[r.ReadUInt16()];
			for (int i = 0; i < states.Length; i++)
				states[i] = new UruString(r);
			return states;
		}

		private static void WriteStates(BinaryWriter writer, UruString[] states)
		{
			writer.Write((ushort)states.Length);
			foreach (UruString s in states)
				s.WriteOut(writer);
		}

		public override void Create(BinaryWriter writer)
		{
			base.Create(writer);
			writer.Write(SynchFlags);
			if ((SynchFlags & kExcludePersistentState) != 0)
				WriteStates(writer, ExcludeStates);
			if ((SynchFlags & kHasVolatileState) != 0)
				WriteStates(writer, VolatileStates);
		}
	}

	public class plModifier : plSynchedObject
	{
		public plModifier()
		{
		}

		public plModifier(IndexEntry idx, BinaryReader reader)
			: base(idx, reader)
		{
		}
	}

	/// <summary>
	/// A bit vector: a count of 32-bit words, then the words.
	/// </summary>
	public struct hsBitVector
	{
		public uint[] Data;

		public void Read(BinaryReader reader)
		{
			Data = new uint[reader.ReadUInt32()];
			for (int i = 0; i < Data.Length; i++)
				Data[i] = reader.ReadUInt32();
		}

		public void Write(BinaryWriter writer)
		{
			// A default struct has null Data, and then a count of 0 is written.
			uint[] data = Data ?? new uint[0];
			writer.Write((uint)data.Length);
			foreach (uint word in data)
				writer.Write(word);
		}
	}
}
