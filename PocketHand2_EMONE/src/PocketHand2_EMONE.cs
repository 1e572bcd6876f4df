/*
 * Shows a settings form with three check boxes, each tied to a Boolean registry value, and an
 * About panel that shares the same area. Main builds the form. The constructor either stops early
 * (no satellite assembly, or a two-argument command line) or creates the controls. Overrides of
 * base-form hooks define three registry branches, register the values in rvc, and copy them into
 * the check boxes. Saving to and loading from a file work by pointing every branch at one shared
 * file accessor, then restoring the registry accessor in finally.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using SybeVo.Diagnostics ;
using SybeVo.Win32.EasyReg;

namespace PocketHand2
{
	public class PocketHand2_EMONE : PocketHand2_Form
	{
		private System.Windows.Forms.Panel Panel_About;
		private System.Windows.Forms.Panel Panel_EMONE;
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
		private System.Windows.Forms.CheckBox BFlagSlide;
		private System.Windows.Forms.PictureBox BFlagSlide_Help;
		private System.Windows.Forms.CheckBox DisableSetLSbySlide;
		private System.Windows.Forms.PictureBox DisableSetLSbySlide_Help;
		private System.Windows.Forms.MenuItem MenuEMONE;
		private System.Windows.Forms.PictureBox DisableSHReceive_Help;
		private System.Windows.Forms.CheckBox DisableSHReceive;
		private System.Windows.Forms.MainMenu mainMenu1;

		private static Mutex _mutex;
		/// <summary>
		/// Each branch covers one registry key. All three are created in RegDefine, and their
		/// TreeAccessor is swapped to a file accessor while saving or loading.
		/// </summary>
		private RegBranch	regDriversBattery;
		private RegBranch	regKEYBD;
		private RegBranch	regPhoneStatus;


		public PocketHand2_EMONE(string[] argv)
		{
			// GetInfo reads ThisFullPath for the file date, so it runs after GetThisPath.
			GetThisPath();
			GetInfo();
			// サテライを読み込む
			culture = System.Globalization.CultureInfo.CurrentCulture;
			try	{
				resMan = new System.Resources.ResourceManager("PocketHand2_EMONE.PocketHand2_EMONE", GetType().Assembly);
				// The returned string is unused; the call only forces the satellite lookup for the
				// current culture.
				resMan.GetString("Text", culture);
			} catch	{
				// CommandLineMode makes Main skip Application.Run, and returning here leaves the
				// controls uncreated.
				CommandLineMode = true;
				MessageBox.Show("Can't load Language Satellite assembly.\n\nCurrent Culture : " + culture.ToString());
				return;
			}
			// コマンドラインから起動されたら
			if (argv.Length == 2)	{
				CommandLineMode = true;
				CommandLine(argv);
				return;
			}
			InitializeComponent();
			FormInitialize();
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PocketHand2_EMONE));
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
			this.MenuEMONE = new System.Windows.Forms.MenuItem();
			this.Panel_About = new System.Windows.Forms.Panel();
			this.About_ThisAuthor = new System.Windows.Forms.Label();
			this.About_IconAuthor = new System.Windows.Forms.Label();
			this.About_IconThanx = new System.Windows.Forms.Label();
			this.About_ThisCorpration = new System.Windows.Forms.Label();
			this.HelpButton = new System.Windows.Forms.Button();
			this.About_ThisVersion = new System.Windows.Forms.Label();
			this.About_ThisName = new System.Windows.Forms.Label();
			this.Panel_EMONE = new System.Windows.Forms.Panel();
			this.DisableSHReceive_Help = new System.Windows.Forms.PictureBox();
			this.DisableSHReceive = new System.Windows.Forms.CheckBox();
			this.DisableSetLSbySlide_Help = new System.Windows.Forms.PictureBox();
			this.DisableSetLSbySlide = new System.Windows.Forms.CheckBox();
			this.BFlagSlide_Help = new System.Windows.Forms.PictureBox();
			this.BFlagSlide = new System.Windows.Forms.CheckBox();
			this.Panel_About.SuspendLayout();
			this.Panel_EMONE.SuspendLayout();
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
			this.MenuMenu.MenuItems.Add(this.MenuEMONE);
			this.MenuMenu.Text = "メニュー";
			// 
			// MenuEMONE
			// 
			this.MenuEMONE.Text = "EM・ONE 設定";
			this.MenuEMONE.Click += new System.EventHandler(this.MenuEMONE_Click);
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
			this.About_ThisCorpration.Text = "pda-tools.example 管理者";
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
			this.About_ThisName.Text = "Pocket の手 - EM・ONE設定";
			// 
			// Panel_EMONE
			// 
			this.Panel_EMONE.Controls.Add(this.DisableSHReceive_Help);
			this.Panel_EMONE.Controls.Add(this.DisableSHReceive);
			this.Panel_EMONE.Controls.Add(this.DisableSetLSbySlide_Help);
			this.Panel_EMONE.Controls.Add(this.DisableSetLSbySlide);
			this.Panel_EMONE.Controls.Add(this.BFlagSlide_Help);
			this.Panel_EMONE.Controls.Add(this.BFlagSlide);
			this.Panel_EMONE.Location = new System.Drawing.Point(0, 0);
			this.Panel_EMONE.Name = "Panel_EMONE";
			this.Panel_EMONE.Size = new System.Drawing.Size(240, 268);
			// 
			// DisableSHReceive_Help
			// 
			this.DisableSHReceive_Help.Image = ((System.Drawing.Image)(resources.GetObject("DisableSHReceive_Help.Image")));
			this.DisableSHReceive_Help.Location = new System.Drawing.Point(210, 97);
			this.DisableSHReceive_Help.Name = "DisableSHReceive_Help";
			this.DisableSHReceive_Help.Size = new System.Drawing.Size(16, 16);
			this.DisableSHReceive_Help.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.DisableSHReceive_Help.Click += new System.EventHandler(this.DisableSHReceive_Help_Click);
			// 
			// DisableSHReceive
			// 
			this.DisableSHReceive.Location = new System.Drawing.Point(10, 97);
			this.DisableSHReceive.Name = "DisableSHReceive";
			this.DisableSHReceive.Size = new System.Drawing.Size(194, 20);
			this.DisableSHReceive.TabIndex = 1;
			this.DisableSHReceive.Text = "未読メールのランプを消灯";
			this.DisableSHReceive.Click += new System.EventHandler(this.DisableSHReceive_Click);
			// 
			// DisableSetLSbySlide_Help
			// 
			this.DisableSetLSbySlide_Help.Image = ((System.Drawing.Image)(resources.GetObject("DisableSetLSbySlide_Help.Image")));
			this.DisableSetLSbySlide_Help.Location = new System.Drawing.Point(210, 43);
			this.DisableSetLSbySlide_Help.Name = "DisableSetLSbySlide_Help";
			this.DisableSetLSbySlide_Help.Size = new System.Drawing.Size(16, 16);
			this.DisableSetLSbySlide_Help.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.DisableSetLSbySlide_Help.Click += new System.EventHandler(this.DisableSetLSbySlide_Help_Click);
			// 
			// DisableSetLSbySlide
			// 
			this.DisableSetLSbySlide.Location = new System.Drawing.Point(10, 43);
			this.DisableSetLSbySlide.Name = "DisableSetLSbySlide";
			this.DisableSetLSbySlide.Size = new System.Drawing.Size(194, 20);
			this.DisableSetLSbySlide.TabIndex = 3;
			this.DisableSetLSbySlide.Text = "スライドで画面回転をしない";
			this.DisableSetLSbySlide.Click += new System.EventHandler(this.DisableSetLSbySlide_Click);
			// 
			// BFlagSlide_Help
			// 
			this.BFlagSlide_Help.Image = ((System.Drawing.Image)(resources.GetObject("BFlagSlide_Help.Image")));
			this.BFlagSlide_Help.Location = new System.Drawing.Point(210, 17);
			this.BFlagSlide_Help.Name = "BFlagSlide_Help";
			this.BFlagSlide_Help.Size = new System.Drawing.Size(16, 16);
			this.BFlagSlide_Help.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.BFlagSlide_Help.Click += new System.EventHandler(this.BFlagSlide_Help_Click);
			// 
			// BFlagSlide
			// 
			this.BFlagSlide.Location = new System.Drawing.Point(10, 17);
			this.BFlagSlide.Name = "BFlagSlide";
			this.BFlagSlide.Size = new System.Drawing.Size(194, 20);
			this.BFlagSlide.TabIndex = 5;
			this.BFlagSlide.Text = "スライドしたら電源を入れる";
			this.BFlagSlide.Click += new System.EventHandler(this.BFlagSlide_Click);
			// 
			// PocketHand2_EMONE
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.Panel_EMONE);
			this.Controls.Add(this.Panel_About);
			this.Menu = this.mainMenu1;
			this.Name = "PocketHand2_EMONE";
			this.Text = "Pocket の手 - EM・ONE設定";
			this.Closed += new System.EventHandler(this.Form1_Closed);
			this.Load += new System.EventHandler(this.Form1_Load);
			this.Panel_About.ResumeLayout(false);
			this.Panel_EMONE.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// アプリケーションのメイン エントリ ポイントです。
		/// </summary>
		static void Main(string[] argv)
		{
			// 多重起動の防止
			_mutex = new Mutex(false);
			if (! _mutex.WaitOne()) {
				Application.Exit();
			}

			// If the constructor set CommandLineMode, the form is dropped without a message loop.
			PocketHand2_EMONE main = new PocketHand2_EMONE(argv);
			// コマンドラインで呼ばれたら終了する
			if (! main.CommandLineMode) {
				Application.Run(main);
			}
		}

		private void FormInitialize()
		{
			// バージョン情報
			About_ThisVersion.Text = "Ver. " + ThisVersion.ToString() + " ( " + ThisDate.ToShortDateString() + " )";
		}

		private void GetInfo()
		{
			//　アセンブリから諸々の情報を取得する
			System.Reflection.Assembly ass = System.Reflection.Assembly.GetExecutingAssembly();
			string thisAssem = ass.FullName;
			string[] strs= thisAssem.Split(','); // ", "ではだめ!
			// このアセブリ名
			ThisName = strs[0];
			// バージョン番号
			ThisVersion = new Version(strs[1].Split('=')[1]);
			// 文化情報
			ThisCulture = strs[2].Split('=')[1];
			// 鍵トークン
			ThisPublicKeyToken = strs[3].Split('=')[1];
			// 日時
			ThisDate = System.IO.File.GetLastWriteTime(ThisFullPath);
		}


		// 起動時処理//
		protected override void Form1_Load(object sender, System.EventArgs e)
		{
			// Both panels sit at (0,0) with size 240x268, so BringToFront decides which one is
			// visible. The EMONE panel is raised before the base load handler runs.
			Panel_EMONE.BringToFront();
			// フォーカスセット
			BFlagSlide.Focus();

			base.Form1_Load (sender, e);
		}

		// メニュー
		private void MenuChange_About_Click(object sender, System.EventArgs e)
		{
			Panel_About.BringToFront();
		}
		private void MenuEMONE_Click(object sender, System.EventArgs e)
		{
			Panel_EMONE.BringToFront();
			BFlagSlide.Focus();
		}

		/// <summary>
		/// Reads through each branch's current accessor, which is the registry accessor except
		/// inside RegFileWrite and RegFileRead.
		/// </summary>
		protected override void RegReLoad()
		{
			// 実際のレジストリーを読み込み
			regDriversBattery.Read(regDriversBattery);
			regKEYBD.Read(regKEYBD);
			regPhoneStatus.Read(regPhoneStatus);
		}

		protected override void RegDefine()
		{
			ResetNoticeFlag = false;
			// レジストリの定義
			regDriversBattery = new RegBranch(RegBaseKey.LocalMachine, "Drivers\\BuiltIn\\Battery", RegTreeAccessor.GetInstance() );
			regKEYBD = new RegBranch(RegBaseKey.LocalMachine, "HARDWARE\\DEVICEMAP\\KEYBD", RegTreeAccessor.GetInstance() );
			// Two branches are under LocalMachine and this one is under CurrentUser. All three
			// start on the shared registry accessor.
			regPhoneStatus = new RegBranch(RegBaseKey.CurrentUser, "Software\\Sharp\\PhoneStatus", RegTreeAccessor.GetInstance() );

			// レジストリ名, Branch, 初期値 を Hashtable に保存
			rvc = new RegValueCollection();
		}

		protected override void RegGet()
		{	// Hash テーブルの初期化
			// Clearing first means repeated calls do not add duplicate aliases.
			rvc.Clear();
			//　別名,							レジストリ名,										ブランチ,	 初期値, コンバータ
			rvc.Add("BFlagSlide",				new RegistryValue(regDriversBattery, "BFlagSlide", BoolConverter.GetInstance() ), false );
			// The aliases must match the strings used in FormBind and the Click handlers. Each
			// value defaults to false and goes through BoolConverter.
			rvc.Add("DisableSetLSbySlide",		new RegistryValue(regKEYBD, "DisableSetLSbySlide", BoolConverter.GetInstance() ), false );
			rvc.Add("DisableSHReceive",			new RegistryValue(regPhoneStatus, "DisableSHReceive", BoolConverter.GetInstance() ), false );
		}

		protected override void FormBind()
		{	// コンボボックスなどに値を代入
			// The casts require every value to be a Boolean, which the BoolConverter registered in
			// RegGet is relied on to produce.
			BFlagSlide.Checked			= (Boolean)rvc["BFlagSlide"].Value;
			DisableSetLSbySlide.Checked	= (Boolean)rvc["DisableSetLSbySlide"].Value;
			DisableSHReceive.Checked	= (Boolean)rvc["DisableSHReceive"].Value;
		}

		protected override bool RegFileWrite(string path)
		{
			// ファイルストリームを作成し、RegTreeAccessorを作る//
			System.IO.StreamWriter writer = new System.IO.StreamWriter(path);
			// One facade and one accessor are shared by all three branches, so their values go to
			// the same file.
			RegFileFacade ffr = new RegFileFacade( writer );
			RegFileTreeAccessor fr = new RegFileTreeAccessor(ffr);

			// ブランチのアクセッサをファイルアクセッサに切り替えておく //
			regDriversBattery.TreeAccessor = fr;
			regKEYBD.TreeAccessor = fr;
			regPhoneStatus.TreeAccessor = fr;

			// レジストリ値を流してファイルへの書き込みを実行 //
			try
			{
				// With the file accessor in place, Exec sends each branch's values to the file
				// instead of the registry.
				regDriversBattery.Exec(regDriversBattery);
				regKEYBD.Exec(regKEYBD);
				regPhoneStatus.Exec(regPhoneStatus);
				// The facade writes the file only on success; on an exception the writer is closed
				// unwritten, false is returned and the accessors are still restored by finally.
				ffr.Close();
			}
			catch(Exception ex)
			{
				// Returning false here still runs finally, so the registry accessors are restored.
				writer.Close();
				MessageBox.Show(resMan.GetString("Message_RegFileWriteError", culture) + ex.Message +" "+ path);
				return false;
			}
			finally
			{
				// ブランチのアクセッサをレジストリアクセッサに戻しておく //
				regDriversBattery.TreeAccessor = RegTreeAccessor.GetInstance();
				regKEYBD.TreeAccessor = RegTreeAccessor.GetInstance();
				regPhoneStatus.TreeAccessor = RegTreeAccessor.GetInstance();
			}
			return true;
		}

		protected override bool RegFileRead(string path)
		{
			// ファイルストリームを作成し、RegTreeAccessorを作る//
			RegFileFacade ffr = new RegFileFacade();
			try{
				// If the file cannot be opened, the method reports the error and returns before
				// any accessor is swapped.
				ffr = new RegFileFacade( new System.IO.StreamReader(path) );
			}
			catch(Exception ex)
			{
				MessageBox.Show(resMan.GetString("Message_RegFileReadError", culture) + ex.Message +" "+ path);
				return false;
			}
			RegFileTreeAccessor fr = new RegFileTreeAccessor(ffr);

			// ブランチのアクセッサをファイルアクセッサに切り替えておく //
			regDriversBattery.TreeAccessor = fr;
			regKEYBD.TreeAccessor = fr;
			regPhoneStatus.TreeAccessor = fr;
			// ファイルからの読み取りを実行 //
			try
			{
				// These reads load the branch values from the file. A failure shows the read error
				// and returns false, after finally restores the accessors.
				regDriversBattery.Read(regDriversBattery);
				regKEYBD.Read(regKEYBD);
				regPhoneStatus.Read(regPhoneStatus);
			}
			catch(Exception ex)
			{
				MessageBox.Show(resMan.GetString("Message_RegFileReadError", culture) + ex.Message +" "+ path);
				return false;
			}
			finally
			{
				// ブランチのアクセッサをレジストリアクセッサに戻しておく //
				regDriversBattery.TreeAccessor = RegTreeAccessor.GetInstance();
				regKEYBD.TreeAccessor = RegTreeAccessor.GetInstance();
				regPhoneStatus.TreeAccessor = RegTreeAccessor.GetInstance();
			}
			

			// Hashtable に詰め込まれたレジストリ名に対応するキーに対応する値を実際に読み込まれたレジストリ内容に変更 //
			try {
				// By now finally has put the registry accessor back, so Exec writes the values
				// just read from the file into the real registry. That is why this step comes
				// after the finally block and not inside it.
				regDriversBattery.Exec(regDriversBattery);
				regKEYBD.Exec(regKEYBD);
				regPhoneStatus.Exec(regPhoneStatus);
			}
			catch (Exception ex) {
				MessageBox.Show(resMan.GetString("Message_RegWriteError", culture) + ex.Message);
				return false;
			}
			return true;
		}

		// コントロール//
		private void BFlagSlide_Click(object sender, System.EventArgs e)
		{
			// All three check boxes pass their alias to the shared base handler in the same way.
			RegistryValue_CheckBox_Click((CheckBox)sender, "BFlagSlide", true);
		}

		private void DisableSetLSbySlide_Click(object sender, System.EventArgs e)
		{
			RegistryValue_CheckBox_Click((CheckBox)sender, "DisableSetLSbySlide", true);
		}

		private void DisableSHReceive_Click(object sender, System.EventArgs e)
		{
			RegistryValue_CheckBox_Click((CheckBox)sender, "DisableSHReceive" , true);
		}

		private void HelpButton_Click(object sender, System.EventArgs e)
		{
			// Each help control passes its own topic id to ShowHelp.
			ShowHelp("050011020000");
		}

		private void BFlagSlide_Help_Click(object sender, System.EventArgs e)
		{
			ShowHelp("050011020100");
		}

		private void DisableSetLSbySlide_Help_Click(object sender, System.EventArgs e)
		{
			ShowHelp("050011020200");
		}

		private void DisableSHReceive_Help_Click(object sender, System.EventArgs e)
		{
			ShowHelp("050011020300");
		}

	}
}
