/*
 * Parses a cube environment map as six mip-map faces read back to back from the object's raw data
 * after one shared pre-header, and shows them in an environment display window. The map's own
 * image info is copied from the first face, and that copy sets the format shown in the window
 * title.
 */
using System.IO;
using System.Windows.Forms;

using Microsoft.DirectX.Direct3D;

namespace Solririo.PRPExplorer.PRPClasses
{
	public sealed class plCubicEnvironMap: plBitmap
	{	
        #region DataMembers
		plMipMap[] faces = new plMipMap[6];
		#endregion
		public plCubicEnvironMap()
			:base()
		{
		}

		public plCubicEnvironMap(IndexEntry idx, BinaryReader reader):
			base(idx, reader)
		{
			Parse();
		}

		protected override BinaryReader Parse()
		{
			MemoryStream dataStream;
			BinaryReader r;

			dataStream = new MemoryStream(ObjectData);
			r = new BinaryReader(dataStream);

			// Only the pre-header is read here. Each face then reads its full header and pixel
			// data through plMipMap.Parse, which leaves the reader at the start of the next face.
			header.ReadInPre(r);
			for (int i = 0; i < 6; i++)
			{
				faces[i] = new plMipMap();
				faces[i].Parse(r);
			}
			header.ImageInfo = faces[0].header.ImageInfo;
			return null;
		}

		internal void Display(System.Windows.Forms.Form Parent)
		{
			// Not as simple as with Textures
			EnvironDisplay disp = new EnvironDisplay();
			disp.MdiParent = Parent;
			string title = null;
			if (header.ImageInfo.ImageFileFormat == ImageFileFormat.Jpg)
				title = ObjectDesc.ObjectName.Text + " - JPG";
			else
			{
				switch(header.ImageInfo.Format)
				{
					case Format.A8R8G8B8 : title = ObjectDesc.ObjectName.Text + " - A8R8G8B8";
						break;
					case Format.Dxt1 : title = ObjectDesc.ObjectName.Text + " - DXT1";
						break;
					case Format.Dxt5 : title = ObjectDesc.ObjectName.Text + " - DXT5";
						break;
					default : title = ObjectDesc.ObjectName.Text;
                        break;
				}
			}
			if (!disp.InitializeGraphics(faces, title))
			{
				MessageBox.Show("Failed to display this environ map.");
				return;
			}
			else
				disp.Show();
		}
	}
}
