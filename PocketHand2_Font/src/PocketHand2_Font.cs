 /*
  * A settings form that edits font-related registry values on the device: the glyph cache size,
  * two ClearType flags, the name, height, weight and italic flag of three system fonts, the button
  * font weight, and the font link entries. Each value is a RegistryValue kept in rvc under a short
  * key, with a default for when the registry lacks it. RegDefine creates the branches and rvc,
  * RegGet fills rvc, and FormBind copies rvc into the controls, so RegDefine must run before the
  * other two. Control handlers write single values back and raise ResetNoticeFlag. RegFileWrite
  * and RegFileRead point the same branches at a file for a while and always restore the live
  * registry accessors.
  */
 using System;
using System.Drawing;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;
using System.Threading;
using System.Reflection;
using System.Resources;
using SybeVo.Windows.Forms;
using SybeVo.Win32.EasyReg;
using StringConverter = SybeVo.Win32.EasyReg.StringConverter;

namespace PocketHand2
{
	/// <summary>
	/// Four panels share location (0,0) and size 240x268, so each menu handler picks the visible
	/// page with BringToFront rather than by hiding the others.
	/// </summary>
	public class PocketHand2_Font : PocketHand2_Form
	{
		#region 変数宣言部

		#region Form 部品

		// Forms 変数の定義
		private System.Windows.Forms.Panel Panel_About;
		private System.Windows.Forms.Label About_ThisAuthor;
		private System.Windows.Forms.Label About_IconAuthor;
		private System.Windows.Forms.Label About_IconThanx;
		private System.Windows.Forms.Label About_ThisCorpration;
		private System.Windows.Forms.Button HelpButton;
		private System.Windows.Forms.Label About_ThisVersion;
		private System.Windows.Forms.Label About_ThisName;
		private System.Windows.Forms.Panel Panel_Font;
		private System.Windows.Forms.Panel Panel_SysFont;
		private System.Windows.Forms.Panel Panel_FontLink;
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
		private System.Windows.Forms.MenuItem MenuFont;
		private System.Windows.Forms.Label ClearType_Label;
		private System.Windows.Forms.Label GLYPHCACHE_Label;
		private System.Windows.Forms.NumericUpDown GLYPHCACHE;
		private System.Windows.Forms.CheckBox OffOnRotation;
		private System.Windows.Forms.CheckBox NoClearType;
		private System.Windows.Forms.NumericUpDown SysFont_Button_Width;
		private System.Windows.Forms.Label SysFont_Button_Label;
		private System.Windows.Forms.CheckBox SysFont_Italic;
		private System.Windows.Forms.NumericUpDown SysFont_Width;
		private System.Windows.Forms.NumericUpDown SysFont_Height;
		private System.Windows.Forms.TextBox SysFont_Name;
		private System.Windows.Forms.Label SysFont_Width_Label;
		private System.Windows.Forms.Label SysFont_Height_Label;
		private System.Windows.Forms.Label SysFont_Name_Label;
		private System.Windows.Forms.ComboBox SysFont_Selector;
		private System.Windows.Forms.Label SysFont_Label;
		private System.Windows.Forms.MenuItem MenuSysFont;
		private System.Windows.Forms.MenuItem MenuFontLink;
		private System.Windows.Forms.Button FontLink_SetAllFont;
		private System.Windows.Forms.TextBox FontLink_LinkTo_Style;
		private System.Windows.Forms.TextBox FontLink_LinkTo_Path;
		private System.Windows.Forms.Label FontLink_LinkTo_Style_Label;
		private System.Windows.Forms.Label FontLink_LinkTo_Path_Label;
		private System.Windows.Forms.Label FontLink_LinkTo_Label;
		private System.Windows.Forms.Label FontLink_Selector_Label;
		private System.Windows.Forms.ComboBox FontLink_Selector;
		private System.Windows.Forms.Label FontLink_Label;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.RadioButton GLYPHCACHE_16K;
		private System.Windows.Forms.RadioButton GLYPHCACHE_4M;
		private System.Windows.Forms.RadioButton GLYPHCACHE_2M;
		private System.Windows.Forms.RadioButton GLYPHCACHE_1M;
		private System.Windows.Forms.RadioButton GLYPHCACHE_128K;
		private System.Windows.Forms.RadioButton GLYPHCACHE_32K;
		private System.Windows.Forms.TextBox GLYPHCACHE_Guess_MEM_Remains;
		private System.Windows.Forms.Label GLYPHCACHE_Guess_MEM_Remains_Label;
		private System.Windows.Forms.Label GLYPHCACHE_MEM_Unit_Lable;
		private System.Windows.Forms.Label GLYPHCACHE_Guess_MEM_Remains_Unit_Label;
		private System.Windows.Forms.PictureBox SysFont_Help;
		private System.Windows.Forms.PictureBox NoClearType_Help;
		private System.Windows.Forms.PictureBox GLYPHCACHE_Help;
		private System.Windows.Forms.PictureBox FontLink_Help;
		private System.Windows.Forms.PictureBox FontLink_BrowseButton;
		private System.Windows.Forms.PictureBox SysFont_BrowseButton;
		private System.Windows.Forms.MainMenu mainMenu1;

		#endregion
		
		private static Mutex _mutex;		// Mutex
		private SybeVo.Windows.Forms.FontDialog fd;	// システムフォントダイアログ

		#region レジストリ管理系
		/// <summary>
		/// This is the only accessor that RegFileWrite and RegFileRead redirect through its Facade
		/// property. It starts on the live registry facade and is set back to it after each file
		/// operation.
		/// </summary>
		private FontLinkAccessor fa = new FontLinkAccessor(RegTreeFacade.GetInstance());

		// registry_data class
		private SybeVo.Win32.EasyReg.RegBranch regGLYPHCACHE;
		/// <summary>
		/// Each branch field points at one registry key and is assigned in RegDefine. All are null
		/// until then, so RegGet, FormBind and the file methods depend on RegDefine having run.
		/// </summary>
		private SybeVo.Win32.EasyReg.RegBranch regNoClearType;
		private SybeVo.Win32.EasyReg.RegBranch regOffOnRotation;
		/// <summary>
		/// This is the only branch built with fa instead of RegTreeAccessor. That is why the file
		/// methods swap fa.Facade rather than its TreeAccessor.
		/// </summary>
		private SybeVo.Win32.EasyReg.RegBranch regFontLink;
		private SybeVo.Win32.EasyReg.RegBranch regSysFnt;
		private SybeVo.Win32.EasyReg.RegBranch regPopFnt;
		private SybeVo.Win32.EasyReg.RegBranch regBarFnt;
		private SybeVo.Win32.EasyReg.RegBranch regButton;

		// Mods
		private string regValueSysFont_Name;
		/// <summary>
		/// The SysFont key fields, together with the name field above, hold the rvc keys of
		/// whichever font SysFont_Selector has chosen. The SysFont handlers write through these
		/// keys, so they must be set before any of those handlers runs.
		/// </summary>
		private string regValueSysFont_Height;
		private string regValueSysFont_Width;
		private string regValueSysFont_Italic;
		/// <summary>
		/// Holds the rvc key of the font link selected in FontLink_Selector, taken from the item
		/// text. The path and style handlers write to this key.
		/// </summary>
		private string regValueFontLink;

		#endregion

		#endregion
		
		#region コンストラクタ・メイン

		/// <summary>
		/// In window mode the constructor does the whole setup. If the resources fail or there are
		/// exactly two arguments, it returns early and leaves the controls unbuilt.
		/// </summary>
		public PocketHand2_Font(string[] argv)
		{
			GetThisPath();
			// GetInfo reads ThisFullPath for the file date and fills the name, version, culture
			// and token fields that FormInitialize later shows.
			GetInfo();

			// The culture is captured once here. Every later resMan.GetString call in the form
			// passes this same value.
			culture = CultureInfo.CurrentCulture;
			try
			{
				// Reading "Text" checks that the satellite resources load. If they do not, the
				// form is never built and Main skips Application.Run.
				resMan = new ResourceManager("PocketHand2_Font.PocketHand2_Font", this.GetType().Assembly);
				resMan.GetString("Text", culture);
			}
			catch
			{
				this.CommandLineMode = true;
				MessageBox.Show("Can't load Language Satellite assembly.\n\nCurrent Culture : " + culture.ToString());
				// Returning here skips InitializeComponent, so no control exists. CommandLineMode
				// is what keeps Main from running the empty form.
				return;
			}

			// Two arguments run the tool without a window, and CommandLineMode stops Main from
			// showing the form.
			if(argv.Length == 2)
			{
				this.CommandLineMode = true;
				// After CommandLine returns, the form is never built or shown.
				CommandLine(argv);
				return;
			}

			// InitializeComponent has to come first, because FormInitialize fills the label and
			// combo box it creates.
			InitializeComponent();
			FormInitialize();
			// The font dialog is created only in window mode. The two browse handlers are its only
			// users.
			fd = new SybeVo.Windows.Forms.FontDialog();
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// No resources of its own are released here; the call passes straight on to the base
			// form.
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード 

		// Form Design
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PocketHand2_Font));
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
			this.MenuFont = new System.Windows.Forms.MenuItem();
			this.MenuFontLink = new System.Windows.Forms.MenuItem();
			this.MenuSysFont = new System.Windows.Forms.MenuItem();
			this.Panel_Font = new System.Windows.Forms.Panel();
			this.GLYPHCACHE_Label = new System.Windows.Forms.Label();
			this.GLYPHCACHE = new System.Windows.Forms.NumericUpDown();
			this.GLYPHCACHE_16K = new System.Windows.Forms.RadioButton();
			this.GLYPHCACHE_32K = new System.Windows.Forms.RadioButton();
			this.GLYPHCACHE_128K = new System.Windows.Forms.RadioButton();
			this.GLYPHCACHE_1M = new System.Windows.Forms.RadioButton();
			this.GLYPHCACHE_2M = new System.Windows.Forms.RadioButton();
			this.GLYPHCACHE_4M = new System.Windows.Forms.RadioButton();
			this.GLYPHCACHE_Help = new System.Windows.Forms.PictureBox();
			this.GLYPHCACHE_Guess_MEM_Remains_Unit_Label = new System.Windows.Forms.Label();
			this.GLYPHCACHE_MEM_Unit_Lable = new System.Windows.Forms.Label();
			this.GLYPHCACHE_Guess_MEM_Remains_Label = new System.Windows.Forms.Label();
			this.GLYPHCACHE_Guess_MEM_Remains = new System.Windows.Forms.TextBox();
			this.ClearType_Label = new System.Windows.Forms.Label();
			this.NoClearType = new System.Windows.Forms.CheckBox();
			this.NoClearType_Help = new System.Windows.Forms.PictureBox();
			this.OffOnRotation = new System.Windows.Forms.CheckBox();
			this.Panel_FontLink = new System.Windows.Forms.Panel();
			this.FontLink_Label = new System.Windows.Forms.Label();
			this.FontLink_Selector = new System.Windows.Forms.ComboBox();
			this.FontLink_Selector_Label = new System.Windows.Forms.Label();
			this.FontLink_BrowseButton = new System.Windows.Forms.PictureBox();
			this.FontLink_Help = new System.Windows.Forms.PictureBox();
			this.FontLink_LinkTo_Label = new System.Windows.Forms.Label();
			this.FontLink_LinkTo_Path = new System.Windows.Forms.TextBox();
			this.FontLink_LinkTo_Path_Label = new System.Windows.Forms.Label();
			this.FontLink_LinkTo_Style = new System.Windows.Forms.TextBox();
			this.FontLink_LinkTo_Style_Label = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.FontLink_SetAllFont = new System.Windows.Forms.Button();
			this.Panel_SysFont = new System.Windows.Forms.Panel();
			this.SysFont_Selector = new System.Windows.Forms.ComboBox();
			this.SysFont_Label = new System.Windows.Forms.Label();
			this.SysFont_BrowseButton = new System.Windows.Forms.PictureBox();
			this.SysFont_Help = new System.Windows.Forms.PictureBox();
			this.SysFont_Name = new System.Windows.Forms.TextBox();
			this.SysFont_Height = new System.Windows.Forms.NumericUpDown();
			this.SysFont_Height_Label = new System.Windows.Forms.Label();
			this.SysFont_Width = new System.Windows.Forms.NumericUpDown();
			this.SysFont_Width_Label = new System.Windows.Forms.Label();
			this.SysFont_Italic = new System.Windows.Forms.CheckBox();
			this.SysFont_Name_Label = new System.Windows.Forms.Label();
			this.SysFont_Button_Width = new System.Windows.Forms.NumericUpDown();
			this.SysFont_Button_Label = new System.Windows.Forms.Label();
			this.Panel_About = new System.Windows.Forms.Panel();
			this.About_ThisAuthor = new System.Windows.Forms.Label();
			this.About_IconAuthor = new System.Windows.Forms.Label();
			this.About_IconThanx = new System.Windows.Forms.Label();
			this.About_ThisCorpration = new System.Windows.Forms.Label();
			this.HelpButton = new System.Windows.Forms.Button();
			this.About_ThisVersion = new System.Windows.Forms.Label();
			this.About_ThisName = new System.Windows.Forms.Label();
			this.Panel_Font.SuspendLayout();
			this.Panel_FontLink.SuspendLayout();
			this.Panel_SysFont.SuspendLayout();
			this.Panel_About.SuspendLayout();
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
			this.MenuChange_About.Click += new System.EventHandler(MenuChange_About_Click);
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
			this.MenuMenu.MenuItems.Add(this.MenuFont);
			this.MenuMenu.MenuItems.Add(this.MenuFontLink);
			this.MenuMenu.MenuItems.Add(this.MenuSysFont);
			this.MenuMenu.Text = "メニュー";
			// 
			// MenuFont
			// 
			this.MenuFont.Text = "フォント";
			this.MenuFont.Click += new System.EventHandler(MenuFont_Click);
			// 
			// MenuFontLink
			// 
			this.MenuFontLink.Text = "フォントリンク";
			this.MenuFontLink.Click += new System.EventHandler(MenuFontLink_Click);
			// 
			// MenuSysFont
			// 
			this.MenuSysFont.Text = "システムフォント";
			this.MenuSysFont.Click += new System.EventHandler(MenuSysFont_Click);
			// 
			// Panel_Font
			// 
			this.Panel_Font.Controls.Add(this.GLYPHCACHE_Label);
			this.Panel_Font.Controls.Add(this.GLYPHCACHE);
			this.Panel_Font.Controls.Add(this.GLYPHCACHE_16K);
			this.Panel_Font.Controls.Add(this.GLYPHCACHE_32K);
			this.Panel_Font.Controls.Add(this.GLYPHCACHE_128K);
			this.Panel_Font.Controls.Add(this.GLYPHCACHE_1M);
			this.Panel_Font.Controls.Add(this.GLYPHCACHE_2M);
			this.Panel_Font.Controls.Add(this.GLYPHCACHE_4M);
			this.Panel_Font.Controls.Add(this.GLYPHCACHE_Help);
			this.Panel_Font.Controls.Add(this.GLYPHCACHE_Guess_MEM_Remains_Unit_Label);
			this.Panel_Font.Controls.Add(this.GLYPHCACHE_MEM_Unit_Lable);
			this.Panel_Font.Controls.Add(this.GLYPHCACHE_Guess_MEM_Remains_Label);
			this.Panel_Font.Controls.Add(this.GLYPHCACHE_Guess_MEM_Remains);
			this.Panel_Font.Controls.Add(this.ClearType_Label);
			this.Panel_Font.Controls.Add(this.NoClearType);
			this.Panel_Font.Controls.Add(this.NoClearType_Help);
			this.Panel_Font.Controls.Add(this.OffOnRotation);
			this.Panel_Font.Location = new System.Drawing.Point(0, 0);
			this.Panel_Font.Name = "Panel_Font";
			this.Panel_Font.Size = new System.Drawing.Size(240, 268);
			// 
			// GLYPHCACHE_Label
			// 
			this.GLYPHCACHE_Label.Location = new System.Drawing.Point(12, 17);
			this.GLYPHCACHE_Label.Name = "GLYPHCACHE_Label";
			this.GLYPHCACHE_Label.Size = new System.Drawing.Size(161, 20);
			this.GLYPHCACHE_Label.Text = "フォントキャッシュサイズ";
			// 
			// GLYPHCACHE
			// 
			this.GLYPHCACHE.Location = new System.Drawing.Point(53, 40);
			this.GLYPHCACHE.Maximum = new System.Decimal(new int[] {
			8192,
			0,
			0,
			0});
			this.GLYPHCACHE.Name = "GLYPHCACHE";
			this.GLYPHCACHE.ReadOnly = true;
			this.GLYPHCACHE.Size = new System.Drawing.Size(81, 22);
			this.GLYPHCACHE.TabIndex = 1;
			this.GLYPHCACHE.ValueChanged += new System.EventHandler(this.GLYPHCACHE_ValueChanged);
			// 
			// GLYPHCACHE_16K
			// 
			this.GLYPHCACHE_16K.Location = new System.Drawing.Point(22, 69);
			this.GLYPHCACHE_16K.Name = "GLYPHCACHE_16K";
			this.GLYPHCACHE_16K.Size = new System.Drawing.Size(61, 20);
			this.GLYPHCACHE_16K.TabIndex = 2;
			this.GLYPHCACHE_16K.Text = "16K";
			this.GLYPHCACHE_16K.Click += new System.EventHandler(this.GLYPHCACHE_16K_Click);
			// 
			// GLYPHCACHE_32K
			// 
			this.GLYPHCACHE_32K.Location = new System.Drawing.Point(94, 69);
			this.GLYPHCACHE_32K.Name = "GLYPHCACHE_32K";
			this.GLYPHCACHE_32K.Size = new System.Drawing.Size(61, 20);
			this.GLYPHCACHE_32K.TabIndex = 3;
			this.GLYPHCACHE_32K.Text = "32K";
			this.GLYPHCACHE_32K.Click += new System.EventHandler(this.GLYPHCACHE_32K_Click);
			// 
			// GLYPHCACHE_128K
			// 
			this.GLYPHCACHE_128K.Location = new System.Drawing.Point(161, 69);
			this.GLYPHCACHE_128K.Name = "GLYPHCACHE_128K";
			this.GLYPHCACHE_128K.Size = new System.Drawing.Size(61, 20);
			this.GLYPHCACHE_128K.TabIndex = 4;
			this.GLYPHCACHE_128K.Text = "128K";
			this.GLYPHCACHE_128K.Click += new System.EventHandler(this.GLYPHCACHE_128K_Click);
			// 
			// GLYPHCACHE_1M
			// 
			this.GLYPHCACHE_1M.Location = new System.Drawing.Point(22, 92);
			this.GLYPHCACHE_1M.Name = "GLYPHCACHE_1M";
			this.GLYPHCACHE_1M.Size = new System.Drawing.Size(61, 20);
			this.GLYPHCACHE_1M.TabIndex = 5;
			this.GLYPHCACHE_1M.Text = "1M";
			this.GLYPHCACHE_1M.Click += new System.EventHandler(this.GLYPHCACHE_1M_Click);
			// 
			// GLYPHCACHE_2M
			// 
			this.GLYPHCACHE_2M.Location = new System.Drawing.Point(94, 92);
			this.GLYPHCACHE_2M.Name = "GLYPHCACHE_2M";
			this.GLYPHCACHE_2M.Size = new System.Drawing.Size(61, 20);
			this.GLYPHCACHE_2M.TabIndex = 6;
			this.GLYPHCACHE_2M.Text = "2M";
			this.GLYPHCACHE_2M.Click += new System.EventHandler(this.GLYPHCACHE_2M_Click);
			// 
			// GLYPHCACHE_4M
			// 
			this.GLYPHCACHE_4M.Location = new System.Drawing.Point(161, 92);
			this.GLYPHCACHE_4M.Name = "GLYPHCACHE_4M";
			this.GLYPHCACHE_4M.Size = new System.Drawing.Size(61, 20);
			this.GLYPHCACHE_4M.TabIndex = 7;
			this.GLYPHCACHE_4M.Text = "4M";
			this.GLYPHCACHE_4M.Click += new System.EventHandler(this.GLYPHCACHE_4M_Click);
			// 
			// GLYPHCACHE_Help
			// 
			this.GLYPHCACHE_Help.Image = ((System.Drawing.Image)(resources.GetObject("GLYPHCACHE_Help.Image")));
			this.GLYPHCACHE_Help.Location = new System.Drawing.Point(210, 17);
			this.GLYPHCACHE_Help.Name = "GLYPHCACHE_Help";
			this.GLYPHCACHE_Help.Size = new System.Drawing.Size(16, 16);
			this.GLYPHCACHE_Help.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.GLYPHCACHE_Help.Click += new System.EventHandler(this.GLYPHCACHE_Help_Click);
			// 
			// GLYPHCACHE_Guess_MEM_Remains_Unit_Label
			// 
			this.GLYPHCACHE_Guess_MEM_Remains_Unit_Label.Location = new System.Drawing.Point(190, 122);
			this.GLYPHCACHE_Guess_MEM_Remains_Unit_Label.Name = "GLYPHCACHE_Guess_MEM_Remains_Unit_Label";
			this.GLYPHCACHE_Guess_MEM_Remains_Unit_Label.Size = new System.Drawing.Size(39, 20);
			this.GLYPHCACHE_Guess_MEM_Remains_Unit_Label.Text = "MB";
			// 
			// GLYPHCACHE_MEM_Unit_Lable
			// 
			this.GLYPHCACHE_MEM_Unit_Lable.Location = new System.Drawing.Point(141, 45);
			this.GLYPHCACHE_MEM_Unit_Lable.Name = "GLYPHCACHE_MEM_Unit_Lable";
			this.GLYPHCACHE_MEM_Unit_Lable.Size = new System.Drawing.Size(39, 20);
			this.GLYPHCACHE_MEM_Unit_Lable.Text = "KB";
			// 
			// GLYPHCACHE_Guess_MEM_Remains_Label
			// 
			this.GLYPHCACHE_Guess_MEM_Remains_Label.Location = new System.Drawing.Point(21, 121);
			this.GLYPHCACHE_Guess_MEM_Remains_Label.Name = "GLYPHCACHE_Guess_MEM_Remains_Label";
			this.GLYPHCACHE_Guess_MEM_Remains_Label.Size = new System.Drawing.Size(106, 20);
			this.GLYPHCACHE_Guess_MEM_Remains_Label.Text = "空メモリ予測";
			this.GLYPHCACHE_Guess_MEM_Remains_Label.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// GLYPHCACHE_Guess_MEM_Remains
			// 
			this.GLYPHCACHE_Guess_MEM_Remains.Location = new System.Drawing.Point(128, 118);
			this.GLYPHCACHE_Guess_MEM_Remains.Name = "GLYPHCACHE_Guess_MEM_Remains";
			this.GLYPHCACHE_Guess_MEM_Remains.ReadOnly = true;
			this.GLYPHCACHE_Guess_MEM_Remains.Size = new System.Drawing.Size(61, 21);
			this.GLYPHCACHE_Guess_MEM_Remains.TabIndex = 12;
			this.GLYPHCACHE_Guess_MEM_Remains.Text = "-";
			// 
			// ClearType_Label
			// 
			this.ClearType_Label.Location = new System.Drawing.Point(12, 160);
			this.ClearType_Label.Name = "ClearType_Label";
			this.ClearType_Label.Size = new System.Drawing.Size(161, 20);
			this.ClearType_Label.Text = "クリアタイプ";
			// 
			// NoClearType
			// 
			this.NoClearType.Location = new System.Drawing.Point(12, 184);
			this.NoClearType.Name = "NoClearType";
			this.NoClearType.Size = new System.Drawing.Size(198, 20);
			this.NoClearType.TabIndex = 14;
			this.NoClearType.Text = "クリアタイプ設定を表示する";
			this.NoClearType.Click += new System.EventHandler(NoClearType_Click);
			// 
			// NoClearType_Help
			// 
			this.NoClearType_Help.Image = ((System.Drawing.Image)(resources.GetObject("NoClearType_Help.Image")));
			this.NoClearType_Help.Location = new System.Drawing.Point(210, 160);
			this.NoClearType_Help.Name = "NoClearType_Help";
			this.NoClearType_Help.Size = new System.Drawing.Size(16, 16);
			this.NoClearType_Help.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.NoClearType_Help.Click += new System.EventHandler(this.NoClearType_Help_Click);
			// 
			// OffOnRotation
			// 
			this.OffOnRotation.Location = new System.Drawing.Point(12, 211);
			this.OffOnRotation.Name = "OffOnRotation";
			this.OffOnRotation.Size = new System.Drawing.Size(198, 20);
			this.OffOnRotation.TabIndex = 16;
			this.OffOnRotation.Text = "横画面時でもクリアタイプ有効";
			this.OffOnRotation.Click += new System.EventHandler(this.OffOnRotation_Click);
			// 
			// Panel_FontLink
			// 
			this.Panel_FontLink.Controls.Add(this.FontLink_Label);
			this.Panel_FontLink.Controls.Add(this.FontLink_Selector);
			this.Panel_FontLink.Controls.Add(this.FontLink_Selector_Label);
			this.Panel_FontLink.Controls.Add(this.FontLink_BrowseButton);
			this.Panel_FontLink.Controls.Add(this.FontLink_Help);
			this.Panel_FontLink.Controls.Add(this.FontLink_LinkTo_Label);
			this.Panel_FontLink.Controls.Add(this.FontLink_LinkTo_Path);
			this.Panel_FontLink.Controls.Add(this.FontLink_LinkTo_Path_Label);
			this.Panel_FontLink.Controls.Add(this.FontLink_LinkTo_Style);
			this.Panel_FontLink.Controls.Add(this.FontLink_LinkTo_Style_Label);
			this.Panel_FontLink.Controls.Add(this.pictureBox1);
			this.Panel_FontLink.Controls.Add(this.FontLink_SetAllFont);
			this.Panel_FontLink.Location = new System.Drawing.Point(0, 0);
			this.Panel_FontLink.Name = "Panel_FontLink";
			this.Panel_FontLink.Size = new System.Drawing.Size(240, 268);
			// 
			// FontLink_Label
			// 
			this.FontLink_Label.Location = new System.Drawing.Point(12, 17);
			this.FontLink_Label.Name = "FontLink_Label";
			this.FontLink_Label.Size = new System.Drawing.Size(100, 20);
			this.FontLink_Label.Text = "フォントリンク設定";
			// 
			// FontLink_Selector
			// 
			this.FontLink_Selector.Location = new System.Drawing.Point(70, 67);
			this.FontLink_Selector.Name = "FontLink_Selector";
			this.FontLink_Selector.Size = new System.Drawing.Size(158, 22);
			this.FontLink_Selector.TabIndex = 1;
			this.FontLink_Selector.SelectedIndexChanged += new System.EventHandler(FontLink_Selector_SelectedIndexChanged);
			// 
			// FontLink_Selector_Label
			// 
			this.FontLink_Selector_Label.Location = new System.Drawing.Point(21, 47);
			this.FontLink_Selector_Label.Name = "FontLink_Selector_Label";
			this.FontLink_Selector_Label.Size = new System.Drawing.Size(85, 20);
			this.FontLink_Selector_Label.Text = "リンク元フォント";
			// 
			// FontLink_BrowseButton
			// 
			this.FontLink_BrowseButton.Image = ((System.Drawing.Image)(resources.GetObject("FontLink_BrowseButton.Image")));
			this.FontLink_BrowseButton.Location = new System.Drawing.Point(212, 161);
			this.FontLink_BrowseButton.Name = "FontLink_BrowseButton";
			this.FontLink_BrowseButton.Size = new System.Drawing.Size(16, 16);
			this.FontLink_BrowseButton.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.FontLink_BrowseButton.Click += new System.EventHandler(this.FontLink_BrowseButton_Click);
			// 
			// FontLink_Help
			// 
			this.FontLink_Help.Image = ((System.Drawing.Image)(resources.GetObject("FontLink_Help.Image")));
			this.FontLink_Help.Location = new System.Drawing.Point(210, 17);
			this.FontLink_Help.Name = "FontLink_Help";
			this.FontLink_Help.Size = new System.Drawing.Size(16, 16);
			this.FontLink_Help.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.FontLink_Help.Click += new System.EventHandler(this.FontLink_Help_Click);
			// 
			// FontLink_LinkTo_Label
			// 
			this.FontLink_LinkTo_Label.Location = new System.Drawing.Point(21, 107);
			this.FontLink_LinkTo_Label.Name = "FontLink_LinkTo_Label";
			this.FontLink_LinkTo_Label.Size = new System.Drawing.Size(85, 20);
			this.FontLink_LinkTo_Label.Text = "リンク先フォント";
			// 
			// FontLink_LinkTo_Path
			// 
			this.FontLink_LinkTo_Path.Location = new System.Drawing.Point(94, 132);
			this.FontLink_LinkTo_Path.Name = "FontLink_LinkTo_Path";
			this.FontLink_LinkTo_Path.Size = new System.Drawing.Size(112, 21);
			this.FontLink_LinkTo_Path.TabIndex = 6;
			this.FontLink_LinkTo_Path.TextChanged += new System.EventHandler(FontLink_LinkTo_Path_TextChanged);
			// 
			// FontLink_LinkTo_Path_Label
			// 
			this.FontLink_LinkTo_Path_Label.Location = new System.Drawing.Point(34, 135);
			this.FontLink_LinkTo_Path_Label.Name = "FontLink_LinkTo_Path_Label";
			this.FontLink_LinkTo_Path_Label.Size = new System.Drawing.Size(72, 20);
			this.FontLink_LinkTo_Path_Label.Text = "パス";
			// 
			// FontLink_LinkTo_Style
			// 
			this.FontLink_LinkTo_Style.Location = new System.Drawing.Point(94, 159);
			this.FontLink_LinkTo_Style.Name = "FontLink_LinkTo_Style";
			this.FontLink_LinkTo_Style.Size = new System.Drawing.Size(112, 21);
			this.FontLink_LinkTo_Style.TabIndex = 8;
			this.FontLink_LinkTo_Style.TextChanged += new System.EventHandler(FontLink_LinkTo_Style_TextChanged);
			// 
			// FontLink_LinkTo_Style_Label
			// 
			this.FontLink_LinkTo_Style_Label.Location = new System.Drawing.Point(34, 159);
			this.FontLink_LinkTo_Style_Label.Name = "FontLink_LinkTo_Style_Label";
			this.FontLink_LinkTo_Style_Label.Size = new System.Drawing.Size(72, 20);
			this.FontLink_LinkTo_Style_Label.Text = "スタイル";
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(142, 101);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox1.Size = new System.Drawing.Size(15, 20);
			// 
			// FontLink_SetAllFont
			// 
			this.FontLink_SetAllFont.Location = new System.Drawing.Point(34, 187);
			this.FontLink_SetAllFont.Name = "FontLink_SetAllFont";
			this.FontLink_SetAllFont.Size = new System.Drawing.Size(194, 20);
			this.FontLink_SetAllFont.TabIndex = 11;
			this.FontLink_SetAllFont.Text = "すべてこのフォントにする";
			this.FontLink_SetAllFont.Click += new System.EventHandler(FontLink_SetAllFont_Click);
			// 
			// Panel_SysFont
			// 
			this.Panel_SysFont.Controls.Add(this.SysFont_Selector);
			this.Panel_SysFont.Controls.Add(this.SysFont_Label);
			this.Panel_SysFont.Controls.Add(this.SysFont_BrowseButton);
			this.Panel_SysFont.Controls.Add(this.SysFont_Help);
			this.Panel_SysFont.Controls.Add(this.SysFont_Name);
			this.Panel_SysFont.Controls.Add(this.SysFont_Height);
			this.Panel_SysFont.Controls.Add(this.SysFont_Height_Label);
			this.Panel_SysFont.Controls.Add(this.SysFont_Width);
			this.Panel_SysFont.Controls.Add(this.SysFont_Width_Label);
			this.Panel_SysFont.Controls.Add(this.SysFont_Italic);
			this.Panel_SysFont.Controls.Add(this.SysFont_Name_Label);
			this.Panel_SysFont.Controls.Add(this.SysFont_Button_Width);
			this.Panel_SysFont.Controls.Add(this.SysFont_Button_Label);
			this.Panel_SysFont.Location = new System.Drawing.Point(0, 0);
			this.Panel_SysFont.Name = "Panel_SysFont";
			this.Panel_SysFont.Size = new System.Drawing.Size(240, 268);
			// 
			// SysFont_Selector
			// 
			this.SysFont_Selector.Location = new System.Drawing.Point(34, 47);
			this.SysFont_Selector.Name = "SysFont_Selector";
			this.SysFont_Selector.Size = new System.Drawing.Size(185, 22);
			this.SysFont_Selector.TabIndex = 0;
			this.SysFont_Selector.SelectedIndexChanged += new System.EventHandler(SysFont_Selector_SelectedIndexChanged);
			// 
			// SysFont_Label
			// 
			this.SysFont_Label.Location = new System.Drawing.Point(12, 24);
			this.SysFont_Label.Name = "SysFont_Label";
			this.SysFont_Label.Size = new System.Drawing.Size(151, 20);
			this.SysFont_Label.Text = "システムフォント";
			// 
			// SysFont_BrowseButton
			// 
			this.SysFont_BrowseButton.Image = ((System.Drawing.Image)(resources.GetObject("SysFont_BrowseButton.Image")));
			this.SysFont_BrowseButton.Location = new System.Drawing.Point(204, 82);
			this.SysFont_BrowseButton.Name = "SysFont_BrowseButton";
			this.SysFont_BrowseButton.Size = new System.Drawing.Size(16, 16);
			this.SysFont_BrowseButton.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.SysFont_BrowseButton.Click += new System.EventHandler(this.SysFont_BrowseButton_Click);
			// 
			// SysFont_Help
			// 
			this.SysFont_Help.Image = ((System.Drawing.Image)(resources.GetObject("SysFont_Help.Image")));
			this.SysFont_Help.Location = new System.Drawing.Point(210, 17);
			this.SysFont_Help.Name = "SysFont_Help";
			this.SysFont_Help.Size = new System.Drawing.Size(16, 16);
			this.SysFont_Help.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.SysFont_Help.Click += new System.EventHandler(this.SysFont_Help_Click);
			// 
			// SysFont_Name
			// 
			this.SysFont_Name.Location = new System.Drawing.Point(75, 80);
			this.SysFont_Name.Name = "SysFont_Name";
			this.SysFont_Name.ReadOnly = true;
			this.SysFont_Name.Size = new System.Drawing.Size(123, 21);
			this.SysFont_Name.TabIndex = 4;
			this.SysFont_Name.TextChanged += new System.EventHandler(SysFont_Name_TextChanged);
			// 
			// SysFont_Height
			// 
			this.SysFont_Height.Location = new System.Drawing.Point(75, 107);
			this.SysFont_Height.Maximum = new System.Decimal(new int[] {
			32767,
			0,
			0,
			0});
			this.SysFont_Height.Name = "SysFont_Height";
			this.SysFont_Height.Size = new System.Drawing.Size(129, 22);
			this.SysFont_Height.TabIndex = 5;
			this.SysFont_Height.ValueChanged += new System.EventHandler(SysFont_Height_ValueChanged);
			// 
			// SysFont_Height_Label
			// 
			this.SysFont_Height_Label.Location = new System.Drawing.Point(12, 107);
			this.SysFont_Height_Label.Name = "SysFont_Height_Label";
			this.SysFont_Height_Label.Size = new System.Drawing.Size(57, 20);
			this.SysFont_Height_Label.Text = "高さ";
			// 
			// SysFont_Width
			// 
			this.SysFont_Width.Location = new System.Drawing.Point(75, 135);
			this.SysFont_Width.Maximum = new System.Decimal(new int[] {
			32767,
			0,
			0,
			0});
			this.SysFont_Width.Name = "SysFont_Width";
			this.SysFont_Width.Size = new System.Drawing.Size(129, 22);
			this.SysFont_Width.TabIndex = 7;
			this.SysFont_Width.ValueChanged += new System.EventHandler(SysFont_Width_ValueChanged);
			// 
			// SysFont_Width_Label
			// 
			this.SysFont_Width_Label.Location = new System.Drawing.Point(12, 135);
			this.SysFont_Width_Label.Name = "SysFont_Width_Label";
			this.SysFont_Width_Label.Size = new System.Drawing.Size(57, 20);
			this.SysFont_Width_Label.Text = "太さ";
			// 
			// SysFont_Italic
			// 
			this.SysFont_Italic.Location = new System.Drawing.Point(75, 163);
			this.SysFont_Italic.Name = "SysFont_Italic";
			this.SysFont_Italic.Size = new System.Drawing.Size(129, 20);
			this.SysFont_Italic.TabIndex = 9;
			this.SysFont_Italic.Text = "イタリック";
			this.SysFont_Italic.Click += new System.EventHandler(SysFont_Italic_Click);
			// 
			// SysFont_Name_Label
			// 
			this.SysFont_Name_Label.Location = new System.Drawing.Point(12, 81);
			this.SysFont_Name_Label.Name = "SysFont_Name_Label";
			this.SysFont_Name_Label.Size = new System.Drawing.Size(57, 20);
			this.SysFont_Name_Label.Text = "フォント";
			// 
			// SysFont_Button_Width
			// 
			this.SysFont_Button_Width.Location = new System.Drawing.Point(73, 217);
			this.SysFont_Button_Width.Maximum = new System.Decimal(new int[] {
			32767,
			0,
			0,
			0});
			this.SysFont_Button_Width.Name = "SysFont_Button_Width";
			this.SysFont_Button_Width.Size = new System.Drawing.Size(131, 22);
			this.SysFont_Button_Width.TabIndex = 11;
			this.SysFont_Button_Width.ValueChanged += new System.EventHandler(SysFont_Button_Width_ValueChanged);
			// 
			// SysFont_Button_Label
			// 
			this.SysFont_Button_Label.Location = new System.Drawing.Point(12, 194);
			this.SysFont_Button_Label.Name = "SysFont_Button_Label";
			this.SysFont_Button_Label.Size = new System.Drawing.Size(100, 20);
			this.SysFont_Button_Label.Text = "ボタン用フォント";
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
			this.About_ThisAuthor.Text = "Sample Author";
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
			this.About_ThisCorpration.Text = "handheld.example 管理者";
			// 
			// HelpButton
			// 
			this.HelpButton.Location = new System.Drawing.Point(83, 171);
			this.HelpButton.Name = "HelpButton";
			this.HelpButton.Size = new System.Drawing.Size(72, 20);
			this.HelpButton.TabIndex = 4;
			this.HelpButton.Text = "Help";
			this.HelpButton.Click += new System.EventHandler(HelpButton_Click);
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
			this.About_ThisName.Text = "Pocket の手 - フォント設定";
			// 
			// PocketHand2_Font
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.Panel_FontLink);
			this.Controls.Add(this.Panel_SysFont);
			this.Controls.Add(this.Panel_Font);
			this.Controls.Add(this.Panel_About);
			this.Menu = this.mainMenu1;
			this.Name = "PocketHand2_Font";
			this.Text = "Pocket の手 - フォント設定";
			this.Closed += new System.EventHandler(this.Form1_Closed);
			this.Load += new System.EventHandler(this.Form1_Load);
			this.Panel_Font.ResumeLayout(false);
			this.Panel_FontLink.ResumeLayout(false);
			this.Panel_SysFont.ResumeLayout(false);
			this.Panel_About.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		// アプリケーションのメイン エントリ ポイントです。
		static void Main(string[] argv) 
		{
			// The mutex has no name, so it is local to this process, and WaitOne on an unowned
			// mutex returns at once.
			_mutex = new Mutex(false);
			if(!_mutex.WaitOne())
			{
				// Exit is called when the wait fails, but Main goes on to the next line either
				// way.
				Application.Exit();
			}

			// The constructor decides the mode. When it sets CommandLineMode, the work is already
			// done by the time it returns.
			PocketHand2_Font frm = new PocketHand2_Font(argv);

			if(!frm.CommandLineMode)
				Application.Run(frm);

		}

		#endregion

		#region 各種メソッド部

		// Form Initialize
		private void FormInitialize()
		{
			this.About_ThisVersion.Text = "Ver. " + this.ThisVersion.ToString() + " ( " + this.ThisDate.ToShortDateString() + " )";
			
			// The three items are added in a fixed order. SysFont_Selector_SelectedIndexChanged
			// maps index 0 to the SysFont keys, 1 to BarFont and 2 to PopFont, so this order and
			// that switch must match.
			SysFont_Selector.Items.Add(resMan.GetString("SysFont_Selector1", culture));
			SysFont_Selector.Items.Add(resMan.GetString("SysFont_Selector2", culture));
			SysFont_Selector.Items.Add(resMan.GetString("SysFont_Selector3", culture));
	
		}

		// アセンブリ情報の取得
		private void GetInfo()
		{
			Assembly asm	= Assembly.GetExecutingAssembly();
			string asmName  = asm.FullName;
			string[] asminfo = asmName.Split(new char[] {','});
			// Field 0 of the split FullName is the bare assembly name, with no key before it.
			this.ThisName = asminfo[0];
			// FullName has the form "Name, Version=x, Culture=y, PublicKeyToken=z", so fields 1 to
			// 3 are split on '=' to take their values.
			this.ThisVersion = new Version(asminfo[1].Split(new char[] {'='})[1]);
			this.ThisCulture = asminfo[2].Split(new char[] {'='})[1];
			this.ThisPublicKeyToken = asminfo[3].Split(new char[] {'='})[1];
			// The date shown on the about page is the file's last write time, not a value stored
			// in the assembly.
			this.ThisDate = File.GetLastWriteTime(this.ThisFullPath);
		}

		// フォームローダ
		protected override void Form1_Load(object sender, System.EventArgs e)
		{
			// The font page is brought to the front first, so it is the start page whatever the
			// designer's z-order is.
			Panel_Font.BringToFront();
			GLYPHCACHE.Focus();

			// レジストリの読み込みを行うと同時にフォーム部品へデータの適用を行なう
			base.Form1_Load(sender, e);
		}

		private void MenuChange_About_Click(object sender, System.EventArgs e)
		{
			// Only the about panel is raised. No control is focused, because that page's only
			// input is the Help button.
			Panel_About.BringToFront();
		}

		private void MenuFont_Click(object sender, System.EventArgs e)
		{
			// Focus is set before the panel is raised. The other menu handlers do the same.
			GLYPHCACHE.Focus();
			Panel_Font.BringToFront();
		}

		private void MenuSysFont_Click(object sender, System.EventArgs e)
		{
			SysFont_Selector.Focus();
			Panel_SysFont.BringToFront();
		}

		private void MenuFontLink_Click(object sender, System.EventArgs e)
		{
			FontLink_Selector.Focus();
			Panel_FontLink.BringToFront();
		}

		// Registry Re Loader
		protected override void RegReLoad()
		{
			// Each branch is read again from the live registry. The accessors are the live ones
			// here, because the file methods restore them in finally.
			regGLYPHCACHE.Read(regGLYPHCACHE);
			regNoClearType.Read(regNoClearType);
			regOffOnRotation.Read(regOffOnRotation);
			regFontLink.Read(regFontLink);
			regSysFnt.Read(regSysFnt);
			regPopFnt.Read(regPopFnt);
			regBarFnt.Read(regBarFnt);
			regButton.Read(regButton);
			// Without this step, a link added to the registry after RegGet has no rvc entry, and
			// selecting it would fail the rvc lookup.
			FontLinks_AddNew();
		}

		// A link that appeared since RegGet joins rvc as RegGet adds links, since
		// FontLink_Selector looks each one up there.
		private void FontLinks_AddNew()
		{
			// Only names missing from rvc are added. A name that is already there keeps its
			// existing RegistryValue, and Add is never called twice with the same key.
			foreach (string name in this.regFontLink.Keys)
			{
				if(!this.rvc.ContainsKey(name))
					this.rvc.Add(name, (RegistryValue)this.regFontLink[name], "");
			}
		}

		// Registry Instanceize
		protected override void RegDefine()
		{
			// Cleared when the branches are built, so only edits made after that point raise the
			// reset notice.
			this.ResetNoticeFlag = false;

			// Registry data regitstration
			regGLYPHCACHE  = new RegBranch(RegBaseKey.LocalMachine, @"System\GDI\GLYPHCACHE", RegTreeAccessor.GetInstance());
			// The two ClearType flags live under different keys, so each has its own branch even
			// though each holds just one value.
			regNoClearType	 = new RegBranch(RegBaseKey.LocalMachine, @"Software\Microsoft\Shell", RegTreeAccessor.GetInstance());
			regOffOnRotation	 = new RegBranch(RegBaseKey.LocalMachine, @"System\GDI\ClearTypeSettings", RegTreeAccessor.GetInstance());
			// The font link branch lists every value under SystemLink through fa. RegGet and
			// FormBind take the link names from its Keys.
			regFontLink = new RegBranch(RegBaseKey.LocalMachine, @"Software\Microsoft\FontLink\SystemLink", this.fa);
			regSysFnt		 = new RegBranch(RegBaseKey.LocalMachine, @"System\GDI\SYSFNT", RegTreeAccessor.GetInstance());
			regPopFnt		 = new RegBranch(RegBaseKey.LocalMachine, @"System\GWE\Menu\PopFnt", RegTreeAccessor.GetInstance());
			regBarFnt		 = new RegBranch(RegBaseKey.LocalMachine, @"System\GWE\Menu\BarFnt", RegTreeAccessor.GetInstance());
			regButton	 = new RegBranch(RegBaseKey.LocalMachine, @"System\GWE\Button", RegTreeAccessor.GetInstance());
			// rvc is created here, not in RegGet. RegGet only clears and refills it, so rvc must
			// exist before RegGet runs.
			this.rvc = new SybeVo.Win32.EasyReg.RegValueCollection();
		}

		// Registry Instanceize : Default word Values
		protected override void RegGet()
		{
			// Clearing first lets RegGet run again without adding a key twice.
			this.rvc.Clear();
			// These defaults are used when the registry value is missing. GLYPHCACHE is stored in
			// bytes, and 16384 is 16 KB.
			this.rvc.Add("GLYPHCACHE",   new SybeVo.Win32.EasyReg.RegistryValue(regGLYPHCACHE,  "Limit",        DwordConverter.GetInstance()), 16384);
			// NegativeBoolConverter is used for both ClearType flags, so the checkbox state is the
			// inverse of the stored flag.
			this.rvc.Add("NoClearType",  new SybeVo.Win32.EasyReg.RegistryValue(regNoClearType,    "NoClearType",  NegativeBoolConverter.GetInstance()), true);
			this.rvc.Add("OffOnRotation",    new SybeVo.Win32.EasyReg.RegistryValue(regOffOnRotation,    "OffOnRotation",  NegativeBoolConverter.GetInstance()), false);

			this.rvc.Add("SysFont-Nm",	 new SybeVo.Win32.EasyReg.RegistryValue(regSysFnt,	  "Nm", StringConverter.GetInstance()),	"Tahoma");
			// The height 900 and weight 400 defaults here are the same numbers FormBind writes
			// back when a stored height or weight exceeds 32767.
			this.rvc.Add("SysFont-Ht",	 new SybeVo.Win32.EasyReg.RegistryValue(regSysFnt,	  "Ht", DwordConverter.GetInstance()), 900);
			this.rvc.Add("SysFont-Wt",	 new SybeVo.Win32.EasyReg.RegistryValue(regSysFnt,	  "Wt", DwordConverter.GetInstance()), 400);
			this.rvc.Add("SysFont-It",	 new SybeVo.Win32.EasyReg.RegistryValue(regSysFnt,	  "It", BoolConverter.GetInstance()),   false);
			this.rvc.Add("BarFont-Nm",	 new SybeVo.Win32.EasyReg.RegistryValue(regBarFnt,	  "Nm", StringConverter.GetInstance()),	"Tahoma");
			this.rvc.Add("BarFont-Ht",	 new SybeVo.Win32.EasyReg.RegistryValue(regBarFnt,	  "Ht", DwordConverter.GetInstance()), 900);
			this.rvc.Add("BarFont-Wt",	 new SybeVo.Win32.EasyReg.RegistryValue(regBarFnt,	  "Wt", DwordConverter.GetInstance()), 400);
			this.rvc.Add("BarFont-It",	 new SybeVo.Win32.EasyReg.RegistryValue(regBarFnt,	  "It", BoolConverter.GetInstance()),   false);
			this.rvc.Add("PopFont-Nm",	 new SybeVo.Win32.EasyReg.RegistryValue(regPopFnt,	  "Nm", StringConverter.GetInstance()),	"Tahoma");
			this.rvc.Add("PopFont-Ht",	 new SybeVo.Win32.EasyReg.RegistryValue(regPopFnt,	  "Ht", DwordConverter.GetInstance()), 900);
			this.rvc.Add("PopFont-Wt",	 new SybeVo.Win32.EasyReg.RegistryValue(regPopFnt,	  "Wt", DwordConverter.GetInstance()), 400);
			this.rvc.Add("PopFont-It",	 new SybeVo.Win32.EasyReg.RegistryValue(regPopFnt,	  "It", BoolConverter.GetInstance()),   false);
			// FontWeight belongs to the button key, not to any of the three font branches.
			// SysFont_Button_Width edits it whatever font SysFont_Selector shows.
			this.rvc.Add("FontWeight",	 new SybeVo.Win32.EasyReg.RegistryValue(regButton,	  "FontWeight", DwordConverter.GetInstance()), 400);

			// Every font link value under SystemLink is added to rvc under its own name, with an
			// empty default. FontLink_Selector later uses these names as keys.
			if(this.regFontLink.Read() == true)
			{
				foreach (string name in this.regFontLink.Keys)
				{
					// Each entry of the branch is cast to RegistryValue and stored under its Keys
					// name. FormBind later looks it up by its Name, so the two must agree.
					this.rvc.Add(name, (RegistryValue)this.regFontLink[name], "");
				}
			}
			else
			{
				// On a read failure, only the message is shown and RegGet goes on without adding
				// any font link names to rvc.
				MessageBox.Show(resMan.GetString("Message_FontLinkReadError", culture));
			}

		}

		// Form Binder
		protected override void FormBind()
		{
			// GLYPHCACHE 範囲チェック
			if((int)rvc["GLYPHCACHE"].Value > 8388608)
			{
				// 8388608 bytes is 8192 KB, the spin box Maximum. The clamped value is also
				// written back, so the registry matches what is shown.
				this.rvc["GLYPHCACHE"].Value = 8388608;
				this.RegistryValue_Write("GLYPHCACHE");
			}
			// Handlers are detached while the controls are filled from the registry, so loading
			// values does not write them straight back and set the reset notice.
			GLYPHCACHE.ValueChanged -= new EventHandler(GLYPHCACHE_ValueChanged);
			// Detaching uses new delegate instances. That works because delegate removal compares
			// the target and the method, not the instance.
			this.NoClearType.Click -= new EventHandler(this.NoClearType_Click);
			this.OffOnRotation.Click -= new EventHandler(this.OffOnRotation_Click);
			// The registry holds bytes but the spin box shows KB, so 16384 is shown as 16. The
			// value is first clamped to 8388608 bytes because that divided by 1024 is 8192, the
			// spin box Maximum; a larger value would make the assignment throw.
			GLYPHCACHE.Value = Convert.ToDecimal(rvc["GLYPHCACHE"].Value) / 1024;
			this.NoClearType.Checked = (bool)rvc["NoClearType"].Value;
			this.OffOnRotation.Checked = (bool)rvc["OffOnRotation"].Value;
			GLYPHCACHE.ValueChanged += new EventHandler(GLYPHCACHE_ValueChanged);
			this.NoClearType.Click += new EventHandler(this.NoClearType_Click);
			this.OffOnRotation.Click += new EventHandler(this.OffOnRotation_Click);
			// The estimate is computed from the cache size in bytes (spin value times 1024), so
			// 2048 KB is passed as 2097152.
			GLYPHCACHE_Guess_MEM_Remains.Text = GetRemainMem(
				Convert.ToDouble(GLYPHCACHE.Value * 1024));


			// The height and width spin boxes stop at 32767, so any stored value above that is put
			// back to the default and written out before it reaches a control.
			if((int)rvc["SysFont-Ht"].Value > 32767)
			{
				// The reset value is written at once, so the registry and the spin box agree
				// before SysFont_SetForm shows it.
				rvc["SysFont-Ht"].Value = 900;
				this.RegistryValue_Write("SysFont-Ht");
			}
			if((int)rvc["SysFont-Wt"].Value > 32767)
			{
				rvc["SysFont-Wt"].Value = 400;
				this.RegistryValue_Write("SysFont-Wt");
			}

			if((int)rvc["BarFont-Ht"].Value > 32767)
			{
				rvc["BarFont-Ht"].Value = 900;
				this.RegistryValue_Write("BarFont-Ht");
			}
			if((int)rvc["BarFont-Wt"].Value > 32767)
			{
				rvc["BarFont-Wt"].Value = 400;
				this.RegistryValue_Write("BarFont-Wt");
			}
			if((int)rvc["PopFont-Ht"].Value > 32767)
			{
				rvc["PopFont-Ht"].Value = 900;
				this.RegistryValue_Write("PopFont-Ht");
			}
			if((int)rvc["PopFont-Wt"].Value > 32767)
			{
				rvc["PopFont-Wt"].Value = 400;
				this.RegistryValue_Write("PopFont-Wt");
			}
			if((int)rvc["FontWeight"].Value > 32767)
			{
				rvc["FontWeight"].Value = 400;
				this.RegistryValue_Write("FontWeight");
			}

			// Only this spin box is detached here. The Height, Width and Name handlers are
			// detached inside SysFont_SetForm, which the selector change calls.
			SysFont_Button_Width.ValueChanged -= new EventHandler(SysFont_Button_Width_ValueChanged);
			// Selecting 1 and then 0 makes sure SelectedIndexChanged fires for index 0 even when
			// it was already selected, so the SysFont fields are filled on every bind.
			SysFont_Selector.SelectedIndex = 1;
			SysFont_Selector.SelectedIndex = 0;
			// FontWeight was clamped above, so a value such as 40000 is shown as 400 instead of
			// going past the Maximum of 32767.
			SysFont_Button_Width.Value = Convert.ToDecimal(rvc["FontWeight"].Value);
			SysFont_Button_Width.ValueChanged += new EventHandler(SysFont_Button_Width_ValueChanged);

			// FontLinkSelector
			FontLink_Selector.Items.Clear();
			// Selecting each new item as it is added makes FontLink_SetForm run for it. The index
			// is reset to 0 afterwards, so the first link ends up shown.
			foreach (string name in this.regFontLink.Keys)
			{
				// The item text is used as the rvc key by the selection handler, so it must be the
				// same string RegGet used when it added the link.
				FontLink_Selector.Items.Add(((RegistryValue)this.regFontLink[name]).Name);
				// Each assignment fires SelectedIndexChanged, which reads the value for that name
				// from rvc.
				FontLink_Selector.SelectedIndex = FontLink_Selector.Items.Count - 1;
			}
			// With no font link entries, every font link control is disabled, because the handlers
			// index rvc by the selected name.
			if(FontLink_Selector.Items.Count > 0)
			{
				// Controls are enabled again here, because an earlier bind with no links may have
				// disabled them.
				FontLink_Selector.Enabled = true;
				FontLink_BrowseButton.Enabled = true;
				FontLink_LinkTo_Path.Enabled = true;
				FontLink_LinkTo_Style.Enabled = true;
				FontLink_SetAllFont.Enabled = true;
				// Selecting 0 after the loop shows the first link. Each earlier assignment in the
				// loop has already called FontLink_SetForm once.
				this.FontLink_Selector.SelectedIndex = 0;
			}
			else
			{
				// With no items, no selection event can fire, so regValueFontLink keeps whatever
				// it held before.
				FontLink_Selector.Enabled = false;
				FontLink_BrowseButton.Enabled = false;
				FontLink_LinkTo_Path.Enabled = false;
				FontLink_LinkTo_Style.Enabled = false;
				FontLink_SetAllFont.Enabled = false;
			}
		}

		// Registry File Write
		protected override bool RegFileWrite(string path)
		{
			// Create Registry File **
			StreamWriter writer = new StreamWriter(path);
			// The facade wraps the writer. On success fac.Close closes it, and on failure the
			// catch closes the writer directly.
			RegFileFacade fac = new RegFileFacade(writer);
			// The same branches are pointed at the file accessor to write a registry file. The
			// finally block always puts them back on the live registry, so later edits never go to
			// the file.
			RegFileTreeAccessor RegFileRegistrar = new RegFileTreeAccessor(fac);
			// All seven tree branches share one file accessor, so their keys go into the same file
			// in the order the Exec calls run.
			regGLYPHCACHE.TreeAccessor = RegFileRegistrar;
			regNoClearType.TreeAccessor	   = RegFileRegistrar;
			regOffOnRotation.TreeAccessor	   = RegFileRegistrar;
			regSysFnt.TreeAccessor		   = RegFileRegistrar;
			regPopFnt.TreeAccessor		   = RegFileRegistrar;
			regBarFnt.TreeAccessor		   = RegFileRegistrar;
			regButton.TreeAccessor	   = RegFileRegistrar;
			// Font link entries go through fa, not through a TreeAccessor, so fa's facade has to
			// be swapped along with the branches.
			this.fa.Facade = fac;
			try
			{
				// In this block Exec writes each branch's current values through the file accessor
				// instead of the registry. The order of the calls is the order of the sections in
				// the file.
				regGLYPHCACHE.Exec(regGLYPHCACHE);
				regNoClearType.Exec(regNoClearType);
				regOffOnRotation.Exec(regOffOnRotation);
				regFontLink.Exec(regFontLink);
				regSysFnt.Exec(regSysFnt);
				regPopFnt.Exec(regPopFnt);
				regBarFnt.Exec(regBarFnt);
				regButton.Exec(regButton);
				// The facade writes and closes the file only on success. On an exception the file is
				// closed unwritten, the accessors are still restored, and false is returned.
				fac.Close();
			}
			catch(Exception ex)
			{
				// An exception thrown before fac.Close leaves the writer open, so it is closed
				// here before the message is shown.
				writer.Close();
				MessageBox.Show(resMan.GetString("Message_RegFileWriteError", culture) + ex.Message + " " + path);
				return false;
			}
			finally
			{
				regGLYPHCACHE.TreeAccessor = RegTreeAccessor.GetInstance();
				regNoClearType.TreeAccessor	   = RegTreeAccessor.GetInstance();
				regOffOnRotation.TreeAccessor	   = RegTreeAccessor.GetInstance();
				regSysFnt.TreeAccessor		   = RegTreeAccessor.GetInstance();
				regPopFnt.TreeAccessor		   = RegTreeAccessor.GetInstance();
				regBarFnt.TreeAccessor		   = RegTreeAccessor.GetInstance();
				regButton.TreeAccessor	   = RegTreeAccessor.GetInstance();
				this.fa.Facade = RegTreeFacade.GetInstance();
			}
			// Reached only when the try block finished, because the catch returns false before
			// this point.
			return true;

		}

		// Registry File Read
		protected override bool RegFileRead(string path)
		{

			// Create Registry File **
			RegFileFacade fac = new RegFileFacade();
			// A facade is created first so fac is never unassigned. It is replaced as soon as the
			// file opens.
			try
			{
				// Opening the file is checked on its own, so a missing or locked file is reported
				// before any accessor is changed.
				fac = new RegFileFacade(new StreamReader(path));
			}
			catch(Exception ex)
			{
				MessageBox.Show(resMan.GetString("Message_RegFileReadError", culture) + ex.Message + " " + path);
				return false;
			}

			// From here until the finally block, the branches read from the file instead of the
			// registry.
			RegFileTreeAccessor RegFileRegistrar = new RegFileTreeAccessor(fac);
			regGLYPHCACHE.TreeAccessor = RegFileRegistrar;
			regNoClearType.TreeAccessor	   = RegFileRegistrar;
			regOffOnRotation.TreeAccessor	   = RegFileRegistrar;
			regSysFnt.TreeAccessor		   = RegFileRegistrar;
			regPopFnt.TreeAccessor		   = RegFileRegistrar;
			regBarFnt.TreeAccessor		   = RegFileRegistrar;
			regButton.TreeAccessor	   = RegFileRegistrar;
			this.fa.Facade = fac;
			try
			{
				// All branches are read from the file first. Only after the live accessors are
				// restored does the second block write the values to the registry.
				regGLYPHCACHE.Read(regGLYPHCACHE);
				regNoClearType.Read(regNoClearType);
				regOffOnRotation.Read(regOffOnRotation);
				// The font link branch reads through fa, whose Facade now points at the file as
				// well.
				regFontLink.Read(regFontLink);
				regSysFnt.Read(regSysFnt);
				regPopFnt.Read(regPopFnt);
				regBarFnt.Read(regBarFnt);
				regButton.Read(regButton);
			}
			catch(Exception ex)
			{
				// Returning from the catch still runs the finally block, so the accessors are
				// restored even when the file cannot be parsed.
				MessageBox.Show(resMan.GetString("Message_RegFileReadError", culture) + ex.Message + " " + path);
				return false;
			}
			finally
			{
				regGLYPHCACHE.TreeAccessor = RegTreeAccessor.GetInstance();
				regNoClearType.TreeAccessor	   = RegTreeAccessor.GetInstance();
				regOffOnRotation.TreeAccessor	   = RegTreeAccessor.GetInstance();
				regSysFnt.TreeAccessor		   = RegTreeAccessor.GetInstance();
				regPopFnt.TreeAccessor		   = RegTreeAccessor.GetInstance();
				regBarFnt.TreeAccessor		   = RegTreeAccessor.GetInstance();
				regButton.TreeAccessor	   	   = RegTreeAccessor.GetInstance();
				this.fa.Facade = RegTreeFacade.GetInstance();
			}

			// A link that only the file has joins rvc while the registry still lacks it, so that
			// 起動時の状態に戻す deletes it again.
			FontLinks_AddNew();

			// WriteRegistry from file
			try
			{
				// The values now held in the branches come from the file, and Exec sends them to
				// the restored live registry accessors.
				regGLYPHCACHE.Exec(regGLYPHCACHE);
				regNoClearType.Exec(regNoClearType);
				regOffOnRotation.Exec(regOffOnRotation);
				regFontLink.Exec(regFontLink);
				regSysFnt.Exec(regSysFnt);
				regPopFnt.Exec(regPopFnt);
				regBarFnt.Exec(regBarFnt);
				regButton.Exec(regButton);
			}
			catch(Exception ex)
			{
				// A failed write can leave the earlier branches written and the later ones
				// unchanged, because each Exec runs on its own.
				MessageBox.Show(resMan.GetString("Message_RegWriteError", culture) + ex.Message);
				return false;
			}
			// Only the registry has changed here. The controls are not updated by this method.
			return true;
		}

		// FontCache Size Controll
		private void GLYPHCACHE_ValueChanged(object sender, System.EventArgs e)
		{
			// The GLYPHCACHE key always exists, because RegGet adds it with a default of 16384.
			RegistryValue rv = rvc["GLYPHCACHE"];
			// The spin box works in KB and the registry value in bytes, so 4096 becomes 4194304.
			rv.Value = Convert.ToInt32(GLYPHCACHE.Value) * 1024;
			// On a failed write, the spin box keeps the new number while the memory estimate still
			// shows the previous one.
			if(!rv.Write())
			{
				MessageBox.Show(resMan.GetString("Message_RegWriteError", culture) + rv.Name);
				return;
			}
			
			// Set only after a successful write, so a failed write does not raise the reset
			// notice.
			this.ResetNoticeFlag = true;
			GLYPHCACHE_Guess_MEM_Remains.Text = GetRemainMem(
				Convert.ToDouble(GLYPHCACHE.Value * 1024));
		}

		// FontCache Size Controll Radio Button
		private void GLYPHCACHE_16K_Click(object sender, System.EventArgs e)
		{
			// Each radio button sets the size in KB, and the ValueChanged handler writes it. Here
			// 16 KB becomes 16384 bytes, and the 4M button's 4096 becomes 4194304.
			GLYPHCACHE.Value = 16;
		}

		private void GLYPHCACHE_32K_Click(object sender, System.EventArgs e)
		{
			GLYPHCACHE.Value = 32;
		}

		private void GLYPHCACHE_128K_Click(object sender, System.EventArgs e)
		{
			GLYPHCACHE.Value = 128;
		}

		private void GLYPHCACHE_1M_Click(object sender, System.EventArgs e)
		{
			// 1024 KB is 1048576 bytes once the ValueChanged handler multiplies it.
			GLYPHCACHE.Value = 1024;
		}

		private void GLYPHCACHE_2M_Click(object sender, System.EventArgs e)
		{
			GLYPHCACHE.Value = 2048;
		}

		private void GLYPHCACHE_4M_Click(object sender, System.EventArgs e)
		{
			GLYPHCACHE.Value = 4096;
		}

		// 画面無回転時もクリアタイプ設定を表示する
		private void NoClearType_Click(object sender, System.EventArgs e)
		{
			// Both ClearType handlers pass false as the last argument, while the SysFont and font
			// link handlers pass true.
			this.RegistryValue_CheckBox_Click((CheckBox)sender, "NoClearType", false);
		}

		// 横画面時でもクリアタイプ設定を表示する
		private void OffOnRotation_Click(object sender, System.EventArgs e)
		{
			this.RegistryValue_CheckBox_Click((CheckBox)sender, "OffOnRotation", false);
		}

		private void SysFont_Selector_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ComboBox SysFontSelector = (ComboBox)sender;
			// An index outside 0 to 2, such as -1 when nothing is selected, matches no case. The
			// previous keys then stay in place and SysFont_SetForm shows them again.
			switch (SysFontSelector.SelectedIndex)
			{
				case 0:
					regValueSysFont_Name = "SysFont-Nm";
					regValueSysFont_Height = "SysFont-Ht";
					regValueSysFont_Width = "SysFont-Wt";
					regValueSysFont_Italic = "SysFont-It";
					break;
				case 1:
					regValueSysFont_Name = "BarFont-Nm";
					regValueSysFont_Height = "BarFont-Ht";
					regValueSysFont_Width = "BarFont-Wt";
					regValueSysFont_Italic = "BarFont-It";
					break;
				case 2:
					regValueSysFont_Name = "PopFont-Nm";
					regValueSysFont_Height = "PopFont-Ht";
					regValueSysFont_Width = "PopFont-Wt";
					regValueSysFont_Italic = "PopFont-It";
					break;
			}
			this.SysFont_SetForm();
		}

		private void SysFont_SetForm()
		{
			SysFont_Name.TextChanged -= new EventHandler(this.SysFont_Name_TextChanged);
			SysFont_Height.ValueChanged -= new EventHandler(this.SysFont_Height_ValueChanged);
			SysFont_Width.ValueChanged -= new EventHandler(this.SysFont_Width_ValueChanged);

			// Handlers are detached so that showing another font's values does not write them into
			// the newly selected keys. Italic needs no detach because it only writes on Click.
			SysFont_Name.Text = (string)rvc[regValueSysFont_Name].Value;
			// The value is converted because the registry value holds an int and the spin box
			// needs a decimal. Any value above 32767 was already reset in FormBind.
			SysFont_Height.Value = Convert.ToDecimal(rvc[regValueSysFont_Height].Value);
			SysFont_Width.Value = Convert.ToDecimal(rvc[regValueSysFont_Width].Value);
			SysFont_Italic.Checked = (bool)rvc[regValueSysFont_Italic].Value;

			SysFont_Name.TextChanged += new EventHandler(this.SysFont_Name_TextChanged);
			SysFont_Height.ValueChanged += new EventHandler(this.SysFont_Height_ValueChanged);
			SysFont_Width.ValueChanged += new EventHandler(this.SysFont_Width_ValueChanged);
		}

		private void SysFont_Name_TextChanged(object sender, System.EventArgs e)
		{
			// The key is read at the moment of the event, so the write goes to whichever font is
			// selected right then.
			this.RegistryValue_TextBox_TextChanged((TextBox)sender, regValueSysFont_Name, true);
		}

		private void SysFont_Height_ValueChanged(object sender, System.EventArgs e)
		{
			this.RegistryValue_NumericUpDown_ValueChanged((NumericUpDown)sender, regValueSysFont_Height, true);
		}

		private void SysFont_Width_ValueChanged(object sender, System.EventArgs e)
		{
			this.RegistryValue_NumericUpDown_ValueChanged((NumericUpDown)sender, regValueSysFont_Width, true);
		}

		private void SysFont_Italic_Click(object sender, System.EventArgs e)
		{
			this.RegistryValue_CheckBox_Click((CheckBox)sender, regValueSysFont_Italic, true);
		}

		private void SysFont_BrowseButton_Click(object sender, System.EventArgs e)
		{
			// In name-only mode only the family name is taken back from the dialog. The size and
			// style of the seed font do not matter.
			fd.FontNameOnly = true;
			// The current name seeds the dialog. The size 10 only builds the Font object, because
			// FontNameOnly is set.
			fd.SelectedFont = new Font(SysFont_Name.Text, 10, FontStyle.Regular);
			if(fd.ShowDialog() == DialogResult.OK)
			{
				// Setting Text fires SysFont_Name_TextChanged, which writes the new name to the
				// selected font's key.
				SysFont_Name.Text = fd.FontName;
			}
		}

		private void SysFont_Button_Width_ValueChanged(object sender, System.EventArgs e)
		{
			// The key is fixed rather than taken from the selector, so this value is shared by all
			// three font choices.
			this.RegistryValue_NumericUpDown_ValueChanged((NumericUpDown)sender, "FontWeight", true);
		}

		private void FontLink_BrowseButton_Click(object sender, System.EventArgs e)
		{
			fd.FontNameOnly = true;
			// The style box holds a family name, so it seeds the dialog the same way the font name
			// does on the SysFont page.
			fd.SelectedFont = new Font(FontLink_LinkTo_Style.Text, 10, FontStyle.Regular);
			if(fd.ShowDialog() == DialogResult.OK)
			{
				try{
					// Each assignment fires its own TextChanged handler. The first write therefore
					// pairs the new style with the old path, and the second write brings in the
					// new path.
					FontLink_LinkTo_Style.Text = fd.FontNameID.FamilyName;
					FontLink_LinkTo_Path.Text = fd.FontPath;
				}
				catch(Exception ex)
				{
					// An exception from either property is shown as it stands. If it comes after
					// the first assignment, the style may already have been written.
					MessageBox.Show(ex.Message);
				}
			}
		}

		private void FontLink_Selector_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ComboBox cb = (ComboBox)sender;
			// The selected item's text becomes the rvc key that FontLink_SetForm and the two text
			// handlers use.
			this.regValueFontLink = cb.SelectedItem.ToString();
			FontLink_SetForm();
		}

		private void FontLink_SetForm()
		{
			FontLink_LinkTo_Style.TextChanged -= new EventHandler(this.FontLink_LinkTo_Style_TextChanged);
			FontLink_LinkTo_Path.TextChanged -= new EventHandler(this.FontLink_LinkTo_Path_TextChanged);

			// The key must exist in rvc. RegGet and FontLinks_AddNew add every listed link, which
			// makes that true.
			RegistryValue rv = rvc[regValueFontLink];
			// A font link value is stored as "path,style". Anything that does not split into
			// exactly two parts empties the text boxes, so no other link's text stays there.
			string[] opt = ((string)rv.Value).Split(new char[] {','});
			// For example, "a.ttf,B" gives the path "a.ttf" and the style "B". A path that itself
			// contains a comma gives three parts and clears both boxes.
			if(opt.Length == 2)
			{
				this.FontLink_LinkTo_Path.Text  = opt[0];
				this.FontLink_LinkTo_Style.Text = opt[1];
			}
			else
			{
				this.FontLink_LinkTo_Path.Text  = "";
				this.FontLink_LinkTo_Style.Text = "";
			}
			// The handlers are reattached only after both boxes are filled, so loading a link
			// never writes the half-updated "path,style" value.
			FontLink_LinkTo_Style.TextChanged += new EventHandler(this.FontLink_LinkTo_Style_TextChanged);
			FontLink_LinkTo_Path.TextChanged += new EventHandler(this.FontLink_LinkTo_Path_TextChanged);
		}

		private void FontLink_LinkTo_Path_TextChanged(object sender, System.EventArgs e)
		{
			// Both text boxes call the same helper, which rebuilds the value from both boxes on
			// every keystroke.
			this.RegistryValue_FontLink_TextBox_TextChanged(regValueFontLink, true);
		}

		private void FontLink_LinkTo_Style_TextChanged(object sender, System.EventArgs e)
		{
			this.RegistryValue_FontLink_TextBox_TextChanged(regValueFontLink, true);
		}

		private void FontLink_SetAllFont_Click(object sender, System.EventArgs e)
		{
			// The values are read once before the loop, so every key gets the same string even
			// while writes are running.
			string fontpath = FontLink_LinkTo_Path.Text;
			string fontstyle = FontLink_LinkTo_Style.Text;
			// The same "path,style" string is written to every listed link. The loop stops at the
			// first failed write, so the keys before it keep the new value.
			string value = fontpath + "," + fontstyle;
			for (int i = 0 ; i < FontLink_Selector.Items.Count ; i++)
			{
				string keyName = FontLink_Selector.Items[i].ToString();
				// The new value is set in rvc before the write. If the write fails, rvc keeps the
				// new value for that key.
				rvc[keyName].Value = value;
				if(!rvc[keyName].Write())
				{
					MessageBox.Show(resMan.GetString("Message_RegWriteError", culture) + keyName);
					return;
				}
				// The flag is raised after each successful write, so even a partial run that stops
				// early leaves it set.
				this.ResetNoticeFlag = true;
			}
		}

		private void HelpButton_Click(object sender, System.EventArgs e)
		{
			// Each help icon and the Help button pass their own fixed topic string to ShowHelp.
			ShowHelp( "050005000000" );
		}

		private void GLYPHCACHE_Help_Click(object sender, System.EventArgs e)
		{
			ShowHelp( "050005010000" );
		}

		private void NoClearType_Help_Click(object sender, System.EventArgs e)
		{
			ShowHelp( "050005020000" );
		}

		private void FontLink_Help_Click(object sender, System.EventArgs e)
		{
			ShowHelp( "050005040000" );
		}

		private void SysFont_Help_Click(object sender, System.EventArgs e)
		{
			ShowHelp( "050005060000" );
		}
		#endregion

		#region オーバーライド部

		// オーバーロード : Registry ValueTextBox Changed
		private void RegistryValue_FontLink_TextBox_TextChanged(string keyName, bool reset)
		{
			// The key is the currently selected link. Both text boxes must belong to that link,
			// which FontLink_SetForm ensures when the selection changes.
			RegistryValue rv = rvc[keyName];
			// Either text box change rewrites the whole value from both boxes, keeping the
			// "path,style" form.
			rv.Value = FontLink_LinkTo_Path.Text + "," + FontLink_LinkTo_Style.Text;
			// On a failed write the method returns before the reset notice is raised. The rvc
			// entry still holds the new text.
			if(!this.RegistryValue_Write(keyName))
				return;

			if(reset == true)
				this.ResetNoticeFlag = true;
		}

		#endregion
	}
}
