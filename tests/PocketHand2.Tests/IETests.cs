/*
 * Tests the IE Mobile form: the option tree, the connection and cache settings, the user agent
 * parts and the command line. Options holds one row per tree option, and Option(i) builds the
 * DWORD accessor for row i. A test can therefore seed every option with its checked value, open
 * the form, uncheck every node and compare each value with its unchecked entry. The user agent
 * tests read RegistryFile directly, because a Post Platform is kept as a value name with empty
 * data.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using SybeVo.Win32.EasyReg;
using Xunit;

namespace PocketHand2.Tests
{
	public class IETests : DeviceRegistry
	{
		const string InternetSettings = @"Software\Microsoft\Windows\CurrentVersion\Internet Settings";
		const string ShellFolders = @"Software\Microsoft\Windows\CurrentVersion\Explorer\Shell Folders";
		/// <summary>
		/// The section header of the Post Platform key as written in a REGEDIT4 file, followed by
		/// the newline that precedes its values.
		/// </summary>
		const string PostPlatform = "[HKEY_LOCAL_MACHINE\\Software\\Microsoft\\Windows\\CurrentVersion\\Internet Settings\\5.0\\User Agent\\Post Platform]\n";

		// The 14 tree options in node order: hive, key, value, stored when checked, stored when unchecked (null: deleted).
		static readonly object[][] Options = {
			new object[] { RegBaseKey.CurrentUser, InternetSettings, "EnableHttp1_1", 1, 0 },
			new object[] { RegBaseKey.CurrentUser, InternetSettings, "ProxyHttp1.1", 1, 0 },
			new object[] { RegBaseKey.CurrentUser, InternetSettings, "DisableCachingOfSSLPages", 1, 0 },
			new object[] { RegBaseKey.CurrentUser, InternetSettings, "EnableNegotiate", 1, 0 },
			new object[] { RegBaseKey.LocalMachine, InternetSettings, "Security_RunActiveXControls", 1, 0 },
			new object[] { RegBaseKey.LocalMachine, InternetSettings, "Security_RunScripts", 1, 0 },
			new object[] { RegBaseKey.LocalMachine, InternetSettings, "ClearTypeText", 1, 0 },
			new object[] { RegBaseKey.LocalMachine, @"SOFTWARE\Microsoft\Internet Explorer\Navigation", "4-Way Nav", 0, 1 },
			new object[] { RegBaseKey.CurrentUser, @"Software\Microsoft\Internet Explorer\Main", "ShowScriptErrors", 1, 0 },
			new object[] { RegBaseKey.CurrentUser, @"Software\Microsoft\Internet Explorer\Main", "Play_Background_Sounds", 1, null },
			new object[] { RegBaseKey.CurrentUser, InternetSettings, "AggressiveCacheFlush", 1, 0 },
			new object[] { RegBaseKey.CurrentUser, InternetSettings, "EnableAutodial", 1, 0 },
			new object[] { RegBaseKey.CurrentUser, InternetSettings, "EnableAutoDetect", 1, null },
			new object[] { RegBaseKey.CurrentUser, InternetSettings, "UseProxy", 1, null },
		};

		/// <summary>
		/// Columns 0 to 2 of a row hold the hive, the key and the value name, so one accessor can
		/// be made for any option by its index.
		/// </summary>
		static RegistryValue Option(int i)
		{
			return Dword((RegBaseKey)Options[i][0], (string)Options[i][1], (string)Options[i][2]);
		}

		[Fact]
		public void OpeningKeepsEveryPostPlatformValue()
		{
			// An extra Post Platform name with empty data is seeded, so opening is checked against
			// a key that already holds an entry.
			Seed(Text(RegBaseKey.LocalMachine, InternetSettings + @"\5.0\User Agent\Post Platform", "240x320"), "");
			OpeningChangesNothing(() => new PocketHand2_IE(new string[0]));
		}

		[Fact]
		public void IEMobilePanelKeepsTheStoredOptionsAndWritesEachAsMapped()
		{
			for (int i = 0; i < Options.Length; i++) {
				RegistryValue option = Option(i);
				// Every option is first stored with its checked value, so the read-back after Show
				// shows that opening wrote nothing different.
				option.Value = Options[i][3];
				option.Write();
			}
			using (PocketHand2_IE form = new PocketHand2_IE(new string[0])) {
				form.Show();
				for (int i = 0; i < Options.Length; i++)
					Assert.Equal(Options[i][3], Option(i).Value);

				((NumericUpDown)Field(form, "MaxConnectionsPerServer")).Value = 8;
				// The numeric box writes MaxConnectionsPerServer as soon as its Value changes.
				Assert.Equal(8, Dword(RegBaseKey.CurrentUser, InternetSettings, "MaxConnectionsPerServer").Value);

				// The options are the children of the tree's group nodes, and unchecking each one
				// writes that option.
				foreach (TreeNode group in ((TreeView)Field(form, "OptionsTree")).Nodes)
					foreach (TreeNode node in group.Nodes)
						node.Checked = false;
				for (int i = 0; i < Options.Length; i++) {
					// Rows with null must lose the value entirely, and the value name is the
					// failure message so that a failing row is named; 4-Way Nav is the inverted
					// row, storing 0 when checked and 1 when unchecked.
					if (Options[i][4] == null) Assert.False(Option(i).Enable, (string)Options[i][2]);
					else Assert.Equal(Options[i][4], Option(i).Value);
				}
			}
		}

		[Fact]
		public void CacheStorageReadsBackAsChosenAndLimitsFollowTheirBoxes()
		{
			RegistryValue cache = Text(RegBaseKey.CurrentUser, ShellFolders, "Cache");
			cache.Value = @"\Storage Card\Profiles\guest\Temporary Internet Files";
			cache.Write();
			using (PocketHand2_IE form = new PocketHand2_IE(new string[0])) {
				form.Show();
				ComboBox storage = (ComboBox)Field(form, "StorageName_Selector");
				// A cache path on the storage card is shown as "...".
				Assert.Equal("...", storage.SelectedItem);

				// Index 0 is the Windows storage, so both the cache folder and the application
				// data folder move under \Windows\Profiles\guest.
				storage.SelectedIndex = 0;
				Assert.Equal(@"\Windows\Profiles\guest\Temporary Internet Files", Text(RegBaseKey.CurrentUser, ShellFolders, "Cache").Value);
				Assert.Equal(@"\Windows\Profiles\guest\Application Data", Text(RegBaseKey.CurrentUser, ShellFolders, "AppData").Value);
				// MenuReload_Click rereads the registry, and the selector now shows the stored
				// path as "Windows".
				form.GetType().GetMethod("MenuReload_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty });
				Assert.Equal("Windows", storage.SelectedItem);

				Click((CheckBox)Field(form, "ContentLimit_CheckBox"));
				// Checking the box writes a default limit of 1024, the numeric box then takes
				// over, and unchecking deletes the value.
				Assert.Equal(1024, Dword(RegBaseKey.CurrentUser, InternetSettings + @"\5.0\Cache\Content", "CacheLimit").Value);
				((NumericUpDown)Field(form, "ContentLimit")).Value = 2048;
				Assert.Equal(2048, Dword(RegBaseKey.CurrentUser, InternetSettings + @"\5.0\Cache\Content", "CacheLimit").Value);
				Click((CheckBox)Field(form, "ContentLimit_CheckBox"));
				Assert.False(Dword(RegBaseKey.CurrentUser, InternetSettings + @"\5.0\Cache\Content", "CacheLimit").Enable);
			}
		}

		[Fact]
		public void UserAgentEditsAndTheDataFileSetWriteTheParts()
		{
			using (PocketHand2_IE form = new PocketHand2_IE(new string[0])) {
				form.Show();
				((TextBox)Field(form, "Version")).Text = "MSIE 6.0";
				((TextBox)Field(form, "PostPlatform")).Text = "PPC; 480x640";
				Assert.Equal("MSIE 6.0", Text(RegBaseKey.LocalMachine, InternetSettings + @"\5.0\User Agent", "Version").Value);
				// The Post Platform text becomes a value name with empty data, and the earlier
				// "240x320" name is removed rather than kept beside it.
				Assert.Contains(PostPlatform + "\"PPC; 480x640\"=\"\"\n", File.ReadAllText(RegistryFile));
				Assert.DoesNotContain("240x320", File.ReadAllText(RegistryFile));
				// The preview joins the parts as "Mozilla/4.0 (compatible; " + Version + ";
				// Windows CE; " + Post Platform + ")".
				Assert.Equal("Mozilla/4.0 (compatible; MSIE 6.0; Windows CE; PPC; 480x640)", ((TextBox)Field(form, "UserAgent_Preview")).Text);

				((ComboBox)Field(form, "UserAgent_Selector")).SelectedIndex = 0;
				// Preset 0 sets both parts at once: version MSIE 4.01 and Post Platform "PPC;
				// 240x320".
				Assert.Equal("MSIE 4.01", Text(RegBaseKey.LocalMachine, InternetSettings + @"\5.0\User Agent", "Version").Value);
				Assert.Contains(PostPlatform + "\"PPC; 240x320\"=\"\"\n", File.ReadAllText(RegistryFile));
				Assert.DoesNotContain("480x640", File.ReadAllText(RegistryFile));
			}
		}

		[Fact]
		public void IEM6CustomStringFollowsItsBoxAndPreview()
		{
			using (PocketHand2_IE form = new PocketHand2_IE(new string[0])) {
				form.Show();
				// The Custom value exists only while this box is checked, and the preview ends
				// with the custom text after the IEMobile part.
				Click((CheckBox)Field(form, "UserAgentIEM6_Enable"));
				((TextBox)Field(form, "UserAgentIEM6")).Text = "WS011SH";
				Assert.Equal("WS011SH", Text(RegBaseKey.LocalMachine, @"Security\Internet Explorer\User Agent", "Custom").Value);
				Assert.EndsWith("IEMobile 6.12) WS011SH", ((TextBox)Field(form, "UserAgentIEM6_Preview")).Text);

				Click((CheckBox)Field(form, "UserAgentIEM6_Enable"));
				Assert.False(Text(RegBaseKey.LocalMachine, @"Security\Internet Explorer\User Agent", "Custom").Enable);
			}
		}

		[Fact]
		public void CommandLineSavesAndLoadsTheValues()
		{
			string file = Path.Combine(Dir, "IE Mobile.reg");
			Assert.True((bool)Field(new PocketHand2_IE(new[] { "-save", "\"" + file + "\"" }), "CommandLineMode"));
			string saved = File.ReadAllText(file);
			// The saved file holds the values present at start, such as a MaxConnectionsPerServer
			// of 4, and no CacheLimit, since none was set.
			Assert.Contains("\"MaxConnectionsPerServer\"=dword:00000004", saved);
			Assert.Contains(PostPlatform + "\"PPC; 240x320\"=\"\"", saved);
			Assert.DoesNotContain("CacheLimit", saved);

			RegistryValue connections = Dword(RegBaseKey.CurrentUser, InternetSettings, "MaxConnectionsPerServer");
			connections.Value = 9;
			connections.Write();
			// Loading puts 4 back over the 9 written above and leaves the History CacheLimit
			// absent, since the file holds none.
			new PocketHand2_IE(new[] { "-load", file });
			Assert.Equal(4, Dword(RegBaseKey.CurrentUser, InternetSettings, "MaxConnectionsPerServer").Value);
			Assert.False(Dword(RegBaseKey.CurrentUser, InternetSettings + @"\5.0\Cache\History", "CacheLimit").Enable);
		}
	}
}
