/*
 * Builds a launcher from an XML list of helper programs kept beside the executable, keeping only
 * entries whose file exists and whose culture and OEM patterns match, and shows them as an icon
 * list that starts the chosen program on one click. The same list drives backup and restore: each
 * selected program is run with -save or -load and a .reg path inside a timestamped folder under
 * the user's documents. Both modes share one check-list panel, menu and progress bar. Start-up
 * runs in the constructor (paths, assembly info, resources, XML, controls, registry settings), and
 * a failure there sets CommandLineMode so Main never shows the form. Panels overlap at full size
 * and are switched with BringToFront.
 */
namespace PocketHand
{
	using System;
	using System.Resources;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Xml;
	using System.IO;
	using System.Diagnostics;
	using System.Reflection;
	using System.Text.RegularExpressions;
	using System.Globalization;
	using Process = SybeVo.Diagnostics.Process;
	
	using SybeVo.Win32.EasyReg;
	using SybeVo.GetFileInfo;
	using SybeVo.GetFolderInfo;
	using SybeVo.WMDevice;

	using SybeVo;
	
	/// <summary>
	/// PIとかのユーティリティをまとめたランチャもどき。

	/// </summary>
	public class PocketHand2 : System.Windows.Forms.Form
	{


		private ImageList IconImageList_Large;
		private MenuItem menuItem1;
		private MenuItem menuItem2;
		private Panel Panel_Launcher;
		private Panel Panel_ModuleCheck;
		private Panel Panel_RegRead;
		private Panel Panel_About;
		private MenuItem MenuChange_Launcher;
		private ListView ModuleListView;
		private ColumnHeader ModuleNameColumn;
		private Label About_ThisName;
		private Label About_BootCountLabel;
		private Label About_OEMInfoLabel;
		private TextBox About_OEMInfo;
		private TextBox About_BootCount;
		private MenuItem MenuExit;
		private Label About_ThisVersion;
		private Button HelpButton;
		private Label About_ThisCorporation;
		private Label About_IconThanx;
		private Label About_ThisAuthor;
		private Label About_IconAuthor;
		private MenuItem MenuChange_About;
		private MenuItem menuItem4;
		private MenuItem MenuRegWrite;
		private MenuItem MenuRegRead;
		private MenuItem menuItem3;
		private TreeView ModuleCheck_View;
		private MainMenu ModuleCheck_Menu;
		private MenuItem ModuleCheck_Menu_Cancel;
		private MenuItem ModuleCheck_Menu_Next;
		private ProgressBar ModuleCheck_ProgressBar;
		private Label ModuleCheck_ProgressBar_Counter;
		private ColumnHeader ModuleDescriptionColumn;
		private ImageList IconImageList_Small;
		private MenuItem MenuView;
		private MenuItem MenuView_LargeIcons;
		private MenuItem MenuView_Details;
		private Label ModuleCheck_ProgressBar_Name;
		private MenuItem MenuMisc;

		/// <summary>
		/// Set by any start-up failure in the constructor; Main then skips Application.Run.
		/// </summary>
		private bool CommandLineMode;
		/// <summary>
		/// Set after a successful restore so that leaving the restore panel offers a software
		/// reset; cleared once it has been offered or on cancel.
		/// </summary>
		private bool ResetNoticeFlag;
		private MenuItem MenuCTLSet;
		private MenuItem MenuDeleteHistory;
		private MenuItem menuItem5;
		private MenuItem MenuSoftwareReset;
		/// <summary>
		/// Modules that passed the filters in GetXMLFile, in file order; list view item i and its
		/// icons belong to entry i.
		/// </summary>
		private ArrayList ModuleInfoList = new ArrayList();
		/// <summary>
		/// Backup candidates (modules without NoBackup), rebuilt each time the backup panel opens;
		/// tree node i belongs to entry i.
		/// </summary>
		private ArrayList ModuleInfoSaveRestoreList = new ArrayList();

		private string ThisFullPath;
		private string ThisFileName;
		private string ThisWorkDir;
		private string ThisDataDir;
		private string ThisBackupDir;
		private string ThisContentDir;
		private string ThisHelpFileName;
		/// <summary>
		/// Help viewer started by ShowHelp with the help file path and an anchor.
		/// </summary>
		private string ThisHelpViewerPath = @"\Windows\peghelp.exe";
		private string ThisName;
		private string ThisCulture;
		private Version ThisVersion;
		private string ThisPublicKeyToken;
		private DateTime ThisDate;

		/// <summary>
		/// Registry branch under the current user that holds the ViewDetails and FirstBoot values
		/// created in RegLoad.
		/// </summary>
		private RegBranch regPocketHand2;

		/// <summary>
		/// Last width factor passed to ScaleControl, used to grow the icon image sizes.
		/// </summary>
		private float scaleFactor = 1f;

		private MainMenu mainMenu1;
		private System.Globalization.CultureInfo culture;
		private System.Resources.ResourceManager resMan;


		//.ctor

		public PocketHand2()
		{

			// GetThisPath must run first, because GetInfo reads the file date from ThisFullPath.
			this.GetThisPath();
			this.GetInfo();


			this.culture = System.Globalization.CultureInfo.CurrentCulture;

			try
			{
				this.resMan = new ResourceManager("PocketHand2.PocketHand2",System.Reflection.Assembly.GetExecutingAssembly());
		
				// Probe read: it throws if the resources for the current culture cannot be loaded,
				// and every later message depends on them.
				resMan.GetString("Text",culture);
			}
			catch
			{
				CommandLineMode = true;
				MessageBox.Show("Can't load Language Satellite assembly.\n\n" +
					"Current Culture : " + culture.ToString());
				return;
			}

				
			// The module list is read before any control exists, so an error or an empty list
			// returns without building the form.
			string extFilePath = Path.Combine(this.ThisContentDir,"PocketHand2_Modules.xml");

			try
			{
				this.GetXMLFile(extFilePath);
			}
			catch
			{
				MessageBox.Show(this.resMan.GetString("Message_XMLReadError",this.culture) + extFilePath);
				CommandLineMode = true;
				return;
			}
			if(ModuleInfoList.Count < 1)
			{
				MessageBox.Show(this.resMan.GetString("Message_ModulesNotFound",this.culture));
				CommandLineMode = true;
				return;
			}


			// RegLoad comes after FormInitialize because FormInitialize leaves the list in
			// LargeIcon view and RegLoad may switch it to Details.
			InitializeComponent();

			FormInitialize();
			
			try
			{
				this.RegLoad();
			}
			catch
			{
				MessageBox.Show(this.resMan.GetString("Message_RegDefineError",this.culture));
				// As after the other start-up errors, Main then does not run the form, whose Load
				// would read the unset regPocketHand2.
				CommandLineMode = true;
				this.Close();
			}
		}

		//dtor

		protected override void Dispose( bool disposing )
		{

			base.Dispose(disposing);
		}

		
		/// <summary>
		/// Creates four full-size panels stacked on the form and two menus; ModuleCheck_Menu gets
		/// its click handlers only from the Bind methods when a backup or restore starts.
		/// </summary>
		private void InitializeComponent()
		{
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.MenuRegWrite = new System.Windows.Forms.MenuItem();
			this.MenuRegRead = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.MenuChange_About = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.MenuExit = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.MenuChange_Launcher = new System.Windows.Forms.MenuItem();
			this.MenuView = new System.Windows.Forms.MenuItem();
			this.MenuView_LargeIcons = new System.Windows.Forms.MenuItem();
			this.MenuView_Details = new System.Windows.Forms.MenuItem();
			this.MenuMisc = new System.Windows.Forms.MenuItem();
			this.MenuCTLSet = new System.Windows.Forms.MenuItem();
			this.MenuDeleteHistory = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.MenuSoftwareReset = new System.Windows.Forms.MenuItem();
			this.IconImageList_Large = new System.Windows.Forms.ImageList();
			this.Panel_ModuleCheck = new System.Windows.Forms.Panel();
			this.ModuleCheck_ProgressBar_Name = new System.Windows.Forms.Label();
			this.ModuleCheck_ProgressBar_Counter = new System.Windows.Forms.Label();
			this.ModuleCheck_ProgressBar = new System.Windows.Forms.ProgressBar();
			this.ModuleCheck_View = new System.Windows.Forms.TreeView();
			this.Panel_RegRead = new System.Windows.Forms.Panel();
			this.Panel_Launcher = new System.Windows.Forms.Panel();
			this.ModuleListView = new System.Windows.Forms.ListView();
			this.ModuleNameColumn = new System.Windows.Forms.ColumnHeader();
			this.ModuleDescriptionColumn = new System.Windows.Forms.ColumnHeader();
			this.IconImageList_Small = new System.Windows.Forms.ImageList();
			this.Panel_About = new System.Windows.Forms.Panel();
			this.About_ThisAuthor = new System.Windows.Forms.Label();
			this.About_IconAuthor = new System.Windows.Forms.Label();
			this.About_IconThanx = new System.Windows.Forms.Label();
			this.About_ThisCorporation = new System.Windows.Forms.Label();
			this.HelpButton = new System.Windows.Forms.Button();
			this.About_ThisVersion = new System.Windows.Forms.Label();
			this.About_BootCountLabel = new System.Windows.Forms.Label();
			this.About_OEMInfoLabel = new System.Windows.Forms.Label();
			this.About_OEMInfo = new System.Windows.Forms.TextBox();
			this.About_BootCount = new System.Windows.Forms.TextBox();
			this.About_ThisName = new System.Windows.Forms.Label();
			this.ModuleCheck_Menu = new System.Windows.Forms.MainMenu();
			this.ModuleCheck_Menu_Cancel = new System.Windows.Forms.MenuItem();
			this.ModuleCheck_Menu_Next = new System.Windows.Forms.MenuItem();
			this.Panel_ModuleCheck.SuspendLayout();
			this.Panel_Launcher.SuspendLayout();
			this.Panel_About.SuspendLayout();
			this.SuspendLayout();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.Add(this.menuItem1);
			this.mainMenu1.MenuItems.Add(this.menuItem2);
			// 
			// menuItem1
			// 
			this.menuItem1.MenuItems.Add(this.MenuRegWrite);
			this.menuItem1.MenuItems.Add(this.MenuRegRead);
			this.menuItem1.MenuItems.Add(this.menuItem3);
			this.menuItem1.MenuItems.Add(this.MenuChange_About);
			this.menuItem1.MenuItems.Add(this.menuItem4);
			this.menuItem1.MenuItems.Add(this.MenuExit);
			this.menuItem1.Text = "ファイル";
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
			// menuItem3
			// 
			this.menuItem3.Text = "-";
			// 
			// MenuChange_About
			// 
			this.MenuChange_About.Text = "バージョン情報";
			this.MenuChange_About.Click += new System.EventHandler(this.MenuChange_About_Click);
			// 
			// menuItem4
			// 
			this.menuItem4.Text = "-";
			// 
			// MenuExit
			// 
			this.MenuExit.Text = "終了";
			this.MenuExit.Click += new System.EventHandler(this.MenuExit_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.MenuItems.Add(this.MenuChange_Launcher);
			this.menuItem2.MenuItems.Add(this.MenuView);
			this.menuItem2.MenuItems.Add(this.MenuMisc);
			this.menuItem2.Text = "メニュー";
			// 
			// MenuChange_Launcher
			// 
			this.MenuChange_Launcher.Text = "ラウンチャ";
			this.MenuChange_Launcher.Click += new System.EventHandler(this.MenuChange_Launcher_Click);
			// 
			// MenuView
			// 
			this.MenuView.MenuItems.Add(this.MenuView_LargeIcons);
			this.MenuView.MenuItems.Add(this.MenuView_Details);
			this.MenuView.Text = "表示";
			// 
			// MenuView_LargeIcons
			// 
			this.MenuView_LargeIcons.Text = "大きなアイコン";
			this.MenuView_LargeIcons.Click += new System.EventHandler(this.MenuView_LargeIcons_Click);
			// 
			// MenuView_Details
			// 
			this.MenuView_Details.Text = "詳細表示";
			this.MenuView_Details.Click += new System.EventHandler(this.MenuView_Details_Click);
			// 
			// MenuMisc
			// 
			this.MenuMisc.MenuItems.Add(this.MenuCTLSet);
			this.MenuMisc.MenuItems.Add(this.MenuDeleteHistory);
			this.MenuMisc.MenuItems.Add(this.menuItem5);
			this.MenuMisc.MenuItems.Add(this.MenuSoftwareReset);
			this.MenuMisc.Text = "その他";
			// 
			// MenuCTLSet
			// 
			this.MenuCTLSet.Text = "起動時クリアタイプ有効";
			this.MenuCTLSet.Click += new System.EventHandler(this.MenuCTLSet_Click);
			// 
			// MenuDeleteHistory
			// 
			this.MenuDeleteHistory.Text = "スタートメニュー起動履歴削除";
			this.MenuDeleteHistory.Click += new System.EventHandler(this.MenuDeleteHistory_Click);
			// 
			// menuItem5
			// 
			this.menuItem5.Text = "-";
			// 
			// MenuSoftwareReset
			// 
			this.MenuSoftwareReset.Text = "ソフトウェアリセット";
			this.MenuSoftwareReset.Click += new System.EventHandler(this.MenuSoftwareReset_Click);
			// 
			// IconImageList_Large
			// 
			this.IconImageList_Large.ImageSize = new System.Drawing.Size(32, 32);
			// 
			// Panel_ModuleCheck
			// 
			this.Panel_ModuleCheck.Controls.Add(this.ModuleCheck_ProgressBar_Name);
			this.Panel_ModuleCheck.Controls.Add(this.ModuleCheck_ProgressBar_Counter);
			this.Panel_ModuleCheck.Controls.Add(this.ModuleCheck_ProgressBar);
			this.Panel_ModuleCheck.Controls.Add(this.ModuleCheck_View);
			this.Panel_ModuleCheck.Location = new System.Drawing.Point(0, 0);
			this.Panel_ModuleCheck.Name = "Panel_ModuleCheck";
			this.Panel_ModuleCheck.Size = new System.Drawing.Size(240, 268);
			// 
			// ModuleCheck_ProgressBar_Name
			// 
			this.ModuleCheck_ProgressBar_Name.Location = new System.Drawing.Point(53, 215);
			this.ModuleCheck_ProgressBar_Name.Name = "ModuleCheck_ProgressBar_Name";
			this.ModuleCheck_ProgressBar_Name.Size = new System.Drawing.Size(184, 20);
			this.ModuleCheck_ProgressBar_Name.Text = "-";
			// 
			// ModuleCheck_ProgressBar_Counter
			// 
			this.ModuleCheck_ProgressBar_Counter.Location = new System.Drawing.Point(8, 241);
			this.ModuleCheck_ProgressBar_Counter.Name = "ModuleCheck_ProgressBar_Counter";
			this.ModuleCheck_ProgressBar_Counter.Size = new System.Drawing.Size(39, 20);
			this.ModuleCheck_ProgressBar_Counter.Text = "-";
			this.ModuleCheck_ProgressBar_Counter.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// ModuleCheck_ProgressBar
			// 
			this.ModuleCheck_ProgressBar.Location = new System.Drawing.Point(53, 238);
			this.ModuleCheck_ProgressBar.Name = "ModuleCheck_ProgressBar";
			this.ModuleCheck_ProgressBar.Size = new System.Drawing.Size(184, 20);
			// 
			// ModuleCheck_View
			// 
			this.ModuleCheck_View.CheckBoxes = true;
			this.ModuleCheck_View.Indent = 16;
			this.ModuleCheck_View.Location = new System.Drawing.Point(3, 27);
			this.ModuleCheck_View.Name = "ModuleCheck_View";
			this.ModuleCheck_View.ShowLines = false;
			this.ModuleCheck_View.Size = new System.Drawing.Size(234, 176);
			this.ModuleCheck_View.TabIndex = 3;
			// 
			// Panel_RegRead
			// 
			this.Panel_RegRead.Location = new System.Drawing.Point(0, 0);
			this.Panel_RegRead.Name = "Panel_RegRead";
			this.Panel_RegRead.Size = new System.Drawing.Size(240, 268);
			// 
			// Panel_Launcher
			// 
			this.Panel_Launcher.Controls.Add(this.ModuleListView);
			this.Panel_Launcher.Location = new System.Drawing.Point(0, 0);
			this.Panel_Launcher.Name = "Panel_Launcher";
			this.Panel_Launcher.Size = new System.Drawing.Size(240, 268);
			// 
			// ModuleListView
			// 
			this.ModuleListView.Activation = System.Windows.Forms.ItemActivation.OneClick;
			this.ModuleListView.Columns.Add(this.ModuleNameColumn);
			this.ModuleListView.Columns.Add(this.ModuleDescriptionColumn);
			this.ModuleListView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ModuleListView.FullRowSelect = true;
			this.ModuleListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.ModuleListView.LargeImageList = this.IconImageList_Large;
			this.ModuleListView.Location = new System.Drawing.Point(0, 0);
			this.ModuleListView.Name = "ModuleListView";
			this.ModuleListView.Size = new System.Drawing.Size(240, 268);
			this.ModuleListView.SmallImageList = this.IconImageList_Small;
			this.ModuleListView.TabIndex = 0;
			this.ModuleListView.ItemActivate += new System.EventHandler(this.ModuleListView_ItemActivate);
			// 
			// ModuleNameColumn
			// 
			this.ModuleNameColumn.Text = "Name";
			this.ModuleNameColumn.Width = 60;
			// 
			// ModuleDescriptionColumn
			// 
			this.ModuleDescriptionColumn.Text = "Description";
			this.ModuleDescriptionColumn.Width = 60;
			// 
			// IconImageList_Small
			// 
			this.IconImageList_Small.ImageSize = new System.Drawing.Size(16, 16);
			// 
			// Panel_About
			// 
			this.Panel_About.Controls.Add(this.About_ThisAuthor);
			this.Panel_About.Controls.Add(this.About_IconAuthor);
			this.Panel_About.Controls.Add(this.About_IconThanx);
			this.Panel_About.Controls.Add(this.About_ThisCorporation);
			this.Panel_About.Controls.Add(this.HelpButton);
			this.Panel_About.Controls.Add(this.About_ThisVersion);
			this.Panel_About.Controls.Add(this.About_BootCountLabel);
			this.Panel_About.Controls.Add(this.About_OEMInfoLabel);
			this.Panel_About.Controls.Add(this.About_OEMInfo);
			this.Panel_About.Controls.Add(this.About_BootCount);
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
			// About_ThisCorporation
			// 
			this.About_ThisCorporation.Location = new System.Drawing.Point(53, 72);
			this.About_ThisCorporation.Name = "About_ThisCorporation";
			this.About_ThisCorporation.Size = new System.Drawing.Size(167, 20);
			this.About_ThisCorporation.Text = "SybeVo.net 管理者";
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
			// About_BootCountLabel
			// 
			this.About_BootCountLabel.Location = new System.Drawing.Point(13, 233);
			this.About_BootCountLabel.Name = "About_BootCountLabel";
			this.About_BootCountLabel.Size = new System.Drawing.Size(110, 20);
			this.About_BootCountLabel.Text = "累積再起動回数";
			// 
			// About_OEMInfoLabel
			// 
			this.About_OEMInfoLabel.Location = new System.Drawing.Point(13, 206);
			this.About_OEMInfoLabel.Name = "About_OEMInfoLabel";
			this.About_OEMInfoLabel.Size = new System.Drawing.Size(64, 20);
			this.About_OEMInfoLabel.Text = "機種名";
			// 
			// About_OEMInfo
			// 
			this.About_OEMInfo.Location = new System.Drawing.Point(83, 203);
			this.About_OEMInfo.Name = "About_OEMInfo";
			this.About_OEMInfo.ReadOnly = true;
			this.About_OEMInfo.Size = new System.Drawing.Size(146, 21);
			this.About_OEMInfo.TabIndex = 8;
			// 
			// About_BootCount
			// 
			this.About_BootCount.Location = new System.Drawing.Point(129, 230);
			this.About_BootCount.Name = "About_BootCount";
			this.About_BootCount.ReadOnly = true;
			this.About_BootCount.Size = new System.Drawing.Size(100, 21);
			this.About_BootCount.TabIndex = 9;
			// 
			// About_ThisName
			// 
			this.About_ThisName.Location = new System.Drawing.Point(22, 27);
			this.About_ThisName.Name = "About_ThisName";
			this.About_ThisName.Size = new System.Drawing.Size(207, 20);
			this.About_ThisName.Text = "Pocket の手 / PocketHand";
			// 
			// ModuleCheck_Menu
			// 
			this.ModuleCheck_Menu.MenuItems.Add(this.ModuleCheck_Menu_Cancel);
			this.ModuleCheck_Menu.MenuItems.Add(this.ModuleCheck_Menu_Next);
			// 
			// ModuleCheck_Menu_Cancel
			// 
			this.ModuleCheck_Menu_Cancel.Text = "キャンセル";
			// 
			// ModuleCheck_Menu_Next
			// 
			this.ModuleCheck_Menu_Next.Text = "実行";
			// 
			// PocketHand2
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.Panel_Launcher);
			this.Controls.Add(this.Panel_About);
			this.Controls.Add(this.Panel_ModuleCheck);
			this.Controls.Add(this.Panel_RegRead);
			this.Menu = this.mainMenu1;
			this.Name = "PocketHand2";
			this.Text = "Pocket の手";
			this.Load += new System.EventHandler(this.PocketHand2_Load);
			this.GotFocus += new System.EventHandler(this.PocketHand2_GotFocus);
			this.Resize += new System.EventHandler(this.PocketHand2_Resize);
			this.Panel_ModuleCheck.ResumeLayout(false);
			this.Panel_Launcher.ResumeLayout(false);
			this.Panel_About.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		
		/// <summary>
		/// The constructor does all start-up work, so the form is run only if none of it failed.
		/// </summary>
		static void Main() 
		{
			PocketHand2 frmPocketHand = new PocketHand2();
			if (!frmPocketHand.CommandLineMode) {
				Application.Run(frmPocketHand);	
			}
		}

		//反映メソッド

		private void FormInitialize()
		{
			this.About_ThisVersion.Text =
				"Ver. " + this.ThisVersion.ToString() + 
				" ( " + this.ThisDate.ToShortDateString() +
				" )";

			this.About_OEMInfo.Text = PlatformInfo.GetOEMInfo();
		  
			// A missing or unreadable boot counter only leaves the text box empty.
			try
			{   
				RegBranch regComm = new RegBranch(RegBaseKey.LocalMachine,"Comm");
				RegistryValue regValBootCount = new RegistryValue(regComm,"BootCount",DwordConverter.GetInstance());

				this.About_BootCount.Text = regValBootCount.Value.ToString();
			}
			catch{}

			SetModuleList();
			// Column widths and headers are set while in Details view; -2 is the list view's
			// auto-size value. The view then returns to LargeIcon.
			this.ModuleListView.View = View.Details;
			this.ModuleNameColumn.Width = -2;
			this.ModuleNameColumn.Text =
				this.resMan.GetString("ModuleNameColumn.Text",this.culture);
			this.ModuleDescriptionColumn.Width = -2;
			this.ModuleDescriptionColumn.Text =
				this.resMan.GetString("ModuleDescriptionColumn.Text",this.culture);

			this.ModuleListView.View = View.LargeIcon;

		}

		/// <summary>
		/// Setting the value also rewrites the counter label as "value/maximum", e.g. 3 of 5 gives
		/// "3/5", and repaints at once so the label updates while the save or load loop keeps the
		/// UI thread busy.
		/// </summary>
		private int Progress_Counter
		{
			get
			{
				if (ModuleCheck_ProgressBar != null)
				{
					return ModuleCheck_ProgressBar.Value;
				}
				return 0;
			}
			set
			{
				if (ModuleCheck_ProgressBar != null)
				{
					ModuleCheck_ProgressBar.Value = value;
				}
				if (ModuleCheck_ProgressBar_Counter != null)
				{
					ModuleCheck_ProgressBar_Counter.Text = value.ToString() +
														"/" + this.Progress_Maximum.ToString();
					this.Refresh();
				}
			}
		}

		/// <summary>
		/// A progress bar value may not exceed its maximum, so callers set this before raising
		/// Progress_Counter.
		/// </summary>
		private int Progress_Maximum
		{
			get
			{
				if (ModuleCheck_ProgressBar != null)
				{
					return ModuleCheck_ProgressBar.Maximum;
				}
				return 0;
			}
			set
			{
				if (ModuleCheck_ProgressBar != null)
				{
					ModuleCheck_ProgressBar.Maximum = value;
				}
				if (ModuleCheck_ProgressBar_Counter != null)
				{
					ModuleCheck_ProgressBar_Counter.Text = this.Progress_Counter.ToString() +
															"/" + value.ToString();
					this.Refresh();
				}
			}
		}

		private string Progress_Name
		{
			get
			{
				if (ModuleCheck_ProgressBar_Name != null)
				{
					return ModuleCheck_ProgressBar_Name.Text;
				}
				return String.Empty;
			}
			set
			{
				if (ModuleCheck_ProgressBar_Name != null)
				{
					ModuleCheck_ProgressBar_Name.Text = value;
					this.Refresh();
				}
			}
		}

		//Other Method

		private void RegLoad()
		{
			// Each RegistryValue built with this branch is later found by name through the branch
			// indexer, so both must exist before Load or the view handlers run.
			this.regPocketHand2 = new RegBranch(RegBaseKey.CurrentUser,
				@"Software\SybeVo.net\PocketHand2",
				RegTreeAccessor.GetInstance());

			new RegistryValue(this.regPocketHand2,"ViewDetails",BoolConverter.GetInstance());

			new RegistryValue(this.regPocketHand2,"FirstBoot",NegativeBoolConverter.GetInstance());

			// A stored true restores the detail view chosen last time.
			if((bool)((IRegValue)this.regPocketHand2["ViewDetails"]).Value)
			{
				this.ModuleListView.View = View.Details;
			}
		}

		private void GetThisPath()
		{
			//exeのパス
			this.ThisFullPath = new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath;
			this.ThisFileName = Path.GetFileName(ThisFullPath);
			this.ThisWorkDir = Path.GetDirectoryName(ThisFullPath);
			this.ThisDataDir = Path.Combine
				(SHFolderInfo.GetSpecialFolderPath(SHFolderInfo.SpecialFolderType.MyDocuments),
				"PocketHand2");
			this.ThisBackupDir = Path.Combine(this.ThisDataDir,"Backup");
			this.ThisContentDir = Path.Combine(this.ThisDataDir,"Contents");
			this.ThisHelpFileName = Path.Combine(
				SHFolderInfo.GetSpecialFolderPath(
					SHFolderInfo.SpecialFolderType.Windows),
				"PocketHand2-ce.html");
		}

		private void GetInfo()
		{
			Assembly thisAssembly = System.Reflection.Assembly.GetExecutingAssembly();
		
			string[] segment;

			//フルネーム ( 例 : HelpTest, Version=1.0.0.0, Culture=neutral, PublicKeyToken=9f30ad7add45a3a0 )
			//segment[0] = PocketHand2
			//segment[1] = Version=2.0.5.0
			//segment[2] = Culture=neutral
			//segment[3] = PublicKeyToken=9f30ad7add45a3a0 )
			segment = thisAssembly.FullName.Split(',');
		
			this.ThisName = segment[0];
			this.ThisVersion = new Version(segment[1].Split('=')[1]);
			this.ThisCulture = segment[2].Split('=')[1];
			this.ThisPublicKeyToken = segment[3].Split('=')[1];
		
			this.ThisDate = File.GetLastWriteTime(this.ThisFullPath);
		}

		private void GetXMLFile(string path)
		{
			// Exceptions are not caught here; the constructor treats any of them as a read error.
			XmlTextReader reader = new XmlTextReader(path);
			// With no resolver the reader fetches no external entities or DTDs.
			reader.XmlResolver = null;

			ModuleInfo info = null;

			while (reader.Read())
			{
				if (reader.NodeType == XmlNodeType.Element)
				{
					// A Module element with attributes starts a new entry; the following child
					// elements fill that entry until its end tag.
					if (reader.LocalName.Equals("Module")
						&& reader.HasAttributes)
					{
						info = new ModuleInfo();
						info.Name = reader.GetAttribute("Name");
					}

					if(reader.LocalName.Equals("ProgName"))
					{
						info.ProgName = reader.ReadString();
						// Program names are relative to the executable's folder, e.g. ProgName
						// "Tool.exe" becomes "<exe folder>\Tool.exe".
						info.Path = Path.Combine(this.ThisWorkDir,info.ProgName);
					}
					if(reader.LocalName.Equals("Args"))
					{
						info.Args = reader.ReadString();
					}
					if(reader.LocalName.Equals("Description"))
					{
						info.Description = reader.ReadString();
					}
					if(reader.LocalName.Equals("Culture"))
					{
						info.Culture = reader.ReadString();
					}
					if(reader.LocalName.Equals("OEMInfo"))
					{
						info.OEMInfo = reader.ReadString();
					}
					if(	reader.LocalName.Equals("NoBackup"))
					{
						string value = reader.ReadString();
						// Only the exact text "true" sets the flag; any other value leaves the
						// module eligible for backup.
						if(value.Equals("true"))
						{
							info.NoBackup = true;
						}
					}

				}
				if (reader.NodeType == XmlNodeType.EndElement)
				{
					if(reader.LocalName.Equals("Module"))
					{
						// An entry is kept only if its program file exists and both pattern checks
						// pass; otherwise it is dropped silently.
						if(File.Exists(info.Path) &&
							info.IsMatchCulture() && info.IsMatchOEMInfo())
						{
							ModuleInfoList.Add(info);
						}
					}
				}
			}
			reader.Close();
		}

		private void SetModuleList()
		{
			for(int i=0;i<ModuleInfoList.Count;i++)
			{
				ModuleInfo info = (ModuleInfo)ModuleInfoList[i];
				// Large and small icons are added once per module, so both lists stay the same
				// length and one index serves both views.
				this.IconImageList_Large.Images.Add(SHFileIcon.GetFileIcon(
					info.Path,
					SHFileInfo.FILEATT.NORMAL,SHFileInfo.SHGFI.ICON | SHFileInfo.SHGFI.LARGEICON,
					true,
					false));
				this.IconImageList_Small.Images.Add(SHFileIcon.GetFileIcon(
					info.Path,
					SHFileInfo.FILEATT.NORMAL,SHFileInfo.SHGFI.ICON | SHFileInfo.SHGFI.SMALLICON,
					false,
					false));

				ListViewItem item = new ListViewItem(new string[]{
																	 info.Name,
																	 info.Description});
				// The index of the icon just added equals i, the module's position in
				// ModuleInfoList.
				item.ImageIndex = (this.IconImageList_Large.Images.Count - 1);
				this.ModuleListView.Items.Add(item);

			}
		}

		// イベントハンドラ
		private void ModuleListView_ItemActivate(object sender, System.EventArgs e)
		{
			if(ModuleListView.SelectedIndices.Count > 0)
			{
				// Items were added in ModuleInfoList order, so the selected index is the module's
				// index.
				int i = ModuleListView.SelectedIndices[0];
				ModuleInfo info = (ModuleInfo)ModuleInfoList[i];
				// Modules without arguments use the one-argument overload; otherwise the arguments
				// are passed with false as the third parameter.
				if("".Equals(info.Args))
				{
					Process.Start(info.Path);
				}
				else
				{
					Process.Start(info.Path,info.Args,false);
				}
			}


		}

		private void PocketHand2_Load(object sender, System.EventArgs e)
		{
			this.Panel_Launcher.BringToFront();
			// The constructor guarantees at least one module, so item 0 exists here.
			this.ModuleListView.EnsureVisible(0);
			this.ModuleListView.Focus();
			this.ModuleListView.Items[0].Selected = true;
			this.ModuleListView.Items[0].Focused = true;
			// The value is read through NegativeBoolConverter; when it is false or not yet stored,
			// this is treated as a first run and the backup panel opens.
			if(!(bool)((IRegValue)this.regPocketHand2["FirstBoot"]).Value ||
				!this.regPocketHand2["FirstBoot"].Exists())
			{
				MessageBox.Show(
					this.resMan.GetString("Message_FirstBootBackup",this.culture));
				
				// Only opens the backup selection; FirstBoot is then written as true whether or
				// not the user finishes the backup.
				this.MenuRegWrite_Click(sender,e);

				try
				{
					((IRegValue)this.regPocketHand2["FirstBoot"]).Value = true;
					this.regPocketHand2["FirstBoot"].Write();
				}
				catch
				{
					MessageBox.Show(
						this.resMan.GetString("Message_RegWriteError",this.culture));
				}
			}

		}

		protected override void ScaleControl(System.Drawing.SizeF factor, System.Windows.Forms.BoundsSpecified specified)
		{
			// ここでは、単純に値をセットするだけとする
			this.scaleFactor = factor.Width;
			// With a factor of 2, the 32x32 large icons become 64x64 and the 16x16 small ones
			// 32x32, before any icon is loaded into them.
			this.IconImageList_Large.ImageSize = new Size((int)(this.IconImageList_Large.ImageSize.Width * this.scaleFactor),
				(int)(this.IconImageList_Large.ImageSize.Height * this.scaleFactor));
			this.IconImageList_Small.ImageSize = new Size((int)(this.IconImageList_Small.ImageSize.Width * this.scaleFactor),
				(int)(this.IconImageList_Small.ImageSize.Height * this.scaleFactor));
			base.ScaleControl(factor, specified);
		}

		private void PocketHand2_GotFocus(object sender, System.EventArgs e)
		{
			this.ModuleListView.Focus();
		}

		private void PocketHand2_Resize(object sender, System.EventArgs e)
		{
	
			// The form is forced to the full screen width and the working area height, and every
			// panel and the list view are then sized to match.
			this.ClientSize = new Size(Screen.PrimaryScreen.Bounds.Width,
				Screen.PrimaryScreen.WorkingArea.Height);

			int width = this.ClientSize.Width;
			int height = this.ClientSize.Height;

			this.Panel_About.Bounds =
				new Rectangle(0,
				0,
				width, height);

			this.Panel_Launcher.Bounds =
				new Rectangle(0,
				0,
				width, height);

			this.Panel_ModuleCheck.Bounds =
				new Rectangle(0,
				0,
				width, height);

			this.Panel_RegRead.Bounds =
				new Rectangle(0,
				0,
				width, height);

			this.ModuleListView.Bounds =
				new Rectangle(0,
				0,
				width, height);
		}

		private void ShowHelp(string anchor)
		{
			// An empty anchor opens the help file at "#main_contents"; otherwise e.g. anchor
			// "backup" opens "<help file>#backup".
			if(anchor.Equals(String.Empty))
			{
				Process.Start(ThisHelpViewerPath,
					ThisHelpFileName + "#main_contents", false);
			}
			else
			{
				Process.Start(ThisHelpViewerPath,
					ThisHelpFileName + "#" + anchor, false);
			}
		}

		private void MenuExit_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void MenuChange_About_Click(object sender, System.EventArgs e)
		{
			this.Panel_About.BringToFront();
		}

		private void MenuChange_Launcher_Click(object sender, System.EventArgs e)
		{
			this.Panel_Launcher.BringToFront();
		}

		private void MenuView_LargeIcons_Click(object sender, System.EventArgs e)
		{
			// The view is changed first; a failed registry write only shows a message and does not
			// undo it.
			this.ModuleListView.View = View.LargeIcon;
			try
			{
				((IRegValue)this.regPocketHand2["ViewDetails"]).Value = false;
				this.regPocketHand2["ViewDetails"].Write();
			}
			catch
			{
				MessageBox.Show(
					this.resMan.GetString("Message_RegWriteError",this.culture));
			}

		}

		private void MenuView_Details_Click(object sender, System.EventArgs e)
		{
			this.ModuleListView.View = View.Details;
			try
			{
				((IRegValue)this.regPocketHand2["ViewDetails"]).Value = true;
				this.regPocketHand2["ViewDetails"].Write();
			}
			catch
			{
				MessageBox.Show(
					this.resMan.GetString("Message_RegWriteError",this.culture));
			}
		}

		private void MenuRegWrite_Click(object sender, System.EventArgs e)
		{
			this.Panel_RegWrite_Initialize();
			this.Panel_RegWrite_Menu_Bind();
		}

		private void MenuRegRead_Click(object sender, System.EventArgs e)
		{
			// Initialization fails when no backup folder or no backup exists, and the panel is
			// then not shown.
			if(!this.Panel_RegRead_Initialize())
			{
				return;
			}
			this.Panel_RegRead_Menu_Bind();
		}

		private void HelpButton_Click(object sender, System.EventArgs e)
		{
			this.ShowHelp(String.Empty);
		}

		private void Panel_RegWrite_Initialize()
		{
			this.Progress_Counter = 0;
			this.Progress_Maximum = 0;
			this.Progress_Name = String.Empty;

			this.ModuleCheck_View.Nodes.Clear();

			this.ModuleInfoSaveRestoreList.Clear();
			// Modules marked NoBackup are left out; tree nodes are then added in the same order
			// and all checked, so node i maps to ModuleInfoSaveRestoreList[i].
			for(int i=0;i<ModuleInfoList.Count;i++)
			{
				ModuleInfo info = (ModuleInfo)ModuleInfoList[i];
				if(!info.NoBackup)
				{
					ModuleInfoSaveRestoreList.Add(info);
				}
			}


			for(int i=0;i<ModuleInfoSaveRestoreList.Count;i++)
			{
				this.ModuleCheck_View.Nodes.Add(
					((ModuleInfo)ModuleInfoSaveRestoreList[i]).Name);
			}

			for(int i=0;i<ModuleCheck_View.Nodes.Count;i++)
			{
				ModuleCheck_View.Nodes[i].Checked = true;
			}
			
		}

		private void Panel_RegWrite_Menu_Bind()
		{
			// Swaps in the check panel's menu and adds this mode's handlers; Unbind removes the
			// same handlers so the shared menu items do not also run the restore handlers.
			this.Menu = ModuleCheck_Menu;
			ModuleCheck_Menu_Cancel.Click +=
				new EventHandler(this.Panel_RegWrite_Menu_Cancel_Click);

			ModuleCheck_Menu_Next.Click +=
				new EventHandler(this.Panel_RegWrite_Menu_Next_Click);

			this.Panel_ModuleCheck.Show();
			this.Panel_ModuleCheck.BringToFront();
		}

		private void Panel_RegWrite_Menu_Unbind()
		{
			this.Menu = mainMenu1;
			ModuleCheck_Menu_Cancel.Click -=
				new EventHandler(this.Panel_RegWrite_Menu_Cancel_Click);

			ModuleCheck_Menu_Next.Click -=
				new EventHandler(this.Panel_RegWrite_Menu_Next_Click);

			this.Panel_ModuleCheck.Hide();
		}
 
		private void Panel_RegWrite_Menu_Next_Click(object sender, System.EventArgs e)
		{
	
			ModuleInfo[] modules = this.Get_RegWrite_Modules();

			// A rejected selection or a No answer returns without unbinding, so the user stays on
			// the check panel.
			if(modules.Length < 1)
			{
				MessageBox.Show(
					this.resMan.GetString("Message_SelectBackupModules",this.culture));
				return;
			}

			// Button2 makes No the default answer.
			if(MessageBox.Show(
				this.resMan.GetString("Message_ConfirmRegWrite",this.culture),
				this.resMan.GetString("Select",this.culture),
				MessageBoxButtons.YesNo,
				MessageBoxIcon.Question,MessageBoxDefaultButton.Button2)
				== DialogResult.No)
			{
				return;
			}

			if(this.RegFileWrite(modules,this.ThisBackupDir))
			{
				MessageBox.Show(
					this.resMan.GetString("Message_BackupEnd",this.culture));
			}
			else
			{
				MessageBox.Show(
					this.resMan.GetString("Message_BackupFail",this.culture));
			}

			this.Panel_RegWrite_Menu_Unbind();
		}

		private void Panel_RegWrite_Menu_Cancel_Click(object sender, System.EventArgs e)
		{
			this.Panel_RegWrite_Menu_Unbind();
		}

		private ModuleInfo[] Get_RegWrite_Modules()
		{
			ArrayList modulesInfo = new ArrayList();
			for(int i=0; i<ModuleCheck_View.Nodes.Count;i++)
			{
				if(ModuleCheck_View.Nodes[i].Checked)
				{
					// Relies on node i matching ModuleInfoSaveRestoreList[i], as built in
					// Panel_RegWrite_Initialize.
					modulesInfo.Add(ModuleInfoSaveRestoreList[i]);
				}
			}

			return (ModuleInfo[])modulesInfo.ToArray(typeof(ModuleInfo));
		}





		private bool Panel_RegRead_Initialize()
		{
			this.Progress_Counter = 0;
			this.Progress_Maximum = 0;
			this.Progress_Name = String.Empty;

			this.ModuleCheck_View.Nodes.Clear();

			if(!Directory.Exists(this.ThisBackupDir))
			{
				MessageBox.Show(
					this.resMan.GetString("Message_BackupDataFolderNotFound",this.culture)
					+ ThisBackupDir);
				return false;
			}

			// Only subfolders whose names contain a dash are listed, such as the names
			// MakeFolderName produces.
			string[] backupFolderPaths = Directory.GetDirectories(this.ThisBackupDir,"*-*");
			Array.Sort(backupFolderPaths);

			if(backupFolderPaths.Length < 1)
			{
				MessageBox.Show(
					this.resMan.GetString("Message_BackupDataNotFound",this.culture));
				return false;
			}

			// Folder names come from MakeFolderName as yyyyMMdd-HHmmss, so walking the sorted
			// array backwards lists the newest backup first.
			for(int i=backupFolderPaths.Length-1;i>-1;i--)
			{
				this.ModuleCheck_View.Nodes.Add(
					Path.GetFileName(backupFolderPaths[i]));
			}

			return true;
		}

		private void Panel_RegRead_Menu_Bind()
		{
			this.Menu = ModuleCheck_Menu;
			ModuleCheck_Menu_Cancel.Click +=
				new EventHandler(this.Panel_RegRead_Menu_Cancel_Click);

			ModuleCheck_Menu_Next.Click +=
				new EventHandler(this.Panel_RegRead_Menu_Next_Click);

			// AfterCheck is hooked only in restore mode, so that one backup folder is chosen,
			// while backup mode allows many checked modules.
			ModuleCheck_View.AfterCheck +=
				new TreeViewEventHandler(this.ModuleCheck_View_RegRead_AfterCheck);

			this.Panel_ModuleCheck.Show();
			this.Panel_ModuleCheck.BringToFront();
		}

		private void Panel_RegRead_Menu_Unbind()
		{
			this.Menu = mainMenu1;
			ModuleCheck_Menu_Cancel.Click -=
				new EventHandler(this.Panel_RegRead_Menu_Cancel_Click);

			ModuleCheck_Menu_Next.Click -=
				new EventHandler(this.Panel_RegRead_Menu_Next_Click);

			ModuleCheck_View.AfterCheck -=
				new TreeViewEventHandler(this.ModuleCheck_View_RegRead_AfterCheck);
			this.Panel_ModuleCheck.Hide();

			// Runs after the panel is hidden, so the reset question appears over the main view.
			if(this.ResetNoticeFlag)
			{
				if(MessageBox.Show(
					this.resMan.GetString("Message_ConfirmReset",this.culture),
					this.resMan.GetString("Select",this.culture),
					MessageBoxButtons.YesNo,
					MessageBoxIcon.Question,MessageBoxDefaultButton.Button2)
					== DialogResult.Yes)
				{
					if(!HWCtrl.SoftwareReset())
					{
						MessageBox.Show(
							this.resMan.GetString("Message_ResetError",this.culture));
					}
				}
				// Asked once per restore: a later restore that fails does not ask again.
				this.ResetNoticeFlag = false;
			}
		}

		private void Panel_RegRead_Menu_Next_Click(object sender, System.EventArgs e)
		{
			bool anyChecked = false;
			int i;
			for(i=0; i<ModuleCheck_View.Nodes.Count;i++)
			{
				if(ModuleCheck_View.Nodes[i].Checked) anyChecked = true;
			}
			if(anyChecked == false)
			{
				MessageBox.Show(
					this.resMan.GetString("Message_SelectReadModules",this.culture));
				return;
			}

			if(MessageBox.Show(
				this.resMan.GetString("Message_ConfirmRegRead",this.culture),
				this.resMan.GetString("Select",this.culture),
				MessageBoxButtons.YesNo,
				MessageBoxIcon.Question,MessageBoxDefaultButton.Button2)
				== DialogResult.No)
			{
				return;
			}

			// The tree here lists backup folders, not modules, so the first checked node's text is
			// the folder name to restore from.
			string backupSubFolderPath =
				Path.Combine(this.ThisBackupDir,this.Get_RegRead_CheckedPath());

			// Passes every known module, including NoBackup ones; RegFileRead loads only those
			// that have a .reg file in the folder.
			if(this.RegFileRead(
				(ModuleInfo[])ModuleInfoList.ToArray(typeof(ModuleInfo)),
				backupSubFolderPath))
			{
				MessageBox.Show(
					this.resMan.GetString("Message_RestoreEnd",this.culture));
				// Only a successful restore arms the reset question asked in
				// Panel_RegRead_Menu_Unbind.
				this.ResetNoticeFlag = true;
			}
			else
			{
				MessageBox.Show(
					this.resMan.GetString("Message_RestoreFail",this.culture));
			}
			this.Panel_RegRead_Menu_Unbind();
		}

		private void Panel_RegRead_Menu_Cancel_Click(object sender, System.EventArgs e)
		{
			this.ResetNoticeFlag = false;
			this.Panel_RegRead_Menu_Unbind();
		}

		private void ModuleCheck_View_RegRead_AfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			TreeNode node = e.Node;

			// Unchecking the other nodes fires AfterCheck again for each of them; those nested
			// calls see an unchecked node and stop, so only the clicked node stays checked.
			if(!node.Checked) return;
			for(int i=0;i<this.ModuleCheck_View.Nodes.Count;i++)
			{
				if(!this.ModuleCheck_View.Nodes[i].Equals(node))
				{
					this.ModuleCheck_View.Nodes[i].Checked = false;
				}
			}
		}

		private string Get_RegRead_CheckedPath()
		{
			for(int i=0;i<this.ModuleCheck_View.Nodes.Count;i++)
			{
				if(this.ModuleCheck_View.Nodes[i].Checked)	 
				{
					return ModuleCheck_View.Nodes[i].Text;
				}
			}
			
			// Reached only if nothing is checked; the caller checks this first.
			return String.Empty;
		}

		private bool RegFileWrite(ModuleInfo[] modules,string folderPath)
		{
			if(!Directory.Exists(folderPath))
			{
				try
				{
					Directory.CreateDirectory(folderPath);
				}
				catch
				{
					MessageBox.Show("Folder create error : " + folderPath);
					return false;
				}
			}
			
			// Each backup goes into a new timestamped subfolder, so earlier backups are not
			// overwritten.
			folderPath = Path.Combine(folderPath,this.MakeFolderName());
			
			try
			{
				Directory.CreateDirectory(folderPath);
			}
			catch
			{
				MessageBox.Show("Sub folder create error : " + folderPath);
				return false;
			}
			
			// Set before the loop so the counter never passes the maximum.
			this.Progress_Maximum = modules.Length;
			// A module that cannot be started does not stop the others, but fails the backup.
			bool ret = true;

			for(int i=0;i<modules.Length;i++)
			{
				string filePath = Path.Combine(folderPath , modules[i].Name);
				this.Progress_Name = modules[i].Name;
				// Each module receives -save and a quoted path named after the module, e.g. module
				// "Mail" gives -save "<folder>\Mail.reg".
				if(!Process.Start(modules[i].Path,"-save \""
					+ filePath + ".reg\"",true)) ret = false;
				this.Progress_Counter = i+1;
			}
			
			return ret;
		}

		private bool RegFileRead(ModuleInfo[] modules,string folderPath)
		{
			ArrayList execModules
				= new ArrayList(modules.Length);

			string filePath = String.Empty;
			for(int i=0;i<modules.Length;i++)
			{
				filePath = Path.Combine(folderPath , modules[i].Name) + ".reg";
				// Modules with no file in this backup are skipped and do not count toward the
				// progress maximum.
				if(File.Exists(filePath))
				{
					execModules.Add(modules[i]);
				}
			}

			this.Progress_Maximum = execModules.Count;
			// As in RegFileWrite, a module that cannot be started fails the restore.
			bool ret = true;

			for(int i=0;i<execModules.Count;i++)
			{
				this.Progress_Name = ((ModuleInfo)execModules[i]).Name;
				// Same path rule as RegFileWrite, with -load in place of -save.
				if(!Process.Start(((ModuleInfo)execModules[i]).Path,"-load \""
					+ Path.Combine(folderPath , ((ModuleInfo)execModules[i]).Name)
					+ ".reg\"",true)) ret = false;
				this.Progress_Counter = i+1;
			}

			return ret;
		}

		private string MakeFolderName()
		{
			// Example: 3 March 2024 at 09:05:07 gives "20240303-090507". DateTime.Now is read
			// once, so every part comes from the same moment.
			DateTime now = DateTime.Now;
			return	now.Year.ToString("d4") +
				now.Month.ToString("d2")	+
				now.Day.ToString("d2")		+
				"-"										+ 
				now.Hour.ToString("d2")	+
				now.Minute.ToString("d2")	+
				now.Second.ToString("d2");
		}

		private void MenuCTLSet_Click(object sender, System.EventArgs e)
		{
			if(MessageBox.Show(
				this.resMan.GetString("Confirm_ShortCutToCTLSet",this.culture),
				this.resMan.GetString("Select",this.culture),
				MessageBoxButtons.YesNo,
				MessageBoxIcon.Question,MessageBoxDefaultButton.Button2)
				== DialogResult.Yes)
			{
				string startupFolderPath =
					SHFolderInfo.GetSpecialFolderPath(SHFolderInfo.SpecialFolderType.Startup);

				try
				{
					// CreateText replaces an existing shortcut of the same name.
					StreamWriter shortcutWriter =
						File.CreateText(Path.Combine(startupFolderPath,"CTLSet.lnk"));
		
					// The shortcut file is written as plain text in the form
					// "<length>#\"<path>\"", the length counting the quoted path.
					string shortcutLine = "\""
						+ Path.Combine(Path.GetDirectoryName(this.ThisFullPath),"CTLSet.exe")
						+ "\"";
					// Example: the quoted path "\A\CTLSet.exe" is 15 characters, giving
					// 15#"\A\CTLSet.exe".
					shortcutLine = shortcutLine.Length + "#" + shortcutLine;
		
					shortcutWriter.Write(shortcutLine);

					shortcutWriter.Close();

					MessageBox.Show(
						this.resMan.GetString("Message_SuccessShortCutToCTLSet",this.culture));
				}
				catch
				{
					MessageBox.Show(
						this.resMan.GetString("Message_FailShortCutToCTLSet",this.culture));
				}
			}
		}

		private void MenuDeleteHistory_Click(object sender, System.EventArgs e)
		{
			if(MessageBox.Show(
				this.resMan.GetString("Confirm_DeleteProgramHistory",this.culture),
				this.resMan.GetString("Select",this.culture),
				MessageBoxButtons.YesNo,
				MessageBoxIcon.Question,MessageBoxDefaultButton.Button2)
				== DialogResult.Yes)
			{
				// The helper is expected in the executable's folder; a false result counts as
				// failure.
				if(!SybeVo.Diagnostics.Process.Start(
					Path.Combine(this.ThisWorkDir,"DeleteHistory.exe"),String.Empty,true))
				{
					MessageBox.Show(
						this.resMan.GetString("Message_FailDeleteProgramHistory",this.culture));
					return;
				}
				MessageBox.Show(
					this.resMan.GetString("Message_SuccessDeleteProgramHistory",this.culture));
			}

		}

		#region " Private Class "

		/// <summary>
		/// モジュール情報格納クラス
		/// </summary>

		private class ModuleInfo
		{
			/// <summary>
			/// Fields default to empty strings so the empty checks in the match methods and in
			/// ModuleListView_ItemActivate apply when an element is absent.
			/// </summary>
			public string Name = String.Empty;
			public string Description = String.Empty;
			public string ProgName = String.Empty;
			public string Args = String.Empty;
			public string Path = String.Empty;
			public string Culture = String.Empty;
			public string OEMInfo = String.Empty;
			public bool NoBackup = false;

			public bool IsMatchCulture()
			{
				// An empty pattern matches every culture; otherwise the text is a regular
				// expression tested against the culture name, e.g. "^ja" matches "ja-JP". Without
				// anchors, a match anywhere in the name is enough.
				if(Culture.Equals(String.Empty)) return true;

				CultureInfo culture = System.Globalization.CultureInfo.CurrentCulture;
				return (Regex.IsMatch(culture.Name,Culture));
			}

			public bool IsMatchOEMInfo()
			{
				if(OEMInfo.Equals(String.Empty)) return true;
				
				// Same rule as IsMatchCulture, tested against the device's OEM string.
				return Regex.IsMatch(PlatformInfo.GetOEMInfo(),OEMInfo);
			}
		}

		#endregion" Private Class "

		private void MenuSoftwareReset_Click(object sender, System.EventArgs e)
		{
			// Shares the confirmation text with the reset offered after a restore.
			if(MessageBox.Show(
				this.resMan.GetString("Message_ConfirmReset",this.culture),
				this.resMan.GetString("Select",this.culture),
				MessageBoxButtons.YesNo,
				MessageBoxIcon.Question,MessageBoxDefaultButton.Button2)
				== DialogResult.Yes)
			{
				HWCtrl.SoftwareReset();
			}
		}
	}
}
