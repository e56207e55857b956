/*
 * Shows one plWin32Sound in an editor form and writes edits back into it. The constructor copies
 * the sound's EAX settings, fade-in and fade-out parameters, soft-start and soft-end occlusion
 * values, property flags, sound type, channel, falloff, cone, volume and priority values and three
 * object references into the controls. Checkbox, radio and combo handlers write each change into
 * the sound at once and call Changed. Text boxes and numeric spinners only call Changed, and their
 * values reach the sound when cmdApply_Click parses them before running the base apply handler.
 * InitializeComponent must run before the sound is read, because every later step touches the
 * controls it creates.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Solririo.PRPExplorer.PRPClasses;

namespace Solririo.PRPExplorer
{
    /// <summary>
    /// Editor panel built on UruSynchedObjProp. The base constructor gets the sound and the parent
    /// form, and the base class supplies pnlProperties, Changed and the cmdApply_Click that this
    /// class overrides.
    /// </summary>
    public class Win32SoundProp : UruSynchedObjProp
    {
        /// <summary>
        /// The sound under edit, set only by the second constructor; every handler reads or writes
        /// through it, so the parameterless constructor leaves a form whose handlers need this
        /// assigned first.
        /// </summary>
        Solririo.PRPExplorer.PRPClasses.plWin32Sound Win32Sound;

        #region SinglePropSoundHandling
        /// <summary>
        /// Holds seven tab pages: EAX source, fade out, fade in, soft start, soft end, property
        /// flags and sound type.
        /// </summary>
        private System.Windows.Forms.TabControl MiscTabControl;
        private System.Windows.Forms.TabPage EAXSourceTabPage;
        private System.Windows.Forms.CheckBox SrcRoomAutoHF;
        private System.Windows.Forms.CheckBox SrcRoomAuto;
        private System.Windows.Forms.CheckBox SrcEnabled;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        /// <summary>
        /// The five EAX spinners show four decimal places and keep the NumericUpDown default range
        /// of 0 to 100, since the designer sets no Minimum or Maximum for them.
        /// </summary>
        private System.Windows.Forms.NumericUpDown SrcAAF;
        private System.Windows.Forms.NumericUpDown SrcOcclusion;
        private System.Windows.Forms.NumericUpDown SrcRoll;
        private System.Windows.Forms.NumericUpDown SrcDoppler;
        private System.Windows.Forms.NumericUpDown SrcRoomRoll;
        /// <summary>
        /// Room, room HF and outside volume HF are typed as text and parsed with Convert.ToInt16 on
        /// apply, so each must be an integer from -32768 to 32767.
        /// </summary>
        private System.Windows.Forms.TextBox SrcRoomHF;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox SrcOutsideVolHF;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox SrcRoom;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TabPage FadeOutTabPage;
        /// <summary>
        /// Items are the texts Linear, Logarithmic and Exponential; the constructor and
        /// FOType_SelectedIndexChanged map between these texts and the fade type enum.
        /// </summary>
        private System.Windows.Forms.ComboBox FOType;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.NumericUpDown FOEndVol;
        private System.Windows.Forms.NumericUpDown FOCurrTime;
        private System.Windows.Forms.NumericUpDown FOStartVol;
        private System.Windows.Forms.NumericUpDown FOTotalSecs;
        private System.Windows.Forms.TabPage FadeInTabPage;
        private System.Windows.Forms.ComboBox FIType;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.NumericUpDown FIEndVol;
        private System.Windows.Forms.NumericUpDown FICurrTime;
        private System.Windows.Forms.NumericUpDown FIStartVol;
        private System.Windows.Forms.NumericUpDown FITotalSecs;
        private System.Windows.Forms.TabPage SoftStartTabPage;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.NumericUpDown SSDirectRatio;
        private System.Windows.Forms.NumericUpDown SSRoomRatio;
        private System.Windows.Forms.NumericUpDown SSLFRatio;
        private System.Windows.Forms.Label label21;
        /// <summary>
        /// Soft-start occlusion text, parsed with Convert.ToInt16 on apply.
        /// </summary>
        private System.Windows.Forms.TextBox SSOcclusion;
        private System.Windows.Forms.TabPage SoftEndTabPage;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.NumericUpDown SEDirectRatio;
        private System.Windows.Forms.NumericUpDown SERoomRatio;
        private System.Windows.Forms.NumericUpDown SELFRatio;
        private System.Windows.Forms.Label label28;
        /// <summary>
        /// Soft-end occlusion text, parsed with Convert.ToInt16 on apply.
        /// </summary>
        private System.Windows.Forms.TextBox SEOcclusion;
        private System.Windows.Forms.TabPage PropertiesTabPage;
        private System.Windows.Forms.CheckBox PropIncidental;
        private System.Windows.Forms.CheckBox PropDontFade;
        private System.Windows.Forms.CheckBox PropFullyDisabled;
        private System.Windows.Forms.CheckBox PropLoadOnCall;
        private System.Windows.Forms.CheckBox PropLocalOnly;
        private System.Windows.Forms.CheckBox PropAutoStart;
        private System.Windows.Forms.CheckBox PropLooping;
        private System.Windows.Forms.CheckBox PropDisableLOD;
        private System.Windows.Forms.CheckBox FOStopDone;
        private System.Windows.Forms.CheckBox FOFadeSoft;
        private System.Windows.Forms.CheckBox FIFadeSoft;
        private System.Windows.Forms.CheckBox FIStopDone;
        /// <summary>
        /// Written back as a double on apply, unlike the float-valued spinners.
        /// </summary>
        private System.Windows.Forms.NumericUpDown Time;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.NumericUpDown FadedVol;
        private System.Windows.Forms.NumericUpDown DesiredVol;
        /// <summary>
        /// CurrVol and DesiredVol have a Maximum of 1, so a sound volume above 1 throws when the
        /// constructor assigns it.
        /// </summary>
        private System.Windows.Forms.NumericUpDown CurrVol;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label14;
        /// <summary>
        /// Exactly one of the two channel buttons is checked by the constructor, chosen from
        /// ChanSelect.
        /// </summary>
        private System.Windows.Forms.RadioButton RightChan;
        private System.Windows.Forms.RadioButton LeftChan;
        private System.Windows.Forms.TextBox MaxFalloff;
        /// <summary>
        /// Tab page holding the five sound type radio buttons, which share one group so checking
        /// one clears the others.
        /// </summary>
        private System.Windows.Forms.TabPage Type;
        private System.Windows.Forms.RadioButton TypeNPCVoice;
        private System.Windows.Forms.RadioButton TypeGUISound;
        private System.Windows.Forms.RadioButton TypeBackgroundMusc;
        private System.Windows.Forms.RadioButton TypeAmbience;
        private System.Windows.Forms.RadioButton TypeSoundFX;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.TextBox OuterCone;
        private System.Windows.Forms.TextBox InnerCone;
        private System.Windows.Forms.TextBox OuterVol;
        private System.Windows.Forms.TextBox MinFalloff;
        /// <summary>
        /// Range 0 to 9, which keeps Convert.ToByte on apply from overflowing.
        /// </summary>
        private System.Windows.Forms.NumericUpDown Priority;
        private System.Windows.Forms.Label label34;
        /// <summary>
        /// Reference pickers; the constructor sets each one's allowed type codes, parent object and
        /// current selection.
        /// </summary>
        private Solririo.PRPExplorer.UruRef SoftOcclusionRgn;
        private Solririo.PRPExplorer.UruRef DataBuffer;
        private Solririo.PRPExplorer.UruRef SoftVolume;
        private System.Windows.Forms.CheckBox Prop3DSound;
        #endregion

        /// <summary>
        /// Released in Dispose when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Builds the controls only; Win32Sound stays null, so no values are loaded.
        /// </summary>
        public Win32SoundProp()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();
        }


        /// <summary>
        /// Fills every control from the sound. Assigning Checked, SelectedItem or Text fires the
        /// matching handler, so loading also writes each value back into the sound unchanged and
        /// calls Changed.
        /// </summary>
        public Win32SoundProp(Solririo.PRPExplorer.PRPClasses.plWin32Sound w32s, Form parent)
            : base(w32s, parent)
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();

            // Must be set before InitCheckboxes and before any control assignment, because the
            // handlers fired by those assignments write through this field.
            Win32Sound = w32s;

            #region Single Sound Properties Handling
            // Sets the property flag checkboxes; each one checked fires its handler, which ORs the
            // same flag back in and so leaves Properties as it was.
            this.InitCheckboxes();

            // Checking the box fires SrcEnabled_CheckedChanged, but leaving it at its default
            // unchecked state fires nothing.
            SrcEnabled.Checked = Win32Sound.EAXSettings.Enabled;
            // Explicit call so the ten EAX controls are disabled when Enabled is false; when it is
            // true the handler simply runs a second time with the same result.
            SrcEnabled_CheckedChanged(SrcEnabled, EventArgs.Empty);
            {
                // Each assignment fires its handler, which stores the same value back into
                // EAXSettings.
                SrcRoomAuto.Checked = Win32Sound.EAXSettings.RoomAuto;
                SrcRoomAutoHF.Checked = Win32Sound.EAXSettings.RoomHFAuto;
                // Integers are shown as text; setting Text fires TextChanged, which only calls
                // Changed.
                SrcRoom.Text = Win32Sound.EAXSettings.Room.ToString();
                SrcRoomHF.Text = Win32Sound.EAXSettings.RoomHF.ToString();
                SrcOutsideVolHF.Text = Win32Sound.EAXSettings.OutsideVolHF.ToString();
                // Float to decimal for the spinner; a value outside the spinner's range throws
                // ArgumentOutOfRangeException here and aborts the constructor.
                SrcAAF.Value = Convert.ToDecimal(Win32Sound.EAXSettings.AirAbsorptionFactor);
                SrcRoomRoll.Value = Convert.ToDecimal(Win32Sound.EAXSettings.RoomRolloffFactor);
                SrcDoppler.Value = Convert.ToDecimal(Win32Sound.EAXSettings.DopplerFactor);
                SrcRoll.Value = Convert.ToDecimal(Win32Sound.EAXSettings.RolloffFactor);
                SrcOcclusion.Value = Convert.ToDecimal(Win32Sound.EAXSettings.OcclusionSoftValue);

            }
            // Firing FOStopDone_CheckedChanged on a real change writes the same value back into
            // FadeOutParams.
            FOStopDone.Checked = Convert.ToBoolean(Win32Sound.FadeOutParams.StopWhenDone);
            FOFadeSoft.Checked = Convert.ToBoolean(Win32Sound.FadeOutParams.FadeSoftVol);

            // Maps the fade-out type to its combo text; the selection fires
            // FOType_SelectedIndexChanged, which maps the text back to the same enum value.
            if (Win32Sound.FadeOutParams.FPType == Solririo.PRPExplorer.PRPClasses.plSound.plFadeParams.Type.kExponential)
            {
                FOType.SelectedItem = "Exponential";
            }
            else if (Win32Sound.FadeOutParams.FPType == Solririo.PRPExplorer.PRPClasses.plSound.plFadeParams.Type.kLinear)
            {
                FOType.SelectedItem = "Linear";
            }
            else if (Win32Sound.FadeOutParams.FPType == Solririo.PRPExplorer.PRPClasses.plSound.plFadeParams.Type.kLogarithmic)
            {
                FOType.SelectedItem = "Logarithmic";
            }
            else
            {
                // A fade type other than the three listed stops construction with an
                // ArgumentException.
                throw new ArgumentException();
            }
            // Length, start and end volume and current time are floats shown with four decimal
            // places and written back with Convert.ToSingle on apply.
            FOTotalSecs.Value = Convert.ToDecimal(Win32Sound.FadeOutParams.LengthInSecs);
            FOStartVol.Value = Convert.ToDecimal(Win32Sound.FadeOutParams.VolStart);
            FOEndVol.Value = Convert.ToDecimal(Win32Sound.FadeOutParams.VolEnd);
            FOCurrTime.Value = Convert.ToDecimal(Win32Sound.FadeOutParams.CurrTime);

            FIStopDone.Checked = Convert.ToBoolean(Win32Sound.FadeInParams.StopWhenDone);
            FIFadeSoft.Checked = Convert.ToBoolean(Win32Sound.FadeInParams.FadeSoftVol);

            // Same mapping as the fade-out block, for the fade-in parameters.
            if (Win32Sound.FadeInParams.FPType == Solririo.PRPExplorer.PRPClasses.plSound.plFadeParams.Type.kExponential)
            {
                FIType.SelectedItem = "Exponential";
            }
            else if (Win32Sound.FadeInParams.FPType == Solririo.PRPExplorer.PRPClasses.plSound.plFadeParams.Type.kLinear)
            {
                FIType.SelectedItem = "Linear";
            }
            else if (Win32Sound.FadeInParams.FPType == Solririo.PRPExplorer.PRPClasses.plSound.plFadeParams.Type.kLogarithmic)
            {
                FIType.SelectedItem = "Logarithmic";
            }
            else
            {
                // An unlisted fade-in type also stops construction.
                throw new ArgumentException();
            }
            FITotalSecs.Value = Convert.ToDecimal(Win32Sound.FadeInParams.LengthInSecs);
            FIStartVol.Value = Convert.ToDecimal(Win32Sound.FadeInParams.VolStart);
            FIEndVol.Value = Convert.ToDecimal(Win32Sound.FadeInParams.VolEnd);
            FICurrTime.Value = Convert.ToDecimal(Win32Sound.FadeInParams.CurrTime);


            // Soft-start occlusion is an integer shown as text, while its three ratios are floats
            // in spinners.
            SSOcclusion.Text = Win32Sound.EAXSettings.SoftStarts.Occlusion.ToString();
            SSDirectRatio.Value = Convert.ToDecimal(Win32Sound.EAXSettings.SoftStarts.OcclusionDirectRatio);
            SSLFRatio.Value = Convert.ToDecimal(Win32Sound.EAXSettings.SoftStarts.OcclusionLFRatio);
            SSRoomRatio.Value = Convert.ToDecimal(Win32Sound.EAXSettings.SoftStarts.OcclusionRoomRatio);

            // Soft-end values follow the same layout as the soft-start ones.
            SEOcclusion.Text = Win32Sound.EAXSettings.SoftEnds.Occlusion.ToString();
            SEDirectRatio.Value = Convert.ToDecimal(Win32Sound.EAXSettings.SoftEnds.OcclusionDirectRatio);
            SELFRatio.Value = Convert.ToDecimal(Win32Sound.EAXSettings.SoftEnds.OcclusionLFRatio);
            SERoomRatio.Value = Convert.ToDecimal(Win32Sound.EAXSettings.SoftEnds.OcclusionRoomRatio);

            // Checks the radio button for the sound type; there is no default branch, so a type
            // not listed leaves all five buttons unchecked.
            switch (Win32Sound.SType)
            {
                case Solririo.PRPExplorer.PRPClasses.plSound.SoundType.kAmbience:
                    TypeAmbience.Checked = true;
                    break;
                case Solririo.PRPExplorer.PRPClasses.plSound.SoundType.kBackgroundMusic:
                    TypeBackgroundMusc.Checked = true;
                    break;
                case Solririo.PRPExplorer.PRPClasses.plSound.SoundType.kGUISound:
                    TypeGUISound.Checked = true;
                    break;
                case Solririo.PRPExplorer.PRPClasses.plSound.SoundType.kNPCVoices:
                    TypeNPCVoice.Checked = true;
                    break;
                // kStartType is shown as Sound FX, and TypeSoundFX_CheckedChanged writes
                // kStartType back.
                case Solririo.PRPExplorer.PRPClasses.plSound.SoundType.kStartType:
                    TypeSoundFX.Checked = true;
                    break;
            }

            // Any channel other than left or right stops construction with an ArgumentException.
            if (Win32Sound.ChanSelect == Solririo.PRPExplorer.PRPClasses.plWin32Sound.ChannelSelect.kLeftChannel)
            {
                LeftChan.Checked = true;
            }
            else if (Win32Sound.ChanSelect == Solririo.PRPExplorer.PRPClasses.plWin32Sound.ChannelSelect.kRightChannel)
            {
                RightChan.Checked = true;
            }
            else
            {
                throw new ArgumentException();
            }

            // Falloff, outer volume and cone values are integers as text and are parsed with
            // Convert.ToInt32 on apply.
            MaxFalloff.Text = Win32Sound.MaxFalloff.ToString();
            MinFalloff.Text = Win32Sound.MinFalloff.ToString();
            OuterVol.Text = Win32Sound.OuterVol.ToString();
            InnerCone.Text = Win32Sound.InnerCone.ToString();
            OuterCone.Text = Win32Sound.OuterCone.ToString();
            // Time is a double; the spinner has four decimal places, so the displayed value is
            // rounded to that precision.
            Time.Value = Convert.ToDecimal(Win32Sound.Time);
            CurrVol.Value = Convert.ToDecimal(Win32Sound.CurrVolume);
            DesiredVol.Value = Convert.ToDecimal(Win32Sound.DesiredVol);
            FadedVol.Value = Convert.ToDecimal(Win32Sound.FadedVolume);
            // A priority above 9 exceeds the spinner Maximum and throws here.
            Priority.Value = Convert.ToDecimal(Win32Sound.Priority);

            // Restricts the soft volume picker to the six listed type codes; the soft occlusion
            // picker below uses the same list.
            SoftVolume.AllowedTypes = new short[] { 0x0077,
                                                    0x0088,
                                                    0x0089,
                                                    0x008a,
                                                    0x008b,
                                                    0x008c };
            // The picker receives the sound's own descriptor as its parent object.
            SoftVolume.ParentObject = Win32Sound.ObjectDesc;
            // Shows the object the sound currently references; apply copies the picker's selection
            // back into the same reference.
            SoftVolume.SelectedObject = Win32Sound.SoftVolume.ObjectDesc;

            // The data buffer picker accepts only the two listed type codes.
            DataBuffer.AllowedTypes = new short[] { 0x0002,
                                                    0x0029 };
            DataBuffer.ParentObject = Win32Sound.ObjectDesc;
            DataBuffer.SelectedObject = Win32Sound.DataBuffer.ObjectDesc;


            SoftOcclusionRgn.AllowedTypes = new short[] { 0x0077,
                                                    0x0088,
                                                    0x0089,
                                                    0x008a,
                                                    0x008b,
                                                    0x008c };
            SoftOcclusionRgn.ParentObject = Win32Sound.ObjectDesc;
            SoftOcclusionRgn.SelectedObject = Win32Sound.SoftOcclusion.ObjectDesc;
            #endregion

        }

        /// <summary>
        /// Checks the box for each property flag set in Properties, testing each with a bitwise
        /// AND. It only ever sets Checked to true and relies on the boxes starting unchecked. For
        /// Properties = kPropLooping | kPropAutoStart, only PropLooping and PropAutoStart end up
        /// checked.
        /// </summary>
        private void InitCheckboxes()
        {
            // Checking this box fires PropAutoStart_CheckedChanged, which also sets Playing to
            // true.
            if ((Win32Sound.Properties & plSound.Property.kPropAutoStart) != 0)
            {
                PropAutoStart.Checked = true;
            }

            if ((Win32Sound.Properties & plSound.Property.kPropDisableLOD) != 0)
            {
                PropDisableLOD.Checked = true;
            }

            if ((Win32Sound.Properties & plSound.Property.kPropDontFade) != 0)
            {
                PropDontFade.Checked = true;
            }

            if ((Win32Sound.Properties & plSound.Property.kPropFullyDisabled) != 0)
            {
                PropFullyDisabled.Checked = true;
            }

            if ((Win32Sound.Properties & plSound.Property.kPropIncidental) != 0)
            {
                PropIncidental.Checked = true;
            }

            // The 3D flag is kPropIs3DSound; its checkbox is the only one not named after its
            // flag.
            if ((Win32Sound.Properties & plSound.Property.kPropIs3DSound) != 0)
            {
                Prop3DSound.Checked = true;
            }

            if ((Win32Sound.Properties & plSound.Property.kPropLoadOnlyOnCall) != 0)
            {
                PropLoadOnCall.Checked = true;
            }

            if ((Win32Sound.Properties & plSound.Property.kPropLocalOnly) != 0)
            {
                PropLocalOnly.Checked = true;
            }

            if ((Win32Sound.Properties & plSound.Property.kPropLooping) != 0)
            {
                PropLooping.Checked = true;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // True when called through Dispose rather than from a finalizer; only then are the
            // managed components released.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // Lets the base form dispose its own controls.
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.MiscTabControl = new System.Windows.Forms.TabControl();
            this.EAXSourceTabPage = new System.Windows.Forms.TabPage();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.SrcAAF = new System.Windows.Forms.NumericUpDown();
            this.SrcOcclusion = new System.Windows.Forms.NumericUpDown();
            this.SrcRoll = new System.Windows.Forms.NumericUpDown();
            this.SrcDoppler = new System.Windows.Forms.NumericUpDown();
            this.SrcRoomRoll = new System.Windows.Forms.NumericUpDown();
            this.SrcRoomHF = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.SrcOutsideVolHF = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.SrcRoom = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.SrcRoomAutoHF = new System.Windows.Forms.CheckBox();
            this.SrcRoomAuto = new System.Windows.Forms.CheckBox();
            this.SrcEnabled = new System.Windows.Forms.CheckBox();
            this.FadeOutTabPage = new System.Windows.Forms.TabPage();
            this.FOFadeSoft = new System.Windows.Forms.CheckBox();
            this.FOStopDone = new System.Windows.Forms.CheckBox();
            this.FOType = new System.Windows.Forms.ComboBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.FOEndVol = new System.Windows.Forms.NumericUpDown();
            this.FOCurrTime = new System.Windows.Forms.NumericUpDown();
            this.FOStartVol = new System.Windows.Forms.NumericUpDown();
            this.FOTotalSecs = new System.Windows.Forms.NumericUpDown();
            this.FadeInTabPage = new System.Windows.Forms.TabPage();
            this.FIFadeSoft = new System.Windows.Forms.CheckBox();
            this.FIStopDone = new System.Windows.Forms.CheckBox();
            this.FIType = new System.Windows.Forms.ComboBox();
            this.label17 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.FIEndVol = new System.Windows.Forms.NumericUpDown();
            this.FICurrTime = new System.Windows.Forms.NumericUpDown();
            this.FIStartVol = new System.Windows.Forms.NumericUpDown();
            this.FITotalSecs = new System.Windows.Forms.NumericUpDown();
            this.SoftStartTabPage = new System.Windows.Forms.TabPage();
            this.label24 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.SSDirectRatio = new System.Windows.Forms.NumericUpDown();
            this.SSRoomRatio = new System.Windows.Forms.NumericUpDown();
            this.SSLFRatio = new System.Windows.Forms.NumericUpDown();
            this.label21 = new System.Windows.Forms.Label();
            this.SSOcclusion = new System.Windows.Forms.TextBox();
            this.SoftEndTabPage = new System.Windows.Forms.TabPage();
            this.label25 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.SEDirectRatio = new System.Windows.Forms.NumericUpDown();
            this.SERoomRatio = new System.Windows.Forms.NumericUpDown();
            this.SELFRatio = new System.Windows.Forms.NumericUpDown();
            this.label28 = new System.Windows.Forms.Label();
            this.SEOcclusion = new System.Windows.Forms.TextBox();
            this.PropertiesTabPage = new System.Windows.Forms.TabPage();
            this.PropIncidental = new System.Windows.Forms.CheckBox();
            this.PropDontFade = new System.Windows.Forms.CheckBox();
            this.PropFullyDisabled = new System.Windows.Forms.CheckBox();
            this.PropLoadOnCall = new System.Windows.Forms.CheckBox();
            this.PropLocalOnly = new System.Windows.Forms.CheckBox();
            this.PropAutoStart = new System.Windows.Forms.CheckBox();
            this.PropLooping = new System.Windows.Forms.CheckBox();
            this.PropDisableLOD = new System.Windows.Forms.CheckBox();
            this.Prop3DSound = new System.Windows.Forms.CheckBox();
            this.Type = new System.Windows.Forms.TabPage();
            this.TypeNPCVoice = new System.Windows.Forms.RadioButton();
            this.TypeGUISound = new System.Windows.Forms.RadioButton();
            this.TypeBackgroundMusc = new System.Windows.Forms.RadioButton();
            this.TypeAmbience = new System.Windows.Forms.RadioButton();
            this.TypeSoundFX = new System.Windows.Forms.RadioButton();
            this.Time = new System.Windows.Forms.NumericUpDown();
            this.label13 = new System.Windows.Forms.Label();
            this.CurrVol = new System.Windows.Forms.NumericUpDown();
            this.DesiredVol = new System.Windows.Forms.NumericUpDown();
            this.FadedVol = new System.Windows.Forms.NumericUpDown();
            this.LeftChan = new System.Windows.Forms.RadioButton();
            this.RightChan = new System.Windows.Forms.RadioButton();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.MaxFalloff = new System.Windows.Forms.TextBox();
            this.label29 = new System.Windows.Forms.Label();
            this.MinFalloff = new System.Windows.Forms.TextBox();
            this.OuterVol = new System.Windows.Forms.TextBox();
            this.InnerCone = new System.Windows.Forms.TextBox();
            this.OuterCone = new System.Windows.Forms.TextBox();
            this.label30 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.Priority = new System.Windows.Forms.NumericUpDown();
            this.SoftVolume = new Solririo.PRPExplorer.UruRef();
            this.DataBuffer = new Solririo.PRPExplorer.UruRef();
            this.SoftOcclusionRgn = new Solririo.PRPExplorer.UruRef();
            this.pnlProperties.SuspendLayout();
            this.MiscTabControl.SuspendLayout();
            this.EAXSourceTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SrcAAF)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SrcOcclusion)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SrcRoll)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SrcDoppler)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SrcRoomRoll)).BeginInit();
            this.FadeOutTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FOEndVol)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FOCurrTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FOStartVol)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FOTotalSecs)).BeginInit();
            this.FadeInTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FIEndVol)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FICurrTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FIStartVol)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FITotalSecs)).BeginInit();
            this.SoftStartTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SSDirectRatio)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SSRoomRatio)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SSLFRatio)).BeginInit();
            this.SoftEndTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SEDirectRatio)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SERoomRatio)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SELFRatio)).BeginInit();
            this.PropertiesTabPage.SuspendLayout();
            this.Type.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Time)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CurrVol)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DesiredVol)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FadedVol)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Priority)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlProperties
            // 
            this.pnlProperties.Controls.Add(this.SoftOcclusionRgn);
            this.pnlProperties.Controls.Add(this.DataBuffer);
            this.pnlProperties.Controls.Add(this.SoftVolume);
            this.pnlProperties.Controls.Add(this.Priority);
            this.pnlProperties.Controls.Add(this.label34);
            this.pnlProperties.Controls.Add(this.label33);
            this.pnlProperties.Controls.Add(this.label32);
            this.pnlProperties.Controls.Add(this.label31);
            this.pnlProperties.Controls.Add(this.label30);
            this.pnlProperties.Controls.Add(this.OuterCone);
            this.pnlProperties.Controls.Add(this.InnerCone);
            this.pnlProperties.Controls.Add(this.OuterVol);
            this.pnlProperties.Controls.Add(this.MinFalloff);
            this.pnlProperties.Controls.Add(this.label29);
            this.pnlProperties.Controls.Add(this.MaxFalloff);
            this.pnlProperties.Controls.Add(this.label16);
            this.pnlProperties.Controls.Add(this.label15);
            this.pnlProperties.Controls.Add(this.label14);
            this.pnlProperties.Controls.Add(this.RightChan);
            this.pnlProperties.Controls.Add(this.LeftChan);
            this.pnlProperties.Controls.Add(this.FadedVol);
            this.pnlProperties.Controls.Add(this.DesiredVol);
            this.pnlProperties.Controls.Add(this.CurrVol);
            this.pnlProperties.Controls.Add(this.label13);
            this.pnlProperties.Controls.Add(this.Time);
            this.pnlProperties.Controls.Add(this.MiscTabControl);
            this.pnlProperties.Size = new System.Drawing.Size(500, 604);
            this.pnlProperties.Controls.SetChildIndex(this.MiscTabControl, 0);
            this.pnlProperties.Controls.SetChildIndex(this.Time, 0);
            this.pnlProperties.Controls.SetChildIndex(this.label13, 0);
            this.pnlProperties.Controls.SetChildIndex(this.CurrVol, 0);
            this.pnlProperties.Controls.SetChildIndex(this.DesiredVol, 0);
            this.pnlProperties.Controls.SetChildIndex(this.FadedVol, 0);
            this.pnlProperties.Controls.SetChildIndex(this.LeftChan, 0);
            this.pnlProperties.Controls.SetChildIndex(this.RightChan, 0);
            this.pnlProperties.Controls.SetChildIndex(this.label14, 0);
            this.pnlProperties.Controls.SetChildIndex(this.label15, 0);
            this.pnlProperties.Controls.SetChildIndex(this.label16, 0);
            this.pnlProperties.Controls.SetChildIndex(this.MaxFalloff, 0);
            this.pnlProperties.Controls.SetChildIndex(this.label29, 0);
            this.pnlProperties.Controls.SetChildIndex(this.MinFalloff, 0);
            this.pnlProperties.Controls.SetChildIndex(this.OuterVol, 0);
            this.pnlProperties.Controls.SetChildIndex(this.InnerCone, 0);
            this.pnlProperties.Controls.SetChildIndex(this.OuterCone, 0);
            this.pnlProperties.Controls.SetChildIndex(this.label30, 0);
            this.pnlProperties.Controls.SetChildIndex(this.label31, 0);
            this.pnlProperties.Controls.SetChildIndex(this.label32, 0);
            this.pnlProperties.Controls.SetChildIndex(this.label33, 0);
            this.pnlProperties.Controls.SetChildIndex(this.label34, 0);
            this.pnlProperties.Controls.SetChildIndex(this.Priority, 0);
            this.pnlProperties.Controls.SetChildIndex(this.SoftVolume, 0);
            this.pnlProperties.Controls.SetChildIndex(this.DataBuffer, 0);
            this.pnlProperties.Controls.SetChildIndex(this.SoftOcclusionRgn, 0);
            // 
            // MiscTabControl
            // 
            this.MiscTabControl.Controls.Add(this.EAXSourceTabPage);
            this.MiscTabControl.Controls.Add(this.FadeOutTabPage);
            this.MiscTabControl.Controls.Add(this.FadeInTabPage);
            this.MiscTabControl.Controls.Add(this.SoftStartTabPage);
            this.MiscTabControl.Controls.Add(this.SoftEndTabPage);
            this.MiscTabControl.Controls.Add(this.PropertiesTabPage);
            this.MiscTabControl.Controls.Add(this.Type);
            this.MiscTabControl.Location = new System.Drawing.Point(7, 134);
            this.MiscTabControl.Name = "MiscTabControl";
            this.MiscTabControl.SelectedIndex = 0;
            this.MiscTabControl.Size = new System.Drawing.Size(465, 178);
            this.MiscTabControl.TabIndex = 8;
            // 
            // EAXSourceTabPage
            // 
            this.EAXSourceTabPage.Controls.Add(this.label8);
            this.EAXSourceTabPage.Controls.Add(this.label7);
            this.EAXSourceTabPage.Controls.Add(this.label6);
            this.EAXSourceTabPage.Controls.Add(this.label5);
            this.EAXSourceTabPage.Controls.Add(this.label4);
            this.EAXSourceTabPage.Controls.Add(this.SrcAAF);
            this.EAXSourceTabPage.Controls.Add(this.SrcOcclusion);
            this.EAXSourceTabPage.Controls.Add(this.SrcRoll);
            this.EAXSourceTabPage.Controls.Add(this.SrcDoppler);
            this.EAXSourceTabPage.Controls.Add(this.SrcRoomRoll);
            this.EAXSourceTabPage.Controls.Add(this.SrcRoomHF);
            this.EAXSourceTabPage.Controls.Add(this.label3);
            this.EAXSourceTabPage.Controls.Add(this.SrcOutsideVolHF);
            this.EAXSourceTabPage.Controls.Add(this.label2);
            this.EAXSourceTabPage.Controls.Add(this.SrcRoom);
            this.EAXSourceTabPage.Controls.Add(this.label1);
            this.EAXSourceTabPage.Controls.Add(this.SrcRoomAutoHF);
            this.EAXSourceTabPage.Controls.Add(this.SrcRoomAuto);
            this.EAXSourceTabPage.Controls.Add(this.SrcEnabled);
            this.EAXSourceTabPage.Location = new System.Drawing.Point(4, 22);
            this.EAXSourceTabPage.Name = "EAXSourceTabPage";
            this.EAXSourceTabPage.Size = new System.Drawing.Size(457, 152);
            this.EAXSourceTabPage.TabIndex = 0;
            this.EAXSourceTabPage.Text = "EAX Source";
            this.EAXSourceTabPage.UseVisualStyleBackColor = true;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(288, 126);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(76, 13);
            this.label8.TabIndex = 18;
            this.label8.Text = "Occlusion Soft";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(329, 100);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(37, 13);
            this.label7.TabIndex = 17;
            this.label7.Text = "Rolloff";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(320, 74);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(44, 13);
            this.label6.TabIndex = 16;
            this.label6.Text = "Doppler";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(296, 48);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(68, 13);
            this.label5.TabIndex = 15;
            this.label5.Text = "Room Rolloff";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(292, 23);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(72, 13);
            this.label4.TabIndex = 14;
            this.label4.Text = "Air Absorption";
            // 
            // SrcAAF
            // 
            this.SrcAAF.DecimalPlaces = 4;
            this.SrcAAF.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.SrcAAF.Location = new System.Drawing.Point(370, 20);
            this.SrcAAF.Name = "SrcAAF";
            this.SrcAAF.Size = new System.Drawing.Size(67, 20);
            this.SrcAAF.TabIndex = 13;
            this.SrcAAF.ValueChanged += new System.EventHandler(this.ValueChanged);
            // 
            // SrcOcclusion
            // 
            this.SrcOcclusion.DecimalPlaces = 4;
            this.SrcOcclusion.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.SrcOcclusion.Location = new System.Drawing.Point(370, 124);
            this.SrcOcclusion.Name = "SrcOcclusion";
            this.SrcOcclusion.Size = new System.Drawing.Size(67, 20);
            this.SrcOcclusion.TabIndex = 12;
            this.SrcOcclusion.ValueChanged += new System.EventHandler(this.ValueChanged);
            // 
            // SrcRoll
            // 
            this.SrcRoll.DecimalPlaces = 4;
            this.SrcRoll.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.SrcRoll.Location = new System.Drawing.Point(370, 98);
            this.SrcRoll.Name = "SrcRoll";
            this.SrcRoll.Size = new System.Drawing.Size(67, 20);
            this.SrcRoll.TabIndex = 11;
            this.SrcRoll.ValueChanged += new System.EventHandler(this.ValueChanged);
            // 
            // SrcDoppler
            // 
            this.SrcDoppler.DecimalPlaces = 4;
            this.SrcDoppler.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.SrcDoppler.Location = new System.Drawing.Point(370, 72);
            this.SrcDoppler.Name = "SrcDoppler";
            this.SrcDoppler.Size = new System.Drawing.Size(67, 20);
            this.SrcDoppler.TabIndex = 10;
            this.SrcDoppler.ValueChanged += new System.EventHandler(this.ValueChanged);
            // 
            // SrcRoomRoll
            // 
            this.SrcRoomRoll.DecimalPlaces = 4;
            this.SrcRoomRoll.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.SrcRoomRoll.Location = new System.Drawing.Point(370, 46);
            this.SrcRoomRoll.Name = "SrcRoomRoll";
            this.SrcRoomRoll.Size = new System.Drawing.Size(67, 20);
            this.SrcRoomRoll.TabIndex = 9;
            this.SrcRoomRoll.ValueChanged += new System.EventHandler(this.ValueChanged);
            // 
            // SrcRoomHF
            // 
            this.SrcRoomHF.Location = new System.Drawing.Point(129, 71);
            this.SrcRoomHF.Name = "SrcRoomHF";
            this.SrcRoomHF.Size = new System.Drawing.Size(100, 20);
            this.SrcRoomHF.TabIndex = 8;
            this.SrcRoomHF.TextChanged += new System.EventHandler(this.ValueChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(151, 54);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(52, 13);
            this.label3.TabIndex = 7;
            this.label3.Text = "Room HF";
            // 
            // SrcOutsideVolHF
            // 
            this.SrcOutsideVolHF.Location = new System.Drawing.Point(129, 122);
            this.SrcOutsideVolHF.Name = "SrcOutsideVolHF";
            this.SrcOutsideVolHF.Size = new System.Drawing.Size(100, 20);
            this.SrcOutsideVolHF.TabIndex = 6;
            this.SrcOutsideVolHF.TextChanged += new System.EventHandler(this.ValueChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(140, 106);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(81, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "Outside Volume";
            // 
            // SrcRoom
            // 
            this.SrcRoom.Location = new System.Drawing.Point(129, 20);
            this.SrcRoom.Name = "SrcRoom";
            this.SrcRoom.Size = new System.Drawing.Size(100, 20);
            this.SrcRoom.TabIndex = 4;
            this.SrcRoom.TextChanged += new System.EventHandler(this.ValueChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(158, 4);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(35, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Room";
            // 
            // SrcRoomAutoHF
            // 
            this.SrcRoomAutoHF.AutoSize = true;
            this.SrcRoomAutoHF.Location = new System.Drawing.Point(3, 123);
            this.SrcRoomAutoHF.Name = "SrcRoomAutoHF";
            this.SrcRoomAutoHF.Size = new System.Drawing.Size(96, 17);
            this.SrcRoomAutoHF.TabIndex = 2;
            this.SrcRoomAutoHF.Text = "Room Auto HF";
            this.SrcRoomAutoHF.UseVisualStyleBackColor = true;
            this.SrcRoomAutoHF.CheckedChanged += new System.EventHandler(this.SrcRoomAutoHF_CheckedChanged);
            // 
            // SrcRoomAuto
            // 
            this.SrcRoomAuto.AutoSize = true;
            this.SrcRoomAuto.Location = new System.Drawing.Point(3, 73);
            this.SrcRoomAuto.Name = "SrcRoomAuto";
            this.SrcRoomAuto.Size = new System.Drawing.Size(79, 17);
            this.SrcRoomAuto.TabIndex = 1;
            this.SrcRoomAuto.Text = "Room Auto";
            this.SrcRoomAuto.UseVisualStyleBackColor = true;
            this.SrcRoomAuto.CheckedChanged += new System.EventHandler(this.SrcRoomAuto_CheckedChanged);
            // 
            // SrcEnabled
            // 
            this.SrcEnabled.AutoSize = true;
            this.SrcEnabled.Location = new System.Drawing.Point(3, 19);
            this.SrcEnabled.Name = "SrcEnabled";
            this.SrcEnabled.Size = new System.Drawing.Size(102, 17);
            this.SrcEnabled.TabIndex = 0;
            this.SrcEnabled.Text = "Source Enabled";
            this.SrcEnabled.UseVisualStyleBackColor = true;
            this.SrcEnabled.CheckedChanged += new System.EventHandler(this.SrcEnabled_CheckedChanged);
            // 
            // FadeOutTabPage
            // 
            this.FadeOutTabPage.Controls.Add(this.FOFadeSoft);
            this.FadeOutTabPage.Controls.Add(this.FOStopDone);
            this.FadeOutTabPage.Controls.Add(this.FOType);
            this.FadeOutTabPage.Controls.Add(this.label12);
            this.FadeOutTabPage.Controls.Add(this.label11);
            this.FadeOutTabPage.Controls.Add(this.label10);
            this.FadeOutTabPage.Controls.Add(this.label9);
            this.FadeOutTabPage.Controls.Add(this.FOEndVol);
            this.FadeOutTabPage.Controls.Add(this.FOCurrTime);
            this.FadeOutTabPage.Controls.Add(this.FOStartVol);
            this.FadeOutTabPage.Controls.Add(this.FOTotalSecs);
            this.FadeOutTabPage.Location = new System.Drawing.Point(4, 22);
            this.FadeOutTabPage.Name = "FadeOutTabPage";
            this.FadeOutTabPage.Size = new System.Drawing.Size(457, 152);
            this.FadeOutTabPage.TabIndex = 4;
            this.FadeOutTabPage.Text = "Fade Out Params";
            this.FadeOutTabPage.UseVisualStyleBackColor = true;
            // 
            // FOFadeSoft
            // 
            this.FOFadeSoft.AutoSize = true;
            this.FOFadeSoft.Location = new System.Drawing.Point(10, 108);
            this.FOFadeSoft.Name = "FOFadeSoft";
            this.FOFadeSoft.Size = new System.Drawing.Size(110, 17);
            this.FOFadeSoft.TabIndex = 14;
            this.FOFadeSoft.Text = "Fade Soft Volume";
            this.FOFadeSoft.UseVisualStyleBackColor = true;
            this.FOFadeSoft.CheckedChanged += new System.EventHandler(this.FOFadeSoft_CheckedChanged);
            // 
            // FOStopDone
            // 
            this.FOStopDone.AutoSize = true;
            this.FOStopDone.Location = new System.Drawing.Point(10, 19);
            this.FOStopDone.Name = "FOStopDone";
            this.FOStopDone.Size = new System.Drawing.Size(77, 17);
            this.FOStopDone.TabIndex = 13;
            this.FOStopDone.Text = "Stop Done";
            this.FOStopDone.UseVisualStyleBackColor = true;
            this.FOStopDone.CheckedChanged += new System.EventHandler(this.FOStopDone_CheckedChanged);
            // 
            // FOType
            // 
            this.FOType.FormattingEnabled = true;
            this.FOType.Items.AddRange(new object[] {
            "Linear",
            "Logarithmic",
            "Exponential"});
            this.FOType.Location = new System.Drawing.Point(133, 63);
            this.FOType.Name = "FOType";
            this.FOType.Size = new System.Drawing.Size(121, 21);
            this.FOType.TabIndex = 8;
            this.FOType.SelectedIndexChanged += new System.EventHandler(this.FOType_SelectedIndexChanged);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(285, 131);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(67, 13);
            this.label12.TabIndex = 7;
            this.label12.Text = "Current Time";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(285, 90);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(64, 13);
            this.label11.TabIndex = 6;
            this.label11.Text = "End Volume";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(282, 45);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(67, 13);
            this.label10.TabIndex = 5;
            this.label10.Text = "Start Volume";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(276, 5);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(76, 13);
            this.label9.TabIndex = 4;
            this.label9.Text = "Total Seconds";
            // 
            // FOEndVol
            // 
            this.FOEndVol.DecimalPlaces = 4;
            this.FOEndVol.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.FOEndVol.Location = new System.Drawing.Point(355, 88);
            this.FOEndVol.Name = "FOEndVol";
            this.FOEndVol.Size = new System.Drawing.Size(82, 20);
            this.FOEndVol.TabIndex = 3;
            this.FOEndVol.ValueChanged += new System.EventHandler(this.ValueChanged);
            // 
            // FOCurrTime
            // 
            this.FOCurrTime.DecimalPlaces = 4;
            this.FOCurrTime.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.FOCurrTime.Location = new System.Drawing.Point(355, 129);
            this.FOCurrTime.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
            this.FOCurrTime.Name = "FOCurrTime";
            this.FOCurrTime.Size = new System.Drawing.Size(82, 20);
            this.FOCurrTime.TabIndex = 2;
            this.FOCurrTime.ValueChanged += new System.EventHandler(this.ValueChanged);
            // 
            // FOStartVol
            // 
            this.FOStartVol.DecimalPlaces = 4;
            this.FOStartVol.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.FOStartVol.Location = new System.Drawing.Point(355, 43);
            this.FOStartVol.Name = "FOStartVol";
            this.FOStartVol.Size = new System.Drawing.Size(82, 20);
            this.FOStartVol.TabIndex = 1;
            this.FOStartVol.ValueChanged += new System.EventHandler(this.ValueChanged);
            // 
            // FOTotalSecs
            // 
            this.FOTotalSecs.DecimalPlaces = 4;
            this.FOTotalSecs.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.FOTotalSecs.Location = new System.Drawing.Point(355, 3);
            this.FOTotalSecs.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
            this.FOTotalSecs.Name = "FOTotalSecs";
            this.FOTotalSecs.Size = new System.Drawing.Size(82, 20);
            this.FOTotalSecs.TabIndex = 0;
            this.FOTotalSecs.ValueChanged += new System.EventHandler(this.ValueChanged);
            // 
            // FadeInTabPage
            // 
            this.FadeInTabPage.Controls.Add(this.FIFadeSoft);
            this.FadeInTabPage.Controls.Add(this.FIStopDone);
            this.FadeInTabPage.Controls.Add(this.FIType);
            this.FadeInTabPage.Controls.Add(this.label17);
            this.FadeInTabPage.Controls.Add(this.label18);
            this.FadeInTabPage.Controls.Add(this.label19);
            this.FadeInTabPage.Controls.Add(this.label20);
            this.FadeInTabPage.Controls.Add(this.FIEndVol);
            this.FadeInTabPage.Controls.Add(this.FICurrTime);
            this.FadeInTabPage.Controls.Add(this.FIStartVol);
            this.FadeInTabPage.Controls.Add(this.FITotalSecs);
            this.FadeInTabPage.Location = new System.Drawing.Point(4, 22);
            this.FadeInTabPage.Name = "FadeInTabPage";
            this.FadeInTabPage.Size = new System.Drawing.Size(457, 152);
            this.FadeInTabPage.TabIndex = 3;
            this.FadeInTabPage.Text = "Fade In Params";
            this.FadeInTabPage.UseVisualStyleBackColor = true;
            // 
            // FIFadeSoft
            // 
            this.FIFadeSoft.AutoSize = true;
            this.FIFadeSoft.Location = new System.Drawing.Point(10, 108);
            this.FIFadeSoft.Name = "FIFadeSoft";
            this.FIFadeSoft.Size = new System.Drawing.Size(110, 17);
            this.FIFadeSoft.TabIndex = 23;
            this.FIFadeSoft.Text = "Fade Soft Volume";
            this.FIFadeSoft.UseVisualStyleBackColor = true;
            this.FIFadeSoft.CheckedChanged += new System.EventHandler(this.FIFadeSoft_CheckedChanged);
            // 
            // FIStopDone
            // 
            this.FIStopDone.AutoSize = true;
            this.FIStopDone.Location = new System.Drawing.Point(10, 19);
            this.FIStopDone.Name = "FIStopDone";
            this.FIStopDone.Size = new System.Drawing.Size(77, 17);
            this.FIStopDone.TabIndex = 22;
            this.FIStopDone.Text = "Stop Done";
            this.FIStopDone.UseVisualStyleBackColor = true;
            this.FIStopDone.CheckedChanged += new System.EventHandler(this.FIStopDone_CheckedChanged);
            // 
            // FIType
            // 
            this.FIType.FormattingEnabled = true;
            this.FIType.Items.AddRange(new object[] {
            "Linear",
            "Logarithmic",
            "Exponential"});
            this.FIType.Location = new System.Drawing.Point(133, 63);
            this.FIType.Name = "FIType";
            this.FIType.Size = new System.Drawing.Size(121, 21);
            this.FIType.TabIndex = 21;
            this.FIType.SelectedIndexChanged += new System.EventHandler(this.FIType_SelectedIndexChanged);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(285, 131);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(67, 13);
            this.label17.TabIndex = 20;
            this.label17.Text = "Current Time";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(285, 90);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(64, 13);
            this.label18.TabIndex = 19;
            this.label18.Text = "End Volume";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(282, 45);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(67, 13);
            this.label19.TabIndex = 18;
            this.label19.Text = "Start Volume";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(276, 5);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(76, 13);
            this.label20.TabIndex = 17;
            this.label20.Text = "Total Seconds";
            // 
            // FIEndVol
            // 
            this.FIEndVol.DecimalPlaces = 4;
            this.FIEndVol.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.FIEndVol.Location = new System.Drawing.Point(355, 88);
            this.FIEndVol.Name = "FIEndVol";
            this.FIEndVol.Size = new System.Drawing.Size(82, 20);
            this.FIEndVol.TabIndex = 16;
            this.FIEndVol.ValueChanged += new System.EventHandler(this.ValueChanged);
            // 
            // FICurrTime
            // 
            this.FICurrTime.DecimalPlaces = 4;
            this.FICurrTime.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.FICurrTime.Location = new System.Drawing.Point(355, 129);
            this.FICurrTime.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
            this.FICurrTime.Name = "FICurrTime";
            this.FICurrTime.Size = new System.Drawing.Size(82, 20);
            this.FICurrTime.TabIndex = 15;
            this.FICurrTime.ValueChanged += new System.EventHandler(this.ValueChanged);
            // 
            // FIStartVol
            // 
            this.FIStartVol.DecimalPlaces = 4;
            this.FIStartVol.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.FIStartVol.Location = new System.Drawing.Point(355, 43);
            this.FIStartVol.Name = "FIStartVol";
            this.FIStartVol.Size = new System.Drawing.Size(82, 20);
            this.FIStartVol.TabIndex = 14;
            this.FIStartVol.ValueChanged += new System.EventHandler(this.ValueChanged);
            // 
            // FITotalSecs
            // 
            this.FITotalSecs.DecimalPlaces = 4;
            this.FITotalSecs.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.FITotalSecs.Location = new System.Drawing.Point(355, 3);
            this.FITotalSecs.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
            this.FITotalSecs.Name = "FITotalSecs";
            this.FITotalSecs.Size = new System.Drawing.Size(82, 20);
            this.FITotalSecs.TabIndex = 13;
            this.FITotalSecs.ValueChanged += new System.EventHandler(this.ValueChanged);
            // 
            // SoftStartTabPage
            // 
            this.SoftStartTabPage.Controls.Add(this.label24);
            this.SoftStartTabPage.Controls.Add(this.label23);
            this.SoftStartTabPage.Controls.Add(this.label22);
            this.SoftStartTabPage.Controls.Add(this.SSDirectRatio);
            this.SoftStartTabPage.Controls.Add(this.SSRoomRatio);
            this.SoftStartTabPage.Controls.Add(this.SSLFRatio);
            this.SoftStartTabPage.Controls.Add(this.label21);
            this.SoftStartTabPage.Controls.Add(this.SSOcclusion);
            this.SoftStartTabPage.Location = new System.Drawing.Point(4, 22);
            this.SoftStartTabPage.Name = "SoftStartTabPage";
            this.SoftStartTabPage.Size = new System.Drawing.Size(457, 152);
            this.SoftStartTabPage.TabIndex = 1;
            this.SoftStartTabPage.Text = "Soft Start";
            this.SoftStartTabPage.UseVisualStyleBackColor = true;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(53, 119);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(113, 13);
            this.label24.TabIndex = 7;
            this.label24.Text = "Occlusion Direct Ratio";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(53, 93);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(113, 13);
            this.label23.TabIndex = 6;
            this.label23.Text = "Occlusion Room Ratio";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(69, 67);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(97, 13);
            this.label22.TabIndex = 5;
            this.label22.Text = "Occlusion LF Ratio";
            // 
            // SSDirectRatio
            // 
            this.SSDirectRatio.DecimalPlaces = 4;
            this.SSDirectRatio.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.SSDirectRatio.Location = new System.Drawing.Point(172, 117);
            this.SSDirectRatio.Name = "SSDirectRatio";
            this.SSDirectRatio.Size = new System.Drawing.Size(100, 20);
            this.SSDirectRatio.TabIndex = 4;
            this.SSDirectRatio.ValueChanged += new System.EventHandler(this.ValueChanged);
            // 
            // SSRoomRatio
            // 
            this.SSRoomRatio.DecimalPlaces = 4;
            this.SSRoomRatio.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.SSRoomRatio.Location = new System.Drawing.Point(172, 91);
            this.SSRoomRatio.Name = "SSRoomRatio";
            this.SSRoomRatio.Size = new System.Drawing.Size(100, 20);
            this.SSRoomRatio.TabIndex = 3;
            this.SSRoomRatio.ValueChanged += new System.EventHandler(this.ValueChanged);
            // 
            // SSLFRatio
            // 
            this.SSLFRatio.DecimalPlaces = 4;
            this.SSLFRatio.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.SSLFRatio.Location = new System.Drawing.Point(172, 65);
            this.SSLFRatio.Name = "SSLFRatio";
            this.SSLFRatio.Size = new System.Drawing.Size(100, 20);
            this.SSLFRatio.TabIndex = 2;
            this.SSLFRatio.ValueChanged += new System.EventHandler(this.ValueChanged);
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(193, 14);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(54, 13);
            this.label21.TabIndex = 1;
            this.label21.Text = "Occlusion";
            // 
            // SSOcclusion
            // 
            this.SSOcclusion.Location = new System.Drawing.Point(172, 31);
            this.SSOcclusion.Name = "SSOcclusion";
            this.SSOcclusion.Size = new System.Drawing.Size(100, 20);
            this.SSOcclusion.TabIndex = 0;
            this.SSOcclusion.TextChanged += new System.EventHandler(this.ValueChanged);
            // 
            // SoftEndTabPage
            // 
            this.SoftEndTabPage.Controls.Add(this.label25);
            this.SoftEndTabPage.Controls.Add(this.label26);
            this.SoftEndTabPage.Controls.Add(this.label27);
            this.SoftEndTabPage.Controls.Add(this.SEDirectRatio);
            this.SoftEndTabPage.Controls.Add(this.SERoomRatio);
            this.SoftEndTabPage.Controls.Add(this.SELFRatio);
            this.SoftEndTabPage.Controls.Add(this.label28);
            this.SoftEndTabPage.Controls.Add(this.SEOcclusion);
            this.SoftEndTabPage.Location = new System.Drawing.Point(4, 22);
            this.SoftEndTabPage.Name = "SoftEndTabPage";
            this.SoftEndTabPage.Size = new System.Drawing.Size(457, 152);
            this.SoftEndTabPage.TabIndex = 2;
            this.SoftEndTabPage.Text = "Soft End";
            this.SoftEndTabPage.UseVisualStyleBackColor = true;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(53, 119);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(113, 13);
            this.label25.TabIndex = 15;
            this.label25.Text = "Occlusion Direct Ratio";
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(53, 93);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(113, 13);
            this.label26.TabIndex = 14;
            this.label26.Text = "Occlusion Room Ratio";
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(69, 67);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(97, 13);
            this.label27.TabIndex = 13;
            this.label27.Text = "Occlusion LF Ratio";
            // 
            // SEDirectRatio
            // 
            this.SEDirectRatio.DecimalPlaces = 4;
            this.SEDirectRatio.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.SEDirectRatio.Location = new System.Drawing.Point(172, 117);
            this.SEDirectRatio.Name = "SEDirectRatio";
            this.SEDirectRatio.Size = new System.Drawing.Size(100, 20);
            this.SEDirectRatio.TabIndex = 12;
            this.SEDirectRatio.ValueChanged += new System.EventHandler(this.ValueChanged);
            // 
            // SERoomRatio
            // 
            this.SERoomRatio.DecimalPlaces = 4;
            this.SERoomRatio.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.SERoomRatio.Location = new System.Drawing.Point(172, 91);
            this.SERoomRatio.Name = "SERoomRatio";
            this.SERoomRatio.Size = new System.Drawing.Size(100, 20);
            this.SERoomRatio.TabIndex = 11;
            this.SERoomRatio.ValueChanged += new System.EventHandler(this.ValueChanged);
            // 
            // SELFRatio
            // 
            this.SELFRatio.DecimalPlaces = 4;
            this.SELFRatio.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.SELFRatio.Location = new System.Drawing.Point(172, 65);
            this.SELFRatio.Name = "SELFRatio";
            this.SELFRatio.Size = new System.Drawing.Size(100, 20);
            this.SELFRatio.TabIndex = 10;
            this.SELFRatio.ValueChanged += new System.EventHandler(this.ValueChanged);
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(193, 14);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(54, 13);
            this.label28.TabIndex = 9;
            this.label28.Text = "Occlusion";
            // 
            // SEOcclusion
            // 
            this.SEOcclusion.Location = new System.Drawing.Point(172, 31);
            this.SEOcclusion.Name = "SEOcclusion";
            this.SEOcclusion.Size = new System.Drawing.Size(100, 20);
            this.SEOcclusion.TabIndex = 8;
            this.SEOcclusion.TextChanged += new System.EventHandler(this.ValueChanged);
            // 
            // PropertiesTabPage
            // 
            this.PropertiesTabPage.Controls.Add(this.PropIncidental);
            this.PropertiesTabPage.Controls.Add(this.PropDontFade);
            this.PropertiesTabPage.Controls.Add(this.PropFullyDisabled);
            this.PropertiesTabPage.Controls.Add(this.PropLoadOnCall);
            this.PropertiesTabPage.Controls.Add(this.PropLocalOnly);
            this.PropertiesTabPage.Controls.Add(this.PropAutoStart);
            this.PropertiesTabPage.Controls.Add(this.PropLooping);
            this.PropertiesTabPage.Controls.Add(this.PropDisableLOD);
            this.PropertiesTabPage.Controls.Add(this.Prop3DSound);
            this.PropertiesTabPage.Location = new System.Drawing.Point(4, 22);
            this.PropertiesTabPage.Name = "PropertiesTabPage";
            this.PropertiesTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.PropertiesTabPage.Size = new System.Drawing.Size(457, 152);
            this.PropertiesTabPage.TabIndex = 5;
            this.PropertiesTabPage.Text = "Properties";
            this.PropertiesTabPage.UseVisualStyleBackColor = true;
            // 
            // PropIncidental
            // 
            this.PropIncidental.AutoSize = true;
            this.PropIncidental.Location = new System.Drawing.Point(101, 54);
            this.PropIncidental.Name = "PropIncidental";
            this.PropIncidental.Size = new System.Drawing.Size(72, 17);
            this.PropIncidental.TabIndex = 8;
            this.PropIncidental.Text = "Incidental";
            this.PropIncidental.UseVisualStyleBackColor = true;
            this.PropIncidental.CheckedChanged += new System.EventHandler(this.PropIncidental_CheckedChanged);
            // 
            // PropDontFade
            // 
            this.PropDontFade.AutoSize = true;
            this.PropDontFade.Location = new System.Drawing.Point(101, 31);
            this.PropDontFade.Name = "PropDontFade";
            this.PropDontFade.Size = new System.Drawing.Size(78, 17);
            this.PropDontFade.TabIndex = 7;
            this.PropDontFade.Text = "Don\'t Fade";
            this.PropDontFade.UseVisualStyleBackColor = true;
            this.PropDontFade.CheckedChanged += new System.EventHandler(this.PropDontFade_CheckedChanged);
            // 
            // PropFullyDisabled
            // 
            this.PropFullyDisabled.AutoSize = true;
            this.PropFullyDisabled.Location = new System.Drawing.Point(101, 7);
            this.PropFullyDisabled.Name = "PropFullyDisabled";
            this.PropFullyDisabled.Size = new System.Drawing.Size(91, 17);
            this.PropFullyDisabled.TabIndex = 6;
            this.PropFullyDisabled.Text = "Fully Disabled";
            this.PropFullyDisabled.UseVisualStyleBackColor = true;
            this.PropFullyDisabled.CheckedChanged += new System.EventHandler(this.PropFullyDisabled_CheckedChanged);
            // 
            // PropLoadOnCall
            // 
            this.PropLoadOnCall.AutoSize = true;
            this.PropLoadOnCall.Location = new System.Drawing.Point(4, 126);
            this.PropLoadOnCall.Name = "PropLoadOnCall";
            this.PropLoadOnCall.Size = new System.Drawing.Size(109, 17);
            this.PropLoadOnCall.TabIndex = 5;
            this.PropLoadOnCall.Text = "Load Only on Call";
            this.PropLoadOnCall.UseVisualStyleBackColor = true;
            this.PropLoadOnCall.CheckedChanged += new System.EventHandler(this.PropLoadOnCall_CheckedChanged);
            // 
            // PropLocalOnly
            // 
            this.PropLocalOnly.AutoSize = true;
            this.PropLocalOnly.Location = new System.Drawing.Point(4, 102);
            this.PropLocalOnly.Name = "PropLocalOnly";
            this.PropLocalOnly.Size = new System.Drawing.Size(76, 17);
            this.PropLocalOnly.TabIndex = 4;
            this.PropLocalOnly.Text = "Local Only";
            this.PropLocalOnly.UseVisualStyleBackColor = true;
            this.PropLocalOnly.CheckedChanged += new System.EventHandler(this.PropLocalOnly_CheckedChanged);
            // 
            // PropAutoStart
            // 
            this.PropAutoStart.AutoSize = true;
            this.PropAutoStart.Location = new System.Drawing.Point(4, 78);
            this.PropAutoStart.Name = "PropAutoStart";
            this.PropAutoStart.Size = new System.Drawing.Size(73, 17);
            this.PropAutoStart.TabIndex = 3;
            this.PropAutoStart.Text = "Auto Start";
            this.PropAutoStart.UseVisualStyleBackColor = true;
            this.PropAutoStart.CheckedChanged += new System.EventHandler(this.PropAutoStart_CheckedChanged);
            // 
            // PropLooping
            // 
            this.PropLooping.AutoSize = true;
            this.PropLooping.Location = new System.Drawing.Point(4, 54);
            this.PropLooping.Name = "PropLooping";
            this.PropLooping.Size = new System.Drawing.Size(50, 17);
            this.PropLooping.TabIndex = 2;
            this.PropLooping.Text = "Loop";
            this.PropLooping.UseVisualStyleBackColor = true;
            this.PropLooping.CheckedChanged += new System.EventHandler(this.PropLooping_CheckedChanged);
            // 
            // PropDisableLOD
            // 
            this.PropDisableLOD.AutoSize = true;
            this.PropDisableLOD.Location = new System.Drawing.Point(4, 31);
            this.PropDisableLOD.Name = "PropDisableLOD";
            this.PropDisableLOD.Size = new System.Drawing.Size(86, 17);
            this.PropDisableLOD.TabIndex = 1;
            this.PropDisableLOD.Text = "Disable LOD";
            this.PropDisableLOD.UseVisualStyleBackColor = true;
            this.PropDisableLOD.CheckedChanged += new System.EventHandler(this.PropDisableLOD_CheckedChanged);
            // 
            // Prop3DSound
            // 
            this.Prop3DSound.AutoSize = true;
            this.Prop3DSound.Location = new System.Drawing.Point(4, 7);
            this.Prop3DSound.Name = "Prop3DSound";
            this.Prop3DSound.Size = new System.Drawing.Size(74, 17);
            this.Prop3DSound.TabIndex = 0;
            this.Prop3DSound.Text = "3D Sound";
            this.Prop3DSound.UseVisualStyleBackColor = true;
            this.Prop3DSound.CheckedChanged += new System.EventHandler(this.Prop3DSound_CheckedChanged);
            // 
            // Type
            // 
            this.Type.Controls.Add(this.TypeNPCVoice);
            this.Type.Controls.Add(this.TypeGUISound);
            this.Type.Controls.Add(this.TypeBackgroundMusc);
            this.Type.Controls.Add(this.TypeAmbience);
            this.Type.Controls.Add(this.TypeSoundFX);
            this.Type.Location = new System.Drawing.Point(4, 22);
            this.Type.Name = "Type";
            this.Type.Padding = new System.Windows.Forms.Padding(3);
            this.Type.Size = new System.Drawing.Size(457, 152);
            this.Type.TabIndex = 6;
            this.Type.Text = "Type";
            this.Type.UseVisualStyleBackColor = true;
            // 
            // TypeNPCVoice
            // 
            this.TypeNPCVoice.AutoSize = true;
            this.TypeNPCVoice.Location = new System.Drawing.Point(7, 103);
            this.TypeNPCVoice.Name = "TypeNPCVoice";
            this.TypeNPCVoice.Size = new System.Drawing.Size(77, 17);
            this.TypeNPCVoice.TabIndex = 4;
            this.TypeNPCVoice.TabStop = true;
            this.TypeNPCVoice.Text = "NPC Voice";
            this.TypeNPCVoice.UseVisualStyleBackColor = true;
            this.TypeNPCVoice.CheckedChanged += new System.EventHandler(this.TypeNPCVoice_CheckedChanged);
            // 
            // TypeGUISound
            // 
            this.TypeGUISound.AutoSize = true;
            this.TypeGUISound.Location = new System.Drawing.Point(7, 79);
            this.TypeGUISound.Name = "TypeGUISound";
            this.TypeGUISound.Size = new System.Drawing.Size(78, 17);
            this.TypeGUISound.TabIndex = 3;
            this.TypeGUISound.TabStop = true;
            this.TypeGUISound.Text = "GUI Sound";
            this.TypeGUISound.UseVisualStyleBackColor = true;
            this.TypeGUISound.CheckedChanged += new System.EventHandler(this.TypeGUISound_CheckedChanged);
            // 
            // TypeBackgroundMusc
            // 
            this.TypeBackgroundMusc.AutoSize = true;
            this.TypeBackgroundMusc.Location = new System.Drawing.Point(7, 55);
            this.TypeBackgroundMusc.Name = "TypeBackgroundMusc";
            this.TypeBackgroundMusc.Size = new System.Drawing.Size(114, 17);
            this.TypeBackgroundMusc.TabIndex = 2;
            this.TypeBackgroundMusc.TabStop = true;
            this.TypeBackgroundMusc.Text = "Background Music";
            this.TypeBackgroundMusc.UseVisualStyleBackColor = true;
            this.TypeBackgroundMusc.CheckedChanged += new System.EventHandler(this.TypeBackgroundMusc_CheckedChanged);
            // 
            // TypeAmbience
            // 
            this.TypeAmbience.AutoSize = true;
            this.TypeAmbience.Location = new System.Drawing.Point(7, 31);
            this.TypeAmbience.Name = "TypeAmbience";
            this.TypeAmbience.Size = new System.Drawing.Size(72, 17);
            this.TypeAmbience.TabIndex = 1;
            this.TypeAmbience.TabStop = true;
            this.TypeAmbience.Text = "Ambience";
            this.TypeAmbience.UseVisualStyleBackColor = true;
            this.TypeAmbience.CheckedChanged += new System.EventHandler(this.TypeAmbience_CheckedChanged);
            // 
            // TypeSoundFX
            // 
            this.TypeSoundFX.AutoSize = true;
            this.TypeSoundFX.Location = new System.Drawing.Point(7, 7);
            this.TypeSoundFX.Name = "TypeSoundFX";
            this.TypeSoundFX.Size = new System.Drawing.Size(72, 17);
            this.TypeSoundFX.TabIndex = 0;
            this.TypeSoundFX.TabStop = true;
            this.TypeSoundFX.Text = "Sound FX";
            this.TypeSoundFX.UseVisualStyleBackColor = true;
            this.TypeSoundFX.CheckedChanged += new System.EventHandler(this.TypeSoundFX_CheckedChanged);
            // 
            // Time
            // 
            this.Time.DecimalPlaces = 4;
            this.Time.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.Time.Location = new System.Drawing.Point(328, 363);
            this.Time.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
            this.Time.Name = "Time";
            this.Time.Size = new System.Drawing.Size(120, 20);
            this.Time.TabIndex = 9;
            this.Time.ValueChanged += new System.EventHandler(this.ValueChanged);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(289, 365);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(30, 13);
            this.label13.TabIndex = 10;
            this.label13.Text = "Time";
            // 
            // CurrVol
            // 
            this.CurrVol.DecimalPlaces = 4;
            this.CurrVol.Location = new System.Drawing.Point(328, 389);
            this.CurrVol.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.CurrVol.Name = "CurrVol";
            this.CurrVol.Size = new System.Drawing.Size(120, 20);
            this.CurrVol.TabIndex = 11;
            this.CurrVol.ValueChanged += new System.EventHandler(this.ValueChanged);
            // 
            // DesiredVol
            // 
            this.DesiredVol.DecimalPlaces = 4;
            this.DesiredVol.Location = new System.Drawing.Point(328, 415);
            this.DesiredVol.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.DesiredVol.Name = "DesiredVol";
            this.DesiredVol.Size = new System.Drawing.Size(120, 20);
            this.DesiredVol.TabIndex = 12;
            this.DesiredVol.ValueChanged += new System.EventHandler(this.ValueChanged);
            // 
            // FadedVol
            // 
            this.FadedVol.DecimalPlaces = 4;
            this.FadedVol.Location = new System.Drawing.Point(328, 441);
            this.FadedVol.Name = "FadedVol";
            this.FadedVol.Size = new System.Drawing.Size(120, 20);
            this.FadedVol.TabIndex = 13;
            this.FadedVol.ValueChanged += new System.EventHandler(this.ValueChanged);
            // 
            // LeftChan
            // 
            this.LeftChan.AutoSize = true;
            this.LeftChan.Location = new System.Drawing.Point(14, 333);
            this.LeftChan.Name = "LeftChan";
            this.LeftChan.Size = new System.Drawing.Size(85, 17);
            this.LeftChan.TabIndex = 14;
            this.LeftChan.TabStop = true;
            this.LeftChan.Text = "Left Channel";
            this.LeftChan.UseVisualStyleBackColor = true;
            this.LeftChan.CheckedChanged += new System.EventHandler(this.LeftChan_CheckedChanged);
            // 
            // RightChan
            // 
            this.RightChan.AutoSize = true;
            this.RightChan.Location = new System.Drawing.Point(328, 333);
            this.RightChan.Name = "RightChan";
            this.RightChan.Size = new System.Drawing.Size(92, 17);
            this.RightChan.TabIndex = 15;
            this.RightChan.TabStop = true;
            this.RightChan.Text = "Right Channel";
            this.RightChan.UseVisualStyleBackColor = true;
            this.RightChan.CheckedChanged += new System.EventHandler(this.RightChan_CheckedChanged);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(243, 391);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(79, 13);
            this.label14.TabIndex = 16;
            this.label14.Text = "Current Volume";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(241, 417);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(81, 13);
            this.label15.TabIndex = 17;
            this.label15.Text = "Desired Volume";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(244, 443);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(75, 13);
            this.label16.TabIndex = 18;
            this.label16.Text = "Faded Volume";
            // 
            // MaxFalloff
            // 
            this.MaxFalloff.Location = new System.Drawing.Point(68, 362);
            this.MaxFalloff.Name = "MaxFalloff";
            this.MaxFalloff.Size = new System.Drawing.Size(100, 20);
            this.MaxFalloff.TabIndex = 19;
            this.MaxFalloff.TextChanged += new System.EventHandler(this.ValueChanged);
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(4, 365);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(58, 13);
            this.label29.TabIndex = 20;
            this.label29.Text = "Max Falloff";
            // 
            // MinFalloff
            // 
            this.MinFalloff.Location = new System.Drawing.Point(68, 388);
            this.MinFalloff.Name = "MinFalloff";
            this.MinFalloff.Size = new System.Drawing.Size(100, 20);
            this.MinFalloff.TabIndex = 21;
            this.MinFalloff.TextChanged += new System.EventHandler(this.ValueChanged);
            // 
            // OuterVol
            // 
            this.OuterVol.Location = new System.Drawing.Point(68, 414);
            this.OuterVol.Name = "OuterVol";
            this.OuterVol.Size = new System.Drawing.Size(100, 20);
            this.OuterVol.TabIndex = 22;
            this.OuterVol.TextChanged += new System.EventHandler(this.ValueChanged);
            // 
            // InnerCone
            // 
            this.InnerCone.Location = new System.Drawing.Point(68, 440);
            this.InnerCone.Name = "InnerCone";
            this.InnerCone.Size = new System.Drawing.Size(100, 20);
            this.InnerCone.TabIndex = 23;
            this.InnerCone.TextChanged += new System.EventHandler(this.ValueChanged);
            // 
            // OuterCone
            // 
            this.OuterCone.Location = new System.Drawing.Point(68, 466);
            this.OuterCone.Name = "OuterCone";
            this.OuterCone.Size = new System.Drawing.Size(100, 20);
            this.OuterCone.TabIndex = 24;
            this.OuterCone.TextChanged += new System.EventHandler(this.ValueChanged);
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(4, 391);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(55, 13);
            this.label30.TabIndex = 27;
            this.label30.Text = "Min Falloff";
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(4, 417);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(51, 13);
            this.label31.TabIndex = 28;
            this.label31.Text = "Outer Vol";
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(4, 469);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(61, 13);
            this.label32.TabIndex = 29;
            this.label32.Text = "Outer Cone";
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(4, 443);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(59, 13);
            this.label33.TabIndex = 30;
            this.label33.Text = "Inner Cone";
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(278, 468);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(38, 13);
            this.label34.TabIndex = 31;
            this.label34.Text = "Priority";
            // 
            // Priority
            // 
            this.Priority.Location = new System.Drawing.Point(328, 467);
            this.Priority.Maximum = new decimal(new int[] {
            9,
            0,
            0,
            0});
            this.Priority.Name = "Priority";
            this.Priority.Size = new System.Drawing.Size(120, 20);
            this.Priority.TabIndex = 32;
            this.Priority.ValueChanged += new System.EventHandler(this.ValueChanged);
            // 
            // SoftVolume
            // 
            this.SoftVolume.AllowedTypes = null;
            this.SoftVolume.Location = new System.Drawing.Point(7, 505);
            this.SoftVolume.Name = "SoftVolume";
            this.SoftVolume.Size = new System.Drawing.Size(480, 16);
            this.SoftVolume.TabIndex = 33;
            this.SoftVolume.Load += new System.EventHandler(this.Ref_Load);
            // 
            // DataBuffer
            // 
            this.DataBuffer.AllowedTypes = null;
            this.DataBuffer.Location = new System.Drawing.Point(7, 527);
            this.DataBuffer.Name = "DataBuffer";
            this.DataBuffer.Size = new System.Drawing.Size(480, 16);
            this.DataBuffer.TabIndex = 34;
            this.DataBuffer.Load += new System.EventHandler(this.Ref_Load);
            // 
            // SoftOcclusionRgn
            // 
            this.SoftOcclusionRgn.AllowedTypes = null;
            this.SoftOcclusionRgn.Location = new System.Drawing.Point(7, 549);
            this.SoftOcclusionRgn.Name = "SoftOcclusionRgn";
            this.SoftOcclusionRgn.Size = new System.Drawing.Size(480, 16);
            this.SoftOcclusionRgn.TabIndex = 35;
            this.SoftOcclusionRgn.Load += new System.EventHandler(this.Ref_Load);
            // 
            // Win32SoundProp
            // 
            this.ClientSize = new System.Drawing.Size(500, 604);
            this.Name = "Win32SoundProp";
            this.pnlProperties.ResumeLayout(false);
            this.pnlProperties.PerformLayout();
            this.MiscTabControl.ResumeLayout(false);
            this.EAXSourceTabPage.ResumeLayout(false);
            this.EAXSourceTabPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SrcAAF)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SrcOcclusion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SrcRoll)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SrcDoppler)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SrcRoomRoll)).EndInit();
            this.FadeOutTabPage.ResumeLayout(false);
            this.FadeOutTabPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FOEndVol)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FOCurrTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FOStartVol)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FOTotalSecs)).EndInit();
            this.FadeInTabPage.ResumeLayout(false);
            this.FadeInTabPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FIEndVol)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FICurrTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FIStartVol)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FITotalSecs)).EndInit();
            this.SoftStartTabPage.ResumeLayout(false);
            this.SoftStartTabPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SSDirectRatio)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SSRoomRatio)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SSLFRatio)).EndInit();
            this.SoftEndTabPage.ResumeLayout(false);
            this.SoftEndTabPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SEDirectRatio)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SERoomRatio)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SELFRatio)).EndInit();
            this.PropertiesTabPage.ResumeLayout(false);
            this.PropertiesTabPage.PerformLayout();
            this.Type.ResumeLayout(false);
            this.Type.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Time)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CurrVol)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DesiredVol)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FadedVol)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Priority)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Shared handler for every text box and spinner; it only marks the form changed, and the
        /// new value is stored when cmdApply_Click runs.
        /// </summary>
        private void ValueChanged(object sender, EventArgs e)
        {
            this.Changed();
        }

        /// <summary>
        /// Parses each text box and spinner into the sound, then runs the base apply.
        /// Convert.ToInt16 and Convert.ToInt32 throw FormatException on non-numeric text and
        /// OverflowException on values out of range, for example "40000" for Room. The assignments
        /// run in order, so a failure keeps the fields already written, leaves the rest as they
        /// were and skips the base apply.
        /// </summary>
        protected override void cmdApply_Click(object sender, EventArgs e)
        {
            // Text to short: "-1000" becomes -1000.
            Win32Sound.EAXSettings.Room = Convert.ToInt16(SrcRoom.Text);
            Win32Sound.EAXSettings.RoomHF = Convert.ToInt16(SrcRoomHF.Text);
            Win32Sound.EAXSettings.OutsideVolHF = Convert.ToInt16(SrcOutsideVolHF.Text);
            // Decimal to float; a spinner value of 0.1234 becomes the nearest float, about
            // 0.1234f.
            Win32Sound.EAXSettings.AirAbsorptionFactor = Convert.ToSingle(SrcAAF.Value);
            Win32Sound.EAXSettings.DopplerFactor = Convert.ToSingle(SrcDoppler.Value);
            Win32Sound.EAXSettings.RolloffFactor = Convert.ToSingle(SrcRoll.Value);
            Win32Sound.EAXSettings.RoomRolloffFactor = Convert.ToSingle(SrcRoomRoll.Value);
            Win32Sound.EAXSettings.OcclusionSoftValue = Convert.ToSingle(SrcOcclusion.Value);

            // Fade flags and types are absent here because their handlers already stored them when
            // changed.
            Win32Sound.FadeOutParams.LengthInSecs = Convert.ToSingle(FOTotalSecs.Value);
            Win32Sound.FadeOutParams.VolStart = Convert.ToSingle(FOStartVol.Value);
            Win32Sound.FadeOutParams.VolEnd = Convert.ToSingle(FOEndVol.Value);
            Win32Sound.FadeOutParams.CurrTime = Convert.ToSingle(FOCurrTime.Value);

            Win32Sound.FadeInParams.LengthInSecs = Convert.ToSingle(FITotalSecs.Value);
            Win32Sound.FadeInParams.VolStart = Convert.ToSingle(FIStartVol.Value);
            Win32Sound.FadeInParams.VolEnd = Convert.ToSingle(FIEndVol.Value);
            Win32Sound.FadeInParams.CurrTime = Convert.ToSingle(FICurrTime.Value);


            Win32Sound.EAXSettings.SoftStarts.Occlusion = Convert.ToInt16(SSOcclusion.Text);
            Win32Sound.EAXSettings.SoftStarts.OcclusionDirectRatio = Convert.ToSingle(SSDirectRatio.Value);
            Win32Sound.EAXSettings.SoftStarts.OcclusionLFRatio = Convert.ToSingle(SSLFRatio.Value);
            Win32Sound.EAXSettings.SoftStarts.OcclusionRoomRatio = Convert.ToSingle(SSRoomRatio.Value);

            Win32Sound.EAXSettings.SoftEnds.Occlusion = Convert.ToInt16(SEOcclusion.Text);
            Win32Sound.EAXSettings.SoftEnds.OcclusionDirectRatio = Convert.ToSingle(SEDirectRatio.Value);
            Win32Sound.EAXSettings.SoftEnds.OcclusionLFRatio = Convert.ToSingle(SELFRatio.Value);
            Win32Sound.EAXSettings.SoftEnds.OcclusionRoomRatio = Convert.ToSingle(SERoomRatio.Value);

            Win32Sound.CurrVolume = Convert.ToSingle(CurrVol.Value);
            // Copies the picker's current selection into the sound's data buffer reference.
            Win32Sound.DataBuffer.ObjectDesc = this.DataBuffer.SelectedObject;
            Win32Sound.DesiredVol = Convert.ToSingle(DesiredVol.Value);
            Win32Sound.FadedVolume = Convert.ToSingle(FadedVol.Value);
            Win32Sound.InnerCone = Convert.ToInt32(InnerCone.Text);
            Win32Sound.MaxFalloff = Convert.ToInt32(MaxFalloff.Text);
            Win32Sound.MinFalloff = Convert.ToInt32(MinFalloff.Text);
            Win32Sound.OuterCone = Convert.ToInt32(OuterCone.Text);
            Win32Sound.OuterVol = Convert.ToInt32(OuterVol.Text);
            // Spinner limits of 0 to 9 keep this byte conversion in range.
            Win32Sound.Priority = Convert.ToByte(Priority.Value);
            // The picker named SoftOcclusionRgn feeds the sound's SoftOcclusion reference.
            Win32Sound.SoftOcclusion.ObjectDesc = this.SoftOcclusionRgn.SelectedObject;
            Win32Sound.SoftVolume.ObjectDesc = this.SoftVolume.SelectedObject;

            // Time is the one value stored as a double.
            Win32Sound.Time = Convert.ToDouble(Time.Value);


            // Runs after all fields are written, so the base apply sees the finished sound.
            base.cmdApply_Click(sender, e);
        }

        /// <summary>
        /// Stores the EAX enabled flag at once and turns the ten EAX source controls on or off to
        /// match; the constructor also calls it directly.
        /// </summary>
        private void SrcEnabled_CheckedChanged(object sender, EventArgs e)
        {
            Win32Sound.EAXSettings.Enabled = SrcEnabled.Checked;

            // Change enabled/disabled state of other controls depending on above.
            if (SrcEnabled.Checked)
            {
                SrcRoomAuto.Enabled = true;
                SrcRoomAutoHF.Enabled = true;
                SrcRoom.Enabled = true;
                SrcRoomHF.Enabled = true;
                SrcOutsideVolHF.Enabled = true;
                SrcAAF.Enabled = true;
                SrcRoomRoll.Enabled = true;
                SrcDoppler.Enabled = true;
                SrcRoll.Enabled = true;
                SrcOcclusion.Enabled = true;
            }
            else
            {
                SrcRoomAuto.Enabled = false;
                SrcRoomAutoHF.Enabled = false;
                SrcRoom.Enabled = false;
                SrcRoomHF.Enabled = false;
                SrcOutsideVolHF.Enabled = false;
                SrcAAF.Enabled = false;
                SrcRoomRoll.Enabled = false;
                SrcDoppler.Enabled = false;
                SrcRoll.Enabled = false;
                SrcOcclusion.Enabled = false;
            }
            Changed();
        }

        /// <summary>
        /// Stores the room auto flag at once; the Room text itself waits for apply.
        /// </summary>
        private void SrcRoomAuto_CheckedChanged(object sender, EventArgs e)
        {
            Win32Sound.EAXSettings.RoomAuto = SrcRoomAuto.Checked;
            Changed();
        }

        /// <summary>
        /// Stores the room HF auto flag at once.
        /// </summary>
        private void SrcRoomAutoHF_CheckedChanged(object sender, EventArgs e)
        {
            Win32Sound.EAXSettings.RoomHFAuto = SrcRoomAutoHF.Checked;
            Changed();
        }

        #region Single Prop Sound Check Handsling

        /// <summary>
        /// Fade flags are written straight into FadeOutParams, not on apply.
        /// </summary>
        private void FOStopDone_CheckedChanged(object sender, EventArgs e)
        {
            Win32Sound.FadeOutParams.StopWhenDone = FOStopDone.Checked;
            Changed();
        }

        private void FOFadeSoft_CheckedChanged(object sender, EventArgs e)
        {
            Win32Sound.FadeOutParams.FadeSoftVol = FOFadeSoft.Checked;
            Changed();
        }

        /// <summary>
        /// Maps the selected combo text back to the fade-out enum; Linear, for example, stores
        /// kLinear. A selection matching none of the three texts throws ArgumentException.
        /// </summary>
        private void FOType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FOType.SelectedItem == "Linear")
            {
                Win32Sound.FadeOutParams.FPType = plSound.plFadeParams.Type.kLinear;
            }
            else if (FOType.SelectedItem == "Logarithmic")
            {
                Win32Sound.FadeOutParams.FPType = plSound.plFadeParams.Type.kLogarithmic;
            }
            else if (FOType.SelectedItem == "Exponential")
            {
                Win32Sound.FadeOutParams.FPType = plSound.plFadeParams.Type.kExponential;
            }
            else
            {
                throw new ArgumentException();
            }
            Changed();
        }


        /// <summary>
        /// Fade-in flags are written straight into FadeInParams.
        /// </summary>
        private void FIStopDone_CheckedChanged(object sender, EventArgs e)
        {
            Win32Sound.FadeInParams.StopWhenDone = FIStopDone.Checked;
            Changed();
        }

        private void FIFadeSoft_CheckedChanged(object sender, EventArgs e)
        {
            Win32Sound.FadeInParams.FadeSoftVol = FIFadeSoft.Checked;
            Changed();
        }

        /// <summary>
        /// Same text-to-enum mapping as FOType_SelectedIndexChanged, for the fade-in parameters.
        /// </summary>
        private void FIType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FIType.SelectedItem == "Linear")
            {
                Win32Sound.FadeInParams.FPType = plSound.plFadeParams.Type.kLinear;
            }
            else if (FIType.SelectedItem == "Logarithmic")
            {
                Win32Sound.FadeInParams.FPType = plSound.plFadeParams.Type.kLogarithmic;
            }
            else if (FIType.SelectedItem == "Exponential")
            {
                Win32Sound.FadeInParams.FPType = plSound.plFadeParams.Type.kExponential;
            }
            else
            {
                throw new ArgumentException();
            }
            Changed();
        }

        #endregion

        #region ScriptSoundProperities

        /// <summary>
        /// Sets or clears one flag and leaves the others untouched. With Properties = kPropLooping,
        /// checking gives kPropLooping | kPropIs3DSound, and unchecking ANDs with the inverted
        /// mask, which returns it to kPropLooping.
        /// </summary>
        private void Prop3DSound_CheckedChanged(object sender, EventArgs e)
        {
            if (Prop3DSound.Checked)
            {
                Win32Sound.Properties |= plSound.Property.kPropIs3DSound;
            }
            else
            {
                Win32Sound.Properties &= ~plSound.Property.kPropIs3DSound;
            }
            Changed();
        }

        private void PropDisableLOD_CheckedChanged(object sender, EventArgs e)
        {
            if (PropDisableLOD.Checked)
            {
                Win32Sound.Properties |= plSound.Property.kPropDisableLOD;
            }
            else
            {
                Win32Sound.Properties &= ~plSound.Property.kPropDisableLOD;
            }
            Changed();
        }

        private void PropLooping_CheckedChanged(object sender, EventArgs e)
        {
            if (PropLooping.Checked)
            {
                Win32Sound.Properties |= plSound.Property.kPropLooping;
            }
            else
            {
                Win32Sound.Properties &= ~plSound.Property.kPropLooping;
            }
            Changed();
        }

        /// <summary>
        /// Besides the flag, this also sets Playing to match, so auto start and the playing state
        /// change together.
        /// </summary>
        private void PropAutoStart_CheckedChanged(object sender, EventArgs e)
        {
            if (PropAutoStart.Checked)
            {
                Win32Sound.Properties |= plSound.Property.kPropAutoStart;
                Win32Sound.Playing = true;
            }
            else
            {
                Win32Sound.Properties &= ~plSound.Property.kPropAutoStart;
                Win32Sound.Playing = false;
            }
            Changed();
        }

        private void PropLocalOnly_CheckedChanged(object sender, EventArgs e)
        {
            if (PropLocalOnly.Checked)
            {
                Win32Sound.Properties |= plSound.Property.kPropLocalOnly;
            }
            else
            {
                Win32Sound.Properties &= ~plSound.Property.kPropLocalOnly;
            }
            Changed();
        }

        private void PropLoadOnCall_CheckedChanged(object sender, EventArgs e)
        {
            if (PropLoadOnCall.Checked)
            {
                Win32Sound.Properties |= plSound.Property.kPropLoadOnlyOnCall;
            }
            else
            {
                Win32Sound.Properties &= ~plSound.Property.kPropLoadOnlyOnCall;
            }
            Changed();
        }

        private void PropFullyDisabled_CheckedChanged(object sender, EventArgs e)
        {
            if (PropFullyDisabled.Checked)
            {
                Win32Sound.Properties |= plSound.Property.kPropFullyDisabled;
            }
            else
            {
                Win32Sound.Properties &= ~plSound.Property.kPropFullyDisabled;
            }
            Changed();
        }

        private void PropDontFade_CheckedChanged(object sender, EventArgs e)
        {
            if (PropDontFade.Checked)
            {
                Win32Sound.Properties |= plSound.Property.kPropDontFade;
            }
            else
            {
                Win32Sound.Properties &= ~plSound.Property.kPropDontFade;
            }
            Changed();
        }

        private void PropIncidental_CheckedChanged(object sender, EventArgs e)
        {
            if (PropIncidental.Checked)
            {
                Win32Sound.Properties |= plSound.Property.kPropIncidental;
            }
            else
            {
                Win32Sound.Properties &= ~plSound.Property.kPropIncidental;
            }
            Changed();
        }

        /// <summary>
        /// Stores kStartType as the sound type, the value the constructor maps to this button.
        /// </summary>
        private void TypeSoundFX_CheckedChanged(object sender, EventArgs e)
        {
            Win32Sound.SType = plSound.SoundType.kStartType;
            Changed();
        }

        /// <summary>
        /// Stores kAmbience as the sound type.
        /// </summary>
        private void TypeAmbience_CheckedChanged(object sender, EventArgs e)
        {
            Win32Sound.SType = plSound.SoundType.kAmbience;
            Changed();
        }

        /// <summary>
        /// Stores kBackgroundMusic as the sound type.
        /// </summary>
        private void TypeBackgroundMusc_CheckedChanged(object sender, EventArgs e)
        {
            Win32Sound.SType = plSound.SoundType.kBackgroundMusic;
            Changed();
        }

        /// <summary>
        /// Stores kGUISound as the sound type.
        /// </summary>
        private void TypeGUISound_CheckedChanged(object sender, EventArgs e)
        {
            Win32Sound.SType = plSound.SoundType.kGUISound;
            Changed();
        }

        /// <summary>
        /// Stores kNPCVoices as the sound type.
        /// </summary>
        private void TypeNPCVoice_CheckedChanged(object sender, EventArgs e)
        {
            Win32Sound.SType = plSound.SoundType.kNPCVoices;
            Changed();
        }

        /// <summary>
        /// Stores the left channel; the constructor only accepts left or right channel values.
        /// </summary>
        private void LeftChan_CheckedChanged(object sender, EventArgs e)
        {
            Win32Sound.ChanSelect = plWin32Sound.ChannelSelect.kLeftChannel;
            Changed();
        }

        /// <summary>
        /// Stores the right channel.
        /// </summary>
        private void RightChan_CheckedChanged(object sender, EventArgs e)
        {
            Win32Sound.ChanSelect = plWin32Sound.ChannelSelect.kRightChannel;
            Changed();
        }

        /// <summary>
        /// Shared Load handler of the three reference pickers; it only marks the form changed, and
        /// their selections are stored on apply.
        /// </summary>
        private void Ref_Load(object sender, EventArgs e)
        {
            Changed();
        }

        #endregion
    }
}
