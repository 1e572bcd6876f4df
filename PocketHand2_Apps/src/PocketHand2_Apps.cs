/*
 * Edits a set of device registry values through one form with a panel per group: PIM launcher
 * paths, two soft key entries, the calendar's location list and lunar flag, remote desktop cache
 * sizes and port, and console output. RegDefine builds the branch trees and the rvc collection,
 * and RegGet fills rvc with named values on those trees, so it needs RegDefine to have run first.
 * FormBind then copies the values into controls, detaching change handlers while it loads so the
 * load itself writes nothing back. After that, control handlers write single values through
 * helpers keyed by the names RegGet registered. RegFileWrite and RegFileRead swap every root's
 * accessor for a file-based one, execute or read the trees, and restore the live registry accessor
 * in a finally block. With exactly two command-line arguments the constructor hands off to
 * command-line processing and no form is shown.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Threading;
using System.Reflection;
using System.Globalization;
using System.Text;
using System.Resources;

using SybeVo;
using SybeVo.Win32.EasyReg;
using StringConverter = SybeVo.Win32.EasyReg.StringConverter;
using PocketHand2;


namespace PocketHand2
{
  /// <summary>
  /// Settings form built on PocketHand2_Form. It owns the controls, the PIM preset list and the
  /// registry branch roots shared by all the overrides below.
  /// </summary>
  public class PocketHand2_Apps : PocketHand2_Form 
  {
    #region UI Controls
    /// <summary>
    /// All six panels are placed at (0,0) with the same size, so the menu handlers pick the visible
    /// page by calling BringToFront on one of them.
    /// </summary>
    private System.Windows.Forms.Panel Panel_About;
    private System.Windows.Forms.Panel Panel_SoftKey;
    private System.Windows.Forms.Panel Panel_PIM;
    private System.Windows.Forms.Panel Panel_Calendar;
    private System.Windows.Forms.Panel Panel_Misc;
    private System.Windows.Forms.Panel Panel_TerminalServer;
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
    private System.Windows.Forms.MenuItem MenuPIM;
    private System.Windows.Forms.MenuItem MenuSoftKey;
    private System.Windows.Forms.Label PIM_Selector_Label;
    private System.Windows.Forms.TextBox PIM_Task;
    private System.Windows.Forms.Label PIM_Task_Label;
    private System.Windows.Forms.TextBox PIM_Contacts;
    private System.Windows.Forms.Label PIM_Contacts_Label;
    private System.Windows.Forms.TextBox PIM_Calendar;
    private System.Windows.Forms.Label PIM_Calendar_Label;
    private System.Windows.Forms.TextBox PIM_Outlook;
    private System.Windows.Forms.Label PIM_Outlook_Label;
    private System.Windows.Forms.ComboBox PIM_Selector;
    private System.Windows.Forms.Label SoftKeyLeftDefault_Label;
    private System.Windows.Forms.CheckBox SoftKeyLeft;
    private System.Windows.Forms.Label SoftKeyLeft_Label;
    private System.Windows.Forms.Label SoftKeyLeftOpen_Label;
    private System.Windows.Forms.TextBox SoftKeyRightOpen;
    private System.Windows.Forms.TextBox SoftKeyRightDefault;
    private System.Windows.Forms.Label SoftKeyRightOpen_Label;
    private System.Windows.Forms.Label SoftKeyRightDefault_Label;
    private System.Windows.Forms.CheckBox SoftKeyRight;
    private System.Windows.Forms.Label SoftKeyRight_Label;
    private System.Windows.Forms.TextBox SoftKeyLeftOpen;
    private System.Windows.Forms.TextBox SoftKeyLeftDefault;
    private System.Windows.Forms.PictureBox SoftKey_Help;
    private System.Windows.Forms.PictureBox PIM_Selector_Help;
    private System.Windows.Forms.PictureBox PIM_Outlook_BrowseButton;
    private System.Windows.Forms.PictureBox PIM_Calendar_BrowseButton;
    private System.Windows.Forms.PictureBox PIM_Contacts_BrowseButton;
    private System.Windows.Forms.PictureBox PIM_Task_BrowseButton;
    private System.Windows.Forms.PictureBox SoftKeyLeftOpen_BrowseButton;
    private System.Windows.Forms.PictureBox SoftKeyRightOpen_BrowseButton;
    private System.Windows.Forms.MenuItem MenuTerminalClient;
    private System.Windows.Forms.MenuItem MenuCalendar;
    private System.Windows.Forms.MenuItem MenuMisc;
    private System.Windows.Forms.CheckBox OutputTo;
    private System.Windows.Forms.PictureBox OutputTo_Help;
    private System.Windows.Forms.PictureBox ShowLunarCalendar_Help;
    private System.Windows.Forms.CheckBox ShowLunarCalendar;
    private System.Windows.Forms.TextBox LocationSelector_TextBox;
    private System.Windows.Forms.PictureBox LocationSelector_Help;
    private System.Windows.Forms.Label LocationSelector_Label;
    private System.Windows.Forms.Button LocationSelector_Add_Button;
    private System.Windows.Forms.Button LocationSelector_Del_Button;
    private System.Windows.Forms.ListBox LocationSelector;
    private System.Windows.Forms.NumericUpDown RDP_BitmapCacheSize;
    private System.Windows.Forms.Label RDP_BitmapCacheSize_Label;
    private System.Windows.Forms.PictureBox RDP_CacheSize_Help;
    private System.Windows.Forms.Label RDP_CacheSize_Label;
    private System.Windows.Forms.Label RDP_BitmapCacheSize_Unit_Label;
    private System.Windows.Forms.Label RDP_BitmapPersistCacheSize_Unit_Label;
    private System.Windows.Forms.NumericUpDown RDP_BitmapPersistCacheSize;
    private System.Windows.Forms.Label RDP_BitmapPersistCacheSize_Label;
    private System.Windows.Forms.PictureBox LocationSelector_Up_Button;
    private System.Windows.Forms.PictureBox LocationSelector_Down_Button;
    private System.Windows.Forms.Label RDP_PortSetting_Label;
    private System.Windows.Forms.NumericUpDown RDP_PortSetting;
    private System.Windows.Forms.PictureBox RDP_PortSetting_Help;
    private System.Windows.Forms.CheckBox RDP_PortSettingEnable;
    private System.Windows.Forms.MainMenu mainMenu1;
    #endregion
    
    #region Class method
    //------------------------------------------------
    //  Class method
    private class PIMsInfo 
    {
      /// <summary>
      /// One PIM preset read from the XML list. Name comes from the PIM element's Name attribute,
      /// and each other field holds the text of the child element with the same name.
      /// </summary>
      public string Name      = string.Empty;
      public string Outlook   = string.Empty;
      public string MSCalendar= string.Empty;
      public string MSContacts= string.Empty;
      public string MSTasks   = string.Empty;
      /// <summary>
      /// Path of a file whose existence is checked when the preset is chosen. An empty value skips
      /// the check.
      /// </summary>
      public string Check     = string.Empty;
    }

    /// <summary>
    /// Static so Main can create it before any form instance exists.
    /// </summary>
    private static Mutex _mutex ;
    /// <summary>
    /// Holds PIMsInfo entries in document order. FormInitialize adds their names to PIM_Selector in
    /// the same order, so a selector index can be used directly as an index into this list.
    /// </summary>
    private ArrayList   PIMSInfoList = new ArrayList();
    /// <summary>
    /// Starts at 1 and is replaced by the width factor each time ScaleControl runs.
    /// </summary>
    private float scaleFactor = 1f;
    private string regValuePIM_Selector = string.Empty;

    //--- Registry Key 定義
    private SybeVo.Win32.EasyReg.RegBranch regRAI;
    /// <summary>
    /// Root under the local machine. Its children "112" and "113" are looked up by name in RegGet,
    /// FormBind and the soft key handlers, so the names must stay in step.
    /// </summary>
    private SybeVo.Win32.EasyReg.RegBranch regSoftKey;
    /// <summary>
    /// Root for calendar settings. Its LOCMRU child is also kept separately in regCalendarLocation.
    /// </summary>
    private SybeVo.Win32.EasyReg.RegBranch regCalendar;
    /// <summary>
    /// Kept as a field because RegGet attaches the MRU0 to MRU7 values to it directly.
    /// </summary>
    private SybeVo.Win32.EasyReg.RegBranch regCalendarLocation;
    /// <summary>
    /// Root under the local machine with a Default child that holds the port value.
    /// </summary>
    private SybeVo.Win32.EasyReg.RegBranch regTerminalServer;
    /// <summary>
    /// Root under the current user for the console driver settings.
    /// </summary>
    private SybeVo.Win32.EasyReg.RegBranch regConsole;

    //------------------------------------------------
    //  Constructer
    //
    public PocketHand2_Apps(string[] argv) 
    {

      // Runs before GetInfo, which reads ThisFullPath to get the file date.
      GetThisPath();
      GetInfo();

      // Every resource lookup in the form passes this culture.
      culture = System.Globalization.CultureInfo.CurrentCulture;
	    try {
        // The GetString call below is a probe. Any exception from creating or using the resource
        // manager sets CommandLineMode, so Main will not run the form, and the constructor returns
        // before any control is created.
        resMan = new ResourceManager("PocketHand2_Apps.PocketHand2_Apps", this.GetType().Assembly) ;
        resMan.GetString("Text", culture);
	    } catch {
        CommandLineMode = true;
        MessageBox.Show("Can't load Language Satellite assembly.\n\nCurrent Culture : " + culture.ToString());
        return;
      }

      // Exactly two arguments select command-line handling. Any other count, including none,
      // builds and shows the form.
      if (argv.Length == 2) {
          CommandLineMode = true;
          CommandLine(argv);
          return;
      } else {

        // Must run before the PIM list is loaded, because the catch below uses PIM_Selector.
        InitializeComponent();
          
        //--- PIM Information
        string xmlfile = Path.Combine(ThisContentDir, "PocketHand2_Apps_PIM.xml");
        // If the PIM list file cannot be read, the selector is disabled, and the rest of the form
        // still works.
        try {
            GetXMLFile(xmlfile);
        } catch {
            this.PIM_Selector.Enabled = false;
        }

        // Runs after GetXMLFile because it fills the selector from PIMSInfoList. If loading
        // failed, the list may be empty and the selector gets no items.
        this.FormInitialize();
      }
    }
    /// <summary>
    /// Adds nothing of its own and only passes the call to the base form.
    /// </summary>
    protected override void Dispose(bool disposing) {
      base.Dispose(disposing);
    }

    //
    // PIM リスト取得
    //
    private void GetXMLFile(string path) {
      string readfile = path;
      XmlReader xreader;
      PIMsInfo  pimdata = null;

      try {
          // No XmlResolver is set, so external references in the file are not fetched. Only a
          // failure while creating the reader is handled here. Exceptions thrown later by Read
          // propagate to the constructor's catch.
          xreader = new XmlTextReader(readfile) { XmlResolver = null };
      } catch {
          MessageBox.Show(resMan.GetString("Message_XMLReadError", culture) + readfile);
          return;
      }

      // The using block disposes the reader when the loop ends or throws.
      using (xreader)
      while(xreader.Read())
      {
          switch(xreader.NodeType)
          {
              case XmlNodeType.Element:
                  // A PIM element with attributes starts a new entry. GetAttribute gives null when
                  // the Name attribute is missing.
                  if (xreader.LocalName.Equals("PIM") && xreader.HasAttributes) {
                      pimdata = new PIMsInfo();
                      pimdata.Name    = xreader.GetAttribute("Name");
                  }
                  // Child elements are matched by local name alone. ReadString returns the
                  // element's text content, so a preset field holds the text between the tags.
                  if (xreader.LocalName.Equals("Outlook"))
                      pimdata.Outlook = xreader.ReadString();
                  if (xreader.LocalName.Equals("MSCalendar"))
                      pimdata.MSCalendar = xreader.ReadString();
                  if (xreader.LocalName.Equals("MSContacts"))
                      pimdata.MSContacts = xreader.ReadString();
                  if (xreader.LocalName.Equals("MSTasks"))
                      pimdata.MSTasks = xreader.ReadString();
                  if (xreader.LocalName.Equals("Check"))
                      pimdata.Check = xreader.ReadString();
                  break;

              // The entry is added only when the closing PIM tag is reached, so each PIM element
              // gives one list item in the order it appears.
              case XmlNodeType.EndElement:
                  if (xreader.LocalName.Equals("PIM"))
                      PIMSInfoList.Add (pimdata);
                  break;
          }
      }
    }

    //
    // 実行ファイルの情報を取得する
    //
    private void GetInfo()
    {
      Assembly assm = Assembly.GetExecutingAssembly();
      
      // FullName has the form "Name, Version=a.b.c.d, Culture=..., PublicKeyToken=...". Splitting
      // on commas gives the name at index 0 and three "key=value" parts at indexes 1 to 3.
      string fn = assm.FullName;
      string[] nameinfo = fn.Split(',');
      this.ThisName           = nameinfo[0];
      // Split('=')[1] takes the text after the equals sign. For " Version=a.b.c.d" that gives
      // "a.b.c.d", which Version parses.
      this.ThisVersion        = new Version(nameinfo[1].Split('=')[1]);
      this.ThisCulture        = nameinfo[2].Split('=')[1];
      this.ThisPublicKeyToken = nameinfo[3].Split('=')[1];
      // The date shown on the About panel is the last write time of the file at ThisFullPath, not
      // a value taken from the assembly.
      this.ThisDate           = File.GetLastWriteTime(ThisFullPath);
    }

    #endregion

    #region UI event proceduer
    //------------------------------------------------
    // UI event proceduer
    //------------------------------------------------
    
    #region Form event proceduer
    //
    // Form Method
    //
    protected   override void Form1_Load            (object sender, System.EventArgs e)
    {
        // The soft key page is the one shown when the form opens, with focus on its left check
        // box. The base handler runs only after that choice is made.
        Panel_SoftKey.BringToFront();
        SoftKeyLeft.Focus();
        base.Form1_Load(sender, e);
    }
    /// <summary>
    /// Keeps the horizontal scale factor from DPI scaling for later use.
    /// </summary>
    protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
    {
        scaleFactor = factor.Width;
        base.ScaleControl(factor, specified);
    }

    #endregion

    #region Menu Select
    //
    // Menu Click
    //
    private void MenuChange_About_Click             (object sender, System.EventArgs e)
    {
        Panel_About.BringToFront();
    }
    private void MenuPIM_Click                      (object sender, System.EventArgs e) 
    {
        PIM_Selector.Focus();
        Panel_PIM.BringToFront();
    }
    private void MenuSoftKey_Click                  (object sender, System.EventArgs e)
    {
        SoftKeyLeft.Focus();
        Panel_SoftKey.BringToFront();
    }
    private void MenuTerminalClient_Click           (object sender, System.EventArgs e)
    {
        RDP_BitmapCacheSize.Focus();
        Panel_TerminalServer.BringToFront();
    }
    private void MenuCalendar_Click                 (object sender, System.EventArgs e)
    {
        Panel_Calendar.BringToFront();
        ShowLunarCalendar.Focus();
    }
    private void MenuMisc_Click                     (object sender, System.EventArgs e)
    {
        Panel_Misc.BringToFront();
        OutputTo.Focus();
    }
    #endregion

    #region Menu Item Proceduer

    //------------------------------------------------
    // ベースクラスからポリモーフィズムでコールされる、
    // ひとかたまりのメソッド
    //------------------------------------------------
    //
    // Registry Read Method
    //
    protected override void RegReLoad() {     
        // Each root is passed its own tree to read through its current accessor.
        // regCalendarLocation is a child of regCalendar, so it is read along with it.
        regRAI.Read(regRAI);
        regSoftKey.Read(regSoftKey);
        regCalendar.Read(regCalendar);
        regTerminalServer.Read(regTerminalServer);
        regConsole.Read(regConsole);
    }

    //
    // Define Action Key
    //
    protected override void RegDefine() {
        this.ResetNoticeFlag = false;
        //--- Registry Key を定義
        regRAI = new RegBranch(RegBaseKey.CurrentUser, @"Software\Microsoft\Shell\Rai", RegTreeAccessor.GetInstance());
           new RegBranch(regRAI, @":MSPOUTLOOK");
           new RegBranch(regRAI, @":MSCALENDAR");
           new RegBranch(regRAI, @":MSCONTACTS");
           new RegBranch(regRAI, @":MSTASKS");
        regSoftKey = new RegBranch(RegBaseKey.LocalMachine, @"Software\Microsoft\Today\Keys", RegTreeAccessor.GetInstance());
           new RegBranch(regSoftKey, "112");
           new RegBranch(regSoftKey, "113");
        regCalendar = new RegBranch(RegBaseKey.CurrentUser, @"Software\Microsoft\Calendar", RegTreeAccessor.GetInstance());
           // The same child-by-parent pattern, but the reference is kept because RegGet uses it.
           regCalendarLocation = new RegBranch(regCalendar, @"LOCMRU");
        regTerminalServer = new RegBranch(RegBaseKey.LocalMachine, @"Software\Microsoft\Terminal Server Client", RegTreeAccessor.GetInstance());
           new RegBranch(regTerminalServer, @"Default");
        regConsole= new RegBranch(RegBaseKey.CurrentUser, @"Drivers\Console", RegTreeAccessor.GetInstance());
        //--- Create Collection Instance 
        rvc = new RegValueCollection();
    }
    //
    // RegistryValue Accessor Method
    //
    protected override void RegGet() {
        // Clearing first lets RegGet run again and rebuild the same set of names without leftovers
        // from an earlier run.
        rvc.Clear();  
        //--- Softkey 
        rvc.Add("SoftKeyLeftDefault",
            new RegistryValue((IRegBranch)regSoftKey["112"], "Default", 
            StringConverter.GetInstance(), true), "");
        rvc.Add("SoftKeyLeftOpen",
            new RegistryValue((IRegBranch)regSoftKey["112"], "Open", 
            StringConverter.GetInstance(), true), "");
        rvc.Add("SoftKeyRightDefault",
            new RegistryValue((IRegBranch)regSoftKey["113"], "Default", 
            StringConverter.GetInstance(), true), "");
        rvc.Add("SoftKeyRightOpen",
            new RegistryValue((IRegBranch)regSoftKey["113"], "Open", 
            StringConverter.GetInstance(), true), "");
        //--- PIM Select
        rvc.Add("MSPOUTLOOK",
            new RegistryValue((IRegBranch)regRAI[":MSPOUTLOOK"], "1", 
            StringConverter.GetInstance()), "");
        rvc.Add("MSCALENDAR",
            new RegistryValue((IRegBranch)regRAI[":MSCALENDAR"], "1", 
            StringConverter.GetInstance()), "");
        rvc.Add("MSCONTACTS",
            new RegistryValue((IRegBranch)regRAI[":MSCONTACTS"], "1",  
            StringConverter.GetInstance()), "");
        rvc.Add("MSTASKS",
            new RegistryValue((IRegBranch)regRAI[":MSTASKS"], "1", 
            StringConverter.GetInstance()), "");
        //--- Calendar Location 
        rvc.Add("ShowLunarCalendar", 
            new RegistryValue(regCalendar, "ShowLunarCalendar", 
            BoolConverter.GetInstance()), 0);
        // Exactly eight slots, MRU0 to MRU7, are registered. This count matches the loops in
        // FormBind and LocationSelector_Save.
        rvc.Add("MRU0", 
            new RegistryValue(regCalendarLocation, "MRU0", 
            StringConverter.GetInstance(), true), "");
        rvc.Add("MRU1", 
            new RegistryValue(regCalendarLocation, "MRU1", 
            StringConverter.GetInstance(), true), "");
        rvc.Add("MRU2", 
            new RegistryValue(regCalendarLocation, "MRU2", 
            StringConverter.GetInstance(), true), "");
        rvc.Add("MRU3", 
            new RegistryValue(regCalendarLocation, "MRU3", 
            StringConverter.GetInstance(), true), "");
        rvc.Add("MRU4", 
            new RegistryValue(regCalendarLocation, "MRU4", 
            StringConverter.GetInstance(), true), "");
        rvc.Add("MRU5", 
            new RegistryValue(regCalendarLocation, "MRU5", 
            StringConverter.GetInstance(), true), "");
        rvc.Add("MRU6", 
            new RegistryValue(regCalendarLocation, "MRU6", 
            StringConverter.GetInstance(), true), "");
        rvc.Add("MRU7", 
            new RegistryValue(regCalendarLocation, "MRU7", 
            StringConverter.GetInstance(), true), "");
        //--- Remote Desktop Connection Cache Size
        rvc.Add("BitmapCacheSize",        
            new RegistryValue(regTerminalServer, "BitmapCacheSize", 
            DwordConverter.GetInstance(), false), 1500);
        // The persistent cache size uses the same conversion, with initial value 10.
        rvc.Add("BitmapPersistCacheSize", 
            new RegistryValue(regTerminalServer, "BitmapPersistCacheSize", 
            DwordConverter.GetInstance(), false), 10);
        // The port value carries its own defined converter with 3389, the default remote desktop
        // port, and the initial value is also 3389.
        rvc.Add("Server Port", 
            new RegistryValue((IRegBranch)regTerminalServer["Default"], "Server Port", 
            new DefinedDwordConverter(3389), true), 3389);
        //--- Console Output Setting
        rvc.Add("OutputTo", 
            new RegistryValue(regConsole, "OutputTo", 
            new DefinedBoolConverter(0, -1)), -1);
        
    }

    //
    // Form Bind
    //
    protected override void FormBind()
    {
        // The left key counts as set only when both its Default and Open values exist. Otherwise
        // its branch command is None, so that branch is left out when the tree is executed.
        if ((rvc["SoftKeyLeftDefault"].Exists() && rvc["SoftKeyLeftOpen"].Exists()) == true) {
            regSoftKey["112"].Command = RegCommandOperation.Add;
            // The TextChanged handlers are detached while the stored text is loaded, so filling
            // the boxes does not trigger a registry write for each one.
            this.SoftKeyLeftDefault.TextChanged -= new System.EventHandler(SoftKeyLeftDefault_TextChanged);
            this.SoftKeyLeftOpen.TextChanged -= new System.EventHandler(SoftKeyLeftOpen_TextChanged);  
            this.SoftKeyLeftDefault.Text = (string)rvc["SoftKeyLeftDefault"].Value;
            this.SoftKeyLeftOpen.Text = (string)rvc["SoftKeyLeftOpen"].Value;
            this.SoftKeyLeftDefault.TextChanged += new System.EventHandler(SoftKeyLeftDefault_TextChanged);
            this.SoftKeyLeftOpen.TextChanged += new System.EventHandler(SoftKeyLeftOpen_TextChanged);  
            // The EnabledChanged handlers stay attached here. So if the boxes become enabled,
            // their text, which was just read from the registry, is written back whenever it is
            // not empty.
            SoftKeyLeft_FormStateChange(true);
        } else {
            regSoftKey["112"].Command = RegCommandOperation.None;
            // When either value is missing, the EnabledChanged handlers are detached during the
            // disable. Without this, disabling the boxes would call RegistryValue_Delete for the
            // key's values during the load.
            this.SoftKeyLeftDefault.EnabledChanged -= new System.EventHandler(SoftKeyLeftDefault_EnabledChanged);
            this.SoftKeyLeftOpen.EnabledChanged -= new System.EventHandler(SoftKeyLeftOpen_EnabledChanged);
            SoftKeyLeft_FormStateChange(false);
            this.SoftKeyLeftDefault.EnabledChanged += new System.EventHandler(SoftKeyLeftDefault_EnabledChanged);
            this.SoftKeyLeftOpen.EnabledChanged += new System.EventHandler(SoftKeyLeftOpen_EnabledChanged);
        }
        if ((rvc["SoftKeyRightDefault"].Exists() && rvc["SoftKeyRightOpen"].Exists()) == true) {
            // Same rule as the left key, applied to branch "113".
            regSoftKey["113"].Command = RegCommandOperation.Add;
            this.SoftKeyRightDefault.TextChanged -= new System.EventHandler(SoftKeyRightDefault_TextChanged);
            this.SoftKeyRightOpen.TextChanged -= new System.EventHandler(SoftKeyRightOpen_TextChanged);  
            this.SoftKeyRightDefault.Text = (string)rvc["SoftKeyRightDefault"].Value;
            this.SoftKeyRightOpen.Text = (string)rvc["SoftKeyRightOpen"].Value;
            this.SoftKeyRightDefault.TextChanged += new System.EventHandler(SoftKeyRightDefault_TextChanged);
            this.SoftKeyRightOpen.TextChanged += new System.EventHandler(SoftKeyRightOpen_TextChanged);  
            SoftKeyRight_FormStateChange(true);
        } else {
            regSoftKey["113"].Command = RegCommandOperation.None;
            this.SoftKeyRightDefault.EnabledChanged -= new System.EventHandler(SoftKeyRightDefault_EnabledChanged);
            this.SoftKeyRightOpen.EnabledChanged -= new System.EventHandler(SoftKeyRightOpen_EnabledChanged);
            SoftKeyRight_FormStateChange(false);
            this.SoftKeyRightDefault.EnabledChanged += new System.EventHandler(SoftKeyRightDefault_EnabledChanged);
            this.SoftKeyRightOpen.EnabledChanged += new System.EventHandler(SoftKeyRightOpen_EnabledChanged);
        }
        //--- PIM 
        this.PIM_Outlook.TextChanged -= new System.EventHandler(PIM_Outlook_TextChanged);
        this.PIM_Calendar.TextChanged -= new System.EventHandler(PIM_Calendar_TextChanged);
        this.PIM_Contacts.TextChanged -= new System.EventHandler(PIM_Contacts_TextChanged);
        this.PIM_Task.TextChanged -= new System.EventHandler(PIM_Task_TextChanged);
        // The PIM TextChanged handlers were detached above, so loading the four paths here does
        // not write them straight back.
        this.PIM_Outlook.Text = (string)rvc["MSPOUTLOOK"].Value;
        this.PIM_Calendar.Text = (string)rvc["MSCALENDAR"].Value;
        this.PIM_Contacts.Text = (string)rvc["MSCONTACTS"].Value;
        this.PIM_Task.Text = (string)rvc["MSTASKS"].Value;
        this.PIM_Outlook.TextChanged += new System.EventHandler(PIM_Outlook_TextChanged);
        this.PIM_Calendar.TextChanged += new System.EventHandler(PIM_Calendar_TextChanged);
        this.PIM_Contacts.TextChanged += new System.EventHandler(PIM_Contacts_TextChanged);
        this.PIM_Task.TextChanged += new System.EventHandler(PIM_Task_TextChanged);
        //--- Calendar Location 
        this.ShowLunarCalendar.Checked = (bool)rvc["ShowLunarCalendar"].Value;
        // Cleared before refilling so a reload does not append duplicate entries.
        LocationSelector.Items.Clear();
        // Exactly eight slots, MRU0 to MRU7, are read. Empty slots are skipped, so the list only
        // holds the locations that are filled in.
        for (int i = 0; i < 8; i++) {
            RegistryValue rv = rvc["MRU" + i.ToString()];
            if (!"".Equals((string)rv.Value)) {
                LocationSelector.Items.Add((string)rv.Value);
            }
        }
        //--- Remote Desktop Connection Cache Size
        this.RDP_BitmapCacheSize.ValueChanged -= new System.EventHandler(RDP_BitmapCacheSize_ValueChanged);
        this.RDP_BitmapPersistCacheSize.ValueChanged -= new System.EventHandler(RDP_BitmapPersistCacheSize_ValueChanged);    
        // Values above 32768 are capped before being assigned, because the NumericUpDown maximum
        // is 32768 and a larger value would make the assignment throw. Example: a stored 40000
        // shows as 32768; 1500 shows unchanged.
        this.RDP_BitmapCacheSize.Value = (int)rvc["BitmapCacheSize"].Value > 32768 
            ? 32768 : (int)rvc["BitmapCacheSize"].Value;
        this.RDP_BitmapPersistCacheSize.Value = (int)rvc["BitmapPersistCacheSize"].Value > 32768
            ? 32768 : (int)rvc["BitmapPersistCacheSize"].Value;
        this.RDP_BitmapCacheSize.ValueChanged += new System.EventHandler(RDP_BitmapCacheSize_ValueChanged);
        this.RDP_BitmapPersistCacheSize.ValueChanged += new System.EventHandler(RDP_BitmapPersistCacheSize_ValueChanged);    
        // The value's Enable flag sets the check box, the label and the spin box together.
        this.RDP_PortSettingEnable.Checked = rvc["Server Port"].Enable;
        this.RDP_PortSetting_Label.Enabled = rvc["Server Port"].Enable;
        this.RDP_PortSetting.Enabled = rvc["Server Port"].Enable;
        // The port value is loaded only when the port setting is enabled. When it is disabled, the
        // box keeps whatever value it already had.
        if (this.RDP_PortSetting.Enabled == true) {
            // Detached while the stored port is loaded, for the same reason as the cache sizes.
            this.RDP_PortSetting.ValueChanged -= new System.EventHandler(RDP_PortSetting_ValueChanged);    
            this.RDP_PortSetting.Value = (int)rvc["Server Port"].Value;
            this.RDP_PortSetting.ValueChanged += new System.EventHandler(RDP_PortSetting_ValueChanged);    
        }             
        //--- Console Output Setting
        this.OutputTo.Checked = (bool)rvc["OutputTo"].Value;
        
    }

    //
    // Registry File Write Method
    //
    protected override bool RegFileWrite(string path)
    {
        // Creates the file at path, or overwrites it if it exists.
        StreamWriter sw = new StreamWriter(path);
        SybeVo.Win32.EasyReg.RegFileFacade  rff = new SybeVo.Win32.EasyReg.RegFileFacade(sw);
        // One file accessor is shared by all five roots, so their writes go into the same file.
        SybeVo.Win32.EasyReg.RegFileTreeAccessor inst = new SybeVo.Win32.EasyReg.RegFileTreeAccessor(rff);
        regRAI.TreeAccessor = inst;
        regSoftKey.TreeAccessor = inst;
        regCalendar.TreeAccessor = inst;
        regTerminalServer.TreeAccessor = inst;
        regConsole.TreeAccessor = inst;
        try {
            // The trees are executed in a fixed order: RAI, soft keys, calendar, terminal server,
            // console. The soft key branches whose Command is None are the ones left out.
            regRAI.Exec(regRAI);
            regSoftKey.Exec(regSoftKey);
            regCalendar.Exec(regCalendar);
            regTerminalServer.Exec(regTerminalServer);
            regConsole.Exec(regConsole);
            // The facade is closed only on success. On failure the writer is closed directly
            // instead.
            rff.Close();
        } catch(Exception e) {
            sw.Close();
            MessageBox.Show(resMan.GetString("Message_RegFileWriteError", culture) + e.Message + " " + path );
            return false;
        } finally {
            // The finally block puts every root back on the live registry accessor, whether the
            // write succeeded or not, so later reads and handler writes reach the registry again.
            regRAI.TreeAccessor = SybeVo.Win32.EasyReg.RegTreeAccessor.GetInstance();
            regSoftKey.TreeAccessor = SybeVo.Win32.EasyReg.RegTreeAccessor.GetInstance();
            regCalendar.TreeAccessor = SybeVo.Win32.EasyReg.RegTreeAccessor.GetInstance();
            regTerminalServer.TreeAccessor = SybeVo.Win32.EasyReg.RegTreeAccessor.GetInstance();
            regConsole.TreeAccessor = SybeVo.Win32.EasyReg.RegTreeAccessor.GetInstance();
        } 
        // True only when all five Exec calls and the close succeeded.
        return true;
    }
    
    //
    // Registry File Read Method
    //
    protected override bool RegFileRead(string path) 
    {

        SybeVo.Win32.EasyReg.RegFileFacade rff = new SybeVo.Win32.EasyReg.RegFileFacade();
        try {
            // If the file cannot be opened, a message is shown and false is returned before any
            // accessor has been swapped.
            rff = new SybeVo.Win32.EasyReg.RegFileFacade(new StreamReader(path));
        } catch(Exception e) {
            MessageBox.Show(resMan.GetString("Message_RegFileReadError", culture) + e.Message + " " + path);
            return false;
        } 
      
        // A single accessor over the file is shared by all five roots, just as in RegFileWrite.
        SybeVo.Win32.EasyReg.RegFileTreeAccessor inst = new SybeVo.Win32.EasyReg.RegFileTreeAccessor(rff);
        regRAI.TreeAccessor = inst;
        regSoftKey.TreeAccessor = inst;
        regCalendar.TreeAccessor = inst;
        regTerminalServer.TreeAccessor = inst;
        regConsole.TreeAccessor = inst;
        try {
            // Fills the tree values from the file instead of from the registry.
            regRAI.Read(regRAI);
            regSoftKey.Read(regSoftKey);
            regCalendar.Read(regCalendar);
            regTerminalServer.Read(regTerminalServer);
            regConsole.Read(regConsole);
        } catch(Exception e) {
            MessageBox.Show(resMan.GetString("Message_RegFileReadError", culture) + e.Message + " " + path);
            return false;
        } finally {
            // Restored in finally so that a failed read does not leave the trees pointed at the
            // file.
            regRAI.TreeAccessor = SybeVo.Win32.EasyReg.RegTreeAccessor.GetInstance();
            regSoftKey.TreeAccessor = SybeVo.Win32.EasyReg.RegTreeAccessor.GetInstance();
            regCalendar.TreeAccessor = SybeVo.Win32.EasyReg.RegTreeAccessor.GetInstance();
            regTerminalServer.TreeAccessor = SybeVo.Win32.EasyReg.RegTreeAccessor.GetInstance();
            regConsole.TreeAccessor = SybeVo.Win32.EasyReg.RegTreeAccessor.GetInstance();
        }
        // This runs after the accessors are back on the registry, which is why these Exec calls
        // write to the device registry and not back into the file.
        try {
            regRAI.Exec(regRAI);
            regSoftKey.Exec(regSoftKey);
            regCalendar.Exec(regCalendar);
            regTerminalServer.Exec(regTerminalServer);
            regConsole.Exec(regConsole);
        } catch(Exception e) {
            // Uses a different message key from the read failures, so the user can tell a failed
            // apply from a failed read.
            MessageBox.Show(resMan.GetString("Message_RegWriteError", culture) + e.Message );
            return false;
        }
        // True only when both the read from the file and the apply to the registry succeeded.
        return true;
    }

    #endregion

    #region U/I Action Proceduer
    //--- Recent U/I Event Proceduer
    private void PIM_Selector_SelectedIndexChanged(object sender, System.EventArgs e)
    {
        // Works because FormInitialize added the names in list order, so the selector index equals
        // the list index.
        PIMsInfo pimdata = (PIMsInfo)this.PIMSInfoList[PIM_Selector.SelectedIndex];
        // A missing check file only produces a warning. The preset's paths are still applied.
        if (!pimdata.Check.Equals(string.Empty) && ! File.Exists(pimdata.Check)) {
            MessageBox.Show(resMan.GetString("Message_PIMNotFound", culture) + pimdata.Check);
        }
        // The PIM TextChanged handlers are attached at this point, so each of these four
        // assignments writes its path to the registry straight away.
        this.PIM_Outlook.Text = pimdata.Outlook;
        this.PIM_Calendar.Text = pimdata.MSCalendar;
        this.PIM_Contacts.Text = pimdata.MSContacts;
        this.PIM_Task.Text = pimdata.MSTasks;
    }
    private void PIM_Outlook_TextChanged(object sender, System.EventArgs e) 
    {
        // Writes the box's text to the value registered as MSPOUTLOOK in RegGet. The other three
        // PIM handlers follow the same pattern with their own names.
        RegistryValue_TextBox_TextChanged(this.PIM_Outlook, "MSPOUTLOOK", false);
    }
    private void PIM_Calendar_TextChanged(object sender, System.EventArgs e) 
    {
        RegistryValue_TextBox_TextChanged(this.PIM_Calendar, "MSCALENDAR", false);
    }
    private void PIM_Contacts_TextChanged(object sender, System.EventArgs e) 
    {
        RegistryValue_TextBox_TextChanged(this.PIM_Contacts, "MSCONTACTS", false);
    }
    private void PIM_Task_TextChanged(object sender, System.EventArgs e)
    {
        RegistryValue_TextBox_TextChanged(this.PIM_Task, "MSTASKS", false);
    }
    /// <summary>
    /// An empty path means the user made no choice, so the text is left unchanged.
    /// </summary>
    private void PIM_Outlook_BrowseButton_Click(object sender, System.EventArgs e)
    {
        string path = ExeFileSelect();
        if (!path.Equals(string.Empty)) {
            // Setting Text raises PIM_Outlook_TextChanged, which performs the registry write.
            this.PIM_Outlook.Text = path;
        }
    }
    private void PIM_Calendar_BrowseButton_Click(object sender, System.EventArgs e)
    {
        string path = ExeFileSelect();
        if (!path.Equals(string.Empty)) {
            this.PIM_Calendar.Text = path;
        }
    }
    private void PIM_Contacts_BrowseButton_Click(object sender, System.EventArgs e)
    {
        string path = ExeFileSelect();
        if (!path.Equals(string.Empty)) {
            this.PIM_Contacts.Text = path;
        }
    }
    private void PIM_Task_BrowseButton_Click(object sender, System.EventArgs e)
    {
        string path = ExeFileSelect();
        if (!path.Equals(string.Empty)) {
            this.PIM_Task.Text = path;
        }
    }

    /// <summary>
    /// The branch command follows the check box, so only checked keys are written when the tree is
    /// executed.
    /// </summary>
    private void SoftKeyLeft_Click(object sender, System.EventArgs e)
    {

        // Click is raised after the check box has toggled, so Checked already holds the new state.
        // The form state is changed first: disabling the boxes deletes the values, and only then
        // is the branch command set.
        SoftKeyLeft_FormStateChange(this.SoftKeyLeft.Checked);
        if (this.SoftKeyLeft.Checked == true) {
            regSoftKey["112"].Command = RegCommandOperation.Add;
        } else {
            regSoftKey["112"].Command = RegCommandOperation.None;
        }
    }
    /// <summary>
    /// Setting Enabled here raises the EnabledChanged handlers, which delete or rewrite the key's
    /// values. So this call changes registry state as well as the form.
    /// </summary>
    private void SoftKeyLeft_FormStateChange(bool status) {
          // Assigning Checked in code does not raise Click, so this does not call
          // SoftKeyLeft_Click again.
          this.SoftKeyLeft.Checked = status;
          this.SoftKeyLeftDefault.Enabled = status;
          this.SoftKeyLeftDefault_Label.Enabled = status;
          this.SoftKeyLeftOpen.Enabled = status;
          this.SoftKeyLeftOpen_Label.Enabled = status;
          this.SoftKeyLeftOpen_BrowseButton.Enabled = status;
    }
    private void SoftKeyLeftDefault_TextChanged(object sender, System.EventArgs e) 
    {
        // Writes the display name to the value registered as SoftKeyLeftDefault. The value lives
        // on branch "112".
        RegistryValue_TextBox_TextChanged(this.SoftKeyLeftDefault, "SoftKeyLeftDefault", true);
    }
    private void SoftKeyLeftOpen_TextChanged(object sender, System.EventArgs e) 
    {
        RegistryValue_TextBox_TextChanged(this.SoftKeyLeftOpen, "SoftKeyLeftOpen", true);
    }
    /// <summary>
    /// Disabling the box removes its registry value. Enabling it again writes the text back only
    /// when it is not empty, so re-checking the key does not store an empty value.
    /// </summary>
    private void SoftKeyLeftDefault_EnabledChanged(object sender, System.EventArgs e)
    {
        // The cast assumes the handler is attached only to a TextBox, which is how
        // InitializeComponent wires it.
        TextBox txt = (TextBox)sender;
        if (txt.Enabled == true) {
            if (!this.SoftKeyLeftDefault.Text.Equals("")) {
                RegistryValue_TextBox_TextChanged(this.SoftKeyLeftDefault, "SoftKeyLeftDefault", true);
            }    
        } else {
            RegistryValue_Delete("SoftKeyLeftDefault");
        }
    }
    private void SoftKeyLeftOpen_EnabledChanged(object sender, System.EventArgs e)
    {
        TextBox txt = (TextBox)sender;
        if (txt.Enabled == true) {
            if (!this.SoftKeyLeftOpen.Text.Equals("")) {
                RegistryValue_TextBox_TextChanged(this.SoftKeyLeftOpen, "SoftKeyLeftOpen", true);
            }    
        } else {
            RegistryValue_Delete("SoftKeyLeftOpen");
        }
    }
    /// <summary>
    /// Picking a program fills both fields. The display name is the file name without its
    /// extension, so "\Windows\foo.exe" gives "foo".
    /// </summary>
    private void SoftKeyLeftOpen_BrowseButton_Click(object sender, System.EventArgs e)
    {
        string path = ExeFileSelect();
        if (!path.Equals(string.Empty)) {
            // The display name is set first, then the path. Each assignment raises its own
            // TextChanged handler, so the two values are written separately.
            this.SoftKeyLeftDefault.Text =  System.IO.Path.GetFileNameWithoutExtension(path);
            this.SoftKeyLeftOpen.Text = path;
        }
    }

    /// <summary>
    /// Mirrors SoftKeyLeft_Click for branch "113" and the right-hand controls.
    /// </summary>
    private void SoftKeyRight_Click(object sender, System.EventArgs e)
    {
        SoftKeyRight_FormStateChange(this.SoftKeyRight.Checked);
        if (this.SoftKeyRight.Checked == true) {
            regSoftKey["113"].Command = RegCommandOperation.Add;
            
        } else {
            regSoftKey["113"].Command = RegCommandOperation.None;
        }
    }
    /// <summary>
    /// Mirrors SoftKeyLeft_FormStateChange. The Enabled changes here also delete or rewrite the
    /// right key's values through its EnabledChanged handlers.
    /// </summary>
    private void SoftKeyRight_FormStateChange(bool status) {
          this.SoftKeyRight.Checked = status;
          this.SoftKeyRightDefault.Enabled = status;
          this.SoftKeyRightDefault_Label.Enabled = status;
          this.SoftKeyRightOpen.Enabled = status;
          this.SoftKeyRightOpen_Label.Enabled = status;
          this.SoftKeyRightOpen_BrowseButton.Enabled = status;
    }
    private void SoftKeyRightDefault_TextChanged(object sender, System.EventArgs e) 
    {
        RegistryValue_TextBox_TextChanged(this.SoftKeyRightDefault, "SoftKeyRightDefault", true);
    }
    private void SoftKeyRightOpen_TextChanged(object sender, System.EventArgs e) 
    {
        RegistryValue_TextBox_TextChanged(this.SoftKeyRightOpen, "SoftKeyRightOpen", true);
    }
    private void SoftKeyRightOpen_BrowseButton_Click(object sender, System.EventArgs e)
    {
        string path = ExeFileSelect();
        if (!path.Equals(string.Empty)) {
            this.SoftKeyRightDefault.Text =  System.IO.Path.GetFileNameWithoutExtension(path);
            this.SoftKeyRightOpen.Text = path;
        }
    }
    /// <summary>
    /// Same rule as the left Default box, using the value registered as SoftKeyRightDefault.
    /// </summary>
    private void SoftKeyRightDefault_EnabledChanged(object sender, System.EventArgs e)
    {
        TextBox txt = (TextBox)sender;
        if (txt.Enabled == true) {
            if (!this.SoftKeyRightDefault.Text.Equals("")) {
                RegistryValue_TextBox_TextChanged(this.SoftKeyRightDefault, "SoftKeyRightDefault", true);
            }    
        } else {
            RegistryValue_Delete("SoftKeyRightDefault");
        }
    }
    private void SoftKeyRightOpen_EnabledChanged(object sender, System.EventArgs e)
    {
        TextBox txt = (TextBox)sender;
        if (txt.Enabled == true) {
            if (!this.SoftKeyRightOpen.Text.Equals("")) {
                RegistryValue_TextBox_TextChanged(this.SoftKeyRightOpen, "SoftKeyRightOpen", true);
            }    
        } else {
            RegistryValue_Delete("SoftKeyRightOpen");
        }
    }
    /// <summary>
    /// The lunar calendar flag is written through the shared check box helper.
    /// </summary>
    private void ShowLunarCalendar_Click(object sender, System.EventArgs e)
    {
        // Uses Click, so the check box state has already toggled when the helper writes it.
        RegistryValue_CheckBox_Click((CheckBox)sender, "ShowLunarCalendar", false);
    }
    /// <summary>
    /// Writes all eight MRU slots every time, in list order. Slots past the end of the list are
    /// written as empty strings so that entries removed from the list do not survive in the
    /// registry. Example: with 3 items, MRU0 to MRU2 get the items and MRU3 to MRU7 get "".
    /// </summary>
    private void LocationSelector_Save() 
    {
        for (int i = 0; i < 8; i++) {
            string key = "MRU" + i.ToString();
            if (LocationSelector.Items.Count < i + 1) {
                rvc[key].Value = string.Empty;
            } else {
                rvc[key].Value = LocationSelector.Items[i].ToString();
            }
            // Each slot is written right after its Value is set, so the registry ends up with the
            // list in its current order.
            RegistryValue_Write(key);
        }
    }
    private void LocationSelector_Add_Button_Click(object sender, System.EventArgs e)
    {   
        // Nothing is added for an empty text box.
        if ("".Equals(LocationSelector_TextBox.Text)) {
            return;
        }
        // The list holds at most eight entries, matching the eight MRU slots. A ninth entry is
        // added only if the user agrees to drop the last one.
        if (LocationSelector.Items.Count > 7) {
             if (MessageBox.Show("登録は8件までです。\n最後の1件を削除して登録しますか？", 
                 "選択", 
                 MessageBoxButtons.YesNo, 
                 MessageBoxIcon.Question, 
                 MessageBoxDefaultButton.Button1) == DialogResult.No) 
             {
                 LocationSelector_TextBox.Focus();
                 return;
             }
            // The removed entry is the bottom one, which makes room for the new entry at the top.
            LocationSelector.Items.RemoveAt(LocationSelector.Items.Count - 1);
        }
        // New entries go to the top, index 0. An empty text box never adds anything, because of
        // the check above.
        LocationSelector.Items.Insert(0, LocationSelector_TextBox.Text);
        // Saved right after the insert so all eight slots shift to match the new order.
        LocationSelector_Save();
        // The input and selection are reset, and Delete stays off until an item is selected again.
        LocationSelector_Del_Button.Enabled = false;
        LocationSelector_TextBox.Text = string.Empty;
        LocationSelector.SelectedIndex = -1;
    }

    private void LocationSelector_Del_Button_Click(object sender, System.EventArgs e)
    {
        // Nothing is removed when no item is selected.
        if (LocationSelector.SelectedIndex < 0 ) return;
        int i = LocationSelector.SelectedIndex;
        LocationSelector.Items.RemoveAt(LocationSelector.SelectedIndex);
        // Keeps a selection at the same position after a removal, or moves it to the new last item
        // when the removed one was last. Example: removing index 2 of 3 selects index 1. When the
        // list becomes empty, the result is -1.
        LocationSelector.SelectedIndex = (LocationSelector.Items.Count <= i) 
                                       ? LocationSelector.Items.Count - 1 
                                       : i ;
        // When the last item is gone, Delete is turned off and focus goes back to the text box.
        if (LocationSelector.Items.Count < 1) {
            this.LocationSelector_Del_Button.Enabled = false;
            this.LocationSelector_TextBox.Focus();
        }
         // The save rewrites all eight slots, so the freed slot at the end becomes "".
         LocationSelector_Save();
    }

    /// <summary>
    /// Both Enter and F23 act like the Add button.
    /// </summary>
    private void LocationSelector_TextBox_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
        switch (e.KeyCode) {
          case Keys.F23:
          case Keys.Enter: 
            this.LocationSelector_Add_Button_Click(sender, e);
            break;
        }
    }
    /// <summary>
    /// Focusing the text box turns off Delete, so it is only available while a list item is
    /// selected.
    /// </summary>
    private void LocationSelector_TextBox_GotFocus(object sender, System.EventArgs e)
    {
        this.LocationSelector_Del_Button.Enabled = false;
    }

    /// <summary>
    /// A cleared selection, -1, leaves Delete unchanged.
    /// </summary>
    private void LocationSelector_SelectedIndexChanged(object sender, System.EventArgs e)
    {
        if (LocationSelector.SelectedIndex < 0) return;
        this.LocationSelector_Del_Button.Enabled = true;
    }
    private void LocationSelector_Up_Button_Click(object sender, System.EventArgs e)
    {
        // The first guard covers no selection, and the next covers the top item, which cannot move
        // up.
        if (LocationSelector.SelectedIndex < 0 ) return;
        if (LocationSelector.SelectedIndex < 1) return;
        // The index is saved before the swap and the selection is set again after saving, so the
        // moved item stays selected at its new position, one above.
        int orgindex   = LocationSelector.SelectedIndex; 
        string orgData = (string)LocationSelector.Items[orgindex];
        string dstData = (string)LocationSelector.Items[orgindex - 1];
        LocationSelector.Items[LocationSelector.SelectedIndex - 1] = orgData;
        LocationSelector.Items[LocationSelector.SelectedIndex] = dstData;
        // Saved before reselecting, so the registry order matches the swap.
        LocationSelector_Save();
        LocationSelector.SelectedIndex = orgindex - 1;
    }

    private void LocationSelector_Down_Button_Click(object sender, System.EventArgs e)
    {
        if (LocationSelector.SelectedIndex < 0 ) return;
        if ((LocationSelector.SelectedIndex + 1) >= LocationSelector.Items.Count) return;
        // The index is saved before the swap and the selection is set again after saving, so the
        // moved item stays selected one place further down. The guard above stops a move past the
        // last item.
        int orgindex   = LocationSelector.SelectedIndex; 
        string orgData = (string)LocationSelector.Items[orgindex];
        string dstData = (string)LocationSelector.Items[orgindex + 1];
        LocationSelector.Items[LocationSelector.SelectedIndex + 1] = orgData;
        LocationSelector.Items[LocationSelector.SelectedIndex] = dstData;
        LocationSelector_Save();
        LocationSelector.SelectedIndex = orgindex + 1;
    }
    /// <summary>
    /// Writes the spin box value to the value registered as BitmapCacheSize.
    /// </summary>
    private void RDP_BitmapCacheSize_ValueChanged(object sender, System.EventArgs e)
    {
        RegistryValue_NumericUpDown_ValueChanged((NumericUpDown)sender, "BitmapCacheSize", false);
    }

    private void RDP_BitmapPersistCacheSize_ValueChanged(object sender, System.EventArgs e)
    {
        RegistryValue_NumericUpDown_ValueChanged((NumericUpDown)sender, "BitmapPersistCacheSize", false);
    }
    /// <summary>
    /// Toggling the option always resets the port to 3389 before it is written, whether the option
    /// is being turned on or off.
    /// </summary>
    private void RDP_PortSettingEnable_Click(object sender, System.EventArgs e)
    {
        CheckBox cb = (CheckBox)sender;
        this.RDP_PortSetting_Label.Enabled = cb.Checked;
        this.RDP_PortSetting.Enabled = cb.Checked;
        // If the box held a different value, this assignment also raises
        // RDP_PortSetting_ValueChanged, which writes the value.
        this.RDP_PortSetting.Value = 3389;
        // This explicit write also covers the case where the value was already 3389 and no
        // ValueChanged event was raised.
        RegistryValue_Write("Server Port");
    }
    private void RDP_PortSetting_ValueChanged(object sender, System.EventArgs e)
    {
        RegistryValue_NumericUpDown_ValueChanged((NumericUpDown)sender, "Server Port", false);
    }
    /// <summary>
    /// The console output flag is written through the shared check box helper.
    /// </summary>
    private void OutputTo_Click(object sender, System.EventArgs e)
    {
        // Writes through the same check box helper as the lunar flag, but passes true as the third
        // argument.
        RegistryValue_CheckBox_Click((CheckBox)sender, "OutputTo", true);
    }
    private void HelpButton_Click(object sender, System.EventArgs e)
    {
        ShowHelp("050002000000");
    }
    private void PIM_Selector_Help_Click(object sender, System.EventArgs e)
    {
        ShowHelp("050002010000");
    }
    private void SoftKey_Help_Click(object sender, System.EventArgs e)
    {
       ShowHelp("050002020000");
    }
    private void ShowLunarCalendar_Help_Click(object sender, System.EventArgs e)
    {
       ShowHelp("050009060000");
    }
    private void LocationSelector_Help_Click(object sender, System.EventArgs e)
    {
        ShowHelp("050002030000");
    }
    private void RDP_CacheSize_Help_Click(object sender, System.EventArgs e)
    {
        ShowHelp("050002040000");
    }
    private void RDP_PortSetting_Help_Click(object sender, System.EventArgs e)
    {
        // Opens the same help topic as the cache-size help icon.
        ShowHelp("050002040000");
    }
    private void OutputTo_Help_Click(object sender, System.EventArgs e)
    {
        ShowHelp("050002050000");
    }
    #endregion
    #endregion

    #region Main Entry Point
    //------------------------------------------------
    //  Main Entry Point                 
    //
    static void Main(string[] argv)
    {
      // The program only goes on to run the form when it is not in command-line mode.
      _mutex = new Mutex(false);
      if (!_mutex.WaitOne()) {
          Application.Exit();
      }
      PocketHand2_Apps app;
      // The constructor may set CommandLineMode, either for the two-argument form or after a
      // resource load failure.
      app = new PocketHand2_Apps(argv);
      // In command-line mode the form is never run, and Main returns once construction ends.
      if ( ! app.CommandLineMode) {
          Application.Run(app);
      }
    }
    #endregion

    #region Windows Form Designer generated code
    //------------------------------------------------
    
    // Form Initialize 
    private void FormInitialize() 
    {
      // Built from the values GetInfo read. For example it gives "Ver. a.b.c.d ( date )", with the
      // date in the current culture's short format.
      this.About_ThisVersion.Text = "Ver. " + ThisVersion.ToString() + " ( " + ThisDate.ToShortDateString() + " )";

      // The handler is detached while the names are added, so filling the selector does not apply
      // a PIM entry.
      this.PIM_Selector.SelectedIndexChanged -= new System.EventHandler(this.PIM_Selector_SelectedIndexChanged);
      // Names are added in list order, which keeps selector indexes equal to PIMSInfoList indexes.
      // An empty list leaves the selector with no items.
      for ( int i = 0 ; i < PIMSInfoList.Count ; i++ )
      {
          this.PIM_Selector.Items.Add (((PIMsInfo)PIMSInfoList[i]).Name);
      }
      this.PIM_Selector.SelectedIndexChanged += new System.EventHandler(this.PIM_Selector_SelectedIndexChanged);
    
    }


    /// <summary>
    /// Creates the controls, the menus and the six overlapping pages, and attaches every event
    /// handler that FormBind later detaches and reattaches. With AutoScaleMode.Dpi and a 96 DPI
    /// base, screen scaling goes through the ScaleControl override.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PocketHand2_Apps));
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
        this.MenuPIM = new System.Windows.Forms.MenuItem();
        this.MenuSoftKey = new System.Windows.Forms.MenuItem();
        this.MenuTerminalClient = new System.Windows.Forms.MenuItem();
        this.MenuCalendar = new System.Windows.Forms.MenuItem();
        this.MenuMisc = new System.Windows.Forms.MenuItem();
        this.Panel_About = new System.Windows.Forms.Panel();
        this.About_ThisAuthor = new System.Windows.Forms.Label();
        this.About_IconAuthor = new System.Windows.Forms.Label();
        this.About_IconThanx = new System.Windows.Forms.Label();
        this.About_ThisCorpration = new System.Windows.Forms.Label();
        this.HelpButton = new System.Windows.Forms.Button();
        this.About_ThisVersion = new System.Windows.Forms.Label();
        this.About_ThisName = new System.Windows.Forms.Label();
        this.Panel_Misc = new System.Windows.Forms.Panel();
        this.OutputTo_Help = new System.Windows.Forms.PictureBox();
        this.OutputTo = new System.Windows.Forms.CheckBox();
        this.Panel_TerminalServer = new System.Windows.Forms.Panel();
        this.RDP_PortSetting_Label = new System.Windows.Forms.Label();
        this.RDP_PortSetting = new System.Windows.Forms.NumericUpDown();
        this.RDP_PortSetting_Help = new System.Windows.Forms.PictureBox();
        this.RDP_PortSettingEnable = new System.Windows.Forms.CheckBox();
        this.RDP_BitmapPersistCacheSize_Unit_Label = new System.Windows.Forms.Label();
        this.RDP_BitmapPersistCacheSize = new System.Windows.Forms.NumericUpDown();
        this.RDP_BitmapPersistCacheSize_Label = new System.Windows.Forms.Label();
        this.RDP_BitmapCacheSize_Unit_Label = new System.Windows.Forms.Label();
        this.RDP_BitmapCacheSize = new System.Windows.Forms.NumericUpDown();
        this.RDP_BitmapCacheSize_Label = new System.Windows.Forms.Label();
        this.RDP_CacheSize_Help = new System.Windows.Forms.PictureBox();
        this.RDP_CacheSize_Label = new System.Windows.Forms.Label();
        this.Panel_Calendar = new System.Windows.Forms.Panel();
        this.LocationSelector_Up_Button = new System.Windows.Forms.PictureBox();
        this.LocationSelector_Down_Button = new System.Windows.Forms.PictureBox();
        this.LocationSelector = new System.Windows.Forms.ListBox();
        this.LocationSelector_Del_Button = new System.Windows.Forms.Button();
        this.LocationSelector_Add_Button = new System.Windows.Forms.Button();
        this.LocationSelector_TextBox = new System.Windows.Forms.TextBox();
        this.LocationSelector_Help = new System.Windows.Forms.PictureBox();
        this.LocationSelector_Label = new System.Windows.Forms.Label();
        this.ShowLunarCalendar_Help = new System.Windows.Forms.PictureBox();
        this.ShowLunarCalendar = new System.Windows.Forms.CheckBox();
        this.Panel_PIM = new System.Windows.Forms.Panel();
        this.PIM_Selector = new System.Windows.Forms.ComboBox();
        this.PIM_Selector_Label = new System.Windows.Forms.Label();
        this.PIM_Selector_Help = new System.Windows.Forms.PictureBox();
        this.PIM_Outlook = new System.Windows.Forms.TextBox();
        this.PIM_Outlook_Label = new System.Windows.Forms.Label();
        this.PIM_Outlook_BrowseButton = new System.Windows.Forms.PictureBox();
        this.PIM_Calendar = new System.Windows.Forms.TextBox();
        this.PIM_Calendar_Label = new System.Windows.Forms.Label();
        this.PIM_Calendar_BrowseButton = new System.Windows.Forms.PictureBox();
        this.PIM_Contacts = new System.Windows.Forms.TextBox();
        this.PIM_Contacts_Label = new System.Windows.Forms.Label();
        this.PIM_Contacts_BrowseButton = new System.Windows.Forms.PictureBox();
        this.PIM_Task = new System.Windows.Forms.TextBox();
        this.PIM_Task_Label = new System.Windows.Forms.Label();
        this.PIM_Task_BrowseButton = new System.Windows.Forms.PictureBox();
        this.Panel_SoftKey = new System.Windows.Forms.Panel();
        this.SoftKeyLeft = new System.Windows.Forms.CheckBox();
        this.SoftKeyLeftDefault = new System.Windows.Forms.TextBox();
        this.SoftKeyLeftOpen = new System.Windows.Forms.TextBox();
        this.SoftKeyLeftOpen_BrowseButton = new System.Windows.Forms.PictureBox();
        this.SoftKeyLeftOpen_Label = new System.Windows.Forms.Label();
        this.SoftKeyLeftDefault_Label = new System.Windows.Forms.Label();
        this.SoftKeyLeft_Label = new System.Windows.Forms.Label();
        this.SoftKey_Help = new System.Windows.Forms.PictureBox();
        this.SoftKeyRight = new System.Windows.Forms.CheckBox();
        this.SoftKeyRightDefault = new System.Windows.Forms.TextBox();
        this.SoftKeyRightOpen = new System.Windows.Forms.TextBox();
        this.SoftKeyRightOpen_BrowseButton = new System.Windows.Forms.PictureBox();
        this.SoftKeyRightOpen_Label = new System.Windows.Forms.Label();
        this.SoftKeyRightDefault_Label = new System.Windows.Forms.Label();
        this.SoftKeyRight_Label = new System.Windows.Forms.Label();
        this.Panel_About.SuspendLayout();
        this.Panel_Misc.SuspendLayout();
        this.Panel_TerminalServer.SuspendLayout();
        this.Panel_Calendar.SuspendLayout();
        this.Panel_PIM.SuspendLayout();
        this.Panel_SoftKey.SuspendLayout();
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
        this.MenuMenu.MenuItems.Add(this.MenuPIM);
        this.MenuMenu.MenuItems.Add(this.MenuSoftKey);
        this.MenuMenu.MenuItems.Add(this.MenuTerminalClient);
        this.MenuMenu.MenuItems.Add(this.MenuCalendar);
        this.MenuMenu.MenuItems.Add(this.MenuMisc);
        this.MenuMenu.Text = "メニュー";
        // 
        // MenuPIM
        // 
        this.MenuPIM.Text = "PIM";
        this.MenuPIM.Click += new System.EventHandler(this.MenuPIM_Click);
        // 
        // MenuSoftKey
        // 
        this.MenuSoftKey.Text = "ソフトキー";
        this.MenuSoftKey.Click += new System.EventHandler(this.MenuSoftKey_Click);
        // 
        // MenuTerminalClient
        // 
        this.MenuTerminalClient.Text = "リモートデスクトップ";
        this.MenuTerminalClient.Click += new System.EventHandler(this.MenuTerminalClient_Click);
        // 
        // MenuCalendar
        // 
        this.MenuCalendar.Text = "予定表";
        this.MenuCalendar.Click += new System.EventHandler(this.MenuCalendar_Click);
        // 
        // MenuMisc
        // 
        this.MenuMisc.Text = "その他";
        this.MenuMisc.Click += new System.EventHandler(this.MenuMisc_Click);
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
        this.About_ThisAuthor.Text = "Hanako Sample";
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
        this.About_ThisCorpration.Text = "SybeVo.net 管理者";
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
        this.About_ThisName.Text = "Pocket の手 - アプリ起動設定";
        // 
        // Panel_Misc
        // 
        this.Panel_Misc.Controls.Add(this.OutputTo_Help);
        this.Panel_Misc.Controls.Add(this.OutputTo);
        this.Panel_Misc.Location = new System.Drawing.Point(0, 0);
        this.Panel_Misc.Name = "Panel_Misc";
        this.Panel_Misc.Size = new System.Drawing.Size(240, 268);
        // 
        // OutputTo_Help
        // 
        this.OutputTo_Help.Image = ((System.Drawing.Image)(resources.GetObject("OutputTo_Help.Image")));
        this.OutputTo_Help.Location = new System.Drawing.Point(210, 17);
        this.OutputTo_Help.Name = "OutputTo_Help";
        this.OutputTo_Help.Size = new System.Drawing.Size(16, 16);
        this.OutputTo_Help.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
        this.OutputTo_Help.Click += new System.EventHandler(this.OutputTo_Help_Click);
        // 
        // OutputTo
        // 
        this.OutputTo.Location = new System.Drawing.Point(12, 17);
        this.OutputTo.Name = "OutputTo";
        this.OutputTo.Size = new System.Drawing.Size(192, 20);
        this.OutputTo.TabIndex = 1;
        this.OutputTo.Text = "コンソール出力を有効にする";
        this.OutputTo.Click += new System.EventHandler(this.OutputTo_Click);
        // 
        // Panel_TerminalServer
        // 
        this.Panel_TerminalServer.AutoScroll = true;
        this.Panel_TerminalServer.Controls.Add(this.RDP_PortSetting_Label);
        this.Panel_TerminalServer.Controls.Add(this.RDP_PortSetting);
        this.Panel_TerminalServer.Controls.Add(this.RDP_PortSetting_Help);
        this.Panel_TerminalServer.Controls.Add(this.RDP_PortSettingEnable);
        this.Panel_TerminalServer.Controls.Add(this.RDP_BitmapPersistCacheSize_Unit_Label);
        this.Panel_TerminalServer.Controls.Add(this.RDP_BitmapPersistCacheSize);
        this.Panel_TerminalServer.Controls.Add(this.RDP_BitmapPersistCacheSize_Label);
        this.Panel_TerminalServer.Controls.Add(this.RDP_BitmapCacheSize_Unit_Label);
        this.Panel_TerminalServer.Controls.Add(this.RDP_BitmapCacheSize);
        this.Panel_TerminalServer.Controls.Add(this.RDP_BitmapCacheSize_Label);
        this.Panel_TerminalServer.Controls.Add(this.RDP_CacheSize_Help);
        this.Panel_TerminalServer.Controls.Add(this.RDP_CacheSize_Label);
        this.Panel_TerminalServer.Dock = System.Windows.Forms.DockStyle.Fill;
        this.Panel_TerminalServer.Location = new System.Drawing.Point(0, 0);
        this.Panel_TerminalServer.Name = "Panel_TerminalServer";
        this.Panel_TerminalServer.Size = new System.Drawing.Size(240, 268);
        // 
        // RDP_PortSetting_Label
        // 
        this.RDP_PortSetting_Label.Location = new System.Drawing.Point(22, 143);
        this.RDP_PortSetting_Label.Name = "RDP_PortSetting_Label";
        this.RDP_PortSetting_Label.Size = new System.Drawing.Size(93, 20);
        this.RDP_PortSetting_Label.Text = "サーバのポート";
        // 
        // RDP_PortSetting
        // 
        this.RDP_PortSetting.Location = new System.Drawing.Point(121, 141);
        this.RDP_PortSetting.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
        this.RDP_PortSetting.Name = "RDP_PortSetting";
        this.RDP_PortSetting.Size = new System.Drawing.Size(99, 22);
        this.RDP_PortSetting.TabIndex = 1;
        this.RDP_PortSetting.Value = new decimal(new int[] {
            3389,
            0,
            0,
            0});
        this.RDP_PortSetting.ValueChanged += new System.EventHandler(this.RDP_PortSetting_ValueChanged);
        // 
        // RDP_PortSetting_Help
        // 
        this.RDP_PortSetting_Help.Image = ((System.Drawing.Image)(resources.GetObject("RDP_PortSetting_Help.Image")));
        this.RDP_PortSetting_Help.Location = new System.Drawing.Point(210, 114);
        this.RDP_PortSetting_Help.Name = "RDP_PortSetting_Help";
        this.RDP_PortSetting_Help.Size = new System.Drawing.Size(16, 16);
        this.RDP_PortSetting_Help.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
        this.RDP_PortSetting_Help.Click += new System.EventHandler(this.RDP_PortSetting_Help_Click);
        // 
        // RDP_PortSettingEnable
        // 
        this.RDP_PortSettingEnable.Location = new System.Drawing.Point(12, 114);
        this.RDP_PortSettingEnable.Name = "RDP_PortSettingEnable";
        this.RDP_PortSettingEnable.Size = new System.Drawing.Size(172, 20);
        this.RDP_PortSettingEnable.TabIndex = 3;
        this.RDP_PortSettingEnable.Text = "接続するポートを設定する";
        this.RDP_PortSettingEnable.Click += new System.EventHandler(this.RDP_PortSettingEnable_Click);
        // 
        // RDP_BitmapPersistCacheSize_Unit_Label
        // 
        this.RDP_BitmapPersistCacheSize_Unit_Label.Location = new System.Drawing.Point(200, 74);
        this.RDP_BitmapPersistCacheSize_Unit_Label.Name = "RDP_BitmapPersistCacheSize_Unit_Label";
        this.RDP_BitmapPersistCacheSize_Unit_Label.Size = new System.Drawing.Size(29, 20);
        this.RDP_BitmapPersistCacheSize_Unit_Label.Text = "KB";
        // 
        // RDP_BitmapPersistCacheSize
        // 
        this.RDP_BitmapPersistCacheSize.Location = new System.Drawing.Point(95, 71);
        this.RDP_BitmapPersistCacheSize.Maximum = new decimal(new int[] {
            32768,
            0,
            0,
            0});
        this.RDP_BitmapPersistCacheSize.Name = "RDP_BitmapPersistCacheSize";
        this.RDP_BitmapPersistCacheSize.Size = new System.Drawing.Size(99, 22);
        this.RDP_BitmapPersistCacheSize.TabIndex = 5;
        this.RDP_BitmapPersistCacheSize.ValueChanged += new System.EventHandler(this.RDP_BitmapPersistCacheSize_ValueChanged);
        // 
        // RDP_BitmapPersistCacheSize_Label
        // 
        this.RDP_BitmapPersistCacheSize_Label.Location = new System.Drawing.Point(22, 74);
        this.RDP_BitmapPersistCacheSize_Label.Name = "RDP_BitmapPersistCacheSize_Label";
        this.RDP_BitmapPersistCacheSize_Label.Size = new System.Drawing.Size(79, 20);
        this.RDP_BitmapPersistCacheSize_Label.Text = "Persist";
        // 
        // RDP_BitmapCacheSize_Unit_Label
        // 
        this.RDP_BitmapCacheSize_Unit_Label.Location = new System.Drawing.Point(200, 46);
        this.RDP_BitmapCacheSize_Unit_Label.Name = "RDP_BitmapCacheSize_Unit_Label";
        this.RDP_BitmapCacheSize_Unit_Label.Size = new System.Drawing.Size(29, 20);
        this.RDP_BitmapCacheSize_Unit_Label.Text = "KB";
        // 
        // RDP_BitmapCacheSize
        // 
        this.RDP_BitmapCacheSize.Location = new System.Drawing.Point(95, 43);
        this.RDP_BitmapCacheSize.Maximum = new decimal(new int[] {
            32768,
            0,
            0,
            0});
        this.RDP_BitmapCacheSize.Name = "RDP_BitmapCacheSize";
        this.RDP_BitmapCacheSize.Size = new System.Drawing.Size(99, 22);
        this.RDP_BitmapCacheSize.TabIndex = 8;
        this.RDP_BitmapCacheSize.ValueChanged += new System.EventHandler(this.RDP_BitmapCacheSize_ValueChanged);
        // 
        // RDP_BitmapCacheSize_Label
        // 
        this.RDP_BitmapCacheSize_Label.Location = new System.Drawing.Point(22, 46);
        this.RDP_BitmapCacheSize_Label.Name = "RDP_BitmapCacheSize_Label";
        this.RDP_BitmapCacheSize_Label.Size = new System.Drawing.Size(79, 20);
        this.RDP_BitmapCacheSize_Label.Text = "Cache";
        // 
        // RDP_CacheSize_Help
        // 
        this.RDP_CacheSize_Help.Image = ((System.Drawing.Image)(resources.GetObject("RDP_CacheSize_Help.Image")));
        this.RDP_CacheSize_Help.Location = new System.Drawing.Point(210, 17);
        this.RDP_CacheSize_Help.Name = "RDP_CacheSize_Help";
        this.RDP_CacheSize_Help.Size = new System.Drawing.Size(16, 16);
        this.RDP_CacheSize_Help.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
        this.RDP_CacheSize_Help.Click += new System.EventHandler(this.RDP_CacheSize_Help_Click);
        // 
        // RDP_CacheSize_Label
        // 
        this.RDP_CacheSize_Label.Location = new System.Drawing.Point(12, 17);
        this.RDP_CacheSize_Label.Name = "RDP_CacheSize_Label";
        this.RDP_CacheSize_Label.Size = new System.Drawing.Size(182, 20);
        this.RDP_CacheSize_Label.Text = "キャッシュサイズ";
        // 
        // Panel_Calendar
        // 
        this.Panel_Calendar.Controls.Add(this.LocationSelector_Up_Button);
        this.Panel_Calendar.Controls.Add(this.LocationSelector_Down_Button);
        this.Panel_Calendar.Controls.Add(this.LocationSelector);
        this.Panel_Calendar.Controls.Add(this.LocationSelector_Del_Button);
        this.Panel_Calendar.Controls.Add(this.LocationSelector_Add_Button);
        this.Panel_Calendar.Controls.Add(this.LocationSelector_TextBox);
        this.Panel_Calendar.Controls.Add(this.LocationSelector_Help);
        this.Panel_Calendar.Controls.Add(this.LocationSelector_Label);
        this.Panel_Calendar.Controls.Add(this.ShowLunarCalendar_Help);
        this.Panel_Calendar.Controls.Add(this.ShowLunarCalendar);
        this.Panel_Calendar.Location = new System.Drawing.Point(0, 0);
        this.Panel_Calendar.Name = "Panel_Calendar";
        this.Panel_Calendar.Size = new System.Drawing.Size(240, 268);
        // 
        // LocationSelector_Up_Button
        // 
        this.LocationSelector_Up_Button.Image = ((System.Drawing.Image)(resources.GetObject("LocationSelector_Up_Button.Image")));
        this.LocationSelector_Up_Button.Location = new System.Drawing.Point(210, 143);
        this.LocationSelector_Up_Button.Name = "LocationSelector_Up_Button";
        this.LocationSelector_Up_Button.Size = new System.Drawing.Size(16, 16);
        this.LocationSelector_Up_Button.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
        this.LocationSelector_Up_Button.Click += new System.EventHandler(this.LocationSelector_Up_Button_Click);
        // 
        // LocationSelector_Down_Button
        // 
        this.LocationSelector_Down_Button.Image = ((System.Drawing.Image)(resources.GetObject("LocationSelector_Down_Button.Image")));
        this.LocationSelector_Down_Button.Location = new System.Drawing.Point(210, 179);
        this.LocationSelector_Down_Button.Name = "LocationSelector_Down_Button";
        this.LocationSelector_Down_Button.Size = new System.Drawing.Size(16, 16);
        this.LocationSelector_Down_Button.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
        this.LocationSelector_Down_Button.Click += new System.EventHandler(this.LocationSelector_Down_Button_Click);
        // 
        // LocationSelector
        // 
        this.LocationSelector.Location = new System.Drawing.Point(30, 104);
        this.LocationSelector.Name = "LocationSelector";
        this.LocationSelector.Size = new System.Drawing.Size(174, 128);
        this.LocationSelector.TabIndex = 2;
        this.LocationSelector.SelectedIndexChanged += new System.EventHandler(this.LocationSelector_SelectedIndexChanged);
        // 
        // LocationSelector_Del_Button
        // 
        this.LocationSelector_Del_Button.Enabled = false;
        this.LocationSelector_Del_Button.Location = new System.Drawing.Point(122, 240);
        this.LocationSelector_Del_Button.Name = "LocationSelector_Del_Button";
        this.LocationSelector_Del_Button.Size = new System.Drawing.Size(72, 20);
        this.LocationSelector_Del_Button.TabIndex = 3;
        this.LocationSelector_Del_Button.Text = "削除";
        this.LocationSelector_Del_Button.Click += new System.EventHandler(this.LocationSelector_Del_Button_Click);
        // 
        // LocationSelector_Add_Button
        // 
        this.LocationSelector_Add_Button.Location = new System.Drawing.Point(40, 240);
        this.LocationSelector_Add_Button.Name = "LocationSelector_Add_Button";
        this.LocationSelector_Add_Button.Size = new System.Drawing.Size(72, 20);
        this.LocationSelector_Add_Button.TabIndex = 4;
        this.LocationSelector_Add_Button.Text = "追加";
        this.LocationSelector_Add_Button.Click += new System.EventHandler(this.LocationSelector_Add_Button_Click);
        // 
        // LocationSelector_TextBox
        // 
        this.LocationSelector_TextBox.AcceptsReturn = true;
        this.LocationSelector_TextBox.Location = new System.Drawing.Point(30, 77);
        this.LocationSelector_TextBox.Name = "LocationSelector_TextBox";
        this.LocationSelector_TextBox.Size = new System.Drawing.Size(174, 21);
        this.LocationSelector_TextBox.TabIndex = 5;
        this.LocationSelector_TextBox.GotFocus += new System.EventHandler(this.LocationSelector_TextBox_GotFocus);
        this.LocationSelector_TextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.LocationSelector_TextBox_KeyDown);
        // 
        // LocationSelector_Help
        // 
        this.LocationSelector_Help.Image = ((System.Drawing.Image)(resources.GetObject("LocationSelector_Help.Image")));
        this.LocationSelector_Help.Location = new System.Drawing.Point(210, 53);
        this.LocationSelector_Help.Name = "LocationSelector_Help";
        this.LocationSelector_Help.Size = new System.Drawing.Size(16, 16);
        this.LocationSelector_Help.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
        this.LocationSelector_Help.Click += new System.EventHandler(this.LocationSelector_Help_Click);
        // 
        // LocationSelector_Label
        // 
        this.LocationSelector_Label.Location = new System.Drawing.Point(12, 53);
        this.LocationSelector_Label.Name = "LocationSelector_Label";
        this.LocationSelector_Label.Size = new System.Drawing.Size(192, 20);
        this.LocationSelector_Label.Text = "予定表 場所の編集";
        // 
        // ShowLunarCalendar_Help
        // 
        this.ShowLunarCalendar_Help.Image = ((System.Drawing.Image)(resources.GetObject("ShowLunarCalendar_Help.Image")));
        this.ShowLunarCalendar_Help.Location = new System.Drawing.Point(210, 17);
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
        this.ShowLunarCalendar.TabIndex = 9;
        this.ShowLunarCalendar.Text = "予定表に旧暦を表示する";
        this.ShowLunarCalendar.Click += new System.EventHandler(this.ShowLunarCalendar_Click);
        // 
        // Panel_PIM
        // 
        this.Panel_PIM.Controls.Add(this.PIM_Selector);
        this.Panel_PIM.Controls.Add(this.PIM_Selector_Label);
        this.Panel_PIM.Controls.Add(this.PIM_Selector_Help);
        this.Panel_PIM.Controls.Add(this.PIM_Outlook);
        this.Panel_PIM.Controls.Add(this.PIM_Outlook_Label);
        this.Panel_PIM.Controls.Add(this.PIM_Outlook_BrowseButton);
        this.Panel_PIM.Controls.Add(this.PIM_Calendar);
        this.Panel_PIM.Controls.Add(this.PIM_Calendar_Label);
        this.Panel_PIM.Controls.Add(this.PIM_Calendar_BrowseButton);
        this.Panel_PIM.Controls.Add(this.PIM_Contacts);
        this.Panel_PIM.Controls.Add(this.PIM_Contacts_Label);
        this.Panel_PIM.Controls.Add(this.PIM_Contacts_BrowseButton);
        this.Panel_PIM.Controls.Add(this.PIM_Task);
        this.Panel_PIM.Controls.Add(this.PIM_Task_Label);
        this.Panel_PIM.Controls.Add(this.PIM_Task_BrowseButton);
        this.Panel_PIM.Location = new System.Drawing.Point(0, 0);
        this.Panel_PIM.Name = "Panel_PIM";
        this.Panel_PIM.Size = new System.Drawing.Size(240, 268);
        // 
        // PIM_Selector
        // 
        this.PIM_Selector.Location = new System.Drawing.Point(22, 41);
        this.PIM_Selector.Name = "PIM_Selector";
        this.PIM_Selector.Size = new System.Drawing.Size(207, 22);
        this.PIM_Selector.TabIndex = 0;
        this.PIM_Selector.SelectedIndexChanged += new System.EventHandler(this.PIM_Selector_SelectedIndexChanged);
        // 
        // PIM_Selector_Label
        // 
        this.PIM_Selector_Label.Location = new System.Drawing.Point(12, 17);
        this.PIM_Selector_Label.Name = "PIM_Selector_Label";
        this.PIM_Selector_Label.Size = new System.Drawing.Size(195, 20);
        this.PIM_Selector_Label.Text = "標準PIM変更";
        // 
        // PIM_Selector_Help
        // 
        this.PIM_Selector_Help.Image = ((System.Drawing.Image)(resources.GetObject("PIM_Selector_Help.Image")));
        this.PIM_Selector_Help.Location = new System.Drawing.Point(210, 17);
        this.PIM_Selector_Help.Name = "PIM_Selector_Help";
        this.PIM_Selector_Help.Size = new System.Drawing.Size(16, 16);
        this.PIM_Selector_Help.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
        this.PIM_Selector_Help.Click += new System.EventHandler(this.PIM_Selector_Help_Click);
        // 
        // PIM_Outlook
        // 
        this.PIM_Outlook.Location = new System.Drawing.Point(83, 71);
        this.PIM_Outlook.Name = "PIM_Outlook";
        this.PIM_Outlook.Size = new System.Drawing.Size(124, 21);
        this.PIM_Outlook.TabIndex = 3;
        this.PIM_Outlook.TextChanged += new System.EventHandler(this.PIM_Outlook_TextChanged);
        // 
        // PIM_Outlook_Label
        // 
        this.PIM_Outlook_Label.Location = new System.Drawing.Point(22, 74);
        this.PIM_Outlook_Label.Name = "PIM_Outlook_Label";
        this.PIM_Outlook_Label.Size = new System.Drawing.Size(62, 20);
        this.PIM_Outlook_Label.Text = "Outlook";
        // 
        // PIM_Outlook_BrowseButton
        // 
        this.PIM_Outlook_BrowseButton.Image = ((System.Drawing.Image)(resources.GetObject("PIM_Outlook_BrowseButton.Image")));
        this.PIM_Outlook_BrowseButton.Location = new System.Drawing.Point(213, 73);
        this.PIM_Outlook_BrowseButton.Name = "PIM_Outlook_BrowseButton";
        this.PIM_Outlook_BrowseButton.Size = new System.Drawing.Size(16, 16);
        this.PIM_Outlook_BrowseButton.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
        this.PIM_Outlook_BrowseButton.Click += new System.EventHandler(this.PIM_Outlook_BrowseButton_Click);
        // 
        // PIM_Calendar
        // 
        this.PIM_Calendar.Location = new System.Drawing.Point(83, 98);
        this.PIM_Calendar.Name = "PIM_Calendar";
        this.PIM_Calendar.Size = new System.Drawing.Size(124, 21);
        this.PIM_Calendar.TabIndex = 6;
        this.PIM_Calendar.TextChanged += new System.EventHandler(this.PIM_Calendar_TextChanged);
        // 
        // PIM_Calendar_Label
        // 
        this.PIM_Calendar_Label.Location = new System.Drawing.Point(22, 101);
        this.PIM_Calendar_Label.Name = "PIM_Calendar_Label";
        this.PIM_Calendar_Label.Size = new System.Drawing.Size(62, 20);
        this.PIM_Calendar_Label.Text = "予定表";
        // 
        // PIM_Calendar_BrowseButton
        // 
        this.PIM_Calendar_BrowseButton.Image = ((System.Drawing.Image)(resources.GetObject("PIM_Calendar_BrowseButton.Image")));
        this.PIM_Calendar_BrowseButton.Location = new System.Drawing.Point(213, 100);
        this.PIM_Calendar_BrowseButton.Name = "PIM_Calendar_BrowseButton";
        this.PIM_Calendar_BrowseButton.Size = new System.Drawing.Size(16, 16);
        this.PIM_Calendar_BrowseButton.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
        this.PIM_Calendar_BrowseButton.Click += new System.EventHandler(this.PIM_Calendar_BrowseButton_Click);
        // 
        // PIM_Contacts
        // 
        this.PIM_Contacts.Location = new System.Drawing.Point(83, 123);
        this.PIM_Contacts.Name = "PIM_Contacts";
        this.PIM_Contacts.Size = new System.Drawing.Size(124, 21);
        this.PIM_Contacts.TabIndex = 9;
        this.PIM_Contacts.TextChanged += new System.EventHandler(this.PIM_Contacts_TextChanged);
        // 
        // PIM_Contacts_Label
        // 
        this.PIM_Contacts_Label.Location = new System.Drawing.Point(22, 126);
        this.PIM_Contacts_Label.Name = "PIM_Contacts_Label";
        this.PIM_Contacts_Label.Size = new System.Drawing.Size(62, 20);
        this.PIM_Contacts_Label.Text = "連絡先";
        // 
        // PIM_Contacts_BrowseButton
        // 
        this.PIM_Contacts_BrowseButton.Image = ((System.Drawing.Image)(resources.GetObject("PIM_Contacts_BrowseButton.Image")));
        this.PIM_Contacts_BrowseButton.Location = new System.Drawing.Point(213, 125);
        this.PIM_Contacts_BrowseButton.Name = "PIM_Contacts_BrowseButton";
        this.PIM_Contacts_BrowseButton.Size = new System.Drawing.Size(16, 16);
        this.PIM_Contacts_BrowseButton.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
        this.PIM_Contacts_BrowseButton.Click += new System.EventHandler(this.PIM_Contacts_BrowseButton_Click);
        // 
        // PIM_Task
        // 
        this.PIM_Task.Location = new System.Drawing.Point(83, 148);
        this.PIM_Task.Name = "PIM_Task";
        this.PIM_Task.Size = new System.Drawing.Size(124, 21);
        this.PIM_Task.TabIndex = 12;
        this.PIM_Task.TextChanged += new System.EventHandler(this.PIM_Task_TextChanged);
        // 
        // PIM_Task_Label
        // 
        this.PIM_Task_Label.Location = new System.Drawing.Point(22, 151);
        this.PIM_Task_Label.Name = "PIM_Task_Label";
        this.PIM_Task_Label.Size = new System.Drawing.Size(62, 20);
        this.PIM_Task_Label.Text = "仕事";
        // 
        // PIM_Task_BrowseButton
        // 
        this.PIM_Task_BrowseButton.Image = ((System.Drawing.Image)(resources.GetObject("PIM_Task_BrowseButton.Image")));
        this.PIM_Task_BrowseButton.Location = new System.Drawing.Point(213, 150);
        this.PIM_Task_BrowseButton.Name = "PIM_Task_BrowseButton";
        this.PIM_Task_BrowseButton.Size = new System.Drawing.Size(16, 16);
        this.PIM_Task_BrowseButton.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
        this.PIM_Task_BrowseButton.Click += new System.EventHandler(this.PIM_Task_BrowseButton_Click);
        // 
        // Panel_SoftKey
        // 
        this.Panel_SoftKey.Controls.Add(this.SoftKeyLeft);
        this.Panel_SoftKey.Controls.Add(this.SoftKeyLeftDefault);
        this.Panel_SoftKey.Controls.Add(this.SoftKeyLeftOpen);
        this.Panel_SoftKey.Controls.Add(this.SoftKeyLeftOpen_BrowseButton);
        this.Panel_SoftKey.Controls.Add(this.SoftKeyLeftOpen_Label);
        this.Panel_SoftKey.Controls.Add(this.SoftKeyLeftDefault_Label);
        this.Panel_SoftKey.Controls.Add(this.SoftKeyLeft_Label);
        this.Panel_SoftKey.Controls.Add(this.SoftKey_Help);
        this.Panel_SoftKey.Controls.Add(this.SoftKeyRight);
        this.Panel_SoftKey.Controls.Add(this.SoftKeyRightDefault);
        this.Panel_SoftKey.Controls.Add(this.SoftKeyRightOpen);
        this.Panel_SoftKey.Controls.Add(this.SoftKeyRightOpen_BrowseButton);
        this.Panel_SoftKey.Controls.Add(this.SoftKeyRightOpen_Label);
        this.Panel_SoftKey.Controls.Add(this.SoftKeyRightDefault_Label);
        this.Panel_SoftKey.Controls.Add(this.SoftKeyRight_Label);
        this.Panel_SoftKey.Location = new System.Drawing.Point(0, 0);
        this.Panel_SoftKey.Name = "Panel_SoftKey";
        this.Panel_SoftKey.Size = new System.Drawing.Size(240, 268);
        // 
        // SoftKeyLeft
        // 
        this.SoftKeyLeft.Location = new System.Drawing.Point(22, 40);
        this.SoftKeyLeft.Name = "SoftKeyLeft";
        this.SoftKeyLeft.Size = new System.Drawing.Size(207, 20);
        this.SoftKeyLeft.TabIndex = 0;
        this.SoftKeyLeft.Text = "左側ソフトキーを設定する";
        this.SoftKeyLeft.Click += new System.EventHandler(this.SoftKeyLeft_Click);
        // 
        // SoftKeyLeftDefault
        // 
        this.SoftKeyLeftDefault.Location = new System.Drawing.Point(90, 66);
        this.SoftKeyLeftDefault.Name = "SoftKeyLeftDefault";
        this.SoftKeyLeftDefault.Size = new System.Drawing.Size(139, 21);
        this.SoftKeyLeftDefault.TabIndex = 1;
        this.SoftKeyLeftDefault.TextChanged += new System.EventHandler(this.SoftKeyLeftDefault_TextChanged);
        this.SoftKeyLeftDefault.EnabledChanged += new System.EventHandler(this.SoftKeyLeftDefault_EnabledChanged);
        // 
        // SoftKeyLeftOpen
        // 
        this.SoftKeyLeftOpen.Location = new System.Drawing.Point(90, 92);
        this.SoftKeyLeftOpen.Name = "SoftKeyLeftOpen";
        this.SoftKeyLeftOpen.Size = new System.Drawing.Size(117, 21);
        this.SoftKeyLeftOpen.TabIndex = 2;
        this.SoftKeyLeftOpen.TextChanged += new System.EventHandler(this.SoftKeyLeftOpen_TextChanged);
        this.SoftKeyLeftOpen.EnabledChanged += new System.EventHandler(this.SoftKeyLeftOpen_EnabledChanged);
        // 
        // SoftKeyLeftOpen_BrowseButton
        // 
        this.SoftKeyLeftOpen_BrowseButton.Image = ((System.Drawing.Image)(resources.GetObject("SoftKeyLeftOpen_BrowseButton.Image")));
        this.SoftKeyLeftOpen_BrowseButton.Location = new System.Drawing.Point(213, 94);
        this.SoftKeyLeftOpen_BrowseButton.Name = "SoftKeyLeftOpen_BrowseButton";
        this.SoftKeyLeftOpen_BrowseButton.Size = new System.Drawing.Size(16, 16);
        this.SoftKeyLeftOpen_BrowseButton.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
        this.SoftKeyLeftOpen_BrowseButton.Click += new System.EventHandler(this.SoftKeyLeftOpen_BrowseButton_Click);
        // 
        // SoftKeyLeftOpen_Label
        // 
        this.SoftKeyLeftOpen_Label.Location = new System.Drawing.Point(22, 94);
        this.SoftKeyLeftOpen_Label.Name = "SoftKeyLeftOpen_Label";
        this.SoftKeyLeftOpen_Label.Size = new System.Drawing.Size(67, 20);
        this.SoftKeyLeftOpen_Label.Text = "起動パス";
        // 
        // SoftKeyLeftDefault_Label
        // 
        this.SoftKeyLeftDefault_Label.Location = new System.Drawing.Point(22, 67);
        this.SoftKeyLeftDefault_Label.Name = "SoftKeyLeftDefault_Label";
        this.SoftKeyLeftDefault_Label.Size = new System.Drawing.Size(67, 20);
        this.SoftKeyLeftDefault_Label.Text = "表示名";
        // 
        // SoftKeyLeft_Label
        // 
        this.SoftKeyLeft_Label.Location = new System.Drawing.Point(12, 17);
        this.SoftKeyLeft_Label.Name = "SoftKeyLeft_Label";
        this.SoftKeyLeft_Label.Size = new System.Drawing.Size(195, 20);
        this.SoftKeyLeft_Label.Text = "左側ソフトキー";
        // 
        // SoftKey_Help
        // 
        this.SoftKey_Help.Image = ((System.Drawing.Image)(resources.GetObject("SoftKey_Help.Image")));
        this.SoftKey_Help.Location = new System.Drawing.Point(210, 17);
        this.SoftKey_Help.Name = "SoftKey_Help";
        this.SoftKey_Help.Size = new System.Drawing.Size(16, 16);
        this.SoftKey_Help.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
        this.SoftKey_Help.Click += new System.EventHandler(this.SoftKey_Help_Click);
        // 
        // SoftKeyRight
        // 
        this.SoftKeyRight.Location = new System.Drawing.Point(22, 149);
        this.SoftKeyRight.Name = "SoftKeyRight";
        this.SoftKeyRight.Size = new System.Drawing.Size(207, 20);
        this.SoftKeyRight.TabIndex = 8;
        this.SoftKeyRight.Text = "右側ソフトキーを設定する";
        this.SoftKeyRight.Click += new System.EventHandler(this.SoftKeyRight_Click);
        // 
        // SoftKeyRightDefault
        // 
        this.SoftKeyRightDefault.Location = new System.Drawing.Point(90, 175);
        this.SoftKeyRightDefault.Name = "SoftKeyRightDefault";
        this.SoftKeyRightDefault.Size = new System.Drawing.Size(139, 21);
        this.SoftKeyRightDefault.TabIndex = 9;
        this.SoftKeyRightDefault.TextChanged += new System.EventHandler(this.SoftKeyRightDefault_TextChanged);
        this.SoftKeyRightDefault.EnabledChanged += new System.EventHandler(this.SoftKeyRightDefault_EnabledChanged);
        // 
        // SoftKeyRightOpen
        // 
        this.SoftKeyRightOpen.Location = new System.Drawing.Point(90, 201);
        this.SoftKeyRightOpen.Name = "SoftKeyRightOpen";
        this.SoftKeyRightOpen.Size = new System.Drawing.Size(117, 21);
        this.SoftKeyRightOpen.TabIndex = 10;
        this.SoftKeyRightOpen.TextChanged += new System.EventHandler(this.SoftKeyRightOpen_TextChanged);
        this.SoftKeyRightOpen.EnabledChanged += new System.EventHandler(this.SoftKeyRightOpen_EnabledChanged);
        // 
        // SoftKeyRightOpen_BrowseButton
        // 
        this.SoftKeyRightOpen_BrowseButton.Image = ((System.Drawing.Image)(resources.GetObject("SoftKeyRightOpen_BrowseButton.Image")));
        this.SoftKeyRightOpen_BrowseButton.Location = new System.Drawing.Point(213, 203);
        this.SoftKeyRightOpen_BrowseButton.Name = "SoftKeyRightOpen_BrowseButton";
        this.SoftKeyRightOpen_BrowseButton.Size = new System.Drawing.Size(16, 16);
        this.SoftKeyRightOpen_BrowseButton.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
        this.SoftKeyRightOpen_BrowseButton.Click += new System.EventHandler(this.SoftKeyRightOpen_BrowseButton_Click);
        // 
        // SoftKeyRightOpen_Label
        // 
        this.SoftKeyRightOpen_Label.Location = new System.Drawing.Point(22, 203);
        this.SoftKeyRightOpen_Label.Name = "SoftKeyRightOpen_Label";
        this.SoftKeyRightOpen_Label.Size = new System.Drawing.Size(67, 20);
        this.SoftKeyRightOpen_Label.Text = "起動パス";
        // 
        // SoftKeyRightDefault_Label
        // 
        this.SoftKeyRightDefault_Label.Location = new System.Drawing.Point(22, 176);
        this.SoftKeyRightDefault_Label.Name = "SoftKeyRightDefault_Label";
        this.SoftKeyRightDefault_Label.Size = new System.Drawing.Size(67, 20);
        this.SoftKeyRightDefault_Label.Text = "表示名";
        // 
        // SoftKeyRight_Label
        // 
        this.SoftKeyRight_Label.Location = new System.Drawing.Point(12, 126);
        this.SoftKeyRight_Label.Name = "SoftKeyRight_Label";
        this.SoftKeyRight_Label.Size = new System.Drawing.Size(195, 20);
        this.SoftKeyRight_Label.Text = "右側ソフトキー";
        // 
        // PocketHand2_Apps
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        this.ClientSize = new System.Drawing.Size(240, 268);
        this.Controls.Add(this.Panel_TerminalServer);
        this.Controls.Add(this.Panel_Calendar);
        this.Controls.Add(this.Panel_Misc);
        this.Controls.Add(this.Panel_SoftKey);
        this.Controls.Add(this.Panel_PIM);
        this.Controls.Add(this.Panel_About);
        this.Menu = this.mainMenu1;
        this.Name = "PocketHand2_Apps";
        this.Text = "Pocket の手 - アプリ設定";
        this.Closed += new System.EventHandler(this.Form1_Closed);
        this.Load += new System.EventHandler(this.Form1_Load);
        this.Panel_About.ResumeLayout(false);
        this.Panel_Misc.ResumeLayout(false);
        this.Panel_TerminalServer.ResumeLayout(false);
        this.Panel_Calendar.ResumeLayout(false);
        this.Panel_PIM.ResumeLayout(false);
        this.Panel_SoftKey.ResumeLayout(false);
        this.ResumeLayout(false);
    }

    #endregion

  }

}
