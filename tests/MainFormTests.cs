/*
 * Drives MainForm and two of its dialogs against page files written by the TestPage helpers.
 * Private handlers are called by reflection through Call, private controls are read through
 * Ui.Field, and message boxes are answered by Ui helpers whose returned count each test pins to 0
 * or 1. The tests cover the tree built from a folder, status text and the context menu, renaming,
 * moving a page to another age, the page ID dialog, start-up with a missing folder, and the
 * alcconfig.py script that PyPRPConfig saves.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Solririo.PRPExplorer;
using Xunit;
using static Solririo.UruPrpUtils;
using static Solririo.Tests.TestPage;

namespace Solririo.Tests
{
	public class MainFormTests
	{
		static MainForm Loaded(string root)
		{
			MainForm form = new MainForm();
			// m_WorkingDir is static, so it is set on the class and shared by every form; it is
			// set before LoadPRPs is invoked so that the load reads root.
			MainForm.m_WorkingDir = root;
			Call(form, "LoadPRPs");
			return form;
		}

		static void Call(object target, string method, params object[] args)
		{
			// Only non-public instance methods are looked up, so a public or static name gives
			// null and then a NullReferenceException. An exception thrown inside the handler
			// arrives wrapped in TargetInvocationException.
			target.GetType().GetMethod(method, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(target, args);
		}

		[Fact]
		public void WindowsFileNamesEscapeWhatWindowsRefuses()
		{
			// Each character kept out of the name becomes & plus two hex digits of its code: "/"
			// gives &2F, ":" &3A, "?" &3F and "é" &E9. Letters, digits, spaces and underscores
			// pass unchanged.
			Assert.Equal("Door&2FFrame&3A1&3F&E9", MainForm.UruWinFileName("Door/Frame:1?\u00E9"));
			Assert.Equal("Plain Name_01", MainForm.UruWinFileName("Plain Name_01"));
		}

		[Fact]
		public void TreeFilledFromFolderAndExpanded()
		{
			string root = SampleFolder();
			// Adds a second page, Textures, to the Teledahn age, holding one MipMap object, so the
			// age node gets two page children in the order asserted below.
			Write(Path.Combine(root, "dat", "Teledahn_District_Textures.prp"), "Teledahn", "Textures", new[] { Obj(ObjectType.MipMap, "Moss", new byte[2]) }, 5, PageId + 1);
			MainForm form = Loaded(root);
			TreeView tree = (TreeView)Ui.Field(form, "trvPrp");
			TreeNode age = tree.Nodes.Cast<TreeNode>().Single();
			Assert.Equal("Teledahn", age.Text);
			Assert.Equal(new[] { "Shroom", "Textures" }, age.Nodes.Cast<TreeNode>().Select(n => n.Text));
			// Children are read only after their parent has been expanded, the way a user opens
			// the tree.
			age.Expand();
			TreeNode shroom = age.Nodes[0];
			Assert.Contains("MipMap[0x0004]", shroom.Nodes.Cast<TreeNode>().Select(n => n.Text));
			shroom.Expand();
			TreeNode mipmaps = shroom.Nodes.Cast<TreeNode>().Single(n => n.Text == "MipMap[0x0004]");
			Assert.Equal(new[] { "DoorTex" }, mipmaps.Nodes.Cast<TreeNode>().Select(n => n.Text));
			tree.SelectedNode = shroom;
			// Selecting a page shows its page ID in the status bar; selecting an object shows its
			// size instead.
			Assert.StartsWith("PageID: 0x00012345", ((StatusBar)Ui.Field(form, "sbStatus")).Text);
			tree.SelectedNode = mipmaps.Nodes[0];
			Assert.Equal("Object Size: 61 bytes", ((StatusBar)Ui.Field(form, "sbStatus")).Text);
			MenuItem view = (MenuItem)Ui.Field(form, "mnuViewObject");
			foreach (string type in new[] { "MipMap[0x0004]", "Layer[0x0006]" })
			{
				tree.SelectedNode = shroom.Nodes.Cast<TreeNode>().Single(n => n.Text == type).Nodes[0];
				// Mono shows a context menu in a loop of its own that runs no timer: a posted call hides it.
				using (new System.Threading.Timer(delegate { form.BeginInvoke((MethodInvoker)delegate {
					typeof(ContextMenu).GetMethod("Hide", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(Ui.Field(form, "mnuObjectNode"), null);
				}); }, null, 300, System.Threading.Timeout.Infinite))
					Call(form, "trvPrp_MouseUp", null, new MouseEventArgs(MouseButtons.Right, 1, tree.SelectedNode.Bounds.X + 2, tree.SelectedNode.Bounds.Y + 2, 0));
				// View Object is offered for the MipMap node and hidden for the Layer node.
				Assert.Equal(type.StartsWith("MipMap"), view.Visible);
			}
			age.Nodes[1].Expand();
			age.Nodes[1].Nodes[0].Expand();
			tree.SelectedNode = age.Nodes[1].Nodes[0].Nodes[0];
			// Viewing the one MipMap of the Textures page shows exactly one message. The cursor is
			// checked afterwards, so a wait cursor left behind fails the test.
			Assert.Equal(1, Ui.AnsweringMessages(() => Call(form, "mnuViewObject_Click", null, EventArgs.Empty)));
			Assert.NotEqual(Cursors.WaitCursor, form.Cursor);
			form.Dispose();
		}

		[Fact]
		public void CancelledOrFailedStepsLeaveNoFalseState()
		{
			// Points the stored URU folder at a path that does not exist and removes the saved
			// tree width. Only URU Folder is restored in finally; Tree Width and py Decrypted keep
			// what the form wrote.
			RegistryKey key = Registry.CurrentUser.CreateSubKey(@"SOFTWARE\UruExplorer");
			object stored = key.GetValue("URU Folder");
			string root = Path.GetDirectoryName(Temp("x"));
			key.SetValue("URU Folder", Path.Combine(root, "gone"));
			key.DeleteValue("Tree Width", false);
			try
			{
				MainForm form = new MainForm();
				// With the folder missing, the form shows no message and has disposed itself after
				// DoEvents, yet it has still saved a tree width and a py Decrypted value of 0.
				Assert.Equal(0, Ui.AnsweringMessages(form.Show));
				Application.DoEvents();
				Assert.True(form.IsDisposed);
				Assert.NotNull(key.GetValue("Tree Width"));
				Assert.Equal(0, key.GetValue("py Decrypted"));
			}
			finally
			{
				if (stored != null)
					key.SetValue("URU Folder", stored);
				else
					key.DeleteValue("URU Folder", false);
			}
			MainForm loaded = null;
			// Loading the temp folder shows one message and leaves the tree empty; Decompyle then
			// shows none and leaves PythonDecrypted false.
			Assert.Equal(1, Ui.AnsweringMessages(() => loaded = Loaded(root)));
			Assert.Empty(((TreeView)Ui.Field(loaded, "trvPrp")).Nodes);
			Assert.Equal(0, Ui.AnsweringMessages(() => Call(loaded, "mnuDecompyle_Click", null, EventArgs.Empty)));
			Assert.False((bool)Ui.Field(loaded, "PythonDecrypted"));
			loaded.Dispose();
		}

		[Fact]
		public void ReplacePageIdRefusesTooLargeNumbers()
		{
			frmPageIDReplace dialog = new frmPageIDReplace();
			dialog.Show();
			((TextBox)Ui.Field(dialog, "txtOrigID")).Text = "99999999999999999999";
			// Twenty digits exceed long's maximum of 9,223,372,036,854,775,807, so parsing throws
			// OverflowException. One message is shown and Canceled stays true.
			Assert.Equal(1, Ui.ClickAnsweringMessages((Button)dialog.AcceptButton));
			Assert.True(dialog.Canceled);
			dialog.Close();
		}

		[Fact]
		public void RenameInTreeRenamesInPage()
		{
			string root = SampleFolder();
			MainForm form = Loaded(root);
			TreeNode shroom = ((TreeView)Ui.Field(form, "trvPrp")).Nodes[0].Nodes[0];
			shroom.Parent.Expand();
			shroom.Expand();
			TreeNode door = shroom.Nodes.Cast<TreeNode>().Single(n => n.Text == "SceneObject[0x0001]").Nodes[0];
			NodeLabelEditEventArgs edit = new NodeLabelEditEventArgs(door, "Front Door");
			Call(form, "trvPrp_AfterLabelEdit", null, edit);
			Assert.False(edit.CancelEdit);
			((PrpPage)MainForm.prpIDs[PageId]).Close();
			Assert.Equal(new[] { "Front Door" }, new PrpPage(Path.Combine(root, "dat", "Teledahn_District_Shroom.prp")).GetObjectNames(1));
			form.Dispose();
		}

		[Fact]
		public void PyPrpConfigurationSavesScriptThatPythonCompiles()
		{
			string dir = Path.GetDirectoryName(Temp("x"));
			// On Unix "C:" is an ordinary folder name, so this path lies inside the temp folder.
			// The working directory is moved there for the save and put back in finally, even if
			// the save throws.
			string scripts = Path.Combine(dir, "C:", "Program Files", "Blender Foundation", "Blender", ".blender", "scripts");
			Directory.CreateDirectory(scripts);
			string config = Path.Combine(scripts, "alcconfig.py");
			string cwd = Environment.CurrentDirectory;
			Environment.CurrentDirectory = dir;
			try
			{
				Ui.Click(new PyPRPConfig(), "btnSave_Click");
			}
			finally
			{
				Environment.CurrentDirectory = cwd;
			}
			Assert.Contains("def alcGetDBGLevel():", File.ReadAllText(config));
			ProcessStartInfo compile = new ProcessStartInfo("python3", "-c \"import sys; compile(open(sys.argv[1]).read(), 'alcconfig.py', 'exec')\" \"" + config + "\"");
			compile.UseShellExecute = false;
			compile.RedirectStandardError = true;
			Process python = Process.Start(compile);
			// Standard error is read to the end before WaitForExit, so a full pipe cannot block
			// the child. A syntax error makes compile raise, giving a non-zero exit code, and the
			// assertion shows the error text.
			string error = python.StandardError.ReadToEnd();
			python.WaitForExit();
			Assert.True(python.ExitCode == 0, error);
		}

		[Fact]
		public void AgeChangeMovesPageToNewAge()
		{
			string root = SampleFolder();
			MainForm form = Loaded(root);
			TreeView tree = (TreeView)Ui.Field(form, "trvPrp");
			tree.SelectedNode = tree.Nodes[0].Nodes[0];
			// A Windows Forms timer ticks on the UI thread, so it keeps running while
			// mnuPagePackName_Click shows the age dialog modally. It polls every 100 ms until the
			// dialog is open, then stops, types the new age and sets DialogResult.OK, which closes
			// the dialog.
			Timer answer = new Timer { Interval = 100 };
			answer.Tick += delegate
			{
				frmAgeName dialog = Application.OpenForms.OfType<frmAgeName>().FirstOrDefault();
				if (dialog == null)
					return;
				answer.Stop();
				dialog.cmbPack.Text = "Gahreesen";
				dialog.DialogResult = DialogResult.OK;
			};
			answer.Start();
			Call(form, "mnuPagePackName_Click", null, EventArgs.Empty);
			TreeNode age = tree.Nodes.Cast<TreeNode>().Single();
			Assert.Equal("Gahreesen", age.Text);
			Assert.Equal("Shroom", age.Nodes[0].Text);
			// After the move the age node carries image 1 and the page node image 6, and the page
			// file itself records the new age.
			Assert.Equal(new[] { 1, 6 }, new[] { age.ImageIndex, age.Nodes[0].ImageIndex });
			Assert.Equal("Gahreesen", new PrpPage(Path.Combine(root, "dat", "Teledahn_District_Shroom.prp")).Age);
			form.Dispose();
		}
	}
}
