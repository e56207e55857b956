namespace Solririo.PRPExplorer.HexBox
{
	#region Util Class

	/// <summary>
	/// Static class with a few useful routines
	/// </summary>
	internal sealed class Util
	{
		// no constructor required
		private Util(){}

		/// <summary>
		/// Return > 16 bits
		/// </summary>
		public static int HiWord(int Number)
		{
			// The shift sign-extends negatives, so the mask is needed: -1 gives 65535, not -1.
			return (Number >> 16 & 0xFFFF);
		}

		
		/// <summary>
		/// Return &lt; 16 bits
		/// </summary>
		public static int LoWord(int Number)
		{
			return (Number & 0xFFFF);
		}

	}

	#endregion Util Class
}
