/*
 * Opens property windows for objects of a sample page, edits their controls and applies through
 * Ui.Apply. It then reopens the file to check that the edit was written and the untouched fields
 * kept. The page is held in the static field page, so each test can pass page.ReWrite to the
 * window and close the file before reading it again. xUnit runs the tests of one class one at a
 * time, so they never use that field at once.
 */
using System.Linq;
using System.Windows.Forms;
using Solririo.PRPExplorer;
using Solririo.PRPExplorer.PRPClasses;
using Xunit;
using static Solririo.UruPrpUtils;
using static Solririo.Tests.TestPage;

namespace Solririo.Tests
{
	public class MoreWindowTests
	{
		static string SamplePage()
		{
			// The sample objects plus five more, each built by a TestPage helper, give the
			// read-only windows of the last test an object to show.
			return Write(Temp("Teledahn_District_Shroom.prp"), "Teledahn", "Shroom", SampleObjects().Concat(new[] {
				Obj(ObjectType.SimulationInterface, "DoorSim", SimulationInterface("DoorPhys")),
				Obj(ObjectType.AudioInterface, "DoorAudio", AudioInterface("Door", "DoorAudible")),
				Obj(ObjectType.VolumeSensorConditionalObject, "Enter", VolumeSensor(1)),
				Obj(ObjectType.ClothingItem, "Shirt", ClothingItem("FShirt", "ShirtTex")),
				Obj(ObjectType.ActivatorConditionalObject, "Clicked", Activator("Picker")),
			}));
		}

		static PrpPage page;
		/// <summary>
		/// Each call replaces page with a freshly opened one; every test closes the previous page
		/// before opening the next.
		/// </summary>
		static T Open<T>(string path, ObjectType type, string name) where T : UruObject
		{
			page = new PrpPage(path);
			return (T)page.GetObject((ushort)type, name);
		}

		static string[] Texts(Control w)
		{
			// Find looks only at direct children of the window, and [0] throws when there is no
			// pnlProperties. Each child becomes its Text, except an UruRef, which becomes its
			// selected object, and a RefList, which becomes its references joined by commas.
			return w.Controls.Find("pnlProperties", false)[0].Controls.Cast<Control>()
				.Select(c => c is UruRef ? ((UruRef)c).SelectedObject.ToString() : c is RefList ? string.Join(",", ((RefList)c).Refs.Select(r => r.ToString())) : c.Text)
				.ToArray();
		}

		[Fact]
		public void SceneNodeListsAreWritten()
		{
			string path = SamplePage();
			SceneNodeProp w = new SceneNodeProp(Open<plSceneNode>(path, ObjectType.SceneNode, "Teledahn_District_Shroom"), null);
			w.ReWrite = page.ReWrite;
			// The remove button takes a row out of the scene node's object list; after applying,
			// the reopened node has no scene objects left.
			Ui.Click(Ui.Field(w, "refObjects"), "cmdRemoveRef_Click");
			Ui.Apply(w);
			page.Close();
			Assert.Empty(Open<plSceneNode>(path, ObjectType.SceneNode, "Teledahn_District_Shroom").SceneObjects);
			page.Close();
		}

		[Fact]
		public void DrawInterfaceGroupsAreWritten()
		{
			string path = SamplePage();
			DrawInterfaceProp w = new DrawInterfaceProp(Open<plDrawInterface>(path, ObjectType.DrawInterface, "DoorDraw"), null);
			w.ReWrite = page.ReWrite;
			Assert.Contains("Spans", Texts(w));
			((TextBox)Ui.Field(w, "txtGroups")).Text = "2";
			// Applying writes the 2 typed in txtGroups as the only entry of MeshGroupIndex, while
			// the spans and the scene object are kept.
			Ui.Apply(w);
			page.Close();
			plDrawInterface di = Open<plDrawInterface>(path, ObjectType.DrawInterface, "DoorDraw");
			Assert.Equal(new[] { 2 }, di.MeshGroupIndex);
			Assert.Equal("Spans", di.DrawableSpans[0].ToString());
			Assert.Equal("Door", di.SceneObject.ToString());
			page.Close();
		}

		[Fact]
		public void LayerColoursAndBlendFlagsAreWritten()
		{
			string path = SamplePage();
			LayerProp w = new LayerProp(Open<plLayer>(path, ObjectType.Layer, "DoorLayer"), null);
			w.ReWrite = page.ReWrite;
			((TextBox)Ui.Field(w, "txtAmbient")).Text = "0.25, 0.5, 0.75, 1";
			// The four typed numbers fill Ambient's X, Y, Z and W in that order. With only Blend
			// Alpha ticked, the blend flags equal kBlendAlpha alone.
			Ui.Find<CheckBox>(w, "BlendAlpha").Checked = true;
			Ui.Apply(w);
			page.Close();
			plLayer layer = Open<plLayer>(path, ObjectType.Layer, "DoorLayer");
			Assert.Equal(new[] { 0.25f, 0.5f, 0.75f, 1f }, new[] { layer.Ambient.X, layer.Ambient.Y, layer.Ambient.Z, layer.Ambient.W });
			Assert.Equal(hsGMatState.hsGMatBlendFlags.kBlendAlpha, layer.State.BlendFlags);
			Assert.Equal("DoorTex", layer.Texture.ToString());
			page.Close();
		}

		[Fact]
		public void LayerAndWin32SoundWriteBackWhatTheyRead()
		{
			PrpPage p = new PrpPage(SamplePage());
			// Writing an unedited object through its Create method reproduces the bytes read from
			// the page.
			foreach (UruObject uo in new[] { p.GetObject(6, "DoorLayer"), p.GetObject(0x96, "WindSound") })
				Assert.Equal(uo.ObjectData, Data(uo.Create));
			plWin32Sound sound = (plWin32Sound)p.GetObject(0x96, "WindSound");
			Assert.Equal(plSound.Property.kPropLooping | plSound.Property.kPropAutoStart, sound.Properties);
			Assert.Equal(plSound.plFadeParams.Type.kLogarithmic, sound.FadeOutParams.FPType);
			Assert.Equal(plWin32Sound.ChannelSelect.kRightChannel, sound.ChanSelect);
			p.Close();
		}

		[Fact]
		public void Win32SoundEditIsWritten()
		{
			string path = SamplePage();
			Win32SoundProp w = new Win32SoundProp(Open<plWin32Sound>(path, ObjectType.Win32StaticSound, "WindSound"), null);
			w.ReWrite = page.ReWrite;
			Assert.Equal("100", ((TextBox)Ui.Field(w, "MaxFalloff")).Text);
			// The window shows the sample's max falloff of 100 and keeps SrcRoom disabled. Only
			// the falloff is changed, and the reopened sound still has its buffer and no soft
			// volume.
			Assert.False(((Control)Ui.Field(w, "SrcRoom")).Enabled);
			((TextBox)Ui.Field(w, "MaxFalloff")).Text = "250";
			Ui.Apply(w);
			page.Close();
			plWin32Sound sound = Open<plWin32Sound>(path, ObjectType.Win32StaticSound, "WindSound");
			Assert.Equal(250, sound.MaxFalloff);
			Assert.Equal("Wind.ogg", sound.DataBuffer.ToString());
			Assert.False(sound.SoftVolume.Exists);
			page.Close();
		}

		[Fact]
		public void ReadOnlyWindowsShowParsedFields()
		{
			string path = SamplePage();
			Assert.Contains("DoorPhys", Texts(new SimulationInterfaceProp(Open<plSimulationInterface>(path, ObjectType.SimulationInterface, "DoorSim"), null)));
			page.Close();
			Assert.Contains("DoorAudible", Texts(new AudioInterfaceProp(Open<plAudioInterface>(path, ObjectType.AudioInterface, "DoorAudio"), null)));
			page.Close();
			// The volume sensor shows the 1 it was built with, the clothing item shows its group
			// as "Torso (1)", and the activator shows its picker and a True flag.
			Assert.Contains("1", Texts(new VolumeSensorConditionalObjectProp(Open<plVolumeSensorConditionalObject>(path, ObjectType.VolumeSensorConditionalObject, "Enter"), null)));
			page.Close();
			string[] clothing = Texts(new ClothingItemProp(Open<plClothingItem>(path, ObjectType.ClothingItem, "Shirt"), null));
			Assert.Contains("FShirt", clothing);
			Assert.Contains("Torso (1)", clothing);
			page.Close();
			string[] activator = Texts(new ActivatorProp(Open<plActivatorConditionalObject>(path, ObjectType.ActivatorConditionalObject, "Clicked"), null));
			Assert.Contains("Picker", activator);
			Assert.Contains("True", activator);
			page.Close();
		}
	}
}
