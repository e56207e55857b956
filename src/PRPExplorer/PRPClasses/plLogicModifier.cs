/*
 * Parses a logic modifier. It keeps the modifier and conditional reference lists and skips the
 * fields around them: two length-prefixed int lists, a 28-byte block and single trailing values.
 */
using System.IO;
using static Solririo.UruPrpUtils;

namespace Solririo.PRPExplorer.PRPClasses
{
	public sealed class plLogicModifier:plSynchedObject
	{
        #region DataMembers
		public UruObjectRef[]  Modifiers;
		public UruObjectRef[] Conditionals;
        #endregion
		public plLogicModifier()
		{
		}

		public plLogicModifier(IndexEntry idx, BinaryReader reader):
			base(idx, reader)
		{
			Parse();
		}

		protected override BinaryReader Parse()
		{
			BinaryReader r = base.Parse();
			int len;
			
			len = r.ReadInt32();
			for (int i = 0; i < len; i++)
				r.ReadInt32();
			r.ReadInt32();
			r.ReadInt16();
			r.ReadByte();
			
			len = r.ReadInt32();
			// Both reference counts are bounded by the bytes left in the stream, so a negative or
			// oversized count throws before any array is allocated.
			if (len < 0 || len > r.BaseStream.Length - r.BaseStream.Position)
				throw new InvalidDataException("Bad LogicModifier count");
			Modifiers = new UruObjectRef[len];
			for (int i = 0; i < len; i++)
				Modifiers[i].ReadIn(r);

			r.ReadBytes(28);
			
			len = r.ReadInt32();
			for (int i = 0; i < len; i++)
				r.ReadInt32();
			r.ReadByte();
			
			len = r.ReadInt32();
			if (len < 0 || len > r.BaseStream.Length - r.BaseStream.Position)
				throw new InvalidDataException("Bad LogicModifier count");
			Conditionals = new UruObjectRef[len];
			for (int i = 0; i < len; i++)
				Conditionals[i].ReadIn(r);
			r.ReadInt32();

			return null;
		}
	}
}
