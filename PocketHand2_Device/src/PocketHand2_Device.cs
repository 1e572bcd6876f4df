/*
 * Edits device registry settings from one small form whose panels cover camera, wireless LAN, USB,
 * storage cache, storage profile names, SD card, Bluetooth, built-in device priorities, CPU
 * priority and network folders. RegDefine builds the RegBranch objects, and RegGet reads them and
 * registers each editable value in rvc under a string key. FormBind copies those values into the
 * controls, detaching each change handler while it assigns so nothing is written back. After that,
 * every user edit goes through a handler that updates the matching rvc entry and writes it at
 * once. RegFileWrite and RegFileRead point the same branches at a file-backed accessor, run the
 * export or import, and then point them back at the registry.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using SybeVo.Win32.EasyReg;
using StringConverter = SybeVo.Win32.EasyReg.StringConverter;



namespace PocketHand2
{
	/// <summary>
	/// Summary description for PocketHand2.
	/// </summary>
	public class PocketHand2_Device : PocketHand2.PocketHand2_Form
	{
		/// <summary>
		/// Every panel sits at (0,0) with the full 240x268 client size, so they are stacked on top
		/// of each other and the menu handlers pick one to show with BringToFront.
		/// </summary>
		private System.Windows.Forms.Panel Panel_About;
		private System.Windows.Forms.Panel Panel_WiFi;
		private System.Windows.Forms.Panel Panel_Camera;
		private System.Windows.Forms.Panel Panel_Storage;
		private System.Windows.Forms.Panel Panel_StorageName;
		private System.Windows.Forms.Panel Panel_USB;
		private System.Windows.Forms.Panel Panel_Priority;
		private System.Windows.Forms.Panel Panel_Bluetooth;
		private System.Windows.Forms.Panel Panel_BluetoothAudio;
		private System.Windows.Forms.Panel Panel_SDCARD;
		private System.Windows.Forms.Label About_ThisAuthor;
		private System.Windows.Forms.Label About_IconAuthor;
		private System.Windows.Forms.Label About_IconThanx;
		private System.Windows.Forms.Label About_ThisCorpration;
		private System.Windows.Forms.Button HelpButton;
		private System.Windows.Forms.Label About_ThisVersion;
        private System.Windows.Forms.Label About_ThisName;
        private MenuItem MenuFile;
        private MenuItem MenuMenu;
        private MenuItem MenuSeperator1;
        private MenuItem MenuSeperator2;
        private MenuItem MenuSeperator3;
        private MenuItem MenuSeperator4;
        private MenuItem MenuReload;
        private MenuItem MenuLoadDefault;
        private MenuItem MenuRegWrite;
        private MenuItem MenuRegRead;
        private MenuItem MenuChange_About;
        private MenuItem MenuExit;
        private Label Camera_Quality_Calibration_Label;
        private Label FileNumber_Label;
        private Label FilePrefix_Label;
        private Label Camera_FileName_Label;
        private NumericUpDown Camera_Quality_Calibration_WhiteBalance;
        private NumericUpDown Camera_Quality_Calibration_Gamma;
        private NumericUpDown Camera_Quality_Calibration_Edge;
        private Label Camera_Quality_Calibration_WhiteBalance_Label;
        private Label Camera_Quality_Calibration_Gamma_Label;
        private Label Camera_Quality_Calibration_Edge_Label;
        private NumericUpDown FileNumber;
        private TextBox FilePrefix;
        private Label ScanInterval_Label;
        private NumericUpDown ScanInterval;
        private ComboBox USBMode_Selector;
        private Label USBMode_Label;
        private NumericUpDown DiskCache_ReplStore;
        private NumericUpDown DiskCache_FATFS;
        private Label DiskCache_ReplStore_Label;
        private Label DiskCache_FATFS_Label;
        private CheckBox DiskCache_Enable;
        private Label DiskCache_Label;
        private Label DiskCache_Guess_MEM_Remains_Label;
        private Label DiskCache_Guess_MEM_Remains_Unit_Label;
        private TextBox DiskCache_Guess_MEM_Remains;
        private TextBox StorageName;
        private TextBox StorageName_Old;
        private ComboBox StorageName_Selector;
        private Label StorageName_Selector_Label;
        private Label StorageName_Label;
        private Label StorageName_Old_Label;
        private PictureBox DiskCache_Help;
        private PictureBox Camera_FileName_Help;
        private PictureBox Camera_Quality_Help;
        private PictureBox StorageName_Help;
        private PictureBox USBMode_Help;
        private PictureBox ScanInterval_Help;
        private PictureBox Priority_Selector_Help;
        private ComboBox Priority_Selector;
        private Label Priority_Selector_Label;
        private NumericUpDown Priority;
        private NumericUpDown Priority_BufferSize;
        private Label BufferSize_Label;
        private Label Priority_Label;
        private MenuItem menuItem1;
        private MenuItem MenuStorage;
        private MenuItem MenuStorageName;
        private MenuItem MenuPriority;
        private MenuItem MenuBuiltInDevice;
        private MenuItem MenuCamera;
        private MenuItem MenuWiFi;
        private PictureBox Bluetooth_ActiveSyncEnable_Help;
        private Button Bluetooth_ActiveSyncEnable_BTAS_Button;
        private Label Bluetooth_ActiveSyncEnable_Label;
        private TextBox Bluetooth_ActiveSyncEnable;
        private ComboBox CPUPriority;
        private Label CPUPriority_Label;
        private CheckBox WriteBack_Enable;
        private CheckBox SingleBlockWrites;
        private MenuItem MenuSDCARD;
        private Label BlockTransferSize_Label;
        private NumericUpDown BlockTransferSize;
        private Label BlockTransferSize_KB_Label;
        private Label IdleTimeout_msec_Label;
        private Label IdleTimeout_Label;
        private NumericUpDown IdleTimeout;
        private PictureBox SingleBlockWrites_Help;
        private TextBox Bluetooth_LocalName;
        private Label Bluetooth_LocalName_Label;
        private PictureBox Bluetooth_LocalName_Help;
        private PictureBox Bluetooth_AudioGateway_Help;
        private PictureBox Bluetooth_A2DP_Help;
        private CheckBox Bluetooth_AudioGateway_SupportCLI;
        private NumericUpDown Bluetooth_AudioGateway_Capability;
        private Label Bluetooth_AudioGateway_Capability_Label;
        private Label Bluetooth_AudioGateway_Label;
        private CheckBox Bluetooth_A2DP_UseJointStereo;
        private NumericUpDown Bluetooth_A2DP_BitPool;
        private ComboBox Bluetooth_A2DP_BitPool_Selector;
        private Label Bluetooth_A2DP_BitPool_Label;
        private Label Bluetooth_A2DP_Label;
        private MenuItem MenuUSB;
        private MenuItem MenuBluetooth;
        private MenuItem MenuBluetoothGeneral;
        private MenuItem MenuBluetoothAudio;
        private NumericUpDown Bluetooth_A2DP_SampleRate;
        private Label Bluetooth_A2DP_SampleRate_Ksps_Label;
        private CheckBox Bluetooth_A2DP_SampleRate_Enable;
        private PictureBox CPUPriority_Help;
        private Panel Panel_System;
        private PictureBox AlwaysUnloadDLL_Help;
        private CheckBox AlwaysUnloadDLL;
        private PictureBox RegisterFSRoot_Help;
        private CheckBox RegisterFSRoot;
        private MenuItem MenuSystem;


		private MainMenu mainMenu1;


		/// <summary>
		/// Static so that Main can create it before any form instance exists.
		/// </summary>
		private static System.Threading.Mutex _mutex = null;



		/// <summary>
		/// Created in RegDefine. Reads and writes go through each branch's TreeAccessor, which
		/// RegFileWrite and RegFileRead swap out for a file accessor for the length of one
		/// operation.
		/// </summary>
		private RegBranch reg_LM_Camera;
        private RegBranch reg_CU_Camera2;
		private RegBranch regWiFi;
		private RegBranch regFunctionDrivers;
        private RegBranch regStorageMananger;
        private RegBranch regFsreplxfilt;
        private RegBranch regDriverSDCARD;
		private RegBranch regDeviceProfile;
		private RegBranch regBuiltInDevice;
        private RegBranch regBuildInDevice_Audio;
        private RegBranch regBluetooth;
        private RegBranch regBluetoothSettings;
        private RegBranch regBluetoothA2DP;
        private RegBranch regBluetoothAudioGateway;
        private RegBranch regBluetoothActiveSync;
        private RegBranch regCPUPriority;
        private RegBranch regNetworkDisk;

		/// <summary>
		/// Holds the branches under Drivers\BuiltIn followed by those under Audio, in that order.
		/// Its indexes line up one-to-one with Priority_Selector items, and the priority handlers
		/// look devices up by SelectedIndex, so both lists must be rebuilt together.
		/// </summary>
		private ArrayList BuiltInDeviceArray = new ArrayList();
        /// <summary>
        /// The rvc key of the storage profile selected in StorageName_Selector. It is set when the
        /// selection changes and used by StorageName_TextChanged to know which profile to write.
        /// </summary>
        string regValueStorageName;


		/// <summary>
		/// These special accessors belong to the profile and built-in device branches. After every
		/// file import or export, RegFileWrite and RegFileRead hand these same instances back to
		/// those branches.
		/// </summary>
		StorageNameAccessor sna = new StorageNameAccessor(RegTreeFacade.GetInstance());
		BuiltInHardwareAccessor bha = new BuiltInHardwareAccessor(RegTreeFacade.GetInstance());

		/// <summary>
		/// Prepended to each profile subkey name to form its rvc key. For example, profile
		/// "SDMemory" is stored under "DeviceProfile_SDMemory", so storage keys cannot clash with
		/// fixed names such as "EDGE".
		/// </summary>
		private string rvcKey_StorageNameAccessor_Prefix = "DeviceProfile_";

		//---------------------------------------------------------------------------
		// 共通処理
		//---------------------------------------------------------------------------

        public PocketHand2_Device(String[] argv)
		{
			// Must come before GetInfo, because GetInfo reads the executable's last-write time
			// from ThisFullPath.
			GetThisPath();
			GetInfo();

			culture = System.Globalization.CultureInfo.CurrentCulture;
			
			try
			{
				// The GetString call forces the satellite assembly for the current culture to
				// load. If that fails, CommandLineMode is set so that Main skips Application.Run,
				// and the constructor returns without building any controls.
				resMan = new ResourceManager("PocketHand2_Device.PocketHand2_Device", this.GetType().Assembly);
				resMan.GetString("Text",culture);
			}
			catch
			{
				CommandLineMode = true;
				System.Windows.Forms.MessageBox.Show("Can't load Language Satellite assembly.\n\nCurrent Culture : "+culture.ToString());
				return;
			}

			// With exactly two arguments the form is never shown. CommandLine handles them, and
			// CommandLineMode again keeps Main from running the message loop.
			if(argv.Length == 2)
			{
				CommandLineMode = true;
				CommandLine(argv);
				return;
			}

			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
			// Runs after InitializeComponent because it fills combo boxes that InitializeComponent
			// creates.
			FormInitialize();
		}

		/// <summary>
		/// Adds no cleanup of its own and passes disposal straight to the base form.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}



		//---------------------------------------------------------------------------
		//
		// Windows フォーム デザイナ サポートに必要なメソッドです。
		// このメソッドの内容をコード エディタで変更しないでください。
		//
		//---------------------------------------------------------------------------

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PocketHand2_Device));
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.MenuFile = new System.Windows.Forms.MenuItem();
            this.MenuReload = new System.Windows.Forms.MenuItem();
            this.MenuSeperator1 = new System.Windows.Forms.MenuItem();
            this.MenuLoadDefault = new System.Windows.Forms.MenuItem();
            this.MenuSeperator2 = new System.Windows.Forms.MenuItem();
            this.MenuRegWrite = new System.Windows.Forms.MenuItem();
            this.MenuRegRead = new System.Windows.Forms.MenuItem();
            this.MenuSeperator3 = new System.Windows.Forms.MenuItem();
            this.MenuChange_About = new System.Windows.Forms.MenuItem();
            this.MenuSeperator4 = new System.Windows.Forms.MenuItem();
            this.MenuExit = new System.Windows.Forms.MenuItem();
            this.MenuMenu = new System.Windows.Forms.MenuItem();
            this.MenuBuiltInDevice = new System.Windows.Forms.MenuItem();
            this.MenuCamera = new System.Windows.Forms.MenuItem();
            this.MenuWiFi = new System.Windows.Forms.MenuItem();
            this.MenuUSB = new System.Windows.Forms.MenuItem();
            this.MenuBluetooth = new System.Windows.Forms.MenuItem();
            this.MenuBluetoothGeneral = new System.Windows.Forms.MenuItem();
            this.MenuBluetoothAudio = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.MenuStorage = new System.Windows.Forms.MenuItem();
            this.MenuStorageName = new System.Windows.Forms.MenuItem();
            this.MenuSDCARD = new System.Windows.Forms.MenuItem();
            this.MenuPriority = new System.Windows.Forms.MenuItem();
            this.MenuSystem = new System.Windows.Forms.MenuItem();
            this.Panel_Priority = new System.Windows.Forms.Panel();
            this.Priority_Selector = new System.Windows.Forms.ComboBox();
            this.Priority_Selector_Label = new System.Windows.Forms.Label();
            this.Priority_Selector_Help = new System.Windows.Forms.PictureBox();
            this.Priority = new System.Windows.Forms.NumericUpDown();
            this.Priority_Label = new System.Windows.Forms.Label();
            this.Priority_BufferSize = new System.Windows.Forms.NumericUpDown();
            this.BufferSize_Label = new System.Windows.Forms.Label();
            this.CPUPriority_Help = new System.Windows.Forms.PictureBox();
            this.CPUPriority = new System.Windows.Forms.ComboBox();
            this.CPUPriority_Label = new System.Windows.Forms.Label();
            this.Panel_BluetoothAudio = new System.Windows.Forms.Panel();
            this.Bluetooth_A2DP_Label = new System.Windows.Forms.Label();
            this.Bluetooth_A2DP_BitPool_Selector = new System.Windows.Forms.ComboBox();
            this.Bluetooth_A2DP_BitPool = new System.Windows.Forms.NumericUpDown();
            this.Bluetooth_A2DP_BitPool_Label = new System.Windows.Forms.Label();
            this.Bluetooth_A2DP_SampleRate_Enable = new System.Windows.Forms.CheckBox();
            this.Bluetooth_A2DP_SampleRate = new System.Windows.Forms.NumericUpDown();
            this.Bluetooth_A2DP_SampleRate_Ksps_Label = new System.Windows.Forms.Label();
            this.Bluetooth_AudioGateway_Help = new System.Windows.Forms.PictureBox();
            this.Bluetooth_A2DP_UseJointStereo = new System.Windows.Forms.CheckBox();
            this.Bluetooth_A2DP_Help = new System.Windows.Forms.PictureBox();
            this.Bluetooth_AudioGateway_Capability = new System.Windows.Forms.NumericUpDown();
            this.Bluetooth_AudioGateway_Capability_Label = new System.Windows.Forms.Label();
            this.Bluetooth_AudioGateway_SupportCLI = new System.Windows.Forms.CheckBox();
            this.Bluetooth_AudioGateway_Label = new System.Windows.Forms.Label();
            this.Panel_Bluetooth = new System.Windows.Forms.Panel();
            this.Bluetooth_ActiveSyncEnable = new System.Windows.Forms.TextBox();
            this.Bluetooth_ActiveSyncEnable_Label = new System.Windows.Forms.Label();
            this.Bluetooth_ActiveSyncEnable_Help = new System.Windows.Forms.PictureBox();
            this.Bluetooth_ActiveSyncEnable_BTAS_Button = new System.Windows.Forms.Button();
            this.Bluetooth_LocalName = new System.Windows.Forms.TextBox();
            this.Bluetooth_LocalName_Help = new System.Windows.Forms.PictureBox();
            this.Bluetooth_LocalName_Label = new System.Windows.Forms.Label();
            this.Panel_StorageName = new System.Windows.Forms.Panel();
            this.StorageName_Selector = new System.Windows.Forms.ComboBox();
            this.StorageName_Selector_Label = new System.Windows.Forms.Label();
            this.StorageName_Help = new System.Windows.Forms.PictureBox();
            this.StorageName_Old = new System.Windows.Forms.TextBox();
            this.StorageName_Old_Label = new System.Windows.Forms.Label();
            this.StorageName = new System.Windows.Forms.TextBox();
            this.StorageName_Label = new System.Windows.Forms.Label();
            this.Panel_USB = new System.Windows.Forms.Panel();
            this.USBMode_Help = new System.Windows.Forms.PictureBox();
            this.USBMode_Selector = new System.Windows.Forms.ComboBox();
            this.USBMode_Label = new System.Windows.Forms.Label();
            this.Panel_About = new System.Windows.Forms.Panel();
            this.About_ThisAuthor = new System.Windows.Forms.Label();
            this.About_IconAuthor = new System.Windows.Forms.Label();
            this.About_IconThanx = new System.Windows.Forms.Label();
            this.About_ThisCorpration = new System.Windows.Forms.Label();
            this.HelpButton = new System.Windows.Forms.Button();
            this.About_ThisVersion = new System.Windows.Forms.Label();
            this.About_ThisName = new System.Windows.Forms.Label();
            this.Panel_WiFi = new System.Windows.Forms.Panel();
            this.ScanInterval_Help = new System.Windows.Forms.PictureBox();
            this.ScanInterval = new System.Windows.Forms.NumericUpDown();
            this.ScanInterval_Label = new System.Windows.Forms.Label();
            this.Panel_SDCARD = new System.Windows.Forms.Panel();
            this.SingleBlockWrites = new System.Windows.Forms.CheckBox();
            this.SingleBlockWrites_Help = new System.Windows.Forms.PictureBox();
            this.BlockTransferSize_KB_Label = new System.Windows.Forms.Label();
            this.BlockTransferSize_Label = new System.Windows.Forms.Label();
            this.BlockTransferSize = new System.Windows.Forms.NumericUpDown();
            this.IdleTimeout_msec_Label = new System.Windows.Forms.Label();
            this.IdleTimeout_Label = new System.Windows.Forms.Label();
            this.IdleTimeout = new System.Windows.Forms.NumericUpDown();
            this.Panel_Camera = new System.Windows.Forms.Panel();
            this.Camera_Quality_Calibration_Edge = new System.Windows.Forms.NumericUpDown();
            this.Camera_Quality_Calibration_Edge_Label = new System.Windows.Forms.Label();
            this.Camera_Quality_Help = new System.Windows.Forms.PictureBox();
            this.Camera_FileName_Label = new System.Windows.Forms.Label();
            this.Camera_Quality_Calibration_Label = new System.Windows.Forms.Label();
            this.Camera_Quality_Calibration_Gamma = new System.Windows.Forms.NumericUpDown();
            this.Camera_Quality_Calibration_Gamma_Label = new System.Windows.Forms.Label();
            this.Camera_Quality_Calibration_WhiteBalance = new System.Windows.Forms.NumericUpDown();
            this.Camera_Quality_Calibration_WhiteBalance_Label = new System.Windows.Forms.Label();
            this.FilePrefix = new System.Windows.Forms.TextBox();
            this.FilePrefix_Label = new System.Windows.Forms.Label();
            this.FileNumber = new System.Windows.Forms.NumericUpDown();
            this.FileNumber_Label = new System.Windows.Forms.Label();
            this.Camera_FileName_Help = new System.Windows.Forms.PictureBox();
            this.Panel_Storage = new System.Windows.Forms.Panel();
            this.DiskCache_Enable = new System.Windows.Forms.CheckBox();
            this.DiskCache_Label = new System.Windows.Forms.Label();
            this.DiskCache_Help = new System.Windows.Forms.PictureBox();
            this.DiskCache_FATFS = new System.Windows.Forms.NumericUpDown();
            this.DiskCache_FATFS_Label = new System.Windows.Forms.Label();
            this.DiskCache_ReplStore = new System.Windows.Forms.NumericUpDown();
            this.DiskCache_ReplStore_Label = new System.Windows.Forms.Label();
            this.DiskCache_Guess_MEM_Remains_Unit_Label = new System.Windows.Forms.Label();
            this.DiskCache_Guess_MEM_Remains = new System.Windows.Forms.TextBox();
            this.DiskCache_Guess_MEM_Remains_Label = new System.Windows.Forms.Label();
            this.WriteBack_Enable = new System.Windows.Forms.CheckBox();
            this.Panel_System = new System.Windows.Forms.Panel();
            this.RegisterFSRoot_Help = new System.Windows.Forms.PictureBox();
            this.RegisterFSRoot = new System.Windows.Forms.CheckBox();
            this.AlwaysUnloadDLL_Help = new System.Windows.Forms.PictureBox();
            this.AlwaysUnloadDLL = new System.Windows.Forms.CheckBox();
            this.Panel_Priority.SuspendLayout();
            this.Panel_BluetoothAudio.SuspendLayout();
            this.Panel_Bluetooth.SuspendLayout();
            this.Panel_StorageName.SuspendLayout();
            this.Panel_USB.SuspendLayout();
            this.Panel_About.SuspendLayout();
            this.Panel_WiFi.SuspendLayout();
            this.Panel_SDCARD.SuspendLayout();
            this.Panel_Camera.SuspendLayout();
            this.Panel_Storage.SuspendLayout();
            this.Panel_System.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.Add(this.MenuFile);
            this.mainMenu1.MenuItems.Add(this.MenuMenu);
            // 
            // MenuFile
            // 
            this.MenuFile.MenuItems.Add(this.MenuReload);
            this.MenuFile.MenuItems.Add(this.MenuSeperator1);
            this.MenuFile.MenuItems.Add(this.MenuLoadDefault);
            this.MenuFile.MenuItems.Add(this.MenuSeperator2);
            this.MenuFile.MenuItems.Add(this.MenuRegWrite);
            this.MenuFile.MenuItems.Add(this.MenuRegRead);
            this.MenuFile.MenuItems.Add(this.MenuSeperator3);
            this.MenuFile.MenuItems.Add(this.MenuChange_About);
            this.MenuFile.MenuItems.Add(this.MenuSeperator4);
            this.MenuFile.MenuItems.Add(this.MenuExit);
            this.MenuFile.Text = "ファイル";
            // 
            // MenuReload
            // 
            this.MenuReload.Text = "最新の情報に更新";
            this.MenuReload.Click += new System.EventHandler(this.MenuReload_Click);
            // 
            // MenuSeperator1
            // 
            this.MenuSeperator1.Text = "-";
            // 
            // MenuLoadDefault
            // 
            this.MenuLoadDefault.Text = "起動時の状態に戻す";
            this.MenuLoadDefault.Click += new System.EventHandler(this.MenuLoadDefault_Click);
            // 
            // MenuSeperator2
            // 
            this.MenuSeperator2.Text = "-";
            // 
            // MenuRegWrite
            // 
            this.MenuRegWrite.Text = "ファイルに保存する";
            this.MenuRegWrite.Click += new System.EventHandler(this.MenuRegWrite_Click);
            // 
            // MenuRegRead
            // 
            this.MenuRegRead.Text = "ファイルから読み込む";
            this.MenuRegRead.Click += new System.EventHandler(this.MenuRegRead_Click);
            // 
            // MenuSeperator3
            // 
            this.MenuSeperator3.Text = "-";
            // 
            // MenuChange_About
            // 
            this.MenuChange_About.Text = "バージョン情報";
            this.MenuChange_About.Click += new System.EventHandler(this.MenuChange_About_Click);
            // 
            // MenuSeperator4
            // 
            this.MenuSeperator4.Text = "-";
            // 
            // MenuExit
            // 
            this.MenuExit.Text = "終了";
            this.MenuExit.Click += new System.EventHandler(this.MenuExit_Click);
            // 
            // MenuMenu
            // 
            this.MenuMenu.MenuItems.Add(this.MenuBuiltInDevice);
            this.MenuMenu.MenuItems.Add(this.MenuUSB);
            this.MenuMenu.MenuItems.Add(this.MenuBluetooth);
            this.MenuMenu.MenuItems.Add(this.menuItem1);
            this.MenuMenu.MenuItems.Add(this.MenuPriority);
            this.MenuMenu.MenuItems.Add(this.MenuSystem);
            this.MenuMenu.Text = "メニュー";
            // 
            // MenuBuiltInDevice
            // 
            this.MenuBuiltInDevice.MenuItems.Add(this.MenuCamera);
            this.MenuBuiltInDevice.MenuItems.Add(this.MenuWiFi);
            this.MenuBuiltInDevice.Text = "内蔵デバイス";
            // 
            // MenuCamera
            // 
            this.MenuCamera.Text = "カメラ";
            this.MenuCamera.Click += new System.EventHandler(this.MenuCamera_Click);
            // 
            // MenuWiFi
            // 
            this.MenuWiFi.Text = "無線LAN";
            this.MenuWiFi.Click += new System.EventHandler(this.MenuWiFi_Click);
            // 
            // MenuUSB
            // 
            this.MenuUSB.Text = "USB";
            this.MenuUSB.Click += new System.EventHandler(this.MenuUSB_Click);
            // 
            // MenuBluetooth
            // 
            this.MenuBluetooth.MenuItems.Add(this.MenuBluetoothGeneral);
            this.MenuBluetooth.MenuItems.Add(this.MenuBluetoothAudio);
            this.MenuBluetooth.Text = "Bluetooth";
            // 
            // MenuBluetoothGeneral
            // 
            this.MenuBluetoothGeneral.Text = "全般";
            this.MenuBluetoothGeneral.Click += new System.EventHandler(this.MenuBluetoothGeneral_Click);
            // 
            // MenuBluetoothAudio
            // 
            this.MenuBluetoothAudio.Text = "オーディオ";
            this.MenuBluetoothAudio.Click += new System.EventHandler(this.MenuBluetoothAudio_Click);
            // 
            // menuItem1
            // 
            this.menuItem1.MenuItems.Add(this.MenuStorage);
            this.menuItem1.MenuItems.Add(this.MenuStorageName);
            this.menuItem1.MenuItems.Add(this.MenuSDCARD);
            this.menuItem1.Text = "ストレージ";
            // 
            // MenuStorage
            // 
            this.MenuStorage.Text = "ストレージ";
            this.MenuStorage.Click += new System.EventHandler(this.MenuStorage_Click);
            // 
            // MenuStorageName
            // 
            this.MenuStorageName.Text = "ストレージ名";
            this.MenuStorageName.Click += new System.EventHandler(this.MenuStorageName_Click);
            // 
            // MenuSDCARD
            // 
            this.MenuSDCARD.Text = "SD カード全般";
            this.MenuSDCARD.Click += new System.EventHandler(this.MenuSDCARD_Click);
            // 
            // MenuPriority
            // 
            this.MenuPriority.Text = "優先度";
            this.MenuPriority.Click += new System.EventHandler(this.MenuPriority_Click);
            // 
            // MenuSystem
            // 
            this.MenuSystem.Text = "システム";
            this.MenuSystem.Click += new System.EventHandler(this.MenuSystem_Click);
            // 
            // Panel_Priority
            // 
            this.Panel_Priority.Controls.Add(this.Priority_Selector);
            this.Panel_Priority.Controls.Add(this.Priority_Selector_Label);
            this.Panel_Priority.Controls.Add(this.Priority_Selector_Help);
            this.Panel_Priority.Controls.Add(this.Priority);
            this.Panel_Priority.Controls.Add(this.Priority_Label);
            this.Panel_Priority.Controls.Add(this.Priority_BufferSize);
            this.Panel_Priority.Controls.Add(this.BufferSize_Label);
            this.Panel_Priority.Controls.Add(this.CPUPriority_Help);
            this.Panel_Priority.Controls.Add(this.CPUPriority);
            this.Panel_Priority.Controls.Add(this.CPUPriority_Label);
            this.Panel_Priority.Location = new System.Drawing.Point(0, 0);
            this.Panel_Priority.Name = "Panel_Priority";
            this.Panel_Priority.Size = new System.Drawing.Size(240, 268);
            // 
            // Priority_Selector
            // 
            this.Priority_Selector.Location = new System.Drawing.Point(22, 37);
            this.Priority_Selector.Name = "Priority_Selector";
            this.Priority_Selector.Size = new System.Drawing.Size(190, 22);
            this.Priority_Selector.TabIndex = 0;
            this.Priority_Selector.SelectedIndexChanged += new System.EventHandler(this.Priority_Selector_SelectedIndexChanged);
            // 
            // Priority_Selector_Label
            // 
            this.Priority_Selector_Label.Location = new System.Drawing.Point(12, 17);
            this.Priority_Selector_Label.Name = "Priority_Selector_Label";
            this.Priority_Selector_Label.Size = new System.Drawing.Size(185, 20);
            this.Priority_Selector_Label.Text = "内蔵デバイスの優先度";
            // 
            // Priority_Selector_Help
            // 
            this.Priority_Selector_Help.Image = ((System.Drawing.Image)(resources.GetObject("Priority_Selector_Help.Image")));
            this.Priority_Selector_Help.Location = new System.Drawing.Point(210, 17);
            this.Priority_Selector_Help.Name = "Priority_Selector_Help";
            this.Priority_Selector_Help.Size = new System.Drawing.Size(16, 16);
            this.Priority_Selector_Help.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.Priority_Selector_Help.Click += new System.EventHandler(this.Priority_Selector_Help_Click);
            // 
            // Priority
            // 
            this.Priority.Enabled = false;
            this.Priority.Location = new System.Drawing.Point(143, 68);
            this.Priority.Maximum = new decimal(new int[] {
            32768,
            0,
            0,
            0});
            this.Priority.Name = "Priority";
            this.Priority.Size = new System.Drawing.Size(69, 22);
            this.Priority.TabIndex = 3;
            this.Priority.ValueChanged += new System.EventHandler(this.Priority_ValueChanged);
            // 
            // Priority_Label
            // 
            this.Priority_Label.Location = new System.Drawing.Point(22, 71);
            this.Priority_Label.Name = "Priority_Label";
            this.Priority_Label.Size = new System.Drawing.Size(100, 20);
            this.Priority_Label.Text = "優先度";
            // 
            // Priority_BufferSize
            // 
            this.Priority_BufferSize.Enabled = false;
            this.Priority_BufferSize.Location = new System.Drawing.Point(143, 97);
            this.Priority_BufferSize.Maximum = new decimal(new int[] {
            32768,
            0,
            0,
            0});
            this.Priority_BufferSize.Name = "Priority_BufferSize";
            this.Priority_BufferSize.Size = new System.Drawing.Size(69, 22);
            this.Priority_BufferSize.TabIndex = 5;
            this.Priority_BufferSize.ValueChanged += new System.EventHandler(this.BufferSize_ValueChanged);
            // 
            // BufferSize_Label
            // 
            this.BufferSize_Label.Location = new System.Drawing.Point(23, 100);
            this.BufferSize_Label.Name = "BufferSize_Label";
            this.BufferSize_Label.Size = new System.Drawing.Size(100, 20);
            this.BufferSize_Label.Text = "バッファサイズ";
            // 
            // CPUPriority_Help
            // 
            this.CPUPriority_Help.Image = ((System.Drawing.Image)(resources.GetObject("CPUPriority_Help.Image")));
            this.CPUPriority_Help.Location = new System.Drawing.Point(210, 136);
            this.CPUPriority_Help.Name = "CPUPriority_Help";
            this.CPUPriority_Help.Size = new System.Drawing.Size(16, 16);
            this.CPUPriority_Help.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.CPUPriority_Help.Click += new System.EventHandler(this.CPUPriority_Help_Click);
            // 
            // CPUPriority
            // 
            this.CPUPriority.Location = new System.Drawing.Point(22, 158);
            this.CPUPriority.Name = "CPUPriority";
            this.CPUPriority.Size = new System.Drawing.Size(190, 22);
            this.CPUPriority.TabIndex = 8;
            this.CPUPriority.SelectedIndexChanged += new System.EventHandler(this.CPUPriority_SelectedIndexChanged);
            // 
            // CPUPriority_Label
            // 
            this.CPUPriority_Label.Location = new System.Drawing.Point(12, 135);
            this.CPUPriority_Label.Name = "CPUPriority_Label";
            this.CPUPriority_Label.Size = new System.Drawing.Size(185, 20);
            this.CPUPriority_Label.Text = "CPU の優先度";
            // 
            // Panel_BluetoothAudio
            // 
            this.Panel_BluetoothAudio.Controls.Add(this.Bluetooth_A2DP_Label);
            this.Panel_BluetoothAudio.Controls.Add(this.Bluetooth_A2DP_BitPool_Selector);
            this.Panel_BluetoothAudio.Controls.Add(this.Bluetooth_A2DP_BitPool);
            this.Panel_BluetoothAudio.Controls.Add(this.Bluetooth_A2DP_BitPool_Label);
            this.Panel_BluetoothAudio.Controls.Add(this.Bluetooth_A2DP_SampleRate_Enable);
            this.Panel_BluetoothAudio.Controls.Add(this.Bluetooth_A2DP_SampleRate);
            this.Panel_BluetoothAudio.Controls.Add(this.Bluetooth_A2DP_SampleRate_Ksps_Label);
            this.Panel_BluetoothAudio.Controls.Add(this.Bluetooth_AudioGateway_Help);
            this.Panel_BluetoothAudio.Controls.Add(this.Bluetooth_A2DP_UseJointStereo);
            this.Panel_BluetoothAudio.Controls.Add(this.Bluetooth_A2DP_Help);
            this.Panel_BluetoothAudio.Controls.Add(this.Bluetooth_AudioGateway_Capability);
            this.Panel_BluetoothAudio.Controls.Add(this.Bluetooth_AudioGateway_Capability_Label);
            this.Panel_BluetoothAudio.Controls.Add(this.Bluetooth_AudioGateway_SupportCLI);
            this.Panel_BluetoothAudio.Controls.Add(this.Bluetooth_AudioGateway_Label);
            this.Panel_BluetoothAudio.Location = new System.Drawing.Point(0, 0);
            this.Panel_BluetoothAudio.Name = "Panel_BluetoothAudio";
            this.Panel_BluetoothAudio.Size = new System.Drawing.Size(240, 268);
            // 
            // Bluetooth_A2DP_Label
            // 
            this.Bluetooth_A2DP_Label.Location = new System.Drawing.Point(12, 17);
            this.Bluetooth_A2DP_Label.Name = "Bluetooth_A2DP_Label";
            this.Bluetooth_A2DP_Label.Size = new System.Drawing.Size(192, 20);
            this.Bluetooth_A2DP_Label.Text = "A2DP";
            // 
            // Bluetooth_A2DP_BitPool_Selector
            // 
            this.Bluetooth_A2DP_BitPool_Selector.Location = new System.Drawing.Point(32, 61);
            this.Bluetooth_A2DP_BitPool_Selector.Name = "Bluetooth_A2DP_BitPool_Selector";
            this.Bluetooth_A2DP_BitPool_Selector.Size = new System.Drawing.Size(136, 22);
            this.Bluetooth_A2DP_BitPool_Selector.TabIndex = 1;
            this.Bluetooth_A2DP_BitPool_Selector.SelectedIndexChanged += new System.EventHandler(this.Bluetooth_A2DP_BitPool_Selector_SelectedIndexChanged);
            // 
            // Bluetooth_A2DP_BitPool
            // 
            this.Bluetooth_A2DP_BitPool.Location = new System.Drawing.Point(174, 61);
            this.Bluetooth_A2DP_BitPool.Maximum = new decimal(new int[] {
            128,
            0,
            0,
            0});
            this.Bluetooth_A2DP_BitPool.Name = "Bluetooth_A2DP_BitPool";
            this.Bluetooth_A2DP_BitPool.Size = new System.Drawing.Size(55, 22);
            this.Bluetooth_A2DP_BitPool.TabIndex = 2;
            this.Bluetooth_A2DP_BitPool.ValueChanged += new System.EventHandler(this.Bluetooth_A2DP_BitPool_ValueChanged);
            // 
            // Bluetooth_A2DP_BitPool_Label
            // 
            this.Bluetooth_A2DP_BitPool_Label.Location = new System.Drawing.Point(22, 40);
            this.Bluetooth_A2DP_BitPool_Label.Name = "Bluetooth_A2DP_BitPool_Label";
            this.Bluetooth_A2DP_BitPool_Label.Size = new System.Drawing.Size(125, 20);
            this.Bluetooth_A2DP_BitPool_Label.Text = "音質を設定";
            // 
            // Bluetooth_A2DP_SampleRate_Enable
            // 
            this.Bluetooth_A2DP_SampleRate_Enable.Location = new System.Drawing.Point(22, 94);
            this.Bluetooth_A2DP_SampleRate_Enable.Name = "Bluetooth_A2DP_SampleRate_Enable";
            this.Bluetooth_A2DP_SampleRate_Enable.Size = new System.Drawing.Size(106, 20);
            this.Bluetooth_A2DP_SampleRate_Enable.TabIndex = 4;
            this.Bluetooth_A2DP_SampleRate_Enable.Text = "サンプルレート";
            this.Bluetooth_A2DP_SampleRate_Enable.Click += new System.EventHandler(this.Bluetooth_A2DP_SampleRate_Enable_Click);
            // 
            // Bluetooth_A2DP_SampleRate
            // 
            this.Bluetooth_A2DP_SampleRate.Location = new System.Drawing.Point(128, 92);
            this.Bluetooth_A2DP_SampleRate.Maximum = new decimal(new int[] {
            1280,
            0,
            0,
            0});
            this.Bluetooth_A2DP_SampleRate.Minimum = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.Bluetooth_A2DP_SampleRate.Name = "Bluetooth_A2DP_SampleRate";
            this.Bluetooth_A2DP_SampleRate.Size = new System.Drawing.Size(61, 22);
            this.Bluetooth_A2DP_SampleRate.TabIndex = 5;
            this.Bluetooth_A2DP_SampleRate.Value = new decimal(new int[] {
            480,
            0,
            0,
            0});
            this.Bluetooth_A2DP_SampleRate.ValueChanged += new System.EventHandler(this.Bluetooth_A2DP_SampleRate_ValueChanged);
            // 
            // Bluetooth_A2DP_SampleRate_Ksps_Label
            // 
            this.Bluetooth_A2DP_SampleRate_Ksps_Label.Location = new System.Drawing.Point(195, 97);
            this.Bluetooth_A2DP_SampleRate_Ksps_Label.Name = "Bluetooth_A2DP_SampleRate_Ksps_Label";
            this.Bluetooth_A2DP_SampleRate_Ksps_Label.Size = new System.Drawing.Size(41, 20);
            this.Bluetooth_A2DP_SampleRate_Ksps_Label.Text = "00 Hz";
            // 
            // Bluetooth_AudioGateway_Help
            // 
            this.Bluetooth_AudioGateway_Help.Image = ((System.Drawing.Image)(resources.GetObject("Bluetooth_AudioGateway_Help.Image")));
            this.Bluetooth_AudioGateway_Help.Location = new System.Drawing.Point(210, 157);
            this.Bluetooth_AudioGateway_Help.Name = "Bluetooth_AudioGateway_Help";
            this.Bluetooth_AudioGateway_Help.Size = new System.Drawing.Size(16, 16);
            this.Bluetooth_AudioGateway_Help.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.Bluetooth_AudioGateway_Help.Click += new System.EventHandler(this.Bluetooth_AudioGateway_Help_Click);
            // 
            // Bluetooth_A2DP_UseJointStereo
            // 
            this.Bluetooth_A2DP_UseJointStereo.Location = new System.Drawing.Point(22, 122);
            this.Bluetooth_A2DP_UseJointStereo.Name = "Bluetooth_A2DP_UseJointStereo";
            this.Bluetooth_A2DP_UseJointStereo.Size = new System.Drawing.Size(211, 20);
            this.Bluetooth_A2DP_UseJointStereo.TabIndex = 8;
            this.Bluetooth_A2DP_UseJointStereo.Text = "ステレオを有効にする";
            this.Bluetooth_A2DP_UseJointStereo.Click += new System.EventHandler(this.Bluetooth_A2DP_UseJointStereo_Click);
            // 
            // Bluetooth_A2DP_Help
            // 
            this.Bluetooth_A2DP_Help.Image = ((System.Drawing.Image)(resources.GetObject("Bluetooth_A2DP_Help.Image")));
            this.Bluetooth_A2DP_Help.Location = new System.Drawing.Point(210, 17);
            this.Bluetooth_A2DP_Help.Name = "Bluetooth_A2DP_Help";
            this.Bluetooth_A2DP_Help.Size = new System.Drawing.Size(16, 16);
            this.Bluetooth_A2DP_Help.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.Bluetooth_A2DP_Help.Click += new System.EventHandler(this.Bluetooth_A2DP_Help_Click);
            // 
            // Bluetooth_AudioGateway_Capability
            // 
            this.Bluetooth_AudioGateway_Capability.Location = new System.Drawing.Point(147, 176);
            this.Bluetooth_AudioGateway_Capability.Maximum = new decimal(new int[] {
            16383,
            0,
            0,
            0});
            this.Bluetooth_AudioGateway_Capability.Name = "Bluetooth_AudioGateway_Capability";
            this.Bluetooth_AudioGateway_Capability.Size = new System.Drawing.Size(86, 22);
            this.Bluetooth_AudioGateway_Capability.TabIndex = 10;
            this.Bluetooth_AudioGateway_Capability.ValueChanged += new System.EventHandler(this.Bluetooth_AudioGateway_Capability_ValueChanged);
            // 
            // Bluetooth_AudioGateway_Capability_Label
            // 
            this.Bluetooth_AudioGateway_Capability_Label.Location = new System.Drawing.Point(22, 180);
            this.Bluetooth_AudioGateway_Capability_Label.Name = "Bluetooth_AudioGateway_Capability_Label";
            this.Bluetooth_AudioGateway_Capability_Label.Size = new System.Drawing.Size(119, 20);
            this.Bluetooth_AudioGateway_Capability_Label.Text = "特性 ( Capability )";
            // 
            // Bluetooth_AudioGateway_SupportCLI
            // 
            this.Bluetooth_AudioGateway_SupportCLI.Location = new System.Drawing.Point(22, 200);
            this.Bluetooth_AudioGateway_SupportCLI.Name = "Bluetooth_AudioGateway_SupportCLI";
            this.Bluetooth_AudioGateway_SupportCLI.Size = new System.Drawing.Size(214, 20);
            this.Bluetooth_AudioGateway_SupportCLI.TabIndex = 12;
            this.Bluetooth_AudioGateway_SupportCLI.Text = "HPF でボイスダイアルを有効";
            this.Bluetooth_AudioGateway_SupportCLI.Click += new System.EventHandler(this.Bluetooth_AudioGateway_SupportCLI_Click);
            // 
            // Bluetooth_AudioGateway_Label
            // 
            this.Bluetooth_AudioGateway_Label.Location = new System.Drawing.Point(12, 157);
            this.Bluetooth_AudioGateway_Label.Name = "Bluetooth_AudioGateway_Label";
            this.Bluetooth_AudioGateway_Label.Size = new System.Drawing.Size(192, 20);
            this.Bluetooth_AudioGateway_Label.Text = "Audio Gateway";
            // 
            // Panel_Bluetooth
            // 
            this.Panel_Bluetooth.Controls.Add(this.Bluetooth_ActiveSyncEnable);
            this.Panel_Bluetooth.Controls.Add(this.Bluetooth_ActiveSyncEnable_Label);
            this.Panel_Bluetooth.Controls.Add(this.Bluetooth_ActiveSyncEnable_Help);
            this.Panel_Bluetooth.Controls.Add(this.Bluetooth_ActiveSyncEnable_BTAS_Button);
            this.Panel_Bluetooth.Controls.Add(this.Bluetooth_LocalName);
            this.Panel_Bluetooth.Controls.Add(this.Bluetooth_LocalName_Help);
            this.Panel_Bluetooth.Controls.Add(this.Bluetooth_LocalName_Label);
            this.Panel_Bluetooth.Location = new System.Drawing.Point(0, 0);
            this.Panel_Bluetooth.Name = "Panel_Bluetooth";
            this.Panel_Bluetooth.Size = new System.Drawing.Size(240, 268);
            // 
            // Bluetooth_ActiveSyncEnable
            // 
            this.Bluetooth_ActiveSyncEnable.Location = new System.Drawing.Point(22, 40);
            this.Bluetooth_ActiveSyncEnable.Name = "Bluetooth_ActiveSyncEnable";
            this.Bluetooth_ActiveSyncEnable.Size = new System.Drawing.Size(172, 21);
            this.Bluetooth_ActiveSyncEnable.TabIndex = 0;
            this.Bluetooth_ActiveSyncEnable.Text = "BT AS";
            this.Bluetooth_ActiveSyncEnable.TextChanged += new System.EventHandler(this.Bluetooth_ActiveSyncEnable_TextChanged);
            // 
            // Bluetooth_ActiveSyncEnable_Label
            // 
            this.Bluetooth_ActiveSyncEnable_Label.Location = new System.Drawing.Point(12, 17);
            this.Bluetooth_ActiveSyncEnable_Label.Name = "Bluetooth_ActiveSyncEnable_Label";
            this.Bluetooth_ActiveSyncEnable_Label.Size = new System.Drawing.Size(192, 20);
            this.Bluetooth_ActiveSyncEnable_Label.Text = "ActiveSync を有効にする文字列";
            // 
            // Bluetooth_ActiveSyncEnable_Help
            // 
            this.Bluetooth_ActiveSyncEnable_Help.Image = ((System.Drawing.Image)(resources.GetObject("Bluetooth_ActiveSyncEnable_Help.Image")));
            this.Bluetooth_ActiveSyncEnable_Help.Location = new System.Drawing.Point(210, 17);
            this.Bluetooth_ActiveSyncEnable_Help.Name = "Bluetooth_ActiveSyncEnable_Help";
            this.Bluetooth_ActiveSyncEnable_Help.Size = new System.Drawing.Size(16, 16);
            this.Bluetooth_ActiveSyncEnable_Help.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.Bluetooth_ActiveSyncEnable_Help.Click += new System.EventHandler(this.Bluetooth_ActiveSyncEnable_Help_Click);
            // 
            // Bluetooth_ActiveSyncEnable_BTAS_Button
            // 
            this.Bluetooth_ActiveSyncEnable_BTAS_Button.Location = new System.Drawing.Point(200, 40);
            this.Bluetooth_ActiveSyncEnable_BTAS_Button.Name = "Bluetooth_ActiveSyncEnable_BTAS_Button";
            this.Bluetooth_ActiveSyncEnable_BTAS_Button.Size = new System.Drawing.Size(20, 20);
            this.Bluetooth_ActiveSyncEnable_BTAS_Button.TabIndex = 3;
            this.Bluetooth_ActiveSyncEnable_BTAS_Button.Click += new System.EventHandler(this.Bluetooth_ActiveSyncEnable_BTAS_Button_Click);
            // 
            // Bluetooth_LocalName
            // 
            this.Bluetooth_LocalName.Location = new System.Drawing.Point(22, 89);
            this.Bluetooth_LocalName.Name = "Bluetooth_LocalName";
            this.Bluetooth_LocalName.Size = new System.Drawing.Size(172, 21);
            this.Bluetooth_LocalName.TabIndex = 4;
            this.Bluetooth_LocalName.TextChanged += new System.EventHandler(this.Bluetooth_LocalName_TextChanged);
            // 
            // Bluetooth_LocalName_Help
            // 
            this.Bluetooth_LocalName_Help.Image = ((System.Drawing.Image)(resources.GetObject("Bluetooth_LocalName_Help.Image")));
            this.Bluetooth_LocalName_Help.Location = new System.Drawing.Point(210, 71);
            this.Bluetooth_LocalName_Help.Name = "Bluetooth_LocalName_Help";
            this.Bluetooth_LocalName_Help.Size = new System.Drawing.Size(16, 16);
            this.Bluetooth_LocalName_Help.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.Bluetooth_LocalName_Help.Click += new System.EventHandler(this.Bluetooth_LocalName_Help_Click);
            // 
            // Bluetooth_LocalName_Label
            // 
            this.Bluetooth_LocalName_Label.Location = new System.Drawing.Point(12, 68);
            this.Bluetooth_LocalName_Label.Name = "Bluetooth_LocalName_Label";
            this.Bluetooth_LocalName_Label.Size = new System.Drawing.Size(192, 20);
            this.Bluetooth_LocalName_Label.Text = "ローカル名";
            // 
            // Panel_StorageName
            // 
            this.Panel_StorageName.Controls.Add(this.StorageName_Selector);
            this.Panel_StorageName.Controls.Add(this.StorageName_Selector_Label);
            this.Panel_StorageName.Controls.Add(this.StorageName_Help);
            this.Panel_StorageName.Controls.Add(this.StorageName_Old);
            this.Panel_StorageName.Controls.Add(this.StorageName_Old_Label);
            this.Panel_StorageName.Controls.Add(this.StorageName);
            this.Panel_StorageName.Controls.Add(this.StorageName_Label);
            this.Panel_StorageName.Location = new System.Drawing.Point(0, 0);
            this.Panel_StorageName.Name = "Panel_StorageName";
            this.Panel_StorageName.Size = new System.Drawing.Size(240, 268);
            // 
            // StorageName_Selector
            // 
            this.StorageName_Selector.Location = new System.Drawing.Point(22, 51);
            this.StorageName_Selector.Name = "StorageName_Selector";
            this.StorageName_Selector.Size = new System.Drawing.Size(190, 22);
            this.StorageName_Selector.TabIndex = 0;
            this.StorageName_Selector.SelectedIndexChanged += new System.EventHandler(this.StorageName_Selector_SelectedIndexChanged);
            // 
            // StorageName_Selector_Label
            // 
            this.StorageName_Selector_Label.Location = new System.Drawing.Point(12, 26);
            this.StorageName_Selector_Label.Name = "StorageName_Selector_Label";
            this.StorageName_Selector_Label.Size = new System.Drawing.Size(165, 20);
            this.StorageName_Selector_Label.Text = "ストレージ名";
            // 
            // StorageName_Help
            // 
            this.StorageName_Help.Image = ((System.Drawing.Image)(resources.GetObject("StorageName_Help.Image")));
            this.StorageName_Help.Location = new System.Drawing.Point(210, 17);
            this.StorageName_Help.Name = "StorageName_Help";
            this.StorageName_Help.Size = new System.Drawing.Size(16, 16);
            this.StorageName_Help.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.StorageName_Help.Click += new System.EventHandler(this.StorageName_Help_Click);
            // 
            // StorageName_Old
            // 
            this.StorageName_Old.Location = new System.Drawing.Point(83, 86);
            this.StorageName_Old.Name = "StorageName_Old";
            this.StorageName_Old.ReadOnly = true;
            this.StorageName_Old.Size = new System.Drawing.Size(129, 21);
            this.StorageName_Old.TabIndex = 3;
            // 
            // StorageName_Old_Label
            // 
            this.StorageName_Old_Label.Location = new System.Drawing.Point(22, 88);
            this.StorageName_Old_Label.Name = "StorageName_Old_Label";
            this.StorageName_Old_Label.Size = new System.Drawing.Size(58, 20);
            this.StorageName_Old_Label.Text = "旧";
            // 
            // StorageName
            // 
            this.StorageName.Location = new System.Drawing.Point(83, 111);
            this.StorageName.Name = "StorageName";
            this.StorageName.Size = new System.Drawing.Size(129, 21);
            this.StorageName.TabIndex = 5;
            this.StorageName.TextChanged += new System.EventHandler(this.StorageName_TextChanged);
            // 
            // StorageName_Label
            // 
            this.StorageName_Label.Location = new System.Drawing.Point(22, 112);
            this.StorageName_Label.Name = "StorageName_Label";
            this.StorageName_Label.Size = new System.Drawing.Size(58, 20);
            this.StorageName_Label.Text = "新";
            // 
            // Panel_USB
            // 
            this.Panel_USB.Controls.Add(this.USBMode_Help);
            this.Panel_USB.Controls.Add(this.USBMode_Selector);
            this.Panel_USB.Controls.Add(this.USBMode_Label);
            this.Panel_USB.Location = new System.Drawing.Point(0, 0);
            this.Panel_USB.Name = "Panel_USB";
            this.Panel_USB.Size = new System.Drawing.Size(240, 268);
            // 
            // USBMode_Help
            // 
            this.USBMode_Help.Image = ((System.Drawing.Image)(resources.GetObject("USBMode_Help.Image")));
            this.USBMode_Help.Location = new System.Drawing.Point(210, 17);
            this.USBMode_Help.Name = "USBMode_Help";
            this.USBMode_Help.Size = new System.Drawing.Size(16, 16);
            this.USBMode_Help.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.USBMode_Help.Click += new System.EventHandler(this.USBMode_Help_Click);
            // 
            // USBMode_Selector
            // 
            this.USBMode_Selector.Location = new System.Drawing.Point(22, 37);
            this.USBMode_Selector.Name = "USBMode_Selector";
            this.USBMode_Selector.Size = new System.Drawing.Size(190, 22);
            this.USBMode_Selector.TabIndex = 1;
            this.USBMode_Selector.SelectedIndexChanged += new System.EventHandler(this.USBMode_Selector_SelectedIndexChanged);
            // 
            // USBMode_Label
            // 
            this.USBMode_Label.Location = new System.Drawing.Point(12, 17);
            this.USBMode_Label.Name = "USBMode_Label";
            this.USBMode_Label.Size = new System.Drawing.Size(165, 20);
            this.USBMode_Label.Text = "USB モード";
            // 
            // Panel_About
            // 
            this.Panel_About.Controls.Add(this.About_ThisAuthor);
            this.Panel_About.Controls.Add(this.About_IconAuthor);
            this.Panel_About.Controls.Add(this.About_IconThanx);
            this.Panel_About.Controls.Add(this.About_ThisCorpration);
            this.Panel_About.Controls.Add(this.HelpButton);
            this.Panel_About.Controls.Add(this.About_ThisVersion);
            this.Panel_About.Controls.Add(this.About_ThisName);
            this.Panel_About.Location = new System.Drawing.Point(0, 0);
            this.Panel_About.Name = "Panel_About";
            this.Panel_About.Size = new System.Drawing.Size(240, 268);
            // 
            // About_ThisAuthor
            // 
            this.About_ThisAuthor.Location = new System.Drawing.Point(53, 92);
            this.About_ThisAuthor.Name = "About_ThisAuthor";
            this.About_ThisAuthor.Size = new System.Drawing.Size(167, 20);
            this.About_ThisAuthor.Text = "Taro Example";
            // 
            // About_IconAuthor
            // 
            this.About_IconAuthor.Location = new System.Drawing.Point(53, 140);
            this.About_IconAuthor.Name = "About_IconAuthor";
            this.About_IconAuthor.Size = new System.Drawing.Size(167, 20);
            this.About_IconAuthor.Text = "Icon Maker Example";
            // 
            // About_IconThanx
            // 
            this.About_IconThanx.Location = new System.Drawing.Point(30, 120);
            this.About_IconThanx.Name = "About_IconThanx";
            this.About_IconThanx.Size = new System.Drawing.Size(199, 20);
            this.About_IconThanx.Text = "アイコン制作 - Thanx!";
            // 
            // About_ThisCorpration
            // 
            this.About_ThisCorpration.Location = new System.Drawing.Point(53, 72);
            this.About_ThisCorpration.Name = "About_ThisCorpration";
            this.About_ThisCorpration.Size = new System.Drawing.Size(167, 20);
            this.About_ThisCorpration.Text = "Example Labs 管理者";
            // 
            // HelpButton
            // 
            this.HelpButton.Location = new System.Drawing.Point(83, 171);
            this.HelpButton.Name = "HelpButton";
            this.HelpButton.Size = new System.Drawing.Size(72, 20);
            this.HelpButton.TabIndex = 4;
            this.HelpButton.Text = "Help";
            this.HelpButton.Click += new System.EventHandler(this.HelpButton_Click);
            // 
            // About_ThisVersion
            // 
            this.About_ThisVersion.Location = new System.Drawing.Point(53, 52);
            this.About_ThisVersion.Name = "About_ThisVersion";
            this.About_ThisVersion.Size = new System.Drawing.Size(176, 20);
            this.About_ThisVersion.Text = "-";
            // 
            // About_ThisName
            // 
            this.About_ThisName.Location = new System.Drawing.Point(22, 27);
            this.About_ThisName.Name = "About_ThisName";
            this.About_ThisName.Size = new System.Drawing.Size(207, 20);
            this.About_ThisName.Text = "Pocket の手 -  デバイス設定";
            // 
            // Panel_WiFi
            // 
            this.Panel_WiFi.Controls.Add(this.ScanInterval_Help);
            this.Panel_WiFi.Controls.Add(this.ScanInterval);
            this.Panel_WiFi.Controls.Add(this.ScanInterval_Label);
            this.Panel_WiFi.Location = new System.Drawing.Point(0, 0);
            this.Panel_WiFi.Name = "Panel_WiFi";
            this.Panel_WiFi.Size = new System.Drawing.Size(240, 268);
            // 
            // ScanInterval_Help
            // 
            this.ScanInterval_Help.Image = ((System.Drawing.Image)(resources.GetObject("ScanInterval_Help.Image")));
            this.ScanInterval_Help.Location = new System.Drawing.Point(210, 17);
            this.ScanInterval_Help.Name = "ScanInterval_Help";
            this.ScanInterval_Help.Size = new System.Drawing.Size(16, 16);
            this.ScanInterval_Help.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.ScanInterval_Help.Click += new System.EventHandler(this.ScanInterval_Help_Click);
            // 
            // ScanInterval
            // 
            this.ScanInterval.Location = new System.Drawing.Point(22, 40);
            this.ScanInterval.Maximum = new decimal(new int[] {
            32767,
            0,
            0,
            0});
            this.ScanInterval.Name = "ScanInterval";
            this.ScanInterval.Size = new System.Drawing.Size(100, 22);
            this.ScanInterval.TabIndex = 1;
            this.ScanInterval.Value = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.ScanInterval.ValueChanged += new System.EventHandler(this.ScanInterval_ValueChanged);
            // 
            // ScanInterval_Label
            // 
            this.ScanInterval_Label.Location = new System.Drawing.Point(12, 17);
            this.ScanInterval_Label.Name = "ScanInterval_Label";
            this.ScanInterval_Label.Size = new System.Drawing.Size(143, 20);
            this.ScanInterval_Label.Text = "スキャンインターバル";

            // 
            // Panel_SDCARD
            // 
            this.Panel_SDCARD.Controls.Add(this.SingleBlockWrites);
            this.Panel_SDCARD.Controls.Add(this.SingleBlockWrites_Help);
            this.Panel_SDCARD.Controls.Add(this.BlockTransferSize_KB_Label);
            this.Panel_SDCARD.Controls.Add(this.BlockTransferSize_Label);
            this.Panel_SDCARD.Controls.Add(this.BlockTransferSize);
            this.Panel_SDCARD.Controls.Add(this.IdleTimeout_msec_Label);
            this.Panel_SDCARD.Controls.Add(this.IdleTimeout_Label);
            this.Panel_SDCARD.Controls.Add(this.IdleTimeout);
            this.Panel_SDCARD.Location = new System.Drawing.Point(0, 0);
            this.Panel_SDCARD.Name = "Panel_SDCARD";
            this.Panel_SDCARD.Size = new System.Drawing.Size(240, 268);
            // 
            // SingleBlockWrites
            // 
            this.SingleBlockWrites.Location = new System.Drawing.Point(12, 17);
            this.SingleBlockWrites.Name = "SingleBlockWrites";
            this.SingleBlockWrites.Size = new System.Drawing.Size(198, 20);
            this.SingleBlockWrites.TabIndex = 0;
            this.SingleBlockWrites.Text = "シングルブロック転送を有効";
            this.SingleBlockWrites.Click += new System.EventHandler(this.SingleBlockWrites_Click);
            // 
            // SingleBlockWrites_Help
            // 
            this.SingleBlockWrites_Help.Image = ((System.Drawing.Image)(resources.GetObject("SingleBlockWrites_Help.Image")));
            this.SingleBlockWrites_Help.Location = new System.Drawing.Point(210, 17);
            this.SingleBlockWrites_Help.Name = "SingleBlockWrites_Help";
            this.SingleBlockWrites_Help.Size = new System.Drawing.Size(16, 16);
            this.SingleBlockWrites_Help.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.SingleBlockWrites_Help.Click += new System.EventHandler(this.SingleBlockWrites_Help_Click);
            // 
            // BlockTransferSize_KB_Label
            // 
            this.BlockTransferSize_KB_Label.Location = new System.Drawing.Point(168, 85);
            this.BlockTransferSize_KB_Label.Name = "BlockTransferSize_KB_Label";
            this.BlockTransferSize_KB_Label.Size = new System.Drawing.Size(44, 20);
            this.BlockTransferSize_KB_Label.Text = "KB";
            // 
            // BlockTransferSize_Label
            // 
            this.BlockTransferSize_Label.Location = new System.Drawing.Point(14, 59);
            this.BlockTransferSize_Label.Name = "BlockTransferSize_Label";
            this.BlockTransferSize_Label.Size = new System.Drawing.Size(109, 20);
            this.BlockTransferSize_Label.Text = "ブロック転送サイズ";
            // 
            // BlockTransferSize
            // 
            this.BlockTransferSize.Increment = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.BlockTransferSize.Location = new System.Drawing.Point(53, 83);
            this.BlockTransferSize.Maximum = new decimal(new int[] {
            256,
            0,
            0,
            0});
            this.BlockTransferSize.Name = "BlockTransferSize";
            this.BlockTransferSize.Size = new System.Drawing.Size(102, 22);
            this.BlockTransferSize.TabIndex = 4;
            this.BlockTransferSize.ValueChanged += new System.EventHandler(this.BlockTransferSize_ValueChanged);
            // 
            // IdleTimeout_msec_Label
            // 
            this.IdleTimeout_msec_Label.Location = new System.Drawing.Point(168, 148);
            this.IdleTimeout_msec_Label.Name = "IdleTimeout_msec_Label";
            this.IdleTimeout_msec_Label.Size = new System.Drawing.Size(44, 20);
            this.IdleTimeout_msec_Label.Text = "msec";
            // 
            // IdleTimeout_Label
            // 
            this.IdleTimeout_Label.Location = new System.Drawing.Point(14, 120);
            this.IdleTimeout_Label.Name = "IdleTimeout_Label";
            this.IdleTimeout_Label.Size = new System.Drawing.Size(109, 20);
            this.IdleTimeout_Label.Text = "アイドルタイムアウト";
            // 
            // IdleTimeout
            // 
            this.IdleTimeout.Increment = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.IdleTimeout.Location = new System.Drawing.Point(53, 146);
            this.IdleTimeout.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.IdleTimeout.Name = "IdleTimeout";
            this.IdleTimeout.Size = new System.Drawing.Size(102, 22);
            this.IdleTimeout.TabIndex = 7;
            this.IdleTimeout.ValueChanged += new System.EventHandler(this.IdleTimeout_ValueChanged);
            // 
            // Panel_Camera
            // 
            this.Panel_Camera.Controls.Add(this.Camera_Quality_Calibration_Edge);
            this.Panel_Camera.Controls.Add(this.Camera_Quality_Calibration_Edge_Label);
            this.Panel_Camera.Controls.Add(this.Camera_Quality_Help);
            this.Panel_Camera.Controls.Add(this.Camera_FileName_Label);
            this.Panel_Camera.Controls.Add(this.Camera_Quality_Calibration_Label);
            this.Panel_Camera.Controls.Add(this.Camera_Quality_Calibration_Gamma);
            this.Panel_Camera.Controls.Add(this.Camera_Quality_Calibration_Gamma_Label);
            this.Panel_Camera.Controls.Add(this.Camera_Quality_Calibration_WhiteBalance);
            this.Panel_Camera.Controls.Add(this.Camera_Quality_Calibration_WhiteBalance_Label);
            this.Panel_Camera.Controls.Add(this.FilePrefix);
            this.Panel_Camera.Controls.Add(this.FilePrefix_Label);
            this.Panel_Camera.Controls.Add(this.FileNumber);
            this.Panel_Camera.Controls.Add(this.FileNumber_Label);
            this.Panel_Camera.Controls.Add(this.Camera_FileName_Help);
            this.Panel_Camera.Location = new System.Drawing.Point(0, 0);
            this.Panel_Camera.Name = "Panel_Camera";
            this.Panel_Camera.Size = new System.Drawing.Size(240, 268);
            // 
            // Camera_Quality_Calibration_Edge
            // 
            this.Camera_Quality_Calibration_Edge.Location = new System.Drawing.Point(143, 35);
            this.Camera_Quality_Calibration_Edge.Maximum = new decimal(new int[] {
            32767,
            0,
            0,
            0});
            this.Camera_Quality_Calibration_Edge.Name = "Camera_Quality_Calibration_Edge";
            this.Camera_Quality_Calibration_Edge.Size = new System.Drawing.Size(77, 22);
            this.Camera_Quality_Calibration_Edge.TabIndex = 0;
            this.Camera_Quality_Calibration_Edge.ValueChanged += new System.EventHandler(this.Camera_Quality_Calibration_Edge_ValueChanged);
            // 
            // Camera_Quality_Calibration_Edge_Label
            // 
            this.Camera_Quality_Calibration_Edge_Label.Location = new System.Drawing.Point(22, 37);
            this.Camera_Quality_Calibration_Edge_Label.Name = "Camera_Quality_Calibration_Edge_Label";
            this.Camera_Quality_Calibration_Edge_Label.Size = new System.Drawing.Size(115, 20);
            this.Camera_Quality_Calibration_Edge_Label.Text = "エッジ";
            // 
            // Camera_Quality_Help
            // 
            this.Camera_Quality_Help.Image = ((System.Drawing.Image)(resources.GetObject("Camera_Quality_Help.Image")));
            this.Camera_Quality_Help.Location = new System.Drawing.Point(210, 17);
            this.Camera_Quality_Help.Name = "Camera_Quality_Help";
            this.Camera_Quality_Help.Size = new System.Drawing.Size(16, 16);
            this.Camera_Quality_Help.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.Camera_Quality_Help.Click += new System.EventHandler(this.Camera_Quality_Help_Click);
            // 
            // Camera_FileName_Label
            // 
            this.Camera_FileName_Label.Location = new System.Drawing.Point(12, 120);
            this.Camera_FileName_Label.Name = "Camera_FileName_Label";
            this.Camera_FileName_Label.Size = new System.Drawing.Size(185, 20);
            this.Camera_FileName_Label.Text = "カメラファイル名";
            // 
            // Camera_Quality_Calibration_Label
            // 
            this.Camera_Quality_Calibration_Label.Location = new System.Drawing.Point(12, 17);
            this.Camera_Quality_Calibration_Label.Name = "Camera_Quality_Calibration_Label";
            this.Camera_Quality_Calibration_Label.Size = new System.Drawing.Size(185, 20);
            this.Camera_Quality_Calibration_Label.Text = "カメラ画質補正";
            // 
            // Camera_Quality_Calibration_Gamma
            // 
            this.Camera_Quality_Calibration_Gamma.Location = new System.Drawing.Point(143, 60);
            this.Camera_Quality_Calibration_Gamma.Maximum = new decimal(new int[] {
            32767,
            0,
            0,
            0});
            this.Camera_Quality_Calibration_Gamma.Name = "Camera_Quality_Calibration_Gamma";
            this.Camera_Quality_Calibration_Gamma.Size = new System.Drawing.Size(77, 22);
            this.Camera_Quality_Calibration_Gamma.TabIndex = 5;
            this.Camera_Quality_Calibration_Gamma.ValueChanged += new System.EventHandler(this.Camera_Quality_Calibration_Gamma_ValueChanged);
            // 
            // Camera_Quality_Calibration_Gamma_Label
            // 
            this.Camera_Quality_Calibration_Gamma_Label.Location = new System.Drawing.Point(22, 62);
            this.Camera_Quality_Calibration_Gamma_Label.Name = "Camera_Quality_Calibration_Gamma_Label";
            this.Camera_Quality_Calibration_Gamma_Label.Size = new System.Drawing.Size(115, 20);
            this.Camera_Quality_Calibration_Gamma_Label.Text = "ガンマ";
            // 
            // Camera_Quality_Calibration_WhiteBalance
            // 
            this.Camera_Quality_Calibration_WhiteBalance.Location = new System.Drawing.Point(143, 85);
            this.Camera_Quality_Calibration_WhiteBalance.Maximum = new decimal(new int[] {
            32767,
            0,
            0,
            0});
            this.Camera_Quality_Calibration_WhiteBalance.Name = "Camera_Quality_Calibration_WhiteBalance";
            this.Camera_Quality_Calibration_WhiteBalance.Size = new System.Drawing.Size(77, 22);
            this.Camera_Quality_Calibration_WhiteBalance.TabIndex = 7;
            this.Camera_Quality_Calibration_WhiteBalance.ValueChanged += new System.EventHandler(this.Camera_Quality_Calibration_WhiteBalance_ValueChanged);
            // 
            // Camera_Quality_Calibration_WhiteBalance_Label
            // 
            this.Camera_Quality_Calibration_WhiteBalance_Label.Location = new System.Drawing.Point(22, 85);
            this.Camera_Quality_Calibration_WhiteBalance_Label.Name = "Camera_Quality_Calibration_WhiteBalance_Label";
            this.Camera_Quality_Calibration_WhiteBalance_Label.Size = new System.Drawing.Size(115, 20);
            this.Camera_Quality_Calibration_WhiteBalance_Label.Text = "ホワイトバランス";
            // 
            // FilePrefix
            // 
            this.FilePrefix.Location = new System.Drawing.Point(143, 144);
            this.FilePrefix.Name = "FilePrefix";
            this.FilePrefix.Size = new System.Drawing.Size(77, 21);
            this.FilePrefix.TabIndex = 9;
            this.FilePrefix.TextChanged += new System.EventHandler(this.FilePrefix_TextChanged);
            // 
            // FilePrefix_Label
            // 
            this.FilePrefix_Label.Location = new System.Drawing.Point(22, 146);
            this.FilePrefix_Label.Name = "FilePrefix_Label";
            this.FilePrefix_Label.Size = new System.Drawing.Size(115, 20);
            this.FilePrefix_Label.Text = "プレフィックス";
            // 
            // FileNumber
            // 
            this.FileNumber.Location = new System.Drawing.Point(143, 175);
            this.FileNumber.Maximum = new decimal(new int[] {
            32767,
            0,
            0,
            0});
            this.FileNumber.Name = "FileNumber";
            this.FileNumber.Size = new System.Drawing.Size(77, 22);
            this.FileNumber.TabIndex = 11;
            this.FileNumber.ValueChanged += new System.EventHandler(this.FileNumber_ValueChanged);
            // 
            // FileNumber_Label
            // 
            this.FileNumber_Label.Location = new System.Drawing.Point(22, 177);
            this.FileNumber_Label.Name = "FileNumber_Label";
            this.FileNumber_Label.Size = new System.Drawing.Size(115, 20);
            this.FileNumber_Label.Text = "ファイル名連番";
            // 
            // Camera_FileName_Help
            // 
            this.Camera_FileName_Help.Image = ((System.Drawing.Image)(resources.GetObject("Camera_FileName_Help.Image")));
            this.Camera_FileName_Help.Location = new System.Drawing.Point(210, 120);
            this.Camera_FileName_Help.Name = "Camera_FileName_Help";
            this.Camera_FileName_Help.Size = new System.Drawing.Size(16, 16);
            this.Camera_FileName_Help.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.Camera_FileName_Help.Click += new System.EventHandler(this.Camera_FileName_Help_Click);
            // 
            // Panel_Storage
            // 
            this.Panel_Storage.Controls.Add(this.DiskCache_Enable);
            this.Panel_Storage.Controls.Add(this.DiskCache_Label);
            this.Panel_Storage.Controls.Add(this.DiskCache_Help);
            this.Panel_Storage.Controls.Add(this.DiskCache_FATFS);
            this.Panel_Storage.Controls.Add(this.DiskCache_FATFS_Label);
            this.Panel_Storage.Controls.Add(this.DiskCache_ReplStore);
            this.Panel_Storage.Controls.Add(this.DiskCache_ReplStore_Label);
            this.Panel_Storage.Controls.Add(this.DiskCache_Guess_MEM_Remains_Unit_Label);
            this.Panel_Storage.Controls.Add(this.DiskCache_Guess_MEM_Remains);
            this.Panel_Storage.Controls.Add(this.DiskCache_Guess_MEM_Remains_Label);
            this.Panel_Storage.Controls.Add(this.WriteBack_Enable);
            this.Panel_Storage.Location = new System.Drawing.Point(0, 0);
            this.Panel_Storage.Name = "Panel_Storage";
            this.Panel_Storage.Size = new System.Drawing.Size(240, 268);
            // 
            // DiskCache_Enable
            // 
            this.DiskCache_Enable.Location = new System.Drawing.Point(22, 39);
            this.DiskCache_Enable.Name = "DiskCache_Enable";
            this.DiskCache_Enable.Size = new System.Drawing.Size(198, 20);
            this.DiskCache_Enable.TabIndex = 0;
            this.DiskCache_Enable.Text = "ディスクキャッシュを有効";
            this.DiskCache_Enable.Click += new System.EventHandler(this.DiskCache_Enable_Click);
            // 
            // DiskCache_Label
            // 
            this.DiskCache_Label.Location = new System.Drawing.Point(12, 17);
            this.DiskCache_Label.Name = "DiskCache_Label";
            this.DiskCache_Label.Size = new System.Drawing.Size(185, 20);
            this.DiskCache_Label.Text = "ディスクキャッシュ";
            // 
            // DiskCache_Help
            // 
            this.DiskCache_Help.Image = ((System.Drawing.Image)(resources.GetObject("DiskCache_Help.Image")));
            this.DiskCache_Help.Location = new System.Drawing.Point(210, 17);
            this.DiskCache_Help.Name = "DiskCache_Help";
            this.DiskCache_Help.Size = new System.Drawing.Size(16, 16);
            this.DiskCache_Help.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.DiskCache_Help.Click += new System.EventHandler(this.DiskCache_Help_Click);
            // 
            // DiskCache_FATFS
            // 
            this.DiskCache_FATFS.Increment = new decimal(new int[] {
            128,
            0,
            0,
            0});
            this.DiskCache_FATFS.Location = new System.Drawing.Point(128, 69);
            this.DiskCache_FATFS.Maximum = new decimal(new int[] {
            16384,
            0,
            0,
            0});
            this.DiskCache_FATFS.Name = "DiskCache_FATFS";
            this.DiskCache_FATFS.Size = new System.Drawing.Size(84, 22);
            this.DiskCache_FATFS.TabIndex = 3;
            this.DiskCache_FATFS.ValueChanged += new System.EventHandler(this.DiskCache_FATFS_ValueChanged);
            // 
            // DiskCache_FATFS_Label
            // 
            this.DiskCache_FATFS_Label.Location = new System.Drawing.Point(22, 72);
            this.DiskCache_FATFS_Label.Name = "DiskCache_FATFS_Label";
            this.DiskCache_FATFS_Label.Size = new System.Drawing.Size(100, 20);
            this.DiskCache_FATFS_Label.Text = "FATFS";
            // 
            // DiskCache_ReplStore
            // 
            this.DiskCache_ReplStore.Increment = new decimal(new int[] {
            128,
            0,
            0,
            0});
            this.DiskCache_ReplStore.Location = new System.Drawing.Point(128, 97);
            this.DiskCache_ReplStore.Maximum = new decimal(new int[] {
            16384,
            0,
            0,
            0});
            this.DiskCache_ReplStore.Name = "DiskCache_ReplStore";
            this.DiskCache_ReplStore.Size = new System.Drawing.Size(84, 22);
            this.DiskCache_ReplStore.TabIndex = 5;
            this.DiskCache_ReplStore.ValueChanged += new System.EventHandler(this.DiskCache_ReplStore_ValueChanged);
            // 
            // DiskCache_ReplStore_Label
            // 
            this.DiskCache_ReplStore_Label.Location = new System.Drawing.Point(22, 97);
            this.DiskCache_ReplStore_Label.Name = "DiskCache_ReplStore_Label";
            this.DiskCache_ReplStore_Label.Size = new System.Drawing.Size(100, 20);
            this.DiskCache_ReplStore_Label.Text = "ReplStore";
            // 
            // DiskCache_Guess_MEM_Remains_Unit_Label
            // 
            this.DiskCache_Guess_MEM_Remains_Unit_Label.Location = new System.Drawing.Point(190, 128);
            this.DiskCache_Guess_MEM_Remains_Unit_Label.Name = "DiskCache_Guess_MEM_Remains_Unit_Label";
            this.DiskCache_Guess_MEM_Remains_Unit_Label.Size = new System.Drawing.Size(39, 20);
            this.DiskCache_Guess_MEM_Remains_Unit_Label.Text = "MB";
            // 
            // DiskCache_Guess_MEM_Remains
            // 
            this.DiskCache_Guess_MEM_Remains.Location = new System.Drawing.Point(128, 125);
            this.DiskCache_Guess_MEM_Remains.Name = "DiskCache_Guess_MEM_Remains";
            this.DiskCache_Guess_MEM_Remains.ReadOnly = true;
            this.DiskCache_Guess_MEM_Remains.Size = new System.Drawing.Size(61, 21);
            this.DiskCache_Guess_MEM_Remains.TabIndex = 8;
            this.DiskCache_Guess_MEM_Remains.Text = "-";
            // 
            // DiskCache_Guess_MEM_Remains_Label
            // 
            this.DiskCache_Guess_MEM_Remains_Label.Location = new System.Drawing.Point(17, 128);
            this.DiskCache_Guess_MEM_Remains_Label.Name = "DiskCache_Guess_MEM_Remains_Label";
            this.DiskCache_Guess_MEM_Remains_Label.Size = new System.Drawing.Size(106, 20);
            this.DiskCache_Guess_MEM_Remains_Label.Text = "空メモリ予測";
            this.DiskCache_Guess_MEM_Remains_Label.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // WriteBack_Enable
            // 
            this.WriteBack_Enable.Location = new System.Drawing.Point(22, 158);
            this.WriteBack_Enable.Name = "WriteBack_Enable";
            this.WriteBack_Enable.Size = new System.Drawing.Size(198, 20);
            this.WriteBack_Enable.TabIndex = 10;
            this.WriteBack_Enable.Text = "ライトバックキャッシュを有効";
            this.WriteBack_Enable.Click += new System.EventHandler(this.WriteBack_Enable_Click);
            // 
            // Panel_System
            // 
            this.Panel_System.Controls.Add(this.RegisterFSRoot_Help);
            this.Panel_System.Controls.Add(this.RegisterFSRoot);
            this.Panel_System.Controls.Add(this.AlwaysUnloadDLL_Help);
            this.Panel_System.Controls.Add(this.AlwaysUnloadDLL);
            this.Panel_System.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Panel_System.Location = new System.Drawing.Point(0, 0);
            this.Panel_System.Name = "Panel_System";
            this.Panel_System.Size = new System.Drawing.Size(240, 268);
            // 
            // RegisterFSRoot_Help
            // 
            this.RegisterFSRoot_Help.Image = ((System.Drawing.Image)(resources.GetObject("RegisterFSRoot_Help.Image")));
            this.RegisterFSRoot_Help.Location = new System.Drawing.Point(210, 17);
            this.RegisterFSRoot_Help.Name = "RegisterFSRoot_Help";
            this.RegisterFSRoot_Help.Size = new System.Drawing.Size(16, 16);
            this.RegisterFSRoot_Help.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.RegisterFSRoot_Help.Click += new System.EventHandler(this.RegisterFSRoot_Help_Click);
            // 
            // RegisterFSRoot
            // 
            this.RegisterFSRoot.Location = new System.Drawing.Point(12, 17);
            this.RegisterFSRoot.Name = "RegisterFSRoot";
            this.RegisterFSRoot.Size = new System.Drawing.Size(208, 20);
            this.RegisterFSRoot.TabIndex = 1;
            this.RegisterFSRoot.Text = "ネットワークフォルダを表示する";
            this.RegisterFSRoot.Click += new System.EventHandler(this.RegisterFSRoot_Click);
            // 
            // AlwaysUnloadDLL_Help
            // 
            this.AlwaysUnloadDLL_Help.Image = ((System.Drawing.Image)(resources.GetObject("AlwaysUnloadDLL_Help.Image")));
            this.AlwaysUnloadDLL_Help.Location = new System.Drawing.Point(210, 40);
            this.AlwaysUnloadDLL_Help.Name = "AlwaysUnloadDLL_Help";
            this.AlwaysUnloadDLL_Help.Size = new System.Drawing.Size(16, 16);
            this.AlwaysUnloadDLL_Help.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.AlwaysUnloadDLL_Help.Visible = false;
            this.AlwaysUnloadDLL_Help.Click += new System.EventHandler(this.AlwaysUnloadDLL_Help_Click);
            // 
            // AlwaysUnloadDLL
            // 
            this.AlwaysUnloadDLL.Location = new System.Drawing.Point(12, 40);
            this.AlwaysUnloadDLL.Name = "AlwaysUnloadDLL";
            this.AlwaysUnloadDLL.Size = new System.Drawing.Size(208, 20);
            this.AlwaysUnloadDLL.TabIndex = 3;
            this.AlwaysUnloadDLL.Text = "Shell拡張DLLを即時アンロード";
            this.AlwaysUnloadDLL.Visible = false;
            this.AlwaysUnloadDLL.Click += new System.EventHandler(this.AlwaysUnloadDLL_Click);
            // 
            // PocketHand2_Device
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.Panel_System);
            this.Controls.Add(this.Panel_Camera);
            this.Controls.Add(this.Panel_BluetoothAudio);

            this.Controls.Add(this.Panel_Priority);
            this.Controls.Add(this.Panel_Bluetooth);
            this.Controls.Add(this.Panel_SDCARD);
            this.Controls.Add(this.Panel_Storage);
            this.Controls.Add(this.Panel_WiFi);
            this.Controls.Add(this.Panel_StorageName);
            this.Controls.Add(this.Panel_USB);
            this.Controls.Add(this.Panel_About);
            this.Menu = this.mainMenu1;
            this.Name = "PocketHand2_Device";
            this.Text = "Pocket の手 - デバイス設定";
            this.Closed += new System.EventHandler(this.Form1_Closed);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.Panel_Priority.ResumeLayout(false);
            this.Panel_BluetoothAudio.ResumeLayout(false);
            this.Panel_Bluetooth.ResumeLayout(false);
            this.Panel_StorageName.ResumeLayout(false);
            this.Panel_USB.ResumeLayout(false);
            this.Panel_About.ResumeLayout(false);
            this.Panel_WiFi.ResumeLayout(false);
            this.Panel_SDCARD.ResumeLayout(false);
            this.Panel_Camera.ResumeLayout(false);
            this.Panel_Storage.ResumeLayout(false);
            this.Panel_System.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// 応用アプリケーションのメイン エントリ ポイントです。
		/// </summary>
        static void Main(string[] argv)
		{
			// Creates an unowned mutex and waits on it before building the form. If the wait
			// fails, Application.Exit is requested.
			_mutex = new System.Threading.Mutex(false);
			if(!_mutex.WaitOne())
			{
				Application.Exit();
			}
			// When the constructor ends in command-line mode or a failed resource load,
			// CommandLineMode is true and the process ends here without a message loop.
			PocketHand2_Device app = new PocketHand2_Device(argv);
			if(!app.CommandLineMode )Application.Run(app);
		}


		//---------------------------------------------------------------------------
		//
		//				ここから下が固有部分
		//
		//---------------------------------------------------------------------------
		private void FormInitialize()
		{
			About_ThisVersion.Text = "Ver. " 
				+ ThisVersion.ToString()
				+ " ( "
				+ ThisDate.ToShortDateString()
				+ " )";
			// Item order is significant: indexes 0 to 3 must match what GetUSBMode maps to and
			// from RNDIS, USBSER_CLASS, Mass_Storage_Class and Serial_Class.
			USBMode_Selector.Items.Add(resMan.GetString("USBMode_Selector1",culture));
			USBMode_Selector.Items.Add(resMan.GetString("USBMode_Selector2",culture));
			USBMode_Selector.Items.Add(resMan.GetString("USBMode_Selector3",culture));
			USBMode_Selector.Items.Add(resMan.GetString("USBMode_Selector4",culture));

			// The order must match Bluetooth_A2DP_BitPool_Selector_SelectedIndexChanged, which
			// maps index 1, 2 and 3 to bit pools 40, 48 and 58 and any other index to 30.
			Bluetooth_A2DP_BitPool_Selector.Items.Add(resMan.GetString("Bluetooth_A2DP_BitPool1",culture));
			Bluetooth_A2DP_BitPool_Selector.Items.Add(resMan.GetString("Bluetooth_A2DP_BitPool2",culture));
			Bluetooth_A2DP_BitPool_Selector.Items.Add(resMan.GetString("Bluetooth_A2DP_BitPool3",culture));
			Bluetooth_A2DP_BitPool_Selector.Items.Add(resMan.GetString("Bluetooth_A2DP_BitPool4",culture));

            // FormBind uses the stored CPUPriority number directly as SelectedIndex after clamping
            // it to at most 3, so these four items stand for the values 0 to 3.
            CPUPriority.Items.Add(resMan.GetString("CPUPrioriy1", culture));
            CPUPriority.Items.Add(resMan.GetString("CPUPrioriy2", culture));
            CPUPriority.Items.Add(resMan.GetString("CPUPrioriy3", culture));
            CPUPriority.Items.Add(resMan.GetString("CPUPrioriy4", culture));
        }

		void GetInfo()
		{
			// Splits the assembly FullName, which has the form "Name, Version=x, Culture=y,
			// PublicKeyToken=z". The first comma piece is the name, and each later piece is split
			// on '=' so that its second part is the value.
			System.Reflection.Assembly	thisAssembly = System.Reflection.Assembly.GetExecutingAssembly();
			string						assemblyFullName;
			assemblyFullName = thisAssembly.FullName;
			string[] strs;
			strs = assemblyFullName.Split(',');
			ThisName = strs[0];

			string[] strs1;
			strs1 = strs[1].Split('=');
			ThisVersion = new System.Version(strs1[1]);

			string[] strs2;
			strs2 = strs[2].Split('=');
			ThisCulture = strs2[1];

			string[] strs3;
			strs3 = strs[3].Split('=');
			ThisPublicKeyToken = strs3[1];

			// The date shown in the About panel is the executable's last-write time, not a value
			// stored in the assembly.
			ThisDate = System.IO.File.GetLastWriteTime(this.ThisFullPath);
		}

		//!
		//!	\brief		Form1_Load
		//!	\details	設定値取得後に処理されます。
		//!
        protected override void Form1_Load(object sender, System.EventArgs e)
		{
			// The camera panel is the first one shown. Base loading runs only after it has been
			// raised and focused.
			Panel_Camera.BringToFront();
			Camera_Quality_Calibration_Edge.Focus();
            base.Form1_Load(sender, e);
		}

		//---------------------------------------------------------------------------
		//
		//	メニュー イベント処理
		//

		private void MenuChange_About_Click(object sender, System.EventArgs e)
		{
			// Each menu handler raises one panel above the others and puts focus on that panel's
			// first input. No registry work happens here.
			Panel_About.BringToFront();
		}

		private void MenuCamera_Click(object sender, System.EventArgs e)
		{
			Camera_Quality_Calibration_Edge.Focus();
			Panel_Camera.BringToFront();
		}
		private void MenuWiFi_Click(object sender, System.EventArgs e)
		{
			ScanInterval.Focus();
			Panel_WiFi.BringToFront();
		}
		private void MenuUSB_Click(object sender, System.EventArgs e)
		{
			USBMode_Selector.Focus();
			Panel_USB.BringToFront();		
		}
		private void MenuStorage_Click(object sender, System.EventArgs e)
		{
			DiskCache_Enable.Focus();
			Panel_Storage.BringToFront();
		}
		private void MenuStorageName_Click(object sender, System.EventArgs e)
		{
			StorageName_Selector.Focus();
			Panel_StorageName.BringToFront();
		}
		private void MenuSDCARD_Click(object sender, System.EventArgs e)
		{
			Panel_SDCARD.BringToFront();
			SingleBlockWrites.Focus();
		}
		private void MenuBluetoothGeneral_Click(object sender, System.EventArgs e)
		{
			Panel_Bluetooth.BringToFront();
			Bluetooth_ActiveSyncEnable.Focus();
		}
		private void MenuBluetoothAudio_Click(object sender, System.EventArgs e)
		{
			Panel_BluetoothAudio.BringToFront();
			Bluetooth_A2DP_BitPool_Selector.Focus();
		}
		private void MenuPriority_Click(object sender, System.EventArgs e)
		{
			Priority_Selector.Focus();
			Panel_Priority.BringToFront();
		}
        private void MenuSystem_Click(object sender, EventArgs e)
        {
            RegisterFSRoot.Focus();
            Panel_System.BringToFront();
        }

		//---------------------------------------------------------------------------
		//
		//	レジストリの情報を最新の値に更新
		//
		protected override void RegReLoad()
		{
            // Each branch reads into itself to refresh the values already bound in rvc. The
            // Bluetooth child branches are not listed separately because they hang under
            // regBluetooth.
            reg_LM_Camera.Read(reg_LM_Camera);
            reg_CU_Camera2.Read(reg_CU_Camera2);
			regWiFi.Read(regWiFi);
			regFunctionDrivers.Read(regFunctionDrivers);
            regStorageMananger.Read(regStorageMananger);
            regFsreplxfilt.Read(regFsreplxfilt);
            regDriverSDCARD.Read(regDriverSDCARD);
			regDeviceProfile.Read(regDeviceProfile);
			// A profile that appeared since RegGet (made elsewhere or loaded from a file) joins rvc
			// as RegGet adds profiles, since StorageName_Selector looks each one up there.
			foreach(string s in regDeviceProfile.Keys)
			{
				if(!rvc.ContainsKey(this.rvcKey_StorageNameAccessor_Prefix+s))
					rvc.Add(this.rvcKey_StorageNameAccessor_Prefix+s , (RegistryValue)((IDictionary)regDeviceProfile[s])["Folder"], "");
			}
			// Built-in device branches refresh in place. Unlike storage profiles, new device
			// subkeys are not added to rvc or BuiltInDeviceArray here; only RegGet rebuilds those.
			regBuiltInDevice.Read(regBuiltInDevice);
            regBuildInDevice_Audio.Read(regBuildInDevice_Audio);
            regBluetoothActiveSync.Read(regBluetoothActiveSync);
            regBluetooth.Read(regBluetooth);
            regBluetoothAudioGateway.Read(regBluetoothAudioGateway);
            regCPUPriority.Read(regCPUPriority);
            regNetworkDisk.Read(regNetworkDisk);
        }

		//---------------------------------------------------------------------------
		//
		//	レジストリ情報のツリー定義と取得
		//
		
		protected override void RegDefine()
		{
			// Cleared whenever the branches are rebuilt. Write handlers that succeed on a value
			// with a reset requirement, such as the USB mode or sample rate, set it again.
			ResetNoticeFlag = false;
            // Every top-level branch gets the registry accessor, except profiles and built-in
            // devices, which use sna and bha. RegFileWrite and RegFileRead restore exactly this
            // pairing in their finally blocks.
            reg_LM_Camera = new RegBranch(RegBaseKey.LocalMachine, "Drivers\\Capture\\Camera", RegTreeAccessor.GetInstance());
            reg_CU_Camera2 = new RegBranch(RegBaseKey.CurrentUser, "Software\\Microsoft\\Pictures\\Camera\\USER", RegTreeAccessor.GetInstance());
            regWiFi = new RegBranch(RegBaseKey.LocalMachine, "ControlPanel\\WiFi", RegTreeAccessor.GetInstance());
            regFunctionDrivers = new RegBranch(RegBaseKey.LocalMachine, "Drivers\\USB\\FunctionDrivers", RegTreeAccessor.GetInstance());
            regStorageMananger = new RegBranch(RegBaseKey.LocalMachine, "System\\StorageManager\\FATFS", RegTreeAccessor.GetInstance());
            regFsreplxfilt = new RegBranch(RegBaseKey.LocalMachine, "System\\StorageManager\\Filters\\fsreplxfilt", RegTreeAccessor.GetInstance());
            regDriverSDCARD = new RegBranch(RegBaseKey.LocalMachine, "Drivers\\SDCARD\\ClientDrivers\\Class\\SDMemory_Class", RegTreeAccessor.GetInstance());
			regDeviceProfile = new RegBranch(RegBaseKey.LocalMachine, "System\\StorageManager\\Profiles", sna);
			regBuiltInDevice = new RegBranch(RegBaseKey.LocalMachine, "Drivers\\BuiltIn", bha);
            regBuildInDevice_Audio = new RegBranch(RegBaseKey.LocalMachine, "Audio", bha);
            regBluetoothActiveSync = new RegBranch(RegBaseKey.LocalMachine, "Software\\Microsoft\\Shell\\Extensions\\ContextMenus\\ActiveSync\\ActiveSyncConnect\\{1666BC64-0DE1-4ba9-9BDC-BB9F68FFE6AC}", RegTreeAccessor.GetInstance());
            regBluetooth = new RegBranch(RegBaseKey.LocalMachine, "Software\\Microsoft\\Bluetooth", RegTreeAccessor.GetInstance());
            // These child branches take regBluetooth as parent and no accessor of their own. Only
            // regBluetooth is swapped, read and executed in the reload and file paths, so they are
            // reached through it.
            regBluetoothSettings = new RegBranch(regBluetooth, "Settings");
            regBluetoothA2DP = new RegBranch(regBluetooth, "A2DP\\Settings");
            regBluetoothAudioGateway = new RegBranch(regBluetooth, "AudioGateway");
            regCPUPriority = new RegBranch(RegBaseKey.LocalMachine, "System\\CurrentControlSet\\Services\\VxD\\BIOS", RegTreeAccessor.GetInstance());
            regNetworkDisk = new RegBranch(RegBaseKey.LocalMachine, "Comm\\Redir", RegTreeAccessor.GetInstance());

            // A new empty collection. RegGet fills it, so RegGet must not run before this.
            rvc = new RegValueCollection();
		}

		protected override void RegGet()
		{
			// 設定値の収納コレクションをクリア
			rvc.Clear();


			// 設定値の追加　→Form_Bind で設定値を使用する
            rvc.Add("EDGE", new RegistryValue(reg_LM_Camera, "EDGE", DwordConverter.GetInstance(), true), 0);
            // Each entry pairs an rvc key with a registry value, a converter and a default, such
            // as 0 here. FormBind and the change handlers look values up only by these key
            // strings.
            rvc.Add("UV_Gamma", new RegistryValue(reg_LM_Camera, "UV_Gamma", DwordConverter.GetInstance(), true), 0);
			rvc.Add("WhiteBalance",new RegistryValue(reg_CU_Camera2, "WhiteBalance", DwordConverter.GetInstance()),0);
			rvc.Add("FilePrefix",new RegistryValue(reg_CU_Camera2, "FilePrefix", StringConverter.GetInstance()), "img");
			rvc.Add("FileNumber", new RegistryValue(reg_CU_Camera2, "FileNumber", DwordConverter.GetInstance()), 0);
			// The default of 60 matches the value FormBind substitutes when a stored interval
			// exceeds the spinner's maximum.
			rvc.Add("ScanInterval", new RegistryValue(regWiFi, "ScanInterval", DwordConverter.GetInstance()), 60);
			// RNDIS is the default driver string, the same one GetUSBMode returns for index 0 or
			// any unknown index.
			rvc.Add("DefaultClientDriver", new RegistryValue(regFunctionDrivers, "DefaultClientDriver", StringConverter.GetInstance()), "RNDIS");
            rvc.Add("EnableCache", new RegistryValue(regStorageMananger, "EnableCache", BoolConverter.GetInstance()), true);
            rvc.Add("CacheSize", new RegistryValue(regStorageMananger, "CacheSize", DwordConverter.GetInstance()), 0);
            rvc.Add("EnableWriteBack", new RegistryValue(regStorageMananger, "EnableWriteBack", BoolConverter.GetInstance(), true), false);
            rvc.Add("ReplStoreCacheSize", new RegistryValue(regFsreplxfilt, "ReplStoreCacheSize", DwordConverter.GetInstance()), 0);
            // The profile branch is read first so that its Keys list the current subkeys. Each
            // subkey's "Folder" value then becomes an rvc entry under the prefixed key, sharing
            // the same RegistryValue object.
            regDeviceProfile.Read();
			foreach(string s in regDeviceProfile.Keys)
			{
				rvc.Add(this.rvcKey_StorageNameAccessor_Prefix+s , (RegistryValue)((IDictionary)regDeviceProfile[s])["Folder"], "");
			}
		    rvc.Add("SingleBlockWrites",new RegistryValue(regDriverSDCARD, "SingleBlockWrites", BoolConverter.GetInstance(), true), 0);
		    // Defaults to 0x40 (64). FormBind clamps stored values above the spinner maximum of
		    // 256.
		    rvc.Add("BlockTransferSize",new RegistryValue(regDriverSDCARD, "BlockTransferSize", DwordConverter.GetInstance()), 0x40);
		    // The converter and the rvc default both use 2000, and FormBind clamps the value to
		    // the spinner maximum of 10000.
		    rvc.Add("IdleTimeout",new RegistryValue(regDriverSDCARD, "IdleTimeout", new DefinedDwordConverter(2000), true), 2000);
			// A device subkey gets an rvc entry only for the Priority and BufferSize values it
			// actually has. Each key is the bha prefix plus the subkey name, which is the same key
			// Priority_ValueChanged and BufferSize_ValueChanged write through.
			regBuiltInDevice.Read();
			foreach(string s in regBuiltInDevice.Keys)
			{
                if (((RegBranch)regBuiltInDevice[s]).ContainsKey("Priority"))
                {
                    rvc.Add(this.bha.BuiltInHardwareAccessorPriority_Prefix + s, (RegistryValue)((RegBranch)regBuiltInDevice[s])["Priority"], "");
                }
                if (((RegBranch)regBuiltInDevice[s]).ContainsKey("BufferSize"))
                {
                    rvc.Add(this.bha.BuiltInHardwareAccessorBufferSize_Prefix + s, (RegistryValue)((RegBranch)regBuiltInDevice[s])["BufferSize"], "");
                }
			}
            // Audio subkeys are registered with the same prefixes and naming as the
            // Drivers\BuiltIn subkeys, so both groups share one key space in rvc.
            regBuildInDevice_Audio.Read();
            foreach (string s in regBuildInDevice_Audio.Keys)
            {
                if (((RegBranch)regBuildInDevice_Audio[s]).ContainsKey("Priority"))
                {
                    rvc.Add(this.bha.BuiltInHardwareAccessorPriority_Prefix + s, (RegistryValue)((RegBranch)regBuildInDevice_Audio[s])["Priority"], "");
                }
                if (((RegBranch)regBuildInDevice_Audio[s]).ContainsKey("BufferSize"))
                {
                    rvc.Add(this.bha.BuiltInHardwareAccessorBufferSize_Prefix + s, (RegistryValue)((RegBranch)regBuildInDevice_Audio[s])["BufferSize"], "");
                }
            }
            // Rebuilt from scratch on every RegGet. Drivers\BuiltIn branches come first and Audio
            // branches after, and FormBind lists names in this same order in Priority_Selector.
            BuiltInDeviceArray.Clear();
            foreach (IRegEntry r in regBuiltInDevice.Values)
            {
                RegBranch rb = (RegBranch)r;
                BuiltInDeviceArray.Add(rb);
            }
            foreach (IRegEntry r in regBuildInDevice_Audio.Values)
            {
                RegBranch rb = (RegBranch)r;
                BuiltInDeviceArray.Add(rb);
            }
            // Trims the list's spare capacity to its element count. The contents are unchanged.
            BuiltInDeviceArray.Capacity = BuiltInDeviceArray.Count;
            // The converter and the default both use 3, the highest index FormBind accepts for the
            // CPU priority combo box.
            rvc.Add("CPUPriority", new RegistryValue(regCPUPriority, "CPUPriority", new DefinedDwordConverter(3),true), 3);
            // Reads the key's "Default" value into a text box.
            rvc.Add("Bluetooth_ActiveSyncEnable", new RegistryValue(regBluetoothActiveSync, "Default", StringConverter.GetInstance()), string.Empty);
            rvc.Add("Bluetooth_LocalName", new RegistryValue(regBluetoothSettings, "Local Name", StringConverter.GetInstance(), true), string.Empty);
            // BitPool and MaxSupportedBitPool share the same default of 30.
            // Bluetooth_A2DP_BitPool_ValueChanged always writes both from the one spinner.
            rvc.Add("Bluetooth_BitPool", new RegistryValue(regBluetoothA2DP, "BitPool", new DefinedDwordConverter(30), true), 30);
            rvc.Add("Bluetooth_MaxSupportedBitPool", new RegistryValue(regBluetoothA2DP, "MaxSupportedBitPool", new DefinedDwordConverter(30), true), 30);
            // The spinner shows this value divided by 100. FormBind handles it only when it exists
            // in the registry, and unchecking the sample-rate box deletes it.
            rvc.Add("Bluetooth_SampleRate", new RegistryValue(regBluetoothA2DP, "SampleRate", new DefinedDwordConverter(48), true), 48);
            rvc.Add("Bluetooth_UseJointStereo", new RegistryValue(regBluetoothA2DP, "UseJointStereo", NegativeBoolConverter.GetInstance(), true), false);
            // Defaults to 0x25 (37). FormBind clamps stored values to the spinner maximum of
            // 16383.
            rvc.Add("Bluetooth_Capability", new RegistryValue(regBluetoothAudioGateway, "Capability", new DefinedDwordConverter(0x25), true), 0x25);
            rvc.Add("Bluetooth_SupportCLI", new RegistryValue(regBluetoothAudioGateway, "SupportCLI", BoolConverter.GetInstance()), false);
            rvc.Add("RegisterFSRoot", new RegistryValue(regNetworkDisk, "RegisterFSRoot", BoolConverter.GetInstance(), false), 0);
		}

		//---------------------------------------------------------------------------
		//
		//	GUIへの設定
		//

		protected override void FormBind()
		{
			// EDGE
			if (Convert.ToDecimal(rvc["EDGE"].Value) > Camera_Quality_Calibration_Edge.Maximum)
			{
				// Assigning a NumericUpDown a value above its Maximum throws
				// ArgumentOutOfRangeException. Out-of-range registry values are therefore replaced
				// with 0 and written back before any binding. Only the upper bound is checked
				// here.
				rvc["EDGE"].Value = 0;
				RegistryValue_Write("EDGE");
			}

			// UV_Gamma
			if (Convert.ToDecimal(rvc["UV_Gamma"].Value) > Camera_Quality_Calibration_Gamma.Maximum)
			{
				rvc["UV_Gamma"].Value = 0;
				RegistryValue_Write("UV_Gamma");
			}
			
			// WhiteBalance
			if (Convert.ToDecimal(rvc["WhiteBalance"].Value) > Camera_Quality_Calibration_WhiteBalance.Maximum)
			{
				rvc["WhiteBalance"].Value = 0;
				RegistryValue_Write("WhiteBalance");
			}
			
			// FileNumber
			if (Convert.ToDecimal(rvc["FileNumber"].Value) > FileNumber.Maximum)
			{
				rvc["FileNumber"].Value = 0;
				RegistryValue_Write("FileNumber");
			}

			// The handlers are detached so that the assignments below only display values. If they
			// stayed attached, each assignment would write the same value straight back to the
			// registry.
			Camera_Quality_Calibration_Edge.ValueChanged -= new EventHandler(Camera_Quality_Calibration_Edge_ValueChanged);
			Camera_Quality_Calibration_Gamma.ValueChanged -= new EventHandler(Camera_Quality_Calibration_Gamma_ValueChanged);
			Camera_Quality_Calibration_WhiteBalance.ValueChanged -= new EventHandler(Camera_Quality_Calibration_WhiteBalance_ValueChanged);
			FileNumber.ValueChanged -= new EventHandler(FileNumber_ValueChanged);
			FilePrefix.TextChanged -= new EventHandler(FilePrefix_TextChanged);

			Camera_Quality_Calibration_Edge.Value = Convert.ToDecimal(rvc["EDGE"].Value);
			Camera_Quality_Calibration_Gamma.Value = Convert.ToDecimal(rvc["UV_Gamma"].Value);
			Camera_Quality_Calibration_WhiteBalance.Value = Convert.ToDecimal(rvc["WhiteBalance"].Value);
			FilePrefix.Text = (string)rvc["FilePrefix"].Value;
			FileNumber.Value = Convert.ToDecimal(rvc["FileNumber"].Value);

			Camera_Quality_Calibration_Edge.ValueChanged += new EventHandler(Camera_Quality_Calibration_Edge_ValueChanged);
			Camera_Quality_Calibration_Gamma.ValueChanged += new EventHandler(Camera_Quality_Calibration_Gamma_ValueChanged);
			Camera_Quality_Calibration_WhiteBalance.ValueChanged += new EventHandler(Camera_Quality_Calibration_WhiteBalance_ValueChanged);
			FileNumber.ValueChanged += new EventHandler(FileNumber_ValueChanged);
			FilePrefix.TextChanged += new EventHandler(FilePrefix_TextChanged);

			// ScanInterval
			if (Convert.ToDecimal(rvc["ScanInterval"].Value) > ScanInterval.Maximum)
			{
				// Unlike the camera values, an out-of-range interval falls back to its default of
				// 60 rather than 0.
				rvc["ScanInterval"].Value = 60;
				RegistryValue_Write("ScanInterval");
			}

			ScanInterval.ValueChanged -= new EventHandler(ScanInterval_ValueChanged);
			ScanInterval.Value = Convert.ToDecimal(rvc["ScanInterval"].Value);
			ScanInterval.ValueChanged += new EventHandler(ScanInterval_ValueChanged);
			
			// DefaultClientDriver
			USBMode_Selector.SelectedIndexChanged -= new EventHandler(USBMode_Selector_SelectedIndexChanged);
			// A driver string that matches none of the four names is replaced with RNDIS, and that
			// replacement is written before the combo box is set.
			if (GetUSBMode((string)rvc["DefaultClientDriver"].Value)<0)
			{
				rvc["DefaultClientDriver"].Value = GetUSBMode(0);
				RegistryValue_Write("DefaultClientDriver");
			}
			// Selecting index 1 and then 0 leaves the final assignment starting from a known
			// selection. The handler is detached, so none of these three assignments writes
			// anything.
			USBMode_Selector.SelectedIndex = 1;
			USBMode_Selector.SelectedIndex = 0;
			USBMode_Selector.SelectedIndex = this.GetUSBMode((string)rvc["DefaultClientDriver"].Value);
			USBMode_Selector.SelectedIndexChanged += new EventHandler(USBMode_Selector_SelectedIndexChanged);
			
			// EnableCache
			// CacheSize
			// EnableWriteBack
			// ReplStoreCacheSize
			// Guess_MEM_Remains
			if (Convert.ToDecimal(rvc["CacheSize"].Value) > DiskCache_FATFS.Maximum)
			{
				// The storage cache sizes are clamped to the spinner maximum of 16384 rather than
				// reset to zero.
				rvc["CacheSize"].Value = (int)DiskCache_FATFS.Maximum;
				RegistryValue_Write("CacheSize");
			}
			if (Convert.ToDecimal(rvc["ReplStoreCacheSize"].Value) > DiskCache_ReplStore.Maximum)
			{
				rvc["ReplStoreCacheSize"].Value = (int)DiskCache_ReplStore.Maximum;
				RegistryValue_Write("ReplStoreCacheSize");
			}
			DiskCache_FATFS.ValueChanged -= new EventHandler(DiskCache_FATFS_ValueChanged);
			DiskCache_ReplStore.ValueChanged -= new EventHandler(DiskCache_ReplStore_ValueChanged);
			DiskCache_Enable.Checked = (bool)rvc["EnableCache"].Value;
			DiskCache_FATFS.Value = Convert.ToDecimal(rvc["CacheSize"].Value);
			DiskCache_ReplStore.Value = Convert.ToDecimal(rvc["ReplStoreCacheSize"].Value);
			// Called while the spinner handlers are detached. When caching is off, the spinners
			// show 0 without CacheSize or ReplStoreCacheSize being written.
			DiskCache_FormStateChange(DiskCache_Enable.Checked);
			DiskCache_FATFS.ValueChanged += new EventHandler(DiskCache_FATFS_ValueChanged);
			DiskCache_ReplStore.ValueChanged += new EventHandler(DiskCache_ReplStore_ValueChanged);
			// The estimate is fed (FATFS + ReplStore) * 256. For example, values of 1024 and 512
			// give 1536 * 256 = 393216.
			DiskCache_Guess_MEM_Remains.Text = GetRemainMem(Convert.ToDouble((DiskCache_FATFS.Value*256+DiskCache_ReplStore.Value*256)));
			WriteBack_Enable.Checked = (bool)rvc["EnableWriteBack"].Value;

			// SDCARD
			// BlockTransferSize
			// IdleTimeout
			BlockTransferSize.ValueChanged -= new EventHandler(BlockTransferSize_ValueChanged);
			IdleTimeout.ValueChanged -= new EventHandler(IdleTimeout_ValueChanged);
			
			// Set directly because checkbox Click handlers react only to clicks, not to assigning
			// Checked in code.
			SingleBlockWrites.Checked = (bool)rvc["SingleBlockWrites"].Value;
			if (Convert.ToDecimal(rvc["BlockTransferSize"].Value) > BlockTransferSize.Maximum)
			{
				// Clamped to 256 and written back, for the same reason as the camera values.
				rvc["BlockTransferSize"].Value = (int)BlockTransferSize.Maximum;
				RegistryValue_Write("BlockTransferSize");
			}
			BlockTransferSize.Value	= Convert.ToDecimal(rvc["BlockTransferSize"].Value);
			if (Convert.ToDecimal(rvc["IdleTimeout"].Value) > IdleTimeout.Maximum)
			{
				rvc["IdleTimeout"].Value = (int)IdleTimeout.Maximum;
				RegistryValue_Write("IdleTimeout");
			}
			IdleTimeout.Value	= Convert.ToDecimal(rvc["IdleTimeout"].Value);

			BlockTransferSize.ValueChanged += new EventHandler(BlockTransferSize_ValueChanged);
			IdleTimeout.ValueChanged += new EventHandler(IdleTimeout_ValueChanged);
			
			// StorageProfile
			StorageName_Selector.Items.Clear();
			// Lists profile subkey names. Setting SelectedIndex to 0 raises
			// StorageName_Selector_SelectedIndexChanged, which fills the old and new name boxes.
			// With no profiles, all three controls are disabled.
			foreach(string key in this.regDeviceProfile.Keys)
			{
				StorageName_Selector.Items.Add(key);
			}
			if(StorageName_Selector.Items.Count > 0)
			{
				StorageName_Selector.Enabled = true;
				StorageName_Old.Enabled = true;
				StorageName.Enabled = true;
				StorageName_Selector.SelectedIndex = 0;
			}
			else
			{
				StorageName_Selector.Enabled = false;
				StorageName_Old.Enabled = false;
				StorageName.Enabled = false;
			}
			
			// BuiltInDevice
			Priority_Selector.Items.Clear();
			// Names are added in BuiltInDeviceArray order so that SelectedIndex can index that
			// array. Selecting item 0 after the clear always raises
			// Priority_Selector_SelectedIndexChanged to fill the spinners.
			foreach(RegBranch rb in BuiltInDeviceArray)
			{
				Priority_Selector.Items.Add(rb.Name);
			}
			if (Priority_Selector.Items.Count>0)
			{
				Priority_Selector.Enabled = true;
				Priority.Enabled = true;
				Priority_BufferSize.Enabled = true;
				Priority_Selector.SelectedIndex = 0;
			}
			else
			{
				Priority_Selector.Enabled = false;
				Priority.Enabled = false;
				Priority_BufferSize.Enabled = false;
			}

            // CPUPriority
            CPUPriority.SelectedIndexChanged -= new System.EventHandler(this.CPUPriority_SelectedIndexChanged);
            // Values above 3 are written back as 3 so that SelectedIndex stays within the four
            // combo items.
            if (Convert.ToInt32(rvc["CPUPriority"].Value) > 3)
            {
                rvc["CPUPriority"].Value = 3;
                RegistryValue_Write("CPUPriority");
            }
            CPUPriority.SelectedIndex = (int)rvc["CPUPriority"].Value;
            CPUPriority.SelectedIndexChanged += new System.EventHandler(this.CPUPriority_SelectedIndexChanged);

			// Bluetooth
			Bluetooth_ActiveSyncEnable.TextChanged -= new EventHandler(Bluetooth_ActiveSyncEnable_TextChanged);
			Bluetooth_LocalName.TextChanged -= new EventHandler(Bluetooth_LocalName_TextChanged);
			// Concatenating with "" turns a null value into an empty string before it reaches the
			// text box.
			Bluetooth_ActiveSyncEnable.Text = ""+rvc["Bluetooth_ActiveSyncEnable"].Value;
			Bluetooth_LocalName.Text = "" + rvc["Bluetooth_LocalName"].Value;
			Bluetooth_LocalName.TextChanged += new EventHandler(Bluetooth_LocalName_TextChanged);
			Bluetooth_ActiveSyncEnable.TextChanged += new EventHandler(Bluetooth_ActiveSyncEnable_TextChanged);

            // A2DP
            Bluetooth_A2DP_BitPool.ValueChanged -= new EventHandler(this.Bluetooth_A2DP_BitPool_ValueChanged);
            Bluetooth_A2DP_SampleRate.ValueChanged -= new EventHandler(this.Bluetooth_A2DP_SampleRate_ValueChanged);
            // Bit pools above the spinner maximum of 128 are written back as 128.
            if (Convert.ToInt32(rvc["Bluetooth_BitPool"].Value) > 128)
            {
                rvc["Bluetooth_BitPool"].Value = 128;
                this.RegistryValue_Write("Bluetooth_BitPool");
            }
            Bluetooth_A2DP_BitPool.Value = Convert.ToDecimal(rvc["Bluetooth_BitPool"].Value);
            // The registry holds the rate in Hz and the spinner shows hundreds. For example, 44100
            // is shown as 441. Clamping to 4000 to 128000 keeps the divided value inside the
            // spinner's 4 to 1280 range.
            if (this.rvc["Bluetooth_SampleRate"].Exists())
            {
                if (Convert.ToInt32(rvc["Bluetooth_SampleRate"].Value) < 4000)
                {
                    rvc["Bluetooth_SampleRate"].Value = 4000;
                    this.RegistryValue_Write("Bluetooth_SampleRate");
                }
                if (Convert.ToInt32(rvc["Bluetooth_SampleRate"].Value) > 128000)
                {
                    rvc["Bluetooth_SampleRate"].Value = 128000;
                    this.RegistryValue_Write("Bluetooth_SampleRate");
                }
                this.Bluetooth_A2DP_SampleRate.Value = Convert.ToDecimal((int)rvc["Bluetooth_SampleRate"].Value / 100);
                this.Bluetooth_A2DP_SampleRate_Enable.Checked = true;
                this.Bluetooth_A2DP_SampleRate_StateChange(true);
            }
            else
            {
                // With no stored rate, the checkbox is cleared and the spinner keeps its designer
                // value but is disabled.
                this.Bluetooth_A2DP_SampleRate_Enable.Checked = false;
                this.Bluetooth_A2DP_SampleRate_StateChange(false);
            }
            this.Bluetooth_A2DP_UseJointStereo.Checked = (bool)rvc["Bluetooth_UseJointStereo"].Value;
            this.Bluetooth_A2DP_SampleRate.ValueChanged += new EventHandler(this.Bluetooth_A2DP_SampleRate_ValueChanged);
            this.Bluetooth_A2DP_BitPool.ValueChanged += new EventHandler(this.Bluetooth_A2DP_BitPool_ValueChanged);

            // AudioGateway
            Bluetooth_AudioGateway_Capability.ValueChanged -= new EventHandler(Bluetooth_AudioGateway_Capability_ValueChanged);
            // Capability values above the spinner maximum of 16383 are written back as 16383.
            if (Convert.ToInt32(rvc["Bluetooth_Capability"].Value) > 16383)
            {
                rvc["Bluetooth_Capability"].Value = 16383;
                this.RegistryValue_Write("Bluetooth_Capability");
            }
            Bluetooth_AudioGateway_Capability.Value = Convert.ToDecimal(rvc["Bluetooth_Capability"].Value);
            Bluetooth_AudioGateway_SupportCLI.Checked = (bool)rvc["Bluetooth_SupportCLI"].Value;
			Bluetooth_AudioGateway_Capability.ValueChanged += new EventHandler(Bluetooth_AudioGateway_Capability_ValueChanged);

            // The last binding step. This checkbox has only a Click handler, so no handler needs
            // to be detached first.
            RegisterFSRoot.Checked = (bool)rvc["RegisterFSRoot"].Value;

		}


		//---------------------------------------------------------------------------
		//
		//	GUIからの設定
		//
		private void Camera_Quality_Calibration_Edge_ValueChanged(object sender, EventArgs e)
		{
			// Each spinner handler names the rvc key it writes. The final flag is false for the
			// camera settings and true for most other settings.
			RegistryValue_NumericUpDown_ValueChanged((NumericUpDown)sender,"EDGE",false);
		}
		private void Camera_Quality_Calibration_Gamma_ValueChanged(object sender, EventArgs e)
		{
			RegistryValue_NumericUpDown_ValueChanged((NumericUpDown)sender,"UV_Gamma",false);
		}
			
		private void Camera_Quality_Calibration_WhiteBalance_ValueChanged(object sender, EventArgs e)
		{
			RegistryValue_NumericUpDown_ValueChanged((NumericUpDown)sender,"WhiteBalance",false);
		}
			
		private void FilePrefix_TextChanged(object sender, EventArgs e)
		{
			RegistryValue_TextBox_TextChanged((TextBox)sender,"FilePrefix",false);
		}
			
		private void FileNumber_ValueChanged(object sender, EventArgs e)
		{
			RegistryValue_NumericUpDown_ValueChanged((NumericUpDown)sender,"FileNumber",false);
		}

		private void ScanInterval_ValueChanged(object sender, EventArgs e)
		{
			RegistryValue_NumericUpDown_ValueChanged((NumericUpDown)sender,"ScanInterval",true);
		}

		private void USBMode_Selector_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Converts the selected index back to a driver string and writes it. If the write
			// fails, the method returns without setting ResetNoticeFlag.
			ComboBox cb = (ComboBox)sender;
			RegistryValue rv = rvc["DefaultClientDriver"];
			rv.Value = this.GetUSBMode(cb.SelectedIndex);
			if(!RegistryValue_Write("DefaultClientDriver"))
			{
				return;
			}
			ResetNoticeFlag = true;
		}

		/// <summary>
		/// Any index not handled, including -1 for no selection, maps to "RNDIS".
		/// </summary>
		private string GetUSBMode(int index)
		{
			switch(index)
			{
				case(1):
					return "USBSER_CLASS";
				case(2):
					return "Mass_Storage_Class";
				case(3):
					return "Serial_Class";
				default:
					return "RNDIS";
			}
		}

		/// <summary>
		/// Matches each name anywhere in the value, ignoring case, and the first match wins. For
		/// example, "mass_storage_class" returns 2, and a value containing "RNDIS" returns 0 before
		/// any later check. A null value makes Regex.IsMatch throw ArgumentNullException.
		/// </summary>
		private int GetUSBMode(string value)
		{
			if(System.Text.RegularExpressions.Regex.IsMatch(value,"RNDIS",System.Text.RegularExpressions.RegexOptions.IgnoreCase))
			{
				return 0;
			}
			if(System.Text.RegularExpressions.Regex.IsMatch(value,"USBSER_CLASS",System.Text.RegularExpressions.RegexOptions.IgnoreCase))
			{
				return 1;
			}
			if(System.Text.RegularExpressions.Regex.IsMatch(value,"Mass_Storage_Class",System.Text.RegularExpressions.RegexOptions.IgnoreCase))
			{
				return 2;
			}
			if(System.Text.RegularExpressions.Regex.IsMatch(value,"Serial_Class",System.Text.RegularExpressions.RegexOptions.IgnoreCase))
			{
				return 3;
			}
			return -1;
		}

		/// <summary>
		/// The order matters here: EnableCache is written first. Turning caching off then zeroes
		/// both spinners with their handlers attached, so CacheSize and ReplStoreCacheSize are also
		/// written as 0 and the memory estimate is recomputed.
		/// </summary>
		private void DiskCache_Enable_Click(object sender, EventArgs e)
		{
			RegistryValue_CheckBox_Click((CheckBox)sender,"EnableCache",true);
			DiskCache_FormStateChange(DiskCache_Enable.Checked);
		}

		/// <summary>
		/// Zeroes the two size spinners only when disabling. Enabling leaves them at 0, and the
		/// user must raise them again.
		/// </summary>
		private void DiskCache_FormStateChange(bool state)
		{
			if(!state)
			{
				DiskCache_FATFS.Value = 0;
				DiskCache_ReplStore.Value = 0;
			}
			DiskCache_FATFS_Label.Enabled = state;
			DiskCache_FATFS.Enabled = state;
			DiskCache_ReplStore_Label.Enabled = state;
			DiskCache_ReplStore.Enabled = state;
			DiskCache_Guess_MEM_Remains_Label.Enabled = state;
			DiskCache_Guess_MEM_Remains.Enabled = state;
			DiskCache_Guess_MEM_Remains_Unit_Label.Enabled = state;
		}

		/// <summary>
		/// Writes CacheSize and then refreshes the estimate from both spinners, using the same
		/// formula as FormBind.
		/// </summary>
		private void DiskCache_FATFS_ValueChanged(object sender, EventArgs e)
		{
			RegistryValue_NumericUpDown_ValueChanged((NumericUpDown)sender,"CacheSize",true);
			DiskCache_Guess_MEM_Remains.Text = this.GetRemainMem(Convert.ToDouble((DiskCache_FATFS.Value*256+DiskCache_ReplStore.Value*256)));
		}

		private void DiskCache_ReplStore_ValueChanged(object sender, EventArgs e)
		{
			RegistryValue_NumericUpDown_ValueChanged((NumericUpDown)sender,"ReplStoreCacheSize",true);
			DiskCache_Guess_MEM_Remains.Text = this.GetRemainMem(Convert.ToDouble((DiskCache_FATFS.Value*256+DiskCache_ReplStore.Value*256)));
		}

		private void WriteBack_Enable_Click(object sender, EventArgs e)
		{
			this.RegistryValue_CheckBox_Click((CheckBox)sender,"EnableWriteBack",true);
		}

		private void SingleBlockWrites_Click(object sender, EventArgs e)
		{
			this.RegistryValue_CheckBox_Click((CheckBox)sender,"SingleBlockWrites",true);
		}

		private void BlockTransferSize_ValueChanged(object sender, EventArgs e)
		{
			this.RegistryValue_NumericUpDown_ValueChanged((NumericUpDown)sender,"BlockTransferSize",true);
		}

		private void IdleTimeout_ValueChanged(object sender, EventArgs e)
		{
			this.RegistryValue_NumericUpDown_ValueChanged((NumericUpDown)sender,"IdleTimeout",true);
		}

		/// <summary>
		/// Both the old and new boxes show the profile's current "Folder" value. TextChanged is
		/// detached while they are filled so that choosing a profile never writes.
		/// </summary>
		private void StorageName_Selector_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.StorageName.TextChanged -= new EventHandler(StorageName_TextChanged);
			string regIndexValue = this.rvcKey_StorageNameAccessor_Prefix+StorageName_Selector.Text;
			regValueStorageName = regIndexValue;
			StorageName_Old.Text = (string)rvc[regIndexValue].Value;
			StorageName.Text = (string)rvc[regIndexValue].Value;
			this.StorageName.TextChanged += new EventHandler(StorageName_TextChanged);
		}
		/// <summary>
		/// Writes whatever key the last selection stored in regValueStorageName, so every keystroke
		/// updates the selected profile.
		/// </summary>
		private void StorageName_TextChanged(object sender, EventArgs e)
		{
			this.RegistryValue_TextBox_TextChanged((TextBox)sender,this.regValueStorageName,true);
		}


		private void Bluetooth_ActiveSyncEnable_TextChanged(object sender, EventArgs e)
		{
			RegistryValue_TextBox_TextChanged((TextBox)sender,"Bluetooth_ActiveSyncEnable",false);
		}

		private void Bluetooth_ActiveSyncEnable_BTAS_Button_Click(object sender, EventArgs e)
		{

			// Assigning the text raises Bluetooth_ActiveSyncEnable_TextChanged, which writes "BT
			// AS" to the registry.
			Bluetooth_ActiveSyncEnable.Text = "BT AS";
		}

		private void Bluetooth_LocalName_TextChanged(object sender, EventArgs e)
		{
			RegistryValue_TextBox_TextChanged((TextBox)sender,"Bluetooth_LocalName",true);
		}

		private void Bluetooth_A2DP_BitPool_Selector_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ComboBox cb = (ComboBox)sender;
			// Only sets the spinner. The spinner's ValueChanged handler does the writing, so
			// picking an entry stores both bit pool values. Index 0 or no selection (-1) gives 30.
			switch(cb.SelectedIndex)
			{
				case 1 :Bluetooth_A2DP_BitPool.Value = 40;break;
				case 2 :Bluetooth_A2DP_BitPool.Value = 48;break;
				case 3 :Bluetooth_A2DP_BitPool.Value = 58;break;
				default : Bluetooth_A2DP_BitPool.Value = 30;break;
			}
		}

		private void Bluetooth_A2DP_BitPool_ValueChanged(object sender, System.EventArgs e)
		{
			// One spinner feeds two registry values, keeping BitPool and MaxSupportedBitPool equal
			// whenever the user edits either control.
			RegistryValue_NumericUpDown_ValueChanged((NumericUpDown)sender,"Bluetooth_BitPool",true);
			RegistryValue_NumericUpDown_ValueChanged((NumericUpDown)sender,"Bluetooth_MaxSupportedBitPool",true);
		}
			
		private void Bluetooth_A2DP_SampleRate_Enable_Click(object sender, System.EventArgs e)
		{
			CheckBox cb = (CheckBox)sender;
			// Checking the box writes the spinner's current rate at once. Unchecking it deletes
			// the registry value, so the next FormBind finds it missing and leaves the box
			// cleared.
			this.Bluetooth_A2DP_SampleRate_StateChange(cb.Checked);
			if(cb.Checked)
			{
				this.Bluetooth_A2DP_SampleRate_ValueChanged(this.Bluetooth_A2DP_SampleRate,e);
			}
			else
			{
				RegistryValue_Delete("Bluetooth_SampleRate");
			}
		}

		private void Bluetooth_A2DP_SampleRate_StateChange(bool state)
		{
			this.Bluetooth_A2DP_SampleRate.Enabled = state;
			this.Bluetooth_A2DP_SampleRate_Ksps_Label.Enabled = state;
		}

		private void Bluetooth_A2DP_SampleRate_ValueChanged(object sender, System.EventArgs e)
		{
			// Routed to the local helper because the spinner is in hundreds of Hz and the value
			// must be multiplied by 100 before it is stored.
			RegistryValue_SampleRate_ValueChanged((NumericUpDown)sender,"Bluetooth_SampleRate",true);
		}
			
		private void Bluetooth_A2DP_UseJointStereo_Click(object sender, System.EventArgs e)
		{
			RegistryValue_CheckBox_Click((CheckBox)sender,"Bluetooth_UseJointStereo",true);
		}
			
		private void Bluetooth_AudioGateway_Capability_ValueChanged(object sender, System.EventArgs e)
		{
			RegistryValue_NumericUpDown_ValueChanged((NumericUpDown)sender,"Bluetooth_Capability",true);
		}
			
		private void Bluetooth_AudioGateway_SupportCLI_Click(object sender, System.EventArgs e)
		{
			RegistryValue_CheckBox_Click((CheckBox)sender,"Bluetooth_SupportCLI",true);
		}

		private void Priority_Selector_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ComboBox cb = (ComboBox)sender;
			// The device is taken from BuiltInDeviceArray at the selected index, not from rvc.
			// Values the subkey lacks leave their spinner disabled at 0. The handlers are detached
			// so that filling the spinners does not write.
			RegBranch rb = (RegBranch)BuiltInDeviceArray[Priority_Selector.SelectedIndex];
			Priority.ValueChanged -= new EventHandler(Priority_ValueChanged);
			Priority_BufferSize.ValueChanged -= new EventHandler(BufferSize_ValueChanged);
			if(rb.ContainsKey("Priority"))
			{
				Priority.Enabled = true;
				Priority.Value = (int)((RegistryValue)rb["Priority"]).Value;
			}
			else
			{
				Priority.Enabled = false;
				Priority.Value = 0;
			}
			if(rb.ContainsKey("BufferSize"))
			{
				Priority_BufferSize.Enabled = true;
				Priority_BufferSize.Value = (int)((RegistryValue)rb["BufferSize"]).Value;
			}
			else
			{
				Priority_BufferSize.Enabled = false;
				Priority_BufferSize.Value = 0;
			}
			Priority.ValueChanged += new EventHandler(Priority_ValueChanged);
			Priority_BufferSize.ValueChanged += new EventHandler(BufferSize_ValueChanged);
		}

		private void Priority_ValueChanged(object sender, System.EventArgs e)
		{
			NumericUpDown nd = (NumericUpDown)sender;
			string name = (string)Priority_Selector.SelectedItem;
			// Sets the branch's RegistryValue and then writes by rvc key. This works because
			// RegGet added that same RegistryValue object under the prefix plus the device name,
			// so the write picks up the new number.
			RegBranch rb = (RegBranch)BuiltInDeviceArray[Priority_Selector.SelectedIndex];
			((RegistryValue)rb["Priority"]).Value = (int)nd.Value;
			RegistryValue_Write(this.bha.BuiltInHardwareAccessorPriority_Prefix+name);
		}

		private void BufferSize_ValueChanged(object sender, System.EventArgs e)
		{
			NumericUpDown nd = (NumericUpDown)sender;
			string name = (string)Priority_Selector.SelectedItem;
			// Follows the same route as Priority_ValueChanged, using the BufferSize value and
			// prefix.
			RegBranch rb = (RegBranch)BuiltInDeviceArray[Priority_Selector.SelectedIndex];
			((RegistryValue)rb["BufferSize"]).Value = (int)nd.Value;
			RegistryValue_Write(this.bha.BuiltInHardwareAccessorBufferSize_Prefix+name);
		}

        private void CPUPriority_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox cb = (ComboBox)sender;
            // Choosing index 0 first shows the localized warning message. The value is written
            // either way.
            if (cb.SelectedIndex.Equals(0x00))
            {
                MessageBox.Show(resMan.GetString("Message_CPUPriority",culture));
            }
            RegistryValue_ComboBox_SelectedIndexChanged(cb, "CPUPriority", true);
        }

		private void AlwaysUnloadDLL_Click(object sender, System.EventArgs e)
		{
			RegistryValue_CheckBox_Click((CheckBox)sender,"AlwaysUnloadDLL",true);
		}

		private void RegisterFSRoot_Click(object sender, System.EventArgs e)
		{
			RegistryValue_CheckBox_Click((CheckBox)sender,"RegisterFSRoot",true);
		}


		//---------------------------------------------------------------------------
		//
		//	ヘルプボタン
		//
		private void HelpButton_Click(object sender, System.EventArgs e)
		{
			// Each help icon passes its own topic ID to ShowHelp and does nothing else.
			this.ShowHelp("050004000000");
		}

		private void Camera_Quality_Help_Click(object sender, System.EventArgs e)
		{
			this.ShowHelp("050004010000");
		}

		private void Camera_FileName_Help_Click(object sender, System.EventArgs e)
		{
			this.ShowHelp("050004020000");
		}

		private void ScanInterval_Help_Click(object sender, System.EventArgs e)
		{
			this.ShowHelp("050004030000");
		}

		private void USBMode_Help_Click(object sender, System.EventArgs e)
		{
			this.ShowHelp("050004040000");
		}

		private void Bluetooth_ActiveSyncEnable_Help_Click(object sender, System.EventArgs e)
		{
			this.ShowHelp("050004050000");
		}

		private void Bluetooth_LocalName_Help_Click(object sender, System.EventArgs e)
		{
			this.ShowHelp("050004060000");
		}

		private void Bluetooth_A2DP_Help_Click(object sender, System.EventArgs e)
		{
			this.ShowHelp("050004070000");
		}

		private void Bluetooth_AudioGateway_Help_Click(object sender, System.EventArgs e)
		{
			this.ShowHelp("050004080000");
		}

		private void DiskCache_Help_Click(object sender, System.EventArgs e)
		{
			this.ShowHelp("050004090000");
		}

		private void StorageName_Help_Click(object sender, System.EventArgs e)
		{
			this.ShowHelp("050004100000");
		}

		private void Priority_Selector_Help_Click(object sender, System.EventArgs e)
		{
			this.ShowHelp("050004110000");
		}

		private void SingleBlockWrites_Help_Click(object sender, System.EventArgs e)
		{
			this.ShowHelp("050004120000");
		}

		private void CPUPriority_Help_Click(object sender, System.EventArgs e)
		{
			this.ShowHelp("050004130000");
		}

        private void RegisterFSRoot_Help_Click(object sender, EventArgs e)
        {
            this.ShowHelp("050004140000");
        }

		private void AlwaysUnloadDLL_Help_Click(object sender, System.EventArgs e)
		{
		}
		//---------------------------------------------------------------------------
		//
		//	データの書出
		//
		protected override bool RegFileWrite(string path)
		{
			// Export works by pointing every top-level branch at one file-backed accessor and
			// executing them in a fixed order. Each branch is therefore written into the file
			// instead of the registry.
			System.IO.StreamWriter	writer = new System.IO.StreamWriter(path);
			RegFileFacade	rff = new RegFileFacade(writer);
			RegFileTreeAccessor rfta = new RegFileTreeAccessor(rff);
            reg_LM_Camera.TreeAccessor = rfta;
			reg_CU_Camera2.TreeAccessor = rfta;
            regWiFi.TreeAccessor = rfta;
			regFunctionDrivers.TreeAccessor = rfta;
            regFsreplxfilt.TreeAccessor = rfta;
            regStorageMananger.TreeAccessor = rfta;
            regDeviceProfile.TreeAccessor = rfta;
            regDriverSDCARD.TreeAccessor = rfta;
            regBuiltInDevice.TreeAccessor = rfta;
            regBuildInDevice_Audio.TreeAccessor = rfta;
            regBluetooth.TreeAccessor = rfta;
            regBluetoothActiveSync.TreeAccessor = rfta;
            regCPUPriority.TreeAccessor = rfta;
            regNetworkDisk.TreeAccessor = rfta;
			try
			{
                // Executes branches in the same order as RegFileRead, so an exported file lists
                // the sections in the order an import reads them back.
                reg_LM_Camera.Exec(reg_LM_Camera);
				reg_CU_Camera2.Exec(reg_CU_Camera2);
				regWiFi.Exec(regWiFi);
				regFunctionDrivers.Exec(regFunctionDrivers);
                regStorageMananger.Exec(regStorageMananger);
                regFsreplxfilt.Exec(regFsreplxfilt);
                regDeviceProfile.Exec(regDeviceProfile);
                regDriverSDCARD.Exec(regDriverSDCARD);
                regBuiltInDevice.Exec(regBuiltInDevice);
                regBuildInDevice_Audio.Exec(regBuildInDevice_Audio);
                regBluetooth.Exec(regBluetooth);
                regBluetoothActiveSync.Exec(regBluetoothActiveSync);
                regCPUPriority.Exec(regCPUPriority);
                regNetworkDisk.Exec(regNetworkDisk);
				// Close is only reached on success; if an Exec throws, the catch closes the writer
				// without writing the file.
				rff.Close();
			}
			catch (Exception e)
			{
				// On failure only the writer is closed, and the user sees the localized error, the
				// exception text and the path. The finally block still restores every accessor
				// before false is returned.
				writer.Close();
				MessageBox.Show(resMan.GetString("Message_RegFileWriteError", culture) +e.Message+" "+path);
                return (false);
			}
			
            finally
            {
                // Puts back the same accessors RegDefine chose: sna for profiles, bha for both
                // built-in device branches, and the registry accessor for the rest. Without this,
                // later edits would keep going to the file.
                reg_LM_Camera.TreeAccessor = RegTreeAccessor.GetInstance();
                reg_CU_Camera2.TreeAccessor = RegTreeAccessor.GetInstance();
                regWiFi.TreeAccessor = RegTreeAccessor.GetInstance();
                regFunctionDrivers.TreeAccessor = RegTreeAccessor.GetInstance();
                regStorageMananger.TreeAccessor = RegTreeAccessor.GetInstance();
                regFsreplxfilt.TreeAccessor = RegTreeAccessor.GetInstance();
                regDeviceProfile.TreeAccessor = sna;
                regDriverSDCARD.TreeAccessor = RegTreeAccessor.GetInstance();
                regBuiltInDevice.TreeAccessor = bha;
                regBuildInDevice_Audio.TreeAccessor = bha;
                regBluetooth.TreeAccessor = RegTreeAccessor.GetInstance();
                regBluetoothActiveSync.TreeAccessor = RegTreeAccessor.GetInstance();
                regCPUPriority.TreeAccessor = RegTreeAccessor.GetInstance();
                regNetworkDisk.TreeAccessor = RegTreeAccessor.GetInstance();
            }

            return (true);

		}

		//---------------------------------------------------------------------------
		//
		//	データの読込
		//
		protected override bool RegFileRead(string path)
		{
			// This empty facade is replaced once the file opens. If opening fails, the method
			// shows the error and returns false before any branch is touched.
			RegFileFacade	rff = new RegFileFacade();
			try
			{
				rff = new RegFileFacade(new System.IO.StreamReader(path));
			}
			catch (Exception e)
			{
				MessageBox.Show(resMan.GetString("Message_RegFileReadError", culture)+e.Message+" "+path);
				return (false);
			}

			// Import has two phases. First every branch reads its values from the file accessor.
			// Then the finally block restores the registry accessors, and the later Exec calls
			// write the loaded values into the registry.
			RegFileTreeAccessor rfta = new RegFileTreeAccessor(rff);
            reg_LM_Camera.TreeAccessor = rfta;
			reg_CU_Camera2.TreeAccessor = rfta;
            regWiFi.TreeAccessor = rfta;
			regFunctionDrivers.TreeAccessor = rfta;
            regStorageMananger.TreeAccessor = rfta;
            regFsreplxfilt.TreeAccessor = rfta;
            regDeviceProfile.TreeAccessor = rfta;
            regDriverSDCARD.TreeAccessor = rfta;
            regBuiltInDevice.TreeAccessor = rfta;
            regBuildInDevice_Audio.TreeAccessor = rfta;
            regBluetooth.TreeAccessor = rfta;
            regBluetoothActiveSync.TreeAccessor = rfta;
            regCPUPriority.TreeAccessor = rfta;
            regNetworkDisk.TreeAccessor = rfta;

			try
			{
                reg_LM_Camera.Read(reg_LM_Camera);
				reg_CU_Camera2.Read(reg_CU_Camera2);
				regWiFi.Read(regWiFi);
				regFunctionDrivers.Read(regFunctionDrivers);
                regStorageMananger.Read(regStorageMananger);
                regFsreplxfilt.Read(regFsreplxfilt);
                regDeviceProfile.Read(regDeviceProfile);
                regDriverSDCARD.Read(regDriverSDCARD);
                regBuiltInDevice.Read(regBuiltInDevice);
                regBuildInDevice_Audio.Read(regBuildInDevice_Audio);
                regBluetooth.Read(regBluetooth);
                regBluetoothActiveSync.Read(regBluetoothActiveSync);
                regCPUPriority.Read(regCPUPriority);
                regNetworkDisk.Read(regNetworkDisk);
			}
			catch (Exception e)
			{
				// A read error returns before the Exec phase, so nothing from a partly read file
				// reaches the registry.
				MessageBox.Show(resMan.GetString("Message_RegFileReadError", culture)+e.Message+" "+path);
				return (false);
			}
			finally
			{
                reg_LM_Camera.TreeAccessor = RegTreeAccessor.GetInstance();
				reg_CU_Camera2.TreeAccessor = RegTreeAccessor.GetInstance();
                regWiFi.TreeAccessor = RegTreeAccessor.GetInstance();
				regFunctionDrivers.TreeAccessor = RegTreeAccessor.GetInstance();
                regStorageMananger.TreeAccessor = RegTreeAccessor.GetInstance();
                regFsreplxfilt.TreeAccessor = RegTreeAccessor.GetInstance();
                regDeviceProfile.TreeAccessor = sna;
                regDriverSDCARD.TreeAccessor = RegTreeAccessor.GetInstance();
                regBuiltInDevice.TreeAccessor = bha;
                regBuildInDevice_Audio.TreeAccessor = bha;
                regBluetooth.TreeAccessor = RegTreeAccessor.GetInstance();
                regBluetoothActiveSync.TreeAccessor = RegTreeAccessor.GetInstance();
                regCPUPriority.TreeAccessor = RegTreeAccessor.GetInstance();
                regNetworkDisk.TreeAccessor = RegTreeAccessor.GetInstance();
			}

			try
			{
                // Runs with the registry accessors restored, so these calls write to the device.
                // If one throws, branches executed before it stay written and the rest are
                // skipped.
                reg_LM_Camera.Exec(reg_LM_Camera);
				reg_CU_Camera2.Exec(reg_CU_Camera2);
				regWiFi.Exec(regWiFi);
				regFunctionDrivers.Exec(regFunctionDrivers);
                regStorageMananger.Exec(regStorageMananger);
                regFsreplxfilt.Exec(regFsreplxfilt);
                regDeviceProfile.Exec(regDeviceProfile);
                regDriverSDCARD.Exec(regDriverSDCARD);
                regBuiltInDevice.Exec(regBuiltInDevice);
                regBuildInDevice_Audio.Exec(regBuildInDevice_Audio);
                regBluetooth.Exec(regBluetooth);
                regBluetoothActiveSync.Exec(regBluetoothActiveSync);
                regCPUPriority.Exec(regCPUPriority);
                regNetworkDisk.Exec(regNetworkDisk);
			}
			catch(Exception e)
			{
				MessageBox.Show(resMan.GetString("Message_RegWriteError",culture)+e.Message);
				return (false);
			}
			return (true);
		}

		//---------------------------------------------------------------------------
		//
		//	Numericupdown == Registory サンプルレートのみ
		//
		protected void RegistryValue_SampleRate_ValueChanged(NumericUpDown nd, string keyName,bool reset)
		{
			// Converts hundreds of Hz back to Hz. For example, a spinner value of 441 is stored as
			// 44100. ResetNoticeFlag is set only when the write succeeds and reset is true.
			RegistryValue rv = rvc[keyName];
			rv.Value = Convert.ToInt32(nd.Value)*100;
			if(!RegistryValue_Write(keyName))
			{
				return;
			}
			if(reset)
			{
				ResetNoticeFlag = true;
			}
		}
	}
}
