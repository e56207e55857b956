/*
 * Shows one texture in a scrollable window. InitializeGraphics stores the size, name and source
 * stream, sizes the inner panel to the texture, and starts device creation.
 * InitializeDeviceObjects then loads the texture from the stored stream and builds a four-vertex
 * screen-space quad of TexWidth by TexHeight pixels. Render draws that quad alpha-blended over the
 * clear colour, and every Paint of the panel triggers a render.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;
using System.Resources;

namespace Solririo.PRPExplorer
{
	internal class TextureDisplay : GraphicsSample
	{
		private System.ComponentModel.Container components;
	  
		private VertexBuffer   vb           = null;
		private Texture        texSrc       = null;
		private int TexHeight;
		private int TexWidth;
		private string TexName;
		private Stream TextureStream = null;
		private System.Windows.Forms.Panel ScrollPanel;
		private System.Windows.Forms.Panel picTexture;

		public TextureDisplay()
		{
			// Only a flat quad is drawn, so no depth buffer is requested.
			enumerationSettings.AppRequiresWindowed = true;
			enumerationSettings.AppUsesDepthBuffer  = false;

			InitializeComponent();
			// Output goes to picTexture rather than the form, so the drawing has the texture's
			// size and ScrollPanel scrolls it.
			this.RenderTarget = this.picTexture;
		}

		#region Dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TextureDisplay));
			this.ScrollPanel = new System.Windows.Forms.Panel();
			this.picTexture = new System.Windows.Forms.Panel();
			this.ScrollPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// ScrollPanel
			// 
			this.ScrollPanel.AutoScroll = true;
			this.ScrollPanel.Controls.Add(this.picTexture);
			this.ScrollPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ScrollPanel.Location = new System.Drawing.Point(0, 0);
			this.ScrollPanel.Name = "ScrollPanel";
			this.ScrollPanel.Size = new System.Drawing.Size(408, 366);
			this.ScrollPanel.TabIndex = 0;
			// 
			// picTexture
			// 
			this.picTexture.Location = new System.Drawing.Point(0, 0);
			this.picTexture.Name = "picTexture";
			this.picTexture.Size = new System.Drawing.Size(76, 80);
			this.picTexture.TabIndex = 0;
			this.picTexture.TabStop = false;
			this.picTexture.Paint += new System.Windows.Forms.PaintEventHandler(this.picTexture_Paint);
			// 
			// TextureDisplay
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(408, 366);
			this.Controls.Add(this.ScrollPanel);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "TextureDisplay";
			this.Text = "TextureDisplay";
			this.ScrollPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Utilities Functions for Render
		// Called once per frame, the call is the entry point for 3d rendering.
		protected override void Render()
		{
			device.Clear( ClearFlags.Target,  MainForm.ClearColor.ToArgb(), 1.0f, 0 );
 
			device.BeginScene();

			device.SetTexture(0, texSrc);
			device.SetStreamSource(0, vb, 0);
			// A strip of four vertices forms the triangles (0,1,2) and (1,2,3), which together
			// cover the rectangle.
			device.DrawPrimitives( PrimitiveType.TriangleStrip, 0, 2);

			device.EndScene();
		}

		protected override void DeleteDeviceObjects(object sender, EventArgs e)
		{
			if (texSrc != null)
				texSrc.Dispose();
			if (vb != null)
				vb.Dispose();
		}

		protected override void InitializeDeviceObjects()
		{
			// PositionRhw marks positions as already transformed, so they are pixel coordinates
			// with no view or projection.
			device.VertexFormat = VertexFormats.Diffuse | VertexFormats.Texture1 | VertexFormats.PositionRhw; 
			device.RenderState.SourceBlend = Blend.SourceAlpha;
			device.RenderState.DestinationBlend = Blend.InvSourceAlpha;
			device.RenderState.AlphaBlendEnable = true;

			// Rewinds so loading starts at the beginning whatever the stream's position.
			// TextureStream must already be set by InitializeGraphics.
			TextureStream.Seek(0, SeekOrigin.Begin);
			texSrc = TextureLoader.FromStream(device, TextureStream);

			vb = new VertexBuffer(typeof(CustomVertex.TransformedColoredTextured), 4, device, Usage.WriteOnly, 
				VertexFormats.Diffuse | VertexFormats.Texture1 | VertexFormats.PositionRhw , Pool.Default );

			CustomVertex.TransformedColoredTextured[] verts = 
				(CustomVertex.TransformedColoredTextured[])vb.Lock(0, 0);

			// Example: with TexWidth 256 and TexHeight 128 the quad spans (0,0) to (256,128), and
			// UV (0,0) to (1,1) stretches the whole texture across it.
			verts[0].Position = new Vector4(0.0f, 0.0f, 0.5f, 1.0f);
			verts[0].Tu = 0f; verts[0].Tv = 0f;
			verts[0].Color = System.Drawing.Color.White.ToArgb();
 
			verts[1].Position = new Vector4(TexWidth, 0.0f, 0.5f, 1.0f);
			verts[1].Tu = 1f; verts[1].Tv = 0f;
			verts[1].Color = System.Drawing.Color.White.ToArgb();

			// Index 3 is bottom-right and index 2 is bottom-left, which is the order the triangle
			// strip needs.
			verts[3].Position = new Vector4((float)TexWidth, (float)TexHeight, 0.5f, 1.0f);
			verts[3].Tu = 1f; verts[3].Tv = 1f;
			verts[3].Color = System.Drawing.Color.White.ToArgb();

			verts[2].Position = new Vector4(0f, (float)TexHeight, .50f, 1.0f);
			verts[2].Tu = 0f; verts[2].Tv = 1f;
			verts[2].Color = System.Drawing.Color.White.ToArgb();

			vb.Unlock();
		}

		protected override void	RestoreDeviceObjects(object sender, EventArgs e)
		{
		
		}

		protected override bool ConfirmDevice(Caps caps,
			VertexProcessingType vertexProcessingType, 
			Format adapterFormat, Format backBufferFormat)
		{ 
			// Rejects a device without texture alpha support unless vertex processing is in
			// software.
			if( (! caps.TextureCaps.SupportsAlpha) && (vertexProcessingType != VertexProcessingType.Software))
				return false;

			return true;
		}

		#endregion


		/// <summary>
		/// Returns false on a DirectXException, and any other exception propagates to the caller.
		/// </summary>
		public bool InitializeGraphics(Stream s, int texHeight, int texWidth, string texName )
		{
			try
			{
				TexWidth = texWidth;
				TexHeight = texHeight;

				TexName = texName;
				this.Text = TexName;

				TextureStream = s;
				// Sizing the panel to the texture lets ScrollPanel show scroll bars when the
				// texture is larger than the window.
				this.picTexture.Size = new System.Drawing.Size(TexWidth, TexHeight);
				return(CreateGraphicsSample());
			}
			catch(DirectXException)
			{
				return false;
			}
		}

		private void picTexture_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// Redraws whenever the panel needs painting, for example after it is scrolled or
			// uncovered.
			Render3DEnvironment();	
		}
	}
}
