/*
 * Shows the properties of one view-face modifier inside the shared object-properties panel. The
 * constructor that takes a modifier stores it, builds the controls, and then fills them. The text
 * box gets the flag word in hex, one label gets the binding values and the other gets the first
 * transform.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Solririo.PRPExplorer
{
	public class ViewFaceProp : Solririo.PRPExplorer.UruObjectProperties
	{
        private System.Windows.Forms.TextBox txtFlag;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.ComponentModel.IContainer components = null;

        private Solririo.PRPExplorer.PRPClasses.plViewFaceModifier myFace;

		public ViewFaceProp()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// InitializeComponent has to run before the fields are filled, since txtFlag and the
		/// labels don't exist until then.
		/// </summary>
		public ViewFaceProp(Solririo.PRPExplorer.PRPClasses.plViewFaceModifier face, Form parent) : base((UruPrpUtils.UruObject)face, parent)
		{
            this.myFace = face;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// The format "X8" pads to eight upper-case hex digits, so a flag of 0x800 shows as
			// 00000800.
			this.txtFlag.Text = this.myFace.Flag.ToString("X8");
			// Only when bit 0x800 is set are two Binding entries read; otherwise label1 keeps its
			// designer text "label1".
			if((this.myFace.Flag & 0x800u) != 0)
			{
				this.label1.Text = this.myFace.Binding[0].ToString() + "\n" + this.myFace.Binding[1].ToString();
			}
			// Transform[0] is read whatever the flags hold, so the modifier must have at least one
			// transform.
			this.label2.Text = this.myFace.Transform[0].ToString();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(this.components != null)
				{
					this.components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.txtFlag = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.pnlProperties.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlProperties
            // 
            this.pnlProperties.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlProperties.Controls.Add(this.label2);
            this.pnlProperties.Controls.Add(this.label1);
            this.pnlProperties.Controls.Add(this.txtFlag);
            this.pnlProperties.Dock = System.Windows.Forms.DockStyle.None;
            this.pnlProperties.Size = new System.Drawing.Size(408, 414);
            this.pnlProperties.Controls.SetChildIndex(this.txtFlag, 0);
            this.pnlProperties.Controls.SetChildIndex(this.label1, 0);
            this.pnlProperties.Controls.SetChildIndex(this.label2, 0);
            // 
            // txtFlag
            // 
            this.txtFlag.Location = new System.Drawing.Point(8, 48);
            this.txtFlag.Name = "txtFlag";
            this.txtFlag.Size = new System.Drawing.Size(100, 20);
            this.txtFlag.TabIndex = 6;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(216, 72);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(256, 280);
            this.label1.TabIndex = 7;
            this.label1.Text = "label1";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(8, 80);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(208, 288);
            this.label2.TabIndex = 8;
            // 
            // ViewFaceProp
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(408, 414);
            this.Name = "ViewFaceProp";
            this.pnlProperties.ResumeLayout(false);
            this.pnlProperties.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
