/*
 * Shows a plInterfaceInfoModifier in a property form. The two-argument constructor passes the
 * modifier and parent form to the base UruObjectProperties, builds the controls, and then points
 * the reference list at the modifier's own references. The parameterless constructor only builds
 * the controls, so the list keeps the designer's empty, unrestricted defaults.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using static Solririo.UruPrpUtils;

namespace Solririo.PRPExplorer
{
	public class InterfaceInfoModifierProp : Solririo.PRPExplorer.UruObjectProperties
	{
		private System.Windows.Forms.Form mForm;

		private Solririo.PRPExplorer.PRPClasses.plInterfaceInfoModifier myII;

		public InterfaceInfoModifierProp()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		public InterfaceInfoModifierProp(Solririo.PRPExplorer.PRPClasses.plInterfaceInfoModifier iimod, System.Windows.Forms.Form parent)
			:base(iimod, parent)
		{
			mForm = parent;
			myII = iimod;
			// This must run before the lines below because it creates refLogicModifiers. Those
			// lines then replace the designer's null AllowedTypes and empty Refs.
			InitializeComponent();
			refLogicModifiers.ParentObject = myII.ObjectDesc;
			refLogicModifiers.AllowedTypes = new short[]{45};
			refLogicModifiers.Refs  = myII.references;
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.refLogicModifiers = new Solririo.PRPExplorer.RefList();
			this.label1 = new System.Windows.Forms.Label();
			this.pnlProperties.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlProperties
			// 
			this.pnlProperties.Controls.Add(this.label1);
			this.pnlProperties.Controls.Add(this.refLogicModifiers);
			this.pnlProperties.Size = new System.Drawing.Size(514, 206);
			this.pnlProperties.Controls.SetChildIndex(this.refLogicModifiers, 0);
			this.pnlProperties.Controls.SetChildIndex(this.label1, 0);
			// 
			// refLogicModifiers
			// 
			this.refLogicModifiers.AllowedTypes = null;
			this.refLogicModifiers.Location = new System.Drawing.Point(10, 73);
			this.refLogicModifiers.Name = "refLogicModifiers";
			this.refLogicModifiers.Refs = new UruPrpUtils.UruObjectRef[0];
			this.refLogicModifiers.Size = new System.Drawing.Size(480, 96);
			this.refLogicModifiers.TabIndex = 4;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(10, 57);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(81, 13);
			this.label1.TabIndex = 1;
			this.label1.Text = "Logic Modifiers:";
			// 
			// InterfaceInfoModifierProp
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(514, 231);
			this.Name = "InterfaceInfoModifierProp";
			this.pnlProperties.ResumeLayout(false);
			this.pnlProperties.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		private System.ComponentModel.IContainer components;
		private Solririo.PRPExplorer.RefList refLogicModifiers;
		private System.Windows.Forms.Label label1;
	}
}
