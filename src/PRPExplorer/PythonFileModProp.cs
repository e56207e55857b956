/*
 * Edits a plPythonFileMod: the constructor copies its script name, receiver refs and one
 * PyParamControl per parameter into the form, and the Apply button writes them back in that order.
 * Edits to the receivers or to any parameter control call the inherited Changed() through the two
 * ObjectChanged handlers. Params holds the parameter controls in display order, and
 * RedrawPyControls stacks them inside the scrolling panel2. The Add buttons append a control of
 * one value type, and Remove drops the last one. Load File opens the script in a ScriptEditor,
 * running Decompyle first when only a .pyc exists.
 */
using System;
using System.Windows.Forms;
using Solririo.PRPExplorer.PRPClasses;
using Solririo.PRPExplorer.Controls;
using static Solririo.UruPrpUtils;
using System.Collections.Generic;
using Solririo.PRPExplorer.Forms.SyntaxEditor;

namespace Solririo.PRPExplorer
{
	/// <summary>
	/// Description of PythonFileModProp.
	/// </summary>
	public partial class PythonFileModProp : UruSynchedObjProp
	{
        /// <summary>
        /// The order of this list is both the vertical layout order in panel2 and the order of the
        /// array written to PFM.Params on apply.
        /// </summary>
        private List<PyParamControl> Params = new List<PyParamControl>();


		/// <summary>
		/// Only builds the controls; PFM is not set by this constructor.
		/// </summary>
		public PythonFileModProp() 
        {
            InitializeComponent();
		}

        public PythonFileModProp(plPythonFileMod pfm, Form mama)
            : base(pfm, mama)
        {
            InitializeComponent();
            this.PFM = pfm;
            // The text box holds the script name without extension; Open_Click adds .py or .pyc.
            File.Text = pfm.PyFile.Text;
            Receivers.Refs = pfm.Receivers;
            Receivers.ParentObject = pfm.ObjectDesc;

            PyParamControl ctrl;
            // Each existing parameter gets a control wired to ctrl_ObjectChanged, so edits made to
            // it mark the form as changed.
            foreach (plPythonParameter param in pfm.Params)
            {
                ctrl = new PyParamControl(param);
                panel2.Controls.Add(ctrl);
                ctrl.ParentObject = pfm.ObjectDesc;
                ctrl.Parent = panel2;
                ctrl.ObjectChanged += new PyParamChanged(ctrl_ObjectChanged);
                Params.Add(ctrl);
            }

            RedrawPyControls();
        }

        /// <summary>
        /// Rows are 30 pixels apart, with the first nudged to y=3: index 0 at y=3, index 1 at y=30,
        /// index 2 at y=60.
        /// </summary>
        private void RedrawPyControls()
        {
            for (int i = 0; i < Params.Count; i++)
            {
                if (i == 0)
                {
                    Params[i].Location = new System.Drawing.Point(3, 3);
                }
                else
                {
                    Params[i].Location = new System.Drawing.Point(3, 30 * i);
                }
            }
        }

		#region Controls

        private void Receivers_ObjectChanged(UruObjectDesc uod)
        {
            Changed();
        }

        private void ctrl_ObjectChanged(object sender)
        {
            Changed();
        }

        /// <summary>
        /// The script name and receivers are written to PFM before the parameter loop, so an early
        /// return still leaves those two updated.
        /// </summary>
        protected override void cmdApply_Click(object sender, EventArgs e)
        {
            PFM.PyFile.Text = File.Text;

            PFM.Receivers = Receivers.Refs;

            plPythonParameter[] newparams = new plPythonParameter[Params.Count];

            for (int i = 0; i < Params.Count; i++)
            {
                newparams[i] = Params[i].Param;
                // A null Param from any control stops the apply: PFM.Params is not replaced and
                // base.cmdApply_Click is not called.
                if (newparams[i] == null)
                    return;
            }
            PFM.Params = newparams;

            base.cmdApply_Click(sender, e);
        }

        /// <summary>
        /// Example: with File set to "xKI", the .py path checked is the working dir plus
        /// \Python\src\xKI.py.
        /// </summary>
        private void Open_Click(object sender, EventArgs e)
        {
            if (System.IO.File.Exists(MainForm.m_WorkingDir +
                @"\Python\src\" + this.File.Text + ".py"))
            {
                ScriptEditor frm = new ScriptEditor(MainForm.m_WorkingDir +
                    @"\Python\src\" + this.File.Text + ".py", "py.syntax");
                frm.Show();
            }
            else if (System.IO.File.Exists(MainForm.m_WorkingDir +
                @"\Python\src\" + this.File.Text + ".pyc"))
            {
                Python py = new Python();
                // After Decompyle runs on the .pyc, the editor is opened on the matching .py path.
                py.Decompyle(MainForm.m_WorkingDir + @"\Python\src\" + this.File.Text + ".pyc");
                ScriptEditor frm = new ScriptEditor(MainForm.m_WorkingDir +
                    @"\Python\src\" + this.File.Text + ".py", "py.syntax");
                frm.Show();
            }
            else
            {
                MessageBox.Show("Please unpack your python files first.",
                    "Python files not unpacked", MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
            }
        }

		/// <summary>
		/// Each Add handler builds a control of its own value type, appends it to Params, re-lays
		/// out the rows and marks the form changed.
		/// </summary>
		private void AddBool_Click(object sender, EventArgs e)
		{
			PyParamControl ctrl = new PyParamControl(plPythonParameter.EasyValueType.kBool);
			panel2.Controls.Add(ctrl);
			ctrl.ParentObject = PFM.ObjectDesc;
            ctrl.Parent = panel2;
            ctrl.ObjectChanged += new PyParamChanged(ctrl_ObjectChanged);
			Params.Add(ctrl);
			
			RedrawPyControls();
            Changed();
		}
		
		void AddFloat_Click(object sender, EventArgs e)
		{
            PyParamControl ctrl = new PyParamControl(plPythonParameter.EasyValueType.kFloat);
			panel2.Controls.Add(ctrl);
			ctrl.ParentObject = PFM.ObjectDesc;
            ctrl.Parent = panel2;
            ctrl.ObjectChanged += new PyParamChanged(ctrl_ObjectChanged);
			Params.Add(ctrl);
			
			RedrawPyControls();
            Changed();
		}
		
		void AddInt_Click(object sender, EventArgs e)
		{
            PyParamControl ctrl = new PyParamControl(plPythonParameter.EasyValueType.kInt);
			panel2.Controls.Add(ctrl);
			ctrl.ParentObject = PFM.ObjectDesc;
            ctrl.Parent = panel2;
            ctrl.ObjectChanged += new PyParamChanged(ctrl_ObjectChanged);
			Params.Add(ctrl);
			
			RedrawPyControls();
            Changed();
		}
		
		void AddRef_Click(object sender, EventArgs e)
		{			
			PyParamControl ctrl = new PyParamControl(plPythonParameter.EasyValueType.kKeyRef);
			panel2.Controls.Add(ctrl);
			ctrl.ParentObject = PFM.ObjectDesc;
            ctrl.Parent = panel2;
            ctrl.ObjectChanged += new PyParamChanged(ctrl_ObjectChanged);
			Params.Add(ctrl);
			
			RedrawPyControls();
            Changed();
		}
		
		void AddString_Click(object sender, EventArgs e)
		{
			
			PyParamControl ctrl = new PyParamControl(plPythonParameter.EasyValueType.kString);
			panel2.Controls.Add(ctrl);
			ctrl.ParentObject = PFM.ObjectDesc;
            ctrl.Parent = panel2;
			Params.Add(ctrl);
            ctrl.ObjectChanged += new PyParamChanged(ctrl_ObjectChanged);
			RedrawPyControls();
            Changed();
		}
		
		/// <summary>
		/// Only the last parameter can be removed; with no parameters nothing happens.
		/// </summary>
		void Remove_Click(object sender, EventArgs e)
		{
			int i = Params.Count -1;
            if (i < 0)
                return;
            Params[i].Visible = false;
            // The removed control is hidden, but it stays in panel2.Controls and keeps its
            // ObjectChanged subscription.
            Params.RemoveAt(i);
            List<PyParamControl> tmp = new List<PyParamControl>();
            foreach (PyParamControl ctrl in Params)
            {
                tmp.Add(ctrl);
            }
            Params = tmp;
			
			RedrawPyControls();
            Changed();
		}
		#endregion
    }
}
