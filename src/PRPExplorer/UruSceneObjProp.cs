/*
 * Builds a property window for a scene object. It has single reference pickers for the draw,
 * simulation, coordinate and audio interfaces, plus scrollable lists of pickers for lights and
 * affectors. The constructor loads the object's current references into these pickers, and edits
 * stay in the controls until cmdApply_Click copies every picker back into the scene object and
 * then hands off to the base class. Add and remove buttons grow or shrink each list one picker at
 * a time, and every edit path reports through the base Changed().
 */
using System;
using System.Windows.Forms;
using static Solririo.UruPrpUtils;
using Solririo.PRPExplorer.PRPClasses;

namespace Solririo.PRPExplorer
{
    class UruSceneObjProp : Solririo.PRPExplorer.UruSynchedObjProp
    {
        private System.ComponentModel.IContainer components;

        private Label lblDraw;
        private UruRef refDraw;
        private UruRef refSim;
        private Label lblSim;
        private UruRef refCoord;
        private Label lblCoord;
        private UruRef refAudio;
        private Label lblAudio;
        private Label lblLights;
        private Panel pnlLights;
        private Panel pnlAffectors;
        private Label lblAffectors;
        /// <summary>
        /// Pickers created by the constructor. The arrays are sized to the whole source list, but
        /// only the leading slots are filled, one per existing reference. Later adds and removes
        /// act on the panels, not on these arrays, and Apply reads the panels.
        /// </summary>
        private UruRef[] LightRefs;
        private UruRef[] AffectorRefs;

        /// <summary>
        /// Object-type codes accepted by light pickers; every light picker shares this array,
        /// including ones added later.
        /// </summary>
        private static short[] LightTypes = new short[]{ 12, 85, 86, 87, 103, 106, 136, 213, 214, 226, 236, 246, 278, 286, 307, 308, 310 };
        private static short[] AffectorTypes = new short[]{ 4, 8, 42, 43, 45, 61, 64, 98, 108, 109, 111, 113, 118, 119, 121, 123, 124, 143, 149, 155, 161, 162, 164, 169, 170, 171, 172, 174, 177, 178, 185, 186, 187, 189, 192, 193, 196, 203, 207, 212, 229, 231, 238, 243, 245, 251, 252, 255, 264, 268, 269, 290, 302, 303, 305 };

        private Button cmdAddAffect;
        private Button cmdRemoveAffect;
        private Button cmdAddLight;
        private Button cmdRemoveLight;
        /// <summary>
        /// The object being edited; Apply writes new references straight into it.
        /// </summary>
        plSceneObject mySceneObj;
        Form mForm;

        public UruSceneObjProp()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The base constructor runs first with the same object and parent. The fields are stored
        /// before the designer controls are built.
        /// </summary>
        public UruSceneObjProp(plSceneObject sceneobject, System.Windows.Forms.Form parent)
            : base(sceneobject, parent)
        {
            mForm = parent;
            mySceneObj = sceneobject;
            // manual initialized components come first
            InitializeComponent();

            // then initialize objects
            this.Size = new System.Drawing.Size(480, 544);

            // Each single picker gets the scene object as its parent and accepts one interface
            // type. A missing interface leaves the picker's selection at its default.
            refDraw.ParentObject = sceneobject.ObjectDesc;
            refDraw.AllowedTypes = new short[] { (short)ObjectType.DrawInterface };
            if (sceneobject.DrawI.Exists)
            {
                refDraw.SelectedObject = sceneobject.DrawI.ObjectDesc;
            }

            refSim.ParentObject = sceneobject.ObjectDesc;
            refSim.AllowedTypes = new short[] { (short)ObjectType.SimulationInterface };
            if (sceneobject.SimI.Exists)
            {
                refSim.SelectedObject = sceneobject.SimI.ObjectDesc;
            }

            refCoord.ParentObject = sceneobject.ObjectDesc;
            refCoord.AllowedTypes = new short[] { (short)ObjectType.CoordinateInterface };
            if (sceneobject.CoordI.Exists)
            {
                refCoord.SelectedObject = sceneobject.CoordI.ObjectDesc;
            }

            refAudio.ParentObject = sceneobject.ObjectDesc;
            refAudio.AllowedTypes = new short[] { (short)ObjectType.AudioInterface };
            if (sceneobject.AudioI.Exists)
            {
                refAudio.SelectedObject = sceneobject.AudioI.ObjectDesc;
            }

            if (sceneobject.Lights != null)
            {
                LightRefs = new UruRef[sceneobject.Lights.Length];
            }
            // i counts only existing references, so pickers stack without gaps. For example, with
            // three lights where the second does not exist, the first and third land at Top 0 and
            // Top Height + 4.
            int i = 0;
            // Remove is enabled only when at least one existing reference produced a picker;
            // otherwise it stays disabled as the designer left it.
            if (Array.Exists(sceneobject.Lights, l => l.Exists))
            {
                cmdRemoveLight.Enabled = true;
            }
            foreach (UruObjectRef o in sceneobject.Lights)
            {
                if (o.Exists)
                {
                    LightRefs[i] = new UruRef();
                    LightRefs[i].AllowedTypes = LightTypes;
                    LightRefs[i].ParentObject = sceneobject.ObjectDesc;
                    pnlLights.Controls.Add(LightRefs[i]);
                    LightRefs[i].Left = 0;
                    LightRefs[i].Top = i * (LightRefs[i].Height + 4);
                    LightRefs[i].Width = pnlLights.Width - 21;
                    LightRefs[i].SelectedObject = o.ObjectDesc;
                    // Pickers loaded here report later edits through ref_ObjectChanged.
                    LightRefs[i].ObjectChanged += new ObjectChangedDelegate(ref_ObjectChanged);
                    i++;
                }
            }

            if (sceneobject.Affectors != null)
            {
                AffectorRefs = new UruRef[sceneobject.Affectors.Length];
            }
            i = 0;
            // Same loading and stacking rules as for lights, with the affector type list.
            if (Array.Exists(sceneobject.Affectors, a => a.Exists))
            {
                cmdRemoveAffect.Enabled = true;
            }
            foreach (UruObjectRef o in sceneobject.Affectors)
            {
                if (o.Exists)
                {
                    AffectorRefs[i] = new UruRef();
                    AffectorRefs[i].AllowedTypes = AffectorTypes;
                    AffectorRefs[i].ParentObject = sceneobject.ObjectDesc;
                    pnlAffectors.Controls.Add(AffectorRefs[i]);
                    AffectorRefs[i].Left = 0;
                    AffectorRefs[i].Top = i * (AffectorRefs[i].Height + 4);
                    AffectorRefs[i].Width = pnlAffectors.Width - 21;
                    AffectorRefs[i].SelectedObject = o.ObjectDesc;
                    AffectorRefs[i].ObjectChanged += new ObjectChangedDelegate(ref_ObjectChanged);
                    i++;
                }
            }
        }

        /// <summary>
        /// Disposes the designer container before the base class releases the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(UruSceneObjProp));
            this.lblDraw = new System.Windows.Forms.Label();
            this.refDraw = new UruRef();
            this.refSim = new UruRef();
            this.lblSim = new System.Windows.Forms.Label();
            this.refCoord = new UruRef();
            this.lblCoord = new System.Windows.Forms.Label();
            this.refAudio = new UruRef();
            this.lblAudio = new System.Windows.Forms.Label();
            this.lblLights = new System.Windows.Forms.Label();
            this.pnlLights = new System.Windows.Forms.Panel();
            this.pnlAffectors = new System.Windows.Forms.Panel();
            this.lblAffectors = new System.Windows.Forms.Label();
            this.cmdAddAffect = new System.Windows.Forms.Button();
            this.cmdRemoveAffect = new System.Windows.Forms.Button();
            this.cmdAddLight = new System.Windows.Forms.Button();
            this.cmdRemoveLight = new System.Windows.Forms.Button();
            this.pnlProperties.SuspendLayout();
            // 
            // pnlProperties
            // 
            this.pnlProperties.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlProperties.Controls.Add(this.cmdRemoveLight);
            this.pnlProperties.Controls.Add(this.cmdAddLight);
            this.pnlProperties.Controls.Add(this.cmdRemoveAffect);
            this.pnlProperties.Controls.Add(this.cmdAddAffect);
            this.pnlProperties.Controls.Add(this.pnlAffectors);
            this.pnlProperties.Controls.Add(this.lblAffectors);
            this.pnlProperties.Controls.Add(this.pnlLights);
            this.pnlProperties.Controls.Add(this.lblLights);
            this.pnlProperties.Controls.Add(this.refAudio);
            this.pnlProperties.Controls.Add(this.lblAudio);
            this.pnlProperties.Controls.Add(this.refCoord);
            this.pnlProperties.Controls.Add(this.lblCoord);
            this.pnlProperties.Controls.Add(this.refSim);
            this.pnlProperties.Controls.Add(this.lblSim);
            this.pnlProperties.Controls.Add(this.refDraw);
            this.pnlProperties.Controls.Add(this.lblDraw);
            this.pnlProperties.Name = "pnlProperties";
            this.pnlProperties.Controls.SetChildIndex(this.lblDraw, 0);
            this.pnlProperties.Controls.SetChildIndex(this.refDraw, 0);
            this.pnlProperties.Controls.SetChildIndex(this.lblSim, 0);
            this.pnlProperties.Controls.SetChildIndex(this.refSim, 0);
            this.pnlProperties.Controls.SetChildIndex(this.lblCoord, 0);
            this.pnlProperties.Controls.SetChildIndex(this.refCoord, 0);
            this.pnlProperties.Controls.SetChildIndex(this.lblAudio, 0);
            this.pnlProperties.Controls.SetChildIndex(this.refAudio, 0);
            this.pnlProperties.Controls.SetChildIndex(this.lblLights, 0);
            this.pnlProperties.Controls.SetChildIndex(this.pnlLights, 0);
            this.pnlProperties.Controls.SetChildIndex(this.lblAffectors, 0);
            this.pnlProperties.Controls.SetChildIndex(this.pnlAffectors, 0);
            this.pnlProperties.Controls.SetChildIndex(this.cmdAddAffect, 0);
            this.pnlProperties.Controls.SetChildIndex(this.cmdRemoveAffect, 0);
            this.pnlProperties.Controls.SetChildIndex(this.cmdAddLight, 0);
            this.pnlProperties.Controls.SetChildIndex(this.cmdRemoveLight, 0);
            // 
            // lblDraw
            // 
            this.lblDraw.Location = new System.Drawing.Point(8, 128);
            this.lblDraw.Name = "lblDraw";
            this.lblDraw.Size = new System.Drawing.Size(96, 16);
            this.lblDraw.TabIndex = 8;
            this.lblDraw.Text = "Draw Interface:";
            // 
            // refDraw
            // 
            this.refDraw.AllowedTypes = null;
            this.refDraw.BackColor = System.Drawing.SystemColors.Control;
            this.refDraw.Location = new System.Drawing.Point(8, 144);
            this.refDraw.Name = "refDraw";
            this.refDraw.Size = new System.Drawing.Size(400, 16);
            this.refDraw.TabIndex = 9;
            this.refDraw.ObjectChanged += new ObjectChangedDelegate(this.ref_ObjectChanged);
            // 
            // refSim
            // 
            this.refSim.AllowedTypes = null;
            this.refSim.Location = new System.Drawing.Point(8, 176);
            this.refSim.Name = "refSim";
            this.refSim.Size = new System.Drawing.Size(400, 16);
            this.refSim.TabIndex = 11;
            this.refSim.ObjectChanged += new ObjectChangedDelegate(this.ref_ObjectChanged);
            // 
            // lblSim
            // 
            this.lblSim.Location = new System.Drawing.Point(8, 160);
            this.lblSim.Name = "lblSim";
            this.lblSim.Size = new System.Drawing.Size(112, 16);
            this.lblSim.TabIndex = 10;
            this.lblSim.Text = "Simulation Interface:";
            // 
            // refCoord
            // 
            this.refCoord.AllowedTypes = null;
            this.refCoord.Location = new System.Drawing.Point(8, 208);
            this.refCoord.Name = "refCoord";
            this.refCoord.Size = new System.Drawing.Size(400, 16);
            this.refCoord.TabIndex = 13;
            this.refCoord.ObjectChanged += new ObjectChangedDelegate(this.ref_ObjectChanged);
            // 
            // lblCoord
            // 
            this.lblCoord.Location = new System.Drawing.Point(8, 192);
            this.lblCoord.Name = "lblCoord";
            this.lblCoord.Size = new System.Drawing.Size(112, 16);
            this.lblCoord.TabIndex = 12;
            this.lblCoord.Text = "Coordinate Interface:";
            // 
            // refAudio
            // 
            this.refAudio.AllowedTypes = null;
            this.refAudio.Location = new System.Drawing.Point(8, 240);
            this.refAudio.Name = "refAudio";
            this.refAudio.Size = new System.Drawing.Size(400, 16);
            this.refAudio.TabIndex = 15;
            this.refAudio.ObjectChanged += new ObjectChangedDelegate(this.ref_ObjectChanged);
            // 
            // lblAudio
            // 
            this.lblAudio.Location = new System.Drawing.Point(8, 224);
            this.lblAudio.Name = "lblAudio";
            this.lblAudio.Size = new System.Drawing.Size(96, 16);
            this.lblAudio.TabIndex = 14;
            this.lblAudio.Text = "Audio Interface:";
            // 
            // lblLights
            // 
            this.lblLights.Location = new System.Drawing.Point(8, 368);
            this.lblLights.Name = "lblLights";
            this.lblLights.Size = new System.Drawing.Size(96, 16);
            this.lblLights.TabIndex = 16;
            this.lblLights.Text = "Display Modifiers:";
            // 
            // pnlLights
            // 
            this.pnlLights.AutoScroll = true;
            this.pnlLights.BackColor = System.Drawing.SystemColors.Window;
            this.pnlLights.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlLights.Location = new System.Drawing.Point(8, 384);
            this.pnlLights.Name = "pnlLights";
            this.pnlLights.Size = new System.Drawing.Size(344, 80);
            this.pnlLights.TabIndex = 17;
            // 
            // pnlAffectors
            // 
            this.pnlAffectors.AutoScroll = true;
            this.pnlAffectors.BackColor = System.Drawing.SystemColors.Window;
            this.pnlAffectors.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlAffectors.Location = new System.Drawing.Point(8, 280);
            this.pnlAffectors.Name = "pnlAffectors";
            this.pnlAffectors.Size = new System.Drawing.Size(344, 80);
            this.pnlAffectors.TabIndex = 19;
            // 
            // lblAffectors
            // 
            this.lblAffectors.Location = new System.Drawing.Point(8, 264);
            this.lblAffectors.Name = "lblAffectors";
            this.lblAffectors.Size = new System.Drawing.Size(96, 16);
            this.lblAffectors.TabIndex = 18;
            this.lblAffectors.Text = "Affectors:";
            // 
            // cmdAddAffect
            // 
            this.cmdAddAffect.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmdAddAffect.Location = new System.Drawing.Point(360, 288);
            this.cmdAddAffect.Name = "cmdAddAffect";
            this.cmdAddAffect.Size = new System.Drawing.Size(88, 24);
            this.cmdAddAffect.TabIndex = 20;
            this.cmdAddAffect.Text = "Add Ref";
            this.cmdAddAffect.Click += new System.EventHandler(this.cmdAddAffect_Click);
            // 
            // cmdRemoveAffect
            // 
            this.cmdRemoveAffect.Enabled = false;
            this.cmdRemoveAffect.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmdRemoveAffect.Location = new System.Drawing.Point(360, 328);
            this.cmdRemoveAffect.Name = "cmdRemoveAffect";
            this.cmdRemoveAffect.Size = new System.Drawing.Size(88, 24);
            this.cmdRemoveAffect.TabIndex = 21;
            this.cmdRemoveAffect.Text = "Remove Last";
            this.cmdRemoveAffect.Click += new System.EventHandler(this.cmdRemoveAffect_Click);
            // 
            // cmdAddLight
            // 
            this.cmdAddLight.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmdAddLight.Location = new System.Drawing.Point(360, 392);
            this.cmdAddLight.Name = "cmdAddLight";
            this.cmdAddLight.Size = new System.Drawing.Size(88, 24);
            this.cmdAddLight.TabIndex = 22;
            this.cmdAddLight.Text = "Add Ref";
            this.cmdAddLight.Click += new System.EventHandler(this.cmdAddLight_Click);
            // 
            // cmdRemoveLight
            // 
            this.cmdRemoveLight.Enabled = false;
            this.cmdRemoveLight.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.cmdRemoveLight.Location = new System.Drawing.Point(360, 432);
            this.cmdRemoveLight.Name = "cmdRemoveLight";
            this.cmdRemoveLight.Size = new System.Drawing.Size(88, 24);
            this.cmdRemoveLight.TabIndex = 23;
            this.cmdRemoveLight.Text = "Remove Last";
            this.cmdRemoveLight.Click += new System.EventHandler(this.cmdRemoveLight_Click);
            // 
            // UruSceneObjProp
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(672, 414);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "UruSceneObjProp";
            this.pnlProperties.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Change events from the single pickers and the loaded list pickers land here and are
        /// forwarded to the base Changed().
        /// </summary>
        private void ref_ObjectChanged(UruObjectDesc uod)
        {
            Changed();
        }

        protected override void cmdApply_Click(object sender, System.EventArgs e)
        {

            int ii;
            // Each picker's SelectedObject and its ObjectName must be non-null here. A name with
            // empty text counts as no reference: Exists becomes false and ObjectDesc keeps its old
            // value.
            UruString sName = refDraw.SelectedObject.ObjectName;
            if (sName.Text.Length > 0)
            {
                mySceneObj.DrawI.Exists = true;
                mySceneObj.DrawI.ObjectDesc = refDraw.SelectedObject;
            }
            else
            {
                mySceneObj.DrawI.Exists = false;
            }
            sName = refSim.SelectedObject.ObjectName;
            if (sName.Text.Length > 0)
            {
                mySceneObj.SimI.Exists = true;
                mySceneObj.SimI.ObjectDesc = refSim.SelectedObject;
            }
            else
            {
                mySceneObj.SimI.Exists = false;
            }
            sName = refCoord.SelectedObject.ObjectName;
            if (sName.Text.Length > 0)
            {
                mySceneObj.CoordI.Exists = true;
                mySceneObj.CoordI.ObjectDesc = refCoord.SelectedObject;
            }
            else
            {
                mySceneObj.CoordI.Exists = false;
            }
            sName = refAudio.SelectedObject.ObjectName;
            if (sName.Text.Length > 0)
            {
                mySceneObj.AudioI.Exists = true;
                mySceneObj.AudioI.ObjectDesc = refAudio.SelectedObject;
            }
            else
            {
                mySceneObj.AudioI.Exists = false;
            }

            // Rebuilds the list from the panel's child controls, in order, one entry per picker,
            // so every child must be a UruRef. A picker with an empty name becomes an entry with
            // Exists false rather than being dropped. Entries that did not exist at load never got
            // a picker, so they are gone after Apply.
            mySceneObj.Lights = new UruObjectRef[pnlLights.Controls.Count];
            for (ii = 0; ii < pnlLights.Controls.Count; ii++)
            {
                mySceneObj.Lights[ii] = new UruObjectRef();
                sName = ((UruRef)(pnlLights.Controls[ii])).SelectedObject.ObjectName;
                if (sName.Text.Length > 0)
                {
                    mySceneObj.Lights[ii].Exists = true;
                    mySceneObj.Lights[ii].ObjectDesc = ((UruRef)(pnlLights.Controls[ii])).SelectedObject;
                }
                else
                {
                    mySceneObj.Lights[ii].Exists = false;
                }
            }

            // Same rebuild for affectors, from the affector panel.
            mySceneObj.Affectors = new UruObjectRef[pnlAffectors.Controls.Count];
            for (ii = 0; ii < pnlAffectors.Controls.Count; ii++)
            {
                mySceneObj.Affectors[ii] = new UruObjectRef();
                sName = ((UruRef)(pnlAffectors.Controls[ii])).SelectedObject.ObjectName;
                if (sName.Text.Length > 0)
                {
                    mySceneObj.Affectors[ii].Exists = true;
                    mySceneObj.Affectors[ii].ObjectDesc = ((UruRef)(pnlAffectors.Controls[ii])).SelectedObject;
                }
                else
                {
                    mySceneObj.Affectors[ii].Exists = false;
                }
            }
            // Base handling runs only after the scene object holds the new references.
            base.cmdApply_Click(sender, e);
        }

        private void cmdAddAffect_Click(object sender, System.EventArgs e)
        {
            UruRef newRef = new UruRef();
            newRef.AllowedTypes = AffectorTypes;
            newRef.ParentObject = mySceneObj.ObjectDesc;
            pnlAffectors.Controls.Add(newRef);
            newRef.Left = 0;
            // Count already includes the new picker, so it goes in the slot below the last one.
            // With two pickers already present, it lands at Top 2 * (Height + 4).
            newRef.Top = (pnlAffectors.Controls.Count - 1) * (newRef.Height + 4);
            newRef.Width = pnlAffectors.Width - 21;
            cmdRemoveAffect.Enabled = true;
            this.Changed();
        }

        private void cmdRemoveAffect_Click(object sender, System.EventArgs e)
        {
            // Removes the bottom picker. The button is disabled whenever this leaves the panel
            // empty, so it cannot run with a count of 0.
            pnlAffectors.Controls.RemoveAt(pnlAffectors.Controls.Count - 1);
            this.Changed();
            if (pnlAffectors.Controls.Count == 0)
            {
                cmdRemoveAffect.Enabled = false;
            }
        }

        private void cmdAddLight_Click(object sender, System.EventArgs e)
        {
            UruRef newRef = new UruRef();
            newRef.AllowedTypes = LightTypes;
            newRef.ParentObject = mySceneObj.ObjectDesc;
            pnlLights.Controls.Add(newRef);
            newRef.Left = 0;
            // Same placement rule as for affectors: the slot after the existing pickers.
            newRef.Top = (pnlLights.Controls.Count - 1) * (newRef.Height + 4);
            newRef.Width = pnlLights.Width - 21;
            cmdRemoveLight.Enabled = true;
            this.Changed();
        }

        private void cmdRemoveLight_Click(object sender, System.EventArgs e)
        {
            // Mirrors cmdRemoveAffect_Click for the light list, disabling the button once no
            // pickers remain.
            pnlLights.Controls.RemoveAt(pnlLights.Controls.Count - 1);
            this.Changed();
            if (pnlLights.Controls.Count == 0)
            {
                cmdRemoveLight.Enabled = false;
            }
        }
    }
}
