/*
 * Shows one object reference as a link label, with a small "..." button docked to its right. Both
 * click handlers look up the hosting UruObjectProperties form when clicked and act through its
 * ShowProperties and ShowSelector delegates. On a form of another type, or with those delegates
 * unset, a click does nothing. A pick confirmed with OK replaces the selection and then raises
 * ObjectChanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using static Solririo.UruPrpUtils;

namespace Solririo.PRPExplorer
{
	/// <summary>
	/// One reference of an object: shows the referenced object's name, opens its window when
	/// clicked, and lets another be picked through the window's ShowSelector.
	/// </summary>
	public class UruRef : UserControl
	{
		private LinkLabel lnkName;
		private Button cmdSelect;
		private UruObjectDesc mSelected;

		public UruObjectDesc ParentObject;
		public short[] AllowedTypes;
		public event ObjectChangedDelegate ObjectChanged;

		public UruRef()
		{
			// Starting with an empty name rather than null lets ShowName display "(none)" with
			// nothing clickable.
			mSelected.ObjectName = new UruString("", 0);
			lnkName = new LinkLabel();
			cmdSelect = new Button();
			lnkName.Dock = DockStyle.Fill;
			lnkName.AutoEllipsis = true;
			lnkName.LinkClicked += new LinkLabelLinkClickedEventHandler(lnkName_LinkClicked);
			cmdSelect.Dock = DockStyle.Right;
			cmdSelect.Width = 24;
			cmdSelect.Text = "...";
			cmdSelect.FlatStyle = FlatStyle.Flat;
			cmdSelect.Font = new Font(Font.FontFamily, 6);
			cmdSelect.Click += new EventHandler(cmdSelect_Click);
			// The label is added before the button, so docking lays the button out first: it takes
			// its 24-pixel strip on the right and the label fills what is left.
			Controls.Add(lnkName);
			Controls.Add(cmdSelect);
			Size = new Size(400, 16);
			ShowName();
		}

		public UruObjectDesc SelectedObject
		{
			get { return mSelected; }
			set
			{
				mSelected = value;
				if (mSelected.ObjectName.Text == null)
					mSelected.ObjectName = new UruString("", 0);
				ShowName();
			}
		}

		private void ShowName()
		{
			string name = mSelected.ObjectName.Text;
			lnkName.Text = string.IsNullOrEmpty(name) ? "(none)" : name + "  [" + GetObjectTypeName(mSelected.ObjectType) + "]";
			// Only the name is a link. For a 7-character name the area runs from 0 to 7, and the
			// bracketed type after it stays plain text; with no name the area is empty.
			lnkName.LinkArea = new LinkArea(0, string.IsNullOrEmpty(name) ? 0 : name.Length);
		}

		private UruObjectProperties Window
		{
			get { return FindForm() as UruObjectProperties; }
		}

		private void cmdSelect_Click(object sender, EventArgs e)
		{
			UruObjectProperties w = Window;
			if (w == null || w.ShowSelector == null)
				return;
			UruObjectDesc desc = mSelected;
			// The picker edits a copy, so a cancelled pick leaves mSelected as it was. Only OK
			// stores the result, through the property, which normalises a null name and redraws
			// before ObjectChanged is raised.
			if (w.ShowSelector(ParentObject.PageId, ref desc, AllowedTypes) == DialogResult.OK)
			{
				SelectedObject = desc;
				if (ObjectChanged != null)
					ObjectChanged(desc);
			}
		}

		private void lnkName_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			UruObjectProperties w = Window;
			if (w != null && w.ShowProperties != null && !string.IsNullOrEmpty(mSelected.ObjectName.Text))
				w.ShowProperties(mSelected);
		}
	}
}
