/*
 * Runs a settings form that shows and changes which control panel items are visible, which input
 * panels are enabled and which one is the default, by reading and writing registry values through
 * EasyReg branch trees. RegDefine builds three trees with custom accessors that attach only the
 * values each page needs. RegGet maps those values into the shared rvc collection under string
 * keys. FormBind then fills the list views and the combo box from rvc, using key lists kept in the
 * same order as the rows, and the change handlers index back through those lists to write single
 * values at once. Saving to a file and loading from one point the same trees at a file facade for
 * a while and then put the registry accessors back.
 */
namespace PocketHand2 {
	using System;
	using System.IO;
	using System.Threading;
	using System.Windows.Forms;
	using System.Collections;
	using System.Reflection;
    using System.Resources;

    using SybeVo.Win32.EasyReg;

	/// <summary>
	/// Main form for the panel settings page. The base form drives the load, reset, reload and file
	/// steps through the overridden Reg* and FormBind methods below.
	/// </summary>
	public class PocketHand2_Panel: PocketHand2_Form {

        /// <summary>
        /// Created in Main and waited on before the form is constructed.
        /// </summary>
        private static Mutex _mutex;

        /// <summary>
        /// Root for the control panel items under LocalMachine. Each item is a child branch that
        /// RegGet looks up by name, and its accessor is replaced by a file accessor during save and
        /// load.
        /// </summary>
        private RegBranch regControlPanel;
        /// <summary>
        /// CurrentUser branch that holds the DefaultIm value, the key name of the default input
        /// panel.
        /// </summary>
        private RegBranch regDefaultIME;
        /// <summary>
        /// ClassesRoot CLSID tree, read through sa. After a read, its Keys are the CLSID subkeys
        /// that passed sa's filter, each held as a SIPBranch.
        /// </summary>
        private RegBranch regSIPPanel;
        /// <summary>
        /// One instance is shared by most control panel items, so changing its Facade during file
        /// save or load redirects all of them at once.
        /// </summary>
        private ValueNameAccessor va;
        /// <summary>
        /// Setting its Facade also updates the nested IsSIPInputMethodAccessor, so both levels of
        /// the CLSID tree switch together.
        /// </summary>
        private SIPPanelAccessor sa;

        /// <summary>
        /// CLSID key names in row order, filled by FormBind. A row index in SIPPanel_ListView or an
        /// index in DefaultIME maps to a key through this list.
        /// </summary>
        private ArrayList SIPKeyList = new ArrayList();
        /// <summary>
        /// rvc keys of the control panel rows in display order, filled by RegGet. The same strings
        /// are the resource names for the row labels.
        /// </summary>
        private ArrayList ControlPanelKeyList = new ArrayList();

        private Panel Panel_About;
        private Label About_ThisAuthor;
        private Label About_IconAuthor;
        private Label About_IconThanx;
        private Label About_ThisCorpration;
        private Button HelpButton;
        private Label About_ThisVersion;
        private Label About_ThisName;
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
        private Label SIPPanel_Label;
        private MenuItem MenuControlPanel;
        private MenuItem MenuSIP;

        private ComboBox DefaultIME;
        private Label DefaultIME_Label;
        private ListView SIPPanel_ListView;
        private ColumnHeader SIPPanel_ColumnHeader;
        private Label ControlPanel_Label;
        private ListView ControlPanel_ListView;
        private ColumnHeader ControlPanel_ColumnHeader;
        private PictureBox ControlPanel_Help;
        private PictureBox SIPPanel_Help;
        private PictureBox DefaultIME_Help;
        private Button ControlPanel_Update_Button;
        private Panel Panel_ControlPanel;
        private Panel Panel_SIP;
        private Label label1;
        private MainMenu mainMenu1;

        public PocketHand2_Panel(string[] argv) {
            GetThisPath();
            GetInfo();

            // The culture is captured once and used for every resource lookup, including the row
            // labels and the error messages.
            culture = System.Globalization.CultureInfo.CurrentCulture;
            // Reading one string up front checks that the satellite resources for the current
            // culture load. Every list label and message below depends on them.
            try {
                // If no resource set can be found for this name in the assembly or its satellites,
                // GetString throws and control passes to the catch below.
                resMan = new System.Resources.ResourceManager("PocketHand2_Panel.PocketHand2_Panel", this.GetType().Assembly);
                resMan.GetString("Text", culture);
            } catch {
                // Without resources the form cannot be labelled, so the instance is marked as
                // command-line so that Main skips Application.Run.
                CommandLineMode = true;
                MessageBox.Show("Can't load Language Satellite assembly.\n\nCurrent Culture : " + culture.ToString());
                return;
            }

            // Exactly two arguments selects command-line handling. The designer controls are then
            // never created.
            if (argv.Length == 2) {
                CommandLineMode = true;
                // The arguments are handed on whole. Because the method returns right after,
                // InitializeComponent never runs and no control exists in this mode.
                CommandLine(argv);
                return;
            }

			// InitializeComponent must come first, because FormInitialize writes to
			// About_ThisVersion, which exists only after the designer code has created it.
			this.InitializeComponent();
            this.FormInitialize();
		}

		protected override void Dispose(bool disposing) {
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード 
		/// <summary>
		/// Lays the three pages out as 240 by 268 panels at the same origin, so only the frontmost
		/// one is visible, and the menu handlers switch pages with BringToFront. It also wires the
		/// check, selection, help, Load and Closed handlers that the rest of the class relies on.
		/// </summary>
		private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PocketHand2_Panel));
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
            this.MenuControlPanel = new System.Windows.Forms.MenuItem();
            this.MenuSIP = new System.Windows.Forms.MenuItem();
            this.Panel_ControlPanel = new System.Windows.Forms.Panel();
            this.ControlPanel_Help = new System.Windows.Forms.PictureBox();
            this.ControlPanel_ListView = new System.Windows.Forms.ListView();
            this.ControlPanel_ColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.ControlPanel_Label = new System.Windows.Forms.Label();
            this.ControlPanel_Update_Button = new System.Windows.Forms.Button();
            this.Panel_SIP = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.SIPPanel_Help = new System.Windows.Forms.PictureBox();
            this.SIPPanel_Label = new System.Windows.Forms.Label();
            this.SIPPanel_ListView = new System.Windows.Forms.ListView();
            this.SIPPanel_ColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.DefaultIME_Help = new System.Windows.Forms.PictureBox();
            this.DefaultIME_Label = new System.Windows.Forms.Label();
            this.DefaultIME = new System.Windows.Forms.ComboBox();
            this.Panel_About = new System.Windows.Forms.Panel();
            this.About_ThisAuthor = new System.Windows.Forms.Label();
            this.About_IconAuthor = new System.Windows.Forms.Label();
            this.About_IconThanx = new System.Windows.Forms.Label();
            this.About_ThisCorpration = new System.Windows.Forms.Label();
            this.HelpButton = new System.Windows.Forms.Button();
            this.About_ThisVersion = new System.Windows.Forms.Label();
            this.About_ThisName = new System.Windows.Forms.Label();
            this.Panel_ControlPanel.SuspendLayout();
            this.Panel_SIP.SuspendLayout();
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
            this.MenuMenu.MenuItems.Add(this.MenuControlPanel);
            this.MenuMenu.MenuItems.Add(this.MenuSIP);
            this.MenuMenu.Text = "メニュー";
            // 
            // MenuControlPanel
            // 
            this.MenuControlPanel.Text = "コントロールパネル";
            this.MenuControlPanel.Click += new System.EventHandler(this.MenuControlPanel_Click);
            // 
            // MenuSIP
            // 
            this.MenuSIP.Text = "入力パネル";
            this.MenuSIP.Click += new System.EventHandler(this.MenuSIP_Click);
            // 
            // Panel_ControlPanel
            // 
            this.Panel_ControlPanel.Controls.Add(this.ControlPanel_Help);
            this.Panel_ControlPanel.Controls.Add(this.ControlPanel_ListView);
            this.Panel_ControlPanel.Controls.Add(this.ControlPanel_Label);
            this.Panel_ControlPanel.Controls.Add(this.ControlPanel_Update_Button);
            this.Panel_ControlPanel.Location = new System.Drawing.Point(0, 0);
            this.Panel_ControlPanel.Name = "Panel_ControlPanel";
            this.Panel_ControlPanel.Size = new System.Drawing.Size(240, 268);
            // 
            // ControlPanel_Help
            // 
            this.ControlPanel_Help.Image = ((System.Drawing.Image)(resources.GetObject("ControlPanel_Help.Image")));
            this.ControlPanel_Help.Location = new System.Drawing.Point(210, 17);
            this.ControlPanel_Help.Name = "ControlPanel_Help";
            this.ControlPanel_Help.Size = new System.Drawing.Size(16, 16);
            this.ControlPanel_Help.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.ControlPanel_Help.Click += new System.EventHandler(this.ControlPanel_Help_Click);
            // 
            // ControlPanel_ListView
            // 
            this.ControlPanel_ListView.CheckBoxes = true;
            this.ControlPanel_ListView.Columns.Add(this.ControlPanel_ColumnHeader);
            this.ControlPanel_ListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.ControlPanel_ListView.Location = new System.Drawing.Point(12, 52);
            this.ControlPanel_ListView.Name = "ControlPanel_ListView";
            this.ControlPanel_ListView.Size = new System.Drawing.Size(217, 182);
            this.ControlPanel_ListView.TabIndex = 1;
            this.ControlPanel_ListView.View = System.Windows.Forms.View.Details;
            this.ControlPanel_ListView.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.ControlPanel_ListView_ItemCheck);
            // 
            // ControlPanel_ColumnHeader
            // 
            this.ControlPanel_ColumnHeader.Text = "コントロールパネル項目";
            this.ControlPanel_ColumnHeader.Width = 180;
            // 
            // ControlPanel_Label
            // 
            this.ControlPanel_Label.Location = new System.Drawing.Point(12, 17);
            this.ControlPanel_Label.Name = "ControlPanel_Label";
            this.ControlPanel_Label.Size = new System.Drawing.Size(193, 55);
            this.ControlPanel_Label.Text = "チェックした項目をコントロールパネルに表示します。";
            // 
            // ControlPanel_Update_Button
            // 
            this.ControlPanel_Update_Button.Location = new System.Drawing.Point(157, 240);
            this.ControlPanel_Update_Button.Name = "ControlPanel_Update_Button";
            this.ControlPanel_Update_Button.Size = new System.Drawing.Size(72, 20);
            this.ControlPanel_Update_Button.TabIndex = 3;
            this.ControlPanel_Update_Button.Text = "更新";
            this.ControlPanel_Update_Button.Click += new System.EventHandler(this.ControlPanel_Update_Button_Click);
            // 
            // Panel_SIP
            // 
            this.Panel_SIP.Controls.Add(this.label1);
            this.Panel_SIP.Controls.Add(this.SIPPanel_Help);
            this.Panel_SIP.Controls.Add(this.SIPPanel_Label);
            this.Panel_SIP.Controls.Add(this.SIPPanel_ListView);
            this.Panel_SIP.Controls.Add(this.DefaultIME_Help);
            this.Panel_SIP.Controls.Add(this.DefaultIME_Label);
            this.Panel_SIP.Controls.Add(this.DefaultIME);
            this.Panel_SIP.Location = new System.Drawing.Point(0, 0);
            this.Panel_SIP.Name = "Panel_SIP";
            this.Panel_SIP.Size = new System.Drawing.Size(240, 268);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(22, 37);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(204, 35);
            this.label1.Text = "チェックを外した入力パネルを表示させないようにできます";
            // 
            // SIPPanel_Help
            // 
            this.SIPPanel_Help.Image = ((System.Drawing.Image)(resources.GetObject("SIPPanel_Help.Image")));
            this.SIPPanel_Help.Location = new System.Drawing.Point(210, 17);
            this.SIPPanel_Help.Name = "SIPPanel_Help";
            this.SIPPanel_Help.Size = new System.Drawing.Size(16, 16);
            this.SIPPanel_Help.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.SIPPanel_Help.Click += new System.EventHandler(this.SIPPanel_Help_Click);
            // 
            // SIPPanel_Label
            // 
            this.SIPPanel_Label.Location = new System.Drawing.Point(12, 17);
            this.SIPPanel_Label.Name = "SIPPanel_Label";
            this.SIPPanel_Label.Size = new System.Drawing.Size(193, 20);
            this.SIPPanel_Label.Text = "入力パネル";
            // 
            // SIPPanel_ListView
            // 
            this.SIPPanel_ListView.CheckBoxes = true;
            this.SIPPanel_ListView.Columns.Add(this.SIPPanel_ColumnHeader);
            this.SIPPanel_ListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.SIPPanel_ListView.Location = new System.Drawing.Point(12, 75);
            this.SIPPanel_ListView.Name = "SIPPanel_ListView";
            this.SIPPanel_ListView.Size = new System.Drawing.Size(217, 116);
            this.SIPPanel_ListView.TabIndex = 3;
            this.SIPPanel_ListView.View = System.Windows.Forms.View.Details;
            this.SIPPanel_ListView.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.SIPPanel_ListView_ItemCheck);
            // 
            // SIPPanel_ColumnHeader
            // 
            this.SIPPanel_ColumnHeader.Text = "入力パネル";
            this.SIPPanel_ColumnHeader.Width = 214;
            // 
            // DefaultIME_Help
            // 
            this.DefaultIME_Help.Image = ((System.Drawing.Image)(resources.GetObject("DefaultIME_Help.Image")));
            this.DefaultIME_Help.Location = new System.Drawing.Point(210, 204);
            this.DefaultIME_Help.Name = "DefaultIME_Help";
            this.DefaultIME_Help.Size = new System.Drawing.Size(16, 16);
            this.DefaultIME_Help.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.DefaultIME_Help.Click += new System.EventHandler(this.DefaultIME_Help_Click);
            // 
            // DefaultIME_Label
            // 
            this.DefaultIME_Label.Enabled = false;
            this.DefaultIME_Label.Location = new System.Drawing.Point(12, 204);
            this.DefaultIME_Label.Name = "DefaultIME_Label";
            this.DefaultIME_Label.Size = new System.Drawing.Size(193, 20);
            this.DefaultIME_Label.Text = "デフォルト入力パネル";
            // 
            // DefaultIME
            // 
            this.DefaultIME.Enabled = false;
            this.DefaultIME.Location = new System.Drawing.Point(12, 225);
            this.DefaultIME.Name = "DefaultIME";
            this.DefaultIME.Size = new System.Drawing.Size(217, 22);
            this.DefaultIME.TabIndex = 6;
            this.DefaultIME.SelectedIndexChanged += new System.EventHandler(this.DefaultIME_SelectedIndexChanged);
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
            this.About_ThisCorpration.Text = "handheld.example 管理者";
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
            this.About_ThisName.Text = "Pocket の手 - パネル設定";
            // 
            // PocketHand2_Panel
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.Panel_SIP);
            this.Controls.Add(this.Panel_ControlPanel);
            this.Controls.Add(this.Panel_About);
            this.Menu = this.mainMenu1;
            this.Name = "PocketHand2_Panel";
            this.Text = "Pocket の手 - パネル設定";
            this.Closed += new System.EventHandler(this.Form1_Closed);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.Panel_ControlPanel.ResumeLayout(false);
            this.Panel_SIP.ResumeLayout(false);
            this.Panel_About.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion //  Windows フォーム デザイナで生成されたコード 


		/// <summary>
		/// Only a normal start runs the message loop. In command-line mode the constructor has
		/// already done its work, so the process just exits.
		/// </summary>
		static void Main(string[] argv) {
            _mutex = new Mutex(false);
            if (!(_mutex.WaitOne())) {
                Application.Exit();
            }
            // The constructor either finishes as a window or sets CommandLineMode and returns
            // early.
            PocketHand2_Panel mainForm = new PocketHand2_Panel(argv);
            if (!(mainForm.CommandLineMode)) {
                Application.Run(mainForm);
            }
		}

        private void FormInitialize() {
            About_ThisVersion.Text = "Ver. " + ThisVersion.ToString() + " ( " + ThisDate.ToShortDateString() + " )";
        }

        private void GetInfo() {
            Assembly ThisAssembly = Assembly.GetExecutingAssembly();
            String[] AssemblyInfo = ThisAssembly.FullName.Split(new Char[] { ',' });
            ThisName = AssemblyInfo[0];
            ThisVersion = new Version(AssemblyInfo[1].Split(new Char[] { '=' })[1]);
            ThisCulture = AssemblyInfo[2].Split(new Char[] { '=' })[1];
            ThisPublicKeyToken = AssemblyInfo[3].Split(new Char[] { '=' })[1];
            // The build date shown on the about page is the file's last write time. It relies on
            // ThisFullPath already being set by GetThisPath in the constructor.
            ThisDate = File.GetLastWriteTime(ThisFullPath);
        }

        /// <summary>
        /// The control panel page is brought forward on start, so it is the first page the user
        /// sees.
        /// </summary>
        protected override void Form1_Load(object sender, EventArgs e) {
            // The base handler runs first, so its load steps have filled the lists before
            // MenuControlPanel_Click selects the first row.
            base.Form1_Load(sender, e);
            this.MenuControlPanel_Click(sender, e);
        }

        /// <summary>
        /// After the base class reloads, the control panel is told to refresh so that it reflects
        /// the restored values.
        /// </summary>
        protected override void MenuReload_Click(object sender, System.EventArgs e) {
            base.MenuReload_Click(sender, e);
            ControlPanel_Update();
        }

        /// <summary>
        /// Same pattern as reload: the base class handles the file read, and then the control panel
        /// refresh is triggered so that the restored items show.
        /// </summary>
        protected override void MenuRegRead_Click(object sender, System.EventArgs e) {
            base.MenuRegRead_Click(sender, e);
            ControlPanel_Update();
        }

        /// <summary>
        /// After the base class restores the start-up values, the control panel is refreshed in the
        /// same way as after a reload.
        /// </summary>
        protected override void MenuLoadDefault_Click(object sender, System.EventArgs e) {
            base.MenuLoadDefault_Click(sender, e);
            ControlPanel_Update();
        }

        /// <summary>
        /// Only the About page is raised. The other pages stay underneath with their state
        /// unchanged.
        /// </summary>
        private void MenuChange_About_Click(object sender, System.EventArgs e) {
            Panel_About.BringToFront();
        }

        /// <summary>
        /// When the list is not empty, the first entry is selected and focused so the page can be
        /// used with the keys straight away.
        /// </summary>
        private void MenuSIP_Click(object sender, System.EventArgs e) {
            try {
                if (SIPPanel_ListView.Items.Count > 0) {
                    SIPPanel_ListView.EnsureVisible(0);
                    SIPPanel_ListView.Focus();
                    SIPPanel_ListView.Items[0].Selected = true;
                    SIPPanel_ListView.Items[0].Focused = true;
                }
                // The page is brought forward even when the list is empty. In that case FormBind
                // has already disabled the list.
                Panel_SIP.BringToFront();
            } catch (Exception err) {
                MessageBox.Show(err.Message);
            }
        }

        /// <summary>
        /// Mirrors MenuSIP_Click for the control panel list. An exception while selecting the first
        /// row is shown in a message box, and because BringToFront sits inside the same try, the
        /// page is then not raised.
        /// </summary>
        private void MenuControlPanel_Click(object sender, EventArgs e) {
            try {
                if (ControlPanel_ListView.Items.Count > 0) {
                    ControlPanel_ListView.EnsureVisible(0);
                    ControlPanel_ListView.Focus();
                    ControlPanel_ListView.Items[0].Selected = true;
                    ControlPanel_ListView.Items[0].Focused = true;
                }
                Panel_ControlPanel.BringToFront();
            } catch (Exception err) {
                MessageBox.Show(err.Message);
            }
        }

        /// <summary>
        /// Each branch rereads itself with its current tree accessor. The file read and write
        /// methods swap those accessors temporarily.
        /// </summary>
        protected override void RegReLoad() {
            regControlPanel.Read(regControlPanel);
            regDefaultIME.Read(regDefaultIME);
            regSIPPanel.Read(regSIPPanel);
        }
        /// <summary>
        /// Builds the registry trees once: control panel items under LocalMachine, the default
        /// input panel under CurrentUser, and input panel classes under ClassesRoot CLSID.
        /// </summary>
        protected override void RegDefine() {
            // Starts cleared. Only the input panel and default input panel handlers set it, and
            // only after a successful write.
            ResetNoticeFlag = false;

            // One value-name accessor serves every control panel item that is assigned it below.
            va = new ValueNameAccessor(RegTreeFacade.GetInstance());


            // Each child created with the parent constructor is then found by name through
            // regControlPanel in RegGet. rb only serves to reach the new child for the accessor
            // assignment.
            regControlPanel = new RegBranch(RegBaseKey.LocalMachine, @"ControlPanel", RegTreeAccessor.GetInstance());
            RegBranch rb;
            // Items given the value-name accessor have their "Redirect" value tracked as present
            // or absent. Items without it keep the branch's default accessor.
            rb = new RegBranch(regControlPanel, "About");
            rb.TreeAccessor = va;
            rb = new RegBranch(regControlPanel, "AdminPassword");
            rb.TreeAccessor = va;
            rb = new RegBranch(regControlPanel, "BackLight");
            rb.TreeAccessor = va;
            // Beam gets no accessor assignment, and neither do Connections, GPS Settings and
            // Network. These four keep the default tree accessor.
            rb = new RegBranch(regControlPanel, "Beam");
            rb = new RegBranch(regControlPanel, "Bluetooth");
            rb.TreeAccessor = va;
            rb = new RegBranch(regControlPanel, "Buttons");
            rb.TreeAccessor = va;
            rb = new RegBranch(regControlPanel, "Certificates");
            rb.TreeAccessor = va;
            rb = new RegBranch(regControlPanel, "Connections");
            rb = new RegBranch(regControlPanel, "Contrast");
            rb.TreeAccessor = va;
            rb = new RegBranch(regControlPanel, "GPS Settings");
            rb = new RegBranch(regControlPanel, "Input");
            rb.TreeAccessor = va;
            rb = new RegBranch(regControlPanel, "Menus");
            rb.TreeAccessor = va;
            rb = new RegBranch(regControlPanel, "Network");
            rb = new RegBranch(regControlPanel, "Owner");
            rb.TreeAccessor = va;
            rb = new RegBranch(regControlPanel, "Password");
            rb.TreeAccessor = va;
            rb = new RegBranch(regControlPanel, "Phone");
            rb.TreeAccessor = va;
            rb = new RegBranch(regControlPanel, "Power");
            rb.TreeAccessor = va;
            rb = new RegBranch(regControlPanel, "Today");
            rb.TreeAccessor = va;
            rb = new RegBranch(regControlPanel, "Volume");
            rb.TreeAccessor = va;





            // This branch uses the default tree accessor, so file save and load swap it in the
            // same way as regControlPanel.
            regDefaultIME = new RegBranch(RegBaseKey.CurrentUser, @"ControlPanel\Sip", RegTreeAccessor.GetInstance());
            sa = new SIPPanelAccessor(RegTreeFacade.GetInstance());
            // Which CLSID subkeys end up in this tree is decided by the filter in
            // SIPPanelAccessor.Read.
            regSIPPanel = new RegBranch(RegBaseKey.ClassesRoot, @"CLSID", sa);
            // rvc is refilled on every RegGet, so it is only created here.
            rvc = new RegValueCollection();
        }

        /// <summary>
        /// Maps display keys to registry values. Items read either a "Hide" flag or the presence of
        /// a "Redirect" value; both come back as a bool where true means hidden.
        /// </summary>
        protected override void RegGet() {
            // Clearing first lets RegGet run again without adding a key that is already present.
            rvc.Clear();
            rvc.Add("About", new RegistryValue((IRegBranch)regControlPanel["About"], "Hide", BoolConverter.GetInstance()), 0);
            rvc.Add("AdminPassword", new RegistryValue((IRegBranch)regControlPanel["AdminPassword"], "Redirect", StringBoolConverter.GetInstance()), "");
            rvc.Add("BackLight", new RegistryValue((IRegBranch)regControlPanel["BackLight"], "Hide", BoolConverter.GetInstance()), 1);
            rvc.Add("Beam", new RegistryValue((IRegBranch)regControlPanel["Beam"], "Hide", BoolConverter.GetInstance()), 1);
            rvc.Add("Bluetooth", new RegistryValue((IRegBranch)regControlPanel["Bluetooth"], "Redirect", StringBoolConverter.GetInstance()), "");
            rvc.Add("Buttons", new RegistryValue((IRegBranch)regControlPanel["Buttons"], "Hide", BoolConverter.GetInstance()), 0);
            rvc.Add("Certificates", new RegistryValue((IRegBranch)regControlPanel["Certificates"], "Hide", BoolConverter.GetInstance()), 0);
            rvc.Add("Connections", new RegistryValue((IRegBranch)regControlPanel["Connections"], "Hide", BoolConverter.GetInstance()), 0);
            rvc.Add("Contrast", new RegistryValue((IRegBranch)regControlPanel["Contrast"], "Redirect", StringBoolConverter.GetInstance()), "");
            rvc.Add("GPS Settings", new RegistryValue((IRegBranch)regControlPanel["GPS Settings"], "Hide", BoolConverter.GetInstance()), 1);
            rvc.Add("Input", new RegistryValue((IRegBranch)regControlPanel["Input"], "Hide", BoolConverter.GetInstance()), 0);
            rvc.Add("Menus", new RegistryValue((IRegBranch)regControlPanel["Menus"], "Redirect", StringBoolConverter.GetInstance()), "");
            rvc.Add("Network", new RegistryValue((IRegBranch)regControlPanel["Network"], "Hide", BoolConverter.GetInstance()), 0);
            rvc.Add("Owner", new RegistryValue((IRegBranch)regControlPanel["Owner"], "Hide", BoolConverter.GetInstance()), 0);
            rvc.Add("Password", new RegistryValue((IRegBranch)regControlPanel["Password"], "Hide", BoolConverter.GetInstance()), 0);
            rvc.Add("Phone", new RegistryValue((IRegBranch)regControlPanel["Phone"], "Hide", BoolConverter.GetInstance()), 0);
            rvc.Add("Power", new RegistryValue((IRegBranch)regControlPanel["Power"], "Hide", BoolConverter.GetInstance()), 0);
            rvc.Add("Today", new RegistryValue((IRegBranch)regControlPanel["Today"], "Hide", BoolConverter.GetInstance()), 0);
            rvc.Add("Volume", new RegistryValue((IRegBranch)regControlPanel["Volume"], "Hide", BoolConverter.GetInstance()), 0);

            // The order of this list is the order of the list view rows, and ItemCheck maps a row
            // index back to its key through it. Keep it and the resource names in step.
            ControlPanelKeyList.Clear();
            ControlPanelKeyList.Add("About");
            ControlPanelKeyList.Add("AdminPassword");
            ControlPanelKeyList.Add("BackLight");
            ControlPanelKeyList.Add("Beam");
            ControlPanelKeyList.Add("Bluetooth");
            ControlPanelKeyList.Add("Buttons");
            ControlPanelKeyList.Add("Certificates");
            // Contrast comes before Connections here, unlike in the rvc calls above. The rows
            // follow this list, not the order in which values were added.
            ControlPanelKeyList.Add("Contrast");
            ControlPanelKeyList.Add("Connections");
            ControlPanelKeyList.Add("GPS Settings");
            ControlPanelKeyList.Add("Input");
            ControlPanelKeyList.Add("Menus");
            ControlPanelKeyList.Add("Network");
            ControlPanelKeyList.Add("Owner");
            ControlPanelKeyList.Add("Password");
            ControlPanelKeyList.Add("Phone");
            ControlPanelKeyList.Add("Power");
            ControlPanelKeyList.Add("Today");
            ControlPanelKeyList.Add("Volume");

            // One pair of entries is added per input panel key that survived filtering, under the
            // names "<key>-SIPName" and "<key>-SIPEnable".
            regSIPPanel.Read();
            foreach (string entry in regSIPPanel.Keys) {
                rvc.Add(entry + @"-SIPName", (RegistryValue)((SIPBranch)regSIPPanel[entry]).SIPName, "");
                rvc.Add(entry + @"-SIPEnable", (RegistryValue)((SIPBranch)regSIPPanel[entry]).SIPEnable, "");
            }

            // Added last. FormBind compares this string with each CLSID key name using ordinal
            // Equals, so the stored value must match a key name exactly, including case.
            rvc.Add(@"DefaultIm", new RegistryValue(regDefaultIME, "DefaultIm", StringConverter.GetInstance()), "");
        }

        /// <summary>
        /// Rebuilds all lists from rvc. A row is checked when its item is not hidden.
        /// </summary>
        protected override void FormBind() {
            ControlPanel_ListView.Items.Clear();
            ListViewItem item;
            for (int i = 0; i < ControlPanelKeyList.Count; i++) {
                string key = (string)ControlPanelKeyList[i];
                item = new ListViewItem(resMan.GetString(key, culture));
                // The rvc value is a Boolean in which true means hidden. For example, when a
                // Redirect value is present, StringBoolConverter turns it into true, and the row
                // is shown unchecked.
                item.Checked = !((Boolean)rvc[key].Value);
                ControlPanel_ListView.Items.Add(item);
            }
            // An empty list disables both the list and the update button.
            if (ControlPanel_ListView.Items.Count > 0) {
                ControlPanel_ListView.Enabled = true;
                ControlPanel_Update_Button.Enabled = true;
            } else {
                ControlPanel_ListView.Enabled = false;
                ControlPanel_Update_Button.Enabled = false;
            }

            SIPPanel_ListView.Items.Clear();
            DefaultIME.Items.Clear();
            SIPKeyList.Clear();
            // The check handler is detached while rows are added, so that setting Checked here
            // does not write to the registry or trigger the last-panel guard.
            SIPPanel_ListView.ItemCheck -= new ItemCheckEventHandler(SIPPanel_ListView_ItemCheck);
            foreach (string entry in regSIPPanel.Keys) {
                string driverName = (string)((SIPBranch)regSIPPanel[entry]).SIPName.Value;
                // Only the exact string "1" counts as enabled. "0" or any other text leaves the
                // row unchecked.
                bool driverIsEnable = (((string)((SIPBranch)regSIPPanel[entry]).SIPEnable.Value).Equals("1"));
                item = new ListViewItem(driverName);
                item.Checked = driverIsEnable;
                SIPPanel_ListView.Items.Add(item);
                // SIPKeyList, the list view and the combo box are filled in the same order, so one
                // index refers to the same panel in all three.
                SIPKeyList.Add(entry);
                DefaultIME.Items.Add(driverName);
            }
            SIPPanel_ListView.ItemCheck += new ItemCheckEventHandler(SIPPanel_ListView_ItemCheck);
            // The list is disabled when no CLSID key passed the filter.
            if (SIPPanel_ListView.Items.Count > 0) {
                SIPPanel_ListView.Enabled = true;
            } else {
                SIPPanel_ListView.Enabled = false;
            }
            // Detached so that selecting the stored default does not write it back. If no key
            // matches, nothing is selected.
            DefaultIME.SelectedIndexChanged -= new EventHandler(this.DefaultIME_SelectedIndexChanged);
            for (int i = 0; i < SIPKeyList.Count; i++) {
                // The keys are checked in row order and the first match wins.
                if (((string)rvc[@"DefaultIm"].Value).Equals((string)SIPKeyList[i])) {
                    DefaultIME.SelectedIndex = i;
                    break;
                }
            }
            if (DefaultIME.Items.Count > 0) {
                DefaultIME.Enabled = false; ;
            } else {
                DefaultIME.Enabled = false;
            }
            // Reattached last, so only selection changes made after binding write DefaultIm.
            DefaultIME.SelectedIndexChanged += new EventHandler(this.DefaultIME_SelectedIndexChanged);
        }

        /// <summary>
        /// An input panel CLSID key. Its name is the key's default value, and its enable flag is
        /// the default value of the IsSIPInputMethod subkey, where "1" means enabled.
        /// </summary>
        private class SIPBranch : RegBranch {

            /// <summary>
            /// The key's default value, reached under the empty name.
            /// </summary>
            public IRegValue SIPName {
                get { return (IRegValue)this[""]; }
                set { this[""] = value; }
            }
            /// <summary>
            /// Walks into the IsSIPInputMethod child branch. It relies on that subkey having been
            /// attached by IsSIPInputMethodAccessor during the branch's read.
            /// </summary>
            public IRegValue SIPEnable {
                get { return (IRegValue)((RegBranch)this["IsSIPInputMethod"])[""]; }
                set { ((RegBranch)this["IsSIPInputMethod"])[""] = value; }
            }

            /// <summary>
            /// Parameterless so that SIPPanelAccessor can create an empty instance and fill it
            /// through Copy.
            /// </summary>
            public SIPBranch() {
            }
        }

        /// <summary>
        /// Tree accessor for the CLSID root. Subkey reads are wrapped and filtered, and every other
        /// operation forwards unchanged to the current facade. New child branches get
        /// _childAccessor, so their own reads go through IsSIPInputMethodAccessor.
        /// </summary>
        private class SIPPanelAccessor : IRegTreeAccessible {

            private IRegFacade _facade;
            /// <summary>
            /// Built from the same facade as this accessor and kept on it by the Facade setter.
            /// </summary>
            private IsSIPInputMethodAccessor _childAccessor;

            public SIPPanelAccessor(IRegFacade facade) {
                _facade = facade;
                _childAccessor = new IsSIPInputMethodAccessor(facade);
            }
            /// <summary>
            /// Without updating the child accessor, the IsSIPInputMethod reads would stay on the
            /// old facade while the CLSID level moved to the file.
            /// </summary>
            public IRegFacade Facade {
                get { return _facade; }
                set {
                    _facade = value;
                    _childAccessor.Facade = value;
                }
            }
            /// <summary>
            /// Wraps each CLSID subkey as a SIPBranch. A branch already in the tree is reused and
            /// refreshed rather than duplicated.
            /// </summary>
            public virtual IRegEntry[] Read(IRegBranch entry) {
                IRegEntry[] children = Facade.ReadSubKey(entry);
                for (int i = 0; i < children.Length; i++) {
                    IRegBranch child = (IRegBranch)children[i];
                    SIPBranch branch = new SIPBranch();
                    // The new SIPBranch takes the data of the entry that was read, so it carries
                    // the subkey name used by Contains and by the indexer.
                    child.Copy(branch);
                    if (entry.Contains(branch)) {
                        branch.Copy((RegBranch)entry[branch.Name]);
                        branch = (SIPBranch)entry[branch.Name];
                    } else {
                        branch.Parent = entry;
                        branch.TreeAccessor = _childAccessor;
                        // The value object is created only for its effect on the branch: the name
                        // value is registered under the empty name before the branch reads itself.
                        RegistryValue rv = new RegistryValue(branch, @"", StringConverter.GetInstance());
                        // The read goes through _childAccessor, which attaches the
                        // IsSIPInputMethod subkey if it exists. For example, a CLSID key with a
                        // name value and that subkey counts 2 and stays, while one with only a
                        // name value counts 1 and is removed below.
                        branch.Read();
                    }
                    // A branch with fewer than two children, meaning the name value plus the
                    // IsSIPInputMethod subkey, is dropped from the tree, so only input panels
                    // appear in the list.
                    if (branch.Count < 2) {
                        entry.Remove(branch);
                    }
                }
                // All raw children are returned, including those removed from the tree. The
                // filtering shows only in entry.
                return (children);
            }
            /// <summary>
            /// This method and those after it forward unchanged to Facade, so swapping Facade
            /// redirects every one of them.
            /// </summary>
            public bool Write(IRegBranch entry) { 
                // SIP情報の保存 (SIP切替フラグ)
                return (Facade.Write(entry));
            }
            public bool Delete(IRegBranch entry){
                return (Facade.Delete(entry));
            }
            public virtual bool DeleteBranches(IRegBranch entry){
                return (Facade.DeleteBranches(entry));
            }
            public virtual bool DeleteValues(IRegBranch entry){
                return (Facade.DeleteValues(entry));
            }
            public bool Exists(IRegBranch entry){
                return (Facade.Exists(entry));
            }
            public object Read(IRegValue entry) { return (Facade.Read(entry)); }
            public bool Write(IRegValue entry) { return (Facade.Write(entry)); }
            public bool Delete(IRegValue entry) { return (Facade.Delete(entry)); }
            public bool Exists(IRegValue entry) { return (Facade.Exists(entry)); }
        }
        /// <summary>
        /// Used only as the child accessor of SIPPanelAccessor, for reading inside one CLSID key.
        /// </summary>
        private class IsSIPInputMethodAccessor : IRegTreeAccessible {
            /// <summary>
            /// Public so that the SIPPanelAccessor.Facade setter can move it along with its parent.
            /// </summary>
            public IRegFacade Facade;
            public IsSIPInputMethodAccessor(IRegFacade facade) {
                Facade = facade;
            }
            /// <summary>
            /// Attaches only the IsSIPInputMethod subkey and registers its default value for
            /// reading. Other subkeys are returned but not attached.
            /// </summary>
            public virtual IRegEntry[] Read(IRegBranch entry) {
                IRegEntry[] children = Facade.ReadSubKey(entry);
                for (int i = 0; i < children.Length; i++) {
                    IRegBranch child = (IRegBranch)children[i];
                    // The match is an exact, case-sensitive comparison.
                    if (child.Name.Equals(@"IsSIPInputMethod")) {
                        if (entry.Contains(child)) {
                            // A subkey already attached is refreshed and reused rather than added
                            // a second time, as at the CLSID level.
                            child.Copy((RegBranch)entry[child.Name]);
                            child = (IRegBranch)entry[child.Name];
                        } else {
                            child.Parent = entry;
                            RegistryValue rv = new RegistryValue(child, @"", StringConverter.GetInstance());
                            child.Exists();
                        }
                    }
                }
                return (children);
            }
            public bool Write(IRegBranch entry) { 
                // SIP情報の保存 (SIP切替フラグ)
                return (Facade.Write(entry));
            }
            public bool Delete(IRegBranch entry) {
                return (Facade.Delete(entry));
            }
            public virtual bool DeleteBranches(IRegBranch entry) {
                return (Facade.DeleteBranches(entry));
            }
            public virtual bool DeleteValues(IRegBranch entry) {
                return (Facade.DeleteValues(entry));
            }
            public bool Exists(IRegBranch entry) {
                return (Facade.Exists(entry));
            }
            public object Read(IRegValue entry) { return (Facade.Read(entry)); }
            public bool Write(IRegValue entry) { return (Facade.Write(entry)); }
            public bool Delete(IRegValue entry) { return (Facade.Delete(entry)); }
            public bool Exists(IRegValue entry) { return (Facade.Exists(entry)); }

        }
        /// <summary>
        /// Accessor for control panel item keys. It lists the key's values rather than its subkeys,
        /// and of those it attaches only Redirect.
        /// </summary>
        private class ValueNameAccessor : IRegTreeAccessible {
            public IRegFacade Facade;
            public ValueNameAccessor(IRegFacade facade) {
                Facade = facade;
            }
            /// <summary>
            /// Only the "Redirect" value is tracked. If the key holds no values at all, an absent
            /// Redirect entry is still created, so that rvc lookups find it.
            /// </summary>
            public IRegEntry[] Read(IRegBranch entry) {
                // ReadValue returns the key's values, which are then matched by name.
                IRegEntry[] children = Facade.ReadValue(entry);
                for (int i = 0; i < children.Length; i++) {
                    IRegEntry child = children[i];
                    if (child.Name.Equals("Redirect")) {
                        if (entry.Contains(child)) {
                            child.Copy((IRegEntry)(entry["Redirect"]));
                            ((IRegEntry)(entry["Redirect"])).Read();
                        } else {
                            child.Parent = entry;
                            ((IRegValue)child).ValueConverter = StringBoolConverter.GetInstance();
                            child.Read();
                        }
                    }
                }
                if (entry.Count < 1) {
                    RegistryValue rv = new RegistryValue(entry, "Redirect", StringBoolConverter.GetInstance());
                    rv.Read();
                }
                return (children);
            }
            public bool Write(IRegBranch entry) {
                return (Facade.Write(entry));
            }
            public bool Delete(IRegBranch entry) { 
                return (Facade.Delete(entry));
            }
            /// <summary>
            /// Uses the registry facade directly rather than Facade, so this call acts on the
            /// registry even while a file facade is swapped in.
            /// </summary>
            public virtual bool DeleteBranches(IRegBranch entry) {
                IRegFacade rtf = RegTreeFacade.GetInstance();
                return (rtf.DeleteBranches(entry));
            }
            /// <summary>
            /// Like DeleteBranches, this goes to the registry facade and not to Facade.
            /// </summary>
            public virtual bool DeleteValues(IRegBranch entry) {
                IRegFacade rtf = RegTreeFacade.GetInstance();
                return (rtf.DeleteValues(entry));
            }
            public bool Exists(IRegBranch entry) { return (Facade.Exists(entry)); }
            public object Read(IRegValue entry) { return (Facade.Read(entry)); }
            /// <summary>
            /// True writes the value and false deletes it, because the setting is carried by the
            /// value's presence rather than its contents.
            /// </summary>
            public bool Write(IRegValue entry) {
                // Casting to Boolean requires the value to hold a bool, which both
                // StringBoolConverter and BoolConverter produce.
                if ((Boolean)entry.Value) {
                    return (Facade.Write(entry));
                } else {
                    return (Facade.Delete(entry));
                }
            }
            public bool Delete(IRegValue entry) {
                return (Facade.Delete(entry));
            }
            public bool Exists(IRegValue entry) { return (Facade.Exists(entry)); }

        }
        /// <summary>
        /// Maps presence to a bool. Any string read gives true and a missing value gives false. For
        /// writing, true becomes an empty string and false becomes null, meaning no value.
        /// </summary>
        private sealed class StringBoolConverter : IValueConvertable {
            /// <summary>
            /// Created on first use and shared from then on.
            /// </summary>
            private static StringBoolConverter instance;

            private StringBoolConverter() {
            }

            public static StringBoolConverter GetInstance() {
                if (instance == null) {
                    instance = new StringBoolConverter();
                }
                return (instance);
            }
            public object ConvertToValue(object source) {
                if (source == null) {
                    return (false);
                }
                // Any non-null value that is not a string throws, for example a number read from
                // the registry.
                if (!source.GetType().Equals(typeof(string))) {
                    throw new ArgumentException();
                }
                return (true);
            }
            public object ConvertToRegValue(object source) {
                if (source == null) {
                    return (null);
                }
                // For writing, any non-null value that is not a bool throws.
                if (!source.GetType().Equals(typeof(bool))) {
                    throw new ArgumentException();
                }
                if (source.Equals(true)) {
                    return (String.Empty);
                }
                return (null);
            }
            /// <summary>
            /// The empty value is false, meaning the value is absent.
            /// </summary>
            public object GetEmpty() { return (false); }
            public bool EmptyEquals(object value) { return (value.Equals(GetEmpty())); }
        }

        #region ユーザインターフェース イベントハンドラへの記述
        /// <summary>
        /// Each help handler passes its own fixed string to the inherited ShowHelp.
        /// </summary>
        private void HelpButton_Click(object sender, EventArgs e) {
            ShowHelp("050008000000");
        }

        /// <summary>
        /// Writes "1" or "0" to the panel's enable flag and sets ResetNoticeFlag only when the
        /// write succeeds.
        /// </summary>
        private void SIPPanel_ListView_ItemCheck(object sender, ItemCheckEventArgs e) {
            // The key name plus "-SIPEnable" gives the rvc name that RegGet created, for example
            // "K" gives "K-SIPEnable". This only works while SIPKeyList is aligned with the rows,
            // as FormBind leaves it.
            string regPath = (string)SIPKeyList[e.Index] + @"-SIPEnable";
            RegistryValue rv = rvc[regPath];
            if (e.NewValue == CheckState.Checked) {
                rv.Value = "1";
            } else {
                // Refusing an uncheck reverts the new state to Checked and shows a message instead
                // of writing. Where the list does not honour NewValue, the row is ticked again
                // once the uncheck is done.
                if (SIPPanel_ListView_CheckedItems() <= 1) {
                    e.NewValue = CheckState.Checked;
                    MessageBox.Show(resMan.GetString("Message_SIPPanelCheckOffAll", culture));
                    SIPPanel_ListView.BeginInvoke(new MethodInvoker(delegate {
                        SIPPanel_ListView.ItemCheck -= new ItemCheckEventHandler(SIPPanel_ListView_ItemCheck);
                        SIPPanel_ListView.Items[e.Index].Checked = true;
                        SIPPanel_ListView.ItemCheck += new ItemCheckEventHandler(SIPPanel_ListView_ItemCheck);
                    }));
                    return;
                }
                rv.Value = "0";
            }
            // On a failed write the flag is left as it was, although rv already holds the new
            // value in memory.
            if (!RegistryValue_Write(regPath)) {
                return;
            }
            ResetNoticeFlag = true;
        }

        /// <summary>
        /// Counts the Checked rows by walking the whole list.
        /// </summary>
        private int SIPPanel_ListView_CheckedItems() {
            int CheckedCount = 0;
            for (int i = 0; i < SIPPanel_ListView.Items.Count; i++) {
                if (SIPPanel_ListView.Items[i].Checked) {
                    CheckedCount++;
                }
            }
            return (CheckedCount);
        }
        private void DefaultIME_SelectedIndexChanged(object sender, EventArgs e) {
            ComboBox cb = (ComboBox)sender;
            RegistryValue rv = rvc["DefaultIm"];
            // The CLSID key name is stored rather than the display name, because FormBind matches
            // DefaultIm against SIPKeyList entries.
            string regPath = (string)SIPKeyList[cb.SelectedIndex];
            rv.Value = regPath;
            if (!RegistryValue_Write("DefaultIm")) {
                return;
            }
            ResetNoticeFlag = true;
        }

        private void ControlPanel_ListView_ItemCheck(object sender, ItemCheckEventArgs e) {
            // Rows and ControlPanelKeyList share indexes, so the row index gives the rvc key
            // directly.
            string regPath = (string)ControlPanelKeyList[e.Index];
            ListView lv = (ListView)sender;
            RegistryValue rv = rvc[regPath];
            // The row's Checked property still holds the state before the change while this event
            // runs.
            rv.Value = (lv.Items[e.Index].Checked);
            // The result of the write is ignored, and ResetNoticeFlag is not touched for control
            // panel items.
            RegistryValue_Write(regPath);
        }

        private void ControlPanel_Update_Button_Click(object sender, EventArgs e) {
            // Runs the same refresh as after a reload or a file read.
            ControlPanel_Update();
        }

        /// <summary>
        /// Any error while creating the file is ignored. The cursor is restored in every case.
        /// </summary>
        private void ControlPanel_Update() {
            Cursor.Current = Cursors.WaitCursor;
            // The stream returned by File.Create is closed at once, so no handle stays open on the
            // empty file.
            try {
                // 指定したパスに空ファイルを作成することでコントロールパネルを再読み込みさせる
                File.Create(@"\Windows\" + @".cpl").Close();
            } catch {
            } finally {
                Cursor.Current = Cursors.Default;
            }
        }

        private void SIPPanel_Help_Click(object sender, EventArgs e) {
            ShowHelp("050008010000");
        }
        private void DefaultIME_Help_Click(object sender, EventArgs e) {
            ShowHelp("050008020000");
        }
        private void ControlPanel_Help_Click(object sender, EventArgs e) {
            ShowHelp("050008030000");
        }
        #endregion

        /// <summary>
        /// The branches write through a file facade instead of the registry. The finally block
        /// always puts back the live registry accessors, including on error.
        /// </summary>
        protected override bool RegFileWrite(string path) {
            // The writer is created outside the try, so a bad path throws to the caller before any
            // accessor is swapped.
            StreamWriter sw = new StreamWriter(path);
            RegFileFacade rff = new RegFileFacade(sw);
            RegFileTreeAccessor rfta = new RegFileTreeAccessor(rff);
            regControlPanel.TreeAccessor = rfta;
            regDefaultIME.TreeAccessor = rfta;
            // regSIPPanel keeps sa as its accessor, so its output reaches the file through sa's
            // facade and the nested accessor instead.
            sa.Facade = rff;
            va.Facade = rff;
            try {
                regControlPanel.Exec(regControlPanel);
                regDefaultIME.Exec(regDefaultIME);
                regSIPPanel.Exec(regSIPPanel);
                // Closing inside the try means a failure while flushing is reported like any other
                // write error.
                rff.Close();
            } catch (Exception e) {
                // Only the underlying writer is closed here, before the message is shown.
                sw.Close();
                MessageBox.Show(resMan.GetString("Message_RegFileWriteError", culture) + e.Message + " " + path);
                return (false);
            } finally {
                regControlPanel.TreeAccessor = RegTreeAccessor.GetInstance();
                regDefaultIME.TreeAccessor = RegTreeAccessor.GetInstance();
                sa.Facade = RegTreeFacade.GetInstance();
                va.Facade = RegTreeFacade.GetInstance();
            }
            // True only after all three branches and the file close have succeeded.
            return (true);
        }
        /// <summary>
        /// Reads the file into the in-memory trees, restores the registry accessors, and then
        /// applies the loaded values to the live registry.
        /// </summary>
        protected override bool RegFileRead(string path) {
            // This facade is replaced below. If opening the file fails, the method returns before
            // the accessors are swapped.
            RegFileFacade rff = new RegFileFacade();
            try {
                rff = new RegFileFacade(new StreamReader(path));
            } catch (Exception e) {
                MessageBox.Show(resMan.GetString("Message_RegFileReadError", culture) + e.Message + " " + path);
                return (false);
            }
            // One file accessor serves both branches that use the default accessor, while sa and
            // va read the same file through their facades.
            RegFileTreeAccessor rfta = new RegFileTreeAccessor(rff);
            regControlPanel.TreeAccessor = rfta;
            regDefaultIME.TreeAccessor = rfta;
            sa.Facade = rff;
            va.Facade = rff;
            try {
                // The file data passes through the same accessors as registry data, so sa's filter
                // also drops CLSID entries from the file that do not pass it.
                regControlPanel.Read(regControlPanel);
                regDefaultIME.Read(regDefaultIME);
                regSIPPanel.Read(regSIPPanel);
            } catch (Exception e) {
                MessageBox.Show(resMan.GetString("Message_RegFileReadError", culture) + e.Message + " " + path);
                return (false);
            } finally {
                regControlPanel.TreeAccessor = RegTreeAccessor.GetInstance();
                regDefaultIME.TreeAccessor = RegTreeAccessor.GetInstance();
                sa.Facade = RegTreeFacade.GetInstance();
                va.Facade = RegTreeFacade.GetInstance();
            }
            // Runs only after the finally block has restored the accessors, so these writes reach
            // the registry and not the file.
            try {
                // This pushes the values just loaded from the file into the live registry.
                regControlPanel.Exec(regControlPanel);
                regDefaultIME.Exec(regDefaultIME);
                regSIPPanel.Exec(regSIPPanel);
            } catch (Exception e) {
                MessageBox.Show(resMan.GetString("Message_RegWriteError", culture) + e.Message);
                return (false);
            }
            // True only when both the file read and the registry writes have succeeded.
            return (true);
        }

    }
}
