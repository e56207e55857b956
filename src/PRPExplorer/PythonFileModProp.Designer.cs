namespace Solririo.PRPExplorer
{
	partial class PythonFileModProp
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
            this.File = new System.Windows.Forms.TextBox();
            this.Open = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.AddBool = new System.Windows.Forms.Button();
            this.AddFloat = new System.Windows.Forms.Button();
            this.AddInt = new System.Windows.Forms.Button();
            this.AddRef = new System.Windows.Forms.Button();
            this.AddString = new System.Windows.Forms.Button();
            this.Remove = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.Receivers = new Solririo.PRPExplorer.RefList();
            this.label2 = new System.Windows.Forms.Label();
            this.pnlProperties.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlProperties
            // 
            this.pnlProperties.Controls.Add(this.label2);
            this.pnlProperties.Controls.Add(this.Receivers);
            this.pnlProperties.Controls.Add(this.label1);
            this.pnlProperties.Controls.Add(this.Remove);
            this.pnlProperties.Controls.Add(this.AddString);
            this.pnlProperties.Controls.Add(this.AddRef);
            this.pnlProperties.Controls.Add(this.AddInt);
            this.pnlProperties.Controls.Add(this.AddFloat);
            this.pnlProperties.Controls.Add(this.AddBool);
            this.pnlProperties.Controls.Add(this.panel2);
            this.pnlProperties.Controls.Add(this.File);
            this.pnlProperties.Controls.Add(this.Open);
            this.pnlProperties.Size = new System.Drawing.Size(502, 525);
            this.pnlProperties.Controls.SetChildIndex(this.Open, 0);
            this.pnlProperties.Controls.SetChildIndex(this.File, 0);
            this.pnlProperties.Controls.SetChildIndex(this.panel2, 0);
            this.pnlProperties.Controls.SetChildIndex(this.AddBool, 0);
            this.pnlProperties.Controls.SetChildIndex(this.AddFloat, 0);
            this.pnlProperties.Controls.SetChildIndex(this.AddInt, 0);
            this.pnlProperties.Controls.SetChildIndex(this.AddRef, 0);
            this.pnlProperties.Controls.SetChildIndex(this.AddString, 0);
            this.pnlProperties.Controls.SetChildIndex(this.Remove, 0);
            this.pnlProperties.Controls.SetChildIndex(this.label1, 0);
            this.pnlProperties.Controls.SetChildIndex(this.Receivers, 0);
            this.pnlProperties.Controls.SetChildIndex(this.label2, 0);
            // 
            // File
            // 
            this.File.Location = new System.Drawing.Point(13, 144);
            this.File.Name = "File";
            this.File.Size = new System.Drawing.Size(171, 20);
            this.File.TabIndex = 10;
            this.File.Text = "myReallyLongFileNameWithoutDotPy";
            // 
            // Open
            // 
            this.Open.Location = new System.Drawing.Point(190, 144);
            this.Open.Name = "Open";
            this.Open.Size = new System.Drawing.Size(75, 20);
            this.Open.TabIndex = 11;
            this.Open.Text = "Load File";
            this.Open.UseVisualStyleBackColor = true;
            this.Open.Click += new System.EventHandler(this.Open_Click);
            // 
            // panel2
            // 
            this.panel2.AutoScroll = true;
            this.panel2.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel2.Location = new System.Drawing.Point(13, 315);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(381, 172);
            this.panel2.TabIndex = 12;
            // 
            // AddBool
            // 
            this.AddBool.Location = new System.Drawing.Point(401, 316);
            this.AddBool.Name = "AddBool";
            this.AddBool.Size = new System.Drawing.Size(84, 23);
            this.AddBool.TabIndex = 13;
            this.AddBool.Text = "Add Boolean";
            this.AddBool.UseVisualStyleBackColor = true;
            this.AddBool.Click += new System.EventHandler(this.AddBool_Click);
            // 
            // AddFloat
            // 
            this.AddFloat.Location = new System.Drawing.Point(401, 345);
            this.AddFloat.Name = "AddFloat";
            this.AddFloat.Size = new System.Drawing.Size(84, 23);
            this.AddFloat.TabIndex = 14;
            this.AddFloat.Text = "Add Float";
            this.AddFloat.UseVisualStyleBackColor = true;
            this.AddFloat.Click += new System.EventHandler(this.AddFloat_Click);
            // 
            // AddInt
            // 
            this.AddInt.Location = new System.Drawing.Point(401, 375);
            this.AddInt.Name = "AddInt";
            this.AddInt.Size = new System.Drawing.Size(84, 23);
            this.AddInt.TabIndex = 15;
            this.AddInt.Text = "Add Integar";
            this.AddInt.UseVisualStyleBackColor = true;
            this.AddInt.Click += new System.EventHandler(this.AddInt_Click);
            // 
            // AddRef
            // 
            this.AddRef.Location = new System.Drawing.Point(401, 405);
            this.AddRef.Name = "AddRef";
            this.AddRef.Size = new System.Drawing.Size(84, 23);
            this.AddRef.TabIndex = 16;
            this.AddRef.Text = "Add Ref";
            this.AddRef.UseVisualStyleBackColor = true;
            this.AddRef.Click += new System.EventHandler(this.AddRef_Click);
            // 
            // AddString
            // 
            this.AddString.Location = new System.Drawing.Point(401, 435);
            this.AddString.Name = "AddString";
            this.AddString.Size = new System.Drawing.Size(84, 23);
            this.AddString.TabIndex = 17;
            this.AddString.Text = "Add String";
            this.AddString.UseVisualStyleBackColor = true;
            this.AddString.Click += new System.EventHandler(this.AddString_Click);
            // 
            // Remove
            // 
            this.Remove.Location = new System.Drawing.Point(400, 464);
            this.Remove.Name = "Remove";
            this.Remove.Size = new System.Drawing.Size(85, 23);
            this.Remove.TabIndex = 18;
            this.Remove.Text = "Remove";
            this.Remove.UseVisualStyleBackColor = true;
            this.Remove.Click += new System.EventHandler(this.Remove_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(16, 298);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(96, 13);
            this.label1.TabIndex = 19;
            this.label1.Text = "Python Parameters";
            // 
            // Receivers
            // 
            this.Receivers.AllowedTypes = null;
            this.Receivers.Location = new System.Drawing.Point(13, 199);
            this.Receivers.Name = "Receivers";
            this.Receivers.Refs = new UruPrpUtils.UruObjectRef[0];
            this.Receivers.Size = new System.Drawing.Size(472, 96);
            this.Receivers.TabIndex = 20;
            this.Receivers.ObjectChanged += new ObjectChangedDelegate(this.Receivers_ObjectChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(16, 182);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(55, 13);
            this.label2.TabIndex = 21;
            this.label2.Text = "Receivers";
            // 
            // PythonFileModProp
            // 
            this.ClientSize = new System.Drawing.Size(502, 525);
            this.Name = "PythonFileModProp";
            this.pnlProperties.ResumeLayout(false);
            this.pnlProperties.PerformLayout();
            this.ResumeLayout(false);

		}
		private System.Windows.Forms.TextBox File;
		private System.Windows.Forms.Button Open;
		private System.Windows.Forms.Button AddString;
		private System.Windows.Forms.Button AddRef;
		private System.Windows.Forms.Button AddInt;
		private System.Windows.Forms.Button AddFloat;
		private System.Windows.Forms.Button AddBool;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Button Remove;
        private PRPClasses.plPythonFileMod PFM;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private RefList Receivers;
	}
}
