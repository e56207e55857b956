/*
 * Holds a 4x4 matrix as a DirectX Matrix and moves it to and from a binary stream as sixteen
 * single-precision floats. Implicit conversions in both directions let it stand in for a Matrix.
 */
using System.Windows.Forms;
using System.IO;

using Microsoft.DirectX;

namespace Solririo.PRPExplorer.PRPClasses
{
	public class hsMatrix44
	{
		/// <summary>
		/// Starts as identity, so an instance that was never read still converts to a usable
		/// matrix.
		/// </summary>
		private Microsoft.DirectX.Matrix DXMat = Matrix.Identity;
		public Matrix Matrix { get { return DXMat; } set { DXMat = value; } }

		public void Read(BinaryReader r)
		{
			// The first four floats fill column one (M11, M21, M31, M41), so each row in the
			// stream becomes a DirectX column and the stored matrix is the transpose of the
			// DirectX one.
			DXMat.M11 = r.ReadSingle(); DXMat.M21 = r.ReadSingle(); DXMat.M31 = r.ReadSingle(); DXMat.M41 = r.ReadSingle();
			DXMat.M12 = r.ReadSingle(); DXMat.M22 = r.ReadSingle(); DXMat.M32 = r.ReadSingle(); DXMat.M42 = r.ReadSingle();
			DXMat.M13 = r.ReadSingle(); DXMat.M23 = r.ReadSingle(); DXMat.M33 = r.ReadSingle(); DXMat.M43 = r.ReadSingle();
			DXMat.M14 = r.ReadSingle(); DXMat.M24 = r.ReadSingle(); DXMat.M34 = r.ReadSingle(); DXMat.M44 = r.ReadSingle();
		}

		public void Write(BinaryWriter w)
		{
			// Mirrors Read's order exactly, so a Read followed by a Write gives back the same
			// sixteen floats in the same sequence.
			w.Write(DXMat.M11); w.Write(DXMat.M21); w.Write(DXMat.M31); w.Write(DXMat.M41);
			w.Write(DXMat.M12); w.Write(DXMat.M22); w.Write(DXMat.M32); w.Write(DXMat.M42);
			w.Write(DXMat.M13); w.Write(DXMat.M23); w.Write(DXMat.M33); w.Write(DXMat.M43);
			w.Write(DXMat.M14); w.Write(DXMat.M24); w.Write(DXMat.M34); w.Write(DXMat.M44);
		}

		public static implicit operator Matrix(hsMatrix44 mat)
		{
			// A null hsMatrix44 makes this throw, because .Matrix is dereferenced.
			return mat.Matrix;
		}

		public static implicit operator hsMatrix44(Matrix mat)
		{
			hsMatrix44 newmat = new hsMatrix44();
			newmat.Matrix = mat;
			return newmat;
		}
	}
}
