/*
 * Tests the launcher window that lists the setting modules, backs their settings up to .reg files
 * and restores them. The constructor sets the OEM info variable before each test, and the helpers
 * reach into the form. WithBackupDir points backups at the test directory, and Message fetches
 * texts from the form's resources, so the asserts match whatever language they are in.
 * MissingProgram points one module at a program that does not exist, and Nodes returns the tree
 * that is used both for choosing modules and for choosing backup folders. Dialogs are answered
 * through Answering, which returns the messages shown.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using SybeVo.Win32.EasyReg;
using Xunit;
using Launcher = PocketHand.PocketHand2;

namespace PocketHand2.Tests
{
	public class LauncherTests : DeviceRegistry
	{
		const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

		public LauncherTests()
		{
			// xUnit builds a new instance for each test, so each test starts with this OEM info
			// even after another test has cleared it.
			Environment.SetEnvironmentVariable("COREDLL_OEMINFO", "SHARP S01SH");
		}

		static Launcher WithBackupDir(Launcher form, string dir)
		{
			typeof(Launcher).GetField("ThisBackupDir", Private).SetValue(form, dir);
			return form;
		}

		static string Message(Launcher form, string key)
		{
			return ((ResourceManager)Field(form, "resMan")).GetString(key);
		}

		static void MissingProgram(Launcher form, string module)
		{
			// ModuleInfoList holds one object per module, with Name and Path fields read by
			// reflection; only the module with the given name is repointed.
			foreach (object info in (ArrayList)Field(form, "ModuleInfoList"))
				if ((string)info.GetType().GetField("Name").GetValue(info) == module)
					info.GetType().GetField("Path").SetValue(info, "/nonexistent/" + module + ".exe");
		}

		static TreeNodeCollection Nodes(Launcher form)
		{
			return ((TreeView)Field(form, "ModuleCheck_View")).Nodes;
		}

		[Fact]
		public void ListsTheModulesWhoseOEMInfoMatchesWithTheirIcons()
		{
			using (Launcher form = new Launcher()) {
				ListView list = (ListView)Field(form, "ModuleListView");
				// The module appears for the OEM info set in the constructor, and the large icon
				// list holds exactly one image per item.
				Assert.Contains(list.Items.Cast<ListViewItem>(), item => item.Text == "EM・ONE");
				Assert.Equal(list.Items.Count, ((ImageList)Field(form, "IconImageList_Large")).Images.Count);
			}

			// With no OEM info the constructor shows a message, answered OK, and leaves that
			// module out.
			Environment.SetEnvironmentVariable("COREDLL_OEMINFO", null);
			Launcher other = null;
			Answering(DialogResult.OK, () => other = new Launcher());
			foreach (object info in (ArrayList)Field(other, "ModuleInfoList"))
				Assert.NotEqual("EM・ONE", info.GetType().GetField("Name").GetValue(info));
		}

		[Fact]
		public void ViewIsKeptAcrossStarts()
		{
			using (Launcher form = new Launcher())
				Call(form, "MenuView_Details_Click", null, EventArgs.Empty);
			// Choosing Details stores ViewDetails as 1 under the current user, and the next
			// launcher reads it back into its list view.
			Assert.Equal(1, Dword(RegBaseKey.CurrentUser, @"Software\SybeVo.net\PocketHand2", "ViewDetails").Value);
			using (Launcher form = new Launcher())
				Assert.Equal(View.Details, ((ListView)Field(form, "ModuleListView")).View);
		}

		[Fact]
		public void AboutShowsVersionDateOEMInfoAndBootCount()
		{
			using (Launcher form = new Launcher()) {
				string exe = typeof(Launcher).Assembly.Location;
				Assert.Contains(File.GetLastWriteTime(exe).ToShortDateString(), ((Label)Field(form, "About_ThisVersion")).Text);
				Assert.Equal("SHARP S01SH", ((TextBox)Field(form, "About_OEMInfo")).Text);
				Assert.Equal("1", ((TextBox)Field(form, "About_BootCount")).Text);
			}
		}

		[Fact]
		public void FirstStartOffersTheBackupOnce()
		{
			using (Launcher form = new Launcher()) {
				// Show offers the backup on the first start; after the OK answer the module check
				// panel is at the front as Controls[0], and FirstBoot becomes 0.
				Assert.Equal(new[] { Message(form, "Message_FirstBootBackup") }, Answering(DialogResult.OK, form.Show));
				Assert.Equal(form.Controls[0], Field(form, "Panel_ModuleCheck"));
			}
			Assert.Equal(0, Dword(RegBaseKey.CurrentUser, @"Software\SybeVo.net\PocketHand2", "FirstBoot").Value);
		}

		[Fact]
		public void BackupSavesEachCheckedModuleIntoANewFolder()
		{
			string backup = Path.Combine(Dir, "Backup");
			using (Launcher form = WithBackupDir(new Launcher(), backup)) {
				Call(form, "MenuRegWrite_Click", null, EventArgs.Empty);
				foreach (TreeNode node in Nodes(form)) node.Checked = false;
				// With nothing checked, Next only asks for a selection and creates no backup
				// folder.
				Assert.Equal(new[] { Message(form, "Message_SelectBackupModules") }, Answering(DialogResult.Yes, () => Call(form, "Panel_RegWrite_Menu_Next_Click", null, EventArgs.Empty)));
				Assert.False(Directory.Exists(backup));

				foreach (TreeNode node in Nodes(form)) node.Checked = true;
				Assert.Contains(Message(form, "Message_BackupEnd"), Answering(DialogResult.Yes, () => Call(form, "Panel_RegWrite_Menu_Next_Click", null, EventArgs.Empty)));
				// With every module checked, one new folder is made under the backup directory,
				// with one .reg file per tree node.
				string folder = Assert.Single(Directory.GetDirectories(backup));
				Assert.Equal(Nodes(form).Count, Directory.GetFiles(folder, "*.reg").Length);
				Assert.StartsWith("REGEDIT4", File.ReadAllText(Path.Combine(folder, "EM・ONE.reg")));
				Assert.Contains(@"""AppData""=""\\Windows\\Profiles\\Guest\\Application Data""", File.ReadAllText(Path.Combine(folder, "IE Mobile.reg")));

				// Once a module's program is missing, the same backup reports a failure.
				MissingProgram(form, "EM・ONE");
				Call(form, "MenuRegWrite_Click", null, EventArgs.Empty);
				Assert.Contains(Message(form, "Message_BackupFail"), Answering(DialogResult.Yes, () => Call(form, "Panel_RegWrite_Menu_Next_Click", null, EventArgs.Empty)));
			}
		}

		[Fact]
		public void RestoreListsNewestFirstAndLoadsTheOneChecked()
		{
			string backup = Path.Combine(Dir, "Backup");
			foreach (string stamp in new[] { "20240101-000000", "20240102-000000", "20240103-000000", "20240104-000000" }) {
				Directory.CreateDirectory(Path.Combine(backup, stamp));
				// stamp[7] is the last digit of the date part, so the four folders store 1 to 4,
				// and the newest, ending in 04, stores 4.
				File.WriteAllText(Path.Combine(backup, stamp, "EM・ONE.reg"), "REGEDIT4\n\n[HKEY_LOCAL_MACHINE\\HARDWARE\\DEVICEMAP\\KEYBD]\n\"DisableSetLSbySlide\"=dword:0000000"
					+ stamp[7] + "\n");
			}
			using (Launcher form = WithBackupDir(new Launcher(), backup)) {
				Call(form, "MenuRegRead_Click", null, EventArgs.Empty);
				// Folders are listed newest first, in descending order of their names.
				Assert.Equal(new[] { "20240104-000000", "20240103-000000", "20240102-000000", "20240101-000000" }, Nodes(form).Cast<TreeNode>().Select(node => node.Text));
				// Next with no folder checked asks for a choice and leaves the value absent.
				Assert.Equal(new[] { Message(form, "Message_SelectReadModules") }, Answering(DialogResult.Yes, () => Call(form, "Panel_RegRead_Menu_Next_Click", null, EventArgs.Empty)));
				Assert.False(Dword(RegBaseKey.LocalMachine, @"HARDWARE\DEVICEMAP\KEYBD", "DisableSetLSbySlide").Enable);

				Nodes(form)[1].Checked = true;
				Nodes(form)[0].Checked = true;
				// Checking a second folder clears the first, so only node 0, the newest, stays
				// chosen.
				Assert.Equal(new[] { true, false, false, false }, Nodes(form).Cast<TreeNode>().Select(node => node.Checked));
				// Restoring the newest folder writes 4, and the last message shown offers a reset.
				Assert.Equal(Message(form, "Message_ConfirmReset"), Answering(DialogResult.Yes, () => Call(form, "Panel_RegRead_Menu_Next_Click", null, EventArgs.Empty)).Last());
				Assert.Equal(4, Dword(RegBaseKey.LocalMachine, @"HARDWARE\DEVICEMAP\KEYBD", "DisableSetLSbySlide").Value);

				// A module that does not start fails the restore, and no reset is offered.
				MissingProgram(form, "EM・ONE");
				Call(form, "MenuRegRead_Click", null, EventArgs.Empty);
				Nodes(form)[0].Checked = true;
				Assert.Equal(Message(form, "Message_RestoreFail"), Answering(DialogResult.Yes, () => Call(form, "Panel_RegRead_Menu_Next_Click", null, EventArgs.Empty)).Last());
			}
		}

		[Fact]
		public void MiscWritesTheClearTypeShortcutAndDeletesTheHistory()
		{
			string shortcut = "/Windows/StartUp/CTLSet.lnk";
			const string TaskSwitch = @"Software\Microsoft\Shell\TaskSwitch";
			RegistryValue history = Text(RegBaseKey.CurrentUser, TaskSwitch, "0");
			history.Value = @"\Windows\calc.exe";
			history.Write();
			using (Launcher form = new Launcher()) {
				Assert.Contains(Message(form, "Message_SuccessShortCutToCTLSet"), Answering(DialogResult.Yes, () => Call(form, "MenuCTLSet_Click", null, EventArgs.Empty)));
				string target = "\"" + Path.Combine(Path.GetDirectoryName(typeof(Launcher).Assembly.Location), "CTLSet.exe") + "\"";
				// The shortcut file holds the quoted path to CTLSet.exe, preceded by its length
				// and "#"; for a quoted path of 30 characters it reads "30#" followed by that
				// path.
				Assert.Equal(target.Length + "#" + target, File.ReadAllText(shortcut));
				File.Delete(shortcut);

				Assert.Contains(Message(form, "Message_SuccessDeleteProgramHistory"), Answering(DialogResult.Yes, () => Call(form, "MenuDeleteHistory_Click", null, EventArgs.Empty)));
				// Deleting the program history removes the TaskSwitch entry seeded above.
				Assert.False(Text(RegBaseKey.CurrentUser, TaskSwitch, "0").Enable);
			}
		}
	}
}
