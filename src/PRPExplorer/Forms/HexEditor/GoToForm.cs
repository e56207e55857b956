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
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.Button button1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		public long offset = 0;

		public GoToForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			if (this.textBox1.Text!="")
			{
				offset = long.Parse(this.textBox1.Text);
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
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.button1 = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// textBox1
			// 
			this.textBox1.Location = new System.Drawing.Point(12, 12);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(129, 20);
			this.textBox1.TabIndex = 0;
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(147, 10);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(75, 23);
			this.button1.TabIndex = 1;
			this.button1.Text = "Go";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// GoToForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(238, 44);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.textBox1);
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
