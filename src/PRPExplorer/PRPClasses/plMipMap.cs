/*
 * Turns a texture record into a ready-to-use image stream and back. Parse reads the bitmap header,
 * then either copies JPEG bytes directly or, for DXT and A8R8G8B8 data, puts a generated DDS
 * header in front so the stream is a complete DDS file. Display and SaveToDisk use that stream as
 * it is. ImportFromDisk rebuilds ObjectData from a chosen file. Parse(BinaryReader) is public so a
 * cube environment map can read several faces from one reader.
 */
using System;
using System.IO;
using System.Windows.Forms;


using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;

namespace Solririo.PRPExplorer.PRPClasses
{
	public sealed class plMipMap: plBitmap
	{
		/// <summary>
		/// bReady is set only after Parse has filled textureStream, and Display refuses to show
		/// anything before that.
		/// </summary>
		bool			bReady;
		byte[]			textureData;
		
		// Constructor
		internal plMipMap():
			base()
		{
		}

		internal plMipMap(IndexEntry idx, BinaryReader reader):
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
			return Parse(r);
		}

		public BinaryReader Parse(BinaryReader r)
		{
			header.ReadIn(r);
			BinaryWriter w;

			// Read all the data into the memory stream, even MIP MAPS!
			if (header.ImageInfo.ImageFileFormat == ImageFileFormat.Jpg)
			{
				if (header.JpgSize < 0 || header.JpgSize > r.BaseStream.Length - r.BaseStream.Position)
					throw new Exception("Bad JPG Size");
				textureData = new byte[header.JpgSize];
				textureStream = new MemoryStream(textureData, true);
				w = new BinaryWriter(textureStream);
				w.Write(r.ReadBytes(header.JpgSize));
				w.Flush();
				textureStream.Seek(0, SeekOrigin.Begin);
				bReady = true;
			}
			else  // Our Image has to be DXT1 - DXT5 or A8R8G8B8
			{
				// Determine how many bytes all the mip levels need

				int iWidth=header.ImageInfo.Width;				
				int iHeight=header.ImageInfo.Height;
				int iMipLevels=header.ImageInfo.MipLevels;
				int iTotalBits=0;
				int iBitsPerTexel;

				if (header.ImageInfo.Format==Format.A8R8G8B8)
					iBitsPerTexel = 0x04;
				else
				{
					// Compressed formats are counted in 4x4 blocks
					iWidth = (iWidth>4) ? iWidth>>2 : 1;
					iHeight = (iHeight>4) ? iHeight>>2 : 1;
					iBitsPerTexel = (header.ImageInfo.Format==Format.Dxt1) ? 0x08 : 0x10;
				}

				// Sums the byte size of every mip level, halving each dimension down to 1. For a
				// 16x16 DXT1 texture with 3 levels: 4x4 blocks of 8 bytes give 128, then 2x2 gives
				// 32, then 1x1 gives 8, for 168 bytes.
				while(iMipLevels-->0)
				{
					iTotalBits += iWidth*iHeight*iBitsPerTexel;
					iWidth = (iWidth>2) ? iWidth>>1 : 1;
					iHeight = (iHeight>2) ? iHeight>>1 : 1;
				}
				// If the stored data is smaller than that total, the mip count drops by exactly
				// one, so the DDS header written below reports one level fewer.
				if (header.ImageSize-iTotalBits < 0)
					header.ImageInfo.MipLevels--;
				if (header.ImageSize < 0 || header.ImageSize > r.BaseStream.Length - r.BaseStream.Position)
					throw new Exception("Bad Image Size");
				// The buffer holds the 128-byte DDS header written by WriteOutDDS, followed by
				// ImageSize bytes of pixel data.
				textureData = new byte[header.ImageSize + 128];
				textureStream = new MemoryStream(textureData, true);
				w = new BinaryWriter(textureStream);

				header.WriteOutDDS(w);
				textureData = r.ReadBytes(header.ImageSize);
				w.Write(textureData);
				w.Flush();
				textureStream.Seek(0, SeekOrigin.Begin); // Reset Stream Pos
				bReady = true;
			}
			return null;
		}

		internal void Display(System.Windows.Forms.Form Parent)
		{
			if (!bReady)
			{
				MessageBox.Show("Cannot display this texture.");
				return;
			}
			TextureDisplay disp = new TextureDisplay();		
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
				}
			}
			if (!disp.InitializeGraphics(textureStream, header.ImageInfo.Height, header.ImageInfo.Width, title))
			{
				MessageBox.Show("Failed to display this texture.");
				return;
			}
			else
				disp.Show();
		}

		internal void SaveToDisk()
		{
			try
			{
				SaveFileDialog dlg = new SaveFileDialog();
				string ext, filter;
				if (header.ImageInfo.ImageFileFormat == ImageFileFormat.Jpg)
				{
					ext = ".jpg";
					filter = "JPEG file (*.jpg)|*.jpg";
				}
				else
				{
					ext = ".dds";
					filter = "Direct Draw Surface (*.dds)|*.dds";
				}
				dlg.FileName = MainForm.UruWinFileName(ObjectDesc.ObjectName.Text) + ext;
				dlg.OverwritePrompt = true;
				dlg.Title = "Save Image File";
				dlg.Filter = filter;
				DialogResult res = dlg.ShowDialog();
				if (res == DialogResult.OK)
				{
					// start the save process
					if (System.IO.File.Exists(dlg.FileName))
						System.IO.File.Delete(dlg.FileName);
					using FileStream fs = new FileStream(dlg.FileName, FileMode.Create, FileAccess.Write);
					// WriteTo copies the stream's whole contents whatever its position, so the
					// file gets either the JPEG bytes or the DDS header plus pixel data.
					textureStream.WriteTo(fs);
					fs.Flush();
					fs.Close();
				}
			}
			catch (System.Exception ex)
			{
				MessageBox.Show(ex.ToString());
			}
		}

		/// <summary>
		/// Returns true only after ObjectData has been rebuilt. Parse is not run again here, so
		/// textureStream still holds the earlier image.
		/// </summary>
		internal bool ImportFromDisk()
		{
			try
			{
				OpenFileDialog dlg = new OpenFileDialog();
				string ext, filter;
				if (header.ImageInfo.ImageFileFormat == ImageFileFormat.Jpg)
				{
					ext = ".jpg";
					filter = "JPEG file (*.jpg)|*.jpg";
				}
				else
				{
					ext = ".dds";
					filter = "Direct Draw Surface (*.dds)|*.dds";
				}
				// set defaults
				dlg.FileName = MainForm.UruWinFileName(ObjectDesc.ObjectName.Text) + ext;
				dlg.Title = "Import Image File";
				dlg.Filter = filter;
				dlg.ValidateNames = true;
				DialogResult res = dlg.ShowDialog();
				if (res == DialogResult.OK)
				{
					// start the import process
					if (!System.IO.File.Exists(dlg.FileName))
					{
						MessageBox.Show("Image File must exist.");
						return false;
					}

					using FileStream fs = new FileStream(dlg.FileName, FileMode.Open, FileAccess.Read);
					BinaryReader reader = new BinaryReader(fs);

					// For DDS files the header is read first, so dimensions, mip count and format
					// come from the file and the reader is left at the pixel data. JPEG files are
					// copied whole.
					if (header.ImageInfo.ImageFileFormat != ImageFileFormat.Jpg)
						header.ReadInDDS(reader); // replay header data

					// Reset the ImageSize
					header.ImageSize = header.JpgSize = (int)(fs.Length-fs.Position);
					
					// Write Header
					ObjectData = new byte[header.Size + header.ImageSize];
					// ImageSize and JpgSize were both set to the bytes left after any DDS header.
					// ObjectData is that size plus header.Size, which is 32 bytes for A8R8G8B8, 33
					// for DXT, and 37 or 53 for JPEG depending on flag bit 0x0100.
					BinaryWriter w = new BinaryWriter(new MemoryStream(ObjectData));

					header.WriteOut(w);
					w.Write(reader.ReadBytes(header.ImageSize));
					fs.Close();
					return true;
				}
			}
			catch (System.Exception ex)
			{

				MessageBox.Show(ex.ToString());
				return false;
			}
			return false;
		}
	}
}
