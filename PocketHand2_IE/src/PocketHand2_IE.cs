/*
 * Edits the mobile browser's settings kept in the registry: the connection count, a tree of on/off
 * options, the cache folder and size limits, the parts of the desktop-style user agent string and
 * a custom suffix for the IEM6 user agent. The constructor loads localized strings, then either
 * runs the two-argument command-line path or builds the window, reads user agent presets from an
 * XML file and fills the option tree. The base form's overrides here define the registry branches
 * (RegDefine), collect the named values into the shared rvc collection with their start-up
 * defaults (RegGet) and copy them into the controls (FormBind). Control handlers change rvc
 * entries and write each change at once. Saving to or loading from a file points every branch and
 * the Post Platform accessor at a file facade for a while, then back at the registry.
 */
using System;
using System.Reflection;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Data;
using System.Globalization;
using System.Resources;
using System.Threading;
using System.Text;
using System.IO;
using System.Xml;
using SybeVo.Win32.EasyReg;

namespace PocketHand2
{
	public class PocketHand2_IE : PocketHand2_Form
	{
		/// <summary>
		/// Holds one preset read from the XML list. Every field starts empty, so a preset missing a
		/// child element leaves that user agent part as an empty string.
		/// </summary>
		private class UserAgentInfo
		{
			public String Name = String.Empty;
			public String UserAgent = String.Empty;
			public String Compatible = String.Empty;
			public String Version = String.Empty;
			public String Platform = String.Empty;
			public String PostPlatform = String.Empty;
		}

		private System.Windows.Forms.Panel Panel_About;
		private System.Windows.Forms.Panel Panel_IEMobile;
		private System.Windows.Forms.Panel Panel_Cache;
		private System.Windows.Forms.Panel Panel_UserAgent;
		private System.Windows.Forms.Panel Panel_UserAgentIEM6;
		private System.Windows.Forms.Label About_ThisAuthor;
		private System.Windows.Forms.Label About_IconAuthor;
		private System.Windows.Forms.Label About_IconThanx;
		private System.Windows.Forms.Label About_ThisCorpration;
		private System.Windows.Forms.Button HelpButton;
		private System.Windows.Forms.Label About_ThisVersion;
		private System.Windows.Forms.Label About_ThisName;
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
		private System.Windows.Forms.Label MaxConnectionsPerServer_HTTP11_Label;
		private System.Windows.Forms.NumericUpDown MaxConnectionsPerServer;
		private System.Windows.Forms.Label MaxConnectionsPerServer_Label;
		private System.Windows.Forms.MenuItem MenuIEMobile;
		private System.Windows.Forms.TextBox CacheFolderPreview;
		private System.Windows.Forms.Label CacheFolder_Label;
		private System.Windows.Forms.Label HistoryLimit_MEM_Unit_Label;
		private System.Windows.Forms.NumericUpDown HistoryLimit;
		private System.Windows.Forms.Label CookiesLimit_MEM_Unit_Label;
		private System.Windows.Forms.NumericUpDown CookiesLimit;
		private System.Windows.Forms.Label ContentLimit_MEM_Unit_Label;
		private System.Windows.Forms.NumericUpDown ContentLimit;
		private System.Windows.Forms.Label CacheLimit_Label;
		private System.Windows.Forms.MenuItem MenuCache;
		private System.Windows.Forms.MenuItem MenuUserAgent;
		private System.Windows.Forms.TextBox Platform;
		private System.Windows.Forms.Label Platform_Label;
		private System.Windows.Forms.TextBox Version;
		private System.Windows.Forms.Label Version_Label;
		private System.Windows.Forms.TextBox Compatible;
		private System.Windows.Forms.Label Compatible_Label;
		private System.Windows.Forms.TextBox UserAgent;
		private System.Windows.Forms.Label UserAgent_UserAgent_Label;
		private System.Windows.Forms.TextBox UserAgent_Preview;
		private System.Windows.Forms.ComboBox UserAgent_Selector;
		private System.Windows.Forms.Label UserAgent_Label;
		private System.Windows.Forms.TextBox PostPlatform;
		private System.Windows.Forms.Label PostPlatform_Label;
		private System.Windows.Forms.CheckBox HistoryLimit_CheckBox;
		private System.Windows.Forms.CheckBox CookiesLimit_CheckBox;
		private System.Windows.Forms.CheckBox ContentLimit_CheckBox;
		private System.Windows.Forms.PictureBox CacheFolder_Help;
		private System.Windows.Forms.PictureBox CacheLimit_Help;
		private System.Windows.Forms.PictureBox MaxConnectionsPerServer_Help;
		private System.Windows.Forms.PictureBox OptionsTree_Help;
		private System.Windows.Forms.PictureBox UserAgent_Help;
		private System.Windows.Forms.TreeView OptionsTree;
		private System.Windows.Forms.ComboBox StorageName_Selector;
		private System.Windows.Forms.MenuItem MenuUserAgentIEM6;
		private System.Windows.Forms.TextBox UserAgentIEM6;
		private System.Windows.Forms.PictureBox UserAgentIEM6_Help;
		private System.Windows.Forms.Label UserAgentIEM6_Enable_Label;
		private System.Windows.Forms.CheckBox UserAgentIEM6_Enable;
		private System.Windows.Forms.TextBox UserAgentIEM6_Preview;
		private System.Windows.Forms.MainMenu mainMenu1;

		/// <summary>
		/// Static so it lives for the whole process. Main creates it before the form.
		/// </summary>
		private static Mutex _mutex;

		/// <summary>
		/// Registry branches are assigned in RegDefine and used by RegReLoad and the file save and
		/// load methods. Each is null until RegDefine has run, so the RegistryValue objects built
		/// in RegGet depend on that order.
		/// </summary>
		RegBranch regCU_Win_IE;
		RegBranch regLM_Win_IE;
		RegBranch reg_50_Cache;
		RegBranch reg_50_UserAgent;
		RegBranch regLM_IE_Nav;
		RegBranch regCU_IE_Main;
		RegBranch regShellFolders;

		/// <summary>
		/// Root branch for the IEM6 custom user agent text. FormBind sets its command to None on
		/// systems below version 5.2.
		/// </summary>
		RegBranch regUserAgentIEM6;

		/// <summary>
		/// The single value under the Post Platform key. Its name, not its data, carries the
		/// post-platform text. The same object is registered in rvc as "PostPlatform", so renaming
		/// it through either reference changes both.
		/// </summary>
		RegistryValue reg_50_UserAgent_PostPlatform;
		/// <summary>
		/// Name the Post Platform value had when RegGet read it, after "Value" has been turned into
		/// an empty name. MenuLoadDefault_Click puts it back before writing defaults.
		/// </summary>
		String reg_50_UserAgent_PostPlatform_DefaultName = String.Empty;
		/// <summary>
		/// Accessor assigned to the Post Platform branch. RegFileWrite and RegFileRead switch only
		/// its Facade, to the file and back to the registry facade, while the other branches get
		/// their TreeAccessor replaced.
		/// </summary>
		PostPlatformAccessor pa = new PostPlatformAccessor(RegTreeFacade.GetInstance());

		/// <summary>
		/// Presets in file order. The selector's items are added in the same order, so a combo
		/// index is also an index into this list.
		/// </summary>
		ArrayList UserAgentInfoList = new ArrayList();

		/// <summary>
		/// Sets CommandLineMode whenever no window is to run. Main reads it to decide whether to
		/// call Application.Run.
		/// </summary>
		public PocketHand2_IE(String[] argv)
		{
			// GetInfo takes the build date from the last write time of ThisFullPath, so the path
			// lookup runs before it.
			GetThisPath();
			GetInfo();

			culture = CultureInfo.CurrentCulture;

			try
			{
				// GetString is called only as a probe and its result is dropped. ResourceManager
				// throws when no resources for the name are found, which sends control to the
				// catch below.
				resMan = new ResourceManager("PocketHand2_IE.PocketHand2_IE", this.GetType().Assembly);
				resMan.GetString("Text", culture);
			}
			catch
			{
				// Without the satellite resources no text can be shown, so the form is marked
				// command-line and never run.
				CommandLineMode = true;
				MessageBox.Show("Can't load Language Satellite assembly.\n\n" + "Current Culture : " + culture.ToString());
				return;
			}

			// Exactly two arguments run the command-line path with no window. Main then skips
			// Application.Run.
			if (argv.Length == 2)
			{
				CommandLineMode = true;
				// Any other argument count, including none, falls through and builds the window.
				CommandLine(argv);
				return;
			}

			InitializeComponent();

			// The preset file is looked up by a fixed name in ThisContentDir.
			String path = Path.Combine(ThisContentDir, "PocketHand2_IE_UserAgent.xml");
			try
			{
				// GetXMLFile shows its own message when it cannot create the reader. Anything
				// thrown while parsing reaches the catch here.
				GetXMLFile(path);
			}
			catch
			{
				// When the user agent list cannot be read, the selector is disabled and the other
				// panels still work.
				UserAgent_Selector.Enabled = false;
			}

			// Runs after GetXMLFile because it copies the preset names from UserAgentInfoList into
			// the selector. With an empty list the selector simply has no items.
			FormInitialize();
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates the controls and wires their handlers. The five panels all sit at (0,0) with the
		/// client size 240 by 268, stacked on top of each other, and the menu handlers choose which
		/// one is visible with BringToFront. The spin box ranges set here are 0 to 32767 in steps
		/// of 1024 for the cache limits and 1 to 32 for connections. FormBind clamps stored values
		/// to these same bounds before assigning them.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PocketHand2_IE));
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
			this.MenuIEMobile = new System.Windows.Forms.MenuItem();
			this.MenuCache = new System.Windows.Forms.MenuItem();
			this.MenuUserAgent = new System.Windows.Forms.MenuItem();
			this.MenuUserAgentIEM6 = new System.Windows.Forms.MenuItem();
			this.Panel_UserAgentIEM6 = new System.Windows.Forms.Panel();
			this.UserAgentIEM6 = new System.Windows.Forms.TextBox();
			this.UserAgentIEM6_Help = new System.Windows.Forms.PictureBox();
			this.UserAgentIEM6_Enable_Label = new System.Windows.Forms.Label();
			this.UserAgentIEM6_Enable = new System.Windows.Forms.CheckBox();
			this.UserAgentIEM6_Preview = new System.Windows.Forms.TextBox();
			this.Panel_UserAgent = new System.Windows.Forms.Panel();
			this.UserAgent_Help = new System.Windows.Forms.PictureBox();
			this.PostPlatform = new System.Windows.Forms.TextBox();
			this.PostPlatform_Label = new System.Windows.Forms.Label();
			this.Platform = new System.Windows.Forms.TextBox();
			this.Platform_Label = new System.Windows.Forms.Label();
			this.Version = new System.Windows.Forms.TextBox();
			this.Version_Label = new System.Windows.Forms.Label();
			this.Compatible = new System.Windows.Forms.TextBox();
			this.Compatible_Label = new System.Windows.Forms.Label();
			this.UserAgent = new System.Windows.Forms.TextBox();
			this.UserAgent_UserAgent_Label = new System.Windows.Forms.Label();
			this.UserAgent_Preview = new System.Windows.Forms.TextBox();
			this.UserAgent_Selector = new System.Windows.Forms.ComboBox();
			this.UserAgent_Label = new System.Windows.Forms.Label();
			this.Panel_Cache = new System.Windows.Forms.Panel();
			this.StorageName_Selector = new System.Windows.Forms.ComboBox();
			this.CacheLimit_Help = new System.Windows.Forms.PictureBox();
			this.CacheFolder_Help = new System.Windows.Forms.PictureBox();
			this.HistoryLimit_CheckBox = new System.Windows.Forms.CheckBox();
			this.CookiesLimit_CheckBox = new System.Windows.Forms.CheckBox();
			this.ContentLimit_CheckBox = new System.Windows.Forms.CheckBox();
			this.HistoryLimit_MEM_Unit_Label = new System.Windows.Forms.Label();
			this.HistoryLimit = new System.Windows.Forms.NumericUpDown();
			this.CookiesLimit_MEM_Unit_Label = new System.Windows.Forms.Label();
			this.CookiesLimit = new System.Windows.Forms.NumericUpDown();
			this.ContentLimit_MEM_Unit_Label = new System.Windows.Forms.Label();
			this.ContentLimit = new System.Windows.Forms.NumericUpDown();
			this.CacheLimit_Label = new System.Windows.Forms.Label();
			this.CacheFolderPreview = new System.Windows.Forms.TextBox();
			this.CacheFolder_Label = new System.Windows.Forms.Label();
			this.Panel_IEMobile = new System.Windows.Forms.Panel();
			this.MaxConnectionsPerServer_Help = new System.Windows.Forms.PictureBox();
			this.MaxConnectionsPerServer_HTTP11_Label = new System.Windows.Forms.Label();
			this.MaxConnectionsPerServer = new System.Windows.Forms.NumericUpDown();
			this.MaxConnectionsPerServer_Label = new System.Windows.Forms.Label();
			this.OptionsTree = new System.Windows.Forms.TreeView();
			this.OptionsTree_Help = new System.Windows.Forms.PictureBox();
			this.Panel_About = new System.Windows.Forms.Panel();
			this.About_ThisAuthor = new System.Windows.Forms.Label();
			this.About_IconAuthor = new System.Windows.Forms.Label();
			this.About_IconThanx = new System.Windows.Forms.Label();
			this.About_ThisCorpration = new System.Windows.Forms.Label();
			this.HelpButton = new System.Windows.Forms.Button();
			this.About_ThisVersion = new System.Windows.Forms.Label();
			this.About_ThisName = new System.Windows.Forms.Label();
			this.Panel_UserAgentIEM6.SuspendLayout();
			this.Panel_UserAgent.SuspendLayout();
			this.Panel_Cache.SuspendLayout();
			this.Panel_IEMobile.SuspendLayout();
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
			this.MenuFile.Text = "ファイル";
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
			this.MenuMenu.Text = "メニュー";
			this.MenuMenu.MenuItems.Add(this.MenuIEMobile);
			this.MenuMenu.MenuItems.Add(this.MenuCache);
			this.MenuMenu.MenuItems.Add(this.MenuUserAgent);
			this.MenuMenu.MenuItems.Add(this.MenuUserAgentIEM6);

			// 
			// MenuIEMobile
			// 
			this.MenuIEMobile.Text = "IE Mobile";
			this.MenuIEMobile.Click += new System.EventHandler(this.MenuIEMobile_Click);
			// 
			// MenuCache
			// 
			this.MenuCache.Text = "キャッシュ";
			this.MenuCache.Click += new System.EventHandler(this.MenuCache_Click);
			// 
			// MenuUserAgent
			// 
			this.MenuUserAgent.Text = "ユーザエージェント ( OS )";
			this.MenuUserAgent.Click += new System.EventHandler(this.MenuUserAgent_Click);
			// 
			// MenuUserAgentIEM6
			// 
			this.MenuUserAgentIEM6.Text = "ユーザエージェント ( IEM6 )";
			this.MenuUserAgentIEM6.Click += new System.EventHandler(this.MenuUserAgentIEM6_Click);
			// 
			// Panel_UserAgentIEM6
			// 
			this.Panel_UserAgentIEM6.Controls.Add(this.UserAgentIEM6);
			this.Panel_UserAgentIEM6.Controls.Add(this.UserAgentIEM6_Help);
			this.Panel_UserAgentIEM6.Controls.Add(this.UserAgentIEM6_Enable_Label);
			this.Panel_UserAgentIEM6.Controls.Add(this.UserAgentIEM6_Enable);
			this.Panel_UserAgentIEM6.Controls.Add(this.UserAgentIEM6_Preview);
			this.Panel_UserAgentIEM6.Location = new System.Drawing.Point(0, 0);
			this.Panel_UserAgentIEM6.Name = "Panel_UserAgentIEM6";
			this.Panel_UserAgentIEM6.Size = new System.Drawing.Size(240, 268);
			// 
			// UserAgentIEM6
			// 
			this.UserAgentIEM6.Location = new System.Drawing.Point(20, 139);
			this.UserAgentIEM6.Name = "UserAgentIEM6";
			this.UserAgentIEM6.Size = new System.Drawing.Size(204, 21);
			this.UserAgentIEM6.TabIndex = 0;
			this.UserAgentIEM6.TextChanged += new System.EventHandler(this.UserAgentIEM6_TextChanged);
			// 
			// UserAgentIEM6_Help
			// 
			this.UserAgentIEM6_Help.Image = ((System.Drawing.Image)(resources.GetObject("UserAgentIEM6_Help.Image")));
			this.UserAgentIEM6_Help.Location = new System.Drawing.Point(210, 17);
			this.UserAgentIEM6_Help.Name = "UserAgentIEM6_Help";
			this.UserAgentIEM6_Help.Size = new System.Drawing.Size(16, 16);
			this.UserAgentIEM6_Help.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.UserAgentIEM6_Help.Click += new System.EventHandler(this.UserAgentIEM6_Help_Click);
			// 
			// UserAgentIEM6_Enable_Label
			// 
			this.UserAgentIEM6_Enable_Label.Location = new System.Drawing.Point(37, 17);
			this.UserAgentIEM6_Enable_Label.Name = "UserAgentIEM6_Enable_Label";
			this.UserAgentIEM6_Enable_Label.Size = new System.Drawing.Size(167, 43);
			this.UserAgentIEM6_Enable_Label.Text = "WM6 以降の IE Mobile ユーザエージェントに文字列を追加する";
			// 
			// UserAgentIEM6_Enable
			// 
			this.UserAgentIEM6_Enable.Location = new System.Drawing.Point(12, 17);
			this.UserAgentIEM6_Enable.Name = "UserAgentIEM6_Enable";
			this.UserAgentIEM6_Enable.Size = new System.Drawing.Size(26, 30);
			this.UserAgentIEM6_Enable.TabIndex = 3;
			this.UserAgentIEM6_Enable.Click += new System.EventHandler(this.UserAgentIEM6_Enable_Click);
			// 
			// UserAgentIEM6_Preview
			// 
			this.UserAgentIEM6_Preview.Location = new System.Drawing.Point(20, 75);
			this.UserAgentIEM6_Preview.Multiline = true;
			this.UserAgentIEM6_Preview.Name = "UserAgentIEM6_Preview";
			this.UserAgentIEM6_Preview.ReadOnly = true;
			this.UserAgentIEM6_Preview.Size = new System.Drawing.Size(204, 55);
			this.UserAgentIEM6_Preview.TabIndex = 4;
			this.UserAgentIEM6_Preview.Text = "Mozilla/4.0 (compatible; MSIE 6.0; Windows CE; IEMobile 6.12) ";
			// 
			// Panel_UserAgent
			// 
			this.Panel_UserAgent.Controls.Add(this.UserAgent_Help);
			this.Panel_UserAgent.Controls.Add(this.PostPlatform);
			this.Panel_UserAgent.Controls.Add(this.PostPlatform_Label);
			this.Panel_UserAgent.Controls.Add(this.Platform);
			this.Panel_UserAgent.Controls.Add(this.Platform_Label);
			this.Panel_UserAgent.Controls.Add(this.Version);
			this.Panel_UserAgent.Controls.Add(this.Version_Label);
			this.Panel_UserAgent.Controls.Add(this.Compatible);
			this.Panel_UserAgent.Controls.Add(this.Compatible_Label);
			this.Panel_UserAgent.Controls.Add(this.UserAgent);
			this.Panel_UserAgent.Controls.Add(this.UserAgent_UserAgent_Label);
			this.Panel_UserAgent.Controls.Add(this.UserAgent_Preview);
			this.Panel_UserAgent.Controls.Add(this.UserAgent_Selector);
			this.Panel_UserAgent.Controls.Add(this.UserAgent_Label);
			this.Panel_UserAgent.Location = new System.Drawing.Point(0, 0);
			this.Panel_UserAgent.Name = "Panel_UserAgent";
			this.Panel_UserAgent.Size = new System.Drawing.Size(240, 268);
			// 
			// UserAgent_Help
			// 
			this.UserAgent_Help.Image = ((System.Drawing.Image)(resources.GetObject("UserAgent_Help.Image")));
			this.UserAgent_Help.Location = new System.Drawing.Point(210, 17);
			this.UserAgent_Help.Name = "UserAgent_Help";
			this.UserAgent_Help.Size = new System.Drawing.Size(16, 16);
			this.UserAgent_Help.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.UserAgent_Help.Click += new System.EventHandler(this.UserAgent_Help_Click);
			// 
			// PostPlatform
			// 
			this.PostPlatform.Location = new System.Drawing.Point(129, 240);
			this.PostPlatform.Name = "PostPlatform";
			this.PostPlatform.Size = new System.Drawing.Size(100, 21);
			this.PostPlatform.TabIndex = 1;
			this.PostPlatform.TextChanged += new System.EventHandler(this.PostPlatform_TextChanged);
			// 
			// PostPlatform_Label
			// 
			this.PostPlatform_Label.Location = new System.Drawing.Point(21, 241);
			this.PostPlatform_Label.Name = "PostPlatform_Label";
			this.PostPlatform_Label.Size = new System.Drawing.Size(100, 20);
			this.PostPlatform_Label.Text = "Post Platform";
			// 
			// Platform
			// 
			this.Platform.Location = new System.Drawing.Point(129, 213);
			this.Platform.Name = "Platform";
			this.Platform.Size = new System.Drawing.Size(100, 21);
			this.Platform.TabIndex = 3;
			this.Platform.TextChanged += new System.EventHandler(this.Platform_TextChanged);
			// 
			// Platform_Label
			// 
			this.Platform_Label.Location = new System.Drawing.Point(21, 214);
			this.Platform_Label.Name = "Platform_Label";
			this.Platform_Label.Size = new System.Drawing.Size(100, 20);
			this.Platform_Label.Text = "Platform";
			// 
			// Version
			// 
			this.Version.Location = new System.Drawing.Point(129, 186);
			this.Version.Name = "Version";
			this.Version.Size = new System.Drawing.Size(100, 21);
			this.Version.TabIndex = 5;
			this.Version.TextChanged += new System.EventHandler(this.Version_TextChanged);
			// 
			// Version_Label
			// 
			this.Version_Label.Location = new System.Drawing.Point(21, 187);
			this.Version_Label.Name = "Version_Label";
			this.Version_Label.Size = new System.Drawing.Size(100, 20);
			this.Version_Label.Text = "Version";
			// 
			// Compatible
			// 
			this.Compatible.Location = new System.Drawing.Point(129, 159);
			this.Compatible.Name = "Compatible";
			this.Compatible.Size = new System.Drawing.Size(100, 21);
			this.Compatible.TabIndex = 7;
			this.Compatible.TextChanged += new System.EventHandler(this.Compatible_TextChanged);
			// 
			// Compatible_Label
			// 
			this.Compatible_Label.Location = new System.Drawing.Point(21, 160);
			this.Compatible_Label.Name = "Compatible_Label";
			this.Compatible_Label.Size = new System.Drawing.Size(100, 20);
			this.Compatible_Label.Text = "Compatible";
			// 
			// UserAgent
			// 
			this.UserAgent.Location = new System.Drawing.Point(129, 132);
			this.UserAgent.Name = "UserAgent";
			this.UserAgent.Size = new System.Drawing.Size(100, 21);
			this.UserAgent.TabIndex = 9;
			this.UserAgent.TextChanged += new System.EventHandler(this.UserAgent_TextChanged);
			// 
			// UserAgent_UserAgent_Label
			// 
			this.UserAgent_UserAgent_Label.Location = new System.Drawing.Point(21, 133);
			this.UserAgent_UserAgent_Label.Name = "UserAgent_UserAgent_Label";
			this.UserAgent_UserAgent_Label.Size = new System.Drawing.Size(100, 20);
			this.UserAgent_UserAgent_Label.Text = "UserAgent";
			// 
			// UserAgent_Preview
			// 
			this.UserAgent_Preview.Location = new System.Drawing.Point(21, 70);
			this.UserAgent_Preview.Multiline = true;
			this.UserAgent_Preview.Name = "UserAgent_Preview";
			this.UserAgent_Preview.ReadOnly = true;
			this.UserAgent_Preview.Size = new System.Drawing.Size(208, 56);
			this.UserAgent_Preview.TabIndex = 11;
			this.UserAgent_Preview.Text = "上のメニューから選択してください。";
			// 
			// UserAgent_Selector
			// 
			this.UserAgent_Selector.Location = new System.Drawing.Point(21, 40);
			this.UserAgent_Selector.Name = "UserAgent_Selector";
			this.UserAgent_Selector.Size = new System.Drawing.Size(208, 22);
			this.UserAgent_Selector.TabIndex = 12;
			this.UserAgent_Selector.SelectedIndexChanged += new System.EventHandler(this.UserAgent_Selector_SelectedIndexChanged);
			// 
			// UserAgent_Label
			// 
			this.UserAgent_Label.Location = new System.Drawing.Point(12, 17);
			this.UserAgent_Label.Name = "UserAgent_Label";
			this.UserAgent_Label.Size = new System.Drawing.Size(192, 20);
			this.UserAgent_Label.Text = "ユーザエージェント";
			// 
			// Panel_Cache
			// 
			this.Panel_Cache.Controls.Add(this.StorageName_Selector);
			this.Panel_Cache.Controls.Add(this.CacheLimit_Help);
			this.Panel_Cache.Controls.Add(this.CacheFolder_Help);
			this.Panel_Cache.Controls.Add(this.HistoryLimit_CheckBox);
			this.Panel_Cache.Controls.Add(this.CookiesLimit_CheckBox);
			this.Panel_Cache.Controls.Add(this.ContentLimit_CheckBox);
			this.Panel_Cache.Controls.Add(this.HistoryLimit_MEM_Unit_Label);
			this.Panel_Cache.Controls.Add(this.HistoryLimit);
			this.Panel_Cache.Controls.Add(this.CookiesLimit_MEM_Unit_Label);
			this.Panel_Cache.Controls.Add(this.CookiesLimit);
			this.Panel_Cache.Controls.Add(this.ContentLimit_MEM_Unit_Label);
			this.Panel_Cache.Controls.Add(this.ContentLimit);
			this.Panel_Cache.Controls.Add(this.CacheLimit_Label);
			this.Panel_Cache.Controls.Add(this.CacheFolderPreview);
			this.Panel_Cache.Controls.Add(this.CacheFolder_Label);
			this.Panel_Cache.Location = new System.Drawing.Point(0, 0);
			this.Panel_Cache.Name = "Panel_Cache";
			this.Panel_Cache.Size = new System.Drawing.Size(240, 268);
			// 
			// StorageName_Selector
			// 
			this.StorageName_Selector.Location = new System.Drawing.Point(20, 47);
			this.StorageName_Selector.Name = "StorageName_Selector";
			this.StorageName_Selector.Size = new System.Drawing.Size(200, 22);
			this.StorageName_Selector.TabIndex = 0;
			this.StorageName_Selector.SelectedIndexChanged += new System.EventHandler(this.StorageName_Selector_SelectedIndexChanged);
			// 
			// CacheLimit_Help
			// 
			this.CacheLimit_Help.Image = ((System.Drawing.Image)(resources.GetObject("CacheLimit_Help.Image")));
			this.CacheLimit_Help.Location = new System.Drawing.Point(210, 133);
			this.CacheLimit_Help.Name = "CacheLimit_Help";
			this.CacheLimit_Help.Size = new System.Drawing.Size(16, 16);
			this.CacheLimit_Help.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.CacheLimit_Help.Click += new System.EventHandler(this.CacheLimit_Help_Click);
			// 
			// CacheFolder_Help
			// 
			this.CacheFolder_Help.Image = ((System.Drawing.Image)(resources.GetObject("CacheFolder_Help.Image")));
			this.CacheFolder_Help.Location = new System.Drawing.Point(210, 17);
			this.CacheFolder_Help.Name = "CacheFolder_Help";
			this.CacheFolder_Help.Size = new System.Drawing.Size(16, 16);
			this.CacheFolder_Help.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.CacheFolder_Help.Click += new System.EventHandler(this.CacheFolder_Help_Click);
			// 
			// HistoryLimit_CheckBox
			// 
			this.HistoryLimit_CheckBox.Location = new System.Drawing.Point(12, 209);
			this.HistoryLimit_CheckBox.Name = "HistoryLimit_CheckBox";
			this.HistoryLimit_CheckBox.Size = new System.Drawing.Size(100, 20);
			this.HistoryLimit_CheckBox.TabIndex = 3;
			this.HistoryLimit_CheckBox.Text = "履歴";
			this.HistoryLimit_CheckBox.Click += new System.EventHandler(this.HistoryLimit_CheckBox_Click);
			// 
			// CookiesLimit_CheckBox
			// 
			this.CookiesLimit_CheckBox.Location = new System.Drawing.Point(12, 183);
			this.CookiesLimit_CheckBox.Name = "CookiesLimit_CheckBox";
			this.CookiesLimit_CheckBox.Size = new System.Drawing.Size(100, 20);
			this.CookiesLimit_CheckBox.TabIndex = 4;
			this.CookiesLimit_CheckBox.Text = "クッキー";
			this.CookiesLimit_CheckBox.Click += new System.EventHandler(this.CookiesLimit_CheckBox_Click);
			// 
			// ContentLimit_CheckBox
			// 
			this.ContentLimit_CheckBox.Location = new System.Drawing.Point(12, 157);
			this.ContentLimit_CheckBox.Name = "ContentLimit_CheckBox";
			this.ContentLimit_CheckBox.Size = new System.Drawing.Size(100, 20);
			this.ContentLimit_CheckBox.TabIndex = 5;
			this.ContentLimit_CheckBox.Text = "キャッシュ";
			this.ContentLimit_CheckBox.Click += new System.EventHandler(this.ContentLimit_CheckBox_Click);
			// 
			// HistoryLimit_MEM_Unit_Label
			// 
			this.HistoryLimit_MEM_Unit_Label.Location = new System.Drawing.Point(206, 213);
			this.HistoryLimit_MEM_Unit_Label.Name = "HistoryLimit_MEM_Unit_Label";
			this.HistoryLimit_MEM_Unit_Label.Size = new System.Drawing.Size(28, 20);
			this.HistoryLimit_MEM_Unit_Label.Text = "KB";
			// 
			// HistoryLimit
			// 
			this.HistoryLimit.Increment = new decimal(new int[] {
			1024,
			0,
			0,
			0});
			this.HistoryLimit.Location = new System.Drawing.Point(118, 211);
			this.HistoryLimit.Maximum = new decimal(new int[] {
			32767,
			0,
			0,
			0});
			this.HistoryLimit.Name = "HistoryLimit";
			this.HistoryLimit.Size = new System.Drawing.Size(76, 22);
			this.HistoryLimit.TabIndex = 7;
			this.HistoryLimit.ValueChanged += new System.EventHandler(this.HistoryLimit_ValueChanged);
			// 
			// CookiesLimit_MEM_Unit_Label
			// 
			this.CookiesLimit_MEM_Unit_Label.Location = new System.Drawing.Point(206, 186);
			this.CookiesLimit_MEM_Unit_Label.Name = "CookiesLimit_MEM_Unit_Label";
			this.CookiesLimit_MEM_Unit_Label.Size = new System.Drawing.Size(28, 20);
			this.CookiesLimit_MEM_Unit_Label.Text = "KB";
			// 
			// CookiesLimit
			// 
			this.CookiesLimit.Increment = new decimal(new int[] {
			1024,
			0,
			0,
			0});
			this.CookiesLimit.Location = new System.Drawing.Point(118, 184);
			this.CookiesLimit.Maximum = new decimal(new int[] {
			32767,
			0,
			0,
			0});
			this.CookiesLimit.Name = "CookiesLimit";
			this.CookiesLimit.Size = new System.Drawing.Size(76, 22);
			this.CookiesLimit.TabIndex = 9;
			this.CookiesLimit.ValueChanged += new System.EventHandler(this.CookiesLimit_ValueChanged);
			// 
			// ContentLimit_MEM_Unit_Label
			// 
			this.ContentLimit_MEM_Unit_Label.Location = new System.Drawing.Point(206, 159);
			this.ContentLimit_MEM_Unit_Label.Name = "ContentLimit_MEM_Unit_Label";
			this.ContentLimit_MEM_Unit_Label.Size = new System.Drawing.Size(28, 20);
			this.ContentLimit_MEM_Unit_Label.Text = "KB";
			// 
			// ContentLimit
			// 
			this.ContentLimit.Increment = new decimal(new int[] {
			1024,
			0,
			0,
			0});
			this.ContentLimit.Location = new System.Drawing.Point(118, 157);
			this.ContentLimit.Maximum = new decimal(new int[] {
			32767,
			0,
			0,
			0});
			this.ContentLimit.Name = "ContentLimit";
			this.ContentLimit.Size = new System.Drawing.Size(76, 22);
			this.ContentLimit.TabIndex = 11;
			this.ContentLimit.ValueChanged += new System.EventHandler(this.ContentLimit_ValueChanged);
			// 
			// CacheLimit_Label
			// 
			this.CacheLimit_Label.Location = new System.Drawing.Point(12, 133);
			this.CacheLimit_Label.Name = "CacheLimit_Label";
			this.CacheLimit_Label.Size = new System.Drawing.Size(208, 20);
			this.CacheLimit_Label.Text = "キャッシュ保存上限";
			// 
			// CacheFolderPreview
			// 
			this.CacheFolderPreview.Location = new System.Drawing.Point(20, 75);
			this.CacheFolderPreview.Name = "CacheFolderPreview";
			this.CacheFolderPreview.ReadOnly = true;
			this.CacheFolderPreview.Size = new System.Drawing.Size(200, 21);
			this.CacheFolderPreview.TabIndex = 13;
			this.CacheFolderPreview.Text = "\\Windows\\Profiles\\Guest\\Temporary Internet Files";
			// 
			// CacheFolder_Label
			// 
			this.CacheFolder_Label.Location = new System.Drawing.Point(12, 17);
			this.CacheFolder_Label.Name = "CacheFolder_Label";
			this.CacheFolder_Label.Size = new System.Drawing.Size(208, 20);
			this.CacheFolder_Label.Text = "キャッシュフォルダ";
			// 
			// Panel_IEMobile
			// 
			this.Panel_IEMobile.Controls.Add(this.MaxConnectionsPerServer_Help);
			this.Panel_IEMobile.Controls.Add(this.MaxConnectionsPerServer_HTTP11_Label);
			this.Panel_IEMobile.Controls.Add(this.MaxConnectionsPerServer);
			this.Panel_IEMobile.Controls.Add(this.MaxConnectionsPerServer_Label);
			this.Panel_IEMobile.Controls.Add(this.OptionsTree);
			this.Panel_IEMobile.Controls.Add(this.OptionsTree_Help);
			this.Panel_IEMobile.Location = new System.Drawing.Point(0, 0);
			this.Panel_IEMobile.Name = "Panel_IEMobile";
			this.Panel_IEMobile.Size = new System.Drawing.Size(240, 268);
			// 
			// MaxConnectionsPerServer_Help
			// 
			this.MaxConnectionsPerServer_Help.Image = ((System.Drawing.Image)(resources.GetObject("MaxConnectionsPerServer_Help.Image")));
			this.MaxConnectionsPerServer_Help.Location = new System.Drawing.Point(210, 17);
			this.MaxConnectionsPerServer_Help.Name = "MaxConnectionsPerServer_Help";
			this.MaxConnectionsPerServer_Help.Size = new System.Drawing.Size(16, 16);
			this.MaxConnectionsPerServer_Help.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.MaxConnectionsPerServer_Help.Click += new System.EventHandler(this.MaxConnectionsPerServer_Help_Click);
			// 
			// MaxConnectionsPerServer_HTTP11_Label
			// 
			this.MaxConnectionsPerServer_HTTP11_Label.Location = new System.Drawing.Point(20, 40);
			this.MaxConnectionsPerServer_HTTP11_Label.Name = "MaxConnectionsPerServer_HTTP11_Label";
			this.MaxConnectionsPerServer_HTTP11_Label.Size = new System.Drawing.Size(74, 20);
			this.MaxConnectionsPerServer_HTTP11_Label.Text = "HTTP 1.1";
			// 
			// MaxConnectionsPerServer
			// 
			this.MaxConnectionsPerServer.Location = new System.Drawing.Point(110, 37);
			this.MaxConnectionsPerServer.Maximum = new decimal(new int[] {
			32,
			0,
			0,
			0});
			this.MaxConnectionsPerServer.Minimum = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.MaxConnectionsPerServer.Name = "MaxConnectionsPerServer";
			this.MaxConnectionsPerServer.Size = new System.Drawing.Size(84, 22);
			this.MaxConnectionsPerServer.TabIndex = 2;
			this.MaxConnectionsPerServer.Value = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.MaxConnectionsPerServer.ValueChanged += new System.EventHandler(this.MaxConnectionsPerServer_ValueChanged);
			// 
			// MaxConnectionsPerServer_Label
			// 
			this.MaxConnectionsPerServer_Label.Location = new System.Drawing.Point(12, 17);
			this.MaxConnectionsPerServer_Label.Name = "MaxConnectionsPerServer_Label";
			this.MaxConnectionsPerServer_Label.Size = new System.Drawing.Size(192, 20);
			this.MaxConnectionsPerServer_Label.Text = "同時接続コネクション数";
			// 
			// OptionsTree
			// 
			this.OptionsTree.CheckBoxes = true;
			this.OptionsTree.Location = new System.Drawing.Point(12, 92);
			this.OptionsTree.Name = "OptionsTree";
			this.OptionsTree.Size = new System.Drawing.Size(214, 163);
			this.OptionsTree.TabIndex = 4;
			this.OptionsTree.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.OptionsTree_AfterCheck);
			// 
			// OptionsTree_Help
			// 
			this.OptionsTree_Help.Image = ((System.Drawing.Image)(resources.GetObject("OptionsTree_Help.Image")));
			this.OptionsTree_Help.Location = new System.Drawing.Point(210, 70);
			this.OptionsTree_Help.Name = "OptionsTree_Help";
			this.OptionsTree_Help.Size = new System.Drawing.Size(16, 16);
			this.OptionsTree_Help.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.OptionsTree_Help.Click += new System.EventHandler(this.OptionsTree_Help_Click);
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
			this.About_ThisAuthor.Text = "Example Author";
			// 
			// About_IconAuthor
			// 
			this.About_IconAuthor.Location = new System.Drawing.Point(53, 140);
			this.About_IconAuthor.Name = "About_IconAuthor";
			this.About_IconAuthor.Size = new System.Drawing.Size(167, 20);
			this.About_IconAuthor.Text = "Example Icon Artist";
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
			this.About_ThisCorpration.Text = "Example Site 管理者";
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
			this.About_ThisName.Text = "Pocket の手 - IE Mobile 設定";
			// 
			// PocketHand2_IE
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.Panel_IEMobile);
			this.Controls.Add(this.Panel_UserAgentIEM6);
			this.Controls.Add(this.Panel_UserAgent);
			this.Controls.Add(this.Panel_Cache);
			this.Controls.Add(this.Panel_About);
			this.Menu = this.mainMenu1;
			this.Name = "PocketHand2_IE";
			this.Text = "Pocket の手 - IE Mobile 設定";
			this.Closed += new System.EventHandler(this.Form1_Closed);
			this.Load += new System.EventHandler(this.Form1_Load);
			this.Panel_UserAgentIEM6.ResumeLayout(false);
			this.Panel_UserAgent.ResumeLayout(false);
			this.Panel_Cache.ResumeLayout(false);
			this.Panel_IEMobile.ResumeLayout(false);
			this.Panel_About.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Entry point. The form constructor does either the command-line work or the window setup,
		/// and the message loop starts only for the window case.
		/// </summary>
		static void Main(string[] argv)
		{
			// The mutex is created unnamed, so it does not stop a second instance.
			_mutex = new Mutex(false);

            // The new mutex is not owned by any thread, so WaitOne acquires it and returns true.
            if (!_mutex.WaitOne())
            {
                Application.Exit();
            }

			// The constructor sets CommandLineMode when the satellite resources fail to load or
			// when exactly two arguments are given.
			PocketHand2_IE frm = new PocketHand2_IE(argv);

			if (!frm.CommandLineMode)
			{
				Application.Run(frm);
			}
		}

		/// <summary>
		/// Runs once from the constructor, after the controls and the preset list exist. FormBind
		/// later sets the check marks on the tree nodes it adds.
		/// </summary>
		private void FormInitialize()
		{
			// Gives text of the form "Ver. <version> ( <short date> )" from the assembly version
			// and the file date read in GetInfo.
			About_ThisVersion.Text = "Ver. " 
				+ ThisVersion.ToString() 
				+ " ( " 
				+ ThisDate.ToShortDateString()
				+ " )";			

			// The handler is detached while items are filled, so adding the names cannot apply a
			// user agent entry.
			UserAgent_Selector.SelectedIndexChanged -= 
				new EventHandler(UserAgent_Selector_SelectedIndexChanged);
			// Adds only the Name of each preset, in list order.
			for (int i = 0; i < UserAgentInfoList.Count; i++)
			{
				UserAgent_Selector.Items.Add(((UserAgentInfo)UserAgentInfoList[i]).Name);
			}
			UserAgent_Selector.SelectedIndexChanged += 
				new EventHandler(UserAgent_Selector_SelectedIndexChanged);

			// The order of parents and children here fixes the indexes that FormBind_OptionsTree,
			// OptionsTree_Write and the 4-way check use. Reordering the nodes breaks all three.
			OptionsTree.Nodes.Add(resMan.GetString("OptionsTree_HTTP1.1Settigs", culture));
			// Six groups with 2, 4, 3, 1, 1 and 3 children, fourteen options in all. Each node's
			// text comes from the satellite resources by key.
			OptionsTree.Nodes[0].Nodes.Add(resMan.GetString("OptionsTree_EnableHttp1_1", culture));
			OptionsTree.Nodes[0].Nodes.Add(resMan.GetString("OptionsTree_ProxyHttp1.1", culture));

			OptionsTree.Nodes.Add(resMan.GetString("OptionsTree_Security", culture));
			OptionsTree.Nodes[1].Nodes.Add(resMan.GetString("OptionsTree_DisableCachingOfSSLPages", culture));
			OptionsTree.Nodes[1].Nodes.Add(resMan.GetString("OptionsTree_EnableNegotiate", culture));
			OptionsTree.Nodes[1].Nodes.Add(resMan.GetString("OptionsTree_Security_RunActiveXControls", culture));
			OptionsTree.Nodes[1].Nodes.Add(resMan.GetString("OptionsTree_Security_RunScripts", culture));

			OptionsTree.Nodes.Add(resMan.GetString("OptionsTree_Browse", culture));
			OptionsTree.Nodes[2].Nodes.Add(resMan.GetString("OptionsTree_ClearTypeText", culture));
			// This child, at group 2 position 1, is the one OptionsTree_AfterCheck answers with
			// the four-way navigation message.
			OptionsTree.Nodes[2].Nodes.Add(resMan.GetString("OptionsTree_4WayNavi", culture));
			OptionsTree.Nodes[2].Nodes.Add(resMan.GetString("OptionsTree_ShowScriptErrors", culture));

			OptionsTree.Nodes.Add(resMan.GetString("OptionsTree_MultiMedia", culture));
			OptionsTree.Nodes[3].Nodes.Add(resMan.GetString("OptionsTree_Play_Background_Sounds", culture));

			OptionsTree.Nodes.Add(resMan.GetString("OptionsTree_Cache", culture));
			OptionsTree.Nodes[4].Nodes.Add(resMan.GetString("OptionsTree_AggressiveCacheFlush", culture));
	
			OptionsTree.Nodes.Add(resMan.GetString("OptionsTree_Connection", culture));
			OptionsTree.Nodes[5].Nodes.Add(resMan.GetString("OptionsTree_EnableAutodial", culture));
			OptionsTree.Nodes[5].Nodes.Add(resMan.GetString("OptionsTree_EnableAutoDetect", culture));
			OptionsTree.Nodes[5].Nodes.Add(resMan.GetString("OptionsTree_UseProxy", culture));
		}

		/// <summary>
		/// Fills UserAgentInfoList from the preset XML. The list is not cleared first, so each call
		/// appends.
		/// </summary>
		private void GetXMLFile(String path)
		{
			String strpath = path;

			XmlReader reader;
			UserAgentInfo info = null;

			try
			{
				// The reader is built on the file path and is then used only through its XmlReader
				// type.
				XmlTextReader textReader = new XmlTextReader(strpath);
				// A null resolver keeps external DTDs and entities from being fetched.
				textReader.XmlResolver = null;
				reader = textReader;
			}
			catch
			{
				MessageBox.Show(resMan.GetString("Message_XMLUserAgentReadReadError", culture) + strpath);
				return;
			}

			// A UserAgentSet gives a new entry only when it has attributes. A child element read
			// before any set dereferences a null info. The entry is added at the set's end tag.
			while (reader.Read())
			{
				if (reader.NodeType == XmlNodeType.Element)
				{
					// The preset's display name is taken from the set's Name attribute.
					if (reader.LocalName.Equals("UserAgentSet"))
					{
						if (reader.HasAttributes)
						{
							info = new UserAgentInfo();
							info.Name = reader.GetAttribute("Name");
						}
					}
					if (reader.LocalName.Equals("UserAgent"))
					{
						// ReadString returns the element's text content and moves past it. For
						// example, <Version>MSIE 4.01</Version> gives "MSIE 4.01".
						info.UserAgent = reader.ReadString();
					}
					if (reader.LocalName.Equals("Compatible"))
					{
						info.Compatible = reader.ReadString();
					}
					if (reader.LocalName.Equals("Version"))
					{
						info.Version = reader.ReadString();
					}
					if (reader.LocalName.Equals("Platform"))
					{
						info.Platform = reader.ReadString();
					}
					if (reader.LocalName.Equals("PostPlatform"))
					{
						info.PostPlatform = reader.ReadString();
					}
				}
				if (reader.NodeType == XmlNodeType.EndElement)
				{
					if (reader.LocalName.Equals("UserAgentSet"))
					{
						// The UserAgentInfo object built since the last set start tag is added
						// here, with whatever child fields were read in between.
						UserAgentInfoList.Add(info);
					}
				}
			}
			// Closes the file once the loop reaches the end of the document.
			reader.Close();
		}

		private void GetInfo()
		{
			Assembly currentAssembly = System.Reflection.Assembly.GetExecutingAssembly();
			// FullName is split as "name, Version=..., Culture=..., PublicKeyToken=...", and each
			// field is taken after its '='.
			String[] fullNameParts = currentAssembly.FullName.Split(',');

			ThisName = fullNameParts[0];
			// Each part after the first looks like " Version=a.b.c.d". Splitting on '=' and taking
			// index 1 gives "a.b.c.d", and the leading space stays with the dropped key.
			ThisVersion = new Version(fullNameParts[1].Split('=')[1]);
			ThisCulture = fullNameParts[2].Split('=')[1];
			ThisPublicKeyToken = fullNameParts[3].Split('=')[1];

			// The date shown in the About panel is the last write time of the file at
			// ThisFullPath, not a value stored in the assembly.
			ThisDate = File.GetLastWriteTime(ThisFullPath);
		}

		protected override void Form1_Load(object sender, System.EventArgs e)
		{
			// The IE Mobile panel is shown first, before the base class loads its values.
			Panel_IEMobile.BringToFront();
			base.Form1_Load(sender, e);
		}

		private void MenuChange_About_Click(object sender, System.EventArgs e)
		{
			// The panels are stacked, so bringing one to the front is how a page is switched.
			Panel_About.BringToFront();
		}

		private void MenuIEMobile_Click(object sender, System.EventArgs e)
		{
			// Focus is set on the page's first input before its panel is raised.
			this.MaxConnectionsPerServer.Focus();
			Panel_IEMobile.BringToFront();
		}

		private void MenuCache_Click(object sender, System.EventArgs e)
		{
			Panel_Cache.BringToFront();
		}

		private void MenuUserAgent_Click(object sender, System.EventArgs e)
		{
			UserAgent_Selector.Focus();
			Panel_UserAgent.BringToFront();
			// The notice is shown on every visit to this page.
			MessageBox.Show(resMan.GetString("Message_UserAgent", culture));
		}

		private void MenuUserAgentIEM6_Click(object sender, System.EventArgs e)
		{
			UserAgentIEM6_Enable.Focus();
			Panel_UserAgentIEM6.BringToFront();
		}

		// MenuLoadDefault_Click / RegDefine / RegGet /
		// RegFileWrite / RegFileRead は必須メソッド

		protected override void RegReLoad()
		{
			// Rereads only these six root branches. The cache and user agent branches hang under
			// regCU_Win_IE and regLM_Win_IE as children created in RegDefine.
			regCU_Win_IE.Read(regCU_Win_IE);
			regLM_Win_IE.Read(regLM_Win_IE);
			regLM_IE_Nav.Read(regLM_IE_Nav);
			regShellFolders.Read(regShellFolders);
			regCU_IE_Main.Read(regCU_IE_Main);
			regUserAgentIEM6.Read(regUserAgentIEM6);
		}

		/// <summary>
		/// Builds the branch tree that RegGet binds values to, so it must run before RegGet. Child
		/// branches created without a kept reference are found again by name through the parent's
		/// indexer.
		/// </summary>
		protected override void RegDefine()
		{
			// The notice flag is cleared when the registry branches are first defined.
			ResetNoticeFlag = false;

			// Current-user Internet Settings carry the connection count, most tree options and the
			// 5.0\Cache subtree.
			regCU_Win_IE = new RegBranch(RegBaseKey.CurrentUser,
				@"Software\Microsoft\Windows\CurrentVersion\Internet Settings",
				RegTreeAccessor.GetInstance());
			// The local-machine copy of Internet Settings holds the script, ActiveX and ClearType
			// options and the 5.0\User Agent subtree.
			regLM_Win_IE = new RegBranch(RegBaseKey.LocalMachine,
				@"Software\Microsoft\Windows\CurrentVersion\Internet Settings",
				RegTreeAccessor.GetInstance());
			// The Content, History and Cookies subkeys are created with the cache branch and are
			// looked up later by name.
			reg_50_Cache = new RegBranch(regCU_Win_IE, @"5.0\Cache");
			new RegBranch(reg_50_Cache, @"Content");
			new RegBranch(reg_50_Cache, @"History");
			new RegBranch(reg_50_Cache, @"Cookies");
			// The user agent parts are values of this key, with the unnamed default value holding
			// the leading product token.
			reg_50_UserAgent = new RegBranch(regLM_Win_IE, @"5.0\User Agent");
			new RegBranch(reg_50_UserAgent, "Post Platform");
			// Post Platform is read and written through its own accessor rather than the shared
			// one.
			reg_50_UserAgent["Post Platform"].TreeAccessor = pa;

			regLM_IE_Nav = new RegBranch(RegBaseKey.LocalMachine,
				@"SOFTWARE\Microsoft\Internet Explorer\Navigation",
				RegTreeAccessor.GetInstance());

			regShellFolders = new RegBranch(RegBaseKey.CurrentUser,
				@"Software\Microsoft\Windows\CurrentVersion\Explorer\Shell Folders",
				RegTreeAccessor.GetInstance());

			regCU_IE_Main = new RegBranch(RegBaseKey.CurrentUser,
				@"Software\Microsoft\Internet Explorer\Main",
				RegTreeAccessor.GetInstance());

			// The IEM6 custom text lives under a separate local-machine key outside Internet
			// Settings.
			regUserAgentIEM6 = new RegBranch(RegBaseKey.LocalMachine,
				@"Security\Internet Explorer\User Agent",
				RegTreeAccessor.GetInstance());

			// Recreated on each call, so values from an earlier RegGet go with the old collection.
			rvc = new RegValueCollection();
		}

		/// <summary>
		/// Binds each setting name used by the handlers to a registry value and its converter. The
		/// keys passed to Add are the strings that every later rvc[...] lookup must match exactly.
		/// </summary>
		protected override void RegGet()
		{
			// Clearing lets RegGet run again without duplicate keys.
			rvc.Clear();

			// The last argument to each Add is the start-up default that WriteDefault restores.
			rvc.Add("MaxConnectionsPerServer",
				new RegistryValue(regCU_Win_IE, "MaxConnectionsPerServer", DwordConverter.GetInstance()), 4);
			rvc.Add("EnableHttp1_1",
				new RegistryValue(regCU_Win_IE, "EnableHttp1_1", BoolConverter.GetInstance()), true);
			rvc.Add("ProxyHttp1.1",
				new RegistryValue(regCU_Win_IE, "ProxyHttp1.1", BoolConverter.GetInstance()), true);

			rvc.Add("DisableCachingOfSSLPages",
				new RegistryValue(regCU_Win_IE, "DisableCachingOfSSLPages", BoolConverter.GetInstance()), true);
			rvc.Add("EnableNegotiate",
				new RegistryValue(regCU_Win_IE, "EnableNegotiate", BoolConverter.GetInstance()), true);
			// These two and ClearTypeText read from the local-machine branch, unlike the other
			// tree options.
			rvc.Add("Security_RunActiveXControls",
				new RegistryValue(regLM_Win_IE, "Security_RunActiveXControls", BoolConverter.GetInstance()), false);
			rvc.Add("Security_RunScripts",
				new RegistryValue(regLM_Win_IE, "Security_RunScripts", BoolConverter.GetInstance()), false);

			rvc.Add("ClearTypeText",
				new RegistryValue(regLM_Win_IE, "ClearTypeText", BoolConverter.GetInstance()), false);
			// This value is stored with inverted meaning, so a checked box writes the opposite of
			// what it shows.
			rvc.Add("4WayNavi",
				new RegistryValue(regLM_IE_Nav, "4-Way Nav", NegativeBoolConverter.GetInstance()), false);
			rvc.Add("ShowScriptErrors",
				new RegistryValue(regCU_IE_Main, "ShowScriptErrors", BoolConverter.GetInstance()), true);

			rvc.Add("Play_Background_Sounds",
				new RegistryValue(regCU_IE_Main, "Play_Background_Sounds", BoolConverter.GetInstance(), true), true);

			rvc.Add("AggressiveCacheFlush",
				new RegistryValue(regCU_Win_IE, "AggressiveCacheFlush", BoolConverter.GetInstance()), true);

			rvc.Add("EnableAutodial",
				new RegistryValue(regCU_Win_IE, "EnableAutodial", BoolConverter.GetInstance()), true);
			rvc.Add("EnableAutoDetect",
				new RegistryValue(regCU_Win_IE, "EnableAutoDetect", BoolConverter.GetInstance(), true), true);
			rvc.Add("UseProxy",
				new RegistryValue(regCU_Win_IE, "UseProxy", BoolConverter.GetInstance(), true), true);

			// The four shell folder paths default to the Guest profile under \Windows.
			// SetCacheFolder rewrites all four together.
			rvc.Add("Cache",
				new RegistryValue(regShellFolders, "Cache", StringConverter.GetInstance()), @"\Windows\Profiles\Guest\Temporary Internet Files");
			rvc.Add("Cookies",
				new RegistryValue(regShellFolders, "Cookies", StringConverter.GetInstance()), @"\Windows\Profiles\Guest\Cookies");
			rvc.Add("History",
				new RegistryValue(regShellFolders, "History", StringConverter.GetInstance()), @"\Windows\Profiles\Guest\History");
			rvc.Add("AppData",
				new RegistryValue(regShellFolders, "AppData", StringConverter.GetInstance()), @"\Windows\Profiles\Guest\Application Data");

			// Limits are DWORDs shown in KB. The defaults are 5120 for content and 1024 for
			// history and cookies, all within the spin box maximum of 32767.
			rvc.Add("Content_CacheLimit",
				new RegistryValue((IRegBranch)reg_50_Cache["Content"],"CacheLimit", DwordConverter.GetInstance()), 5120);
			rvc.Add("History_CacheLimit",
				new RegistryValue((IRegBranch)reg_50_Cache["History"],"CacheLimit", DwordConverter.GetInstance()), 1024);
			rvc.Add("Cookies_CacheLimit",
				new RegistryValue((IRegBranch)reg_50_Cache["Cookies"],"CacheLimit", DwordConverter.GetInstance()), 1024);

			// An empty name addresses the key's default value, which holds the leading token such
			// as "Mozilla/4.0".
			rvc.Add("UserAgent",
				new RegistryValue(reg_50_UserAgent,"", StringConverter.GetInstance()), "Mozilla/4.0");
			rvc.Add("Compatible",
				new RegistryValue(reg_50_UserAgent,"Compatible", StringConverter.GetInstance()), "compatible");
			rvc.Add("Version",
				new RegistryValue(reg_50_UserAgent,"Version", StringConverter.GetInstance()), "MSIE 4.01");
			rvc.Add("Platform",
				new RegistryValue(reg_50_UserAgent,"Platform", StringConverter.GetInstance()), "Windows CE");
			
			// PostPlatform はデフォルト値の情報が手元に無い為
			// 現在のレジストリ情報から値を取得しなければならない
			reg_50_UserAgent["Post Platform"].Read(reg_50_UserAgent["Post Platform"]);
			// Only the first value of the key is used, because the loop breaks after taking it.
			foreach(RegistryValue rv in ((RegBranch)reg_50_UserAgent["Post Platform"]).Values)
			{
				reg_50_UserAgent_PostPlatform = rv;
				// 表示用に値を空にしてからキー登録をしなければならない
				rv.Value = String.Empty;
				rv.Command = RegCommandOperation.Add;
				break;
			}
			// A name of "Value" is shown and stored as an empty name. If the key holds no values,
			// the accessor gives one such entry, so reg_50_UserAgent_PostPlatform is always set.
			if(reg_50_UserAgent_PostPlatform.Name.Equals("Value")) reg_50_UserAgent_PostPlatform.Name = String.Empty;
			
			// Remembers the starting name so that restoring the start-up state can rename the
			// entry back.
			reg_50_UserAgent_PostPlatform_DefaultName = reg_50_UserAgent_PostPlatform.Name;
			// The default passed here is an empty string. Restoring defaults relies on the name
			// reset in MenuLoadDefault_Click.
			rvc.Add("PostPlatform",
				reg_50_UserAgent_PostPlatform,"");

			// Default empty text. The feature counts as enabled only when the value exists in the
			// registry.
			rvc.Add("UserAgentIEM6_Custom",
				new RegistryValue(regUserAgentIEM6, "Custom", StringConverter.GetInstance(),true), "");

			// A cache subkey takes part in saves and loads only where its limit exists, in the
			// window as on the command line.
			foreach (string cache in new string[] { "Content", "Cookies", "History" })
			{
				reg_50_Cache[cache].Command = rvc[cache + "_CacheLimit"].Exists() ? RegCommandOperation.Add : RegCommandOperation.None;
			}
		}

		/// <summary>
		/// Copies rvc into the controls after RegGet. Handlers that would write back are detached
		/// around assignments that should not be saved. Where a handler stays attached, the
		/// assignment can write the same value back.
		/// </summary>
		protected override void FormBind()
		{
			// --------------------------------------------------

			if((int)rvc["MaxConnectionsPerServer"].Value > 32)
			{
				// NumericUpDown throws when Value is set above Maximum, so a stored count is
				// clamped first and the clamped number saved. A stored 40 becomes 32.
				rvc["MaxConnectionsPerServer"].Value = 32;
				RegistryValue_Write("MaxConnectionsPerServer");
			}

			MaxConnectionsPerServer.Value =
				Convert.ToDecimal(rvc["MaxConnectionsPerServer"].Value);

			// --------------------------------------------------

			FormBind_OptionsTree();

			// --------------------------------------------------

			StorageName_Selector.SelectedIndexChanged -= 
				new EventHandler(StorageName_Selector_SelectedIndexChanged);
			// The selection handler is detached so that filling and selecting items does not
			// rewrite the cache paths or open the folder dialog. The list is cleared so that a
			// second bind, as after loading defaults, does not duplicate it.
			StorageName_Selector.Items.Clear();
			// "Windows" is always the first item and stands for the \Windows root.
			StorageName_Selector.Items.Add("Windows");
			// Only root folders carrying both the Temporary and Directory attributes are added as
			// storage names.
			DirectoryInfo rootDirectorys = new DirectoryInfo(@"\");
			foreach (DirectoryInfo rootDirectory in rootDirectorys.GetDirectories())
			{
				if((rootDirectory.Attributes & FileAttributes.Temporary) == FileAttributes.Temporary && 
					(rootDirectory.Attributes & FileAttributes.Directory) == FileAttributes.Directory)
				{
					StorageName_Selector.Items.Add(rootDirectory.Name);
				}
			}
			// The final "..." item asks for a folder instead of naming a root. The selection
			// handler treats the last index this way.
			StorageName_Selector.Items.Add("...");

			// Takes the first path segment after the leading backslash as the storage name.
			// Example: "\Storage Card\Profiles\..." gives IndexOf("\\",1)=13, length 12, so
			// "Storage Card". A path with no second backslash makes the length negative and
			// Substring throws.
			int storageNameLength = ((string)rvc["Cache"].Value).IndexOf("\\", 1) - 1;
			String storageName = ((string)rvc["Cache"].Value).Substring(1,storageNameLength);

			// Starts on the last item ("...") so a cache path on no listed root still shows a
			// selection. The handler is detached here, so this does not open the folder dialog.
			StorageName_Selector.SelectedIndex = StorageName_Selector.Items.Count - 1;
			for (int i = 0; i < StorageName_Selector.Items.Count; i++)
			{
				if (StorageName_Selector.Items[i].ToString().Equals(storageName))
				{
					// The try keeps a failed selection from stopping the bind.
					try
					{
						StorageName_Selector.SelectedIndex = i;
					}
					catch{}
					break;
				}
			}			
			CacheFolderPreviewUpdate();

			StorageName_Selector.SelectedIndexChanged += 
				new EventHandler(StorageName_Selector_SelectedIndexChanged);

			// --------------------------------------------------

			if ((int)rvc["Content_CacheLimit"].Value > 32767)
			{
				// Same clamp as for the connection count, at the limit spin boxes' maximum of
				// 32767. A stored 40000 becomes 32767 and is written back.
				rvc["Content_CacheLimit"].Value = 32767;
				RegistryValue_Write("Content_CacheLimit");
			}

			if ((int)rvc["History_CacheLimit"].Value > 32767)
			{
				rvc["History_CacheLimit"].Value = 32767;
				RegistryValue_Write("History_CacheLimit");
			}

			if ((int)rvc["Cookies_CacheLimit"].Value > 32767)
			{
				rvc["Cookies_CacheLimit"].Value = 32767;
				RegistryValue_Write("Cookies_CacheLimit");
			}

			// A limit is shown as enabled only when its value exists. Add versus None on the subkey
			// tells the branch whether to keep or create the Content subkey.
			if (rvc["Content_CacheLimit"].Exists())
			{
				reg_50_Cache["Content"].Command = RegCommandOperation.Add;
				// Setting Checked in code does not raise the check box Click handler, so this
				// changes only the display and the enabled state.
				CacheLimit_FormEnabledChange(true, ContentLimit_CheckBox, ContentLimit);
				// ValueChanged stays attached here. When the stored number differs from the spin
				// box, the change goes through RegistryValue_NumericUpDown_ValueChanged.
				ContentLimit.Value =
					Convert.ToDecimal(rvc["Content_CacheLimit"].Value);
			}
			else
			{
				reg_50_Cache["Content"].Command = RegCommandOperation.None;
				CacheLimit_FormEnabledChange(false, ContentLimit_CheckBox, ContentLimit);
			}
			if (rvc["Cookies_CacheLimit"].Exists())
			{
				reg_50_Cache["Cookies"].Command = RegCommandOperation.Add;
				CacheLimit_FormEnabledChange(true, CookiesLimit_CheckBox, CookiesLimit);
				CookiesLimit.Value =
					Convert.ToDecimal(rvc["Cookies_CacheLimit"].Value);
			}
			else
			{
				reg_50_Cache["Cookies"].Command = RegCommandOperation.None;
				CacheLimit_FormEnabledChange(false, CookiesLimit_CheckBox, CookiesLimit);
			}
			if (rvc["History_CacheLimit"].Exists())
			{
				reg_50_Cache["History"].Command = RegCommandOperation.Add;
				CacheLimit_FormEnabledChange(true, HistoryLimit_CheckBox, HistoryLimit);
				HistoryLimit.Value =
					Convert.ToDecimal(rvc["History_CacheLimit"].Value);
			}
			else
			{
				reg_50_Cache["History"].Command = RegCommandOperation.None;
				CacheLimit_FormEnabledChange(false, HistoryLimit_CheckBox, HistoryLimit);

			}

			// --------------------------------------------------

			UserAgent.Text = (string)rvc["UserAgent"].Value;
			// The UserAgent, Compatible, Version and Platform TextChanged handlers stay attached.
			// Each assignment passes through its handler and rebuilds the preview.
			Compatible.Text = (string)rvc["Compatible"].Value;
			Version.Text = (string)rvc["Version"].Value;
			Platform.Text = (string)rvc["Platform"].Value;
			// Detached because its handler renames the Post Platform value and writes it.
			PostPlatform.TextChanged -= new EventHandler(PostPlatform_TextChanged);
			PostPlatform.Text = reg_50_UserAgent_PostPlatform.Name;
			// Built after all five boxes hold their values, so the preview matches the stored
			// parts.
			UserAgent_Preview.Text = MakeIEUA();
			PostPlatform.TextChanged += new EventHandler(PostPlatform_TextChanged);

			// --------------------------------------------------

			if(Environment.OSVersion.Version < new System.Version(5, 2))
			{
				// Below version 5.2 the IEM6 page can still be shown, but every control on it is
				// disabled.
				UserAgentIEM6_Enable.Enabled = false;
				UserAgentIEM6_Enable_Label.Enabled = false;
				UserAgentIEM6.Enabled = false;
				UserAgentIEM6_Preview.Enabled = false;

				// Manage 用にちゃんとレジストリが削除されているか念のため確認
				regUserAgentIEM6.Command = RegCommandOperation.None;
			}
			else
			{
				// The enable box reflects whether the Custom value exists, not whether its text is
				// empty.
				UserAgentIEM6_Enable.Checked = rvc["UserAgentIEM6_Custom"].Exists();
				UserAgentIEM6.Enabled = UserAgentIEM6_Enable.Checked;

				// The handler is detached so that showing the stored text does not write it back
				// again.
				UserAgentIEM6.TextChanged -= new EventHandler(UserAgentIEM6_TextChanged);
				UserAgentIEM6.Text = (String)rvc["UserAgentIEM6_Custom"].Value;
				UserAgentIEM6_Preview_Update(UserAgentIEM6.Text);
				UserAgentIEM6.TextChanged += new EventHandler(UserAgentIEM6_TextChanged);
			}
		}

		/// <summary>
		/// Asks for confirmation, writes every rvc default back, then rebinds the form. A bind
		/// failure closes the window.
		/// </summary>
		protected override void MenuLoadDefault_Click(object sender, System.EventArgs e)
		{
			// Button2 makes No the default answer.
			DialogResult result = MessageBox.Show(
				resMan.GetString("Message_ConfirmLoadDefault", culture),
				resMan.GetString("Select", culture),
				MessageBoxButtons.YesNo,
				MessageBoxIcon.Question,
				MessageBoxDefaultButton.Button2
				);
			if (result == DialogResult.No) return;
			Cursor.Current = Cursors.WaitCursor;

			// restore post platform operation
			try
			{
				// Restores the Post Platform name before WriteDefault, because the text box
				// renames the shared RegistryValue in place.
				rvc["PostPlatform"].Name = reg_50_UserAgent_PostPlatform_DefaultName;
				// Writes the start-up default given to each Add in RegGet. A failure is reported,
				// but the form is still rebound.
				rvc.WriteDefault();
			}
			catch(Exception ex)
			{
				MessageBox.Show(resMan.GetString("Message_RegWriteError", culture) + "\n" + ex.Message);
			}

			// --------------------------------------------------

			try
			{
				// Rebinding shows the defaults just written. It also resets the Content, Cookies
				// and History subkey commands from whether each limit exists.
				FormBind();
			}
			catch (Exception ex)
			{
				MessageBox.Show(resMan.GetString("Message_RegFormBindError", culture) + "\n" + ex.Message);
				MessageBox.Show(resMan.GetString("Message_Close", culture));
				base.Close();
				return;
			}
			// Cleared after a successful restore, as RegDefine clears it at start-up.
			ResetNoticeFlag = false;
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Saves the current branch trees to a text file. Returns true on success, and false after
		/// showing a message when any Exec fails.
		/// </summary>
		protected override bool RegFileWrite(String path)
		{
			StreamWriter sw = new StreamWriter(path);

			// The facade writes to the stream. rff.Close on success ends the output.
			RegFileFacade rff = new RegFileFacade(sw);
			RegFileTreeAccessor rffa = new RegFileTreeAccessor(rff);

			// For saving, every branch and the Post Platform facade are pointed at the file. The
			// finally block points them back at the registry whether or not the write succeeds.
			regCU_Win_IE.TreeAccessor = rffa;
			regLM_Win_IE.TreeAccessor = rffa;
			regLM_IE_Nav.TreeAccessor = rffa;
			regShellFolders.TreeAccessor = rffa;
			regCU_IE_Main.TreeAccessor = rffa;
			// Post Platform uses its own accessor, so its facade is switched separately from the
			// branches.
			pa.Facade = rff;
			regUserAgentIEM6.TreeAccessor = rffa;

			try
			{
				// Each Exec sends its branch through the file accessor instead of the registry.
				regCU_Win_IE.Exec(regCU_Win_IE);
				regLM_Win_IE.Exec(regLM_Win_IE);
				regLM_IE_Nav.Exec(regLM_IE_Nav);
				regShellFolders.Exec(regShellFolders);
				regCU_IE_Main.Exec(regCU_IE_Main);
				regUserAgentIEM6.Exec(regUserAgentIEM6);
				rff.Close();
			}
			catch (Exception ex)
			{
				// On failure the writer is closed directly, since rff.Close was not reached.
				sw.Close();
				MessageBox.Show(resMan.GetString("Message_RegFileWriteError", culture) + ex.Message + " " + path);
				return false;
			}
			finally
			{
				regCU_Win_IE.TreeAccessor = RegTreeAccessor.GetInstance();
				regLM_Win_IE.TreeAccessor = RegTreeAccessor.GetInstance();
				regLM_IE_Nav.TreeAccessor = RegTreeAccessor.GetInstance();
				regShellFolders.TreeAccessor = RegTreeAccessor.GetInstance();
				regCU_IE_Main.TreeAccessor = RegTreeAccessor.GetInstance();
				pa.Facade = RegTreeFacade.GetInstance();
				regUserAgentIEM6.TreeAccessor = RegTreeAccessor.GetInstance();
			}
			return true;
		}

		/// <summary>
		/// Loads settings from a file into the registry. Returns false after a message if opening,
		/// reading or writing fails.
		/// </summary>
		protected override bool RegFileRead(String path)
		{
			// Replaced once the file opens. The empty facade is only a starting value.
			RegFileFacade rff = new RegFileFacade();

			try
			{
				// The first Read pass takes values from the file into the branches. After the
				// accessors are restored, Exec writes those values to the registry. The order of
				// the two passes must stay this way.
				rff = new RegFileFacade(new StreamReader(path));
			}
			catch(Exception ex)
			{
				MessageBox.Show(resMan.GetString("Message_RegFileReadError", culture) + ex.Message + " " + path);
				return false;
			}

			RegFileTreeAccessor rffa = new RegFileTreeAccessor(rff);
			regCU_Win_IE.TreeAccessor = rffa;
			regLM_Win_IE.TreeAccessor = rffa;
			regLM_IE_Nav.TreeAccessor = rffa;
			regShellFolders.TreeAccessor = rffa;
			regCU_IE_Main.TreeAccessor = rffa;
			pa.Facade = rff;
			regUserAgentIEM6.TreeAccessor = rffa;

			try
			{
				// A failure here still runs the finally block, so the registry accessors are back
				// in place before the method returns false and nothing is written.
				regCU_Win_IE.Read(regCU_Win_IE);
				regLM_Win_IE.Read(regLM_Win_IE);
				regLM_IE_Nav.Read(regLM_IE_Nav);
				regShellFolders.Read(regShellFolders);
				regCU_IE_Main.Read(regCU_IE_Main);
				regUserAgentIEM6.Read(regUserAgentIEM6);
			}
			catch (Exception ex)
			{
				MessageBox.Show(resMan.GetString("Message_RegFileReadError", culture) + ex.Message + " " + path);
				return false;
			}
			finally
			{
				regCU_Win_IE.TreeAccessor = RegTreeAccessor.GetInstance();
				regLM_Win_IE.TreeAccessor = RegTreeAccessor.GetInstance();
				regLM_IE_Nav.TreeAccessor = RegTreeAccessor.GetInstance();
				regShellFolders.TreeAccessor = RegTreeAccessor.GetInstance();
				regCU_IE_Main.TreeAccessor = RegTreeAccessor.GetInstance();
				pa.Facade = RegTreeFacade.GetInstance();
				regUserAgentIEM6.TreeAccessor = RegTreeAccessor.GetInstance();
			}

			// A write failure partway leaves the branches executed before it already applied to
			// the registry.
			try
			{
				regCU_Win_IE.Exec(regCU_Win_IE);
				regLM_Win_IE.Exec(regLM_Win_IE);
				regLM_IE_Nav.Exec(regLM_IE_Nav);
				regShellFolders.Exec(regShellFolders);
				regCU_IE_Main.Exec(regCU_IE_Main);
				regUserAgentIEM6.Exec(regUserAgentIEM6);
			}
			catch (Exception ex)
			{
				MessageBox.Show(resMan.GetString("Message_RegWriteError", culture) + ex.Message);
				return false;
			}
			return true;
		}

		// 各値に対するデータのやりとり

		private void MaxConnectionsPerServer_ValueChanged(object sender, System.EventArgs e)
		{
			// Each control passes its own rvc key and false to the shared helper, the same as the
			// other handlers in this form.
			this.RegistryValue_NumericUpDown_ValueChanged(
				(NumericUpDown)sender,
				"MaxConnectionsPerServer",
				false);
		}

		private void ClearTypeText_Click(object sender, System.EventArgs e)
		{
			this.RegistryValue_CheckBox_Click(
				(CheckBox)sender, 
				"ClearTypeText",
				false);
		}

		private void FourWayNavi_Click(object sender, System.EventArgs e)
		{
			this.RegistryValue_CheckBox_Click(
				(CheckBox)sender, 
				"4WayNavi",
				false);
			// Shows the four-way notice after the value is written, and only when the box ends up
			// checked.
			if(((CheckBox)sender).Checked)
			{
				MessageBox.Show(resMan.GetString("Message_FourWayNavi", culture));
			}
		}

		private void OptionsTree_AfterCheck(object sender, TreeViewEventArgs e)
		{
			// AfterCheck fires for user clicks while attached. FormBind_OptionsTree detaches it
			// while filling the tree.
			TreeNode tn = e.Node;
			// Parent nodes are only group headings and map to no value.
			if(tn.Parent == null) return;

			// Display Four Way Navilation
			if(
				tn.Parent.Index == 2 &&
				tn.Index == 1 &&
				tn.Checked
				)
			{
				// Group 2 child 1 is the four-way navigation option. The message appears only when
				// it becomes checked, not when it is cleared.
				MessageBox.Show(resMan.GetString("Message_FourWayNavi", culture));
			}

			// Any child check writes every tree option, not just the one that changed.
			OptionsTree_Write();
		}

		/// <summary>
		/// Fills the check boxes from rvc by the fixed group and child positions, casting each
		/// value to bool.
		/// </summary>
		private void FormBind_OptionsTree()
		{
			// The handler is detached so that showing the stored options does not write them back.
			OptionsTree.AfterCheck -= new TreeViewEventHandler(OptionsTree_AfterCheck);
			// BeginUpdate and EndUpdate hold redrawing while the fourteen check marks are set.
			OptionsTree.BeginUpdate();
			OptionsTree.Nodes[0].Nodes[0].Checked = (bool)rvc["EnableHttp1_1"].Value;
			OptionsTree.Nodes[0].Nodes[1].Checked = (bool)rvc["ProxyHttp1.1"].Value;

			OptionsTree.Nodes[1].Nodes[0].Checked = (bool)rvc["DisableCachingOfSSLPages"].Value;
			OptionsTree.Nodes[1].Nodes[1].Checked = (bool)rvc["EnableNegotiate"].Value;
			OptionsTree.Nodes[1].Nodes[2].Checked = (bool)rvc["Security_RunActiveXControls"].Value;
			OptionsTree.Nodes[1].Nodes[3].Checked = (bool)rvc["Security_RunScripts"].Value;

			OptionsTree.Nodes[2].Nodes[0].Checked = (bool)rvc["ClearTypeText"].Value;
			// rvc holds the state as shown, and the converter does the inversion.
			OptionsTree.Nodes[2].Nodes[1].Checked = (bool)rvc["4WayNavi"].Value;
			OptionsTree.Nodes[2].Nodes[2].Checked = (bool)rvc["ShowScriptErrors"].Value;

			OptionsTree.Nodes[3].Nodes[0].Checked = (bool)rvc["Play_Background_Sounds"].Value;

			OptionsTree.Nodes[4].Nodes[0].Checked = (bool)rvc["AggressiveCacheFlush"].Value;

			OptionsTree.Nodes[5].Nodes[0].Checked = (bool)rvc["EnableAutodial"].Value;
			OptionsTree.Nodes[5].Nodes[1].Checked = (bool)rvc["EnableAutoDetect"].Value;
			OptionsTree.Nodes[5].Nodes[2].Checked = (bool)rvc["UseProxy"].Value;

			OptionsTree.ExpandAll();
			// Selects and focuses the first group so that the page opens at the top.
			OptionsTree.SelectedNode = OptionsTree.Nodes[0];
			OptionsTree.Focus();
			OptionsTree.EndUpdate();
			OptionsTree.AfterCheck += new TreeViewEventHandler(OptionsTree_AfterCheck);
		}

		/// <summary>
		/// Copies every child's check state into rvc and writes each value, at the same positions
		/// that FormBind_OptionsTree reads.
		/// </summary>
		private void OptionsTree_Write()
		{
			rvc["EnableHttp1_1"].Value = OptionsTree.Nodes[0].Nodes[0].Checked;
			RegistryValue_Write("EnableHttp1_1");
			rvc["ProxyHttp1.1"].Value = OptionsTree.Nodes[0].Nodes[1].Checked;
			RegistryValue_Write("ProxyHttp1.1");

			rvc["DisableCachingOfSSLPages"].Value = OptionsTree.Nodes[1].Nodes[0].Checked;
			RegistryValue_Write("DisableCachingOfSSLPages");
			rvc["EnableNegotiate"].Value = OptionsTree.Nodes[1].Nodes[1].Checked;
			RegistryValue_Write("EnableNegotiate");
			rvc["Security_RunActiveXControls"].Value = OptionsTree.Nodes[1].Nodes[2].Checked;
			RegistryValue_Write("Security_RunActiveXControls");
			rvc["Security_RunScripts"].Value = OptionsTree.Nodes[1].Nodes[3].Checked;
			RegistryValue_Write("Security_RunScripts");

			rvc["ClearTypeText"].Value = OptionsTree.Nodes[2].Nodes[0].Checked;
			RegistryValue_Write("ClearTypeText");
			rvc["4WayNavi"].Value = OptionsTree.Nodes[2].Nodes[1].Checked;
			RegistryValue_Write("4WayNavi");
			rvc["ShowScriptErrors"].Value = OptionsTree.Nodes[2].Nodes[2].Checked;
			RegistryValue_Write("ShowScriptErrors");

			rvc["Play_Background_Sounds"].Value = OptionsTree.Nodes[3].Nodes[0].Checked;
			RegistryValue_Write("Play_Background_Sounds");

			rvc["AggressiveCacheFlush"].Value = OptionsTree.Nodes[4].Nodes[0].Checked;
			RegistryValue_Write("AggressiveCacheFlush");

			rvc["EnableAutodial"].Value = OptionsTree.Nodes[5].Nodes[0].Checked;
			RegistryValue_Write("EnableAutodial");
			rvc["EnableAutoDetect"].Value = OptionsTree.Nodes[5].Nodes[1].Checked;
			RegistryValue_Write("EnableAutoDetect");
			rvc["UseProxy"].Value = OptionsTree.Nodes[5].Nodes[2].Checked;
			RegistryValue_Write("UseProxy");
		}

		private void StorageName_Selector_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ComboBox cb = (ComboBox)sender;

			// Every item except the last "..." is a root folder name. "Windows" maps to
			// "\Windows".
			if (cb.SelectedIndex < cb.Items.Count - 1)
			{
				// For example, "Storage Card" gives the root "\Storage Card".
				SetCacheFolder(@"\" + cb.SelectedItem.ToString());
			}
			else
			{
				// "..." が選択された場合はフォルダ選択
				String Folderpath = FolderSelect(@"\");
				// An empty string from the folder dialog means cancel, and the cache paths are
				// left unchanged.
				if (!Folderpath.Equals(String.Empty))
				{
					SetCacheFolder(Folderpath);
				}
			}
			// Refreshes the preview on both paths, so a cancelled dialog still shows the current
			// value.
			CacheFolderPreviewUpdate();
		}

		/// <summary>
		/// Rewrites the four shell folder paths under one root and writes each at once. For the
		/// root "\Storage Card", Cache becomes "\Storage Card\Profiles\guest\Temporary Internet
		/// Files", and FormBind later reads "Storage Card" back from that path.
		/// </summary>
		private void SetCacheFolder(String cacheRoot)
		{
			// All four shell folders move together under the chosen root, keeping the same
			// Profiles\guest layout.
			String Cache = cacheRoot + @"\Profiles\guest\Temporary Internet Files";
			String Cookies = cacheRoot + @"\Profiles\guest\Cookies";
			String History = cacheRoot + @"\Profiles\guest\History";
			String AppData = cacheRoot + @"\Profiles\guest\Application Data";

			rvc["Cache"].Value = Cache;
			rvc["Cookies"].Value = Cookies;
			rvc["History"].Value = History;
			rvc["AppData"].Value = AppData;

			RegistryValue_Write("Cache");
			RegistryValue_Write("Cookies");
			RegistryValue_Write("History");
			RegistryValue_Write("AppData");
		}

		private void CacheFolderPreviewUpdate()
		{
			// Shows the Cache path only. Cookies, History and AppData follow it.
			CacheFolderPreview.Text = (string)rvc["Cache"].Value;
		}

		/// <summary>
		/// Updates the limit value first, then marks the Content subkey to be kept when checked or
		/// skipped when cleared.
		/// </summary>
		private void ContentLimit_CheckBox_Click(object sender, System.EventArgs e)
		{
			Limit_CheckBox_Click("Content_CacheLimit", ContentLimit_CheckBox, ContentLimit);
			CheckBox cb = (CheckBox)sender;
			if (cb.Checked)
			{
				reg_50_Cache["Content"].Command = RegCommandOperation.Add;
			}
			else
			{
				reg_50_Cache["Content"].Command = RegCommandOperation.None;
			}
		}

		/// <summary>
		/// Same as the Content box, for the Cookies subkey.
		/// </summary>
		private void CookiesLimit_CheckBox_Click(object sender, System.EventArgs e)
		{
			Limit_CheckBox_Click("Cookies_CacheLimit", CookiesLimit_CheckBox, CookiesLimit);
			CheckBox cb = (CheckBox)sender;
			if (cb.Checked)
			{
				reg_50_Cache["Cookies"].Command = RegCommandOperation.Add;
			}
			else
			{
				reg_50_Cache["Cookies"].Command = RegCommandOperation.None;
			}
		}

		/// <summary>
		/// Same as the Content box, for the History subkey.
		/// </summary>
		private void HistoryLimit_CheckBox_Click(object sender, System.EventArgs e)
		{
			Limit_CheckBox_Click("History_CacheLimit", HistoryLimit_CheckBox, HistoryLimit);
			CheckBox cb = (CheckBox)sender;
			if (cb.Checked)
			{
				reg_50_Cache["History"].Command = RegCommandOperation.Add;
			}
			else
			{
				reg_50_Cache["History"].Command = RegCommandOperation.None;
			}
		}

		/// <summary>
		/// Keeps the check box and the spin box enabled state in step.
		/// </summary>
		private void CacheLimit_FormEnabledChange(bool enabled, 
			CheckBox checkbox, NumericUpDown numericupdown)
		{
			CheckBox cb = checkbox;
			NumericUpDown nd = numericupdown;
			if (enabled)
			{
				cb.Checked = true;
				nd.Enabled = true;
			}
			else
			{
				cb.Checked = false;
				nd.Enabled = false;
			}
		}

		/// <summary>
		/// Shared by the three limit boxes, with key naming the rvc entry. It runs from the Click
		/// handler, after the box's Checked state has already toggled.
		/// </summary>
		private void Limit_CheckBox_Click(String key, CheckBox cb, NumericUpDown nd)
		{
			if (cb.Checked)
			{
				// Sets 1024 first so that ValueChanged fires even when the stored value equals the
				// current spin value. For example, 0 becomes 1024, then becomes the stored value.
				nd.Value = 1024;
				nd.Value = Convert.ToDecimal(rvc[key].Value);
				CacheLimit_FormEnabledChange(true, cb, nd);
			}
			else 
			{
				// Unchecking deletes the registry value. The spin box goes to 0 and is disabled,
				// so the limit reads as absent.
				nd.Value = 0;
				RegistryValue_Delete(key);
				CacheLimit_FormEnabledChange(false, cb, nd);
			}
		}

		/// <summary>
		/// Each spin box passes its own rvc key to the shared helper.
		/// </summary>
		private void ContentLimit_ValueChanged(object sender, System.EventArgs e)
		{
			this.RegistryValue_NumericUpDown_ValueChanged(
				(NumericUpDown)sender,
				"Content_CacheLimit",
				false);
		}
		private void CookiesLimit_ValueChanged(object sender, System.EventArgs e)
		{
			this.RegistryValue_NumericUpDown_ValueChanged(
				(NumericUpDown)sender,
				"Cookies_CacheLimit",
				false);
		}
		private void HistoryLimit_ValueChanged(object sender, System.EventArgs e)
		{
			this.RegistryValue_NumericUpDown_ValueChanged(
				(NumericUpDown)sender,
				"History_CacheLimit",
				false);
		}

		/// <summary>
		/// Copying a preset sets the five boxes in turn. Each TextChanged handler writes its part,
		/// and the PostPlatform handler renames the Post Platform value.
		/// </summary>
		private void UserAgent_Selector_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ComboBox cb = (ComboBox)sender;
			// Indexes the list by combo position, so the items must stay in the same order as
			// UserAgentInfoList.
			UserAgentInfo ua = (UserAgentInfo)UserAgentInfoList[cb.SelectedIndex];
			UserAgent.Text = ua.UserAgent;
			Compatible.Text = ua.Compatible;
			Version.Text = ua.Version;
			Platform.Text = ua.Platform;
			PostPlatform.Text = ua.PostPlatform;
		}

		/// <summary>
		/// Writes the text to rvc through the shared helper, then rebuilds the preview. Compatible,
		/// Version and Platform follow the same pattern.
		/// </summary>
		private void UserAgent_TextChanged(object sender, System.EventArgs e)
		{
			RegistryValue_TextBox_TextChanged(
				(TextBox)sender,
				"UserAgent",
				false);
			UserAgent_Preview.Text = MakeIEUA();
		}

		private void Compatible_TextChanged(object sender, System.EventArgs e)
		{
			RegistryValue_TextBox_TextChanged(
				(TextBox)sender,
				"Compatible",
				false);
			UserAgent_Preview.Text = MakeIEUA();
		}

		private void Version_TextChanged(object sender, System.EventArgs e)
		{
			RegistryValue_TextBox_TextChanged(
				(TextBox)sender,
				"Version",
				false);
			UserAgent_Preview.Text = MakeIEUA();
		}

		private void Platform_TextChanged(object sender, System.EventArgs e)
		{
			RegistryValue_TextBox_TextChanged(
				(TextBox)sender,
				"Platform",
				false);
			UserAgent_Preview.Text = MakeIEUA();
		}

		private void PostPlatform_TextChanged(object sender, System.EventArgs e)
		{
			// PostPlatform は入替基なので現在の名前を削除出来なければならない
			RegistryValue rv = reg_50_UserAgent_PostPlatform;
			// Post Platform is stored as a value name, not as data. Typing renames the one entry
			// and writes an empty value, so the old name must be removable first. On a failed
			// write the preview is left unchanged.
			rv.Name = ((TextBox)sender).Text;
			// The data stays empty because only the name matters for this value.
			rv.Value = String.Empty;
			if(!rv.Write())
			{
				MessageBox.Show(resMan.GetString("Message_RegWriteError", culture) + rv.Name);
				return;
			}
			else
			{
				UserAgent_Preview.Text = MakeIEUA();
			}
		}

		// 各値に対するデータのやりとりここまで

		private String MakeIEUA()
		{
			// Builds the preview from the text boxes, not from rvc. With an empty Post Platform
			// the result ends in "; )", as in "Mozilla/4.0 (compatible; MSIE 4.01; Windows CE; )".
			StringBuilder sb = new StringBuilder();

			// Builds "UA (Compatible; Version; Platform; PostPlatform)", for example "Mozilla/4.0
			// (compatible; MSIE 4.01; Windows CE; x)".
			sb.Append(UserAgent.Text + " ");
			sb.Append("(");
			sb.Append(Compatible.Text + "; ");
			sb.Append(Version.Text + "; ");
			sb.Append(Platform.Text + "; ");
			sb.Append(PostPlatform.Text + ")");

			return sb.ToString();
		}

		/// <summary>
		/// Checking enables the text box and writes any text already present. Clearing disables it
		/// and deletes the Custom value.
		/// </summary>
		private void UserAgentIEM6_Enable_Click(object sender, System.EventArgs e)
		{
			CheckBox cb = (CheckBox)sender;
			if (cb.Checked)
			{
				UserAgentIEM6.Enabled = true;
				// Checking the box with empty text writes nothing. The value appears once text is
				// typed.
				if (!UserAgentIEM6.Text.Equals(""))
				{
					rvc["UserAgentIEM6_Custom"].Value = UserAgentIEM6.Text;
					RegistryValue_Write("UserAgentIEM6_Custom");
				}
			}
			else
			{
				UserAgentIEM6.Enabled = false;
				RegistryValue_Delete("UserAgentIEM6_Custom");
			}
		}

		/// <summary>
		/// Once the box is enabled, each keystroke is written through the shared helper.
		/// </summary>
		private void UserAgentIEM6_TextChanged(object sender, System.EventArgs e)
		{
			TextBox tb = (TextBox)sender;
			UserAgentIEM6_Preview_Update(tb.Text);
			// Updates the preview before the text is stored.
			RegistryValue_TextBox_TextChanged(tb, "UserAgentIEM6_Custom", false);
		}

		/// <summary>
		/// Only the preview box changes here. Storing the text is left to the caller.
		/// </summary>
		private void UserAgentIEM6_Preview_Update(String text)
		{
			// The fixed base string matches the preview's designer text. The custom text is
			// appended after it.
			UserAgentIEM6_Preview.Text = 
				"Mozilla/4.0 (compatible; MSIE 6.0; Windows CE; IEMobile 6.12) "+
				text;
		}

		/// <summary>
		/// Each help icon and the Help button open ShowHelp with its own topic string.
		/// </summary>
		private void HelpButton_Click(object sender, System.EventArgs e)
		{
			ShowHelp("050006000000");
		}

		private void MaxConnectionsPerServer_Help_Click(object sender, System.EventArgs e)
		{
			ShowHelp("050006030000");
		}

		private void OptionsTree_Help_Click(object sender, System.EventArgs e)
		{
			ShowHelp("050006040000");
		}

		private void CacheFolder_Help_Click(object sender, System.EventArgs e)
		{
			ShowHelp("050006050000");
		}

		private void CacheLimit_Help_Click(object sender, System.EventArgs e)
		{
			ShowHelp("050006060000");
		}

		private void UserAgent_Help_Click(object sender, System.EventArgs e)
		{
			ShowHelp("050006070000");
		}

		private void UserAgentIEM6_Help_Click(object sender, System.EventArgs e)
		{
			ShowHelp("050006080000");
		}
	}
}
