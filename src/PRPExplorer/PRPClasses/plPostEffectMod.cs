/*
 * Defines no Parse override, so the constructor's Parse call runs the inherited synched-object
 * reader.
 */
using System.IO;
using static Solririo.UruPrpUtils;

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
