/*
 * Reads and writes a modifier made of the synched-object fields followed by a flag bit vector;
 * Parse and Create must handle the same fields in the same order.
 */
using System.IO;

namespace Solririo.PRPExplorer.PRPClasses
{
    #region Single Modifier
    public class plSingleModifier : plModifier
    {
        public hsBitVector Flags;

        public plSingleModifier() { }

        public plSingleModifier(IndexEntry idx, BinaryReader r)
            : base(idx, r)
        {
            Parse();
        }

        protected override BinaryReader Parse()
        {
            BinaryReader br = base.Parse();
            Flags.Read(br);

            return br;
        }

        public override void Create(BinaryWriter writer)
        {
            base.Create(writer);
            Flags.Write(writer);
        }
    }
    #endregion
}
