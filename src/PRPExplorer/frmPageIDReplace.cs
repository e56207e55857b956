/*
 * Dialog that collects an original and a new page ID and page type. OK parses all four boxes and,
 * only if every one parses, clears Canceled and closes with DialogResult.OK. Any other way out
 * leaves Canceled true.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Solririo.PRPExplorer
{
	/// <summary>
	/// Asks for the page ID and page type to replace in object files, and their new values
	/// (decimal, or hexadecimal with 0x).
	/// </summary>
	internal class frmPageIDReplace : Form
	{
		private TextBox txtOrigID, txtNewID, txtOrigType, txtNewType;
		public int OrigID, NewID;
		public short OrigType, NewType;
		public bool Canceled = true;

		public frmPageIDReplace()
		{
			txtOrigID = AddRow("Original Page ID:", 0);
			txtOrigType = AddRow("Original Page Type:", 1);
			txtNewID = AddRow("New Page ID:", 2);
			txtNewType = AddRow("New Page Type:", 3);
			// The two type boxes start at 0, so only the ID boxes need typing when the type stays
			// 0.
			txtOrigType.Text = txtNewType.Text = "0";
			Button cmdOK = new Button();
			cmdOK.Text = "OK";
			cmdOK.Location = new Point(112, 136);
			cmdOK.Click += new EventHandler(cmdOK_Click);
			Button cmdCancel = new Button();
			cmdCancel.Text = "Cancel";
			cmdCancel.Location = new Point(200, 136);
			cmdCancel.DialogResult = DialogResult.Cancel;
			Controls.Add(cmdOK);
			Controls.Add(cmdCancel);
			AcceptButton = cmdOK;
			CancelButton = cmdCancel;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			ClientSize = new Size(288, 170);
			Text = "Replace Page ID";
		}

		private TextBox AddRow(string caption, int row)
		{
			Label lbl = new Label();
			lbl.Text = caption;
			// Each row sits 30 pixels below the last, and its label 4 pixels lower than its box;
			// row 3 puts its box at y 98, above the buttons at 136.
			lbl.Location = new Point(8, 12 + row * 30);
			lbl.Size = new Size(120, 20);
			TextBox txt = new TextBox();
			txt.Location = new Point(136, 8 + row * 30);
			txt.Size = new Size(140, 20);
			Controls.Add(lbl);
			Controls.Add(txt);
			return txt;
		}

		private static long Parse(TextBox txt)
		{
			string s = txt.Text.Trim();
			if (s.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
				return long.Parse(s.Substring(2), NumberStyles.HexNumber);
			return long.Parse(s);
		}

		private void cmdOK_Click(object sender, EventArgs e)
		{
			try
			{
				OrigID = (int)Parse(txtOrigID);
				NewID = (int)Parse(txtNewID);
				OrigType = (short)Parse(txtOrigType);
				NewType = (short)Parse(txtNewType);
			}
			catch (Exception ex) when (ex is FormatException || ex is OverflowException)
			{
				MessageBox.Show(this, "Please enter numbers (decimal, or hexadecimal with 0x).", "Replace Page ID");
				return;
			}
			// Reached only when all four boxes parsed. A failure part way returns above with the
			// earlier fields already assigned and Canceled still true.
			Canceled = false;
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
