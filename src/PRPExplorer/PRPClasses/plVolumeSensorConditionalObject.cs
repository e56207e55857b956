/*
 * Reads a volume sensor conditional. After the keyed-object fields it skips a short and an int,
 * keeps the next int as Direction and skips one trailing byte, 11 bytes in all.
 */
using System.IO;
using static Solririo.UruPrpUtils;

namespace Solririo.PRPExplorer.PRPClasses
{
	public sealed class plVolumeSensorConditionalObject:hsKeyedObject
	{
        #region DataMembers
		public int Direction;
        #endregion
        public plVolumeSensorConditionalObject()
		{
		}

		public plVolumeSensorConditionalObject(IndexEntry idx, BinaryReader reader):
			base(idx, reader)
		{
			Parse();
		}

		protected override BinaryReader Parse()
		{
			BinaryReader r = base.Parse();

			//0000 9A02 00000000 00009142 01!
			r.ReadInt16();
			r.ReadInt32();
			Direction = r.ReadInt32();
			r.ReadByte();
			
			return null;
		}

		public override void Create(BinaryWriter writer)
		{
			base.Create (writer);
		}
	}
}
