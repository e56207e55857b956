/*
 * Checks the windows that edit scene objects, materials, coordinate interfaces and layers, the
 * read-only modifier windows, the object browser, UruRef's delegates and the hex editor. Edits are
 * applied to a page written by TestPage and read back through Reopen. Reopen parses the object and
 * closes the file before returning, so the asserts run on an object whose file is already closed.
 */
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using Solririo.PRPExplorer;
using Solririo.PRPExplorer.Controls;
using Solririo.PRPExplorer.Forms.HexEditor;
using Solririo.PRPExplorer.PRPClasses;
using Xunit;
using static Solririo.UruPrpUtils;
using static Solririo.Tests.TestPage;

namespace Solririo.Tests
{
	public class PropertyWindowTests
	{
		static string SamplePage()
		{
			return Write(Temp("Teledahn_District_Shroom.prp"), "Teledahn", "Shroom", SampleObjects().Concat(new[] {
				Obj(ObjectType.LogicModifier, "Logic", LogicModifier("cPythDoor", "Clicked")),
				Obj(ObjectType.InterfaceInfoModifier, "Info", InterfaceInfoModifier("Logic")),
				Obj(ObjectType.ViewFaceModifier, "Face", ViewFaceModifier(0x800)),
			}));
		}

		static T Reopen<T>(string path, ObjectType type, string name) where T : UruObject
		{
			PrpPage page = new PrpPage(path);
			T uo = (T)page.GetObject((ushort)type, name);
			page.Close();
			return uo;
		}

		[Fact]
		public void SceneObjectInterfacesAreWritten()
		{
			string path = SamplePage();
			PrpPage page = new PrpPage(path);
			UruSceneObjProp w = new UruSceneObjProp((plSceneObject)page.GetObject(1, "Door"), null);
			w.ReWrite = page.ReWrite;
			// Setting SelectedObject directly skips the selector, and an empty name clears the
			// coordinate reference. After writing, CoordI no longer exists, while DrawI, which was
			// not touched, is kept.
			Ui.Find<UruRef>(w, "refSim").SelectedObject = Key((ushort)ObjectType.SimulationInterface, "DoorSim");
			Ui.Find<UruRef>(w, "refCoord").SelectedObject = Key(0, "");
			Ui.Apply(w);
			page.Close();
			plSceneObject so = Reopen<plSceneObject>(path, ObjectType.SceneObject, "Door");
			Assert.Equal("DoorSim", so.SimI.ToString());
			Assert.Equal("DoorDraw", so.DrawI.ToString());
			Assert.False(so.CoordI.Exists);
		}

		[Fact]
		public void MaterialFlagAndLayersAreWritten()
		{
			string path = SamplePage();
			PrpPage page = new PrpPage(path);
			MaterialProp w = new MaterialProp((hsGMaterial)page.GetObject(7, "DoorMat"), null);
			w.ReWrite = page.ReWrite;
			Assert.Equal(new[] { "DoorLayer" }, ((RefList)Ui.Field(w, "LayRefs")).Refs.Select(r => r.ToString()));
			// With Two Sided ticked and the one layer row removed, the compositing flags are
			// exactly kCompTwoSided and the layer list is empty.
			Ui.Find<CheckBox>(w, "TwoSided").Checked = true;
			Ui.Click(Ui.Field(w, "LayRefs"), "cmdRemoveRef_Click");
			Ui.Apply(w);
			page.Close();
			hsGMaterial m = Reopen<hsGMaterial>(path, ObjectType.Material, "DoorMat");
			Assert.Equal(hsGMaterial.hsGCompFlags.kCompTwoSided, m.CompFlags);
			Assert.Empty(m.Layers);
			// The parameterless constructor builds and disposes a window that has no object to
			// show.
			new MaterialProp().Dispose();
		}

		[Fact]
		public void RemoveButtonsOnlyWithRowsAndRemovedRowsReleased()
		{
			PrpPage page = new PrpPage(SamplePage());
			plSceneObject so = (plSceneObject)page.GetObject(1, "Door");
			// Both lists get one and the same single-slot array holding only its default entry,
			// and their remove buttons still start disabled.
			so.Lights = so.Affectors = new UruObjectRef[1];
			UruSceneObjProp w = new UruSceneObjProp(so, null);
			Assert.False(((Button)Ui.Field(w, "cmdRemoveLight")).Enabled);
			Assert.False(((Button)Ui.Field(w, "cmdRemoveAffect")).Enabled);
			RefList list = new RefList(new UruObjectRef[1], null);
			Assert.False(((Button)Ui.Field(list, "cmdRemoveRef")).Enabled);
			// Adding puts one row in pnlRefs; removing it disposes that row control and disables
			// the button again.
			Ui.Click(list, "cmdAddRef_Click");
			Control row = ((Panel)Ui.Field(list, "pnlRefs")).Controls[0];
			Ui.Click(list, "cmdRemoveRef_Click");
			Assert.True(row.IsDisposed);
			Assert.False(((Button)Ui.Field(list, "cmdRemoveRef")).Enabled);
			page.Close();
		}

		[Fact]
		public void CoordinateMatricesAndOwnerAreWritten()
		{
			string path = SamplePage();
			PrpPage page = new PrpPage(path);
			// The window is shown inside an MDI parent. DoEvents lets layout run before the test
			// checks that the properties panel does not overlap the container of the Apply button.
			Form parent = new Form { IsMdiContainer = true };
			parent.Show();
			CoordinateInterfaceProp w = new CoordinateInterfaceProp((plCoordinateInterface)page.GetObject(0x15, "DoorCoord"), parent);
			w.ReWrite = page.ReWrite;
			w.Show();
			Application.DoEvents();
			Panel pnl = (Panel)Ui.Field(w, "pnlProperties");
			Assert.False(pnl.Bounds.IntersectsWith(((Control)Ui.Field(w, "cmdApply")).Parent.Bounds));
			TextBox[,] ma = (TextBox[,])Ui.Field(w, "txtMA");
			// A blank cell makes Apply and Create Inverted show one message each. Cell [0, 3] of
			// the grid then gets 12.5, and after applying, both checked Matrices entries, which
			// differ only in their first index, hold 12.5.
			ma[0, 0].Text = "";
			Assert.Equal(1, Ui.ClickAnsweringMessages((Button)Ui.Field(w, "cmdApply")));
			Assert.Equal(1, Ui.ClickAnsweringMessages((Button)Ui.Field(w, "cmdCreateInverted1")));
			ma[0, 0].Text = "1";
			ma[0, 3].Text = "12.5";
			Ui.Apply(w);
			parent.Close();
			page.Close();
			plCoordinateInterface ci = Reopen<plCoordinateInterface>(path, ObjectType.CoordinateInterface, "DoorCoord");
			Assert.Equal(12.5f, ci.Matrices[0, 0, 0, 3]);
			Assert.Equal(12.5f, ci.Matrices[1, 0, 0, 3]);
			Assert.Equal("Door", ci.SceneObject.ToString());
		}

		[Fact]
		public void LayerStateIsWrittenWholeFromEveryTab()
		{
			// Blend alpha and no vertex alpha, clamp U, no shade, no Z write, two sided.
			string path = Write(Temp("Teledahn_District_Shroom.prp"), "Teledahn", "Shroom", SampleObjects().Concat(new[] {
				Obj(ObjectType.Layer, "Glass", Layer("DoorTex", 0x10002, 0x1, 0x40, 0x10, 0x4)),
			}));
			PrpPage page = new PrpPage(path);
			LayerProp w = new LayerProp((plLayer)page.GetObject(6, "Glass"), null);
			w.ReWrite = page.ReWrite;
			// The sample sets none of these flags, so each box starts unticked.
			foreach (string box in new[] { "BlendAdd", "BlendMask", "BlendAlphaAdd", "ClampTexture" })
				Assert.False(Ui.Find<CheckBox>(w, box).Checked, box);
			// Ticking ZClearZ adds 0x4 to the Z flags, so 0x10 | 0x4 = 0x14, and the other four
			// flag words are written back unchanged.
			Ui.Find<CheckBox>(w, "ZClearZ").Checked = true;
			Assert.True(((Button)Ui.Field(w, "cmdApply")).Enabled);
			Ui.Apply(w);
			page.Close();
			hsGMatState written = Reopen<plLayer>(path, ObjectType.Layer, "Glass").State;
			Assert.Equal(new uint[] { 0x10002, 0x1, 0x40, 0x14, 0x4 }, Flags(written));

			// The designer's control reports its boxes too, and a new state clears the boxes of the last.
			GMatStateControl control = new GMatStateControl();
			int changes = 0;
			control.StateChanged += delegate { changes++; };
			// Assigning a state raises StateChanged at least once. Assigning a fresh hsGMatState
			// afterwards leaves all five flag words at 0, so no box of the previous state stays
			// set.
			control.GMatState = written;
			Assert.NotEqual(0, changes);
			control.GMatState = new hsGMatState();
			Assert.Equal(new uint[5], Flags(control.GMatState));
		}

		static uint[] Flags(hsGMatState s)
		{
			return new[] { (uint)s.BlendFlags, (uint)s.ClampFlags, (uint)s.ShadeFlags, (uint)s.ZFlags, (uint)s.MiscFlags };
		}

		[Fact]
		public void ReadOnlyWindowsShowTheirValues()
		{
			PrpPage page = new PrpPage(SamplePage());
			LogicModifierProp logic = new LogicModifierProp((plLogicModifier)page.GetObject(0x2D, "Logic"), null);
			Assert.Equal(new[] { "cPythDoor" }, ((RefList)Ui.Field(logic, "refModifiers")).Refs.Select(r => r.ToString()));
			Assert.Equal(new[] { "Clicked" }, ((RefList)Ui.Field(logic, "refConditionals")).Refs.Select(r => r.ToString()));
			InterfaceInfoModifierProp info = new InterfaceInfoModifierProp((plInterfaceInfoModifier)page.GetObject(0xCB, "Info"), null);
			Assert.Equal(new[] { "Logic" }, ((RefList)Ui.Field(info, "refLogicModifiers")).Refs.Select(r => r.ToString()));
			ViewFaceProp face = new ViewFaceProp((plViewFaceModifier)page.GetObject(0x40, "Face"), null);
			// The flag 0x800 is shown as eight hex digits, and each matrix as rows of
			// comma-separated values split by newlines.
			Assert.Equal("00000800", ((TextBox)Ui.Field(face, "txtFlag")).Text);
			Assert.Equal("1, 2, 3\n4, 5, 6", ((Label)Ui.Field(face, "label1")).Text);
			Assert.Equal("1, 0, 0, 0\n0, 1, 0, 0\n0, 0, 1, 0\n0, 0, 0, 1", ((Label)Ui.Field(face, "label2")).Text);
			// The logic window is read-only, so its Apply button stays disabled.
			Assert.False(((Button)Ui.Field(logic, "cmdApply")).Enabled);
			page.Close();
		}

		[Fact]
		public void ReferencePickedThroughBrowserOrCleared()
		{
			PrpPage page = new PrpPage(SamplePage());
			Hashtable pages = new Hashtable { { "Shroom", page } };
			SimpleRef current = new SimpleRef(new SimplePage(PageId, 0), 4, "DoorTex");
			ObjectBrowser b = new ObjectBrowser(pages, PageId, current, new short[] { 6, 4 });
			ListBox list = (ListBox)Ui.Field(b, "lstObjects");
			// The browser lists "(none)" first, then only objects of the allowed types 6 and 4 as
			// page : type : name, and preselects the current reference. Choosing "(none)" and OK
			// yields an empty name.
			Assert.Equal(new[] { "(none)", "Shroom : Layer[0x0006] : DoorLayer", "Shroom : MipMap[0x0004] : DoorTex" }, list.Items.Cast<object>().Select(i => i.ToString()));
			Assert.Equal("Shroom : MipMap[0x0004] : DoorTex", list.SelectedItem.ToString());
			list.SelectedIndex = 0;
			Ui.Click(b, "cmdOK_Click");
			Assert.False(b.Canceled);
			Assert.Equal("", b.Selected.Name);

			LayerProp w = new LayerProp((plLayer)page.GetObject(6, "DoorLayer"), null);
			UruObjectDesc opened = new UruObjectDesc();
			// These delegates ignore the page and the types: the selector answers OtherTex with
			// OK, and ShowProperties records what it is given.
			w.ShowSelector = (int p, ref UruObjectDesc d, short[] types) => { d = Key(4, "OtherTex"); return DialogResult.OK; };
			w.ShowProperties = d => opened = d;
			UruRef texture = (UruRef)Ui.Field(w, "refTexture");
			// Clicking the link opens the current texture; picking then replaces it, and Apply
			// becomes enabled.
			Ui.Click(texture, "lnkName_LinkClicked");
			Assert.Equal("DoorTex", opened.ToString());
			Ui.Click(texture, "cmdSelect_Click");
			Assert.Equal("OtherTex", texture.SelectedObject.ToString());
			Assert.True(((Button)Ui.Field(w, "cmdApply")).Enabled);
			page.Close();
		}

		[Fact]
		public void HexEditedByteIsWritten()
		{
			string path = SamplePage();
			PrpPage page = new PrpPage(path);
			HexEditorProp w = new HexEditorProp(page.GetUnParsedObject(0x29, "Wind.ogg"), null);
			w.ReWrite = page.ReWrite;
			// With the caret at byte 1, typing A then B through the protected OnKeyPress fills
			// that byte with 0xAB and moves the caret to 2.
			w.Box.SelectionStart = 1;
			foreach (char c in "AB")
				typeof(Control).GetMethod("OnKeyPress", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(w.Box, new object[] { new KeyPressEventArgs(c) });
			Assert.Equal(2, w.Box.SelectionStart);
			GoToForm go = new GoToForm { offset = 2 };
			go.Show();
			// Offset 0x1A is refused with one message, and the form keeps its offset of 2.
			Ui.Find<TextBox>(go, "txtOffset").Text = "0x1A";
			Assert.Equal(1, Ui.ClickAnsweringMessages(Ui.Find<Button>(go, "btnGo")));
			Assert.Equal(2, go.offset);
			go.Close();
			Ui.Apply(w);
			page.Close();
			page = new PrpPage(path);
			Assert.Equal(new byte[] { 0, 0xAB, 0 }, page.GetUnParsedObject(0x29, "Wind.ogg").ObjectData.Take(3));
			// After the byte edit, the buffer still parses as a plSoundBuffer naming Wind.ogg.
			Assert.Equal("Wind.ogg", ((plSoundBuffer)page.GetObject(0x29, "Wind.ogg")).OggFile.Text);
			page.Close();
		}
	}
}
