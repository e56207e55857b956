using System.IO;

namespace Solririo.PRPExplorer.PRPClasses
{
	/// <summary>
	/// Represents a Plasma PageID
	/// </summary>
	/// <remarks>
	/// <para>PageIDs are not a simple number, they are composed as follows
	/// <list type ="bullet">
	/// <item>first three bytes = creation prefix</item>
	/// <item>last byte = page index</item>
	/// </list>
	/// </para>
	/// </remarks>
	public struct PageID
	{
		public int SeqPrefix;
		public sbyte PageIndex;

		public PageID(int prefix, sbyte idx)
		{
			SeqPrefix = prefix;
			PageIndex = idx;
		}

		/// <summary>
		/// Splits the int little-endian: the low three bytes become SeqPrefix and the high byte
		/// becomes PageIndex. For example, 0x05123456 gives prefix 0x123456 and index 5.
		/// </summary>
		public static implicit operator PageID(int pageid)
		{
			MemoryStream strm = new MemoryStream();
			BinaryWriter w = new BinaryWriter(strm);
			BinaryReader r = new BinaryReader(strm);

			// strm is a little-endian stream...
			w.Write(pageid);
			strm.Seek(0, SeekOrigin.Begin);
			byte[] prefix = r.ReadBytes(3);
			PageID pgid;
			pgid.SeqPrefix = prefix[0] | prefix[1] << 8 | prefix[2] << 16;
			pgid.PageIndex = r.ReadSByte();
			r.Close();
			w.Close();
			strm.Close();
			return pgid;
		}

		/// <summary>
		/// This is the inverse of the conversion above. Only the low three bytes of SeqPrefix
		/// survive, and PageIndex becomes the high byte, so a negative index gives a negative int.
		/// </summary>
		public static implicit operator int (PageID pgid)
		{
			MemoryStream strm = new MemoryStream();
			BinaryWriter w = new BinaryWriter(strm);
			BinaryReader r = new BinaryReader(strm);

			// strm is a little-endian stream...
			byte[]prefix = System.BitConverter.GetBytes(pgid.SeqPrefix);
			w.Write(prefix[0]);
			w.Write(prefix[1]);
			w.Write(prefix[2]);
			w.Write(pgid.PageIndex);
			strm.Seek(0, SeekOrigin.Begin);
			int pageid = r.ReadInt32();
			r.Close();
			w.Close();
			strm.Close();
			return pageid;
		}
	}
}
