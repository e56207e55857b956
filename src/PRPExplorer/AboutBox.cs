/*
 * Builds a fixed-size dialog with one label, holding the product name, version and a short
 * description, and a single OK button.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Solririo.PRPExplorer
{
	/// <summary>
	/// The program's name and version.
	/// </summary>
	internal class AboutBox : Form
	{
		public AboutBox()
		{
			Label lbl = new Label();
			lbl.Text = Application.ProductName + "\nVersion " + Application.ProductVersion + "\n\nAn editor for the .prp page files of Uru.";
			lbl.Location = new Point(12, 12);
			lbl.Size = new Size(300, 80);
			Button cmdOK = new Button();
			cmdOK.Text = "OK";
			cmdOK.Location = new Point(237, 100);
			cmdOK.DialogResult = DialogResult.OK;
			Controls.Add(lbl);
			Controls.Add(cmdOK);
			// The one button is both accept and cancel button, so Enter and Escape both end a
			// ShowDialog call with DialogResult.OK.
			AcceptButton = CancelButton = cmdOK;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = false;
			ClientSize = new Size(324, 136);
			Text = "About " + Application.ProductName;
		}
	}
}
