using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Solririo.PRPExplorer.PRPClasses;
using static Solririo.UruPrpUtils;

namespace Solririo.PRPExplorer
{
	public delegate void ShowProperties(UruObjectDesc desc);
	public delegate DialogResult ShowSelector(int page, ref UruObjectDesc uruRef, short[] allowedTypes);
	public delegate void ReWrite(UruObject uo);
	public delegate void FillInName(UruObjectDesc desc, out string age, out string page);
	public delegate void ObjectChangedDelegate(UruObjectDesc uod);
	public delegate void PyParamChanged(object sender);

	/// <summary>
	/// The window every property window derives from: the object's name, type, age and page
	/// at its top, the subclass's controls in pnlProperties, and Apply, which writes the object
	/// back to its page once a control has called Changed().
	/// </summary>
	public class UruObjectProperties : Form
	{
		public ShowProperties ShowProperties;
		public ShowSelector ShowSelector;
		public ReWrite ReWrite;
		public FillInName FillInName;

		protected Panel pnlProperties;
		protected Button cmdApply;
		private Panel pnlButtons;
		private Button cmdClose;
		private Label lblName;
		private Label lblType;
		private Label lblPage;
		protected UruObject mObject;

		public UruObjectProperties()
		{
			pnlProperties = new Panel();
			pnlButtons = new Panel();
			cmdApply = new Button();
			cmdClose = new Button();
			lblName = new Label();
			lblType = new Label();
			lblPage = new Label();

			lblName.Location = new Point(8, 4);
			lblName.Size = new Size(400, 16);
			lblName.Font = new Font(Font, FontStyle.Bold);
			lblType.Location = new Point(8, 20);
			lblType.Size = new Size(400, 16);
			lblPage.Location = new Point(8, 36);
			lblPage.Size = new Size(400, 16);
			pnlProperties.Dock = DockStyle.Fill;
			pnlProperties.AutoScroll = true;
			pnlProperties.Name = "pnlProperties";
			pnlProperties.Controls.Add(lblName);
			pnlProperties.Controls.Add(lblType);
			pnlProperties.Controls.Add(lblPage);

			cmdApply.Text = "&Apply";
			cmdApply.Enabled = false;
			cmdApply.Size = new Size(80, 24);
			cmdApply.Dock = DockStyle.Right;
			// Apply's handler is wrapped so that a bad number in a box shows a message instead of
			// an unhandled exception.
			cmdApply.Click += WithNumberCheck(cmdApply_Click);
			cmdClose.Text = "&Close";
			cmdClose.Size = new Size(80, 24);
			cmdClose.Dock = DockStyle.Right;
			cmdClose.Click += new EventHandler(cmdClose_Click);
			pnlButtons.Dock = DockStyle.Bottom;
			pnlButtons.Height = 30;
			pnlButtons.Padding = new Padding(4);
			pnlButtons.Controls.Add(cmdApply);
			pnlButtons.Controls.Add(cmdClose);

			Controls.Add(pnlProperties);
			Controls.Add(pnlButtons);
			ClientSize = new Size(480, 400);
		}

		public UruObjectProperties(UruObject uo, Form parent) : this()
		{
			mObject = uo;
			// The window becomes an MDI child only when the parent is an MDI container; otherwise
			// it stands alone.
			if (parent != null && parent.IsMdiContainer)
				MdiParent = parent;
			lblName.Text = uo.ObjectDesc.ObjectName.Text;
			lblType.Text = "Type: " + GetObjectTypeName((ushort)uo.Type);
			Text = lblName.Text + " - " + GetObjectTypeName((ushort)uo.Type);
		}

		protected override void OnLoad(EventArgs e)
		{
			// The age and page line is filled only when FillInName has been set before the window
			// loads.
			if (mObject != null && FillInName != null)
			{
				string age, page;
				FillInName(mObject.ObjectDesc, out age, out page);
				lblPage.Text = "Age: " + age + "    Page: " + page;
			}
			// A window that undocks pnlProperties sizes it to the whole window: make room for the buttons.
			if (pnlProperties.Dock == DockStyle.None)
			{
				// The window grows by the button panel's height, 30 pixels.
				pnlProperties.Dock = DockStyle.Fill;
				ClientSize = new Size(ClientSize.Width, ClientSize.Height + pnlButtons.Height);
			}
			base.OnLoad(e);
		}

		/// <summary>
		/// Marks the object as edited, which lets it be applied.
		/// </summary>
		public void Changed()
		{
			cmdApply.Enabled = true;
		}

		protected virtual void cmdApply_Click(object sender, EventArgs e)
		{
			// The object is serialized into a fresh stream. ObjectData is replaced before
			// WriteBack hands it to the page.
			MemoryStream ms = new MemoryStream();
			mObject.Create(new BinaryWriter(ms));
			mObject.ObjectData = ms.ToArray();
			WriteBack();
		}

		/// <summary>
		/// Runs a button's handler; a box that holds no number, or too large a one, stops it
		/// with a message before anything is written to the page.
		/// </summary>
		protected EventHandler WithNumberCheck(EventHandler handler)
		{
			return delegate(object sender, EventArgs e)
			{
				try
				{
					handler(sender, e);
				}
				catch (Exception ex) when (ex is FormatException || ex is OverflowException)
				{
					MessageBox.Show(this, "Please enter a number in each box.\n" + ex.Message, Text);
				}
			};
		}

		/// <summary>
		/// Hands the object's ObjectData to the page.
		/// </summary>
		protected void WriteBack()
		{
			if (ReWrite != null)
				ReWrite(mObject);
			// Apply is disabled even when no ReWrite handler is set.
			cmdApply.Enabled = false;
		}

		private void cmdClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		#region Field rows for the plainer windows
		/// <summary>
		/// Rows start at y = 60, below the three header labels at 4, 20 and 36. A caption adds 16,
		/// a field 28, a ref 24 and a list 104. For example, one field then a list puts captions at
		/// 60 and 104, the list at 120, and leaves nextTop at 224.
		/// </summary>
		private int nextTop = 60;

		private void AddCaption(string caption)
		{
			Label lbl = new Label();
			lbl.Text = caption;
			lbl.Location = new Point(8, nextTop);
			lbl.AutoSize = true;
			pnlProperties.Controls.Add(lbl);
			nextTop += 16;
		}

		protected TextBox AddField(string caption, string value)
		{
			AddCaption(caption);
			TextBox txt = new TextBox();
			txt.Text = value;
			txt.ReadOnly = true;
			txt.Location = new Point(8, nextTop);
			txt.Width = 400;
			pnlProperties.Controls.Add(txt);
			nextTop += 28;
			return txt;
		}

		protected UruRef AddRef(string caption, UruObjectRef reference)
		{
			AddCaption(caption);
			UruRef r = new UruRef();
			r.ParentObject = mObject.ObjectDesc;
			// A missing reference leaves the row with nothing selected.
			if (reference.Exists)
				r.SelectedObject = reference.ObjectDesc;
			r.Location = new Point(8, nextTop);
			pnlProperties.Controls.Add(r);
			nextTop += 24;
			return r;
		}

		protected RefList AddRefList(string caption, UruObjectRef[] refs, short[] allowedTypes)
		{
			AddCaption(caption);
			RefList list = new RefList();
			list.ParentObject = mObject.ObjectDesc;
			// ParentObject and AllowedTypes must be set before Refs, since the setter copies them
			// into each row it makes.
			list.AllowedTypes = allowedTypes;
			list.Refs = refs;
			list.Location = new Point(8, nextTop);
			pnlProperties.Controls.Add(list);
			nextTop += 104;
			// The window is widened to at least 500 and made at least nextTop + 40 tall, so the
			// new list is not cut off.
			ClientSize = new Size(Math.Max(ClientSize.Width, 500), Math.Max(ClientSize.Height, nextTop + 40));
			return list;
		}
		#endregion
	}

	/// <summary>
	/// The base of the windows for plSynchedObject classes.
	/// </summary>
	public class UruSynchedObjProp : UruObjectProperties
	{
		public UruSynchedObjProp()
		{
		}

		public UruSynchedObjProp(plSynchedObject so, Form parent) : base(so, parent)
		{
		}
	}
}
