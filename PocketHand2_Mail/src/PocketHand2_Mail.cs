using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Threading;
using System.IO;
using System.Text.RegularExpressions;
using System.Reflection;
using System.Resources;
using System.Text;
using SybeVo.Win32.EasyReg;
using SybeVo.WMDevice;
using SybeVo.Windows.Forms;
using PocketHand2;

namespace PocketHand2
{
	/// <summary>
	/// Settings form that rewrites the font lines of the mail reading stylesheet and, on one OS
	/// edition, two font values under the Inbox registry key. The Outlook and About panels fill the
	/// same 240x268 area at 0,0, and menu items swap them with BringToFront.
	/// </summary>
	public class PocketHand2_Mail : PocketHand2_Form
	{
		private Panel Panel_About;
		private Label About_ThisAuthor;
		private Label About_IconAuthor;
		private Label About_IconThanx;
		private Label About_ThisCorpration;
		private Button HelpButton;
		private Label About_ThisVersion;
		private Label About_ThisName;
		private Panel Panel_Outlook;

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

		private MenuItem MenuOutlook;
		private Label OutlookMailFont_Label;
		private TextBox OutlookMailFont_FontStyle;
		private PictureBox OutlookMailFont_Help;
		private Button OutlookMailFont_ApplyButton;
		private Button OutlookMailFont_RestoreButton;
		private PictureBox OutlookMailFont_BrowseButton;
		private TextBox OutlookMailFont_FontSize;
		private Label OutlookMailFont_FontSize_Label;
		private MainMenu mainMenu1;

		private static Mutex _mutex=null;

		/// <summary>
		/// Set in FormInitialize; the Apply handler compares it with the Japanese edition to decide
		/// whether the registry font values are written.
		/// </summary>
		private PlatformInfo.OSEdition OSInfo;

		/// <summary>
		/// Live stylesheet path, set in GetThisPath; FormBind, the backup copy, the font rewrite
		/// and Restore all act on this file.
		/// </summary>
		string Outlook_ReadStyleFilePath;
		/// <summary>
		/// ReadStyleFile_FontChange reads this copy, not the live file, so it must exist before any
		/// apply.
		/// </summary>
		string Outlook_ReadStyleBackupFilePath;

		/// <summary>
		/// Created in RegDefine; its TreeAccessor is swapped to a file accessor during export and
		/// import and set back to the registry accessor afterwards.
		/// </summary>
		RegBranch regInbox = null;

		public PocketHand2_Mail( string[] argv )
		{
			// GetThisPath runs first, and GetInfo then uses ThisFullPath to take the file's write
			// time.
			GetThisPath();
			GetInfo();

			culture = System.Globalization.CultureInfo.CurrentCulture;
			try
			{
				resMan = new ResourceManager( "PocketHand2_Mail.PocketHand2_Mail" , this.GetType().Assembly );
				// The GetString call forces the satellite lookup, so a missing resource assembly
				// throws here and not later; the catch sets CommandLineMode, so Main never runs a
				// form that was never built.
				resMan.GetString( "Text" , culture );
			}
			catch
			{
				this.CommandLineMode = true;
				MessageBox.Show( "Can't load Language Satellite assembly.\n\nCurrent Culture : " + culture.ToString() );
				return;
			}

			// With exactly two arguments the form is never built, and Main skips Application.Run.
			if( argv.Length == 2 )
			{
				this.CommandLineMode = true;
				CommandLine( argv );
				return;
			}

			// InitializeComponent must come before FormInitialize, which writes into
			// About_ThisVersion.
			InitializeComponent();
			FormInitialize();
		}

		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		#region Designer による生成 : InitializeComponent

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PocketHand2_Mail));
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
			this.MenuOutlook = new System.Windows.Forms.MenuItem();
			this.Panel_Outlook = new System.Windows.Forms.Panel();
			this.OutlookMailFont_FontStyle = new System.Windows.Forms.TextBox();
			this.OutlookMailFont_FontSize_Label = new System.Windows.Forms.Label();
			this.OutlookMailFont_FontSize = new System.Windows.Forms.TextBox();
			this.OutlookMailFont_BrowseButton = new System.Windows.Forms.PictureBox();
			this.OutlookMailFont_RestoreButton = new System.Windows.Forms.Button();
			this.OutlookMailFont_ApplyButton = new System.Windows.Forms.Button();
			this.OutlookMailFont_Help = new System.Windows.Forms.PictureBox();
			this.OutlookMailFont_Label = new System.Windows.Forms.Label();
			this.Panel_About = new System.Windows.Forms.Panel();
			this.About_ThisAuthor = new System.Windows.Forms.Label();
			this.About_IconAuthor = new System.Windows.Forms.Label();
			this.About_IconThanx = new System.Windows.Forms.Label();
			this.About_ThisCorpration = new System.Windows.Forms.Label();
			this.HelpButton = new System.Windows.Forms.Button();
			this.About_ThisVersion = new System.Windows.Forms.Label();
			this.About_ThisName = new System.Windows.Forms.Label();
			this.Panel_Outlook.SuspendLayout();
			this.Panel_About.SuspendLayout();
			this.SuspendLayout();
			this.mainMenu1.MenuItems.Add(this.MenuFile);
			this.mainMenu1.MenuItems.Add(this.MenuMenu);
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
			this.MenuReload.Text = "最新の情報に更新";
			this.MenuReload.Click += new System.EventHandler(this.MenuReload_Click);
			this.MenuSeperator1.Text = "-";
			this.MenuLoadDefault.Text = "起動時の状態に戻す";
			this.MenuLoadDefault.Click += new System.EventHandler(this.MenuLoadDefault_Click);
			this.MenuSeperator2.Text = "-";
			this.MenuRegWrite.Text = "ファイルに保存する";
			this.MenuRegWrite.Click += new System.EventHandler(this.MenuRegWrite_Click);
			this.MenuRegRead.Text = "ファイルから読み込む";
			this.MenuRegRead.Click += new System.EventHandler(this.MenuRegRead_Click);
			this.MenuSeperator3.Text = "-";
			this.MenuChange_About.Text = "バージョン情報";
			this.MenuChange_About.Click += new System.EventHandler(this.MenuChange_About_Click);
			this.MenuSeperator4.Text = "-";
			this.MenuExit.Text = "終了";
			this.MenuExit.Click += new System.EventHandler(this.MenuExit_Click);
			this.MenuMenu.MenuItems.Add(this.MenuOutlook);
			this.MenuMenu.Text = "メニュー";
			this.MenuOutlook.Text = "Outlook メール";
			this.MenuOutlook.Click += new System.EventHandler(this.MenuOutlook_Click);
			this.Panel_Outlook.Controls.Add(this.OutlookMailFont_FontStyle);
			this.Panel_Outlook.Controls.Add(this.OutlookMailFont_FontSize_Label);
			this.Panel_Outlook.Controls.Add(this.OutlookMailFont_FontSize);
			this.Panel_Outlook.Controls.Add(this.OutlookMailFont_BrowseButton);
			this.Panel_Outlook.Controls.Add(this.OutlookMailFont_RestoreButton);
			this.Panel_Outlook.Controls.Add(this.OutlookMailFont_ApplyButton);
			this.Panel_Outlook.Controls.Add(this.OutlookMailFont_Help);
			this.Panel_Outlook.Controls.Add(this.OutlookMailFont_Label);
			this.Panel_Outlook.Location = new System.Drawing.Point(0, 0);
			this.Panel_Outlook.Name = "Panel_Outlook";
			this.Panel_Outlook.Size = new System.Drawing.Size(240, 268);
			this.OutlookMailFont_FontStyle.Enabled = false;
			this.OutlookMailFont_FontStyle.Location = new System.Drawing.Point(12, 49);
			this.OutlookMailFont_FontStyle.Name = "OutlookMailFont_FontStyle";
			this.OutlookMailFont_FontStyle.ReadOnly = true;
			this.OutlookMailFont_FontStyle.Size = new System.Drawing.Size(121, 21);
			this.OutlookMailFont_FontStyle.TabIndex = 0;
			this.OutlookMailFont_FontSize_Label.Location = new System.Drawing.Point(180, 51);
			this.OutlookMailFont_FontSize_Label.Name = "OutlookMailFont_FontSize_Label";
			this.OutlookMailFont_FontSize_Label.Size = new System.Drawing.Size(24, 20);
			this.OutlookMailFont_FontSize_Label.Text = "pt";
			this.OutlookMailFont_FontSize.Enabled = false;
			this.OutlookMailFont_FontSize.Location = new System.Drawing.Point(142, 49);
			this.OutlookMailFont_FontSize.Name = "OutlookMailFont_FontSize";
			this.OutlookMailFont_FontSize.ReadOnly = true;
			this.OutlookMailFont_FontSize.Size = new System.Drawing.Size(34, 21);
			this.OutlookMailFont_FontSize.TabIndex = 2;
			this.OutlookMailFont_BrowseButton.Image = ((System.Drawing.Image)(resources.GetObject("OutlookMailFont_BrowseButton.Image")));
			this.OutlookMailFont_BrowseButton.Location = new System.Drawing.Point(210, 51);
			this.OutlookMailFont_BrowseButton.Name = "OutlookMailFont_BrowseButton";
			this.OutlookMailFont_BrowseButton.Size = new System.Drawing.Size(16, 16);
			this.OutlookMailFont_BrowseButton.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.OutlookMailFont_BrowseButton.Click += new System.EventHandler(this.OutlookMailFont_BrowseButton_Click);
			this.OutlookMailFont_RestoreButton.Enabled = false;
			this.OutlookMailFont_RestoreButton.Location = new System.Drawing.Point(64, 79);
			this.OutlookMailFont_RestoreButton.Name = "OutlookMailFont_RestoreButton";
			this.OutlookMailFont_RestoreButton.Size = new System.Drawing.Size(69, 20);
			this.OutlookMailFont_RestoreButton.TabIndex = 4;
			this.OutlookMailFont_RestoreButton.Text = "戻す";
			this.OutlookMailFont_RestoreButton.Click += new System.EventHandler(this.OutlookMailFont_RestoreButton_Click);
			this.OutlookMailFont_ApplyButton.Enabled = false;
			this.OutlookMailFont_ApplyButton.Location = new System.Drawing.Point(139, 79);
			this.OutlookMailFont_ApplyButton.Name = "OutlookMailFont_ApplyButton";
			this.OutlookMailFont_ApplyButton.Size = new System.Drawing.Size(69, 20);
			this.OutlookMailFont_ApplyButton.TabIndex = 5;
			this.OutlookMailFont_ApplyButton.Text = "変更";
			this.OutlookMailFont_ApplyButton.Click += new System.EventHandler(this.OutlookMailFont_ApplyButton_Click);
			this.OutlookMailFont_Help.Image = ((System.Drawing.Image)(resources.GetObject("OutlookMailFont_Help.Image")));
			this.OutlookMailFont_Help.Location = new System.Drawing.Point(210, 17);
			this.OutlookMailFont_Help.Name = "OutlookMailFont_Help";
			this.OutlookMailFont_Help.Size = new System.Drawing.Size(16, 16);
			this.OutlookMailFont_Help.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.OutlookMailFont_Help.Click += new System.EventHandler(this.OutlookMailFont_Help_Click);
			this.OutlookMailFont_Label.Enabled = false;
			this.OutlookMailFont_Label.Location = new System.Drawing.Point(12, 17);
			this.OutlookMailFont_Label.Name = "OutlookMailFont_Label";
			this.OutlookMailFont_Label.Size = new System.Drawing.Size(196, 29);
			this.OutlookMailFont_Label.Text = "Outlook メールのフォントを変更する";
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
			this.About_ThisAuthor.Location = new System.Drawing.Point(53, 92);
			this.About_ThisAuthor.Name = "About_ThisAuthor";
			this.About_ThisAuthor.Size = new System.Drawing.Size(167, 20);
			this.About_ThisAuthor.Text = "Taro Sample";
			this.About_IconAuthor.Location = new System.Drawing.Point(53, 140);
			this.About_IconAuthor.Name = "About_IconAuthor";
			this.About_IconAuthor.Size = new System.Drawing.Size(167, 20);
			this.About_IconAuthor.Text = "2ch あいこん置き場の人";
			this.About_IconThanx.Location = new System.Drawing.Point(30, 120);
			this.About_IconThanx.Name = "About_IconThanx";
			this.About_IconThanx.Size = new System.Drawing.Size(199, 20);
			this.About_IconThanx.Text = "アイコン制作 - Thanx!";
			this.About_ThisCorpration.Location = new System.Drawing.Point(53, 72);
			this.About_ThisCorpration.Name = "About_ThisCorpration";
			this.About_ThisCorpration.Size = new System.Drawing.Size(167, 20);
			this.About_ThisCorpration.Text = "handtools.example 管理者";
			this.HelpButton.Location = new System.Drawing.Point(83, 171);
			this.HelpButton.Name = "HelpButton";
			this.HelpButton.Size = new System.Drawing.Size(72, 20);
			this.HelpButton.TabIndex = 4;
			this.HelpButton.Text = "Help";
			this.HelpButton.Click += new System.EventHandler(this.HelpButton_Click);
			this.About_ThisVersion.Location = new System.Drawing.Point(53, 52);
			this.About_ThisVersion.Name = "About_ThisVersion";
			this.About_ThisVersion.Size = new System.Drawing.Size(176, 20);
			this.About_ThisVersion.Text = "-";
			this.About_ThisName.Location = new System.Drawing.Point(22, 27);
			this.About_ThisName.Name = "About_ThisName";
			this.About_ThisName.Size = new System.Drawing.Size(207, 20);
			this.About_ThisName.Text = "Pocket の手 - メール設定";
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.Controls.Add(this.Panel_Outlook);
			this.Controls.Add(this.Panel_About);
			this.Menu = this.mainMenu1;
			this.Name = "PocketHand2_Mail";
			this.Text = "Pocket の手 - メール設定";
			this.Closed += new System.EventHandler(this.Form1_Closed);
			this.Load += new System.EventHandler(this.Form1_Load);
			this.Panel_Outlook.ResumeLayout(false);
			this.Panel_About.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
		
		/// <summary>
		/// Runs the form only when the constructor did not switch to command-line mode.
		/// </summary>
		static void Main( string[] argv )
		{
			_mutex = new Mutex( false );
			if( ! _mutex.WaitOne() )
			{
				Application.Exit();
			}

			// The constructor may already have done all the work; after a command-line run or a
			// resource failure CommandLineMode is true and no message loop starts.
			PocketHand2_Mail frm = new PocketHand2_Mail( argv );
			if( ! frm.CommandLineMode )
			{
				Application.Run( frm );
			}
		}

		private void FormInitialize()
		{
			About_ThisVersion.Text = "Ver. " + this.ThisVersion.ToString() + " ( " + this.ThisDate.ToShortDateString() + " )";
			OSInfo = PlatformInfo.GetPlatformEdition( PlatformInfo.GetPlatform() );
		}

		private void GetInfo()
		{
			Assembly myAssembly = Assembly.GetExecutingAssembly();
			string strAssemblyInfo = myAssembly.FullName;
			string[] strInfo = strAssemblyInfo.Split(',');

			this.ThisName = strInfo[0];
			this.ThisVersion = new Version( strInfo[1].Split('=')[1] );
			this.ThisCulture = strInfo[2].Split('=')[1];
			this.ThisPublicKeyToken = strInfo[3].Split('=')[1];
			this.ThisDate = System.IO.File.GetLastWriteTime( this.ThisFullPath );
		}

		protected override void GetThisPath()
		{
			base.GetThisPath();
		
			Outlook_ReadStyleFilePath       = @"\Windows\read_style.css";
			// The backup keeps the stylesheet's file name inside the work directory, for example
			// "read_style.css" under ThisWorkDir.
			Outlook_ReadStyleBackupFilePath = System.IO.Path.Combine( this.ThisWorkDir , System.IO.Path.GetFileName( Outlook_ReadStyleFilePath ) );
		}
		
		protected override void Form1_Load(object sender, EventArgs e)
		{
			// Bringing this panel forward before base loading makes it the panel shown at start.
			Panel_Outlook.BringToFront();
			base.Form1_Load(sender, e);
		}
		
		private void MenuChange_About_Click(object sender, EventArgs e)
		{
			Panel_About.BringToFront();
		}

		private void MenuOutlook_Click(object sender, EventArgs e)
		{
			Panel_Outlook.BringToFront();
		}

		private void HelpButton_Click(object sender, EventArgs e)
		{
			ShowHelp( "050007000000" );
		}

		private void OutlookMailFont_Help_Click(object sender, EventArgs e)
		{
			ShowHelp( "050007010000" );
		}

		private void RichEditHostFont_Help_Click(object sender, EventArgs e)
		{
			ShowHelp( "050007020000" );
		}

		protected override void RegReLoad()
		{
			// Reads through whatever accessor the branch holds, which the file methods always
			// reset to the registry accessor.
			this.regInbox.Read( this.regInbox );
		}
		
		protected override void RegDefine()
		{
			ResetNoticeFlag = false;

			regInbox = new RegBranch( RegBaseKey.CurrentUser , @"Software\Microsoft\Inbox" , RegTreeAccessor.GetInstance() );
		
			rvc = new RegValueCollection();
		}

		protected override void RegGet()
		{
			// Clearing first keeps repeated calls from adding the same keys twice. The last
			// argument of each Add is the default used for that value.
			rvc.Clear();

			// Both values are held as strings, so the size is stored as text such as "11" and the
			// size box text is passed in unchanged.
			rvc.Add( "RichEditHostFontSize" , new RegistryValue( this.regInbox , "RichEditHostFontSize" , SybeVo.Win32.EasyReg.StringConverter.GetInstance() , false ) , "11"  );
			rvc.Add( "RichEditHostFontFace" , new RegistryValue( this.regInbox , "RichEditHostFontFace" , SybeVo.Win32.EasyReg.StringConverter.GetInstance() , false ) , "MS PGothic"  );
		}

		/// <summary>
		/// Editing is enabled only when the live stylesheet exists. Restore depends only on the
		/// backup existing.
		/// </summary>
		protected override void FormBind()
		{
			OutlookMailFont_FormStateChange( File.Exists( Outlook_ReadStyleFilePath ) );
			OutlookMailFont_RestoreButton.Enabled = File.Exists( Outlook_ReadStyleBackupFilePath );
		}

		/// <summary>
		/// An empty face returns before any file is touched, so no backup is made and nothing is
		/// written.
		/// </summary>
		private void OutlookMailFont_ApplyButton_Click(object sender, EventArgs e)
		{
			if( OutlookMailFont_FontStyle.Text.Equals( String.Empty ) )
			{
				return;
			}

			// Each return after this point resets the cursor. The backup is made only when none
			// exists, so the first saved copy is kept across applies.
			Cursor.Current = Cursors.WaitCursor;

			// バックアップファイルが存在しなければバックアップを作成する
			if( ! File.Exists( Outlook_ReadStyleBackupFilePath ) && ! ReadStyleFile_Backup() )
			{
				Cursor.Current = Cursors.Default;
				MessageBox.Show( resMan.GetString( "Message_MailStyleFileBackupError" , culture ) + Outlook_ReadStyleFilePath );
				return;
			}

			// The live file is rebuilt from the backup, so the backup must exist before this call.
			if( ReadStyleFile_FontChange() )
			{
				MessageBox.Show( resMan.GetString( "Message_SuccessOutlookMailFont_Apply" , culture ) );
			}

			// The registry font is written only on this edition. It runs even when the stylesheet
			// rewrite failed.
			if( OSInfo.Equals( PlatformInfo.OSEdition.Japanese ) )
			{
				if( ! Set_RichEditFont( OutlookMailFont_FontStyle.Text , OutlookMailFont_FontSize.Text ) )
				{
					MessageBox.Show( resMan.GetString( "Message_ErrorRichEditFont" , culture ) );
				}
			}
			
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Size is written before face. If the size write fails, the face is not written.
		/// </summary>
		private bool Set_RichEditFont( string fontFace , string fontSize )
		{
			// Both values are put into the collection before either write, so a failed size write
			// still leaves the new face in rvc.
			rvc["RichEditHostFontSize"].Value = fontSize;
			rvc["RichEditHostFontFace"].Value = fontFace;

			if( ! this.RegistryValue_Write( "RichEditHostFontSize" ) )
			{
				return false;
			}

			if( ! this.RegistryValue_Write( "RichEditHostFontFace" ) )
			{
				return false;
			}

			return true;
		}

		private bool ReadStyleFile_Backup()
		{
			try
			{
				// Overwrite is false, so an existing backup is never replaced and the copy fails
				// instead.
				File.Copy( Outlook_ReadStyleFilePath , Outlook_ReadStyleBackupFilePath , false );
				// Restore is enabled as soon as a backup exists.
				OutlookMailFont_RestoreButton.Enabled = true;
			}
			catch
			{
				OutlookMailFont_RestoreButton.Enabled = false;
				return false;
			}
			return true;
		}

		/// <summary>
		/// Always reads the backup and overwrites the live stylesheet, so each Apply starts from
		/// the first saved copy and repeated applies never compound.
		/// </summary>
		private bool ReadStyleFile_FontChange()
		{
			StreamReader br;
			try
			{
				br = new StreamReader( Outlook_ReadStyleBackupFilePath );
			}
			catch
			{
				MessageBox.Show( resMan.GetString( "Message_CantOpenMailStyleFileError" , culture ) );
				return false;
			}

			StreamWriter bw;
			try
			{
				// Append is false, so the live stylesheet is truncated and every line written
				// comes from the backup.
				bw = new StreamWriter( Outlook_ReadStyleFilePath , false );
			}
			catch
			{
				MessageBox.Show( resMan.GetString( "Message_CantWriteMailStyleFileError" , culture ) + Outlook_ReadStyleFilePath );
				br.Close();
				return false;
			}

			string fontFace = OutlookMailFont_FontStyle.Text;
			string fontSize = OutlookMailFont_FontSize.Text;
			string li;
			
			try
			{
				// Peek returns -1 at the end of the stream, so the loop copies line by line until
				// the backup is used up.
				while( br.Peek() > -1 )
				{
					li = br.ReadLine();
					// Only the first matching pattern applies to a line, and unmatched lines are
					// copied unchanged. With face "Arial" and size "9", "  font: 10pt serif;"
					// becomes "    font: 9pt 'Arial';".
					if( Regex.IsMatch( li , @"^(\s*font:\s*)\d+pt\s*.*" ) )
					{
						li = "    font: " + fontSize + "pt '" + fontFace + "';";
					}
					else if( Regex.IsMatch( li , @"^(\s*font-family:\s*)" ) )
					{
						li = "    font-family:  '" +  fontFace + "';";
					}
					else if( Regex.IsMatch( li , @"^(\s*font-size:\s*)\d+pt;" ) )
					{
						li = "    font-size: " +  fontSize + "pt;";
					}
					bw.WriteLine( li );
				}
			}
			catch
			{
				MessageBox.Show( resMan.GetString( "Message_ErrorOccuredWriteMailStyleFile" , culture ) );
				return false;
			}
			finally
			{
				// Both streams are closed whether the copy succeeds or fails, which also flushes
				// what the writer has buffered.
				br.Close();
				bw.Close();
			}
			return true;
		}

		/// <summary>
		/// Restore is not touched here; its state depends only on the backup and is set in FormBind
		/// and the backup and restore handlers.
		/// </summary>
		private void OutlookMailFont_FormStateChange( bool state )
		{
			OutlookMailFont_FontStyle.Enabled   = state;
			OutlookMailFont_FontSize.Enabled    = state;
			OutlookMailFont_Label.Enabled       = state;
			OutlookMailFont_ApplyButton.Enabled = state;
			OutlookMailFont_BrowseButton.Enabled= state;
		}

		private void OutlookMailFont_BrowseButton_Click(object sender, EventArgs e)
		{
			SybeVo.Windows.Forms.FontDialog fontDialog = new SybeVo.Windows.Forms.FontDialog();
			// Both fields must be filled to preselect a font. The size text goes through
			// Convert.ToSingle and throws if it is not numeric.
			if( ! OutlookMailFont_FontStyle.Text.Equals( String.Empty ) && ! OutlookMailFont_FontSize.Text.Equals( String.Empty ) )
			{
				fontDialog.SelectedFont = new Font( OutlookMailFont_FontStyle.Text , Convert.ToSingle( OutlookMailFont_FontSize.Text ) , System.Drawing.FontStyle.Regular );
			}

			if( fontDialog.ShowDialog() == DialogResult.OK )
			{
				OutlookMailFont_FontStyle.Text = fontDialog.SelectedFont.Name;
				// Size ToString uses the current culture, so 9 gives "9" and 10.5 gives "10.5"
				// under a period-decimal culture; this text goes into the CSS and the registry as
				// it is.
				OutlookMailFont_FontSize.Text  = fontDialog.SelectedFont.Size.ToString();
			}
			
			fontDialog.Dispose();
		}
		
		/// <summary>
		/// Both the backup and the live stylesheet are deleted. Attributes are reset first so
		/// read-only or system files can be removed. If the first delete succeeds and the second
		/// throws, the backup is already gone.
		/// </summary>
		private void OutlookMailFont_RestoreButton_Click(object sender, EventArgs e)
		{
			try
			{
				System.IO.FileInfo aFile;
				aFile = new FileInfo( Outlook_ReadStyleBackupFilePath );
				aFile.Attributes = FileAttributes.Normal;
				aFile.Delete();

				aFile = new FileInfo( Outlook_ReadStyleFilePath );
				aFile.Attributes = FileAttributes.Normal;
				aFile.Delete();

				// With both files gone, a later FormBind finds no live stylesheet and disables
				// editing.
				OutlookMailFont_RestoreButton.Enabled = false;
				MessageBox.Show( resMan.GetString( "Message_SuccessMailStyleFileRestore" , culture ) );
			}
			catch
			{
				MessageBox.Show( resMan.GetString( "Message_ErrorMailStyleFileRestore" , culture ) );
			}
		}
		
		/// <summary>
		/// The branch is pointed at the file for the export. The finally block puts back the
		/// registry accessor so later reads and writes reach the live registry.
		/// </summary>
		protected override bool RegFileWrite( string path )
		{
			// The writer is opened outside the try, so a path that cannot be opened throws to the
			// caller and the accessor is never swapped.
			StreamWriter writer = new StreamWriter( path );
			RegFileFacade rff = new RegFileFacade( writer );
			RegFileTreeAccessor rfta = new RegFileTreeAccessor( rff );

			regInbox.TreeAccessor = rfta;
			try
			{
				// With the file accessor in place, Exec writes the branch's values through rff; on
				// success rff is closed, on failure the writer is closed directly.
				regInbox.Exec( regInbox );
				rff.Close();
			}
			catch( System.Exception e )
			{
				writer.Close();
				MessageBox.Show( resMan.GetString( "Message_RegFileWriteError" , culture ) + e.Message + " " + path );
				return false;
			}
			finally
			{
				regInbox.TreeAccessor = RegTreeAccessor.GetInstance();
			}

			return true;
		}
		
		/// <summary>
		/// Loading takes two steps. The values are read from the file, then written to the registry
		/// once the accessor has been restored. A failed read leaves the registry untouched.
		/// </summary>
		protected override bool RegFileRead( string path )
		{
			RegFileFacade rff = new RegFileFacade();

			try
			{
				// The empty facade is replaced once the reader opens; if opening throws, the
				// method returns before the branch's accessor is changed.
				rff = new RegFileFacade( new StreamReader( path ) );
			}
			catch( System.Exception e )
			{
				MessageBox.Show( resMan.GetString( "Message_RegFileReadError" , culture ) + e.Message + " " + path );
				return false;
			}

			RegFileTreeAccessor rfta = new RegFileTreeAccessor( rff );

			regInbox.TreeAccessor = rfta;
			try
			{
				// Read fills the branch's values from the file, which Exec below then writes to
				// the registry.
				this.regInbox.Read( this.regInbox );
			}
			catch( System.Exception e )
			{
				MessageBox.Show( resMan.GetString( "Message_RegFileReadError" , culture ) + e.Message + " " + path );
				return false;
			}
			finally
			{
				regInbox.TreeAccessor = RegTreeAccessor.GetInstance();
			}

			// This runs after the finally above, so Exec targets the registry, not the file.
			try
			{
				this.regInbox.Exec( this.regInbox );
			}
			catch( System.Exception e )
			{
				MessageBox.Show( resMan.GetString( "Message_RegWriteError" , culture ) + e.Message );
				return false;
			}

			return true;
		}
	}
}
