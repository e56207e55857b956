using System;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace Solririo.PRPExplorer
{
	/// <summary>
	/// Unpacks the game's Python .pak files into .pyc files, and has the decompyle tool turn a
	/// .pyc back into source.
	/// </summary>
	public class Python
	{
		private const string WDYS = "whatdoyousee";
		private const uint DELTA = 0x9E3779B9;
		private static readonly byte[] PycHeader = { 0x2D, 0xED, 0x0D, 0x0A };

		public Python()
		{
		}

		/// <summary>
		/// Unpacks a .pak into outDir, one .pyc per entry.
		/// </summary>
		public Python(string pakPath, string outDir)
		{
			// The whole .pak is decrypted in memory before its directory is read.
			BinaryReader r = new BinaryReader(new MemoryStream(Decrypt(File.ReadAllBytes(pakPath))));
			uint count = r.ReadUInt32();
			for (uint i = 0; i < count; i++)
			{
				string name = Encoding.ASCII.GetString(r.ReadBytes(r.ReadUInt16()));
				uint offset = r.ReadUInt32();
				// Each entry's code sits at an absolute offset. The directory position is saved so
				// the next entry's name is read where this one ended.
				long next = r.BaseStream.Position;
				r.BaseStream.Position = offset;
				byte[] code = r.ReadBytes(r.ReadInt32());
				r.BaseStream.Position = next;

				// "foo.py" becomes "foo.pyc"; any other name gets ".pyc" appended.
				string pyc = Path.Combine(outDir, name.EndsWith(".py") ? name + "c" : name + ".pyc");
				using (BinaryWriter w = new BinaryWriter(File.Create(pyc)))
				{
					w.Write(PycHeader);
					// This writes four zero bytes, since the literal 0 is an Int32.
					w.Write(0);
					w.Write(code);
				}
			}
		}

		/// <summary>
		/// The plain data of a file in the "whatdoyousee" form (XTEA); other data as it is.
		/// </summary>
		public static byte[] Decrypt(byte[] data)
		{
			// Data shorter than the 16-byte header, or not starting with "whatdoyousee", is
			// returned unchanged, so plain files pass straight through.
			if (data.Length < 16 || Encoding.ASCII.GetString(data, 0, WDYS.Length) != WDYS)
				return data;
			uint[] key = UruPrpUtils.crossRef;
			// Bytes 12 to 15 hold the plain length. Decryption works in 8-byte blocks, so this
			// length is used at the end to cut off the last block's padding.
			int length = BitConverter.ToInt32(data, 12);
			byte[] plain = new byte[data.Length - 16];
			// A trailing piece shorter than 8 bytes is not decrypted and stays zero in plain.
			for (int b = 16; b + 8 <= data.Length; b += 8)
			{
				uint v0 = BitConverter.ToUInt32(data, b), v1 = BitConverter.ToUInt32(data, b + 4);
				// DELTA * 32 wraps to 0xC6EF3720 in 32 bits. It steps down by DELTA each round and
				// reaches 0 after the 32nd.
				uint sum = unchecked(DELTA * 32);
				for (int i = 0; i < 32; i++)
				{
					v1 -= (((v0 << 4) ^ (v0 >> 5)) + v0) ^ (sum + key[(sum >> 11) & 3]);
					sum -= DELTA;
					v0 -= (((v1 << 4) ^ (v1 >> 5)) + v1) ^ (sum + key[sum & 3]);
				}
				BitConverter.GetBytes(v0).CopyTo(plain, b - 16);
				BitConverter.GetBytes(v1).CopyTo(plain, b - 12);
			}
			// Math.Min stops a stored length larger than the data from growing the array with
			// zeros. A negative length makes Array.Resize throw.
			Array.Resize(ref plain, Math.Min(length, plain.Length));
			return plain;
		}

		/// <summary>
		/// Runs the decompyle tool, which writes the .py beside the .pyc.
		/// </summary>
		public void Decompyle(string pycPath)
		{
			// The path is quoted so a path with spaces reaches the tool as one argument.
			ProcessStartInfo psi = new ProcessStartInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "decompyle.exe"), "\"" + pycPath + "\"");
			psi.UseShellExecute = false;
			psi.CreateNoWindow = true;
			using (Process p = Process.Start(psi))
				p.WaitForExit();
		}
	}
}
