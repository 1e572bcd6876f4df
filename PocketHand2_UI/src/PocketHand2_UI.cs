/*
 * Edits registry settings through a Windows Forms window: scrollbar sizes, window and menu
 * animation, screen rotation, the taskbar clock and date, which notification entries are listed, a
 * lunar calendar flag, and the date and time format overrides. RegDefine builds the RegBranch
 * trees and drops notification CLSIDs whose subkey is absent. RegGet fills the shared rvc
 * collection with each value and its default, and FormBind copies rvc into the controls with their
 * change handlers detached. After that, each control's handler writes its change back through base
 * class helpers keyed by the same rvc names, and the menu brings one of seven stacked panels to
 * the front. Saving to and loading from a file reuse the same branch trees by swapping every
 * branch's TreeAccessor for a file accessor and then restoring the registry accessor.
 */
namespace PocketHand2{
	using System;
	using System.Text;
	using System.Collections;
	using System.Globalization;
	using System.Reflection;
	using System.Resources;
	using System.Configuration.Assemblies;
	using System.Drawing;
	using System.IO;
	using System.Threading;
	using System.Windows.Forms;
	using System.Windows.Forms.Design;

	using SybeVo;
	using SybeVo.Win32;
	using SybeVo.Win32.EasyReg;


	/// <summary>
	/// Settings form built on the base PocketHand2_Form. The base class supplies the registry
	/// helpers, rvc, resMan, culture and the flags used here, and this class overrides the define,
	/// get, bind, reload and file hooks.
	/// </summary>
	public class PocketHand2_UI : PocketHand2.PocketHand2_Form{
		private System.Windows.Forms.Panel Panel_Misc;
		private System.Windows.Forms.Panel Panel_Date;
		private System.Windows.Forms.Panel Panel_Notifications;
		private System.Windows.Forms.Panel Panel_About;
		private System.Windows.Forms.Label About_ThisAuthor;
		private System.Windows.Forms.Label About_IconAuthor;
		private System.Windows.Forms.Label About_IconThanx;
		private System.Windows.Forms.Label About_ThisCorpration;
		private System.Windows.Forms.Button HelpButton;
		private System.Windows.Forms.Label About_ThisVersion;
		private System.Windows.Forms.Label About_ThisName;
		private System.Windows.Forms.Panel Panel_GUI;
		private System.Windows.Forms.Panel Panel_TaskBar;
		private System.Windows.Forms.MenuItem MenuFile;
		private System.Windows.Forms.MenuItem MenuMenu;
		private System.Windows.Forms.MenuItem MenuSeperator1;
		private System.Windows.Forms.MenuItem MenuSeperator2;
		private System.Windows.Forms.MenuItem MenuSeperator3;
		private System.Windows.Forms.MenuItem MenuSeperator4;
		private System.Windows.Forms.MenuItem MenuReload;
		private System.Windows.Forms.MenuItem MenuLoadDefault;
		private System.Windows.Forms.MenuItem MenuRegWrite;
		private System.Windows.Forms.MenuItem MenuRegRead;
		private System.Windows.Forms.MenuItem MenuChange_About;
		private System.Windows.Forms.MenuItem MenuExit;
		private System.Windows.Forms.MenuItem MenuMonitor;
		private System.Windows.Forms.CheckBox Anitype;
		private System.Windows.Forms.CheckBox Animate;
		private System.Windows.Forms.Label Animation_Label;
		private System.Windows.Forms.NumericUpDown Vertical_Scrollbar_cyVScr;
		private System.Windows.Forms.NumericUpDown Vertical_Scrollbar_cxVScr;
		private System.Windows.Forms.Label Horizontal_Scrollbar_Label;
		private System.Windows.Forms.Label Vertical_Scrollbar_Label;
		private System.Windows.Forms.Label Vertical_Scrollbar_cyVScr_Label;
		private System.Windows.Forms.Label Vertical_Scrollbar_cxVScr_Label;
		private System.Windows.Forms.NumericUpDown Horizontal_Scrollbar_cxHScr;
		private System.Windows.Forms.Label Horizontal_Scrollbar_cxHScr_Label;
		private System.Windows.Forms.NumericUpDown Horizontal_Scrollbar_cyHScr;
		private System.Windows.Forms.Label Horizontal_Scrollbar_cyHScr_Label;
		private System.Windows.Forms.HScrollBar Sample_Horizontal_Scrollbar;
		private System.Windows.Forms.VScrollBar Sample_Vertical_Scrollbar;
		private System.Windows.Forms.RadioButton TBOpt_DateTime;
		private System.Windows.Forms.RadioButton TBOpt_OnlyDate;
		private System.Windows.Forms.RadioButton TBOpt_OnlyTime;
		private System.Windows.Forms.RadioButton TBOpt_None;
		private System.Windows.Forms.CheckBox TBOpt;
		private System.Windows.Forms.Label TaskBar_Label;
		private System.Windows.Forms.MenuItem MenuTaskbar;
		private System.Windows.Forms.Label Sample_Scrollbar_Notice_Label;
		private System.Windows.Forms.PictureBox Animate_Help;
		private System.Windows.Forms.PictureBox ScrollBar_Help;
		private System.Windows.Forms.PictureBox TBOpt_Help;
		private System.Windows.Forms.MenuItem MenuNotifications;
		private System.Windows.Forms.PictureBox Notifications_Help;
		private System.Windows.Forms.Label Notifications_Label;
		private System.Windows.Forms.ListView Notifications_List;
		private System.Windows.Forms.ColumnHeader ColumnNotifications;
		private System.Windows.Forms.MenuItem MenuMisc;
		private System.Windows.Forms.Label DeleteProgramHistory_Label;
		private System.Windows.Forms.PictureBox DeleteProgramHistory_Help;
		private System.Windows.Forms.Button DeleteProgramHistory_Button;
		private System.Windows.Forms.CheckBox ShowTitleBarClock;
		private System.Windows.Forms.CheckBox LandscapeMode;
		private System.Windows.Forms.MenuItem MenuDate;
		private System.Windows.Forms.PictureBox ShowLunarCalendar_Help;
		private System.Windows.Forms.CheckBox ShowLunarCalendar;
		private System.Windows.Forms.TextBox SSDte;
		private System.Windows.Forms.Label SSDte_Preview;
		private System.Windows.Forms.TextBox SLDte;
		private System.Windows.Forms.Label SLDte_Preview;
		private System.Windows.Forms.RadioButton DateFormat_SLDte;
		private System.Windows.Forms.RadioButton DateFormat_SSDte;
		private System.Windows.Forms.ComboBox DateFormat_Month;
		private System.Windows.Forms.ComboBox DateFormat_Year;
		private System.Windows.Forms.ComboBox DateFormat_Preset;
		private System.Windows.Forms.ComboBox DateFormat_Day;
		private System.Windows.Forms.PictureBox DateFormat_Help;
		private System.Windows.Forms.PictureBox LandscapeMode_Help;
		private System.Windows.Forms.Label Notifications_List_Label2;
		private System.Windows.Forms.Panel Panel_TimeFormat;
		private System.Windows.Forms.Label STFmtLabel;
		private System.Windows.Forms.TextBox STFmt;
		private System.Windows.Forms.Label STfmt_Preview;
		private System.Windows.Forms.PictureBox STfmt_Help;
		private System.Windows.Forms.ComboBox TimeFormat_Preset;
		private System.Windows.Forms.ComboBox TimeFormat_Hour;
		private System.Windows.Forms.ComboBox TimeFormat_AMPM;
		private System.Windows.Forms.ComboBox TimeFormat_MinSec;
		private System.Windows.Forms.MenuItem MenuTime;
		private System.Windows.Forms.Label TimeFormat_HourLabel;
		private System.Windows.Forms.Label TimeFormat_PresetLabel;
		private System.Windows.Forms.Label TimeFormat_MinSecLabel;
		private System.Windows.Forms.Label TimeFormat_AMPMLabel;
		private System.Windows.Forms.MainMenu mainMenu1;

		//二重起動チェック用ミューテックス
		private static Mutex _mutex;

		//レジストリ　キーフォルダ (RegBranch)
		private RegBranch regDisplayRoot;
		/// <summary>
		/// Branch for Software\Microsoft\Shell under LocalMachine, holding the TBOpt and
		/// ShowTitleBarClock values.
		/// </summary>
		private RegBranch regTitleBar;
		/// <summary>
		/// Branch for System\GDI\Rotation, holding LandscapeMode.
		/// </summary>
		private RegBranch regRotation;
		/// <summary>
		/// Branch for Software\Microsoft\Calendar, holding ShowLunarCalendar.
		/// </summary>
		private RegBranch regCalendar;
		/// <summary>
		/// Branch for nls\overrides, holding the SLDte, SSDte and STFmt format strings.
		/// </summary>
		private RegBranch regNlsOverrides;
		/// <summary>
		/// CurrentUser branch for ControlPanel\Notifications. Its subkeys are the CLSIDs kept in
		/// Notifications_KeyCLSID_Table.
		/// </summary>
		private RegBranch regNotifications;

		/// <summary>
		/// Format fragments for the date preset combo. Index i here belongs to item i of
		/// DateFormat_Preset, so the array and the combo items must be filled in the same order.
		/// </summary>
		private string[] DateFormat_PresetList;
		/// <summary>
		/// Year, month and day fragments, each parallel by index to the items of its combo box.
		/// </summary>
		private string[] DateFormat_YearList;
		private string[] DateFormat_MonthList;
		private string[] DateFormat_DayList;

		//TimeFormat選択コンボボックスで使用するリストのインデックスと、リストに表示される項目名の連想配列
		private string[] TimeFormat_PresetList;
		/// <summary>
		/// Hour, AM/PM and minute-second fragments, each parallel by index to its combo box as
		/// filled in FormInitialize.
		/// </summary>
		private string[] TimeFormat_HourList;
		private string[] TimeFormat_AMPMList;
		private string[] TimeFormat_MinSecList;

		/// <summary>
		/// Maps each notification key name to its CLSID subkey name. The key name is also the
		/// resource name whose localized text is shown in the list and written as the entry's
		/// value.
		/// </summary>
		private Hashtable Notifications_KeyCLSID_Table = new Hashtable();

		/// <summary>
		/// Sorted names of the notification keys found in the registry. The position of a name here
		/// equals the index of its row in Notifications_List.
		/// </summary>
		private ArrayList Notifications_KeyList = new ArrayList();

		/// <summary>
		/// Horizontal DPI scale set by ScaleControl. It stays 1 when no scaling happens, so the
		/// sample scrollbars then use the stored sizes as pixels.
		/// </summary>
		private float scaleFactor = 1;


		public PocketHand2_UI(string[] argv){

			//Application 情報の取得
			GetThisPath();						//このプロセスの実在パスを取得
			// GetInfo uses ThisFullPath for the file date, so the path lookup has to run first.
			GetInfo();						//このプロセスのバージョンなどの情報を取得

			//ResourceManager の初期化
			culture = CultureInfo.CurrentCulture;
			// Probing one string forces the satellite resources to load now, so a missing language
			// assembly is caught here and not at the first label.
			try{
				resMan = new ResourceManager("PocketHand2_UI.PocketHand2_UI", this.GetType().Assembly);
				resMan.GetString("Text", culture);
			}catch{
				// Setting CommandLineMode makes Main skip Application.Run, so the program ends
				// after the message without a window.
				CommandLineMode = true;
				MessageBox.Show("Can't load Language Satellite assembly.\n\nCurrent Culture : " + culture.ToString());
				// Returning here leaves InitializeComponent unrun, so no control exists on this
				// instance.
				return;
			}

			//コマンドラインチェック
			if(argv.Length == 2){
				// Exactly two arguments select command line mode. CommandLine in the base class
				// handles them and the form is never built or shown.
				CommandLineMode = true;
				CommandLine(argv);
				return;
			}

			//フォームの初期化
			InitializeComponent();

			//フォーム固有の初期化
			FormInitialize();
		}





		///<summary>
		///アプリケーション固有リソースの解放
		///</summary>
		protected override void Dispose(bool disposing){
			// No resources of its own are held, so disposal is left to the base class.
			base.Dispose(disposing);
		}



		#region Windows フォーム デザイナ関連
		/// <summary>
		/// Creates the menu, the seven panels and their controls and wires every event handler.
		/// Each panel sits at (0,0) with size 240x268, so only the frontmost is visible. The four
		/// scrollbar spinners accept 4 to 128 and start at 13 or 20, and the four date radio
		/// buttons start disabled until FormBind or TBOpt_Click enables them.
		/// </summary>
		private void InitializeComponent(){
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PocketHand2_UI));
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
			this.MenuMonitor = new System.Windows.Forms.MenuItem();
			this.MenuTaskbar = new System.Windows.Forms.MenuItem();
			this.MenuNotifications = new System.Windows.Forms.MenuItem();
			this.MenuDate = new System.Windows.Forms.MenuItem();
			this.MenuTime = new System.Windows.Forms.MenuItem();
			this.MenuMisc = new System.Windows.Forms.MenuItem();
			this.Panel_Notifications = new System.Windows.Forms.Panel();
			this.Notifications_List = new System.Windows.Forms.ListView();
			this.ColumnNotifications = new System.Windows.Forms.ColumnHeader();
			this.Notifications_List_Label2 = new System.Windows.Forms.Label();
			this.Notifications_Help = new System.Windows.Forms.PictureBox();
			this.Notifications_Label = new System.Windows.Forms.Label();
			this.Panel_Date = new System.Windows.Forms.Panel();
			this.ShowLunarCalendar_Help = new System.Windows.Forms.PictureBox();
			this.ShowLunarCalendar = new System.Windows.Forms.CheckBox();
			this.DateFormat_SSDte = new System.Windows.Forms.RadioButton();
			this.SSDte = new System.Windows.Forms.TextBox();
			this.SSDte_Preview = new System.Windows.Forms.Label();
			this.DateFormat_SLDte = new System.Windows.Forms.RadioButton();
			this.SLDte = new System.Windows.Forms.TextBox();
			this.SLDte_Preview = new System.Windows.Forms.Label();
			this.DateFormat_Help = new System.Windows.Forms.PictureBox();
			this.DateFormat_Preset = new System.Windows.Forms.ComboBox();
			this.DateFormat_Year = new System.Windows.Forms.ComboBox();
			this.DateFormat_Month = new System.Windows.Forms.ComboBox();
			this.DateFormat_Day = new System.Windows.Forms.ComboBox();
			this.Panel_Misc = new System.Windows.Forms.Panel();
			this.DeleteProgramHistory_Button = new System.Windows.Forms.Button();
			this.DeleteProgramHistory_Help = new System.Windows.Forms.PictureBox();
			this.DeleteProgramHistory_Label = new System.Windows.Forms.Label();
			this.Panel_About = new System.Windows.Forms.Panel();
			this.About_ThisAuthor = new System.Windows.Forms.Label();
			this.About_IconAuthor = new System.Windows.Forms.Label();
			this.About_IconThanx = new System.Windows.Forms.Label();
			this.About_ThisCorpration = new System.Windows.Forms.Label();
			this.HelpButton = new System.Windows.Forms.Button();
			this.About_ThisVersion = new System.Windows.Forms.Label();
			this.About_ThisName = new System.Windows.Forms.Label();
			this.Panel_GUI = new System.Windows.Forms.Panel();
			this.Animate_Help = new System.Windows.Forms.PictureBox();
			this.LandscapeMode_Help = new System.Windows.Forms.PictureBox();
			this.Animation_Label = new System.Windows.Forms.Label();
			this.Animate = new System.Windows.Forms.CheckBox();
			this.Anitype = new System.Windows.Forms.CheckBox();
			this.LandscapeMode = new System.Windows.Forms.CheckBox();
			this.ScrollBar_Help = new System.Windows.Forms.PictureBox();
			this.Vertical_Scrollbar_cxVScr_Label = new System.Windows.Forms.Label();
			this.Vertical_Scrollbar_cxVScr = new System.Windows.Forms.NumericUpDown();
			this.Vertical_Scrollbar_cyVScr_Label = new System.Windows.Forms.Label();
			this.Vertical_Scrollbar_cyVScr = new System.Windows.Forms.NumericUpDown();
			this.Vertical_Scrollbar_Label = new System.Windows.Forms.Label();
			this.Horizontal_Scrollbar_cxHScr = new System.Windows.Forms.NumericUpDown();
			this.Horizontal_Scrollbar_cxHScr_Label = new System.Windows.Forms.Label();
			this.Horizontal_Scrollbar_cyHScr = new System.Windows.Forms.NumericUpDown();
			this.Horizontal_Scrollbar_cyHScr_Label = new System.Windows.Forms.Label();
			this.Horizontal_Scrollbar_Label = new System.Windows.Forms.Label();
			this.Sample_Scrollbar_Notice_Label = new System.Windows.Forms.Label();
			this.Sample_Horizontal_Scrollbar = new System.Windows.Forms.HScrollBar();
			this.Sample_Vertical_Scrollbar = new System.Windows.Forms.VScrollBar();
			this.Panel_TaskBar = new System.Windows.Forms.Panel();
			this.TBOpt_Help = new System.Windows.Forms.PictureBox();
			this.TaskBar_Label = new System.Windows.Forms.Label();
			this.ShowTitleBarClock = new System.Windows.Forms.CheckBox();
			this.TBOpt = new System.Windows.Forms.CheckBox();
			this.TBOpt_None = new System.Windows.Forms.RadioButton();
			this.TBOpt_OnlyTime = new System.Windows.Forms.RadioButton();
			this.TBOpt_OnlyDate = new System.Windows.Forms.RadioButton();
			this.TBOpt_DateTime = new System.Windows.Forms.RadioButton();
			this.Panel_TimeFormat = new System.Windows.Forms.Panel();
			this.TimeFormat_MinSecLabel = new System.Windows.Forms.Label();
			this.TimeFormat_AMPMLabel = new System.Windows.Forms.Label();
			this.TimeFormat_HourLabel = new System.Windows.Forms.Label();
			this.TimeFormat_PresetLabel = new System.Windows.Forms.Label();
			this.STFmtLabel = new System.Windows.Forms.Label();
			this.STFmt = new System.Windows.Forms.TextBox();
			this.STfmt_Preview = new System.Windows.Forms.Label();
			this.STfmt_Help = new System.Windows.Forms.PictureBox();
			this.TimeFormat_Preset = new System.Windows.Forms.ComboBox();
			this.TimeFormat_Hour = new System.Windows.Forms.ComboBox();
			this.TimeFormat_AMPM = new System.Windows.Forms.ComboBox();
			this.TimeFormat_MinSec = new System.Windows.Forms.ComboBox();
			this.Panel_Notifications.SuspendLayout();
			this.Panel_Date.SuspendLayout();
			this.Panel_Misc.SuspendLayout();
			this.Panel_About.SuspendLayout();
			this.Panel_GUI.SuspendLayout();
			this.Panel_TaskBar.SuspendLayout();
			this.Panel_TimeFormat.SuspendLayout();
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
			this.MenuMenu.MenuItems.Add(this.MenuMonitor);
			this.MenuMenu.MenuItems.Add(this.MenuTaskbar);
			this.MenuMenu.MenuItems.Add(this.MenuNotifications);
			this.MenuMenu.MenuItems.Add(this.MenuDate);
			this.MenuMenu.MenuItems.Add(this.MenuTime);
			this.MenuMenu.MenuItems.Add(this.MenuMisc);
			this.MenuMenu.Text = "メニュー";
			// 
			// MenuMonitor
			// 
			this.MenuMonitor.Text = "画面";
			this.MenuMonitor.Click += new System.EventHandler(this.MenuMonitor_Click);
			// 
			// MenuTaskbar
			// 
			this.MenuTaskbar.Text = "タスクバー";
			this.MenuTaskbar.Click += new System.EventHandler(this.MenuTaskbar_Click);
			// 
			// MenuNotifications
			// 
			this.MenuNotifications.Text = "通知";
			this.MenuNotifications.Click += new System.EventHandler(this.MenuNotifications_Click);
			// 
			// MenuDate
			// 
			this.MenuDate.Text = "日付フォーマット";
			this.MenuDate.Click += new System.EventHandler(this.MenuDate_Click);
			// 
			// MenuTime
			// 
			this.MenuTime.Text = "時刻フォーマット";
			this.MenuTime.Click += new System.EventHandler(this.MenuTime_Click);
			// 
			// MenuMisc
			// 
			this.MenuMisc.Text = "その他";
			this.MenuMisc.Click += new System.EventHandler(this.MenuMisc_Click);
			// 
			// Panel_Notifications
			// 
			this.Panel_Notifications.Controls.Add(this.Notifications_List);
			this.Panel_Notifications.Controls.Add(this.Notifications_List_Label2);
			this.Panel_Notifications.Controls.Add(this.Notifications_Help);
			this.Panel_Notifications.Controls.Add(this.Notifications_Label);
			this.Panel_Notifications.Location = new System.Drawing.Point(0, 0);
			this.Panel_Notifications.Name = "Panel_Notifications";
			this.Panel_Notifications.Size = new System.Drawing.Size(240, 268);
			// 
			// Notifications_List
			// 
			this.Notifications_List.CheckBoxes = true;
			this.Notifications_List.Columns.Add(this.ColumnNotifications);
			this.Notifications_List.Location = new System.Drawing.Point(12, 75);
			this.Notifications_List.Name = "Notifications_List";
			this.Notifications_List.Size = new System.Drawing.Size(214, 178);
			this.Notifications_List.TabIndex = 0;
			this.Notifications_List.View = System.Windows.Forms.View.Details;
			this.Notifications_List.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.Notifications_List_ItemCheck);
			// 
			// ColumnNotifications
			// 
			this.ColumnNotifications.Text = "通知";
			this.ColumnNotifications.Width = 180;
			// 
			// Notifications_List_Label2
			// 
			this.Notifications_List_Label2.Location = new System.Drawing.Point(22, 39);
			this.Notifications_List_Label2.Name = "Notifications_List_Label2";
			this.Notifications_List_Label2.Size = new System.Drawing.Size(204, 33);
			this.Notifications_List_Label2.Text = "チェックをつけるとコントロールパネルの「音と通知」に表示します";
			// 
			// Notifications_Help
			// 
			this.Notifications_Help.Image = ((System.Drawing.Image)(resources.GetObject("Notifications_Help.Image")));
			this.Notifications_Help.Location = new System.Drawing.Point(210, 10);
			this.Notifications_Help.Name = "Notifications_Help";
			this.Notifications_Help.Size = new System.Drawing.Size(16, 16);
			this.Notifications_Help.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.Notifications_Help.Click += new System.EventHandler(this.Notifications_Help_Click);
			// 
			// Notifications_Label
			// 
			this.Notifications_Label.Location = new System.Drawing.Point(12, 17);
			this.Notifications_Label.Name = "Notifications_Label";
			this.Notifications_Label.Size = new System.Drawing.Size(188, 20);
			this.Notifications_Label.Text = "通知";
			// 
			// Panel_Date
			// 
			this.Panel_Date.Controls.Add(this.ShowLunarCalendar_Help);
			this.Panel_Date.Controls.Add(this.ShowLunarCalendar);
			this.Panel_Date.Controls.Add(this.DateFormat_SSDte);
			this.Panel_Date.Controls.Add(this.SSDte);
			this.Panel_Date.Controls.Add(this.SSDte_Preview);
			this.Panel_Date.Controls.Add(this.DateFormat_SLDte);
			this.Panel_Date.Controls.Add(this.SLDte);
			this.Panel_Date.Controls.Add(this.SLDte_Preview);
			this.Panel_Date.Controls.Add(this.DateFormat_Help);
			this.Panel_Date.Controls.Add(this.DateFormat_Preset);
			this.Panel_Date.Controls.Add(this.DateFormat_Year);
			this.Panel_Date.Controls.Add(this.DateFormat_Month);
			this.Panel_Date.Controls.Add(this.DateFormat_Day);
			this.Panel_Date.Location = new System.Drawing.Point(0, 0);
			this.Panel_Date.Name = "Panel_Date";
			this.Panel_Date.Size = new System.Drawing.Size(240, 268);
			// 
			// ShowLunarCalendar_Help
			// 
			this.ShowLunarCalendar_Help.Image = ((System.Drawing.Image)(resources.GetObject("ShowLunarCalendar_Help.Image")));
			this.ShowLunarCalendar_Help.Location = new System.Drawing.Point(210, 10);
			this.ShowLunarCalendar_Help.Name = "ShowLunarCalendar_Help";
			this.ShowLunarCalendar_Help.Size = new System.Drawing.Size(16, 16);
			this.ShowLunarCalendar_Help.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.ShowLunarCalendar_Help.Click += new System.EventHandler(this.ShowLunarCalendar_Help_Click);
			// 
			// ShowLunarCalendar
			// 
			this.ShowLunarCalendar.Location = new System.Drawing.Point(12, 17);
			this.ShowLunarCalendar.Name = "ShowLunarCalendar";
			this.ShowLunarCalendar.Size = new System.Drawing.Size(192, 20);
			this.ShowLunarCalendar.TabIndex = 1;
			this.ShowLunarCalendar.Text = "予定表に旧暦を表示する";
			this.ShowLunarCalendar.Click += new System.EventHandler(this.ShowLunarCalendar_Click);
			// 
			// DateFormat_SSDte
			// 
			this.DateFormat_SSDte.Location = new System.Drawing.Point(12, 43);
			this.DateFormat_SSDte.Name = "DateFormat_SSDte";
			this.DateFormat_SSDte.Size = new System.Drawing.Size(196, 20);
			this.DateFormat_SSDte.TabIndex = 2;
			this.DateFormat_SSDte.Text = "短い形式の日付";
			this.DateFormat_SSDte.CheckedChanged += new System.EventHandler(this.DateFormat_SSDte_CheckedChanged);
			// 
			// SSDte
			// 
			this.SSDte.Location = new System.Drawing.Point(22, 89);
			this.SSDte.Name = "SSDte";
			this.SSDte.Size = new System.Drawing.Size(192, 21);
			this.SSDte.TabIndex = 3;
			this.SSDte.TextChanged += new System.EventHandler(this.SSDte_TextChanged);
			// 
			// SSDte_Preview
			// 
			this.SSDte_Preview.Location = new System.Drawing.Point(22, 69);
			this.SSDte_Preview.Name = "SSDte_Preview";
			this.SSDte_Preview.Size = new System.Drawing.Size(186, 20);
			this.SSDte_Preview.Text = "----";
			// 
			// DateFormat_SLDte
			// 
			this.DateFormat_SLDte.Location = new System.Drawing.Point(12, 124);
			this.DateFormat_SLDte.Name = "DateFormat_SLDte";
			this.DateFormat_SLDte.Size = new System.Drawing.Size(196, 20);
			this.DateFormat_SLDte.TabIndex = 5;
			this.DateFormat_SLDte.Text = "長い形式の日付";
			// 
			// SLDte
			// 
			this.SLDte.Location = new System.Drawing.Point(22, 167);
			this.SLDte.Name = "SLDte";
			this.SLDte.Size = new System.Drawing.Size(192, 21);
			this.SLDte.TabIndex = 6;
			this.SLDte.TextChanged += new System.EventHandler(this.SLDte_TextChanged);
			// 
			// SLDte_Preview
			// 
			this.SLDte_Preview.Location = new System.Drawing.Point(22, 147);
			this.SLDte_Preview.Name = "SLDte_Preview";
			this.SLDte_Preview.Size = new System.Drawing.Size(186, 20);
			this.SLDte_Preview.Text = "----";
			// 
			// DateFormat_Help
			// 
			this.DateFormat_Help.Image = ((System.Drawing.Image)(resources.GetObject("DateFormat_Help.Image")));
			this.DateFormat_Help.Location = new System.Drawing.Point(210, 43);
			this.DateFormat_Help.Name = "DateFormat_Help";
			this.DateFormat_Help.Size = new System.Drawing.Size(16, 16);
			this.DateFormat_Help.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.DateFormat_Help.Click += new System.EventHandler(this.DateFormat_Help_Click);
			// 
			// DateFormat_Preset
			// 
			this.DateFormat_Preset.Location = new System.Drawing.Point(22, 203);
			this.DateFormat_Preset.Name = "DateFormat_Preset";
			this.DateFormat_Preset.Size = new System.Drawing.Size(93, 22);
			this.DateFormat_Preset.TabIndex = 9;
			this.DateFormat_Preset.SelectedIndexChanged += new System.EventHandler(this.DateFormat_Preset_SelectedIndexChanged);
			// 
			// DateFormat_Year
			// 
			this.DateFormat_Year.Location = new System.Drawing.Point(121, 203);
			this.DateFormat_Year.Name = "DateFormat_Year";
			this.DateFormat_Year.Size = new System.Drawing.Size(93, 22);
			this.DateFormat_Year.TabIndex = 10;
			this.DateFormat_Year.SelectedIndexChanged += new System.EventHandler(this.DateFormat_Year_SelectedIndexChanged);
			// 
			// DateFormat_Month
			// 
			this.DateFormat_Month.Location = new System.Drawing.Point(22, 231);
			this.DateFormat_Month.Name = "DateFormat_Month";
			this.DateFormat_Month.Size = new System.Drawing.Size(93, 22);
			this.DateFormat_Month.TabIndex = 11;
			this.DateFormat_Month.SelectedIndexChanged += new System.EventHandler(this.DateFormat_Month_SelectedIndexChanged);
			// 
			// DateFormat_Day
			// 
			this.DateFormat_Day.Location = new System.Drawing.Point(121, 231);
			this.DateFormat_Day.Name = "DateFormat_Day";
			this.DateFormat_Day.Size = new System.Drawing.Size(93, 22);
			this.DateFormat_Day.TabIndex = 12;
			this.DateFormat_Day.SelectedIndexChanged += new System.EventHandler(this.DateFormat_Day_SelectedIndexChanged);
			// 
			// Panel_Misc
			// 
			this.Panel_Misc.Controls.Add(this.DeleteProgramHistory_Button);
			this.Panel_Misc.Controls.Add(this.DeleteProgramHistory_Help);
			this.Panel_Misc.Controls.Add(this.DeleteProgramHistory_Label);
			this.Panel_Misc.Location = new System.Drawing.Point(0, 0);
			this.Panel_Misc.Name = "Panel_Misc";
			this.Panel_Misc.Size = new System.Drawing.Size(240, 268);
			// 
			// DeleteProgramHistory_Button
			// 
			this.DeleteProgramHistory_Button.Location = new System.Drawing.Point(126, 52);
			this.DeleteProgramHistory_Button.Name = "DeleteProgramHistory_Button";
			this.DeleteProgramHistory_Button.Size = new System.Drawing.Size(72, 20);
			this.DeleteProgramHistory_Button.TabIndex = 0;
			this.DeleteProgramHistory_Button.Text = "削除";
			this.DeleteProgramHistory_Button.Click += new System.EventHandler(this.DeleteProgramHistory_Button_Click);
			// 
			// DeleteProgramHistory_Help
			// 
			this.DeleteProgramHistory_Help.Image = ((System.Drawing.Image)(resources.GetObject("DeleteProgramHistory_Help.Image")));
			this.DeleteProgramHistory_Help.Location = new System.Drawing.Point(210, 10);
			this.DeleteProgramHistory_Help.Name = "DeleteProgramHistory_Help";
			this.DeleteProgramHistory_Help.Size = new System.Drawing.Size(16, 16);
			this.DeleteProgramHistory_Help.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.DeleteProgramHistory_Help.Click += new System.EventHandler(this.DeleteProgramHistory_Help_Click);
			// 
			// DeleteProgramHistory_Label
			// 
			this.DeleteProgramHistory_Label.Location = new System.Drawing.Point(12, 17);
			this.DeleteProgramHistory_Label.Name = "DeleteProgramHistory_Label";
			this.DeleteProgramHistory_Label.Size = new System.Drawing.Size(192, 35);
			this.DeleteProgramHistory_Label.Text = "スタートメニューの起動履歴を削除する";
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
			this.About_ThisAuthor.Text = "Hanako Sato";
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
			this.About_ThisCorpration.Text = "devsite.example 管理者";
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
			this.About_ThisName.Text = "Pocket の手 - UI 設定";
			// 
			// Panel_GUI
			// 
			this.Panel_GUI.Controls.Add(this.Animate_Help);
			this.Panel_GUI.Controls.Add(this.LandscapeMode_Help);
			this.Panel_GUI.Controls.Add(this.Animation_Label);
			this.Panel_GUI.Controls.Add(this.Animate);
			this.Panel_GUI.Controls.Add(this.Anitype);
			this.Panel_GUI.Controls.Add(this.LandscapeMode);
			this.Panel_GUI.Controls.Add(this.ScrollBar_Help);
			this.Panel_GUI.Controls.Add(this.Vertical_Scrollbar_cxVScr_Label);
			this.Panel_GUI.Controls.Add(this.Vertical_Scrollbar_cxVScr);
			this.Panel_GUI.Controls.Add(this.Vertical_Scrollbar_cyVScr_Label);
			this.Panel_GUI.Controls.Add(this.Vertical_Scrollbar_cyVScr);
			this.Panel_GUI.Controls.Add(this.Vertical_Scrollbar_Label);
			this.Panel_GUI.Controls.Add(this.Horizontal_Scrollbar_cxHScr);
			this.Panel_GUI.Controls.Add(this.Horizontal_Scrollbar_cxHScr_Label);
			this.Panel_GUI.Controls.Add(this.Horizontal_Scrollbar_cyHScr);
			this.Panel_GUI.Controls.Add(this.Horizontal_Scrollbar_cyHScr_Label);
			this.Panel_GUI.Controls.Add(this.Horizontal_Scrollbar_Label);
			this.Panel_GUI.Controls.Add(this.Sample_Scrollbar_Notice_Label);
			this.Panel_GUI.Controls.Add(this.Sample_Horizontal_Scrollbar);
			this.Panel_GUI.Controls.Add(this.Sample_Vertical_Scrollbar);
			this.Panel_GUI.Location = new System.Drawing.Point(0, 0);
			this.Panel_GUI.Name = "Panel_GUI";
			this.Panel_GUI.Size = new System.Drawing.Size(240, 268);
			// 
			// Animate_Help
			// 
			this.Animate_Help.Image = ((System.Drawing.Image)(resources.GetObject("Animate_Help.Image")));
			this.Animate_Help.Location = new System.Drawing.Point(210, 39);
			this.Animate_Help.Name = "Animate_Help";
			this.Animate_Help.Size = new System.Drawing.Size(16, 16);
			this.Animate_Help.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.Animate_Help.Click += new System.EventHandler(this.Animate_Help_Click);
			// 
			// LandscapeMode_Help
			// 
			this.LandscapeMode_Help.Image = ((System.Drawing.Image)(resources.GetObject("LandscapeMode_Help.Image")));
			this.LandscapeMode_Help.Location = new System.Drawing.Point(210, 66);
			this.LandscapeMode_Help.Name = "LandscapeMode_Help";
			this.LandscapeMode_Help.Size = new System.Drawing.Size(16, 16);
			this.LandscapeMode_Help.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.LandscapeMode_Help.Click += new System.EventHandler(this.LandscapeMode_Help_Click);
			// 
			// Animation_Label
			// 
			this.Animation_Label.Location = new System.Drawing.Point(12, 17);
			this.Animation_Label.Name = "Animation_Label";
			this.Animation_Label.Size = new System.Drawing.Size(100, 20);
			this.Animation_Label.Text = "アニメーション";
			// 
			// Animate
			// 
			this.Animate.Location = new System.Drawing.Point(20, 37);
			this.Animate.Name = "Animate";
			this.Animate.Size = new System.Drawing.Size(100, 20);
			this.Animate.TabIndex = 3;
			this.Animate.Text = "ウィンドウ";
			this.Animate.Click += new System.EventHandler(this.Animate_Click);
			// 
			// Anitype
			// 
			this.Anitype.Location = new System.Drawing.Point(120, 37);
			this.Anitype.Name = "Anitype";
			this.Anitype.Size = new System.Drawing.Size(100, 20);
			this.Anitype.TabIndex = 4;
			this.Anitype.Text = "メニュー";
			this.Anitype.Click += new System.EventHandler(this.Anitype_Click);
			// 
			// LandscapeMode
			// 
			this.LandscapeMode.Location = new System.Drawing.Point(20, 65);
			this.LandscapeMode.Name = "LandscapeMode";
			this.LandscapeMode.Size = new System.Drawing.Size(196, 20);
			this.LandscapeMode.TabIndex = 5;
			this.LandscapeMode.Text = "画面の回転を右回りにする";
			this.LandscapeMode.Click += new System.EventHandler(this.LandscapeMode_Click);
			// 
			// ScrollBar_Help
			// 
			this.ScrollBar_Help.Image = ((System.Drawing.Image)(resources.GetObject("ScrollBar_Help.Image")));
			this.ScrollBar_Help.Location = new System.Drawing.Point(210, 95);
			this.ScrollBar_Help.Name = "ScrollBar_Help";
			this.ScrollBar_Help.Size = new System.Drawing.Size(16, 16);
			this.ScrollBar_Help.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.ScrollBar_Help.Click += new System.EventHandler(this.ScrollBar_Help_Click);
			// 
			// Vertical_Scrollbar_cxVScr_Label
			// 
			this.Vertical_Scrollbar_cxVScr_Label.Location = new System.Drawing.Point(22, 116);
			this.Vertical_Scrollbar_cxVScr_Label.Name = "Vertical_Scrollbar_cxVScr_Label";
			this.Vertical_Scrollbar_cxVScr_Label.Size = new System.Drawing.Size(100, 20);
			this.Vertical_Scrollbar_cxVScr_Label.Text = "太さ";
			// 
			// Vertical_Scrollbar_cxVScr
			// 
			this.Vertical_Scrollbar_cxVScr.Location = new System.Drawing.Point(142, 114);
			this.Vertical_Scrollbar_cxVScr.Maximum = new Decimal(new int[] {
																			 128,
																			 0,
																			 0,
																			 0});
			this.Vertical_Scrollbar_cxVScr.Minimum = new Decimal(new int[] {
																			 4,
																			 0,
																			 0,
																			 0});
			this.Vertical_Scrollbar_cxVScr.Name = "Vertical_Scrollbar_cxVScr";
			this.Vertical_Scrollbar_cxVScr.Size = new System.Drawing.Size(58, 22);
			this.Vertical_Scrollbar_cxVScr.TabIndex = 8;
			this.Vertical_Scrollbar_cxVScr.Value = new Decimal(new int[] {
																			 13,
																			 0,
																			 0,
																			 0});
			this.Vertical_Scrollbar_cxVScr.ValueChanged += new System.EventHandler(this.Vertical_Scrollbar_cxVScr_ValueChanged);
			// 
			// Vertical_Scrollbar_cyVScr_Label
			// 
			this.Vertical_Scrollbar_cyVScr_Label.Location = new System.Drawing.Point(22, 139);
			this.Vertical_Scrollbar_cyVScr_Label.Name = "Vertical_Scrollbar_cyVScr_Label";
			this.Vertical_Scrollbar_cyVScr_Label.Size = new System.Drawing.Size(100, 20);
			this.Vertical_Scrollbar_cyVScr_Label.Text = "矢印部分の長さ";
			// 
			// Vertical_Scrollbar_cyVScr
			// 
			this.Vertical_Scrollbar_cyVScr.Location = new System.Drawing.Point(142, 137);
			this.Vertical_Scrollbar_cyVScr.Maximum = new Decimal(new int[] {
																			 128,
																			 0,
																			 0,
																			 0});
			this.Vertical_Scrollbar_cyVScr.Minimum = new Decimal(new int[] {
																			 4,
																			 0,
																			 0,
																			 0});
			this.Vertical_Scrollbar_cyVScr.Name = "Vertical_Scrollbar_cyVScr";
			this.Vertical_Scrollbar_cyVScr.Size = new System.Drawing.Size(58, 22);
			this.Vertical_Scrollbar_cyVScr.TabIndex = 10;
			this.Vertical_Scrollbar_cyVScr.Value = new Decimal(new int[] {
																			 20,
																			 0,
																			 0,
																			 0});
			this.Vertical_Scrollbar_cyVScr.ValueChanged += new System.EventHandler(this.Vertical_Scrollbar_cyVScr_ValueChanged);
			// 
			// Vertical_Scrollbar_Label
			// 
			this.Vertical_Scrollbar_Label.Location = new System.Drawing.Point(12, 95);
			this.Vertical_Scrollbar_Label.Name = "Vertical_Scrollbar_Label";
			this.Vertical_Scrollbar_Label.Size = new System.Drawing.Size(100, 20);
			this.Vertical_Scrollbar_Label.Text = "縦スクロールバー";
			// 
			// Horizontal_Scrollbar_cxHScr
			// 
			this.Horizontal_Scrollbar_cxHScr.Location = new System.Drawing.Point(142, 204);
			this.Horizontal_Scrollbar_cxHScr.Maximum = new Decimal(new int[] {
																				 128,
																				 0,
																				 0,
																				 0});
			this.Horizontal_Scrollbar_cxHScr.Minimum = new Decimal(new int[] {
																				 4,
																				 0,
																				 0,
																				 0});
			this.Horizontal_Scrollbar_cxHScr.Name = "Horizontal_Scrollbar_cxHScr";
			this.Horizontal_Scrollbar_cxHScr.Size = new System.Drawing.Size(58, 22);
			this.Horizontal_Scrollbar_cxHScr.TabIndex = 12;
			this.Horizontal_Scrollbar_cxHScr.Value = new Decimal(new int[] {
																			   20,
																			   0,
																			   0,
																			   0});
			this.Horizontal_Scrollbar_cxHScr.ValueChanged += new System.EventHandler(this.Horizontal_Scrollbar_cxHScr_ValueChanged);
			// 
			// Horizontal_Scrollbar_cxHScr_Label
			// 
			this.Horizontal_Scrollbar_cxHScr_Label.Location = new System.Drawing.Point(20, 206);
			this.Horizontal_Scrollbar_cxHScr_Label.Name = "Horizontal_Scrollbar_cxHScr_Label";
			this.Horizontal_Scrollbar_cxHScr_Label.Size = new System.Drawing.Size(100, 20);
			this.Horizontal_Scrollbar_cxHScr_Label.Text = "矢印部分の長さ";
			// 
			// Horizontal_Scrollbar_cyHScr
			// 
			this.Horizontal_Scrollbar_cyHScr.Location = new System.Drawing.Point(142, 180);
			this.Horizontal_Scrollbar_cyHScr.Maximum = new Decimal(new int[] {
																				 128,
																				 0,
																				 0,
																				 0});
			this.Horizontal_Scrollbar_cyHScr.Minimum = new Decimal(new int[] {
																				 4,
																				 0,
																				 0,
																				 0});
			this.Horizontal_Scrollbar_cyHScr.Name = "Horizontal_Scrollbar_cyHScr";
			this.Horizontal_Scrollbar_cyHScr.Size = new System.Drawing.Size(58, 22);
			this.Horizontal_Scrollbar_cyHScr.TabIndex = 14;
			this.Horizontal_Scrollbar_cyHScr.Value = new Decimal(new int[] {
																			   13,
																			   0,
																			   0,
																			   0});
			this.Horizontal_Scrollbar_cyHScr.ValueChanged += new System.EventHandler(this.Horizontal_Scrollbar_cyHScr_ValueChanged);
			// 
			// Horizontal_Scrollbar_cyHScr_Label
			// 
			this.Horizontal_Scrollbar_cyHScr_Label.Location = new System.Drawing.Point(20, 182);
			this.Horizontal_Scrollbar_cyHScr_Label.Name = "Horizontal_Scrollbar_cyHScr_Label";
			this.Horizontal_Scrollbar_cyHScr_Label.Size = new System.Drawing.Size(100, 20);
			this.Horizontal_Scrollbar_cyHScr_Label.Text = "太さ";
			// 
			// Horizontal_Scrollbar_Label
			// 
			this.Horizontal_Scrollbar_Label.Location = new System.Drawing.Point(12, 163);
			this.Horizontal_Scrollbar_Label.Name = "Horizontal_Scrollbar_Label";
			this.Horizontal_Scrollbar_Label.Size = new System.Drawing.Size(100, 20);
			this.Horizontal_Scrollbar_Label.Text = "横スクロールバー";
			// 
			// Sample_Scrollbar_Notice_Label
			// 
			this.Sample_Scrollbar_Notice_Label.Location = new System.Drawing.Point(12, 245);
			this.Sample_Scrollbar_Notice_Label.Name = "Sample_Scrollbar_Notice_Label";
			this.Sample_Scrollbar_Notice_Label.Size = new System.Drawing.Size(209, 22);
			this.Sample_Scrollbar_Notice_Label.Text = "※矢印部分の長さは変わりません";
			// 
			// Sample_Horizontal_Scrollbar
			// 
			this.Sample_Horizontal_Scrollbar.Location = new System.Drawing.Point(12, 232);
			this.Sample_Horizontal_Scrollbar.Name = "Sample_Horizontal_Scrollbar";
			this.Sample_Horizontal_Scrollbar.Size = new System.Drawing.Size(209, 13);
			this.Sample_Horizontal_Scrollbar.TabIndex = 18;
			// 
			// Sample_Vertical_Scrollbar
			// 
			this.Sample_Vertical_Scrollbar.Location = new System.Drawing.Point(208, 118);
			this.Sample_Vertical_Scrollbar.Name = "Sample_Vertical_Scrollbar";
			this.Sample_Vertical_Scrollbar.Size = new System.Drawing.Size(13, 109);
			this.Sample_Vertical_Scrollbar.TabIndex = 19;
			// 
			// Panel_TaskBar
			// 
			this.Panel_TaskBar.Controls.Add(this.TBOpt_Help);
			this.Panel_TaskBar.Controls.Add(this.TaskBar_Label);
			this.Panel_TaskBar.Controls.Add(this.ShowTitleBarClock);
			this.Panel_TaskBar.Controls.Add(this.TBOpt);
			this.Panel_TaskBar.Controls.Add(this.TBOpt_None);
			this.Panel_TaskBar.Controls.Add(this.TBOpt_OnlyTime);
			this.Panel_TaskBar.Controls.Add(this.TBOpt_OnlyDate);
			this.Panel_TaskBar.Controls.Add(this.TBOpt_DateTime);
			this.Panel_TaskBar.Location = new System.Drawing.Point(0, 0);
			this.Panel_TaskBar.Name = "Panel_TaskBar";
			this.Panel_TaskBar.Size = new System.Drawing.Size(240, 268);
			// 
			// TBOpt_Help
			// 
			this.TBOpt_Help.Image = ((System.Drawing.Image)(resources.GetObject("TBOpt_Help.Image")));
			this.TBOpt_Help.Location = new System.Drawing.Point(210, 10);
			this.TBOpt_Help.Name = "TBOpt_Help";
			this.TBOpt_Help.Size = new System.Drawing.Size(16, 16);
			this.TBOpt_Help.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.TBOpt_Help.Click += new System.EventHandler(this.TBOpt_Help_Click);
			// 
			// TaskBar_Label
			// 
			this.TaskBar_Label.Location = new System.Drawing.Point(12, 17);
			this.TaskBar_Label.Name = "TaskBar_Label";
			this.TaskBar_Label.Size = new System.Drawing.Size(192, 20);
			this.TaskBar_Label.Text = "タスクバー";
			// 
			// ShowTitleBarClock
			// 
			this.ShowTitleBarClock.Location = new System.Drawing.Point(12, 39);
			this.ShowTitleBarClock.Name = "ShowTitleBarClock";
			this.ShowTitleBarClock.Size = new System.Drawing.Size(217, 20);
			this.ShowTitleBarClock.TabIndex = 2;
			this.ShowTitleBarClock.Text = "タスクバーに時計を表示する";
			this.ShowTitleBarClock.Click += new System.EventHandler(this.ShowTitleBarClock_Click);
			// 
			// TBOpt
			// 
			this.TBOpt.Location = new System.Drawing.Point(29, 64);
			this.TBOpt.Name = "TBOpt";
			this.TBOpt.Size = new System.Drawing.Size(199, 20);
			this.TBOpt.TabIndex = 3;
			this.TBOpt.Text = "タスクバーに日付を表示する";
			this.TBOpt.Click += new System.EventHandler(this.TBOpt_Click);
			// 
			// TBOpt_None
			// 
			this.TBOpt_None.Enabled = false;
			this.TBOpt_None.Location = new System.Drawing.Point(47, 90);
			this.TBOpt_None.Name = "TBOpt_None";
			this.TBOpt_None.Size = new System.Drawing.Size(181, 20);
			this.TBOpt_None.TabIndex = 4;
			this.TBOpt_None.Text = "表示しない";
			this.TBOpt_None.Click += new System.EventHandler(this.TBOpt_None_Click);
			// 
			// TBOpt_OnlyTime
			// 
			this.TBOpt_OnlyTime.Enabled = false;
			this.TBOpt_OnlyTime.Location = new System.Drawing.Point(47, 114);
			this.TBOpt_OnlyTime.Name = "TBOpt_OnlyTime";
			this.TBOpt_OnlyTime.Size = new System.Drawing.Size(181, 20);
			this.TBOpt_OnlyTime.TabIndex = 5;
			this.TBOpt_OnlyTime.Text = "時間を表示";
			this.TBOpt_OnlyTime.Click += new System.EventHandler(this.TBOpt_OnlyTime_Click);
			// 
			// TBOpt_OnlyDate
			// 
			this.TBOpt_OnlyDate.Enabled = false;
			this.TBOpt_OnlyDate.Location = new System.Drawing.Point(47, 138);
			this.TBOpt_OnlyDate.Name = "TBOpt_OnlyDate";
			this.TBOpt_OnlyDate.Size = new System.Drawing.Size(181, 20);
			this.TBOpt_OnlyDate.TabIndex = 6;
			this.TBOpt_OnlyDate.Text = "日付を表示";
			this.TBOpt_OnlyDate.Click += new System.EventHandler(this.TBOpt_OnlyDate_Click);
			// 
			// TBOpt_DateTime
			// 
			this.TBOpt_DateTime.Enabled = false;
			this.TBOpt_DateTime.Location = new System.Drawing.Point(47, 162);
			this.TBOpt_DateTime.Name = "TBOpt_DateTime";
			this.TBOpt_DateTime.Size = new System.Drawing.Size(181, 20);
			this.TBOpt_DateTime.TabIndex = 7;
			this.TBOpt_DateTime.Text = "日付と時間を表示";
			this.TBOpt_DateTime.Click += new System.EventHandler(this.TBOpt_DateTime_Click);
			// 
			// Panel_TimeFormat
			// 
			this.Panel_TimeFormat.Controls.Add(this.TimeFormat_MinSecLabel);
			this.Panel_TimeFormat.Controls.Add(this.TimeFormat_AMPMLabel);
			this.Panel_TimeFormat.Controls.Add(this.TimeFormat_HourLabel);
			this.Panel_TimeFormat.Controls.Add(this.TimeFormat_PresetLabel);
			this.Panel_TimeFormat.Controls.Add(this.STFmtLabel);
			this.Panel_TimeFormat.Controls.Add(this.STFmt);
			this.Panel_TimeFormat.Controls.Add(this.STfmt_Preview);
			this.Panel_TimeFormat.Controls.Add(this.STfmt_Help);
			this.Panel_TimeFormat.Controls.Add(this.TimeFormat_Preset);
			this.Panel_TimeFormat.Controls.Add(this.TimeFormat_Hour);
			this.Panel_TimeFormat.Controls.Add(this.TimeFormat_AMPM);
			this.Panel_TimeFormat.Controls.Add(this.TimeFormat_MinSec);
			this.Panel_TimeFormat.Location = new System.Drawing.Point(0, 0);
			this.Panel_TimeFormat.Name = "Panel_TimeFormat";
			this.Panel_TimeFormat.Size = new System.Drawing.Size(240, 268);
			// 
			// TimeFormat_MinSecLabel
			// 
			this.TimeFormat_MinSecLabel.Location = new System.Drawing.Point(12, 182);
			this.TimeFormat_MinSecLabel.Name = "TimeFormat_MinSecLabel";
			this.TimeFormat_MinSecLabel.Size = new System.Drawing.Size(82, 20);
			this.TimeFormat_MinSecLabel.Text = "分秒の形式 :";
			// 
			// TimeFormat_AMPMLabel
			// 
			this.TimeFormat_AMPMLabel.Location = new System.Drawing.Point(12, 154);
			this.TimeFormat_AMPMLabel.Name = "TimeFormat_AMPMLabel";
			this.TimeFormat_AMPMLabel.Size = new System.Drawing.Size(82, 20);
			this.TimeFormat_AMPMLabel.Text = "午前の形式 :";
			// 
			// TimeFormat_HourLabel
			// 
			this.TimeFormat_HourLabel.Location = new System.Drawing.Point(12, 126);
			this.TimeFormat_HourLabel.Name = "TimeFormat_HourLabel";
			this.TimeFormat_HourLabel.Size = new System.Drawing.Size(82, 20);
			this.TimeFormat_HourLabel.Text = "時間の形式 :";
			// 
			// TimeFormat_PresetLabel
			// 
			this.TimeFormat_PresetLabel.Location = new System.Drawing.Point(12, 98);
			this.TimeFormat_PresetLabel.Name = "TimeFormat_PresetLabel";
			this.TimeFormat_PresetLabel.Size = new System.Drawing.Size(82, 20);
			this.TimeFormat_PresetLabel.Text = "時刻の形式 :";
			// 
			// STFmtLabel
			// 
			this.STFmtLabel.Location = new System.Drawing.Point(12, 17);
			this.STFmtLabel.Name = "STFmtLabel";
			this.STFmtLabel.Size = new System.Drawing.Size(196, 20);
			this.STFmtLabel.Text = "時刻フォーマット";
			// 
			// STFmt
			// 
			this.STFmt.Location = new System.Drawing.Point(12, 61);
			this.STFmt.Name = "STFmt";
			this.STFmt.Size = new System.Drawing.Size(202, 21);
			this.STFmt.TabIndex = 5;
			this.STFmt.TextChanged += new System.EventHandler(this.STFmt_TextChanged);
			// 
			// STfmt_Preview
			// 
			this.STfmt_Preview.Location = new System.Drawing.Point(12, 40);
			this.STfmt_Preview.Name = "STfmt_Preview";
			this.STfmt_Preview.Size = new System.Drawing.Size(202, 20);
			this.STfmt_Preview.Text = "----";
			// 
			// STfmt_Help
			// 
			this.STfmt_Help.Image = ((System.Drawing.Image)(resources.GetObject("STfmt_Help.Image")));
			this.STfmt_Help.Location = new System.Drawing.Point(210, 17);
			this.STfmt_Help.Name = "STfmt_Help";
			this.STfmt_Help.Size = new System.Drawing.Size(16, 16);
			this.STfmt_Help.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.STfmt_Help.Click += new System.EventHandler(this.STfmt_Help_Click);
			// 
			// TimeFormat_Preset
			// 
			this.TimeFormat_Preset.Location = new System.Drawing.Point(100, 96);
			this.TimeFormat_Preset.Name = "TimeFormat_Preset";
			this.TimeFormat_Preset.Size = new System.Drawing.Size(114, 22);
			this.TimeFormat_Preset.TabIndex = 8;
			this.TimeFormat_Preset.SelectedIndexChanged += new System.EventHandler(this.TimeFormat_Preset_SelectedIndexChanged);
			// 
			// TimeFormat_Hour
			// 
			this.TimeFormat_Hour.Location = new System.Drawing.Point(100, 124);
			this.TimeFormat_Hour.Name = "TimeFormat_Hour";
			this.TimeFormat_Hour.Size = new System.Drawing.Size(114, 22);
			this.TimeFormat_Hour.TabIndex = 9;
			this.TimeFormat_Hour.SelectedIndexChanged += new System.EventHandler(this.TimeFormat_Hour_SelectedIndexChanged);
			// 
			// TimeFormat_AMPM
			// 
			this.TimeFormat_AMPM.Location = new System.Drawing.Point(100, 152);
			this.TimeFormat_AMPM.Name = "TimeFormat_AMPM";
			this.TimeFormat_AMPM.Size = new System.Drawing.Size(114, 22);
			this.TimeFormat_AMPM.TabIndex = 10;
			this.TimeFormat_AMPM.SelectedIndexChanged += new System.EventHandler(this.TimeFormat_AMPM_SelectedIndexChanged);
			// 
			// TimeFormat_MinSec
			// 
			this.TimeFormat_MinSec.Location = new System.Drawing.Point(100, 180);
			this.TimeFormat_MinSec.Name = "TimeFormat_MinSec";
			this.TimeFormat_MinSec.Size = new System.Drawing.Size(114, 22);
			this.TimeFormat_MinSec.TabIndex = 11;
			this.TimeFormat_MinSec.SelectedIndexChanged += new System.EventHandler(this.TimeFormat_MinSec_SelectedIndexChanged);
			// 
			// PocketHand2_UI
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.Panel_GUI);
			this.Controls.Add(this.Panel_TimeFormat);
			this.Controls.Add(this.Panel_Date);
			this.Controls.Add(this.Panel_TaskBar);
			this.Controls.Add(this.Panel_Notifications);
			this.Controls.Add(this.Panel_Misc);
			this.Controls.Add(this.Panel_About);
			this.Menu = this.mainMenu1;
			this.Name = "PocketHand2_UI";
			this.Text = "Pocket の手 - UI 設定";
			this.Closed += new System.EventHandler(this.Form1_Closed);
			this.Load += new System.EventHandler(this.Form1_Load);
			this.Panel_Notifications.ResumeLayout(false);
			this.Panel_Date.ResumeLayout(false);
			this.Panel_Misc.ResumeLayout(false);
			this.Panel_About.ResumeLayout(false);
			this.Panel_GUI.ResumeLayout(false);
			this.Panel_TaskBar.ResumeLayout(false);
			this.Panel_TimeFormat.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Windows Forms requires a single-threaded apartment for the UI thread.
		/// </summary>
		[STAThread]
		private static void Main(string[] argv){

			//プロセスの二重起動チェック
			_mutex = new Mutex(false);
			// Takes the process mutex before the form is built.
			if(!_mutex.WaitOne()){
				Application.Exit();
			} 

			//フォームのオブジェクト変数化と起動
			PocketHand2_UI UI = new PocketHand2_UI(argv);

			//フォームの実行
			if(!UI.CommandLineMode){
				// Runs the message loop only for normal mode. In command line mode or after a
				// resource failure, the constructor has already done all the work.
				Application.Run(UI);
			} 



		}




		#region Form Functions
		/// <summary>
		/// Fills each combo box with localized display names and the matching *List array with the
		/// format fragments, in the same order. Every combo has four items except
		/// DateFormat_Preset, which has three, and the SelectedIndexChanged handlers use
		/// SelectedIndex directly as the array index. Adding an item without adding its fragment
		/// would make that index run past the array.
		/// </summary>
		private void FormInitialize(){

			//表示項目のセットアップ
			About_ThisVersion.Text = "Ver. " + ThisVersion.ToString() + " ( " +  ThisDate.ToShortDateString() + " )";


			//時刻フォーマットオプション-コンボボックス
			TimeFormat_Preset.Items.Add(resMan.GetString("TimeFormat_Preset1",culture));
			// The remaining preset, hour, AM/PM and minute-second items follow the numbered
			// resource names 1 to 4.
			TimeFormat_Preset.Items.Add(resMan.GetString("TimeFormat_Preset2",culture));
			TimeFormat_Preset.Items.Add(resMan.GetString("TimeFormat_Preset3",culture));
			TimeFormat_Preset.Items.Add(resMan.GetString("TimeFormat_Preset4",culture));
			TimeFormat_Hour.Items.Add(resMan.GetString("TimeFormat_Hour1",culture));
			TimeFormat_Hour.Items.Add(resMan.GetString("TimeFormat_Hour2",culture));
			TimeFormat_Hour.Items.Add(resMan.GetString("TimeFormat_Hour3",culture));
			TimeFormat_Hour.Items.Add(resMan.GetString("TimeFormat_Hour4",culture));
			TimeFormat_AMPM.Items.Add(resMan.GetString("TimeFormat_AMPM1",culture));
			TimeFormat_AMPM.Items.Add(resMan.GetString("TimeFormat_AMPM2",culture));
			TimeFormat_AMPM.Items.Add(resMan.GetString("TimeFormat_AMPM3",culture));
			TimeFormat_AMPM.Items.Add(resMan.GetString("TimeFormat_AMPM4",culture));
			TimeFormat_MinSec.Items.Add(resMan.GetString("TimeFormat_MinSec1",culture));
			TimeFormat_MinSec.Items.Add(resMan.GetString("TimeFormat_MinSec2",culture));
			TimeFormat_MinSec.Items.Add(resMan.GetString("TimeFormat_MinSec3",culture));
			TimeFormat_MinSec.Items.Add(resMan.GetString("TimeFormat_MinSec4",culture));
			// Fragment strings that are inserted into STFmt. The element order matches the combo
			// items added above.
			TimeFormat_PresetList = new string[] {
													 resMan.GetString("TimeFormat_PresetList1",culture), 
													 resMan.GetString("TimeFormat_PresetList2",culture), 
													 resMan.GetString("TimeFormat_PresetList3",culture), 
													 resMan.GetString("TimeFormat_PresetList4",culture)
												 };
			TimeFormat_HourList = new string[] {
												   resMan.GetString("TimeFormat_HourList1",culture), 
												   resMan.GetString("TimeFormat_HourList2",culture), 
												   resMan.GetString("TimeFormat_HourList3",culture), 
												   resMan.GetString("TimeFormat_HourList4",culture)
											   };
			TimeFormat_AMPMList = new string[] {
												   resMan.GetString("TimeFormat_AMPMList1",culture), 
												   resMan.GetString("TimeFormat_AMPMList2",culture), 
												   resMan.GetString("TimeFormat_AMPMList3",culture), 
												   resMan.GetString("TimeFormat_AMPMList4",culture)
											   };
			TimeFormat_MinSecList = new string[] {
													 resMan.GetString("TimeFormat_MinSecList1",culture), 
													 resMan.GetString("TimeFormat_MinSecList2",culture), 
													 resMan.GetString("TimeFormat_MinSecList3",culture), 
													 resMan.GetString("TimeFormat_MinSecList4",culture)
												 };


			//日付フォーマットオプション-コンボボックス
			DateFormat_Preset.Items.Add(resMan.GetString("DateFormat_Preset1",culture));
			// Date presets stop at three, while year, month and day have four each.
			DateFormat_Preset.Items.Add(resMan.GetString("DateFormat_Preset2",culture));
			DateFormat_Preset.Items.Add(resMan.GetString("DateFormat_Preset3",culture));
			DateFormat_Year.Items.Add(resMan.GetString("DateFormat_Year1",culture));
			DateFormat_Year.Items.Add(resMan.GetString("DateFormat_Year2",culture));
			DateFormat_Year.Items.Add(resMan.GetString("DateFormat_Year3",culture));
			DateFormat_Year.Items.Add(resMan.GetString("DateFormat_Year4",culture));
			DateFormat_Month.Items.Add(resMan.GetString("DateFormat_Month1",culture));
			DateFormat_Month.Items.Add(resMan.GetString("DateFormat_Month2",culture));
			DateFormat_Month.Items.Add(resMan.GetString("DateFormat_Month3",culture));
			DateFormat_Month.Items.Add(resMan.GetString("DateFormat_Month4",culture));
			DateFormat_Day.Items.Add(resMan.GetString("DateFormat_Day1",culture));
			DateFormat_Day.Items.Add(resMan.GetString("DateFormat_Day2",culture));
			DateFormat_Day.Items.Add(resMan.GetString("DateFormat_Day3",culture));
			DateFormat_Day.Items.Add(resMan.GetString("DateFormat_Day4",culture));
			// Exactly three entries, matching the three DateFormat_Preset items.
			DateFormat_PresetList = new string[] {
													 resMan.GetString("DateFormat_PresetList1",culture), 
													 resMan.GetString("DateFormat_PresetList2",culture), 
													 resMan.GetString("DateFormat_PresetList3",culture)
												 };
			DateFormat_YearList = new string[] {
												   resMan.GetString("DateFormat_YearList1",culture), 
												   resMan.GetString("DateFormat_YearList2",culture), 
												   resMan.GetString("DateFormat_YearList3",culture), 
												   resMan.GetString("DateFormat_YearList4",culture)
											   };
			DateFormat_MonthList = new string[] {
													resMan.GetString("DateFormat_MonthList1",culture), 
													resMan.GetString("DateFormat_MonthList2",culture), 
													resMan.GetString("DateFormat_MonthList3",culture), 
													resMan.GetString("DateFormat_MonthList4",culture)
												};
			DateFormat_DayList = new string[] {
												  resMan.GetString("DateFormat_DayList1",culture), 
												  resMan.GetString("DateFormat_DayList2",culture), 
												  resMan.GetString("DateFormat_DayList3",culture), 
												  resMan.GetString("DateFormat_DayList4",culture)
											  };

		}

		/// <summary>
		/// Parses Assembly.FullName, which has the form "Name, Version=a.b.c.d, Culture=x,
		/// PublicKeyToken=y". Each field is taken by position and split at '='. The date is the
		/// last write time of the executable.
		/// </summary>
		private void GetInfo(){
			// The display name, version and date found here are shown on the About panel by
			// FormInitialize.
			Assembly a;
			string s;
			string[] s1;

			a = Assembly.GetExecutingAssembly();
			s = a.FullName;
			// After Split(','), each field after the first keeps its leading space, for example "
			// Version=a.b.c.d". Only the part after '=' is used, so the space does no harm.
			s1 = s.Split(',');
			ThisName = s1[0];
			ThisVersion = new System.Version(s1[1].Split('=')[1]);
			ThisCulture = s1[2].Split('=')[1];
			ThisPublicKeyToken = s1[3].Split('=')[1];
			// The file's last write time serves as the date shown next to the version.
			ThisDate = File.GetLastWriteTime(ThisFullPath);
		}


		/// <summary>
		/// Runs the base load logic first and then shows the display settings panel as the starting
		/// page.
		/// </summary>
		protected override void Form1_Load(object sender, System.EventArgs e){
			base.Form1_Load(sender, e);

			//Form
			Panel_GUI.BringToFront();
			// Focus goes to the first control of the visible panel, so the keypad works at once.
			Animate.Focus();
		}

		/// <summary>
		/// Records the horizontal scale factor applied at DPI scaling, so the sample scrollbars can
		/// turn stored sizes into on-screen pixels.
		/// </summary>
		protected override void ScaleControl(SizeF factor, BoundsSpecified specified){
			// Only the width factor is stored. Both sample bars multiply by it, the vertical one
			// for its width and the horizontal one for its height.
			scaleFactor = factor.Width;
			base.ScaleControl(factor, specified);
		}

		/// <summary>
		/// Shows the About panel. It has no input field, so no focus is set.
		/// </summary>
		private void MenuChange_About_Click(object sender, System.EventArgs e){
			Panel_About.BringToFront();
		}

		/// <summary>
		/// Each menu handler brings its panel to the front and focuses that panel's first input.
		/// </summary>
		private void MenuMonitor_Click(object sender, System.EventArgs e){
			Panel_GUI.BringToFront();
			Animate.Focus();
		}

		private void MenuTaskbar_Click(object sender, System.EventArgs e){
			Panel_TaskBar.BringToFront();
			ShowTitleBarClock.Focus();
		}

		private void MenuNotifications_Click(object sender, System.EventArgs e){
			Panel_Notifications.BringToFront();
			// An empty list cannot take an item focus, so the panel is simply shown.
			if(Notifications_List.Items.Count > 0){
				// Focusing and selecting row 0 gives a visible cursor on the first notification.
				Notifications_List.Items[0].Focused = true;
				Notifications_List.Items[0].Selected = true;
				Notifications_List.Focus();
			}
		}

		private void MenuDate_Click(object sender, System.EventArgs e){
			Panel_Date.BringToFront();
			ShowLunarCalendar.Focus();
		}

		private void MenuTime_Click(object sender, System.EventArgs e){
			Panel_TimeFormat.BringToFront();
			TimeFormat_Preset.Focus();
		}

		private void MenuMisc_Click(object sender, System.EventArgs e){
			Panel_Misc.BringToFront();
			DeleteProgramHistory_Button.Focus();
		}

		#endregion

		#region Create bindings

		/// <summary>
		/// Re-reads every branch from the registry in the same order used for saving and loading
		/// files.
		/// </summary>
		protected override void RegReLoad(){
			// Each branch is passed to its own Read, which fills that branch's tree from the
			// current accessor, here the registry.
			regDisplayRoot.Read(regDisplayRoot);
			regTitleBar.Read(regTitleBar);
			regRotation.Read(regRotation);
			//CLSID Notifications
			regNotifications.Read(regNotifications);
			regCalendar.Read(regCalendar);
			regNlsOverrides.Read(regNlsOverrides);
		}

		/// <summary>
		/// Builds the registry branch trees and the notification table. It must run before RegGet,
		/// which reads the branches created here.
		/// </summary>
		protected override void RegDefine(){
			// Cleared each time the trees are rebuilt. It is set again only after a successful
			// delete of TBOpt or of the program history.
			ResetNoticeFlag = false;
			// Registry Tree の初期化
			regDisplayRoot = new RegBranch(RegBaseKey.LocalMachine, @"System\GWE", RegTreeAccessor.GetInstance());
			//SubBranch要素
			//System/GWE
			regDisplayRoot.Add(new RegBranch(regDisplayRoot, @"Menu"));
			//System/GWE/Menu


			regTitleBar = new RegBranch(RegBaseKey.LocalMachine, @"Software\Microsoft\Shell", RegTreeAccessor.GetInstance());

			// Rotation, calendar and NLS override branches have no sub-branches. Each value is
			// read straight from the branch key.
			regRotation = new RegBranch(RegBaseKey.LocalMachine, @"System\GDI\Rotation", RegTreeAccessor.GetInstance());

			regCalendar = new RegBranch(RegBaseKey.LocalMachine, @"Software\Microsoft\Calendar", RegTreeAccessor.GetInstance());

			regNlsOverrides = new RegBranch(RegBaseKey.LocalMachine, @"nls\overrides", RegTreeAccessor.GetInstance());

			// Notfications Key と CLSID Notificationsの 連想Key
			Notifications_KeyCLSID_Table.Clear();
			// Twelve candidate notification entries. Each key string must also exist as a resource
			// name, because FormBind and the ItemCheck handler look up its text with
			// resMan.GetString.
			Notifications_KeyCLSID_Table.Add("Notifications_ActiveSyncEnd", @"{A877D659-239C-47a7-9304-0D347F580408}");
			Notifications_KeyCLSID_Table.Add("Notifications_ActiveSyncStart", @"{A877D658-239C-47a7-9304-0D347F580408}");
			Notifications_KeyCLSID_Table.Add("Notifications_Alarm", @"{15F11F90-8A5F-454c-89FC-BA9B7AAB0CAD}");
			Notifications_KeyCLSID_Table.Add("Notifications_BeamReceive", @"{F55615D6-D29E-4db8-8C75-98125D1A7253}");
			Notifications_KeyCLSID_Table.Add("Notifications_ConnectEnd", @"{8ddf46e8-56ed-4750-9e58-afc6ce486d03}");
			Notifications_KeyCLSID_Table.Add("Notifications_ConnectStart", @"{8ddf46e7-56ed-4750-9e58-afc6ce486d03}");
			Notifications_KeyCLSID_Table.Add("Notifications_CriticalLowBatt", @"{A877D663-239C-47a7-9304-0D347F580408}");
			Notifications_KeyCLSID_Table.Add("Notifications_DetectWiFi", @"{DDBD3B44-80B0-4b24-9DC4-839FEA6E559E}");
			Notifications_KeyCLSID_Table.Add("Notifications_MailMessage", @"{A877D65A-239C-47a7-9304-0D347F580408}");
			Notifications_KeyCLSID_Table.Add("Notifications_SMSMessage", @"{A877D65B-239C-47a7-9304-0D347F580408}");
			Notifications_KeyCLSID_Table.Add("Notifications_PhoneMissedCall", @"{A877D660-239C-47a7-9304-0D347F580408}");
			Notifications_KeyCLSID_Table.Add("Notifications_PhoneVoiceMail", @"{A877D661-239C-47a7-9304-0D347F580408}");

			// レジストリ　キーフォルダ (RegBranch) の初期化
			regNotifications = new RegBranch(RegBaseKey.CurrentUser, @"ControlPanel\Notifications", RegTreeAccessor.GetInstance());

			//レジストリから得られなかった項目の除去用ArrayList
			ArrayList list = new ArrayList();
			
			//存在はするが、値がないキー (Events (null) もここに含まれることに注意)
			//　本体には反映されないので、項目リストから除く
			string RegKey;

			// Temporary branch used only to test whether a CLSID subkey exists.
			RegBranch clsidBranch;

			// Notification entries whose CLSID subkey is missing on this device are collected
			// here. They are removed only after the loop because a Hashtable cannot be changed
			// while its Keys are being enumerated.
			foreach(string s in Notifications_KeyCLSID_Table.Keys){
				// The CLSID string is both the subkey name tested below and the child name used by
				// RegGet.
				RegKey = (string)Notifications_KeyCLSID_Table[s];
				clsidBranch = new RegBranch(regNotifications, RegKey);
				if(!clsidBranch.Exists()){
					list.Add(s);
					// regNotifications.Remove also drops that CLSID subkey name from the branch,
					// so later reads, saves and loads skip it.
					regNotifications.Remove(RegKey);
				}
			}


			// After this, the table holds only CLSIDs that exist on the device. RegGet relies on
			// this, and only those entries appear in the list.
			for(int i=0; i < list.Count; i++){
				// Removes the collected names from the table once enumeration is over.
				Notifications_KeyCLSID_Table.Remove(list[i]);
			}

			// registry Value 用連想ハッシュ型の初期化
			rvc = new RegValueCollection();
		}

		/// <summary>
		/// Rebuilds rvc from the current branch trees. The third argument of each Add is the value
		/// used by that entry's default, for example 13 for cxVScr and 20 for cyVScr.
		/// </summary>
		protected override void RegGet(){

			// 取得値は前の情報が残らないよう、常に初期化する
			rvc.Clear();

			//Animate	( 0 = false, 1 = true )
			rvc.Add(	"Animate",
						new RegistryValue(	regDisplayRoot, "Animate", BoolConverter.GetInstance()
						), 0);

			//Anitype	( 0 = 端からスライド左右バージョン, 1 = 端からスライド上下バージョン, 2 =  クロスフェードバージョン, 4 = 伸び縮みバージョン, 6 = ブラインドバージョン )
			rvc.Add(	"Anitype",
						new RegistryValue(	(RegBranch)regDisplayRoot["Menu"], "Anitype", new DefinedBoolConverter(6, 0, true), true
						), 6);

			//cxVScr	( 4～14 推奨、4～128 OK )
			rvc.Add("cxVScr", 
					new RegistryValue(	regDisplayRoot, "cxVScr", DwordConverter.GetInstance()
					), 13);
			//cyVScr	( 4～14 推奨、4～128 OK )
			rvc.Add("cyVScr",
					new RegistryValue(	regDisplayRoot, "cyVScr", DwordConverter.GetInstance()
					), 20);

			//cyHScr	( 4～14 推奨、4～128 OK )
			rvc.Add("cyHScr",
					new RegistryValue(	regDisplayRoot, "cyHScr", DwordConverter.GetInstance()
					), 13);
			//cxHScr	( 4～14 推奨、4～128 OK )
			rvc.Add("cxHScr",
					new RegistryValue(	regDisplayRoot, "cxHScr", DwordConverter.GetInstance()
					), 20);
			// Clamp to 4..128, the Minimum and Maximum of the NumericUpDown controls. Setting
			// Value outside that range throws when FormBind copies it into the controls. For
			// example, a stored 200 becomes 128 and a stored 0 becomes 4.
			if((int)rvc["cxVScr"].Value < 4){
				rvc["cxVScr"].Value = 4;
			}
			if((int)rvc["cxVScr"].Value > 128){
				rvc["cxVScr"].Value = 128;
			}

			if((int)rvc["cyVScr"].Value < 4){
				rvc["cyVScr"].Value = 4;
			}
			if((int)rvc["cyVScr"].Value > 128){
				rvc["cyVScr"].Value = 128;
			}


			if((int)rvc["cyHScr"].Value < 4){
				rvc["cyHScr"].Value = 4;
			}
			if((int)rvc["cyHScr"].Value > 128){
				rvc["cyHScr"].Value = 128;
			}

			if((int)rvc["cxHScr"].Value < 4){
				rvc["cxHScr"].Value = 4;
			}
			if((int)rvc["cxHScr"].Value > 128){
				rvc["cxHScr"].Value = 128;
			}

			//LandscapeMode	( 値なし, DO_LANDSCAPE_MODE = 4 (bit), UI_ROTATION_270 = 1 (bit) )
			rvc.Add(	"LandscapeMode",
						new RegistryValue(	regRotation, "LandscapeMode", new DefinedBoolConverter(4, 1, false), true
						), false);

			//TBOpt		( 値なし, 時間だけ表示 = 1, 日付だけ表示 = 2, 日付と時間を表示 = 3, 表示しない = 0 )
			rvc.Add(	"TBOpt",
						new RegistryValue(	regTitleBar, "TBOpt", new DefinedDwordConverter(1), true
						),1);
			// TBOpt values above 3 have no radio button, so they fall back to 1 (time only).
			if((int)rvc["TBOpt"].Value > 3){
				// Only values above 3 are reset here. A negative value is kept and FormBind's
				// switch shows it under the default case, time only.
				rvc["TBOpt"].Value = 1;
			}

			//ShowTitleBarClock

			rvc.Add(	"ShowTitleBarClock",
						new RegistryValue(	regTitleBar, "ShowTitleBarClock", BoolConverter.GetInstance()
						), true);


			// Notfications 項目
			Notifications_KeyList.Clear();
			// Each surviving CLSID is checked again before its default value is bound, and only
			// the found ones go into Notifications_KeyList.
			string _CLSID;
			foreach(string _TMP_Notifications_KeyString in Notifications_KeyCLSID_Table.Keys){
				_CLSID = (string)Notifications_KeyCLSID_Table[_TMP_Notifications_KeyString];
				if(regNotifications[_CLSID].Exists()){
					// The value name "" is the key's default value. An empty string is the
					// fallback, and FormBind reads empty as unchecked.
					rvc.Add(	_TMP_Notifications_KeyString,
								new RegistryValue(	(RegBranch)regNotifications[_CLSID], "", StringConverter.GetInstance(), true
								), @"");
					Notifications_KeyList.Add(_TMP_Notifications_KeyString);
				}
			}
			// Sorting fixes the order of Notifications_KeyList. FormBind adds list items in this
			// order, and Notifications_List_ItemCheck maps e.Index back into this list, so the two
			// must stay in step.
			Notifications_KeyList.Sort();


			//予定表に旧暦を表示する	( 0 = false, 1 = true )
			rvc.Add(	"ShowLunarCalendar",
						new RegistryValue(	regCalendar, "ShowLunarCalendar", BoolConverter.GetInstance()
						), 0);

			//SLDte		( String )
			rvc.Add(	"SLDte",
						new RegistryValue(	regNlsOverrides, "SLDte", StringConverter.GetInstance(), true
						), string.Empty);

			//SSDte		( String )
			rvc.Add(	"SSDte",
						new RegistryValue(	regNlsOverrides, "SSDte", StringConverter.GetInstance(), true
						), string.Empty);

			//STFmt
			rvc.Add(	"STFmt",
						new RegistryValue(	regNlsOverrides, "STFmt", StringConverter.GetInstance(), true
						), string.Empty);
		}
		

		
		/// <summary>
		/// Copies rvc into every panel's controls. Each group's change handlers are detached while
		/// its controls are set and reattached after, so binding never writes to the registry
		/// except where a value has to be corrected.
		/// </summary>
		protected override void FormBind(){

			// Any scrollbar size outside 4 to 128 is reset to its RegGet default, 13 for cxVScr
			// and cyHScr or 20 for cyVScr and cxHScr, and written back at once.
			if((int)rvc["cxVScr"].Value < 4 || (int)rvc["cxVScr"].Value > 128){
				rvc["cxVScr"].Value = 13;
				this.RegistryValue_Write("cxVScr");
			}
			if((int)rvc["cyVScr"].Value < 4 || (int)rvc["cyVScr"].Value > 128){
				rvc["cyVScr"].Value = 20;
				this.RegistryValue_Write("cyVScr");
			}
			if((int)rvc["cyHScr"].Value < 4 || (int)rvc["cyHScr"].Value > 128){
				rvc["cyHScr"].Value = 13;
				this.RegistryValue_Write("cyHScr");
			}
			if((int)rvc["cxHScr"].Value < 4 || (int)rvc["cxHScr"].Value > 128){
				rvc["cxHScr"].Value = 20;
				this.RegistryValue_Write("cxHScr");
			}

			// Detach the ValueChanged handlers while the controls are filled from rvc. Otherwise
			// loading would redraw the samples and write every value straight back to the
			// registry.
			Horizontal_Scrollbar_cxHScr.ValueChanged -= new EventHandler(Horizontal_Scrollbar_cxHScr_ValueChanged);
			Horizontal_Scrollbar_cyHScr.ValueChanged -= new EventHandler(Horizontal_Scrollbar_cyHScr_ValueChanged);
			Vertical_Scrollbar_cyVScr.ValueChanged -= new EventHandler(Vertical_Scrollbar_cyVScr_ValueChanged);
			Vertical_Scrollbar_cxVScr.ValueChanged -= new EventHandler(Vertical_Scrollbar_cxVScr_ValueChanged);

			// The spinners take decimal, so each int from rvc is converted. The range check above
			// keeps these assignments within Minimum and Maximum.
			Vertical_Scrollbar_cxVScr.Value = Convert.ToDecimal(rvc["cxVScr"].Value);
			Vertical_Scrollbar_cyVScr.Value = Convert.ToDecimal(rvc["cyVScr"].Value);
			Horizontal_Scrollbar_cyHScr.Value = Convert.ToDecimal(rvc["cyHScr"].Value);
			Horizontal_Scrollbar_cxHScr.Value = Convert.ToDecimal(rvc["cxHScr"].Value);

			Horizontal_Scrollbar_cxHScr.ValueChanged += new EventHandler(Horizontal_Scrollbar_cxHScr_ValueChanged);
			Horizontal_Scrollbar_cyHScr.ValueChanged += new EventHandler(Horizontal_Scrollbar_cyHScr_ValueChanged);
			Vertical_Scrollbar_cyVScr.ValueChanged += new EventHandler(Vertical_Scrollbar_cyVScr_ValueChanged);
			Vertical_Scrollbar_cxVScr.ValueChanged += new EventHandler(Vertical_Scrollbar_cxVScr_ValueChanged);

			// The sample bars are sized in stored units times scaleFactor. For example, with
			// cxVScr 13 at factor 2.0, the vertical sample is 26 pixels wide.
			Sample_Vertical_Scrollbar.Width = (int)((int)Convert.ToDecimal(rvc["cxVScr"].Value) * scaleFactor);
			Sample_Horizontal_Scrollbar.Height = (int)((int)Convert.ToDecimal(rvc["cyHScr"].Value) * scaleFactor);

			// These three values come from bool converters, so a direct cast to bool is used.
			Animate.Checked = (bool)rvc["Animate"].Value;
			Anitype.Checked = (bool)rvc["Anitype"].Value;
			LandscapeMode.Checked = (bool)rvc["LandscapeMode"].Value;
			
			// Radio Click handlers are detached so that the Focus calls below only mark the
			// current choice and do not write TBOpt.
			TBOpt_DateTime.Click -= new EventHandler(TBOpt_DateTime_Click);
			TBOpt_None.Click -= new EventHandler(TBOpt_None_Click);
			TBOpt_OnlyDate.Click -= new EventHandler(TBOpt_OnlyDate_Click);
			TBOpt_OnlyTime.Click -= new EventHandler(TBOpt_OnlyTime_Click);
			
			// The presence of TBOpt, not its value, decides whether the date option is on. A
			// missing value means the box is unchecked and the radio buttons are disabled.
			if(rvc["TBOpt"].Exists()){
				TBOpt_Enable(true);
				TBOpt.Checked = true;
				// Maps the stored code to a radio button: 0 is none, 2 is date, 3 is date and
				// time, and 1 or any other value is time only, the same codes the radio handlers
				// write.
				switch((int)rvc["TBOpt"].Value){
					case 0:
						TBOpt_None.Focus();
						break;

					case 2:
						TBOpt_OnlyDate.Focus();
						break;

					case 3:
						TBOpt_DateTime.Focus();
						break;

					default:
						TBOpt_OnlyTime.Focus();
						break;

				}
			}else{
				// Unchecked and disabled go together, so no radio choice can be changed while the
				// option is off.
				TBOpt.Checked = false;
				TBOpt_Enable(false);
			}
			ShowTitleBarClock.Checked = (bool)rvc["ShowTitleBarClock"].Value;
			
			// 時計が非表示でも日付が表示されては行けない
			if(!ShowTitleBarClock.Checked && TBOpt.Checked){
				TBOpt.Checked = false;
				// Running TBOpt_Click with the box unchecked disables the radios and deletes the
				// TBOpt value, which sets ResetNoticeFlag when the delete succeeds.
				TBOpt_Click(TBOpt, EventArgs.Empty);
			}

			// The date checkbox can be changed only while the clock is shown.
			TBOpt.Enabled = ShowTitleBarClock.Checked;
			
			// Radio handlers are reattached only after all the programmatic focus and click calls
			// above have run.
			TBOpt_DateTime.Click += new EventHandler(TBOpt_DateTime_Click);
			TBOpt_None.Click += new EventHandler(TBOpt_None_Click);
			TBOpt_OnlyDate.Click += new EventHandler(TBOpt_OnlyDate_Click);
			TBOpt_OnlyTime.Click += new EventHandler(TBOpt_OnlyTime_Click);

			// Detached so that setting item.Checked below does not fire ItemCheck and write or
			// delete registry values.
			Notifications_List.ItemCheck -= new ItemCheckEventHandler(Notifications_List_ItemCheck);
			Notifications_List.Items.Clear();
			string _key;
			// Rows are added in Notifications_KeyList order, so row i belongs to key i.
			// Notifications_List_ItemCheck depends on this.
			for(int i = 0; i < Notifications_KeyList.Count; i++){
				_key = (string)Notifications_KeyList[i];
				ListViewItem item = new ListViewItem(resMan.GetString(_key, culture));
				Notifications_List.Items.Add(item);
				// A non-empty default value means the entry is shown. For example, an entry whose
				// value is "" loads unchecked.
				if(((string)rvc[_key].Value).Equals(string.Empty)){
					item.Checked = false;
				}else{
					item.Checked = true;
				}
			}
			Notifications_List.ItemCheck += new ItemCheckEventHandler(Notifications_List_ItemCheck);
			// With every CLSID missing the list is empty, so it is disabled and not left as an
			// empty active control.
			if(Notifications_List.Items.Count > 0){
				Notifications_List.Enabled = true;
			}else{
				Notifications_List.Enabled = false;
			}





			ShowLunarCalendar.Checked = (bool)rvc["ShowLunarCalendar"].Value;

			// Detach the TextChanged handlers while the loaded formats are filled in, so loading
			// neither writes them back nor shows error boxes. The previews are refreshed by hand
			// below.
			SLDte.TextChanged -= new EventHandler(SLDte_TextChanged);
			SSDte.TextChanged -= new EventHandler(SSDte_TextChanged);
			STFmt.TextChanged -= new EventHandler(STFmt_TextChanged);

			// Start with the short-date editor active. Its CheckedChanged handler enables SSDte
			// and disables SLDte.
			DateFormat_SSDte.Checked = true;
			SLDte.Text = (string)rvc["SLDte"].Value;
			SSDte.Text = (string)rvc["SSDte"].Value;
			STFmt.Text = (string)rvc["STFmt"].Value;
			// Previews are refreshed directly, since the TextChanged handlers that normally do it
			// are detached.
			DataFormat_PreviewUpdate(SLDte, SLDte_Preview, false);
			DataFormat_PreviewUpdate(SSDte, SSDte_Preview, true);
			TimeFormat_PreviewUpdate(STFmt, STfmt_Preview);

			SLDte.TextChanged += new EventHandler(SLDte_TextChanged);
			SSDte.TextChanged += new EventHandler(SSDte_TextChanged);
			STFmt.TextChanged += new EventHandler(STFmt_TextChanged);
		}



		/// <summary>
		/// Only the thickness is shown on the sample bar. cxVScr sets its width, scaled by
		/// scaleFactor. The arrow length does not change the sample.
		/// </summary>
		private void Vertical_Scrollbar_cxVScr_ValueChanged(object sender, EventArgs e){
			// For example, a value of 20 at scaleFactor 1.5 gives a 30 pixel wide sample bar. The
			// new value is then passed to the base helper under the rvc key cxVScr.
			NumericUpDown tb = (NumericUpDown)sender;
			this.Sample_Vertical_Scrollbar.Width = (int)((int)tb.Value * scaleFactor);
			this.RegistryValue_NumericUpDown_ValueChanged((NumericUpDown)sender, "cxVScr", true);
		}

		private void Vertical_Scrollbar_cyVScr_ValueChanged(object sender, EventArgs e){
			// The arrow length has no effect on the sample, so only the registry write happens.
			this.RegistryValue_NumericUpDown_ValueChanged((NumericUpDown)sender, "cyVScr", true);
		}

		/// <summary>
		/// cyHScr sets the sample horizontal bar's height, scaled the same way.
		/// </summary>
		private void Horizontal_Scrollbar_cyHScr_ValueChanged(object sender, EventArgs e){
			// For example, a value of 13 at scaleFactor 2.0 gives a 26 pixel tall sample bar.
			NumericUpDown tb = (NumericUpDown)sender;
			this.Sample_Horizontal_Scrollbar.Height = (int)((int)tb.Value * scaleFactor);
			this.RegistryValue_NumericUpDown_ValueChanged((NumericUpDown)sender, "cyHScr", true);
		}

		private void Horizontal_Scrollbar_cxHScr_ValueChanged(object sender, EventArgs e){
			// Like cyVScr, the arrow length is only written and not previewed.
			this.RegistryValue_NumericUpDown_ValueChanged((NumericUpDown)sender, "cxHScr", true);
		}

		/// <summary>
		/// The checkbox handlers pass their rvc key to the base helper. LandscapeMode and
		/// ShowLunarCalendar pass false as the third argument, while the others pass true.
		/// </summary>
		private void Animate_Click(object sender, EventArgs e){
			this.RegistryValue_CheckBox_Click((CheckBox)sender, "Animate", true);
		}

		private void Anitype_Click(object sender, EventArgs e){
			this.RegistryValue_CheckBox_Click((CheckBox)sender, "Anitype", true);
		}

		private void LandscapeMode_Click(object sender, EventArgs e){
			this.RegistryValue_CheckBox_Click((CheckBox)sender, "LandscapeMode", false);
		}

		private void ShowTitleBarClock_Click(object sender, EventArgs e){
			CheckBox tb = (CheckBox)sender;
			// The date option can be set only while the clock is shown.
			if(tb.Checked){
				TBOpt.Enabled = true;
			}else{
				TBOpt.Enabled = false;
				// Unchecking the date box here is what makes the TBOpt_Click call below delete the
				// TBOpt value.
				TBOpt.Checked = false;
				MessageBox.Show(resMan.GetString("Message_ShowTitleBarClock", culture));
			}

			// The clock value is written after the dependent controls are adjusted, and before the
			// date logic runs.
			this.RegistryValue_CheckBox_Click((CheckBox)sender, "ShowTitleBarClock", true);

			// Re-run the date logic with the box's new state. When the clock was switched off,
			// TBOpt has just been unchecked, so its value is deleted too.
			TBOpt_Click(this.TBOpt, EventArgs.Empty);
		}

		/// <summary>
		/// Enables or disables all four date radio buttons together. It is called with the date
		/// checkbox's state in FormBind and TBOpt_Click.
		/// </summary>
		private void TBOpt_Enable(bool value){
			if(value){
				TBOpt_None.Enabled = true;
				TBOpt_OnlyTime.Enabled = true;
				TBOpt_OnlyDate.Enabled = true;
				TBOpt_DateTime.Enabled = true;
			}else{
				TBOpt_None.Enabled = false;
				TBOpt_OnlyTime.Enabled = false;
				TBOpt_OnlyDate.Enabled = false;
				TBOpt_DateTime.Enabled = false;
			}

		}

		/// <summary>
		/// Turning the date option on writes 1 (time only) only when no TBOpt value exists yet, so
		/// an existing choice is kept. Turning it off deletes the value. A successful delete sets
		/// ResetNoticeFlag.
		/// </summary>
		private void TBOpt_Click(object sender, EventArgs e){
			//所有ビット値のチェック
			CheckBox cb; 
			// The sender is the date checkbox, whether from a click or from the direct calls in
			// FormBind and ShowTitleBarClock_Click.
			cb = (CheckBox)sender;

			if(cb.Checked){
				TBOpt_Enable(cb.Checked);
				if(!rvc["TBOpt"].Exists()){
					//レジストリ値を持たない場合にのみ、レジストリコントロールを実行
					TBOpt_OnlyTime_Click(TBOpt_OnlyTime, new EventArgs());
					TBOpt_OnlyTime.Focus();
				}
			}else{
				TBOpt_Enable(cb.Checked);
				// RegistryValue_Delete returns whether the delete worked, and only then is
				// ResetNoticeFlag set.
				if(this.RegistryValue_Delete("TBOpt")){
					ResetNoticeFlag = true;
				}
			}
		}

		private void TBOpt_None_Click(object sender, EventArgs e){
			// The four radio handlers write 0 to 3, the same codes that FormBind's switch reads.
			this.RegistryValue_RadioButton_Click((RadioButton)sender, "TBOpt", 0);
		}

		private void TBOpt_OnlyTime_Click(object sender, EventArgs e){
			this.RegistryValue_RadioButton_Click((RadioButton)sender, "TBOpt", 1);
		}

		private void TBOpt_OnlyDate_Click(object sender, EventArgs e){
			this.RegistryValue_RadioButton_Click((RadioButton)sender, "TBOpt", 2);
		}

		private void TBOpt_DateTime_Click(object sender, EventArgs e){
			this.RegistryValue_RadioButton_Click((RadioButton)sender, "TBOpt", 3);
		}



		/// <summary>
		/// e.NewValue is the state about to be applied. Checking writes the localized name as the
		/// key's default value, and unchecking deletes that value. FormBind treats an empty value
		/// as unchecked.
		/// </summary>
		private void Notifications_List_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e){
			// e.Index is a row index and maps to the same position in Notifications_KeyList,
			// because FormBind adds the rows in that order.
			string _key = (string)Notifications_KeyList[e.Index];
			RegistryValue rV = rvc[_key];
			if(e.NewValue == CheckState.Checked){
				// The stored value is the localized entry name, which also makes the value
				// non-empty, so the next FormBind shows the row checked.
				rV.Value = resMan.GetString(_key, culture);
				this.RegistryValue_Write(_key);
			}else{
				rV.Value = string.Empty;
				this.RegistryValue_Delete(_key);
			}
		}


		private void ShowLunarCalendar_Click(object sender, EventArgs e){
			this.RegistryValue_CheckBox_Click((CheckBox)sender, "ShowLunarCalendar", false);
		}


		/// <summary>
		/// Only the short-date radio has a handler. Both radios share Panel_Date, so checking the
		/// long-date radio unchecks this one, and the else branch then enables the long-date box.
		/// </summary>
		private void DateFormat_SSDte_CheckedChanged(object sender, EventArgs e){

			RadioButton tb = (RadioButton)sender;
			if(tb.Checked){
				SSDte_Preview.Enabled = true;
				SSDte.Enabled = true;
				SLDte_Preview.Enabled = false;
				SLDte.Enabled = false;
				// Focus moves to the enabled box, so preset and combo inserts land at its caret.
				SSDte.Focus();
			}else{
				SSDte_Preview.Enabled = false;
				SSDte.Enabled = false;
				SLDte_Preview.Enabled = true;
				SLDte.Enabled = true;
				SLDte.Focus();
			}
		}

		private void SLDte_TextChanged(object sender, EventArgs e){
			// The preview doubles as validation. It throws on an unusable pattern, and then the
			// box keeps the text but nothing is saved.
			try{
				DataFormat_PreviewUpdate((TextBox)sender, SLDte_Preview, false);
			}catch{
				MessageBox.Show(resMan.GetString("Message_FormatException", culture));
				return;
			}
			// This is reached only when the preview formatted without error, so a pattern that
			// cannot be parsed is never written.
			this.RegistryValue_TextBox_TextChanged((TextBox)sender, "SLDte", true);
		}

		private void SSDte_TextChanged(object sender, EventArgs e){
			try{
				// Same steps as the long form, but an empty box previews the default short
				// pattern.
				DataFormat_PreviewUpdate((TextBox)sender, SSDte_Preview, true);
			}catch{
				MessageBox.Show(resMan.GetString("Message_FormatException", culture));
				return;
			}
			this.RegistryValue_TextBox_TextChanged((TextBox)sender, "SSDte", true);

		}

		/// <summary>
		/// DateTime.ToString throws FormatException on an invalid pattern. Callers catch this to
		/// skip saving. An empty box previews the localized default format instead.
		/// </summary>
		private void DataFormat_PreviewUpdate(TextBox tb, System.Windows.Forms.Label previewLabel, bool shortFormat){
			// The preview formats the current time, so the label changes with the clock each time
			// it is refreshed.
			System.DateTime dt = DateTime.Now;
			string format = tb.Text;
			string defaultSSDteFormat = resMan.GetString("DataFormat_DefaultSSDte", culture);
			string defaultSLDteFormat = resMan.GetString("DataFormat_DefaultSLDte", culture);
			if("".Equals(format)){
				// Picks the default for the field being edited. For example, an empty SSDte box
				// previews with the DataFormat_DefaultSSDte resource pattern, while the stored
				// text stays empty.
				format = shortFormat ? defaultSSDteFormat : defaultSLDteFormat;
			}
			previewLabel.Text = dt.ToString(format);
		}


		private void DateFormat_Preset_SelectedIndexChanged(object sender, EventArgs e){
			ComboBox cb = (ComboBox)sender;
			// A preset replaces the whole text, while the year, month and day parts are appended
			// with their separators.
			DateFormat_PresetApply(DateFormat_PresetList[cb.SelectedIndex], false);
		}

		private void DateFormat_Year_SelectedIndexChanged(object sender, EventArgs e){
			ComboBox cb = (ComboBox)sender;
			// Year, month and day fragments are followed by "/", "/" and a space, so choosing
			// year, month and day in turn builds a complete date pattern.
			DateFormat_PresetApply(DateFormat_YearList[cb.SelectedIndex] + "/", true);
		}

		private void DateFormat_Month_SelectedIndexChanged(object sender, EventArgs e){
			ComboBox cb = (ComboBox)sender;
			DateFormat_PresetApply(DateFormat_MonthList[cb.SelectedIndex] + "/", true);
		}

		private void DateFormat_Day_SelectedIndexChanged(object sender, EventArgs e){
			ComboBox cb = (ComboBox)sender;
			DateFormat_PresetApply(DateFormat_DayList[cb.SelectedIndex] + " ", true);
		}

		/// <summary>
		/// Writes into whichever date box is selected. Appending inserts at the caret and then
		/// moves the caret to the end. Setting Text raises TextChanged, which validates and saves.
		/// </summary>
		private void DateFormat_PresetApply(string text, bool append){
			// The target is the box whose radio is checked, which is also the only enabled one.
			TextBox text2Append;
			if(this.DateFormat_SSDte.Checked){
				text2Append = this.SSDte;
			}else{
				text2Append = this.SLDte;
			}
			if(append){
				// SelectionStart is read before Text is replaced, since assigning Text resets the
				// caret.
				text2Append.Text = text2Append.Text.Insert(text2Append.SelectionStart, text);
				// For example, text "yyyy/" with the caret at 5 and insertion "MM/" becomes
				// "yyyy/MM/" with the caret moved to 8, ready for the next fragment.
				text2Append.SelectionStart = text2Append.Text.Length;
			}else{
				// Replacing the text also raises TextChanged, so a preset is validated and saved
				// like typed text.
				text2Append.Text = text;
			}
		}




		private void STFmt_TextChanged(object sender, EventArgs e){
			try{
				// Same validate-then-save order as the date boxes. A pattern that fails to format
				// is shown as an error and not written to STFmt.
				TimeFormat_PreviewUpdate((TextBox)sender, STfmt_Preview);
			}catch{
				MessageBox.Show(resMan.GetString("Message_FormatException", culture));
				return;
			}
			this.RegistryValue_TextBox_TextChanged((TextBox)sender, "STFmt", true);
		}

		/// <summary>
		/// Like DataFormat_PreviewUpdate, but with one default pattern, TimeFormat_DefaultSTFmt,
		/// for an empty box.
		/// </summary>
		private void TimeFormat_PreviewUpdate(TextBox tb, System.Windows.Forms.Label previewLabel){
			System.DateTime dt = DateTime.Now;
			string format = tb.Text;
			string defaultSTFmtFormat = resMan.GetString("TimeFormat_DefaultSTFmt", culture);
			if("".Equals(format)){
				format = defaultSTFmtFormat;
			}
			previewLabel.Text = dt.ToString(format);
		}

		private void TimeFormat_Preset_SelectedIndexChanged(object sender, EventArgs e){

			ComboBox cb = (ComboBox)sender;
			// The preset replaces all of STFmt. The hour, AM/PM and minute-second fragments are
			// inserted at the caret followed by ":", " " and ":".
			TimeFormat_PresetApply(TimeFormat_PresetList[cb.SelectedIndex], false);
		}

		private void TimeFormat_Hour_SelectedIndexChanged(object sender, EventArgs e){
			ComboBox cb = (ComboBox)sender;
			TimeFormat_PresetApply(TimeFormat_HourList[cb.SelectedIndex] + ":", true);
		}

		private void TimeFormat_AMPM_SelectedIndexChanged(object sender, EventArgs e){
			ComboBox cb = (ComboBox)sender;
			TimeFormat_PresetApply(TimeFormat_AMPMList[cb.SelectedIndex] + " ", true);
		}

		private void TimeFormat_MinSec_SelectedIndexChanged(object sender, EventArgs e){
			ComboBox cb = (ComboBox)sender;
			TimeFormat_PresetApply(TimeFormat_MinSecList[cb.SelectedIndex] + ":", true);
		}

		/// <summary>
		/// Same insert rule as the date presets, but always aimed at STFmt.
		/// </summary>
		private void TimeFormat_PresetApply(string text, bool append){
			//書込（挿入）位置に依存せず、書き込み先テキストボックスを以下に固定
			TextBox text2Append = this.STFmt;
			
			if(append){
				// For example, text "H:" with the caret at 2 and insertion "mm:" becomes "H:mm:"
				// with the caret at 5.
				text2Append.Text = text2Append.Text.Insert(text2Append.SelectionStart, text);
				text2Append.SelectionStart = text2Append.Text.Length;
			}else{
				text2Append.Text = text;
			}
		}

		/// <summary>
		/// Asks for confirmation and then deletes every value under the CurrentUser TaskSwitch key.
		/// </summary>
		private void DeleteProgramHistory_Button_Click(object sender, EventArgs e){
			// The default button is No, so an accidental confirm does not clear history.
			if(MessageBox.Show(resMan.GetString("Confirm_DeleteProgramHistory", culture), resMan.GetString("Select", culture), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes){
				return;
			}
			// This branch uses RegTreeBuildAccessor, while the other branches use RegTreeAccessor.
			RegBranch curTask = new RegBranch(RegBaseKey.CurrentUser, @"Software\Microsoft\Shell\TaskSwitch", RegTreeBuildAccessor.GetInstance());
			// When DeleteValues reports failure, an error is shown and ResetNoticeFlag is left
			// unchanged.
			if(!curTask.DeleteValues()){
				MessageBox.Show(resMan.GetString("Message_RegDeleteError", culture));
				return;
			}
			// Set only after a successful delete, the same as after deleting TBOpt.
			ResetNoticeFlag = true;
            MessageBox.Show(resMan.GetString("Message_SuccessDeleteProgramHistory", culture));
        }

        /// <summary>
        /// Each help icon and the Help button pass their own fixed topic string to the base
        /// ShowHelp.
        /// </summary>
        private void HelpButton_Click(object sender, System.EventArgs e){
			base.ShowHelp("050009000000");
		}

		private void Animate_Help_Click(object sender, EventArgs e){
			base.ShowHelp("050009010000");
		}

		private void ScrollBar_Help_Click(object sender, EventArgs e){
			base.ShowHelp("050009020000");
		}

		private void LandscapeMode_Help_Click(object sender, EventArgs e){
			base.ShowHelp("050009030000");
		}

		private void TBOpt_Help_Click(object sender, EventArgs e){
			base.ShowHelp("050009040000");
		}

		private void Notifications_Help_Click(object sender, EventArgs e){
			base.ShowHelp("050009050000");
		}

		private void ShowLunarCalendar_Help_Click(object sender, EventArgs e){
			base.ShowHelp("050009060000");
		}

		private void DateFormat_Help_Click(object sender, EventArgs e){
			base.ShowHelp("050009070000");
		}

		private void STfmt_Help_Click(object sender, EventArgs e){
			base.ShowHelp("050009080000");
		}

		private void DeleteProgramHistory_Help_Click(object sender, EventArgs e){
			base.ShowHelp("050009090000");
		}

		/// <summary>
		/// Saves the current branch trees to a file by pointing every branch at one shared file
		/// accessor, running Exec, and then switching back.
		/// </summary>
		protected override bool RegFileWrite(String path){
			// StreamWriter creates the file or overwrites an existing one at path.
			StreamWriter sw = new StreamWriter(path);
			RegFileFacade regRFF = new RegFileFacade(sw);
			// One accessor is shared by all six branches, so each branch's Exec adds to the same
			// file in the order below.
			RegFileTreeAccessor regRFTA = new RegFileTreeAccessor(regRFF);
			regDisplayRoot.TreeAccessor = regRFTA;
			regTitleBar.TreeAccessor = regRFTA;
			regRotation.TreeAccessor = regRFTA;
			regNotifications.TreeAccessor = regRFTA;
			regCalendar.TreeAccessor = regRFTA;
			regNlsOverrides.TreeAccessor = regRFTA;
			try{
				// The branches run in the same order as RegReLoad and RegFileRead: display, shell,
				// rotation, notifications, calendar, NLS overrides.
				regDisplayRoot.Exec(regDisplayRoot);
				regTitleBar.Exec(regTitleBar);
				regRotation.Exec(regRotation);

				//CLSID Notifications
				regNotifications.Exec(regNotifications);

				regCalendar.Exec(regCalendar);
				regNlsOverrides.Exec(regNlsOverrides);
				// Closing the facade comes last inside try, so the file is written only after all
				// six branches have run without an exception.
				regRFF.Close();
			}catch(Exception e){
				// On failure the writer is closed directly, because the facade's Close was not
				// reached.
				sw.Close();
				MessageBox.Show(resMan.GetString("Message_RegFileWriteError", culture) + e.Message + " " + path);
				return false;
			}finally{

				// The finally block runs after both success and failure, so later Read and Exec
				// calls go to the registry and not to a closed file.
				regDisplayRoot.TreeAccessor = RegTreeAccessor.GetInstance();
				regTitleBar.TreeAccessor = RegTreeAccessor.GetInstance();
				regRotation.TreeAccessor = RegTreeAccessor.GetInstance();
				regNotifications.TreeAccessor = RegTreeAccessor.GetInstance();
				regCalendar.TreeAccessor = RegTreeAccessor.GetInstance();
				regNlsOverrides.TreeAccessor = RegTreeAccessor.GetInstance();
			}
			return true;
		}

		/// <summary>
		/// Loads a saved file into the device registry in two phases. First the file is read into
		/// the branch trees through a file accessor. Then, once the finally block has put the
		/// registry accessor back, Exec writes those values to the device registry. Exec must stay
		/// after the finally block, or the values would go back into the file instead of the
		/// registry.
		/// </summary>
		protected override bool RegFileRead(string path){
			// This empty facade is replaced once the file opens.
			RegFileFacade regRFF = new RegFileFacade();
			// If the file cannot be opened, return before any branch's TreeAccessor is switched,
			// so nothing needs restoring.
			try{
				regRFF = new RegFileFacade(new StreamReader(path));
			}catch(Exception e){
				MessageBox.Show(resMan.GetString("Message_RegFileReadError", culture) + e.Message + " " + path);
				return false;
			}
			// Same shared accessor as in RegFileWrite, but here it reads from the file into the
			// trees.
			RegFileTreeAccessor regRFTA = new RegFileTreeAccessor(regRFF);
			regDisplayRoot.TreeAccessor =  regRFTA;
			regTitleBar.TreeAccessor = regRFTA;
			regRotation.TreeAccessor = regRFTA;
			regNotifications.TreeAccessor = regRFTA;
			regCalendar.TreeAccessor = regRFTA;
			regNlsOverrides.TreeAccessor = regRFTA;
			try{
				// The branches are read in the same order RegFileWrite wrote them.
				regDisplayRoot.Read(regDisplayRoot);
				regTitleBar.Read(regTitleBar);
				regRotation.Read(regRotation);

				//CLSID Notifications
				regNotifications.Read(regNotifications);

				regCalendar.Read(regCalendar);
				regNlsOverrides.Read(regNlsOverrides);
			}catch(Exception e){
				MessageBox.Show(resMan.GetString("Message_RegFileReadError", culture) + e.Message + " " + path);
				// The finally block still restores the registry accessors before this return takes
				// effect.
				return false;
			}finally{
				regDisplayRoot.TreeAccessor = RegTreeAccessor.GetInstance();
				regTitleBar.TreeAccessor = RegTreeAccessor.GetInstance();
				regRotation.TreeAccessor = RegTreeAccessor.GetInstance();
				regNotifications.TreeAccessor = RegTreeAccessor.GetInstance();
				regCalendar.TreeAccessor = RegTreeAccessor.GetInstance();
				regNlsOverrides.TreeAccessor = RegTreeAccessor.GetInstance();
			}
			// This runs only after a successful read. A failure here leaves whichever branches
			// already ran applied to the registry.
			try{
				// With the registry accessor back in place, Exec applies the loaded values to the
				// registry.
				regDisplayRoot.Exec(regDisplayRoot);
				regTitleBar.Exec(regTitleBar);
				regRotation.Exec(regRotation);

				//CLSID Notifications
				regNotifications.Exec(regNotifications);

				regCalendar.Exec(regCalendar);
				regNlsOverrides.Exec(regNlsOverrides);
			}catch(Exception e){
				// Write failures use their own message, separate from the file read error.
				MessageBox.Show(resMan.GetString("Message_RegWriteError",culture) + e.Message);
				return false;
			}
			return true;
		}

		#endregion
	}
}
