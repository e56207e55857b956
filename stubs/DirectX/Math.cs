// Stand-in for the math types of Managed DirectX 1.1 (namespace Microsoft.DirectX), which no
// registry serves. Only the members PRPExplorer calls; they compute what their names say,
// with System.Numerics doing the work underneath.
using System;
using SN = System.Numerics;

namespace Microsoft.DirectX
{
	public class DirectXException : Exception
	{
		public DirectXException(string message) : base(message) { }
	}

	public struct Vector3
	{
		public float X, Y, Z;

		public Vector3(float x, float y, float z) { X = x; Y = y; Z = z; }

		internal Vector3(SN.Vector3 v) : this(v.X, v.Y, v.Z) { }
		internal SN.Vector3 N { get { return new SN.Vector3(X, Y, Z); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.N + b.N); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.N - b.N); }
		public static Vector3 Add(Vector3 a, Vector3 b) { return a + b; }
		public static Vector3 Subtract(Vector3 a, Vector3 b) { return a - b; }
		public void Add(Vector3 v) { this = this + v; }
		public void Scale(float s) { this = new Vector3(N * s); }
		public float Length() { return N.Length(); }
		public static float Length(Vector3 v) { return v.Length(); }
		public void Normalize() { this = new Vector3(SN.Vector3.Normalize(N)); }
		public static Vector3 Cross(Vector3 a, Vector3 b) { return new Vector3(SN.Vector3.Cross(a.N, b.N)); }
		public static float Dot(Vector3 a, Vector3 b) { return SN.Vector3.Dot(a.N, b.N); }
		public static Vector3 Minimize(Vector3 a, Vector3 b) { return new Vector3(SN.Vector3.Min(a.N, b.N)); }
		public static Vector3 Maximize(Vector3 a, Vector3 b) { return new Vector3(SN.Vector3.Max(a.N, b.N)); }
		public static Vector3 TransformNormal(Vector3 v, Matrix m) { return new Vector3(SN.Vector3.TransformNormal(v.N, m.N)); }
		public void TransformNormal(Matrix m) { this = TransformNormal(this, m); }

		public static Vector3 TransformCoordinate(Vector3 v, Matrix m)
		{
			SN.Vector4 r = SN.Vector4.Transform(new SN.Vector4(v.N, 1), m.N);
			return new Vector3(r.X / r.W, r.Y / r.W, r.Z / r.W);
		}

		public override string ToString() { return X + ", " + Y + ", " + Z; }
	}

	public struct Vector4
	{
		public float X, Y, Z, W;

		public Vector4(float x, float y, float z, float w) { X = x; Y = y; Z = z; W = w; }

		public static Vector4 Empty { get { return new Vector4(); } }
	}

	public struct Matrix
	{
		public float M11, M12, M13, M14;
		public float M21, M22, M23, M24;
		public float M31, M32, M33, M34;
		public float M41, M42, M43, M44;

		internal Matrix(SN.Matrix4x4 m)
		{
			M11 = m.M11; M12 = m.M12; M13 = m.M13; M14 = m.M14;
			M21 = m.M21; M22 = m.M22; M23 = m.M23; M24 = m.M24;
			M31 = m.M31; M32 = m.M32; M33 = m.M33; M34 = m.M34;
			M41 = m.M41; M42 = m.M42; M43 = m.M43; M44 = m.M44;
		}

		internal SN.Matrix4x4 N
		{
			get { return new SN.Matrix4x4(M11, M12, M13, M14, M21, M22, M23, M24, M31, M32, M33, M34, M41, M42, M43, M44); }
		}

		public override string ToString()
		{
			return M11 + ", " + M12 + ", " + M13 + ", " + M14 + "\n" + M21 + ", " + M22 + ", " + M23 + ", " + M24 + "\n"
				+ M31 + ", " + M32 + ", " + M33 + ", " + M34 + "\n" + M41 + ", " + M42 + ", " + M43 + ", " + M44;
		}

		public static Matrix Identity { get { return new Matrix(SN.Matrix4x4.Identity); } }

		public static Matrix operator *(Matrix a, Matrix b) { return new Matrix(a.N * b.N); }

		public static Matrix Invert(Matrix m)
		{
			SN.Matrix4x4 r;
			if (!SN.Matrix4x4.Invert(m.N, out r))
				throw new DirectXException("The matrix cannot be inverted.");
			return new Matrix(r);
		}

		public void Invert() { this = Invert(this); }

		public static Matrix Translation(float x, float y, float z) { return new Matrix(SN.Matrix4x4.CreateTranslation(x, y, z)); }
		public static Matrix Translation(Vector3 v) { return Translation(v.X, v.Y, v.Z); }
		public static Matrix Scaling(Vector3 v) { return new Matrix(SN.Matrix4x4.CreateScale(v.N)); }
		public static Matrix RotationY(float angle) { return new Matrix(SN.Matrix4x4.CreateRotationY(angle)); }
		public static Matrix RotationAxis(Vector3 axis, float angle) { return new Matrix(SN.Matrix4x4.CreateFromAxisAngle(SN.Vector3.Normalize(axis.N), angle)); }
		public static Matrix RotationYawPitchRoll(float yaw, float pitch, float roll) { return new Matrix(SN.Matrix4x4.CreateFromYawPitchRoll(yaw, pitch, roll)); }

		public static Matrix LookAtLH(Vector3 eye, Vector3 at, Vector3 up)
		{
			SN.Vector3 z = SN.Vector3.Normalize(at.N - eye.N);
			SN.Vector3 x = SN.Vector3.Normalize(SN.Vector3.Cross(up.N, z));
			SN.Vector3 y = SN.Vector3.Cross(z, x);
			return new Matrix(new SN.Matrix4x4(
				x.X, y.X, z.X, 0,
				x.Y, y.Y, z.Y, 0,
				x.Z, y.Z, z.Z, 0,
				-SN.Vector3.Dot(x, eye.N), -SN.Vector3.Dot(y, eye.N), -SN.Vector3.Dot(z, eye.N), 1));
		}

		public static Matrix PerspectiveFovLH(float fovY, float aspect, float zNear, float zFar)
		{
			float yScale = 1.0f / (float)Math.Tan(fovY / 2);
			Matrix m = new Matrix();
			m.M11 = yScale / aspect;
			m.M22 = yScale;
			m.M33 = zFar / (zFar - zNear);
			m.M34 = 1;
			m.M43 = -zNear * zFar / (zFar - zNear);
			return m;
		}

		public static Matrix OrthoLH(float width, float height, float zNear, float zFar)
		{
			Matrix m = Identity;
			m.M11 = 2 / width;
			m.M22 = 2 / height;
			m.M33 = 1 / (zFar - zNear);
			m.M43 = zNear / (zNear - zFar);
			return m;
		}
	}
}
