/*
 * Renders a scene node's drawable geometry in a Direct3D window and lets the user orbit, pan and
 * toggle render modes. InitializeGraphics stores the node and starts the sample, and
 * InitializeDeviceObjects walks the node's scene objects through draw interfaces to drawable
 * spans. Along the way it fills string-keyed tables of vertex buffers, index buffers, materials,
 * texture transforms, textures, blend matrices and space trees, plus a flat subset list. Each
 * frame FrameMove moves the camera from the arc ball, marks subsets against the frustum through
 * the space trees and sorts them. Render then draws blend boxes under the cursor when enabled, the
 * visible subsets using the same keys, the grid and debug text, while the key and mouse handlers
 * flip shared flags and call PaintMe to redraw.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;
using Solririo.PRPExplorer.PRPClasses;
using static Solririo.UruPrpUtils;
using System.IO;

namespace Solririo.PRPExplorer
{
	// The 3d render space for an Age
	internal class AgeViewer : GraphicsSample
	{
		#region Graphical Constants
		/// <summary>
		/// Near and far planes are used by both the perspective and the orthographic projection.
		/// </summary>
		const float Z_CLIP_NEAR = 1.0f;
		const float Z_CLIP_FAR = 15000.0f;
		/// <summary>
		/// Linear fog runs from 12000 to 14500, so geometry is fully fogged 500 units before the
		/// far plane clips it at 15000.
		/// </summary>
		const float FOG_START = 12000.0f;
		const float FOG_END = 14500.0f;
		/// <summary>
		/// Number of grid cells per side; the grid buffer holds GRID_SIZE + 1 lines in each
		/// direction, which is 51 here.
		/// </summary>
		const int GRID_SIZE = 50;
		#endregion
		#region Age Specific Variables
		/// <summary>
		/// Fills the form and is the Direct3D render target; its mouse events drive the arc ball,
		/// cursor picking and repaints.
		/// </summary>
		System.Windows.Forms.Panel ScrollPanel;
		System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Set by InitializeGraphics before the sample is created; InitializeDeviceObjects reads
		/// its scene objects.
		/// </summary>
		plSceneNode myNode;
		ArrayList subset;			// The arraylist of subsets to render to form the Age.
		/// <summary>
		/// Keyed by span name followed directly by mesh index; index buffer keys add ':' and the
		/// surface index to that, and Render rebuilds both keys from each subset's Parent.
		/// </summary>
		Hashtable vb;				// Hashtable of vertex buffers.
		Hashtable ib;				// Hashtable of index buffers.
		/// <summary>
		/// Materials and texture transforms share the key made of span name, ':' and material
		/// index.
		/// </summary>
		Hashtable mtrl;				// Materials
		Hashtable mtrltrans;		// Material Transforms
		Hashtable tex;				// textures
		/// <summary>
		/// Keyed by span name, ':' and blend index, and filled only for subsets whose BlendFlag is
		/// 2.
		/// </summary>
		Hashtable blends;			// blend matrices
		/// <summary>
		/// Keyed by span name; ProcessNode walks each tree every frame to set subset visibility and
		/// distance.
		/// </summary>
		Hashtable spacetree;		// spacetrees
		GraphicsArcBall	arcBall;	// Arc Ball
		SpanComp	scomp = new SpanComp();			// Comparer for sorting the subsets
		bool bCull = true;			// Backface culling
		bool bWire;					// Wireframe rendering
		bool bMat;					// Render materials
		bool bText;					// Render debug text
		bool bBlend;				// Render Blend Planes
		bool bOrtho;				// Render Orthographically
		bool bTopDown;				// Top down view.
		/// <summary>
		/// Cursor in panel pixels with Y counted from the bottom edge; it is only updated while
		/// blend boxes are shown.
		/// </summary>
		System.Drawing.Point ptCursor = new System.Drawing.Point();		// The screen position of the mouse pointer
		#endregion
		#region Rendering Variables
		Microsoft.DirectX.Direct3D.Font DebugText;				// Debug text font
		Sprite DebugSprite;			// Debug text sprite
		Frustum frustum;			// Class for testing the frustum
		/// <summary>
		/// Flipped between 0 and 1 by the 's' key.
		/// </summary>
		int state;					// State of the blend renderer
		VertexBuffer BBvb;			// Blend Box Vertex Buffer
		VertexBuffer Gvb;			// Grid Vertex Buffer
		IndexBuffer BBib;			// Blend Box Index Buffer
		/// <summary>
		/// Multiplies the back buffer size to give the orthographic view volume, so larger values
		/// show more of the scene.
		/// </summary>
		float OrthoZoom = 1.0F;		// Orthographic Zoom
		GridState gstate;			// state of the Grid
		#endregion
		#region Render World Variables
		/// <summary>
		/// Camera position: it starts at the center of the combined span bounds and FrameMove adds
		/// arc ball pan offsets to it.
		/// </summary>
		Vector3 location;			// The location (position) for the age. Used for rendering.
		/// <summary>
		/// Committed view direction; FrameMove and the right button release fold arc ball rotation
		/// deltas into it.
		/// </summary>
		Vector3 direction = new Vector3(0, 0, 1);	// The direction for the age. Used for rendering
		Matrix  mDir;				// The direction that the age is facing. Used for rendering.
		Matrix  mGrid;				// Grid Matrix
		/// <summary>
		/// Rebuilt at the start of each Render from bOrtho; FrameMove builds the frustum from the
		/// value left by the previous Render.
		/// </summary>
		Matrix proj;				// The proj matrix
		Matrix view;				// The view matrix
		#endregion
		#region GridState Enum
		/// <summary>
		/// Cycled Off, Far, Near by the 'g' key; Render only checks whether it is Off.
		/// </summary>
		private enum GridState
		{
			Off,
			Far,
			Near
		}
		#endregion
		#region Construction
		public AgeViewer()
		{
			InitializeComponent();
		}
		/// <summary>
		/// Makes this form an MDI child whose panel is the windowed render target with a depth
		/// buffer; the parameterless constructor only builds the controls.
		/// </summary>
		public AgeViewer(System.Windows.Forms.Form parent)
		{
			InitializeComponent();
			MdiParent = parent;
			enumerationSettings.AppRequiresWindowed = true;
			this.isUsingMenus = false;
			RenderTarget = ScrollPanel;
			arcBall = new GraphicsArcBall(ScrollPanel, true);
			arcBall.Radius = 100;
			mDir = Matrix.Identity;

			enumerationSettings.AppUsesDepthBuffer = true;
		}
		protected override void Dispose( bool disposing )
		{
			if (disposing)
				if (components != null)
					components.Dispose();
			base.Dispose( disposing );
		}
		#region InitializeComponent
        /// <summary>
        /// Wires the panel's paint and mouse events and the form's resize, key and closing events
        /// to the handlers below.
        /// </summary>
        void InitializeComponent()
        {
			this.ScrollPanel = new System.Windows.Forms.Panel();
			this.SuspendLayout();
			// 
			// ScrollPanel
			// 
			this.ScrollPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ScrollPanel.Location = new System.Drawing.Point(0, 0);
			this.ScrollPanel.Name = "ScrollPanel";
			this.ScrollPanel.Size = new System.Drawing.Size(400, 300);
			this.ScrollPanel.TabIndex = 0;
			this.ScrollPanel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ScrollPanel_MouseUp);
			this.ScrollPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.PaintMe);
			this.ScrollPanel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ScrollPanel_MouseMove);
			// 
			// AgeViewer
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(400, 300);
			this.Controls.Add(this.ScrollPanel);
			this.Name = "ourRenderTarget";
			this.Text = "";
			this.Resize += new System.EventHandler(this.AgeViewer_Resize);
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.AgeViewer_KeyPress);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.AgeViewer_Closing);
			this.ResumeLayout(false);
		}
		#endregion InitializeComponent
		#endregion Construction
		#region Events
		/// <summary>
		/// Renders a frame only while the sample is active; the other handlers call it directly
		/// with null arguments to force a redraw.
		/// </summary>
		protected void PaintMe(object sender, PaintEventArgs e)
		{
			if (active)
				Render3DEnvironment();
		}
		private void AgeViewer_Resize(object sender, EventArgs e)
		{
			if (active)
				PaintMe(sender, null);
		}
		/// <summary>
		/// A move with any button held is an arc ball drag and just repaints. With no button held,
		/// the cursor is stored and a repaint done only in blend mode, so box picking follows the
		/// mouse.
		/// </summary>
		private void ScrollPanel_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (active)
			{
				if (e.Button != 0)
				{
					PaintMe(sender, null);
					return;
				}
				else
				{
					if (this.bBlend == true)
					{
						ptCursor.X = e.X;
						// Flips Y to bottom-up so Render's 2*y/height - 1 maps the bottom edge to
						// -1 and the top to +1; with height 300, e.Y 0 becomes 300 and maps to +1.
						ptCursor.Y = ScrollPanel.Height - e.Y;
						PaintMe(sender, null);
					}
				}
			}
		}
		/// <summary>
		/// Any button release clears the arc ball delta. A right button release first folds the
		/// inverse of the rotation delta into direction so the turn persists after the drag.
		/// </summary>
		private void ScrollPanel_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button != 0)
			{
				if (e.Button == System.Windows.Forms.MouseButtons.Right)
				{
					Matrix translation = Matrix.Invert(arcBall.RotationDeltaMatrix);
					// Looking toward negative Z, the delta is rebuilt as pitch and yaw only, with
					// the same steps FrameMove uses for its preview.
					if (direction.Z < 0)
					{
						Vector3 v = Vector3.TransformNormal(new Vector3(0, 0, 1), translation);
						v.Normalize();
						float vx = (float)Math.Asin(v.Y);
						float vy = (float)Math.Asin(v.X);
						translation = Matrix.RotationYawPitchRoll(vy, vx, 0);
					}
					direction.TransformNormal(translation);
				}
				this.arcBall.ClearDelta();
			}
		}
		/// <summary>
		/// Each recognized key flips one render flag or setting and repaints; other keys do
		/// nothing.
		/// </summary>
		private void AgeViewer_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (e.KeyChar == 'w')
			{
				this.bWire = !this.bWire;
				PaintMe(sender, null);
			}
			else
				if (e.KeyChar == 'c')
				{
					this.bCull = !this.bCull;
					PaintMe(sender, null);
				}
			else
				if (e.KeyChar == 's')
				{
					// XOR with 1 alternates the value between 0 and 1.
					this.state = 1 ^ this.state;
					PaintMe(sender, null);
				}
			else
				if (e.KeyChar == 'm')
				{
					this.bMat = !this.bMat;
					PaintMe(sender, null);
				}
			else
				if (e.KeyChar == 'd')
				{
					this.bText = !this.bText;
					PaintMe(sender, null);
				}
			else
				if (e.KeyChar == 'b')
				{
					this.bBlend = !this.bBlend;
					PaintMe(sender, null);
				}
			else
				if (e.KeyChar == 'o')
				{
					this.bOrtho = !this.bOrtho;
					PaintMe(sender, null);
				}
			else
				if (e.KeyChar == 't')
				{
					this.bTopDown = !this.bTopDown;
					PaintMe(sender, null);
				}
			else
				if (e.KeyChar == 'g')
				{
					switch (gstate)
					{
						case GridState.Off:
							gstate = GridState.Far;
							break;
						case GridState.Far:
							gstate = GridState.Near;
							break;
						case GridState.Near:
							gstate = GridState.Off;
							break;
					}
					PaintMe(sender, null);
				}
			else
				if (e.KeyChar == '-')
				{
					// The factors 1.25 and 0.8 are reciprocals, so one press of each restores the
					// zoom: 1.0 becomes 1.25, then 1.0 again.
					OrthoZoom *= 1.25F;
					PaintMe(sender, null);
				}
			else
				if (e.KeyChar == '+')
				{
					OrthoZoom *= 0.8F;
					PaintMe(sender, null);
				}
		}
		#endregion
    
		// Create the sample's objects in this function.
		#region CreateGraphicsObjects
        public bool InitializeGraphics(plSceneNode Node)
		{
			try
			{
				// Stored before the sample and its device are created, because
				// InitializeDeviceObjects reads it.
				myNode = Node;
				// Requests two-sample multisampling with quality 2 for the device created next.
				graphicsSettings.MultisampleType = Microsoft.DirectX.Direct3D.MultiSampleType.TwoSamples;
				graphicsSettings.MultisampleQuality = 2;
                bool go = CreateGraphicsSample();
				this.Text = myNode.ToString();
				return go;
			}
            catch (DirectXException)
			{
				// A DirectX failure reports false to the caller instead of throwing, and the
				// window title is left unchanged.
				return false;
			}
		}
		#endregion
		#region One time scene specific initialization
        protected override void OneTimeSceneInitialization()
        {
            base.OneTimeSceneInitialization();
		}
		#endregion

		//The device has been created.  Resources that are not lost on
		// Reset() can be created here -- resources in Pool.Managed,
		// Pool.Scratch, or Pool.SystemMemory.  Image surfaces created via
		// CreateImageSurface are never lost and can be created here.  Vertex
		// shaders and pixel shaders can also be created here as they are not
		// lost on Reset().
		#region InitializeDeviceObjects
		protected override void InitializeDeviceObjects()
		{
			//The structures to hold all the resources used
			subset = new ArrayList();
			// All tables are created anew here, so nothing loaded for an earlier device is reused.
			vb = new Hashtable();
			ib = new Hashtable();
			mtrl = new Hashtable();
			mtrltrans = new Hashtable();
			tex = new Hashtable();
			blends = new Hashtable();
			spacetree = new Hashtable();

			//Min max for the age
			Vector3 Min = new Vector3(10000, 10000, 10000);
			// Bounds start inverted at ±10000 so the first span replaces them. With no spans, Min
			// stays 10000 and Max -10000, and the start location averages to the origin.
			Vector3 Max = new Vector3(-10000, -10000, -10000);

            //Projection matrix
            float ratio = ((float)device.PresentationParameters.BackBufferWidth) / (float)device.PresentationParameters.BackBufferHeight;
            // Uses a 45 degree vertical field of view; an 800 by 600 back buffer gives a ratio of
            // 1.333.
            proj = Matrix.PerspectiveFovLH((float)(Math.PI / 4), ratio, Z_CLIP_NEAR, Z_CLIP_FAR);

			try
			{
				//parse the Age properties for place coordinates and positional information
				for (int o = 0; o < myNode.SceneObjects.Length; o++)
				{
					// Each reference is resolved through MainForm.prpIDs by page id, then by
					// object type and name string within that page.
					plSceneObject tempO = ((plSceneObject)((PrpPage)MainForm.prpIDs[myNode.SceneObjects[o].ObjectDesc.PageId]).GetObject((ushort)ObjectType.SceneObject, (myNode.SceneObjects[o].ToString())));
					if (tempO.DrawI.Exists)
					{
						plDrawInterface Dinter = ((plDrawInterface)((PrpPage)MainForm.prpIDs[tempO.DrawI.ObjectDesc.PageId]).GetObject((ushort)ObjectType.DrawInterface, tempO.DrawI.ToString()));
						for (int c = 0; c < Dinter.DrawableSpans.Length; c++)
						{
							// A negative mesh group index means this draw interface slot has
							// nothing to draw.
							int g = Dinter.MeshGroupIndex[c];
							if (g >= 0)
							{
								string s = Dinter.DrawableSpans[c].ObjectDesc.ObjectName.Text;
								plDrawableSpans span = ((plDrawableSpans)((PrpPage)MainForm.prpIDs[Dinter.DrawableSpans[c].ObjectDesc.PageId]).GetObject((ushort)ObjectType.DrawableSpans, s));
								// Each span's space tree is stored once, even when several draw
								// interfaces use the same span.
								if (!spacetree.Contains(s))
									if (span.spacetree != null)
										spacetree.Add(s, span.spacetree);

								Min = Vector3.Minimize(Min, span.Min);
								Max = Vector3.Maximize(Max, span.Max);

								// Subset indexes outside the span's subset array are skipped
								// rather than failing.
								foreach (int index in span.SubsetGroups[g].indexes)
									if (index < span.Subsets.Length && index >= 0)
									{
										MeshSubset ss = span.Subsets[index];
										
										// Setup missing material
										if (ss.MaterialIndex >= 0 && ! mtrl.Contains(s + ":" + ss.MaterialIndex.ToString()))
										{
											UruObjectRef r = span.Materials[ss.MaterialIndex];
											
											hsGMaterial m = (hsGMaterial)((PrpPage)MainForm.prpIDs[r.ObjectDesc.PageId]).GetObject((ushort)ObjectType.Material, r.ToString());
											if  (m.Layers.Length > 0)
											{
												ExtendedMaterial mtrls = new ExtendedMaterial();

												// First retrieve the layer for the material
												UruObjectDesc refer = m.GetFirstTexRef();
												plLayer layer = null;
												// Only a first texture reference of layer type is
												// followed; any other type leaves layer null, giving
												// a light gray material with an identity texture
												// transform.
												if (refer.ObjectType == (ushort)ObjectType.Layer)
													layer = (plLayer)((PrpPage)MainForm.prpIDs[refer.PageId]).GetObject((ushort)ObjectType.Layer, refer.ToString());

												// Then retrive texture referenced in the layer
												bool bText = false;
												plMipMap texture = null;
												if (layer != null)
												{
													texture = ((plMipMap)((PrpPage)MainForm.prpIDs[layer.Texture.ObjectDesc.PageId]).GetObject((ushort)ObjectType.MipMap, layer.Texture.ToString()));
													if (texture != null)
													{
														//Is the texture already loaded?
														if (!tex.Contains(texture.ToString()))
														{
															// Rewound so the loader reads the whole image even
															// if the stream was read before.
															texture.textureStream.Seek(0, SeekOrigin.Begin);
															Microsoft.DirectX.Direct3D.Texture t = TextureLoader.FromStream(device, texture.textureStream);
															tex.Add(texture.ToString(), t);
														}
														bText = true;
													}
												}
												bool bLayer = layer != null;

												//Copy the material properties
												if (bText)
													mtrls.TextureFilename = texture.ToString();
												Microsoft.DirectX.Direct3D.Material mat = new Microsoft.DirectX.Direct3D.Material();
												if (bLayer)
												{
													mat.AmbientColor	= new ColorValue(layer.Ambient.X, layer.Ambient.Y, layer.Ambient.Z, layer.Ambient.W);
													mat.DiffuseColor	= new ColorValue(layer.Diffuse.X, layer.Diffuse.Y, layer.Diffuse.Z, layer.Diffuse.W);
													mat.EmissiveColor	= new ColorValue(layer.Emissive.X, layer.Emissive.Y, layer.Emissive.Z, layer.Emissive.W);
													mat.SpecularColor	= new ColorValue(layer.Specular.X, layer.Specular.Y, layer.Specular.Z, layer.Specular.W);
													// Render unboxes this entry as hsMatrix44 only for
													// textured materials, which come from this branch
													// and never from the Matrix.Identity fallback.
													mtrltrans.Add(s + ":" + ss.MaterialIndex.ToString(), layer.Transform);
												}
												else
												{
													mat = GraphicsUtility.InitMaterial(Color.LightGray);
													mtrltrans.Add(s + ":" + ss.MaterialIndex.ToString(), Matrix.Identity);
												}
												mtrls.Material3D = mat;
												mtrl.Add(s + ":" + ss.MaterialIndex.ToString(), mtrls);
											}
										}

										// Setup Vertex Buffer
										string mshindex = s + ss.meshindex.ToString();
										// A vertex buffer is shared by every subset of the same
										// span mesh and is filled once from its vertex array.
										MeshData sp = span.Meshes[ss.meshindex];
										if (!vb.Contains(mshindex))
										{
											VertexBuffer vvb = new VertexBuffer(typeof(UruTexVertex), sp.vertexCount, device, Usage.WriteOnly, UruTexVertex.Format, Pool.Managed);
											UruTexVertex[] vtex = (UruTexVertex[])vvb.Lock(0, LockFlags.None);
											sp.vertices.CopyTo(vtex, 0);
											vvb.Unlock();
											vb.Add(mshindex, vvb);
										}
										
										// Setup Index Buffer
										string indx = mshindex + ":" + ss.surfaceindex.ToString();
										// Each mesh surface gets its own 16-bit index buffer,
										// filled once.
										if (!ib.Contains(indx))
										{
											PRPClasses.Surface sf = sp.surfaces[ss.surfaceindex];
											IndexBuffer iib = new IndexBuffer(typeof(short), sf.indices.Length, device, Usage.WriteOnly, Pool.Managed);
											
											short[] ind = (short[])iib.Lock(0, LockFlags.None);
											sf.indices.CopyTo(ind, 0);
											iib.Unlock();
											ib.Add(indx, iib);
										}
										// gFlag is true when the group's flag is zero. bBlend
										// marks subsets whose Parent contains "Blend", which the
										// sorter places after the others.
										ss.gFlag = (span.SubsetGroups[g].flag == 0);
										ss.bBlend = (ss.Parent.IndexOf("Blend") != -1);
										subset.Add(ss);
										// For BlendFlag 2, the matrix at row 0, column BlendIndex
										// + 1 is kept once per span and blend index; Render uses
										// it as the second world matrix in blend mode.
										if (ss.BlendFlag == 2)
										{
											string BName = s + ":" + ss.BlendIndex;
											if (!blends.Contains(BName))
												blends.Add(BName, span.BlendMatrix[0, ss.BlendIndex + 1]);
										}
									}
							}
						}
					}
				}

				// Camera starts at the center of the combined bounds; Min (-100,0,-50) and Max
				// (300,40,50) give (100,20,0).
				location = new Vector3((Min.X + Max.X) / 2, (Min.Y + Max.Y) / 2, (Min.Z + Max.Z) / 2);

				//Just create the buffers here including the Grid
				BBvb = new VertexBuffer(typeof(CustomVertex.PositionOnly), 8, device, Usage.WriteOnly, CustomVertex.PositionOnly.Format, Pool.Managed);
				CustomVertex.PositionOnly[] vert = (CustomVertex.PositionOnly[])BBvb.Lock(0, LockFlags.None);
				vert[0].X = -0.5F; vert[0].Y = -0.5F; vert[0].Z = -0.5F;
				vert[1].X = -0.5F; vert[1].Y = 0.5F; vert[1].Z = -0.5F;
				vert[2].X = 0.5F; vert[2].Y = 0.5F; vert[2].Z = -0.5F;
				vert[3].X = 0.5F; vert[3].Y = -0.5F; vert[3].Z = -0.5F;
				vert[4].X = 0.5F; vert[4].Y = -0.5F; vert[4].Z = 0.5F;
				vert[5].X = -0.5F; vert[5].Y = -0.5F; vert[5].Z = 0.5F;
				vert[6].X = -0.5F; vert[6].Y = 0.5F; vert[6].Z = 0.5F;
				vert[7].X = 0.5F; vert[7].Y = 0.5F; vert[7].Z = 0.5F;
				BBvb.Unlock();

				// Sixteen indices describe all twelve cube edges: 0 to 7 and back to 4 as one
				// strip (8 lines), 3,0,5 as a second strip (2 lines), and the pairs 1-6 and 2-7 as
				// a line list.
				BBib = new IndexBuffer( typeof(short), 2*8, device, Usage.WriteOnly, Pool.Managed);
				short[] ind1 = (short[])BBib.Lock(0, LockFlags.None);
				for (short c = 0; c < 8; c++)
					ind1[c] = c;
				ind1[8] = 4; ind1[9] = 3; ind1[10] = 0; ind1[11] = 5;
				ind1[12] = 1; ind1[13] = 6; ind1[14] = 2; ind1[15] = 7;
				BBib.Unlock();

				// Two vertices per line and GRID_SIZE + 1 lines in each direction give 4 * 51 =
				// 204 vertices.
				Gvb = new VertexBuffer(typeof(CustomVertex.PositionOnly), 4*(GRID_SIZE + 1), device, Usage.WriteOnly, CustomVertex.PositionOnly.Format, Pool.Managed);
				CustomVertex.PositionOnly[] gvert = (CustomVertex.PositionOnly[])Gvb.Lock(0, LockFlags.None);
				float MaxGsize = 400.0F;
				float MinGsize = -MaxGsize;
				// Lines lie 16 units apart in the z = 0 plane, from -400 to -400 + 50 * 16 = 400.
				// The first 102 vertices form lines along X, the rest lines along Y.
				for (int g = 0; g < GRID_SIZE + 1; g++)
				{
					gvert[g*2].X = MinGsize;
					gvert[g*2].Y = MinGsize + g*16;
					gvert[g*2].Z = 0;
					gvert[g*2+1].X = MaxGsize;
					gvert[g*2+1].Y = MinGsize + g*16;
					gvert[g*2+1].Z = 0;

					gvert[(g+GRID_SIZE+1)*2].X = MinGsize + g*16;
					gvert[(g+GRID_SIZE+1)*2].Y = MinGsize;
					gvert[(g+GRID_SIZE+1)*2].Z = 0;
					gvert[(g+GRID_SIZE+1)*2+1].X = MinGsize + g*16;
					gvert[(g+GRID_SIZE+1)*2+1].Y = MaxGsize;
					gvert[(g+GRID_SIZE+1)*2+1].Z = 0;
				}
				Gvb.Unlock();
			}
			catch (Exception e)
			{
				// A failure shows the exception and stops the remaining setup, so later buffers
				// and tables may be left unset or partly filled.
				MessageBox.Show(e.ToString());
			}
		}
		#endregion

		// This function is called once per frame, and is where you should
		// control object's motion, and perform other per-frame updates.
		#region FrameMove
        protected override void FrameMove()
        {
			/////////////////////////////////////////////
			//    Control rotations/Direction of age   //
			/////////////////////////////////////////////
			try
			{
				//The real picture
				Vector3 dir;
				float vx, vy;
				// The inverted arc ball delta is the rotation applied to the view direction.
				Matrix dontlose = arcBall.RotationDeltaMatrix;
				dontlose.Invert();
				// Looking toward negative Z, the rotation is rebuilt from where it sends the
				// forward axis: pitch is Asin of Y and yaw is Asin of X, with no roll. For
				// example, forward mapped to (0.5, 0, 0.866) gives a yaw of 0.524 rad.
				if (direction.Z < 0)
				{
					dir = Vector3.TransformNormal(new Vector3(0, 0, 1), dontlose);
					dir.Normalize();
					vx = (float)Math.Asin(dir.Y);
					vy = (float)Math.Asin(dir.X);
					dontlose = Matrix.RotationYawPitchRoll(vy, vx, 0);
				}

			// During a drag the rotated direction is only a preview; otherwise the delta is folded
			// into direction itself.
			if (arcBall.IsBeingDragged)
				dir = Vector3.TransformNormal(direction, dontlose);
			else
			{
				direction.TransformNormal(dontlose);
				dir = direction;
			}
			// Pan offset is the arc ball translation applied to the origin, then turned about Y by
			// the heading so it moves relative to the view before being added to location.
			Vector3 transpose = Vector3.TransformCoordinate(new Vector3(),arcBall.TranslationDeltaMatrix);
			// Acos(dir.Z) covers 0 to pi, and mirroring when X is negative extends the heading to
			// 2 pi; dir (-1,0,0) gives pi/2, then 3 pi/2.
			double angle = Math.Acos(dir.Z);
			if (dir.X < 0)
				angle = 2.0D * Math.PI - angle;
			transpose.TransformNormal(Matrix.RotationY((float)angle));
			location.Add(transpose);

			//Overall Direction
			device.Lights[1].Direction = dir;
			// Light 1 follows the view direction every frame.
			device.Lights[1].Update();

            //Set eye direction to look at along age down corner and generate the view matrix
			Vector3 up = new Vector3(0, 1, 0);			
			view = Matrix.LookAtLH(location, Vector3.Add(location, dir), up);
			device.Transform.View = view;

			// The z = 0 grid is pushed 1000 units along local Z, turned by the view's pitch and
			// yaw, then moved to location, so it faces the camera 1000 units ahead.
			Matrix dum = Matrix.Translation(0, 0, 1000);
			Matrix loc = Matrix.Translation(location);
			Matrix rot;
			vx = -(float)Math.Asin(dir.Y);
			vy = (float)Math.Asin(dir.X);
			// Asin only yields yaws between -pi/2 and pi/2, so for backward directions pi minus
			// that value gives the matching yaw.
			if (dir.Z < 0)
				vy = (float)Math.PI-vy;
			rot = Matrix.RotationYawPitchRoll(vy, vx, 0);
			mGrid = dum * rot * loc;

			// The frustum uses the view just built and the projection from the last Render.
			frustum.CalculateFrustum(proj, view);

			//Start traversing the tree to identify which nodes are in the frustum
			foreach (plSpaceTree tree in spacetree.Values)
				ProcessNode(tree, (short)(tree.node.Length - 1), true);

			//Sort the subsets in decending order by distance from center
				subset.Sort(scomp);

			}
			catch
			{}
        }
		
		/// <summary>
		/// Walks a space tree from the given node, and FrameMove starts at the last node as the
		/// root. A node counts as visible only if its parent was and its bounding sphere touches
		/// the frustum, so once a branch fails all its leaves are hidden without further sphere
		/// tests. Each leaf writes visibility and a distance (camera to box center plus subset
		/// radius) into its subset for Render and the sorter.
		/// </summary>
		private void ProcessNode(plSpaceTree tree, short index, bool InFrustum)
		{
			plSpaceTree.SpaceTreeNode node = tree.node[index];
			Vector3 mid = node.bb.Mid;
			bool InFrus = InFrustum && frustum.SphereInFrustum(mid.X, mid.Y, mid.Z, node.bb.radius);
			if (node.IsLeaf)
			{
					node.subset.bInFrustrum = InFrus;
					node.subset.distance = Vector3.Length(mid - location) + node.subset.radius;
				return;
			}
			ProcessNode(tree, node.left, InFrus);
			ProcessNode(tree, node.right, InFrus);
		}

		#endregion
    
		// Called once per frame, the call is the entry point for 3d
		// rendering. This function sets up render states, clears the
		// viewport, and renders the scene.
		#region Render
        protected override void Render()
        {
			// Projection is rebuilt every frame so the 'o' key and zoom take effect; orthographic
			// width is back buffer pixels times OrthoZoom, so 800 * 1.25 = 1000 units.
			device.RenderState.FillMode = bWire ? FillMode.WireFrame : FillMode.Solid;
            if (bOrtho)
            {
                proj = Matrix.OrthoLH(device.PresentationParameters.BackBufferWidth * OrthoZoom, device.PresentationParameters.BackBufferHeight * OrthoZoom, Z_CLIP_NEAR, Z_CLIP_FAR);
            }
            else
            {
                float ratio = (float)device.PresentationParameters.BackBufferWidth / (float)device.PresentationParameters.BackBufferHeight;
                proj = Matrix.PerspectiveFovLH((float)(Math.PI / 4), ratio, Z_CLIP_NEAR, Z_CLIP_FAR);
            }
            device.Transform.Projection = proj;

            device.RenderState.ZBufferEnable = true;
            // Fog color matches the clear color, so fogged geometry fades into the background.
            device.RenderState.FogColor = MainForm.ClearColor;
            device.Clear(ClearFlags.Target | ClearFlags.ZBuffer, MainForm.ClearColor.ToArgb(), 1.0f, 0);
            device.BeginScene();

			//Render Blend Planes Separately
			if (bBlend)
			{
				// Builds the picking ray. The cursor in normalized coordinates, divided by the
				// projection scale terms, gives a view-space direction at z = 1. Rotating that by
				// the inverse view's upper 3x3 gives a world direction, and the inverse view's
				// translation row is the camera position.
				Matrix p1 = proj;
				Vector3 v = new Vector3((2.0F * (float)ptCursor.X / (float)ScrollPanel.Width  - 1.0F) / p1.M11,
										(2.0F * (float)ptCursor.Y / (float)ScrollPanel.Height - 1.0F) / p1.M22,
										1);
				Matrix v1 = view;
				v1.Invert();
				Vector3 dir;
				dir.X = v.X*v1.M11 + v.Y*v1.M21 + v.Z*v1.M31;
				dir.Y = v.X*v1.M12 + v.Y*v1.M22 + v.Z*v1.M32;
				dir.Z = v.X*v1.M13 + v.Y*v1.M23 + v.Z*v1.M33;
				Vector3 pos;
				pos.X = v1.M41;
				pos.Y = v1.M42;
				pos.Z = v1.M43;

				Material mask = GraphicsUtility.InitMaterial(Color.Yellow);
				device.RenderState.DiffuseMaterialSource = ColorSource.Material;
				device.VertexFormat = CustomVertex.PositionOnly.Format;
				device.RenderState.Ambient = Color.White;
				device.SetTexture(0, null);
				device.Material = mask;
				device.SetStreamSource(0, BBvb, 0);
				device.Indices = BBib;
				for (int c = 0; c < subset.Count; c++)
				{
					MeshSubset ss = (MeshSubset)subset[c];
					// Subset bounds are transformed by its first transform before the ray test.
					// Only subsets hit by the ray get the yellow box, which is scaled to the
					// bounds size and centered on them.
					Vector3 min = GraphicsUtility.V3Transform(ss.Min, ss.transform[0]);
					Vector3 max = GraphicsUtility.V3Transform(ss.Max, ss.transform[0]);
					if (Microsoft.DirectX.Direct3D.Geometry.BoxBoundProbe(min,max,pos,dir))
					{
						Vector3 center = new Vector3((ss.Min.X+ss.Max.X)/2,(ss.Min.Y+ss.Max.Y)/2,(ss.Min.Z+ss.Max.Z)/2);
						Vector3 size = Vector3.Subtract(ss.Max, ss.Min);
						device.Transform.World = Matrix.Scaling(size) * Matrix.Translation(center) * ss.transform[0];
						// Three draws cover the twelve edges laid out in BBib: 8 strip lines from
						// index 0, 2 strip lines from index 9, and 2 list lines from index 12.
						device.DrawIndexedPrimitives(PrimitiveType.LineStrip, 0, 0, 8, 0, 8);
						device.DrawIndexedPrimitives(PrimitiveType.LineStrip, 0, 0, 8, 9, 2);
						device.DrawIndexedPrimitives(PrimitiveType.LineList, 0, 1, 7, 12, 2);
					}
				}
				// Switches diffuse back to vertex color for the subsets drawn next.
				device.RenderState.DiffuseMaterialSource = ColorSource.Color1;
			}
            
            //Age Rendering
        	int num = 0;
			device.RenderState.Ambient = Color.DarkSlateGray;

			// Subsets are drawn in sorted order, non-blend ones first and then those flagged
			// bBlend, each group farthest first; num counts the subsets drawn for the debug text.
			for (int c = 0; c < subset.Count; c++)
			{
				MeshSubset ss = (MeshSubset)subset[c];
				if (ss.bInFrustrum)
				{
					num++;
					string parent = ss.Parent;
					// Keys rebuilt from Parent must match the span names used when the tables were
					// filled, or the lookups find nothing.
					string SSmeshindex = parent + ss.meshindex.ToString();
					string mindexb = SSmeshindex + ":" + ss.surfaceindex.ToString();

					device.Transform.World = ss.transform[0];
					// Vertex blending with one weight mixes World and World1 only in blend mode;
					// otherwise it is disabled, so a World1 left from an earlier subset has no
					// effect.
					if (bBlend && ss.BlendFlag == 2)
					{
						device.RenderState.VertexBlend = VertexBlend.OneWeights;
						device.Transform.World1 = (Matrix)blends[parent + ":" + ss.BlendIndex];
					}
					else
						device.RenderState.VertexBlend = VertexBlend.Disable;
				
					// Setup Material
					string MmindexM = parent + ":" + ss.MaterialIndex.ToString();
					// Materials apply only when the 'm' key has enabled them and an entry exists,
					// and the subset's no-cull flag is honored only on this path.
					if (mtrl.Contains(MmindexM) && bMat)
					{
						ExtendedMaterial mt;
						mt = (ExtendedMaterial)mtrl[MmindexM];
						device.Material = mt.Material3D;
						if (mt.TextureFilename != null)
						{
							device.SamplerState[0].MipFilter = TextureFilter.Anisotropic;
							device.SamplerState[0].MagFilter = TextureFilter.Anisotropic;
							device.SamplerState[0].MinFilter = TextureFilter.Anisotropic;
							// Two texture coordinates pass through Texture0, which is set from the
							// layer transform.
							device.TextureState[0].TextureTransform = TextureTransform.Count2;
							Matrix trans = (Matrix)(hsMatrix44)mtrltrans[MmindexM];
							device.Transform.Texture0 = trans;
							device.SetTexture(0, (Microsoft.DirectX.Direct3D.BaseTexture)tex[mt.TextureFilename]);
							device.TextureState[0].AlphaOperation = TextureOperation.BlendDiffuseAlpha;
						}
						else
						{
							device.SetTexture(0, null);
						}
						device.RenderState.CullMode = (bCull && !ss.noCull) ? Cull.Clockwise : Cull.None;
					}
					else
					{
						device.Material = new Microsoft.DirectX.Direct3D.Material();
						device.SetTexture(0, null);
						device.RenderState.CullMode = bCull ? Cull.Clockwise : Cull.None;
					}
				
					//Send off to the graphics card
					device.VertexFormat = UruTexVertex.Format;
					device.SetStreamSource(0, (VertexBuffer)vb[SSmeshindex], 0);
					device.Indices = (IndexBuffer)ib[mindexb];
					// tricount counts indices, so dividing by 3 gives triangles: 36 indices draw
					// 12. vertoffset and vertcount bound the vertices read from the shared buffer.
					device.DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, ss.vertoffset, ss.vertcount, ss.trioffset, ss.tricount/3);
					device.Transform.World = Matrix.Identity;
				}
			}

			if (gstate != GridState.Off)
			{
				// Inverting the clear color and forcing alpha to full gives a contrasting opaque
				// color; the debug text uses the same color.
				Material matg = GraphicsUtility.InitMaterial(Color.FromArgb(~MainForm.ClearColor.ToArgb() | -16777216));
				device.RenderState.DiffuseMaterialSource = ColorSource.Material;
				device.VertexFormat = CustomVertex.PositionOnly.Format;
				device.RenderState.Ambient = Color.White;
				device.SetTexture(0, null);
				device.Material = matg;
				device.SetStreamSource(0, Gvb, 0);
				device.Transform.World = mGrid;
				// 2 * 51 = 102 lines read all 204 grid vertices.
				device.DrawPrimitives(PrimitiveType.LineList, 0, 2*(GRID_SIZE + 1));
				device.RenderState.DiffuseMaterialSource = ColorSource.Color1;
			}
		
            //Text Rendering
			device.RenderState.ZBufferEnable = false;
            if (bText)
            {
                Color t = Color.FromArgb(~MainForm.ClearColor.ToArgb() | -16777216);
                Vector3 loc = location;
                Vector3 d = direction;
                string txt = string.Format("Pos: {0}, {1}, {2}\nDir: {3}, {4}, {5}\nObjects: {6}", loc.X, loc.Y, loc.Z, d.X, d.Y, d.Z, num);
                txt += "\n" +
					   (bCull ? "C " : "c ") +
                       (bWire ? "W " : "w ") +
                       (bMat ? "M " : "m ") +
                       (bBlend ? "B " : "b ");
                DebugSprite.Begin(SpriteFlags.AlphaBlend | SpriteFlags.SortTexture);
                // Drawn twice: first a shadow one pixel down and right with its low color bits
                // flipped by XOR, then the main text.
                DebugText.DrawText(null, txt, new Rectangle(11, 11, 0, 0), DrawTextFormat.NoClip, t.ToArgb() ^ 0x003f3f3f);
                DebugText.DrawText(null, txt, new Rectangle(10, 10, 0, 0), DrawTextFormat.NoClip, t.ToArgb());
                DebugSprite.End();
            }
			
			device.EndScene();
        }
		#endregion
        // Called once after the device is created, but resources created in
        // InitializeDeviceObjects() don't survive Reset(), then this
        // function is called to restore the objects.
		#region RestoreDeviceObjects
        protected override void RestoreDeviceObjects(object sender, EventArgs e)
        {
            //The ultimate game of render states!
            device.VertexFormat = UruTexVertex.Format;
			// Sets the states, lights, arc ball window, font, sprite and frustum that Render and
			// FrameMove depend on.
			device.RenderState.Lighting = true;
			device.RenderState.SpecularEnable = true;
            device.RenderState.ZBufferEnable = true;
            device.RenderState.AntiAliasedLineEnable = true;
            device.RenderState.FogEnable = true;
            device.RenderState.FogVertexMode = FogMode.Linear;
            device.RenderState.FogStart = FOG_START;
            device.RenderState.FogEnd = FOG_END;
            device.RenderState.Ambient = Color.FromArgb(0x00222222);
            // Color blends source alpha over the destination, with a separate alpha blend
            // function, and blending stays on for every draw since nothing here switches it off.
            device.RenderState.SourceBlend = Blend.SourceAlpha;
            device.RenderState.DestinationBlend = Blend.InvSourceAlpha;
            device.RenderState.AlphaSourceBlend = Blend.InvDestinationAlpha;
            device.RenderState.AlphaDestinationBlend = Blend.DestinationAlpha;
            device.RenderState.AlphaTestEnable = true;
            device.RenderState.SeparateAlphaBlendEnabled = true;
            device.RenderState.AlphaBlendEnable = true;
            device.RenderState.SpecularEnable = false;
			// Vertex colors feed every lighting term by default; the box and grid draws switch
			// diffuse to the material and then back.
			device.RenderState.DiffuseMaterialSource = ColorSource.Color1;
			device.RenderState.EmissiveMaterialSource =  ColorSource.Color1;
			device.RenderState.SpecularMaterialSource = ColorSource.Color1;
			device.RenderState.AmbientMaterialSource = ColorSource.Color1;
			device.RenderState.MultiSampleAntiAlias = true;

            // Set up the lights used.
            GraphicsUtility.InitLight(device.Lights[0], LightType.Directional, 0.0f, -1.0f, 0.0f);
			device.Lights[0].Update();
            device.Lights[0].Enabled = true;
            GraphicsUtility.InitLight(device.Lights[1], LightType.Directional, 0.1F, 0.9F, 1.0f);
			device.Lights[1].Update();
            device.Lights[1].Enabled = true;

			// Set up the arcBall
            arcBall.SetWindow(device.PresentationParameters.BackBufferWidth, device.PresentationParameters.BackBufferHeight, 1.5f);
            arcBall.RightHanded = false;

			// Debug text output
            DebugText = new Microsoft.DirectX.Direct3D.Font(device, new System.Drawing.Font("Arial", 12, FontStyle.Bold));
            DebugSprite = new Sprite(device);

			frustum = new Frustum(device);
        }
		#endregion
		#region DelateDeviceObjects
        protected override void DeleteDeviceObjects(object sender, EventArgs e)
        {
			// Releases the buffers, font, sprite and textures built for this device. Any exception
			// is swallowed, so a failure silently stops the remaining disposals.
			try
			{
				BBib?.Dispose();
				BBvb?.Dispose();
				Gvb?.Dispose();
				DebugSprite.Dispose();
				DebugText.Dispose();
				foreach (Microsoft.DirectX.Direct3D.Texture t in tex.Values)
					t.Dispose();
				foreach (IndexBuffer i in ib.Values)
					i.Dispose();
				foreach (VertexBuffer b in vb.Values)
					b.Dispose();
				base.DeleteDeviceObjects(sender, e);
			}
			catch
			{}
        }
		#endregion
    
		// The device has been destroyed. The app can do any last minute
		// cleanup of left over managed resources here since no more device
		// creations or Reset() calls will occur.  If the app holds any
		// outstanding references to the underlying device resources it should
		// release them here.  Note that objects created using CreateInstance()
		// or inherit from SwapChain, BaseTexture, or VBIBBufferObject require
		// explicit cleanup with the Dispose() function.
		#region DeleteDeviceObjects
		private void AgeViewer_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Evicts managed resources from video memory as the form closes.
			device.EvictManagedResources();
		}
		#endregion
		#region SpanComp Class
		/// <summary>
		/// Orders subsets for drawing: a subset with bBlend sorts after one without, and within the
		/// same group a larger distance sorts first, so distances 50 and 200 sort as 200, 50.
		/// </summary>
		class SpanComp : IComparer
		{
			#region IComparer Members
			public int Compare(object x, object y)
			{
				bool blndx = ((MeshSubset)x).bBlend;
				bool blndy = ((MeshSubset)y).bBlend;
				if (blndx)
				{
					if (blndy)
					{
						return ((MeshSubset)y).distance.CompareTo(((MeshSubset)x).distance);
					}
					else
						return 1;
				}
				else
				{
					if (blndy)
						return -1;
					return ((MeshSubset)y).distance.CompareTo(((MeshSubset)x).distance);
				}
			}
			#endregion
		}
		#endregion
	}
}
