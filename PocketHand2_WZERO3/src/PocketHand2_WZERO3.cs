/*
 * Edits model-specific registry settings of a handheld device through one form whose panels all
 * sit at the same place and size, and a panel is shown by bringing it to the front. The
 * constructor loads the localized resources, then either runs the two-argument command-line path
 * or builds the form, and Main runs the form only in the second case. RegDefine creates the
 * registry branches and the shared rvc collection, which RegGet needs; RegGet refills rvc with one
 * entry per setting, and FormBind copies those entries into the controls with their change
 * handlers detached. After that, each handler changes one rvc entry or power-key branch and writes
 * it at once. RegFileWrite and RegFileRead point every branch at a .reg file for a while and then
 * restore the registry accessors.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using SybeVo.Win32.EasyReg;
using SybeVo.WMDevice;
using System.Text.RegularExpressions; //20090111 #1 add
using SybeVo.Diagnostics; //20070511 add

namespace PocketHand2
{
	/// <summary>
	/// The form derives from PocketHand2_Form and overrides its registry hooks (RegDefine, RegGet,
	/// RegReLoad, FormBind, RegFileWrite, RegFileRead) and its load and restore handlers, while it
	/// uses resMan, culture, rvc and the RegistryValue_* write helpers that the base declares.
	/// </summary>
	public class PocketHand2_WZERO3 : PocketHand2_Form
	{
		// Designer
		private Panel Panel_About;
        private Panel Panel_UI;
		private Panel Panel_Today;
		private Panel Panel_Device;
        private Panel Panel_PowerKey;
        /// <summary>
        /// Window-picker panel, reached from the power-key panel by the class-name button and left
        /// either through Cancel or by applying a row through the context menu.
        /// </summary>
        private Panel Panel_ProcessList; //20070414 add

		private Label About_ThisAuthor;
		private Label About_IconAuthor;
		private Label About_IconThanx;
		private Label About_ThisCorpration;
		private Button HelpButton;
		private Label About_ThisVersion;
		private Label About_ThisName;
		
		private global::System.Windows.Forms.MenuItem MenuFile;
		private global::System.Windows.Forms.MenuItem MenuMenu;
		private global::System.Windows.Forms.MenuItem MenuSeperator1;
		private global::System.Windows.Forms.MenuItem MenuSeperator2;
		private global::System.Windows.Forms.MenuItem MenuSeperator3;
		private global::System.Windows.Forms.MenuItem MenuSeperator4;
		private global::System.Windows.Forms.MenuItem MenuReload;
		private global::System.Windows.Forms.MenuItem MenuLoadDefault;
		private global::System.Windows.Forms.MenuItem MenuRegWrite;
		private global::System.Windows.Forms.MenuItem MenuRegRead;
		private global::System.Windows.Forms.MenuItem MenuChange_About;
		private global::System.Windows.Forms.MenuItem MenuExit;

        private CheckBox TodayMode;
        private PictureBox TodayMode_Help;
        private Label TodayMode_Label;
        private MenuItem MenuToday;
        private Label Notifications_Label;
        private PictureBox Notifications_Help;
        private ListView Notifications_List;
        private ColumnHeader ControlPanel_ColumnHeader;
        private MenuItem MenuUI;
        private MenuItem MenuDevice;
        private NumericUpDown PdaHPMaxVol;
        private Label PdaHPMaxVol_Label;
        private PictureBox PdaHPMaxVol_Help;
        private NumericUpDown PdaSpkMaxVol;
        private Label PdaSpkMaxVol_Label;
        private Label DispLockIcon_Label;
        private ComboBox DispLockIcon;
        private PictureBox DispLockIcon_Help;
        private MenuItem MenuPowerKey;
        private Label PowerKey_Label;
        private PictureBox PowerKey_Help;
        private ComboBox PowerKey;
        private PictureBox Use44kHz_Help;
        private CheckBox Use44kHz;
        private CheckBox PowerKey_Close;
        private TextBox PowerKey_ClassName;
        private Label PowerKey_ClassName_Label;
        private Label PowerKey_DialogClassName_Label;
        private TextBox PowerKey_DialogClassName;
        private Button PowerKey_Delete;
        private Button ProcessList_Update_Button;
        private ListView ProcessList;
        private ColumnHeader columnHeader_WindowText;
        private ColumnHeader columnHeader_ClassName;
        private Button PowerKey_Add;
        private TextBox PowerKey_SoftName;
        private Label PowerKey_SoftName_Label;
        private Button PowerKey_GetProcessName;
        private ContextMenu contextMenu_ProcessList;
        private MenuItem contextMenu_ProcessList_ClassName;
        private MenuItem contextMenu_ProcessList_DialogName;
        private Button ProcessList_Cancel_Button;
        private MainMenu mainMenu1;

        /// <summary>
        /// Created in Main and waited on there before the form object is built.
        /// </summary>
        private static System.Threading.Mutex _mutex; //20090310 #2 add

        /// <summary>
        /// Root branches built in RegDefine. RegReLoad, RegFileWrite and RegFileRead process them
        /// in the same fixed order, and regPhoneStatus is created under regSharpSoftware rather
        /// than as a root of its own.
        /// </summary>
        private RegBranch regTodayMode;
        private RegBranch regNotifications;
        private RegBranch regShConfig;
        private RegBranch regPhoneStatus;
        private RegBranch regPowerKey;
        private RegBranch regSharpSoftware;

        /// <summary>
        /// regPowerKey reads and writes through this accessor and not through RegTreeAccessor, so
        /// the file save and load code swaps its Facade instead of a TreeAccessor.
        /// </summary>
        private PowerKeyAccessor pk = new PowerKeyAccessor(RegTreeFacade.GetInstance());

        /// <summary>
        /// Resource keys of the notifications whose CLSID branch exists, sorted in RegGet; position
        /// i in this list is row i of Notifications_List.
        /// </summary>
        private ArrayList Notifications_KeyList = new ArrayList();
        /// <summary>
        /// Maps each notification resource key to its CLSID subkey name; filled in RegDefine and
        /// read by RegGet to test which subkeys exist.
        /// </summary>
        private Hashtable Notifications_KeyCLSID_Table = new Hashtable();

		public PocketHand2_WZERO3(string[] argv)
		{
            // ディレクトリ , アプリ名
            GetThisPath();
			// GetInfo reads ThisFullPath for the build date, so the path must already be known
			// when it runs.
			GetInfo();
			
			// The current UI culture chooses the satellite resources for every later GetString
			// call in this class.
			culture = System.Globalization.CultureInfo.CurrentCulture;
            try
            {
                resMan = new global::System.Resources.ResourceManager(
                    "PocketHand2_WZERO3.PocketHand2_WZERO3", 
                    GetType().Assembly);
                // This probe lookup makes a missing satellite assembly fail here rather than
                // later. On failure the program switches to command-line mode so Main does not run
                // the form.
                resMan.GetString("Text",culture);
            }
			catch
			{
				// Setting CommandLineMode makes Main skip Application.Run, so no empty form
				// appears after the message.
				CommandLineMode = true;
				MessageBox.Show("Can't load Language Satellite assembly.\n\nCurrent Culture : " + culture.ToString());
				return;
			}
			
			// Exactly two arguments run the command-line path and skip building the form.
			if(argv.Length == 2)
			{
				CommandLineMode = true;
				CommandLine(argv);
				return;
			}
			
			//
			// Windows Form の設計サポートに必要です。
			//
			InitializeComponent();
			// Must follow InitializeComponent, because it fills controls that only exist
			// afterwards, among them the three lock-message items that FormBind selects by index.
			FormInitialize();
		}
		
		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// No resources of its own are released here; everything goes through the base Dispose.
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード 
		/// <summary>
		/// デザイナのサポートに必要なメソッドです。
		/// このメソッドの内容をコード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PocketHand2_WZERO3));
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
            this.MenuToday = new System.Windows.Forms.MenuItem();
            this.MenuUI = new System.Windows.Forms.MenuItem();
            this.MenuDevice = new System.Windows.Forms.MenuItem();
            this.MenuPowerKey = new System.Windows.Forms.MenuItem();
            this.Panel_UI = new System.Windows.Forms.Panel();
            this.DispLockIcon_Help = new System.Windows.Forms.PictureBox();
            this.DispLockIcon_Label = new System.Windows.Forms.Label();
            this.DispLockIcon = new System.Windows.Forms.ComboBox();
            this.Notifications_List = new System.Windows.Forms.ListView();
            this.ControlPanel_ColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.Notifications_Help = new System.Windows.Forms.PictureBox();
            this.Notifications_Label = new System.Windows.Forms.Label();
            this.Panel_ProcessList = new System.Windows.Forms.Panel();
            this.ProcessList_Cancel_Button = new System.Windows.Forms.Button();
            this.ProcessList_Update_Button = new System.Windows.Forms.Button();
            this.ProcessList = new System.Windows.Forms.ListView();
            this.columnHeader_WindowText = new System.Windows.Forms.ColumnHeader();
            this.columnHeader_ClassName = new System.Windows.Forms.ColumnHeader();
            this.Panel_About = new System.Windows.Forms.Panel();
            this.About_ThisAuthor = new System.Windows.Forms.Label();
            this.About_IconAuthor = new System.Windows.Forms.Label();
            this.About_IconThanx = new System.Windows.Forms.Label();
            this.About_ThisCorpration = new System.Windows.Forms.Label();
            this.HelpButton = new System.Windows.Forms.Button();
            this.About_ThisVersion = new System.Windows.Forms.Label();
            this.About_ThisName = new System.Windows.Forms.Label();
            this.Panel_Today = new System.Windows.Forms.Panel();
            this.TodayMode_Help = new System.Windows.Forms.PictureBox();
            this.TodayMode_Label = new System.Windows.Forms.Label();
            this.TodayMode = new System.Windows.Forms.CheckBox();
            this.Panel_PowerKey = new System.Windows.Forms.Panel();
            this.PowerKey_GetProcessName = new System.Windows.Forms.Button();
            this.PowerKey_SoftName = new System.Windows.Forms.TextBox();
            this.PowerKey_SoftName_Label = new System.Windows.Forms.Label();
            this.PowerKey_Add = new System.Windows.Forms.Button();
            this.PowerKey_Delete = new System.Windows.Forms.Button();
            this.PowerKey_DialogClassName_Label = new System.Windows.Forms.Label();
            this.PowerKey_DialogClassName = new System.Windows.Forms.TextBox();
            this.PowerKey_ClassName = new System.Windows.Forms.TextBox();
            this.PowerKey_ClassName_Label = new System.Windows.Forms.Label();
            this.PowerKey_Close = new System.Windows.Forms.CheckBox();
            this.PowerKey = new System.Windows.Forms.ComboBox();
            this.PowerKey_Help = new System.Windows.Forms.PictureBox();
            this.PowerKey_Label = new System.Windows.Forms.Label();
            this.Panel_Device = new System.Windows.Forms.Panel();
            this.Use44kHz_Help = new System.Windows.Forms.PictureBox();
            this.Use44kHz = new System.Windows.Forms.CheckBox();
            this.PdaSpkMaxVol = new System.Windows.Forms.NumericUpDown();
            this.PdaSpkMaxVol_Label = new System.Windows.Forms.Label();
            this.PdaHPMaxVol = new System.Windows.Forms.NumericUpDown();
            this.PdaHPMaxVol_Label = new System.Windows.Forms.Label();
            this.PdaHPMaxVol_Help = new System.Windows.Forms.PictureBox();
            this.contextMenu_ProcessList = new System.Windows.Forms.ContextMenu();
            this.contextMenu_ProcessList_ClassName = new System.Windows.Forms.MenuItem();
            this.contextMenu_ProcessList_DialogName = new System.Windows.Forms.MenuItem();
            this.Panel_UI.SuspendLayout();
            this.Panel_ProcessList.SuspendLayout();
            this.Panel_About.SuspendLayout();
            this.Panel_Today.SuspendLayout();
            this.Panel_PowerKey.SuspendLayout();
            this.Panel_Device.SuspendLayout();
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
            this.MenuMenu.MenuItems.Add(this.MenuToday);
            this.MenuMenu.MenuItems.Add(this.MenuUI);
            this.MenuMenu.MenuItems.Add(this.MenuDevice);
            this.MenuMenu.MenuItems.Add(this.MenuPowerKey);
            this.MenuMenu.Text = "メニュー";
            // 
            // MenuToday
            // 
            this.MenuToday.Text = "Today";
            this.MenuToday.Click += new System.EventHandler(this.MenuToday_Click);
            // 
            // MenuUI
            // 
            this.MenuUI.Text = "ユーザインターフェイス";
            this.MenuUI.Click += new System.EventHandler(this.MenuUI_Click);
            // 
            // MenuDevice
            // 
            this.MenuDevice.Text = "デバイス";
            this.MenuDevice.Click += new System.EventHandler(this.MenuDevice_Click);
            // 
            // MenuPowerKey
            // 
            this.MenuPowerKey.Text = "電源キー設定";
            this.MenuPowerKey.Click += new System.EventHandler(this.MenuPowerKey_Click);
            // 
            // Panel_UI
            // 
            this.Panel_UI.Controls.Add(this.DispLockIcon_Help);
            this.Panel_UI.Controls.Add(this.DispLockIcon_Label);
            this.Panel_UI.Controls.Add(this.DispLockIcon);
            this.Panel_UI.Controls.Add(this.Notifications_List);
            this.Panel_UI.Controls.Add(this.Notifications_Help);
            this.Panel_UI.Controls.Add(this.Notifications_Label);
            this.Panel_UI.Location = new System.Drawing.Point(0, 0);
            this.Panel_UI.Name = "Panel_UI";
            this.Panel_UI.Size = new System.Drawing.Size(240, 268);
            // 
            // DispLockIcon_Help
            // 
            this.DispLockIcon_Help.Image = ((System.Drawing.Image)(resources.GetObject("DispLockIcon_Help.Image")));
            this.DispLockIcon_Help.Location = new System.Drawing.Point(213, 156);
            this.DispLockIcon_Help.Name = "DispLockIcon_Help";
            this.DispLockIcon_Help.Size = new System.Drawing.Size(16, 16);
            this.DispLockIcon_Help.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.DispLockIcon_Help.Click += new System.EventHandler(this.DispLockIcon_Help_Click);
            // 
            // DispLockIcon_Label
            // 
            this.DispLockIcon_Label.Location = new System.Drawing.Point(12, 156);
            this.DispLockIcon_Label.Name = "DispLockIcon_Label";
            this.DispLockIcon_Label.Size = new System.Drawing.Size(192, 20);
            this.DispLockIcon_Label.Text = "キーロック時のメッセージ表示";
            // 
            // DispLockIcon
            // 
            this.DispLockIcon.Location = new System.Drawing.Point(12, 179);
            this.DispLockIcon.Name = "DispLockIcon";
            this.DispLockIcon.Size = new System.Drawing.Size(208, 22);
            this.DispLockIcon.TabIndex = 2;
            this.DispLockIcon.SelectedIndexChanged += new System.EventHandler(this.DispLockIcon_SelectedIndexChanged);
            // 
            // Notifications_List
            // 
            this.Notifications_List.CheckBoxes = true;
            this.Notifications_List.Columns.Add(this.ControlPanel_ColumnHeader);
            this.Notifications_List.Location = new System.Drawing.Point(12, 43);
            this.Notifications_List.Name = "Notifications_List";
            this.Notifications_List.Size = new System.Drawing.Size(217, 97);
            this.Notifications_List.TabIndex = 3;
            this.Notifications_List.View = System.Windows.Forms.View.Details;
            this.Notifications_List.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.Notifications_List_ItemCheck);
            // 
            // ControlPanel_ColumnHeader
            // 
            this.ControlPanel_ColumnHeader.Text = "通知";
            this.ControlPanel_ColumnHeader.Width = 180;
            // 
            // Notifications_Help
            // 
            this.Notifications_Help.Image = ((System.Drawing.Image)(resources.GetObject("Notifications_Help.Image")));
            this.Notifications_Help.Location = new System.Drawing.Point(210, 17);
            this.Notifications_Help.Name = "Notifications_Help";
            this.Notifications_Help.Size = new System.Drawing.Size(16, 16);
            this.Notifications_Help.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.Notifications_Help.Click += new System.EventHandler(this.Notifications_Help_Click);
            // 
            // Notifications_Label
            // 
            this.Notifications_Label.Location = new System.Drawing.Point(12, 17);
            this.Notifications_Label.Name = "Notifications_Label";
            this.Notifications_Label.Size = new System.Drawing.Size(192, 20);
            this.Notifications_Label.Text = "通知";
            // 
            // Panel_ProcessList
            // 
            this.Panel_ProcessList.Controls.Add(this.ProcessList_Cancel_Button);
            this.Panel_ProcessList.Controls.Add(this.ProcessList_Update_Button);
            this.Panel_ProcessList.Controls.Add(this.ProcessList);
            this.Panel_ProcessList.Location = new System.Drawing.Point(0, 0);
            this.Panel_ProcessList.Name = "Panel_ProcessList";
            this.Panel_ProcessList.Size = new System.Drawing.Size(240, 268);
            // 
            // ProcessList_Cancel_Button
            // 
            this.ProcessList_Cancel_Button.Location = new System.Drawing.Point(74, 239);
            this.ProcessList_Cancel_Button.Name = "ProcessList_Cancel_Button";
            this.ProcessList_Cancel_Button.Size = new System.Drawing.Size(72, 20);
            this.ProcessList_Cancel_Button.TabIndex = 0;
            this.ProcessList_Cancel_Button.Text = "キャンセル";
            this.ProcessList_Cancel_Button.Click += new System.EventHandler(this.ProcessList_Cancel_Button_Click);
            // 
            // ProcessList_Update_Button
            // 
            this.ProcessList_Update_Button.Location = new System.Drawing.Point(157, 239);
            this.ProcessList_Update_Button.Name = "ProcessList_Update_Button";
            this.ProcessList_Update_Button.Size = new System.Drawing.Size(72, 20);
            this.ProcessList_Update_Button.TabIndex = 1;
            this.ProcessList_Update_Button.Text = "更新";
            this.ProcessList_Update_Button.Click += new System.EventHandler(this.ProcessList_Update_Button_Click);
            // 
            // ProcessList
            // 
            this.ProcessList.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.ProcessList.Columns.Add(this.columnHeader_WindowText);
            this.ProcessList.Columns.Add(this.columnHeader_ClassName);
            this.ProcessList.FullRowSelect = true;
            this.ProcessList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.ProcessList.Location = new System.Drawing.Point(12, 15);
            this.ProcessList.Name = "ProcessList";
            this.ProcessList.Size = new System.Drawing.Size(217, 218);
            this.ProcessList.TabIndex = 2;
            this.ProcessList.View = System.Windows.Forms.View.Details;
            this.ProcessList.ItemActivate += new System.EventHandler(this.ProcessList_ItemActivate);
            // 
            // columnHeader_WindowText
            // 
            this.columnHeader_WindowText.Text = "ウィンドウテキスト";
            this.columnHeader_WindowText.Width = 106;
            // 
            // columnHeader_ClassName
            // 
            this.columnHeader_ClassName.Text = "クラス名";
            this.columnHeader_ClassName.Width = 108;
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
            this.About_ThisAuthor.Text = "Taro Sample";
            // 
            // About_IconAuthor
            // 
            this.About_IconAuthor.Location = new System.Drawing.Point(53, 140);
            this.About_IconAuthor.Name = "About_IconAuthor";
            this.About_IconAuthor.Size = new System.Drawing.Size(167, 20);
            this.About_IconAuthor.Text = "2ch あいこん置き場の人";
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
            this.About_ThisCorpration.Text = "handtools.example 管理者";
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
            this.About_ThisName.Text = "Pocket の手 - W-ZERO3 設定";
            // 
            // Panel_Today
            // 
            this.Panel_Today.Controls.Add(this.TodayMode_Help);
            this.Panel_Today.Controls.Add(this.TodayMode_Label);
            this.Panel_Today.Controls.Add(this.TodayMode);
            this.Panel_Today.Location = new System.Drawing.Point(0, 0);
            this.Panel_Today.Name = "Panel_Today";
            this.Panel_Today.Size = new System.Drawing.Size(240, 268);
            // 
            // TodayMode_Help
            // 
            this.TodayMode_Help.Image = ((System.Drawing.Image)(resources.GetObject("TodayMode_Help.Image")));
            this.TodayMode_Help.Location = new System.Drawing.Point(210, 17);
            this.TodayMode_Help.Name = "TodayMode_Help";
            this.TodayMode_Help.Size = new System.Drawing.Size(16, 16);
            this.TodayMode_Help.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.TodayMode_Help.Click += new System.EventHandler(this.TodayMode_Help_Click);
            // 
            // TodayMode_Label
            // 
            this.TodayMode_Label.Enabled = false;
            this.TodayMode_Label.Location = new System.Drawing.Point(34, 17);
            this.TodayMode_Label.Name = "TodayMode_Label";
            this.TodayMode_Label.Size = new System.Drawing.Size(175, 55);
            this.TodayMode_Label.Text = "伝言メモ/マナーモード/安全運転モードの場所を変更可能にする ";
            // 
            // TodayMode
            // 
            this.TodayMode.Enabled = false;
            this.TodayMode.Location = new System.Drawing.Point(12, 17);
            this.TodayMode.Name = "TodayMode";
            this.TodayMode.Size = new System.Drawing.Size(21, 20);
            this.TodayMode.TabIndex = 2;
            this.TodayMode.Click += new System.EventHandler(this.TodayMode_Click);
            // 
            // Panel_PowerKey
            // 
            this.Panel_PowerKey.Controls.Add(this.PowerKey_GetProcessName);
            this.Panel_PowerKey.Controls.Add(this.PowerKey_SoftName);
            this.Panel_PowerKey.Controls.Add(this.PowerKey_SoftName_Label);
            this.Panel_PowerKey.Controls.Add(this.PowerKey_Add);
            this.Panel_PowerKey.Controls.Add(this.PowerKey_Delete);
            this.Panel_PowerKey.Controls.Add(this.PowerKey_DialogClassName_Label);
            this.Panel_PowerKey.Controls.Add(this.PowerKey_DialogClassName);
            this.Panel_PowerKey.Controls.Add(this.PowerKey_ClassName);
            this.Panel_PowerKey.Controls.Add(this.PowerKey_ClassName_Label);
            this.Panel_PowerKey.Controls.Add(this.PowerKey_Close);
            this.Panel_PowerKey.Controls.Add(this.PowerKey);
            this.Panel_PowerKey.Controls.Add(this.PowerKey_Help);
            this.Panel_PowerKey.Controls.Add(this.PowerKey_Label);
            this.Panel_PowerKey.Location = new System.Drawing.Point(0, 0);
            this.Panel_PowerKey.Name = "Panel_PowerKey";
            this.Panel_PowerKey.Size = new System.Drawing.Size(240, 268);
            // 
            // PowerKey_GetProcessName
            // 
            this.PowerKey_GetProcessName.Location = new System.Drawing.Point(22, 197);
            this.PowerKey_GetProcessName.Name = "PowerKey_GetProcessName";
            this.PowerKey_GetProcessName.Size = new System.Drawing.Size(103, 20);
            this.PowerKey_GetProcessName.TabIndex = 0;
            this.PowerKey_GetProcessName.Text = "クラス名取得";
            this.PowerKey_GetProcessName.Click += new System.EventHandler(this.PowerKey_GetProcessName_Click);
            // 
            // PowerKey_SoftName
            // 
            this.PowerKey_SoftName.Location = new System.Drawing.Point(104, 75);
            this.PowerKey_SoftName.Name = "PowerKey_SoftName";
            this.PowerKey_SoftName.Size = new System.Drawing.Size(120, 21);
            this.PowerKey_SoftName.TabIndex = 1;
            // 
            // PowerKey_SoftName_Label
            // 
            this.PowerKey_SoftName_Label.Location = new System.Drawing.Point(32, 76);
            this.PowerKey_SoftName_Label.Name = "PowerKey_SoftName_Label";
            this.PowerKey_SoftName_Label.Size = new System.Drawing.Size(70, 20);
            this.PowerKey_SoftName_Label.Text = "ソフト名";
            // 
            // PowerKey_Add
            // 
            this.PowerKey_Add.Location = new System.Drawing.Point(152, 197);
            this.PowerKey_Add.Name = "PowerKey_Add";
            this.PowerKey_Add.Size = new System.Drawing.Size(72, 20);
            this.PowerKey_Add.TabIndex = 3;
            this.PowerKey_Add.Text = "新規登録";
            this.PowerKey_Add.Click += new System.EventHandler(this.PowerKey_Add_Click);
            // 
            // PowerKey_Delete
            // 
            this.PowerKey_Delete.Location = new System.Drawing.Point(152, 230);
            this.PowerKey_Delete.Name = "PowerKey_Delete";
            this.PowerKey_Delete.Size = new System.Drawing.Size(72, 20);
            this.PowerKey_Delete.TabIndex = 4;
            this.PowerKey_Delete.Text = "削除";
            this.PowerKey_Delete.Click += new System.EventHandler(this.PowerKey_Delete_Click);
            // 
            // PowerKey_DialogClassName_Label
            // 
            this.PowerKey_DialogClassName_Label.Location = new System.Drawing.Point(32, 139);
            this.PowerKey_DialogClassName_Label.Name = "PowerKey_DialogClassName_Label";
            this.PowerKey_DialogClassName_Label.Size = new System.Drawing.Size(70, 20);
            this.PowerKey_DialogClassName_Label.Text = "ダイアログ名";
            // 
            // PowerKey_DialogClassName
            // 
            this.PowerKey_DialogClassName.Location = new System.Drawing.Point(104, 138);
            this.PowerKey_DialogClassName.Name = "PowerKey_DialogClassName";
            this.PowerKey_DialogClassName.Size = new System.Drawing.Size(120, 21);
            this.PowerKey_DialogClassName.TabIndex = 6;
            this.PowerKey_DialogClassName.TextChanged += new System.EventHandler(this.PowerKey_DialogClassName_TextChanged);
            // 
            // PowerKey_ClassName
            // 
            this.PowerKey_ClassName.Location = new System.Drawing.Point(104, 107);
            this.PowerKey_ClassName.Name = "PowerKey_ClassName";
            this.PowerKey_ClassName.Size = new System.Drawing.Size(120, 21);
            this.PowerKey_ClassName.TabIndex = 7;
            this.PowerKey_ClassName.TextChanged += new System.EventHandler(this.PowerKey_ClassName_TextChanged);
            // 
            // PowerKey_ClassName_Label
            // 
            this.PowerKey_ClassName_Label.Location = new System.Drawing.Point(32, 108);
            this.PowerKey_ClassName_Label.Name = "PowerKey_ClassName_Label";
            this.PowerKey_ClassName_Label.Size = new System.Drawing.Size(70, 20);
            this.PowerKey_ClassName_Label.Text = "クラス名";
            // 
            // PowerKey_Close
            // 
            this.PowerKey_Close.Location = new System.Drawing.Point(104, 166);
            this.PowerKey_Close.Name = "PowerKey_Close";
            this.PowerKey_Close.Size = new System.Drawing.Size(85, 20);
            this.PowerKey_Close.TabIndex = 9;
            this.PowerKey_Close.Text = "閉じる";
            this.PowerKey_Close.Click += new System.EventHandler(this.PowerKey_Close_Click);
            // 
            // PowerKey
            // 
            this.PowerKey.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.PowerKey.Location = new System.Drawing.Point(22, 43);
            this.PowerKey.Name = "PowerKey";
            this.PowerKey.Size = new System.Drawing.Size(202, 22);
            this.PowerKey.TabIndex = 10;
            this.PowerKey.SelectedIndexChanged += new System.EventHandler(this.PowerKey_SelectedIndexChanged);
            // 
            // PowerKey_Help
            // 
            this.PowerKey_Help.Image = ((System.Drawing.Image)(resources.GetObject("PowerKey_Help.Image")));
            this.PowerKey_Help.Location = new System.Drawing.Point(210, 17);
            this.PowerKey_Help.Name = "PowerKey_Help";
            this.PowerKey_Help.Size = new System.Drawing.Size(16, 16);
            this.PowerKey_Help.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.PowerKey_Help.Click += new System.EventHandler(this.PowerKey_Help_Click);
            // 
            // PowerKey_Label
            // 
            this.PowerKey_Label.Location = new System.Drawing.Point(12, 17);
            this.PowerKey_Label.Name = "PowerKey_Label";
            this.PowerKey_Label.Size = new System.Drawing.Size(192, 20);
            this.PowerKey_Label.Text = "電源キー設定";
            // 
            // Panel_Device
            // 
            this.Panel_Device.Controls.Add(this.Use44kHz_Help);
            this.Panel_Device.Controls.Add(this.Use44kHz);
            this.Panel_Device.Controls.Add(this.PdaSpkMaxVol);
            this.Panel_Device.Controls.Add(this.PdaSpkMaxVol_Label);
            this.Panel_Device.Controls.Add(this.PdaHPMaxVol);
            this.Panel_Device.Controls.Add(this.PdaHPMaxVol_Label);
            this.Panel_Device.Controls.Add(this.PdaHPMaxVol_Help);
            this.Panel_Device.Location = new System.Drawing.Point(0, 0);
            this.Panel_Device.Name = "Panel_Device";
            this.Panel_Device.Size = new System.Drawing.Size(240, 268);
            // 
            // Use44kHz_Help
            // 
            this.Use44kHz_Help.Image = ((System.Drawing.Image)(resources.GetObject("Use44kHz_Help.Image")));
            this.Use44kHz_Help.Location = new System.Drawing.Point(210, 134);
            this.Use44kHz_Help.Name = "Use44kHz_Help";
            this.Use44kHz_Help.Size = new System.Drawing.Size(16, 16);
            this.Use44kHz_Help.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.Use44kHz_Help.Click += new System.EventHandler(this.Use44kHz_Help_Click);
            // 
            // Use44kHz
            // 
            this.Use44kHz.Location = new System.Drawing.Point(12, 133);
            this.Use44kHz.Name = "Use44kHz";
            this.Use44kHz.Size = new System.Drawing.Size(192, 20);
            this.Use44kHz.TabIndex = 1;
            this.Use44kHz.Text = "スピーカ出力を 44KHz 化する";
            this.Use44kHz.Click += new System.EventHandler(this.Use44kHz_Click);
            // 
            // PdaSpkMaxVol
            // 
            this.PdaSpkMaxVol.Enabled = false;
            this.PdaSpkMaxVol.Location = new System.Drawing.Point(30, 95);
            this.PdaSpkMaxVol.Name = "PdaSpkMaxVol";
            this.PdaSpkMaxVol.Size = new System.Drawing.Size(100, 22);
            this.PdaSpkMaxVol.TabIndex = 2;
            this.PdaSpkMaxVol.ValueChanged += new System.EventHandler(this.PdaSpkMaxVol_ValueChanged);
            // 
            // PdaSpkMaxVol_Label
            // 
            this.PdaSpkMaxVol_Label.Enabled = false;
            this.PdaSpkMaxVol_Label.Location = new System.Drawing.Point(12, 72);
            this.PdaSpkMaxVol_Label.Name = "PdaSpkMaxVol_Label";
            this.PdaSpkMaxVol_Label.Size = new System.Drawing.Size(192, 20);
            this.PdaSpkMaxVol_Label.Text = "スピーカーボリュームの最大値";
            // 
            // PdaHPMaxVol
            // 
            this.PdaHPMaxVol.Enabled = false;
            this.PdaHPMaxVol.Location = new System.Drawing.Point(30, 40);
            this.PdaHPMaxVol.Name = "PdaHPMaxVol";
            this.PdaHPMaxVol.Size = new System.Drawing.Size(100, 22);
            this.PdaHPMaxVol.TabIndex = 4;
            this.PdaHPMaxVol.ValueChanged += new System.EventHandler(this.PdaHPMaxVol_ValueChanged);
            // 
            // PdaHPMaxVol_Label
            // 
            this.PdaHPMaxVol_Label.Enabled = false;
            this.PdaHPMaxVol_Label.Location = new System.Drawing.Point(12, 17);
            this.PdaHPMaxVol_Label.Name = "PdaHPMaxVol_Label";
            this.PdaHPMaxVol_Label.Size = new System.Drawing.Size(192, 20);
            this.PdaHPMaxVol_Label.Text = "ヘッドホンボリュームの最大値";
            // 
            // PdaHPMaxVol_Help
            // 
            this.PdaHPMaxVol_Help.Image = ((System.Drawing.Image)(resources.GetObject("PdaHPMaxVol_Help.Image")));
            this.PdaHPMaxVol_Help.Location = new System.Drawing.Point(210, 17);
            this.PdaHPMaxVol_Help.Name = "PdaHPMaxVol_Help";
            this.PdaHPMaxVol_Help.Size = new System.Drawing.Size(16, 16);
            this.PdaHPMaxVol_Help.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.PdaHPMaxVol_Help.Click += new System.EventHandler(this.PdaHPMaxVol_Help_Click);
            // 
            // contextMenu_ProcessList
            // 
            this.contextMenu_ProcessList.MenuItems.Add(this.contextMenu_ProcessList_ClassName);
            this.contextMenu_ProcessList.MenuItems.Add(this.contextMenu_ProcessList_DialogName);
            // 
            // contextMenu_ProcessList_ClassName
            // 
            this.contextMenu_ProcessList_ClassName.Text = "クラス名をクラス名にコピー";
            this.contextMenu_ProcessList_ClassName.Click += new System.EventHandler(this.contextMenu_ProcessList_ClassName_Click);
            // 
            // contextMenu_ProcessList_DialogName
            // 
            this.contextMenu_ProcessList_DialogName.Text = "クラス名をダイアログ名にコピー";
            this.contextMenu_ProcessList_DialogName.Click += new System.EventHandler(this.contextMenu_ProcessList_DialogName_Click);
            // 
            // PocketHand2_WZERO3
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.Panel_PowerKey);
            this.Controls.Add(this.Panel_ProcessList);
            this.Controls.Add(this.Panel_Device);
            this.Controls.Add(this.Panel_UI);
            this.Controls.Add(this.Panel_Today);
            this.Controls.Add(this.Panel_About);
            this.Menu = this.mainMenu1;
            this.Name = "PocketHand2_WZERO3";
            this.Text = "Pocket の手 - W-ZERO3 設定";
            this.Closed += new System.EventHandler(this.Form1_Closed);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.Panel_UI.ResumeLayout(false);
            this.Panel_ProcessList.ResumeLayout(false);
            this.Panel_About.ResumeLayout(false);
            this.Panel_Today.ResumeLayout(false);
            this.Panel_PowerKey.ResumeLayout(false);
            this.Panel_Device.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
		
		[STAThread]
		static void Main(string[] argv)
		{
            _mutex = new System.Threading.Mutex(false); //20090310 #2 add
            // WaitOne blocks until the mutex is free. Application.Exit does not return from Main,
            // so construction still continues afterwards.
            if (!_mutex.WaitOne()) //20090310 #2 add
            {
                Application.Exit();
            }
			// The constructor decides between the form and the command-line path and records its
			// choice in CommandLineMode.
			PocketHand2_WZERO3 ctl = new PocketHand2_WZERO3(argv);
			if (!(ctl.CommandLineMode))
			{
				// Application.Run shows the form and returns only after the form closes.
				Application.Run(ctl);
			}
		}
		
		/// <summary>
		/// Adds the version text to the About panel and the lock-message choices, which
		/// InitializeComponent does not set.
		/// </summary>
		private void FormInitialize()
		{
			// GetInfo()
			About_ThisVersion.Text = "Ver. " 
				+ ThisVersion.ToString() 
				+ " ( " 
				+ ThisDate.ToShortDateString() 
				+ " )";

            // DispLockIcon
            DispLockIcon.Items.Add(resMan.GetString("DispLockIcon1", culture));
            // The items are added in a fixed order because the combo index is stored directly as
            // the registry DispLockIcon value, so item 0 is value 0, item 1 is value 1 and item 2
            // is value 2.
            DispLockIcon.Items.Add(resMan.GetString("DispLockIcon2", culture));
            DispLockIcon.Items.Add(resMan.GetString("DispLockIcon3", culture));
        }
		
		private void GetInfo()
		{
			System.Reflection.Assembly asm =
				System.Reflection.Assembly.GetExecutingAssembly();
			
			string[] nameParts;
			// FullName has the form "Name, Version=x, Culture=y, PublicKeyToken=z". The split on
			// ',' and then '=' relies on that order.
			nameParts = asm.FullName.Split(new char[]{','});
			ThisName = nameParts[0];
			ThisVersion = new Version(nameParts[1].Split(new char[]{'='})[1]);
			ThisCulture = nameParts[2].Split(new char[]{'='})[1];
			ThisPublicKeyToken = nameParts[3].Split(new char[]{'='})[1];
			
			// The executable's last write time is shown as the build date on the About panel.
			ThisDate = System.IO.File.GetLastWriteTime(ThisFullPath);
		}

		
		protected override void Form1_Load(object sender, System.EventArgs e)
		{
			// The power-key panel is the first page shown, and it is brought to the front before
			// the base load handler runs.
			Panel_PowerKey.BringToFront();
			base.Form1_Load(sender, e);
		}
		
		private void MenuChange_About_Click(object sender, System.EventArgs e)
		{
			Panel_About.BringToFront();
		}
		
		private void MenuToday_Click(object sender, System.EventArgs e)
		{
			// Only Today mode is focused before its panel is raised, while the other menu handlers
			// raise the panel first.
			TodayMode.Focus();
			Panel_Today.BringToFront();
		}

        private void MenuUI_Click(object sender, System.EventArgs e)
        {
            Panel_UI.BringToFront();
            this.Notifications_List.Focus();
        }

        private void MenuDevice_Click(object sender, System.EventArgs e)
        {
            Panel_Device.BringToFront();
        }

        private void MenuPowerKey_Click(object sender, System.EventArgs e)
        {
            Panel_PowerKey.BringToFront();
            PowerKey.Focus();
        }
		
		protected override void MenuLoadDefault_Click(object sender, System.EventArgs e)
		{
			// Button2 (No) is the default, so a stray Enter does not restore anything.
			if (MessageBox.Show(
				resMan.GetString("Message_ConfirmLoadDefault", culture),
				resMan.GetString("Select", culture),
				MessageBoxButtons.YesNo,
				MessageBoxIcon.Question,
				MessageBoxDefaultButton.Button2)
				== DialogResult.No)
			{
				return;
			}
			
			Cursor.Current = Cursors.WaitCursor;
			
			try
			{
				// Entries added this session are removed first, then the stored startup values are
				// written back.
				rkc.Delete();
				rvc.WriteDefault();
			}
			catch(System.Exception ex)
			{
				// A failed restore is only reported, and rebinding still follows so the controls
				// show what the registry now holds.
				MessageBox.Show(resMan.GetString("Message_RegWriteError", culture) + "\n" + ex.Message);
			}
			
			try { FormBind(); }
			catch (System.Exception ex)
			{
				MessageBox.Show(resMan.GetString("Message_RegFormBindError", culture) + "\n" + ex.Message);
				MessageBox.Show(resMan.GetString("Message_Close", culture));
				// If the controls cannot be bound to the rvc values, the form closes rather than
				// keep showing stale values.
				Close();
				return;
			}

			// Restoring defaults clears the pending notice flag set by the volume and 44 kHz
			// edits.
			ResetNoticeFlag = false;

			Cursor.Current = Cursors.Default;
		}
		
		/// <summary>
		/// Rereads every root branch through its current accessor. regPhoneStatus lives under
		/// regSharpSoftware and so has no Read call of its own.
		/// </summary>
		protected override void RegReLoad()
		{
			regTodayMode.Read(regTodayMode);
            regNotifications.Read(regNotifications);
			regShConfig.Read(regShConfig);
            regPowerKey.Read(regPowerKey);
            regSharpSoftware.Read(regSharpSoftware);
		}

		protected override void RegDefine()
		{
			// The OEM string picks which model-specific branches and values are defined; RegGet
			// and FormBind make the same comparisons.
			string OemInfo = PlatformInfo.GetOEMInfo();

			// A fresh definition starts with no pending reset notice.
			ResetNoticeFlag = false;
			
			// HKEY_LOCAL_MACHINE
            regTodayMode = new RegBranch(RegBaseKey.LocalMachine, "Software\\Microsoft\\Today\\Items\\\"モード設定\"", RegTreeAccessor.GetInstance());
			
            // Cleared before it is filled, so calling RegDefine again does not throw on duplicate
            // Hashtable keys.
            Notifications_KeyCLSID_Table.Clear();
            Notifications_KeyCLSID_Table.Add("Notifications_WZERO3LowBatt","{40299e05-135b-44d8-8f1d-783c06e93c26}");
            Notifications_KeyCLSID_Table.Add("Notifications_WZERO3MailReceive","{43275E20-BBDC-41a0-8BD9-E1FB01B6B484}");

            // Notification settings are per user, unlike the machine-wide Today, audio and
            // power-key branches.
            regNotifications = new RegBranch(RegBaseKey.CurrentUser, "ControlPanel\\Notifications", RegTreeAccessor.GetInstance());
            foreach (string val in Notifications_KeyCLSID_Table.Values)
            {
                // Child branches are created for each CLSID so that RegGet can test Exists on them
                // by key.
                new RegBranch(regNotifications, val);
            }
			
			// Holds the headphone and speaker volume maxima and the 44 kHz flag read in RegGet.
			regShConfig = new RegBranch(RegBaseKey.LocalMachine, "Drivers\\BuiltIn\\WaveDev\\ShConfig", RegTreeAccessor.GetInstance());
			
            // The child branches of this branch, one per registered application, are what RegGet,
            // FormBind and the Add and Delete buttons enumerate through Keys.
            regPowerKey = new RegBranch(RegBaseKey.LocalMachine, @"SOFTWARE\Sharp\Task", pk);

            // WZERO3[WS011SH]
            regSharpSoftware = new RegBranch(RegBaseKey.CurrentUser, "Software\\Sharp", RegTreeAccessor.GetInstance());
            // The PhoneStatus branch exists only on WS011SH, so RegGet and FormBind must use the
            // same OEM check before touching DispLockIcon, or regPhoneStatus is null.
            if("SHARP WS011SH".Equals(OemInfo))
            {
                regPhoneStatus = new RegBranch(regSharpSoftware,"PhoneStatus");
            }
			
			// rvc is only created here; RegGet clears and refills the same collection every time.
			rvc = new RegValueCollection();
		}
		
		protected override void RegGet()
		{
			string OemInfo = PlatformInfo.GetOEMInfo();

			// Starting from an empty collection keeps entries for power-key applications removed
			// since the last load from being carried over.
			rvc.Clear();

			// HKEY_LOCAL_MACHINE
            rvc.Add("TodayMode",new RegistryValue(regTodayMode,"Type",
                new DefinedBoolConverter(4, 6)),4);
			
            // Rebuilt on every load, so a CLSID subkey that appears or disappears changes the rows
            // FormBind shows.
            Notifications_KeyList.Clear();
            string tmpClsKey = null;
            foreach (string val in Notifications_KeyCLSID_Table.Keys)
            {
                tmpClsKey = (string)Notifications_KeyCLSID_Table[val];
                // The child branches made in RegDefine let this test each CLSID subkey by its
                // name.
                if (regNotifications[tmpClsKey].Exists())
                {
                    // An empty value name addresses the key's default (unnamed) value; FormBind
                    // treats empty text as off and any text as on.
                    rvc.Add(val, new RegistryValue((IRegBranch)regNotifications[tmpClsKey],
                        "", StringConverter.GetInstance(), true), string.Empty);
                    Notifications_KeyList.Add(val);
                }
            }

            // Hashtable enumeration order is not defined, so sorting gives a stable order shared
            // by FormBind and the ItemCheck handler.
            Notifications_KeyList.Sort();
            // This value is always bound to the low-battery CLSID branch, even when that key was
            // not found above.
            rvc.Add("AvailableOptions", new RegistryValue(
                (IRegBranch)regNotifications["{40299e05-135b-44d8-8f1d-783c06e93c26}"],
                "AvailableOptions", 
                DwordConverter.GetInstance()), 3);

            if ("SHARP WS011SH".Equals(OemInfo))
            {
                // Added only on WS011SH, the same condition under which RegDefine creates
                // regPhoneStatus.
                rvc.Add("DispLockIcon", new RegistryValue(regPhoneStatus,
                    "DispLockIcon",
                    new DefinedDwordConverter(2)), 2);
            }

            // Added          
            rvc.Add("PdaHPMaxVol", new RegistryValue(regShConfig, "PdaHPMaxVol",
                new DefinedDwordConverter(0xB000),
                true), 0xB000);

            rvc.Add("PdaSpkMaxVol", new RegistryValue(regShConfig, "PdaSpkMaxVol",
                new DefinedDwordConverter(0xFFFF),
                true), 0xFFFF);

            // Added
            rvc.Add("Use44kHz", new RegistryValue(regShConfig, "Use44kHz",
                BoolConverter.GetInstance(),
                true), false);

            // Added            
            regPowerKey.Read(regPowerKey);
            foreach (string tmpKey in regPowerKey.Keys)
            {
                // Each application branch contributes its ClassName, DialogClassName and Close
                // values as separate rvc entries.
                AddPowerKeyValuesToRVC((RegBranch)regPowerKey[tmpKey]);
            }
		}

        /// <summary>
        /// Add tmpReg Infos to RegValueCollection
        /// </summary>
        /// <param name="tmpReg">Adding Soft Name</param>
        /// <returns>none</returns>
        private void AddPowerKeyValuesToRVC(RegBranch tmpReg)
        {
            string tmpKey;
            RegistryValue rv;
            foreach (string key in tmpReg.Keys)
            {
                // Keys in rvc are the branch path plus the value name, so entries for different
                // applications stay distinct.
                tmpKey = tmpReg.Path + @"\" + tmpReg[key].Name;
                rv = (RegistryValue)tmpReg[key];
                if (rv.Name.Equals("ClassName") || rv.Name.Equals("DialogClassName"))
                {
                    // An empty ClassName or DialogClassName is deleted from the registry rather
                    // than stored as an empty string, so a power-key entry may have only one of
                    // the two.
                    rv.EmptyDelete = true;
                }
                // The value just read is passed as the entry's third argument.
                rvc.Add(tmpKey, rv, rv.Value);
            }
        }

		protected override void FormBind()
        {
            // Each section below enables its controls only for the models it names, and leaves the
            // rest as they are.
            string OemInfo = PlatformInfo.GetOEMInfo();
			// Today
			if(OemInfo.Equals("SHARP WS003SH") || OemInfo.Equals("SHARP WS004SH"))
			{
				// The Today branch is read on every model, but its value is shown only on WS003SH
				// and WS004SH.
				TodayMode.Checked = (bool)rvc["TodayMode"].Value;
				TodayMode.Enabled = true;
				TodayMode_Label.Enabled = true;
			}
			else
			{
				TodayMode.Enabled = false;
				TodayMode_Label.Enabled = false;
			}

            //Notifications
            Notifications_List.ItemCheck -= new ItemCheckEventHandler(Notifications_List_ItemCheck);
            Notifications_List.Items.Clear();
			
            string tmpKey;
            ListViewItem lvi;

            for (int i = 0; i < Notifications_KeyList.Count; i++)
            {
                tmpKey = (string)Notifications_KeyList[i];
                // The row text is the localized name whose resource key matches the rvc key, which
                // the ItemCheck handler also writes as the on value.
                lvi = new ListViewItem(resMan.GetString(tmpKey, culture));
                Notifications_List.Items.Add(lvi);
                // An empty default value means the notification is off, and any text means it is
                // on.
                if (!rvc[tmpKey].Value.Equals(string.Empty))
                {
                    lvi.Checked = true;
                }
            }
            Notifications_List.ItemCheck += new ItemCheckEventHandler(Notifications_List_ItemCheck);

            // The list is disabled when no known CLSID subkey was found on the device.
            if (Notifications_List.Items.Count > 0)
            {
                Notifications_List.Enabled = true;
            }
            else
            {
                Notifications_List.Enabled = false;
            }

            // DispLockIcon
            DispLockIcon.SelectedIndexChanged -= new EventHandler(DispLockIcon_SelectedIndexChanged);
            if ("SHARP WS011SH".Equals(OemInfo))
            {
                // Only indices 0..2 are accepted here, one per item FormInitialize adds; anything
                // larger is clamped to 2 and written back before it is used as the combo box index.
                if ((int)rvc["DispLockIcon"].Value>2)
                {
                    rvc["DispLockIcon"].Value = 2;
                    RegistryValue_Write("DispLockIcon");
                }
                DispLockIcon.SelectedIndex = (int)rvc["DispLockIcon"].Value;
            }
            else
            {
                DispLockIcon.Enabled = false;
                DispLockIcon_Label.Enabled = false;
            }
            DispLockIcon.SelectedIndexChanged += new EventHandler(DispLockIcon_SelectedIndexChanged);

            // Device
            if (OemInfo.Equals("SHARP WS003SH") 
                || OemInfo.Equals("SHARP WS004SH")
                || OemInfo.Equals("SHARP WS007SH"))
            {
                PdaHPMaxVol_Label.Enabled = true;
                PdaHPMaxVol.Enabled = true;
                PdaSpkMaxVol_Label.Enabled = true;
                PdaSpkMaxVol.Enabled = true;

                // Detached while loading so that setting Value from the registry does not trigger
                // a write and set ResetNoticeFlag.
                PdaSpkMaxVol.ValueChanged -= new EventHandler(PdaSpkMaxVol_ValueChanged);
                PdaHPMaxVol.ValueChanged -= new EventHandler(PdaHPMaxVol_ValueChanged);

                // Values outside 0..0xFFFF are reset to their defaults and written back before
                // scaling, so the percent value put into the control stays within 0..100.
                if((int)rvc["PdaHPMaxVol"].Value < 0 
                    || (int)rvc["PdaHPMaxVol"].Value > 0xFFFF)
                {
                    rvc["PdaHPMaxVol"].Value = 0xB000;
                    RegistryValue_Write("PdaHPMaxVol");
                }
                if((int)rvc["PdaSpkMaxVol"].Value < 0 
                    || (int)rvc["PdaSpkMaxVol"].Value > 0xFFFF)
                {
                    rvc["PdaSpkMaxVol"].Value = 0xFFFF;
                    RegistryValue_Write("PdaSpkMaxVol");
                }
                
                // Registry volume is 0..0xFFFF and the control shows percent: 655.35 = 65535/100,
                // so 0xB000 (45056) shows as about 68.75 and 0xFFFF as 100. The range check above
                // keeps the quotient within 0..100.
                PdaHPMaxVol.Value = Convert.ToDecimal((int)rvc["PdaHPMaxVol"].Value/655.35);
                PdaSpkMaxVol.Value = Convert.ToDecimal((int)rvc["PdaSpkMaxVol"].Value/655.35);
                PdaSpkMaxVol.ValueChanged += new EventHandler(PdaSpkMaxVol_ValueChanged);
                PdaHPMaxVol.ValueChanged += new EventHandler(PdaHPMaxVol_ValueChanged);
            }
            if(OemInfo.Equals("SHARP WS011SH"))
            {
                Use44kHz.Checked = (bool)rvc["Use44kHz"].Value;
            }
            else
            {
                // On models other than WS011SH the box is disabled and its checked state is not
                // loaded.
                Use44kHz.Enabled = false;
            }

            // Refilling the list would otherwise raise SelectedIndexChanged for intermediate
            // states. The handler is reattached before SelectedIndex is set to 0, so the first
            // entry's details are still loaded into the text boxes.
            PowerKey.SelectedIndexChanged -= new EventHandler(PowerKey_SelectedIndexChanged);
            // Rebuilt from regPowerKey, so items added or deleted during this run are shown as the
            // registry now has them.
            PowerKey.Items.Clear();
            foreach (string softKey in regPowerKey.Keys)
            {
                // Only the entries in the registry now take part in saves: one deleted in this run
                // and written back since takes part again, one added and deleted since does not.
                regPowerKey[softKey].Command = RegCommandOperation.None;
                if (regPowerKey[softKey].Exists())
                {
                    PowerKey.Items.Add(regPowerKey[softKey].Name);
                    regPowerKey[softKey].Command = RegCommandOperation.Add;
                }
            }
            PowerKey.SelectedIndexChanged += new EventHandler(PowerKey_SelectedIndexChanged);
            // Edit handlers ignore changes while this is false, so filling the text boxes from the
            // registry does not write the values back.
            ModifiedMode = false;
            if (PowerKey.Items.Count > 0)
            {
                // Selecting the first entry runs the handler, which loads that entry's names and
                // Close flag into the fields and sets ModifiedMode back to true.
                PowerKey.SelectedIndex = 0;
            }
		}
		
		protected override bool RegFileWrite(string path)
		{
			// The StreamWriter creates the file, or overwrites it if it exists, before anything is
			// written.
			System.IO.StreamWriter writer = new System.IO.StreamWriter(path);
			RegFileFacade facade = new RegFileFacade(writer);
			RegFileTreeAccessor accessor = new RegFileTreeAccessor(facade);
			// Every branch is pointed at the file accessor before Exec, so it writes .reg text
			// instead of the registry. pk is a facade accessor, so its facade is swapped instead
			// of a tree accessor.
			regTodayMode.TreeAccessor = accessor;
            regNotifications.TreeAccessor = accessor;
			regShConfig.TreeAccessor = accessor;

            pk.Facade = facade;

            regSharpSoftware.TreeAccessor = accessor;
			try
			{
				regTodayMode.Exec(regTodayMode);
                regNotifications.Exec(regNotifications);
				regShConfig.Exec(regShConfig);
                regPowerKey.Exec(regPowerKey);
                // regPhoneStatus is a child of regSharpSoftware and is written as part of that
                // branch.
                regSharpSoftware.Exec(regSharpSoftware);
                // Closing the facade flushes the file. On an exception the writer is closed
                // without it.
                facade.Close();
			}
			catch(System.Exception ex)
			{
				writer.Close();
				MessageBox.Show(resMan.GetString("Message_RegFileWriteError", culture)
					+ ex.Message
					+ " "
					+ path);
				// The finally block below still restores the registry accessors before false is
				// returned.
				return false;
			}
			finally
			{
				// The registry accessors are always restored, even after a failure; otherwise
				// later edits would go to the file.
				regTodayMode.TreeAccessor = RegTreeAccessor.GetInstance();
                regNotifications.TreeAccessor = RegTreeAccessor.GetInstance();
				regShConfig.TreeAccessor = RegTreeAccessor.GetInstance();
                pk.Facade = RegTreeFacade.GetInstance();
                regSharpSoftware.TreeAccessor = RegTreeAccessor.GetInstance();
			}
			
			return true;
		}
		
		protected override bool RegFileRead(string path)
		{
			// An empty facade first, so the variable is assigned even when opening the file fails.
			RegFileFacade facade = new RegFileFacade();
			try
			{
				// The placeholder facade is replaced only if the file opens, and failing to open
				// it aborts before any accessor is switched.
				facade = new RegFileFacade(new System.IO.StreamReader(path));
			}
			catch(System.Exception ex)
			{
				MessageBox.Show(resMan.GetString("Message_RegFileReadError", culture)
					+ ex.Message
					+ " "
					+ path);
				return false;
			}
			
			// All branches share one file accessor over the same reader, in the same order as
			// RegFileWrite, so each reads its own part of the file.
			RegFileTreeAccessor accessor = new RegFileTreeAccessor(facade);
			regTodayMode.TreeAccessor = accessor;
            regNotifications.TreeAccessor = accessor;
			regShConfig.TreeAccessor = accessor;
            pk.Facade = facade;
            regSharpSoftware.TreeAccessor = accessor;
			try
			{	
				regTodayMode.Read(regTodayMode);
                regNotifications.Read(regNotifications);
				regShConfig.Read(regShConfig);
                regPowerKey.Read(regPowerKey);
                // Reading changes only the in-memory values; nothing touches the registry until
                // the Exec calls below.
                regSharpSoftware.Read(regSharpSoftware);
			}
			catch(System.Exception ex)
			{
				MessageBox.Show(resMan.GetString("Message_RegFileReadError", culture)
					+ ex.Message
					+ " "
					+ path);
				return false;
			}
			finally
			{
				regTodayMode.TreeAccessor = RegTreeAccessor.GetInstance();
                regNotifications.TreeAccessor = RegTreeAccessor.GetInstance();
				regShConfig.TreeAccessor = RegTreeAccessor.GetInstance();
                pk.Facade = RegTreeFacade.GetInstance();
                regSharpSoftware.TreeAccessor = RegTreeAccessor.GetInstance();
			}
            // This runs after the accessors are restored, so the values just read from the file
            // are written to the live registry.
            try
            {
                regTodayMode.Exec(regTodayMode);
                regNotifications.Exec(regNotifications);
                regShConfig.Exec(regShConfig);
                regPowerKey.Exec(regPowerKey);
                regSharpSoftware.Exec(regSharpSoftware);
            }
			catch(System.Exception ex)
			{
				MessageBox.Show(resMan.GetString("Message_RegWriteError", culture)
					+ ex.Message);
				// The file was read but the write to the registry failed, so false tells the base
				// caller that the import did not complete.
				return false;
			}
            return true;
		}

        // Today
        private void TodayMode_Click(object sender, System.EventArgs e)
        {
            // Passes false as the last argument, while Use44kHz passes true, which is the same
            // reset switch the volume handlers pass.
            RegistryValue_CheckBox_Click(TodayMode,"TodayMode", false);
        }

        // Notifications
        private void Notifications_List_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // e.Index maps into Notifications_KeyList, which is sorted in RegGet in the same order
            // FormBind uses to add the list items. Changing either order breaks this mapping.
            string tmpKey = (string)Notifications_KeyList[e.Index];
            RegistryValue rv = rvc[tmpKey];
            if(e.NewValue == CheckState.Checked)
            {
                // The on value is the localized name, so any non-empty text counts as checked on
                // the next FormBind.
                rv.Value = resMan.GetString(tmpKey, culture);
                RegistryValue_Write(tmpKey);
            }
            else
            {
                rv.Value = string.Empty;
                // Unchecking removes the default value instead of storing an empty string.
                RegistryValue_Delete(tmpKey);
            }
            // Runs after every check change, and returns at once for any row other than low
            // battery.
            Notifications_WZERO3LowBatt(e);
        }

        private void Notifications_WZERO3LowBatt(ItemCheckEventArgs e)
        {
            // Only the low-battery entry's row sets its options; which row that is depends on
            // which CLSID keys exist.
            if(!"Notifications_WZERO3LowBatt".Equals(Notifications_KeyList[e.Index]))
            {
                return;
            }

            RegistryValue rv = rvc["AvailableOptions"];
            if(e.NewValue == CheckState.Checked)
            {
                // AvailableOptions is set to 0 when the low-battery entry is checked and 3 when it is
                // unchecked. RegGet also uses 3 as its default.
                rv.Value = 0;
                RegistryValue_Write("AvailableOptions");
            }
            else
            {
                rv.Value = 3;
                RegistryValue_Write("AvailableOptions");
            }
        }


        // DispLockIcon
        private void DispLockIcon_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The selected index is written as the registry value, following the item order set in
            // FormInitialize.
            RegistryValue_ComboBox_SelectedIndexChanged(
                (ComboBox)sender,"DispLockIcon",false);
        }
        

        // Device
        private void PdaHPMaxVol_ValueChanged(object sender, EventArgs e)
        {
            // Passes true so that a successful write sets ResetNoticeFlag for the volume change.
            RegistryValue_MaxVol_NumericUpDown_ValueChanged(
                (NumericUpDown)sender, "PdaHPMaxVol",true);
        }

        private void PdaSpkMaxVol_ValueChanged(object sender, EventArgs e)
        {
            RegistryValue_MaxVol_NumericUpDown_ValueChanged(
                (NumericUpDown)sender, "PdaSpkMaxVol",true);
        }

        protected void RegistryValue_MaxVol_NumericUpDown_ValueChanged(
            NumericUpDown nd, string keyName, bool reset)
        {
                RegistryValue rv = rvc[keyName];
                // Inverse of the percent scaling in FormBind: 100 becomes 65535 and 50 becomes
                // 32767.5, which Convert.ToInt32 rounds to even, giving 32768.
                rv.Value = Convert.ToInt32((double)nd.Value * 655.35);
                // When the write fails the method returns early, so ResetNoticeFlag is left as it
                // was.
                if(!RegistryValue_Write(keyName))
                {
                    return;
                }
                if (reset)
                {
                    ResetNoticeFlag = true;
                }
        }

        private void Use44kHz_Click(object sender, System.EventArgs e)
        {
            // Passes true for the reset argument, as the volume handlers do.
            RegistryValue_CheckBox_Click((CheckBox)sender,"Use44kHz",true);
        }

        private void PowerKey_ClassName_TextChanged(object sender, EventArgs e)
        {
            // While ModifiedMode is false the field describes a new entry, so typing must not
            // change any branch.
            if (!(ModifiedMode)) return;

            TextBox txt = (TextBox)sender;
            RegBranch tmpReg = PowerKey_GetSelectedBranch();
            // Every keystroke writes the whole text to the selected application's ClassName; an
            // empty box deletes the value, because RegGet sets EmptyDelete on it.
            RegistryValue tmpValue = (RegistryValue)tmpReg["ClassName"];
            tmpValue.Value = txt.Text;
            if (!tmpValue.Write())
            {
                MessageBox.Show(resMan.GetString("Message_RegWriteError", culture) + tmpValue.Name);
            }
        }

        private void PowerKey_DialogClassName_TextChanged(object sender, EventArgs e)
        {
            if (!(ModifiedMode)) return;

            TextBox txt = (TextBox)sender;
            RegBranch tmpReg = PowerKey_GetSelectedBranch();
            // Same flow as the class-name box, but aimed at DialogClassName.
            RegistryValue tmpValue = (RegistryValue)tmpReg["DialogClassName"];
            tmpValue.Value = txt.Text;
            if (!tmpValue.Write())
            {
                MessageBox.Show(resMan.GetString("Message_RegWriteError", culture) + tmpValue.Name);
            }
        }

        private void PowerKey_Close_Click(object sender, EventArgs e)
        {
            if (!(ModifiedMode)) return;

            CheckBox cb = (CheckBox)sender;
            RegBranch tmpReg = PowerKey_GetSelectedBranch();
            RegistryValue tmpValue = (RegistryValue)tmpReg["Close"];
            // The checkbox state goes straight into the selected branch's Close value.
            tmpValue.Value = cb.Checked;
            if (!tmpValue.Write())
            {
                MessageBox.Show(resMan.GetString("Message_RegWriteError", culture) + tmpValue.Name);
            }
        }

        /// <summary>
        /// While true, edits to the class name, dialog name and close box are written straight to
        /// the selected power-key branch, and the soft-name box is read-only. While false, the
        /// fields describe a new entry that is not yet registered.
        /// </summary>
        private bool ModifiedMode
        {
            get { return this.modifiedMode; }
            set 
            { 
                this.modifiedMode = value;

                this.PowerKey_SoftName.ReadOnly = value;
            }
        }
        private bool modifiedMode;

        private RegBranch PowerKey_GetSelectedBranch()
        {
            // This throws if nothing is selected. Callers reach it only when ModifiedMode is true
            // or the list is not empty.
            string tmpSoft = PowerKey.Items[PowerKey.SelectedIndex].ToString();
            // The item text is the registry key form from PowerKey_GetSoftKey, so it indexes
            // regPowerKey directly.
            return (RegBranch)regPowerKey[tmpSoft];
        }

        private void PowerKey_SelectedIndexChanged(object sender, EventArgs e)
        {
            // write info for PowerKey_XXXX Controls
            ComboBox cb = (ComboBox)sender;
            // Item text is the key name, and quoted names keep their quotes.
            string tmpSoft = cb.Items[cb.SelectedIndex].ToString();
            RegBranch tmpReg = (RegBranch)regPowerKey[tmpSoft];

            // Cleared during the update so the TextChanged and Click handlers do not write the
            // values just read back into the same branch.
            ModifiedMode = false;
            PowerKey_SoftInfo_Update(
                tmpSoft,
                (string)((RegistryValue)tmpReg["ClassName"]).Value,
                (string)((RegistryValue)tmpReg["DialogClassName"]).Value,
                (bool)((RegistryValue)tmpReg["Close"]).Value);
            // From here on, edits to the fields are written to this entry.
            ModifiedMode = true;
        }

        /// <summary>
        /// Branches added in this session through the Add button; MenuLoadDefault deletes them
        /// before writing the startup values back.
        /// </summary>
        private RegKeyCollection rkc = new RegKeyCollection();
        private class RegKeyCollection : System.Collections.ArrayList
        {
            public void Delete()
            {
                // Each branch is deleted in the order it was added, and the list is then emptied
                // so that a second restore does not delete the same entries again.
                for (int i = 0; i < this.Count; i++)
                {
                    ((RegBranch)this[i]).Delete();
                }
                this.Clear();
            }
        }

        /// <summary>
        /// Returns the index of the first item equal to softName, or -1. The comparison is ordinal
        /// and case-sensitive, so "App1" and "app1" count as different.
        /// </summary>
        private int PowerKey_AlreadySoftNameCheck(string softName)
        {
            for (int i = 0; i < PowerKey.Items.Count; i++)
            {
                if (softName.Equals( PowerKey.Items[i]))
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Names made only of word characters and whitespace are used as the key as-is. Any other
        /// name is wrapped in double quotes, e.g. "App-1" becomes "\"App-1\"".
        /// </summary>
        private string PowerKey_GetSoftKey(string softName)
        {
            // \w covers letters, digits and underscore, so a name such as "My App_2" is used
            // without quotes.
            if (Regex.IsMatch(softName, @"^(\w|\s)+$"))
            {
                return softName;
            }
            return @"""" + softName + @"""";
        }

        private void PowerKey_Add_Click(object sender, EventArgs e)
        {
            // Read-only means an existing entry is selected. A new entry needs its fields refilled
            // first, either from the window list or through the delete path, both of which clear
            // ModifiedMode.
            if (this.PowerKey_SoftName.ReadOnly)
            {
                MessageBox.Show(resMan.GetString("Message_PowerKey_BeforeGetClassName", culture));
                return;
            }

            // input check
            // if blank do nothing
            if ("".Equals(PowerKey_SoftName.Text))
            {
                MessageBox.Show(resMan.GetString("Message_PowerKey_InputSoftName", culture));
                PowerKey_SoftName.Focus();
                return;
            }
            // At least one of the two names is required, since an empty one is removed from the
            // registry and an entry with neither would match no window.
            if ("".Equals(PowerKey_ClassName.Text) && "".Equals(PowerKey_DialogClassName.Text))
            {
                MessageBox.Show(resMan.GetString("Message_PowerKey_InputClassName", culture));
                PowerKey_ClassName.Focus();
                return;
            }
            // end input check

            string regKeyString = PowerKey_GetSoftKey(PowerKey_SoftName.Text);
            // The check compares the quoted registry key form, because the combo box holds key
            // names and not raw soft names.
            if (PowerKey_AlreadySoftNameCheck(regKeyString) > -1)
            {
                MessageBox.Show(resMan.GetString("Message_PowerKey_AlreadyRegist", culture));
                return;
            }

            RegBranch tmpReg;
            RegistryValue classNameReg;
            RegistryValue dialogClassNameReg;
            RegistryValue closeReg;
            // A branch can still exist in regPowerKey after being deleted from the registry, since
            // Delete only sets its command to None. In that case the existing value objects are
            // reused so no duplicate child is created.
            if (regPowerKey.ContainsKey(regKeyString))
            {
                tmpReg = (RegBranch)regPowerKey[regKeyString];
                classNameReg = (RegistryValue)tmpReg["ClassName"];
                dialogClassNameReg = (RegistryValue)tmpReg["DialogClassName"];
                closeReg = (RegistryValue)tmpReg["Close"];
            }
            else
            {
                // A new branch gets its three values created here; Close is created without the
                // extra true flag that the two name values get.
                tmpReg = new RegBranch(regPowerKey, regKeyString);
                classNameReg = new RegistryValue(tmpReg, "ClassName", StringConverter.GetInstance(), true);
                dialogClassNameReg = new RegistryValue(tmpReg, "DialogClassName", StringConverter.GetInstance(), true);
                closeReg = new RegistryValue(tmpReg, "Close", BoolConverter.GetInstance());
            }
            classNameReg.Value = PowerKey_ClassName.Text;
            dialogClassNameReg.Value = PowerKey_DialogClassName.Text;
            closeReg.Value = PowerKey_Close.Checked;

            // Each failed write is reported separately, and the entry is still listed and tracked
            // below.
            if (!classNameReg.Write())
            {
                MessageBox.Show(resMan.GetString("Message_PowerKey_ErrorClassNameWrite", culture));
            }
            if (!dialogClassNameReg.Write())
            {
                MessageBox.Show(resMan.GetString("Message_PowerKey_ErrorDialogNameWrite", culture));
            }
            if (!closeReg.Write())
            {
                MessageBox.Show(resMan.GetString("Message_PowerKey_ErrorCloseWrite", culture));
            }

            // Marks the branch so that saving to a file includes the new entry.
            tmpReg.Command = RegCommandOperation.Add;

            // The combo box stores the key form, so PowerKey_AlreadySoftNameCheck and
            // PowerKey_GetSelectedBranch find it by that text.
            PowerKey.Items.Add(regKeyString);
            // Tracked so that "restore startup state" can delete every entry added in this
            // session.
            rkc.Add(tmpReg);

            // clear soft infos and selection
            ModifiedMode = false;
            // The fields are cleared with ModifiedMode false, so the text handlers do not write
            // the empty strings into any branch.
            PowerKey_SoftInfo_Update(string.Empty, string.Empty, string.Empty, false);
            // The new entry is selected, which loads its details back and sets ModifiedMode to
            // true.
            PowerKey.SelectedIndex = PowerKey.Items.Count - 1;
        }

        private void PowerKey_Delete_Click(object sender, EventArgs e)
        {
            // combobox check
            if (PowerKey.Items.Count < 1) return;

            // mbox check
            if(MessageBox.Show(
                resMan.GetString("Message_ConfirmDeletePowerKey", culture),
                resMan.GetString("Select", culture),
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question,
                MessageBoxDefaultButton.Button2)
                == DialogResult.No)
            {
                return;
            }

            // Exec Delete and combobox operation
            RegBranch tmpReg = PowerKey_GetSelectedBranch();
            // If the registry delete fails, the list and fields stay as they were.
            if (!tmpReg.Delete())
            {
                MessageBox.Show(resMan.GetString("Message_RegDeleteError", culture));
                return;
            }
            // Keeps a deleted branch out of later Exec runs, such as file saves, while the object
            // stays in regPowerKey.
            tmpReg.Command = RegCommandOperation.None;
            // Removing the selected item raises SelectedIndexChanged with no selection, so the
            // handler is detached meanwhile.
            PowerKey.SelectedIndexChanged -= new EventHandler(PowerKey_SelectedIndexChanged);
            PowerKey.Items.RemoveAt(PowerKey.SelectedIndex);
            PowerKey.SelectedIndexChanged += new EventHandler(PowerKey_SelectedIndexChanged);

            ModifiedMode = false;
            // The cleared fields are left editable for a new entry, which is why Add accepts input
            // after a delete.
            PowerKey_SoftInfo_Update(string.Empty, string.Empty, string.Empty, false);

            if (PowerKey.Items.Count > 0)
            {
                // The first remaining entry is selected, which reloads its details and sets
                // ModifiedMode back to true.
                PowerKey.SelectedIndex = 0;
            }
        }

        private void PowerKey_SoftInfo_Update(string softName, string className, string dialogClassName, bool close)
        {
            // A null argument leaves that field unchanged. The window list uses this to fill only
            // the class name or only the dialog name.
            if(softName != null)
                PowerKey_SoftName.Text = softName;
            if(className != null)
                PowerKey_ClassName.Text = className;                    
            if(dialogClassName != null)
                PowerKey_DialogClassName.Text = dialogClassName; 
            // Close is a bool and is always overwritten, with no null option like the strings
            // have.
            PowerKey_Close.Checked = close;
        }

        private void PowerKey_GetProcessName_Click(object sender, EventArgs e)
        {
            // The window list is refreshed every time the picker opens.
            ProcessList_Update();
            Panel_ProcessList.BringToFront();
        }

        // softwareinfo converter from ProcessInfo Dialog to Forms
        private void ProcessList_ProcessInfo_FormApply(bool applyClassName)
        {
            //write data from selecteditems to software infomations
            ListViewItem lvi = ProcessList.FocusedItem;
            // The context menu can open with no focused row, and in that case nothing is applied.
            if (lvi == null) return;

            // Clearing ModifiedMode keeps the filled names out of the entry that was selected and
            // leaves the soft-name box editable, so Add will accept the result.
            ModifiedMode = false;
            if (applyClassName)
            {
                // The window text becomes the soft name, and Close starts out checked for an entry
                // picked from the list.
                PowerKey_SoftInfo_Update(lvi.SubItems[0].Text, lvi.SubItems[1].Text, null, true);
            }
            else
            {
                PowerKey_SoftInfo_Update(lvi.SubItems[0].Text, null, lvi.SubItems[1].Text, true);
            }

            Panel_PowerKey.BringToFront();
            MessageBox.Show(resMan.GetString("Message_PowerKey_AfterChooseClassName", culture));
        }

        private void ProcessList_ItemActivate(object sender, EventArgs e)
        {
            // One tap activates a row, and the menu opens at a fixed point rather than at the tap:
            // for the 217 by 218 list that is (54, 109).
            contextMenu_ProcessList.Show(ProcessList, new Point(ProcessList.Width / 4, ProcessList.Height / 2));
        }

        private void contextMenu_ProcessList_ClassName_Click(object sender, EventArgs e)
        {
            ProcessList_ProcessInfo_FormApply(true);
        }

        private void contextMenu_ProcessList_DialogName_Click(object sender, EventArgs e)
        {
            ProcessList_ProcessInfo_FormApply(false);
        }
        
        private void ProcessList_Update()
        {
            // getwindows
            WindowClass[] wcs = SybeVo.Diagnostics.Process.EnumerateWindows(true);

            // clear items
            ProcessList.Items.Clear();
            // The list is cleared before BeginUpdate, and the rows added next are drawn once at
            // EndUpdate.
            ProcessList.BeginUpdate();

            for (int i = 0; i < wcs.Length; i++)
            {
                // Windows without a title are skipped, along with the excluded shell classes.
                if ("".Equals(wcs[i].WindowText)) continue;
                if (ProcessList_IsExcludeWindow(wcs[i])) continue;

                // Column 0 holds the window text and column 1 the class name, which is what
                // ProcessList_ProcessInfo_FormApply reads through SubItems.
                ProcessList.Items.Add(
                    new ListViewItem(
                        new string[] {wcs[i].WindowText, wcs[i].ClassName}));
            }
            ProcessList.EndUpdate();
        }
        
        /// <summary>
        /// Class names are matched exactly, and windows of these classes are never offered in the
        /// picker.
        /// </summary>
        private string[] excludeWindow = new string[]{"MS_SIPBUTTON", "DesktopExplorerWindow"};
        
        private bool ProcessList_IsExcludeWindow(WindowClass wc)
        {
            for (int i = 0; i < this.excludeWindow.Length; i++)
            {
                if (this.excludeWindow[i].Equals(wc.ClassName))
                {
                    return true;
                }
            }
            return false;
        }

        private void ProcessList_Cancel_Button_Click(object sender, EventArgs e)
        {
            // Going back leaves the power-key fields as they were.
            Panel_PowerKey.BringToFront();
        }

        private void ProcessList_Update_Button_Click(object sender, EventArgs e)
        {
            ProcessList_Update();
        }

		#region Help Button

        private void HelpButton_Click(object sender, EventArgs e)
        {
            // Each help button or icon opens its own topic through ShowHelp with a fixed topic
            // string.
            ShowHelp("050011010000");
        }

        private void TodayMode_Help_Click(object sender, EventArgs e)
        {
            ShowHelp("050011010100");
        }

        private void Notifications_Help_Click(object sender, EventArgs e)
        {
            ShowHelp("050011010200");
        }

        private void PdaHPMaxVol_Help_Click(object sender, EventArgs e)
        {
            ShowHelp("050011010300");
        }

        private void Use44kHz_Help_Click(object sender, EventArgs e)
        {
            ShowHelp("050011010400");
        }

        private void DispLockIcon_Help_Click(object sender, EventArgs e)
        {
            ShowHelp("050011010500");
        }

        private void PowerKey_Help_Click(object sender, EventArgs e)
        {
            ShowHelp("050011010600");
        }
		#endregion

	}
}
