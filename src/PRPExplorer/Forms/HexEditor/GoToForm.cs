/*
 * Shows a small dialog that takes a decimal offset. Pressing Go parses the text with
 * long.TryParse, stores the result in the public offset field and closes the dialog, so the caller
 * reads offset after the dialog closes. Empty text just closes and leaves offset as it was. Text
 * that doesn't parse shows a message and keeps the dialog open.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Solririo.PRPExplorer.Forms.HexEditor
{
	/// <summary>
	/// Summary description for GoToForm.
	/// </summary>
	public class GoToForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TextBox txtOffset;
		private System.Windows.Forms.Button btnGo;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Starts at 0, and only a successful parse in btnGo_Click changes it; negative input such
		/// as "-5" parses and is stored as -5.
		/// </summary>
		public long offset = 0;

		public GoToForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		private void btnGo_Click(object sender, System.EventArgs e)
		{
			if (this.txtOffset.Text!="")
			{
				long value;
				if (!long.TryParse(this.txtOffset.Text, out value))
				{
					MessageBox.Show(this, "Please enter the offset as a decimal number.", this.Text);
					return;
				}
				offset = value;
				Close();
			}
			else
				Close();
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
			this.txtOffset = new System.Windows.Forms.TextBox();
			this.btnGo = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// txtOffset
			// 
			this.txtOffset.Location = new System.Drawing.Point(12, 12);
			this.txtOffset.Name = "txtOffset";
			this.txtOffset.Size = new System.Drawing.Size(129, 20);
			this.txtOffset.TabIndex = 0;
			// 
			// btnGo
			// 
			this.btnGo.Location = new System.Drawing.Point(147, 10);
			this.btnGo.Name = "btnGo";
			this.btnGo.Size = new System.Drawing.Size(75, 23);
			this.btnGo.TabIndex = 1;
			this.btnGo.Text = "Go";
			this.btnGo.UseVisualStyleBackColor = true;
			this.btnGo.Click += new System.EventHandler(this.btnGo_Click);
			// 
			// GoToForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(238, 44);
			this.Controls.Add(this.btnGo);
			this.Controls.Add(this.txtOffset);
			this.Name = "GoToForm";
			this.Opacity = 0.85;
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Text = "Go To Offset";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
