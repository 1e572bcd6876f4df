/*
 * Drives the EMONE settings form as a user would and checks the registry it leaves behind. A click
 * writes its value at once, the start-up state removes values created since opening, the command
 * line saves and loads .reg files without showing the form, and a help icon starts the configured
 * viewer. Each test builds its own form on the registry that the DeviceRegistry base provides.
 */
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using SybeVo.Win32.EasyReg;
using Xunit;

namespace PocketHand2.Tests
{
	public class EMONETests : DeviceRegistry
	{
		[Fact]
		public void CheckBoxWritesItsDwordAtOnceAndAsksForReset()
		{
			using (PocketHand2_EMONE form = new PocketHand2_EMONE(new string[0])) {
				form.Show();
				// The click alone writes the DWORD 1 under the current user, with no save step
				// before the read-back, and the form also raises ResetNoticeFlag.
				Click((CheckBox)Field(form, "DisableSHReceive"));
				Assert.Equal(1, Dword(RegBaseKey.CurrentUser, @"Software\Sharp\PhoneStatus", "DisableSHReceive").Value);
				Assert.True((bool)Field(form, "ResetNoticeFlag"));
			}
		}

		[Fact]
		public void BackToStartUpStateDeletesValuesAbsentAtStart()
		{
			using (PocketHand2_EMONE form = new PocketHand2_EMONE(new string[0])) {
				form.Show();
				// BFlagSlide has no value at start, so the click creates it, and WriteDefault on
				// the form's value collection must delete it rather than write a zero.
				Click((CheckBox)Field(form, "BFlagSlide"));
				Assert.True(Dword(RegBaseKey.LocalMachine, @"Drivers\BuiltIn\Battery", "BFlagSlide").Enable);
				((RegValueCollection)Field(form, "rvc")).WriteDefault();
				Assert.False(Dword(RegBaseKey.LocalMachine, @"Drivers\BuiltIn\Battery", "BFlagSlide").Enable);
			}
		}

		[Fact]
		public void CommandLineSavesAndLoadsTheValues()
		{
			string file = Path.Combine(Dir, "EM ONE.reg");
			Dword(RegBaseKey.CurrentUser, @"Software\Sharp\PhoneStatus", "DisableSHReceive").Value = 1;
			RegistryValue slide = Dword(RegBaseKey.LocalMachine, @"HARDWARE\DEVICEMAP\KEYBD", "DisableSetLSbySlide");
			slide.Value = 1;
			slide.Write();

			// "-save" runs inside the constructor and the form is never shown; the path arrives
			// wrapped in quotes, as a name with a space would be passed, while "-load" below gets
			// it bare.
			Assert.True((bool)Field(new PocketHand2_EMONE(new[] { "-save", "\"" + file + "\"" }), "CommandLineMode"));
			string saved = File.ReadAllText(file);
			Assert.StartsWith("REGEDIT4", saved);
			Assert.Contains("[HKEY_LOCAL_MACHINE\\HARDWARE\\DEVICEMAP\\KEYBD]\n\"DisableSetLSbySlide\"=dword:00000001", saved);

			slide.Value = 0;
			slide.Write();
			new PocketHand2_EMONE(new[] { "-load", file });
			Assert.Equal(1, Dword(RegBaseKey.LocalMachine, @"HARDWARE\DEVICEMAP\KEYBD", "DisableSetLSbySlide").Value);
		}

		[Fact]
		public void HelpIconStartsTheViewerAtItsAnchor()
		{
			string viewer = Path.Combine(Dir, "viewer"), shown = Path.Combine(Dir, "shown");
			File.WriteAllText(viewer, "#!/bin/sh\necho \"$1\" > \"" + shown + "\"\n");
			System.Diagnostics.Process.Start("chmod", "+x \"" + viewer + "\"").WaitForExit();
			using (PocketHand2_EMONE form = new PocketHand2_EMONE(new string[0])) {
				form.Show();
				typeof(PocketHand2_EMONE).BaseType.GetField("ThisHelpViewerPath", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, viewer);
				Click((PictureBox)Field(form, "BFlagSlide_Help"));
			}
			// The viewer runs as its own process, so the test polls for its output up to 50 times
			// at 100 ms, about 5 seconds, before reading it.
			for (int i = 0; i < 50 && !File.Exists(shown); i++) Thread.Sleep(100);
			Assert.Equal("/Windows/PocketHand2-ce.html#050011020100\n", File.ReadAllText(shown));
		}
	}
}
