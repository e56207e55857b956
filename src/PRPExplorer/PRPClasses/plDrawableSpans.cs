/*
 * Parses a drawable spans record in order: materials, mesh subsets, a bounding box, skipped
 * reference lists, blend matrices, subset groups, mesh data and an optional space tree. Every list
 * count passes through ReadCount before its array is allocated. The subset count read early also
 * decides how many bytes are skipped and how many tree nodes are read, so its place in the
 * sequence matters.
 */
using System;
using System.IO;

using static Solririo.UruPrpUtils;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;

namespace Solririo.PRPExplorer.PRPClasses
{
	public sealed class plDrawableSpans: hsKeyedObject
	{
		public int DSNumber;
		public int DSId;
		public UruObjectRef[] Materials;
		public MeshSubset[] Subsets;
		public SubsetGroup[] SubsetGroups;
		public MeshData[] Meshes;
		public Vector3 Min;
		public Vector3 Max;
		public Matrix[,] BlendMatrix;
		public plSpaceTree spacetree;
		
		public plDrawableSpans()
		{
		}

		public plDrawableSpans(IndexEntry idx, BinaryReader reader):
			base(idx, reader)
		{
			Parse();
		}

		protected override BinaryReader Parse()
		{
			int count;
			BinaryReader r = base.Parse();
	
			r.ReadInt32(); // 1?
			DSNumber = r.ReadInt32();
			DSId = r.ReadInt32();
			count = ReadCount(r);
			Materials = new UruObjectRef[count];
			for (int i = 0; i < count; i++)
			{
				Materials[i] = new UruObjectRef();
				Materials[i].ReadIn(r);
			}
			count = ReadCount(r);
			Subsets = new MeshSubset[count];
			for (int i = 0; i < count; i++)
				Subsets[i] = new MeshSubset(ObjectDesc.ObjectName.Text, DSNumber, r);
			if (r.ReadInt32() != 0) 
				throw new Exception("Bad Span");
			// With 3 subsets this skips 4 + 12 + 3 = 19 bytes. The bounds block that follows is
			// present only when there is at least one subset, and its components are read in X, Z,
			// Y order.
			r.BaseStream.Seek(4 + count * 4 + count, SeekOrigin.Current);
			if (count > 0)
			{
				r.BaseStream.Seek(8, SeekOrigin.Current);
				Min.X = r.ReadSingle();
				Min.Z = r.ReadSingle();
				Min.Y = r.ReadSingle();
				Max.X = r.ReadSingle();
				Max.Z = r.ReadSingle();
				Max.Y = r.ReadSingle();
				r.BaseStream.Seek(136, SeekOrigin.Current);
			}
			int len = r.ReadInt32();
			UruObjectRef reference = new UruObjectRef();
			// Reference lists repeat until a length of zero or less is read. Each reference goes
			// into the same object only to move the stream forward.
			while (len > 0)
			{
				for (int i = 0; i < len; i++)
					reference.ReadIn(r);
				len = r.ReadInt32();
			}
			int matrixcount = ReadCount(r);
			BlendMatrix = new Matrix[4, matrixcount];
			for (int i = 0; i < matrixcount; i++)
				for (int j = 0; j < 4; j++)
					BlendMatrix[j,i] = GraphicsUtility.ReadInMatrix(r);
			
			count = ReadCount(r);
			SubsetGroups = new SubsetGroup[count];
			for (int i = 0; i < count; i++)
				SubsetGroups[i] = new SubsetGroup(r);
			
			count = ReadCount(r);
			Meshes = new MeshData[count];
			for (int i = 0; i < count; i++)
				Meshes[i] = new MeshData(r);

			//Now check for space tree
			if (r.ReadInt16() == 600)
			{
				r.BaseStream.Seek(10, SeekOrigin.Current);
				spacetree = new plSpaceTree();
				// The node count is 2n - 1 for n subsets, so 4 subsets give 7 nodes. A node
				// flagged as a leaf is linked to the subset at its own node index.
				int n = Subsets.Length * 2 - 1;
				spacetree.node = new PRPClasses.plSpaceTree.SpaceTreeNode[n];
				for (int i = 0; i < n; i++)
				{
					spacetree.node[i].bb = new BoundingBox(r);
					if ((r.ReadInt16() & 1)==1)
					{
						spacetree.node[i].subset = Subsets[i];
						spacetree.node[i].IsLeaf = true;
					}
					spacetree.node[i].parent = r.ReadInt16();
					spacetree.node[i].left = r.ReadInt16();
					spacetree.node[i].right = r.ReadInt16();
				}
			}
			return null;
		}

		private static int ReadCount(BinaryReader r)
		{
			int count = r.ReadInt32();
			if (count < 0 || count > r.BaseStream.Length - r.BaseStream.Position)
				throw new Exception("Bad Span");
			return count;
		}
	}
}
