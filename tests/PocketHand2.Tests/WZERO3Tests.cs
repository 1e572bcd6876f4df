/*
 * Runs the W-ZERO3 form against several device models, each set up by Device with its own starting
 * registry. It checks the Today mode box, notifications, key-lock icon, sound limits and the
 * power-key task entries under SOFTWARE\Sharp\Task. Power-key entries are edited, deleted, added
 * after their checks, filled from the live window list and restored by the load-default menu.
 * RegFileWrite and the command line then show which entries reach a .reg file. Messages are
 * answered through Answering and counted to tell refusals from silent success.
 */
using System;
using System.IO;
using System.Windows.Forms;
using SybeVo.Win32.EasyReg;
using Xunit;

namespace PocketHand2.Tests
{
	public class WZERO3Tests : DeviceRegistry
	{
		const string LowBatt = @"ControlPanel\Notifications\{40299e05-135b-44d8-8f1d-783c06e93c26}";
		const string MailReceive = @"ControlPanel\Notifications\{43275E20-BBDC-41a0-8BD9-E1FB01B6B484}";
		const string Task = @"SOFTWARE\Sharp\Task\";

		/// <summary>The device the module runs on, and its registry to start from.</summary>
		void Device(string model, string registry)
		{
			// The model string follows "SHARP " in COREDLL_OEMINFO. The registry file is replaced
			// by a REGEDIT4 header plus the given sections.
			Environment.SetEnvironmentVariable("COREDLL_OEMINFO", "SHARP " + model);
			File.WriteAllText(RegistryFile, "REGEDIT4\n\n" + registry);
		}

		static bool Exists(string soft)
		{
			// True when the entry's key is present; added entries must be looked up with their
			// surrounding quotes.
			return new RegBranch(RegBaseKey.LocalMachine, Task + soft, RegTreeAccessor.GetInstance()).Exists();
		}

		[Fact]
		public void TodayModeWritesType4WhenCheckedAnd6WhenNot()
		{
			// The last key name itself contains double quotes.
			const string Today = @"Software\Microsoft\Today\Items\""モード設定""";
			Device("WS003SH", "[HKEY_LOCAL_MACHINE\\" + Today + "]\n\"Type\"=dword:00000004\n");
			using (PocketHand2_WZERO3 form = new PocketHand2_WZERO3(new string[0])) {
				form.Show();
				CheckBox today = (CheckBox)Field(form, "TodayMode");
				Assert.True(today.Enabled);
				Assert.True(today.Checked);
				// Unchecking writes Type 6, and checking again writes 4.
				Click(today);
				Assert.Equal(6, Dword(RegBaseKey.LocalMachine, Today, "Type").Value);
				Click(today);
				Assert.Equal(4, Dword(RegBaseKey.LocalMachine, Today, "Type").Value);
				Click(today);
				// After a third click leaves 6, the load-default menu asks one question and writes
				// back the starting 4.
				Assert.Single(Answering(DialogResult.Yes, delegate { ((MenuItem)Field(form, "MenuLoadDefault")).PerformClick(); }));
				Assert.Equal(4, Dword(RegBaseKey.LocalMachine, Today, "Type").Value);
			}
		}

		[Fact]
		public void OpeningKeepsAStoredNotificationName()
		{
			Device("WS011SH", "");
			Seed(Text(RegBaseKey.CurrentUser, MailReceive, ""), "custom mail");
			OpeningChangesNothing(() => new PocketHand2_WZERO3(new string[0]));
		}

		[Fact]
		public void NotificationsWriteTheirNameAndTheKeyLockComboItsIndexClampedToItsItems()
		{
			Device("WS011SH", "[HKEY_CURRENT_USER\\" + LowBatt + "]\n\n[HKEY_CURRENT_USER\\" + MailReceive + "]\n\n"
				+ "[HKEY_CURRENT_USER\\Software\\Sharp\\PhoneStatus]\n\"DispLockIcon\"=dword:00000003\n");
			using (PocketHand2_WZERO3 form = new PocketHand2_WZERO3(new string[0])) {
				// Showing the form raises no message, even though the stored lock icon is out of
				// range.
				Assert.Empty(Answering(DialogResult.OK, form.Show));
				ComboBox lockIcon = (ComboBox)Field(form, "DispLockIcon");
				// The stored 3 lies past the combo's last item, so index 2 is selected and 2 is
				// written back at once.
				Assert.Equal(2, lockIcon.SelectedIndex);
				Assert.Equal(2, Dword(RegBaseKey.CurrentUser, @"Software\Sharp\PhoneStatus", "DispLockIcon").Value);
				lockIcon.SelectedIndex = 0;
				Assert.Equal(0, Dword(RegBaseKey.CurrentUser, @"Software\Sharp\PhoneStatus", "DispLockIcon").Value);

				ListView list = (ListView)Field(form, "Notifications_List");
				list.Items[0].Checked = true;
				list.Items[1].Checked = true;
				// Checked rows write their names, and the low-battery row also sets
				// AvailableOptions to 0. Unchecking it deletes the name and sets AvailableOptions
				// to 3.
				Assert.Equal("W-ZERO3 電池残量低下", Text(RegBaseKey.CurrentUser, LowBatt, "").Value);
				Assert.Equal(0, Dword(RegBaseKey.CurrentUser, LowBatt, "AvailableOptions").Value);
				Assert.Equal("W-ZERO3 メール受信", Text(RegBaseKey.CurrentUser, MailReceive, "").Value);
				list.Items[0].Checked = false;
				Assert.False(Text(RegBaseKey.CurrentUser, LowBatt, "").Enable);
				Assert.Equal(3, Dword(RegBaseKey.CurrentUser, LowBatt, "AvailableOptions").Value);
			}
		}

		[Fact]
		public void DeviceWritesMaximumVolumesFromPercentAnd44kHz()
		{
			const string ShConfig = @"Drivers\BuiltIn\WaveDev\ShConfig";
			Device("WS007SH", "");
			using (PocketHand2_WZERO3 form = new PocketHand2_WZERO3(new string[0])) {
				form.Show();
				NumericUpDown headphone = (NumericUpDown)Field(form, "PdaHPMaxVol");
				NumericUpDown speaker = (NumericUpDown)Field(form, "PdaSpkMaxVol");
				// On WS007SH with no stored value, the headphone box starts at 69 percent once
				// rounded.
				Assert.Equal(69m, Math.Round(headphone.Value));
				headphone.Value = 100;
				speaker.Value = 50;
				// Percent maps onto 0..0xFFFF: 100 gives 65535, and 50 gives 32768, half of 65535
				// rounded up.
				Assert.Equal(0xFFFF, Dword(RegBaseKey.LocalMachine, ShConfig, "PdaHPMaxVol").Value);
				Assert.Equal(32768, Dword(RegBaseKey.LocalMachine, ShConfig, "PdaSpkMaxVol").Value);
				speaker.Value = 100;
				// The speaker at 100 deletes its value instead of writing 0xFFFF, unlike the
				// headphone above.
				Assert.False(Dword(RegBaseKey.LocalMachine, ShConfig, "PdaSpkMaxVol").Enable);
				Assert.True((bool)Field(form, "ResetNoticeFlag"));
			}

			Device("WS011SH", "");
			using (PocketHand2_WZERO3 form = new PocketHand2_WZERO3(new string[0])) {
				form.Show();
				// On WS011SH the 44 kHz box writes 1 when checked and deletes the value when
				// cleared.
				Click((Control)Field(form, "Use44kHz"));
				Assert.Equal(1, Dword(RegBaseKey.LocalMachine, ShConfig, "Use44kHz").Value);
				Click((Control)Field(form, "Use44kHz"));
				Assert.False(Dword(RegBaseKey.LocalMachine, ShConfig, "Use44kHz").Enable);
			}
		}

		[Fact]
		public void PowerKeyEntriesAreEditedDeletedAddedAfterTheirChecksAndBackToStartUpState()
		{
			Device("WS011SH", "[HKEY_LOCAL_MACHINE\\" + Task + "Foo]\n\"Close\"=dword:00000001\n\"ClassName\"=\"FooClass\"\n");
			using (PocketHand2_WZERO3 form = new PocketHand2_WZERO3(new string[0])) {
				form.Show();
				ComboBox entries = (ComboBox)Field(form, "PowerKey");
				TextBox soft = (TextBox)Field(form, "PowerKey_SoftName");
				TextBox className = (TextBox)Field(form, "PowerKey_ClassName");
				// The combo lists the existing entry Foo and shows its class name.
				Assert.Equal(new object[] { "Foo" }, new System.Collections.ArrayList(entries.Items).ToArray());
				// A plain list, as on the device: no text can be typed in that selects nothing.
				Assert.Equal(ComboBoxStyle.DropDownList, entries.DropDownStyle);
				Assert.Equal("FooClass", className.Text);

				className.Text = "FooNew";
				((TextBox)Field(form, "PowerKey_DialogClassName")).Text = "FooDialog";
				// Clicking the close box saves the edited names and writes Close as 0 for the
				// selected entry.
				Click((Control)Field(form, "PowerKey_Close"));
				Assert.Equal("FooNew", Text(RegBaseKey.LocalMachine, Task + "Foo", "ClassName").Value);
				Assert.Equal("FooDialog", Text(RegBaseKey.LocalMachine, Task + "Foo", "DialogClassName").Value);
				Assert.Equal(0, Dword(RegBaseKey.LocalMachine, Task + "Foo", "Close").Value);

				// Delete asks one Yes question, then removes the key and its combo item.
				Assert.Single(Answering(DialogResult.Yes, delegate { Click((Control)Field(form, "PowerKey_Delete")); }));
				Assert.False(Exists("Foo"));
				Assert.Empty(entries.Items);

				// Add is refused with one message each time the soft name, and then the class
				// name, is empty, and nothing is written.
				Assert.Single(Answering(DialogResult.OK, delegate { Click((Control)Field(form, "PowerKey_Add")); }));
				soft.Text = "My-App";
				Assert.Single(Answering(DialogResult.OK, delegate { Click((Control)Field(form, "PowerKey_Add")); }));
				Assert.False(Exists("\"My-App\""));
				className.Text = "MyClass";
				// With both names filled, Add shows nothing, writes the key under the quoted name
				// and selects it.
				Assert.Empty(Answering(DialogResult.OK, delegate { Click((Control)Field(form, "PowerKey_Add")); }));
				Assert.Equal("MyClass", Text(RegBaseKey.LocalMachine, Task + "\"My-App\"", "ClassName").Value);
				Assert.Equal("\"My-App\"", entries.SelectedItem);

				// Load-default removes the added entry and rewrites Foo with its start-up values.
				Assert.Single(Answering(DialogResult.Yes, delegate { ((MenuItem)Field(form, "MenuLoadDefault")).PerformClick(); }));
				Assert.False(Exists("\"My-App\""));
				Assert.Equal("FooClass", Text(RegBaseKey.LocalMachine, Task + "Foo", "ClassName").Value);
				Assert.Equal(1, Dword(RegBaseKey.LocalMachine, Task + "Foo", "Close").Value);

				// The entry deleted and written back is saved again, the one added and deleted is not.
				string file = Path.Combine(Dir, "after.reg");
				Assert.True((bool)Call(form, "RegFileWrite", file));
				Assert.Contains("[HKEY_LOCAL_MACHINE\\SOFTWARE\\Sharp\\Task\\Foo]\n", File.ReadAllText(file));
				Assert.DoesNotContain("My-App", File.ReadAllText(file));
			}
		}

		[Fact]
		public void WindowListRowFillsTheFormAndIsAddedOnce()
		{
			Device("WS011SH", "");
			using (PocketHand2_WZERO3 form = new PocketHand2_WZERO3(new string[0])) {
				form.Show();
				// Lets the shown form process its pending messages before the window list is
				// filled.
				Application.DoEvents();
				Click((Control)Field(form, "PowerKey_GetProcessName"));
				ListView windows = (ListView)Field(form, "ProcessList");
				ListViewItem own = null;
				foreach (ListViewItem row in windows.Items) {
					if (row.Text == form.Text) own = row;
				}
				Assert.NotNull(own);

				// The copy menu takes the focused row.
				windows.FocusedItem = own;
				MenuItem copy = (MenuItem)Field(form, "contextMenu_ProcessList_ClassName");
				// Copying shows one message and fills the soft name, class name and close box from
				// that row.
				Assert.Single(Answering(DialogResult.OK, delegate { copy.PerformClick(); }));
				Assert.Equal(form.Text, ((TextBox)Field(form, "PowerKey_SoftName")).Text);
				Assert.Equal(own.SubItems[1].Text, ((TextBox)Field(form, "PowerKey_ClassName")).Text);
				Assert.True(((CheckBox)Field(form, "PowerKey_Close")).Checked);

				((TextBox)Field(form, "PowerKey_ClassName")).Text = "Own";
				Assert.Empty(Answering(DialogResult.OK, delegate { Click((Control)Field(form, "PowerKey_Add")); }));
				Assert.Equal("Own", Text(RegBaseKey.LocalMachine, Task + "\"" + form.Text + "\"", "ClassName").Value);

				// Copying the same row and adding again yields two messages, the second a refusal,
				// and the combo still holds one entry.
				Assert.Equal(2, Answering(DialogResult.OK, delegate { copy.PerformClick(); Click((Control)Field(form, "PowerKey_Add")); }).Count);
				Assert.Single(((ComboBox)Field(form, "PowerKey")).Items);
			}
		}

		[Fact]
		public void CommandLineSavesAndLoadsPowerKeyEntriesWithEveryValue()
		{
			string file = Path.Combine(Dir, "W ZERO3.reg");
			Device("WS011SH", "[HKEY_LOCAL_MACHINE\\" + Task + "Foo]\n\"Close\"=dword:00000001\n\"ClassName\"=\"FooClass\"\n");

			// The quoted path holds a space. Constructing the form with -save writes the file and
			// sets command-line mode.
			Assert.True((bool)Field(new PocketHand2_WZERO3(new[] { "-save", "\"" + file + "\"" }), "CommandLineMode"));
			string saved = File.ReadAllText(file);
			Assert.StartsWith("REGEDIT4", saved);
			Assert.Contains("[HKEY_LOCAL_MACHINE\\SOFTWARE\\Sharp\\Task\\Foo]\n", saved);
			Assert.Contains("\"ClassName\"=\"FooClass\"\n", saved);

			// A value of a known entry that the registry lacks still comes in from the file.
			File.WriteAllText(file, saved.Replace("\"ClassName\"=\"FooClass\"", "\"ClassName\"=\"FromFile\"\n\"Extra\"=\"x\""));
			new PocketHand2_WZERO3(new[] { "-load", file });
			Assert.Equal("FromFile", Text(RegBaseKey.LocalMachine, Task + "Foo", "ClassName").Value);
			Assert.Equal("x", Text(RegBaseKey.LocalMachine, Task + "Foo", "Extra").Value);
		}
	}
}
