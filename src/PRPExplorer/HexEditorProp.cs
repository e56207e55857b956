/*
 * Puts a HexBox and a go-to button into the base class's properties panel, with the box loaded
 * from a copy of the object's data. Edits stay in that copy, and each typed digit calls the base
 * Changed. Only Apply puts the bytes into the object and calls WriteBack.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Solririo.PRPExplorer.Forms.HexEditor;
using static Solririo.UruPrpUtils;

namespace Solririo.PRPExplorer
{
	/// <summary>
	/// Shows an object's data as hex; edited bytes are written back to the page by Apply.
	/// </summary>
	public class HexEditorProp : UruObjectProperties
	{
		private HexBox.HexBox hexBox;
		private Button cmdGoTo;

		public HexEditorProp(UruObject unparsed, Form parent) : base(unparsed, parent)
		{
			ClientSize = new Size(616, 424);
			hexBox = new HexBox.HexBox();
			cmdGoTo = new Button();
			hexBox.Location = new Point(8, 56);
			hexBox.Size = new Size(600, 330);
			hexBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			hexBox.Data = (byte[])unparsed.ObjectData.Clone();
			hexBox.DataChanged += new EventHandler(hexBox_DataChanged);
			cmdGoTo.Text = "&Go To...";
			cmdGoTo.Location = new Point(528, 28);
			cmdGoTo.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			cmdGoTo.Click += new EventHandler(cmdGoTo_Click);
			pnlProperties.Controls.Add(hexBox);
			pnlProperties.Controls.Add(cmdGoTo);
		}

		public HexBox.HexBox Box
		{
			get { return hexBox; }
		}

		private void hexBox_DataChanged(object sender, EventArgs e)
		{
			Changed();
		}

		private void cmdGoTo_Click(object sender, EventArgs e)
		{
			GoToForm frm = new GoToForm();
			frm.offset = hexBox.SelectionStart;
			frm.ShowDialog(this);
			// The offset is read back whatever the dialog returned, and SelectionStart clamps it
			// to the data and scrolls to it.
			hexBox.SelectionStart = frm.offset;
			frm.Dispose();
			hexBox.Focus();
		}

		protected override void cmdApply_Click(object sender, EventArgs e)
		{
			// The bytes are cloned again so later edits in the box don't reach the array the
			// object now holds.
			mObject.ObjectData = (byte[])hexBox.Data.Clone();
			WriteBack();
		}
	}
}
