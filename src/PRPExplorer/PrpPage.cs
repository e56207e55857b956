/*
 * Opens a page file, reads its fixed header in the constructor, and loads its object index lazily
 * through PrpIndex on first use, keeping a read-write stream open until Close. Reads seek that
 * stream to an index entry's offset and hand it to the class of the object's type. Writes go
 * through ReWrite, which lets the index place the object, writes it, rewrites the index and
 * patches the header's index offset. Renaming the age or page changes the header's length, so the
 * whole file is shifted in memory and every object offset in the index is adjusted.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.IO;
using Solririo.PRPExplorer.PRPClasses;
using static Solririo.UruPrpUtils;

namespace Solririo.PRPExplorer
{
	/// <summary>
	/// A stretch of a page file.
	/// </summary>
	public class FileRecord
	{
		/// <summary>
		/// The byte position of the stretch from the start of the file, and its length.
		/// </summary>
		public uint Offset;
		public uint Size;
	}

	/// <summary>
	/// One object of a page's index: its key, where it stands and how large it is.
	/// </summary>
	public class IndexEntry : FileRecord
	{
		public UruObjectDesc uod;

		/// <summary>
		/// Key, then offset, then size; MoveData walks the index entries in this same order.
		/// </summary>
		public void Write(BinaryWriter writer)
		{
			uod.Write(writer);
			writer.Write(Offset);
			writer.Write(Size);
		}
	}

	/// <summary>
	/// A Path of the Shell page file (.prp): its header, and its objects through PrpIndex.
	/// </summary>
	public class PrpPage
	{
		private const uint PRP_VERSION = 5;

		private string m_FileName;
		private int m_PageId;
		private PageType m_PageType;
		private UruString m_Age;
		private UruString m_SubAge;
		private UruString m_Page;
		private ushort m_MajorVersion;
		private ushort m_MinorVersion;
		private uint m_Release;
		private uint m_Flags;
		private uint m_Checksum;
		private uint m_DataStart;
		private uint m_IndexStart;

		private FileStream m_Stream;
		private PrpIndex m_Index;

		/// <summary>
		/// Reads the header of a page; the index is read by Open().
		/// </summary>
		public PrpPage(string fileName)
		{
			m_FileName = fileName;
			using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
			{
				BinaryReader r = new BinaryReader(fs);
				uint version = r.ReadUInt32();
				// Version 6 gets its own message, and any version other than 5 is rejected before
				// any other field is read.
				if (version == 6)
					throw new NotSupportedException("Version 6 pages (Myst V, Uru Live) are not supported.");
				if (version != PRP_VERSION)
					throw new InvalidDataException("Unknown page version " + version + ".");
				m_PageId = r.ReadInt32();
				m_PageType = (PageType)r.ReadUInt16();
				m_Age = new UruString(r);
				m_SubAge = new UruString(r);
				m_Page = new UruString(r);
				m_MajorVersion = r.ReadUInt16();
				m_MinorVersion = r.ReadUInt16();
				m_Release = r.ReadUInt32();
				m_Flags = r.ReadUInt32();
				m_Checksum = r.ReadUInt32();
				m_DataStart = r.ReadUInt32();
				m_IndexStart = r.ReadUInt32();
			}
		}

		/// <summary>
		/// Same fields and order as the constructor reads; the strings make the header's length
		/// vary.
		/// </summary>
		private void WriteHeader(BinaryWriter w)
		{
			w.Write(PRP_VERSION);
			w.Write(m_PageId);
			w.Write((ushort)m_PageType);
			m_Age.WriteOut(w);
			m_SubAge.WriteOut(w);
			m_Page.WriteOut(w);
			w.Write(m_MajorVersion);
			w.Write(m_MinorVersion);
			w.Write(m_Release);
			w.Write(m_Flags);
			w.Write(m_Checksum);
			w.Write(m_DataStart);
			w.Write(m_IndexStart);
		}

		private int HeaderSize
		{
			get
			{
				// Measured by writing the header to memory, since its names have variable length.
				MemoryStream ms = new MemoryStream();
				WriteHeader(new BinaryWriter(ms));
				return (int)ms.Length;
			}
		}

		/// <summary>
		/// Writes the header anew after one of its names has changed size, and shifts
		/// the data, the index and the index's offsets behind it.
		/// </summary>
		private void MoveData(int oldHeaderSize)
		{
			// Releases the page's open stream and index, so the file can be read and replaced
			// whole, and the index is reloaded from the new offsets on next use.
			Close();
			byte[] file = File.ReadAllBytes(m_FileName);
			// If a longer name grows the header by 2 bytes, a data start of 100 becomes 102, and
			// every object offset gains 2 as well.
			int shift = HeaderSize - oldHeaderSize;
			m_DataStart = (uint)(m_DataStart + shift);
			m_IndexStart = (uint)(m_IndexStart + shift);

			MemoryStream ms = new MemoryStream();
			BinaryWriter w = new BinaryWriter(ms);
			WriteHeader(w);
			// The rest of the old file, after its old header, follows the new header unchanged.
			w.Write(file, oldHeaderSize, file.Length - oldHeaderSize);

			// Index layout: a type count, then for each type three 16-bit values (the middle one
			// being the entry count), then the entries.
			ms.Position = m_IndexStart;
			BinaryReader r = new BinaryReader(ms);
			uint typeCount = r.ReadUInt32();
			for (uint t = 0; t < typeCount; t++)
			{
				r.ReadUInt16();
				int count = r.ReadUInt16();
				r.ReadUInt16();
				for (int i = 0; i < count; i++)
				{
					UruObjectDesc uod = new UruObjectDesc();
					uod.ReadIn(r);
					uint offset = r.ReadUInt32();
					// Steps back over the offset just read and overwrites it in place. The writer
					// shares the stream, so this leaves the position on the size word, which the
					// next read skips.
					ms.Position -= 4;
					w.Write((uint)(offset + shift));
					r.ReadUInt32();
				}
			}
			File.WriteAllBytes(m_FileName, ms.ToArray());
		}

		public string Age
		{
			get { return m_Age.Text; }
			set
			{
				// The size is taken before the name changes, because MoveData needs the old header
				// length.
				int size = HeaderSize;
				m_Age.Text = value;
				MoveData(size);
			}
		}

		public string Page
		{
			get { return m_Page.Text; }
			set
			{
				int size = HeaderSize;
				m_Page.Text = value;
				MoveData(size);
			}
		}

		public string SubAge
		{
			get { return m_SubAge.Text; }
		}

		public int PageId
		{
			get { return m_PageId; }
		}

		public PageType PageType
		{
			get { return m_PageType; }
		}

		public uint FileDataSize
		{
			// The bytes from the data start up to the index.
			get { return m_IndexStart - m_DataStart; }
		}

		public bool IsLoaded
		{
			get { return m_Index != null; }
		}

		/// <summary>
		/// Every access opens the page if needed, so callers need not call Open first.
		/// </summary>
		private PrpIndex Index
		{
			get
			{
				Open();
				return m_Index;
			}
		}

		public uint TypeCount
		{
			get { return Index.TypeCount; }
		}

		public uint ObjectCount
		{
			get { return Index.ObjectCount; }
		}

		public ArrayList TypeList
		{
			get { return Index.Types; }
		}

		/// <summary>
		/// Loads the index of the page.
		/// </summary>
		public void Open()
		{
			if (m_Index != null)
				return;
			// Held open read-write until Close; Seek and ReWrite use this same stream.
			m_Stream = new FileStream(m_FileName, FileMode.Open, FileAccess.ReadWrite);
			m_Index = new PrpIndex(m_Stream, m_IndexStart, m_DataStart, (uint)m_PageId, (ushort)m_PageType);
		}

		public void Close()
		{
			if (m_Stream != null)
				m_Stream.Close();
			m_Stream = null;
			m_Index = null;
		}

		public uint ObjectCountByType(ushort type)
		{
			HybridDictionary objs = Index.GetObjects(type);
			return objs == null ? 0 : (uint)objs.Count;
		}

		public string[] GetObjectNames(ushort type)
		{
			HybridDictionary objs = Index.GetObjects(type);
			if (objs == null)
				return new string[0];
			string[] names = new string[objs.Count];
			objs.Keys.CopyTo(names, 0);
			return names;
		}

		public uint GetObjectSize(ushort type, string name)
		{
			IndexEntry idx = Index.GetObjectInfo(type, name);
			return idx == null ? 0 : idx.Size;
		}

		private BinaryReader Seek(ushort type, string name, out IndexEntry idx)
		{
			// Touching Index first opens the stream that the lines below position.
			idx = Index.GetObjectInfo(type, name);
			if (idx == null)
				return null;
			m_Stream.Position = idx.Offset;
			return new BinaryReader(m_Stream);
		}

		/// <summary>
		/// Reads an object into the class of its type; null when the page does not hold it.
		/// </summary>
		public UruObject GetObject(ushort type, string name)
		{
			IndexEntry idx;
			BinaryReader reader = Seek(type, name, out idx);
			if (reader == null)
				return null;
			// Types without a class here are read as a plain hsKeyedObject; both Win32 sound types
			// share plWin32Sound.
			switch ((ObjectType)type)
			{
				case ObjectType.SceneNode: return new plSceneNode(idx, reader);
				case ObjectType.SceneObject: return new plSceneObject(idx, reader);
				case ObjectType.MipMap: return new plMipMap(idx, reader);
				case ObjectType.CubicEnvironMap: return new plCubicEnvironMap(idx, reader);
				case ObjectType.ParticleSystem: return new plParticleSystem(idx, reader);
				case ObjectType.Layer: return new plLayer(idx, reader);
				case ObjectType.Material: return new hsGMaterial(idx, reader);
				case ObjectType.BoundInterface: return new plBoundInterface(idx, reader);
				case ObjectType.AudioInterface: return new plAudioInterface(idx, reader);
				case ObjectType.CoordinateInterface: return new plCoordinateInterface(idx, reader);
				case ObjectType.DrawInterface: return new plDrawInterface(idx, reader);
				case ObjectType.SimulationInterface: return new plSimulationInterface(idx, reader);
				case ObjectType.SoundBuffer: return new plSoundBuffer(idx, reader);
				case ObjectType.LogicModifier: return new plLogicModifier(idx, reader);
				case ObjectType.ActivatorConditionalObject: return new plActivatorConditionalObject(idx, reader);
				case ObjectType.ViewFaceModifier: return new plViewFaceModifier(idx, reader);
				case ObjectType.LayerAnimation: return new plLayerAnimation(idx, reader);
				case ObjectType.DrawableSpans: return new plDrawableSpans(idx, reader);
				case ObjectType.PostEffectMod: return new plPostEffectMod(idx, reader);
				case ObjectType.Win32StreamingSound:
				case ObjectType.Win32StaticSound: return new plWin32Sound(idx, reader);
				case ObjectType.PythonFileMod: return new plPythonFileMod(idx, reader);
				case ObjectType.VolumeSensorConditionalObject: return new plVolumeSensorConditionalObject(idx, reader);
				case ObjectType.ClothingItem: return new plClothingItem(idx, reader);
				case ObjectType.InterfaceInfoModifier: return new plInterfaceInfoModifier(idx, reader);
				default: return new hsKeyedObject(idx, reader);
			}
		}

		/// <summary>
		/// Reads an object as raw data.
		/// </summary>
		public UruObject GetUnParsedObject(ushort type, string name)
		{
			IndexEntry idx;
			BinaryReader reader = Seek(type, name, out idx);
			return reader == null ? null : new UruObject(idx, reader);
		}

		/// <summary>
		/// Writes the object's key and ObjectData into the page, in its old place when it fits.
		/// </summary>
		public void ReWrite(UruObject uo)
		{
			IndexEntry idx = Index.Allocate(uo);
			// Writes at the offset the index allocated, then rewrites the index, whose new start
			// goes into the header.
			m_Stream.Position = idx.Offset;
			uo.WriteOut(new BinaryWriter(m_Stream));
			m_Index.WriteIndex();
			m_IndexStart = m_Index.Offset;
			// The header is rewritten in place; its names are unchanged here, so its length stays
			// the same.
			m_Stream.Position = 0;
			WriteHeader(new BinaryWriter(m_Stream));
			m_Stream.Flush();
		}

		public void ReplaceObject(UruObject uo)
		{
			ReWrite(uo);
		}

		/// <summary>
		/// Renames an object; false when the page holds another of that name.
		/// </summary>
		public bool RenameObject(ushort type, string oldName, string newName)
		{
			UruObject uo = GetUnParsedObject(type, oldName);
			if (uo == null || Index.RenameObject(type, oldName, newName) == null)
				return false;
			// The renamed entry is deallocated so that ReWrite allocates it again for the object,
			// whose key now holds the new name.
			m_Index.DeAllocate(type, newName);
			uo.ObjectDesc.ObjectName.Text = newName;
			ReWrite(uo);
			return true;
		}

		public void DeleteObject(ushort type, string name)
		{
			// Only the index is rewritten; the header is left as it is.
			Index.DeAllocate(type, name);
			m_Index.WriteIndex();
			m_Stream.Flush();
		}

		/// <summary>
		/// Writes one object to an Uru Object File (.uof).
		/// </summary>
		public void ExportObject(ushort type, string name, string fileName)
		{
			UruObject uo = GetUnParsedObject(type, name);
			using (FileStream fs = new FileStream(fileName, FileMode.Create))
				uo.WriteOut(new BinaryWriter(fs));
		}

		/// <summary>
		/// Puts the object of an Uru Object File into this page. Returns its type name and
		/// name, or null when it replaced an object of the page.
		/// </summary>
		public string[] ImportObject(string fileName)
		{
			UruObject uo;
			using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
				uo = new UruObject(fs);
			// The object takes this page's id and page type, so its key points into this page.
			uo.PageId = m_PageId;
			uo.ObjectDesc.PageType = m_PageType;
			// Checked before ReWrite, because after ReWrite the object is always in the index.
			bool replaced = Index.GetObjectInfo((ushort)uo.Type, uo.ToString()) != null;
			ReWrite(uo);
			return replaced ? null : new string[] { GetObjectTypeName((ushort)uo.Type), uo.ToString() };
		}
	}
}
