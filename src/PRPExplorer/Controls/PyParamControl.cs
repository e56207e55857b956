/*
 * Provides a WinForms control that edits one Python parameter: an integer ID box plus one value
 * editor, which is a text box for strings and ints, a numeric box for floats, a True/False combo
 * for bools, or an UruRef picker for key references. The editor is shown either by the
 * EasyValueType constructor for a new value or by GotParam from an existing parameter. GetParam
 * reads whichever editor is visible and builds a new plPythonParameter. The gotType field carries
 * the loaded written type through to GetParam, so the kind is kept on the way back. Edits raise
 * ObjectChanged with the control itself as the argument.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Solririo.PRPExplorer;
using Solririo.PRPExplorer.PRPClasses;

namespace Solririo.PRPExplorer.Controls
{
    public class PyParamControl : UserControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private TextBox ArgID;
        private UruRef Ref;
        private TextBox StrIntInput;
        private NumericUpDown FloatInput;
        private ComboBox BoolInput;
        /// <summary>
        /// Type codes the reference picker is limited to; the key-ref constructor path and GotParam
        /// both assign this same array.
        /// </summary>
        readonly short[] AllowedRefs = new short[] { 1, 45, 162, 174, 196, 245, 124, 173, 152, 164,
                                                     109, 119, 193, 4, 251, 308, 310, 299, 67 };

        /// <summary>
        /// The handlers invoke this without a null check inside a catch-all, so having no
        /// subscriber raises nothing and breaks nothing.
        /// </summary>
        public event PyParamChanged ObjectChanged;

        /// <summary>
        /// Each read builds a new object through GetParam and returns null if the ID box is not an
        /// integer; a write goes through GotParam.
        /// </summary>
        public plPythonParameter Param
        {
            get
            {
                return this.GetParam();
            }
            set
            {
                this.GotParam(value);
            }
        }

        /// <summary>
        /// Write-only; the value is passed straight to the reference picker.
        /// </summary>
        public UruPrpUtils.UruObjectDesc ParentObject
        {
            set
            {
                this.Ref.ParentObject = value;
            }
        }

        #region Boilerplate Init
        public PyParamControl()
        {
            this.InitializeComponent();
        }

        public PyParamControl(plPythonParameter param)
        {
            this.InitializeComponent();
            this.GotParam(param);
        }

        /// <summary>
        /// Shows an empty editor for a new value; only kString also sets gotType, so a kInt control
        /// keeps gotType at its default and GetParam later tries the text as an integer first.
        /// </summary>
        public PyParamControl(plPythonParameter.EasyValueType value)
        {
            this.InitializeComponent();

            switch (value)
            {
                case plPythonParameter.EasyValueType.kBool:
                    this.BoolInput.Visible = true;
                    break;

                case plPythonParameter.EasyValueType.kFloat:
                    this.FloatInput.Visible = true;
                    break;

                case plPythonParameter.EasyValueType.kInt:
                case plPythonParameter.EasyValueType.kString:
                    this.StrIntInput.Visible = true;
                    if (value == plPythonParameter.EasyValueType.kString)
                        this.gotType = plPythonParameter.valueType.kString;
                    break;

                case plPythonParameter.EasyValueType.kKeyRef:
                    this.Ref.AllowedTypes = this.AllowedRefs;
                    this.Ref.Visible = true;
                    break;

                default:
                    throw new ArgumentException();
            }
        }
        #endregion

        #region Get/Set
        /// <summary>
        /// The editors are tested in a fixed order with the text box first, so if more than one is
        /// visible the text box wins.
        /// </summary>
        private plPythonParameter GetParam()
        {
            plPythonParameter retval = new plPythonParameter();

            try
            {
                // For example, "12" gives 12, while "1a", an empty box or an out-of-range number
                // throws and ends in the message box and a null result.
                retval.ID = Convert.ToInt32(this.ArgID.Text);
            }
            catch
            {
                MessageBox.Show("There are non-numeric characters in the ID field.",
                                "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);

                return null;
            }

            // Text loaded as a string or animation name stays text even when it reads as a number,
            // such as "42".
            if (this.StrIntInput.Visible && (this.gotType == plPythonParameter.valueType.kString || this.gotType == plPythonParameter.valueType.kAnimationName))
            {
                retval.Param = new plPythonParameter.ParamEncapsulator(this.StrIntInput.Text);
            }
            else if (this.StrIntInput.Visible)
            {
                // It can be either a string or a number...
                try
                {
                    // "42" becomes an int, while "abc" or an overflowing "99999999999" throws and
                    // is kept as a string instead.
                    retval.Param = new plPythonParameter.ParamEncapsulator(Convert.ToInt32(this.StrIntInput.Text));
                }
                catch
                {
                    retval.Param = new plPythonParameter.ParamEncapsulator(this.StrIntInput.Text);
                }
            }
            else if (this.BoolInput.Visible)
            {
                // SelectedItem is the "True" or "False" item string; with nothing selected it is
                // null, which Convert.ToBoolean turns into false.
                retval.Param = new plPythonParameter.ParamEncapsulator(Convert.ToBoolean(this.BoolInput.SelectedItem));
            }
            else if (this.FloatInput.Visible)
            {
                // The decimal value is narrowed to a float, so digits beyond float precision are
                // lost.
                retval.Param = new plPythonParameter.ParamEncapsulator(Convert.ToSingle(this.FloatInput.Value));
            }
            else if (this.Ref.Visible)
            {
                UruPrpUtils.UruObjectRef uor = new UruPrpUtils.UruObjectRef();
					
				if (Ref.SelectedObject.Equals(null))
					uor.Exists = false;
				else
				{
					uor.Exists = true;
					uor.ObjectDesc = Ref.SelectedObject;
				}

				retval.Param = new plPythonParameter.ParamEncapsulator(uor);
            }
            else
            {
                // Reached when no editor was ever shown, for example after the parameterless
                // constructor with no Param set.
                throw new Exception("No input was visible in the PyParamControl... Did you call this before setting the params?");
            }

            // The written type follows the value; a reference keeps its kind, or takes it from its object.
            switch (retval.Param.Type)
            {
                case plPythonParameter.EasyValueType.kBool: retval.Type = plPythonParameter.valueType.kBoolean; break;
                case plPythonParameter.EasyValueType.kFloat: retval.Type = plPythonParameter.valueType.kFloat; break;
                case plPythonParameter.EasyValueType.kInt: retval.Type = plPythonParameter.valueType.kInt; break;
                case plPythonParameter.EasyValueType.kString:
                    // The animation-name kind survives only if it was the loaded type; for
                    // example, an int parameter whose text is now "abc" is written as kString.
                    retval.Type = this.gotType == plPythonParameter.valueType.kAnimationName ? this.gotType : plPythonParameter.valueType.kString;
                    break;
                default:
                    // The test relies on the declared order of valueType values, so reordering
                    // that enum changes which remembered types are kept as they are.
                    retval.Type = this.gotType;
                    if (this.gotType < plPythonParameter.valueType.kSceneObject || this.gotType == plPythonParameter.valueType.kAnimationName || this.gotType == plPythonParameter.valueType.kNone)
                        retval.SyncRefAndType();
                    break;
            }

            return retval;
        }

        /// <summary>
        /// Written by GotParam and by the string constructor, and read by GetParam; it keeps the
        /// enum's default until one of them sets it.
        /// </summary>
        private plPythonParameter.valueType gotType;

        private void GotParam(plPythonParameter param)
        {
            // The ID and type are recorded before the null check, so a parameter without a value
            // still keeps them, but no editor is shown.
            this.ArgID.Text = param.ID.ToString();
            this.gotType = param.Type;

            if (param.Param == null)
                return;

            if (param.Param.Type == plPythonParameter.EasyValueType.kBool)
            {
                // bool.TrueString and bool.FalseString are "True" and "False", matching the
                // combo's two items.
                if (param.Param.BooData == true)
                    this.BoolInput.SelectedItem = bool.TrueString;
                else
                    this.BoolInput.SelectedItem = bool.FalseString;

                this.BoolInput.Visible = true;
            }
            else if (param.Param.Type == plPythonParameter.EasyValueType.kFloat)
            {
                // The box's limits are decimal.MinValue and decimal.MaxValue, but a float that
                // cannot convert to decimal, such as NaN, throws here.
                this.FloatInput.Value = Convert.ToDecimal(param.Param.SinData);
                this.FloatInput.Visible = true;
            }
            else if (param.Param.Type == plPythonParameter.EasyValueType.kInt)
            {
                this.StrIntInput.Text = param.Param.NumData.ToString();
                this.StrIntInput.Visible = true;
            }
            else if (param.Param.Type == plPythonParameter.EasyValueType.kKeyRef)
            {
                this.Ref.AllowedTypes = this.AllowedRefs;
                this.Ref.SelectedObject = param.Param.RefData.ObjectDesc;

                this.Ref.Visible = true;
            }
            else if (param.Param.Type == plPythonParameter.EasyValueType.kString)
            {
                this.StrIntInput.Text = param.Param.StrData;
                this.StrIntInput.Visible = true;
            }
            else
            {
                // Reached for any EasyValueType without a branch above; no editor has been shown
                // by then.
                throw new ArgumentException("plPythonParameter.EasyValueType unhandled... WTF?!");
            }
        }
        #endregion

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ArgID = new System.Windows.Forms.TextBox();
            this.StrIntInput = new System.Windows.Forms.TextBox();
            this.FloatInput = new System.Windows.Forms.NumericUpDown();
            this.BoolInput = new System.Windows.Forms.ComboBox();
            this.Ref = new UruRef();
            ((System.ComponentModel.ISupportInitialize)(this.FloatInput)).BeginInit();
            this.SuspendLayout();
            // 
            // ArgID
            // 
            this.ArgID.Location = new System.Drawing.Point(4, 3);
            this.ArgID.Name = "ArgID";
            this.ArgID.Size = new System.Drawing.Size(27, 20);
            this.ArgID.TabIndex = 0;
            this.ArgID.Text = "0";
            this.ArgID.TextChanged += new System.EventHandler(this.Input_Changed);
            // 
            // StrIntInput
            // 
            this.StrIntInput.Location = new System.Drawing.Point(38, 3);
            this.StrIntInput.Name = "StrIntInput";
            this.StrIntInput.Size = new System.Drawing.Size(248, 20);
            this.StrIntInput.TabIndex = 2;
            this.StrIntInput.Visible = false;
            this.StrIntInput.TextChanged += new System.EventHandler(this.Input_Changed);
            // 
            // FloatInput
            // 
            this.FloatInput.DecimalPlaces = 4;
            this.FloatInput.Location = new System.Drawing.Point(40, 4);
            this.FloatInput.Maximum = decimal.MaxValue;
            this.FloatInput.Minimum = decimal.MinValue;
            this.FloatInput.Name = "FloatInput";
            this.FloatInput.Size = new System.Drawing.Size(77, 20);
            this.FloatInput.TabIndex = 3;
            this.FloatInput.Visible = false;
            this.FloatInput.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Input_Changed);
            // 
            // BoolInput
            // 
            this.BoolInput.FormattingEnabled = true;
            this.BoolInput.Items.AddRange(new object[] {
            "True",
            "False"});
            this.BoolInput.Location = new System.Drawing.Point(39, 3);
            this.BoolInput.Name = "BoolInput";
            this.BoolInput.Size = new System.Drawing.Size(121, 21);
            this.BoolInput.TabIndex = 4;
            this.BoolInput.Visible = false;
            this.BoolInput.SelectedIndexChanged += new System.EventHandler(this.BoolInput_SelectedIndexChanged);
            // 
            // Ref
            // 
            this.Ref.AllowedTypes = null;
            this.Ref.Location = new System.Drawing.Point(38, 5);
            this.Ref.Name = "Ref";
            this.Ref.Size = new System.Drawing.Size(308, 16);
            this.Ref.TabIndex = 1;
            this.Ref.Visible = false;
            this.Ref.ObjectChanged += new ObjectChangedDelegate(this.Ref_ObjectChanged);
            // 
            // PyParamControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.BoolInput);
            this.Controls.Add(this.FloatInput);
            this.Controls.Add(this.StrIntInput);
            this.Controls.Add(this.Ref);
            this.Controls.Add(this.ArgID);
            this.Name = "PyParamControl";
            this.Size = new System.Drawing.Size(350, 26);
            ((System.ComponentModel.ISupportInitialize)(this.FloatInput)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// The picked object passed in is ignored; listeners read the new value back through Param.
        /// </summary>
        void Ref_ObjectChanged(UruPrpUtils.UruObjectDesc uod)
        {
            try
            {
                this.ObjectChanged(this);
            }
            catch
            { }
        }

        private void BoolInput_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                this.ObjectChanged(this);
            }
            catch
            { }
        }

        /// <summary>
        /// Shared by TextChanged on the ID and text boxes and by KeyPress on the float box.
        /// </summary>
        private void Input_Changed(object sender, EventArgs e)
        {
            try
            {
                this.ObjectChanged(this);
            }
            catch
            { }
        }
    }
}
