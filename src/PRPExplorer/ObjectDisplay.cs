/*
 * Defines two Direct3D viewer windows built on GraphicsSample, whose overrides set up, animate,
 * draw and release device resources. ObjectDisplay collects the mesh subsets a draw interface
 * selects from its drawable spans. It loads vertex and index buffers keyed by span name and mesh
 * or surface index, fits the camera to the subsets' combined bounds, and turns the model with an
 * arc ball. EnvironDisplay draws six cube-map faces as screen-space quads laid out as a cross.
 * Both redraw on their panel's Paint event.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;
using Solririo.PRPExplorer.PRPClasses;

namespace Solririo.PRPExplorer
{
	/// <summary>
	/// The 3D view of one scene object: the subsets of its drawable spans that its draw
	/// interface names, turned with the mouse.
	/// </summary>
	internal class ObjectDisplay : GraphicsSample
	{
		private Panel RenderPanel;
		private GraphicsArcBall arcBall;
		private plDrawInterface drawInterface;
		internal ArrayList subsets = new ArrayList();	// MeshSubset
		internal Hashtable vb = new Hashtable();		// span + mesh index -> VertexBuffer
		internal Hashtable ib = new Hashtable();		// span + mesh + surface index -> IndexBuffer
		private Matrix model = Matrix.Identity;		// centres the object and turns it with the arc ball
		private Matrix turn = Matrix.Identity;		// the turns of the drags that have ended
		private Vector3 min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
		private Vector3 max = new Vector3(float.MinValue, float.MinValue, float.MinValue);

		public ObjectDisplay(Form parent)
		{
			RenderPanel = new Panel();
			RenderPanel.Dock = DockStyle.Fill;
			RenderPanel.Paint += new PaintEventHandler(RenderPanel_Paint);
			RenderPanel.MouseMove += new MouseEventHandler(RenderPanel_MouseMove);
			RenderPanel.MouseUp += new MouseEventHandler(RenderPanel_MouseUp);
			Controls.Add(RenderPanel);
			ClientSize = new Size(400, 300);
			if (parent != null && parent.IsMdiContainer)
				MdiParent = parent;
			enumerationSettings.AppRequiresWindowed = true;
			enumerationSettings.AppUsesDepthBuffer = true;
			RenderTarget = RenderPanel;
			arcBall = new GraphicsArcBall(RenderPanel, true);
		}

		/// <summary>
		/// A DirectXException while creating the graphics becomes a false return.
		/// </summary>
		public bool InitializeGraphics(plDrawInterface di, string name)
		{
			drawInterface = di;
			Text = name;
			try
			{
				return CreateGraphicsSample();
			}
			catch (DirectXException)
			{
				return false;
			}
		}

		protected override void InitializeDeviceObjects()
		{
			// DrawableSpans and MeshGroupIndex are parallel: entry c names a span object, looked
			// up by name in its page, and the group of subsets to draw from it.
			for (int c = 0; c < drawInterface.DrawableSpans.Length; c++)
			{
				int g = drawInterface.MeshGroupIndex[c];
				UruPrpUtils.UruObjectDesc desc = drawInterface.DrawableSpans[c].ObjectDesc;
				plDrawableSpans span = (plDrawableSpans)((PrpPage)MainForm.prpIDs[desc.PageId]).GetObject(desc.ObjectType, desc.ObjectName.Text);
				// A span that isn't found, or a group index out of range, is skipped rather than
				// treated as an error.
				if (span == null || g < 0 || g >= span.SubsetGroups.Length)
					continue;
				foreach (int index in span.SubsetGroups[g].indexes)
				{
					MeshSubset ss = span.Subsets[index];
					MeshData mesh = span.Meshes[ss.meshindex];
					// Subsets of the same mesh share one vertex buffer, and subsets of the same
					// surface share one index buffer; each buffer is made on first use.
					string meshKey = desc.ObjectName.Text + ss.meshindex;
					if (!vb.Contains(meshKey))
					{
						VertexBuffer v = new VertexBuffer(typeof(UruTexVertex), mesh.vertexCount, device, Usage.WriteOnly, UruTexVertex.Format, Pool.Managed);
						mesh.vertices.CopyTo((UruTexVertex[])v.Lock(0, LockFlags.None), 0);
						v.Unlock();
						vb.Add(meshKey, v);
					}
					string surfaceKey = meshKey + ":" + ss.surfaceindex;
					if (!ib.Contains(surfaceKey))
					{
						short[] indices = mesh.surfaces[ss.surfaceindex].indices;
						IndexBuffer i = new IndexBuffer(typeof(short), indices.Length, device, Usage.WriteOnly, Pool.Managed);
						indices.CopyTo((short[])i.Lock(0, LockFlags.None), 0);
						i.Unlock();
						ib.Add(surfaceKey, i);
					}
					// The bounds grow by the subset's min and max corners, taken through its first
					// transform.
					min = Vector3.Minimize(min, GraphicsUtility.V3Transform(ss.Min, ss.transform[0]));
					max = Vector3.Maximize(max, GraphicsUtility.V3Transform(ss.Max, ss.transform[0]));
					subsets.Add(ss);
				}
			}
		}

		protected override void RestoreDeviceObjects(object sender, EventArgs e)
		{
			device.RenderState.Lighting = true;
			device.RenderState.ZBufferEnable = true;
			device.RenderState.Ambient = Color.Gray;
			GraphicsUtility.InitLight(device.Lights[0], LightType.Directional, 0.0f, -1.0f, 1.0f);
			device.Lights[0].Update();
			device.Lights[0].Enabled = true;
			arcBall.SetWindow(device.PresentationParameters.BackBufferWidth, device.PresentationParameters.BackBufferHeight, 1.0f);
		}

		protected override void FrameMove()
		{
			// For example, bounds (0,0,0) to (4,4,2) give centre (2,2,1) and radius 3, so the
			// camera sits at z = -9 with near plane 0.03 and far plane 30. Small objects still get
			// a radius of at least 1.
			Vector3 centre = max + min;
			centre.Scale(0.5f);
			float radius = Math.Max((max - min).Length() / 2, 1.0f);
			float ratio = (float)device.PresentationParameters.BackBufferWidth / device.PresentationParameters.BackBufferHeight;
			device.Transform.Projection = Matrix.PerspectiveFovLH((float)(Math.PI / 4), ratio, radius / 100, radius * 10);
			device.Transform.View = Matrix.LookAtLH(new Vector3(0, 0, -3 * radius), new Vector3(), new Vector3(0, 1, 0));
			// The object is moved to the origin, turned by the finished drags, then turned by the
			// drag in progress.
			model = Matrix.Translation(-centre.X, -centre.Y, -centre.Z) * turn * arcBall.RotationDeltaMatrix;
		}

		protected override void Render()
		{
			device.Clear(ClearFlags.Target | ClearFlags.ZBuffer, MainForm.ClearColor.ToArgb(), 1.0f, 0);
			device.BeginScene();
			device.VertexFormat = UruTexVertex.Format;
			device.Material = GraphicsUtility.InitMaterial(Color.LightGray);
			foreach (MeshSubset ss in subsets)
			{
				string meshKey = ss.Parent + ss.meshindex;
				// Each subset's own first transform is applied before the shared model turn.
				device.Transform.World = ss.transform[0] * model;
				device.SetStreamSource(0, (VertexBuffer)vb[meshKey], 0);
				device.Indices = (IndexBuffer)ib[meshKey + ":" + ss.surfaceindex];
				// tricount counts indices, so 36 gives 12 triangles; vertoffset and vertcount
				// bound the vertices those indices reach.
				device.DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, ss.vertoffset, ss.vertcount, ss.trioffset, ss.tricount / 3);
			}
			device.EndScene();
		}

		protected override void DeleteDeviceObjects(object sender, EventArgs e)
		{
			foreach (VertexBuffer v in vb.Values)
				v.Dispose();
			foreach (IndexBuffer i in ib.Values)
				i.Dispose();
		}

		private void RenderPanel_Paint(object sender, PaintEventArgs e)
		{
			Render3DEnvironment();
		}

		private void RenderPanel_MouseMove(object sender, MouseEventArgs e)
		{
			// The panel redraws only while a button is held. The arc ball's handler on the same
			// panel updates its matrices before the queued paint runs.
			if (e.Button != MouseButtons.None)
				RenderPanel.Invalidate();
		}

		private void RenderPanel_MouseUp(object sender, MouseEventArgs e)
		{
			// The finished drag's rotation is folded into turn and then cleared. The next drag
			// restarts from its own press point, so it adds to the turn instead of replacing it.
			turn *= arcBall.RotationDeltaMatrix;
			arcBall.ClearDelta();
		}
	}

	/// <summary>
	/// The six faces of a cubic environment map, laid out as an unfolded cube.
	/// </summary>
	internal class EnvironDisplay : GraphicsSample
	{
		private const int FaceSize = 128;
		// Column and row of each face in the cross: left, right, front, back, top, bottom.
		private static readonly int[,] Layout = { { 0, 1 }, { 2, 1 }, { 1, 1 }, { 3, 1 }, { 1, 0 }, { 1, 2 } };
		private Panel RenderPanel;
		private plMipMap[] faces;
		internal Texture[] textures = new Texture[6];
		internal VertexBuffer vb;

		public EnvironDisplay()
		{
			RenderPanel = new Panel();
			RenderPanel.Dock = DockStyle.Fill;
			RenderPanel.Paint += new PaintEventHandler(RenderPanel_Paint);
			Controls.Add(RenderPanel);
			// Four faces across and three down, 128 pixels each, give a 512 by 384 client area.
			ClientSize = new Size(4 * FaceSize, 3 * FaceSize);
			enumerationSettings.AppRequiresWindowed = true;
			enumerationSettings.AppUsesDepthBuffer = false;
			RenderTarget = RenderPanel;
		}

		public bool InitializeGraphics(plMipMap[] cubeFaces, string title)
		{
			faces = cubeFaces;
			Text = title;
			try
			{
				return CreateGraphicsSample();
			}
			catch (DirectXException)
			{
				return false;
			}
		}

		protected override void InitializeDeviceObjects()
		{
			vb = new VertexBuffer(typeof(CustomVertex.TransformedColoredTextured), 24, device, Usage.WriteOnly, CustomVertex.TransformedColoredTextured.Format, Pool.Default);
			CustomVertex.TransformedColoredTextured[] verts = (CustomVertex.TransformedColoredTextured[])vb.Lock(0, 0);
			for (int f = 0; f < 6; f++)
			{
				// The stream is rewound first because earlier reads may have left its position
				// anywhere.
				faces[f].textureStream.Seek(0, SeekOrigin.Begin);
				textures[f] = TextureLoader.FromStream(device, faces[f].textureStream);
				float x = Layout[f, 0] * FaceSize, y = Layout[f, 1] * FaceSize;
				for (int v = 0; v < 4; v++)
				{
					// Vertex v has u = v & 1 and w = v >> 1, giving corners (0,0), (1,0), (0,1),
					// (1,1) in triangle-strip order. Positions are pre-transformed pixels, so no
					// matrices are needed.
					int u = v & 1, w = v >> 1;
					verts[f * 4 + v].Position = new Vector4(x + u * FaceSize, y + w * FaceSize, 0.5f, 1.0f);
					verts[f * 4 + v].Tu = u;
					verts[f * 4 + v].Tv = w;
					verts[f * 4 + v].Color = Color.White.ToArgb();
				}
			}
			vb.Unlock();
		}

		protected override void Render()
		{
			device.Clear(ClearFlags.Target, MainForm.ClearColor.ToArgb(), 1.0f, 0);
			device.BeginScene();
			device.VertexFormat = CustomVertex.TransformedColoredTextured.Format;
			device.SetStreamSource(0, vb, 0);
			for (int f = 0; f < 6; f++)
			{
				device.SetTexture(0, textures[f]);
				// Each face is two strip triangles, starting at its first vertex, f * 4.
				device.DrawPrimitives(PrimitiveType.TriangleStrip, f * 4, 2);
			}
			device.EndScene();
		}

		protected override void DeleteDeviceObjects(object sender, EventArgs e)
		{
			foreach (Texture t in textures)
				if (t != null)
					t.Dispose();
			if (vb != null)
				vb.Dispose();
		}

		private void RenderPanel_Paint(object sender, PaintEventArgs e)
		{
			Render3DEnvironment();
		}
	}
}
