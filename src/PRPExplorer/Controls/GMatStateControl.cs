/*
 * Windows Forms user control that shows the five flag sets of an hsGMatState (blend, clamp, misc,
 * shade and Z) as check boxes on five tab pages and lets the user edit them. Assigning GMatState
 * first clears every box and then ticks those whose flag bits are present in the given state.
 * Reading GMatState goes the other way: it ORs the flag for each ticked box into a freshly created
 * hsGMatState. After construction, every CheckBox in the control tree raises StateChanged when its
 * Checked value changes, so a host can re-read GMatState after each edit. The edited state lives
 * only in the check boxes, so the getter returns only the flags that the two mapping methods
 * connect to a box.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Solririo.PRPExplorer.Controls
{
	/// <summary>
	/// Summary description for GMatStateControl.
	/// </summary>
	public class GMatStateControl : System.Windows.Forms.UserControl
	{
		#region UI Controls
		/// <summary>
		/// Its TabPages are walked by SetGMatState to clear the boxes, so every direct child of
		/// each page must be a CheckBox.
		/// </summary>
		private System.Windows.Forms.TabControl GMatTabs;
		private System.Windows.Forms.TabPage BlendTabPage;
		private System.Windows.Forms.TabPage ClampTabPage;
		/// <summary>
		/// Blend flag boxes, each mapped to one hsGMatBlendFlags value in both SetGMatState and
		/// FigureGMatState; adding a box means adding a line to each method.
		/// </summary>
		private System.Windows.Forms.CheckBox BlendAlphaTestHigh;
		private System.Windows.Forms.CheckBox BlendRevSubtract;
		private System.Windows.Forms.CheckBox BlendSubtract;
		private System.Windows.Forms.CheckBox BlendEnvBumpNext;
		private System.Windows.Forms.CheckBox BlendInvertFinalAlpha;
		private System.Windows.Forms.CheckBox BlendInvertFinalColor;
		private System.Windows.Forms.CheckBox BlendAlphaAlways;
		private System.Windows.Forms.CheckBox BlendInvertVtxAlpha;
		private System.Windows.Forms.CheckBox BlendNoTexAlpha;
		private System.Windows.Forms.CheckBox BlendNoTexColor;
		private System.Windows.Forms.CheckBox BlendNoVtxAlpha;
		private System.Windows.Forms.CheckBox BlendAlphaAdd;
		private System.Windows.Forms.CheckBox BlendAlphaMult;
		private System.Windows.Forms.CheckBox BlendInvertColor;
		private System.Windows.Forms.CheckBox BlendInvertAlpha;
		private System.Windows.Forms.CheckBox BlendMask;
		private System.Windows.Forms.CheckBox BlendAddSigned2X;
		private System.Windows.Forms.CheckBox BlendAddSigned;
		private System.Windows.Forms.CheckBox BlendDot3;
		private System.Windows.Forms.CheckBox BlendMADD;
		private System.Windows.Forms.CheckBox BlendNoColor;
		private System.Windows.Forms.CheckBox BlendDetail;
		private System.Windows.Forms.CheckBox BlendAntiAlias;
		private System.Windows.Forms.CheckBox BlendAddColorTimesAlpha;
		private System.Windows.Forms.CheckBox BlendAdd;
		private System.Windows.Forms.CheckBox BlendMult;
		private System.Windows.Forms.CheckBox BlendAlpha;
		private System.Windows.Forms.CheckBox BlendTest;
		/// <summary>
		/// Clamp flag boxes for hsGMatClampFlags; ClampTexture is tested against its whole value
		/// rather than any single bit.
		/// </summary>
		private System.Windows.Forms.CheckBox ClampTexture;
		private System.Windows.Forms.CheckBox ClampTextureV;
		private System.Windows.Forms.CheckBox ClampTextureU;
		private System.Windows.Forms.TabPage ShadeTabPage;
		/// <summary>
		/// Shade flag boxes for hsGMatShadeFlags, laid out on ShadeTabPage.
		/// </summary>
		private System.Windows.Forms.CheckBox ShadeSpecular;
		private System.Windows.Forms.CheckBox ShadeBlack;
		private System.Windows.Forms.CheckBox ShadeNoShade;
		private System.Windows.Forms.CheckBox ShadeVertexShade;
		private System.Windows.Forms.CheckBox ShadeEnvironMap;
		private System.Windows.Forms.CheckBox ShadeNoProjectors;
		private System.Windows.Forms.CheckBox ShadeSoftShadow;
		private System.Windows.Forms.CheckBox ShadeInherit;
		private System.Windows.Forms.CheckBox ShadeVertColShade;
		private System.Windows.Forms.CheckBox ShadeSpecularHighlight;
		private System.Windows.Forms.CheckBox ShadeSpecularColor;
		private System.Windows.Forms.CheckBox ShadeSpecularAlpha;
		private System.Windows.Forms.CheckBox ShadeWhite;
		private System.Windows.Forms.CheckBox ShadeNoFog;
		private System.Windows.Forms.CheckBox ShadeReallyNoFog;
		private System.Windows.Forms.CheckBox ShadeEmissive;
		private System.Windows.Forms.CheckBox ShadeIgnoreVtxIllum;
		private System.Windows.Forms.TabPage ZTabPage;
		private System.Windows.Forms.TabPage MiscTabPage;
		/// <summary>
		/// Z flag boxes for hsGMatZFlags; ZMask is tested against its whole value when loading.
		/// </summary>
		private System.Windows.Forms.CheckBox ZLODBias;
		private System.Windows.Forms.CheckBox ZMask;
		private System.Windows.Forms.CheckBox ZNoZWrite;
		private System.Windows.Forms.CheckBox ZNoZRead;
		private System.Windows.Forms.CheckBox ZClearZ;
		private System.Windows.Forms.CheckBox ZIncLayer;
		/// <summary>
		/// Misc flag boxes for hsGMatMiscFlags, the largest group; four of them use the whole-value
		/// test when loading.
		/// </summary>
		private System.Windows.Forms.CheckBox MiscAdjustCylinder;
		private System.Windows.Forms.CheckBox MiscAdjustSphere;
		private System.Windows.Forms.CheckBox MiscAdjustPlane;
		private System.Windows.Forms.CheckBox MiscDrawAsSplats;
		private System.Windows.Forms.CheckBox MiscTwoSided;
		private System.Windows.Forms.CheckBox MiscDrawMeshOutlines;
		private System.Windows.Forms.CheckBox MiscWireFrame;
		private System.Windows.Forms.CheckBox MiscUseReflectionXform;
		private System.Windows.Forms.CheckBox MiscLightMap;
		private System.Windows.Forms.CheckBox MiscBindNext;
		private System.Windows.Forms.CheckBox MiscBindMask;
		private System.Windows.Forms.CheckBox MiscBindSkip;
		private System.Windows.Forms.CheckBox MiscTroubledLoner;
		private System.Windows.Forms.CheckBox MiscAdjust;
		private System.Windows.Forms.CheckBox MiscBumpDv;
		private System.Windows.Forms.CheckBox MiscBumpDu;
		private System.Windows.Forms.CheckBox MiscBumpLayer;
		private System.Windows.Forms.CheckBox MiscRestartPassHere;
		private System.Windows.Forms.CheckBox MiscProjection;
		private System.Windows.Forms.CheckBox MiscOrthoProjection;
		private System.Windows.Forms.CheckBox MiscPerspProjection;
		private System.Windows.Forms.CheckBox MiscAllMiscFlags;
		private System.Windows.Forms.CheckBox MiscCam2Screen;
		private System.Windows.Forms.CheckBox MiscUseRefractionXform;
		private System.Windows.Forms.CheckBox MiscNoShadowAlpha;
		private System.Windows.Forms.CheckBox MiscBumpChans;
		private System.Windows.Forms.CheckBox MiscBumpDw;
		#endregion

		/// <summary>
		/// Set only by SetGMatState to the last non-null state given; FigureGMatState builds its
		/// result from the check boxes, not from this reference.
		/// </summary>
		private Solririo.PRPExplorer.PRPClasses.hsGMatState State;
		/// <summary>
		/// Designer container, disposed in Dispose when it is non-null.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Get and set are not symmetric stores: set copies the flags into the boxes and get
		/// rebuilds a new object from them, so two reads give two separate instances.
		/// </summary>
		public Solririo.PRPExplorer.PRPClasses.hsGMatState GMatState
		{
			// Changes made to the returned object do not reach the boxes until it is assigned back
			// through this setter.
			get { return FigureGMatState(); }
			// Assigning null is ignored, and the boxes keep their current ticks.
			set { SetGMatState(value); }
		}

		/// <summary>
		/// Parameterless form used by the designer; the boxes start unticked and no state is
		/// loaded.
		/// </summary>
		public GMatStateControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// Must follow InitializeComponent, because the check boxes only exist and sit in the
			// control tree after that call.
			HookChecks(this);
		}

		/// <summary>
		/// Loads the given state into the boxes before wiring the change event.
		/// </summary>
		public GMatStateControl(Solririo.PRPExplorer.PRPClasses.hsGMatState gmat)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Runs before HookChecks, so ticking boxes for the initial state raises no
			// StateChanged events; swapping these two calls would fire one event per ticked box
			// during construction.
			SetGMatState(gmat);
			// Hooks every CheckBox found under the control, including those nested in the tab
			// pages.
			HookChecks(this);
		}

		/// <summary>
		/// Raised once for each CheckedChanged of any box, with this control as sender. A later
		/// SetGMatState can raise several: a box ticked before and after the call fires twice, once
		/// when cleared to false and once when set to true.
		/// </summary>
		public event EventHandler StateChanged;

		/// <summary>
		/// Depth-first walk over the whole control tree, from the tab control through its pages to
		/// the boxes.
		/// </summary>
		private void HookChecks(Control parent)
		{
			// Only controls present at the time of the call are hooked; boxes added later raise no
			// StateChanged.
			foreach (Control c in parent.Controls)
			{
				// The delegate reads StateChanged when the box changes, not when it is hooked, so
				// handlers subscribed after construction still receive events. A null check keeps
				// an empty event from throwing.
				if (c is CheckBox)
					((CheckBox)c).CheckedChanged += delegate { if (StateChanged != null) StateChanged(this, EventArgs.Empty); };
				// Recurses into every child, CheckBoxes included, so boxes at any nesting depth
				// are reached.
				HookChecks(c);
			}
		}

		/// <summary>
		/// Copies the five flag fields of gmat into the check boxes: clear all, then tick each box
		/// whose test passes.
		/// </summary>
		private void SetGMatState(Solririo.PRPExplorer.PRPClasses.hsGMatState gmat)
		{
			// Null input leaves both the boxes and State unchanged.
			if (gmat == null)
				return;

			// Stores the reference before the boxes are updated; the object itself is not modified
			// here.
			State = gmat;
			// Clears every box so that flags absent from gmat end unticked. Each control on a page
			// is cast to CheckBox, so any other control type placed directly on a page would throw
			// InvalidCastException here.
			foreach (TabPage page in GMatTabs.TabPages)
				foreach (Control c in page.Controls)
					((CheckBox)c).Checked = false;

			#region Blend Flags

			// Most tests use != 0, which ticks the box when any bit of the flag value is present
			// in BlendFlags.
			if ((gmat.BlendFlags & Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatBlendFlags.kBlendAdd) != 0) BlendAdd.Checked = true;

			if ((gmat.BlendFlags & Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatBlendFlags.kBlendAddColorTimesAlpha) != 0) BlendAddColorTimesAlpha.Checked = true;
			if ((gmat.BlendFlags & Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatBlendFlags.kBlendAddSigned) != 0) BlendAddSigned.Checked = true;
			if ((gmat.BlendFlags & Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatBlendFlags.kBlendAddSigned2X) != 0) BlendAddSigned2X.Checked = true;
			if ((gmat.BlendFlags & Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatBlendFlags.kBlendAlpha) != 0) BlendAlpha.Checked = true;
			if ((gmat.BlendFlags & Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatBlendFlags.kBlendAlphaAdd) != 0) BlendAlphaAdd.Checked = true;
			if ((gmat.BlendFlags & Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatBlendFlags.kBlendAlphaAlways) != 0) BlendAlphaAlways.Checked = true;
			if ((gmat.BlendFlags & Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatBlendFlags.kBlendAlphaMult) != 0) BlendAlphaMult.Checked = true;
			if ((gmat.BlendFlags & Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatBlendFlags.kBlendAlphaTestHigh) != 0) BlendAlphaTestHigh.Checked = true;
			if ((gmat.BlendFlags & Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatBlendFlags.kBlendAntiAlias) != 0) BlendAntiAlias.Checked = true;
			if ((gmat.BlendFlags & Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatBlendFlags.kBlendDetail) != 0) BlendDetail.Checked = true;
			if ((gmat.BlendFlags & Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatBlendFlags.kBlendDot3) != 0) BlendDot3.Checked = true;
			if ((gmat.BlendFlags & Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatBlendFlags.kBlendEnvBumpNext) != 0) BlendEnvBumpNext.Checked = true;
			if ((gmat.BlendFlags & Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatBlendFlags.kBlendInvertAlpha) != 0) BlendInvertAlpha.Checked = true;
			if ((gmat.BlendFlags & Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatBlendFlags.kBlendInvertColor) != 0) BlendInvertColor.Checked = true;
			if ((gmat.BlendFlags & Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatBlendFlags.kBlendInvertFinalAlpha) != 0) BlendInvertFinalAlpha.Checked = true;
			if ((gmat.BlendFlags & Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatBlendFlags.kBlendInvertFinalColor) != 0) BlendInvertFinalColor.Checked = true;
			if ((gmat.BlendFlags & Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatBlendFlags.kBlendInvertVtxAlpha) != 0) BlendInvertVtxAlpha.Checked = true;
			if ((gmat.BlendFlags & Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatBlendFlags.kBlendMADD) != 0) BlendMADD.Checked = true;
			// Uses == instead of != 0, so BlendMask is ticked only when every bit of kBlendMask is
			// present. For a value with bits 0x3 where only 0x1 is set, != 0 would be true but
			// this test is false.
			if ((gmat.BlendFlags & Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatBlendFlags.kBlendMask) == Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatBlendFlags.kBlendMask) BlendMask.Checked = true;
			if ((gmat.BlendFlags & Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatBlendFlags.kBlendMult) != 0) BlendMult.Checked = true;
			if ((gmat.BlendFlags & Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatBlendFlags.kBlendNoColor) != 0) BlendNoColor.Checked = true;
			if ((gmat.BlendFlags & Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatBlendFlags.kBlendNoTexAlpha) != 0) BlendNoTexAlpha.Checked = true;
			if ((gmat.BlendFlags & Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatBlendFlags.kBlendNoTexColor) != 0) BlendNoTexColor.Checked = true;
			if ((gmat.BlendFlags & Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatBlendFlags.kBlendNoVtxAlpha) != 0) BlendNoVtxAlpha.Checked = true;
			if ((gmat.BlendFlags & Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatBlendFlags.kBlendRevSubtract) != 0) BlendRevSubtract.Checked = true;
			if ((gmat.BlendFlags & Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatBlendFlags.kBlendSubtract) != 0) BlendSubtract.Checked = true;
			// Boxes are only ever set to true here; clearing relies entirely on the earlier loop.
			if ((gmat.BlendFlags & Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatBlendFlags.kBlendTest) != 0) BlendTest.Checked = true;

			#endregion

			#region Clamp Flags

			// Whole-value test: ClampTexture is ticked only when all bits of kClampTexture are
			// set. The U and V boxes below fire on any overlapping bit.
			if ((gmat.ClampFlags & Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatClampFlags.kClampTexture) == Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatClampFlags.kClampTexture) ClampTexture.Checked = true;
			if ((gmat.ClampFlags & Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatClampFlags.kClampTextureU) != 0) ClampTextureU.Checked = true;
			if ((gmat.ClampFlags & Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatClampFlags.kClampTextureV) != 0) ClampTextureV.Checked = true;

			#endregion

			#region Misc Flags

			// Whole-value test: ticked only when every bit of kAllMiscFlags is present in
			// MiscFlags, not when just some of them are.
			if ((gmat.MiscFlags & Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatMiscFlags.kAllMiscFlags) == Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatMiscFlags.kAllMiscFlags) MiscAllMiscFlags.Checked = true;
			// kMiscAdjust is also tested as a whole value, so a state carrying only part of its
			// bits leaves this box unticked.
			if ((gmat.MiscFlags & Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatMiscFlags.kMiscAdjust) == Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatMiscFlags.kMiscAdjust) MiscAdjust.Checked = true;
			if ((gmat.MiscFlags & Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatMiscFlags.kMiscAdjustCylinder) != 0) MiscAdjustCylinder.Checked = true;
			if ((gmat.MiscFlags & Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatMiscFlags.kMiscAdjustPlane) != 0) MiscAdjustPlane.Checked = true;
			if ((gmat.MiscFlags & Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatMiscFlags.kMiscAdjustSphere) != 0) MiscAdjustSphere.Checked = true;
			if ((gmat.MiscFlags & Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatMiscFlags.kMiscBindMask) != 0) MiscBindMask.Checked = true;
			if ((gmat.MiscFlags & Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatMiscFlags.kMiscBindNext) != 0) MiscBindNext.Checked = true;
			if ((gmat.MiscFlags & Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatMiscFlags.kMiscBindSkip) != 0) MiscBindSkip.Checked = true;
			// Whole-value test for kMiscBumpChans; the Du, Dv and Dw boxes below use the any-bit
			// test.
			if ((gmat.MiscFlags & Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatMiscFlags.kMiscBumpChans) == Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatMiscFlags.kMiscBumpChans) MiscBumpChans.Checked = true;
			if ((gmat.MiscFlags & Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatMiscFlags.kMiscBumpDu) != 0) MiscBumpDu.Checked = true;
			if ((gmat.MiscFlags & Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatMiscFlags.kMiscBumpDv) != 0) MiscBumpDv.Checked = true;
			if ((gmat.MiscFlags & Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatMiscFlags.kMiscBumpDw) != 0) MiscBumpDw.Checked = true;
			if ((gmat.MiscFlags & Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatMiscFlags.kMiscBumpLayer) != 0) MiscBumpLayer.Checked = true;
			if ((gmat.MiscFlags & Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatMiscFlags.kMiscCam2Screen) != 0) MiscCam2Screen.Checked = true;
			if ((gmat.MiscFlags & Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatMiscFlags.kMiscDrawAsSplats) != 0) MiscDrawAsSplats.Checked = true;
			if ((gmat.MiscFlags & Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatMiscFlags.kMiscDrawMeshOutlines) != 0) MiscDrawMeshOutlines.Checked = true;
			if ((gmat.MiscFlags & Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatMiscFlags.kMiscLightMap) != 0) MiscLightMap.Checked = true;
			if ((gmat.MiscFlags & Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatMiscFlags.kMiscNoShadowAlpha) != 0) MiscNoShadowAlpha.Checked = true;
			if ((gmat.MiscFlags & Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatMiscFlags.kMiscOrthoProjection) != 0) MiscOrthoProjection.Checked = true;
			if ((gmat.MiscFlags & Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatMiscFlags.kMiscPerspProjection) != 0) MiscPerspProjection.Checked = true;
			// Whole-value test for kMiscProjection; the ortho and perspective boxes use the
			// any-bit test.
			if ((gmat.MiscFlags & Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatMiscFlags.kMiscProjection) == Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatMiscFlags.kMiscProjection) MiscProjection.Checked = true;
			if ((gmat.MiscFlags & Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatMiscFlags.kMiscRestartPassHere) != 0) MiscRestartPassHere.Checked = true;
			if ((gmat.MiscFlags & Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatMiscFlags.kMiscTroubledLoner) != 0) MiscTroubledLoner.Checked = true;
			if ((gmat.MiscFlags & Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatMiscFlags.kMiscTwoSided) != 0) MiscTwoSided.Checked = true;
			if ((gmat.MiscFlags & Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatMiscFlags.kMiscUseReflectionXform) != 0) MiscUseReflectionXform.Checked = true;
			if ((gmat.MiscFlags & Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatMiscFlags.kMiscUseRefractionXform) != 0) MiscUseRefractionXform.Checked = true;
			if ((gmat.MiscFlags & Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatMiscFlags.kMiscWireFrame) != 0) MiscWireFrame.Checked = true;

			#endregion

			#region Shade Flags

			if ((gmat.ShadeFlags & Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatShadeFlags.kShadeNoShade) != 0) ShadeBlack.Checked = true;
			// From here to the end of the shade group, every test uses != 0, so a flag value with
			// several bits ticks its box when any one of them is set.
			if ((gmat.ShadeFlags & Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatShadeFlags.kShadeEmissive) != 0) ShadeEmissive.Checked = true;
			if ((gmat.ShadeFlags & Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatShadeFlags.kShadeEnvironMap) != 0) ShadeEnvironMap.Checked = true;
			if ((gmat.ShadeFlags & Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatShadeFlags.kShadeIgnoreVtxIllum) != 0) ShadeIgnoreVtxIllum.Checked = true;
			if ((gmat.ShadeFlags & Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatShadeFlags.kShadeInherit) != 0) ShadeInherit.Checked = true;
			if ((gmat.ShadeFlags & Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatShadeFlags.kShadeNoFog) != 0) ShadeNoFog.Checked = true;
			if ((gmat.ShadeFlags & Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatShadeFlags.kShadeNoProjectors) != 0) ShadeNoProjectors.Checked = true;
			if ((gmat.ShadeFlags & Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatShadeFlags.kShadeNoShade) != 0) ShadeNoShade.Checked = true;
			if ((gmat.ShadeFlags & Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatShadeFlags.kShadeReallyNoFog) != 0) ShadeReallyNoFog.Checked = true;
			if ((gmat.ShadeFlags & Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatShadeFlags.kShadeSoftShadow) != 0) ShadeSoftShadow.Checked = true;
			if ((gmat.ShadeFlags & Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatShadeFlags.kShadeSpecular) != 0) ShadeSpecular.Checked = true;
			if ((gmat.ShadeFlags & Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatShadeFlags.kShadeSpecularAlpha) != 0) ShadeSpecularAlpha.Checked = true;
			if ((gmat.ShadeFlags & Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatShadeFlags.kShadeSpecularColor) != 0) ShadeSpecularColor.Checked = true;
			if ((gmat.ShadeFlags & Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatShadeFlags.kShadeSpecularHighlight) != 0) ShadeSpecularHighlight.Checked = true;
			if ((gmat.ShadeFlags & Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatShadeFlags.kShadeVertColShade) != 0) ShadeVertColShade.Checked = true;
			if ((gmat.ShadeFlags & Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatShadeFlags.kShadeVertexShade) != 0) ShadeVertexShade.Checked = true;
			if ((gmat.ShadeFlags & Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatShadeFlags.kShadeWhite) != 0) ShadeWhite.Checked = true;

			#endregion

			#region Z Flags

			// Z flags follow the same pattern: any-bit tests except ZMask.
			if ((gmat.ZFlags & Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatZFlags.kZClearZ) != 0) ZClearZ.Checked = true;
			if ((gmat.ZFlags & Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatZFlags.kZIncLayer) != 0) ZIncLayer.Checked = true;
			if ((gmat.ZFlags & Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatZFlags.kZLODBias) != 0) ZLODBias.Checked = true;
			// ZMask is ticked only when every bit of kZMask is present in ZFlags.
			if ((gmat.ZFlags & Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatZFlags.kZMask) == Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatZFlags.kZMask) ZMask.Checked = true;
			if ((gmat.ZFlags & Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatZFlags.kZNoZRead) != 0) ZNoZRead.Checked = true;
			if ((gmat.ZFlags & Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatZFlags.kZNoZWrite) != 0) ZNoZWrite.Checked = true;

			#endregion
		}

		/// <summary>
		/// Builds a new hsGMatState from the current ticks. Bits that no box maps to are not
		/// carried over from the state last loaded, so a set followed by a get drops them.
		/// </summary>
		private Solririo.PRPExplorer.PRPClasses.hsGMatState FigureGMatState()
		{
			// The flags are built up with |= on top of the values a new hsGMatState starts with;
			// no flag field is assigned outright.
			Solririo.PRPExplorer.PRPClasses.hsGMatState ret = new Solririo.PRPExplorer.PRPClasses.hsGMatState();

			#region Blend Flags

			// Each ticked box ORs in its flag value; unticked boxes contribute nothing, and the
			// order of these lines has no effect on the result.
			if (BlendAdd.Checked) ret.BlendFlags |= Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatBlendFlags.kBlendAdd;
			if (BlendAddColorTimesAlpha.Checked) ret.BlendFlags |= Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatBlendFlags.kBlendAddColorTimesAlpha;
			if (BlendAddSigned.Checked) ret.BlendFlags |= Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatBlendFlags.kBlendAddSigned;
			if (BlendAddSigned2X.Checked) ret.BlendFlags |= Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatBlendFlags.kBlendAddSigned2X;
			if (BlendAlpha.Checked) ret.BlendFlags |= Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatBlendFlags.kBlendAlpha;
			if (BlendAlphaAdd.Checked) ret.BlendFlags |= Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatBlendFlags.kBlendAlphaAdd;
			if (BlendAlphaAlways.Checked) ret.BlendFlags |= Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatBlendFlags.kBlendAlphaAlways;
			if (BlendAlphaMult.Checked) ret.BlendFlags |= Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatBlendFlags.kBlendAlphaMult;
			if (BlendAlphaTestHigh.Checked) ret.BlendFlags |= Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatBlendFlags.kBlendAlphaTestHigh;
			if (BlendAntiAlias.Checked) ret.BlendFlags |= Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatBlendFlags.kBlendAntiAlias;
			if (BlendDetail.Checked) ret.BlendFlags |= Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatBlendFlags.kBlendDetail;
			if (BlendDot3.Checked) ret.BlendFlags |= Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatBlendFlags.kBlendDot3;
			if (BlendEnvBumpNext.Checked) ret.BlendFlags |= Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatBlendFlags.kBlendEnvBumpNext;
			if (BlendInvertAlpha.Checked) ret.BlendFlags |= Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatBlendFlags.kBlendInvertAlpha;
			if (BlendInvertColor.Checked) ret.BlendFlags |= Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatBlendFlags.kBlendInvertColor;
			if (BlendInvertFinalAlpha.Checked) ret.BlendFlags |= Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatBlendFlags.kBlendInvertFinalAlpha;
			if (BlendInvertFinalColor.Checked) ret.BlendFlags |= Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatBlendFlags.kBlendInvertFinalColor;
			if (BlendInvertVtxAlpha.Checked) ret.BlendFlags |= Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatBlendFlags.kBlendInvertVtxAlpha;
			if (BlendMADD.Checked) ret.BlendFlags |= Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatBlendFlags.kBlendMADD;
			// Ticking BlendMask ORs in every bit of kBlendMask. This matches the all-bits test in
			// SetGMatState, so that box stays ticked after a round trip.
			if (BlendMask.Checked) ret.BlendFlags |= Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatBlendFlags.kBlendMask;
			if (BlendMult.Checked) ret.BlendFlags |= Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatBlendFlags.kBlendMult;
			if (BlendNoColor.Checked) ret.BlendFlags |= Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatBlendFlags.kBlendNoColor;
			if (BlendNoTexAlpha.Checked) ret.BlendFlags |= Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatBlendFlags.kBlendNoTexAlpha;
			if (BlendNoTexColor.Checked) ret.BlendFlags |= Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatBlendFlags.kBlendNoTexColor;
			if (BlendNoVtxAlpha.Checked) ret.BlendFlags |= Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatBlendFlags.kBlendNoVtxAlpha;
			if (BlendRevSubtract.Checked) ret.BlendFlags |= Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatBlendFlags.kBlendRevSubtract;
			if (BlendSubtract.Checked) ret.BlendFlags |= Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatBlendFlags.kBlendSubtract;
			if (BlendTest.Checked) ret.BlendFlags |= Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatBlendFlags.kBlendTest;

			#endregion

			#region Clamp Flags

			// ClampTexture adds all bits of its value at once; if U or V share bits with it, those
			// bits end up set even when the U or V box is unticked.
			if (ClampTexture.Checked) ret.ClampFlags |= Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatClampFlags.kClampTexture;
			if (ClampTextureU.Checked) ret.ClampFlags |= Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatClampFlags.kClampTextureU;
			if (ClampTextureV.Checked) ret.ClampFlags |= Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatClampFlags.kClampTextureV;

			#endregion

			#region Misc Flags

			// Adds every bit of kAllMiscFlags. Any other misc box whose flag shares bits with it
			// will read as ticked the next time this state is loaded into the control.
			if (MiscAllMiscFlags.Checked) ret.MiscFlags |= Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatMiscFlags.kAllMiscFlags;
			// kMiscAdjust is ORed as a whole, so all of its bits are set together.
			if (MiscAdjust.Checked) ret.MiscFlags |= Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatMiscFlags.kMiscAdjust;
			if (MiscAdjustCylinder.Checked) ret.MiscFlags |= Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatMiscFlags.kMiscAdjustCylinder;
			if (MiscAdjustPlane.Checked) ret.MiscFlags |= Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatMiscFlags.kMiscAdjustPlane;
			if (MiscAdjustSphere.Checked) ret.MiscFlags |= Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatMiscFlags.kMiscAdjustSphere;
			if (MiscBindMask.Checked) ret.MiscFlags |= Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatMiscFlags.kMiscBindMask;
			if (MiscBindNext.Checked) ret.MiscFlags |= Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatMiscFlags.kMiscBindNext;
			if (MiscBindSkip.Checked) ret.MiscFlags |= Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatMiscFlags.kMiscBindSkip;
			// As with the other whole-value boxes, ticking this one sets all bits of
			// kMiscBumpChans, which the loader then needs in full to tick it again.
			if (MiscBumpChans.Checked) ret.MiscFlags |= Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatMiscFlags.kMiscBumpChans;
			if (MiscBumpDu.Checked) ret.MiscFlags |= Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatMiscFlags.kMiscBumpDu;
			if (MiscBumpDv.Checked) ret.MiscFlags |= Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatMiscFlags.kMiscBumpDv;
			if (MiscBumpDw.Checked) ret.MiscFlags |= Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatMiscFlags.kMiscBumpDw;
			if (MiscBumpLayer.Checked) ret.MiscFlags |= Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatMiscFlags.kMiscBumpLayer;
			if (MiscCam2Screen.Checked) ret.MiscFlags |= Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatMiscFlags.kMiscCam2Screen;
			if (MiscDrawAsSplats.Checked) ret.MiscFlags |= Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatMiscFlags.kMiscDrawAsSplats;
			if (MiscDrawMeshOutlines.Checked) ret.MiscFlags |= Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatMiscFlags.kMiscDrawMeshOutlines;
			if (MiscLightMap.Checked) ret.MiscFlags |= Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatMiscFlags.kMiscLightMap;
			if (MiscNoShadowAlpha.Checked) ret.MiscFlags |= Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatMiscFlags.kMiscNoShadowAlpha;
			if (MiscOrthoProjection.Checked) ret.MiscFlags |= Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatMiscFlags.kMiscOrthoProjection;
			if (MiscPerspProjection.Checked) ret.MiscFlags |= Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatMiscFlags.kMiscPerspProjection;
			// Ticking Projection sets all bits of kMiscProjection, which may overlap the ortho and
			// perspective values.
			if (MiscProjection.Checked) ret.MiscFlags |= Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatMiscFlags.kMiscProjection;
			if (MiscRestartPassHere.Checked) ret.MiscFlags |= Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatMiscFlags.kMiscRestartPassHere;
			if (MiscTroubledLoner.Checked) ret.MiscFlags |= Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatMiscFlags.kMiscTroubledLoner;
			if (MiscTwoSided.Checked) ret.MiscFlags |= Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatMiscFlags.kMiscTwoSided;
			if (MiscUseReflectionXform.Checked) ret.MiscFlags |= Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatMiscFlags.kMiscUseReflectionXform;
			if (MiscUseRefractionXform.Checked) ret.MiscFlags |= Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatMiscFlags.kMiscUseRefractionXform;
			if (MiscWireFrame.Checked) ret.MiscFlags |= Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatMiscFlags.kMiscWireFrame;

			#endregion

			#region Shade Flags

			if (ShadeBlack.Checked) ret.ShadeFlags |= Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatShadeFlags.kShadeBlack;
			if (ShadeEmissive.Checked) ret.ShadeFlags |= Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatShadeFlags.kShadeEmissive;
			if (ShadeEnvironMap.Checked) ret.ShadeFlags |= Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatShadeFlags.kShadeEnvironMap;
			if (ShadeIgnoreVtxIllum.Checked) ret.ShadeFlags |= Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatShadeFlags.kShadeIgnoreVtxIllum;
			if (ShadeInherit.Checked) ret.ShadeFlags |= Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatShadeFlags.kShadeInherit;
			if (ShadeNoFog.Checked) ret.ShadeFlags |= Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatShadeFlags.kShadeNoFog;
			if (ShadeNoProjectors.Checked) ret.ShadeFlags |= Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatShadeFlags.kShadeNoProjectors;
			// NoShade and Black are mapped to separate values here; the loader's tests for the two
			// boxes are the ones to check when changing either mapping.
			if (ShadeNoShade.Checked) ret.ShadeFlags |= Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatShadeFlags.kShadeNoShade;
			if (ShadeReallyNoFog.Checked) ret.ShadeFlags |= Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatShadeFlags.kShadeReallyNoFog;
			if (ShadeSoftShadow.Checked) ret.ShadeFlags |= Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatShadeFlags.kShadeSoftShadow;
			if (ShadeSpecular.Checked) ret.ShadeFlags |= Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatShadeFlags.kShadeSpecular;
			if (ShadeSpecularAlpha.Checked) ret.ShadeFlags |= Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatShadeFlags.kShadeSpecularAlpha;
			if (ShadeSpecularColor.Checked) ret.ShadeFlags |= Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatShadeFlags.kShadeSpecularColor;
			if (ShadeSpecularHighlight.Checked) ret.ShadeFlags |= Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatShadeFlags.kShadeSpecularHighlight;
			if (ShadeVertColShade.Checked) ret.ShadeFlags |= Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatShadeFlags.kShadeVertColShade;
			if (ShadeVertexShade.Checked) ret.ShadeFlags |= Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatShadeFlags.kShadeVertexShade;
			if (ShadeWhite.Checked) ret.ShadeFlags |= Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatShadeFlags.kShadeWhite;

			#endregion

			#region Z Flags

			// Z flags are ORed in the same way; ZMask adds its whole value.
			if (ZClearZ.Checked) ret.ZFlags |= Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatZFlags.kZClearZ;
			if (ZIncLayer.Checked) ret.ZFlags |= Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatZFlags.kZIncLayer;
			if (ZLODBias.Checked) ret.ZFlags |= Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatZFlags.kZLODBias;
			// Sets every bit of kZMask, matching the all-bits test used when loading.
			if (ZMask.Checked) ret.ZFlags |= Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatZFlags.kZMask;
			if (ZNoZRead.Checked) ret.ZFlags |= Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatZFlags.kZNoZRead;
			if (ZNoZWrite.Checked) ret.ZFlags |= Solririo.PRPExplorer.PRPClasses.hsGMatState.hsGMatZFlags.kZNoZWrite;

			#endregion

			// The caller owns the returned instance; this control keeps no reference to it.
			return ret;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// disposing is true only on an explicit Dispose call; managed components are released
			// only in that case.
			if( disposing )
			{
				// components can stay null when the designer adds nothing that needs a container.
				if (components != null) 
				{
					// Disposes every component registered with the designer container.
					components.Dispose();
				}
			}
			// Always runs, on both paths, so the base UserControl can release its own window
			// resources.
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.GMatTabs = new System.Windows.Forms.TabControl();
			this.BlendTabPage = new System.Windows.Forms.TabPage();
			this.BlendAlphaTestHigh = new System.Windows.Forms.CheckBox();
			this.BlendRevSubtract = new System.Windows.Forms.CheckBox();
			this.BlendSubtract = new System.Windows.Forms.CheckBox();
			this.BlendEnvBumpNext = new System.Windows.Forms.CheckBox();
			this.BlendInvertFinalAlpha = new System.Windows.Forms.CheckBox();
			this.BlendInvertFinalColor = new System.Windows.Forms.CheckBox();
			this.BlendAlphaAlways = new System.Windows.Forms.CheckBox();
			this.BlendInvertVtxAlpha = new System.Windows.Forms.CheckBox();
			this.BlendNoTexAlpha = new System.Windows.Forms.CheckBox();
			this.BlendNoTexColor = new System.Windows.Forms.CheckBox();
			this.BlendNoVtxAlpha = new System.Windows.Forms.CheckBox();
			this.BlendAlphaAdd = new System.Windows.Forms.CheckBox();
			this.BlendAlphaMult = new System.Windows.Forms.CheckBox();
			this.BlendInvertColor = new System.Windows.Forms.CheckBox();
			this.BlendInvertAlpha = new System.Windows.Forms.CheckBox();
			this.BlendMask = new System.Windows.Forms.CheckBox();
			this.BlendAddSigned2X = new System.Windows.Forms.CheckBox();
			this.BlendAddSigned = new System.Windows.Forms.CheckBox();
			this.BlendDot3 = new System.Windows.Forms.CheckBox();
			this.BlendMADD = new System.Windows.Forms.CheckBox();
			this.BlendNoColor = new System.Windows.Forms.CheckBox();
			this.BlendDetail = new System.Windows.Forms.CheckBox();
			this.BlendAntiAlias = new System.Windows.Forms.CheckBox();
			this.BlendAddColorTimesAlpha = new System.Windows.Forms.CheckBox();
			this.BlendAdd = new System.Windows.Forms.CheckBox();
			this.BlendMult = new System.Windows.Forms.CheckBox();
			this.BlendAlpha = new System.Windows.Forms.CheckBox();
			this.BlendTest = new System.Windows.Forms.CheckBox();
			this.ClampTabPage = new System.Windows.Forms.TabPage();
			this.ClampTexture = new System.Windows.Forms.CheckBox();
			this.ClampTextureV = new System.Windows.Forms.CheckBox();
			this.ClampTextureU = new System.Windows.Forms.CheckBox();
			this.MiscTabPage = new System.Windows.Forms.TabPage();
			this.ShadeTabPage = new System.Windows.Forms.TabPage();
			this.ShadeReallyNoFog = new System.Windows.Forms.CheckBox();
			this.ShadeEmissive = new System.Windows.Forms.CheckBox();
			this.ShadeIgnoreVtxIllum = new System.Windows.Forms.CheckBox();
			this.ShadeInherit = new System.Windows.Forms.CheckBox();
			this.ShadeVertColShade = new System.Windows.Forms.CheckBox();
			this.ShadeSpecularHighlight = new System.Windows.Forms.CheckBox();
			this.ShadeSpecularColor = new System.Windows.Forms.CheckBox();
			this.ShadeSpecularAlpha = new System.Windows.Forms.CheckBox();
			this.ShadeWhite = new System.Windows.Forms.CheckBox();
			this.ShadeNoFog = new System.Windows.Forms.CheckBox();
			this.ShadeSpecular = new System.Windows.Forms.CheckBox();
			this.ShadeBlack = new System.Windows.Forms.CheckBox();
			this.ShadeNoShade = new System.Windows.Forms.CheckBox();
			this.ShadeVertexShade = new System.Windows.Forms.CheckBox();
			this.ShadeEnvironMap = new System.Windows.Forms.CheckBox();
			this.ShadeNoProjectors = new System.Windows.Forms.CheckBox();
			this.ShadeSoftShadow = new System.Windows.Forms.CheckBox();
			this.ZTabPage = new System.Windows.Forms.TabPage();
			this.ZLODBias = new System.Windows.Forms.CheckBox();
			this.ZMask = new System.Windows.Forms.CheckBox();
			this.ZNoZWrite = new System.Windows.Forms.CheckBox();
			this.ZNoZRead = new System.Windows.Forms.CheckBox();
			this.ZClearZ = new System.Windows.Forms.CheckBox();
			this.ZIncLayer = new System.Windows.Forms.CheckBox();
			this.MiscWireFrame = new System.Windows.Forms.CheckBox();
			this.MiscDrawMeshOutlines = new System.Windows.Forms.CheckBox();
			this.MiscTwoSided = new System.Windows.Forms.CheckBox();
			this.MiscDrawAsSplats = new System.Windows.Forms.CheckBox();
			this.MiscAdjustPlane = new System.Windows.Forms.CheckBox();
			this.MiscAdjustSphere = new System.Windows.Forms.CheckBox();
			this.MiscAdjustCylinder = new System.Windows.Forms.CheckBox();
			this.MiscUseReflectionXform = new System.Windows.Forms.CheckBox();
			this.MiscLightMap = new System.Windows.Forms.CheckBox();
			this.MiscBindNext = new System.Windows.Forms.CheckBox();
			this.MiscBindMask = new System.Windows.Forms.CheckBox();
			this.MiscBindSkip = new System.Windows.Forms.CheckBox();
			this.MiscTroubledLoner = new System.Windows.Forms.CheckBox();
			this.MiscAdjust = new System.Windows.Forms.CheckBox();
			this.MiscBumpDv = new System.Windows.Forms.CheckBox();
			this.MiscBumpDu = new System.Windows.Forms.CheckBox();
			this.MiscBumpLayer = new System.Windows.Forms.CheckBox();
			this.MiscRestartPassHere = new System.Windows.Forms.CheckBox();
			this.MiscProjection = new System.Windows.Forms.CheckBox();
			this.MiscOrthoProjection = new System.Windows.Forms.CheckBox();
			this.MiscPerspProjection = new System.Windows.Forms.CheckBox();
			this.MiscAllMiscFlags = new System.Windows.Forms.CheckBox();
			this.MiscCam2Screen = new System.Windows.Forms.CheckBox();
			this.MiscUseRefractionXform = new System.Windows.Forms.CheckBox();
			this.MiscNoShadowAlpha = new System.Windows.Forms.CheckBox();
			this.MiscBumpChans = new System.Windows.Forms.CheckBox();
			this.MiscBumpDw = new System.Windows.Forms.CheckBox();
			this.GMatTabs.SuspendLayout();
			this.BlendTabPage.SuspendLayout();
			this.ClampTabPage.SuspendLayout();
			this.MiscTabPage.SuspendLayout();
			this.ShadeTabPage.SuspendLayout();
			this.ZTabPage.SuspendLayout();
			this.SuspendLayout();
			// 
			// GMatTabs
			// 
			this.GMatTabs.Controls.Add(this.BlendTabPage);
			this.GMatTabs.Controls.Add(this.ClampTabPage);
			this.GMatTabs.Controls.Add(this.MiscTabPage);
			this.GMatTabs.Controls.Add(this.ShadeTabPage);
			this.GMatTabs.Controls.Add(this.ZTabPage);
			this.GMatTabs.Location = new System.Drawing.Point(0, 3);
			this.GMatTabs.Name = "GMatTabs";
			this.GMatTabs.SelectedIndex = 0;
			this.GMatTabs.Size = new System.Drawing.Size(546, 200);
			this.GMatTabs.TabIndex = 1;
			// 
			// BlendTabPage
			// 
			this.BlendTabPage.Controls.Add(this.BlendAlphaTestHigh);
			this.BlendTabPage.Controls.Add(this.BlendRevSubtract);
			this.BlendTabPage.Controls.Add(this.BlendSubtract);
			this.BlendTabPage.Controls.Add(this.BlendEnvBumpNext);
			this.BlendTabPage.Controls.Add(this.BlendInvertFinalAlpha);
			this.BlendTabPage.Controls.Add(this.BlendInvertFinalColor);
			this.BlendTabPage.Controls.Add(this.BlendAlphaAlways);
			this.BlendTabPage.Controls.Add(this.BlendInvertVtxAlpha);
			this.BlendTabPage.Controls.Add(this.BlendNoTexAlpha);
			this.BlendTabPage.Controls.Add(this.BlendNoTexColor);
			this.BlendTabPage.Controls.Add(this.BlendNoVtxAlpha);
			this.BlendTabPage.Controls.Add(this.BlendAlphaAdd);
			this.BlendTabPage.Controls.Add(this.BlendAlphaMult);
			this.BlendTabPage.Controls.Add(this.BlendInvertColor);
			this.BlendTabPage.Controls.Add(this.BlendInvertAlpha);
			this.BlendTabPage.Controls.Add(this.BlendMask);
			this.BlendTabPage.Controls.Add(this.BlendAddSigned2X);
			this.BlendTabPage.Controls.Add(this.BlendAddSigned);
			this.BlendTabPage.Controls.Add(this.BlendDot3);
			this.BlendTabPage.Controls.Add(this.BlendMADD);
			this.BlendTabPage.Controls.Add(this.BlendNoColor);
			this.BlendTabPage.Controls.Add(this.BlendDetail);
			this.BlendTabPage.Controls.Add(this.BlendAntiAlias);
			this.BlendTabPage.Controls.Add(this.BlendAddColorTimesAlpha);
			this.BlendTabPage.Controls.Add(this.BlendAdd);
			this.BlendTabPage.Controls.Add(this.BlendMult);
			this.BlendTabPage.Controls.Add(this.BlendAlpha);
			this.BlendTabPage.Controls.Add(this.BlendTest);
			this.BlendTabPage.Location = new System.Drawing.Point(4, 22);
			this.BlendTabPage.Name = "BlendTabPage";
			this.BlendTabPage.Padding = new System.Windows.Forms.Padding(3);
			this.BlendTabPage.Size = new System.Drawing.Size(538, 174);
			this.BlendTabPage.TabIndex = 0;
			this.BlendTabPage.Text = "Blend Flags";
			this.BlendTabPage.UseVisualStyleBackColor = true;
			// 
			// BlendAlphaTestHigh
			// 
			this.BlendAlphaTestHigh.AutoSize = true;
			this.BlendAlphaTestHigh.Location = new System.Drawing.Point(384, 147);
			this.BlendAlphaTestHigh.Name = "BlendAlphaTestHigh";
			this.BlendAlphaTestHigh.Size = new System.Drawing.Size(132, 17);
			this.BlendAlphaTestHigh.TabIndex = 55;
			this.BlendAlphaTestHigh.Text = "Blend Alpha Test High";
			this.BlendAlphaTestHigh.UseVisualStyleBackColor = true;
			// 
			// BlendRevSubtract
			// 
			this.BlendRevSubtract.AutoSize = true;
			this.BlendRevSubtract.Location = new System.Drawing.Point(384, 124);
			this.BlendRevSubtract.Name = "BlendRevSubtract";
			this.BlendRevSubtract.Size = new System.Drawing.Size(119, 17);
			this.BlendRevSubtract.TabIndex = 54;
			this.BlendRevSubtract.Text = "Blend Rev Subtract";
			this.BlendRevSubtract.UseVisualStyleBackColor = true;
			// 
			// BlendSubtract
			// 
			this.BlendSubtract.AutoSize = true;
			this.BlendSubtract.Location = new System.Drawing.Point(384, 101);
			this.BlendSubtract.Name = "BlendSubtract";
			this.BlendSubtract.Size = new System.Drawing.Size(96, 17);
			this.BlendSubtract.TabIndex = 53;
			this.BlendSubtract.Text = "Blend Subtract";
			this.BlendSubtract.UseVisualStyleBackColor = true;
			// 
			// BlendEnvBumpNext
			// 
			this.BlendEnvBumpNext.AutoSize = true;
			this.BlendEnvBumpNext.Location = new System.Drawing.Point(384, 78);
			this.BlendEnvBumpNext.Name = "BlendEnvBumpNext";
			this.BlendEnvBumpNext.Size = new System.Drawing.Size(130, 17);
			this.BlendEnvBumpNext.TabIndex = 52;
			this.BlendEnvBumpNext.Text = "Blend Env Bump Next";
			this.BlendEnvBumpNext.UseVisualStyleBackColor = true;
			// 
			// BlendInvertFinalAlpha
			// 
			this.BlendInvertFinalAlpha.AutoSize = true;
			this.BlendInvertFinalAlpha.Location = new System.Drawing.Point(384, 54);
			this.BlendInvertFinalAlpha.Name = "BlendInvertFinalAlpha";
			this.BlendInvertFinalAlpha.Size = new System.Drawing.Size(138, 17);
			this.BlendInvertFinalAlpha.TabIndex = 51;
			this.BlendInvertFinalAlpha.Text = "Blend Invert Final Alpha";
			this.BlendInvertFinalAlpha.UseVisualStyleBackColor = true;
			// 
			// BlendInvertFinalColor
			// 
			this.BlendInvertFinalColor.AutoSize = true;
			this.BlendInvertFinalColor.Location = new System.Drawing.Point(384, 30);
			this.BlendInvertFinalColor.Name = "BlendInvertFinalColor";
			this.BlendInvertFinalColor.Size = new System.Drawing.Size(135, 17);
			this.BlendInvertFinalColor.TabIndex = 50;
			this.BlendInvertFinalColor.Text = "Blend Invert Final Color";
			this.BlendInvertFinalColor.UseVisualStyleBackColor = true;
			// 
			// BlendAlphaAlways
			// 
			this.BlendAlphaAlways.AutoSize = true;
			this.BlendAlphaAlways.Location = new System.Drawing.Point(384, 6);
			this.BlendAlphaAlways.Name = "BlendAlphaAlways";
			this.BlendAlphaAlways.Size = new System.Drawing.Size(119, 17);
			this.BlendAlphaAlways.TabIndex = 49;
			this.BlendAlphaAlways.Text = "Blend Alpha Always";
			this.BlendAlphaAlways.UseVisualStyleBackColor = true;
			// 
			// BlendInvertVtxAlpha
			// 
			this.BlendInvertVtxAlpha.AutoSize = true;
			this.BlendInvertVtxAlpha.Location = new System.Drawing.Point(241, 147);
			this.BlendInvertVtxAlpha.Name = "BlendInvertVtxAlpha";
			this.BlendInvertVtxAlpha.Size = new System.Drawing.Size(146, 17);
			this.BlendInvertVtxAlpha.TabIndex = 48;
			this.BlendInvertVtxAlpha.Text = "Blend Invert Vertex Alpha";
			this.BlendInvertVtxAlpha.UseVisualStyleBackColor = true;
			// 
			// BlendNoTexAlpha
			// 
			this.BlendNoTexAlpha.AutoSize = true;
			this.BlendNoTexAlpha.Location = new System.Drawing.Point(241, 124);
			this.BlendNoTexAlpha.Name = "BlendNoTexAlpha";
			this.BlendNoTexAlpha.Size = new System.Drawing.Size(139, 17);
			this.BlendNoTexAlpha.TabIndex = 47;
			this.BlendNoTexAlpha.Text = "Blend No Texture Alpha";
			this.BlendNoTexAlpha.UseVisualStyleBackColor = true;
			// 
			// BlendNoTexColor
			// 
			this.BlendNoTexColor.AutoSize = true;
			this.BlendNoTexColor.Location = new System.Drawing.Point(241, 101);
			this.BlendNoTexColor.Name = "BlendNoTexColor";
			this.BlendNoTexColor.Size = new System.Drawing.Size(136, 17);
			this.BlendNoTexColor.TabIndex = 46;
			this.BlendNoTexColor.Text = "Blend No Texture Color";
			this.BlendNoTexColor.UseVisualStyleBackColor = true;
			// 
			// BlendNoVtxAlpha
			// 
			this.BlendNoVtxAlpha.AutoSize = true;
			this.BlendNoVtxAlpha.Location = new System.Drawing.Point(241, 78);
			this.BlendNoVtxAlpha.Name = "BlendNoVtxAlpha";
			this.BlendNoVtxAlpha.Size = new System.Drawing.Size(133, 17);
			this.BlendNoVtxAlpha.TabIndex = 45;
			this.BlendNoVtxAlpha.Text = "Blend No Vertex Alpha";
			this.BlendNoVtxAlpha.UseVisualStyleBackColor = true;
			// 
			// BlendAlphaAdd
			// 
			this.BlendAlphaAdd.AutoSize = true;
			this.BlendAlphaAdd.Location = new System.Drawing.Point(241, 54);
			this.BlendAlphaAdd.Name = "BlendAlphaAdd";
			this.BlendAlphaAdd.Size = new System.Drawing.Size(105, 17);
			this.BlendAlphaAdd.TabIndex = 44;
			this.BlendAlphaAdd.Text = "Blend Alpha Add";
			this.BlendAlphaAdd.UseVisualStyleBackColor = true;
			// 
			// BlendAlphaMult
			// 
			this.BlendAlphaMult.AutoSize = true;
			this.BlendAlphaMult.Location = new System.Drawing.Point(241, 30);
			this.BlendAlphaMult.Name = "BlendAlphaMult";
			this.BlendAlphaMult.Size = new System.Drawing.Size(106, 17);
			this.BlendAlphaMult.TabIndex = 43;
			this.BlendAlphaMult.Text = "Blend Alpha Mult";
			this.BlendAlphaMult.UseVisualStyleBackColor = true;
			// 
			// BlendInvertColor
			// 
			this.BlendInvertColor.AutoSize = true;
			this.BlendInvertColor.Location = new System.Drawing.Point(241, 6);
			this.BlendInvertColor.Name = "BlendInvertColor";
			this.BlendInvertColor.Size = new System.Drawing.Size(110, 17);
			this.BlendInvertColor.TabIndex = 42;
			this.BlendInvertColor.Text = "Blend Invert Color";
			this.BlendInvertColor.UseVisualStyleBackColor = true;
			// 
			// BlendInvertAlpha
			// 
			this.BlendInvertAlpha.AutoSize = true;
			this.BlendInvertAlpha.Location = new System.Drawing.Point(124, 147);
			this.BlendInvertAlpha.Name = "BlendInvertAlpha";
			this.BlendInvertAlpha.Size = new System.Drawing.Size(113, 17);
			this.BlendInvertAlpha.TabIndex = 41;
			this.BlendInvertAlpha.Text = "Blend Invert Alpha";
			this.BlendInvertAlpha.UseVisualStyleBackColor = true;
			// 
			// BlendMask
			// 
			this.BlendMask.AutoSize = true;
			this.BlendMask.Location = new System.Drawing.Point(124, 124);
			this.BlendMask.Name = "BlendMask";
			this.BlendMask.Size = new System.Drawing.Size(82, 17);
			this.BlendMask.TabIndex = 40;
			this.BlendMask.Text = "Blend Mask";
			this.BlendMask.UseVisualStyleBackColor = true;
			// 
			// BlendAddSigned2X
			// 
			this.BlendAddSigned2X.AutoSize = true;
			this.BlendAddSigned2X.Location = new System.Drawing.Point(124, 101);
			this.BlendAddSigned2X.Name = "BlendAddSigned2X";
			this.BlendAddSigned2X.Size = new System.Drawing.Size(105, 17);
			this.BlendAddSigned2X.TabIndex = 39;
			this.BlendAddSigned2X.Text = "Blend Signed 2X";
			this.BlendAddSigned2X.UseVisualStyleBackColor = true;
			// 
			// BlendAddSigned
			// 
			this.BlendAddSigned.AutoSize = true;
			this.BlendAddSigned.Location = new System.Drawing.Point(124, 78);
			this.BlendAddSigned.Name = "BlendAddSigned";
			this.BlendAddSigned.Size = new System.Drawing.Size(111, 17);
			this.BlendAddSigned.TabIndex = 38;
			this.BlendAddSigned.Text = "Blend Add Signed";
			this.BlendAddSigned.UseVisualStyleBackColor = true;
			// 
			// BlendDot3
			// 
			this.BlendDot3.AutoSize = true;
			this.BlendDot3.Location = new System.Drawing.Point(124, 54);
			this.BlendDot3.Name = "BlendDot3";
			this.BlendDot3.Size = new System.Drawing.Size(82, 17);
			this.BlendDot3.TabIndex = 37;
			this.BlendDot3.Text = "Blend Dot 3";
			this.BlendDot3.UseVisualStyleBackColor = true;
			// 
			// BlendMADD
			// 
			this.BlendMADD.AutoSize = true;
			this.BlendMADD.Location = new System.Drawing.Point(124, 30);
			this.BlendMADD.Name = "BlendMADD";
			this.BlendMADD.Size = new System.Drawing.Size(88, 17);
			this.BlendMADD.TabIndex = 36;
			this.BlendMADD.Text = "Blend MADD";
			this.BlendMADD.UseVisualStyleBackColor = true;
			// 
			// BlendNoColor
			// 
			this.BlendNoColor.AutoSize = true;
			this.BlendNoColor.Location = new System.Drawing.Point(124, 6);
			this.BlendNoColor.Name = "BlendNoColor";
			this.BlendNoColor.Size = new System.Drawing.Size(97, 17);
			this.BlendNoColor.TabIndex = 35;
			this.BlendNoColor.Text = "Blend No Color";
			this.BlendNoColor.UseVisualStyleBackColor = true;
			// 
			// BlendDetail
			// 
			this.BlendDetail.AutoSize = true;
			this.BlendDetail.Location = new System.Drawing.Point(4, 147);
			this.BlendDetail.Name = "BlendDetail";
			this.BlendDetail.Size = new System.Drawing.Size(83, 17);
			this.BlendDetail.TabIndex = 34;
			this.BlendDetail.Text = "Blend Detail";
			this.BlendDetail.UseVisualStyleBackColor = true;
			// 
			// BlendAntiAlias
			// 
			this.BlendAntiAlias.AutoSize = true;
			this.BlendAntiAlias.Location = new System.Drawing.Point(4, 124);
			this.BlendAntiAlias.Name = "BlendAntiAlias";
			this.BlendAntiAlias.Size = new System.Drawing.Size(99, 17);
			this.BlendAntiAlias.TabIndex = 33;
			this.BlendAntiAlias.Text = "Blend Anti-Alias";
			this.BlendAntiAlias.UseVisualStyleBackColor = true;
			// 
			// BlendAddColorTimesAlpha
			// 
			this.BlendAddColorTimesAlpha.AutoSize = true;
			this.BlendAddColorTimesAlpha.Location = new System.Drawing.Point(4, 101);
			this.BlendAddColorTimesAlpha.Name = "BlendAddColorTimesAlpha";
			this.BlendAddColorTimesAlpha.Size = new System.Drawing.Size(114, 17);
			this.BlendAddColorTimesAlpha.TabIndex = 32;
			this.BlendAddColorTimesAlpha.Text = "Blend Times Alpha";
			this.BlendAddColorTimesAlpha.UseVisualStyleBackColor = true;
			// 
			// BlendAdd
			// 
			this.BlendAdd.AutoSize = true;
			this.BlendAdd.Location = new System.Drawing.Point(4, 78);
			this.BlendAdd.Name = "BlendAdd";
			this.BlendAdd.Size = new System.Drawing.Size(75, 17);
			this.BlendAdd.TabIndex = 31;
			this.BlendAdd.Text = "Blend Add";
			this.BlendAdd.UseVisualStyleBackColor = true;
			// 
			// BlendMult
			// 
			this.BlendMult.AutoSize = true;
			this.BlendMult.Location = new System.Drawing.Point(4, 54);
			this.BlendMult.Name = "BlendMult";
			this.BlendMult.Size = new System.Drawing.Size(92, 17);
			this.BlendMult.TabIndex = 30;
			this.BlendMult.Text = "Blend Multiple";
			this.BlendMult.UseVisualStyleBackColor = true;
			// 
			// BlendAlpha
			// 
			this.BlendAlpha.AutoSize = true;
			this.BlendAlpha.Location = new System.Drawing.Point(3, 30);
			this.BlendAlpha.Name = "BlendAlpha";
			this.BlendAlpha.Size = new System.Drawing.Size(83, 17);
			this.BlendAlpha.TabIndex = 29;
			this.BlendAlpha.Text = "Blend Alpha";
			this.BlendAlpha.UseVisualStyleBackColor = true;
			// 
			// BlendTest
			// 
			this.BlendTest.AutoSize = true;
			this.BlendTest.Location = new System.Drawing.Point(3, 6);
			this.BlendTest.Name = "BlendTest";
			this.BlendTest.Size = new System.Drawing.Size(77, 17);
			this.BlendTest.TabIndex = 28;
			this.BlendTest.Text = "Blend Test";
			this.BlendTest.UseVisualStyleBackColor = true;
			// 
			// ClampTabPage
			// 
			this.ClampTabPage.Controls.Add(this.ClampTexture);
			this.ClampTabPage.Controls.Add(this.ClampTextureV);
			this.ClampTabPage.Controls.Add(this.ClampTextureU);
			this.ClampTabPage.Location = new System.Drawing.Point(4, 22);
			this.ClampTabPage.Name = "ClampTabPage";
			this.ClampTabPage.Padding = new System.Windows.Forms.Padding(3);
			this.ClampTabPage.Size = new System.Drawing.Size(538, 174);
			this.ClampTabPage.TabIndex = 1;
			this.ClampTabPage.Text = "Clamp Flags";
			this.ClampTabPage.UseVisualStyleBackColor = true;
			// 
			// ClampTexture
			// 
			this.ClampTexture.AutoSize = true;
			this.ClampTexture.Location = new System.Drawing.Point(7, 55);
			this.ClampTexture.Name = "ClampTexture";
			this.ClampTexture.Size = new System.Drawing.Size(94, 17);
			this.ClampTexture.TabIndex = 2;
			this.ClampTexture.Text = "Clamp Texture";
			this.ClampTexture.UseVisualStyleBackColor = true;
			// 
			// ClampTextureV
			// 
			this.ClampTextureV.AutoSize = true;
			this.ClampTextureV.Location = new System.Drawing.Point(7, 31);
			this.ClampTextureV.Name = "ClampTextureV";
			this.ClampTextureV.Size = new System.Drawing.Size(104, 17);
			this.ClampTextureV.TabIndex = 1;
			this.ClampTextureV.Text = "Clamp Texture V";
			this.ClampTextureV.UseVisualStyleBackColor = true;
			// 
			// ClampTextureU
			// 
			this.ClampTextureU.AutoSize = true;
			this.ClampTextureU.Location = new System.Drawing.Point(7, 7);
			this.ClampTextureU.Name = "ClampTextureU";
			this.ClampTextureU.Size = new System.Drawing.Size(105, 17);
			this.ClampTextureU.TabIndex = 0;
			this.ClampTextureU.Text = "Clamp Texture U";
			this.ClampTextureU.UseVisualStyleBackColor = true;
			// 
			// MiscTabPage
			// 
			this.MiscTabPage.Controls.Add(this.MiscAllMiscFlags);
			this.MiscTabPage.Controls.Add(this.MiscCam2Screen);
			this.MiscTabPage.Controls.Add(this.MiscUseRefractionXform);
			this.MiscTabPage.Controls.Add(this.MiscNoShadowAlpha);
			this.MiscTabPage.Controls.Add(this.MiscBumpChans);
			this.MiscTabPage.Controls.Add(this.MiscBumpDw);
			this.MiscTabPage.Controls.Add(this.MiscBumpDv);
			this.MiscTabPage.Controls.Add(this.MiscBumpDu);
			this.MiscTabPage.Controls.Add(this.MiscBumpLayer);
			this.MiscTabPage.Controls.Add(this.MiscRestartPassHere);
			this.MiscTabPage.Controls.Add(this.MiscProjection);
			this.MiscTabPage.Controls.Add(this.MiscOrthoProjection);
			this.MiscTabPage.Controls.Add(this.MiscPerspProjection);
			this.MiscTabPage.Controls.Add(this.MiscUseReflectionXform);
			this.MiscTabPage.Controls.Add(this.MiscLightMap);
			this.MiscTabPage.Controls.Add(this.MiscBindNext);
			this.MiscTabPage.Controls.Add(this.MiscBindMask);
			this.MiscTabPage.Controls.Add(this.MiscBindSkip);
			this.MiscTabPage.Controls.Add(this.MiscTroubledLoner);
			this.MiscTabPage.Controls.Add(this.MiscAdjust);
			this.MiscTabPage.Controls.Add(this.MiscAdjustCylinder);
			this.MiscTabPage.Controls.Add(this.MiscAdjustSphere);
			this.MiscTabPage.Controls.Add(this.MiscAdjustPlane);
			this.MiscTabPage.Controls.Add(this.MiscDrawAsSplats);
			this.MiscTabPage.Controls.Add(this.MiscTwoSided);
			this.MiscTabPage.Controls.Add(this.MiscDrawMeshOutlines);
			this.MiscTabPage.Controls.Add(this.MiscWireFrame);
			this.MiscTabPage.Location = new System.Drawing.Point(4, 22);
			this.MiscTabPage.Name = "MiscTabPage";
			this.MiscTabPage.Padding = new System.Windows.Forms.Padding(3);
			this.MiscTabPage.Size = new System.Drawing.Size(538, 174);
			this.MiscTabPage.TabIndex = 4;
			this.MiscTabPage.Text = "Misc Flags";
			this.MiscTabPage.UseVisualStyleBackColor = true;
			// 
			// ShadeTabPage
			// 
			this.ShadeTabPage.Controls.Add(this.ShadeReallyNoFog);
			this.ShadeTabPage.Controls.Add(this.ShadeEmissive);
			this.ShadeTabPage.Controls.Add(this.ShadeIgnoreVtxIllum);
			this.ShadeTabPage.Controls.Add(this.ShadeInherit);
			this.ShadeTabPage.Controls.Add(this.ShadeVertColShade);
			this.ShadeTabPage.Controls.Add(this.ShadeSpecularHighlight);
			this.ShadeTabPage.Controls.Add(this.ShadeSpecularColor);
			this.ShadeTabPage.Controls.Add(this.ShadeSpecularAlpha);
			this.ShadeTabPage.Controls.Add(this.ShadeWhite);
			this.ShadeTabPage.Controls.Add(this.ShadeNoFog);
			this.ShadeTabPage.Controls.Add(this.ShadeSpecular);
			this.ShadeTabPage.Controls.Add(this.ShadeBlack);
			this.ShadeTabPage.Controls.Add(this.ShadeNoShade);
			this.ShadeTabPage.Controls.Add(this.ShadeVertexShade);
			this.ShadeTabPage.Controls.Add(this.ShadeEnvironMap);
			this.ShadeTabPage.Controls.Add(this.ShadeNoProjectors);
			this.ShadeTabPage.Controls.Add(this.ShadeSoftShadow);
			this.ShadeTabPage.Location = new System.Drawing.Point(4, 22);
			this.ShadeTabPage.Name = "ShadeTabPage";
			this.ShadeTabPage.Padding = new System.Windows.Forms.Padding(3);
			this.ShadeTabPage.Size = new System.Drawing.Size(538, 174);
			this.ShadeTabPage.TabIndex = 2;
			this.ShadeTabPage.Text = "Shade Flags";
			this.ShadeTabPage.UseVisualStyleBackColor = true;
			// 
			// ShadeReallyNoFog
			// 
			this.ShadeReallyNoFog.AutoSize = true;
			this.ShadeReallyNoFog.Location = new System.Drawing.Point(284, 55);
			this.ShadeReallyNoFog.Name = "ShadeReallyNoFog";
			this.ShadeReallyNoFog.Size = new System.Drawing.Size(127, 17);
			this.ShadeReallyNoFog.TabIndex = 16;
			this.ShadeReallyNoFog.Text = "Shade Really No Fog";
			this.ShadeReallyNoFog.UseVisualStyleBackColor = true;
			// 
			// ShadeEmissive
			// 
			this.ShadeEmissive.AutoSize = true;
			this.ShadeEmissive.Location = new System.Drawing.Point(284, 31);
			this.ShadeEmissive.Name = "ShadeEmissive";
			this.ShadeEmissive.Size = new System.Drawing.Size(101, 17);
			this.ShadeEmissive.TabIndex = 15;
			this.ShadeEmissive.Text = "Shade Emissive";
			this.ShadeEmissive.UseVisualStyleBackColor = true;
			// 
			// ShadeIgnoreVtxIllum
			// 
			this.ShadeIgnoreVtxIllum.AutoSize = true;
			this.ShadeIgnoreVtxIllum.Location = new System.Drawing.Point(284, 7);
			this.ShadeIgnoreVtxIllum.Name = "ShadeIgnoreVtxIllum";
			this.ShadeIgnoreVtxIllum.Size = new System.Drawing.Size(178, 17);
			this.ShadeIgnoreVtxIllum.TabIndex = 14;
			this.ShadeIgnoreVtxIllum.Text = "Shade Ignore Vertex Illumination";
			this.ShadeIgnoreVtxIllum.UseVisualStyleBackColor = true;
			// 
			// ShadeInherit
			// 
			this.ShadeInherit.AutoSize = true;
			this.ShadeInherit.Location = new System.Drawing.Point(137, 151);
			this.ShadeInherit.Name = "ShadeInherit";
			this.ShadeInherit.Size = new System.Drawing.Size(89, 17);
			this.ShadeInherit.TabIndex = 13;
			this.ShadeInherit.Text = "Shade Inherit";
			this.ShadeInherit.UseVisualStyleBackColor = true;
			// 
			// ShadeVertColShade
			// 
			this.ShadeVertColShade.AutoSize = true;
			this.ShadeVertColShade.Location = new System.Drawing.Point(137, 127);
			this.ShadeVertColShade.Name = "ShadeVertColShade";
			this.ShadeVertColShade.Size = new System.Drawing.Size(151, 17);
			this.ShadeVertColShade.TabIndex = 12;
			this.ShadeVertColShade.Text = "Shade Vertex Color Shade";
			this.ShadeVertColShade.UseVisualStyleBackColor = true;
			// 
			// ShadeSpecularHighlight
			// 
			this.ShadeSpecularHighlight.AutoSize = true;
			this.ShadeSpecularHighlight.Location = new System.Drawing.Point(137, 103);
			this.ShadeSpecularHighlight.Name = "ShadeSpecularHighlight";
			this.ShadeSpecularHighlight.Size = new System.Drawing.Size(146, 17);
			this.ShadeSpecularHighlight.TabIndex = 11;
			this.ShadeSpecularHighlight.Text = "Shade Specular Highlight";
			this.ShadeSpecularHighlight.UseVisualStyleBackColor = true;
			// 
			// ShadeSpecularColor
			// 
			this.ShadeSpecularColor.AutoSize = true;
			this.ShadeSpecularColor.Location = new System.Drawing.Point(137, 79);
			this.ShadeSpecularColor.Name = "ShadeSpecularColor";
			this.ShadeSpecularColor.Size = new System.Drawing.Size(129, 17);
			this.ShadeSpecularColor.TabIndex = 10;
			this.ShadeSpecularColor.Text = "Shade Specular Color";
			this.ShadeSpecularColor.UseVisualStyleBackColor = true;
			// 
			// ShadeSpecularAlpha
			// 
			this.ShadeSpecularAlpha.AutoSize = true;
			this.ShadeSpecularAlpha.Location = new System.Drawing.Point(137, 55);
			this.ShadeSpecularAlpha.Name = "ShadeSpecularAlpha";
			this.ShadeSpecularAlpha.Size = new System.Drawing.Size(132, 17);
			this.ShadeSpecularAlpha.TabIndex = 9;
			this.ShadeSpecularAlpha.Text = "Shade Specular Alpha";
			this.ShadeSpecularAlpha.UseVisualStyleBackColor = true;
			// 
			// ShadeWhite
			// 
			this.ShadeWhite.AutoSize = true;
			this.ShadeWhite.Location = new System.Drawing.Point(137, 31);
			this.ShadeWhite.Name = "ShadeWhite";
			this.ShadeWhite.Size = new System.Drawing.Size(88, 17);
			this.ShadeWhite.TabIndex = 8;
			this.ShadeWhite.Text = "Shade White";
			this.ShadeWhite.UseVisualStyleBackColor = true;
			// 
			// ShadeNoFog
			// 
			this.ShadeNoFog.AutoSize = true;
			this.ShadeNoFog.Location = new System.Drawing.Point(137, 7);
			this.ShadeNoFog.Name = "ShadeNoFog";
			this.ShadeNoFog.Size = new System.Drawing.Size(95, 17);
			this.ShadeNoFog.TabIndex = 7;
			this.ShadeNoFog.Text = "Shade No Fog";
			this.ShadeNoFog.UseVisualStyleBackColor = true;
			// 
			// ShadeSpecular
			// 
			this.ShadeSpecular.AutoSize = true;
			this.ShadeSpecular.Location = new System.Drawing.Point(7, 151);
			this.ShadeSpecular.Name = "ShadeSpecular";
			this.ShadeSpecular.Size = new System.Drawing.Size(102, 17);
			this.ShadeSpecular.TabIndex = 6;
			this.ShadeSpecular.Text = "Shade Specular";
			this.ShadeSpecular.UseVisualStyleBackColor = true;
			// 
			// ShadeBlack
			// 
			this.ShadeBlack.AutoSize = true;
			this.ShadeBlack.Location = new System.Drawing.Point(7, 127);
			this.ShadeBlack.Name = "ShadeBlack";
			this.ShadeBlack.Size = new System.Drawing.Size(87, 17);
			this.ShadeBlack.TabIndex = 5;
			this.ShadeBlack.Text = "Shade Black";
			this.ShadeBlack.UseVisualStyleBackColor = true;
			// 
			// ShadeNoShade
			// 
			this.ShadeNoShade.AutoSize = true;
			this.ShadeNoShade.Location = new System.Drawing.Point(7, 103);
			this.ShadeNoShade.Name = "ShadeNoShade";
			this.ShadeNoShade.Size = new System.Drawing.Size(108, 17);
			this.ShadeNoShade.TabIndex = 4;
			this.ShadeNoShade.Text = "Shade No Shade";
			this.ShadeNoShade.UseVisualStyleBackColor = true;
			// 
			// ShadeVertexShade
			// 
			this.ShadeVertexShade.AutoSize = true;
			this.ShadeVertexShade.Location = new System.Drawing.Point(7, 79);
			this.ShadeVertexShade.Name = "ShadeVertexShade";
			this.ShadeVertexShade.Size = new System.Drawing.Size(124, 17);
			this.ShadeVertexShade.TabIndex = 3;
			this.ShadeVertexShade.Text = "Shade Vertex Shade";
			this.ShadeVertexShade.UseVisualStyleBackColor = true;
			// 
			// ShadeEnvironMap
			// 
			this.ShadeEnvironMap.AutoSize = true;
			this.ShadeEnvironMap.Location = new System.Drawing.Point(7, 55);
			this.ShadeEnvironMap.Name = "ShadeEnvironMap";
			this.ShadeEnvironMap.Size = new System.Drawing.Size(116, 17);
			this.ShadeEnvironMap.TabIndex = 2;
			this.ShadeEnvironMap.Text = "Shade Environmap";
			this.ShadeEnvironMap.UseVisualStyleBackColor = true;
			// 
			// ShadeNoProjectors
			// 
			this.ShadeNoProjectors.AutoSize = true;
			this.ShadeNoProjectors.Location = new System.Drawing.Point(7, 31);
			this.ShadeNoProjectors.Name = "ShadeNoProjectors";
			this.ShadeNoProjectors.Size = new System.Drawing.Size(124, 17);
			this.ShadeNoProjectors.TabIndex = 1;
			this.ShadeNoProjectors.Text = "Shade No Projectors";
			this.ShadeNoProjectors.UseVisualStyleBackColor = true;
			// 
			// ShadeSoftShadow
			// 
			this.ShadeSoftShadow.AutoSize = true;
			this.ShadeSoftShadow.Location = new System.Drawing.Point(7, 7);
			this.ShadeSoftShadow.Name = "ShadeSoftShadow";
			this.ShadeSoftShadow.Size = new System.Drawing.Size(121, 17);
			this.ShadeSoftShadow.TabIndex = 0;
			this.ShadeSoftShadow.Text = "Shade Soft Shadow";
			this.ShadeSoftShadow.UseVisualStyleBackColor = true;
			// 
			// ZTabPage
			// 
			this.ZTabPage.Controls.Add(this.ZLODBias);
			this.ZTabPage.Controls.Add(this.ZMask);
			this.ZTabPage.Controls.Add(this.ZNoZWrite);
			this.ZTabPage.Controls.Add(this.ZNoZRead);
			this.ZTabPage.Controls.Add(this.ZClearZ);
			this.ZTabPage.Controls.Add(this.ZIncLayer);
			this.ZTabPage.Location = new System.Drawing.Point(4, 22);
			this.ZTabPage.Name = "ZTabPage";
			this.ZTabPage.Padding = new System.Windows.Forms.Padding(3);
			this.ZTabPage.Size = new System.Drawing.Size(538, 174);
			this.ZTabPage.TabIndex = 3;
			this.ZTabPage.Text = "Z Flags";
			this.ZTabPage.UseVisualStyleBackColor = true;
			// 
			// ZLODBias
			// 
			this.ZLODBias.AutoSize = true;
			this.ZLODBias.Location = new System.Drawing.Point(7, 127);
			this.ZLODBias.Name = "ZLODBias";
			this.ZLODBias.Size = new System.Drawing.Size(81, 17);
			this.ZLODBias.TabIndex = 5;
			this.ZLODBias.Text = "Z LOD Bias";
			this.ZLODBias.UseVisualStyleBackColor = true;
			// 
			// ZMask
			// 
			this.ZMask.AutoSize = true;
			this.ZMask.Location = new System.Drawing.Point(7, 103);
			this.ZMask.Name = "ZMask";
			this.ZMask.Size = new System.Drawing.Size(62, 17);
			this.ZMask.TabIndex = 4;
			this.ZMask.Text = "Z Mask";
			this.ZMask.UseVisualStyleBackColor = true;
			// 
			// ZNoZWrite
			// 
			this.ZNoZWrite.AutoSize = true;
			this.ZNoZWrite.Location = new System.Drawing.Point(7, 79);
			this.ZNoZWrite.Name = "ZNoZWrite";
			this.ZNoZWrite.Size = new System.Drawing.Size(88, 17);
			this.ZNoZWrite.TabIndex = 3;
			this.ZNoZWrite.Text = "Z No Z Write";
			this.ZNoZWrite.UseVisualStyleBackColor = true;
			// 
			// ZNoZRead
			// 
			this.ZNoZRead.AutoSize = true;
			this.ZNoZRead.Location = new System.Drawing.Point(7, 55);
			this.ZNoZRead.Name = "ZNoZRead";
			this.ZNoZRead.Size = new System.Drawing.Size(89, 17);
			this.ZNoZRead.TabIndex = 2;
			this.ZNoZRead.Text = "Z No Z Read";
			this.ZNoZRead.UseVisualStyleBackColor = true;
			// 
			// ZClearZ
			// 
			this.ZClearZ.AutoSize = true;
			this.ZClearZ.Location = new System.Drawing.Point(7, 31);
			this.ZClearZ.Name = "ZClearZ";
			this.ZClearZ.Size = new System.Drawing.Size(70, 17);
			this.ZClearZ.TabIndex = 1;
			this.ZClearZ.Text = "Z Clear Z";
			this.ZClearZ.UseVisualStyleBackColor = true;
			// 
			// ZIncLayer
			// 
			this.ZIncLayer.AutoSize = true;
			this.ZIncLayer.Location = new System.Drawing.Point(7, 7);
			this.ZIncLayer.Name = "ZIncLayer";
			this.ZIncLayer.Size = new System.Drawing.Size(100, 17);
			this.ZIncLayer.TabIndex = 0;
			this.ZIncLayer.Text = "Z Include Layer";
			this.ZIncLayer.UseVisualStyleBackColor = true;
			// 
			// MiscWireFrame
			// 
			this.MiscWireFrame.AutoSize = true;
			this.MiscWireFrame.Location = new System.Drawing.Point(7, 7);
			this.MiscWireFrame.Name = "MiscWireFrame";
			this.MiscWireFrame.Size = new System.Drawing.Size(74, 17);
			this.MiscWireFrame.TabIndex = 0;
			this.MiscWireFrame.Text = "Wireframe";
			this.MiscWireFrame.UseVisualStyleBackColor = true;
			// 
			// MiscDrawMeshOutlines
			// 
			this.MiscDrawMeshOutlines.AutoSize = true;
			this.MiscDrawMeshOutlines.Location = new System.Drawing.Point(7, 31);
			this.MiscDrawMeshOutlines.Name = "MiscDrawMeshOutlines";
			this.MiscDrawMeshOutlines.Size = new System.Drawing.Size(121, 17);
			this.MiscDrawMeshOutlines.TabIndex = 1;
			this.MiscDrawMeshOutlines.Text = "Draw Mesh Outlines";
			this.MiscDrawMeshOutlines.UseVisualStyleBackColor = true;
			// 
			// MiscTwoSided
			// 
			this.MiscTwoSided.AutoSize = true;
			this.MiscTwoSided.Location = new System.Drawing.Point(7, 55);
			this.MiscTwoSided.Name = "MiscTwoSided";
			this.MiscTwoSided.Size = new System.Drawing.Size(77, 17);
			this.MiscTwoSided.TabIndex = 2;
			this.MiscTwoSided.Text = "Two Sided";
			this.MiscTwoSided.UseVisualStyleBackColor = true;
			// 
			// MiscDrawAsSplats
			// 
			this.MiscDrawAsSplats.AutoSize = true;
			this.MiscDrawAsSplats.Location = new System.Drawing.Point(7, 79);
			this.MiscDrawAsSplats.Name = "MiscDrawAsSplats";
			this.MiscDrawAsSplats.Size = new System.Drawing.Size(97, 17);
			this.MiscDrawAsSplats.TabIndex = 3;
			this.MiscDrawAsSplats.Text = "Draw as Splats";
			this.MiscDrawAsSplats.UseVisualStyleBackColor = true;
			// 
			// MiscAdjustPlane
			// 
			this.MiscAdjustPlane.AutoSize = true;
			this.MiscAdjustPlane.Location = new System.Drawing.Point(7, 103);
			this.MiscAdjustPlane.Name = "MiscAdjustPlane";
			this.MiscAdjustPlane.Size = new System.Drawing.Size(85, 17);
			this.MiscAdjustPlane.TabIndex = 4;
			this.MiscAdjustPlane.Text = "Adjust Plane";
			this.MiscAdjustPlane.UseVisualStyleBackColor = true;
			// 
			// MiscAdjustSphere
			// 
			this.MiscAdjustSphere.AutoSize = true;
			this.MiscAdjustSphere.Location = new System.Drawing.Point(7, 127);
			this.MiscAdjustSphere.Name = "MiscAdjustSphere";
			this.MiscAdjustSphere.Size = new System.Drawing.Size(92, 17);
			this.MiscAdjustSphere.TabIndex = 5;
			this.MiscAdjustSphere.Text = "Adjust Sphere";
			this.MiscAdjustSphere.UseVisualStyleBackColor = true;
			// 
			// MiscAdjustCylinder
			// 
			this.MiscAdjustCylinder.AutoSize = true;
			this.MiscAdjustCylinder.Location = new System.Drawing.Point(7, 150);
			this.MiscAdjustCylinder.Name = "MiscAdjustCylinder";
			this.MiscAdjustCylinder.Size = new System.Drawing.Size(95, 17);
			this.MiscAdjustCylinder.TabIndex = 6;
			this.MiscAdjustCylinder.Text = "Adjust Cylinder";
			this.MiscAdjustCylinder.UseVisualStyleBackColor = true;
			// 
			// MiscUseReflectionXform
			// 
			this.MiscUseReflectionXform.AutoSize = true;
			this.MiscUseReflectionXform.Location = new System.Drawing.Point(125, 150);
			this.MiscUseReflectionXform.Name = "MiscUseReflectionXform";
			this.MiscUseReflectionXform.Size = new System.Drawing.Size(99, 17);
			this.MiscUseReflectionXform.TabIndex = 13;
			this.MiscUseReflectionXform.Text = "Use Reflection ";
			this.MiscUseReflectionXform.UseVisualStyleBackColor = true;
			// 
			// MiscLightMap
			// 
			this.MiscLightMap.AutoSize = true;
			this.MiscLightMap.Location = new System.Drawing.Point(125, 127);
			this.MiscLightMap.Name = "MiscLightMap";
			this.MiscLightMap.Size = new System.Drawing.Size(69, 17);
			this.MiscLightMap.TabIndex = 12;
			this.MiscLightMap.Text = "Lightmap";
			this.MiscLightMap.UseVisualStyleBackColor = true;
			// 
			// MiscBindNext
			// 
			this.MiscBindNext.AutoSize = true;
			this.MiscBindNext.Location = new System.Drawing.Point(125, 103);
			this.MiscBindNext.Name = "MiscBindNext";
			this.MiscBindNext.Size = new System.Drawing.Size(72, 17);
			this.MiscBindNext.TabIndex = 11;
			this.MiscBindNext.Text = "Bind Next";
			this.MiscBindNext.UseVisualStyleBackColor = true;
			// 
			// MiscBindMask
			// 
			this.MiscBindMask.AutoSize = true;
			this.MiscBindMask.Location = new System.Drawing.Point(125, 79);
			this.MiscBindMask.Name = "MiscBindMask";
			this.MiscBindMask.Size = new System.Drawing.Size(76, 17);
			this.MiscBindMask.TabIndex = 10;
			this.MiscBindMask.Text = "Bind Mask";
			this.MiscBindMask.UseVisualStyleBackColor = true;
			// 
			// MiscBindSkip
			// 
			this.MiscBindSkip.AutoSize = true;
			this.MiscBindSkip.Location = new System.Drawing.Point(125, 55);
			this.MiscBindSkip.Name = "MiscBindSkip";
			this.MiscBindSkip.Size = new System.Drawing.Size(71, 17);
			this.MiscBindSkip.TabIndex = 9;
			this.MiscBindSkip.Text = "Bind Skip";
			this.MiscBindSkip.UseVisualStyleBackColor = true;
			// 
			// MiscTroubledLoner
			// 
			this.MiscTroubledLoner.AutoSize = true;
			this.MiscTroubledLoner.Location = new System.Drawing.Point(125, 31);
			this.MiscTroubledLoner.Name = "MiscTroubledLoner";
			this.MiscTroubledLoner.Size = new System.Drawing.Size(98, 17);
			this.MiscTroubledLoner.TabIndex = 8;
			this.MiscTroubledLoner.Text = "Troubled Loner";
			this.MiscTroubledLoner.UseVisualStyleBackColor = true;
			// 
			// MiscAdjust
			// 
			this.MiscAdjust.AutoSize = true;
			this.MiscAdjust.Location = new System.Drawing.Point(125, 7);
			this.MiscAdjust.Name = "MiscAdjust";
			this.MiscAdjust.Size = new System.Drawing.Size(55, 17);
			this.MiscAdjust.TabIndex = 7;
			this.MiscAdjust.Text = "Adjust";
			this.MiscAdjust.UseVisualStyleBackColor = true;
			// 
			// MiscBumpDv
			// 
			this.MiscBumpDv.AutoSize = true;
			this.MiscBumpDv.Location = new System.Drawing.Point(226, 150);
			this.MiscBumpDv.Name = "MiscBumpDv";
			this.MiscBumpDv.Size = new System.Drawing.Size(70, 17);
			this.MiscBumpDv.TabIndex = 20;
			this.MiscBumpDv.Text = "Bump Dv";
			this.MiscBumpDv.UseVisualStyleBackColor = true;
			// 
			// MiscBumpDu
			// 
			this.MiscBumpDu.AutoSize = true;
			this.MiscBumpDu.Location = new System.Drawing.Point(226, 127);
			this.MiscBumpDu.Name = "MiscBumpDu";
			this.MiscBumpDu.Size = new System.Drawing.Size(70, 17);
			this.MiscBumpDu.TabIndex = 19;
			this.MiscBumpDu.Text = "Bump Du";
			this.MiscBumpDu.UseVisualStyleBackColor = true;
			// 
			// MiscBumpLayer
			// 
			this.MiscBumpLayer.AutoSize = true;
			this.MiscBumpLayer.Location = new System.Drawing.Point(226, 103);
			this.MiscBumpLayer.Name = "MiscBumpLayer";
			this.MiscBumpLayer.Size = new System.Drawing.Size(82, 17);
			this.MiscBumpLayer.TabIndex = 18;
			this.MiscBumpLayer.Text = "Bump Layer";
			this.MiscBumpLayer.UseVisualStyleBackColor = true;
			// 
			// MiscRestartPassHere
			// 
			this.MiscRestartPassHere.AutoSize = true;
			this.MiscRestartPassHere.Location = new System.Drawing.Point(226, 79);
			this.MiscRestartPassHere.Name = "MiscRestartPassHere";
			this.MiscRestartPassHere.Size = new System.Drawing.Size(112, 17);
			this.MiscRestartPassHere.TabIndex = 17;
			this.MiscRestartPassHere.Text = "Restart Pass Here";
			this.MiscRestartPassHere.UseVisualStyleBackColor = true;
			// 
			// MiscProjection
			// 
			this.MiscProjection.AutoSize = true;
			this.MiscProjection.Location = new System.Drawing.Point(226, 55);
			this.MiscProjection.Name = "MiscProjection";
			this.MiscProjection.Size = new System.Drawing.Size(73, 17);
			this.MiscProjection.TabIndex = 16;
			this.MiscProjection.Text = "Projection";
			this.MiscProjection.UseVisualStyleBackColor = true;
			// 
			// MiscOrthoProjection
			// 
			this.MiscOrthoProjection.AutoSize = true;
			this.MiscOrthoProjection.Location = new System.Drawing.Point(226, 31);
			this.MiscOrthoProjection.Name = "MiscOrthoProjection";
			this.MiscOrthoProjection.Size = new System.Drawing.Size(128, 17);
			this.MiscOrthoProjection.TabIndex = 15;
			this.MiscOrthoProjection.Text = "Orthagonal Projection";
			this.MiscOrthoProjection.UseVisualStyleBackColor = true;
			// 
			// MiscPerspProjection
			// 
			this.MiscPerspProjection.AutoSize = true;
			this.MiscPerspProjection.Location = new System.Drawing.Point(226, 7);
			this.MiscPerspProjection.Name = "MiscPerspProjection";
			this.MiscPerspProjection.Size = new System.Drawing.Size(132, 17);
			this.MiscPerspProjection.TabIndex = 14;
			this.MiscPerspProjection.Text = "Perspective Projection";
			this.MiscPerspProjection.UseVisualStyleBackColor = true;
			// 
			// MiscAllMiscFlags
			// 
			this.MiscAllMiscFlags.AutoSize = true;
			this.MiscAllMiscFlags.Location = new System.Drawing.Point(362, 127);
			this.MiscAllMiscFlags.Name = "MiscAllMiscFlags";
			this.MiscAllMiscFlags.Size = new System.Drawing.Size(90, 17);
			this.MiscAllMiscFlags.TabIndex = 26;
			this.MiscAllMiscFlags.Text = "All Misc Flags";
			this.MiscAllMiscFlags.UseVisualStyleBackColor = true;
			// 
			// MiscCam2Screen
			// 
			this.MiscCam2Screen.AutoSize = true;
			this.MiscCam2Screen.Location = new System.Drawing.Point(362, 103);
			this.MiscCam2Screen.Name = "MiscCam2Screen";
			this.MiscCam2Screen.Size = new System.Drawing.Size(111, 17);
			this.MiscCam2Screen.TabIndex = 25;
			this.MiscCam2Screen.Text = "Camera to Screen";
			this.MiscCam2Screen.UseVisualStyleBackColor = true;
			// 
			// MiscUseRefractionXform
			// 
			this.MiscUseRefractionXform.AutoSize = true;
			this.MiscUseRefractionXform.Location = new System.Drawing.Point(362, 79);
			this.MiscUseRefractionXform.Name = "MiscUseRefractionXform";
			this.MiscUseRefractionXform.Size = new System.Drawing.Size(97, 17);
			this.MiscUseRefractionXform.TabIndex = 24;
			this.MiscUseRefractionXform.Text = "Use Refraction";
			this.MiscUseRefractionXform.UseVisualStyleBackColor = true;
			// 
			// MiscNoShadowAlpha
			// 
			this.MiscNoShadowAlpha.AutoSize = true;
			this.MiscNoShadowAlpha.Location = new System.Drawing.Point(362, 55);
			this.MiscNoShadowAlpha.Name = "MiscNoShadowAlpha";
			this.MiscNoShadowAlpha.Size = new System.Drawing.Size(112, 17);
			this.MiscNoShadowAlpha.TabIndex = 23;
			this.MiscNoShadowAlpha.Text = "No Shadow Alpha";
			this.MiscNoShadowAlpha.UseVisualStyleBackColor = true;
			// 
			// MiscBumpChans
			// 
			this.MiscBumpChans.AutoSize = true;
			this.MiscBumpChans.Location = new System.Drawing.Point(362, 31);
			this.MiscBumpChans.Name = "MiscBumpChans";
			this.MiscBumpChans.Size = new System.Drawing.Size(100, 17);
			this.MiscBumpChans.TabIndex = 22;
			this.MiscBumpChans.Text = "Bump Channels";
			this.MiscBumpChans.UseVisualStyleBackColor = true;
			// 
			// MiscBumpDw
			// 
			this.MiscBumpDw.AutoSize = true;
			this.MiscBumpDw.Location = new System.Drawing.Point(362, 7);
			this.MiscBumpDw.Name = "MiscBumpDw";
			this.MiscBumpDw.Size = new System.Drawing.Size(72, 17);
			this.MiscBumpDw.TabIndex = 21;
			this.MiscBumpDw.Text = "Bump Dw";
			this.MiscBumpDw.UseVisualStyleBackColor = true;
			// 
			// GMatStateControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.GMatTabs);
			this.Name = "GMatStateControl";
			this.Size = new System.Drawing.Size(546, 209);
			this.GMatTabs.ResumeLayout(false);
			this.BlendTabPage.ResumeLayout(false);
			this.BlendTabPage.PerformLayout();
			this.ClampTabPage.ResumeLayout(false);
			this.ClampTabPage.PerformLayout();
			this.MiscTabPage.ResumeLayout(false);
			this.MiscTabPage.PerformLayout();
			this.ShadeTabPage.ResumeLayout(false);
			this.ShadeTabPage.PerformLayout();
			this.ZTabPage.ResumeLayout(false);
			this.ZTabPage.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
