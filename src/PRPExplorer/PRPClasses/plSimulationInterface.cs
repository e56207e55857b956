/*
 * Reads a simulation interface. After the keyed-object fields it skips one int and then 12 bytes,
 * keeping the parent and reference object references in stream order.
 */
using System.IO;
using static Solririo.UruPrpUtils;

namespace Solririo.PRPExplorer.PRPClasses
{
	public sealed class plSimulationInterface:hsKeyedObject
	{
		public UruObjectRef parent = new UruObjectRef();
		public UruObjectRef reference = new UruObjectRef();

		public plSimulationInterface()
		{
		}

		public plSimulationInterface(IndexEntry idx, BinaryReader reader):
			base(idx, reader)
		{
			Parse();
		}

		protected override BinaryReader Parse()
		{
			BinaryReader r = base.Parse();

			r.ReadInt32(); //1?
			parent.ReadIn(r);	//plSimulationInterface parent
			r.ReadBytes(12); //IntVector p1, p2;
			reference.ReadIn(r); //hsBitVector

			return null;
		}
	}
}
