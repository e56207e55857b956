/*
 * Reads a sound buffer record, keeping only the OggFile string, the channel count and the sample
 * rate, which is stored as an int and converted to double. The layout is fixed, so every skipped
 * read must stay to keep the stream aligned.
 */
using System;
using System.IO;
using static Solririo.UruPrpUtils;

namespace Solririo.PRPExplorer.PRPClasses
{
	public sealed class plSoundBuffer:hsKeyedObject
	{
        #region DataMembers
		public UruString OggFile;
		public int Channels;
		public double Rate;
        #endregion

		public plSoundBuffer()
		{
		}

		public plSoundBuffer(IndexEntry idx, BinaryReader reader):
			base(idx, reader)
		{
			Parse();
		}

		protected override BinaryReader Parse()
		{
			BinaryReader r = base.Parse();
            
			r.ReadInt32();
			r.ReadInt32();
			OggFile.ReadIn(r);
			r.ReadInt16();
			Channels = r.ReadInt16();
			Rate = Convert.ToDouble(r.ReadInt32());
			r.ReadInt32();
			r.ReadInt16();
			r.ReadInt16();

			return null;
		}
	}
}
