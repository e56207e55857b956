/*
 * Edits an array of object references as a column of UruRef rows inside a scrolling panel, with
 * buttons that append a row or remove the last one. The Refs setter builds rows from an array, and
 * the getter rebuilds the array from the rows on every read. Each new row copies AllowedTypes and
 * ParentObject when it is created. Adding a row, removing one and changes inside any row are all
 * reported through ObjectChanged.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using static Solririo.UruPrpUtils;

namespace Solririo.PRPExplorer
{
	/// <summary>
	/// Summary description for RefList.
	/// </summary>
	public class RefList : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Button cmdRemoveRef;
		private System.Windows.Forms.Button cmdAddRef;
		private System.Windows.Forms.Panel pnlRefs;
		private short[] allowedTypes;

		private ObjectChangedDelegate mObjectChanged;
		public event ObjectChangedDelegate ObjectChanged
		{
			add    {mObjectChanged += value;}
			remove {mObjectChanged -= value;}
		}

		private UruObjectDesc mParentObject;
		public UruObjectDesc ParentObject
		{
			get { return mParentObject; }
			set { mParentObject = value; }
		}


		public short[] AllowedTypes
		{
			get { return allowedTypes; }
			set { allowedTypes=value; }
		}

		public UruObjectRef[] Refs 
		{
			get { 
				// The result has one slot per row, in panel order. A row whose selected object
				// prints as an empty string comes back with Exists set to false.
				UruObjectRef[] Refs = new UruObjectRef[pnlRefs.Controls.Count];
				for (int iRef = 1; iRef <= pnlRefs.Controls.Count; iRef++)
				{
					UruRef ur = (UruRef) pnlRefs.Controls[iRef-1];

					if (ur.SelectedObject.ToString().Length > 0)
					{
						Refs[iRef-1].Exists = true;
						Refs[iRef-1].ObjectDesc = ur.SelectedObject;
					}
					else
					{
						Refs[iRef-1].Exists = false;
					}
				}
				return Refs; 			
			}
			set {
				// An empty array leaves the panel untouched. Rows are added after any rows already
				// present, and entries with Exists set to false get no row.
				if (value.Length > 0) 
				{
					cmdRemoveRef.Enabled = Array.Exists(value, r => r.Exists);
					foreach (UruObjectRef uo in value)
					{
						if (uo.Exists) 
						{
							UruRef ro = new UruRef();
							ro.AllowedTypes = allowedTypes;
							ro.ParentObject = mParentObject;
							pnlRefs.Controls.Add(ro);
							ro.Left = 0;
							// Rows are stacked with a 4-pixel gap: with a row height of 20, the
							// third row sits at 2 * 24 = 48.
							ro.Top = (pnlRefs.Controls.Count - 1) * (ro.Height + 4);
							ro.Width = pnlRefs.Width - 21;
							ro.SelectedObject = uo.ObjectDesc;

							ro.ObjectChanged+=new ObjectChangedDelegate(ref_ObjectChanged);
						}
					}
				}
			}
		}

		

		public RefList()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		public RefList(UruObjectRef[] refs, short[] allowedtypes)
		{
			InitializeComponent();
			allowedTypes = allowedtypes;
			Refs = refs;
		}

	

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.cmdRemoveRef = new System.Windows.Forms.Button();
			this.cmdAddRef = new System.Windows.Forms.Button();
			this.pnlRefs = new System.Windows.Forms.Panel();
			this.SuspendLayout();
			// 
			// cmdRemoveRef
			// 
			this.cmdRemoveRef.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.cmdRemoveRef.Enabled = false;
			this.cmdRemoveRef.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmdRemoveRef.Location = new System.Drawing.Point(405, 40);
			this.cmdRemoveRef.Name = "cmdRemoveRef";
			this.cmdRemoveRef.TabIndex = 0;
			this.cmdRemoveRef.Text = "Remove Ref";
			this.cmdRemoveRef.Click += new System.EventHandler(this.cmdRemoveRef_Click);
			// 
			// cmdAddRef
			// 
			this.cmdAddRef.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.cmdAddRef.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmdAddRef.Location = new System.Drawing.Point(405, 8);
			this.cmdAddRef.Name = "cmdAddRef";
			this.cmdAddRef.TabIndex = 1;
			this.cmdAddRef.Text = "Add Ref";
			this.cmdAddRef.Click += new System.EventHandler(this.cmdAddRef_Click);
			// 
			// pnlRefs
			// 
			this.pnlRefs.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.pnlRefs.AutoScroll = true;
			this.pnlRefs.BackColor = System.Drawing.SystemColors.Window;
			this.pnlRefs.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pnlRefs.Location = new System.Drawing.Point(0, 0);
			this.pnlRefs.Name = "pnlRefs";
			this.pnlRefs.Size = new System.Drawing.Size(392, 95);
			this.pnlRefs.TabIndex = 2;
			// 
			// RefList
			// 
			this.Controls.Add(this.pnlRefs);
			this.Controls.Add(this.cmdAddRef);
			this.Controls.Add(this.cmdRemoveRef);
			this.Name = "RefList";
			this.Size = new System.Drawing.Size(480, 96);
			this.ResumeLayout(false);

		}
		#endregion

		private void cmdAddRef_Click(object sender, System.EventArgs e)
		{
			UruRef ro = new UruRef();
			ro.AllowedTypes = allowedTypes;
			ro.ParentObject = mParentObject;
			pnlRefs.Controls.Add(ro);
			ro.Left = 0;
			ro.Top = (pnlRefs.Controls.Count - 1) * (ro.Height + 4);
			ro.Width = pnlRefs.Width - 21;
			cmdRemoveRef.Enabled = true;

			// Listeners receive a new empty descriptor here, not the added row's object.
			if (mObjectChanged != null) { mObjectChanged(new UruObjectDesc()); }
		}

		private void cmdRemoveRef_Click(object sender, System.EventArgs e)
		{
			// Disposing the last row also removes it from the panel, so the count check that
			// follows sees the reduced number.
			pnlRefs.Controls[pnlRefs.Controls.Count - 1].Dispose();
			if (pnlRefs.Controls.Count == 0) { cmdRemoveRef.Enabled = false; }
			if (mObjectChanged != null) { mObjectChanged(new UruObjectDesc()); }
		}

		private void ref_ObjectChanged(UruObjectDesc uod)
		{
			if (mObjectChanged != null) { mObjectChanged(uod); }
		}
	
	}
}
