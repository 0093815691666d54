/*
 * Builds a small audit in memory under a fresh temp folder and opens it as the main window does.
 * It has one auditor, one panel, two engagements and two checklist questions. The tests then
 * exercise the audit window: checklist answers and dependent questions, engagement and overall
 * texts with their version history, spell check, text blocks, links, attachments, locks, tables
 * and panel rebuilds. OpenAudit and CloseAudit are shared with AuditObjectsTests. They swap the
 * ini file and the work folder in static application state and put them back afterwards. Controls
 * are driven by calling their protected On methods by reflection, and Modal answers dialogs from a
 * timer. Results are checked in rkData and in the saved, decrypted files.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Windows.Forms;
using TXTextControl;
using Xunit;

using PRILARIX.RK.Context;
using PRILARIX.RK.Data;

namespace PRILARIX.RK.Tests
{
    /// <summary>
    /// The audit window as the main window opens it (MDIParent.opAudit) for an audit in memory.
    /// </summary>
    public class AuditWindowTests : IDisposable
    {
        /// <summary>
        /// Set when a test calls OpenAudit; Dispose closes the audit only if dir was set.
        /// </summary>
        private string dir;
        private MDIParent main;
        /// <summary>
        /// Static because OpenAudit and CloseAudit are static and used by both test classes. A
        /// second OpenAudit before CloseAudit would overwrite the saved values.
        /// </summary>
        private static string oldIni, oldWorkVz;

        /// <summary>
        /// Audit "T1" in a new temp folder dir, opened by user pr1 through MDIParent.opAudit: two engagements
        /// assigned to pr1 and one checklist topic "Kredit" with two questions about engagements; engagement 2
        /// answered "ja" to the first. CloseAudit undoes it.
        /// </summary>
        internal static Audit OpenAudit(out MDIParent main, out string dir) => OpenAudit(out main, out dir, null);

        /// <summary>As OpenAudit, with more set up on the audit in memory before the window opens.</summary>
        internal static Audit OpenAudit(out MDIParent main, out string dir, Action more)
        {
            // A GUID-named folder keeps each test's audit files apart; CloseAudit deletes it
            // recursively.
            dir = Path.Combine(Path.GetTempPath(), "rk_aw_" + Guid.NewGuid().ToString("N"));
            oldIni = ApplicationData.AppData.IniFileName;
            oldWorkVz = RunContext.WorkVz;
            // The main window reads the user settings from this ini and takes MasterDir as its work folder.
            Directory.CreateDirectory(Path.Combine(dir, "Benutzerdaten"));
            ApplicationData.AppData.IniFileName = Path.Combine(dir, "rk.ini");
            // The ini file holds only MasterDir, so the main window uses the temp folder as its
            // work folder.
            File.WriteAllText(ApplicationData.AppData.IniFileName, "[UserSettings]\r\nMasterDir=" + dir + "\r\n");
            AppConfig.AppCfg.ReadHelpResources();
            rkData.rkDaten.CurrentPP = 0; // no audit of an earlier test while the main window opens
            main = new MDIParent();
            RunContext.MDIMain = main;
            // Show and DoEvents let the main window finish loading before the audit state is set
            // up.
            main.Show();
            Application.DoEvents();
            // Order matters: SetUpAudit builds the defaults, more changes them, and opAudit reads
            // the result. Changes made in more are therefore what the window shows.
            SetUpAudit(dir);
            more?.Invoke();
            main.opAudit();
            Application.DoEvents();
            // opAudit registers the window it opened in RunContext.MDIAudit, and that window is
            // returned.
            return RunContext.MDIAudit;
        }

        private static void SetUpAudit(string dir)
        {
            AppConfig c = AppConfig.AppCfg;
            // User lists are 1-based; slot 1 is the only user and also the current user.
            c.AppUserList[1] = new AppUser("pr1", "Paula Prüfer");
            c.AppUserAnz = 1;
            c.CurrentUserNr = 1;
            // One panel, ALLG, at slot 1; slot 0 stays null like the other 1-based lists.
            c.AuditPanelList = new AuditPanel[] { null, new AuditPanel("ALLG", 1) { ButtonName = "Allgemein", EntryTag = new string[0], EntryVal = new string[0] } };
            c.AuditPanelAnz = 1;
            // Level 0 (the audit node) shows no panel, and level 1 (engagements) shows one panel,
            // panel 1. Index 0 of the display array is unused.
            c.AuditDisplayPanelAnz[0] = 0;
            c.AuditDisplayPanelAnz[1] = 1;
            c.AuditDisplayPanel[1] = new int[] { 0, 1 };
            rkData d = rkData.rkDaten;
            d.ppList = new PrüfProjekt[] { null, new PrüfProjekt("T1", "Testprüfung") { Path = dir, Users = "pr1", AccessMode = 1 } };
            // Settings entry 5 lists the engagement text topics. A value with ";" makes several
            // topics (see the braces test).
            d.ppList[1].SettingsList[5] = "Bericht";
            d.ppCount = 1;
            d.CurrentPP = 1;
            d.CurrentWorkMode = ClWorkModes.Online;
            d.ChkTopicAnz = 1;
            d.ChkTopicList = new string[] { "", "Kredit" };
            d.ChkSubTopicList = new string[] { "", "" };
            d.ChkSubTopicState = new string[] { "", "" };
            d.ChkItemAnz = 2;
            // Both questions belong to topic 1, "Kredit", and have no attributes.
            d.ChkItemList = new CheckListItem[] { null, new CheckListItem { Text = "Frage 1", TopicNr = 1, AttribList = new string[0] },
                                                        new CheckListItem { Text = "Frage 2", TopicNr = 1, AttribList = new string[0] } };
            d.ChkAttribList = new string[0];
            d.ChkListDisplayObj = new int[] { 0, 1, 1, 1, 1, 1, 1 };
            // Only the engagement level has one data column; the other levels have none.
            d.objDataColAnz = new int[] { 0, 1, 0, 0, 0, 0 };
            // Arrays for six object levels, of which only level 1 holds objects: two engagements
            // in slots 1 and 2.
            d.rkObjAnz = new int[6];
            d.rkObjAnz[1] = 2;
            d.rkObjList = new rkObj[6][];
            d.rkObjList[1] = new rkObj[3];
            d.rkWEList = new rkWE[3];
            for (int i = 1; i <= 2; i++)
            {
                d.rkObjList[1][i] = new rkObj("W" + i, 1) { DisplayName = "Kunde " + i };
                // Each engagement gets two empty answers in slots 1 and 2, matching the two
                // questions.
                d.rkWEList[i] = new rkWE { Zuordnung = "pr1", AttachmentList = new List<Attachment>(), chkListAns = new[] { null, new CheckListAnswer(), new CheckListAnswer() } };
                d.rkWEList[i].BText = new string[] { RunContext.text2rtf("Bericht zu Kunde " + i) };
                // The undo history starts with one entry of the form time + "|" + text, which is
                // the older version the Ctrl+Z tests go back to.
                d.rkWEList[i].BTextUndo = new[] { new List<string> { DateTime.Now + "|" + d.rkWEList[i].BText[0] } };
            }
            // Engagement 2 answers question 1 with ja (jni 1), and nothing else is answered.
            d.rkObjList[1][2].chkListAns[1].jni = 1;
        }

        internal static void CloseAudit(MDIParent main, string dir)
        {
            // A test may already have closed the audit window, so it is closed only if still
            // registered.
            if (RunContext.MDIAudit != null) RunContext.MDIAudit.Close();
            main?.Dispose();
            RunContext.MDIMain = null;
            RunContext.MDIAudit = null;
            RunContext.WorkVz = oldWorkVz;
            ApplicationData.AppData.IniFileName = oldIni;
            // With no current audit, the next test's main window opens without picking up this
            // one.
            rkData.rkDaten.CurrentPP = 0;
            rkData.rkDaten.LinksDisplayMode = false;
            // Removes the temp folder with every file the test wrote.
            Directory.Delete(dir, true);
        }

        public void Dispose()
        {
            if (dir != null) CloseAudit(main, dir);
        }

        internal static T Ctl<T>(Form f, string name) where T : Control
        {
            // Searches all nested controls; a missing name throws on the empty result.
            return (T)f.Controls.Find(name, true)[0];
        }

        private static ToolStripItem Item(Control c, string name) =>
            c.Controls.Cast<Control>().Select(x => x is ToolStrip t && t.Items.ContainsKey(name) ? t.Items[name] : Item(x, name)).FirstOrDefault(i => i != null);

        // Calls the (protected or private) method name of o with args, as its control or event does.
        private static void Call(object o, string name, params object[] args)
        {
            // The exception from inside the called method is rethrown with its own stack trace, so
            // a failing assertion or error shows as itself rather than as
            // TargetInvocationException.
            try { o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(o, args); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
        }

        private readonly List<string> messages = new List<string>();

        // Runs open while a timer answers message boxes with Yes (their titles go to messages) and hands
        // the first shown modal form of type T to act, closing it and any later one.
        private void Modal<T>(Action open, Action<T> act = null) where T : Form
        {
            ExceptionDispatchInfo err = null;
            // Without an action, every modal form of type T is simply closed. Modal<Form> with no
            // action thus only answers message boxes and records their titles.
            bool done = act == null;
            using (Timer t = new Timer { Interval = 50 })
            {
                // Only visible modal forms are handled. Non-modal windows such as the table view
                // stay open for the test to find itself.
                t.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(x => x.Visible && x.Modal).ToList())
                        if (f.GetType().Name == "MessageBoxForm") { messages.Add(f.Text); f.DialogResult = DialogResult.Yes; }
                        else if (done && f is T) f.Close();
                        else if (f is T tf)
                        {
                            done = true;
                            // An exception thrown from the action inside the timer tick would end
                            // up in the message loop. It is captured instead and rethrown after
                            // open returns.
                            try { act(tf); } catch (Exception x) { err = ExceptionDispatchInfo.Capture(x); }
                            // If the action did not close the form itself, the form is closed so
                            // that open can return.
                            if (!f.IsDisposed && f.Visible) f.Close();
                        }
                };
                t.Start();
                open();
            }
            err?.Throw();
            // Fails when no form of type T appeared while open ran.
            Assert.True(done, typeof(T).Name + " not shown");
        }

        private static void Type(DataGridView g, int row, string col, string text)
        {
            // Editing through the editing control makes the grid commit the value the way typing
            // would, including its cell-changed handlers.
            g.CurrentCell = g.Rows[row].Cells[col];
            g.BeginEdit(false);
            g.EditingControl.Text = text;
            g.EndEdit();
        }

        private static void Key(Control c, Keys k) => Call(c, "OnKeyDown", new KeyEventArgs(k));

        // A click on "Bearbeiten"/"Bearbeitungsende" above the overall text.
        private static void Lock(Audit a)
        {
            LinkLabel l = Ctl<LinkLabel>(a, "linkLabelLock");
            // The click is raised for the label's first link, which toggles between "Bearbeiten"
            // and "Bearbeitungsende".
            Call(l, "OnLinkClicked", new LinkLabelLinkClickedEventArgs(l.Links[0]));
        }

        private static TreeView Tree(Audit a) => Ctl<TreeView>(a, "treeView1");

        /// <summary>
        /// Engagements assigned to pr1 sit in folder NP#1, named WE# plus their number.
        /// </summary>
        private static TreeNode We(TreeView tree, int nr) => tree.Nodes["NP#1"].Nodes["WE#" + nr];

        // The saved check data of engagement weNr, decrypted after its "[Crypt001]" line.
        private string FestFile(int weNr) =>
            RunContext.Decrypt(File.ReadAllBytes(Path.Combine(dir, "Feststellungen", rkData.rkDaten.GetFileNameWE(weNr, 0) + ".dat")).Skip(12).ToArray());

        [Fact]
        public void OpenAudit_SelectingAnEngagementShowsItsChecklistAndText()
        {
            Audit audit = OpenAudit(out main, out dir);

            Assert.Same(main, audit.MdiParent);
            // The audit window opens as a maximized child of the main window.
            Assert.Equal(FormWindowState.Maximized, audit.WindowState);
            TreeView tree = Ctl<TreeView>(audit, "treeView1");
            TreeNode we2 = tree.Nodes["NP#1"].Nodes["WE#2"];
            Assert.Equal("WE Kunde 2", we2.Text);
            Assert.Equal(2, tree.Nodes["NP#1"].Nodes.Count);

            // Setting the selected node raises the selection handlers, which fill the checklist
            // and the text control.
            tree.SelectedNode = we2;

            DataGridView chk = Ctl<DataGridView>(audit, "dataGridViewChk");
            Assert.Equal(2, chk.Rows.Count);
            Assert.Equal("Frage 1", chk.Rows[0].Cells["CTXT"].Value);
            // Shows engagement 2's saved ja for question 1; question 2 is unanswered.
            Assert.True((bool)chk.Rows[0].Cells["CJA"].Value);
            Assert.False((bool)chk.Rows[1].Cells["CJA"].Value);
            Assert.Contains("Bericht zu Kunde 2", Ctl<TXTextControl.TextControl>(audit, "textControl1").Text);
        }

        [Fact]
        public void Checklist_AnswerAndRemarkAreSavedForTheEngagement()
        {
            // Shows only the long-form remark column, where the remark is typed below.
            Audit audit = OpenAudit(out main, out dir, () => AppConfig.AppCfg.SetEntry("UserSettings", "ChkRemCols", "nur Langform"));
            Tree(audit).SelectedNode = We(Tree(audit), 1);
            DataGridView chk = Ctl<DataGridView>(audit, "dataGridViewChk");
            foreach (string col in new[] { "CJA", "CNEIN" })
            {
                // A ticked value plus OnCellContentClick acts as a click. Ticking nein after ja
                // clears ja, leaving question 2 at nein (jni 2).
                chk.Rows[1].Cells[col].Value = true;
                Call(chk, "OnCellContentClick", new DataGridViewCellEventArgs(chk.Columns[col].Index, 1));
            }
            Assert.False((bool)chk.Rows[1].Cells["CJA"].Value);
            Type(chk, 1, "CREM", "Sicherheiten fehlen");
            Assert.Equal("J", chk.Rows[1].Cells["CB"].Value);

            rkData d = rkData.rkDaten;
            // Clearing the answer in memory means the reload below can only bring it back from the
            // saved file.
            d.rkObjList[1][1].chkListAns[2] = new CheckListAnswer();
            d.LoadChkData();
            Assert.Equal(2, d.rkObjList[1][1].chkListAns[2].jni);
            Assert.Equal("Sicherheiten fehlen", d.rkObjList[1][1].chkListAns[2].Data);
        }

        [Fact]
        public void Checklist_ChangedAnswerClearsOnlyDependentsWhoseConditionNoLongerHolds()
        {
            rkData d = rkData.rkDaten;
            Audit audit = OpenAudit(out main, out dir, () =>
            {
                // Question 2 depends on question 1 and applies while that is answered "ja" or "nein".
                d.ChkItemList[1].Name = "K";
                d.ChkItemList[2].RefNr = 1;
                d.ChkItemList[2].RefCond = "jn";
                d.rkObjList[1][2].chkListAns[2].jni = 1;
                d.rkObjList[1][2].chkListAns[2].Data = "Sicherheiten geprüft";
            });
            Tree(audit).SelectedNode = We(Tree(audit), 2);
            DataGridView chk = Ctl<DataGridView>(audit, "dataGridViewChk");
            // Nein still fulfils question 2's condition "jn", so its ja and remark stay. N/a (jni
            // −1) breaks the condition and clears question 2 to 0 and "".
            foreach (string col in new[] { "CNEIN", "CNA" })
            {
                chk.Rows[0].Cells[col].Value = true;
                Call(chk, "OnCellContentClick", new DataGridViewCellEventArgs(chk.Columns[col].Index, 0));
                if (col == "CNEIN")
                {
                    Assert.Equal(1, d.rkObjList[1][2].chkListAns[2].jni);
                    Assert.Equal("Sicherheiten geprüft", d.rkObjList[1][2].chkListAns[2].Data);
                }
            }
            Assert.Equal(-1, d.rkObjList[1][2].chkListAns[1].jni);
            Assert.Equal(0, d.rkObjList[1][2].chkListAns[2].jni);
            Assert.Equal("", d.rkObjList[1][2].chkListAns[2].Data);
        }

        [Fact]
        public void EngagementText_SavedWhenLeftAndEarlierVersionBackWithCtrlZ()
        {
            Audit audit = OpenAudit(out main, out dir);
            TreeView tree = Tree(audit);
            TextControl tc = Ctl<TextControl>(audit, "textControl1");
            tree.SelectedNode = We(tree, 2);
            tc.Text = "Neuer Bericht";
            // Leaving engagement 2 saves its text to its check data file, and engagement 1's text
            // is shown.
            tree.SelectedNode = We(tree, 1);
            Assert.Equal("Bericht zu Kunde 1", tc.Text);
            Assert.Contains("Neuer Bericht", FestFile(2));

            tree.SelectedNode = We(tree, 2);
            Assert.Equal("Neuer Bericht", tc.Text);
            // Ctrl+Z lists two versions: the one from SetUpAudit and the saved one. Index 1 brings
            // back the first text.
            Modal<DataHistory>(() => Key(tc, Keys.Control | Keys.Z), h =>
            {
                ListBox l = Ctl<ListBox>(h, "listBoxVersions");
                Assert.Equal(2, l.Items.Count);
                l.SelectedIndex = 1;
                Ctl<Button>(h, "buttonOK").PerformClick();
            });
            Assert.Equal("Bericht zu Kunde 2", tc.Text);
            // Reloading from the file shows that the restored version was saved too.
            rkData.rkDaten.LoadChkData();
            Assert.Equal("Bericht zu Kunde 2", RunContext.rtf2text(rkData.rkDaten.rkWEList[2].BText[0]).Trim());
        }

        [Fact]
        public void EngagementText_WithBracesAndUmlautsUnchangedAfterATopicSwitch()
        {
            Audit audit = OpenAudit(out main, out dir, () =>
            {
                // Two topics need one text slot and one history list each. Each topic gets its own
                // button in the text toolbar.
                rkData.rkDaten.ppList[1].SettingsList[5] = "Bericht;Sicherheiten";
                rkData.rkDaten.rkWEList[2].BText = new[] { RunContext.text2rtf(""), RunContext.text2rtf("") };
                rkData.rkDaten.rkWEList[2].BTextUndo = new[] { new List<string>(), new List<string>() };
            });
            Tree(audit).SelectedNode = We(Tree(audit), 2);
            TextControl tc = Ctl<TextControl>(audit, "textControl1");
            // Braces are group delimiters in RTF, and the umlauts need escaping there, so both
            // must survive the save on each topic switch.
            const string text = "Grundschuld über 800.000 EUR. Rang {1} für Müller.";
            tc.Text = text;
            ToolStrip ts = Ctl<ToolStrip>(audit, "toolStripTxt");
            ts.Items.Cast<ToolStripItem>().Single(i => i.Text == "Sicherheiten").PerformClick();
            ts.Items.Cast<ToolStripItem>().Single(i => i.Text == "Bericht").PerformClick();
            Assert.Equal(text, tc.Text);
            rkData.rkDaten.LoadChkData();
            Assert.Equal(text, RunContext.rtf2text(rkData.rkDaten.rkWEList[2].BText[0]));
        }

        [Fact]
        public void List_StillPaintsAfterItsTableViewWasClosed()
        {
            // A panel with a LIST entry gives the engagement a list view; tsbTest opens that list
            // in a separate, non-modal table view.
            Audit audit = OpenAudit(out main, out dir, () => AppConfig.AppCfg.AuditPanelList[1] =
                new AuditPanel("DATEN", 1) { ButtonName = "Daten", EntryAnz = 1, EntryTag = new[] { "LIST" }, EntryVal = new[] { "(Stammdaten::Wert)" } });
            Tree(audit).SelectedNode = We(Tree(audit), 2);
            DataGridView list = Ctl<DataGridView>(audit, "dataGridViewList");
            Item(audit, "tsbTest").PerformClick();
            ExtendedTableView view = Application.OpenForms.OfType<ExtendedTableView>().Single();
            DataGridView shown = Ctl<DataGridView>(view, "dataGridView1");
            Assert.Equal(list.Columns["CO"].HeaderText, shown.Columns["CO"].HeaderText);
            Assert.Equal("Stammdaten", shown.Rows[0].Cells["CA"].Value);
            view.Close();
            // A header cell still owned by the closed view's grid fails the painting ("Invalid ColumnIndex").
            using (Bitmap b = new Bitmap(list.Width, list.Height)) list.DrawToBitmap(b, new Rectangle(0, 0, list.Width, list.Height));
        }

        // The audit node shows panel GESAMT with the overall text topic "Fazit".
        private static void WithOverallText()
        {
            AppConfig c = AppConfig.AppCfg;
            // Keeps panel 1 and adds panel GESAMT (level 0) with the overall text entry GTEXT.
            // Level 0 now shows that panel.
            c.AuditPanelList = new[] { null, c.AuditPanelList[1], new AuditPanel("GESAMT", 0) { EntryAnz = 1, EntryTag = new[] { "GTEXT" }, EntryVal = new[] { "" } } };
            c.AuditPanelAnz = 2;
            c.AuditDisplayPanelAnz[0] = 1;
            c.AuditDisplayPanel[0] = new[] { 0, 2 };
            // Settings entry 6 names the overall text topic. The part before "|" becomes the topic
            // button's text.
            rkData.rkDaten.ppList[1].SettingsList[6] = "Fazit|Gesamtfazit der Prüfung";
            rkData.rkDaten.LoadAllTxtData();
        }

        [Fact]
        public void OverallText_EditableUnderLock_SavedWhenLeft_EarlierVersionBackWithCtrlZ()
        {
            Audit audit = OpenAudit(out main, out dir, WithOverallText);
            // Selecting the auditor folder shows the overall text, which stays read-only until the
            // lock is taken.
            Tree(audit).SelectedNode = Tree(audit).Nodes["NP#1"];
            TextControl tc = Ctl<TextControl>(audit, "textControl2");
            Assert.True(tc.ReadOnly);
            Lock(audit);
            Assert.False(tc.ReadOnly);
            Assert.Equal("Bearbeitungsende", Ctl<LinkLabel>(audit, "linkLabelLock").Text);
            tc.Text = "Keine Beanstandungen";
            // Leaving the control saves "Keine Beanstandungen". "Entwurf" is never saved, so
            // Ctrl+Z offers the saved version at index 1.
            Call(tc, "OnLeave", EventArgs.Empty);
            tc.Text = "Entwurf";
            Modal<DataHistory>(() => Key(tc, Keys.Control | Keys.Z), h =>
            {
                Ctl<ListBox>(h, "listBoxVersions").SelectedIndex = 1;
                Ctl<Button>(h, "buttonOK").PerformClick();
            });
            Assert.Equal("Keine Beanstandungen", tc.Text);

            PrüfProjekt pp = rkData.rkDaten.ppList[1];
            // Clearing the text in memory means the reload can only show the saved version.
            pp.AText[0] = null;
            rkData.rkDaten.LoadAllTxtData();
            Assert.Equal("Keine Beanstandungen", RunContext.rtf2text(pp.AText[0]).Trim());
        }

        [Fact]
        public void SpellCheck_F7_ChangesAnUnknownWordOfTheEngagementText()
        {
            Audit audit = OpenAudit(out main, out dir);
            Tree(audit).SelectedNode = We(Tree(audit), 2);
            TextControl tc = Ctl<TextControl>(audit, "textControl1");
            tc.Text = "Die Sicherheit ist gedekt";
            // Any modal form is accepted. The action takes the dialog's only text box and its
            // "Ändern" button.
            Modal<Form>(() => Key(tc, Keys.F7), f =>
            {
                // F7 selects the unknown word before the dialog opens.
                Assert.Equal("gedekt", tc.SelectedText);
                f.Controls.OfType<TextBox>().Single().Text = "gedeckt";
                f.Controls.OfType<Button>().Single(b => b.Text == "Ändern").PerformClick();
            });
            Assert.Equal("Die Sicherheit ist gedeckt", tc.Text);
        }

        [Fact]
        public void TextBlock_F12_ExpandsTheShortcutAndFillsItsPlaceholders()
        {
            Audit audit = OpenAudit(out main, out dir);
            // A text block file holds lines of shortcut=text, where braces mark placeholders.
            // ReadTBS loads it before F12 is pressed.
            File.WriteAllText(Path.Combine(RunContext.AllUserDataVz, "pr1.tbs"), "gpr={Name} war am {Datum} zum Gespräch da.\r\n", Encoding.Default);
            rkData.rkDaten.ReadTBS();
            Tree(audit).SelectedNode = We(Tree(audit), 2);
            TextControl tc = Ctl<TextControl>(audit, "textControl1");
            tc.Text = "Ergebnis: gpr";
            // The caret sits right after the shortcut "gpr", which F12 expands.
            tc.Select(tc.TextLength, 0);
            Modal<TBSExpand>(() => Key(tc, Keys.F12), f =>
            {
                DataGridView g = Ctl<DataGridView>(f, "dataGridViewVars");
                // The placeholders are listed in the order they appear in the block.
                Assert.Equal(new object[] { "Name", "Datum" }, g.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["CNAME"].Value));
                g.Rows[0].Cells["CVAL"].Value = "Herr Maier";
                g.Rows[1].Cells["CVAL"].Value = "3. Mai";
                Ctl<Button>(f, "buttonOK").PerformClick();
            });
            Assert.Equal("Ergebnis: Herr Maier war am 3. Mai zum Gespräch da.", tc.Text);
        }

        [Fact]
        public void Links_AddedChangedAndDeletedForTheEngagement()
        {
            Audit audit = OpenAudit(out main, out dir);
            Tree(audit).SelectedNode = We(Tree(audit), 2);
            // tsbLinks shows the links panel, and its toolbar has the add, edit and delete
            // buttons.
            Item(audit, "tsbLinks").PerformClick();
            DataGridView g = Ctl<DataGridView>(audit, "dataGridViewL");
            Modal<NewLink>(() => Item(audit, "tsbLAdd").PerformClick(), f =>
            {
                Ctl<TextBox>(f, "textBoxLink").Text = "https://example.org/akte";
                Ctl<TextBox>(f, "textBoxComment").Text = "Kreditakte";
                Ctl<Button>(f, "buttonOK").PerformClick();
            });
            Assert.Equal(new object[] { "Kunde 2", "https://example.org/akte", "Kreditakte" }, new[] { "CWE2", "CLINK", "CCOMMENT" }.Select(c => g.Rows[0].Cells[c].Value));

            g.CurrentCell = g.Rows[0].Cells["CLINK"];
            Modal<NewLink>(() => Item(audit, "tsbLEdit").PerformClick(), f =>
            {
                Assert.Equal("https://example.org/akte", Ctl<TextBox>(f, "textBoxLink").Text);
                Ctl<TextBox>(f, "textBoxLink").Text = @"\\server\akten\W2";
                Ctl<Button>(f, "buttonOK").PerformClick();
            });
            Assert.Equal(@"\\server\akten\W2", g.Rows.Cast<DataGridViewRow>().Single().Cells["CLINK"].Value);

            g.CurrentCell = g.Rows[0].Cells["CLINK"];
            // The delete confirmation is answered Yes, and its title is the only one recorded.
            Modal<Form>(() => Item(audit, "tsbLDel").PerformClick());
            Assert.Equal("Link löschen", messages.Single());
            Assert.Empty(g.Rows);
            Assert.Empty(Directory.GetFiles(Path.Combine(dir, DEF.LINKSDIR), "*", SearchOption.AllDirectories));
        }

        [Fact]
        public void Links_FileDroppedOnTheListIsLinkedAndShownUnderAllObjects()
        {
            Audit audit = OpenAudit(out main, out dir);
            TreeView tree = Tree(audit);
            tree.SelectedNode = We(tree, 1);
            Item(audit, "tsbLinks").PerformClick();
            DataGridView g = Ctl<DataGridView>(audit, "dataGridViewL");
            // The dropped file is never created, and the link keeps the dropped path.
            string file = Path.Combine(dir, "Vertrag.pdf");
            Modal<Form>(() => Call(g, "OnDragDrop", Drop(file, Point.Empty)));
            Assert.Equal(file, g.Rows[0].Cells["CLINK"].Value);

            tree.SelectedNode = We(tree, 2);
            Item(audit, "tsbLinks").PerformClick();
            // Engagement 2 has no links of its own. checkBoxAll2 then lists the links of all
            // objects, including W1's.
            Assert.Empty(g.Rows);
            Ctl<CheckBox>(audit, "checkBoxAll2").Checked = true;
            Assert.Equal("Kunde 1", g.Rows.Cast<DataGridViewRow>().Single().Cells["CWE2"].Value);
        }

        private static DragEventArgs Drop(string file, Point screen) =>
            new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { file }), 0, screen.X, screen.Y, DragDropEffects.Copy, DragDropEffects.Copy);

        [Fact]
        public void Attachments_FileDroppedOnAQuestionIsCountedListedAndDeleted()
        {
            Audit audit = OpenAudit(out main, out dir);
            Tree(audit).SelectedNode = We(Tree(audit), 2);
            string file = Path.Combine(dir, "Bilanz.pdf");
            File.WriteAllText(file, "%PDF");
            DataGridView chk = Ctl<DataGridView>(audit, "dataGridViewChk");
            // The drop point lies just inside question 2's text cell, converted to screen
            // coordinates, so the attachment goes to that question.
            Rectangle r = chk.GetCellDisplayRectangle(chk.Columns["CTXT"].Index, 1, false);
            Modal<Form>(() => Call(chk, "OnDragDrop", Drop(file, chk.PointToScreen(new Point(r.X + 2, r.Y + 2)))));
            Assert.Equal("Dateianhänge hinzufügen", messages.Single());
            // The attachment column counts per question: 1 for question 2 and 0 for question 1.
            Assert.Equal(1, chk.Rows[1].Cells["CATTACH"].Value);
            Assert.Equal(0, chk.Rows[0].Cells["CATTACH"].Value);

            // Double-clicking a question's attachment cell lists only that question's attachments;
            // question 1 has none.
            Call(chk, "OnCellDoubleClick", new DataGridViewCellEventArgs(chk.Columns["CATTACH"].Index, 1));
            DataGridView a = Ctl<DataGridView>(audit, "dataGridViewA");
            Assert.Equal(new object[] { "Kunde 2", "Bilanz.pdf", "Kredit: Frage 2" }, new[] { "CWE", "CNAME", "CCHK" }.Select(c => a.Rows[0].Cells[c].Value));
            Call(chk, "OnCellDoubleClick", new DataGridViewCellEventArgs(chk.Columns["CATTACH"].Index, 0));
            Assert.Empty(a.Rows);

            // tsbAttach lists the engagement's attachments again, so the one attachment can be
            // selected and deleted after a confirmation.
            Item(audit, "tsbAttach").PerformClick();
            a.Rows[0].Selected = true;
            Modal<Form>(() => Item(audit, "tsbADel").PerformClick());
            Assert.Empty(a.Rows);
            Assert.Empty(Directory.GetFiles(Path.Combine(dir, DEF.ATTACHMENTSDIR), "*", SearchOption.AllDirectories));
        }

        [Fact]
        public void OtherAuditorsEngagement_TextAndChecklistAreReadOnly()
        {
            // An engagement of another auditor appears in folder NF#0 and cannot be edited.
            Audit audit = OpenAudit(out main, out dir, () => rkData.rkDaten.rkWEList[1].Zuordnung = "pr2");
            Tree(audit).SelectedNode = Tree(audit).Nodes["NF#0"].Nodes["WE#1"];
            Assert.Equal("Wirtschaftliche Einheit 'Kunde 1' (keine Bearbeitung)", Ctl<Label>(audit, "labelSelObj").Text);
            Assert.True(Ctl<TextControl>(audit, "textControl1").ReadOnly);
            Assert.True(Ctl<DataGridView>(audit, "dataGridViewChk").ReadOnly);
        }

        [Fact]
        public void OverallText_LockOfAnotherUserIsTakenOnlyAfterConfirmation()
        {
            Audit audit = OpenAudit(out main, out dir, () =>
            {
                WithOverallText();
                // A lock file of another user holds that user's ID, name and the time the lock was
                // taken.
                File.WriteAllLines(Path.Combine(dir, "Prüfung.lock"), new[] { "pr2", "Peter Prüfer", "01.03.2024 10:00:00" }, Encoding.Default);
            });
            Tree(audit).SelectedNode = Tree(audit).Nodes["NP#1"];
            Assert.EndsWith("(in Bearbeitung durch 'Peter Prüfer' seit 01.03.2024 10:00:00)", Ctl<Label>(audit, "labelGesamt").Text);
            Assert.True(Ctl<TextControl>(audit, "textControl2").ReadOnly);
            // Taking the lock asks for confirmation. Answering Yes lets this user edit and
            // rewrites the lock file with pr1.
            Modal<Form>(() => Lock(audit));
            Assert.Equal("Bearbeitung gesperrt", messages.Single());
            Assert.False(Ctl<TextControl>(audit, "textControl2").ReadOnly);
            Assert.Equal("pr1", File.ReadAllLines(Path.Combine(dir, "Prüfung.lock"))[0]);
        }

        [Fact]
        public void Table_AddedToTheEngagementTextAndGrownByARow()
        {
            Audit audit = OpenAudit(out main, out dir);
            Tree(audit).SelectedNode = We(Tree(audit), 2);
            TextControl tc = Ctl<TextControl>(audit, "textControl1");
            // The table is inserted at the end of the text, after the existing line.
            tc.Select(tc.TextLength, 0);
            Modal<AddTable>(() => Item(audit, "tsbTableAdd").PerformClick(), f =>
            {
                Ctl<NumericUpDown>(f, "numericUpDownCols").Value = 3;
                Ctl<Button>(f, "buttonOK").PerformClick();
            });
            // The inserted table has two rows, and each appears in the plain text as "\t\t\t".
            Assert.Equal("Bericht zu Kunde 2\n\t\t\t\n\t\t\t\n", tc.Text);
            tc.Select(tc.Text.IndexOf('\t'), 0);
            // With the caret in the first table cell, the context menu adds a row after it, which
            // makes three rows.
            tc.ContextMenuStrip.Items["tsmiRowAddAfter"].PerformClick();
            Assert.Equal(3, tc.Text.Split('\n').Count(l => l == "\t\t\t"));
        }

        [Fact]
        public void OverallText_TopicButtonsStaySingleWhenThePanelsAreRebuilt()
        {
            Audit audit = OpenAudit(out main, out dir, WithOverallText);
            Tree(audit).SelectedNode = Tree(audit).Nodes["NP#1"];
            // Opening and closing SelCol unchanged rebuilds the panels, and the overall text
            // toolbar must still hold one "Fazit" button.
            Modal<SelCol>(() => Item(audit, "tsbSelRub").PerformClick(), f => { });
            Assert.Equal("Fazit", Ctl<ToolStrip>(audit, "toolStripAllTxt").Items.Cast<ToolStripItem>().Single().Text);
        }

        [Fact]
        public void Checklist_RemarkEnteredInTheDetailsOfTheNextQuestionIsShownOnItsRow()
        {
            Audit audit = OpenAudit(out main, out dir, () => AppConfig.AppCfg.SetEntry("UserSettings", "ChkRemCols", "nur Langform"));
            Tree(audit).SelectedNode = We(Tree(audit), 2);
            DataGridView chk = Ctl<DataGridView>(audit, "dataGridViewChk");
            Modal<AuditDetails>(() => Call(chk, "OnCellDoubleClick", new DataGridViewCellEventArgs(chk.Columns["CTXT"].Index, 0)), f =>
            {
                // The details open on question 1 with the saved ja. Next moves on to question 2,
                // where the remark is entered.
                Assert.True(Ctl<CheckBox>(f, "checkBoxJa").Checked);
                Ctl<Button>(f, "buttonNext").PerformClick();
                Ctl<TextBox>(f, "textBoxRem").Text = "Nachweis fehlt";
                Ctl<Button>(f, "buttonOK").PerformClick();
            });
            // After the dialog closes, the grid's current cell is the remark of question 2, and
            // the remark is saved in engagement 2's file.
            Assert.Equal("Nachweis fehlt", chk.CurrentCell.Value);
            Assert.Equal("CHKITEM#2", chk.CurrentRow.Tag);
            Assert.Contains("Nachweis fehlt", FestFile(2));
        }
    }
}
