// Stand-in for the device side of Managed DirectX 1.1 (namespace Microsoft.DirectX.Direct3D),
// which no registry serves. The device is plain: it holds the states, buffers and textures it
// is given and draws nothing. Geometry.BoxBoundProbe does its ray/box test for real.
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Microsoft.DirectX.Direct3D
{
	public enum ClearFlags { Target = 1, ZBuffer = 2 }
	public enum PrimitiveType { LineList = 2, LineStrip = 3, TriangleList = 4, TriangleStrip = 5 }
	[Flags]
	public enum VertexFormats
	{
		None = 0, Position = 0x2, PositionRhw = 0x4, PositionBlend1 = 0x6,
		Normal = 0x10, Diffuse = 0x40, Texture1 = 0x100, Texture2 = 0x200
	}
	public enum Blend { SourceAlpha = 5, InvSourceAlpha = 6, DestinationAlpha = 7, InvDestinationAlpha = 8 }
	public enum Usage { None = 0, WriteOnly = 8 }
	public enum Pool { Default, Managed, SystemMemory, Scratch }
	public enum LockFlags { None = 0 }
	public enum FillMode { WireFrame = 2, Solid = 3 }
	public enum ColorSource { Material, Color1, Color2 }
	public enum Cull { None = 1, Clockwise = 2, CounterClockwise = 3 }
	public enum TextureFilter { None, Point, Linear, Anisotropic }
	public enum TextureTransform { Disable, Count1, Count2, Count3, Count4 }
	public enum TextureOperation { Disable = 1, SelectArg1 = 2, Modulate = 4, BlendDiffuseAlpha = 12 }
	public enum VertexBlend { Disable = 0, OneWeights = 1 }
	public enum FogMode { None, Exp, Exp2, Linear }
	public enum LightType { Point = 1, Spot = 2, Directional = 3 }
	[Flags]
	public enum SpriteFlags { None = 0, AlphaBlend = 0x10, SortTexture = 0x80 }
	[Flags]
	public enum DrawTextFormat { None = 0, NoClip = 0x100 }
	public enum MultiSampleType { None = 0, TwoSamples = 2 }
	public enum Format { Unknown = 0, A8R8G8B8 = 21, X8R8G8B8 = 22, Dxt1 = 0x31545844, Dxt5 = 0x35545844 }
	public enum ImageFileFormat { Bmp = 0, Jpg = 1, Png = 3, Dds = 4 }
	public enum VertexProcessingType { Software, Mixed, Hardware }
	public enum DeviceType { Hardware = 1, Reference = 2, Software = 3 }
	[Flags]
	public enum CreateFlags { SoftwareVertexProcessing = 0x20, HardwareVertexProcessing = 0x40 }

	public struct ColorValue
	{
		public float Red, Green, Blue, Alpha;

		public ColorValue(float red, float green, float blue, float alpha)
		{
			Red = red; Green = green; Blue = blue; Alpha = alpha;
		}
	}

	public struct ImageInformation
	{
		public int Width;
		public int Height;
		public int MipLevels;
		public Format Format;
		public ImageFileFormat ImageFileFormat;
	}

	public struct Material
	{
		public ColorValue AmbientColor, DiffuseColor, EmissiveColor, SpecularColor;
		public Color Ambient { get { return Color.FromArgb((int)(AmbientColor.Red * 255), (int)(AmbientColor.Green * 255), (int)(AmbientColor.Blue * 255)); } set { AmbientColor = ToValue(value); } }
		public Color Diffuse { get { return Color.FromArgb((int)(DiffuseColor.Red * 255), (int)(DiffuseColor.Green * 255), (int)(DiffuseColor.Blue * 255)); } set { DiffuseColor = ToValue(value); } }

		internal static ColorValue ToValue(Color c)
		{
			return new ColorValue(c.R / 255f, c.G / 255f, c.B / 255f, c.A / 255f);
		}
	}

	public struct ExtendedMaterial
	{
		public Material Material3D;
		public string TextureFilename;
	}

	public class Light
	{
		public LightType Type;
		public Color Diffuse;
		public Vector3 Direction;
		public Vector3 Position;
		public bool Enabled;
		/// <summary>
		/// Empty in this stub, whereas in Managed DirectX Update commits the light's fields to the
		/// device.
		/// </summary>
		public void Update() { }
	}

	public class Lights
	{
		private Light[] lights = new Light[8];
		public Light this[int index]
		{
			get { return lights[index] ?? (lights[index] = new Light()); }
		}
	}

	public class RenderStateManager
	{
		public bool AlphaBlendEnable, AlphaTestEnable, AntiAliasedLineEnable, FogEnable, Lighting;
		public bool MultiSampleAntiAlias, SeparateAlphaBlendEnabled, SpecularEnable, ZBufferEnable;
		public Blend SourceBlend, DestinationBlend, AlphaSourceBlend, AlphaDestinationBlend;
		public ColorSource AmbientMaterialSource, DiffuseMaterialSource, EmissiveMaterialSource, SpecularMaterialSource;
		public Color Ambient, FogColor;
		public float FogStart, FogEnd;
		public FogMode FogVertexMode;
		public FillMode FillMode = FillMode.Solid;
		public Cull CullMode = Cull.CounterClockwise;
		public VertexBlend VertexBlend;
	}

	public class Transforms
	{
		public Matrix World = Matrix.Identity, World1 = Matrix.Identity, View = Matrix.Identity;
		public Matrix Projection = Matrix.Identity, Texture0 = Matrix.Identity;
	}

	public class Sampler
	{
		public TextureFilter MinFilter, MagFilter, MipFilter;
	}

	public class SamplerStateManagerCollection
	{
		private Sampler[] samplers = new Sampler[8];
		public Sampler this[int index] { get { return samplers[index] ?? (samplers[index] = new Sampler()); } }
	}

	public class TextureState
	{
		public TextureTransform TextureTransform;
		public TextureOperation AlphaOperation;
	}

	public class TextureStateManagerCollection
	{
		private TextureState[] stages = new TextureState[8];
		public TextureState this[int index] { get { return stages[index] ?? (stages[index] = new TextureState()); } }
	}

	public class PresentParameters
	{
		public bool Windowed = true;
		public bool EnableAutoDepthStencil;
		public int BackBufferWidth, BackBufferHeight;
		public MultiSampleType MultiSample;
		public int MultiSampleQuality;
	}

	public class TextureCaps
	{
		public bool SupportsAlpha;
	}

	public class Caps
	{
		public TextureCaps TextureCaps = new TextureCaps();
	}

	public class Device : IDisposable
	{
		public readonly Control RenderWindow;
		public readonly Lights Lights = new Lights();
		public readonly RenderStateManager RenderState = new RenderStateManager();
		public readonly Transforms Transform = new Transforms();
		public readonly SamplerStateManagerCollection SamplerState = new SamplerStateManagerCollection();
		public readonly TextureStateManagerCollection TextureState = new TextureStateManagerCollection();
		public readonly Caps DeviceCaps = new Caps();
		public readonly BaseTexture[] Textures = new BaseTexture[8];
		public PresentParameters PresentationParameters;
		public VertexFormats VertexFormat;
		public Material Material;
		public IndexBuffer Indices;
		public VertexBuffer StreamSource;
		public bool InScene;

		/// <summary>
		/// Only the window and the first present-parameters entry are kept, and adapter, device
		/// type and flags are ignored, so this never fails. Managed DirectX creates a real device
		/// and throws when it cannot.
		/// </summary>
		public Device(int adapter, DeviceType deviceType, Control renderWindow, CreateFlags behaviorFlags, params PresentParameters[] presentationParameters)
		{
			RenderWindow = renderWindow;
			PresentationParameters = presentationParameters[0];
		}

		/// <summary>
		/// Clear, Present and the draw calls do nothing in this stub, whereas in Managed DirectX
		/// they clear the targets, show the back buffer and rasterize.
		/// </summary>
		public void Clear(ClearFlags flags, int color, float zdepth, int stencil) { }
		public void BeginScene() { InScene = true; }
		public void EndScene() { InScene = false; }
		public void Present() { }
		public void SetTexture(int stage, BaseTexture texture) { Textures[stage] = texture; }
		public void SetStreamSource(int stream, VertexBuffer source, int offset) { StreamSource = source; }
		public void DrawPrimitives(PrimitiveType type, int startVertex, int count) { }
		public void DrawIndexedPrimitives(PrimitiveType type, int baseVertex, int minVertex, int numVertices, int startIndex, int count) { }
		public void EvictManagedResources() { }
		public void Dispose() { }
	}

	public class BaseTexture : IDisposable
	{
		public void Dispose() { }
	}

	public class Texture : BaseTexture
	{
		public readonly byte[] Data;

		public Texture(byte[] data)
		{
			Data = data;
		}
	}

	public static class TextureLoader
	{
		/// <summary>
		/// Keeps the raw stream bytes without decoding them, so any data gives a Texture, whereas
		/// the library decodes the image and throws on data it cannot read.
		/// </summary>
		public static Texture FromStream(Device device, Stream stream)
		{
			MemoryStream ms = new MemoryStream();
			stream.CopyTo(ms);
			return new Texture(ms.ToArray());
		}
	}

	/// <summary>A buffer of elements of one type, as many as it was made with.</summary>
	public class GraphicsBuffer : IDisposable
	{
		public readonly Array Data;

		protected GraphicsBuffer(Type type, int count)
		{
			Data = Array.CreateInstance(type, count);
		}

		/// <summary>
		/// Both overloads ignore offset and size and return the whole backing array, and Unlock
		/// does nothing, whereas the library locks only the requested range.
		/// </summary>
		public Array Lock(int offset, LockFlags flags) { return Data; }
		public Array Lock(int offset, int size) { return Data; }
		public void Unlock() { }
		public void Dispose() { }
	}

	public class VertexBuffer : GraphicsBuffer
	{
		public VertexBuffer(Type type, int count, Device device, Usage usage, VertexFormats format, Pool pool)
			: base(type, count) { }
	}

	public class IndexBuffer : GraphicsBuffer
	{
		public IndexBuffer(Type type, int count, Device device, Usage usage, Pool pool)
			: base(type, count) { }
	}

	public class CustomVertex
	{
		public struct PositionOnly
		{
			public const VertexFormats Format = VertexFormats.Position;
			public float X, Y, Z;
		}

		public struct TransformedColoredTextured
		{
			public const VertexFormats Format = VertexFormats.PositionRhw | VertexFormats.Diffuse | VertexFormats.Texture1;
			public Vector4 Position;
			public int Color;
			public float Tu, Tv;
		}
	}

	public class Sprite : IDisposable
	{
		public Sprite(Device device) { }
		public void Begin(SpriteFlags flags) { }
		public void End() { }
		public void Dispose() { }
	}

	public class Font : IDisposable
	{
		public Font(Device device, System.Drawing.Font font) { }
		/// <summary>
		/// Draws nothing and always returns 0, whereas the library's DrawText returns the height of
		/// the text it drew.
		/// </summary>
		public int DrawText(Sprite sprite, string text, Rectangle rect, DrawTextFormat format, int color) { return 0; }
		public void Dispose() { }
	}

	public static class Geometry
	{
		/// <summary>Whether the ray from position along direction meets the box from min to max (slab test).</summary>
		public static bool BoxBoundProbe(Vector3 min, Vector3 max, Vector3 position, Vector3 direction)
		{
			float[] lo = { min.X, min.Y, min.Z }, hi = { max.X, max.Y, max.Z };
			float[] p = { position.X, position.Y, position.Z }, d = { direction.X, direction.Y, direction.Z };
			float tNear = float.NegativeInfinity, tFar = float.PositiveInfinity;
			for (int i = 0; i < 3; i++)
			{
				if (d[i] == 0)
				{
					if (p[i] < lo[i] || p[i] > hi[i])
						return false;
					continue;
				}
				float t1 = (lo[i] - p[i]) / d[i], t2 = (hi[i] - p[i]) / d[i];
				tNear = Math.Max(tNear, Math.Min(t1, t2));
				tFar = Math.Min(tFar, Math.Max(t1, t2));
			}
			return tNear <= tFar && tFar >= 0;
		}
	}
}
