/*
 * Fills a sorted list with a "(none)" entry and one entry per object name of each allowed type in
 * every page. It preselects the entry matching the current reference. OK or a double-click stores
 * the chosen reference in Selected and clears Canceled. Closing any other way leaves Canceled true
 * and Selected unchanged.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using static Solririo.UruPrpUtils;

namespace Solririo.PRPExplorer
{
	/// <summary>
	/// Lets the user pick an object of the allowed types (all when null) from the pages of an
	/// age, or none.
	/// </summary>
	public class ObjectBrowser : Form
	{
		private class Entry
		{
			public SimpleRef Ref;
			public Entry(SimpleRef r) { Ref = r; }
			public override string ToString()
			{
				// The page name and type name come first, so entries from different pages and
				// types sort apart.
				return Ref.Name.Length == 0 ? "(none)" : Ref.Page.Name + " : " + GetObjectTypeName(Ref.Type) + " : " + Ref.Name;
			}
		}

		private ListBox lstObjects;
		private Button cmdOK;
		private Button cmdCancel;

		public bool Canceled = true;
		public SimpleRef Selected;

		public ObjectBrowser(Hashtable pages, int pageId, SimpleRef current, short[] allowedTypes)
		{
			ClientSize = new Size(480, 368);
			lstObjects = new ListBox();
			cmdOK = new Button();
			cmdCancel = new Button();
			lstObjects.Location = new Point(8, 8);
			lstObjects.Size = new Size(464, 320);
			lstObjects.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			lstObjects.Sorted = true;
			lstObjects.DoubleClick += new EventHandler(cmdOK_Click);
			cmdOK.Text = "OK";
			cmdOK.Location = new Point(304, 336);
			cmdOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			cmdOK.Click += new EventHandler(cmdOK_Click);
			cmdCancel.Text = "Cancel";
			cmdCancel.Location = new Point(392, 336);
			cmdCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			cmdCancel.DialogResult = DialogResult.Cancel;
			Controls.Add(lstObjects);
			Controls.Add(cmdOK);
			Controls.Add(cmdCancel);
			AcceptButton = cmdOK;
			CancelButton = cmdCancel;
			Text = "Select Object";
			StartPosition = FormStartPosition.CenterParent;

			// The "(none)" entry carries the given page ID, type 0 and an empty name, and stays
			// selected when nothing matches the current reference.
			Entry none = new Entry(new SimpleRef(new SimplePage(pageId, 0), 0, ""));
			Entry selected = none;
			lstObjects.Items.Add(none);
			if (pages != null)
			{
				foreach (PrpPage page in pages.Values)
				{
					SimplePage sp = new SimplePage(page.PageId, (ushort)page.PageType, page.Age, page.Page);
					foreach (ushort type in page.TypeList)
					{
						// The type is cast to short because Array.IndexOf compares boxed values,
						// and a boxed ushort never equals a short element.
						if (allowedTypes != null && Array.IndexOf(allowedTypes, (short)type) < 0)
							continue;
						foreach (string name in page.GetObjectNames(type))
						{
							Entry entry = new Entry(new SimpleRef(sp, type, name));
							lstObjects.Items.Add(entry);
							// A match needs page ID, type and name all equal.
							if (sp.ID == current.Page.ID && type == current.Type && name == current.Name)
								selected = entry;
						}
					}
				}
			}
			lstObjects.SelectedItem = selected;
		}

		private void cmdOK_Click(object sender, EventArgs e)
		{
			Entry entry = lstObjects.SelectedItem as Entry;
			// With no selection, the dialog stays open.
			if (entry == null)
				return;
			Selected = entry.Ref;
			Canceled = false;
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
