/*
 * Reads and writes a draw interface. After the shared object-interface fields come pairs of a mesh
 * group index and a drawable span reference, then a list of visible region references.
 */
using System.IO;
using static Solririo.UruPrpUtils;

namespace Solririo.PRPExplorer.PRPClasses
{
	public sealed class plDrawInterface:plObjInterface
	{
        #region DataMembers
		public UruObjectRef[] DrawableSpans;
		public UruObjectRef[] VisableRegions;
		public int[] MeshGroupIndex;
        #endregion

		public plDrawInterface()
		{
		}

		public plDrawInterface(IndexEntry idx, BinaryReader reader):
			base(idx, reader)
		{
			Parse();
		}

		protected override BinaryReader Parse()
		{
			int size;
			BinaryReader r = base.Parse();
			// Each count is checked against the bytes left in the stream before the arrays are
			// allocated, and a negative or oversized count throws.
			size = r.ReadInt32();
			if (size < 0 || size > r.BaseStream.Length - r.BaseStream.Position)
				throw new InvalidDataException("Bad DrawInterface count");
			DrawableSpans = new UruObjectRef[size];
			MeshGroupIndex = new int[size];

			for (int i = 0; i < size; i++)
			{
				MeshGroupIndex[i] = r.ReadInt32();
				DrawableSpans[i] = new UruObjectRef();
				DrawableSpans[i].ReadIn(r);
			}
			size = r.ReadInt32();
			if (size < 0 || size > r.BaseStream.Length - r.BaseStream.Position)
				throw new InvalidDataException("Bad DrawInterface count");
			VisableRegions = new UruObjectRef[size];
			for (int i = 0; i < size; i++)
			{
				VisableRegions[i] = new UruObjectRef();
				VisableRegions[i].ReadIn(r);
			}
			return null;
		}	
		
		public override void Create(BinaryWriter writer)
		{
			base.Create (writer);
			// The span count is written from DrawableSpans.Length and MeshGroupIndex is indexed in
			// step with it, so both arrays must keep the same length.
			writer.Write(DrawableSpans.Length);
			for(int i=0; i < DrawableSpans.Length; i++)
			{
				writer.Write(MeshGroupIndex[i]);
				DrawableSpans[i].Write(writer);
			}
			writer.Write(VisableRegions.Length);			
			foreach(UruObjectRef Ref in VisableRegions)
				Ref.Write(writer);
		}
	}
}
