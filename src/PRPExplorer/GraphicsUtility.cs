/*
 * Holds the Direct3D helpers the viewers use: they convert Plasma matrices read from a page, build
 * materials and lights, turn mouse drags into rotation and translation matrices, and test bounding
 * spheres against the view volume. GraphicsArcBall keeps its drag state between its own mouse
 * handlers. Its host reads RotationDeltaMatrix and resets it with ClearDelta once a drag is folded
 * in. CalculateFrustum must run with the current matrices before SphereInFrustum answers for them.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;

namespace Solririo.PRPExplorer
{
	/// <summary>
	/// Helpers the viewers and the mesh classes share.
	/// </summary>
	public class GraphicsUtility
	{
		/// <summary>
		/// Reads a Plasma matrix into Direct3D's layout, Y and Z swapped as MeshSubset reads them.
		/// </summary>
		public static Matrix ReadInMatrix(BinaryReader r)
		{
			// The 16 floats are read in file order, row by row, and each source row lands in a
			// Direct3D column, which transposes the matrix. The second and third indices are
			// swapped on both axes, so a translation stored as (x, y, z) ends up in M41, M43 and
			// M42.
			Matrix m = new Matrix();
			m.M11 = r.ReadSingle(); m.M31 = r.ReadSingle(); m.M21 = r.ReadSingle(); m.M41 = r.ReadSingle();
			m.M13 = r.ReadSingle(); m.M33 = r.ReadSingle(); m.M23 = r.ReadSingle(); m.M43 = r.ReadSingle();
			m.M12 = r.ReadSingle(); m.M32 = r.ReadSingle(); m.M22 = r.ReadSingle(); m.M42 = r.ReadSingle();
			m.M14 = r.ReadSingle(); m.M34 = r.ReadSingle(); m.M24 = r.ReadSingle(); m.M44 = r.ReadSingle();
			return m;
		}

		public static Vector3 V3Transform(Vector3 v, Matrix m)
		{
			return Vector3.TransformCoordinate(v, m);
		}

		public static Material InitMaterial(Color c)
		{
			Material mtrl = new Material();
			mtrl.Ambient = mtrl.Diffuse = c;
			return mtrl;
		}

		public static void InitLight(Light light, LightType type, float x, float y, float z)
		{
			light.Type = type;
			light.Diffuse = Color.White;
			// Position and direction get the same vector, so the call fits point and directional
			// lights alike; a directional light shines along (x, y, z).
			light.Position = light.Direction = new Vector3(x, y, z);
		}
	}

	/// <summary>
	/// Turns mouse drags on a control into a rotation (left button) and a translation (right button).
	/// </summary>
	public class GraphicsArcBall
	{
		private int width = 1, height = 1;
		private float radius = 1.0f;
		private Vector3 downPoint;
		private Point lastMouse;
		private bool dragging;
		private Matrix rotationDelta = Matrix.Identity;
		private Matrix translationDelta = Matrix.Identity;

		public float Radius = 1.0f;
		public bool RightHanded;

		public GraphicsArcBall(Control parent, bool hookEvents)
		{
			if (!hookEvents)
				return;
			parent.MouseDown += new MouseEventHandler(MouseDown);
			parent.MouseMove += new MouseEventHandler(MouseMove);
			parent.MouseUp += new MouseEventHandler(MouseUp);
		}

		public bool IsBeingDragged { get { return dragging; } }
		public Matrix RotationDeltaMatrix { get { return rotationDelta; } }
		public Matrix TranslationDeltaMatrix { get { return translationDelta; } }

		public void SetWindow(int w, int h, float r)
		{
			width = Math.Max(1, w);
			height = Math.Max(1, h);
			radius = r;
		}

		public void ClearDelta()
		{
			rotationDelta = translationDelta = Matrix.Identity;
		}

		private Vector3 ScreenToVector(int x, int y)
		{
			// Pixels map to about -1..1 around the window centre, divided by radius, with x
			// negated. For example, with width 400 and radius 1, x = 400 gives sx = -200 / 200 =
			// -1.
			float sx = -(x - width / 2.0f) / (radius * width / 2.0f);
			float sy = (y - height / 2.0f) / (radius * height / 2.0f);
			if (RightHanded)
			{
				sx = -sx;
				sy = -sy;
			}
			float mag = sx * sx + sy * sy;
			// Points outside the unit circle are pulled onto its rim with z = 0. Inside it, z
			// lifts them onto the unit sphere, so every result has length 1.
			if (mag > 1.0f)
			{
				float scale = 1.0f / (float)Math.Sqrt(mag);
				return new Vector3(sx * scale, sy * scale, 0);
			}
			return new Vector3(sx, sy, (float)Math.Sqrt(1.0f - mag));
		}

		private void MouseDown(object sender, MouseEventArgs e)
		{
			dragging = true;
			downPoint = ScreenToVector(e.X, e.Y);
			lastMouse = e.Location;
		}

		private void MouseMove(object sender, MouseEventArgs e)
		{
			if (!dragging)
				return;
			if (e.Button == MouseButtons.Left)
			{
				Vector3 cur = ScreenToVector(e.X, e.Y);
				// The rotation goes from the press point to the current point, so rotationDelta
				// holds the whole turn since the press and is replaced, not compounded, on each
				// move.
				Vector3 axis = Vector3.Cross(downPoint, cur);
				// The dot product is clamped because rounding can push it past ±1, where Acos
				// returns NaN. A near-zero axis (equal points) keeps the previous rotation.
				float dot = Math.Max(-1.0f, Math.Min(1.0f, Vector3.Dot(downPoint, cur)));
				if (axis.Length() > 1e-6f)
					rotationDelta = Matrix.RotationAxis(axis, (float)Math.Acos(dot));
			}
			else if (e.Button == MouseButtons.Right)
			{
				// Unlike rotation, translation accumulates per move from the last mouse position,
				// scaled by Radius over the window size.
				float dx = (e.X - lastMouse.X) * Radius / width;
				float dy = (e.Y - lastMouse.Y) * Radius / height;
				translationDelta = translationDelta * Matrix.Translation(-2 * dx, 2 * dy, 0);
				lastMouse = e.Location;
			}
		}

		private void MouseUp(object sender, MouseEventArgs e)
		{
			dragging = false;
		}
	}

	/// <summary>
	/// The six planes of the view volume, for culling bounding spheres.
	/// </summary>
	public class Frustum
	{
		private float[,] planes = new float[6, 4];

		public Frustum(Device device)
		{
		}

		public void CalculateFrustum(Matrix proj, Matrix view)
		{
			// With row vectors, view * proj maps world to clip space. Each c array is one column
			// of it, and the planes are sums and differences of those columns. Near is c3 alone
			// because Direct3D's clip depth runs from 0 to w.
			Matrix m = view * proj;
			float[] c1 = { m.M11, m.M21, m.M31, m.M41 };
			float[] c2 = { m.M12, m.M22, m.M32, m.M42 };
			float[] c3 = { m.M13, m.M23, m.M33, m.M43 };
			float[] c4 = { m.M14, m.M24, m.M34, m.M44 };
			for (int i = 0; i < 4; i++)
			{
				planes[0, i] = c4[i] + c1[i];	// left
				planes[1, i] = c4[i] - c1[i];	// right
				planes[2, i] = c4[i] + c2[i];	// bottom
				planes[3, i] = c4[i] - c2[i];	// top
				planes[4, i] = c3[i];			// near
				planes[5, i] = c4[i] - c3[i];	// far
			}
			// Dividing by the normal's length turns each plane's value into a distance in world
			// units, so SphereInFrustum can compare it with a radius.
			for (int p = 0; p < 6; p++)
			{
				float len = (float)Math.Sqrt(planes[p, 0] * planes[p, 0] + planes[p, 1] * planes[p, 1] + planes[p, 2] * planes[p, 2]);
				for (int i = 0; i < 4; i++)
					planes[p, i] /= len;
			}
		}

		public bool SphereInFrustum(float x, float y, float z, float radius)
		{
			// A sphere is rejected only when its centre lies at least radius behind some plane, so
			// a sphere just outside a corner can still pass.
			for (int p = 0; p < 6; p++)
				if (planes[p, 0] * x + planes[p, 1] * y + planes[p, 2] * z + planes[p, 3] <= -radius)
					return false;
			return true;
		}
	}

	/// <summary>
	/// A vertex of an Uru mesh: position, one blend weight, normal, colour and one 3D texture coordinate.
	/// </summary>
	public struct UruTexVertex
	{
		// The texture coordinate has three floats (D3DFVF_TEXCOORDSIZE3(0)), as the struct holds.
		public const VertexFormats Format = VertexFormats.PositionBlend1 | VertexFormats.Normal | VertexFormats.Diffuse | VertexFormats.Texture1 | (VertexFormats)0x10000;
		public float X, Y, Z;
		public float Blend;
		public float Nx, Ny, Nz;
		public uint Color;
		public float T0, T1, T2;
	}
}
