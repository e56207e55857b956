/*
 * Modal dialog that asks for an Age name, either typed or picked from a sorted combo box. OK and
 * Cancel set DialogResult and are wired as the accept and cancel buttons, so Enter and Escape also
 * close it.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using static Solririo.UruPrpUtils;

namespace Solririo.PRPExplorer
{
	/// <summary>
	/// Summary description for frmAgeName.
	/// </summary>
	internal class frmAgeName : System.Windows.Forms.Form
	{
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Label lblPack;
		/// <summary>
		/// Public so the caller can fill the choices before showing the dialog and read the entered
		/// text afterwards.
		/// </summary>
		public System.Windows.Forms.ComboBox cmbPack;
		
		private System.Windows.Forms.Button cmdOK;
		private System.Windows.Forms.Button cmdCancel;
		public frmAgeName()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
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
			this.lblPack = new System.Windows.Forms.Label();
			this.cmbPack = new System.Windows.Forms.ComboBox();
			this.cmdOK = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblPack
			// 
			this.lblPack.Location = new System.Drawing.Point(8, 8);
			this.lblPack.Name = "lblPack";
			this.lblPack.Size = new System.Drawing.Size(248, 32);
			this.lblPack.TabIndex = 0;
			this.lblPack.Text = "Enter or select new Age name:";
			// 
			// cmbPack
			// 
			this.cmbPack.Location = new System.Drawing.Point(8, 40);
			this.cmbPack.Name = "cmbPack";
			this.cmbPack.Size = new System.Drawing.Size(248, 21);
			this.cmbPack.Sorted = true;
			this.cmbPack.TabIndex = 1;
			// 
			// cmdOK
			// 
			this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.cmdOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmdOK.Location = new System.Drawing.Point(264, 8);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(96, 24);
			this.cmdOK.TabIndex = 2;
			this.cmdOK.Text = "OK";
			// 
			// cmdCancel
			// 
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cmdCancel.Location = new System.Drawing.Point(264, 40);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(96, 24);
			this.cmdCancel.TabIndex = 3;
			this.cmdCancel.Text = "Cancel";
			// 
			// frmAgeName
			// 
			this.AcceptButton = this.cmdOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(370, 72);
			this.ControlBox = false;
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.cmdOK);
			this.Controls.Add(this.cmbPack);
			this.Controls.Add(this.lblPack);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "frmAgeName";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Change Pacakge Name";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
