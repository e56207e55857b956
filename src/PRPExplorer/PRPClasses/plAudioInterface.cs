/*
 * Reads an audio interface record: the shared object-interface fields come from the base parse,
 * then one object reference is read into soundlink.
 */
using System.IO;
using static Solririo.UruPrpUtils;

namespace Solririo.PRPExplorer.PRPClasses
{
	public sealed class plAudioInterface:plObjInterface
	{
        #region DataMembers
		public UruObjectRef soundlink = new UruObjectRef();
        #endregion

		public plAudioInterface()
		{
		}

		public plAudioInterface(IndexEntry idx, BinaryReader reader):
			base(idx, reader)
		{
			Parse();
		}

		protected override BinaryReader Parse()
		{
			BinaryReader r = base.Parse();
			soundlink.ReadIn(r);
			return null;
		}

	}
}
