/*
 * Builds and drives the audit form's dynamic toolbars and text panels from configuration and from
 * the data set selected by rkData.rkDaten.CurrentPP. InitPanels runs first. It creates the panel
 * buttons for each object type, the check-topic buttons, and the level, target and risk combo box
 * items. It also adds toolbar buttons for the overall ("GESAMT") panel and the text-topic panel,
 * skipping any button whose tag already exists so that repeated calls add no duplicates. The click
 * handlers store the chosen button in shared fields (tsbSelButton, GesamtRubrikSelToken,
 * ATextSelTopicNr, BTextSelTopicNr) and then call the matching Update or Show method, which loads
 * RTF into textControl1 or textControl2, fills dataGridViewG, or brings a panel to front. Edits in
 * the overall list grid are written back to their data columns and saved at once.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using PRILARIX.RK.Context;
using TXTextControl;

using PRILARIX.RK.Data;
using Net = Keyoti.RapidSpell;

namespace PRILARIX.RK
    {
    public partial class Audit : Form
        {
        public void InitPanels()
            {
            //------------------------------------------
            AppEntry[] AE = AppConfig.AppCfg.GetEntry("UserSettings", "SyncMode");
            // tsbF5 is only touched when a SyncMode entry exists: it is hidden for the value
            // "Nicht", shown for any other value, and left as it is when the entry is missing.
            if (AE.Length > 0) tsbF5.Visible = AE[0].Value != "Nicht";

            // All three list grids take the same row, alternating-row and background colours from
            // the application colour settings.
            dataGridViewChk.AlternatingRowsDefaultCellStyle.BackColor = ApplicationData.AppData.ColorListAltRow;
            dataGridViewChk.RowsDefaultCellStyle.BackColor = ApplicationData.AppData.ColorListRow;
            dataGridViewChk.BackgroundColor = ApplicationData.AppData.ColorListViewBack;

            dataGridViewList.AlternatingRowsDefaultCellStyle.BackColor = ApplicationData.AppData.ColorListAltRow;
            dataGridViewList.RowsDefaultCellStyle.BackColor = ApplicationData.AppData.ColorListRow;
            dataGridViewList.BackgroundColor = ApplicationData.AppData.ColorListViewBack;

            dataGridViewObjList.AlternatingRowsDefaultCellStyle.BackColor = ApplicationData.AppData.ColorListAltRow;
            dataGridViewObjList.RowsDefaultCellStyle.BackColor = ApplicationData.AppData.ColorListRow;
            dataGridViewObjList.BackgroundColor = ApplicationData.AppData.ColorListViewBack;

            // One slot per object type, matching the six dynamic button arrays below;
            // UpdateBText() reads DispObjNr[1] as the entry index.
            DispObjNr = new int[6];

            SplitterPanel sp = splitContainerData.Panel1;
            // panel0 is the fallback panel and starts in front; tsbShowPanel brings it forward
            // again before it picks a specific panel.
            panel0.BringToFront();

            // Every tagged panel in the upper splitter half fills the whole area, so the panels
            // lie on top of each other and tsbShowPanel chooses one by bringing it to front.
            foreach (Control C in sp.Controls) if (C is Panel && C.Tag != null) C.Dock = DockStyle.Fill;

            //Dynamische Buttonliste --------------------------------
            if (tsbSelButton == null) tsbSelButton = new int[6];
            // These arrays are only created when they are null, so a second call keeps the buttons
            // that already exist.
            if (tsbButtonAnz == null) tsbButtonAnz = new int[6];
            if (tsbButtonList == null)
            tsbButtonList = new ToolStripButton[6][];

            // A type's buttons are built only while its list is still null. Index 0 of each list
            // stays empty and the buttons take 1..tsbButtonAnz[i], so a type with 3 configured
            // panels gets an array of length 4.
            for (int i = 0; i < 6; i++) if (tsbButtonList[i] == null)
                    {
                tsbButtonAnz[i] = AppConfig.AppCfg.AuditDisplayPanelAnz[i];
                tsbButtonList[i] = new ToolStripButton[tsbButtonAnz[i] + 1];
                for (int b = 1; b <= tsbButtonAnz[i]; b++)
                        {
                    // pnr indexes AuditPanelList; that entry supplies the button's text, icon
                    // name, token and hint.
                    int pnr = AppConfig.AppCfg.AuditDisplayPanel[i][b]; //Welches Panel, Tokennummer
                    Image Img = null ;
                    if ( imageList1.Images.ContainsKey(OBJ.Token + ".ico") ) Img = imageList1.Images[OBJ.Token +".ico"] ;
                    // The panel's own icon replaces the OBJ.Token icon when both are in
                    // imageList1; when neither is found, the button has no image.
                    if (imageList1.Images.ContainsKey(AppConfig.AppCfg.AuditPanelList[pnr].IconName)) Img = imageList1.Images[AppConfig.AppCfg.AuditPanelList[pnr].IconName];
                    tsbButtonList[i][b] = new ToolStripButton(AppConfig.AppCfg.AuditPanelList[pnr].ButtonName, Img, tsbDynamic_Click, "tsb_" + i + "_" + b);
                    // The Tag holds the panel token, which tsbShowPanel matches against panel Tags
                    // or passes to ShowStandardPanel.
                    tsbButtonList[i][b].Tag = AppConfig.AppCfg.AuditPanelList[pnr].Token;
                    tsbButtonList[i][b].ToolTipText = AppConfig.AppCfg.AuditPanelList[pnr].ButtonHint;
                    tsbButtonList[i][b].CheckOnClick = true;
                    }
                }

            // This runs on every call, so each type that has buttons is reset to its first button;
            // types without buttons keep 0, which tsbShowPanel treats as nothing to show.
            for (int i = 0; i < 6; i++) if (tsbButtonAnz[i] > 0) tsbSelButton[i] = 1;

            //----------------------------
            tsbSelChkTopic = rkData.rkDaten.ChkTopicAnz > 0 ? 1 : 0;
            // Slot 0 holds the "Fazit" button created below and the topics use 1..ChkTopicAnz;
            // tsbSelChkTopic starts on the first topic, or on 0 when there are no topics.
            tsbChkButtonList = new ToolStripButton[rkData.rkDaten.ChkTopicAnz + 1];
            Image I = (imageList1.Images.ContainsKey("check.ico")) ? imageList1.Images["check.ico"] : null;

            // toolStripData2 is emptied here, and this method only creates the check buttons
            // without adding them to it.
            toolStripData2.Items.Clear();

            for (int i = 1; i <= rkData.rkDaten.ChkTopicAnz; i++)
                    {
                tsbChkButtonList[i] = new ToolStripButton(rkData.rkDaten.ChkTopicList[i], I, tsbDynamic2_Click, "tsb_chk_" + i);
                // Sub-topics are stored as one "|"-separated string; the tooltip puts each on its
                // own indented line, so "A|B" shows A and B on two lines, and it shows "(keine)"
                // when the string is empty.
                tsbChkButtonList[i].ToolTipText = "Unterrubriken von " + rkData.rkDaten.ChkTopicList[i] + ":\n  " + (string.IsNullOrEmpty(rkData.rkDaten.ChkSubTopicList[i]) ? "(keine)" : rkData.rkDaten.ChkSubTopicList[i].Replace("|", Environment.NewLine + "  "));
                }

            if (imageList1.Images.ContainsKey("checkfazit.ico")) I = imageList1.Images["checkfazit.ico"];
            tsbChkButtonList[0] = new ToolStripButton("Fazit", I, tsbDynamic2_Click, "tsb_chk_0");
            //---------------------------
            string Zeile = "(keine)";
            // Level items are "(keine)" followed by the ';'-separated list in SettingsList[3],
            // each numbered by position: "gering;hoch" gives "0 - (keine)", "1 - gering", "2 -
            // hoch". Empty parts are dropped, so they take no number.
            if (rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].SettingsList[3] != "") Zeile += ";" + rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].SettingsList[3];
            string[] Zeilen = Zeile.Split(new Char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

            DataGridViewComboBoxColumn dgvLevel = (DataGridViewComboBoxColumn)dataGridViewChk.Columns["CLEVEL"];
            // The items are only rebuilt when the count differs, so changed texts with an
            // unchanged count keep the old items.
            if (dgvLevel.Items.Count != Zeilen.Length)
                    {
                dgvLevel.Items.Clear();
                for (int i = 0; i < Zeilen.Length; i++) dgvLevel.Items.Add(i + " - " + Zeilen[i]);
                }

            // Target items use the same scheme built from SettingsList[4], with "(nicht
            // erforderlich)" as item 0.
            Zeile = "(nicht erforderlich)";
            if (rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].SettingsList[4] != "") Zeile += ";" + rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].SettingsList[4];
            Zeilen = Zeile.Split(new Char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

            DataGridViewComboBoxColumn dgvTarget = (DataGridViewComboBoxColumn)dataGridViewChk.Columns["CTARGET"];
            if (dgvTarget.Items.Count != Zeilen.Length)
                    {
                dgvTarget.Items.Clear();
                for (int i = 0; i < Zeilen.Length; i++) dgvTarget.Items.Add(i + " - " + Zeilen[i]);
                }
            //---------------------------
            ChkListApplyIS(false);

            //----------------------------  Überschriften in den Datengrids   
            dcsTitle = new DataGridViewCellStyle();
            // Title and sub-title cell styles for heading rows in the data grids: dark blue 13 pt
            // and blue 12 pt, both bold on light grey.
            dcsTitle.ForeColor = Color.DarkBlue;
            dcsTitle.Font = new Font("Microsoft Sans Serif", 13, FontStyle.Bold);
            dcsTitle.BackColor = Color.LightGray;

            dcsSubTitle = new DataGridViewCellStyle();
            dcsSubTitle.ForeColor = Color.Blue;
            dcsSubTitle.Font = new Font("Microsoft Sans Serif", 12, FontStyle.Bold);
            dcsSubTitle.BackColor = Color.LightGray;

            //----------------------------
            InitInProgress = true;

            // InitInProgress stays true from here until the risk boxes, their widths and the QS
            // label have been set up.
            labelR1.Text = DEF.LabelRisikoeinstufung;
            labelR2.Text = DEF.LabelRisikoeinstufung2;
            labelR3.Text = DEF.LabelRisikoeinstufung3;
            // All three risk boxes start hidden and disabled. Each one is shown and enabled only
            // when its SettingsList entry (0, 1 or 2) is non-empty.
            labelR1.Visible = comboBoxRisiko1.Visible = comboBoxRisiko2.Visible = comboBoxRisiko3.Visible = false;
            comboBoxRisiko1.Enabled = comboBoxRisiko2.Enabled = comboBoxRisiko3.Enabled = false;
            comboBoxRisiko1.Items.Clear();
            if (!string.IsNullOrEmpty(rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].SettingsList[0]))
                {
                comboBoxRisiko1.Visible = comboBoxRisiko1.Enabled = true;
                // "keine" is put in front so that item 0 means no rating: "a;b" gives "0 - keine",
                // "1 - a", "2 - b".
                string[] Parts = ("keine;" + rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].SettingsList[0]).Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < Parts.Length; i++) comboBoxRisiko1.Items.Add(i + " - " + Parts[i]);
                }
            comboBoxRisiko2.Items.Clear();
            if (!string.IsNullOrEmpty(rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].SettingsList[1]))
                {
                comboBoxRisiko2.Visible = comboBoxRisiko2.Enabled = true;
                string[] Parts = ("keine;" + rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].SettingsList[1]).Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < Parts.Length; i++) comboBoxRisiko2.Items.Add(i + " - " + Parts[i]);
                }
            comboBoxRisiko3.Items.Clear();
            if (!string.IsNullOrEmpty(rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].SettingsList[2]))
                {
                comboBoxRisiko3.Visible = comboBoxRisiko3.Enabled = true;
                string[] Parts = ("keine;" + rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].SettingsList[2]).Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < Parts.Length; i++) comboBoxRisiko3.Items.Add(i + " - " + Parts[i]);
                }
            // Each label is shown or hidden together with its combo box.
            labelR1.Visible = comboBoxRisiko1.Visible ;
            labelR2.Visible = comboBoxRisiko2.Visible ;
            labelR3.Visible = comboBoxRisiko3.Visible ;

            try
                {
                // newWidth starts at the current width of comboBoxRisiko1, so the boxes can only
                // grow, never shrink.
                int newWidth = comboBoxRisiko1.Width;

                List<ComboBox> cbl = new List<ComboBox>(); cbl.Add(comboBoxRisiko1); cbl.Add(comboBoxRisiko2); cbl.Add(comboBoxRisiko3);
                foreach (ComboBox cb in cbl) if (cb.Visible)
                        {
                        foreach (object EO in cb.Items)
                            {
                            string EI = EO.ToString();
                            Size textSize = TextRenderer.MeasureText(EI, cb.Font);
                            // 20 pixels are added to the measured text width, so a box 120 wide
                            // whose longest item measures 150 becomes 170 wide.
                            if (textSize.Width + 20 > newWidth) newWidth = textSize.Width + 20;
                            Size S = textSize;
                            Debug.Print(S + " : " + EI);
                            }
                        }
                if (newWidth > comboBoxRisiko1.Width)
                    {
                    // In that example plus is 50: all three boxes become 170 wide, and the four
                    // last-audit labels move 50 pixels right so they stay clear of the boxes.
                    int plus = newWidth - comboBoxRisiko1.Width;
                    comboBoxRisiko1.Width = comboBoxRisiko2.Width = comboBoxRisiko3.Width = newWidth;
                    labelLA.Left += plus; labelLAID.Left += plus; labelLastAuditDate.Left += plus; labelLastAuditID.Left += plus;
                    }
                }
            catch (Exception X)
                {
                // A failure while measuring only goes to debug output; the boxes keep the widths
                // they had at that point.
                Debug.Print(X.Message);
                }

            labelQS.Text = DEF.LabelQS;
            // The QS text box and its label are hidden when DEF.LabelQS is empty.
            textBoxQS.Visible = labelQS.Visible = !string.IsNullOrEmpty(DEF.LabelQS);

            InitInProgress = false;

            // Finds the panel whose token is "GESAMT". With several matches the last one wins, and
            // with none GPanelNr keeps its earlier value.
            for (int i = 1; i <= AppConfig.AppCfg.AuditPanelAnz; i++) if (AppConfig.AppCfg.AuditPanelList[i].Token == "GESAMT") GPanelNr = i;

            // Without such a panel, the overall text panel and its toolbar are hidden.
            if (GPanelNr == 0) panelAllTextControl.Visible = toolStripAllTxt.Visible = false ;
            else
                {
                // Each entry tag of the GESAMT panel adds toolbar buttons: GTEXT adds one per
                // ATextTopicList topic and GLIST adds one for that entry. Any other tag shows an
                // error box and adds nothing.
                for (int e = 0; e < AppConfig.AppCfg.AuditPanelList[GPanelNr].EntryAnz; e++)
                        {
                    bool Act = false;
                    string Value = AppConfig.AppCfg.AuditPanelList[GPanelNr].EntryTag[e].ToUpper();
                    switch (Value)
                            {
                        case "GTEXT":
                            for (int et = 0; et < ATextTopicList.Length ; et++)
                                    {
                                // A topic "Title|Description" puts Title on the button and
                                // Description in the tooltip; without "|" both show the whole
                                // string. The tag "GTEXT#" plus the topic index is parsed back in
                                // tsbAllTxtDynamic_Click.
                                string aT = ATextTopicList[et], aD = ATextTopicList[et], aX = "GTEXT#" + et;
                                int p = aT.IndexOf("|");
                                if (p != -1) { aT = ATextTopicList[et].Substring(0, p); aD = ATextTopicList[et].Substring(p + 1); }

                                // A button whose tag is already on the toolbar is not added again,
                                // which keeps repeated InitPanels calls from duplicating it.
                                for (int j = 0; j < toolStripAllTxt.Items.Count; j++) if (toolStripAllTxt.Items[j].Tag.ToString() == aX) Act = true;
                                if (!Act)
                                        {
                                    ToolStripButton tsGT = new ToolStripButton(aT, imageList1.Images["ChkTxtMT.ico"], tsbAllTxtDynamic_Click);
                                    tsGT.ToolTipText = aD;
                                    tsGT.Tag = aX;
                                    // The button starts checked when its tag matches the
                                    // remembered overall selection.
                                    tsGT.Checked = GesamtRubrikSelToken == aX;
                                    toolStripAllTxt.Items.Add(tsGT);
                                        }
                                    }
                                break;

                            case "GLIST":
                            // EntryVal has the form "Head|Tooltip|Token1|Token2…". Head labels the
                            // button, the optional second part becomes the tooltip, and
                            // DisplayGList lists the tokens from index 2 on. The tag carries the
                            // entry index e so that the same entry can be read back.
                            string[] A = AppConfig.AppCfg.AuditPanelList[GPanelNr].EntryVal[e].Split(new string[] { "|" }, StringSplitOptions.None);
                            string AHead = A[0];
                            string ATip = (A.Length > 1) ? A[1]: "";
                            string aX2 = "GLIST#" + e;

                            for (int j = 0; j < toolStripAllTxt.Items.Count; j++) if (toolStripAllTxt.Items[j].Tag.ToString() == aX2) Act = true;
                            if (!Act)
                                    {
                                ToolStripButton tsGT = new ToolStripButton(AHead, imageList1.Images["list.ico"], tsbAllTxtDynamic_Click);
                                tsGT.ToolTipText = ATip;
                                tsGT.Tag = aX2;
                                tsGT.Checked = GesamtRubrikSelToken == aX2;
                                toolStripAllTxt.Items.Add(tsGT);
                                    }
                                break;
                            default: MessageBox.Show("Ungültiges Token in der Paneldefinition für 'GESAMT': " + AppConfig.AppCfg.AuditPanelList[GPanelNr].EntryTag[e], "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error); break;
                                } // switch (Value)
                        }
                }
            // Setting the standard text needs the SETSTDTXT permission; tsbAllTxtDynamic_Click
            // narrows this further by lock state.
            tsbAllSetStd.Enabled = AppConfig.AppCfg.CheckPerm("SETSTDTXT");

            //---------------------------  Textpanel und seine Rubriken
            Zeile = ""; if (rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].SettingsList[5] != null) Zeile = rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].SettingsList[5];

            // An empty or null SettingsList[5] hides the per-entry text panel and its toolbar, and
            // BTextTopicList then ends up empty.
            if (string.IsNullOrEmpty(Zeile))
                    {
                panelTextControl.Visible = false;
                toolStripTxt.Visible = false;
                }

            tsbSetStd.Enabled = tsbAllSetStd.Enabled = AppConfig.AppCfg.CheckPerm("SETSTDTXT");

            // Topics use the same "Title|Description" form as the overall topics; each button's
            // Tag is the topic index as an int and is compared as a string with existing tags.
            BTextTopicList = Zeile.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

            for (int e = 0; e < BTextTopicList.Length; e++)
                    {
                string bT = BTextTopicList[e], bD = BTextTopicList[e];
                int p = bT.IndexOf("|");
                if (p != -1) { bT = BTextTopicList[e].Substring(0, p); bD = BTextTopicList[e].Substring(p + 1); }

                bool Act = false;

                for (int j = 0; j < toolStripTxt.Items.Count; j++) if (toolStripTxt.Items[j].Tag != null) if (toolStripTxt.Items[j].Tag.ToString() == e.ToString()) Act = true;
                if (!Act)
                        {
                    ToolStripButton tsTEXT = new ToolStripButton(bT, imageList1.Images["ChkTxtMT.ico"], tsbTxtDynamic_Click);
                    tsTEXT.ToolTipText = bD;
                    tsTEXT.Tag = e;
                    // BTextSelTopicNr keeps the topic selected earlier checked across calls.
                    tsTEXT.Checked = e == BTextSelTopicNr;
                    toolStripTxt.Items.Add(tsTEXT);
                    }
                }
            AE = AppConfig.AppCfg.GetEntry("UserSettings", "ChkMemoryColor");
            // The setting is converted to a number and passed to Color.FromArgb, so it must hold a
            // packed ARGB value.
            if (AE.Length > 0) ApplicationData.AppData.ColorMemoryMarker = Color.FromArgb(RunContext.String2Int(AE[0].Value));

            tvTsbStatus(false);

            //----------------------- Rapidspell Rechtschreibprüfung  ---------------------
            rapidSpellDialog1.GUILanguage = (Net.LanguageType)3;
            rapidSpellDialog2.GUILanguage = (Net.LanguageType)3;

            // Both spell check dialogs share the user dictionary file named by the UserDict
            // setting and get the same German button texts.
            rapidSpellDialog1.UserDictionaryFile = rapidSpellDialog2.UserDictionaryFile = AppConfig.AppCfg.GetSingleEntry("UserSettings", "UserDict", true, true, true, "");

            rapidSpellDialog1.Texts.IgnoreAllButtonText = rapidSpellDialog2.Texts.IgnoreAllButtonText = "Alle ignorieren";
            rapidSpellDialog1.Texts.AddButtonText = rapidSpellDialog2.Texts.AddButtonText = "Hinzufügen";

            // Dialog 1 checks textControl1, which shows the per-entry B texts; dialog 2 checks
            // textControl2, which shows the overall A texts.
            rapidSpellDialog1.TextControl = textControl1;
            rapidSpellDialog2.TextControl = textControl2;
            //--------------------------
            tsbCloneCheck.ToolTipText = OBJ.Name[1] + ": enthaltene " + OBJ.NamePL[3] + " auf Vorkommen außerhalb überprüfen";
            }

        /// <summary>
        /// Handles a click on an overall-panel button. It stores the button's tag and calls
        /// ChangedAText while ATextSelTopicNr still holds the previous topic. It then checks only
        /// the clicked button and switches between the text editor and the list grid according to
        /// the tag prefix; any exception in this switch is swallowed.
        /// </summary>
        private void tsbAllTxtDynamic_Click(object sender, EventArgs e)
            {
            ColSetNr = 0;

            ToolStripButton RB = (ToolStripButton)sender;
            Debug.Print("Clicked: " + RB.Name + " Tag: " + RB.Tag);
            GesamtRubrikSelToken = RB.Tag.ToString();

            ChangedAText();
            try
                {
                for (int i = 0; i < toolStripAllTxt.Items.Count; i++)
                    if (toolStripAllTxt.Items[i].GetType() == typeof(ToolStripButton))
                            {
                        ((ToolStripButton)toolStripAllTxt.Items[i]).Checked = (toolStripAllTxt.Items[i] == RB);
                        if (toolStripAllTxt.Items[i] == RB)
                                {
                            // Both prefixes are six characters long, so Substring(6) is the number
                            // after "#": "GTEXT#2" selects topic 2, and "GLIST#4" shows entry 4 of
                            // the GESAMT panel.
                            string Sel = GesamtRubrikSelToken.Substring(0,6);
                            switch (Sel)
                                    {
                                case "GTEXT#":  ATextSelTopicNr = RunContext.String2Int(GesamtRubrikSelToken.Substring(6));
                                        panelAllTextControl.Visible = true;
                                        dataGridViewG.Visible = false;
                                        // Reset is only enabled when ATextLockState is 1;
                                        // set-standard additionally needs SETSTDTXT.
                                        tsbAllResetStd.Enabled = rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].ATextLockState == 1 ;
                                        tsbAllSetStd.Enabled = (AppConfig.AppCfg.CheckPerm("SETSTDTXT") && rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].ATextLockState == 1);
                                        break;


                                case "GLIST#":  int EntryNr = RunContext.String2Int(GesamtRubrikSelToken.Substring(6));
                                        panelAllTextControl.Visible = false;
                                        dataGridViewG.Visible = true;
                                        DisplayGList(EntryNr);
                                        // Standard-text actions do not apply to the list view, so
                                        // both are disabled.
                                        tsbAllSetStd.Enabled = tsbAllResetStd.Enabled = false;
                                        break;
                                    }
                                }
                            }
                } catch { }
            // Runs after either branch; after a GLIST selection it reloads the last selected text
            // topic into the hidden editor.
            UpdateAText();
            }

        /// <summary>
        /// Fills an empty overall text from its standard text and loads it into textControl2. A
        /// text counts as empty when it is null, empty, or empty after RTF-to-text conversion, so a
        /// stored RTF with no visible characters is replaced too. The standard text is looked up by
        /// the full topic string, including any "|" description. An index past the topic list or a
        /// null text loads an empty RTF document instead, and any exception is swallowed, leaving
        /// the editor as it was.
        /// </summary>
        public void UpdateAText()
            { try {
                string StdTxt = AppConfig.AppCfg.GetBTextStdTxt(ATextTopicList[ATextSelTopicNr]);
                if (!string.IsNullOrEmpty(StdTxt)) if (string.IsNullOrEmpty(rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].AText[ATextSelTopicNr]) || string.IsNullOrEmpty(RunContext.rtf2text(rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].AText[ATextSelTopicNr]))) rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].AText[ATextSelTopicNr] = StdTxt;

                textControl2.Load(( ATextSelTopicNr >= ATextTopicList.Length ) ? RunContext.text2rtf("") : rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].AText[ATextSelTopicNr] ?? RunContext.text2rtf(""), StringStreamType.RichTextFormat);
                textControl1.Tag = "";
                } catch { }
            }

        /// <summary>
        /// Rebuilds dataGridViewG from one GESAMT entry. Parts from index 2 on are data column
        /// tokens, each looked up in the current data set, and a token that is not found produces
        /// no row: "Kopf|Hinweis|A1|B2" adds rows for A1 and B2 if both exist. Each row's Tag keeps
        /// its token for dataGridViewG_CellEndEdit.
        /// </summary>
        public void DisplayGList(int EntryNr)
            {
            DataGridView GV = dataGridViewG;
            GV.Rows.Clear();

            string[] Zeile = AppConfig.AppCfg.AuditPanelList[GPanelNr].EntryVal[EntryNr].Split(new string[] { "|" }, StringSplitOptions.None);


            for (int i = 2 ; i < Zeile.Length ; i++)
                {
                GDataCol GDC = rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].GetGDataColByToken(Zeile[i]);
                if (GDC != null)
                    {
                    int r = GV.Rows.Add(1);
                    GV.Rows[r].Cells["CCOL"].Value = GDC.DisplayName;
                    GV.Rows[r].Cells["CVAL"].Value = GDC.Value ;
                    GV.Rows[r].Tag = Zeile[i];
                    }
                }
            }

        private void dataGridViewG_CellEndEdit(object sender, DataGridViewCellEventArgs e)
            {
            // Events for the header row or header column are ignored, and only edits in column 1
            // are written back.
            if (e.RowIndex == -1 || e.ColumnIndex == -1) return;
            if (e.ColumnIndex == 1)
                {
                DataGridView GV = dataGridViewG;
                string Token = GV.Rows[e.RowIndex].Tag.ToString();
                GDataCol GDC = rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].GetGDataColByToken(Token);
                if (GDC != null)
                    {
                    // An empty cell is stored as "", and the text data is saved only when the
                    // value has actually changed.
                    string Value = (GV.Rows[e.RowIndex].Cells["CVAL"].Value == null) ? "" : GV.Rows[e.RowIndex].Cells["CVAL"].Value.ToString();
                    if (GDC.Value != Value)
                        {
                        GDC.Value = Value;
                        rkData.rkDaten.SaveAllTxtData();
                        }
                    }
                }
            }

        /// <summary>
        /// Handles a text topic button. ChangedBText runs while BTextSelTopicNr still holds the old
        /// topic. Then only the clicked button is checked, its int Tag becomes the selected topic,
        /// and UpdateBText loads that topic for entry DispObjNr[1].
        /// </summary>
        private void tsbTxtDynamic_Click(object sender, EventArgs e)
            {
            ColSetNr = 0;
            ToolStripButton RB = (ToolStripButton)sender;
            Debug.Print("Clicked: " + RB.Name + " Tag: " + RB.Tag);

            int WeNr = DispObjNr[1];

            ChangedBText();

            try {
                for (int i = 0; i < toolStripTxt.Items.Count; i++)
                    if (toolStripTxt.Items[i].GetType() == typeof(ToolStripButton))
                            {
                        ((ToolStripButton)toolStripTxt.Items[i]).Checked = (toolStripTxt.Items[i] == RB);
                        if (toolStripTxt.Items[i] == RB) BTextSelTopicNr = RunContext.String2Int(RB.Tag.ToString());
                            }
                } catch { }
            UpdateBText();
            }

        /// <summary>
        /// Uses the entry currently shown for object type 1.
        /// </summary>
        public void UpdateBText() { UpdateBText(DispObjNr[1]); }

        /// <summary>
        /// Same empty check and standard-text fill as UpdateAText, but on rkWEList[weNr].BText and
        /// textControl1. textControl1.Tag records which entry the loaded text belongs to, and
        /// exceptions are swallowed.
        /// </summary>
        public void UpdateBText(int weNr)
            { try {
                string StdTxt = AppConfig.AppCfg.GetBTextStdTxt(BTextTopicList[BTextSelTopicNr]);
                if (!string.IsNullOrEmpty(StdTxt)) if (string.IsNullOrEmpty(rkData.rkDaten.rkWEList[weNr].BText[BTextSelTopicNr]) || string.IsNullOrEmpty(RunContext.rtf2text( rkData.rkDaten.rkWEList[weNr].BText[BTextSelTopicNr]))) rkData.rkDaten.rkWEList[weNr].BText[BTextSelTopicNr] = StdTxt;
                textControl1.Load(( BTextSelTopicNr >= BTextTopicList.Length ) ? RunContext.text2rtf("") : rkData.rkDaten.rkWEList[weNr].BText[BTextSelTopicNr] ?? RunContext.text2rtf(""), StringStreamType.RichTextFormat);
                textControl1.Tag = weNr;
            } catch { }
            }

        /// <summary>
        /// Selects the clicked panel button for the current DispObjType, shows its panel and
        /// records a history entry. The button is matched by reference against positions
        /// 1..tsbButtonAnz, so a click on a button not in that list leaves the selection unchanged.
        /// </summary>
        private void tsbDynamic_Click(object sender, EventArgs e)
            {
            toolStripData1.Focus();

            ColSetNr = 0;
            ToolStripButton RB = (ToolStripButton)sender;
            Debug.Print("Clicked: " + RB.Name + " Tag: " + RB.Tag);

            for (int i = 1; i <= tsbButtonAnz[DispObjType]; i++) if (RB == tsbButtonList[DispObjType][i]) tsbSelButton[DispObjType] = i;

            tsbShowPanel();
            RegisterHistoryEntry();
            }

        /// <summary>
        /// Shows the panel for the selected button of DispObjType. Only tagged toolbar items are
        /// treated as panel buttons and cast to ToolStripButton, and only the selected one is
        /// checked. panel0 is brought to front first, so when the selection is 0 it stays visible
        /// and the method returns early.
        /// </summary>
        public void tsbShowPanel()
            {
            SuspendSync = false;

            tsbAttach.Checked = tsbLinks.Checked = false;
            int tsbNr = tsbSelButton[DispObjType];
            foreach (ToolStripItem TS in toolStripData1.Items)
                {
                if (TS.Tag != null)
                        {
                    ToolStripButton TSB = (ToolStripButton)TS;
                    TSB.Checked = (TSB == tsbButtonList[DispObjType][tsbNr]);
                    }
                }

            panel0.BringToFront();
            if (tsbNr == 0) return;

            tsbRep.Visible = false;

            SplitterPanel sp = splitContainerData.Panel1;

            bool Found = false;
            // A docked panel whose Tag equals the button's token becomes ActivePanelUpper and is
            // filled; when no panel matches, the token goes to ShowStandardPanel instead.
            foreach (Control C in sp.Controls)
                if (C is Panel && C.Tag != null) if (C.Tag.ToString() == tsbButtonList[DispObjType][tsbNr].Tag.ToString())
                        {
                    Found = true;
                    ActivePanelUpper = (Panel)C; C.BringToFront();
                    FillPanel((Panel)C);
                    }
            if (!Found)
                {
                ShowStandardPanel(tsbButtonList[DispObjType][tsbNr].Tag.ToString());
                }
            // tsbRep is shown only for panel4 or panel7, and tsbCopyRTF only for panel2.
            tsbRep.Visible = ((ActivePanelUpper == panel4) || (ActivePanelUpper == panel7));
            tsbCopyRTF.Visible = (ActivePanelUpper == panel2);
            // The column-set button is enabled only when ColSetNr is non-zero once the panel has
            // been shown.
            tsbSelCol.Enabled = ColSetNr != 0;
            }
        }
    }
