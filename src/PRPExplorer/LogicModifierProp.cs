/*
 * Shows a plLogicModifier as a properties panel with two RefList editors, one for its modifier
 * references and one for its conditional references. The second constructor loads the logic
 * modifier's arrays into those lists once the designer controls exist.
 */
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Solririo.PRPExplorer.PRPClasses;
using static Solririo.UruPrpUtils;

namespace Solririo.PRPExplorer
{
	/// <summary>
	/// Summary description for LogicModifierProp.
	/// </summary>
	public class LogicModifierProp : UruObjectProperties
	{

		private System.Windows.Forms.Form mForm;
		private Solririo.PRPExplorer.PRPClasses.plLogicModifier myLM;
		private System.ComponentModel.IContainer components = null;

		#region Controls
		private RefList refConditionals;
		private RefList refModifiers;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		#endregion

		public LogicModifierProp() 
		{
			InitializeComponent();
		}

		public LogicModifierProp(plLogicModifier logicmod, System.Windows.Forms.Form parent) :
			base(logicmod, parent)
		{
			mForm = parent;
			myLM = logicmod;
			InitializeComponent();

			// Resizes the panel after InitializeComponent has run, so this size replaces the
			// designer's ClientSize.
			this.Size = new Size(530,544);
			
			// modifiers
			refModifiers.ParentObject = myLM.ObjectDesc;
			// ParentObject and AllowedTypes must be set before Refs, because the Refs setter
			// copies both into each row at the moment it builds it. The type codes are passed
			// through unchanged.
			refModifiers.AllowedTypes = new short[] {162, 174, 124};
			refModifiers.Refs = myLM.Modifiers;

			refConditionals.ParentObject = myLM.ObjectDesc;
			refConditionals.AllowedTypes = new short[] {50, 55, 62, 166};
			refConditionals.Refs = myLM.Conditionals;

		}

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
			this.refModifiers = new RefList();
			this.refConditionals = new RefList();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.pnlProperties.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlProperties
			// 
			this.pnlProperties.Controls.Add(this.label2);
			this.pnlProperties.Controls.Add(this.label1);
			this.pnlProperties.Controls.Add(this.refConditionals);
			this.pnlProperties.Controls.Add(this.refModifiers);
			this.pnlProperties.Size = new System.Drawing.Size(524, 440);
			this.pnlProperties.Controls.SetChildIndex(this.refModifiers, 0);
			this.pnlProperties.Controls.SetChildIndex(this.refConditionals, 0);
			this.pnlProperties.Controls.SetChildIndex(this.label1, 0);
			this.pnlProperties.Controls.SetChildIndex(this.label2, 0);
			// 
			// refModifiers
			// 
			this.refModifiers.AllowedTypes = null;
			this.refModifiers.Location = new System.Drawing.Point(11, 93);
			this.refModifiers.Name = "refModifiers";
			this.refModifiers.Refs = new UruPrpUtils.UruObjectRef[0];
			this.refModifiers.Size = new System.Drawing.Size(480, 96);
			this.refModifiers.TabIndex = 4;
			// 
			// refConditionals
			// 
			this.refConditionals.AllowedTypes = null;
			this.refConditionals.Location = new System.Drawing.Point(11, 259);
			this.refConditionals.Name = "refConditionals";
			this.refConditionals.Refs = new UruPrpUtils.UruObjectRef[0];
			this.refConditionals.Size = new System.Drawing.Size(480, 96);
			this.refConditionals.TabIndex = 5;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(11, 74);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(86, 13);
			this.label1.TabIndex = 6;
			this.label1.Text = "Modifier Objects:";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(11, 240);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(101, 13);
			this.label2.TabIndex = 7;
			this.label2.Text = "Conditional Objects:";
			// 
			// LogicModifierProp
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(524, 476);
			this.Name = "LogicModifierProp";
			this.pnlProperties.ResumeLayout(false);
			this.pnlProperties.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
