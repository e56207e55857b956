/*
 * Reads, edits and writes the object index of one page file. Load builds a per-type dictionary of
 * entries keyed by object name and splits the data area between the first object offset and the
 * index into free gaps, each recording the entry that follows it. Allocate, ReAllocate and
 * DeAllocate move entries and resize those gaps by best fit, pushing the index later when nothing
 * fits. WriteIndex then writes the table at the current index offset.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.IO;
using System.Windows.Forms;
using static Solririo.UruPrpUtils;

namespace Solririo.PRPExplorer
{
	/// <summary>
	/// Summary description for PrpIndex.
	/// </summary>
	class PrpIndex
	{
		/// <summary>
		/// A free gap: Offset and Size mark unused bytes, and NextObject is the entry starting
		/// exactly where the gap ends, or null for the gap at the end. A Size of 0 means two
		/// objects sit back to back.
		/// </summary>
		public class ObjectBoundary : FileRecord
		{
			public IndexEntry NextObject;

			public ObjectBoundary(uint offset, uint size)
			{
				this.Offset = offset;
				this.Size = size;
			}

			public ObjectBoundary(uint offset, uint size, IndexEntry Next)
				: this(offset, size)
			{
				this.NextObject = Next;
			}
		}

		/// <summary>
		/// Orders any two FileRecords by Offset, so entries can be searched for among gaps;
		/// Boundaries is kept in this order between calls.
		/// </summary>
		public class OffsetComparer : IComparer
		{	
			public	int Compare(Object x, Object y)
			{
				return ((FileRecord)x).Offset.CompareTo(((FileRecord)y).Offset);
			}
		}

		/// <summary>
		/// Orders by Size and is used only briefly while searching for the smallest gap that fits.
		/// </summary>
		public class SizeComparer : IComparer
		{	
			public	int Compare(Object x, Object y)
			{
				return ((FileRecord)x).Size.CompareTo(((FileRecord)y).Size);
			}
		}

		private uint m_FirstOffset;
		/// <summary>
		/// Position of the index table, which is also where the data area ends; growing the last
		/// gap moves it forward.
		/// </summary>
		private uint m_Offset;
		private uint m_ObjectCount;
		private uint m_TypeCount;
		private uint m_PageId;
		private ushort m_PageType;

		public FileStream prpStream;
		private BinaryReader reader;
		
		HybridDictionary[] prpObjListing;
		IndexEntry fisrtObject;
		ArrayList m_Types;

		public ArrayList Boundaries;

		public uint Offset {
			get	{	return m_Offset;	}
		}

		public uint FirstOffset {
			get	
			{
				ObjectBoundary b = (ObjectBoundary)(Boundaries[0]);
				return b.NextObject==null ? 0 : b.NextObject.Offset;
			}
		}

		public uint TypeCount {
			get	{	return m_TypeCount;	}
		}

		public uint ObjectCount {
			get	{	return m_ObjectCount;	}
		}

		public ArrayList Types
		{
			get	{	return m_Types;	}
		}

		public HybridDictionary GetObjects(ushort Type)
		{
			return prpObjListing[Type];
		}

		public FileStream DataStream {
			set
			{
				this.prpStream = value;
				reader = new BinaryReader(value);
			}
		}

		OffsetComparer OffsetComp = new OffsetComparer();
		SizeComparer SizeComp = new SizeComparer();

		/// <summary>
		/// Stores only the stream, so Load must be called before other members are used, and the
		/// first data offset stays 0.
		/// </summary>
		public PrpIndex(System.IO.FileStream stream)
		{
			prpStream = stream;
		}

		public PrpIndex(FileStream stream, uint Offset, uint FisrtOffset, uint PageId, ushort PageType)
		{
			this.m_FirstOffset = FisrtOffset;
			prpStream = stream;
			m_PageId = PageId;
			m_PageType = PageType;
			Load(Offset);
		}

		public bool Load(uint Offset)
		{
			try
			{
				m_Offset = Offset;
				prpStream.Position = Offset;
				reader = new BinaryReader(prpStream);
				m_TypeCount = reader.ReadUInt32();
				m_ObjectCount = 0;
				// Indexed directly by type number, so types of 320 or more are rejected below.
				prpObjListing = new HybridDictionary[320];
				Boundaries = new ArrayList();
				// Starts with a single gap covering the whole data area, from the first object
				// offset up to the index.
				Boundaries.Add(new ObjectBoundary(m_FirstOffset, Offset-m_FirstOffset));
				m_Types = new ArrayList((int)m_TypeCount);
				for (uint i=0; i<m_TypeCount; i++)
				{
					ushort Type = reader.ReadUInt16();
					if (Type >= prpObjListing.Length)
						throw new Exception("Index object group type is out of range.");
					ushort Count = reader.ReadUInt16();
					if (reader.ReadUInt16() != 0)
						throw new Exception("Strange Value found in index object group listing.");
					prpObjListing[Type] = new HybridDictionary(Count);
					m_ObjectCount += Count;
					m_Types.Add(Type);
					for (int j=0; j < Count; j++)
					{
						IndexEntry newobj = new IndexEntry();
						newobj.uod.ReadIn(reader);
						newobj.Offset = reader.ReadUInt32();
						if (newobj.Offset == this.m_FirstOffset)
							this.fisrtObject = newobj;
						newobj.Size = reader.ReadUInt32();
						if (newobj.uod.ObjectType != Type)
							throw new Exception("Index entry's object type differs from group type.");
						if (newobj.uod.PageId != (int)m_PageId)
							throw new Exception("Index entry's Page ID is incorrect.");
						if ((ushort)newobj.uod.PageType != m_PageType)
							throw new Exception("Index entry's Page type is incorrect.");
						// A repeated name within one type makes HybridDictionary.Add throw
						// ArgumentException.
						prpObjListing[Type].Add(newobj.uod.ObjectName.Text, newobj);
						// Zero-size entries take no space and are left out of the gap list.
						if (newobj.Size > 0)
						{
							// Carves the object out of the gap that contains it. Example: a data
							// area from 100 to 500 starts as gap (100, 400). An object at 100 of
							// size 50 is an exact hit, so that gap becomes size 0 and gap (150,
							// 350) follows. Another object at 200 of size 100 misses, ~idx - 1
							// picks the gap at 150, which shrinks to 50, and gap (300, 200) is
							// inserted after it.
							int idx = Boundaries.BinarySearch(newobj, OffsetComp);
							if (idx < 0)
							{
								idx = ~idx - 1;
								ObjectBoundary prev = (ObjectBoundary) Boundaries[idx];
								ObjectBoundary after = new ObjectBoundary(newobj.Offset + newobj.Size, prev.Size - (newobj.Offset - prev.Offset) - newobj.Size, prev.NextObject);
								prev.NextObject = newobj;
								prev.Size = newobj.Offset - prev.Offset;
								Boundaries.Insert(idx + 1, after);
							}
							else
							{
								ObjectBoundary prev = (ObjectBoundary) Boundaries[idx];
								ObjectBoundary after = new ObjectBoundary(newobj.Offset + newobj.Size, prev.Size - newobj.Size, prev.NextObject);
								prev.NextObject = newobj;
								prev.Size = 0;
								Boundaries.Insert(idx + 1, after);
							}
						}
					}
				}
				m_Types.Sort();
			}
			catch (Exception e)
			{
				throw e;
			}
			return true;
		}

		public IndexEntry GetObjectInfo(ushort Type, string Name)
		{
			HybridDictionary objs = prpObjListing[Type];
			// HybridDictionary returns null for a missing key, so an unknown type and an unknown
			// name both give null.
			return objs!=null ? (IndexEntry)objs[Name] : null;
		}

		public void UpdateObjectInfo(ushort Type, string Name, IndexEntry idx)
		{
			HybridDictionary objs = prpObjListing[Type];
			if (objs == null || !objs.Contains(Name)) 
				return;
			objs[Name] = idx;
		}

		public IndexEntry RenameObject(ushort Type, string Name, string NewName)
		{
			if (prpObjListing[Type].Contains(NewName))
				return null;
			IndexEntry tmp = (IndexEntry)(prpObjListing[Type][Name]);
			tmp.uod.ObjectName.Text = NewName;
			// The old name must exist. Size changes by the difference in character count; for
			// example, renaming "Foo" to "FooBar" adds 3.
			tmp.Size += (uint)(NewName.Length - Name.Length);
			prpObjListing[Type].Remove(Name);
			prpObjListing[Type].Add(NewName, tmp);
			return tmp;

		}

		public IndexEntry Allocate(UruObject UO)
		{
			int tmp = m_Types.BinarySearch((ushort)UO.Type);
			if (tmp < 0)
			{
				tmp = ~tmp;
				m_TypeCount++;
				m_Types.Insert(tmp, (ushort)UO.Type);
				prpObjListing[(ushort)UO.Type] = new HybridDictionary();
			}
			HybridDictionary Objs = prpObjListing[(ushort)UO.Type];
			IndexEntry idx;
			ObjectBoundary Corridor, Next;
			int i;

			if (Objs.Contains(UO.ObjectDesc.ObjectName.Text))
			{
				idx = (IndexEntry)Objs[UO.ObjectDesc.ObjectName.Text];
				i = Boundaries.BinarySearch(idx, OffsetComp);
				if (i<0)
					i = ~i-1;
				Corridor = (ObjectBoundary)Boundaries[i];
				Next = (ObjectBoundary)Boundaries[i+1];
				// The room available in place is the gap before, the object's current bytes and
				// the gap after, which equals Next.Offset - Corridor.Offset + Next.Size.
				if (UO.Size <= (Next.Offset - Corridor.Offset) + Next.Size)
				{
					// Unsigned arithmetic wraps when the object grows. With gap (100, 20), an
					// object at 120 of size 50, next gap (170, 30) and a new size of 80, SizeDiff
					// is -10 as a uint, so the next gap becomes (180, 20) and the object moves to
					// 100.
					uint SizeDiff = idx.Size - UO.Size + Corridor.Size;
					Next.Size += SizeDiff;
					Next.Offset -= SizeDiff;
					idx.Size = UO.Size;
					idx.Offset = Corridor.Offset;
					Corridor.Size = 0;
					return idx;
					
				}
				// The object doesn't fit in place, so the two gaps and the old slot merge into one
				// gap, and the object is then placed by best fit like a new one.
				Corridor.NextObject = Next.NextObject;
				Corridor.Size = Next.Offset - Corridor.Offset + Next.Size;
				Boundaries.RemoveAt(i+1);
				idx.Size = UO.Size;
			}
			else
			{
				idx = new IndexEntry();
				idx.uod = UO.ObjectDesc;
				idx.Size = UO.Size;
				Objs.Add(UO.ObjectDesc.ObjectName.Text, idx);
				m_ObjectCount++;
			}
			// Best fit: with gaps of sizes 10, 40 and 90, a request for 30 misses and ~i picks the
			// 40 gap, leaving a 10-byte gap after the object.
			Boundaries.Sort(SizeComp);
			i = Boundaries.BinarySearch(idx, SizeComp);
			if (i<0)
			{
				i = ~i;
				// No gap is large enough, so the gap with the highest offset, just before the
				// index, grows by the shortfall and the index offset moves by the same amount. For
				// example, needing 120 with a last gap of 40 adds 80.
				if (i == Boundaries.Count)
				{
					i--;
					Boundaries.Sort(OffsetComp);
					Corridor = (ObjectBoundary)Boundaries[i];
					int SizeDiff = (int)UO.Size - (int)Corridor.Size;
					Corridor.Size += (uint)SizeDiff;
					m_Offset += (uint)SizeDiff;
				}
				else
				{
					Corridor = (ObjectBoundary)Boundaries[i];
					Boundaries.Sort(OffsetComp);
				}
			}
			else
			{
				Corridor = (ObjectBoundary)Boundaries[i];
				Boundaries.Sort(OffsetComp);
			}
			
			idx.Offset = Corridor.Offset;
			idx.Size = UO.Size;

			// The rest of the chosen gap becomes a new gap right after the object and takes over
			// the entry that used to follow the gap.
			Next = new ObjectBoundary(idx.Offset + idx.Size, Corridor.Size - idx.Size);

			Corridor.Size = 0;
			Next.NextObject = Corridor.NextObject;
			Corridor.NextObject = idx;
			
			Boundaries.Insert(Boundaries.BinarySearch(Corridor, OffsetComp) + 1, Next);
			return idx;
		}

		/// <summary>
		/// Places an entry by its current Size using the same best-fit rules as Allocate. It
		/// doesn't touch the type dictionaries, the counts or the entry's previous slot.
		/// </summary>
		public void ReAllocate(IndexEntry idx)
		{
			Boundaries.Sort(SizeComp);
			int i = Boundaries.BinarySearch(idx, SizeComp);
			ObjectBoundary Corridor;
			if (i<0)
			{
				i = ~i;
				if (i == Boundaries.Count)
				{
					Boundaries.Sort(OffsetComp);
					i--;
					Corridor = (ObjectBoundary)Boundaries[i];
					uint SizeDiff = idx.Size - Corridor.Size;
					Corridor.Size += SizeDiff;
					m_Offset += SizeDiff;
				}
				else
				{
					Corridor = (ObjectBoundary)Boundaries[i];
					Boundaries.Sort(OffsetComp);
				}
			}
			else
			{
				Corridor = (ObjectBoundary)Boundaries[i];
				Boundaries.Sort(OffsetComp);
			}
				
			idx.Offset = Corridor.Offset;

			ObjectBoundary Next = new ObjectBoundary(idx.Offset + idx.Size, Corridor.Size - idx.Size, Corridor.NextObject);

			Corridor.Size = 0;
			Corridor.NextObject = idx;
			
			Boundaries.Insert(Boundaries.BinarySearch(Corridor, OffsetComp) + 1, Next);
			
			
		}

		public void DeAllocate(ushort Type, string Name)
		{
			// The name must exist. The gap before the object, the object and the gap after merge
			// into the later gap, and the earlier gap is removed; for example, gap (100, 20), an
			// object from 120 to 170 and gap (170, 30) become one gap (100, 100).
			IndexEntry idx = (IndexEntry)(prpObjListing[Type][Name]);
			int i = Boundaries.BinarySearch(idx, OffsetComp);
			if (i<0)
			{
				i = ~i - 1;
			}
			ObjectBoundary Corridor = (ObjectBoundary)Boundaries[i];
			ObjectBoundary Next = (ObjectBoundary)Boundaries[i+1];
			Next.Size += Next.Offset - Corridor.Offset;
			Next.Offset = Corridor.Offset;
			Boundaries.RemoveAt(i);
			m_ObjectCount--;
			prpObjListing[Type].Remove(Name);
			// A type with no objects left is dropped from the dictionary array and from the sorted
			// type list.
			if (prpObjListing[Type].Count == 0)
			{
				prpObjListing[Type] = null;
				m_TypeCount--;
				m_Types.RemoveAt(m_Types.BinarySearch(Type));
			}
		}

		/// <summary>
		/// Writes the types in sorted order, each with a ushort count and the zero field that Load
		/// checks. Object data itself is not written here.
		/// </summary>
		public void WriteIndex()
		{
			try
			{
				prpStream.Position = m_Offset;
				BinaryWriter writer = new BinaryWriter(prpStream);
				writer.Write(m_TypeCount);
				foreach (ushort Type in m_Types)
				{
					writer.Write(Type);
					HybridDictionary objs = prpObjListing[Type];
					writer.Write((ushort)objs.Count);
					writer.Write((ushort)0);
					foreach (DictionaryEntry de in objs)
					{
						((IndexEntry)de.Value).Write(writer);
					}
				}
				// Cuts off any bytes past the end of the new table, such as the tail of a longer
				// table written earlier.
				if (prpStream.Position < prpStream.Length)
					prpStream.SetLength(prpStream.Position);
			}
			catch (Exception e)
			{
				throw e;
			}
		}
	}
}
