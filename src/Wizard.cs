/*
 * Runs a paged assistant inside panelC: every page is a set of controls created at runtime and
 * tagged with its page number, and DisplayContent shows only the controls whose Tag equals
 * CurrentPage. Page 0 is a head menu picked by HeadMenuToken, and pages 1 onward belong to the job
 * picked by CurrentJobToken, where "PPADD" builds seven pages for creating a new audit. The OK
 * button sends page 0 to ProcessHeadMenu and other pages to ProcessContent, which validates,
 * advances and on the last page calls Execute_PPAdd to create the folder, copy files and append to
 * rkData.rkDaten.ppList. Both tokens must be set before the form is shown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using PRILARIX.RK.Data;


namespace PRILARIX.RK
{
    public partial class Wizard : Form
    {
        /// <summary>
        /// Selects which head menu PrepareHeadMenu builds and ProcessHeadMenu handles; only
        /// "COMMONTASKS" has a case. Only the empty string stops the Back button from returning
        /// from page 1 to page 0; a null token, which is not equal to "", still allows it.
        /// </summary>
        public string HeadMenuToken;
        /// <summary>
        /// Index of the page on screen. It indexes Title, TitleText and IsLastPage and is compared
        /// with each content control's Tag, so it must stay below 100 and match the int tags used
        /// when the pages are built.
        /// </summary>
        public int CurrentPage;
        /// <summary>
        /// Selects the page set that PrepareContent builds and ProcessContent handles;
        /// ProcessHeadMenu sets it to "PPADD" when the user chooses to create a new audit.
        /// </summary>
        public string CurrentJobToken;

        /// <summary>
        /// Left and top margins in pixels that every page uses as the position of its first
        /// control.
        /// </summary>
        public int leftM = 20;
        public int topM = 20;
        /// <summary>
        /// Usable content width, computed once in Wizard_Load before any page is built; labels,
        /// text boxes, group boxes and the summary grid are all sized from it.
        /// </summary>
        public int cWidth;

        #region Content data structures
        /// <summary>
        /// Per-page header texts and last-page flags, indexed by page number. Slot 0 belongs to the
        /// head menu, so a job has room for pages 1 to 99.
        /// </summary>
        public string[] Title = new string[100];
        public string[] TitleText = new string[100];
        public bool[] IsLastPage = new bool[100];
        public int PageAnz = 0;
        #endregion


        #region wizard initialization
        /// <summary>
        /// Only creates the designer controls; the page content is built later in Wizard_Shown,
        /// after the caller has set the tokens.
        /// </summary>
        public Wizard()
        {
            InitializeComponent();
        }

        private void Wizard_Load(object sender, EventArgs e)
        {
            // Takes the content panel's width minus both margins and 10 more pixels. With panelC
            // at its designer width of 570 this gives 570 - 40 - 10 = 520. It must run before the
            // page builders, which all read cWidth.
            cWidth = panelC.Width - 2 * leftM - 10;
        }
        private void Wizard_Shown(object sender, EventArgs e)
        {
            // Centres the wizard over the MDI main window and replaces the screen-centred start
            // position. For example, a main window at Top 100 with Height 800 and a wizard 560
            // high gives Top 100 + (800 - 560) / 2 = 220.
            this.Top = Context.RunContext.MDIMain.Top + (Context.RunContext.MDIMain.Height - this.Height) / 2;
            this.Left = Context.RunContext.MDIMain.Left + (Context.RunContext.MDIMain.Width - this.Width) / 2;
            // The order matters. The head menu is built first, then the job pages (none unless
            // CurrentJobToken was already set), and only then does DisplayContent hide everything
            // not tagged with CurrentPage.
            PrepareHeadMenu();
            PrepareContent();
            DisplayContent();
            // OK is also the form's AcceptButton, so with focus here Enter moves to the next step.
            buttonOK.Focus();
        }
        #endregion

    //BUTTON HANDLING
        #region button handling
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Cancel only closes the form. The audit is created only by Execute_PPAdd on the last
            // page, so nothing from a half-finished PPADD run is kept.
            Close();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Page 0 is always the head menu; every other page goes to the job handler, which
            // decides whether CurrentPage advances. DisplayContent runs afterwards in both cases,
            // even when a handler has just closed the form.
            if (CurrentPage == 0) ProcessHeadMenu();
                else ProcessContent();
            DisplayContent();
        }

        private void buttonBack_Click(object sender, EventArgs e)
        {
            // Back never validates or rebuilds anything; it only lowers the page number. Because
            // the controls of all pages stay in panelC, entered values survive the step back. Page
            // 1 may go back to page 0 only when a head menu was shown.
            if (CurrentPage > 1 || (CurrentPage == 1 && HeadMenuToken != ""))
                CurrentPage--;
            DisplayContent();
        }
        #endregion


        #region content handling
        /// <summary>
        /// Applies CurrentPage to the whole form: the header texts, which content controls are
        /// visible, whether Back is enabled and the caption of the OK button.
        /// </summary>
        public void DisplayContent()
        {
            //wizard top
            this.Text = "Assistent: " + Title[CurrentPage];
            // The header texts are read for the current page, so every page builder must fill its
            // own slot in Title and TitleText.
            labelTitle.Text = Title[CurrentPage];
            labelTitleText.Text = TitleText[CurrentPage];

            //content pages
            foreach (Control C in panelC.Controls)
            {
                // Only the top-level controls of panelC are switched; controls inside a GroupBox
                // follow the visibility of their group. Controls without a Tag are left alone, and
                // a non-null Tag must be a boxed int, otherwise the unboxing cast throws.
                if (C.Tag != null) C.Visible = ((int)C.Tag) == CurrentPage;
            }

            //buttons
            buttonBack.Enabled = CurrentPage > 1 || (CurrentPage == 1 && HeadMenuToken != "");
            // The page marked in IsLastPage (page 7 for PPADD) shows "Fertig" instead of "Weiter
            // >>" on the same button, and there ProcessContent executes the job instead of
            // advancing.
            buttonOK.Text = IsLastPage[CurrentPage] ? "Fertig" : "Weiter >>";
        }


        #endregion


        #region head menu handling

        public void PrepareHeadMenu()
        {
            // Only "COMMONTASKS" builds anything; any other token, including null, leaves page 0
            // without content.
            switch (HeadMenuToken)
            {
                case "COMMONTASKS":
                    PrepareHeadMenuCommonTasks();
                    break;

            }

        }

        /// <summary>
        /// Builds page 0 with three options. Each option has a bold radio button, a description
        /// label below it and an icon on its left, all tagged 0.
        /// </summary>
        public void PrepareHeadMenuCommonTasks()
        {
            // The first option is offered only when the last used audit number is non-zero and
            // that entry has AccessMode above 0 or Status below 40. Any exception while reading
            // the entry is swallowed and leaves the option disabled.
            bool continueAudit = false;
            try
            {
                continueAudit = (AppConfig.AppCfg.LastPPNr != 0 && 
                    (rkData.rkDaten.ppList[AppConfig.AppCfg.LastPPNr].AccessMode > 0 || 
                    rkData.rkDaten.ppList[AppConfig.AppCfg.LastPPNr].Status < 40));
            }
            catch { }
            Title[0] = "Häufige Aufgaben";
            TitleText[0] = "Was möchten Sie tun?";
            int Left1 = leftM;
            int Top1 = topM;
            // Vertical step between the three options; with topM = 20 their rows start at 20, 90
            // and 160.
            int fdTop = 70;
            // The description label sits 25 pixels below its radio button.
            int radioB1T = 25;
            // Radio buttons start 50 pixels to the right of the icon column. With leftM = 20 that
            // puts them at x = 70, and their descriptions 16 pixels further right at x = 86.
            int radioB1L = 50;
            int lText1L = 16;
            
            RadioButton RB = new RadioButton();
            // Bold variant of the radio button's default font, shared by all three options.
            Font F1 = new Font(RB.Font, FontStyle.Bold);

            RB.Name = "CT1";
            RB.Text = "die Arbeit an der zuletzt bearbeiteten Prüfung fortsetzen";
            RB.AutoSize = true; 
            RB.Width = cWidth;
            RB.Font = F1;
            // Tag 0 binds every control of this menu to page 0 for DisplayContent. The three radio
            // buttons are direct children of panelC, so they form one mutually exclusive group.
            // The job pages keep their radio buttons inside GroupBoxes, so those buttons do not
            // join this group.
            RB.Tag = 0;
            RB.Top = Top1;
            RB.Left = Left1 + radioB1L;
            RB.Enabled = continueAudit;
            // The option is preselected exactly when it can be used; otherwise the second option
            // is preselected, so exactly one of the first two starts checked.
            RB.Checked = RB.Enabled;
            panelC.Controls.Add(RB);

            Label Lx = new Label();
            // Names the last audit by its number and name from the application configuration; the
            // text is built even when the option is disabled.
            Lx.Text = "Die Prüfung '" + AppConfig.AppCfg.LastPPNr.ToString() +
                    " - " + AppConfig.AppCfg.LastPPName +
                    "' wird geladen und das Engagementprüfungsfenster wird geöffnet";
            Lx.AutoSize = false;
            Lx.Width = cWidth - radioB1L;
            Lx.Tag = 0;
            Lx.Top = RB.Top + radioB1T;
            Lx.Left = RB.Left + lText1L;
            Lx.Enabled = RB.Enabled;
            Lx.Height = 30;
            panelC.Controls.Add(Lx);

            PictureBox P1 = new PictureBox();
	        // Icons are picked by the key names that the designer gives to the images in
	        // imageListWiz.
	        P1.Image = imageListWiz.Images["Wiz_Open.ico"];
            P1.SizeMode = PictureBoxSizeMode.AutoSize;
            P1.Tag = 0;
            P1.Top = Top1;
            P1.Left = Left1;
            panelC.Controls.Add(P1);

            //--------------------------------

            Top1 += fdTop;

            RB = new RadioButton();
            RB.Name="CT2";
            RB.Text = "bestehende Prüfungen nach einem Engagement durchsuchen";
            RB.AutoSize = true; 
            RB.Font = F1;
            RB.Tag = 0;
            RB.Top = Top1;
            RB.Left = Left1 + radioB1L;
            RB.Checked = !continueAudit;
            panelC.Controls.Add(RB);

            Lx = new Label();
            Lx.Text = "Sie können laufende wie auch abgeschlossene Prüfungen nach einem Engagement durchsuchen";
            Lx.AutoSize = false;
            Lx.Width = cWidth - radioB1L;
            Lx.Tag = 0;
            Lx.Top = RB.Top + radioB1T;
            Lx.Left = RB.Left + lText1L;
            Lx.Height = 30;
            panelC.Controls.Add(Lx);

            P1 = new PictureBox();
            P1.Image = imageListWiz.Images["Wiz_Suchen.ico"];
            P1.SizeMode = PictureBoxSizeMode.AutoSize;
            P1.Tag = 0;
            P1.Top = Top1;
            P1.Left = Left1;
            panelC.Controls.Add(P1);

            //--------------------------------

            Top1 += fdTop;

            RB = new RadioButton();
            RB.Name = "CT3";
            RB.Text = "Eine neue Prüfung anlegen";
            RB.AutoSize = true;
            RB.Font = F1;
            RB.Tag = 0;
            RB.Top = Top1;
            RB.Left = Left1 + radioB1L;
            // Creating an audit needs the "PPADD" permission. Without it this option and its
            // description are disabled, and the option is never preselected.
            RB.Enabled = AppConfig.AppCfg.CheckPerm("PPADD");
            panelC.Controls.Add(RB);

            Lx = new Label();
            Lx.Text = "Der Assistent führt Sie durch alle Schritte zur Anlage einer neuen Prüfung mit oder ohne Datenimport";
            Lx.AutoSize = false;
            Lx.Width = cWidth - radioB1L;
            Lx.Tag = 0;
            Lx.Top = RB.Top + radioB1T;
            Lx.Left = RB.Left + lText1L;
            Lx.Height = 30;
            Lx.Enabled = AppConfig.AppCfg.CheckPerm("PPADD");
            panelC.Controls.Add(Lx);

            P1 = new PictureBox();
            P1.Image = imageListWiz.Images["Wiz_PP_Neu.ico"];
            P1.SizeMode = PictureBoxSizeMode.AutoSize;
            P1.Tag = 0;
            P1.Top = Top1;
            P1.Left = Left1;
            panelC.Controls.Add(P1);



            //---------------------------------

        }

        /// <summary>
        /// Acts on the option checked on page 0. It either leaves the wizard by opening or
        /// searching an audit, or switches to a job and stays open on page 1.
        /// </summary>
        public void ProcessHeadMenu()
        {
            switch (HeadMenuToken)
            {
                // The options are looked up by Name among panelC's direct children. Only one of
                // the three can be checked, so at most one branch below runs.
                case "COMMONTASKS":
                    //continue last audit
                    if (((RadioButton)panelC.Controls["CT1"]).Checked) 
                    {
                        // Opens the last audit: it becomes the current project in work mode 0, its
                        // data is loaded, and then the wizard closes.
                        Data.rkData.rkDaten.CurrentPP = AppConfig.AppCfg.LastPPNr;
                        Data.rkData.rkDaten.CurrentWorkMode = 0;
                        Data.rkData.rkDaten.ReadProjectData();
                        Close();
                    }
                    //search audit
                    if (((RadioButton)panelC.Controls["CT2"]).Checked) 
                    {
                        // The search dialog is modal, and the wizard closes after it returns,
                        // whatever the user did there.
                        ESuche ESucheFrm = new ESuche();
                        ESucheFrm.ShowDialog();
                        Close();
                    }
                    //add new audit
                    if (((RadioButton)panelC.Controls["CT3"]).Checked)
                    {
                        // Switches to the PPADD job. Its seven pages are built now and page 1 is
                        // shown; from here on OK goes to ProcessContent, because CurrentPage is no
                        // longer 0.
                        CurrentJobToken = "PPADD";
                        PrepareContent();
                        CurrentPage = 1;
                        DisplayContent();
                    }
                    break;

            }
        }

        #endregion



        #region content preperation and processing
        public void PrepareContent()
        {
            // Only "PPADD" has a builder; with any other token no job pages exist.
            switch (CurrentJobToken)
            {
                case "PPADD":
                    PrepareWizPPAdd();
                    break;
            }
        }

        /// <summary>
        /// Handles OK on pages 1 and above for the current job. For PPADD it either advances
        /// CurrentPage or, on page 7, creates the audit and closes the wizard.
        /// </summary>
        public void ProcessContent()
        {
            string errText = "";
            switch (CurrentJobToken)
            {
                case "PPADD":
                    switch (CurrentPage)
                    {
                        case 1:
                            errText = "";
                            // The audit number is read straight from panelC because PPADD_NR is a
                            // direct child there, not inside a GroupBox.
                            string ppNr = ((TextBox)panelC.Controls["PPADD_NR"]).Text;
                            if (ppNr == "") errText += "Es muß eine Prüfungsnummer vergeben werden.\r\n";
                            // Checks for a duplicate against every existing audit in ppList, which
                            // is used from index 1 to ppCount. The comparison ignores case, so
                            // "a1" clashes with an existing "A1".
                            for (int i = 1; i <= rkData.rkDaten.ppCount; i++)
                                if (String.Compare(ppNr, rkData.rkDaten.ppList[i].Nr, true) == 0)
                                    errText += "Es gibt bereits eine Prüfung mit der Nummer '" + ppNr + "'\r\n";
                            // The number becomes part of the folder name "_" + number in
                            // Execute_PPAdd, so characters that are invalid in file names are
                            // rejected here.
                            if (ppNr.IndexOfAny(Path.GetInvalidFileNameChars()) != -1)
                                errText += "Die Prüfungsnummer darf keines dieser Zeichen enthalten: \\\"<>|*?/\r\n";
                            string ppName = ((TextBox)panelC.Controls["PPADD_NAME"]).Text;
                            if (ppName == "") errText += "Es muß ein Name für die Prüfung vergeben werden.\r\n";
                            // All problems are collected and reported together in one message box
                            // titled with the page text, and the page advances only when there are
                            // none. Example: an empty number and an empty name give two message
                            // lines, and the wizard stays on page 1.
                            if (errText == "") CurrentPage++;
                                else MessageBox.Show(errText, TitleText[CurrentPage], MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;

                        // Pages 2 to 5 have no checks. Their choices are read only when the
                        // summary is built and when the audit is created.
                        case 2:
                        case 3:
                        case 4:
                        case 5:
                            CurrentPage++;
                            break;

                        case 6:
                            // The summary grid on page 7 is refilled from the current inputs every
                            // time page 6 is left, so going back and changing values updates it.
                            Summary_PPAdd();
                            CurrentPage++;
                            break;

                        case 7:
                            // Result 0 means the audit is complete, 1 means it was created but
                            // some files were not copied, and 2 means it was not created. Each
                            // result gets its own message before the wizard closes.
                            int result = Execute_PPAdd();
                            switch (result)
                            {
                                case 0:
                                    MessageBox.Show("Die Prüfung wurde erfolgreich angelegt und ist nun in der Prüfungsauswahl verfügbar.\r\n" +
                                        "Dort können Sie nachträglich Einstellungen der Prüfung ändern sowie die Datenauswahl und Engagementprüfung starten.",
                                        "Prüfung angelegt", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    break;
                                case 1:
                                    MessageBox.Show("Die Prüfung wurde unvollständig angelegt, da einige Dateien nicht kopiert werden konnten.\r\n" +
                                        "Die Prüfung ist aber in der Prüfungsauswahl verfügbar - dort können Sie nachträglich Einstellungen der Prüfung ändern sowie die Datenauswahl und Engagementprüfung starten.",
                                        "Prüfung angelegt", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    break;
                                case 2:
                                    MessageBox.Show("Die Prüfung konnte nicht angelegt werden.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    break;
                            }
                            // The wizard closes after the final step whatever the result, so a
                            // failed creation cannot be retried from the same pages.
                            Close();
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Builds all seven PPADD pages at once. Every control is tagged with its page number and
        /// stays in panelC for the life of the form, which is how values are kept while the user
        /// moves back and forth. Controls that are read later get names starting with PPADD_.
        /// </summary>
        public void PrepareWizPPAdd()
        {
            #region Page 1
            Title[1] = "Neue Prüfung anlegen";
            TitleText[1] = "Prüfungsnummer und -titel festlegen";
            int LeftP1 = leftM;           
            int TopP1 = topM;
            // fdTopP1 moves the second block of page 1 down by 140 pixels, lTopP1 spaces the rows,
            // and lTextLeft is the gap between a caption and its text box.
            int fdTopP1 = 140;
            int lTopP1 = 40;
            int lTextLeft = 120;

            Label L1 = new Label();
            L1.Text = "Für die neue Prüfung muß eine eindeutige Nummer und ein eindeutiger Titel vergeben werden, die noch nicht für eine andere Prüfung verwendet wurden. Die Prüfungsnummer darf außerdem keine für Dateinamen unzulässigen Zeichen enthalten.";
            L1.AutoSize = false;
            L1.Width = cWidth;
            L1.Tag = 1;
            L1.Top = TopP1;
            L1.Left = LeftP1;
            L1.Height = 40;
            panelC.Controls.Add(L1);

            Label L2 = new Label();
            L2.Text = "Prüfungsnummer:";
            L2.AutoSize = true;
            L2.Tag = 1;
            // Row positions for topM = 20: the number caption is at 20 + 40 + 12 = 72 with its box
            // 2 pixels higher at 70, and the title caption is at 20 + 80 + 2 = 102.
            L2.Top = TopP1 + lTopP1 + 12;
            L2.Left = LeftP1;
            panelC.Controls.Add(L2);
            TextBox Tx1 = new TextBox();
            Tx1.Name = "PPADD_NR";
            Tx1.Width = cWidth - lTextLeft;
            Tx1.Tag = 1;
            Tx1.Top = L2.Top - 2;
            Tx1.Left = L2.Left + lTextLeft;
            Tx1.BringToFront();
            panelC.Controls.Add(Tx1);

            Label L3 = new Label();
            L3.Text = "Prüfungstitel:";
            L3.AutoSize = true;
            L3.Tag = 1;
            L3.Top = TopP1 + lTopP1*2 + 2;
            L3.Left = LeftP1;
            panelC.Controls.Add(L3);
            TextBox Tx2 = new TextBox();
            Tx2.Name = "PPADD_NAME";
            Tx2.Width = cWidth - lTextLeft;
            Tx2.Tag = 1;
            Tx2.Top = L3.Top - 2;
            Tx2.Left = L3.Left + lTextLeft;
            Tx2.BringToFront();
            panelC.Controls.Add(Tx2);

            // The second block starts at 160. The location caption is at 202 and the comment
            // caption at 232, and each box again sits 2 pixels above its caption.
            TopP1 += fdTopP1;
            L1 = new Label();
            L1.Text = "Sie können für die Prüfung zusätzlich einen Standort und einen Kommentar eintragen - diese müssen nicht eindeutig sein und Sie können beliebige Zeichen verwenden.";
            L1.AutoSize = false;
            L1.Width = cWidth;
            L1.Tag = 1;
            L1.Top = TopP1;
            L1.Left = LeftP1;
            L1.Height = 30;
            panelC.Controls.Add(L1);

            L2 = new Label();
            L2.Text = "Standort:";
            L2.AutoSize = true;
            L2.Tag = 1;
            L2.Top = TopP1 + lTopP1 + 2;
            L2.Left = LeftP1;
            panelC.Controls.Add(L2);
            Tx1 = new TextBox();
            Tx1.Name = "PPADD_STANDORT";
            Tx1.Width = cWidth - lTextLeft;
            Tx1.Tag = 1;
            Tx1.Top = L2.Top - 2;
            Tx1.Left = L2.Left + lTextLeft;
            panelC.Controls.Add(Tx1);
            
            L3 = new Label();
            L3.Text = "Kommentar:";
            L3.AutoSize = true;
            L3.Tag = 1;
            L3.Top = TopP1 + lTopP1 + 32;
            L3.Left = LeftP1;
            panelC.Controls.Add(L3);
            Tx2 = new TextBox();
            Tx2.Name = "PPADD_COMMENT";
            Tx2.Width = cWidth - lTextLeft;
            Tx2.Tag = 1;
            Tx2.Top = L3.Top - 2;
            Tx2.Left = L3.Left + lTextLeft;
            panelC.Controls.Add(Tx2);

            panelC.Controls["PPADD_NR"].Focus();
            #endregion

            #region Page 2
            Title[2] = "Neue Prüfung anlegen";
            TitleText[2] = "Prüfer bestimmen, die Engagements dieser Prüfung bearbeiten sollen";
            LeftP1 = leftM;
            TopP1 = topM;
            fdTopP1 = 120;
            lTopP1 = 25;
            lTextLeft = 20;
            // Indent of the list box under the third option, so that it lines up with the radio
            // button text.
            int radioB1T = 16;

            GroupBox G1 = new GroupBox();
            G1.Text = "Welche Prüfer sollen dieser Prüfung zugeteilt werden?";
            G1.AutoSize = false;
            G1.Width = cWidth;
            G1.Height = 150;
            G1.Tag = 2;
            G1.Top = TopP1;
            G1.Left = LeftP1;

            // Inside the GroupBox, coordinates start again from the box's own origin. The three
            // options sit at 25, 50 and 75, and the list box at 100.
            TopP1 = lTopP1;
            RadioButton RB = new RadioButton();
            RB.Name = "PPADD_AUDITOR1";
            RB.Text = "alle in " + Context.RunContext.ProgName + " angelegten Prüfer";
            RB.AutoSize = true;
            RB.Width = cWidth;
            RB.Tag = 2;
            RB.Top = TopP1;
            RB.Left = lTextLeft;
            RB.Checked = false;
            G1.Controls.Add(RB);

            TopP1 += lTopP1;
            RB = new RadioButton();
            RB.Name = "PPADD_AUDITOR2";
            RB.Text = "zunächst einmal nur ich selbst";
            RB.AutoSize = true;
            RB.Width = cWidth;
            RB.Tag = 2;
            RB.Top = TopP1;
            RB.Left = lTextLeft;
            // By default only the current user becomes an auditor; Summary_PPAdd and Execute_PPAdd
            // turn this choice into that user's ID.
            RB.Checked = true;
            G1.Controls.Add(RB);

            TopP1 += lTopP1;
            RB = new RadioButton();
            RB.Name = "PPADD_AUDITOR3";
            RB.Text = "die nachfolgend aufgeführten Prüfer:";
            RB.AutoSize = true;
            RB.Width = cWidth;
            RB.Tag = 2;
            RB.Top = TopP1;
            RB.Left = lTextLeft;
            RB.Checked = false;
            G1.Controls.Add(RB);

            TopP1 += lTopP1;
            Tx2 = new TextBox();
            Tx2.Name = "PPADD_AUDITORLIST";
            // Read-only: the list is filled only through the select button, as user IDs separated
            // by semicolons.
            Tx2.ReadOnly = true;
            Tx2.Width = 350;
            Tx2.Height = 40;
            Tx2.Multiline = true;
            Tx2.Tag = 2;
            Tx2.Top = TopP1;
            Tx2.Left = lTextLeft + radioB1T;
            G1.Controls.Add(Tx2);

            Button B1 = new Button();
            B1.Name = "PPADD_AUDITORSELECT";
            B1.Text = "auswählen";
            B1.AutoSize = true;
            B1.Tag = 2;
            B1.Top = Tx2.Top;
            // The button sits to the right of the list, at 36 + 350 + 20 = 406 within the group.
            B1.Left = Tx2.Left + Tx2.Width + lTextLeft;
            B1.Click += new EventHandler(ContentButton_Click);
            G1.Controls.Add(B1);

            // The note goes below the group, at 20 + 25 + 150 = 195.
            TopP1 = G1.Top + lTopP1 + G1.Height;
            L1 = new Label();
            L1.Text = "Hinweis:\r\n" +
                    "  - Sie können die Liste zugeordneter Prüfer später jederzeit modifizieren.\r\n" +
                    "  - Auf der nächsten Seite können Sie weiteren Prüfern Leserechte auf die Prüfung einräumen";
            L1.AutoSize = false;
            L1.Width = cWidth;
            L1.Height = 40;
            L1.Tag = 2;
            L1.Top = TopP1;
            L1.Left = LeftP1;

            panelC.Controls.Add(L1);
            panelC.Controls.Add(G1);
            #endregion


            #region Page 3
            Title[3] = "Neue Prüfung anlegen";
            TitleText[3] = "Prüfer bestimmen, die Engagements dieser Prüfung lesen, aber nicht bearbeiten dürfen";
            LeftP1 = leftM;
            TopP1 = topM;
            fdTopP1 = 120;
            lTopP1 = 25;
            lTextLeft = 20;
            radioB1T = 16;

            G1 = new GroupBox();
            G1.Text = "Welche zusätzlichen Prüfer sollen Leserecht auf die Daten dieser Prüfung erhalten?";
            G1.AutoSize = false;
            G1.Width = cWidth;
            G1.Height = 150;
            G1.Tag = 3;
            G1.Top = TopP1;
            G1.Left = LeftP1;
            // Standard reader list from the application configuration. When it is non-empty, the
            // third option is preselected and the list box shows this list; otherwise "keine
            // weiteren Prüfer" is preselected.
            string stdValue = AppConfig.AppCfg.GetStdReaders();

            TopP1 = lTopP1;
            RB = new RadioButton();
            RB.Name = "PPADD_RAUDITOR1";
            RB.Text = "alle in " + Context.RunContext.ProgName + " angelegten Prüfer";
            RB.AutoSize = true;
            RB.Width = cWidth;
            RB.Tag = 3;
            RB.Top = TopP1;
            RB.Left = lTextLeft;
            RB.Checked = false;
            G1.Controls.Add(RB);

            TopP1 += lTopP1;
            RB = new RadioButton();
            RB.Name = "PPADD_RAUDITOR2";
            RB.Text = "keine weiteren Prüfer";
            RB.AutoSize = true;
            RB.Width = cWidth;
            RB.Tag = 3;
            RB.Top = TopP1;
            RB.Left = lTextLeft;
            RB.Checked = String.IsNullOrEmpty(stdValue);
            G1.Controls.Add(RB);

            TopP1 += lTopP1;
            RB = new RadioButton();
            RB.Name = "PPADD_RAUDITOR3";
            RB.Text = "die nachfolgende aufgeführten Prüfer:";
            RB.AutoSize = true;
            RB.Width = cWidth;
            RB.Tag = 3;
            RB.Top = TopP1;
            RB.Left = lTextLeft;
            RB.Checked = !String.IsNullOrEmpty(stdValue);
            G1.Controls.Add(RB);

            TopP1 += lTopP1;
            Tx2 = new TextBox();
            Tx2.Name = "PPADD_RAUDITORLIST";
            Tx2.ReadOnly = true;
            Tx2.Width = 350;
            Tx2.Height = 40;
            Tx2.Multiline = true;
            Tx2.Tag = 3;
            Tx2.Top = TopP1;
            Tx2.Left = lTextLeft + radioB1T;
            if (!String.IsNullOrEmpty(stdValue)) Tx2.Text = stdValue;
            G1.Controls.Add(Tx2);

            B1 = new Button();
            B1.Name = "PPADD_RAUDITORSELECT";
            B1.Text = "auswählen";
            B1.AutoSize = true;
            B1.Tag = 3;
            B1.Top = Tx2.Top;
            B1.Left = Tx2.Left + Tx2.Width + lTextLeft;
            B1.Click += new EventHandler(ContentButton_Click);
            G1.Controls.Add(B1);

            TopP1 = G1.Top + lTopP1 + G1.Height;
            L1 = new Label();
            L1.Text = "Hinweis:\r\n" +
                "  - Sie können die Liste leseberechtigter Prüfer später jederzeit modifizieren.\r\n" +
                "  - der Prüfung bereits zugeordnete Prüfer müssen hier nicht nochmals aufgeführt werden";
            L1.AutoSize = false;
            L1.Width = cWidth;
            L1.Height = 40;
            L1.Tag = 3;
            L1.Top = TopP1;
            L1.Left = LeftP1;
            panelC.Controls.Add(L1);
            panelC.Controls.Add(G1);
            #endregion

            #region Page 4
            // From here on each page number is kept in a variable, so moving one of these pages
            // needs one change per page.
            int P4 = 4;
            Title[P4] = "Neue Prüfung anlegen";
            TitleText[P4] = "Checklisten für die Prüfung auswählen";
            LeftP1 = leftM;
            TopP1 = topM;
            fdTopP1 = 120;
            lTopP1 = 25;
            lTextLeft = 20;
            radioB1T = 16;

            L1 = new Label();
            L1.Text = "Wählen Sie die Checklisten aus, die für die Prüfung verwendet werden sollen.";
            L1.AutoSize = false;
            L1.Width = cWidth;
            L1.Tag = P4;
            L1.Top = TopP1;
            L1.Left = LeftP1;
            panelC.Controls.Add(L1);
            // Running top for page 4 with topM = 20: the intro is at 20, the list box at 45, and
            // the note at 45 + 25 + 40 = 110.
            TopP1 += lTopP1;

            TextBox Tx3 = new TextBox();
            Tx3.Name = "PPADD_CHKLIST";
            // Read-only list of the chosen checklist file names, separated by semicolons. The
            // select dialog fills it, and Execute_PPAdd copies the files one by one.
            Tx3.ReadOnly = true;
            Tx3.Width = 400;
            Tx3.Height = 40;
            Tx3.Multiline = true;
            Tx3.Tag = P4;
            Tx3.Top = TopP1;
            // x = 20 + 20 + 16 = 56, so the select button lands at 56 + 400 + 20 = 476.
            Tx3.Left = LeftP1 + lTextLeft + radioB1T;
            panelC.Controls.Add(Tx3);

            B1 = new Button();
            B1.Name = "PPADD_CHKLISTSELECT";
            B1.Text = "auswählen";
            B1.AutoSize = true;
            B1.Tag = P4;
            B1.Top = Tx3.Top;
            B1.Left = Tx3.Left + Tx3.Width + lTextLeft;
            B1.Click += new EventHandler(ContentButton_Click);
            panelC.Controls.Add(B1);

            TopP1 += (lTopP1 + Tx3.Height);
            L1 = new Label();
            L1.Text = "Hinweis:\r\n\r\n" +
                "Solange die Engagementprüfungen noch nicht begonnen wurden, kann die " +
                "Auswahl der Checklisten noch problemlos verändert werden. " +
                "Danach muß bei einer Änderung folgendes beachtet werden:\r\n\r\n";
            L1.Text+=
                "  - werden neue Fragen hinzugefügt, so gelten diese bei bereits geprüften Engagements als unbeantwortet\r\n"+
                "  - werden Fragen entfernt, so gehen bereits erfaßte Antworten darauf verloren\r\n"+
                "  - werden Fragen modifiziert, so bewirkt dies das Entfernen der Frage und das Hinzufügen einer neuen Frage\r\n"+
                "  - Checklisten können in der Checklistenverwaltung erstellt und geändert werden\r\n"+
                "  - Eine Änderung in der Checklistenverwaltung ändert nicht die bereits für die Prüfung ausgewählten\r\n"+
                "    Checklisten";
            L1.AutoSize = false;
            L1.Width = cWidth;
            L1.Height = 200;
            L1.Tag = P4;
            L1.Top = TopP1;
            L1.Left = LeftP1;
            panelC.Controls.Add(L1);
            #endregion


            #region Page 5
            int P5 = 5;
            Title[P5] = "Neue Prüfung anlegen";
            TitleText[P5] = "Konfigurationsdatei auswählen";
            LeftP1 = leftM;
            TopP1 = topM;
            fdTopP1 = 120;
            lTopP1 = 25;
            lTextLeft = 20;
            radioB1T = 16;

            L1 = new Label();
            L1.Text = "Die Konfigurationsdatei beschreibt den Aufbau der Importdaten. Solange sich dieser Aufbau "+
                "nicht ändert, sollte immer mit der Standardkonfigurationsdatei gearbeitet werden.";
            L1.AutoSize = false;
            L1.Width = cWidth;
            L1.Height = 40;
            L1.Tag = P5;
            L1.Top = TopP1;
            L1.Left = LeftP1;
            panelC.Controls.Add(L1);
            // The group starts 40 pixels below the intro label, at 60 for topM = 20.
            TopP1 += lTopP1+15;

            G1 = new GroupBox();
            G1.Text = "Welche Konfigurationsdatei soll verwendet werden?";
            G1.AutoSize = false;
            G1.Width = cWidth;
            G1.Height = 150;
            G1.Tag = P5;
            G1.Top = TopP1;
            G1.Left = LeftP1;

            TopP1 = lTopP1;
            RB = new RadioButton();
            RB.Name = "PPADD_CFG1";
            RB.Text = "die Standardkonfigurationsdatei";
            RB.AutoSize = true;
            RB.Width = cWidth;
            RB.Tag = P5;
            RB.Top = TopP1;
            RB.Left = lTextLeft;
            // The standard configuration file is the default; Execute_PPAdd copies
            // ApplicationData.AppData.CfgFileName unless the second option is checked.
            RB.Checked = true;
            G1.Controls.Add(RB);

            TopP1 += lTopP1;
            RB = new RadioButton();
            RB.Name = "PPADD_CFG2";
            RB.Text = "die nachfolgend angegebene Konfigurationsdatei";
            RB.AutoSize = true;
            RB.Width = cWidth;
            RB.Tag = P5;
            RB.Top = TopP1;
            RB.Left = lTextLeft;
            RB.Checked = false;
            G1.Controls.Add(RB);

            TopP1 += lTopP1;
            L1 = new Label();
            L1.Text = "Konfigurationsdatei: ";
            L1.AutoSize = false;
            // Captions are 115 pixels wide (fdTopP1 - 5), and the text boxes start at 20 + 16 +
            // 120 = 156 inside the group, clear of the caption column.
            L1.Width = fdTopP1 - 5;
            L1.Tag = P5;
            L1.Top = TopP1;
            L1.Left = LeftP1 + radioB1T;
            G1.Controls.Add(L1);
            
            Tx2 = new TextBox();
            Tx2.Name = "PPADD_CFGFILE";
            // Filled only by the select button, which also fills the info box; choosing a file
            // does not switch the radio button.
            Tx2.ReadOnly = true;
            Tx2.Width = 250;
            Tx2.Tag = P5;
            Tx2.Top = TopP1;
            Tx2.Left = LeftP1 + radioB1T + fdTopP1;
            G1.Controls.Add(Tx2);
            panelC.Controls.Add(G1);

            B1 = new Button();
            B1.Name = "PPADD_CFGFILESELECT";
            B1.Text = "auswählen";
            B1.AutoSize = true;
            B1.Tag = P5;
            B1.Top = Tx2.Top - 2;
            // The button sits to the right of the 250-pixel file box, at 156 + 250 + 20 + 2 = 428.
            B1.Left = Tx2.Left + Tx2.Width + lTextLeft +2;
            B1.Click += new EventHandler(ContentButton_Click);
            G1.Controls.Add(B1);

            TopP1 += lTopP1;
            L1 = new Label();
            L1.Text = "Konfigurationsinfo: ";
            L1.AutoSize = false;
            L1.Width = fdTopP1 - 5;
            L1.Tag = P5;
            L1.Top = TopP1;
            L1.Left = LeftP1 + radioB1T;
            G1.Controls.Add(L1);
            
            Tx2 = new TextBox();
            Tx2.Name = "PPADD_CFGINFO";
            Tx2.ReadOnly = true;
            // The info box stretches to the group's width minus the left offset, cWidth - 20 - 32
            // - 120, which is 348 for a cWidth of 520.
            Tx2.Width = G1.Width - LeftP1 - radioB1T*2 - fdTopP1;
            Tx2.Tag = P5;
            Tx2.Top = TopP1;
            Tx2.Left = LeftP1 + radioB1T + fdTopP1;
            G1.Controls.Add(Tx2);
            // TopP1 still holds the inner row offset 100, so the note lands at 100 + 150 = 250,
            // below the group, which ends at 60 + 150 = 210.
            TopP1 += G1.Height;

            L1 = new Label();
            L1.Text = "Hinweise:\r\n\r\nVeränderungen in der Konfigurationsdatei oder die Erstellung neuer " +
                "Konfigurationsdateien sollte nur von Spezialisten vorgenommen werden.";
            L1.Text += "\r\n\r\nDie Auswahl einer unpassenden Konfigurationsdatei kann dazu führen, daß Teile der " +
                "Daten beim Import oder der späteren Anzeige nicht berücksichtigt werden.";
            L1.AutoSize = false;
            L1.Width = cWidth;
            L1.Height = 100;
            L1.Tag = P5;
            L1.Top = TopP1;
            L1.Left = LeftP1;
            panelC.Controls.Add(L1);

            #endregion
            #region Page 6
            int P6 = 6;
            Title[P6] = "Neue Prüfung anlegen";
            TitleText[P6] = "Datendateien für den Import auswählen";
            LeftP1 = leftM;
            TopP1 = topM;
            fdTopP1 = 60;
            lTopP1 = 25;
            lTextLeft = 20;
            radioB1T = 16;

            L1 = new Label();
            L1.Text = "Aus diesen Dateien werden die Daten der zu prüfenden Engagements entnommen. Wenn Sie keine Datendateien importieren, dann müssen Sie die geprüften Engagements manuell anlegen.";
            L1.AutoSize = false;
            L1.Width = cWidth;
            L1.Height = 40;
            L1.Tag = P6;
            L1.Top = TopP1;
            L1.Left = LeftP1;
            panelC.Controls.Add(L1);
            TopP1 += lTopP1 + 15;

            G1 = new GroupBox();
            G1.Text = "Importdateien festlegen";
            G1.AutoSize = false;
            G1.Width = cWidth;
            G1.Height = 200;
            G1.Tag = P6;
            G1.Top = TopP1;
            G1.Left = LeftP1;

            TopP1 = lTopP1;
            RB = new RadioButton();
            RB.Name = "PPADD_IMP1";
            RB.Text = "keine Dateien importieren";
            RB.AutoSize = true;
            RB.Width = cWidth;
            RB.Tag = P6;
            RB.Top = TopP1;
            RB.Left = lTextLeft;
            // No import is the default; the file list is used only when the second option is
            // checked.
            RB.Checked = true;
            G1.Controls.Add(RB);

            TopP1 += lTopP1;
            RB = new RadioButton();
            RB.Name = "PPADD_IMP2";
            RB.Text = "die nachfolgend angegebenen Dateien importieren";
            RB.AutoSize = true;
            RB.Width = cWidth;
            RB.Tag = P6;
            RB.Top = TopP1;
            RB.Left = lTextLeft;
            RB.Checked = false;
            G1.Controls.Add(RB);

            TopP1 += lTopP1;
            L1 = new Label();
            L1.Text = "Dateien: ";
            L1.AutoSize = false;
            L1.Width = fdTopP1 - 5;
            L1.Tag = P6;
            L1.Top = TopP1;
            L1.Left = lTextLeft + radioB1T;
            G1.Controls.Add(L1);

            ListBox LB1 = new ListBox();
            LB1.HorizontalScrollbar = true;
            // Sorted, so the files appear alphabetically rather than in the order they were added.
            // Extended multi-selection lets several entries be removed at once.
            LB1.Sorted = true;
            LB1.Name = "PPADD_IMPFILE";
            LB1.SelectionMode = SelectionMode.MultiExtended;
            LB1.Width = 300;
            LB1.Height = 100;
            LB1.Tag = P6;
            LB1.Top = TopP1;
            LB1.Left = lTextLeft + radioB1T + fdTopP1;
            G1.Controls.Add(LB1);

            B1 = new Button();
            B1.Name = "PPADD_IMPFILESELECT";
            B1.Text = "hinzufügen";
            B1.AutoSize = true;
            B1.Tag = P6;
            B1.Top = Tx2.Top;
            B1.Left = LB1.Left + LB1.Width + lTextLeft;
            B1.Click += new EventHandler(ContentButton_Click);
            G1.Controls.Add(B1);
            
            B1 = new Button();
            B1.Name = "PPADD_IMPFILEREMOVE";
            B1.Text = "entfernen";
            B1.AutoSize = true;
            B1.Tag = P6;
            B1.Top = Tx2.Top + lTopP1;
            B1.Left = LB1.Left + LB1.Width + lTextLeft;
            B1.Click += new EventHandler(ContentButton_Click);
            G1.Controls.Add(B1);
            
            panelC.Controls.Add(G1);
            TopP1 += G1.Height;
            L1 = new Label();
            L1.Text = "Hinweis:\r\n\r\n" +
"  - die Auswahl kann vor Beginn der Engagementprüfungen noch geändert werden\r\n" +
"  - der Aufbau der importierten Dateien muß in der gewählten Konfigurationsdatei beschrieben sein";
            L1.AutoSize = false;
            L1.Width = cWidth;
            L1.Height = 100;
            L1.Tag = P6;
            L1.Top = TopP1;
            L1.Left = LeftP1;
            panelC.Controls.Add(L1);
            #endregion

            #region Page 7
            int P7 = 7;
            Title[P7] = "Neue Prüfung anlegen";
            TitleText[P7] = "Zusammenfassung und Bestätigung";
            LeftP1 = leftM;
            TopP1 = topM;
            fdTopP1 = 60;
            lTopP1 = 25;
            lTextLeft = 20;
            radioB1T = lTextLeft + 60;
            // Marks page 7 as the last page, so DisplayContent labels OK "Fertig" and
            // ProcessContent calls Execute_PPAdd from it.
            IsLastPage[P7] = true;

            L1 = new Label();
            L1.Text = "Es wird eine neue Prüfung mit folgenden Eigenschaften angelegt:";
            L1.AutoSize = true;
            L1.Tag = P7;
            L1.Top = TopP1;
            L1.Left = LeftP1;
            panelC.Controls.Add(L1);
            TopP1 += lTopP1;

            DataGridView DG = new DataGridView();
            DG.Columns.Add("CA", "Attribut");
            DG.Columns.Add("CVAL", "Wert");
            DG.Columns["CA"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.TopLeft;
            // The attribute column gets a quarter of the width and the value column three
            // quarters: 130 and 390 for a cWidth of 520.
            DG.Columns["CA"].Width = cWidth / 4;
            DG.Columns["CVAL"].Width = cWidth * 3/ 4;
            DG.Name = "PPADD_SUMMARY";
            DG.Width = cWidth;
            DG.Height = 300;
            DG.ReadOnly = true;
            DG.Tag = P7;
            DG.Top = TopP1;
            DG.Left = LeftP1;
            DG.RowHeadersVisible = false;
            DG.AllowUserToAddRows = false;
            DG.AllowUserToDeleteRows = false;
            DG.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            // Rows grow with their content and cells wrap, so the multi-line values for checklists
            // and data files are shown in full.
            DG.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            DG.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            DG.AlternatingRowsDefaultCellStyle.BackColor = ApplicationData.AppData.ColorListAltRow;
            DG.RowsDefaultCellStyle.BackColor = ApplicationData.AppData.ColorListRow;
            DG.BackgroundColor = ApplicationData.AppData.ColorListViewBack;
            panelC.Controls.Add(DG);

            #endregion

        }

        /// <summary>
        /// Shared click handler for the select, add and remove buttons on pages 2 to 6; each one
        /// fills or edits the field next to it.
        /// </summary>
        private void ContentButton_Click(object sender, EventArgs e)
        {
            // The button's Name decides the action.
            Button B = (Button) sender;
            TextBox Tx;
            // The audit title from page 1 is used in the caption of every dialog.
            TextBox Tx2 = (TextBox)GetWizObject("PPADD_NAME");
            string s;
            LSelect L;
            OpenFileDialog openFileDialog = new OpenFileDialog();
            // Looked up even for buttons unrelated to import files; GetWizObject finds it inside
            // the page 6 group.
            ListBox LB1 = (ListBox)GetWizObject("PPADD_IMPFILE");
            
            #region lokale Variablen
            string wValue = "";
            #endregion


            switch (B.Name)
            {
                case "PPADD_AUDITORSELECT":
                    Tx = (TextBox) GetWizObject("PPADD_AUDITORLIST");
                    L = new LSelect();
                    L.lsTitle = "Prüfer für Prüfung '" + Tx2.Text + "' festlegen.";
                    L.lsHeader = "Wählen Sie die Prüfer für die Prüfung aus.\nNur diese Prüfer können Prüfungshandlungen vornehmen.";
                    L.lsColumns = "Benutzer-ID|Name";
                    // The dialog arrays are 0-based while AppUserList is used from index 1, hence
                    // the i + 1 below.
                    L.lsItems = new string[AppConfig.AppCfg.AppUserAnz];
                    L.lsResult = new bool[AppConfig.AppCfg.AppUserAnz];
                    L.lsDisabled = new bool[AppConfig.AppCfg.AppUserAnz];
                    L.lsSingleSelect = false;

                    // Wrapping the list in semicolons lets each ID be matched as ";ID;", so only
                    // whole entries count. For the text "U1;U12", user U1 is found through ";U1;"
                    // but user U2 is not.
                    s = ";" + Tx.Text + ";";

                    for (int i = 0; i < AppConfig.AppCfg.AppUserAnz; i++)
                    {
                        L.lsItems[i] = AppConfig.AppCfg.AppUserList[i + 1].UserID + "|" + AppConfig.AppCfg.AppUserList[i + 1].Name;
                        L.lsResult[i] = (s.IndexOf(";" + AppConfig.AppCfg.AppUserList[i + 1].UserID + ";", StringComparison.OrdinalIgnoreCase) != -1);
                    }
                    L.ShowDialog();

                    // If lsResult is still set after the dialog, the ticked users replace the
                    // list. Ticks for U1 and U3 build "U1;U3;", which is trimmed to "U1;U3"; no
                    // ticks give an empty list.
                    if (L.lsResult != null)
                    {
                        wValue = "";
                        for (int i = 0; i < AppConfig.AppCfg.AppUserAnz; i++)
                            if (L.lsResult[i]) wValue += AppConfig.AppCfg.AppUserList[i + 1].UserID + ";";
                        Tx.Text = wValue.Trim(';');
                    }
                    break;

                case "PPADD_RAUDITORSELECT":
                    // Same flow as the auditor selection, but it writes the reader list on page 3.
                    Tx = (TextBox)GetWizObject("PPADD_RAUDITORLIST");
                    L = new LSelect();
                    L.lsTitle = "Prüfer mit Leseberechtigung für Prüfung '" + Tx2.Text + "' festlegen.";
                    L.lsHeader = "Diese Prüfer können die Daten der Prüfung einsehen, aber keine Prüfungshandlungen vornehmen.";
                    L.lsColumns = "Benutzer-ID|Name";
                    L.lsItems = new string[AppConfig.AppCfg.AppUserAnz];
                    L.lsResult = new bool[AppConfig.AppCfg.AppUserAnz];
                    L.lsDisabled = new bool[AppConfig.AppCfg.AppUserAnz];
                    L.lsSingleSelect = false;

                    s = ";" + Tx.Text + ";";

                    for (int i = 0; i < AppConfig.AppCfg.AppUserAnz; i++)
                    {
                        L.lsItems[i] = AppConfig.AppCfg.AppUserList[i + 1].UserID + "|" + AppConfig.AppCfg.AppUserList[i + 1].Name;
                        L.lsResult[i] = (s.IndexOf(";" + AppConfig.AppCfg.AppUserList[i + 1].UserID + ";", StringComparison.OrdinalIgnoreCase) != -1);
                    }
                    L.ShowDialog();

                    if (L.lsResult != null)
                    {
                        wValue = "";
                        for (int i = 0; i < AppConfig.AppCfg.AppUserAnz; i++)
                            if (L.lsResult[i]) wValue += AppConfig.AppCfg.AppUserList[i + 1].UserID + ";";
                        Tx.Text = wValue.Trim(';');
                    }
                    break;

                case "PPADD_CHKLISTSELECT":
                    TextBox Tx3 = (TextBox)GetWizObject("PPADD_CHKLIST");
                    L = new LSelect();
                    L.lsTitle = "Checklisten für Prüfung '" + Tx2.Text + "' festlegen.";
                    L.lsHeader = "Die gewählten Checklisten werden zur Prüfungscheckliste zusammengefaßt.";
                    L.lsColumns = "Dateiname|Fragen|letzte Änderung|Bezeichnung";

                    ChkListMgmt L1 = new ChkListMgmt();
                    // Reads the checklist files found in the checklist directory; ChkListAnz and
                    // ChkListInfo then describe them, one dialog row each.
                    L1.GetChkListInfo(Context.RunContext.ChkListVz);

                    L.lsItems = new string[L1.ChkListAnz];
                    L.lsResult = new bool[L1.ChkListAnz];
                    // No checklist entries are disabled, unlike the user lists, which pass an
                    // all-false array.
                    L.lsDisabled = null;
                    L.lsSingleSelect = false;

                    s = ";" + Tx3.Text + ";";

                    for (int i = 0; i < L1.ChkListAnz; i++)
                    {
                        // Four columns separated by "|", matching lsColumns: file name, question
                        // count, last change and description.
                        L.lsItems[i] = L1.ChkListInfo[i].FileName + "|" + L1.ChkListInfo[i].QAnz.ToString() + "|" + L1.ChkListInfo[i].DateModified + "|" + L1.ChkListInfo[i].Comment;
                        L.lsResult[i] = (s.IndexOf(";" + L1.ChkListInfo[i].FileName + ";", StringComparison.OrdinalIgnoreCase) != -1);
                    }
                    L.ShowDialog();

                    if (L.lsResult != null)
                    {
                        string wV = "";
                        for (int i = 0; i < L1.ChkListAnz; i++)
                            if (L.lsResult[i]) wV += L1.ChkListInfo[i].FileName + ";";
                        // Only file names are stored; Execute_PPAdd combines them with the
                        // checklist directory when copying.
                        Tx3.Text = wV.Trim(';');
                    }
                    break;

                case "PPADD_CFGFILESELECT":
                    TextBox Txc = (TextBox)GetWizObject("PPADD_CFGFILE");
                    string f = Txc.Text;

                    openFileDialog.CheckFileExists = true;
                    openFileDialog.DefaultExt = "*.cfg";
                    openFileDialog.FileName = f;
                    // The dialog opens in the working directory when no file has been chosen yet,
                    // otherwise in the folder of the current choice.
                    openFileDialog.InitialDirectory = (f == "" ? Context.RunContext.WorkVz : Path.GetDirectoryName(f));
                    openFileDialog.Filter = Context.RunContext.ProgName + " Konfigurationsdateien (*.cfg)|*.cfg";
                    openFileDialog.FilterIndex = 0;
                    openFileDialog.Multiselect = false;
                    openFileDialog.Title = "Konfigurationsdatei für Prüfung '" + Tx2.Text + "' auswählen.";
                    DialogResult dR = openFileDialog.ShowDialog();
                    if (dR == System.Windows.Forms.DialogResult.OK)
                    {
                        Txc.Text = openFileDialog.FileName;
                        TextBox Txci = (TextBox)GetWizObject("PPADD_CFGINFO");
                        String iText = rkData.rkDaten.GetCfgFileInfo(openFileDialog.FileName);
                        // An empty string from GetCfgFileInfo is shown as a missing-info or
                        // wrong-format hint; the file stays selected either way.
                        Txci.Text = (iText == "" ? "Info fehlt oder falsches Dateiformat" : iText);
                    }
                    break;

                case "PPADD_IMPFILESELECT":
                    // Starts in the user's default import folder when that setting can be read;
                    // any exception is ignored and the dialog keeps its own start folder.
                    try{openFileDialog.InitialDirectory = AppConfig.AppCfg.GetSingleEntry("UserSettings", "DefaultImportDir", true, false, true, "");}catch{}
                    openFileDialog.CheckFileExists = true;
                    openFileDialog.DefaultExt = "*.txt";
                    openFileDialog.FileName = "";
                    openFileDialog.Filter = Context.RunContext.ProgName + " Importdaten (*.txt;*.csv)|*.txt;*.csv|Alle Dateien (*.*)|*.*";
                    openFileDialog.FilterIndex = 0;
                    openFileDialog.Multiselect = true;
                    openFileDialog.Title = "Importdateien für Prüfung '" + Tx2.Text + "' auswählen.";
                    dR = openFileDialog.ShowDialog();
                    if (dR == System.Windows.Forms.DialogResult.OK)
                    {
                        for (int i = 0; i < openFileDialog.FileNames.Length; i++)
                        {
                            // bIsInList stays true only when no existing entry equals this file,
                            // ignoring case. The file is added only then, and only when
                            // IsImportFile accepts it, so picking the same file twice adds it
                            // once.
                            bool bIsInList = true;
                            for (int ii=0; ii < LB1.Items.Count; ii++)
                                if (String.Compare(LB1.Items[ii].ToString(), openFileDialog.FileNames[i], true) == 0)
                                    bIsInList = false;
                            if (bIsInList && rkData.rkDaten.IsImportFile(openFileDialog.FileNames[i]))
                                LB1.Items.Add(openFileDialog.FileNames[i]);
                        }
                    }
                    break;

                case "PPADD_IMPFILEREMOVE":
                    if (LB1.SelectedItems.Count > 0)
                    {
                        // Only Yes removes anything; No and Cancel both leave the list unchanged.
                        DialogResult dRes = MessageBox.Show("Markierte Dateien aus der Importliste entfernen?", "Dateien entfernen", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                        if (dRes == DialogResult.Yes)
                        {
                            // Items are removed one at a time through SelectedItems[0] until
                            // nothing is selected, because each removal changes the selection
                            // collection.
                            while (LB1.SelectedItems.Count > 0)
                                LB1.Items.Remove(LB1.SelectedItems[0]);
                        }
                        
                    }
                    break;
            }
        }
        #endregion


        #region Utility
        /// <summary>
        /// Finds a wizard control by name, ignoring case, among panelC's direct children and one
        /// level inside each GroupBox; that is where the radio buttons and lists of pages 2, 3, 5
        /// and 6 live. Deeper nesting and subclasses of GroupBox are not searched. It returns null
        /// when nothing matches, and callers cast the result directly.
        /// </summary>
        public Object GetWizObject(string ObjName)
        {
            foreach (Control C in panelC.Controls)
                if (C.Name != null)
                {
                    if (string.Compare(C.Name, ObjName, true) == 0) return C;
                    if (C.GetType() == typeof(GroupBox))
                    {
                        foreach (Control C1 in C.Controls)
                            if (String.Compare(C1.Name, ObjName, true) == 0) return C1;
                    }
                }
            return null;
        }



        #endregion


        #region PPAdd specific content

        /// <summary>
        /// Refills the page 7 grid with the nine rows in the order listed below. Auditors, readers,
        /// configuration and data files are derived from the radio buttons in the same way as in
        /// Execute_PPAdd, so both derivations must be changed together, or the summary will not
        /// match what is saved.
        /// </summary>
        public void Summary_PPAdd()
        {
            //  0 Nr
            //  1 Name
            //  2 Standort (Device)
            //  3 Kommentar
            //  4 Prüfer
            //  5 Lesen
            //  6 Checklisten
            //  7 Konfigurationsdatei
            //  8 Importdatendateien

            DataGridView DG = (DataGridView)GetWizObject("PPADD_SUMMARY");
            // Cleared first, because this runs every time page 6 is left.
            DG.Rows.Clear();
            int rowAnz = 0;
            DG.Rows.Add(1);
            DG.Rows[rowAnz].Cells["CA"].Value = "Nr";
            DG.Rows[rowAnz].Cells["CVAL"].Value = ((TextBox)panelC.Controls["PPADD_NR"]).Text;
            rowAnz++;
            DG.Rows.Add(1);
            DG.Rows[rowAnz].Cells["CA"].Value = "Name";
            DG.Rows[rowAnz].Cells["CVAL"].Value = ((TextBox)panelC.Controls["PPADD_NAME"]).Text;
            rowAnz++;
            DG.Rows.Add(1);
            DG.Rows[rowAnz].Cells["CA"].Value = "Standort";
            DG.Rows[rowAnz].Cells["CVAL"].Value = ((TextBox)panelC.Controls["PPADD_STANDORT"]).Text;
            rowAnz++;
            DG.Rows.Add(1);
            DG.Rows[rowAnz].Cells["CA"].Value = "Kommentar";
            DG.Rows[rowAnz].Cells["CVAL"].Value = ((TextBox)panelC.Controls["PPADD_COMMENT"]).Text;
            rowAnz++;
            DG.Rows.Add(1);
            DG.Rows[rowAnz].Cells["CA"].Value = "Prüfer";
            string allUser = "";
            string thisUsers = "";
            // Collects every user ID behind a leading ";", which Substring(1) removes: users U1
            // and U2 give ";U1;U2" and then "U1;U2".
            for (int i = 1; i <= AppConfig.AppCfg.AppUserAnz; i++) allUser += ";" + AppConfig.AppCfg.AppUserList[i].UserID;
            if (((RadioButton)GetWizObject("PPADD_AUDITOR1")).Checked) thisUsers = (allUser == "" ? "" : allUser.Substring(1));
            // The current user's ID is taken from AppUserList at CurrentUserNr.
            if (((RadioButton)GetWizObject("PPADD_AUDITOR2")).Checked) thisUsers = AppConfig.AppCfg.AppUserList[AppConfig.AppCfg.CurrentUserNr].UserID;
            if (((RadioButton)GetWizObject("PPADD_AUDITOR3")).Checked) thisUsers = ((TextBox)GetWizObject("PPADD_AUDITORLIST")).Text;
            DG.Rows[rowAnz].Cells["CVAL"].Value = thisUsers;
            rowAnz++;

            DG.Rows.Add(1);
            DG.Rows[rowAnz].Cells["CA"].Value = "Leseberechtigte";
            string readUsers = "";
            // For "all users", the readers are the users whose ID does not occur in the auditor
            // string, found by a plain substring search. Auditors "U1" with users U1, U2 and U3
            // give "U2;U3".
            for (int i = 1; i <= AppConfig.AppCfg.AppUserAnz; i++)
                if (thisUsers.IndexOf(AppConfig.AppCfg.AppUserList[i].UserID) == -1)
                    readUsers += ";" + AppConfig.AppCfg.AppUserList[i].UserID;
            if (((RadioButton)GetWizObject("PPADD_RAUDITOR1")).Checked) DG.Rows[rowAnz].Cells["CVAL"].Value = (readUsers == "" ? "" : readUsers.Substring(1));
            if (((RadioButton)GetWizObject("PPADD_RAUDITOR2")).Checked) DG.Rows[rowAnz].Cells["CVAL"].Value = "";
            if (((RadioButton)GetWizObject("PPADD_RAUDITOR3")).Checked) DG.Rows[rowAnz].Cells["CVAL"].Value = ((TextBox)GetWizObject("PPADD_RAUDITORLIST")).Text;
            rowAnz++;

            DG.Rows.Add(1);
            DG.Rows[rowAnz].Cells["CA"].Value = "Checklisten";
            // Semicolons become line breaks, so each checklist appears on its own line.
            DG.Rows[rowAnz].Cells["CVAL"].Value = ((TextBox)GetWizObject("PPADD_CHKLIST")).Text.Replace(";", "\r\n");
            rowAnz++;

            DG.Rows.Add(1);
            DG.Rows[rowAnz].Cells["CA"].Value = "Konfigurationsdatei";
            // The standard choice is shown as the word "Standard" rather than as a path.
            if (((RadioButton)GetWizObject("PPADD_CFG1")).Checked) DG.Rows[rowAnz].Cells["CVAL"].Value = "Standard";
            if (((RadioButton)GetWizObject("PPADD_CFG2")).Checked) DG.Rows[rowAnz].Cells["CVAL"].Value = ((TextBox)GetWizObject("PPADD_CFGFILE")).Text;
            rowAnz++;

            DG.Rows.Add(1);
            DG.Rows[rowAnz].Cells["CA"].Value = "Datendateien";
            string impFiles = "";
            ListBox listB = (ListBox)GetWizObject("PPADD_IMPFILE");
            // All listed files are collected even when no import is chosen, but the text is shown
            // only for the second option.
            for (int i = 0; i < listB.Items.Count; i++) impFiles += ";" + listB.Items[i].ToString();
            if (((RadioButton)GetWizObject("PPADD_IMP1")).Checked) DG.Rows[rowAnz].Cells["CVAL"].Value = "";
            if (((RadioButton)GetWizObject("PPADD_IMP2")).Checked) DG.Rows[rowAnz].Cells["CVAL"].Value = 
                (impFiles == "" ? "" : impFiles.Substring(1).Replace(";", "\r\n"));

        }

        /// <summary>
        /// Creates the new audit from the wizard inputs and returns 0, 1 or 2 as listed below. A
        /// failure to create the folder returns 2 before anything is added. Later copy failures
        /// only set 1 and the remaining steps continue, and any other exception inside the outer
        /// try gives 2.
        /// </summary>
        public int Execute_PPAdd()
        {
            //   0: alles ok
            //   1: Prüfung angelegt, aber fehlende Dateien
            //   2: Prüfung konnte nicht angelegt werden
            int result = 0;

            PListe L = new PListe();
            // Shows progress in the header and lets pending messages run, so the text is painted
            // before the blocking file work starts.
            labelTitleText.Text = "Prüfung wird angelegt...";
            Application.DoEvents();

            string ppName, ppNr, ppPath, ppStandort, ppComment;
            string allUser, thisUsers, readUsers;
            ppName = ((TextBox)panelC.Controls["PPADD_NAME"]).Text;
            ppNr = ((TextBox)panelC.Controls["PPADD_NR"]).Text;
            ppStandort = ((TextBox)panelC.Controls["PPADD_STANDORT"]).Text;
            ppComment = ((TextBox)panelC.Controls["PPADD_COMMENT"]).Text;
            // The audit lives in the working directory under "_" + number, so number A1 gives the
            // folder _A1; this is why page 1 rejects characters that are invalid in file names.
            ppPath = Path.Combine(Context.RunContext.WorkVz, "_" + ppNr);

            try
            {
                try
                {
                    Directory.CreateDirectory(ppPath);
                }
                catch
                {
                    MessageBox.Show("Das Prüfungsverzeichnis '" + ppPath + "' konnte nicht angelegt werden.", "Fehler");
                    return 2;
                }

                // The new entry is appended at index ppCount + 1, which keeps ppList used from 1
                // to ppCount. From here on, an exception caught below still leaves the entry in
                // the list.
                rkData.rkDaten.ppCount++;
                rkData.rkDaten.ppList[rkData.rkDaten.ppCount] = new PrüfProjekt(ppNr, ppName);


                #region allgemeine Daten der Prüfung
                rkData.rkDaten.ppList[rkData.rkDaten.ppCount].Standort = ppStandort;
                rkData.rkDaten.ppList[rkData.rkDaten.ppCount].Desc = ppComment;
                rkData.rkDaten.ppList[rkData.rkDaten.ppCount].StartDate = DateTime.Now;
                rkData.rkDaten.ppList[rkData.rkDaten.ppCount].StartAudit = DateTime.MinValue;
                rkData.rkDaten.ppList[rkData.rkDaten.ppCount].FinishedDate = DateTime.MinValue;
                rkData.rkDaten.ppList[rkData.rkDaten.ppCount].IsModified = 1;
                rkData.rkDaten.ppList[rkData.rkDaten.ppCount].Path = ppPath;
                // A new audit starts with status 20, its audit start and finish dates set to
                // DateTime.MinValue, and IsModified set to 1.
                rkData.rkDaten.ppList[rkData.rkDaten.ppCount].Status = 20;
                #endregion

                #region Prüfer + Leser
                allUser = "";
                thisUsers = "";
                for (int i = 1; i <= AppConfig.AppCfg.AppUserAnz; i++) allUser += ";" + AppConfig.AppCfg.AppUserList[i].UserID;
                // Same derivation as in Summary_PPAdd, so the saved users match the summary page.
                if (((RadioButton)GetWizObject("PPADD_AUDITOR1")).Checked) thisUsers = (allUser == "" ? "" : allUser.Substring(1));
                if (((RadioButton)GetWizObject("PPADD_AUDITOR2")).Checked) thisUsers = AppConfig.AppCfg.AppUserList[AppConfig.AppCfg.CurrentUserNr].UserID;
                if (((RadioButton)GetWizObject("PPADD_AUDITOR3")).Checked) thisUsers = ((TextBox)GetWizObject("PPADD_AUDITORLIST")).Text;
                rkData.rkDaten.ppList[rkData.rkDaten.ppCount].Users = thisUsers;

                readUsers = "";
                for (int i = 1; i <= AppConfig.AppCfg.AppUserAnz; i++)
                    if (thisUsers.IndexOf(AppConfig.AppCfg.AppUserList[i].UserID) == -1)
                        readUsers += ";" + AppConfig.AppCfg.AppUserList[i].UserID;
                // Only one of the three reader options can be checked. With RAUDITOR1, users
                // already listed as auditors are left out.
                if (((RadioButton)GetWizObject("PPADD_RAUDITOR1")).Checked) rkData.rkDaten.ppList[rkData.rkDaten.ppCount].Readers = (readUsers == "" ? "" : readUsers.Substring(1));
                if (((RadioButton)GetWizObject("PPADD_RAUDITOR2")).Checked) rkData.rkDaten.ppList[rkData.rkDaten.ppCount].Readers = "";
                if (((RadioButton)GetWizObject("PPADD_RAUDITOR3")).Checked) rkData.rkDaten.ppList[rkData.rkDaten.ppCount].Readers = ((TextBox)GetWizObject("PPADD_RAUDITORLIST")).Text;
                #endregion

                #region Checklisten
                //--------- Checklisten
                string ckUsed = ((TextBox)GetWizObject("PPADD_CHKLIST")).Text;
                // Empty entries are dropped, so an empty checklist text copies nothing.
                string[] ckI = ckUsed.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                // Checklists and import data both go into the ImportDaten subfolder of the audit.
                string ckPath = Path.Combine(ppPath, "ImportDaten");
                string ckDir = Context.RunContext.ChkListVz;

                //Checklisten in Prüfungs-Unterverzeichnis kopieren
                if (!Directory.Exists(ckPath))
                {
                    try
                    {
                        Directory.CreateDirectory(ckPath);
                    }
                    catch
                    {
                        MessageBox.Show("Das Importverzeichnis '" + ckPath + "' konnte nicht angelegt werden.", "Fehler");
                        result = 1;
                    }
                }
                
                // Checked again because creating the folder may have failed. In that case no
                // checklist or import file is copied and the result is 1.
                if (Directory.Exists(ckPath))
                {
                    for (int i = 0; i < ckI.Length; i++)
                    {
                        try
                        {
                            // Each file overwrites any existing copy. A failed copy shows its
                            // source and target and sets the result to 1, then the next file is
                            // tried.
                            File.Copy(Path.Combine(ckDir, ckI[i]), Path.Combine(ckPath, Path.GetFileName(ckI[i])), true);
                        }
                        catch
                        {
                            MessageBox.Show("Die Checklistendatei '" + Path.Combine(ckDir, ckI[i]) + "' konnte nicht nach '" +
                               Path.Combine(ckPath, Path.GetFileName(ckI[i])) + "' kopiert werden", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            result = 1;
                        }
                    }
                }
                #endregion

                #region Konfigurationsdatei
                // Copied under the fixed name Context.RunContext.CFGFILENAME, whatever the source
                // file is called. If the second option is checked but no file was chosen, the path
                // is empty, the copy throws and the result becomes 1.
                string ckCfgFile = ApplicationData.AppData.CfgFileName;
                if (((RadioButton)GetWizObject("PPADD_CFG2")).Checked)
                    ckCfgFile = ((TextBox)GetWizObject("PPADD_CFGFILE")).Text;
                try
                {
                   File.Copy(ckCfgFile, Path.Combine(ppPath, Context.RunContext.CFGFILENAME), true);
                }
                catch
                {
                    MessageBox.Show("Die Konfigurationsdatei '" + ckCfgFile + "' konnte nicht nach '" +
                            Path.Combine(ppPath, Context.RunContext.CFGFILENAME) + "'kopiert werden", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    result = 1;        
                }
                #endregion

                #region Importdaten
                if (Directory.Exists(ckPath))
                    if (((RadioButton)GetWizObject("PPADD_IMP2")).Checked)
                    {
                        ListBox LBx = (ListBox)GetWizObject("PPADD_IMPFILE");
                        for (int i = 0; i < LBx.Items.Count; i++)
                        {
                            string impD = LBx.Items[i].ToString();
                            try
                            {
                                // The wait cursor is set before each copy and reset on error, so
                                // the message box shows a normal cursor; it is reset once more
                                // after the loop.
                                this.Cursor = Cursors.WaitCursor;
                                File.Copy(impD, Path.Combine(ckPath, Path.GetFileName(impD)), true);
                            }
                            catch
                            {
                                this.Cursor = Cursors.Default;
                                MessageBox.Show("Die Importdatendatei '" + impD + "' konnte nicht nach '" + Path.Combine(ckPath, Path.GetFileName(impD)) +
                                   "' kopiert werden", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                result = 1;
                            }
                        }
                    }
                #endregion

                this.Cursor = Cursors.Default;

                #region persönliche Vorgaben
                // Seven personal defaults from the user settings go into SettingsList slots 0 to
                // 6. The slots do not follow the line order: ChkLevel goes to 3, ChkTarget to 4,
                // ChkTxt to 5 and AllTxt to 6.
                rkData.rkDaten.ppList[rkData.rkDaten.ppCount].SettingsList[0] = AppConfig.AppCfg.GetSingleEntry("UserSettings", "ChkEng", false, false, false, "");
                rkData.rkDaten.ppList[rkData.rkDaten.ppCount].SettingsList[1] = AppConfig.AppCfg.GetSingleEntry("UserSettings", "ChkEng2", false, false, false, "");
                rkData.rkDaten.ppList[rkData.rkDaten.ppCount].SettingsList[2] = AppConfig.AppCfg.GetSingleEntry("UserSettings", "ChkEng3", false, false, false, "");
                rkData.rkDaten.ppList[rkData.rkDaten.ppCount].SettingsList[5] = AppConfig.AppCfg.GetSingleEntry("UserSettings", "ChkTxt", false, false, false, "");
                rkData.rkDaten.ppList[rkData.rkDaten.ppCount].SettingsList[6] = AppConfig.AppCfg.GetSingleEntry("UserSettings", "AllTxt", false, false, false, "");
                rkData.rkDaten.ppList[rkData.rkDaten.ppCount].SettingsList[3] = AppConfig.AppCfg.GetSingleEntry("UserSettings", "ChkLevel", false, false, false, "");
                rkData.rkDaten.ppList[rkData.rkDaten.ppCount].SettingsList[4] = AppConfig.AppCfg.GetSingleEntry("UserSettings", "ChkTarget", false, false, false, "");
                #endregion

                // Saves the updated audit list and logs the creation; this is reached even when
                // the result is 1.
                L.WritePPList();
                Context.RunContext.LogOp("Neue Prüfung angelegt: '" + ppName + "'");

            }
            catch (Exception E)
            {
                MessageBox.Show("Fehler bei Anlegen der Prüfung:\r\n" + E.Message, "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Any other exception, including one from WritePPList, is reported and gives the
                // result 2.
                result = 2;
            }

            // Clears the progress text again before returning.
            labelTitleText.Text = "";
            Application.DoEvents();

            return result;

        }

        #endregion

        /// <summary>
        /// The wizard closes first, and then the tutorial for the main window opens.
        /// </summary>
        private void buttonHelp_Click(object sender, EventArgs e)
        {
            Close();
            AppConfig.AppCfg.ShowTutorial("Main", "Hauptfenster", false);
        }
    }



}
