 using System;
using System.IO;

using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;

namespace Solririo.PRPExplorer.PRPClasses
{
	/// <summary>
	/// Base for texture objects. It holds the HSM header that subclasses fill in during their own
	/// parse.
	/// </summary>
	public abstract class plBitmap : hsKeyedObject 
	{
		#region HSM Header

		protected enum HsmTypes:byte
		{
			ARGB = 0,
			DXT = 1,
			JPEG = 2
		};

		public MemoryStream textureStream;  // The Data Stream

		#region HSMHead

		protected internal struct HsmHead
		{
			public ImageInformation	ImageInfo;
			public int				ImageSize;			// Size of image data, not including JPG head
			public int				JpgSize;			// The Size of the image data in the JPEG format
			private HsmPreHead		PreHead;			// Common Header shared by all Hsm Textures
			private ushort			JpgFlags;
			private byte[]			JpgHeader;

			/// <summary>
			/// The header byte count. JPEG is 35 plus 2, or plus 0x12 (18) when flag 0x0100 adds
			/// the 16-byte header. Other types are 33, or 32 for A8R8G8B8.
			/// </summary>
			public int Size
			{
				get 
				{ 
					int iReturnSize = 35;
					if (ImageInfo.ImageFileFormat == ImageFileFormat.Jpg)
						iReturnSize += ((JpgFlags & 0x0100) == 0) ? 0x0002 : 0x12;
					else
						iReturnSize = (ImageInfo.Format != Format.A8R8G8B8) ? 33 : 32;
					return iReturnSize; 
				}
			}
					
			// Read and write in the contents of the header
			public void ReadInPre(BinaryReader r)
			{
				PreHead = new HsmPreHead();
				PreHead.ReadIn(r);
			}

			public void ReadIn(BinaryReader r)
			{
				ImageInfo = new ImageInformation();
				
				ReadInPre(r);
				ImageInfo.Width = r.ReadInt32();
				ImageInfo.Height = r.ReadInt32();
				// This value must equal Width * 4; for example, width 256 expects 1024. WriteOut
				// regenerates it from Width.
				if (r.ReadInt32() != ImageInfo.Width * 4) // Another negative assumption
					throw new Exception("Bad Extra Width Info");
				ImageSize = r.ReadInt32(); // comes from previous, either MIP MAP or something - we need this data!

				// The pre-header already rejects every type except these three.
				switch (PreHead.HsmType)
				{
					case HsmTypes.JPEG:
						ImageInfo.ImageFileFormat = ImageFileFormat.Jpg;
						JpgFlags = r.ReadUInt16();
						// The extra 16 bytes exist only with flag 0x0100. WriteOut uses the same
						// test.
						if ((JpgFlags & 0x0100) != 0)
							JpgHeader = r.ReadBytes(16);
						JpgSize = r.ReadInt32();
						break;

					case HsmTypes.ARGB:
						ImageInfo.ImageFileFormat = ImageFileFormat.Dds;
						ImageInfo.Format = Format.A8R8G8B8;
						ImageInfo.MipLevels = r.ReadByte();
						break;

					case HsmTypes.DXT:
						ImageInfo.ImageFileFormat = ImageFileFormat.Dds;
						// The pre-header has already limited DxtType to 1 or 5.
						ImageInfo.Format = PreHead.DxtType==1 ? Format.Dxt1 : Format.Dxt5;
						ImageInfo.MipLevels = r.ReadByte();
						break;
				}
			}
			/// <summary>
			/// Mirrors ReadIn field for field. For non-JPEG types, MipLevels is written as one
			/// byte.
			/// </summary>
			public void WriteOut(BinaryWriter w)
			{
				PreHead.WriteOut(w);
				w.Write(ImageInfo.Width);
				w.Write(ImageInfo.Height);
				w.Write(ImageInfo.Width*4);
				w.Write(ImageSize);
				// Beyond This point we know what it is - No need to check
				if (ImageInfo.ImageFileFormat == ImageFileFormat.Jpg)
				{
					w.Write(JpgFlags);
					if ((JpgFlags & 0x0100) != 0 && JpgHeader != null)
						w.Write(JpgHeader);
					w.Write(JpgSize);
				}
				else
					w.Write((byte)ImageInfo.MipLevels);
			}

			/// <summary>
			/// Reads a 128-byte DDS header. It checks the magic, the size 124 and the pixel format
			/// size 32. Height comes before width. A mip count of 0 is treated as 1.
			/// </summary>
			public void ReadInDDS(BinaryReader r)
			{
				Exception problem = new Exception("Bad DDS Header");
				if (r.ReadUInt32() != 0x20534444)
					throw problem;		// "DDS "
				if (r.ReadUInt32() != 0x0000007c)
					throw problem;		// Size

				uint flags = r.ReadUInt32();  // Flags

				ImageInfo.Height = r.ReadInt32();
				ImageInfo.Width = r.ReadInt32();
				r.ReadUInt32(); // Linear size of the image - hard coded to be uneeded
				r.BaseStream.Seek(4, SeekOrigin.Current); // Don't need depth
			
				ImageInfo.MipLevels = r.ReadInt32();
				if (ImageInfo.MipLevels==0)
					ImageInfo.MipLevels++; // We Have a base level
				r.BaseStream.Seek(44, SeekOrigin.Current);  // skip 11 4 byte unused block
				if (r.ReadUInt32() != 0x00000020)
					throw problem;  //StructureSize;
				r.ReadUInt32(); // Pixel Flags
				uint type = r.ReadUInt32();  // Type
				// we can skip the rest - basically not used and masks
				r.BaseStream.Seek(40, SeekOrigin.Current);

				// Now We Know
				if ((flags & 0x008) != 0)
				{
					ImageInfo.Format = Format.A8R8G8B8;
					
				}
				else
				{
					ImageInfo.Format = type == 0x31545844 ? Format.Dxt1 : Format.Dxt5;
				}
			}
			/// <summary>
			/// Writes the same 128-byte layout that ReadInDDS expects.
			/// </summary>
			public void WriteOutDDS(BinaryWriter w)
			{
				w.Write(0x20534444);  // DDS
				w.Write(0x0000007c);  // Size 

				// Flags
				uint Flags = 0x000;
				uint PixelFlags = 0x000;
				// 0x1000 is pixel format and 0x7 is caps, height and width. 0x20000 marks a mip
				// count. 0x8 (pitch) and 0x80000 (linear size) are alternatives.
				Flags |= 0x0001000;  // Should Always have this - Pixel Format
				Flags |= 0x0000007;  // Caps, Height and Width
				if (ImageInfo.MipLevels>1)
					Flags |= 0x00020000;
				Flags |= (ImageInfo.Format == Format.A8R8G8B8)	? (uint)0x00000008	// Uncompressed
																: (uint)0x00080000; // Compressed
                
				w.Write(Flags);

				w.Write(ImageInfo.Height);
				w.Write(ImageInfo.Width);
				// DXT packs 4x4 blocks, 8 bytes each for Dxt1 and 16 otherwise; a side of 4 or
				// less counts as one block. For example, 256x128 Dxt1 gives 64 * 32 * 8 = 16384.
				if (ImageInfo.Format != Format.A8R8G8B8)
					w.Write((uint)(((ImageInfo.Width>4 ? ImageInfo.Width>>2 : 1) *
									(ImageInfo.Height>4 ? ImageInfo.Height>>2 : 1)) * 
									(ImageInfo.Format==Format.Dxt1 ? 8 : 16))); // Linear Size - Not tested with DDSLoad - stated as not needed
				else
					w.Write((uint)(ImageInfo.Width*4));
				w.Write((uint)0);							                           // Depth - not used

				w.Write((uint)ImageInfo.MipLevels);
				for (int i = 0; i < 11; i++)
					w.Write((uint)0);

				w.Write((uint)32);														//  Pixel Format Size -  MUST be 32
				// Uncompressed gets 0x41, meaning RGB plus alpha pixels. Compressed gets 0x4,
				// meaning FourCC.
				PixelFlags |= (ImageInfo.Format != Format.A8R8G8B8 ? (uint)0x00000004 : (uint)((uint)1<<6) | (uint)0x00000001);
                
				w.Write(PixelFlags);
				if (ImageInfo.Format != Format.A8R8G8B8)
				{
					// Compressed Colour denote the Bit Format used
					w.Write(ImageInfo.Format==Format.Dxt1 ? (uint)0x31545844 : (uint)0x35545844); // FourCC 				
					for (int i = 0; i < 5; i++)
						w.Write((uint)0);
				}
				else
				{
					w.Write((uint)0);		// The next 6 bytes are for determining colour of 32bit pixels - FourCC Only has
					w.Write((uint)32);		// 32 Bit Formats
					w.Write((uint)0x00ff0000);
					w.Write((uint)0x0000ff00);
					w.Write((uint)0x000000ff);
					w.Write((uint)0xff000000);
				}

				// Finally Caps
				if (ImageInfo.MipLevels > 1)
					w.Write((uint)0x401008);
				else
					w.Write((uint)0x1000);

				// Two 8-byte zeros pad the header out to 128 bytes.
				for (int i = 0; i<2; i++)
					w.Write((ulong)0);
			}

			#region HSMPreHead

			/// <summary>
			/// The prefix common to all HSM types. The DXT type byte is present only for DXT, and
			/// WriteOut repeats that condition.
			/// </summary>
			private struct HsmPreHead
			{
				private const ushort HSM_SIG = 0x2002;
				public HsmTypes HsmType;
				public byte TexelBits;
				public byte DxtType;

				private byte Unk1;
				private byte Unk2;
				private byte Unk3;
				private float Unk4;
				private float Unk5;

				public void ReadIn(BinaryReader r)
				{
					if (r.ReadUInt16() != HSM_SIG)
						throw new Exception("Bad HSM Sinature");
					Unk1 = r.ReadByte();
					Unk2 = r.ReadByte();
					Unk3 = r.ReadByte();

					// Any type byte outside the three known values aborts the read.
					switch(r.ReadByte())
					{
						case (byte)HsmTypes.ARGB : HsmType = HsmTypes.ARGB;
							break;
						case (byte)HsmTypes.DXT  : HsmType = HsmTypes.DXT;
							break;
						case (byte)HsmTypes.JPEG : HsmType = HsmTypes.JPEG;
							break;
						default: throw new Exception("Bad HSM Type");
					}

					TexelBits = r.ReadByte();
					if (HsmType == HsmTypes.DXT)
					{
						DxtType = r.ReadByte();
						// DXT1 requires 8 bits per texel and DXT5 requires 16. Any other pairing
						// throws.
						if ((TexelBits != 8 || DxtType != 1) && (TexelBits != 16 || DxtType != 5))
							throw new Exception("BitsPerTexel does not match DXT type");
					}
					Unk4 = r.ReadSingle();
					Unk5 = r.ReadSingle();
				}

				public void WriteOut(BinaryWriter w)
				{
					w.Write(HSM_SIG);		
					w.Write(Unk1);	
					w.Write(Unk2);	
					w.Write(Unk3);	
					w.Write((byte)HsmType);	// we are doing nothing fancy with this
					w.Write(TexelBits);

					if (HsmType == HsmTypes.DXT)
					{
						w.Write(DxtType);
					}

					w.Write(Unk4);
					w.Write(Unk5);
				}

			}

			#endregion
			#endregion
		}

		protected internal HsmHead header;
		#endregion

		// Nothing in this class
		protected plBitmap()
		{
		}

		internal plBitmap(IndexEntry idx, BinaryReader reader):
			base(idx, reader)
		{
		}

	}
}
