using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using AxMicrosoft.MediaPlayer.Interop;
using Microsoft.Win32;
using Solririo.PRPExplorer;
using Solririo.PRPExplorer.Controls;
using Solririo.PRPExplorer.Forms.SyntaxEditor;
using Solririo.PRPExplorer.PRPClasses;
using Xunit;
using static Solririo.UruPrpUtils;
using static Solririo.Tests.TestPage;

namespace Solririo.Tests
{
	public class PythonAndSoundTests
	{
		/// <summary>
		/// Layout: an int count, then for each name a ushort length, the ASCII name and an int
		/// offset, then one body per name. Each body is an int size of 6 + n, then 's', the int
		/// length, the name and '0'. For xDoor.py (8) and xKI.py (6) the index ends at 4 + 14 + 12
		/// = 30, so the offsets are 30 and 30 + 4 + 6 + 8 = 48.
		/// </summary>
		static byte[] Pak(params string[] names)
		{
			return Data(w =>
			{
				w.Write(names.Length);
				int offset = 4 + names.Sum(n => 2 + n.Length + 4);
				foreach (string n in names)
				{
					w.Write((ushort)n.Length);
					w.Write(Encoding.ASCII.GetBytes(n));
					w.Write(offset);
					offset += 4 + 6 + n.Length;
				}
				foreach (string n in names)
				{
					w.Write(6 + n.Length);
					w.Write((byte)'s');
					w.Write(n.Length);
					w.Write(Encoding.ASCII.GetBytes(n));
					w.Write((byte)'0');
				}
			});
		}

		static byte[] WhatDoYouSee(byte[] plain)
		{
			uint[] key = { 0x6C0A5452, 0x03827D0F, 0x3A170B92, 0x16DB7FC2 };
			// Zero-pads the input to a whole number of 8-byte blocks, e.g. 50 bytes become 56. The
			// true length is written ahead of the blocks so that a reader can drop the padding.
			byte[] padded = new byte[(plain.Length + 7) / 8 * 8];
			plain.CopyTo(padded, 0);
			return Data(w =>
			{
				// Writes the marker text and the plain length, then each block as two
				// little-endian uint values mixed over 32 rounds with the four-word key.
				w.Write(Encoding.ASCII.GetBytes("whatdoyousee"));
				w.Write(plain.Length);
				for (int b = 0; b < padded.Length; b += 8)
				{
					uint v0 = BitConverter.ToUInt32(padded, b), v1 = BitConverter.ToUInt32(padded, b + 4), sum = 0;
					for (int i = 0; i < 32; i++)
					{
						v0 += (((v1 << 4) ^ (v1 >> 5)) + v1) ^ (sum + key[sum & 3]);
						sum += 0x9E3779B9;
						v1 += (((v0 << 4) ^ (v0 >> 5)) + v0) ^ (sum + key[(sum >> 11) & 3]);
					}
					w.Write(v0);
					w.Write(v1);
				}
			});
		}

		[Fact]
		public void PakUnpacksEncryptedOrPlainAndDecompyles()
		{
			byte[] plain = Pak("xDoor.py", "xKI.py");
			// The same archive is fed first encrypted and then plain, and both must unpack to
			// identical files.
			foreach (byte[] pak in new[] { WhatDoYouSee(plain), plain })
			{
				string dir = Path.GetDirectoryName(Temp("x"));
				File.WriteAllBytes(Path.Combine(dir, "Python.pak"), pak);
				// Constructing Python with an archive path and a folder unpacks each script as a
				// .pyc into that folder.
				new Python(Path.Combine(dir, "Python.pak"), dir);
				byte[] pyc = File.ReadAllBytes(Path.Combine(dir, "xKI.pyc"));
				// The first four bytes must match the expected header. The name sits at offset 13:
				// 8 header bytes, then the 's' byte and its 4-byte length.
				Assert.Equal(new byte[] { 0x2D, 0xED, 0x0D, 0x0A }, pyc.Take(4));
				Assert.Equal("xKI.py", Encoding.ASCII.GetString(pyc, 13, 6));
				// 22 bytes: the 8-byte header plus the 6 + 8 body bytes of xDoor.py.
				Assert.Equal(8 + 6 + 8, File.ReadAllBytes(Path.Combine(dir, "xDoor.pyc")).Length);
				// Decompyle writes the .py beside the .pyc, and its text names the script in a
				// comment line.
				new Python().Decompyle(Path.Combine(dir, "xKI.pyc"));
				Assert.Contains("#   xKI.py", File.ReadAllText(Path.Combine(dir, "xKI.py")));
			}
		}

		[Fact]
		public void PythonFileModEditsAreWritten()
		{
			string path = Write(Temp("Teledahn_District_Shroom.prp"), "Teledahn", "Shroom", SampleObjects());
			PrpPage page = new PrpPage(path);
			PythonFileModProp w = new PythonFileModProp((plPythonFileMod)page.GetObject(0xA2, "cPythDoor"), null);
			// Connects the window's save path to the page, so that applied edits are written back
			// to the file.
			w.ReWrite = page.ReWrite;
			w.Show();
			TextBox file = (TextBox)Ui.Field(w, "File");
			Assert.Equal("xDoor", file.Text);
			// The edits are a new file name, removal of the string parameter, and a new bool
			// parameter with ID 7 and the value true.
			file.Text = "xDoorNew";
			Ui.Click(w, "Remove_Click");
			Ui.Click(w, "AddBool_Click");
			PyParamControl added = ((System.Collections.Generic.List<PyParamControl>)Ui.Field(w, "Params")).Last();
			int seen = 0;
			// ObjectChanged must fire as soon as the ID text changes, passing the control whose
			// Param already holds the parsed ID.
			added.ObjectChanged += s => seen = ((PyParamControl)s).Param.ID;
			((TextBox)Ui.Field(added, "ArgID")).Text = "7";
			Assert.Equal(7, seen);
			// A loaded float of -2.5 must show as -2.5 in the numeric input, so that control's
			// range must reach below zero.
			PyParamControl negative = new PyParamControl(new plPythonParameter { ID = 3, Param = new plPythonParameter.ParamEncapsulator(-2.5f) });
			Assert.Equal(-2.5m, ((NumericUpDown)Ui.Field(negative, "FloatInput")).Value);
			((ComboBox)Ui.Field(added, "BoolInput")).SelectedItem = bool.TrueString;
			Ui.Apply(w);
			w.Close();
			page.Close();

			// Reopening checks the saved mod: the new file name, the receiver kept, the int
			// parameter 5 kept, the string parameter gone and the new bool set to true.
			page = new PrpPage(path);
			plPythonFileMod pfm = (plPythonFileMod)page.GetObject(0xA2, "cPythDoor");
			Assert.Equal("xDoorNew", pfm.PyFile.Text);
			Assert.Equal("Logic", pfm.Receivers[0].ToString());
			Assert.Equal(new[] { 1, 7 }, pfm.Params.Select(p => p.ID));
			Assert.Equal(new[] { plPythonParameter.valueType.kInt, plPythonParameter.valueType.kBoolean }, pfm.Params.Select(p => p.Type).ToArray());
			Assert.Equal(5, pfm.Params[0].Param.NumData);
			Assert.True(pfm.Params[1].Param.BooData);
			page.Close();
		}

		[Fact]
		public void StringParametersKeepTheirBytesAndType()
		{
			// A parameter with ID 2, code 4 and a 4-byte value whose last byte, 0xE9, lies outside
			// ASCII. Write must give back exactly these bytes.
			byte[] data = Data(w => { w.Write(2); w.Write(4); w.Write(4); w.Write(new byte[] { (byte)'c', (byte)'a', (byte)'f', 0xE9 }); });
			plPythonParameter read = new plPythonParameter();
			read.Read(new BinaryReader(new MemoryStream(data)));
			Assert.Equal(data, Data(read.Write));
			Form form = new Form();
			PyParamControl loaded = new PyParamControl(read);
			PyParamControl added = new PyParamControl(plPythonParameter.EasyValueType.kString);
			form.Controls.AddRange(new Control[] { loaded, added });
			form.Show();
			// A loaded string parameter and a newly added one must both stay strings when given
			// numeric text such as 42.
			foreach (PyParamControl c in new[] { loaded, added })
			{
				((TextBox)Ui.Field(c, "ArgID")).Text = "2";
				((TextBox)Ui.Field(c, "StrIntInput")).Text = "42";
				Assert.Equal(plPythonParameter.valueType.kString, c.Param.Type);
				Assert.Equal("42", c.Param.Param.StrData);
			}
			form.Close();
		}

		[Fact]
		public void OpenShowsScriptDecompylingItFirstWhenNeeded()
		{
			string root = Path.GetDirectoryName(Temp("x"));
			string src = Path.Combine(root, "Python", "src");
			Directory.CreateDirectory(src);
			// m_WorkingDir is set to the root that holds Python/src, where the .pyc is written.
			MainForm.m_WorkingDir = root;
			// A minimal .pyc: the 4-byte header, four zero bytes, then an 's' string of length 4
			// holding door.
			File.WriteAllBytes(Path.Combine(src, "xDoor.pyc"), new byte[] { 0x2D, 0xED, 0x0D, 0x0A, 0, 0, 0, 0, (byte)'s', 4, 0, 0, 0, (byte)'d', (byte)'o', (byte)'o', (byte)'r' });
			string path = Write(Temp("Teledahn_District_Shroom.prp"), "Teledahn", "Shroom", SampleObjects());
			PrpPage page = new PrpPage(path);
			Form parent = new Form { IsMdiContainer = true };
			PythonFileModProp w = new PythonFileModProp((plPythonFileMod)page.GetObject(0xA2, "cPythDoor"), parent);
			// With only the .pyc present, Open decompyles it first, so the editor shows generated
			// text that names door.
			Ui.Click(w, "Open_Click");
			ScriptEditor editor = Application.OpenForms.OfType<ScriptEditor>().Last();
			Assert.Contains("#   door", editor.ScriptText);
			// Once a .py exists, Open shows its text as written; carriage returns are stripped
			// before the comparison.
			File.WriteAllText(Path.Combine(src, "xDoor.py"), "def x():\n    pass\n");
			Ui.Click(w, "Open_Click");
			editor = Application.OpenForms.OfType<ScriptEditor>().Last();
			Assert.Equal("def x():\n    pass\n", editor.ScriptText.Replace("\r", ""));
			RichTextBox text = (RichTextBox)Ui.Field(editor, "txtScript");
			// The keyword def in the first three characters is expected in blue.
			text.Select(0, 3);
			Assert.Equal(System.Drawing.Color.Blue.ToArgb(), text.SelectionColor.ToArgb());
			editor.Close();
			page.Close();
		}

		[Fact]
		public void SoundBufferWindowHandsPlayerTheOggFile()
		{
			// The window takes its folder from this registry value. The old value is saved and
			// then put back, or deleted if it was absent, in finally.
			RegistryKey key = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\UruExplorer");
			object stored = key.GetValue("URU Folder");
			key.SetValue("URU Folder", "/uru");
			try
			{
				PrpPage page = new PrpPage(Write(Temp("Teledahn_District_Shroom.prp"), "Teledahn", "Shroom", SampleObjects()));
				SoundBufferProp w = new SoundBufferProp((plSoundBuffer)page.GetObject(0x29, "Wind.ogg"), null);
				AxWindowsMediaPlayer player = (AxWindowsMediaPlayer)Ui.Field(w, "OggPlayer");
				Assert.Equal("Wind.ogg", ((TextBox)Ui.Field(w, "txtOggFile")).Text);
				// The player URL joins the stored folder, sfx and the buffer's ogg name. The rate
				// of 22050 comes from the sample sound buffer.
				Assert.Equal("/uru\\sfx\\Wind.ogg", player.URL);
				Assert.Equal(22050.0, player.settings.rate);
				// Each button must move the player into the matching play state.
				Ui.Click(w, "btnPlay_Click");
				Assert.Equal(WMPPlayState.wmppsPlaying, player.playState);
				Ui.Click(w, "btnPause_Click");
				Assert.Equal(WMPPlayState.wmppsPaused, player.playState);
				Ui.Click(w, "btnStop_Click");
				Assert.Equal(WMPPlayState.wmppsStopped, player.playState);
				page.Close();
			}
			finally
			{
				if (stored != null)
					key.SetValue("URU Folder", stored);
				else
					key.DeleteValue("URU Folder", false);
			}
		}
	}
}
