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
		public const int PageId = 0x00012345;

		public static UruObjectDesc Key(ushort type, string name, int pageId = PageId)
		{
			UruObjectDesc uod = new UruObjectDesc();
			uod.PageId = pageId;
			uod.ObjectType = type;
			uod.ObjectName = new UruString(name, 0);
			return uod;
		}

		public static void Ref(BinaryWriter w, ushort type, string name)
		{
			UruObjectRef r = new UruObjectRef();
			r.Exists = true;
			r.ObjectDesc = Key(type, name);
			r.Write(w);
		}

		public static byte[] Data(Action<BinaryWriter> write)
		{
			MemoryStream ms = new MemoryStream();
			write(new BinaryWriter(ms));
			return ms.ToArray();
		}

		public static string Temp(string name)
		{
			string dir = Path.Combine(Path.GetTempPath(), "prpx-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			return Path.Combine(dir, name);
		}

		/// <summary>
		/// Writes a page of the given objects (type, name, data) and returns its path.
		/// </summary>
		public static string Write(string path, string age, string page, IEnumerable<Tuple<ushort, string, byte[]>> objects, uint version = 5)
		{
			using (FileStream fs = new FileStream(path, FileMode.Create))
			{
				BinaryWriter w = new BinaryWriter(fs);
				w.Write(version);
				w.Write(PageId);
				w.Write((ushort)0);
				new UruString(age, 15).WriteOut(w);
				new UruString("District", 15).WriteOut(w);
				new UruString(page, 15).WriteOut(w);
				w.Write((ushort)63);
				w.Write((ushort)11);
				w.Write(0);
				w.Write(8);
				w.Write(0);
				long starts = fs.Position;
				w.Write(0L);
				uint dataStart = (uint)fs.Position;
				var entries = new List<Tuple<UruObjectDesc, uint, uint>>();
				foreach (var o in objects)
				{
					UruObject uo = new UruObject();
					uo.Type = (ObjectType)o.Item1;
					uo.ObjectDesc = Key(o.Item1, o.Item2);
					uo.ObjectData = o.Item3;
					entries.Add(Tuple.Create(uo.ObjectDesc, (uint)fs.Position, uo.Size));
					uo.WriteOut(w);
				}
				uint indexStart = (uint)fs.Position;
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
				fs.Position = starts;
				w.Write(dataStart);
				w.Write(indexStart);
			}
			return path;
		}

		public static Tuple<ushort, string, byte[]> Obj(ObjectType type, string name, byte[] data)
		{
			return Tuple.Create((ushort)type, name, data);
		}

		/// <summary>The data of a scene node that lists the given scene objects.</summary>
		public static byte[] SceneNode(params string[] sceneObjects)
		{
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
