/*
 * Edits an hsGMaterial in a property window. Fourteen checkboxes mirror bits of its CompFlags, and
 * two RefList controls hold its layer and lightmap references. Construction runs BeginInit to
 * create the controls, hands the lists the material's arrays and its ObjectDesc, lays everything
 * out in InitializeComponent, and then ticks the boxes whose flags are set. Each checkbox handler
 * writes its bit straight into the material and calls Changed, while list edits only call Changed.
 * The lists' arrays are copied back into the material when Apply is clicked, and the lightmap list
 * is enabled only while the light-mapped flag is set.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using static Solririo.UruPrpUtils;
using Solririo.PRPExplorer.PRPClasses;

namespace Solririo.PRPExplorer
{
    /// <summary>
    /// Property form for a single material; pnlProperties and the cmdApply_Click handler it
    /// overrides come from UruSynchedObjProp.
    /// </summary>
    public class MaterialProp : UruSynchedObjProp
    {
        // Other Components
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Parent form given to the constructor; it stays null when the parameterless constructor
        /// is used.
        /// </summary>
        System.Windows.Forms.Form mForm;
        // Main Definitions
        hsGMaterial myMaterial;

        /// <summary>
        /// Both lists are created in BeginInit, so they are null until it has run.
        /// </summary>
        RefList LayRefs;	// layers
        RefList PigRefs;	// lightmaps


	
        /// <summary>
        /// Each checkbox below stands for the hsGCompFlags bit named like it; RefreshCheckboxes
        /// reads those bits into the boxes and the matching CheckedChanged handler writes them
        /// back.
        /// </summary>
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox DrawAsSplats;
        private System.Windows.Forms.CheckBox TwoSided;
        private System.Windows.Forms.CheckBox Specular;
        private System.Windows.Forms.CheckBox SoftShadow;
        private System.Windows.Forms.CheckBox ProjectOnto;
        private System.Windows.Forms.CheckBox EnvironMap;
        private System.Windows.Forms.CheckBox Shaded;
        private System.Windows.Forms.CheckBox NeedsBlendChan;
        private System.Windows.Forms.CheckBox IsLightMapped;
        private System.Windows.Forms.CheckBox IsEmissive;
        private System.Windows.Forms.CheckBox Decal;
        private System.Windows.Forms.CheckBox Dynamic;
        private System.Windows.Forms.CheckBox NoSoftShadow;
        private System.Windows.Forms.CheckBox Adjusted;

        /// <summary>
        /// Designer constructor: it builds the layout with empty lists and no material, and it does
        /// not call RefreshCheckboxes because that method reads myMaterial.
        /// </summary>
        public MaterialProp()
        {
            //
            // Required for Windows Form Designer support
            //
            BeginInit();
            InitializeComponent();
        }

        /// <summary>
        /// parent goes to the base constructor and is also kept in mForm.
        /// </summary>
        public MaterialProp(hsGMaterial material, Form parent) : base(material, parent)
        {
            mForm = parent;
            // Get data
            myMaterial = material;
            // Initialize components
            BeginInit();
            Size = new System.Drawing.Size(530, 544);
            // These assignments need the RefList objects that BeginInit has just created; placed
            // before BeginInit they would dereference null.
            LayRefs.Refs = myMaterial.Layers;
            LayRefs.ParentObject = myMaterial.ObjectDesc;
            PigRefs.Refs = myMaterial.LightMaps;
            PigRefs.ParentObject = myMaterial.ObjectDesc;
            // Adds the lists, labels and checkboxes to pnlProperties and attaches every event
            // handler.
            InitializeComponent();

            // Runs after InitializeComponent, so the handlers are already attached: ticking a box
            // fires its handler, which ORs in a bit that is already set, leaving CompFlags as it
            // was, and then calls Changed.
            RefreshCheckboxes();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on an explicit Dispose, not when called from a
            // finalizer.
            if (disposing)
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        // Refresh Properties from Comp Flags
        void RefreshCheckboxes()
        {
            // Each flag is tested with a bitwise AND, where a nonzero result means the bit is set.
            // Boxes are only ever ticked, never cleared, so this relies on freshly created boxes
            // that start unchecked.
            if ((myMaterial.CompFlags & hsGMaterial.hsGCompFlags.kCompAdjusted) != 0) Adjusted.Checked = true;
            if ((myMaterial.CompFlags & hsGMaterial.hsGCompFlags.kCompDecal) != 0) Decal.Checked = true;
            if ((myMaterial.CompFlags & hsGMaterial.hsGCompFlags.kCompDrawAsSplats) != 0) DrawAsSplats.Checked = true;
            if ((myMaterial.CompFlags & hsGMaterial.hsGCompFlags.kCompDynamic) != 0) Dynamic.Checked = true;
            if ((myMaterial.CompFlags & hsGMaterial.hsGCompFlags.kCompEnvironMap) != 0) EnvironMap.Checked = true;
            if ((myMaterial.CompFlags & hsGMaterial.hsGCompFlags.kCompIsEmissive) != 0) IsEmissive.Checked = true;
            // Besides ticking the box, this enables the lightmap list, which InitializeComponent
            // leaves disabled, so the list matches the flag from the start.
            if ((myMaterial.CompFlags & hsGMaterial.hsGCompFlags.kCompIsLightMapped) != 0) 
            {
                IsLightMapped.Checked = true;
                PigRefs.Enabled = true;
            }
            if ((myMaterial.CompFlags & hsGMaterial.hsGCompFlags.kCompNeedsBlendChannel) != 0) NeedsBlendChan.Checked = true;
            if ((myMaterial.CompFlags & hsGMaterial.hsGCompFlags.kCompNoSoftShadow) != 0) NoSoftShadow.Checked = true;
            if ((myMaterial.CompFlags & hsGMaterial.hsGCompFlags.kCompProjectOnto) != 0) ProjectOnto.Checked = true;
            if ((myMaterial.CompFlags & hsGMaterial.hsGCompFlags.kCompShaded) != 0) Shaded.Checked = true;
            if ((myMaterial.CompFlags & hsGMaterial.hsGCompFlags.kCompSoftShadow) != 0) SoftShadow.Checked = true;
            if ((myMaterial.CompFlags & hsGMaterial.hsGCompFlags.kCompSpecular) != 0) Specular.Checked = true;
            if ((myMaterial.CompFlags & hsGMaterial.hsGCompFlags.kCompTwoSided) != 0) TwoSided.Checked = true;
        }

        /// <summary>
        /// Creates the controls and suspends their layout.
        /// </summary>
        void BeginInit()
        {
            // Only creates the objects and suspends layout; positions, texts and handlers are set
            // later in InitializeComponent.
            LayRefs = new RefList();
            PigRefs = new RefList();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.NeedsBlendChan = new System.Windows.Forms.CheckBox();
            this.IsLightMapped = new System.Windows.Forms.CheckBox();
            this.IsEmissive = new System.Windows.Forms.CheckBox();
            this.Decal = new System.Windows.Forms.CheckBox();
            this.Dynamic = new System.Windows.Forms.CheckBox();
            this.NoSoftShadow = new System.Windows.Forms.CheckBox();
            this.Adjusted = new System.Windows.Forms.CheckBox();
            this.DrawAsSplats = new System.Windows.Forms.CheckBox();
            this.TwoSided = new System.Windows.Forms.CheckBox();
            this.Specular = new System.Windows.Forms.CheckBox();
            this.SoftShadow = new System.Windows.Forms.CheckBox();
            this.ProjectOnto = new System.Windows.Forms.CheckBox();
            this.EnvironMap = new System.Windows.Forms.CheckBox();
            this.Shaded = new System.Windows.Forms.CheckBox();
            // Layout is suspended on the panel, the group box and the form, and
            // InitializeComponent resumes each of them after adding the children.
            this.pnlProperties.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();

        }

        /// <summary>
        /// Initializes user interface items.
        /// </summary>
        private void InitializeComponent() 
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MaterialProp));
            // Ref Panel
            pnlProperties.Controls.Add(this.groupBox1);
            pnlProperties.Controls.Add(this.label2);
            pnlProperties.Controls.Add(this.label1);
            pnlProperties.Controls.Add(LayRefs);
            pnlProperties.Controls.Add(PigRefs);
            pnlProperties.Size = new System.Drawing.Size(501, 513);
            pnlProperties.Controls.SetChildIndex(PigRefs, 0);
            pnlProperties.Controls.SetChildIndex(LayRefs, 0);
            pnlProperties.Controls.SetChildIndex(this.label1, 0);
            pnlProperties.Controls.SetChildIndex(this.label2, 0);
            pnlProperties.Controls.SetChildIndex(this.groupBox1, 0);
            // LayRefs Ref List
            LayRefs.AllowedTypes = null;
            LayRefs.Location = new System.Drawing.Point(10, 250);
            LayRefs.Name = "LayRefs";
            LayRefs.Refs = new UruObjectRef[0];
            LayRefs.Size = new System.Drawing.Size(480, 96);
            LayRefs.TabIndex = 8;
            LayRefs.ObjectChanged += new ObjectChangedDelegate(Refs_ObjectChanged);
            // PigRefs Ref List
            PigRefs.AllowedTypes = null;
            PigRefs.Location = new System.Drawing.Point(10, 379);
            PigRefs.Name = "PigRefs";
            PigRefs.Refs = new UruObjectRef[0];
            PigRefs.Size = new System.Drawing.Size(480, 96);
            PigRefs.TabIndex = 9;
            PigRefs.Enabled = false;
            PigRefs.ObjectChanged += new ObjectChangedDelegate(Refs_ObjectChanged);
            // label1
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 231);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(38, 13);
            this.label1.TabIndex = 10;
            this.label1.Text = "Layers";
            // label2
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(14, 360);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(55, 13);
            this.label2.TabIndex = 11;
            this.label2.Text = "Lightmaps";
            // groupBox1
            this.groupBox1.Controls.Add(this.NeedsBlendChan);
            this.groupBox1.Controls.Add(this.IsLightMapped);
            this.groupBox1.Controls.Add(this.IsEmissive);
            this.groupBox1.Controls.Add(this.Decal);
            this.groupBox1.Controls.Add(this.Dynamic);
            this.groupBox1.Controls.Add(this.NoSoftShadow);
            this.groupBox1.Controls.Add(this.Adjusted);
            this.groupBox1.Controls.Add(this.DrawAsSplats);
            this.groupBox1.Controls.Add(this.TwoSided);
            this.groupBox1.Controls.Add(this.Specular);
            this.groupBox1.Controls.Add(this.SoftShadow);
            this.groupBox1.Controls.Add(this.ProjectOnto);
            this.groupBox1.Controls.Add(this.EnvironMap);
            this.groupBox1.Controls.Add(this.Shaded);
            this.groupBox1.Location = new System.Drawing.Point(10, 129);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(480, 88);
            this.groupBox1.TabIndex = 12;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Comp Flags";
            // NeedsBlendChan
            this.NeedsBlendChan.AutoSize = true;
            this.NeedsBlendChan.Location = new System.Drawing.Point(365, 43);
            this.NeedsBlendChan.Name = "NeedsBlendChan";
            this.NeedsBlendChan.Size = new System.Drawing.Size(115, 17);
            this.NeedsBlendChan.TabIndex = 13;
            this.NeedsBlendChan.Text = "Needs Blend Chan";
            this.NeedsBlendChan.UseVisualStyleBackColor = true;
            this.NeedsBlendChan.CheckedChanged += new System.EventHandler(NeedsBlendChan_CheckedChanged);
            // IsLightMapped
            this.IsLightMapped.AutoSize = true;
            this.IsLightMapped.Location = new System.Drawing.Point(365, 21);
            this.IsLightMapped.Name = "IsLightMapped";
            this.IsLightMapped.Size = new System.Drawing.Size(91, 17);
            this.IsLightMapped.TabIndex = 12;
            this.IsLightMapped.Text = "Light Mapped";
            this.IsLightMapped.UseVisualStyleBackColor = true;
            this.IsLightMapped.CheckedChanged += new System.EventHandler(IsLightMapped_CheckedChanged);
            // IsEmissive
            this.IsEmissive.AutoSize = true;
            this.IsEmissive.Location = new System.Drawing.Point(298, 66);
            this.IsEmissive.Name = "IsEmissive";
            this.IsEmissive.Size = new System.Drawing.Size(67, 17);
            this.IsEmissive.TabIndex = 11;
            this.IsEmissive.Text = "Emissive";
            this.IsEmissive.UseVisualStyleBackColor = true;
            this.IsEmissive.CheckedChanged += new System.EventHandler(IsEmissive_CheckedChanged);
            // Decal
            this.Decal.AutoSize = true;
            this.Decal.Location = new System.Drawing.Point(298, 43);
            this.Decal.Name = "Decal";
            this.Decal.Size = new System.Drawing.Size(54, 17);
            this.Decal.TabIndex = 10;
            this.Decal.Text = "Decal";
            this.Decal.UseVisualStyleBackColor = true;
            this.Decal.CheckedChanged += new System.EventHandler(Decal_CheckedChanged);
            // Dynamic
            this.Dynamic.AutoSize = true;
            this.Dynamic.Location = new System.Drawing.Point(298, 21);
            this.Dynamic.Name = "Dynamic";
            this.Dynamic.Size = new System.Drawing.Size(67, 17);
            this.Dynamic.TabIndex = 9;
            this.Dynamic.Text = "Dynamic";
            this.Dynamic.UseVisualStyleBackColor = true;
            this.Dynamic.CheckedChanged += new System.EventHandler(Dynamic_CheckedChanged);
            // NoSoftShadow
            this.NoSoftShadow.AutoSize = true;
            this.NoSoftShadow.Location = new System.Drawing.Point(195, 66);
            this.NoSoftShadow.Name = "NoSoftShadow";
            this.NoSoftShadow.Size = new System.Drawing.Size(104, 17);
            this.NoSoftShadow.TabIndex = 8;
            this.NoSoftShadow.Text = "No Soft Shadow";
            this.NoSoftShadow.UseVisualStyleBackColor = true;
            this.NoSoftShadow.CheckedChanged += new System.EventHandler(NoSoftShadow_CheckedChanged);
            // Adjusted
            this.Adjusted.AutoSize = true;
            this.Adjusted.Location = new System.Drawing.Point(195, 43);
            this.Adjusted.Name = "Adjusted";
            this.Adjusted.Size = new System.Drawing.Size(67, 17);
            this.Adjusted.TabIndex = 7;
            this.Adjusted.Text = "Adjusted";
            this.Adjusted.UseVisualStyleBackColor = true;
            this.Adjusted.CheckedChanged += new System.EventHandler(Adjusted_CheckedChanged);
            // DrawAsSplats
            this.DrawAsSplats.AutoSize = true;
            this.DrawAsSplats.Location = new System.Drawing.Point(195, 20);
            this.DrawAsSplats.Name = "DrawAsSplats";
            this.DrawAsSplats.Size = new System.Drawing.Size(97, 17);
            this.DrawAsSplats.TabIndex = 6;
            this.DrawAsSplats.Text = "Draw as Splats";
            this.DrawAsSplats.UseVisualStyleBackColor = true;
            this.DrawAsSplats.CheckedChanged += new System.EventHandler(DrawAsSplats_CheckedChanged);
            // TwoSided
            this.TwoSided.AutoSize = true;
            this.TwoSided.Location = new System.Drawing.Point(102, 66);
            this.TwoSided.Name = "TwoSided";
            this.TwoSided.Size = new System.Drawing.Size(77, 17);
            this.TwoSided.TabIndex = 5;
            this.TwoSided.Text = "Two-Sided";
            this.TwoSided.UseVisualStyleBackColor = true;
            this.TwoSided.CheckedChanged += new System.EventHandler(TwoSided_CheckedChanged);
            // Specular
            this.Specular.AutoSize = true;
            this.Specular.Location = new System.Drawing.Point(102, 43);
            this.Specular.Name = "Specular";
            this.Specular.Size = new System.Drawing.Size(68, 17);
            this.Specular.TabIndex = 4;
            this.Specular.Text = "Specular";
            this.Specular.UseVisualStyleBackColor = true;
            this.Specular.CheckedChanged += new System.EventHandler(Specular_CheckedChanged);
            // SoftShadow
            this.SoftShadow.AutoSize = true;
            this.SoftShadow.Location = new System.Drawing.Point(102, 21);
            this.SoftShadow.Name = "SoftShadow";
            this.SoftShadow.Size = new System.Drawing.Size(87, 17);
            this.SoftShadow.TabIndex = 3;
            this.SoftShadow.Text = "Soft Shadow";
            this.SoftShadow.UseVisualStyleBackColor = true;
            this.SoftShadow.CheckedChanged += new System.EventHandler(SoftShadow_CheckedChanged);
            // ProjectOnto
            this.ProjectOnto.AutoSize = true;
            this.ProjectOnto.Location = new System.Drawing.Point(6, 66);
            this.ProjectOnto.Name = "ProjectOnto";
            this.ProjectOnto.Size = new System.Drawing.Size(85, 17);
            this.ProjectOnto.TabIndex = 2;
            this.ProjectOnto.Text = "Project Onto";
            this.ProjectOnto.UseVisualStyleBackColor = true;
            this.ProjectOnto.CheckedChanged += new System.EventHandler(ProjectOnto_CheckedChanged);
            // EnvironMap
            this.EnvironMap.AutoSize = true;
            this.EnvironMap.Location = new System.Drawing.Point(6, 43);
            this.EnvironMap.Name = "EnvironMap";
            this.EnvironMap.Size = new System.Drawing.Size(82, 17);
            this.EnvironMap.TabIndex = 1;
            this.EnvironMap.Text = "Environmap";
            this.EnvironMap.UseVisualStyleBackColor = true;
            this.EnvironMap.CheckedChanged += new System.EventHandler(EnvironMap_CheckedChanged);
            // Shaded
            this.Shaded.AutoSize = true;
            this.Shaded.Location = new System.Drawing.Point(7, 20);
            this.Shaded.Name = "Shaded";
            this.Shaded.Size = new System.Drawing.Size(63, 17);
            this.Shaded.TabIndex = 0;
            this.Shaded.Text = "Shaded";
            this.Shaded.UseVisualStyleBackColor = true;
            this.Shaded.CheckedChanged += new System.EventHandler(Shaded_CheckedChanged);
            // MaterialProp
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(501, 513);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MaterialProp";
            this.pnlProperties.ResumeLayout(false);
            this.pnlProperties.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        // Event Handlers

        protected override void cmdApply_Click(object sender, System.EventArgs e)
        {
            // Copies the edited reference arrays into the material before the base Apply runs, so
            // the base sees the final Layers and LightMaps. Flag edits need no copy here because
            // the handlers already wrote them.
            myMaterial.Layers = LayRefs.Refs;
            myMaterial.LightMaps = PigRefs.Refs;
            base.cmdApply_Click(sender, e);
        }

        /// <summary>
        /// Shared by both lists; it ignores which object changed and only marks the form as
        /// changed.
        /// </summary>
        void Refs_ObjectChanged(UruObjectDesc uod)
        {
            // Called when a reference was changed.
            // The actual values are updated by the RefList.
            Changed();
        }

        /// <summary>
        /// Sets the bit with OR when checked and clears it with AND against its complement
        /// otherwise, leaving every other flag untouched. For example, with Shaded and TwoSided
        /// set, unchecking Shaded keeps TwoSided. Every handler below follows the same pattern.
        /// </summary>
        private void Shaded_CheckedChanged(object sender, System.EventArgs e)
        {
            if (Shaded.Checked) myMaterial.CompFlags |= hsGMaterial.hsGCompFlags.kCompShaded;
            else myMaterial.CompFlags &= (~(hsGMaterial.hsGCompFlags.kCompShaded));
            Changed();
        }

        private void EnvironMap_CheckedChanged(object sender, System.EventArgs e)
        {
            if (EnvironMap.Checked) myMaterial.CompFlags |= hsGMaterial.hsGCompFlags.kCompEnvironMap;
            else myMaterial.CompFlags &= (~(hsGMaterial.hsGCompFlags.kCompEnvironMap));
            Changed();
        }

        private void ProjectOnto_CheckedChanged(object sender, System.EventArgs e)
        {
            if (ProjectOnto.Checked) myMaterial.CompFlags |= hsGMaterial.hsGCompFlags.kCompProjectOnto;
            else myMaterial.CompFlags &= (~(hsGMaterial.hsGCompFlags.kCompProjectOnto));
            Changed();
        }

        private void SoftShadow_CheckedChanged(object sender, System.EventArgs e)
        {
            if (SoftShadow.Checked) myMaterial.CompFlags |= hsGMaterial.hsGCompFlags.kCompSoftShadow;
            else myMaterial.CompFlags &= (~(hsGMaterial.hsGCompFlags.kCompSoftShadow));
            Changed();
        }

        private void Specular_CheckedChanged(object sender, System.EventArgs e)
        {
            if (Specular.Checked) myMaterial.CompFlags |= hsGMaterial.hsGCompFlags.kCompSpecular;
            else myMaterial.CompFlags &= (~(hsGMaterial.hsGCompFlags.kCompSpecular));
            Changed();
        }

        private void TwoSided_CheckedChanged(object sender, System.EventArgs e)
        {
            if (TwoSided.Checked) myMaterial.CompFlags |= hsGMaterial.hsGCompFlags.kCompTwoSided;
            else myMaterial.CompFlags &= (~(hsGMaterial.hsGCompFlags.kCompTwoSided));
            Changed();
        }

        private void DrawAsSplats_CheckedChanged(object sender, System.EventArgs e)
        {
            if (DrawAsSplats.Checked) myMaterial.CompFlags |= hsGMaterial.hsGCompFlags.kCompDrawAsSplats;
            else myMaterial.CompFlags &= (~(hsGMaterial.hsGCompFlags.kCompDrawAsSplats));
            Changed();
        }

        private void Adjusted_CheckedChanged(object sender, System.EventArgs e)
        {
            if (Adjusted.Checked) myMaterial.CompFlags |= hsGMaterial.hsGCompFlags.kCompAdjusted;
            else myMaterial.CompFlags &= (~(hsGMaterial.hsGCompFlags.kCompAdjusted));
            Changed();
        }

        private void NoSoftShadow_CheckedChanged(object sender, System.EventArgs e)
        {
            if (NoSoftShadow.Checked) myMaterial.CompFlags |= hsGMaterial.hsGCompFlags.kCompNoSoftShadow;
            else myMaterial.CompFlags &= (~(hsGMaterial.hsGCompFlags.kCompNoSoftShadow));
            Changed();
        }

        private void Dynamic_CheckedChanged(object sender, System.EventArgs e)
        {
            if (Dynamic.Checked) myMaterial.CompFlags |= hsGMaterial.hsGCompFlags.kCompDynamic;
            else myMaterial.CompFlags &= (~(hsGMaterial.hsGCompFlags.kCompDynamic));
            Changed();
        }

        private void Decal_CheckedChanged(object sender, System.EventArgs e)
        {                         
            if (Decal.Checked) myMaterial.CompFlags |= hsGMaterial.hsGCompFlags.kCompDecal;
            else myMaterial.CompFlags &= (~(hsGMaterial.hsGCompFlags.kCompDecal));
            Changed();
        }

        private void IsEmissive_CheckedChanged(object sender, System.EventArgs e)
        {
            if (IsEmissive.Checked) myMaterial.CompFlags |= hsGMaterial.hsGCompFlags.kCompIsEmissive;
            else myMaterial.CompFlags &= (~(hsGMaterial.hsGCompFlags.kCompIsEmissive));
            Changed();
        }

        /// <summary>
        /// Also enables or disables the lightmap list so it is usable only while the flag is set.
        /// The list's contents are kept either way and are still copied into LightMaps on Apply.
        /// </summary>
        private void IsLightMapped_CheckedChanged(object sender, System.EventArgs e)
        {
            if (IsLightMapped.Checked)
            {
                PigRefs.Enabled = true;
                myMaterial.CompFlags |= hsGMaterial.hsGCompFlags.kCompIsLightMapped;
            }
            else
            {
                PigRefs.Enabled = false;
                myMaterial.CompFlags &= (~(hsGMaterial.hsGCompFlags.kCompIsLightMapped));
            }
            Changed();
        }

        private void NeedsBlendChan_CheckedChanged(object sender, System.EventArgs e)
        {
            // The box named NeedsBlendChan maps to kCompNeedsBlendChannel.
            if (NeedsBlendChan.Checked) myMaterial.CompFlags |= hsGMaterial.hsGCompFlags.kCompNeedsBlendChannel;
            else myMaterial.CompFlags &= (~(hsGMaterial.hsGCompFlags.kCompNeedsBlendChannel));
            Changed();
        }
    }
}
