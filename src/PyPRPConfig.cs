/*
 * Collects settings for a conversion plugin and writes them out as a Python configuration file.
 * The constructor disables both module path boxes and their browse buttons, and each Installed
 * check box enables or disables its pair. Choosing a list entry stores its text in a version
 * field. Save then writes a fixed header, a path list built from the ticked module paths, a 0/1
 * flag for each option check box, a game version code mapped from the stored text and a fixed
 * trailer, and then closes the form. Cancel closes the form without writing anything.
 */
namespace Solririo
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using System.IO;

    public class PyPRPConfig : Form
    {
        private IContainer components;
        private GroupBox grpPlugin;
        private Label lblVersions;
        private ListBox listVersions;
        private CheckBox ckbImport;
        private CheckBox ckbResizeTex;
        private CheckBox ckbMipMaps;
        private CheckBox ckbTextureComp;
        private CheckBox ckbVertexComp;
        private Label lblImport;
        private FolderBrowserDialog brwsrPIL;
        private FolderBrowserDialog brwsrCrypto;
        private TabControl tabControl1;
        private TabPage tbModules;
        private TabPage tbSettings;
        private Panel panel1;
        private Button btnCancel;
        private Button btnSave;
        private Label lblTitle;
        private GroupBox grpCrypto;
        private Button btnCryptoBrowse;
        private Label lblCrypto;
        private TextBox txtCrypto;
        private CheckBox ckbCrypto;
        private GroupBox grpPIL;
        private Button btnPILBrowse;
        private Label lblPIL;
        private TextBox txtPIL;
        private CheckBox ckbPIL;
        /// <summary>
        /// Text of the selected version entry. It stays null until the user picks one, and a null
        /// value takes the "tpots" branch in Save.
        /// </summary>
        private string version;

        /// <summary>
        /// The path controls start disabled to match the unticked Installed boxes, and the
        /// CheckedChanged handlers keep them in step from then on.
        /// </summary>
        public PyPRPConfig()
        {
            this.InitializeComponent();
            this.txtPIL.Enabled = false;
            this.btnPILBrowse.Enabled = false;
            this.txtCrypto.Enabled = false;
            this.btnCryptoBrowse.Enabled = false;
        }

        /// <summary>
        /// The components container may be null, so it is checked before it is disposed, and only
        /// when called with disposing true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.tabControl1 = new TabControl();
            this.tbModules = new TabPage();
            this.grpCrypto = new GroupBox();
            this.btnCryptoBrowse = new Button();
            this.lblCrypto = new Label();
            this.txtCrypto = new TextBox();
            this.ckbCrypto = new CheckBox();
            this.grpPIL = new GroupBox();
            this.btnPILBrowse = new Button();
            this.lblPIL = new Label();
            this.txtPIL = new TextBox();
            this.ckbPIL = new CheckBox();
            this.tbSettings = new TabPage();
            this.grpPlugin = new GroupBox();
            this.lblImport = new Label();
            this.ckbImport = new CheckBox();
            this.ckbResizeTex = new CheckBox();
            this.ckbMipMaps = new CheckBox();
            this.ckbTextureComp = new CheckBox();
            this.ckbVertexComp = new CheckBox();
            this.lblVersions = new Label();
            this.listVersions = new ListBox();
            this.panel1 = new Panel();
            this.btnCancel = new Button();
            this.btnSave = new Button();
            this.lblTitle = new Label();
            this.brwsrPIL = new FolderBrowserDialog();
            this.brwsrCrypto = new FolderBrowserDialog();
            this.tabControl1.SuspendLayout();
            this.tbModules.SuspendLayout();
            this.grpCrypto.SuspendLayout();
            this.grpPIL.SuspendLayout();
            this.tbSettings.SuspendLayout();
            this.grpPlugin.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            this.tabControl1.Appearance = TabAppearance.FlatButtons;
            this.tabControl1.Controls.Add(this.tbModules);
            this.tabControl1.Controls.Add(this.tbSettings);
            this.tabControl1.Dock = DockStyle.Fill;
            this.tabControl1.Location = new Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new Size(483, 337);
            this.tabControl1.TabIndex = 2;
            this.tbModules.Controls.Add(this.grpCrypto);
            this.tbModules.Controls.Add(this.grpPIL);
            this.tbModules.Location = new Point(4, 25);
            this.tbModules.Name = "tbModules";
            this.tbModules.Padding = new Padding(3);
            this.tbModules.Size = new Size(475, 308);
            this.tbModules.TabIndex = 0;
            this.tbModules.Text = "Modules";
            this.tbModules.UseVisualStyleBackColor = true;
            this.grpCrypto.Controls.Add(this.btnCryptoBrowse);
            this.grpCrypto.Controls.Add(this.lblCrypto);
            this.grpCrypto.Controls.Add(this.txtCrypto);
            this.grpCrypto.Controls.Add(this.ckbCrypto);
            this.grpCrypto.Location = new Point(8, 154);
            this.grpCrypto.Name = "grpCrypto";
            this.grpCrypto.Size = new Size(458, 141);
            this.grpCrypto.TabIndex = 1;
            this.grpCrypto.TabStop = false;
            this.grpCrypto.Text = "Python Cryptography Toolkit";
            this.btnCryptoBrowse.Location = new Point(371, 110);
            this.btnCryptoBrowse.Name = "btnCryptoBrowse";
            this.btnCryptoBrowse.Size = new Size(81, 23);
            this.btnCryptoBrowse.TabIndex = 3;
            this.btnCryptoBrowse.Text = "Browse...";
            this.btnCryptoBrowse.UseVisualStyleBackColor = true;
            this.btnCryptoBrowse.Click += new EventHandler(this.btnCryptoBrowse_Click);
            this.lblCrypto.AutoSize = true;
            this.lblCrypto.Location = new Point(7, 64);
            this.lblCrypto.Name = "lblCrypto";
            this.lblCrypto.Size = new Size(86, 13);
            this.lblCrypto.TabIndex = 2;
            this.lblCrypto.Text = "Path to modules:";
            this.txtCrypto.Location = new Point(7, 83);
            this.txtCrypto.Name = "txtCrypto";
            this.txtCrypto.Size = new Size(445, 20);
            this.txtCrypto.TabIndex = 1;
            this.ckbCrypto.AutoSize = true;
            this.ckbCrypto.Location = new Point(7, 20);
            this.ckbCrypto.Name = "ckbCrypto";
            this.ckbCrypto.Size = new Size(65, 17);
            this.ckbCrypto.TabIndex = 0;
            this.ckbCrypto.Text = "Installed";
            this.ckbCrypto.UseVisualStyleBackColor = true;
            this.ckbCrypto.CheckedChanged += new EventHandler(this.ckbCrypto_CheckedChanged);
            this.grpPIL.Controls.Add(this.btnPILBrowse);
            this.grpPIL.Controls.Add(this.lblPIL);
            this.grpPIL.Controls.Add(this.txtPIL);
            this.grpPIL.Controls.Add(this.ckbPIL);
            this.grpPIL.Location = new Point(9, 7);
            this.grpPIL.Name = "grpPIL";
            this.grpPIL.Size = new Size(458, 141);
            this.grpPIL.TabIndex = 0;
            this.grpPIL.TabStop = false;
            this.grpPIL.Text = "Python Imaging Library";
            this.btnPILBrowse.Location = new Point(371, 110);
            this.btnPILBrowse.Name = "btnPILBrowse";
            this.btnPILBrowse.Size = new Size(81, 23);
            this.btnPILBrowse.TabIndex = 3;
            this.btnPILBrowse.Text = "Browse...";
            this.btnPILBrowse.UseVisualStyleBackColor = true;
            this.btnPILBrowse.Click += new EventHandler(this.btnPILBrowse_Click);
            this.lblPIL.AutoSize = true;
            this.lblPIL.Location = new Point(7, 64);
            this.lblPIL.Name = "lblPIL";
            this.lblPIL.Size = new Size(86, 13);
            this.lblPIL.TabIndex = 2;
            this.lblPIL.Text = "Path to modules:";
            this.txtPIL.Location = new Point(7, 83);
            this.txtPIL.Name = "txtPIL";
            this.txtPIL.Size = new Size(445, 20);
            this.txtPIL.TabIndex = 1;
            this.ckbPIL.AutoSize = true;
            this.ckbPIL.Location = new Point(7, 20);
            this.ckbPIL.Name = "ckbPIL";
            this.ckbPIL.Size = new Size(65, 17);
            this.ckbPIL.TabIndex = 0;
            this.ckbPIL.Text = "Installed";
            this.ckbPIL.UseVisualStyleBackColor = true;
            this.ckbPIL.CheckedChanged += new EventHandler(this.ckbPIL_CheckedChanged);
            this.tbSettings.Controls.Add(this.grpPlugin);
            this.tbSettings.Controls.Add(this.lblVersions);
            this.tbSettings.Controls.Add(this.listVersions);
            this.tbSettings.Location = new Point(4, 25);
            this.tbSettings.Name = "tbSettings";
            this.tbSettings.Padding = new Padding(3);
            this.tbSettings.Size = new Size(475, 308);
            this.tbSettings.TabIndex = 1;
            this.tbSettings.Text = "Settings";
            this.tbSettings.UseVisualStyleBackColor = true;
            this.grpPlugin.Controls.Add(this.lblImport);
            this.grpPlugin.Controls.Add(this.ckbImport);
            this.grpPlugin.Controls.Add(this.ckbResizeTex);
            this.grpPlugin.Controls.Add(this.ckbMipMaps);
            this.grpPlugin.Controls.Add(this.ckbTextureComp);
            this.grpPlugin.Controls.Add(this.ckbVertexComp);
            this.grpPlugin.Location = new Point(7, 73);
            this.grpPlugin.Name = "grpPlugin";
            this.grpPlugin.Size = new Size(460, 229);
            this.grpPlugin.TabIndex = 2;
            this.grpPlugin.TabStop = false;
            this.grpPlugin.Text = "Miscellaneous Plugin Settings";
            this.lblImport.Location = new Point(33, 135);
            this.lblImport.Name = "lblImport";
            this.lblImport.Size = new Size(392, 15);
            this.lblImport.TabIndex = 5;
            this.lblImport.Text = "By enabling Import, you agree not to use Cyan material without written permission.";
            this.ckbImport.AutoSize = true;
            this.ckbImport.Location = new Point(108, 153);
            this.ckbImport.Name = "ckbImport";
            this.ckbImport.Size = new Size(83, 17);
            this.ckbImport.TabIndex = 4;
            this.ckbImport.Text = "Allow Import";
            this.ckbImport.UseVisualStyleBackColor = true;
            this.ckbResizeTex.AutoSize = true;
            this.ckbResizeTex.Location = new Point(36, 91);
            this.ckbResizeTex.Name = "ckbResizeTex";
            this.ckbResizeTex.Size = new Size(102, 17);
            this.ckbResizeTex.TabIndex = 3;
            this.ckbResizeTex.Text = "Resize Textures";
            this.ckbResizeTex.UseVisualStyleBackColor = true;
            this.ckbMipMaps.AutoSize = true;
            this.ckbMipMaps.Location = new Point(36, 67);
            this.ckbMipMaps.Name = "ckbMipMaps";
            this.ckbMipMaps.Size = new Size(155, 17);
            this.ckbMipMaps.TabIndex = 2;
            this.ckbMipMaps.Text = "Generate Texture MipMaps";
            this.ckbMipMaps.UseVisualStyleBackColor = true;
            this.ckbTextureComp.AutoSize = true;
            this.ckbTextureComp.Location = new Point(36, 44);
            this.ckbTextureComp.Name = "ckbTextureComp";
            this.ckbTextureComp.Size = new Size(125, 17);
            this.ckbTextureComp.TabIndex = 1;
            this.ckbTextureComp.Text = "Texture Compression";
            this.ckbTextureComp.UseVisualStyleBackColor = true;
            this.ckbVertexComp.AutoSize = true;
            this.ckbVertexComp.Location = new Point(36, 21);
            this.ckbVertexComp.Name = "ckbVertexComp";
            this.ckbVertexComp.Size = new Size(119, 17);
            this.ckbVertexComp.TabIndex = 0;
            this.ckbVertexComp.Text = "Vertex Compression";
            this.ckbVertexComp.UseVisualStyleBackColor = true;
            this.lblVersions.AutoSize = true;
            this.lblVersions.Location = new Point(9, 7);
            this.lblVersions.Name = "lblVersions";
            this.lblVersions.Size = new Size(295, 13);
            this.lblVersions.TabIndex = 1;
            this.lblVersions.Text = "Please set which version of the Plasma engine you are using:";
            this.listVersions.FormattingEnabled = true;
            this.listVersions.Items.AddRange(new object[] { "URU: Ages Beyond Myst (Original and Patch(v1.2))", "URU Live", "URU: To D'ni (Expansion Pack 1)", "URU: The Path of the Shell (Expansion Pack 2)", "Untìl URU", "Myst V" });
            this.listVersions.Location = new Point(12, 23);
            this.listVersions.Name = "listVersions";
            this.listVersions.Size = new Size(292, 43);
            this.listVersions.TabIndex = 0;
            this.listVersions.SelectedIndexChanged += new EventHandler(this.listVersions_SelectedIndexChanged);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnSave);
            this.panel1.Controls.Add(this.lblTitle);
            this.panel1.Dock = DockStyle.Bottom;
            this.panel1.Location = new Point(0, 337);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(483, 81);
            this.panel1.TabIndex = 0;
            this.btnCancel.FlatStyle = FlatStyle.Popup;
            this.btnCancel.Location = new Point(256, 46);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(215, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.btnSave.FlatStyle = FlatStyle.Popup;
            this.btnSave.Location = new Point(13, 46);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(237, 23);
            this.btnSave.TabIndex = 1;
            this.btnSave.Text = "Save Settings";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            this.lblTitle.Dock = DockStyle.Top;
            this.lblTitle.Location = new Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new Size(483, 13);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "Alcugs PyPRP: A Plasma - Blender3D Conversion Plugin";
            this.lblTitle.TextAlign = ContentAlignment.MiddleCenter;
            this.brwsrPIL.Description = "Please select the folder where you have the Python Imaging Library (PIL) installed.";
            this.brwsrPIL.ShowNewFolderButton = false;
            this.brwsrCrypto.Description = "Please select the folder where you have the Python Cryptography Toolkit (Crypto) installed.";
            this.brwsrCrypto.ShowNewFolderButton = false;
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(483, 418);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.panel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PyPRPConfig";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.Text = "PyPRPConfig";
            this.tabControl1.ResumeLayout(false);
            this.tbModules.ResumeLayout(false);
            this.grpCrypto.ResumeLayout(false);
            this.grpCrypto.PerformLayout();
            this.grpPIL.ResumeLayout(false);
            this.grpPIL.PerformLayout();
            this.tbSettings.ResumeLayout(false);
            this.tbSettings.PerformLayout();
            this.grpPlugin.ResumeLayout(false);
            this.grpPlugin.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Closes the form without writing a file, so the choices made are lost.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Unticking disables the path box but keeps any text in it, and Save leaves that path out
        /// of the list while the box is unticked.
        /// </summary>
        private void ckbPIL_CheckedChanged(object sender, EventArgs e)
        {
            if (this.ckbPIL.Checked)
            {
                this.txtPIL.Enabled = true;
                this.btnPILBrowse.Enabled = true;
            }
            else
            {
                this.txtPIL.Enabled = false;
                this.btnPILBrowse.Enabled = false;
            }
        }

        private void ckbCrypto_CheckedChanged(object sender, EventArgs e)
        {
            if (this.ckbCrypto.Checked)
            {
                this.txtCrypto.Enabled = true;
                this.btnCryptoBrowse.Enabled = true;
            }
            else
            {
                this.txtCrypto.Enabled = false;
                this.btnCryptoBrowse.Enabled = false;
            }
        }

        /// <summary>
        /// If the dialog is cancelled, the text box keeps its current value.
        /// </summary>
        private void btnPILBrowse_Click(object sender, EventArgs e)
        {
            if (this.brwsrPIL.ShowDialog() == DialogResult.OK)
            {
                this.txtPIL.Text = this.brwsrPIL.SelectedPath;
            }
        }

        private void listVersions_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Save compares this text against the exact entry strings, so renaming a list item
            // also requires changing those comparisons.
            this.version = this.listVersions.GetItemText(this.listVersions.SelectedItem);
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // FileMode.Create replaces an existing file or makes a new one, and FileShare.Read
            // lets other processes read the file while it is open.
            FileStream stream = new FileStream(@"C:\Program Files\Blender Foundation\Blender\.blender\scripts\alcconfig.py", FileMode.Create, FileAccess.Write, FileShare.Read);
            StreamWriter writer = new StreamWriter(stream);
            writer.Write("#    Copyright (C) 2005-2006  Alcugs pyprp Project Team\n#    See the file AUTHORS for more info about the team\n#\n#    This program is free software; you can redistribute it and/or modify\n#    it under the terms of the GNU General Public License as published by\n#    the Free Software Foundation; either version 2 of the License, or\n#    (at your option) any later version.\n#\n#    This program is distributed in the hope that it will be useful,\n#    but WITHOUT ANY WARRANTY; without even the implied warranty of\n#    MERCHANTABILITY or FITNESS FOR A PARTICULAR PURPOSE.  See the\n#    GNU General Public License for more details.\n#\n#    You should have received a copy of the GNU General Public License\n#    along with this program; if not, write to the Free Software\n#    Foundation, Inc., 59 Temple Place, Suite 330, Boston, MA  02111-1307  USA\n#\n#    Please see the file COPYING for the full license.\n#    Please see the file DISCLAIMER for more details, before doing nothing.\n\n\n\n#Set your settings here.\n\n");
            writer.Write("# Set path to additional modules (If you mix modules from different versions, the result will be a nice crash!)\npath = [");
            if (this.ckbPIL.Checked)
            {
                // Backslashes are doubled so the path becomes a valid Python string literal, and
                // each entry ends with a comma. For example, ticking both with C:\pil and C:\c
                // writes path = ["C:\\pil","C:\\c",], and ticking neither writes path = [].
                writer.Write("\"" + this.txtPIL.Text.Replace(@"\", @"\\") + "\",");
            }
            if (this.ckbCrypto.Checked)
            {
                writer.Write("\"" + this.txtCrypto.Text.Replace(@"\", @"\\") + "\",");
            }
            writer.Write("]\n\n");
            // Each option is written as 1 when its box is ticked and 0 otherwise, followed by a
            // blank line.
            writer.Write("#Enable/disable vertex compression\n# This will require some time to complete\nvertex_compression = ");
            if (this.ckbVertexComp.Checked)
            {
                writer.Write("1\n\n");
            }
            else
            {
                writer.Write("0\n\n");
            }
            writer.Write("#Enable/disable texture compression\n# Compression is useful for final releases, because it consumes a lot of time.\ntexture_compression = ");
            if (this.ckbTextureComp.Checked)
            {
                writer.Write("1\n\n");
            }
            else
            {
                writer.Write("0\n\n");
            }
            writer.Write("#Generate MipMaps\n# This one also consumes time\ntexture_mipmaps = ");
            if (this.ckbMipMaps.Checked)
            {
                writer.Write("1\n\n");
            }
            else
            {
                writer.Write("0\n\n");
            }
            writer.Write("#Resize Textures\n# The plugin will automatically resize the textures size to be supported by URU.\n# This one also consumes time\ntexture_resize = ");
            if (this.ckbResizeTex.Checked)
            {
                writer.Write("1\n\n");
            }
            else
            {
                writer.Write("0\n\n");
            }
            writer.Write("#Set the game version, allowed values are: \"uu\",\"tpots\",\"m5\"\n# uu    -> version 5 63.11 (Prime,Live,UU,To D'ni)\n# tpots -> version 5 63.12\n# m5    -> version 6\ngame_version = ");
            // Four of the entries map to "uu" and Myst V maps to "m5". Everything else falls
            // through to "tpots", including the Path of the Shell entry and a null version.
            if (this.version == "URU: Ages Beyond Myst (Original and Patch(v1.2))" || this.version == "URU Live" || this.version == "URU: To D'ni (Expansion Pack 1)" || this.version == "Untìl URU")
            {
                writer.Write("\"uu\"\n\n");
            }
            else if (this.version == "Myst V")
            {
                writer.Write("\"m5\"\n\n");
            }
            else
            {
                writer.Write("\"tpots\"\n\n");
            }
            writer.Write("#enable import?\nI_agree_that_I_am_NOT_going_to_use_CYAN_material_on_other_games_or_projects_without_written_permission_from_CYAN = ");
            if (this.ckbImport.Checked)
            {
                writer.Write("1\n\n");
            }
            else
            {
                writer.Write("0\n\n");
            }
            // The trailer sets the debug level and refresh, then derives ver0 and ver2 from
            // game_version: uu or live give 5 and 11, m5 gives ver0 6 with ver2 left at 11, and
            // anything else gives 5 and 12. It then tries an optional override import and defines
            // startup(), which appends each path entry to sys.path.
            writer.Write("#Set debug level\ndebug_level = 3\n\n#refresh?\nrefresh = 1\n\n#--------------------------------------------#\n\nver0=5\nver2=11\n\nif game_version.lower() in [\"uu\",\"live\"]:\n\tver0=5\n\tver2=11\nelif game_version.lower() in [\"m5\",]:\n\tver0=6\nelse: #tpots\n\tver0=5\n\tver2=12\n\ntry:\n\tfrom alcmyconfig import *\nexcept ImportError:\n\tpass\n\nimport sys\n\ndef startup():\n\tglobal path\n\tfor p in path:\n\t\tsys.path.append(p)\n\ndef alcGetDBGLevel():\n\tglobal debug_level\n\treturn debug_level");
            // Closing the writer flushes its buffered text into the file, and the form closes only
            // after the whole file has been written.
            writer.Close();
            stream.Close();
            this.Close();
        }

        /// <summary>
        /// Works like the PIL browse handler, filling the Crypto path only when the dialog returns
        /// OK.
        /// </summary>
        private void btnCryptoBrowse_Click(object sender, EventArgs e)
        {
            if (this.brwsrCrypto.ShowDialog() == DialogResult.OK)
            {
                this.txtCrypto.Text = this.brwsrCrypto.SelectedPath;
            }
        }
    }
}
