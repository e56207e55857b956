/*
 * Builds a small temporary page file, opens it, and checks how its textures, meshes and scene load
 * and display. Each test starts from Page(), which writes the sample objects plus four extra
 * textures and registers the opened page. The test then fetches objects by type number and name,
 * asserts on the streams or viewer state they produce, and closes the page. Viewers are created
 * under an MDI parent, and their private fields and handlers are reached by reflection through
 * Ui's helpers.
 */
using System;
using System.Collections;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;
using Solririo.PRPExplorer;
using Solririo.PRPExplorer.PRPClasses;
using Xunit;
using static Solririo.UruPrpUtils;
using static Solririo.Tests.TestPage;

namespace Solririo.Tests
{
	public class ViewerTests
	{
		/// <summary>
		/// Stored as the Photo mipmap's data; the stream read back must equal these bytes exactly.
		/// </summary>
		static readonly byte[] Jpeg = { 0xFF, 0xD8, 0xFF, 0xE0, 1, 2, 3 };

		static PrpPage Page()
		{
			string path = Write(Temp("Teledahn_District_Shroom.prp"), "Teledahn", "Shroom", SampleObjects().Concat(new[] {
				Obj(ObjectType.MipMap, "Dxt5", MipMap(1, 5, 8, 8, 1, Enumerable.Range(0, 64).Select(i => (byte)i).ToArray())),
				Obj(ObjectType.MipMap, "Argb", MipMap(0, 0, 2, 2, 1, new byte[16])),
				Obj(ObjectType.MipMap, "Photo", MipMap(2, 0, 2, 2, 1, Jpeg)),
				Obj(ObjectType.CubicEnvironMap, "Sky", CubicEnvironMap()),
			}));
			PrpPage page = new PrpPage(path);
			// A new table replaces the static one, so only this page is registered; this shared
			// static is one reason tests must not run in parallel.
			MainForm.prpIDs = new Hashtable { { page.PageId, page } };
			return page;
		}

		static Form Parent()
		{
			// Viewers open as MDI children of this form, which the tests read back from
			// MdiChildren.
			return new Form { IsMdiContainer = true };
		}

		[Fact]
		public void MipMapsBecomeDdsOrJpegStreams()
		{
			PrpPage page = Page();
			byte[] dxt1 = ((plMipMap)page.GetObject(4, "DoorTex")).textureStream.ToArray();
			// A DDS stream is the four-byte magic plus a header, 128 bytes in all; height sits at
			// offset 12, width at 16, and the format code at 84.
			Assert.Equal("DDS ", Encoding.ASCII.GetString(dxt1, 0, 4));
			Assert.Equal(new[] { 4, 4 }, new[] { BitConverter.ToInt32(dxt1, 12), BitConverter.ToInt32(dxt1, 16) });
			Assert.Equal("DXT1", Encoding.ASCII.GetString(dxt1, 84, 4));
			// A 4x4 DXT1 texture is one 8-byte block, hence 128 + 8.
			Assert.Equal(128 + 8, dxt1.Length);

			byte[] dxt5 = ((plMipMap)page.GetObject(4, "Dxt5")).textureStream.ToArray();
			Assert.Equal("DXT5", Encoding.ASCII.GetString(dxt5, 84, 4));
			// The 64 compressed bytes follow the header unchanged.
			Assert.Equal(Enumerable.Range(0, 64).Select(i => (byte)i), dxt5.Skip(128));

			byte[] argb = ((plMipMap)page.GetObject(4, "Argb")).textureStream.ToArray();
			// Uncompressed images carry pixel-format flags at offset 80 and a 32-bit pixel size at
			// 88; 2x2 pixels of four bytes each give the 16 data bytes.
			Assert.Equal(0x41u, BitConverter.ToUInt32(argb, 80));
			Assert.Equal(32u, BitConverter.ToUInt32(argb, 88));
			Assert.Equal(128 + 16, argb.Length);

			Assert.Equal(Jpeg, ((plMipMap)page.GetObject(4, "Photo")).textureStream.ToArray());

			// The header's size is what it writes, so an imported image is stored without slack.
			foreach (string name in new[] { "DoorTex", "Argb", "Photo" })
			{
				plMipMap m = (plMipMap)page.GetObject(4, name);
				// The header field is private to plBitmap, so it is read by reflection.
				object header = typeof(plBitmap).GetField("header", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(m);
				int size = (int)header.GetType().GetProperty("Size").GetValue(header);
				int image = (int)header.GetType().GetField("ImageSize").GetValue(header);
				// The header's size plus the image size must cover the object's data exactly, with
				// no bytes left over.
				Assert.Equal(m.ObjectData.Length - image, size);
			}
			page.Close();
		}

		[Fact]
		public void TextureAndEnvironMapViewersOpen()
		{
			PrpPage page = Page();
			Form parent = Parent();
			((plMipMap)page.GetObject(4, "Dxt5")).Display(parent);
			((plCubicEnvironMap)page.GetObject(5, "Sky")).Display(parent);
			// Each title joins the object name and its texture format; the cube map here is DXT1.
			Assert.Equal(new[] { "Dxt5 - DXT5", "Sky - DXT1" }, parent.MdiChildren.Select(f => f.Text));
			EnvironDisplay env = (EnvironDisplay)parent.MdiChildren[1];
			// Each face stream is the 128-byte header plus 8 bytes of data.
			Assert.All(env.textures, t => Assert.Equal(128 + 8, t.Data.Length));
			parent.Close();
			page.Close();
		}

		[Fact]
		public void DrawableSpansParseTheirMesh()
		{
			PrpPage page = Page();
			plDrawableSpans spans = (plDrawableSpans)page.GetObject(0x4C, "Spans");
			Assert.Equal("DoorMat", spans.Materials[0].ToString());
			Assert.Equal(new[] { 0 }, spans.SubsetGroups[0].indexes);
			Assert.Equal(3, spans.Subsets[0].vertcount);
			// The mesh is one triangle: three vertices joined by indices 0, 1 and 2.
			MeshData mesh = spans.Meshes[0];
			Assert.Equal(3, mesh.vertexCount);
			Assert.Equal(new[] { 0f, 1f, 0f }, mesh.vertices.Select(v => v.X));
			Assert.Equal(new[] { 0f, 0f, 1f }, mesh.vertices.Select(v => v.Y));
			Assert.Equal(new short[] { 0, 1, 2 }, mesh.surfaces[0].indices);
			page.Close();
		}

		[Fact]
		public void ObjectViewerFillsBuffersFromMeshes()
		{
			PrpPage page = Page();
			ObjectDisplay d = new ObjectDisplay(Parent());
			Assert.True(d.InitializeGraphics((plDrawInterface)page.GetObject(0x16, "DoorDraw"), "Door"));
			// The viewer keeps its vertex and index buffers in tables; the single mesh on the page
			// gives one of each.
			UruTexVertex[] vertices = (UruTexVertex[])((VertexBuffer)d.vb.Values.Cast<object>().Single()).Data;
			Assert.Equal(new[] { 0f, 1f, 0f }, vertices.Select(v => v.X));
			Assert.Equal(new short[] { 0, 1, 2 }, (short[])((IndexBuffer)d.ib.Values.Cast<object>().Single()).Data);
			d.Render3DEnvironment();
			// The model matrix is taken after one render, before any drag.
			Matrix still = (Matrix)Ui.Field(d, "model");
			// A drag, then one back: the second turn starts where the first ended, so the two undo each other.
			Control panel = (Control)Ui.Field(d, "RenderPanel");
			foreach (int[] drag in new[] { new[] { 40, 60 }, new[] { 60, 40 } })
			{
				Mouse(panel, "OnMouseDown", drag[0]);
				Mouse(panel, "OnMouseMove", drag[1]);
				Mouse(panel, "OnMouseUp", drag[1]);
			}
			d.Render3DEnvironment();
			Matrix turned = (Matrix)Ui.Field(d, "model");
			// Only M11 and M13 are compared, to four decimals, which leaves room for rounding
			// across the two turns.
			Assert.Equal(still.M11, turned.M11, 4);
			Assert.Equal(still.M13, turned.M13, 4);
			page.Close();
		}

		static void Mouse(Control c, string handler, int x)
		{
			// Calls Control's protected handler directly with a left-button event; y stays at 30,
			// so only x changes between events.
			typeof(Control).GetMethod(handler, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
				.Invoke(c, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, 30, 0) });
		}

		[Fact]
		public void AgeViewerLoadsSceneRendersAndTogglesStates()
		{
			PrpPage page = Page();
			AgeViewer viewer = new AgeViewer(Parent());
			Assert.True(viewer.InitializeGraphics((plSceneNode)page.GetObject(0, "Teledahn_District_Shroom")));
			object subset = ((ArrayList)Ui.Field(viewer, "subset")).Cast<object>().Single();
			// The subset comparer must rank an item equal to itself.
			Assert.Equal(0, ((IComparer)Ui.Field(viewer, "scomp")).Compare(subset, subset));
			// One texture and one material are loaded for the scene.
			Assert.Single((Hashtable)Ui.Field(viewer, "tex"));
			Assert.Single((Hashtable)Ui.Field(viewer, "mtrl"));
			viewer.Render3DEnvironment();
			// Each key is pressed once; afterwards six modes are on and culling is off.
			foreach (char key in "wcmdbotg+-")
			{
				typeof(AgeViewer).GetMethod("AgeViewer_KeyPress", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
					.Invoke(viewer, new object[] { viewer, new KeyPressEventArgs(key) });
			}
			foreach (string state in new[] { "bWire", "bMat", "bText", "bBlend", "bOrtho", "bTopDown" })
				Assert.True((bool)Ui.Field(viewer, state), state);
			Assert.False((bool)Ui.Field(viewer, "bCull"));
			viewer.Render3DEnvironment();
			CustomVertex.PositionOnly[] grid = (CustomVertex.PositionOnly[])((VertexBuffer)Ui.Field(viewer, "Gvb")).Data;
			// After the second render, the grid's vertex buffer holds 400 at these coordinates.
			Assert.Equal(new[] { 400f, 400f, 400f, 400f }, new[] { grid[100].Y, grid[101].X, grid[203].X, grid[203].Y });
			page.Close();
		}

		[Fact]
		public void FrustumTellsSpheresInViewFromOthers()
		{
			Frustum f = new Frustum(null);
			// A 45° field of view, square aspect, near plane at 1 and far plane at 100, with the
			// eye at the origin looking along +z.
			f.CalculateFrustum(Matrix.PerspectiveFovLH((float)Math.PI / 4, 1, 1, 100), Matrix.LookAtLH(new Vector3(), new Vector3(0, 0, 1), new Vector3(0, 1, 0)));
			Assert.True(f.SphereInFrustum(0, 0, 10, 1));
			Assert.False(f.SphereInFrustum(0, 0, -10, 1));
			// z = 200 lies past the far plane at 100.
			Assert.False(f.SphereInFrustum(0, 0, 200, 1));
			// At z = 10 the view reaches about 4.1 to each side (10 × tan 22.5°), so x = 50 is
			// outside; a radius of 50 reaches back in.
			Assert.False(f.SphereInFrustum(50, 0, 10, 1));
			Assert.True(f.SphereInFrustum(50, 0, 10, 50));
		}
	}
}
