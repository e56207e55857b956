using System.IO;
using UruPrpUtils;

namespace Solririo.PRPExplorer.PRPClasses
{
	public sealed class plPostEffectMod: plSynchedObject
	{
		
		public plPostEffectMod()
		{
		}

		public plPostEffectMod(IndexEntry idx, BinaryReader reader):
			base(idx, reader)
		{
			Parse();
		}
	}
}
