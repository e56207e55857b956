/*
 * Shows a sound buffer's audio file name and lets the user play, pause and stop it through a
 * hidden media player control. The constructor fills the text box from the buffer, builds the
 * player's URL from a folder read from the current user's registry, then an sfx subfolder, then
 * the file name, and sets the playback rate from the buffer. The three buttons only forward to the
 * player's play, pause and stop commands.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.DirectX.Direct3D;

using static Solririo.UruPrpUtils;
using Solririo.PRPExplorer.PRPClasses;
using Solririo.PRPExplorer;


namespace Solririo.PRPExplorer
{
    public class SoundBufferProp : UruObjectProperties
    {
        private System.Windows.Forms.Panel pnlControls;
        private System.Windows.Forms.Button btnPlay;
        private System.Windows.Forms.TextBox txtOggFile;
        private AxMicrosoft.MediaPlayer.Interop.AxWindowsMediaPlayer OggPlayer;
        private System.Windows.Forms.Button btnPause;
        private System.Windows.Forms.Button btnStop;
        private System.Windows.Forms.Label lblOggfile;
        private Form mForm;
        private plSoundBuffer sbuff;

        /// <summary>
        /// Builds the controls only, with no sound buffer attached.
        /// </summary>
        public SoundBufferProp()
        {
            InitializeComponent();
        }

        public SoundBufferProp(plSoundBuffer layer, Form parent) : base(layer, parent)
        {
            // Must run first, because it creates the text box and player that the following lines
            // use.
            InitializeComponent();

            mForm = parent;
            sbuff = layer;
            txtOggFile.Text = sbuff.OggFile.ToString();
            Microsoft.Win32.RegistryKey rk = Microsoft.Win32.Registry.CurrentUser;
            rk = rk.OpenSubKey("SOFTWARE\\UruExplorer");
            string sKeyName = (string)rk.GetValue("URU Folder");
            // For example, folder C:\Game and file a.ogg give C:\Game\sfx\a.ogg.
            this.OggPlayer.URL = sKeyName + "\\sfx\\" + sbuff.OggFile.ToString(); 
            OggPlayer.settings.rate = sbuff.Rate;
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SoundBufferProp));
            this.lblOggfile = new System.Windows.Forms.Label();
            this.txtOggFile = new System.Windows.Forms.TextBox();
            this.pnlControls = new System.Windows.Forms.Panel();
            this.btnStop = new System.Windows.Forms.Button();
            this.btnPause = new System.Windows.Forms.Button();
            this.OggPlayer = new AxMicrosoft.MediaPlayer.Interop.AxWindowsMediaPlayer();
            this.btnPlay = new System.Windows.Forms.Button();
            this.pnlProperties.SuspendLayout();
            this.pnlControls.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.OggPlayer)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlProperties
            // 
            this.pnlProperties.Controls.Add(this.pnlControls);
            this.pnlProperties.Controls.Add(this.txtOggFile);
            this.pnlProperties.Controls.Add(this.lblOggfile);
            this.pnlProperties.Controls.SetChildIndex(this.lblOggfile, 0);
            this.pnlProperties.Controls.SetChildIndex(this.txtOggFile, 0);
            this.pnlProperties.Controls.SetChildIndex(this.pnlControls, 0);
            // 
            // lblOggfile
            // 
            this.lblOggfile.AutoSize = true;
            this.lblOggfile.Location = new System.Drawing.Point(10, 70);
            this.lblOggfile.Name = "lblOggfile";
            this.lblOggfile.Size = new System.Drawing.Size(49, 13);
            this.lblOggfile.TabIndex = 4;
            this.lblOggfile.Text = "Ogg File:";
            // 
            // txtOggFile
            // 
            this.txtOggFile.Location = new System.Drawing.Point(66, 70);
            this.txtOggFile.Name = "txtOggFile";
            this.txtOggFile.Size = new System.Drawing.Size(172, 20);
            this.txtOggFile.TabIndex = 5;
            // 
            // pnlControls
            // 
            this.pnlControls.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.pnlControls.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlControls.Controls.Add(this.btnStop);
            this.pnlControls.Controls.Add(this.btnPause);
            this.pnlControls.Controls.Add(this.OggPlayer);
            this.pnlControls.Controls.Add(this.btnPlay);
            this.pnlControls.ForeColor = System.Drawing.Color.Black;
            this.pnlControls.Location = new System.Drawing.Point(40, 106);
            this.pnlControls.Name = "pnlControls";
            this.pnlControls.Size = new System.Drawing.Size(198, 48);
            this.pnlControls.TabIndex = 6;
            // 
            // btnStop
            // 
            this.btnStop.Image = global::Solririo.Properties.Resources.Icons_16x16_Debug_StopProcess;
            this.btnStop.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnStop.Location = new System.Drawing.Point(130, 4);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(56, 39);
            this.btnStop.TabIndex = 9;
            this.btnStop.Text = "Stop";
            this.btnStop.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnStop.UseVisualStyleBackColor = true;
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // btnPause
            // 
            this.btnPause.Image = global::Solririo.Properties.Resources.Icons_16x16_Debug_Break;
            this.btnPause.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnPause.Location = new System.Drawing.Point(68, 4);
            this.btnPause.Name = "btnPause";
            this.btnPause.Size = new System.Drawing.Size(56, 39);
            this.btnPause.TabIndex = 8;
            this.btnPause.Text = "Pause";
            this.btnPause.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnPause.UseVisualStyleBackColor = true;
            this.btnPause.Click += new System.EventHandler(this.btnPause_Click);
            // 
            // OggPlayer
            // 
            this.OggPlayer.Enabled = true;
            this.OggPlayer.Location = new System.Drawing.Point(214, -1);
            this.OggPlayer.Name = "OggPlayer";
            this.OggPlayer.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("OggPlayer.OcxState")));
            this.OggPlayer.Size = new System.Drawing.Size(10, 10);
            this.OggPlayer.TabIndex = 7;
            this.OggPlayer.Visible = false;
            // 
            // btnPlay
            // 
            this.btnPlay.Image = global::Solririo.Properties.Resources.Icons_16x16_Debug_Start;
            this.btnPlay.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnPlay.Location = new System.Drawing.Point(4, 4);
            this.btnPlay.Name = "btnPlay";
            this.btnPlay.Size = new System.Drawing.Size(58, 39);
            this.btnPlay.TabIndex = 0;
            this.btnPlay.Text = "Play";
            this.btnPlay.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnPlay.UseVisualStyleBackColor = true;
            this.btnPlay.Click += new System.EventHandler(this.btnPlay_Click);
            // 
            // SoundBufferProp
            // 
            this.ClientSize = new System.Drawing.Size(415, 403);
            this.Name = "SoundBufferProp";
            this.pnlProperties.ResumeLayout(false);
            this.pnlProperties.PerformLayout();
            this.pnlControls.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.OggPlayer)).EndInit();
            this.ResumeLayout(false);

        }

        private void btnPlay_Click(object sender, EventArgs e)
        {
            this.OggPlayer.Ctlcontrols.play();
        }


        private void btnPause_Click(object sender, EventArgs e)
        {
            this.OggPlayer.Ctlcontrols.pause();
        }


        private void btnStop_Click(object sender, EventArgs e)
        {
            this.OggPlayer.Ctlcontrols.stop();
        }
   
    }


}
