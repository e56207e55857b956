namespace Solririo.Properties
{
	using System.Drawing;
	using System.Resources;

	/// <summary>
	/// The images of Resources.resx.
	/// </summary>
	internal class Resources
	{
		private static ResourceManager resourceMan;

		internal static ResourceManager ResourceManager
		{
			get
			{
				if (resourceMan == null)
					resourceMan = new ResourceManager("Solririo.Properties.Resources", typeof(Resources).Assembly);
				return resourceMan;
			}
		}

		internal static Bitmap Icons_16x16_Debug_Break
		{
			get { return (Bitmap)ResourceManager.GetObject("Icons_16x16_Debug_Break"); }
		}

		internal static Bitmap Icons_16x16_Debug_Start
		{
			get { return (Bitmap)ResourceManager.GetObject("Icons_16x16_Debug_Start"); }
		}

		internal static Bitmap Icons_16x16_Debug_StopProcess
		{
			get { return (Bitmap)ResourceManager.GetObject("Icons_16x16_Debug_StopProcess"); }
		}
	}
}
