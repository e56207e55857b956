using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Solririo.PRPExplorer.Forms.SyntaxEditor
{
	/// <summary>
	/// A plain editor for a script: it shows the file, colours the words its syntax file lists,
	/// and saves it.
	/// </summary>
	public class ScriptEditor : Form
	{
		private RichTextBox txtScript;
		private MainMenu mnuMain;
		private string fileName;
		private HashSet<string> keywords = new HashSet<string>();

		public ScriptEditor(string file, string syntaxFile)
		{
			fileName = file;
			txtScript = new RichTextBox();
			txtScript.Dock = DockStyle.Fill;
			txtScript.Font = new Font(FontFamily.GenericMonospace, 10);
			txtScript.AcceptsTab = true;
			txtScript.WordWrap = false;
			mnuMain = new MainMenu();
			MenuItem mnuFile = mnuMain.MenuItems.Add("&File");
			mnuFile.MenuItems.Add(new MenuItem("&Save", new EventHandler(mnuSave_Click), Shortcut.CtrlS));
			mnuFile.MenuItems.Add(new MenuItem("&Close", new EventHandler(mnuClose_Click)));
			Menu = mnuMain;
			Controls.Add(txtScript);
			ClientSize = new Size(640, 480);
			Text = Path.GetFileName(file);

			// A relative syntax path is taken from the program's folder, not the working
			// directory.
			if (!Path.IsPathRooted(syntaxFile))
				syntaxFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, syntaxFile);
			// With no syntax file the set stays empty and nothing is coloured.
			if (File.Exists(syntaxFile))
				foreach (string word in File.ReadAllLines(syntaxFile))
					if (word.Trim().Length > 0)
						keywords.Add(word.Trim());
			txtScript.Text = File.ReadAllText(file);
		}

		// The colours are set once the text box has its window; before, they are lost.
		protected override void OnLoad(EventArgs e)
		{
			Colour();
			// The loaded, coloured text counts as unchanged until the user edits it.
			txtScript.Modified = false;
			base.OnLoad(e);
		}

		public string ScriptText
		{
			get { return txtScript.Text; }
		}

		/// <summary>
		/// Colours the keywords of the script.
		/// </summary>
		private void Colour()
		{
			txtScript.SelectAll();
			txtScript.SelectionColor = Color.Black;
			// Only whole words are tested, so an entry containing punctuation or spaces never
			// matches.
			foreach (Match m in Regex.Matches(txtScript.Text, @"\b\w+\b"))
			{
				if (!keywords.Contains(m.Value))
					continue;
				txtScript.Select(m.Index, m.Length);
				txtScript.SelectionColor = Color.Blue;
			}
			// Drops the last keyword selection and puts the caret at the start.
			txtScript.Select(0, 0);
		}

		public void Save()
		{
			File.WriteAllText(fileName, txtScript.Text);
			txtScript.Modified = false;
		}

		private void mnuSave_Click(object sender, EventArgs e)
		{
			Save();
		}

		private void mnuClose_Click(object sender, EventArgs e)
		{
			Close();
		}
	}
}
