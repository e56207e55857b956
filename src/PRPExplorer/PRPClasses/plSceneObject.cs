/*
 * Parses a scene object in a fixed order: the draw, simulation, coordinate and audio interface
 * references, a counted list of lights, a counted list of affectors, and finally the scene node
 * reference. Anything after that is ignored, and Create writes the same sequence back.
 */
using System.Runtime;
using System.IO;
using static Solririo.UruPrpUtils;

namespace Solririo.PRPExplorer.PRPClasses
{
	/// <summary>
	/// Summary description for plSceneObject.
	/// </summary>
	public sealed class plSceneObject: plSynchedObject
	{
		public UruObjectRef[] Lights;
		public UruObjectRef[] Affectors;
		/// <summary>
		/// The single references are created here so Parse can call ReadIn on them directly. The
		/// two arrays exist only after Parse runs or the caller assigns them, and Create needs
		/// them.
		/// </summary>
		public UruObjectRef DrawI = new UruObjectRef();
		public UruObjectRef SimI = new UruObjectRef();
		public UruObjectRef CoordI = new UruObjectRef();
		public UruObjectRef AudioI = new UruObjectRef();
		public UruObjectRef Node = new UruObjectRef();


		public plSceneObject()
		{
		}

		public plSceneObject(IndexEntry idx, BinaryReader reader)
			:base(idx, reader)
		{
			Parse();
		}

		protected override BinaryReader Parse()
		{
			BinaryReader r = base.Parse();

			DrawI.ReadIn(r);
			SimI.ReadIn(r);
			CoordI.ReadIn(r);
			AudioI.ReadIn(r);
			int numLights = ReadCount(r);
			Lights = new UruObjectRef[numLights];
			for (int i = 0; i < numLights; i++)
			{
				Lights[i] = new UruObjectRef();
				Lights[i].ReadIn(r);
			}

			int numAffts = ReadCount(r);
			Affectors = new UruObjectRef[numAffts];
			for (int i = 0; i < numAffts; i++)
			{
				Affectors[i] = new UruObjectRef();
				Affectors[i].ReadIn(r);
			}

			this.Node.ReadIn(r);

			// Right now I don't care about the rest of this data.

			return null;
		}

		/// <summary>
		/// Negative counts, and on a seekable stream counts above the remaining byte count, throw
		/// InvalidDataException.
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
			DrawI.Write(writer);
			SimI.Write(writer);
			CoordI.Write(writer);
			AudioI.Write(writer);
			writer.Write(Lights.Length);
			foreach(UruObjectRef child in Lights)
				child.Write(writer);
			writer.Write(Affectors.Length);
			foreach(UruObjectRef aff in Affectors)
				aff.Write(writer);
			this.Node.Write(writer);
		}
	}
}
