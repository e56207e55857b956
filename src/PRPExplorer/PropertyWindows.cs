/*
 * Property windows for several page object types, each built on UruObjectProperties. A constructor
 * adds rows from the object's current values and hooks their change events to Changed, which
 * enables Apply. The Apply override copies the edited values back into the object and then calls
 * the base handler, which serializes the object with Create and hands it to the page. Windows that
 * hook nothing only display values.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Solririo.PRPExplorer.Controls;
using Solririo.PRPExplorer.PRPClasses;
using static Solririo.UruPrpUtils;

namespace Solririo.PRPExplorer
{
	/// <summary>
	/// A scene node: its scene objects and affectors; Apply writes both lists.
	/// </summary>
	public class SceneNodeProp : UruObjectProperties
	{
		private plSceneNode myNode;
		private RefList refObjects;
		private RefList refAffectors;

		public SceneNodeProp(plSceneNode node, Form parent) : base(node, parent)
		{
			myNode = node;
			// Only SceneObject keys may be picked for the first list; the affector list passes
			// null as its allowed types.
			refObjects = AddRefList("Scene Objects:", node.SceneObjects, new short[] { (short)ObjectType.SceneObject });
			refAffectors = AddRefList("Affectors:", node.SceneAffectors, null);
			// Both lists share one handler: an edit only enables Apply, and the values are read
			// when Apply runs.
			refObjects.ObjectChanged += new ObjectChangedDelegate(ref_ObjectChanged);
			refAffectors.ObjectChanged += new ObjectChangedDelegate(ref_ObjectChanged);
		}

		private void ref_ObjectChanged(UruObjectDesc uod)
		{
			Changed();
		}

		protected override void cmdApply_Click(object sender, EventArgs e)
		{
			// The fields are set before the base call because the base serializes the object as it
			// stands.
			myNode.SceneObjects = refObjects.Refs;
			myNode.SceneAffectors = refAffectors.Refs;
			base.cmdApply_Click(sender, e);
		}
	}

	/// <summary>
	/// A draw interface: its owner, drawable spans with their mesh group indices, and visible
	/// regions; Apply writes them all.
	/// </summary>
	public class DrawInterfaceProp : UruSynchedObjProp
	{
		private plDrawInterface myDraw;
		private UruRef refOwner;
		private RefList refSpans;
		private TextBox txtGroups;
		private RefList refRegions;

		public DrawInterfaceProp(plDrawInterface draw, Form parent) : base(draw, parent)
		{
			myDraw = draw;
			refOwner = AddRef("Scene Object:", draw.SceneObject);
			refOwner.AllowedTypes = new short[] { (short)ObjectType.SceneObject };
			refSpans = AddRefList("Drawable Spans:", draw.DrawableSpans, new short[] { (short)ObjectType.DrawableSpans });
			// The indices are shown as one comma-separated line and read back when Apply runs.
			txtGroups = AddField("Mesh Group Index of each Span:", string.Join(", ", draw.MeshGroupIndex));
			// AddField makes its boxes read-only; this one is made editable.
			txtGroups.ReadOnly = false;
			refRegions = AddRefList("Visible Regions:", draw.VisableRegions, new short[] { (short)ObjectType.VisRegion });
			refOwner.ObjectChanged += new ObjectChangedDelegate(ref_ObjectChanged);
			refSpans.ObjectChanged += new ObjectChangedDelegate(ref_ObjectChanged);
			refRegions.ObjectChanged += new ObjectChangedDelegate(ref_ObjectChanged);
			txtGroups.TextChanged += new EventHandler(txtGroups_TextChanged);
		}

		private void ref_ObjectChanged(UruObjectDesc uod)
		{
			Changed();
		}

		private void txtGroups_TextChanged(object sender, EventArgs e)
		{
			Changed();
		}

		protected override void cmdApply_Click(object sender, EventArgs e)
		{
			// An empty selected name marks the reference as absent.
			myDraw.SceneObject.Exists = refOwner.SelectedObject.ObjectName.Text.Length > 0;
			myDraw.SceneObject.ObjectDesc = refOwner.SelectedObject;
			myDraw.DrawableSpans = refSpans.Refs;
			// Splits on commas and spaces. A non-number or a value outside the int range throws,
			// and the WithNumberCheck wrapper on Apply turns that into a message before the page
			// is written.
			int[] groups = txtGroups.Text.Split(new[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToArray();
			// Keeps one index per span: with three spans, "3, 5" becomes {3, 5, 0}; with one span
			// it becomes {3}.
			Array.Resize(ref groups, myDraw.DrawableSpans.Length);
			myDraw.MeshGroupIndex = groups;
			myDraw.VisableRegions = refRegions.Refs;
			base.cmdApply_Click(sender, e);
		}
	}

	/// <summary>
	/// A layer: its state (through GMatStateControl), colours and texture; Apply writes them.
	/// </summary>
	public class LayerProp : UruSynchedObjProp
	{
		private plLayer myLayer;
		private GMatStateControl ctlState;
		private TextBox txtDiffuse, txtEmissive, txtAmbient, txtSpecular, txtOpacity;
		private UruRef refTexture;

		public LayerProp(plLayer layer, Form parent) : base(layer, parent)
		{
			myLayer = layer;
			txtDiffuse = AddColour("Diffuse (R, G, B, A):", layer.Diffuse);
			txtEmissive = AddColour("Emissive (R, G, B, A):", layer.Emissive);
			txtAmbient = AddColour("Ambient (R, G, B, A):", layer.Ambient);
			txtSpecular = AddColour("Specular (R, G, B, A):", layer.Specular);
			txtOpacity = AddColour("Opacity:", layer.Opacity);
			refTexture = AddRef("Texture:", layer.Texture);
			refTexture.AllowedTypes = new short[] { (short)ObjectType.MipMap, (short)ObjectType.CubicEnvironMap };
			refTexture.ObjectChanged += new ObjectChangedDelegate(ref_ObjectChanged);
			// Placed 8 pixels below the texture row, so it must be added after that row; the
			// window is then sized to hold it.
			ctlState = new GMatStateControl(layer.State);
			ctlState.Location = new Point(8, refTexture.Bottom + 8);
			ctlState.StateChanged += new EventHandler(value_Changed);
			pnlProperties.Controls.Add(ctlState);
			ClientSize = new Size(ctlState.Right + 16, ctlState.Bottom + 40);
		}

		/// <summary>
		/// Values are shown with the invariant culture, so the decimal point is always '.', which
		/// matches what Floats parses.
		/// </summary>
		private TextBox AddColour(string caption, params float[] values)
		{
			TextBox txt = AddField(caption, string.Join(", ", values.Select(v => v.ToString(CultureInfo.InvariantCulture))));
			txt.ReadOnly = false;
			txt.TextChanged += new EventHandler(value_Changed);
			return txt;
		}

		private TextBox AddColour(string caption, hsRGBA colour)
		{
			return AddColour(caption, colour.X, colour.Y, colour.Z, colour.W);
		}

		private static float[] Floats(TextBox txt)
		{
			// Splits on commas only and trims each part; for example, "1, 0.5, 0, 1" gives four
			// floats.
			return txt.Text.Split(',').Select(v => float.Parse(v.Trim(), CultureInfo.InvariantCulture)).ToArray();
		}

		private static hsRGBA Colour(TextBox txt)
		{
			float[] v = Floats(txt);
			// Uses the first four values of the box and ignores any extra values.
			return new Microsoft.DirectX.Vector4(v[0], v[1], v[2], v[3]);
		}

		private void value_Changed(object sender, EventArgs e)
		{
			Changed();
		}

		private void ref_ObjectChanged(UruObjectDesc uod)
		{
			Changed();
		}

		protected override void cmdApply_Click(object sender, EventArgs e)
		{
			// The state comes from the GMatStateControl, which raises StateChanged when it is
			// edited.
			myLayer.State = ctlState.GMatState;
			myLayer.Diffuse = Colour(txtDiffuse);
			myLayer.Emissive = Colour(txtEmissive);
			myLayer.Ambient = Colour(txtAmbient);
			myLayer.Specular = Colour(txtSpecular);
			// Opacity takes the first value of its box.
			myLayer.Opacity = Floats(txtOpacity)[0];
			myLayer.Texture.Exists = refTexture.SelectedObject.ObjectName.Text.Length > 0;
			myLayer.Texture.ObjectDesc = refTexture.SelectedObject;
			base.cmdApply_Click(sender, e);
		}
	}

	/// <summary>
	/// The fields below are read-only and nothing in this window calls Changed, so Apply stays
	/// disabled.
	/// </summary>
	public class SimulationInterfaceProp : UruObjectProperties
	{
		public SimulationInterfaceProp(plSimulationInterface sim, Form parent) : base(sim, parent)
		{
			AddRef("Parent:", sim.parent);
			AddRef("Physical:", sim.reference);
		}
	}

	public class AudioInterfaceProp : UruSynchedObjProp
	{
		public AudioInterfaceProp(plAudioInterface audio, Form parent) : base(audio, parent)
		{
			AddRef("Scene Object:", audio.SceneObject);
			AddRef("Audible:", audio.soundlink);
		}
	}

	public class VolumeSensorConditionalObjectProp : UruObjectProperties
	{
		public VolumeSensorConditionalObjectProp(plVolumeSensorConditionalObject sensor, Form parent) : base(sensor, parent)
		{
			AddField("Direction:", sensor.Direction.ToString());
		}
	}

	public class ActivatorProp : UruSynchedObjProp
	{
		public ActivatorProp(plActivatorConditionalObject activator, Form parent) : base(activator, parent)
		{
			// These values are shown as text only and are not written back.
			AddField("Satisfied:", activator.Satisfied.ToString());
			AddField("Toggle:", activator.Toggle.ToString());
			AddRefList("Activators:", activator.Activators, null);
		}
	}

	public class ClothingItemProp : UruObjectProperties
	{
		public ClothingItemProp(plClothingItem item, Form parent) : base(item, parent)
		{
			AddField("Item Name:", item.ItemName.Text);
			AddField("Friendly Name:", item.FriendlyName.Text);
			AddField("Group / Type:", item.ClothingGroup + " / " + item.ClothingType);
			AddField("Attributes:", item.AttributeList.Text);
			// Each feature is shown as its name and texture count, for example "Hair (2)".
			AddField("Features:", string.Join(", ", item.Features.Select(f => f.FeatureName.Text + " (" + f.TextureCount + ")")));
			AddRef("Icon:", item.Icon);
			AddRef("High Quality:", item.HQ);
			AddRef("Medium Quality:", item.MQ);
			AddRef("Low Quality:", item.LQ);
			AddRef("Accessory:", item.ClothingItem);
		}
	}
}
