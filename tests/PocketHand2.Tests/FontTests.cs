using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using SybeVo.Win32.EasyReg;
using Xunit;

namespace PocketHand2.Tests
{
	public class FontTests : DeviceRegistry
	{
		const string SystemLink = @"Software\Microsoft\FontLink\SystemLink";

		static object Field(object form, string name)
		{
			return form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(form);
		}

		static object Call(object form, string name, params object[] args)
		{
			return form.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, args);
		}

		static void Click(Control control)
		{
			typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });
		}

		static RegistryValue Live(string key, string name, IValueConvertable converter)
		{
			return new RegistryValue(new RegBranch(RegBaseKey.LocalMachine, key, RegTreeAccessor.GetInstance()), name, converter);
		}

		static object Dword(string key, string name)
		{
			return Live(key, name, DwordConverter.GetInstance()).Value;
		}

		static object Text(string key, string name)
		{
			return Live(key, name, SybeVo.Win32.EasyReg.StringConverter.GetInstance()).Value;
		}

		/// <summary>
		/// Once the font picker is up, chooses the face in its list and presses OK.
		/// </summary>
		static void PickFont(string face)
		{
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
			timer.Interval = 100;
			timer.Tick += delegate {
				foreach (Form dialog in Application.OpenForms) {
					if (!dialog.Modal)
						continue;
					timer.Stop();
					foreach (Control c in dialog.Controls)
						if (c is ListBox)
							((ListBox)c).SelectedIndex = ((ListBox)c).FindStringExact(face);
					dialog.AcceptButton.PerformClick();
					return;
				}
			};
			timer.Start();
		}

		[Fact]
		public void FontPanelWritesTheCacheInBytesAndClearTypeInverted()
		{
			using (PocketHand2_Font form = new PocketHand2_Font(new string[0])) {
				form.Show();
				Click((RadioButton)Field(form, "GLYPHCACHE_4M"));
				Assert.Equal(4194304, Dword(@"System\GDI\GLYPHCACHE", "Limit"));
				Assert.True((bool)Field(form, "ResetNoticeFlag"));
				Click((CheckBox)Field(form, "NoClearType"));
				Click((CheckBox)Field(form, "OffOnRotation"));
				Assert.Equal(0, Dword(@"Software\Microsoft\Shell", "NoClearType"));
				Assert.Equal(0, Dword(@"System\GDI\ClearTypeSettings", "OffOnRotation"));
			}
		}

		[Fact]
		public void FontLinkPanelWritesPathAndFaceFromThePickerToOneOrAllLinks()
		{
			using (PocketHand2_Font form = new PocketHand2_Font(new string[0])) {
				form.Show();
				ComboBox links = (ComboBox)Field(form, "FontLink_Selector");
				links.SelectedIndex = links.Items.IndexOf("Tahoma");
				((TextBox)Field(form, "FontLink_LinkTo_Path")).Text = "/Windows/ipag.ttf";
				Assert.Equal("/Windows/ipag.ttf,IPAGothic", Text(SystemLink, "Tahoma"));

				PickFont("IPAPGothic");
				Click((PictureBox)Field(form, "FontLink_BrowseButton"));
				Assert.Equal("/Windows/ipagp.ttf,IPAPGothic", Text(SystemLink, "Tahoma"));

				Click((Button)Field(form, "FontLink_SetAllFont"));
				Assert.Equal("/Windows/ipagp.ttf,IPAPGothic", Text(SystemLink, "Courier New"));
			}
		}

		[Fact]
		public void SystemFontPanelWritesTheChosenMenuFontAndTheButtonWeight()
		{
			using (PocketHand2_Font form = new PocketHand2_Font(new string[0])) {
				form.Show();
				((ComboBox)Field(form, "SysFont_Selector")).SelectedIndex = 2;
				PickFont("IPAGothic");
				Click((PictureBox)Field(form, "SysFont_BrowseButton"));
				((NumericUpDown)Field(form, "SysFont_Height")).Value = 12;
				Click((CheckBox)Field(form, "SysFont_Italic"));
				((NumericUpDown)Field(form, "SysFont_Button_Width")).Value = 600;

				Assert.Equal("IPAGothic", Text(@"System\GWE\Menu\PopFnt", "Nm"));
				Assert.Equal(12, Dword(@"System\GWE\Menu\PopFnt", "Ht"));
				Assert.Equal(1, Dword(@"System\GWE\Menu\PopFnt", "It"));
				Assert.Equal(600, Dword(@"System\GWE\Button", "FontWeight"));
			}
		}

		[Fact]
		public void CommandLineSavesAndLoadsTheFontLinks()
		{
			string file = Path.Combine(Dir, "font links.reg");
			new PocketHand2_Font(new[] { "-save", "\"" + file + "\"" });
			Assert.Contains("[HKEY_LOCAL_MACHINE\\" + SystemLink + "]", File.ReadAllText(file));

			// A link missing from the registry comes back from the file.
			Assert.True(Live(SystemLink, "Courier New", SybeVo.Win32.EasyReg.StringConverter.GetInstance()).Delete());
			new PocketHand2_Font(new[] { "-load", file });
			Assert.Equal(@"\Windows\ipag.ttf,IPAGothic", Text(SystemLink, "Courier New"));
		}

		[Fact]
		public void LoadingAFileWithANewLinkShowsItInTheOpenWindow()
		{
			string file = Path.Combine(Dir, "new link.reg");
			File.WriteAllText(file, "REGEDIT4\n\n[HKEY_LOCAL_MACHINE\\" + SystemLink + "]\n\"Arial\"=\"/Windows/ipagp.ttf,IPAPGothic\"\n");
			using (PocketHand2_Font form = new PocketHand2_Font(new string[0])) {
				form.Show();
				// As the File menu's load does once the file is chosen.
				Assert.True((bool)Call(form, "RegFileRead", file));
				Call(form, "RegReLoad");
				Call(form, "FormBind");

				Assert.Equal("/Windows/ipagp.ttf,IPAPGothic", Text(SystemLink, "Arial"));
				Assert.True(((ComboBox)Field(form, "FontLink_Selector")).Items.Contains("Arial"));
			}
		}
	}
}
