/*
 * Drives the audit window through its tree menu, toolbars and dialogs, then checks the in-memory
 * audit data, the tree folders and the files in the temp audit folder. The constructor opens the
 * audit with AuditWindowTests.OpenAudit and passes SetUp, which builds a full object hierarchy and
 * writes unencrypted engagement files before the window opens. Each test acts as a user would: it
 * selects nodes, clicks menu items or toolbar buttons, or calls private handlers by reflection.
 * Run keeps a timer answering message boxes and handing other dialogs to the test's callback.
 * rkData.rkDaten is one shared static instance, so Dispose undoes the settings the tests change
 * and closes the audit.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Xunit;

using PRILARIX.RK.Context;
using PRILARIX.RK.Data;
using PRILARIX.RK.Util;

namespace PRILARIX.RK.Tests
{
    /// <summary>
    /// The objects of an audit as the audit window handles them: the tree menu (Audit.8), new and merged
    /// objects, collateral assignments, object and question details and the closing work.
    /// </summary>
    public class AuditObjectsTests : IDisposable
    {
        private MDIParent main;
        private string dir;
        private Audit audit;
        /// <summary>
        /// Texts of the message boxes Run answered, in the order they appeared; tests search it for
        /// expected warnings.
        /// </summary>
        private readonly List<string> messages = new List<string>();
        /// <summary>
        /// Result given to message boxes whose buttons are not OK only; a test sets it before Run
        /// to refuse a question instead of confirming it.
        /// </summary>
        private DialogResult answer = DialogResult.Yes;
        /// <summary>
        /// Every test reads and writes this one shared data instance, which is why SetUp rebuilds
        /// its lists instead of relying on what OpenAudit left there.
        /// </summary>
        private static readonly rkData d = rkData.rkDaten;

        public AuditObjectsTests()
        {
            // The opening runs inside Run so message boxes raised while the window builds are
            // answered. SetUp runs after SetUpAudit and before opAudit, so the window shows its
            // objects.
            Run(() => audit = AuditWindowTests.OpenAudit(out main, out dir, SetUp));
        }

        public void Dispose()
        {
            // Some tests write ChkCloseChk and ChkRemCols with SetEntry; removing them keeps the
            // next test on the defaults.
            AppConfig.AppCfg.RemEntry("UserSettings", "ChkCloseChk");
            AppConfig.AppCfg.RemEntry("UserSettings", "ChkRemCols");
            // SetUp switched encryption off; this turns it back on before the audit is closed.
            RunContext.CryptMode = true;
            AuditWindowTests.CloseAudit(main, dir);
        }

        // The audit gets the shipped data configuration (src/rk.cfg) with all object levels and its
        // panels: W1 "Kunde 1" > KNE N1 > PE P1 > account K1 (Zusage and Inanspruchnahme 1000) with
        // collateral S1 (value 800), W2 "Kunde 2" > KNE N2; both engagements assigned to pr1 and saved
        // unencrypted. pr1 may release, take, reopen and clean up.
        private static void SetUp()
        {
            // Gives pr1 exactly these four permissions; tests that need a refusal call Grant()
            // again with none.
            Grant("WERELEASE", "WEGRAB", "WEREOPEN", "WECLEANUP");
            // Unencrypted saving lets the tests read the .we and .dat files as plain text (see
            // Findings and the merge test).
            RunContext.CryptMode = false;
            // d.ppList[1].Path is the temp audit folder, so ReadDataConfig below reads the shipped
            // configuration from there.
            File.Copy(Path.Combine(TestEnv.Root, "src", RunContext.CFGFILENAME), Path.Combine(d.ppList[1].Path, RunContext.CFGFILENAME));
            string[] settings = d.ppList[1].SettingsList;
            // Null entries of the settings list become empty strings, so the configuration and
            // display settings below are read without null entries.
            for (int i = 0; i < settings.Length; i++) settings[i] = settings[i] ?? "";
            d.ReadDataConfig();
            AppConfig.AppCfg.ReadDisplaySettings();
            // Drops the two engagements SetUpAudit created: each of the six object levels keeps
            // only slot 0 and a count of zero, so AddObject numbers the new objects from 1.
            for (int t = 0; t < 6; t++)
            {
                d.rkObjList[t] = new rkObj[1];
                d.rkObjAnz[t] = 0;
            }
            d.rkWEList = new rkWE[1];
            NewObject n = new NewObject();
            // By the structure described above, the three numbers are the object level, the
            // parent's level and the parent's number. For example, N1 goes under engagement 1 and
            // P1 goes under KNE 1.
            n.AddObject(1, 0, 0, "W1", "Kunde 1");
            n.AddObject(1, 0, 0, "W2", "Kunde 2");
            n.AddObject(2, 1, 1, "N1", "Nehmer 1");
            n.AddObject(2, 1, 2, "N2", "Nehmer 2");
            n.AddObject(3, 2, 1, "P1", "Person 1");
            n.AddObject(4, 3, 1, "K1", "K1");
            n.AddObject(5, 4, 1, "S1", "Grundschuld");
            // Columns 2 and 3 of account K1 get 1000 in both Data and iData. Column 2 is the value
            // the object-list test later changes to 2000.
            d.rkObjList[4][1].Data[2] = d.rkObjList[4][1].iData[2] = d.rkObjList[4][1].Data[3] = d.rkObjList[4][1].iData[3] = "1000";
            // Column 5 of collateral S1 holds its value of 800. The drop tests assign parts of
            // this value and check the rest that stays free.
            d.rkObjList[5][1].Data[5] = d.rkObjList[5][1].iData[5] = "800";
            for (int i = 1; i <= 2; i++)
            {
                d.rkWEList[i].Zuordnung = "pr1";
                d.rkWEList[i].AttachmentList = new List<Attachment>();
                d.rkWEList[i].BText = new[] { "" };
                // Both saves write the files the tests later expect, for example
                // PrüfungsDaten/pr1/W1_Kunde 1.we and Feststellungen/W1_Kunde 1.dat.
                d.SaveWeData(i);
                d.SaveChkData(i);
            }
        }

        /// <summary>
        /// Adds each missing token to the permission list and then sets the current user's flags to
        /// exactly the given tokens. A call with no tokens therefore removes every permission.
        /// </summary>
        private static void Grant(params string[] tokens)
        {
            AppConfig c = AppConfig.AppCfg;
            foreach (string t in tokens)
                if (!Enumerable.Range(1, c.PermAnz).Any(i => c.PermList[i].Token == t)) c.PermList[++c.PermAnz] = new Permission(t, t, "Test");
            AppUser u = c.AppUserList[c.CurrentUserNr];
            // The flag array is sized PermAnz + 1 to match the 1-based permission numbers. It is
            // rebuilt, so permissions granted before do not survive.
            u.Perm = new bool[c.PermAnz + 1];
            for (int i = 1; i <= c.PermAnz; i++) u.Perm[i] = tokens.Contains(c.PermList[i].Token);
        }

        // Runs a while a timer answers message boxes with answer, or OK (their texts go to messages) and hands every
        // other dialog that opens to dialog; a dialog still open 5 s later is closed and the test fails.
        private void Run(Action a, Action<Form> dialog = null)
        {
            // Each dialog is handled once, when it is first seen. After that, only its age is
            // checked against the 5 s limit.
            Dictionary<Form, DateTime> seen = new Dictionary<Form, DateTime>();
            bool stuck = false;
            // The Windows Forms timer ticks on the UI thread only while messages are pumped. This
            // happens inside a modal dialog's loop or DoEvents, which is where the dialogs opened
            // by a appear.
            using (Timer t = new Timer { Interval = 50 })
            {
                t.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                    {
                        // The main window and the audit window are the forms under test and are
                        // never answered or closed here.
                        if (!f.Visible || f is MDIParent || f is Audit) continue;
                        if (seen.ContainsKey(f))
                        {
                            // A dialog left open would block a forever. Closing it ends the modal
                            // loop, and the assertion after a reports the failure.
                            if (DateTime.Now - seen[f] > TimeSpan.FromSeconds(5)) { stuck = true; f.Close(); }
                            continue;
                        }
                        seen[f] = DateTime.Now;
                        if (f.GetType().Name == "MessageBoxForm")
                        {
                            // The message box form keeps its text and button set in private
                            // fields, which are read by reflection.
                            Func<string, object> field = n => f.GetType().GetField(n, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
                            messages.Add((string)field("msgbox_text"));
                            // Setting DialogResult on a modal form closes it. Boxes with only OK
                            // get OK, and any other box gets the test's answer.
                            f.DialogResult = (MessageBoxButtons)field("msgbox_buttons") == MessageBoxButtons.OK ? DialogResult.OK : answer;
                        }
                        else if (dialog != null) f.BeginInvoke(dialog, f);
                    }
                };
                t.Start();
                a();
            }
            // Checked only after a has returned and the timer is disposed, so a stuck dialog fails
            // the test even when a itself succeeded.
            Assert.False(stuck, "Dialog blieb offen");
        }

        private T Ctl<T>(string name) where T : Control => AuditWindowTests.Ctl<T>(audit, name);

        private static T Ctl<T>(Form f, string name) where T : Control => AuditWindowTests.Ctl<T>(f, name);

        // The node of key outside the folder of all engagements.
        private TreeNode Node(string key) => Ctl<TreeView>("treeView1").Nodes.Find(key, true).First(n =>
        {
            while (n.Parent != null) n = n.Parent;
            return n.Name != "NA#0";
        });

        /// <summary>
        /// Top-level folders are found by name: NP#1 for the auditor's engagements, NN#0 for
        /// unassigned ones, NX#0 for closed ones and NA#0 for all of them.
        /// </summary>
        private TreeNode Folder(string key) => Ctl<TreeView>("treeView1").Nodes[key];

        private void Select(string key)
        {
            Ctl<TreeView>("treeView1").SelectedNode = Node(key);
            // DoEvents lets the selection handlers fill the panels and the context menu before the
            // test goes on.
            Application.DoEvents();
        }

        // Selects the node and clicks its tree menu item of command (e.g. "RENAME").
        private void Menu(string key, string command, Action<Form> dialog = null)
        {
            Select(key);
            IEnumerable<ToolStripItem> items = Ctl<TreeView>("treeView1").ContextMenuStrip.Items.Cast<ToolStripItem>();
            // Menu items are found by a Tag that starts with the command and "#". First throws if
            // the node's menu lacks the command.
            ToolStripItem item = items.First(i => Convert.ToString(i.Tag).StartsWith(command + "#"));
            // The click runs inside Run, because most commands open a dialog or a confirmation.
            Run(() => item.PerformClick(), dialog);
        }

        private ToolStripItem Tsb(string name)
        {
            // Searches the window's controls depth first for a ToolStrip that holds an item of
            // this name; the toolbars sit in nested panels.
            Stack<Control> todo = new Stack<Control>(new Control[] { audit });
            while (todo.Count > 0)
            {
                Control c = todo.Pop();
                if (c is ToolStrip ts && ts.Items[name] != null) return ts.Items[name];
                foreach (Control x in c.Controls) todo.Push(x);
            }
            throw new ArgumentException(name);
        }

        private void Handler(string name, object e)
        {
            // Calls a private event handler of the audit window with a null sender, as its control
            // would when raising the event.
            typeof(Audit).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(audit, new[] { null, e });
        }

        /// <summary>
        /// With no arguments it gives the data folder itself, where released engagement files land.
        /// For example, Data("pr1", "W3_Kunde 3.we") is pr1's file of the new engagement.
        /// </summary>
        private string Data(params string[] path) => Path.Combine(new[] { dir, "PrüfungsDaten" }.Concat(path).ToArray());

        private static void Click(Form f, string button) => Ctl<Button>(f, button).PerformClick();

        // --- tree menu (Audit.8) ---

        [Fact]
        public void AddChild_OnOwnFolder_CreatesEngagementAssignedToCreator()
        {
            Menu("NP#1", "ADDCHILD", f =>
            {
                // Turning off the object-data search keeps the dialog from looking for W3 in
                // import files, so only the entered names are used.
                Ctl<CheckBox>(f, "checkBoxRetrieveObjectData").Checked = false;
                Ctl<TextBox>(f, "textBoxName").Text = "W3";
                Ctl<TextBox>(f, "textBoxDisplayName").Text = "Kunde 3";
                Click(f, "buttonOK");
            });
            // A third engagement follows the two from SetUp. It is assigned to its creator, pr1,
            // and its file is named from the ID and display name.
            Assert.Equal(3, d.rkObjAnz[1]);
            Assert.Equal("pr1", d.rkWEList[3].Zuordnung);
            Assert.Equal("WE Kunde 3", Folder("NP#1").Nodes["WE#3"].Text);
            Assert.NotNull(Folder("NA#0").Nodes["WE#3"]);
            Assert.True(File.Exists(Data("pr1", "W3_Kunde 3.we")));
        }

        [Fact]
        public void AddChild_WithImportSearch_TakesItsDataAndCreatesItsChildren()
        {
            // Creates an import folder with one semicolon CSV line that names engagement W3 and
            // its KNE N3. DataFiles points the search at this file.
            Directory.CreateDirectory(Path.Combine(dir, "ImportDaten"));
            File.WriteAllLines(Path.Combine(dir, "ImportDaten", "Kredit.csv"), new[] { "WE_NR;WE_NAME;KNE_NR;KNE_NAME", "W3;Kunde drei;N3;Nehmer 3" }, Encoding.Default);
            d.ppList[1].DataFiles = "Kredit.csv";
            Menu("NP#1", "ADDCHILD", f =>
            {
                Ctl<TextBox>(f, "textBoxName").Text = "W3";
                Ctl<TextBox>(f, "textBoxDisplayName").Text = "Kunde 3";
                Click(f, "buttonOK");
            });
            // The message lists the objects created from the import, here KNE N3.
            Assert.Contains(messages, m => m.Contains("KNE N3  Nehmer 3"));
            // The name column is filled from the import ("Kunde drei"), not from the entered
            // display name.
            Assert.Equal("Kunde drei", d.rkObjList[1][3].Data[d.objNameColNr[1]]);
            // KNE number 3 follows N1 and N2 and becomes the engagement's only child.
            Assert.Equal(new[] { 3 }, d.rkObjList[1][3].cList);
            Assert.Equal("KNE Nehmer 3", Node("WE#3").Nodes["KNE#3"].Text);
        }

        [Fact]
        public void AddChild_WithExistingId_ReportsConflictAndAddsNothing()
        {
            Menu("WE#1", "ADDCHILD", f =>
            {
                Ctl<TextBox>(f, "textBoxName").Text = "N2";
                Ctl<TextBox>(f, "textBoxDisplayName").Text = "Nehmer 2";
                Click(f, "buttonOK");
                // After the conflict message the dialog stays open, so the test cancels it.
                Click(f, "buttonAbbruch");
            });
            Assert.Contains("Es existiert bereits ein Kreditnehmereinheit-Objekt mit dieser ID", messages);
            // Still the two KNEs from SetUp, and W1 keeps only its N1 node.
            Assert.Equal(2, d.rkObjAnz[2]);
            Assert.Equal(1, Node("WE#1").Nodes.Count);
        }

        [Fact]
        public void Rename_Engagement_RenamesItsDataFilesAndNode()
        {
            Menu("WE#1", "RENAME", f =>
            {
                Ctl<TextBox>(f, "textBoxDisplayName").Text = "Kunde Eins";
                Click(f, "buttonOK");
            });
            Assert.Equal("Kunde Eins", d.rkObjList[1][1].DisplayName);
            Assert.Equal("WE Kunde Eins", Folder("NP#1").Nodes["WE#1"].Text);
            Assert.True(File.Exists(Data("pr1", "W1_Kunde Eins.we")));
            Assert.False(File.Exists(Data("pr1", "W1_Kunde 1.we")));
            // Renaming also renames the check data file under Feststellungen, which is named from
            // the ID and display name like the .we file.
            Assert.True(File.Exists(Path.Combine(dir, "Feststellungen", "W1_Kunde Eins.dat")));
        }

        [Fact]
        public void Delete_Engagement_MarksItDeletedAndRemovesItsFile()
        {
            Menu("WE#2", "DELETE");
            Assert.True(d.rkWEList[2].Deleted);
            Assert.False(File.Exists(Data("pr1", "W2_Kunde 2.we")));
            Assert.Null(Folder("NP#1").Nodes["WE#2"]);
        }

        [Fact]
        public void Delete_Account_UnlinksItFromItsPerson()
        {
            Menu("KTO#1", "DELETE");
            // Both links are removed: the person has no children left, and the account has no
            // parents left.
            Assert.Equal(0, d.rkObjList[3][1].cAnz);
            Assert.Equal(0, d.rkObjList[4][1].pAnz);
            Assert.Empty(Node("PE#1").Nodes);
        }

        [Fact]
        public void ReleaseAndAssign_MoveEngagementAndItsFile()
        {
            // Releasing clears the assignment and moves the engagement to the unassigned folder.
            // Both folder captions show their counts.
            Menu("WE#1", "RELEASE");
            Assert.Equal("", d.rkWEList[1].Zuordnung);
            Assert.NotNull(Folder("NN#0").Nodes["WE#1"]);
            Assert.Equal("Nicht zugeordnete Engagements (1)", Folder("NN#0").Text);
            Assert.Equal("Paula Prüfer (1)", Folder("NP#1").Text);
            // A released engagement's file sits directly in the data folder, outside any auditor's
            // subfolder.
            Assert.True(File.Exists(Data("W1_Kunde 1.we")));

            Menu("WE#1", "ASSIGN");
            Assert.Equal("pr1", d.rkWEList[1].Zuordnung);
            Assert.NotNull(Folder("NP#1").Nodes["WE#1"]);
            Assert.True(File.Exists(Data("pr1", "W1_Kunde 1.we")));
        }

        [Fact]
        public void ReleaseByDrag_WithoutPermission_IsRefused()
        {
            // Without WERELEASE, dragging the engagement onto the unassigned folder is refused
            // with a message, and nothing moves.
            Grant();
            Run(() => audit.ExecuteDD(Node("WE#1"), Folder("NN#0")));
            Assert.Contains("Ihnen fehlt die Berechtigung, die Zuordnung eines Ihnen zugeordneten Engagements wieder aufzuheben", messages);
            Assert.Equal("pr1", d.rkWEList[1].Zuordnung);
            Assert.NotNull(Folder("NP#1").Nodes["WE#1"]);
        }

        [Fact]
        public void CloseAndReopen_MoveEngagementToClosedFolderAndBack()
        {
            Menu("WE#1", "CLOSE");
            Assert.True(d.rkWEList[1].Closed);
            Assert.Equal("pr1", d.rkWEList[1].ClosedBy);
            Assert.NotNull(Folder("NX#0").Nodes["WE#1"]);
            // A closed engagement's file moves to the "(Abgeschlossen)" subfolder, and ClosedBy
            // records the current user.
            Assert.True(File.Exists(Data("(Abgeschlossen)", "W1_Kunde 1.we")));

            Menu("WE#1", "REOPEN");
            Assert.False(d.rkWEList[1].Closed);
            Assert.Equal("pr1", d.rkWEList[1].Zuordnung);
            Assert.NotNull(Folder("NP#1").Nodes["WE#1"]);
            Assert.True(File.Exists(Data("pr1", "W1_Kunde 1.we")));
        }

        [Fact]
        public void AssignedAndClosedEngagements_KeepTheirFolderWhenTheFilesAreReadAgain()
        {
            Menu("WE#1", "RELEASE");
            Menu("WE#1", "ASSIGN");
            Menu("WE#2", "CLOSE");
            // tsbF5 reads the files again. The folders must then come from the saved assignment
            // and closed state, not from the tree that was shown before.
            Run(() => Tsb("tsbF5").PerformClick());
            Assert.Equal("pr1", d.rkWEList[1].Zuordnung);
            Assert.NotNull(Folder("NP#1").Nodes["WE#1"]);
            Assert.True(d.rkWEList[2].Closed);
            Assert.NotNull(Folder("NX#0").Nodes["WE#2"]);
        }

        [Fact]
        public void DragClosedEngagementOnAuditor_ReopensItForHim()
        {
            Menu("WE#1", "CLOSE");
            Run(() => audit.ExecuteDD(Node("WE#1"), Folder("NP#1")));
            Assert.False(d.rkWEList[1].Closed);
            Assert.True(File.Exists(Data("pr1", "W1_Kunde 1.we")));
            // The tree is rebuilt before the folder is checked, so the assertion rests on the
            // saved state alone.
            audit.DisplayTree(false);
            Assert.NotNull(Folder("NP#1").Nodes["WE#1"]);
        }

        [Fact]
        public void Close_WithIncompleteChecklist_IsBlockedWhenCompletenessIsRequired()
        {
            // With this setting, closing needs a complete checklist. W1 has answered neither
            // question, so the close is refused.
            AppConfig.AppCfg.SetEntry("UserSettings", "ChkCloseChk", "Abschluß nur bei Vollständigkeit erlauben");
            Menu("WE#1", "CLOSE");
            Assert.Contains(messages, m => m.Contains("kann nicht abgeschlossen werden"));
            Assert.False(d.rkWEList[1].Closed);
            Assert.NotNull(Folder("NP#1").Nodes["WE#1"]);
        }

        // --- merged objects ---

        [Fact]
        public void DragEngagementOnEngagement_MergesItsObjectsIntoTheTarget()
        {
            // Dropped onto itself, the engagement keeps its objects.
            Run(() => audit.ExecuteDD(Node("WE#1"), Node("WE#1")));
            Assert.Equal(new[] { 1 }, d.rkObjList[1][1].cList);

            // The drop onto another engagement moves W1's KNE under W2. W2 then has KNEs 1 and 2,
            // W1 has none, and W2's saved file lists N1.
            Run(() => audit.ExecuteDD(Node("WE#1"), Node("WE#2")));
            Assert.Equal(new[] { 1, 2 }, d.rkObjList[1][2].cList);
            Assert.Equal(0, d.rkObjList[1][1].cAnz);
            Assert.Equal(2, Node("WE#2").Nodes.Count);
            Assert.Contains("N1;", File.ReadAllText(Data("pr1", "W2_Kunde 2.we"), Encoding.Default));
        }

        [Fact]
        public void ChangedCheckData_RefusedOnReading_LeavesNoAnswerOfIt()
        {
            // Answers of engagement W1 to a question about it and to one about its KNE, saved and then changed in
            // the file.
            d.ChkItemList[2].ObjType = 2;
            d.rkObjList[1][1].chkListAns[1].jni = 1;
            d.rkObjList[2][1].chkListAns[2].jni = 2;
            d.SaveChkData(1);
            string file = Directory.GetFiles(Path.Combine(dir, "Feststellungen"), "W1_*").Single();
            // Alters the saved text after the save, so its content no longer matches what was
            // written.
            File.WriteAllText(file, File.ReadAllText(file, Encoding.Default).Replace("Nr=T1", "Nr=T9"), Encoding.Default);

            // Boxes with buttons are answered No, which refuses the changed data. Both answers
            // must then stay unset (0) instead of coming from the file.
            answer = DialogResult.No;
            Run(() => d.LoadChkData());
            Assert.Contains(messages, m => m.Contains("Kunde 1 - Die Integritätsprüfung weist auf fehlerhafte/manipulierte Daten hin"));
            Assert.Equal(0, d.rkObjList[1][1].chkListAns[1].jni);
            Assert.Equal(0, d.rkObjList[2][1].chkListAns[2].jni);
        }

        // --- collateral assignments (Audit.14) ---

        // Shows engagement W1 with the panel of token (its button in the data toolbar).
        private void ShowPanel(string token = "SIZUORD")
        {
            // The panel is chosen by its button's Tag in the data toolbar: SIZUORD for collateral
            // assignments and KONTEN for the account list.
            Select("WE#1");
            Ctl<ToolStrip>("toolStripData1").Items.Cast<ToolStripItem>().First(i => Convert.ToString(i.Tag) == token).PerformClick();
            Application.DoEvents();
        }

        [Fact]
        public void AddSi_PicksAccountAndCreatesCollateralUnderIt()
        {
            ShowPanel();
            // Two dialogs open in turn: NewSi first, to pick where the collateral goes (the second
            // option and the first account), then the new-object dialog for S2.
            Run(() => Tsb("tsbAddSi").PerformClick(), f =>
            {
                if (f is NewSi)
                {
                    Ctl<RadioButton>(f, "radioButton2").Checked = true;
                    Ctl<ComboBox>(f, "comboBox1").SelectedIndex = 0;
                    Click(f, "buttonOK");
                }
                else
                {
                    Ctl<CheckBox>(f, "checkBoxRetrieveObjectData").Checked = false;
                    Ctl<TextBox>(f, "textBoxName").Text = "S2";
                    Ctl<TextBox>(f, "textBoxDisplayName").Text = "Bürgschaft";
                    Click(f, "buttonOK");
                }
            });
            // S2 follows S1 and is listed under account K1 next to S1.
            Assert.Equal(2, d.rkObjAnz[5]);
            Assert.Equal(new[] { 1, 2 }, d.rkObjList[4][1].siList);
            Assert.Equal(2, Ctl<DataGridView>("dataGridViewSIZ_SI").Rows.Count);
        }

        /// <summary>
        /// Readable as text only because SetUp switched encryption off.
        /// </summary>
        private string Findings() => File.ReadAllText(Path.Combine(dir, "Feststellungen", "W1_Kunde 1.dat"), Encoding.Default);

        // Drops the free value of collateral type typ of the first collateral on the first account.
        private void DropOnAccount(int typ, Action<Form> dialog)
        {
            DataGridView si = Ctl<DataGridView>("dataGridViewSIZ_SI"), kto = Ctl<DataGridView>("dataGridViewSIZ_KTO");
            // The drop arguments carry no position, so the mouse is placed on the centre of the
            // first account cell as the drop target.
            System.Drawing.Rectangle r = kto.GetCellDisplayRectangle(0, 0, false);
            Cursor.Position = kto.PointToScreen(new System.Drawing.Point(r.X + r.Width / 2, r.Y + r.Height / 2));
            // The dragged text is "0#" plus the column index of the free-value column
            // CSITFREI{typ}, so the dragged cell is in the first collateral row.
            DataObject o = new DataObject(DataFormats.StringFormat, "0#" + si.Columns["CSITFREI" + typ].Index);
            Run(() => Handler("dataGridViewSIZ_KTO_DragDrop", new DragEventArgs(o, 0, 0, 0, DragDropEffects.Link, DragDropEffects.Link)), dialog);
        }

        [Fact]
        public void DropCollateralOnAccount_AssignsTheEnteredAmounts()
        {
            ShowPanel();
            DropOnAccount(0, f =>
            {
                Ctl<TextBox>(f, "textBoxBew").Text = "300";
                Ctl<TextBox>(f, "textBoxIA").Text = "200";
                Click(f, "buttonOK");
            });
            rkWE we = d.rkWEList[1];
            Assert.Equal(1, we.SiZuordAnz);
            Assert.Equal(300m, we.SiZuordList[1].ValueBew);
            Assert.Equal(200m, we.SiZuordList[1].ValueIA);
            Assert.Equal(300m, Ctl<DataGridView>("dataGridViewSIZ_KTO").Rows[0].Cells["CSITBEW0"].Value);
            // The free value shows both amounts left of S1's 800: 800 − 300 = 500 and 800 − 200 =
            // 600.
            Assert.Equal("500/600", Ctl<DataGridView>("dataGridViewSIZ_SI").Rows[0].Cells["CSITFREI0"].Value);
            // The findings file stores the assignment as account, collateral, type and the two
            // amounts, separated by "|".
            Assert.Contains("K1|S1|0|300|200", Findings());
        }

        [Fact]
        public void DropCollateralOnAccount_AmountAboveTheFreeValueCannotBeConfirmed()
        {
            ShowPanel();
            bool okEnabled = true;
            DropOnAccount(0, f =>
            {
                // 900 exceeds S1's free value of 800, so the OK button stays disabled and the test
                // cancels.
                Ctl<TextBox>(f, "textBoxBew").Text = "900";
                okEnabled = Ctl<Button>(f, "buttonOK").Enabled;
                Click(f, "buttonAbbruch");
            });
            Assert.False(okEnabled);
            Assert.Equal(0, d.rkWEList[1].SiZuordAnz);
        }

        [Fact]
        public void AccountAssignmentList_DeletedEntryIsRemovedAndSaved()
        {
            // Pre-sets one assignment of collateral 1 to account 1 with type 0 and amounts 300 and
            // 200, the same values as in the drop test.
            d.rkWEList[1].AddZuordEntry(1, 1, 0, 300, 200);
            ShowPanel();
            // The current cell picks the account whose assignments the list dialog shows.
            Ctl<DataGridView>("dataGridViewSIZ_KTO").CurrentCell = Ctl<DataGridView>("dataGridViewSIZ_KTO").Rows[0].Cells[0];
            Run(() => Tsb("tsbZListKto").PerformClick(), f =>
            {
                SiZList sz = (SiZList)f;
                sz.dataGridView1.Rows[0].Selected = true;
                sz.buttonDel.PerformClick();
                sz.buttonOK.PerformClick();
            });
            Assert.Equal(0, d.rkWEList[1].SiZuordAnz);
            // With the entry deleted, the account's assigned value drops back to 0, and the
            // findings file no longer has the entry.
            Assert.Equal(0m, Ctl<DataGridView>("dataGridViewSIZ_KTO").Rows[0].Cells["CSITBEW0"].Value);
            Assert.DoesNotContain("K1|S1", Findings());
        }

        // --- object and question details ---

        [Fact]
        public void ObjectList_DoubleClickEditsAccountInDetails()
        {
            ShowPanel("KONTEN");
            DataGridView list = Ctl<DataGridView>("dataGridViewObjList");
            Assert.Equal("K1", list.Rows[0].Cells["C1"].Value);
            // The double-click on the first row opens ObjectDetails for K1. There the second row's
            // CP cell is edited to 2000.
            Run(() => Handler("dataGridViewObjList_CellDoubleClick", new DataGridViewCellEventArgs(0, 0)), f =>
            {
                DataGridView g = ((ObjectDetails)f).dataGridView1;
                g.CurrentCell = g.Rows[1].Cells["CP"];
                g.BeginEdit(false);
                g.EditingControl.Text = "2000";
                g.EndEdit();
                Click(f, "buttonOK");
            });
            Assert.Equal("2000", d.rkObjList[4][1].Data[2]);
            // The list cell shows the new value as a decimal, while the object stores it as the
            // string "2000".
            Assert.Equal(2000m, Ctl<DataGridView>("dataGridViewObjList").Rows[0].Cells["C2"].Value);
        }

        [Fact]
        public void AccountDoubleClick_OpensItsDetails()
        {
            ShowPanel();
            ObjectDetails shown = null;
            Run(() => Handler("dataGridViewSIZ_KTO_CellDoubleClick", new DataGridViewCellEventArgs(0, 0)), f =>
            {
                shown = (ObjectDetails)f;
                Click(f, "buttonOK");
            });
            // The details are opened for the account that was double-clicked: level 4, number 1.
            Assert.Equal(4, shown.ObjType);
            Assert.Equal(1, shown.ObjNr);
        }

        [Fact]
        public void ChecklistDoubleClick_DetailsMoveOnAndTheListFollows()
        {
            // Long-form remark columns are shown; the details dialog is opened from W2's first
            // question.
            AppConfig.AppCfg.SetEntry("UserSettings", "ChkRemCols", "Langform");
            Select("WE#2");
            DataGridView chk = Ctl<DataGridView>("dataGridViewChk");
            Run(() => Handler("dataGridViewChk_CellDoubleClick", new DataGridViewCellEventArgs(chk.Columns["CTXT"].Index, 0)), f =>
            {
                AuditDetails ad = (AuditDetails)f;
                // Next moves the dialog to question 2, and "nein" is stored there as jni 2.
                ad.buttonNext.PerformClick();
                ad.checkBoxNein.Checked = true;
                ad.buttonOK.PerformClick();
            });
            Assert.Equal(2, d.rkObjList[1][2].chkListAns[2].jni);
            // After the dialog closes, the grid's current row follows to question 2 and shows its
            // "nein".
            Assert.Equal("CHKITEM#2", chk.Rows[chk.CurrentCell.RowIndex].Tag);
            Assert.True((bool)chk.Rows[1].Cells["CNEIN"].Value);
        }

        // --- closing work ---

        [Fact]
        public void CleanUp_DeletesOpenEngagementsAndEmptiesTheTree()
        {
            Assert.True(Tsb("tsbCleanUp").Enabled);
            // The confirmation dialog's Delete button removes every open engagement and its file.
            Run(() => Tsb("tsbCleanUp").PerformClick(), f => Click(f, "buttonDelete"));
            Assert.True(d.rkWEList[1].Deleted && d.rkWEList[2].Deleted);
            Assert.Empty(Folder("NP#1").Nodes);
            Assert.Empty(Directory.GetFiles(Data("pr1")));
        }

        [Fact]
        public void CleanUp_NeedsItsPermission()
        {
            Grant();
            // Permissions are read when the window opens, so the window is closed and opened again
            // after they are removed. The audit field follows the new window so that Tsb searches
            // it.
            audit.Close();
            main.opAudit();
            audit = RunContext.MDIAudit;
            Assert.False(Tsb("tsbCleanUp").Enabled);
        }
    }
}
