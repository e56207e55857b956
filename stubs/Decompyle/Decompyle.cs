// Stand-in for the decompyle tool, which turns Python 2.2 bytecode (.pyc) back into source and
// which no registry serves. It does not decompile: it writes, beside the .pyc, a .py that lists
// what the .pyc holds (its size and the names and strings of its marshalled code), as comments.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

class Decompyle
{
	static int Main(string[] args)
	{
		if (args.Length != 1 || !File.Exists(args[0]))
		{
			Console.Error.WriteLine("usage: decompyle file.pyc");
			return 1;
		}
		byte[] pyc = File.ReadAllBytes(args[0]);
		if (pyc.Length < 8 || pyc[0] != 0x2D || pyc[1] != 0xED || pyc[2] != 0x0D || pyc[3] != 0x0A)
		{
			Console.Error.WriteLine(args[0] + " is not Python 2.2 bytecode.");
			return 1;
		}
		// Marshalled strings: 's' (or 't', interned), a 32-bit length, then the bytes.
		List<string> strings = new List<string>();
		for (int i = 8; i + 5 <= pyc.Length; i++)
		{
			if (pyc[i] != 's' && pyc[i] != 't')
				continue;
			int len = BitConverter.ToInt32(pyc, i + 1);
			if (len <= 0 || len > 256 || i + 5 + len > pyc.Length)
				continue;
			string s = Encoding.ASCII.GetString(pyc, i + 5, len);
			bool printable = true;
			foreach (char c in s)
				printable &= c >= 0x20 && c < 0x7F;
			if (printable)
			{
				strings.Add(s);
				i += 4 + len;
			}
		}
		StringBuilder py = new StringBuilder();
		py.AppendLine("# " + Path.GetFileName(args[0]) + ": " + (pyc.Length - 8) + " bytes of Python 2.2 bytecode.");
		py.AppendLine("# The decompyle stand-in lists its names and strings; it does not recover the source.");
		foreach (string s in strings)
			py.AppendLine("#   " + s);
		string outPath = Path.ChangeExtension(args[0], ".py");
		File.WriteAllText(outPath, py.ToString());
		return 0;
	}
}
