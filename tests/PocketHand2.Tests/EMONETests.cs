using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using SybeVo.Win32.EasyReg;
using Xunit;

namespace PocketHand2.Tests
{
	public class EMONETests : DeviceRegistry
	{
		static object Field(object form, string name)
		{
			return form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(form);
		}

		static void Click(Control control)
		{
			typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });
		}

		static RegistryValue Live(RegBaseKey root, string key, string name)
		{
			return new RegistryValue(new RegBranch(root, key, RegTreeAccessor.GetInstance()), name, DwordConverter.GetInstance());
		}

		[Fact]
		public void CheckBoxWritesItsDwordAtOnceAndAsksForReset()
		{
			using (PocketHand2_EMONE form = new PocketHand2_EMONE(new string[0])) {
				form.Show();
				Click((CheckBox)Field(form, "DisableSHReceive"));
				Assert.Equal(1, Live(RegBaseKey.CurrentUser, @"Software\Sharp\PhoneStatus", "DisableSHReceive").Value);
				Assert.True((bool)Field(form, "ResetNoticeFlag"));
			}
		}

		[Fact]
		public void BackToStartUpStateDeletesValuesAbsentAtStart()
		{
			using (PocketHand2_EMONE form = new PocketHand2_EMONE(new string[0])) {
				form.Show();
				Click((CheckBox)Field(form, "BFlagSlide"));
				Assert.True(Live(RegBaseKey.LocalMachine, @"Drivers\BuiltIn\Battery", "BFlagSlide").Enable);
				((RegValueCollection)Field(form, "rvc")).WriteDefault();
				Assert.False(Live(RegBaseKey.LocalMachine, @"Drivers\BuiltIn\Battery", "BFlagSlide").Enable);
			}
		}

		[Fact]
		public void CommandLineSavesAndLoadsTheValues()
		{
			string file = Path.Combine(Dir, "EM ONE.reg");
			Live(RegBaseKey.CurrentUser, @"Software\Sharp\PhoneStatus", "DisableSHReceive").Value = 1;
			RegistryValue slide = Live(RegBaseKey.LocalMachine, @"HARDWARE\DEVICEMAP\KEYBD", "DisableSetLSbySlide");
			slide.Value = 1;
			slide.Write();

			Assert.True((bool)Field(new PocketHand2_EMONE(new[] { "-save", "\"" + file + "\"" }), "CommandLineMode"));
			string saved = File.ReadAllText(file);
			Assert.StartsWith("REGEDIT4", saved);
			Assert.Contains("[HKEY_LOCAL_MACHINE\\HARDWARE\\DEVICEMAP\\KEYBD]\n\"DisableSetLSbySlide\"=dword:00000001", saved);

			slide.Value = 0;
			slide.Write();
			new PocketHand2_EMONE(new[] { "-load", file });
			Assert.Equal(1, Live(RegBaseKey.LocalMachine, @"HARDWARE\DEVICEMAP\KEYBD", "DisableSetLSbySlide").Value);
		}
	}
}
