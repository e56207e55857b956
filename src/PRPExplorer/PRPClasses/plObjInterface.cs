/*
 * Base for object interfaces. Parse reads the scene object reference and bit vector after the
 * synched-object fields and returns the reader, so subclasses continue from there. Create writes
 * the same fields in the same order.
 */
using System.IO;
using static Solririo.UruPrpUtils;

namespace Solririo.PRPExplorer.PRPClasses
{
    public abstract class plObjInterface : plSynchedObject
    {
        public hsBitVector BitVect;
        public UruObjectRef SceneObject = new UruObjectRef();

        public plObjInterface()
        {
        }

        public plObjInterface(IndexEntry idx, BinaryReader reader)
            : base(idx, reader)
        {
        }

        protected override BinaryReader Parse()
        {
            BinaryReader r = base.Parse();

            SceneObject.ReadIn(r);
            BitVect.Read(r);

            return r;
        }

        public override void Create(BinaryWriter writer)
        {
            base.Create(writer);
            SceneObject.Write(writer);
            BitVect.Write(writer);
        }
    }
}
