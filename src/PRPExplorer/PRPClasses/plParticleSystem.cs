/*
 * Reads a particle system record: a material reference after the synched-object fields, then
 * exactly five ParticleSubset entries. Each entry is built from the same reader in turn, so each
 * one starts where the previous one stopped.
 */
using System.IO;
using static Solririo.UruPrpUtils;

namespace Solririo.PRPExplorer.PRPClasses
{
	public sealed class plParticleSystem: plSynchedObject
	{
        #region DataMembers
		public UruObjectRef		Material;
		/// <summary>
		/// psSubset is 5 ParticleSubset objects
		/// </summary>
		public ParticleSubset[]	psSubset = new ParticleSubset[5];
		#endregion
		public plParticleSystem()
		{
		}

		public plParticleSystem(IndexEntry idx, BinaryReader reader):
			base(idx, reader)
		{
			Parse();
		}

		protected override BinaryReader Parse()
		{
			BinaryReader r = base.Parse();
		
			Material.ReadIn(r);
			for (int i = 0; i < 5; i++)
				psSubset[i] = new ParticleSubset(r);
			return null;
		}

	}
}
