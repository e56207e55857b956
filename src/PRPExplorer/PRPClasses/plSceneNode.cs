/*
 * Parses a scene node as two counted lists of object references, scene objects and then scene
 * affectors, and ignores any data after them. ReadCount rejects negative or oversized counts.
 * Create writes each count directly before its own list, unlike the material layout, where both
 * counts come first.
 */
using System.IO;
using static Solririo.UruPrpUtils;

namespace Solririo.PRPExplorer.PRPClasses
{
	/// <summary>
	/// Summary description for plSceneNode.
	/// </summary>
	public sealed class plSceneNode: hsKeyedObject
	{

		public UruObjectRef[] SceneObjects;
		public UruObjectRef[] SceneAffectors;

		public plSceneNode()
		{
		}

		public plSceneNode(IndexEntry idx, BinaryReader reader)
			:base(idx, reader)
		{
			Parse();
		}

		protected override BinaryReader Parse()
		{
			BinaryReader r = base.Parse();

			int count = ReadCount(r);
			SceneObjects = new UruObjectRef[count];
			for (int i = 0; i < count; i++)
				SceneObjects[i].ReadIn(r);
			
			count = ReadCount(r);
			SceneAffectors = new UruObjectRef[count];
			for (int i = 0; i < count; i++)
				SceneAffectors[i].ReadIn(r);

			// There is more below but I'm not tackling it right now.
			return null;
		}

		/// <summary>
		/// A count above the bytes left in a seekable stream, or below zero, throws
		/// InvalidDataException before any array is allocated.
		/// </summary>
		private static int ReadCount(BinaryReader r)
		{
			int count = r.ReadInt32();
			Stream s = r.BaseStream;
			if (count < 0 || (s.CanSeek && count > s.Length - s.Position))
				throw new InvalidDataException("Object reference count exceeds the remaining data.");
			return count;
		}

		public override void Create(BinaryWriter writer)
		{
			base.Create(writer);
			// Each count immediately precedes its own list, matching the order Parse reads.
			writer.Write(SceneObjects.Length);
			foreach(UruObjectRef child in SceneObjects)
				child.Write(writer);
			writer.Write(SceneAffectors.Length);
			foreach(UruObjectRef aff in SceneAffectors)
				aff.Write(writer);
		}
	}
}
