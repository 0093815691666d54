/*
 * Main MDI window: on Load it sizes and centres itself, activates license info, reads user
 * settings, the audit list, text blocks and report settings, then applies toolbar and background
 * settings. On Shown it checks license limits and then either opens the competence dialog or runs
 * the automatic sync followed by the common-tasks wizard or a preselected audit. UpdateMenus
 * derives the enabled state of buttons and menu items, the status-bar texts and the directory
 * drop-down from the shared RunContext, AppConfig.AppCfg and rkData.rkDaten state, so it is called
 * again after steps that can change the user, rights or current audit. The data-selection, audit
 * and statistics child windows are kept single through RunContext fields. Switching between data
 * selection and audit reloads project data in the matching work mode, and closing asks for
 * confirmation and runs exit cleanup once.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using PRILARIX.RK.Context;
using PRILARIX.RK.Data;
using PRILARIX.RK.Verwaltung;

namespace PRILARIX.RK
{
  public partial class MDIParent : Form {

    public MDIParent() {
      InitializeComponent();
    }
    /// <summary>
    /// Key sequence that opens the program-deletion prompt in MDIParent_KeyDown when typed with
    /// Shift held; AdminKeyState counts how many of its characters have matched so far.
    /// </summary>
    private string AdminPhrase="ADMINMAXMUSTER";
    private int AdminKeyState=0;
    private void MDIParent_Load(object sender, System.EventArgs e) {
      AppInit();
    }
    /// <summary>
    /// Calls run in a fixed order: size and position, license info, logo, user settings, work
    /// directory, program sets, audit list, text blocks and report lists, and ApplySettings last so
    /// it sees the values read above.
    /// </summary>
    public void AppInit() {
      // That computer name gets a fixed 1150×750 window; any other gets 80% of the primary working
      // area, e.g. 1920×1040 gives 1536×832.
      if (RunContext.ComputerName == "DEV") {
        this.Width = 1150;
        this.Height = 750;
      }
      else {
        this.Width = (int)(Screen.PrimaryScreen.WorkingArea.Width * 0.8);
        this.Height = (int)(Screen.PrimaryScreen.WorkingArea.Height * 0.8);
      }
      // Centring uses the working area for both cases: with 1920×1040 and 1536×832 the window sits
      // 104 from the top and 192 from the left.
      this.Top = (Screen.PrimaryScreen.WorkingArea.Height - this.Height) / 2;
      this.Left = (Screen.PrimaryScreen.WorkingArea.Width - this.Width) / 2;
      RunContext.ActivateLizInfo();
      // Only the RK initials swap in the small logo image; other values keep the image set in the
      // designer.
      switch (PRILARIX.RK.Context.RunContext.ProgInitials) {
        case "RK":
          tsbLogo.Image = Properties.Resources.redatkredit_klein;
          break;
        default:
          break;
      }
      AppConfig.AppCfg.ReadUsrIni("");
      RunContext.CheckWorkVz(true);
      PRILARIX.RK.Data.ProgSetList.ProgSets.InitProgSets();
      PListe p=new PListe();
      p.ReadPPList();
      // Audit entries are indexed from 1 to ppCount, with 0 meaning no audit; the loop maps the
      // remembered audit name to its index. With duplicate names the last match wins, and with no
      // match LastPPNr keeps its previous value.
      for (int i=1; i<=rkData.rkDaten.ppCount; i++) {
        if (rkData.rkDaten.ppList[i].Name==AppConfig.AppCfg.LastPPName)
          AppConfig.AppCfg.LastPPNr=i;
      }

      rkData.rkDaten.ReadTBS();
      rkData.rkDaten.ReadIRBFile();
      rkData.rkDaten.InitIRBVars();
      rkData.rkDaten.InitChkVars();
      AppConfig.AppCfg.ReadREP();
      AppConfig.AppCfg.ReadGlobalREPList();
      AppConfig.AppCfg.ReadGlobalEREPList();
      AppConfig.AppCfg.ReadTutorialStatus();
      AppConfig.AppCfg.ReadDisplaySettings();
      ApplySettings();
    }
    /// <summary>
    /// A MainBackground entry replaces the stored file name. An existing file is loaded and a load
    /// failure leaves no image; an empty name also clears it, while a missing file with a non-empty
    /// name leaves the current image unchanged.
    /// </summary>
    public void ApplySettings() {
      AppEntry[] App=AppConfig.AppCfg.GetEntry("UserSettings","MainBackground");
      if (App.Length!=0)
        ApplicationData.AppData.MainBackgroundFileName=App[0].Value;
      if ( File.Exists(ApplicationData.AppData.MainBackgroundFileName)) {
        try {
          this.BackgroundImage=Image.FromFile(ApplicationData.AppData.MainBackgroundFileName);
        }
        catch {
          this.BackgroundImage=null;
        }
      }
      if(ApplicationData.AppData.MainBackgroundFileName=="")
          this.BackgroundImage=null;
      // Appending "2" before taking the first character makes an empty setting act as "2". "0"
      // gives image only with 32-pixel icons, "1" image beside text, "2" image above text, and "3"
      // image only with 16-pixel icons.
      string BarVis=(AppConfig.AppCfg.GetSingleEntry("UserSettings","MainToolbar",false,false,false,"2")+"2").Substring(0,1);
      ToolStripItemDisplayStyle tidStyle= BarVis=="0" || BarVis=="3" ? ToolStripItemDisplayStyle.Image : ToolStripItemDisplayStyle.ImageAndText;
      TextImageRelation timRel=BarVis=="1" ? TextImageRelation.ImageBeforeText : TextImageRelation.ImageAboveText;
      ImageList il=BarVis=="3" ? imageListMTB16 : imageListMTB32;
      for (int i = 0; i < toolStrip.Items.Count; i++) {
        // Buttons whose text is "IIT" are the two logos, which only switch visibility: with BarVis
        // "3", tsbLogo16 gives true XOR false and shows while tsbLogo hides; with any other value
        // the reverse holds.
        if (toolStrip.Items[i].Text != "IIT") {
          ToolStripItem tsi = toolStrip.Items[i];
          tsi.DisplayStyle = tidStyle;
          tsi.TextImageRelation = timRel;
          // The icon key comes from the button name without its prefix, so tsbAudit looks up
          // "Audit.ico" in the chosen list; a name not in the list keeps its current image.
          if (toolStrip.Items[i].Name.StartsWith("tsb")) {
            string iName = toolStrip.Items[i].Name.Substring(3) + ".ico";
            if (il.Images.ContainsKey(iName)) toolStrip.Items[i].Image = il.Images[iName];
          }
        }
        else toolStrip.Items[i].Visible=toolStrip.Items[i].Name.EndsWith("16")^BarVis!="3";
      }
      // The value is compared in upper case, so any casing matches; unknown values fall back to
      // Desktop, and a missing entry leaves the previous root folder.
      App=AppConfig.AppCfg.GetEntry("UserSettings","StdDlgRootDir");
      if (App.Length!=0) {
        switch (App[0].Value.ToUpper()) {
          case "DESKTOP":
            ApplicationData.AppData.StdDlgRootFolder=System.Environment.SpecialFolder.Desktop;
            break;
          case "COMPUTER":
            ApplicationData.AppData.StdDlgRootFolder=System.Environment.SpecialFolder.MyComputer;
            break;
          case "DOKUMENTE":
            ApplicationData.AppData.StdDlgRootFolder=System.Environment.SpecialFolder.Personal;
            break;
          default:
            ApplicationData.AppData.StdDlgRootFolder=System.Environment.SpecialFolder.Desktop;
            break;
        }
      }
    }
    /// <summary>
    /// Everything is enabled first and then narrowed by current audit, audit status, user role and
    /// permission, so each call rebuilds the full state from the shared data.
    /// </summary>
    public void UpdateMenus() {
      // Menu
      tsbWiz.Enabled=tsbAudit.Enabled=tsbDataSelection.Enabled= tsbLoad.Enabled=tsbSearch.Enabled=true;

      datenEinlesenToolStripMenuItem.Enabled=datenauswahlToolStripMenuItem.Enabled=prüfenToolStripMenuItem.Enabled=engagementsuchenToolStripMenuItem.Enabled=true;
      CLFtoolStripMenuItem.Enabled=true;

      // Work mode 0 shows online and 1 offline, both with the working directory; any other value
      // shows that no editing is possible.
      switch (Context.RunContext.WorkMode) {
        case 0:
          tslWorkMode.Text="Online ("+Context.RunContext.WorkVz+")";
          break;
        case 1:
          tslWorkMode.Text="Offline ("+Context.RunContext.WorkVz+")";
          break;
        default:
          tslWorkMode.Text="keine Bearbeitung möglich";
          break;
      }
      // User number 0 means nobody is logged in; otherwise the number indexes AppUserList.
      if (PRILARIX.RK.Data.AppConfig.AppCfg.CurrentUserNr==0)
        tslUser.Text="keine Anmeldung";
      else
        tslUser.Text=PRILARIX.RK.Data.AppConfig.AppCfg.AppUserList[PRILARIX.RK.Data.AppConfig.AppCfg.CurrentUserNr].Name;
      if (PRILARIX.RK.Data.rkData.rkDaten.CurrentPP==0)
        tslPP.Text="keine Prüfung ausgewählt";
      else
        tslPP.Text="Prüfung "+PRILARIX.RK.Data.rkData.rkDaten.ppList[PRILARIX.RK.Data.rkData.rkDaten.CurrentPP].Nr+" '"+PRILARIX.RK.Data.rkData.rkDaten.ppList[PRILARIX.RK.Data.rkData.rkDaten.CurrentPP].Name+"'";
      this.tslVer.Text="v"+this.ProductVersion;
      // Without an audit both buttons are off. Otherwise data selection needs Status 20–59 and the
      // audit needs at least 40: Status 45 enables both, 65 only the audit, 30 only data
      // selection.
      if (PRILARIX.RK.Data.rkData.rkDaten.CurrentPP==0) {
        tsbDataSelection.Enabled=false;
        tsbAudit.Enabled=false;
        CLFtoolStripMenuItem.Enabled=false;
      }
      else {
        tsbDataSelection.Enabled=PRILARIX.RK.Data.rkData.rkDaten.ppList[PRILARIX.RK.Data.rkData.rkDaten.CurrentPP].Status>=20 && PRILARIX.RK.Data.rkData.rkDaten.ppList[PRILARIX.RK.Data.rkData.rkDaten.CurrentPP].Status<60;
        tsbAudit.Enabled=PRILARIX.RK.Data.rkData.rkDaten.ppList[PRILARIX.RK.Data.rkData.rkDaten.CurrentPP].Status>=40;
      }
      // The menu items copy the button states so both entry points agree.
      datenauswahlToolStripMenuItem.Enabled=tsbDataSelection.Enabled;
      prüfenToolStripMenuItem.Enabled=tsbAudit.Enabled;

      // A logged-in non-auditor loses every audit entry point whatever the status; with no user
      // logged in this step is skipped.
      if (PRILARIX.RK.Data.AppConfig.AppCfg.CurrentUserNr>0 && !PRILARIX.RK.Data.AppConfig.AppCfg.AppUserList[PRILARIX.RK.Data.AppConfig.AppCfg.CurrentUserNr].Auditor) {
        tsbWiz.Enabled=tsbAudit.Enabled=tsbDataSelection.Enabled=tsbLoad.Enabled=tsbSearch.Enabled=false;
        datenEinlesenToolStripMenuItem.Enabled=datenauswahlToolStripMenuItem.Enabled=prüfenToolStripMenuItem.Enabled=engagementsuchenToolStripMenuItem.Enabled=false;
      }
      tsbCLEdit.Enabled=CLVtoolStripMenuItem.Enabled= PRILARIX.RK.Data.AppConfig.AppCfg.CheckPerm("PPCHK");
      // Working Dir Menu
      this.tslDir.DropDownItems.Clear();
      // The drop-down is cleared and refilled with six fixed entries, so repeated calls do not
      // duplicate items.
      for (int i=0; i<6; i++) {
        string tsDirType="";
        string tsDir="";
        switch (i) {
          case 0:
            tsDirType="Masterverzeichnis";
            tsDir=RunContext.WorkVz;
            break;
          case 1:
            tsDirType="Prüfungsverzeichnis";
            // No current audit gives an empty path, which skips this entry below.
            tsDir=rkData.rkDaten.CurrentPP>0 ? rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].Path : "";
            break;
          case 2:
            tsDirType="Checklisten";
            tsDir=AppConfig.AppCfg.GetSingleEntry("UserSettings","ChkDir",true,false,true,System.IO.Path.Combine(RunContext.WorkVz,"Checklisten"));
            break;
          case 3:
            tsDirType="Berichte (Reports)";
            tsDir=AppConfig.AppCfg.GetSingleEntry("UserSettings","StdRepDir",true,true,true,System.Windows.Forms.Application.StartupPath);
            break;
          case 4:
            tsDirType="Tabellenreport-Designs";
            tsDir=AppConfig.AppCfg.GetSingleEntry("UserSettings","StdGRepDesignDir",true,false,true,System.IO.Path.Combine(RunContext.WorkVz,@"Reportdesigns\Tabellenreportdesigns"));
            break;
          case 5:
            tsDirType="Engagementreport-Designs";
            tsDir=AppConfig.AppCfg.GetSingleEntry("UserSettings","StdERepDesignDir",true,false,true,System.IO.Path.Combine(RunContext.WorkVz,@"Reportdesigns\Engagementreportdesigns"));
            break;
          default:
            break;
        }
        // Existing directories get the ok icon and the click handler; missing ones get the delete
        // icon and no handler; empty paths are left out.
        if (!String.IsNullOrEmpty(tsDir)) {
          if (Directory.Exists(tsDir))
            this.tslDir.DropDownItems.Add(tsDirType+": "+tsDir,imageList1.Images["cn_ok.ico"],tslDynamic_Click);
          else
            this.tslDir.DropDownItems.Add(tsDirType+": "+tsDir,imageList1.Images["cn_del.ico"]);
        }
      }
    }

    /// <summary>
    /// The path is the item text after the first ": ", e.g. "Checklisten: D:\Work\Checklisten"
    /// gives "D:\Work\Checklisten"; a drive colon is followed by a backslash, not a space, so it is
    /// not mistaken for the separator.
    /// </summary>
    private void tslDynamic_Click(object sender, EventArgs e) {
      string Path=((ToolStripItem)sender).Text;
      int x=Path.IndexOf(": ");
      if (x!=-1)
        ExploreDir(Path.Substring(x+2));
    }
    /// <summary>
    /// The directory name is passed to Process.Start with the default start settings, which leaves
    /// opening it to the operating system shell.
    /// </summary>
    public void ExploreDir(string DirName) {
      Debug.Print("Explore "+DirName);
      if (Directory.Exists(DirName)) {
        try {
          Process p=new Process();
          p.StartInfo.FileName=DirName;
          p.Start();
        }
        catch (Exception x) {
          // An exception whose message contains this system "file not found" text is dropped
          // silently; any other error is shown.
          if (!(x.Message.Contains("Das System kann die angegebene Datei nicht finden")))
            MessageBox.Show("Fehler beim Öffnen von Verzeichnis '"+DirName+"':\n"+x.Message,"Verzeichnis öffnen",MessageBoxButtons.OK,MessageBoxIcon.Error);
        }
      }
      else
        MessageBox.Show("Das Verzeichnis '"+DirName+"' existiert nicht.","Verzeichnis öffnen",MessageBoxButtons.OK,MessageBoxIcon.Error);
    }
    /// <summary>
    /// Closes every child window with its own closing code. Under Mono a modal dialog (the audit list)
    /// disables the other windows, and a disabled window ignores Close(): they are enabled for it.
    /// </summary>
    public void CloseMDIChildren() {
      bool enabled=this.Enabled;
      this.Enabled=true;
      // Index 0 is taken each time because each closed child leaves MdiChildren, shrinking the
      // array until it is empty.
      while (this.MdiChildren.Length!=0) { MdiChildren[0].Enabled=true; MdiChildren[0].Close(); }
      this.Enabled=enabled;
    }
    private void tsbSettings_Click(object sender, EventArgs e) {
      ProgSettings ps=new ProgSettings();
      ps.ShowDialog();
    }
    private void beendenToolStripMenuItem_Click(object sender, EventArgs e) {
      this.Close();
    }

    /// <summary>
    /// Both No and Cancel keep the program open; only Yes continues to the cleanup.
    /// </summary>
    private void MDIParent_FormClosing(object sender, FormClosingEventArgs e) {
      DialogResult r=MessageBox.Show(RunContext.ProgName+" verlassen?","Programmende",MessageBoxButtons.YesNoCancel,MessageBoxIcon.Question,MessageBoxDefaultButton.Button1);
      if (r!=DialogResult.Yes) {
        e.Cancel=true;
      }
      else {
        // The flag limits the cleanup to one run even if closing is requested again.
        if (ApplicationData.AppData.ExitCleanupDone==0) {
          ApplicationData.AppData.ExitCleanupDone=1;
          // The lock is released first. Search info and statistics are written only while the audit
          // is online with Status 40–59, and user settings are written last.
          if (PRILARIX.RK.Data.rkData.rkDaten.CurrentPP!=0 &&
              PRILARIX.RK.Data.rkData.rkDaten.ppList[PRILARIX.RK.Data.rkData.rkDaten.CurrentPP].ATextLockState==1)
            PRILARIX.RK.Data.rkData.rkDaten.ppList[PRILARIX.RK.Data.rkData.rkDaten.CurrentPP].ReleaseATextLock();
          if (PRILARIX.RK.Data.rkData.rkDaten.CurrentPP!=0 &&
              PRILARIX.RK.Data.rkData.rkDaten.ppList[PRILARIX.RK.Data.rkData.rkDaten.CurrentPP].Status>=40 &&
              PRILARIX.RK.Data.rkData.rkDaten.ppList[PRILARIX.RK.Data.rkData.rkDaten.CurrentPP].Status<60 &&
              PRILARIX.RK.Data.rkData.rkDaten.CurrentWorkMode==Context.ClWorkModes.Online) {
            PRILARIX.RK.Data.rkData.rkDaten.WriteSuchInfo();
            PRILARIX.RK.Data.rkData.rkDaten.WriteStatInfo();
          }

          // User settings are written whether or not an audit is open.
          AppConfig.AppCfg.WriteUsrIni("");
          RunContext.LogOp("Programmende");
        }
      }
    }

    /// <summary>
    /// Menus are rebuilt afterwards because this dialog can change users, auditor flags and
    /// permissions that UpdateMenus reads.
    /// </summary>
    private void tsbPermAdmin_Click(object sender, EventArgs e) {
      KompetenzVerwaltung kv=new KompetenzVerwaltung();
      kv.ShowDialog();
      UpdateMenus();
    }

    /// <summary>
    /// Repaints the main window before the modal audit-list dialog opens when work-entry data is
    /// loaded; the toolbar button does the same.
    /// </summary>
    private void datenEinlesenToolStripMenuItem_Click(object sender, EventArgs e) {
      if (PRILARIX.RK.Data.rkData.rkDaten.rkWEList!=null) this.Refresh();
      PListe pl=new PListe();
      pl.ShowDialog();
    }

    private void einstellungenToolStripMenuItem_Click(object sender, EventArgs e) {
      ProgSettings ps=new ProgSettings();
      ps.ShowDialog();
    }

    private void tsbLoad_Click(object sender, EventArgs e) {
      if (PRILARIX.RK.Data.rkData.rkDaten.rkWEList!=null) this.Refresh();
      PListe pl=new PListe();
      pl.ShowDialog();
    }
    /// <summary>
    /// UpdateMenus runs first so the window shows the loaded state before any message box or dialog
    /// appears.
    /// </summary>
    private void MDIParent_Shown(object sender, EventArgs e) {
      AppEntry[] App=null;
      UpdateMenus();
      if ( RunContext.LizUsersLizLimit!=0 && RunContext.LizActiveUsers>RunContext.LizUsersTechLimit) {
        MessageBox.Show("Das Lizenzlimit aktiver Prüfer ist überschritten. Erwerben Sie zusätzliche Lizenzen oder deaktivieren Sie nicht mehr benötigte Prüfer.","Lizenzlimit erreicht",MessageBoxButtons.OK,MessageBoxIcon.Warning);
      }
      // DateTime.MinValue means no expiry date; an expired license closes the window, which still
      // passes through the confirmation in MDIParent_FormClosing.
      if ( RunContext.LizDate!=DateTime.MinValue && RunContext.LizDate<DateTime.Now) {
        MessageBox.Show("Ihre Lizenz ist am "+RunContext.LizDate.ToShortDateString()+" abgelaufen.","Lizenz abgelaufen",MessageBoxButtons.OK,MessageBoxIcon.Warning);
        this.Close();
      }
      if (!Application.StartupPath.StartsWith(@"F:\C\RK\RK")) {
        string I = RunContext.IntegrityCheck();
      }

      // With this authentication the competence dialog is shown in place of the sync, wizard and
      // audit opening.
      if (PRILARIX.RK.Data.AppConfig.AppCfg.AppUserIplAuth) {
        // IPL-Authentifizierung
        KompetenzVerwaltung kv = new KompetenzVerwaltung();
        kv.ShowDialog();
      }
      else {
        App=AppConfig.AppCfg.GetEntry("UserSettings","RedisSyncMode");
        // The sync runs only when the setting starts with "Automatisch", ignoring case.
        if ( App.Length!=0 && App[0].Value.StartsWith("Automatisch",StringComparison.OrdinalIgnoreCase)) {
          AutoRedisSync();
        }

        // Assistent
        if (RunContext.WorkVz!="") {
          // With no preselected audit, a ShowCTWiz value of "Ja" for an auditor opens the wizard,
          // any other value shows the tutorial, and a missing entry shows neither.
          if (String.IsNullOrEmpty(Context.RunContext.OpenPP)) {
            App=AppConfig.AppCfg.GetEntry("UserSettings","ShowCTWiz");
            if (App.Length!=0) {
              if ((App[0].Value=="Ja")  && AppConfig.AppCfg.AppUserList[AppConfig.AppCfg.CurrentUserNr].Auditor) {
                Wizard w=new Wizard();
                w.CurrentPage=0;
                w.CurrentJobToken="";
                w.HeadMenuToken="COMMONTASKS";
                w.ShowDialog();
              }
              else
                AppConfig.AppCfg.ShowTutorial("Main", "Hauptfenster",true);
            }
          }
          else {
            // Prüfung öffnen
            PListe pl=new PListe();
            // The preselected audit number is matched ignoring case; a match becomes the current
            // audit, and its data is read in mode Upload0 only if CheckDataFiles accepts its
            // files.
            pl.ReadPPList();
            for (int i=1;i<=rkData.rkDaten.ppCount;i++) {
              if (string.Compare(rkData.rkDaten.ppList[i].Nr,RunContext.OpenPP,true)==0) {
                rkData.rkDaten.CurrentPP=i;
                if (pl.CheckDataFiles(rkData.rkDaten.CurrentPP)) {
                  this.Cursor=System.Windows.Forms.Cursors.WaitCursor;
                  rkData.rkDaten.CurrentWorkMode=Context.ClWorkModes.Upload0;
                  rkData.rkDaten.ReadProjectData();
                  this.Cursor=System.Windows.Forms.Cursors.Default;
                }
              }
            }
          }
        }
      }
      // Menus are rebuilt last so buttons and status bar reflect an audit opened above.
      tsbCLEdit.Enabled=PRILARIX.RK.Data.AppConfig.AppCfg.CheckPerm("PPCHK");
      UpdateMenus();
    }

    /// <summary>
    /// Coming from Upload1 with main status 40 or more, children are closed and project data is
    /// reloaded online before the audit window opens; otherwise the audit opens with the data
    /// already loaded.
    /// </summary>
    private void tsbAudit_Click(object sender, EventArgs e) {
      if (PRILARIX.RK.Data.rkData.rkDaten.CurrentWorkMode==Context.ClWorkModes.Upload1 && PRILARIX.RK.Data.AppConfig.AppCfg.GetMainStatus(PRILARIX.RK.Data.rkData.rkDaten.ppList[PRILARIX.RK.Data.rkData.rkDaten.CurrentPP].Status)>=40) {
        RunContext.MDIMain.CloseMDIChildren();
        this.Cursor=Cursors.WaitCursor;
        PRILARIX.RK.Data.rkData.rkDaten.CurrentWorkMode=Context.ClWorkModes.Online;
        PRILARIX.RK.Data.rkData.rkDaten.ReadProjectData();
        this.Cursor=Cursors.Default;
      }
      opAudit();
    }

    private void tsbDataSelection_Click(object sender, EventArgs e) {
      // Online with main status below 60 asks first: Yes closes the children and reloads the data
      // in Upload1 mode, No or Cancel returns without opening. In any other mode the window opens
      // directly.
      if (PRILARIX.RK.Data.rkData.rkDaten.CurrentWorkMode==Context.ClWorkModes.Online && PRILARIX.RK.Data.AppConfig.AppCfg.GetMainStatus(PRILARIX.RK.Data.rkData.rkDaten.ppList[PRILARIX.RK.Data.rkData.rkDaten.CurrentPP].Status)<60) {
        DialogResult r=MessageBox.Show("Möchten Sie die Datengrundlage der laufenden Prüfung nachträglich erweitern/aktualisieren?","Datenselektion",MessageBoxButtons.YesNoCancel,MessageBoxIcon.Question);
        if (r==DialogResult.Yes) {
          RunContext.MDIMain.CloseMDIChildren();
          this.Cursor=Cursors.WaitCursor;
          PRILARIX.RK.Data.rkData.rkDaten.CurrentWorkMode=Context.ClWorkModes.Upload1;
          PRILARIX.RK.Data.rkData.rkDaten.ReadProjectData();
          this.Cursor=Cursors.Default;
        }
        else return;
      }
      opDatenauswahl();
    }
    /// <summary>
    /// The open window is kept in RunContext.MDIDataSel: while set it is restored from minimised to
    /// maximised or brought to the front, so only one instance is opened through here.
    /// </summary>
    public void opDatenauswahl() {
      if (RunContext.MDIDataSel==null) {
        DataSelection dataSel=new DataSelection();
        RunContext.MDIDataSel=dataSel;
        dataSel.MdiParent=this;
        dataSel.WindowState=System.Windows.Forms.FormWindowState.Maximized;
        dataSel.Show();
      }
      else {
        if (RunContext.MDIDataSel.WindowState==System.Windows.Forms.FormWindowState.Minimized)
          RunContext.MDIDataSel.WindowState=System.Windows.Forms.FormWindowState.Maximized;
        else
          RunContext.MDIDataSel.BringToFront();
      }
    }

    /// <summary>
    /// Same single-window handling as opDatenauswahl, through RunContext.MDIAudit.
    /// </summary>
    public void opAudit() {
      if (RunContext.MDIAudit==null) {
        Audit audit=new Audit();
        RunContext.MDIAudit=audit;
        audit.MdiParent=this;
        audit.WindowState=System.Windows.Forms.FormWindowState.Maximized;
        audit.Show();
      }
      else {
        if (RunContext.MDIAudit.WindowState==System.Windows.Forms.FormWindowState.Minimized)
          RunContext.MDIAudit.WindowState=System.Windows.Forms.FormWindowState.Maximized;
        else
          RunContext.MDIAudit.BringToFront();
      }
    }
    /// <summary>
    /// Same single-window handling, through RunContext.MDIPStat.
    /// </summary>
    public void opPStat() {
      if (RunContext.MDIPStat==null) {
        PStatistics pStat=new PStatistics();
        RunContext.MDIPStat=pStat;
        pStat.MdiParent=this;
        pStat.WindowState=System.Windows.Forms.FormWindowState.Maximized;
        pStat.Show();
      }
      else {
        if (RunContext.MDIPStat.WindowState==System.Windows.Forms.FormWindowState.Minimized)
          RunContext.MDIPStat.WindowState=System.Windows.Forms.FormWindowState.Maximized;
        else
          RunContext.MDIPStat.BringToFront();
      }
    }
    /// <summary>
    /// Goes through the toolbar handler, so the menu also gets the work-mode prompt and reload.
    /// </summary>
    private void datenauswahlToolStripMenuItem_Click(object sender, EventArgs e) {
      tsbDataSelection_Click(sender, e);
    }

    /// <summary>
    /// Calls opAudit directly, so unlike tsbAudit_Click no switch from Upload1 to online happens
    /// here.
    /// </summary>
    private void prüfenToolStripMenuItem_Click(object sender, EventArgs e) {
      this.opAudit();
    }

    /// <summary>
    /// The Info dialog is owned by RunContext.MDIMain, the same as the logo and version entries.
    /// </summary>
    private void infoToolStripMenuItem_Click(object sender, EventArgs e) {
      Info i=new Info();
      i.UserTerminated=true;
      i.ShowDialog(RunContext.MDIMain);
    }

    private void tsbCLEdit_Click(object sender, EventArgs e) {
      ChkListMgmt chkListMgmt=new ChkListMgmt();
      chkListMgmt.ShowDialog();
    }

    private void CLVtoolStripMenuItem_Click(object sender, EventArgs e) {
      ChkListMgmt chkListMgmt=new ChkListMgmt();
      chkListMgmt.ShowDialog();
    }

    /// <summary>
    /// Opens the common-tasks wizard on its first page, with the same setup MDIParent_Shown uses.
    /// </summary>
    private void tsbWiz_Click(object sender, EventArgs e) {
      Wizard w=new Wizard();
      w.CurrentPage=0;
      w.CurrentJobToken="";
      w.HeadMenuToken="COMMONTASKS";
      w.ShowDialog();
    }

    /// <summary>
    /// Both logo buttons share this handler.
    /// </summary>
    private void tsbLogo_Click(object sender, EventArgs e) {
      Info i=new Info();
      i.UserTerminated=true;
      i.ShowDialog(RunContext.MDIMain);
    }

    private void tsbTBS_Click(object sender, EventArgs e) {
      TBSGlobal t=new TBSGlobal();
      t.ShowDialog(this);
    }

    private void tsbSearch_Click(object sender, EventArgs e) {
      ESuche es=new ESuche();
      es.ShowDialog(this);
    }

    private void einstellungenToolStripMenuItem_Click_1(object sender, EventArgs e) {
      ProgSettings ps=new ProgSettings();
      ps.ShowDialog();
    }

    private void engagementsuchenToolStripMenuItem_Click(object sender, EventArgs e) {
      ESuche es=new ESuche();
      es.ShowDialog();
    }

    private void kompetenzverwaltungToolStripMenuItem_Click(object sender, EventArgs e) {
      KompetenzVerwaltung kv=new KompetenzVerwaltung();
      kv.ShowDialog();
      UpdateMenus();
    }

    private void CLVtoolStripMenuItem_Click_1(object sender, EventArgs e) {
      ChkListMgmt chkListMgmt=new ChkListMgmt();
      chkListMgmt.ShowDialog();
    }

    private void textbausteineToolStripMenuItem_Click(object sender, EventArgs e) {
      TBSEdit tbsEdit=new TBSEdit();
      tbsEdit.ShowDialog(this);
    }

    private void logsAnsehenToolStripMenuItem_Click(object sender, EventArgs e) {
      LogDisplay lDisp=new LogDisplay();
      lDisp.ShowDialog(this);
    }

    /// <summary>
    /// The form gets keys first because KeyPreview is on in the designer.
    /// </summary>
    private void MDIParent_KeyDown(object sender, KeyEventArgs e) {
      if (e.KeyCode==Keys.F1)   // Hilfe anzeigen
        PRILARIX.RK.Data.AppConfig.AppCfg.ShowTutorial("Main", "Hauptfenster",false);
      // Each Shift+letter that matches the next character advances the count; any other key resets
      // it to 0, even one matching the first character. Shift must stay held, since pressing Shift
      // itself arrives as a non-matching key and resets the count.
      if (e.Shift && e.KeyCode.ToString()==AdminPhrase.Substring(AdminKeyState,1))
        AdminKeyState++;
      else
        AdminKeyState=0;
      // After the full sequence the count restarts at 0; the prompt defaults to Cancel, and only
      // Yes opens AdminConsole.
      if (!(AdminKeyState<AdminPhrase.Length)) {
        AdminKeyState=0;
        DialogResult r=MessageBox.Show("Programmdatei löschen?","Programmlöschung",MessageBoxButtons.YesNoCancel,MessageBoxIcon.Warning,MessageBoxDefaultButton.Button3);
        if (r==DialogResult.Yes) {
          AdminConsole w=new AdminConsole();
          w.ShowDialog();
        }
      }
    }

    private void hilfeAnzeigenToolStripMenuItem_Click(object sender, EventArgs e) {
      PRILARIX.RK.Data.AppConfig.AppCfg.ShowTutorial("Main", "Hauptfenster",false);
    }

    private void MDIParent_Resize(object sender, EventArgs e) {
      // Call Refresh to update MDI background
      this.Refresh();
    }

    /// <summary>
    /// The version label is a link that opens the same Info dialog.
    /// </summary>
    private void tslVer_Click(object sender, EventArgs e) {
      Info i=new Info();
      i.UserTerminated=true;
      i.ShowDialog(RunContext.MDIMain);
    }

    private void individuelleReportbausteineToolStripMenuItem_Click(object sender, EventArgs e) {
      IRBEdit irbe=new IRBEdit();
      irbe.ShowDialog(this);
    }

    /// <summary>
    /// Filters are read fresh before the editor opens, and an empty clfSelected starts it with no
    /// filter selected.
    /// </summary>
    private void checklistenToolStripMenuItem_Click(object sender, EventArgs e) {
      rkData.rkDaten.ReadCheckListFilters();
      ChkListFilterEdit clf=new ChkListFilterEdit();
      clf.clfSelected="";
      clf.ShowDialog(this);
    }

    private void tsbPStat_Click(object sender, EventArgs e) {
      this.opPStat();
    }

    private void prüfungsübergreifendeStatistikenToolStripMenuItem_Click(object sender, EventArgs e) {
      this.opPStat();
    }

    /// <summary>
    /// The setting is checked again here so the method works when called on its own; the audit list
    /// is written back only when the sync reports that it synchronised.
    /// </summary>
    public void AutoRedisSync() {
      AppEntry[] App=AppConfig.AppCfg.GetEntry("UserSettings","RedisSyncMode");
      if ( App.Length!=0 && App[0].Value.StartsWith("Automatisch",StringComparison.OrdinalIgnoreCase)) {
        RedisSync rs=new RedisSync();
        rs.AutoSync=true;
        rs.ShowDialog(RunContext.MDIMain);
        if (rs.PSyncDone) {
          PListe p=new PListe();
          p.WritePPList();
        }
      }
    }

    /// <summary>
    /// Opened with Show, so unlike the other tools this window does not block the main window.
    /// </summary>
    private void prüfsummenkontrolleToolStripMenuItem_Click(object sender, EventArgs e) {
      CalcCheckSum ccs=new CalcCheckSum();
      ccs.Show();
    }

    private void datendateinonymisierenToolStripMenuItem_Click(object sender, EventArgs e) {
      DateiAnonymisieren da=new DateiAnonymisieren();
      da.ShowDialog();
    }
  }
}
