/*
 * Parses a view-face modifier: a fixed 0, 1 header, a flag word, two matrices, then parts
 * controlled by flag bits. Bit 0x100 adds an object reference, and bit 0x800 adds a 1, 0 marker
 * followed by two Binding vectors. Any unexpected marker value throws the same "Bad ViewFaceMod"
 * exception.
 */
using System;
using System.IO;
using Microsoft.DirectX;

using static Solririo.UruPrpUtils;

namespace Solririo.PRPExplorer.PRPClasses
{
	public sealed class plViewFaceModifier: hsKeyedObject
	{
        #region DataMembers
		public uint Flag;
		public UruObjectRef ObjectRef;
		public Matrix[] Transform = new Matrix[2];
		public Vector3[] Binding = new Vector3[2]; 
        #endregion
		public plViewFaceModifier()
		{
		}

		public plViewFaceModifier(IndexEntry idx, BinaryReader reader):
			base(idx, reader)
		{
			Parse();
		}

		protected override BinaryReader Parse()
		{
			BinaryReader r = base.Parse();
			Exception problem = new Exception("Bad ViewFaceMod");

			//  Header
			if (r.ReadInt32() != 0 || r.ReadInt32() != 1)
				throw problem;
			Flag = r.ReadUInt32();
			r.BaseStream.Seek(12, SeekOrigin.Current);

			// Matrices
			Transform[0] = GraphicsUtility.ReadInMatrix(r);
			Transform[1] = GraphicsUtility.ReadInMatrix(r);
			if ((Flag & 0x00000100) != 0)
				ObjectRef.ReadIn(r);

			// Three zero ints must follow the matrices and any reference. A nonzero value means
			// the layout was not understood, and parsing stops.
			if (r.ReadInt32() != 0 || r.ReadInt32() != 0 || r.ReadInt32() != 0)
				throw problem;

			if ((Flag & 0x00000800) != 0)
			{
				if (r.ReadInt32() != 1 || r.ReadInt32() != 0)
					throw problem;
				for (int i = 0; i < 2; i++)	// .8
				{
					Binding[i].X = r.ReadSingle();
					Binding[i].Y = r.ReadSingle();
					Binding[i].Z = r.ReadSingle();
				}
			}
			return null;        
		}

		public override void Create(BinaryWriter writer)
		{
			base.Create (writer);
		}
	}
}
