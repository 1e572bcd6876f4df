/*
 * Drives the applications form as a user would, through the reflection helpers of DeviceRegistry,
 * and reads every result back through Text or Dword. Those open a fresh branch on the registry, so
 * each assert sees what was really written, not what the form holds. Each test gets a new temp
 * folder and registry file from the base constructor, and values the form must read are seeded
 * before it opens. Message boxes are answered with Answering and file dialogs with Accepting.
 * Asserts on Enable false check that a value was removed, not set to zero.
 */
using System;
using System.IO;
using System.Windows.Forms;
using SybeVo.Win32.EasyReg;
using Xunit;

namespace PocketHand2.Tests
{
	/// <summary>
	/// Each instance gets its own folder and registry file, because the base class names the folder
	/// with a new Guid; Dispose deletes the folder.
	/// </summary>
	public class AppsTests : DeviceRegistry
	{
		/// <summary>
		/// The left soft key keeps its label as Default and its program as Open under this key.
		/// </summary>
		const string LeftKey = @"Software\Microsoft\Today\Keys\112";
		const string TerminalServer = @"Software\Microsoft\Terminal Server Client";
		const string Locations = @"Software\Microsoft\Calendar\LOCMRU";

		[Fact]
		public void OpeningKeepsAHalfSetSoftKeyAndTheStartUpStateLeavesPimLinesAbsent()
		{
			// Keys\113 gets a label but no program, so it is a half-set soft key; opening the form
			// must leave the whole registry file unchanged, byte for byte, and must not ask for a
			// reset.
			Seed(Text(RegBaseKey.LocalMachine, @"Software\Microsoft\Today\Keys\113", "Default"), "Half");
			OpeningChangesNothing(() => new PocketHand2_Apps(new string[0]));

			using (PocketHand2_Apps form = new PocketHand2_Apps(new string[0])) {
				form.Show();
				((TextBox)Field(form, "PIM_Calendar")).Text = @"\Windows\calendar.exe";
				// Loading the defaults shows exactly one message box, answered Yes; afterwards the
				// calendar line typed just above must be gone, because the default state has no
				// PIM lines.
				Assert.Single(Answering(DialogResult.Yes, delegate { ((MenuItem)Field(form, "MenuLoadDefault")).PerformClick(); }));
				Assert.False(Text(RegBaseKey.CurrentUser, @"Software\Microsoft\Shell\Rai\:MSCALENDAR", "1").Enable);
			}
		}

		[Fact]
		public void PimEntryFromTheDataFileWritesTheFourCommandLines()
		{
			using (PocketHand2_Apps form = new PocketHand2_Apps(new string[0])) {
				form.Show();
				((ComboBox)Field(form, "PIM_Selector")).SelectedIndex = 0;
				Assert.Equal(@"\Windows\tmail.exe", Text(RegBaseKey.CurrentUser, @"Software\Microsoft\Shell\Rai\:MSPOUTLOOK", "1").Value);
				Assert.Equal(@"\Windows\calendar.exe", Text(RegBaseKey.CurrentUser, @"Software\Microsoft\Shell\Rai\:MSCALENDAR", "1").Value);
				Assert.Equal(@"\Windows\addrbook.exe", Text(RegBaseKey.CurrentUser, @"Software\Microsoft\Shell\Rai\:MSCONTACTS", "1").Value);
				Assert.Equal(@"\Windows\tasks.exe", Text(RegBaseKey.CurrentUser, @"Software\Microsoft\Shell\Rai\:MSTASKS", "1").Value);
			}
		}

		[Fact]
		public void SoftKeyCheckedWritesNameAndProgramAndUncheckedDeletesThem()
		{
			using (PocketHand2_Apps form = new PocketHand2_Apps(new string[0])) {
				form.Show();
				Click((CheckBox)Field(form, "SoftKeyLeft"));
				((TextBox)Field(form, "SoftKeyLeftDefault")).Text = "Mail";
				((TextBox)Field(form, "SoftKeyLeftOpen")).Text = @"\Windows\tmail.exe";
				Assert.Equal("Mail", Text(RegBaseKey.LocalMachine, LeftKey, "Default").Value);
				Assert.Equal(@"\Windows\tmail.exe", Text(RegBaseKey.LocalMachine, LeftKey, "Open").Value);
				// A soft key change asks for a reset.
				Assert.True((bool)Field(form, "ResetNoticeFlag"));

				// Unchecking removes both values rather than storing empty strings.
				Click((CheckBox)Field(form, "SoftKeyLeft"));
				Assert.False(Text(RegBaseKey.LocalMachine, LeftKey, "Default").Enable);
				Assert.False(Text(RegBaseKey.LocalMachine, LeftKey, "Open").Enable);
			}
		}

		[Fact]
		public void ReloadShowsTheStoredSoftKeyNotTheTextLeftFromUnchecking()
		{
			using (PocketHand2_Apps form = new PocketHand2_Apps(new string[0])) {
				form.Show();
				Click((CheckBox)Field(form, "SoftKeyLeft"));
				((TextBox)Field(form, "SoftKeyLeftDefault")).Text = "Old";
				((TextBox)Field(form, "SoftKeyLeftOpen")).Text = @"\Windows\old.exe";
				// Unchecking removes the values but leaves "Old" in the text boxes, so a reload
				// that wrote the boxes back would overwrite the seeded values.
				Click((CheckBox)Field(form, "SoftKeyLeft"));
				Seed(Text(RegBaseKey.LocalMachine, LeftKey, "Default"), "New");
				Seed(Text(RegBaseKey.LocalMachine, LeftKey, "Open"), @"\Windows\new.exe");

				// A reload must read the registry: the boxes show New, and the stale Old text is
				// not written back over the seeded values.
				Call(form, "MenuReload_Click", null, EventArgs.Empty);
				Assert.Equal("New", ((TextBox)Field(form, "SoftKeyLeftDefault")).Text);
				Assert.Equal("New", Text(RegBaseKey.LocalMachine, LeftKey, "Default").Value);
				Assert.Equal(@"\Windows\new.exe", Text(RegBaseKey.LocalMachine, LeftKey, "Open").Value);
			}
		}

		/// <summary>
		/// Once the file dialog is up, types path as the file name and presses its OK.
		/// </summary>
		static void ChooseFile(string path)
		{
			// Sets the text of each control whose type is exactly ComboBox with an editable
			// drop-down, and Accepting then presses OK.
			Accepting(c => { if (c.GetType() == typeof(ComboBox) && ((ComboBox)c).DropDownStyle == ComboBoxStyle.DropDown) c.Text = path; });
		}

		[Fact]
		public void BrowsedProgramIsStoredInTheDeviceForm()
		{
			using (PocketHand2_Apps form = new PocketHand2_Apps(new string[0])) {
				form.Show();
				Click((CheckBox)Field(form, "SoftKeyLeft"));
				// The timer must be armed before the click, because the click opens a modal dialog
				// and does not return until that dialog closes.
				ChooseFile("/Windows/peghelp.exe");
				Click((PictureBox)Field(form, "SoftKeyLeftOpen_BrowseButton"));
				// The dialog returns /Windows/peghelp.exe, and it is stored with backslashes, as
				// FileName gives it.
				Assert.Equal(@"\Windows\peghelp.exe", Text(RegBaseKey.LocalMachine, LeftKey, "Open").Value);
				// The label is filled from the file name without its extension.
				Assert.Equal("peghelp", Text(RegBaseKey.LocalMachine, LeftKey, "Default").Value);
			}
		}

		[Fact]
		public void AStoredPortAbove32768IsShown()
		{
			// 50000 is above 32768; opening must show the exact value without any message box.
			Seed(Dword(RegBaseKey.LocalMachine, TerminalServer + @"\Default", "Server Port"), 50000);
			using (PocketHand2_Apps form = new PocketHand2_Apps(new string[0])) {
				Assert.Empty(Answering(DialogResult.OK, form.Show));
				Assert.Equal(50000m, ((NumericUpDown)Field(form, "RDP_PortSetting")).Value);
			}
		}

		[Fact]
		public void RemoteDesktopWritesCacheSizeAndThePortOnlyWhileEnabled()
		{
			using (PocketHand2_Apps form = new PocketHand2_Apps(new string[0])) {
				form.Show();
				((NumericUpDown)Field(form, "RDP_BitmapCacheSize")).Value = 2048;
				// The cache size is written as soon as the box changes, with no checkbox needed.
				Assert.Equal(2048, Dword(RegBaseKey.LocalMachine, TerminalServer, "BitmapCacheSize").Value);

				Click((CheckBox)Field(form, "RDP_PortSettingEnable"));
				((NumericUpDown)Field(form, "RDP_PortSetting")).Value = 3390;
				Assert.Equal(3390, Dword(RegBaseKey.LocalMachine, TerminalServer + @"\Default", "Server Port").Value);
				Click((CheckBox)Field(form, "RDP_PortSettingEnable"));
				// Unchecking removes the port instead of leaving 3390 in place.
				Assert.False(Dword(RegBaseKey.LocalMachine, TerminalServer + @"\Default", "Server Port").Enable);
			}
		}

		[Fact]
		public void CalendarWritesLunarFlagAndLocationsInListOrder()
		{
			using (PocketHand2_Apps form = new PocketHand2_Apps(new string[0])) {
				form.Show();
				Click((CheckBox)Field(form, "ShowLunarCalendar"));
				// A checked box is stored as 1 here.
				Assert.Equal(1, Dword(RegBaseKey.CurrentUser, @"Software\Microsoft\Calendar", "ShowLunarCalendar").Value);

				ListBox list = (ListBox)Field(form, "LocationSelector");
				foreach (string place in new[] { "Tokyo", "Osaka", "Kyoto" }) {
					((TextBox)Field(form, "LocationSelector_TextBox")).Text = place;
					Click((Button)Field(form, "LocationSelector_Add_Button"));
				}
				// The asserts bear out that each add puts the new entry at the top. The list is
				// Kyoto, Osaka, Tokyo; moving index 2 up gives Kyoto, Tokyo, Osaka; deleting index
				// 0 leaves Tokyo, Osaka.
				list.SelectedIndex = 2;
				Click((PictureBox)Field(form, "LocationSelector_Up_Button"));
				list.SelectedIndex = 0;
				Click((Button)Field(form, "LocationSelector_Del_Button"));
				Assert.Equal("Tokyo", Text(RegBaseKey.CurrentUser, Locations, "MRU0").Value);
				Assert.Equal("Osaka", Text(RegBaseKey.CurrentUser, Locations, "MRU1").Value);
				// The remaining entries must be renumbered from MRU0, and the MRU2 left over from
				// three entries must be removed.
				Assert.False(Text(RegBaseKey.CurrentUser, Locations, "MRU2").Enable);
			}
		}

		[Fact]
		public void ConsoleOutputCheckedStoresZeroAndAsksForReset()
		{
			using (PocketHand2_Apps form = new PocketHand2_Apps(new string[0])) {
				form.Show();
				Click((CheckBox)Field(form, "OutputTo"));
				RegistryValue outputTo = Dword(RegBaseKey.CurrentUser, @"Drivers\Console", "OutputTo");
				Assert.True(outputTo.Enable);
				// Checked is stored as 0, not 1, and the value is present rather than removed.
				Assert.Equal(0, outputTo.Value);
				Assert.True((bool)Field(form, "ResetNoticeFlag"));
			}
		}

		[Fact]
		public void CommandLineSavesAndLoadsTheValues()
		{
			string file = Path.Combine(Dir, "Apps backup.reg");
			Seed(Text(RegBaseKey.CurrentUser, Locations, "MRU0"), "Tokyo");
			Seed(Text(RegBaseKey.LocalMachine, LeftKey, "Default"), "Mail");

			// The path holds a space and is passed inside quotes, which must be stripped. The form
			// is never shown, yet it saves in its constructor and reports command-line mode.
			Assert.True((bool)Field(new PocketHand2_Apps(new[] { "-save", "\"" + file + "\"" }), "CommandLineMode"));
			string saved = File.ReadAllText(file);
			Assert.StartsWith("REGEDIT4", saved);
			// The key header is followed by its value, on lines joined with a bare \n.
			Assert.Contains("[HKEY_CURRENT_USER\\Software\\Microsoft\\Calendar\\LOCMRU]\n\"MRU0\"=\"Tokyo\"", saved);

			Seed(Text(RegBaseKey.CurrentUser, Locations, "MRU0"), "Osaka");
			// This -load takes the path without quotes; loading writes the saved Tokyo back over
			// Osaka.
			new PocketHand2_Apps(new[] { "-load", file });
			Assert.Equal("Tokyo", Text(RegBaseKey.CurrentUser, Locations, "MRU0").Value);
			// A value that was not changed after the save stays as it was.
			Assert.Equal("Mail", Text(RegBaseKey.LocalMachine, LeftKey, "Default").Value);
		}
	}
}
