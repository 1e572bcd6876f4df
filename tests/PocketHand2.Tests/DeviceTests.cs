/*
 * Drives the device settings form through the reflection helpers of DeviceRegistry and checks each
 * change against a freshly opened registry value, not the form's own state. Each test gets a new
 * temp folder and registry file from the base constructor, and values the form must read are
 * seeded before it opens. The asserts fix which settings remove their value at a given setting
 * instead of storing it, which unit changes apply, and which changes ask for a reset. They also
 * fix that reload, save, load and WriteDefault keep the device's own values and storage profiles.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SybeVo.Win32.EasyReg;
using Xunit;

namespace PocketHand2.Tests
{
	public class DeviceTests : DeviceRegistry
	{
		const string A2DP = @"Software\Microsoft\Bluetooth\A2DP\Settings";
		const string FATFS = @"System\StorageManager\FATFS";
		const string ReplStore = @"System\StorageManager\Filters\fsreplxfilt";
		const string SDMemory = @"Drivers\SDCARD\ClientDrivers\Class\SDMemory_Class";
		/// <summary>
		/// Each storage profile is a subkey here, with a Folder value that the storage name box
		/// edits.
		/// </summary>
		const string Profiles = @"System\StorageManager\Profiles";
		const string WaveDev = @"Drivers\BuiltIn\WaveDev";
		const string CPU = @"System\CurrentControlSet\Services\VxD\BIOS";

		/// <summary>
		/// A typed shortcut over Field; a wrong name or type throws, from Field or from the cast.
		/// </summary>
		static T Control<T>(object form, string name)
		{
			return (T)Field(form, name);
		}

		/// <summary>
		/// The caller owns the shown form and disposes it; only the command-line test builds forms
		/// without showing them.
		/// </summary>
		static PocketHand2_Device Open()
		{
			PocketHand2_Device form = new PocketHand2_Device(new string[0]);
			form.Show();
			return form;
		}

		[Fact]
		public void CameraWiFiUsbAndSystemWriteTheirValues()
		{
			using (PocketHand2_Device form = Open()) {
				Control<NumericUpDown>(form, "Camera_Quality_Calibration_Edge").Value = 5;
				Assert.Equal(5, Dword(RegBaseKey.LocalMachine, @"Drivers\Capture\Camera", "EDGE").Value);
				// An edge of 0 removes the value instead of storing 0.
				Control<NumericUpDown>(form, "Camera_Quality_Calibration_Edge").Value = 0;
				Assert.False(Dword(RegBaseKey.LocalMachine, @"Drivers\Capture\Camera", "EDGE").Enable);
				Control<NumericUpDown>(form, "Camera_Quality_Calibration_Gamma").Value = 3;
				Assert.Equal(3, Dword(RegBaseKey.LocalMachine, @"Drivers\Capture\Camera", "UV_Gamma").Value);
				Control<NumericUpDown>(form, "Camera_Quality_Calibration_WhiteBalance").Value = 2;
				Control<TextBox>(form, "FilePrefix").Text = "DSC";
				Control<NumericUpDown>(form, "FileNumber").Value = 7;
				const string user = @"Software\Microsoft\Pictures\Camera\USER";
				Assert.Equal(2, Dword(RegBaseKey.CurrentUser, user, "WhiteBalance").Value);
				Assert.Equal("DSC", Text(RegBaseKey.CurrentUser, user, "FilePrefix").Value);
				Assert.Equal(7, Dword(RegBaseKey.CurrentUser, user, "FileNumber").Value);
				// The camera settings alone leave the reset flag unset.
				Assert.False((bool)Field(form, "ResetNoticeFlag"));

				Control<NumericUpDown>(form, "ScanInterval").Value = 30;
				Assert.Equal(30, Dword(RegBaseKey.LocalMachine, @"ControlPanel\WiFi", "ScanInterval").Value);
				Control<ComboBox>(form, "USBMode_Selector").SelectedIndex = 2;
				Assert.Equal("Mass_Storage_Class", Text(RegBaseKey.LocalMachine, @"Drivers\USB\FunctionDrivers", "DefaultClientDriver").Value);
				Click(Control<CheckBox>(form, "RegisterFSRoot"));
				Assert.Equal(1, Dword(RegBaseKey.LocalMachine, @"Comm\Redir", "RegisterFSRoot").Value);
				// At least one of the Wi-Fi, USB or file-system changes above asks for a reset.
				Assert.True((bool)Field(form, "ResetNoticeFlag"));
			}
		}

		[Fact]
		public void BluetoothGeneralAndAudioWriteTheirValues()
		{
			const string activeSync = @"Software\Microsoft\Shell\Extensions\ContextMenus\ActiveSync\ActiveSyncConnect\{1666BC64-0DE1-4ba9-9BDC-BB9F68FFE6AC}";
			const string settings = @"Software\Microsoft\Bluetooth\Settings";
			using (PocketHand2_Device form = Open()) {
				Control<TextBox>(form, "Bluetooth_ActiveSyncEnable").Text = "Sync";
				Assert.Equal("Sync", Text(RegBaseKey.LocalMachine, activeSync, "Default").Value);
				// The button replaces whatever text was typed with the fixed label "BT AS".
				Click(Control<Button>(form, "Bluetooth_ActiveSyncEnable_BTAS_Button"));
				Assert.Equal("BT AS", Text(RegBaseKey.LocalMachine, activeSync, "Default").Value);
				Control<TextBox>(form, "Bluetooth_LocalName").Text = "Pocket";
				Assert.Equal("Pocket", Text(RegBaseKey.LocalMachine, settings, "Local Name").Value);
				// An empty name removes the value rather than storing an empty string.
				Control<TextBox>(form, "Bluetooth_LocalName").Text = "";
				Assert.False(Text(RegBaseKey.LocalMachine, settings, "Local Name").Enable);

				// One choice drives two values: index 3 writes 58 to both, and index 0 removes
				// both.
				Control<ComboBox>(form, "Bluetooth_A2DP_BitPool_Selector").SelectedIndex = 3;
				Assert.Equal(58, Dword(RegBaseKey.LocalMachine, A2DP, "BitPool").Value);
				Assert.Equal(58, Dword(RegBaseKey.LocalMachine, A2DP, "MaxSupportedBitPool").Value);
				Control<ComboBox>(form, "Bluetooth_A2DP_BitPool_Selector").SelectedIndex = 0;
				Assert.False(Dword(RegBaseKey.LocalMachine, A2DP, "BitPool").Enable);
				Assert.False(Dword(RegBaseKey.LocalMachine, A2DP, "MaxSupportedBitPool").Enable);

				Click(Control<CheckBox>(form, "Bluetooth_A2DP_SampleRate_Enable"));
				// Enabling the sample rate writes 48000 before any rate is entered.
				Assert.Equal(48000, Dword(RegBaseKey.LocalMachine, A2DP, "SampleRate").Value);
				Control<NumericUpDown>(form, "Bluetooth_A2DP_SampleRate").Value = 441;
				// The box counts hundreds of hertz, so 441 is stored as 441 × 100 = 44100.
				Assert.Equal(44100, Dword(RegBaseKey.LocalMachine, A2DP, "SampleRate").Value);
				Click(Control<CheckBox>(form, "Bluetooth_A2DP_SampleRate_Enable"));
				Assert.False(Dword(RegBaseKey.LocalMachine, A2DP, "SampleRate").Enable);

				Click(Control<CheckBox>(form, "Bluetooth_A2DP_UseJointStereo"));
				// The first click from the opening state stores 0, and the second click removes
				// the value.
				Assert.Equal(0, Dword(RegBaseKey.LocalMachine, A2DP, "UseJointStereo").Value);
				Click(Control<CheckBox>(form, "Bluetooth_A2DP_UseJointStereo"));
				Assert.False(Dword(RegBaseKey.LocalMachine, A2DP, "UseJointStereo").Enable);

				Control<NumericUpDown>(form, "Bluetooth_AudioGateway_Capability").Value = 38;
				Click(Control<CheckBox>(form, "Bluetooth_AudioGateway_SupportCLI"));
				Assert.Equal(38, Dword(RegBaseKey.LocalMachine, @"Software\Microsoft\Bluetooth\AudioGateway", "Capability").Value);
				Assert.Equal(1, Dword(RegBaseKey.LocalMachine, @"Software\Microsoft\Bluetooth\AudioGateway", "SupportCLI").Value);
			}
		}

		[Fact]
		public void StorageCacheNameAndSdCardWriteTheirValues()
		{
			Seed(Text(RegBaseKey.LocalMachine, Profiles + @"\SDMemory", "Folder"), "Storage Card");
			using (PocketHand2_Device form = Open()) {
				Click(Control<CheckBox>(form, "DiskCache_Enable"));
				Assert.Equal(1, Dword(RegBaseKey.LocalMachine, FATFS, "EnableCache").Value);
				// The estimate is taken after the cache is on but before the sizes change, so the
				// difference reflects only the two sizes.
				double before = double.Parse(Control<TextBox>(form, "DiskCache_Guess_MEM_Remains").Text);
				Control<NumericUpDown>(form, "DiskCache_FATFS").Value = 16384;
				Control<NumericUpDown>(form, "DiskCache_ReplStore").Value = 16384;
				Assert.Equal(16384, Dword(RegBaseKey.LocalMachine, FATFS, "CacheSize").Value);
				Assert.Equal(16384, Dword(RegBaseKey.LocalMachine, ReplStore, "ReplStoreCacheSize").Value);
				// Raising both sizes to 16384 must lower the remaining-memory estimate by between
				// 7 and 9, in the text box's own units.
				Assert.InRange(before - double.Parse(Control<TextBox>(form, "DiskCache_Guess_MEM_Remains").Text), 7.0, 9.0);
				Click(Control<CheckBox>(form, "WriteBack_Enable"));
				Assert.Equal(1, Dword(RegBaseKey.LocalMachine, FATFS, "EnableWriteBack").Value);
				Click(Control<CheckBox>(form, "WriteBack_Enable"));
				Assert.False(Dword(RegBaseKey.LocalMachine, FATFS, "EnableWriteBack").Enable);
				// Turning the cache off writes 0 to the flag and to both sizes rather than
				// removing them.
				Click(Control<CheckBox>(form, "DiskCache_Enable"));
				Assert.Equal(0, Dword(RegBaseKey.LocalMachine, FATFS, "EnableCache").Value);
				Assert.Equal(0, Dword(RegBaseKey.LocalMachine, FATFS, "CacheSize").Value);
				Assert.Equal(0, Dword(RegBaseKey.LocalMachine, ReplStore, "ReplStoreCacheSize").Value);

				// The selector lists the profile seeded before opening and shows its current
				// folder as the old name.
				Assert.Contains("SDMemory", Control<ComboBox>(form, "StorageName_Selector").Items.Cast<object>());
				Control<ComboBox>(form, "StorageName_Selector").SelectedItem = "SDMemory";
				Assert.Equal("Storage Card", Control<TextBox>(form, "StorageName_Old").Text);
				Control<TextBox>(form, "StorageName").Text = "SD";
				Assert.Equal("SD", Text(RegBaseKey.LocalMachine, Profiles + @"\SDMemory", "Folder").Value);

				Click(Control<CheckBox>(form, "SingleBlockWrites"));
				Control<NumericUpDown>(form, "BlockTransferSize").Value = 32;
				Control<NumericUpDown>(form, "IdleTimeout").Value = 3000;
				Assert.Equal(1, Dword(RegBaseKey.LocalMachine, SDMemory, "SingleBlockWrites").Value);
				Assert.Equal(32, Dword(RegBaseKey.LocalMachine, SDMemory, "BlockTransferSize").Value);
				Assert.Equal(3000, Dword(RegBaseKey.LocalMachine, SDMemory, "IdleTimeout").Value);
				Control<NumericUpDown>(form, "IdleTimeout").Value = 2000;
				// 2000 removes the timeout value, while 3000 was stored.
				Assert.False(Dword(RegBaseKey.LocalMachine, SDMemory, "IdleTimeout").Enable);
			}
		}

		[Fact]
		public void OpeningWithTheCacheOffKeepsTheStoredSizes()
		{
			// The flag is stored through the bool converter. Opening with the cache off must
			// neither zero the sizes, as unchecking does, nor ask for a reset.
			Seed(Live(RegBaseKey.LocalMachine, FATFS, "EnableCache", BoolConverter.GetInstance()), false);
			Seed(Dword(RegBaseKey.LocalMachine, FATFS, "CacheSize"), 512);
			Seed(Dword(RegBaseKey.LocalMachine, ReplStore, "ReplStoreCacheSize"), 256);
			using (PocketHand2_Device form = Open()) {
				Assert.Equal(512, Dword(RegBaseKey.LocalMachine, FATFS, "CacheSize").Value);
				Assert.Equal(256, Dword(RegBaseKey.LocalMachine, ReplStore, "ReplStoreCacheSize").Value);
				Assert.False((bool)Field(form, "ResetNoticeFlag"));
			}
		}

		[Fact]
		public void PrioritiesWriteTheDevicesOwnValuesAlsoAfterRefresh()
		{
			Seed(Dword(RegBaseKey.LocalMachine, WaveDev, "Priority256"), 150);
			Seed(Dword(RegBaseKey.LocalMachine, WaveDev, "BufferSize"), 4096);
			using (PocketHand2_Device form = Open()) {
				Control<ComboBox>(form, "Priority_Selector").SelectedItem = "WaveDev";
				// Picking the device shows its seeded Priority256 value, 150.
				Assert.Equal(150m, Control<NumericUpDown>(form, "Priority").Value);
				Control<NumericUpDown>(form, "Priority_BufferSize").Value = 8192;
				Assert.Equal(8192, Dword(RegBaseKey.LocalMachine, WaveDev, "BufferSize").Value);

				// Reload is called with the form as sender; the device must be chosen again
				// afterwards.
				Call(form, "MenuReload_Click", form, EventArgs.Empty);
				Control<ComboBox>(form, "Priority_Selector").SelectedItem = "WaveDev";
				Control<NumericUpDown>(form, "Priority").Value = 200;
				Assert.Equal(200, Dword(RegBaseKey.LocalMachine, WaveDev, "Priority256").Value);
				// After the reload, writes still go to Priority256, and no plain Priority value is
				// created.
				Assert.False(Dword(RegBaseKey.LocalMachine, WaveDev, "Priority").Enable);

				Control<ComboBox>(form, "CPUPriority").SelectedIndex = 2;
				Assert.Equal(2, Dword(RegBaseKey.LocalMachine, CPU, "CPUPriority").Value);
				Assert.True((bool)Field(form, "ResetNoticeFlag"));

				((RegValueCollection)Field(form, "rvc")).WriteDefault();
				// WriteDefault brings back the values seen at opening, 150 and 4096, not the 8192
				// present at the reload. It also removes CPUPriority, which had no value then.
				Assert.Equal(150, Dword(RegBaseKey.LocalMachine, WaveDev, "Priority256").Value);
				Assert.Equal(4096, Dword(RegBaseKey.LocalMachine, WaveDev, "BufferSize").Value);
				Assert.False(Dword(RegBaseKey.LocalMachine, CPU, "CPUPriority").Enable);
			}
		}

		[Fact]
		public void RefreshAfterSaveAndLoadStillListsNewProfiles()
		{
			string file = Path.Combine(Dir, "device.reg");
			Seed(Text(RegBaseKey.LocalMachine, Profiles + @"\SDMemory", "Folder"), "Storage Card");
			using (PocketHand2_Device form = Open()) {
				// Saving to a file must not freeze the profile list: a profile seeded afterwards
				// still appears after reload, with its folder.
				Assert.True((bool)Call(form, "RegFileWrite", file));
				Seed(Text(RegBaseKey.LocalMachine, Profiles + @"\TrueFFS", "Folder"), "Built-in Storage");
				Call(form, "MenuReload_Click", form, EventArgs.Empty);
				Assert.Contains("TrueFFS", Control<ComboBox>(form, "StorageName_Selector").Items.Cast<object>());
				Control<ComboBox>(form, "StorageName_Selector").SelectedItem = "TrueFFS";
				Assert.Equal("Built-in Storage", Control<TextBox>(form, "StorageName").Text);

				// The same must hold after loading the file back.
				Assert.True((bool)Call(form, "RegFileRead", file));
				Seed(Text(RegBaseKey.LocalMachine, Profiles + @"\USBHDProfile", "Folder"), "Hard Disk");
				Call(form, "MenuReload_Click", form, EventArgs.Empty);
				Assert.Contains("USBHDProfile", Control<ComboBox>(form, "StorageName_Selector").Items.Cast<object>());

				// A profile the tree already holds gains the Folder that appears on the device.
				new RegBranch(Control<RegBranch>(form, "regDeviceProfile"), "CF");
				// The branch exists in the form's tree before this Folder is seeded, so the reload
				// must fill in an existing profile rather than add one.
				Seed(Text(RegBaseKey.LocalMachine, Profiles + @"\CF", "Folder"), "CF Card");
				Call(form, "MenuReload_Click", form, EventArgs.Empty);
				Control<ComboBox>(form, "StorageName_Selector").SelectedItem = "CF";
				Assert.Equal("CF Card", Control<TextBox>(form, "StorageName").Text);
			}
		}

		[Fact]
		public void CommandLineSavesAndLoadsTheValues()
		{
			string file = Path.Combine(Dir, "Device backup.reg");
			Seed(Dword(RegBaseKey.LocalMachine, WaveDev, "Priority256"), 150);
			Seed(Dword(RegBaseKey.LocalMachine, WaveDev, "BufferSize"), 4096);
			Seed(Text(RegBaseKey.LocalMachine, Profiles + @"\SDMemory", "Folder"), "Storage Card");

			// As in the applications test, the quoted path holds a space, and the form saves
			// without being shown.
			Assert.True((bool)Field(new PocketHand2_Device(new[] { "-save", "\"" + file + "\"" }), "CommandLineMode"));
			string saved = File.ReadAllText(file);
			Assert.StartsWith("REGEDIT4", saved);
			// Dwords are written as eight hex digits: 4096 is 00001000 and 150 is 00000096.
			// BufferSize is expected before Priority256 under one header.
			Assert.Contains("[HKEY_LOCAL_MACHINE\\Drivers\\BuiltIn\\WaveDev]\n\"BufferSize\"=dword:00001000\n\"Priority256\"=dword:00000096", saved);
			Assert.Contains("[HKEY_LOCAL_MACHINE\\System\\StorageManager\\Profiles\\SDMemory]\n\"Folder\"=\"Storage Card\"", saved);

			Seed(Dword(RegBaseKey.LocalMachine, WaveDev, "Priority256"), 1);
			Seed(Text(RegBaseKey.LocalMachine, Profiles + @"\SDMemory", "Folder"), "SD");
			// Loading restores 150 over the 1 seeded after the save, and restores "Storage Card"
			// over "SD".
			new PocketHand2_Device(new[] { "-load", file });
			Assert.Equal(150, Dword(RegBaseKey.LocalMachine, WaveDev, "Priority256").Value);
			Assert.Equal("Storage Card", Text(RegBaseKey.LocalMachine, Profiles + @"\SDMemory", "Folder").Value);
		}
	}
}
