/*
 * Drives the UI form's pages against the test registry: screen effects and scroll bars, task-bar
 * clock and date, notification names, date and time formats, the program-history delete, and the
 * -save/-load command line. Each test shows a form, changes a control and reads back the registry
 * value it should have written or deleted. Message boxes are answered through Answering, and the
 * texts it returns are compared with the expected messages.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using SybeVo.Win32.EasyReg;
using Xunit;

namespace PocketHand2.Tests
{
	public class UITests : DeviceRegistry
	{
		[Fact]
		public void ScreenWritesAnimationRotationAndScrollBarSizes()
		{
			using (PocketHand2_UI form = new PocketHand2_UI(new string[0])) {
				form.Show();
				Click((Control)Field(form, "Animate"));
				Click((Control)Field(form, "Anitype"));
				Click((Control)Field(form, "LandscapeMode"));
				((NumericUpDown)Field(form, "Vertical_Scrollbar_cxVScr")).Value = 20;
				((NumericUpDown)Field(form, "Horizontal_Scrollbar_cyHScr")).Value = 9;

				// Clicking Animate writes 1, Anitype writes 0 and LandscapeMode writes 4. The
				// scroll-bar boxes write their numbers and resize the sample bars.
				Assert.Equal(1, Dword(RegBaseKey.LocalMachine, @"System\GWE", "Animate").Value);
				Assert.Equal(0, Dword(RegBaseKey.LocalMachine, @"System\GWE\Menu", "Anitype").Value);
				Assert.Equal(4, Dword(RegBaseKey.LocalMachine, @"System\GDI\Rotation", "LandscapeMode").Value);
				Assert.Equal(20, Dword(RegBaseKey.LocalMachine, @"System\GWE", "cxVScr").Value);
				Assert.Equal(9, Dword(RegBaseKey.LocalMachine, @"System\GWE", "cyHScr").Value);
				Assert.Equal(20, ((VScrollBar)Field(form, "Sample_Vertical_Scrollbar")).Width);
				Assert.Equal(9, ((HScrollBar)Field(form, "Sample_Horizontal_Scrollbar")).Height);
				Assert.True((bool)Field(form, "ResetNoticeFlag"));
			}
		}

		[Fact]
		public void HidingTheClockClearsTheDateWithItsMessage()
		{
			using (PocketHand2_UI form = new PocketHand2_UI(new string[0])) {
				form.Show();
				Click((Control)Field(form, "TBOpt"));
				Click((Control)Field(form, "TBOpt_DateTime"));
				// Checking TBOpt and then its date box stores 3.
				Assert.Equal(3, Dword(RegBaseKey.LocalMachine, @"Software\Microsoft\Shell", "TBOpt").Value);

				List<string> shown = Answering(DialogResult.OK, () => Click((Control)Field(form, "ShowTitleBarClock")));
				Assert.Equal(new[] { "時計を表示しないと日付も表示されません。" }, shown);
				// Hiding the clock shows one message, writes 0, deletes TBOpt and unchecks its
				// box.
				Assert.Equal(0, Dword(RegBaseKey.LocalMachine, @"Software\Microsoft\Shell", "ShowTitleBarClock").Value);
				Assert.False(Dword(RegBaseKey.LocalMachine, @"Software\Microsoft\Shell", "TBOpt").Enable);
				Assert.False(((CheckBox)Field(form, "TBOpt")).Checked);
			}
		}

		const string Alarm = @"ControlPanel\Notifications\{15F11F90-8A5F-454c-89FC-BA9B7AAB0CAD}";

		[Fact]
		public void OpeningKeepsAStoredNotificationName()
		{
			Seed(Text(RegBaseKey.CurrentUser, Alarm, ""), "Alarm-old");
			// The seeded name must not be overwritten merely by constructing the form.
			OpeningChangesNothing(() => new PocketHand2_UI(new string[0]));
		}

		[Fact]
		public void NotificationRowsWriteTheEventNameOrDeleteIt()
		{
			const string Beam = @"ControlPanel\Notifications\{F55615D6-D29E-4db8-8C75-98125D1A7253}";
			using (PocketHand2_UI form = new PocketHand2_UI(new string[0])) {
				form.Show();
				ListView list = (ListView)Field(form, "Notifications_List");
				Assert.Equal(new[] { "アラーム", "ビーム受信", "新着メール", "新着 SMS" }, System.Linq.Enumerable.Select(System.Linq.Enumerable.Cast<ListViewItem>(list.Items), i => i.Text));
				Assert.False(list.Items[1].Checked);

				list.Items[1].Checked = true;
				list.Items[0].Checked = false;
				// Checking a row writes its own text as the key's default value, and unchecking
				// the alarm row deletes that value.
				Assert.Equal("ビーム受信", Text(RegBaseKey.CurrentUser, Beam, "").Value);
				Assert.False(Text(RegBaseKey.CurrentUser, Alarm, "").Enable);
			}
		}

		[Fact]
		public void DateFormatsAreTypedOrBuiltPreviewedAndAnInvalidOneRefused()
		{
			using (PocketHand2_UI form = new PocketHand2_UI(new string[0])) {
				form.Show();
				Click((Control)Field(form, "ShowLunarCalendar"));
				Assert.Equal(1, Dword(RegBaseKey.LocalMachine, @"Software\Microsoft\Calendar", "ShowLunarCalendar").Value);

				((TextBox)Field(form, "SSDte")).Text = "yy.M.d";
				Assert.Equal("yy.M.d", Text(RegBaseKey.LocalMachine, @"nls\overrides", "SSDte").Value);
				// The preview is the current date formatted with the same pattern.
				Assert.Equal(DateTime.Now.ToString("yy.M.d"), ((Label)Field(form, "SSDte_Preview")).Text);

				((RadioButton)Field(form, "DateFormat_SLDte")).Checked = true;
				((ComboBox)Field(form, "DateFormat_Preset")).SelectedIndex = 2;
				// With the long-date button selected, preset 2 writes the long-date value instead
				// of the short one.
				Assert.Equal("yyyy'年'M'月'd'日'", Text(RegBaseKey.LocalMachine, @"nls\overrides", "SLDte").Value);

				((RadioButton)Field(form, "DateFormat_SSDte")).Checked = true;
				// A trailing unclosed quote is refused with one message, and the previous short
				// date is kept.
				List<string> shown = Answering(DialogResult.OK, () => ((TextBox)Field(form, "SSDte")).Text = "yy.M.d'");
				Assert.Equal(new[] { "書式が正しくありません。" }, shown);
				Assert.Equal("yy.M.d", Text(RegBaseKey.LocalMachine, @"nls\overrides", "SSDte").Value);
			}
		}

		[Fact]
		public void TimeFormatIsBuiltFromEveryAMPMChoice()
		{
			using (PocketHand2_UI form = new PocketHand2_UI(new string[0])) {
				form.Show();
				// The fourth AM/PM item had no format behind it and ended the program.
				((ComboBox)Field(form, "TimeFormat_AMPM")).SelectedIndex = 3;
				// AM/PM choice 3 gives the pattern "[tt] ", which the preview formats as well.
				Assert.Equal("[tt] ", Text(RegBaseKey.LocalMachine, @"nls\overrides", "STFmt").Value);
				Assert.Equal(DateTime.Now.ToString("[tt] "), ((Label)Field(form, "STfmt_Preview")).Text);
			}
		}

		[Fact]
		public void DeletingTheHistoryClearsTaskSwitchAfterTheConfirm()
		{
			// Starting from an empty registry leaves no TaskSwitch key for the delete to remove.
			File.WriteAllText(RegistryFile, "REGEDIT4\n\n");
			using (PocketHand2_UI form = new PocketHand2_UI(new string[0])) {
				form.Show();
				// Without a TaskSwitch key the delete fails: only its error is shown.
				Assert.Equal(new[] { "スタートメニューの起動履歴を削除しますか？", "レジストリの削除に失敗しました: " },
					Answering(DialogResult.Yes, () => Click((Control)Field(form, "DeleteProgramHistory_Button"))));
				// A failed delete does not set the flag.
				Assert.False((bool)Field(form, "ResetNoticeFlag"));

				Seed(Text(RegBaseKey.CurrentUser, @"Software\Microsoft\Shell\TaskSwitch", "0"), @"\Windows\calc.exe");
				List<string> shown = Answering(DialogResult.Yes, () => Click((Control)Field(form, "DeleteProgramHistory_Button")));
				Assert.Equal(new[] { "スタートメニューの起動履歴を削除しますか？", "起動履歴を削除しました。" }, shown);
				// Once a value exists, the confirm and the success message are shown and the value
				// is gone.
				Assert.False(Text(RegBaseKey.CurrentUser, @"Software\Microsoft\Shell\TaskSwitch", "0").Enable);
			}
		}

		[Fact]
		public void CommandLineSavesAndLoadsTheValues()
		{
			string file = Path.Combine(Dir, "U I.reg");
			RegistryValue time = Text(RegBaseKey.LocalMachine, @"nls\overrides", "STFmt");
			time.Value = "H:mm";
			Assert.True(time.Write());

			// The file name holds a space, so it is passed in quotes.
			new PocketHand2_UI(new[] { "-save", "\"" + file + "\"" });
			string saved = File.ReadAllText(file);
			Assert.Contains("\"STFmt\"=\"H:mm\"", saved);
			// The save also carries the alarm notification's name, though the test set only STFmt.
			Assert.Contains("@=\"アラーム\"", saved);

			time.Value = "HH:mm:ss";
			time.Write();
			new PocketHand2_UI(new[] { "-load", file });
			// -load writes "H:mm" back over the changed value.
			Assert.Equal("H:mm", Text(RegBaseKey.LocalMachine, @"nls\overrides", "STFmt").Value);
		}
	}
}
