/*
 * Bound interface records hold only the shared object-interface fields, so Parse runs the base
 * reader and returns null.
 */
using System.IO;
using static Solririo.UruPrpUtils;

namespace Solririo.PRPExplorer.PRPClasses
{
	public sealed class plBoundInterface:plObjInterface
	{
		public plBoundInterface()
		{
		}
		
		public plBoundInterface(IndexEntry idx, BinaryReader reader):
			base(idx, reader)
		{
			Parse();
		}

		protected override BinaryReader Parse()
		{
			base.Parse();
			return null;
		}

	}
}
