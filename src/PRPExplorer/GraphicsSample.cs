/*
 * Creates a windowed Direct3D device on the render target and drives a viewer subclass through
 * empty virtual hooks. CreateGraphicsSample checks ConfirmDevice, builds the present parameters
 * from the two settings objects, creates the device, and then runs the setup hooks once before it
 * marks the sample active. Render3DEnvironment moves, renders and presents a frame only while the
 * sample is active. OnClosed clears that flag, deletes the device objects and disposes the device.
 */
using System;
using System.Windows.Forms;
using Microsoft.DirectX.Direct3D;

namespace Solririo.PRPExplorer
{
	/// <summary>
	/// What a viewer asks of the device it is to get.
	/// </summary>
	public class EnumerationSettings
	{
		public bool AppRequiresWindowed;
		public bool AppUsesDepthBuffer;
	}

	public class GraphicsSettings
	{
		public MultiSampleType MultisampleType;
		public int MultisampleQuality;
	}

	/// <summary>
	/// The window of a Direct3D viewer: it creates the device on its render target, hands it to
	/// the viewer's Initialize/Restore/Delete methods, and moves and renders a frame on request.
	/// </summary>
	public class GraphicsSample : Form
	{
		protected Device device;
		protected EnumerationSettings enumerationSettings = new EnumerationSettings();
		protected GraphicsSettings graphicsSettings = new GraphicsSettings();
		protected bool active;
		protected bool isUsingMenus = true;
		private Control renderTarget;

		public Control RenderTarget
		{
			// Falls back to the form itself when no target has been set, so the device and the
			// back-buffer size then follow the form's client area.
			get { return renderTarget ?? this; }
			set { renderTarget = value; }
		}

		public bool CreateGraphicsSample()
		{
			// ConfirmDevice gets a fresh, empty Caps and fixed software/X8R8G8B8 values, and a
			// false answer stops here before any device exists.
			if (!ConfirmDevice(new Caps(), VertexProcessingType.Software, Format.X8R8G8B8, Format.X8R8G8B8))
				return false;
			PresentParameters pp = new PresentParameters();
			pp.Windowed = true;
			pp.EnableAutoDepthStencil = enumerationSettings.AppUsesDepthBuffer;
			pp.MultiSample = graphicsSettings.MultisampleType;
			pp.MultiSampleQuality = graphicsSettings.MultisampleQuality;
			// Clamped to at least 1, so a minimized or zero-size target (ClientSize 0×0) still
			// gets a 1×1 back buffer.
			pp.BackBufferWidth = Math.Max(1, RenderTarget.ClientSize.Width);
			pp.BackBufferHeight = Math.Max(1, RenderTarget.ClientSize.Height);
			device = new Device(0, DeviceType.Hardware, RenderTarget, CreateFlags.SoftwareVertexProcessing, pp);
			OneTimeSceneInitialization();
			InitializeDeviceObjects();
			RestoreDeviceObjects(device, EventArgs.Empty);
			// Set last, so Render3DEnvironment does nothing until every hook above has run.
			active = true;
			return true;
		}

		public void Render3DEnvironment()
		{
			if (!active)
				return;
			FrameMove();
			Render();
			device.Present();
		}

		protected override void OnClosed(EventArgs e)
		{
			if (device != null)
			{
				active = false;
				DeleteDeviceObjects(this, EventArgs.Empty);
				device.Dispose();
				device = null;
			}
			base.OnClosed(e);
		}

		protected virtual bool ConfirmDevice(Caps caps, VertexProcessingType vertexProcessingType, Format adapterFormat, Format backBufferFormat)
		{
			return true;
		}

		protected virtual void OneTimeSceneInitialization() { }
		protected virtual void InitializeDeviceObjects() { }
		protected virtual void RestoreDeviceObjects(object sender, EventArgs e) { }
		protected virtual void DeleteDeviceObjects(object sender, EventArgs e) { }
		protected virtual void FrameMove() { }
		protected virtual void Render() { }
	}
}
