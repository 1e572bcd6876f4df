/*
 * A settings form base class that edits named values in a registry collection (rvc) and lets the
 * user back them up to or restore them from files. Load runs RegDefine, RegGet and FormBind in
 * that order; in this class all three are empty virtual hooks for subclasses to fill. Menu
 * handlers reload, restore defaults, or save/load a file chosen in a dialog, and the file
 * read/write methods throw here unless overridden. Control helpers copy a control's value into a
 * named registry value, write it, and may set ResetNoticeFlag; when that flag is set, closing the
 * form offers a device soft reset. CommandLine runs the same define and get steps, then saves or
 * loads a file without binding the form.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Text;
using System.IO;
using System.Threading;
using System.Reflection;
using System.Resources;
using System.Globalization;

using SybeVo.Win32.EasyReg;
using SybeVo.GetFolderInfo;
using SybeVo.Windows.Forms;
using SybeVo.Diagnostics;
using SybeVo.WMDevice;

namespace PocketHand2{
	public class PocketHand2_Form : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MainMenu mainMenu1;

		/// <summary>
		/// culture and resMan supply every message string but are not assigned in this class, so
		/// they must be set before Load or any handler runs.
		/// </summary>
		protected System.Globalization.CultureInfo culture;
		protected System.Resources.ResourceManager resMan;
		private static Mutex _mutex;


		protected bool CommandLineMode;

		protected string ThisFullPath;
		protected string ThisFileName;
		protected string ThisWorkDir;
		protected string ThisDataDir;
		protected string ThisBackupDir;
		protected string ThisContentDir;

		protected string ThisHelpViewerPath = @"\Windows\peghelp.exe";
		protected string ThisHelpFileName;

		protected string ThisName;
		protected string ThisCulture;
		protected System.Version ThisVersion;
		protected string ThisPublicKeyToken;
		protected DateTime ThisDate;

		/// <summary>
		/// Set when a written value needs a device reset to take effect; Form1_Closed reads it and
		/// MenuLoadDefault_Click clears it.
		/// </summary>
		protected bool ResetNoticeFlag;

		/// <summary>
		/// Registry values looked up by key name; every RegistryValue_* helper does nothing (or
		/// returns false) when the name is not in it.
		/// </summary>
		protected RegValueCollection rvc;

		public PocketHand2_Form()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}


		private void InitializeComponent()
		{
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			
			// 
			// PocketHand2_Form
			// 
			this.Menu = this.mainMenu1;
			this.Text = "PocketHand2_Form";
			
		}
		
		
		/***************** Event methods *****************/
		protected virtual void GetThisPath(){
			
			// CodeBase is the running assembly's file URI; its local path makes the work directory the
			// program's install folder. Data, backup and content folders sit under My Documents.
			ThisFullPath = new Uri( System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase ).LocalPath;
			ThisFileName = Path.GetFileName(ThisFullPath);
			ThisWorkDir = Path.GetDirectoryName( ThisFullPath );
			// Data, backup and content folders are all derived from the personal folder, so
			// ThisBackupDir is only valid after GetThisPath has run.
			ThisDataDir = Path.Combine( SHFolderInfo.GetSpecialFolderPath( SHFolderInfo.SpecialFolderType.CSIDL_PERSONAL ), "PocketHand2" );
			ThisBackupDir = Path.Combine( ThisDataDir, "Backup" );
			ThisContentDir = Path.Combine( ThisDataDir, "Contents" );
			ThisHelpFileName = Path.Combine( SHFolderInfo.GetSpecialFolderPath( SHFolderInfo.SpecialFolderType.CSIDL_WINDOWS ), "PocketHand2-ce.html" );
			
		}
		/// <summary>
		/// Each step relies on the one before it: FormBind needs values fetched by RegGet, which
		/// needs the collection built by RegDefine. A failure shows the error, then a closing
		/// notice, closes the form and returns so later steps never see a half-built collection.
		/// </summary>
		protected virtual void Form1_Load(object sender, System.EventArgs e){

			try{
				RegDefine();
			} catch(Exception ex) {
				MessageBox.Show( resMan.GetString( "Message_RegDefineError", culture ) + "\n" + ex.Message );
				MessageBox.Show( resMan.GetString( "Message_Close", culture ) );
				this.Close();
				return;
			}

			try{
				RegGet();
			} catch(Exception ex) {
				MessageBox.Show( resMan.GetString( "Message_RegReadError", culture ) + "\n" + ex.Message );
				MessageBox.Show( resMan.GetString( "Message_Close", culture ) );
				this.Close();
				return;
			}
			try{
				FormBind();
			} catch(Exception ex) {
				MessageBox.Show( resMan.GetString( "Message_RegFormBindError", culture ) + "\n" + ex.Message );
				MessageBox.Show( resMan.GetString( "Message_Close", culture ) );
				this.Close();
			}

		}

		/// <summary>
		/// Handlers that close after an error return before restoring the cursor, so it is reset
		/// here. The reset prompt defaults to No (Button2), and a Yes whose SoftwareReset returns
		/// false only shows an error.
		/// </summary>
		protected virtual void Form1_Closed(object sender, System.EventArgs e){

			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

			if( ! ResetNoticeFlag ){
				return;
			}

			DialogResult result =
			MessageBox.Show( resMan.GetString( "Message_ConfirmReset", culture ),
							 resMan.GetString( "Select", culture ),
			                 MessageBoxButtons.YesNo,
			                 MessageBoxIcon.Question,
			                 MessageBoxDefaultButton.Button2 );
			
			if( result == DialogResult.Yes ){

				if( ! HWCtrl.SoftwareReset() ){
					MessageBox.Show( resMan.GetString( "Message_ResetError", culture ) );
				}
			}
		}

		/// <summary>
		/// On either failure this returns with the wait cursor still set; Form1_Closed puts it
		/// back.
		/// </summary>
		protected virtual void MenuReload_Click(object sender, System.EventArgs e){
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

			try{
				RegReLoad();
			} catch(Exception ex) {
				MessageBox.Show( resMan.GetString( "Message_RegReloadError", culture ) + "\n" + ex.Message );
				MessageBox.Show( resMan.GetString( "Message_Close", culture ) );
				this.Close();
				return;
			}
			try{
				FormBind();
			} catch(Exception ex) {
				MessageBox.Show( resMan.GetString( "Message_RegFormBindError", culture ) + "\n" + ex.Message );
				MessageBox.Show( resMan.GetString( "Message_Close", culture ) );
				this.Close();
				return;
			}

			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
		}

		protected virtual void MenuLoadDefault_Click(object sender, System.EventArgs e){
			DialogResult result =
			MessageBox.Show( resMan.GetString( "Message_ConfirmLoadDefault", culture ),
							 resMan.GetString( "Select", culture ),
			                 MessageBoxButtons.YesNo,
			                 MessageBoxIcon.Question,
			                 MessageBoxDefaultButton.Button2 );
			
			// Only an explicit No cancels; any other result proceeds with restoring defaults.
			if( result == ( DialogResult.No ) ){
				return;
			}

			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			
			try{
				// A failed default write is only reported, not fatal; the form is still rebound so
				// it shows the collection's current values.
				this.rvc.WriteDefault();
			} catch(Exception ex) {
				MessageBox.Show( resMan.GetString( "Message_RegWriteError", culture ) + "\n" + ex.Message );
			}
			try{
				FormBind();
			} catch(Exception ex) {
				MessageBox.Show( resMan.GetString( "Message_RegFormBindError", culture ) + "\n" + ex.Message );
				MessageBox.Show( resMan.GetString( "Message_Close", culture ) );
				this.Close();
				return;
			}
			// Reached only when binding succeeded; after defaults are written no reset prompt is
			// kept pending.
			this.ResetNoticeFlag = false;
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
		}

		protected virtual void MenuRegWrite_Click(object sender, System.EventArgs e){
			string WriteFilePath = RegSaveFileSelect();

			// An empty path is how RegSaveFileSelect signals that the dialog was cancelled.
			if( WriteFilePath.Equals( string.Empty ) ){
				return;
			}

			// refresh
			this.Update();

			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			if( !RegFileWrite( WriteFilePath ) ){
				MessageBox.Show( resMan.GetString( "Message_FileSaveError", culture ) );
			}

			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
		}
		protected virtual void MenuRegRead_Click(object sender, System.EventArgs e){
			string ReadFilePath = RegOpenFileSelect();

			if( ReadFilePath.Equals( string.Empty ) ){
				return;
			}

			// refresh
			this.Update();

			DialogResult result =
			MessageBox.Show( resMan.GetString( "Message_ConfirmRegRead", culture ),
			                 resMan.GetString( "Select", culture ),
			                 MessageBoxButtons.YesNo,
			                 MessageBoxIcon.Question,
			                 MessageBoxDefaultButton.Button2 );
			
			if( result == DialogResult.No ){
				return;
			}

			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			// A successful file read changes the registry, so the collection is reloaded and the
			// form rebound to show the new values.
			if( RegFileRead( ReadFilePath ) ){
				try{
					RegReLoad();
				} catch(Exception ex) {
					MessageBox.Show( resMan.GetString( "Message_RegReloadError", culture ) + "\n" + ex.Message );
					MessageBox.Show( resMan.GetString( "Message_Close", culture ) );
					this.Close();
					return;
				}
				try{
					FormBind();
				} catch(Exception ex) {
					MessageBox.Show( resMan.GetString( "Message_RegFormBindError", culture ) + "\n" + ex.Message );
					MessageBox.Show( resMan.GetString( "Message_Close", culture ) );
					this.Close();
					return;
				}
			} else {
				MessageBox.Show( resMan.GetString( "Message_FileLoadError", culture ) );
			}

			// This runs after both branches, so a failed read also leaves the reset prompt pending
			// for close.
			ResetNoticeFlag = true;
			
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
		}

		protected virtual void MenuExit_Click(object sender, System.EventArgs e){
			Close();
		}

		/// <summary>
		/// RegReLoad, RegDefine, RegGet and FormBind do nothing here; subclasses override them to
		/// build, fetch and display their values.
		/// </summary>
		protected virtual void RegReLoad(){
			return;
		}

		protected virtual void RegDefine(){
			return;
		}
		protected virtual void RegGet(){
			return;
		}
		protected virtual void FormBind(){
			return;
		}
		/// <summary>
		/// Opens in the backup folder with a default file name and filter from resources; returns
		/// string.Empty on any result other than OK, which callers test for.
		/// </summary>
		protected virtual string RegOpenFileSelect(){
			SybeVo.Windows.Forms.OpenFileDialog fileSelectDialog = SybeVo.Windows.Forms.FileDialogFactory.MakeOpenFileDialog();
			
			fileSelectDialog.InitialDirectory = ThisBackupDir;
			fileSelectDialog.IconVisible = true;
			fileSelectDialog.ReadFileIcon = true;
			
			fileSelectDialog.FileName = resMan.GetString( "Filename_RegFile", culture );
			fileSelectDialog.Filter = resMan.GetString( "FileDialog_Filter_Reg", culture );
			
			if( fileSelectDialog.ShowDialog() != DialogResult.OK ){
				fileSelectDialog.Dispose();
				return string.Empty;
			}
			
			string selectedFilePath = fileSelectDialog.FileName;
			
			fileSelectDialog.Dispose();
			
			return selectedFilePath;
		}
		/// <summary>
		/// Same setup as RegOpenFileSelect but a save dialog; string.Empty again means cancelled.
		/// </summary>
		protected virtual string RegSaveFileSelect(){
			SybeVo.Windows.Forms.SaveFileDialog fileSelectDialog = SybeVo.Windows.Forms.FileDialogFactory.MakeSaveFileDialog();

			fileSelectDialog.InitialDirectory = ThisBackupDir;
			fileSelectDialog.IconVisible = true;
			fileSelectDialog.ReadFileIcon = true;
			
			fileSelectDialog.FileName = resMan.GetString( "Filename_RegFile", culture );
			fileSelectDialog.Filter = resMan.GetString( "FileDialog_Filter_Reg", culture );

			if( fileSelectDialog.ShowDialog() != DialogResult.OK ){
				fileSelectDialog.Dispose();
				return string.Empty;
			}
			
			string selectedFilePath = fileSelectDialog.FileName;
			
			fileSelectDialog.Dispose();
			
			return selectedFilePath;
		}
		/// <summary>
		/// Both file methods must be overridden; menu handlers and CommandLine call them directly.
		/// </summary>
		protected virtual bool RegFileWrite(string path){
			throw new System.NotSupportedException("Not implemented. this is base class");
		}
		protected virtual bool RegFileRead(string path){
			throw new System.NotSupportedException("Not implemented. this is base class");
		}
		/// <summary>
		/// argv[0] is the option and argv[1] the file path. Quotes are stripped, and a bare name is
		/// resolved against ThisWorkDir, e.g. "backup.reg" becomes ThisWorkDir\backup.reg. A
		/// missing argv[1] throws inside the try and returns false.
		/// </summary>
		protected virtual bool CommandLine(string[] argv){
			try{
				argv[1] = argv[1].Replace("\"", "");
				if( Path.GetDirectoryName( argv[1] ).Equals( string.Empty ) ){
					argv[1] = Path.Combine( ThisWorkDir, argv[1] );
				}
			} catch {
				return false;
			}
			
			// Both options define and fetch the values first so the collection is filled before
			// the file is written or read; FormBind is never called in this mode. Any other option
			// falls through to false.
			switch( argv[0] ){
			case "-save":
				try{
					RegDefine();
				} catch(Exception ex) {
					MessageBox.Show( resMan.GetString( "Message_RegDefineError", culture ) + "\n" + ex.Message );
					MessageBox.Show( resMan.GetString( "Message_Close", culture ) );
					this.Close();
					return false;
				}
				
				try{
					RegGet();
				} catch(Exception ex) {
					MessageBox.Show( resMan.GetString( "Message_RegReadError", culture ) + "\n" + ex.Message );
					MessageBox.Show( resMan.GetString( "Message_Close", culture ) );
					this.Close();
					return false;
				}
				
				return RegFileWrite( argv[1] );
			case "-load":
				try{
					RegDefine();
				} catch(Exception ex) {
					MessageBox.Show( resMan.GetString( "Message_RegDefineError", culture ) + "\n" + ex.Message );
					MessageBox.Show( resMan.GetString( "Message_Close", culture ) );
					this.Close();
					return false;
				}
				
				try{
					RegGet();
				} catch(Exception ex) {
					MessageBox.Show( resMan.GetString( "Message_RegReadError", culture ) + "\n" + ex.Message );
					MessageBox.Show( resMan.GetString( "Message_Close", culture ) );
					this.Close();
					return false;
				}
				
				return RegFileRead( argv[1] );

			}
			return false;
			
		}

		/// <summary>
		/// Returns false silently for an unknown name, or with a message ending in the value's name
		/// when the write fails.
		/// </summary>
		protected bool RegistryValue_Write(string keyName){
			RegistryValue rv =  rvc[keyName];
			if( rv == null ){
				return false;
			}
			
			if( ! rv.Write() ){
				MessageBox.Show( resMan.GetString( "Message_RegWriteError", culture ) + rv.Name );
				return false;
			}
			return true;
			
		}
		/// <summary>
		/// Same pattern as RegistryValue_Write, deleting instead of writing.
		/// </summary>
		protected bool RegistryValue_Delete(string keyName){
			RegistryValue rv =  rvc[keyName];
			if( rv == null ){
				return false;
			}
			
			if( ! rv.Delete() ){
				MessageBox.Show( resMan.GetString( "Message_RegDeleteError", culture ) + rv.Name );
				return false;
			}
			return true;
			
		}

		/// <summary>
		/// Stores the checkbox state as a bool; the reset flag is set only if reset is true and the
		/// write succeeded.
		/// </summary>
		protected void RegistryValue_CheckBox_Click( CheckBox cb, string keyName, bool reset ){
			RegistryValue rv =  rvc[keyName];
			if( rv == null ){
				return;
			}
			
			rv.Value = cb.Checked;
			if( ! RegistryValue_Write( keyName ) ){
				return;
			}
			
			if( reset ){
				this.ResetNoticeFlag = true;
			}
		}
		/// <summary>
		/// Stores the caller's value instead of the Checked state, for values whose stored form is
		/// not a bool.
		/// </summary>
		protected void RegistryValue_CheckBox_Click( CheckBox cb, string keyName, Object value, bool reset ){
			RegistryValue rv =  rvc[keyName];
			if( rv == null ){
				return;
			}
			
			rv.Value = value;
			if( ! RegistryValue_Write( keyName ) ){
				return;
			}
			
			if( reset ){
				this.ResetNoticeFlag = true;
			}
		}
		protected void RegistryValue_NumericUpDown_ValueChanged( NumericUpDown nd, string keyName, bool reset ){
			RegistryValue rv =  rvc[keyName];
			if( rv == null ){
				return;
			}
			
			// Convert.ToInt32 rounds a decimal to the nearest integer, ties to even: 2.5 becomes
			// 2, 3.5 becomes 4.
			rv.Value = Convert.ToInt32( nd.Value );
			if( ! RegistryValue_Write( keyName ) ){
				return;
			}
			
			if( reset ){
				this.ResetNoticeFlag = true;
			}
		}
		protected void RegistryValue_ComboBox_SelectedIndexChanged( ComboBox cb, string keyName, bool reset ){
			RegistryValue rv =  rvc[keyName];
			if( rv == null ){
				return;
			}
			
			// Stores the selected index, which is -1 when nothing is selected.
			rv.Value = cb.SelectedIndex;
			if( ! RegistryValue_Write( keyName ) ){
				return;
			}
			
			if( reset ){
				this.ResetNoticeFlag = true;
			}
		}
		/// <summary>
		/// Unlike the other helpers there is no reset parameter: any successful write sets the
		/// reset flag.
		/// </summary>
		protected void RegistryValue_RadioButton_Click( RadioButton cb, string keyName, Object value ){
			RegistryValue rv =  rvc[keyName];
			if( rv == null ){
				return;
			}
			
			rv.Value = value;
			if( ! RegistryValue_Write( keyName ) ){
				return;
			}
			
			this.ResetNoticeFlag = true;
		}
		/// <summary>
		/// Writes the registry on every text change, not only when editing ends.
		/// </summary>
		protected void RegistryValue_TextBox_TextChanged( TextBox tb, string keyName, bool reset ){
			RegistryValue rv =  rvc[keyName];
			if( rv == null ){
				return;
			}
			
			rv.Value = tb.Text;
			if( ! RegistryValue_Write( keyName ) ){
				return;
			}
			
			if( reset ){
				this.ResetNoticeFlag = true;
			}
		}
		
		/// <summary>
		/// The help file path plus an anchor fragment is passed to the help viewer, e.g. "setup"
		/// gives "...PocketHand2-ce.html#setup"; an empty anchor opens "#main_contents". A null
		/// anchor throws on Equals.
		/// </summary>
		protected void ShowHelp( string anchor ){
			
			if( anchor.Equals( string.Empty ) ){
				Process.Start( ThisHelpViewerPath, ThisHelpFileName + "#main_contents" , false);
				return;
			}
			
			Process.Start( ThisHelpViewerPath, ThisHelpFileName + "#" + anchor , false);
		}

		/// <summary>
		/// Starts in the program's own folder; returns string.Empty when the dialog is not
		/// confirmed with OK.
		/// </summary>
		protected string ExeFileSelect(){
			SybeVo.Windows.Forms.OpenFileDialog fileSelectDialog = SybeVo.Windows.Forms.FileDialogFactory.MakeOpenFileDialog();

			fileSelectDialog.InitialDirectory = ThisWorkDir;
			fileSelectDialog.IconVisible = true;
			fileSelectDialog.ReadFileIcon = true;
			
			fileSelectDialog.Filter = resMan.GetString( "FileDialog_Filter_Exe", culture );

			if( fileSelectDialog.ShowDialog() != DialogResult.OK ){
				fileSelectDialog.Dispose();
				return string.Empty;
			}
			
			string selectedFilePath = fileSelectDialog.FileName;
			
			fileSelectDialog.Dispose();
			
			return selectedFilePath;
		}
		protected string FolderSelect(string selectedPath){
			SybeVo.Windows.Forms.FolderBrowserDialog folderBrowserDialog = SybeVo.Windows.Forms.FolderBrowserDialogFactory.MakeFolderBrowserDialog();

			folderBrowserDialog.IconVisible = true;

			// An empty starting path leaves the dialog's own initial folder.
			if( ! selectedPath.Equals( string.Empty ) ){
				folderBrowserDialog.SelectedPath = selectedPath;
			}

			if( folderBrowserDialog.ShowDialog() == DialogResult.OK ){
				folderBrowserDialog.Dispose();
				return folderBrowserDialog.SelectedPath;
			}
			
			folderBrowserDialog.Dispose();
			
			return String.Empty;
		}

		/// <summary>
		/// Subtracts useMem from available physical memory and divides by 1024 twice, formatted
		/// with two decimals and grouping. Example: AvailPhys 10,485,760 and useMem 2,097,152 give
		/// "8.00"; useMem 12,582,912 gives "-2.00".
		/// </summary>
		protected string GetRemainMem( double useMem ){
			
			double remainMem = HWCtrl.GetMemory().AvailPhys;
			string displayRemainMem;

			// When both are equal the else branch runs, so the result is "-0.00".
			if( remainMem > useMem ){
				remainMem -= useMem;
				remainMem = remainMem / 1024 / 1024;
				displayRemainMem = remainMem.ToString("#,##0.00");
			}else{
				remainMem = useMem - remainMem;
				remainMem = remainMem / 1024 / 1024;
				displayRemainMem = "-" + remainMem.ToString("#,##0.00");
			}
			
			return displayRemainMem;

		}

	}
}
