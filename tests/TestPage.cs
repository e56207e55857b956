/*
 * Builds small page files for the tests, first in memory and then on disk. Per-kind helpers such
 * as SceneObject, Material or DrawableSpans produce an object's raw bytes through Data, using Ref
 * for every object reference. Obj pairs those bytes with a type code and a name, and Write lays
 * such tuples out as a page with a header, the object data and a per-type index. SampleObjects is
 * one linked set of objects running from the scene node down to a texture, plus sound and script
 * objects; SampleFolder writes that set into a dat folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using static Solririo.UruPrpUtils;

namespace Solririo.Tests
{
	/// <summary>
	/// Writes small Path of the Shell pages for the tests.
	/// </summary>
	static class TestPage
	{
		/// <summary>
		/// The default page id, written into the header and into every key that Key builds; tests
		/// compare PrpPage.PageId against it.
		/// </summary>
		public const int PageId = 0x00012345;

		/// <summary>
		/// Builds an object key from a type, a name and a page id. The second UruString argument is
		/// 0 here, whereas the header strings in Write use 15.
		/// </summary>
		public static UruObjectDesc Key(ushort type, string name, int pageId = PageId)
		{
			UruObjectDesc uod = new UruObjectDesc();
			uod.PageId = pageId;
			uod.ObjectType = type;
			uod.ObjectName = new UruString(name, 0);
			return uod;
		}

		/// <summary>
		/// Writes a reference to the named object. A null name writes a reference marked as not
		/// existing, with an empty-name key, which the helpers use for empty slots.
		/// </summary>
		public static void Ref(BinaryWriter w, ushort type, string name)
		{
			UruObjectRef r = new UruObjectRef();
			r.Exists = name != null;
			r.ObjectDesc = Key(type, name ?? "");
			r.Write(w);
		}

		public static void Ref(BinaryWriter w, ObjectType type, string name)
		{
			Ref(w, (ushort)type, name);
		}

		static void Floats(BinaryWriter w, params float[] values)
		{
			foreach (float f in values)
				w.Write(f);
		}

		/// <summary>
		/// Writes a 4x4 identity matrix as 16 floats with 1 on the diagonal.
		/// </summary>
		static void Identity(BinaryWriter w)
		{
			Floats(w, 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1);
		}

		/// <summary>A scene object with the given interfaces (null for none).</summary>
		public static byte[] SceneObject(string draw, string sim, string coord, string audio)
		{
			// The four interface refs come in a fixed order (draw, simulation, coordinate, audio)
			// between zero ints, followed by a reference to a scene node named Node.
			return Data(w =>
			{
				w.Write(0);
				Ref(w, ObjectType.DrawInterface, draw);
				Ref(w, ObjectType.SimulationInterface, sim);
				Ref(w, ObjectType.CoordinateInterface, coord);
				Ref(w, ObjectType.AudioInterface, audio);
				w.Write(0);
				w.Write(0);
				Ref(w, ObjectType.SceneNode, "Node");
			});
		}

		/// <summary>
		/// The shared prefix of the interface objects: a zero int, the owning scene object's
		/// reference and another zero int.
		/// </summary>
		static void ObjInterface(BinaryWriter w, string owner)
		{
			w.Write(0);
			Ref(w, ObjectType.SceneObject, owner);
			w.Write(0);
		}

		public static byte[] DrawInterface(string owner, params string[] spans)
		{
			return Data(w =>
			{
				ObjInterface(w, owner);
				// The span count, then for each span a zero int and its reference.
				w.Write(spans.Length);
				foreach (string span in spans)
				{
					w.Write(0);
					Ref(w, ObjectType.DrawableSpans, span);
				}
				w.Write(0);
			});
		}

		public static byte[] CoordinateInterface(string owner)
		{
			return Data(w =>
			{
				ObjInterface(w, owner);
				// Four identity matrices follow the owner prefix.
				for (int i = 0; i < 4; i++)
					Identity(w);
				w.Write(0);
			});
		}

		public static byte[] Material(uint compFlags, params string[] layers)
		{
			return Data(w =>
			{
				// Writes two zero ints, the flags, the layer count and another zero int, then one
				// Layer reference per name.
				w.Write(0);
				w.Write(0);
				w.Write(compFlags);
				w.Write(layers.Length);
				w.Write(0);
				foreach (string layer in layers)
					Ref(w, ObjectType.Layer, layer);
			});
		}

		public static byte[] Layer(string texture, params uint[] state)
		{
			return Data(w =>
			{
				w.Write(0);
				Ref(w, ObjectType.Layer, null);
				// With no state values given, five zero flags are written; otherwise the given
				// values are written as they are, so the caller decides how many there are.
				foreach (uint flags in state.Length > 0 ? state : new uint[5])
					w.Write(flags);
				Identity(w);
				// Sixteen fixed floats, then an int 0 and three floats, before the texture
				// reference and two empty layer refs.
				Floats(w, 1, 1, 1, 1, 0, 0, 0, 1, 0.5f, 0.5f, 0.5f, 1, 0, 0, 0, 1);
				w.Write(0);
				Floats(w, 1, 0, 0);
				Ref(w, ObjectType.MipMap, texture);
				Ref(w, ObjectType.Layer, null);
				Ref(w, ObjectType.Layer, null);
				Identity(w);
			});
		}

		/// <summary>A mip map: kind 0 ARGB, 1 DXT (dxt 1 or 5), 2 JPEG; image holds its data.</summary>
		public static byte[] MipMap(byte kind, byte dxt, int width, int height, byte mipLevels, byte[] image)
		{
			return Data(w =>
			{
				w.Write((ushort)0x2002);
				w.Write(new byte[3]);
				w.Write(kind);
				// The byte is 8 for kind 1 with dxt 1, 16 for kind 1 with any other dxt, and 32
				// for kinds 0 and 2; the dxt byte itself follows only for kind 1.
				w.Write((byte)(kind == 1 ? (dxt == 1 ? 8 : 16) : 32));
				if (kind == 1)
					w.Write(dxt);
				Floats(w, 0, 0);
				w.Write(width);
				w.Write(height);
				// Writes width * 4 (16 for the 4-pixel-wide sample texture), then the image
				// length.
				w.Write(width * 4);
				w.Write(image.Length);
				// JPEG data writes a ushort 0 and the length a second time in place of the mip
				// level count.
				if (kind == 2)
				{
					w.Write((ushort)0);
					w.Write(image.Length);
				}
				else
					w.Write(mipLevels);
				w.Write(image);
			});
		}

		public static byte[] SimulationInterface(string physical)
		{
			return Data(w =>
			{
				// A leading int 1, an empty simulation reference, 12 zero bytes, then the
				// physical's reference.
				w.Write(1);
				Ref(w, ObjectType.SimulationInterface, null);
				w.Write(new byte[12]);
				Ref(w, ObjectType.HKPhysical, physical);
			});
		}

		public static byte[] AudioInterface(string owner, string audible)
		{
			return Data(w =>
			{
				ObjInterface(w, owner);
				Ref(w, ObjectType.WinAudible, audible);
			});
		}

		public static byte[] VolumeSensor(int direction)
		{
			return Data(w =>
			{
				w.Write((short)0);
				w.Write(0);
				// The direction is written as an int, between a zero int and a trailing byte 1.
				w.Write(direction);
				w.Write((byte)1);
			});
		}

		public static byte[] ClothingItem(string name, string texture)
		{
			return Data(w =>
			{
				// The name and two bytes, 2 and 3, then the fixed strings Shirt and Torso and one
				// texture reference. The three bools are false and the last reference is empty.
				new UruString(name, 0).WriteOut(w);
				w.Write((byte)2);
				w.Write((byte)3);
				w.Write((short)0);
				new UruString("", 0).WriteOut(w);
				new UruString("Shirt", 0).WriteOut(w);
				w.Write(false);
				w.Write(1);
				new UruString("Torso", 0).WriteOut(w);
				w.Write((byte)1);
				w.Write((byte)0);
				Ref(w, ObjectType.MipMap, texture);
				w.Write(false);
				w.Write(false);
				w.Write(false);
				Ref(w, ObjectType.ClothingItem, null);
			});
		}

		public static byte[] CubicEnvironMap()
		{
			// One 4 by 4 face of kind 1 with dxt 1 and 8 image bytes. Its first 16 bytes are
			// written once, then the face six times in full.
			byte[] face = MipMap(1, 1, 4, 4, 1, new byte[8]);
			return Data(w =>
			{
				w.Write(face, 0, 16);
				for (int i = 0; i < 6; i++)
					w.Write(face);
			});
		}

		public static byte[] SoundBuffer(string ogg, int rate)
		{
			return Data(w =>
			{
				w.Write(0);
				w.Write(0);
				// The ogg file name, then the rate as an int among fixed shorts and zeros; the
				// sound window test expects 22050 back as the player rate.
				new UruString(ogg, 0).WriteOut(w);
				w.Write((short)0);
				w.Write((short)1);
				w.Write(rate);
				w.Write(0);
				w.Write((short)0);
				w.Write((short)0);
			});
		}

		public static byte[] PythonFileMod(string file, string receiver)
		{
			return Data(w =>
			{
				w.Write(0);
				w.Write(1);
				w.Write(0);
				// The file name uses 15 as the second UruString argument. One receiver reference
				// follows, then two parameters: ID 1 with code 1 and value 5, and ID 2 with code 4
				// holding the 5 ASCII bytes of hello. The Python tests expect the first one to
				// read as kInt with the value 5.
				new UruString(file, 15).WriteOut(w);
				w.Write(1);
				Ref(w, ObjectType.LogicModifier, receiver);
				w.Write(2);
				w.Write(1);
				w.Write(1);
				w.Write(5);
				w.Write(2);
				w.Write(4);
				w.Write(5);
				w.Write(System.Text.Encoding.ASCII.GetBytes("hello"));
			});
		}

		/// <summary>Drawable spans of one subset: a triangle, one unit along X and Y, in group 0.</summary>
		public static byte[] DrawableSpans(string material)
		{
			return Data(w =>
			{
				w.Write(1);
				w.Write(0);
				w.Write(0);
				w.Write(1);
				Ref(w, ObjectType.Material, material);
				w.Write(1);
				w.Write(1);
				w.Write(0);
				Identity(w);
				Identity(w);
				w.Write(0);
				w.Write(1);
				w.Write(0);
				Floats(w, 0, 0, 0, 1, 1, 0);
				// Fixed zero blocks; every later field is read at an offset that depends on these
				// sizes.
				w.Write(new byte[72 + 32]);
				w.Write(0);
				w.Write(0);
				w.Write(new byte[14]);
				foreach (int v in new[] { 0, 0, 0, 0, 0, 3, 0, 0, 3 })
					w.Write(v);
				w.Write(0);
				w.Write(new byte[4 + 4 + 1 + 8]);
				Floats(w, 0, 0, 0, 1, 1, 0);
				w.Write(new byte[136]);
				w.Write(0);
				w.Write(0);
				w.Write(1);
				w.Write(0);
				w.Write(1);
				w.Write(0);
				w.Write(1);
				w.Write((byte)1);
				w.Write(new byte[8]);
				w.Write((ushort)3);
				// Three vertices at the ushort positions (0,0,0), (1024,0,0) and (0,0,1024).
				ushort[][] pos = { new ushort[] { 0, 0, 0 }, new ushort[] { 1024, 0, 0 }, new ushort[] { 0, 0, 1024 } };
				for (int i = 0; i < 3; i++)
				{
					for (int j = 0; j < 3; j++)
					{
						// Only the first vertex writes a float 0 and a ushort 3 before each
						// component; the later vertices write the bare values.
						if (i == 0)
						{
							w.Write(0f);
							w.Write((ushort)3);
						}
						w.Write(pos[i][j]);
					}
					w.Write((short)0);
					w.Write((short)0);
					w.Write((short)32767);
					// Three shorts 0, 0, 32767 follow each position, and the first vertex alone
					// also carries four pairs of ushort 0x8003 and byte 0xFF.
					if (i == 0)
						for (int c = 0; c < 4; c++)
						{
							w.Write((ushort)0x8003);
							w.Write((byte)0xFF);
						}
					// Three ushort 0 values per vertex, again prefixed only on the first vertex.
					for (int t = 0; t < 3; t++)
					{
						if (i == 0)
						{
							w.Write(0f);
							w.Write((ushort)3);
						}
						w.Write((ushort)0);
					}
				}
				// One index list of 3 entries naming vertices 0, 1 and 2, which form the single
				// triangle.
				w.Write(1);
				w.Write(3);
				foreach (short index in new short[] { 0, 1, 2 })
					w.Write(index);
				w.Write(new byte[16]);
				w.Write((short)0);
			});
		}

		public static byte[] LogicModifier(string modifier, string condition)
		{
			return Data(w =>
			{
				// One reference to the Python file mod and one to the conditional object, each
				// preceded by a count of 1, with fixed zero fields around them.
				w.Write(0);
				w.Write(0);
				w.Write(0);
				w.Write((short)0);
				w.Write((byte)0);
				w.Write(1);
				Ref(w, ObjectType.PythonFileMod, modifier);
				w.Write(new byte[28]);
				w.Write(0);
				w.Write((byte)0);
				w.Write(1);
				Ref(w, ObjectType.ActivatorConditionalObject, condition);
				w.Write(0);
			});
		}

		public static byte[] InterfaceInfoModifier(string logic)
		{
			return Data(w =>
			{
				// An 8-byte zero, a count of 1 and the logic modifier reference.
				w.Write(0L);
				w.Write(1);
				Ref(w, ObjectType.LogicModifier, logic);
			});
		}

		public static byte[] ViewFaceModifier(uint flag)
		{
			return Data(w =>
			{
				w.Write(0);
				w.Write(1);
				// The flag comes after a zero and a 1, then two identity matrices between 12-byte
				// zero blocks, and finally six distinct floats.
				w.Write(flag);
				w.Write(new byte[12]);
				Identity(w);
				Identity(w);
				w.Write(new byte[12]);
				w.Write(1);
				w.Write(0);
				Floats(w, 1, 2, 3, 4, 5, 6);
			});
		}

		public static byte[] Activator(string detector)
		{
			return Data(w =>
			{
				// A zero int, the bools true and false, then one picking detector reference
				// counted as 1.
				w.Write(0);
				w.Write(true);
				w.Write(false);
				w.Write(1);
				Ref(w, ObjectType.PickingDetector, detector);
			});
		}

		/// <summary>A plWin32Sound with distinct values in every field, EAX off.</summary>
		public static byte[] Win32Sound()
		{
			return Data(w =>
			{
				w.Write(0);
				w.Write(true);
				w.Write(1.5);
				w.Write(100);
				w.Write(10);
				Floats(w, 0.5f, 0.75f);
				w.Write(-200);
				w.Write(90);
				w.Write(180);
				w.Write(0.25f);
				// The flags 0x8 | 0x4 are written as the single int 12.
				w.Write(0x8 | 0x4);
				w.Write((byte)1);
				w.Write((byte)3);
				// Two blocks that are identical except for the index byte, 0 and then 1.
				for (int i = 0; i < 2; i++)
				{
					Floats(w, 2, 0, 1);
					w.Write((byte)i);
					w.Write(0f);
					w.Write(1);
					w.Write(0);
				}
				Ref(w, ObjectType.SoftVolumeSimple, null);
				// The sound buffer is referenced by the name Wind.ogg, between two empty soft
				// volume references, matching the buffer in SampleObjects.
				Ref(w, ObjectType.SoundBuffer, "Wind.ogg");
				w.Write(false);
				Ref(w, ObjectType.SoftVolumeSimple, null);
				w.Write((byte)1);
			});
		}

		public static byte[] Data(Action<BinaryWriter> write)
		{
			// Runs the writer callback against a new memory stream and returns everything it
			// wrote; each object helper here is built on it.
			MemoryStream ms = new MemoryStream();
			write(new BinaryWriter(ms));
			return ms.ToArray();
		}

		public static string Temp(string name)
		{
			// Each call makes a new, uniquely named folder and returns a path inside it without
			// creating the file, so tests never share files. Path.GetDirectoryName(Temp("x"))
			// therefore yields an empty folder.
			string dir = Path.Combine(Path.GetTempPath(), "prpx-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			return Path.Combine(dir, name);
		}

		/// <summary>
		/// Writes a page of the given objects (type, name, data) and returns its path.
		/// </summary>
		public static string Write(string path, string age, string page, IEnumerable<Tuple<ushort, string, byte[]>> objects, uint version = 5, int pageId = PageId)
		{
			using (FileStream fs = new FileStream(path, FileMode.Create))
			{
				BinaryWriter w = new BinaryWriter(fs);
				// Header: the version (5 unless the caller passes another), the page id, a zero
				// ushort, the age, the fixed sub-age District and the page name, then fixed
				// fields.
				w.Write(version);
				w.Write(pageId);
				w.Write((ushort)0);
				new UruString(age, 15).WriteOut(w);
				new UruString("District", 15).WriteOut(w);
				new UruString(page, 15).WriteOut(w);
				w.Write((ushort)63);
				w.Write((ushort)11);
				w.Write(0);
				w.Write(8);
				w.Write(0);
				// Marks where the data-start and index-start offsets belong; 8 zero bytes hold
				// their place until the end.
				long starts = fs.Position;
				w.Write(0L);
				uint dataStart = (uint)fs.Position;
				var entries = new List<Tuple<UruObjectDesc, uint, uint>>();
				foreach (var o in objects)
				{
					UruObject uo = new UruObject();
					uo.Type = (ObjectType)o.Item1;
					uo.ObjectDesc = Key(o.Item1, o.Item2, pageId);
					uo.ObjectData = o.Item3;
					// Each entry's offset is the stream position just before its object is
					// written, and its size is uo.Size.
					entries.Add(Tuple.Create(uo.ObjectDesc, (uint)fs.Position, uo.Size));
					uo.WriteOut(w);
				}
				uint indexStart = (uint)fs.Position;
				// The index groups entries by type code in ascending order: the group count, then
				// for each type its code, its entry count and a zero ushort, then each key with
				// its offset and size. The Sample page gives group 0 with one entry and group 1
				// with two.
				var types = entries.GroupBy(e => e.Item1.ObjectType).OrderBy(g => g.Key).ToList();
				w.Write(types.Count);
				foreach (var g in types)
				{
					w.Write(g.Key);
					w.Write((ushort)g.Count());
					w.Write((ushort)0);
					foreach (var e in g)
					{
						e.Item1.Write(w);
						w.Write(e.Item2);
						w.Write(e.Item3);
					}
				}
				// Seeks back to the placeholder and fills in both offsets now that they are known.
				fs.Position = starts;
				w.Write(dataStart);
				w.Write(indexStart);
			}
			return path;
		}

		/// <summary>
		/// An Uru folder whose dat folder holds one age with a page of one of each kind of object.
		/// </summary>
		public static string SampleFolder(string root = null)
		{
			// Without a root, a new temp folder is used. The dat folder gets the page and sfx is
			// created empty.
			root = root ?? Path.GetDirectoryName(Temp("x"));
			Directory.CreateDirectory(Path.Combine(root, "dat"));
			Directory.CreateDirectory(Path.Combine(root, "sfx"));
			Write(Path.Combine(root, "dat", "Teledahn_District_Shroom.prp"), "Teledahn", "Shroom", SampleObjects());
			return root;
		}

		public static Tuple<ushort, string, byte[]>[] SampleObjects()
		{
			// Objects linked by name: the node lists Door, Door uses DoorDraw and DoorCoord, and
			// the draw interface uses Spans, which leads to DoorMat, DoorLayer and DoorTex in
			// turn. WindSound refers to the Wind.ogg buffer, and cPythDoor names a receiver,
			// Logic.
			return new[] {
				Obj(ObjectType.SceneNode, "Teledahn_District_Shroom", SceneNode("Door")),
				Obj(ObjectType.SceneObject, "Door", SceneObject("DoorDraw", null, "DoorCoord", null)),
				Obj(ObjectType.DrawInterface, "DoorDraw", DrawInterface("Door", "Spans")),
				Obj(ObjectType.CoordinateInterface, "DoorCoord", CoordinateInterface("Door")),
				Obj(ObjectType.DrawableSpans, "Spans", DrawableSpans("DoorMat")),
				Obj(ObjectType.Material, "DoorMat", Material(0, "DoorLayer")),
				Obj(ObjectType.Layer, "DoorLayer", Layer("DoorTex")),
				Obj(ObjectType.MipMap, "DoorTex", MipMap(1, 1, 4, 4, 1, new byte[8])),
				Obj(ObjectType.SoundBuffer, "Wind.ogg", SoundBuffer("Wind.ogg", 22050)),
				Obj(ObjectType.Win32StaticSound, "WindSound", Win32Sound()),
				Obj(ObjectType.PythonFileMod, "cPythDoor", PythonFileMod("xDoor", "Logic")),
			};
		}

		public static Tuple<ushort, string, byte[]> Obj(ObjectType type, string name, byte[] data)
		{
			// Packs the type code as a ushort, together with the name and data, into the tuple
			// that Write takes.
			return Tuple.Create((ushort)type, name, data);
		}

		/// <summary>The data of a scene node that lists the given scene objects.</summary>
		public static byte[] SceneNode(params string[] sceneObjects)
		{
			// The count, one reference per name using type code 1 (the scene object type in these
			// tests), then a trailing zero int.
			return Data(w =>
			{
				w.Write(sceneObjects.Length);
				foreach (string so in sceneObjects)
					Ref(w, 1, so);
				w.Write(0);
			});
		}
	}
}
