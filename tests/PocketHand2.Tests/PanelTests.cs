/*
 * Exercises the panel form's control-panel list, input-panel list, start-up reset and command
 * line, reading each result back from the test registry through small helpers. Control-panel rows
 * map to items under LocalMachine ControlPanel. Input-panel rows map to the default value of an
 * IsSIPInputMethod key under a ClassesRoot CLSID.
 */
using System;
using System.IO;
using System.Windows.Forms;
using SybeVo.Win32.EasyReg;
using Xunit;

namespace PocketHand2.Tests
{
	public class PanelTests : DeviceRegistry
	{
		const string Keyboard = "{42429667-ae04-11d0-a4f8-00aa00a749b9}";
		const string Letter = "{42429690-ae04-11d0-a4f8-00aa00a749b9}";

		static ListViewItem Row(object form, string list, int index)
		{
			return ((ListView)Field(form, list)).Items[index];
		}

		static RegistryValue Item(string item, string name, IValueConvertable converter)
		{
			// Looks up the named value under ControlPanel\<item> in LocalMachine.
			return Live(RegBaseKey.LocalMachine, @"ControlPanel\" + item, name, converter);
		}

		static RegistryValue Hide(string item)
		{
			return Item(item, "Hide", DwordConverter.GetInstance());
		}

		static RegistryValue SIPEnable(string clsid)
		{
			// The empty name addresses the key's default value, which saved files show as the @
			// entry.
			return Text(RegBaseKey.ClassesRoot, @"CLSID\" + clsid + @"\IsSIPInputMethod", "");
		}

		[Fact]
		public void ControlPanelRowsWriteHideOrRedirectAndUpdateCreatesCpl()
		{
			using (PocketHand2_Panel form = new PocketHand2_Panel(new string[0])) {
				form.Show();
				// Rows 0 About, 1 AdminPassword, 3 Beam: an unchecked row is a hidden item.
				Row(form, "ControlPanel_ListView", 0).Checked = false;
				Row(form, "ControlPanel_ListView", 1).Checked = false;
				Row(form, "ControlPanel_ListView", 3).Checked = false;
				// About and Beam get Hide=1, while AdminPassword gets a Redirect value instead.
				Assert.Equal(1, Hide("About").Value);
				Assert.True(Item("AdminPassword", "Redirect", SybeVo.Win32.EasyReg.StringConverter.GetInstance()).Enable);
				Assert.Equal(1, Hide("Beam").Value);

				Row(form, "ControlPanel_ListView", 0).Checked = true;
				Row(form, "ControlPanel_ListView", 1).Checked = true;
				Row(form, "ControlPanel_ListView", 3).Checked = true;
				// Rechecking deletes About's Hide value but writes Beam's as 0, so the two rows
				// unhide in different ways.
				Assert.False(Hide("About").Enable);
				Assert.False(Item("AdminPassword", "Redirect", SybeVo.Win32.EasyReg.StringConverter.GetInstance()).Enable);
				Assert.Equal(0, Hide("Beam").Value);

				File.Delete("/Windows/.cpl");
				Click((Button)Field(form, "ControlPanel_Update_Button"));
				Assert.True(File.Exists("/Windows/.cpl"));
				// Closed again, so that the next update can create it anew.
				File.Open("/Windows/.cpl", FileMode.Open, FileAccess.ReadWrite, FileShare.None).Close();
			}
		}

		[Fact]
		public void InputPanelsUncheckUntilTheLastOneIsRefused()
		{
			using (PocketHand2_Panel form = new PocketHand2_Panel(new string[0])) {
				form.Show();
				ListView list = (ListView)Field(form, "SIPPanel_ListView");
				Assert.Equal(3, list.Items.Count);
				Assert.Equal("キーボード", list.Items[0].Text);
				Assert.True(list.Items[0].Checked);

				list.Items[0].Checked = false;
				// Unchecking writes the string "0", not a number, and sets the flag.
				Assert.Equal("0", SIPEnable(Keyboard).Value);
				Assert.True((bool)Field(form, "ResetNoticeFlag"));
				list.Items[1].Checked = false;

				// The refusal shows a message box: close it from its own modal loop.
				bool refused = false;
				// A Windows Forms timer still ticks inside the refusal's modal loop. It closes the
				// first other open form and records that it saw one.
				Timer close = new Timer();
				close.Interval = 300;
				close.Tick += delegate {
					foreach (Form open in Application.OpenForms) {
						if (open != form) { refused = true; open.Close(); return; }
					}
				};
				close.Start();
				list.Items[2].Checked = false;
				close.Dispose();
				Assert.True(refused);
				// The third panel, the last one left checked, keeps "1", and its row is checked
				// again once pending messages are handled.
				Assert.Equal("1", SIPEnable("{42429691-ae04-11d0-a4f8-00aa00a749b9}").Value);
				Application.DoEvents();
				Assert.True(list.Items[2].Checked);

				// With the keyboard checked again, the third panel is no longer the last one and
				// may be unchecked.
				list.Items[0].Checked = true;
				Assert.Equal("1", SIPEnable(Keyboard).Value);
				list.Items[2].Checked = false;
				Assert.Equal("0", SIPEnable("{42429691-ae04-11d0-a4f8-00aa00a749b9}").Value);
			}
		}

		[Fact]
		public void BackToStartUpStateUndoesRowsAndPanels()
		{
			using (PocketHand2_Panel form = new PocketHand2_Panel(new string[0])) {
				form.Show();
				Row(form, "ControlPanel_ListView", 0).Checked = false;
				Row(form, "SIPPanel_ListView", 1).Checked = false;
				((RegValueCollection)Field(form, "rvc")).WriteDefault();
				// After WriteDefault on the form's value collection, About has no Hide value and
				// the letter panel is back to "1", so both unchecks are undone.
				Assert.False(Hide("About").Enable);
				Assert.Equal("1", SIPEnable(Letter).Value);
			}
		}

		[Fact]
		public void CommandLineSavesAndLoadsTheValues()
		{
			string file = Path.Combine(Dir, "Panel settings.reg");
			RegistryValue beam = Hide("Beam");
			beam.Value = 1;
			beam.Write();
			RegistryValue letter = SIPEnable(Letter);
			letter.Value = "0";
			letter.Write();

			// The quoted path contains a space. The constructor alone saves the file and sets
			// command-line mode, with no form shown.
			Assert.True((bool)Field(new PocketHand2_Panel(new[] { "-save", "\"" + file + "\"" }), "CommandLineMode"));
			string saved = File.ReadAllText(file);
			Assert.StartsWith("REGEDIT4", saved);
			Assert.Contains("[HKEY_LOCAL_MACHINE\\ControlPanel\\Beam]\n\"Hide\"=dword:00000001", saved);
			Assert.Contains("[HKEY_CLASSES_ROOT\\CLSID\\" + Letter + "\\IsSIPInputMethod]\n@=\"0\"", saved);

			beam.Value = 0;
			beam.Write();
			letter.Value = "1";
			letter.Write();
			// After the registry is changed, -load brings back Beam's 1 and the letter panel's
			// "0".
			new PocketHand2_Panel(new[] { "-load", file });
			Assert.Equal(1, Hide("Beam").Value);
			Assert.Equal("0", SIPEnable(Letter).Value);
		}
	}
}
