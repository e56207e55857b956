/*
 * Exercises PrpPage against small pages that TestPage writes from scratch. Each test builds a page
 * file in its own temp folder and opens it. It then reads or edits objects, and after edits it
 * closes and reopens the page from the same path to check what reached the file. Objects are
 * addressed by a numeric type code and a name; in these pages 0 is the scene node type and 1 the
 * scene object type. Sample builds the three-object page that most tests share.
 */
using System;
using System.IO;
using System.Linq;
using Solririo.PRPExplorer;
using Solririo.PRPExplorer.PRPClasses;
using Xunit;
using static Solririo.UruPrpUtils;
using static Solririo.Tests.TestPage;

namespace Solririo.Tests
{
	public class PrpPageTests
	{
		/// <summary>
		/// Three objects in two type groups: the scene node lists Door and Lamp by reference, and
		/// Door and Lamp carry raw bytes that later tests compare byte for byte.
		/// </summary>
		static string Sample()
		{
			return Write(Temp("Teledahn_District_Shroom.prp"), "Teledahn", "Shroom", new[] {
				Obj(ObjectType.SceneNode, "Teledahn_District_Shroom", SceneNode("Door", "Lamp")),
				Obj(ObjectType.SceneObject, "Door", new byte[] { 1, 2, 3 }),
				Obj(ObjectType.SceneObject, "Lamp", new byte[] { 4, 5 }),
			});
		}

		[Fact]
		public void ReadsHeaderTypesAndNames()
		{
			PrpPage page = new PrpPage(Sample());
			Assert.Equal("Teledahn", page.Age);
			Assert.Equal("District", page.SubAge);
			Assert.Equal("Shroom", page.Page);
			Assert.Equal(PageId, page.PageId);
			Assert.False(page.IsLoaded);
			// Write groups index entries by type, so group 0 with one entry and group 1 with two
			// give 2 types and 3 objects.
			Assert.Equal(2u, page.TypeCount);
			Assert.Equal(3u, page.ObjectCount);
			Assert.Equal(new ushort[] { 0, 1 }, page.TypeList.Cast<ushort>());
			Assert.Equal(new[] { "Door", "Lamp" }, page.GetObjectNames(1).OrderBy(n => n));
			// The sum is 19 bytes, which must match the uo.Size that Write recorded in the index
			// for Lamp, whose data is 2 bytes.
			Assert.Equal(2u + 11 + 4 + 2, page.GetObjectSize(1, "Lamp"));
			// A type name is the enum name followed by its code as four hex digits in brackets.
			Assert.Equal("Font[0x011C]", GetObjectTypeName((ushort)ObjectType.Font));
			page.Close();
		}

		[Fact]
		public void ParsesObjectIntoItsClass()
		{
			PrpPage page = new PrpPage(Sample());
			plSceneNode node = Assert.IsType<plSceneNode>(page.GetObject(0, "Teledahn_District_Shroom"));
			Assert.Equal(new[] { "Door", "Lamp" }, node.SceneObjects.Select(r => r.ToString()));
			// An unknown name yields null, not an exception.
			Assert.Null(page.GetObject(0, "Missing"));
			Assert.Equal(new byte[] { 1, 2, 3 }, page.GetUnParsedObject(1, "Door").ObjectData);
			page.Close();
		}

		[Fact]
		public void RenameKeepsDataAndRefusesTakenName()
		{
			string path = Sample();
			PrpPage page = new PrpPage(path);
			// Renaming onto a name already used within the same type must fail and leave both
			// objects unchanged.
			Assert.False(page.RenameObject(1, "Door", "Lamp"));
			Assert.True(page.RenameObject(1, "Door", "Front Door"));
			page.Close();
			// Reopening from the path shows that the rename reached the file and not just the open
			// page's memory.
			page = new PrpPage(path);
			Assert.Equal(new[] { "Front Door", "Lamp" }, page.GetObjectNames(1).OrderBy(n => n));
			UruObject uo = page.GetUnParsedObject(1, "Front Door");
			// The key stored inside the object must carry the new name too, and the data bytes
			// must be unchanged.
			Assert.Equal("Front Door", uo.ObjectDesc.ObjectName.Text);
			Assert.Equal(new byte[] { 1, 2, 3 }, uo.ObjectData);
			Assert.Equal(new byte[] { 4, 5 }, page.GetUnParsedObject(1, "Lamp").ObjectData);
			page.Close();
		}

		[Fact]
		public void DeleteRemovesObjectAndEmptyType()
		{
			string path = Sample();
			PrpPage page = new PrpPage(path);
			// Deleting the only object of type 0 should drop that type from the type list, leaving
			// just type 1.
			page.DeleteObject(0, "Teledahn_District_Shroom");
			page.DeleteObject(1, "Door");
			page.Close();
			page = new PrpPage(path);
			Assert.Equal(new ushort[] { 1 }, page.TypeList.Cast<ushort>());
			Assert.Equal(new[] { "Lamp" }, page.GetObjectNames(1));
			Assert.Equal(new byte[] { 4, 5 }, page.GetUnParsedObject(1, "Lamp").ObjectData);
			page.Close();
		}

		[Fact]
		public void FreedSpaceIsReusedWithoutOverlap()
		{
			string path = Sample();
			PrpPage page = new PrpPage(path);
			// Deleting the scene node frees space in the file, and the objects below then grow and
			// shrink around it.
			page.DeleteObject(0, "Teledahn_District_Shroom");
			UruObject tiny = page.GetUnParsedObject(1, "Lamp");
			// Renaming the fetched Lamp before ReWrite stores it as a new object, Tiny, and Lamp
			// stays, so the count of 3 checked below is Door, Lamp and Tiny.
			tiny.ObjectDesc.ObjectName = new UruString("Tiny", 0);
			tiny.ObjectData = new byte[] { 7 };
			page.ReWrite(tiny);
			UruObject door = page.GetUnParsedObject(1, "Door");
			// Door grows from 3 to 40 bytes and then shrinks to 2. Reading all three objects back
			// intact shows that no write overlapped another object.
			door.ObjectData = Enumerable.Range(1, 40).Select(i => (byte)i).ToArray();
			page.ReWrite(door);
			door.ObjectData = new byte[] { 9, 9 };
			page.ReWrite(door);
			page.Close();
			page = new PrpPage(path);
			Assert.Equal(new byte[] { 7 }, page.GetUnParsedObject(1, "Tiny").ObjectData);
			Assert.Equal(new byte[] { 9, 9 }, page.GetUnParsedObject(1, "Door").ObjectData);
			Assert.Equal(new byte[] { 4, 5 }, page.GetUnParsedObject(1, "Lamp").ObjectData);
			Assert.Equal(3u, page.ObjectCount);
			page.Close();
		}

		[Fact]
		public void ExportThenImportIntoAnotherPage()
		{
			PrpPage from = new PrpPage(Sample());
			string uof = Temp("Door.uof");
			from.ExportObject(1, "Door", uof);
			from.Close();

			string other = Write(Temp("Other.prp"), "Teledahn", "Other", new[] { Obj(ObjectType.SceneObject, "Lamp", new byte[] { 9 }) });
			PrpPage page = new PrpPage(other);
			// Import returns the type name and the object name. Importing the same file again
			// returns null because Door now exists, so the count stays at 2.
			Assert.Equal(new[] { "SceneObject[0x0001]", "Door" }, page.ImportObject(uof));
			Assert.Null(page.ImportObject(uof));
			Assert.Equal(2u, page.ObjectCount);
			page.Close();
			page = new PrpPage(other);
			Assert.Equal(new byte[] { 1, 2, 3 }, page.GetUnParsedObject(1, "Door").ObjectData);
			Assert.Equal(new byte[] { 9 }, page.GetUnParsedObject(1, "Lamp").ObjectData);
			page.Close();
		}

		[Fact]
		public void ReWriteStoresGrownObjectAndKeepsOthers()
		{
			string path = Sample();
			PrpPage page = new PrpPage(path);
			plSceneNode node = (plSceneNode)page.GetObject(0, "Teledahn_District_Shroom");
			// Doubling the reference list grows the node from two refs to four. Create serializes
			// the edited fields into ObjectData, which ReWrite then stores.
			node.SceneObjects = node.SceneObjects.Concat(node.SceneObjects).ToArray();
			node.ObjectData = Data(node.Create);
			page.ReWrite(node);
			page.Close();
			page = new PrpPage(path);
			node = (plSceneNode)page.GetObject(0, "Teledahn_District_Shroom");
			Assert.Equal(new[] { "Door", "Lamp", "Door", "Lamp" }, node.SceneObjects.Select(r => r.ToString()));
			Assert.Equal(new byte[] { 1, 2, 3 }, page.GetUnParsedObject(1, "Door").ObjectData);
			Assert.Equal(new byte[] { 4, 5 }, page.GetUnParsedObject(1, "Lamp").ObjectData);
			page.Close();
		}

		[Fact]
		public void RenamingAgeShiftsDataBehindHeader()
		{
			string path = Sample();
			// The Age setter's change is expected in the file without a Close, since a second
			// instance opened on the same path reads it back.
			new PrpPage(path).Age = "A much longer age name";
			PrpPage page = new PrpPage(path);
			Assert.Equal("A much longer age name", page.Age);
			page.Page = "P";
			page = new PrpPage(path);
			Assert.Equal("P", page.Page);
			// A longer Age followed by a one-letter Page moves everything behind the header, and
			// objects must still read back from their shifted offsets.
			Assert.Equal(new byte[] { 4, 5 }, page.GetUnParsedObject(1, "Lamp").ObjectData);
			Assert.IsType<plSceneNode>(page.GetObject(0, "Teledahn_District_Shroom"));
			page.Close();
		}

		[Fact]
		public void RefusesOtherVersions()
		{
			// A header version of 6 is refused with NotSupportedException, while eight arbitrary
			// bytes are refused with InvalidDataException.
			string v6 = Write(Temp("MystV.prp"), "Direbo", "Room", new[] { Obj(ObjectType.SceneObject, "X", new byte[0]) }, 6);
			Assert.Throws<NotSupportedException>(() => new PrpPage(v6));
			string junk = Temp("junk.prp");
			File.WriteAllBytes(junk, new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 });
			Assert.Throws<InvalidDataException>(() => new PrpPage(junk));
		}

		[Fact]
		public void PageIdSplitsIntoPrefixAndIndexAndBack()
		{
			// The high byte 0x05 becomes PageIndex and the low three bytes 0x123456 become
			// SeqPrefix; converting back to int restores 0x05123456.
			PageID id = 0x05123456;
			Assert.Equal(0x123456, id.SeqPrefix);
			Assert.Equal(5, id.PageIndex);
			Assert.Equal(0x05123456, (int)id);
		}
	}
}
