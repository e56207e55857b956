/*
 * Reads and writes a coordinate interface. After the shared object-interface fields come two pairs
 * of 4x4 float matrices, then a count and that many object references. Create writes the same
 * fields in the same order as Parse, so the two must change together.
 */
using System.IO;
using static Solririo.UruPrpUtils;

namespace Solririo.PRPExplorer.PRPClasses
{
	public sealed class plCoordinateInterface:plObjInterface
	{
        #region DataMembers
		public int Count;
		public UruObjectRef[] Unknown3;
		public float[,,,] Matrices = new float[2,2,4,4];
        #endregion
		public plCoordinateInterface()
		{
		}

		public plCoordinateInterface(IndexEntry idx, BinaryReader reader):
			base(idx, reader)
		{
			Parse();
		}

		protected override BinaryReader Parse()
		{
			BinaryReader r = base.Parse();

			for (int i = 0; i < 2; i++)
				for (int j = 0; j < 2; j++)
					for (int k = 0; k < 4; k++)
						for (int m = 0; m < 4; m++)
							Matrices[i,j,k,m] = r.ReadSingle();

			Count = r.ReadInt32();
			// A negative count, or one larger than the bytes left in the stream, throws before the
			// array is allocated.
			if (Count < 0 || Count > r.BaseStream.Length - r.BaseStream.Position)
				throw new InvalidDataException("Bad CoordinateInterface count");
			Unknown3 = new UruObjectRef[Count];
			for (int i = 0; i < Count; i++)
			{
				Unknown3[i] = new UruObjectRef();
				Unknown3[i].ReadIn(r);
			}

			return null;
		}

		public override void Create(BinaryWriter writer)
		{
			base.Create (writer);
			for (int i = 0; i < 2; i++)
				for (int j = 0; j < 2; j++)
					for (int k = 0; k < 4; k++)
						for (int m = 0; m < 4; m++)
							writer.Write(Matrices[i,j,k,m]);
			writer.Write(Count);
			for(int i = 0; i < Count; i++)
				Unknown3[i].Write(writer);
		}

	}
}
