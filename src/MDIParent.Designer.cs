namespace PRILARIX.RK
{
  partial class MDIParent {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MDIParent));
      this.menuStrip1 = new System.Windows.Forms.MenuStrip();
      this.dateiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.datenEinlesenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.datenauswahlToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.prüfenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.prüfungsübergreifendeStatistikenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.engagementsuchenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
      this.beendenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
      this.einstellungenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.kompetenzverwaltungToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
      this.CLVtoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.CLFtoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.textbausteineToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.festtexteVerwaltenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
      this.logsAnsehenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.prüfsummenkontrolleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.hilfeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.hilfeAnzeigenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
      this.infoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStrip = new System.Windows.Forms.ToolStrip();
      this.tsbWiz = new System.Windows.Forms.ToolStripButton();
      this.tsbLoad = new System.Windows.Forms.ToolStripButton();
      this.tsbDataSelection = new System.Windows.Forms.ToolStripButton();
      this.tsbAudit = new System.Windows.Forms.ToolStripButton();
      this.tsbPStat = new System.Windows.Forms.ToolStripButton();
      this.tsbSearch = new System.Windows.Forms.ToolStripButton();
      this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
      this.tsbSettings = new System.Windows.Forms.ToolStripButton();
      this.tsbCLEdit = new System.Windows.Forms.ToolStripButton();
      this.tsbTBS = new System.Windows.Forms.ToolStripButton();
      this.tsbPermAdmin = new System.Windows.Forms.ToolStripButton();
      this.tsbLogo = new System.Windows.Forms.ToolStripButton();
      this.tsbLogo16 = new System.Windows.Forms.ToolStripButton();
      this.statusStrip = new System.Windows.Forms.StatusStrip();
      this.tslDir = new System.Windows.Forms.ToolStripDropDownButton();
      this.tslWorkMode = new System.Windows.Forms.ToolStripStatusLabel();
      this.tslUser = new System.Windows.Forms.ToolStripStatusLabel();
      this.tslPP = new System.Windows.Forms.ToolStripStatusLabel();
      this.tslPadding = new System.Windows.Forms.ToolStripStatusLabel();
      this.tslVer = new System.Windows.Forms.ToolStripStatusLabel();
      this.imageList1 = new System.Windows.Forms.ImageList(this.components);
      this.imageListMTB32 = new System.Windows.Forms.ImageList(this.components);
      this.imageListMTB16 = new System.Windows.Forms.ImageList(this.components);
      this.extrasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.datendateinonymisierenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.menuStrip1.SuspendLayout();
      this.toolStrip.SuspendLayout();
      this.statusStrip.SuspendLayout();
      this.SuspendLayout();
      //
      // menuStrip1
      //
      this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dateiToolStripMenuItem,
            this.toolStripMenuItem2,
            this.hilfeToolStripMenuItem,
            this.extrasToolStripMenuItem});
      this.menuStrip1.Location = new System.Drawing.Point(0, 0);
      this.menuStrip1.Name = "menuStrip1";
      this.menuStrip1.Size = new System.Drawing.Size(520, 24);
      this.menuStrip1.TabIndex = 1;
      this.menuStrip1.Text = "menuStrip1";
      //
      // dateiToolStripMenuItem
      //
      this.dateiToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.datenEinlesenToolStripMenuItem,
            this.datenauswahlToolStripMenuItem,
            this.prüfenToolStripMenuItem,
            this.prüfungsübergreifendeStatistikenToolStripMenuItem,
            this.engagementsuchenToolStripMenuItem,
            this.toolStripMenuItem1,
            this.beendenToolStripMenuItem});
      this.dateiToolStripMenuItem.Name = "dateiToolStripMenuItem";
      this.dateiToolStripMenuItem.Size = new System.Drawing.Size(57, 20);
      this.dateiToolStripMenuItem.Text = "&Prüfung";
      //
      // datenEinlesenToolStripMenuItem
      //
      this.datenEinlesenToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("datenEinlesenToolStripMenuItem.Image")));
      this.datenEinlesenToolStripMenuItem.Name = "datenEinlesenToolStripMenuItem";
      this.datenEinlesenToolStripMenuItem.Size = new System.Drawing.Size(238, 22);
      this.datenEinlesenToolStripMenuItem.Text = "&Prüfungsauswahl";
      this.datenEinlesenToolStripMenuItem.Click += new System.EventHandler(this.datenEinlesenToolStripMenuItem_Click);
      //
      // datenauswahlToolStripMenuItem
      //
      this.datenauswahlToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("datenauswahlToolStripMenuItem.Image")));
      this.datenauswahlToolStripMenuItem.Name = "datenauswahlToolStripMenuItem";
      this.datenauswahlToolStripMenuItem.Size = new System.Drawing.Size(238, 22);
      this.datenauswahlToolStripMenuItem.Text = "&Datenauswahl";
      this.datenauswahlToolStripMenuItem.Click += new System.EventHandler(this.datenauswahlToolStripMenuItem_Click);
      //
      // prüfenToolStripMenuItem
      //
      this.prüfenToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("prüfenToolStripMenuItem.Image")));
      this.prüfenToolStripMenuItem.Name = "prüfenToolStripMenuItem";
      this.prüfenToolStripMenuItem.Size = new System.Drawing.Size(238, 22);
      this.prüfenToolStripMenuItem.Text = "&Engagementprüfung";
      this.prüfenToolStripMenuItem.Click += new System.EventHandler(this.prüfenToolStripMenuItem_Click);
      //
      // prüfungsübergreifendeStatistikenToolStripMenuItem
      //
      this.prüfungsübergreifendeStatistikenToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("prüfungsübergreifendeStatistikenToolStripMenuItem.Image")));
      this.prüfungsübergreifendeStatistikenToolStripMenuItem.Name = "prüfungsübergreifendeStatistikenToolStripMenuItem";
      this.prüfungsübergreifendeStatistikenToolStripMenuItem.Size = new System.Drawing.Size(238, 22);
      this.prüfungsübergreifendeStatistikenToolStripMenuItem.Text = "Prüfungs&übergreifende Statistiken";
      this.prüfungsübergreifendeStatistikenToolStripMenuItem.Click += new System.EventHandler(this.prüfungsübergreifendeStatistikenToolStripMenuItem_Click);
      //
      // engagementsuchenToolStripMenuItem
      //
      this.engagementsuchenToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("engagementsuchenToolStripMenuItem.Image")));
      this.engagementsuchenToolStripMenuItem.Name = "engagementsuchenToolStripMenuItem";
      this.engagementsuchenToolStripMenuItem.Size = new System.Drawing.Size(238, 22);
      this.engagementsuchenToolStripMenuItem.Text = "Engagement &suchen";
      this.engagementsuchenToolStripMenuItem.Click += new System.EventHandler(this.engagementsuchenToolStripMenuItem_Click);
      //
      // toolStripMenuItem1
      //
      this.toolStripMenuItem1.Name = "toolStripMenuItem1";
      this.toolStripMenuItem1.Size = new System.Drawing.Size(235, 6);
      //
      // beendenToolStripMenuItem
      //
      this.beendenToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("beendenToolStripMenuItem.Image")));
      this.beendenToolStripMenuItem.Name = "beendenToolStripMenuItem";
      this.beendenToolStripMenuItem.Size = new System.Drawing.Size(238, 22);
      this.beendenToolStripMenuItem.Text = "&Beenden";
      this.beendenToolStripMenuItem.Click += new System.EventHandler(this.beendenToolStripMenuItem_Click);
      //
      // toolStripMenuItem2
      //
      this.toolStripMenuItem2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.einstellungenToolStripMenuItem,
            this.kompetenzverwaltungToolStripMenuItem,
            this.toolStripSeparator2,
            this.CLVtoolStripMenuItem,
            this.CLFtoolStripMenuItem,
            this.textbausteineToolStripMenuItem,
            this.festtexteVerwaltenToolStripMenuItem,
            this.toolStripSeparator3,
            this.logsAnsehenToolStripMenuItem,
            this.prüfsummenkontrolleToolStripMenuItem});
      this.toolStripMenuItem2.Name = "toolStripMenuItem2";
      this.toolStripMenuItem2.Size = new System.Drawing.Size(73, 20);
      this.toolStripMenuItem2.Text = "&Verwaltung";
      //
      // einstellungenToolStripMenuItem
      //
      this.einstellungenToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("einstellungenToolStripMenuItem.Image")));
      this.einstellungenToolStripMenuItem.Name = "einstellungenToolStripMenuItem";
      this.einstellungenToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
      this.einstellungenToolStripMenuItem.Text = "&Einstellungen";
      this.einstellungenToolStripMenuItem.Click += new System.EventHandler(this.einstellungenToolStripMenuItem_Click_1);
      //
      // kompetenzverwaltungToolStripMenuItem
      //
      this.kompetenzverwaltungToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("kompetenzverwaltungToolStripMenuItem.Image")));
      this.kompetenzverwaltungToolStripMenuItem.Name = "kompetenzverwaltungToolStripMenuItem";
      this.kompetenzverwaltungToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
      this.kompetenzverwaltungToolStripMenuItem.Text = "&Kompetenzverwaltung";
      this.kompetenzverwaltungToolStripMenuItem.Click += new System.EventHandler(this.kompetenzverwaltungToolStripMenuItem_Click);
      //
      // toolStripSeparator2
      //
      this.toolStripSeparator2.Name = "toolStripSeparator2";
      this.toolStripSeparator2.Size = new System.Drawing.Size(208, 6);
      //
      // CLVtoolStripMenuItem
      //
      this.CLVtoolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("CLVtoolStripMenuItem.Image")));
      this.CLVtoolStripMenuItem.Name = "CLVtoolStripMenuItem";
      this.CLVtoolStripMenuItem.Size = new System.Drawing.Size(211, 22);
      this.CLVtoolStripMenuItem.Text = "&Checklistenverwaltung";
      this.CLVtoolStripMenuItem.Click += new System.EventHandler(this.CLVtoolStripMenuItem_Click_1);
      //
      // CLFtoolStripMenuItem
      //
      this.CLFtoolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("CLFtoolStripMenuItem.Image")));
      this.CLFtoolStripMenuItem.Name = "CLFtoolStripMenuItem";
      this.CLFtoolStripMenuItem.Size = new System.Drawing.Size(211, 22);
      this.CLFtoolStripMenuItem.Text = "Checklisten&filter bearbeiten";
      this.CLFtoolStripMenuItem.Click += new System.EventHandler(this.checklistenToolStripMenuItem_Click);
      //
      // textbausteineToolStripMenuItem
      //
      this.textbausteineToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("textbausteineToolStripMenuItem.Image")));
      this.textbausteineToolStripMenuItem.Name = "textbausteineToolStripMenuItem";
      this.textbausteineToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
      this.textbausteineToolStripMenuItem.Text = "&Textbausteine";
      this.textbausteineToolStripMenuItem.Click += new System.EventHandler(this.textbausteineToolStripMenuItem_Click);
      //
      // festtexteVerwaltenToolStripMenuItem
      //
      this.festtexteVerwaltenToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("festtexteVerwaltenToolStripMenuItem.Image")));
      this.festtexteVerwaltenToolStripMenuItem.Name = "festtexteVerwaltenToolStripMenuItem";
      this.festtexteVerwaltenToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
      this.festtexteVerwaltenToolStripMenuItem.Text = "&Individuelle Reportbausteine";
      this.festtexteVerwaltenToolStripMenuItem.Click += new System.EventHandler(this.individuelleReportbausteineToolStripMenuItem_Click);
      //
      // toolStripSeparator3
      //
      this.toolStripSeparator3.Name = "toolStripSeparator3";
      this.toolStripSeparator3.Size = new System.Drawing.Size(208, 6);
      //
      // logsAnsehenToolStripMenuItem
      //
      this.logsAnsehenToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("logsAnsehenToolStripMenuItem.Image")));
      this.logsAnsehenToolStripMenuItem.Name = "logsAnsehenToolStripMenuItem";
      this.logsAnsehenToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
      this.logsAnsehenToolStripMenuItem.Text = "&Logs ansehen";
      this.logsAnsehenToolStripMenuItem.Click += new System.EventHandler(this.logsAnsehenToolStripMenuItem_Click);
      //
      // prüfsummenkontrolleToolStripMenuItem
      //
      this.prüfsummenkontrolleToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("prüfsummenkontrolleToolStripMenuItem.Image")));
      this.prüfsummenkontrolleToolStripMenuItem.Name = "prüfsummenkontrolleToolStripMenuItem";
      this.prüfsummenkontrolleToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
      this.prüfsummenkontrolleToolStripMenuItem.Text = "Prüfsummenkontrolle";
      this.prüfsummenkontrolleToolStripMenuItem.Click += new System.EventHandler(this.prüfsummenkontrolleToolStripMenuItem_Click);
      //
      // hilfeToolStripMenuItem
      //
      this.hilfeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.hilfeAnzeigenToolStripMenuItem,
            this.toolStripSeparator4,
            this.infoToolStripMenuItem});
      this.hilfeToolStripMenuItem.Name = "hilfeToolStripMenuItem";
      this.hilfeToolStripMenuItem.Size = new System.Drawing.Size(40, 20);
      this.hilfeToolStripMenuItem.Text = "&Hilfe";
      //
      // hilfeAnzeigenToolStripMenuItem
      //
      this.hilfeAnzeigenToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("hilfeAnzeigenToolStripMenuItem.Image")));
      this.hilfeAnzeigenToolStripMenuItem.Name = "hilfeAnzeigenToolStripMenuItem";
      this.hilfeAnzeigenToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
      this.hilfeAnzeigenToolStripMenuItem.Text = "Hilfe anzeigen";
      this.hilfeAnzeigenToolStripMenuItem.Click += new System.EventHandler(this.hilfeAnzeigenToolStripMenuItem_Click);
      //
      // toolStripSeparator4
      //
      this.toolStripSeparator4.Name = "toolStripSeparator4";
      this.toolStripSeparator4.Size = new System.Drawing.Size(149, 6);
      //
      // infoToolStripMenuItem
      //
      this.infoToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("infoToolStripMenuItem.Image")));
      this.infoToolStripMenuItem.Name = "infoToolStripMenuItem";
      this.infoToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
      this.infoToolStripMenuItem.Text = "&Info";
      this.infoToolStripMenuItem.Click += new System.EventHandler(this.infoToolStripMenuItem_Click);
      //
      // toolStrip
      //
      this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbWiz,
            this.tsbLoad,
            this.tsbDataSelection,
            this.tsbAudit,
            this.tsbPStat,
            this.tsbSearch,
            this.toolStripSeparator1,
            this.tsbSettings,
            this.tsbCLEdit,
            this.tsbTBS,
            this.tsbPermAdmin,
            this.tsbLogo,
            this.tsbLogo16});
      this.toolStrip.Location = new System.Drawing.Point(0, 24);
      this.toolStrip.Name = "toolStrip";
      this.toolStrip.Size = new System.Drawing.Size(520, 55);
      this.toolStrip.TabIndex = 2;
      this.toolStrip.Text = "toolStrip1";
      //
      // tsbWiz
      //
      this.tsbWiz.Image = ((System.Drawing.Image)(resources.GetObject("tsbWiz.Image")));
      this.tsbWiz.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.tsbWiz.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsbWiz.Name = "tsbWiz";
      this.tsbWiz.Size = new System.Drawing.Size(98, 52);
      this.tsbWiz.Text = "Häufige Aufgaben";
      this.tsbWiz.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
      this.tsbWiz.ToolTipText = "Ein Assistent, der die Ausführung häufiger Aufgaben unterstützt";
      this.tsbWiz.Click += new System.EventHandler(this.tsbWiz_Click);
      //
      // tsbLoad
      //
      this.tsbLoad.Image = ((System.Drawing.Image)(resources.GetObject("tsbLoad.Image")));
      this.tsbLoad.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.tsbLoad.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsbLoad.Name = "tsbLoad";
      this.tsbLoad.Size = new System.Drawing.Size(103, 52);
      this.tsbLoad.Text = "Prüfung auswählen";
      this.tsbLoad.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
      this.tsbLoad.Click += new System.EventHandler(this.tsbLoad_Click);
      //
      // tsbDataSelection
      //
      this.tsbDataSelection.Image = ((System.Drawing.Image)(resources.GetObject("tsbDataSelection.Image")));
      this.tsbDataSelection.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.tsbDataSelection.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsbDataSelection.Name = "tsbDataSelection";
      this.tsbDataSelection.Size = new System.Drawing.Size(79, 52);
      this.tsbDataSelection.Text = "Datenauswahl";
      this.tsbDataSelection.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
      this.tsbDataSelection.ToolTipText = "Datenauswahl";
      this.tsbDataSelection.Click += new System.EventHandler(this.tsbDataSelection_Click);
      //
      // tsbAudit
      //
      this.tsbAudit.Image = ((System.Drawing.Image)(resources.GetObject("tsbAudit.Image")));
      this.tsbAudit.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.tsbAudit.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsbAudit.Name = "tsbAudit";
      this.tsbAudit.Size = new System.Drawing.Size(109, 52);
      this.tsbAudit.Text = "Engagementprüfung";
      this.tsbAudit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
      this.tsbAudit.ToolTipText = "Engagements prüfen";
      this.tsbAudit.Click += new System.EventHandler(this.tsbAudit_Click);
      //
      // tsbPStat
      //
      this.tsbPStat.Image = ((System.Drawing.Image)(resources.GetObject("tsbPStat.Image")));
      this.tsbPStat.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.tsbPStat.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsbPStat.Name = "tsbPStat";
      this.tsbPStat.Size = new System.Drawing.Size(61, 52);
      this.tsbPStat.Text = "Statistiken";
      this.tsbPStat.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
      this.tsbPStat.Click += new System.EventHandler(this.tsbPStat_Click);
      //
      // tsbSearch
      //
      this.tsbSearch.Image = ((System.Drawing.Image)(resources.GetObject("tsbSearch.Image")));
      this.tsbSearch.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.tsbSearch.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsbSearch.Name = "tsbSearch";
      this.tsbSearch.Size = new System.Drawing.Size(108, 49);
      this.tsbSearch.Text = "Engagement suchen";
      this.tsbSearch.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
      this.tsbSearch.ToolTipText = "Prüfungen nach einem Engagement durchsuchen";
      this.tsbSearch.Click += new System.EventHandler(this.tsbSearch_Click);
      //
      // toolStripSeparator1
      //
      this.toolStripSeparator1.Name = "toolStripSeparator1";
      this.toolStripSeparator1.Size = new System.Drawing.Size(6, 55);
      //
      // tsbSettings
      //
      this.tsbSettings.Image = ((System.Drawing.Image)(resources.GetObject("tsbSettings.Image")));
      this.tsbSettings.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.tsbSettings.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsbSettings.Name = "tsbSettings";
      this.tsbSettings.Size = new System.Drawing.Size(74, 49);
      this.tsbSettings.Text = "Einstellungen";
      this.tsbSettings.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
      this.tsbSettings.ToolTipText = "Programmeinstellungen";
      this.tsbSettings.Click += new System.EventHandler(this.tsbSettings_Click);
      //
      // tsbCLEdit
      //
      this.tsbCLEdit.Image = ((System.Drawing.Image)(resources.GetObject("tsbCLEdit.Image")));
      this.tsbCLEdit.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.tsbCLEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsbCLEdit.Name = "tsbCLEdit";
      this.tsbCLEdit.Size = new System.Drawing.Size(119, 49);
      this.tsbCLEdit.Text = "Checklistenverwaltung";
      this.tsbCLEdit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
      this.tsbCLEdit.ToolTipText = "Checklistenverwaltung";
      this.tsbCLEdit.Click += new System.EventHandler(this.tsbCLEdit_Click);
      //
      // tsbTBS
      //
      this.tsbTBS.Image = ((System.Drawing.Image)(resources.GetObject("tsbTBS.Image")));
      this.tsbTBS.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.tsbTBS.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsbTBS.Name = "tsbTBS";
      this.tsbTBS.Size = new System.Drawing.Size(80, 49);
      this.tsbTBS.Text = "Textbausteine";
      this.tsbTBS.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
      this.tsbTBS.ToolTipText = "Textbausteine verwalten";
      this.tsbTBS.Click += new System.EventHandler(this.tsbTBS_Click);
      //
      // tsbPermAdmin
      //
      this.tsbPermAdmin.Image = ((System.Drawing.Image)(resources.GetObject("tsbPermAdmin.Image")));
      this.tsbPermAdmin.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.tsbPermAdmin.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsbPermAdmin.Name = "tsbPermAdmin";
      this.tsbPermAdmin.Size = new System.Drawing.Size(118, 49);
      this.tsbPermAdmin.Text = "Kompetenzverwaltung";
      this.tsbPermAdmin.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
      this.tsbPermAdmin.ToolTipText = "Benutzer- und Rechteadministration";
      this.tsbPermAdmin.Click += new System.EventHandler(this.tsbPermAdmin_Click);
      //
      // tsbLogo
      //
      this.tsbLogo.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
      this.tsbLogo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.tsbLogo.Image = ((System.Drawing.Image)(resources.GetObject("tsbLogo.Image")));
      this.tsbLogo.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.tsbLogo.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsbLogo.Name = "tsbLogo";
      this.tsbLogo.Size = new System.Drawing.Size(157, 52);
      this.tsbLogo.Text = "IIT";
      this.tsbLogo.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
      this.tsbLogo.Click += new System.EventHandler(this.tsbLogo_Click);
      //
      // tsbLogo16
      //
      this.tsbLogo16.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
      this.tsbLogo16.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.tsbLogo16.Image = ((System.Drawing.Image)(resources.GetObject("tsbLogo16.Image")));
      this.tsbLogo16.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
      this.tsbLogo16.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsbLogo16.Name = "tsbLogo16";
      this.tsbLogo16.Size = new System.Drawing.Size(114, 20);
      this.tsbLogo16.Text = "IIT";
      this.tsbLogo16.Click += new System.EventHandler(this.tsbLogo_Click);
      //
      // statusStrip
      //
      this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tslDir,
            this.tslWorkMode,
            this.tslUser,
            this.tslPP,
            this.tslPadding,
            this.tslVer});
      this.statusStrip.Location = new System.Drawing.Point(0, 327);
      this.statusStrip.Name = "statusStrip";
      this.statusStrip.ShowItemToolTips = true;
      this.statusStrip.Size = new System.Drawing.Size(520, 22);
      this.statusStrip.TabIndex = 3;
      this.statusStrip.Text = "statusStrip1";
      //
      // tslDir
      //
      this.tslDir.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.tslDir.Image = ((System.Drawing.Image)(resources.GetObject("tslDir.Image")));
      this.tslDir.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tslDir.Name = "tslDir";
      this.tslDir.Size = new System.Drawing.Size(29, 20);
      this.tslDir.Text = "Verzeichnisse";
      //
      // tslWorkMode
      //
      this.tslWorkMode.Name = "tslWorkMode";
      this.tslWorkMode.Size = new System.Drawing.Size(58, 17);
      this.tslWorkMode.Text = "WorkMode";
      this.tslWorkMode.ToolTipText = "Datenverzeichnis";
      //
      // tslUser
      //
      this.tslUser.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
      this.tslUser.Name = "tslUser";
      this.tslUser.Size = new System.Drawing.Size(54, 17);
      this.tslUser.Text = "Benutzer";
      this.tslUser.ToolTipText = "Angemeldeter Benutzer";
      //
      // tslPP
      //
      this.tslPP.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
      this.tslPP.Name = "tslPP";
      this.tslPP.Size = new System.Drawing.Size(65, 17);
      this.tslPP.Text = "PrüfProjekt";
      this.tslPP.ToolTipText = "Ausgewählte Prüfung";
      //
      // tslPadding
      //
      this.tslPadding.Name = "tslPadding";
      this.tslPadding.Size = new System.Drawing.Size(257, 17);
      this.tslPadding.Spring = true;
      this.tslPadding.Text = "     ";
      //
      // tslVer
      //
      this.tslVer.IsLink = true;
      this.tslVer.Name = "tslVer";
      this.tslVer.RightToLeft = System.Windows.Forms.RightToLeft.No;
      this.tslVer.Size = new System.Drawing.Size(42, 17);
      this.tslVer.Text = "Version";
      this.tslVer.ToolTipText = "Programmversion";
      this.tslVer.Click += new System.EventHandler(this.tslVer_Click);
      //
      // imageList1
      //
      this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
      this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
      this.imageList1.Images.SetKeyName(0, "cn_ok.ico");
      this.imageList1.Images.SetKeyName(1, "cn_del.ico");
      //
      // imageListMTB32
      //
      this.imageListMTB32.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListMTB32.ImageStream")));
      this.imageListMTB32.TransparentColor = System.Drawing.Color.Transparent;
      this.imageListMTB32.Images.SetKeyName(0, "Wiz.ico");
      this.imageListMTB32.Images.SetKeyName(1, "Load.ico");
      this.imageListMTB32.Images.SetKeyName(2, "DataSelection.ico");
      this.imageListMTB32.Images.SetKeyName(3, "Audit.ico");
      this.imageListMTB32.Images.SetKeyName(4, "PStat.ico");
      this.imageListMTB32.Images.SetKeyName(5, "Search.ico");
      this.imageListMTB32.Images.SetKeyName(6, "Settings.ico");
      this.imageListMTB32.Images.SetKeyName(7, "CLEdit.ico");
      this.imageListMTB32.Images.SetKeyName(8, "TBS.ico");
      this.imageListMTB32.Images.SetKeyName(9, "PermAdmin.ico");
      //
      // imageListMTB16
      //
      this.imageListMTB16.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListMTB16.ImageStream")));
      this.imageListMTB16.TransparentColor = System.Drawing.Color.Transparent;
      this.imageListMTB16.Images.SetKeyName(0, "Wiz.ico");
      this.imageListMTB16.Images.SetKeyName(1, "Load.ico");
      this.imageListMTB16.Images.SetKeyName(2, "DataSelection.ico");
      this.imageListMTB16.Images.SetKeyName(3, "Audit.ico");
      this.imageListMTB16.Images.SetKeyName(4, "PStat.ico");
      this.imageListMTB16.Images.SetKeyName(5, "Search.ico");
      this.imageListMTB16.Images.SetKeyName(6, "Settings.ico");
      this.imageListMTB16.Images.SetKeyName(7, "CLEdit.ico");
      this.imageListMTB16.Images.SetKeyName(8, "TBS.ico");
      this.imageListMTB16.Images.SetKeyName(9, "PermAdmin.ico");
      //
      // extrasToolStripMenuItem
      //
      this.extrasToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.datendateinonymisierenToolStripMenuItem});
      this.extrasToolStripMenuItem.Name = "extrasToolStripMenuItem";
      this.extrasToolStripMenuItem.Size = new System.Drawing.Size(50, 20);
      this.extrasToolStripMenuItem.Text = "&Extras";
      //
      // datendateinonymisierenToolStripMenuItem
      //
      this.datendateinonymisierenToolStripMenuItem.Name = "datendateinonymisierenToolStripMenuItem";
      this.datendateinonymisierenToolStripMenuItem.Size = new System.Drawing.Size(193, 22);
      this.datendateinonymisierenToolStripMenuItem.Text = "Datendatei &nonymisieren";
      this.datendateinonymisierenToolStripMenuItem.Click += new System.EventHandler(this.datendateinonymisierenToolStripMenuItem_Click);
      //
      // MDIParent
      //
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
      this.ClientSize = new System.Drawing.Size(520, 349);
      this.Controls.Add(this.statusStrip);
      this.Controls.Add(this.toolStrip);
      this.Controls.Add(this.menuStrip1);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.IsMdiContainer = true;
      this.KeyPreview = true;
      this.MainMenuStrip = this.menuStrip1;
      this.Name = "MDIParent";
      this.Text = "Redat Kredit";
      this.Load += new System.EventHandler(this.MDIParent_Load);
      this.Shown += new System.EventHandler(this.MDIParent_Shown);
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MDIParent_FormClosing);
      this.Resize += new System.EventHandler(this.MDIParent_Resize);
      this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MDIParent_KeyDown);
      this.menuStrip1.ResumeLayout(false);
      this.menuStrip1.PerformLayout();
      this.toolStrip.ResumeLayout(false);
      this.toolStrip.PerformLayout();
      this.statusStrip.ResumeLayout(false);
      this.statusStrip.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    private System.Windows.Forms.MenuStrip menuStrip1;
    private System.Windows.Forms.ToolStripMenuItem dateiToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem datenEinlesenToolStripMenuItem;
    private System.Windows.Forms.ToolStrip toolStrip;
    private System.Windows.Forms.ToolStripButton tsbSettings;
    private System.Windows.Forms.StatusStrip statusStrip;
    private System.Windows.Forms.ToolStripStatusLabel tslWorkMode;
    private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
    private System.Windows.Forms.ToolStripMenuItem beendenToolStripMenuItem;
    private System.Windows.Forms.ToolStripButton tsbPermAdmin;
    private System.Windows.Forms.ToolStripButton tsbLoad;
    private System.Windows.Forms.ToolStripStatusLabel tslPP;
    private System.Windows.Forms.ToolStripStatusLabel tslUser;
    private System.Windows.Forms.ToolStripButton tsbAudit;
    private System.Windows.Forms.ToolStripButton tsbDataSelection;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    private System.Windows.Forms.ToolStripMenuItem datenauswahlToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem prüfenToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem hilfeToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem infoToolStripMenuItem;
    private System.Windows.Forms.ToolStripButton tsbCLEdit;
    private System.Windows.Forms.ToolStripButton tsbWiz;
    private System.Windows.Forms.ToolStripButton tsbLogo;
    private System.Windows.Forms.ToolStripButton tsbTBS;
    private System.Windows.Forms.ToolStripButton tsbSearch;
    private System.Windows.Forms.ToolStripMenuItem engagementsuchenToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
    private System.Windows.Forms.ToolStripMenuItem einstellungenToolStripMenuItem;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
    private System.Windows.Forms.ToolStripMenuItem CLVtoolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem kompetenzverwaltungToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem textbausteineToolStripMenuItem;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
    private System.Windows.Forms.ToolStripMenuItem logsAnsehenToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem hilfeAnzeigenToolStripMenuItem;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
    private System.Windows.Forms.ToolStripStatusLabel tslVer;
    private System.Windows.Forms.ToolStripStatusLabel tslPadding;
    private System.Windows.Forms.ToolStripMenuItem festtexteVerwaltenToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem CLFtoolStripMenuItem;
    private System.Windows.Forms.ToolStripButton tsbPStat;
    private System.Windows.Forms.ToolStripMenuItem prüfungsübergreifendeStatistikenToolStripMenuItem;
    private System.Windows.Forms.ToolStripDropDownButton tslDir;
    private System.Windows.Forms.ImageList imageList1;
    private System.Windows.Forms.ImageList imageListMTB32;
    private System.Windows.Forms.ImageList imageListMTB16;
    private System.Windows.Forms.ToolStripButton tsbLogo16;
    private System.Windows.Forms.ToolStripMenuItem prüfsummenkontrolleToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem extrasToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem datendateinonymisierenToolStripMenuItem;
  }
}
