/*
 * Starts the program on an example master folder through TestEnv and drives the main window as a
 * user would: toolbar buttons, menu items and keys open the audit list, wizard, settings, search,
 * help and info. Modal dialogs opened by that code are handled through When, which starts a
 * polling timer before the click that opens them, so the handler runs inside the modal loop.
 * Nested When calls handle dialogs opened from within another dialog. Outcomes are checked in the
 * static rkData.rkDaten and AppConfig.AppCfg, in env.Messages, and in the Prüfung.ini files under
 * the master folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

using PRILARIX.RK.Context;
using PRILARIX.RK.Data;
using Xunit;

namespace PRILARIX.RK.Tests
{
    /// <summary>
    /// The audit list, the wizard, the settings, the search, help and info as the main window
    /// opens them, on the example master folder started by Program.Main.
    /// </summary>
    public class PListeTests : IDisposable
    {
        private readonly TestEnv env = new TestEnv();
        private MDIParent main;

        /// <summary>
        /// Disposes every form still open except the main window, so no dialog of a failed test
        /// outlives it. CurrentPP is reset to 0 before the environment is torn down.
        /// </summary>
        public void Dispose()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                if (f != main && !(f is MDIParent)) f.Dispose();
            rkData.rkDaten.CurrentPP = 0;
            env.Dispose();
        }

        static T Ctl<T>(Form f, string name) where T : Control => (T)f.Controls.Find(name, true)[0];

        /// <summary>
        /// Looks up a toolbar item by name on the named tool strip; the string indexer returns null
        /// when no item has that name.
        /// </summary>
        static ToolStripItem Tsb(Form f, string strip, string name) => Ctl<ToolStrip>(f, strip).Items[name];

        // Runs act from a timer on the first visible form of type T, so that a modal dialog opened
        // by the code under test can be driven.
        static void When<T>(Action<T> act) where T : Form
        {
            // Polls every 60 ms for a visible form of type T. The timer is stopped and disposed
            // before act runs, so act runs only once, even when it opens further modal dialogs.
            Timer t = new Timer { Interval = 60 };
            t.Tick += (s, e) =>
            {
                // Only visible forms count, so a form that is created but not yet shown is picked
                // up on a later tick.
                T f = Application.OpenForms.OfType<T>().FirstOrDefault(x => x.Visible);
                if (f == null) return;
                t.Stop();
                t.Dispose();
                act(f);
            };
            t.Start();
        }

        /// <summary>
        /// Searches the drop-down items of every top-level menu, nested ones included. First throws
        /// when no item has the name.
        /// </summary>
        static ToolStripItem Menu(MDIParent m, string name) =>
            m.MainMenuStrip.Items.OfType<ToolStripMenuItem>().SelectMany(i => i.DropDownItems.Find(name, true)).First();

        static void Click(Form f, string name) => Ctl<Button>(f, name).PerformClick();

        /// <summary>
        /// Returns the values of one audit-list column in row order; Convert.ToString turns a null
        /// cell into "".
        /// </summary>
        static string[] Col(PListe pl, string col) =>
            Ctl<DataGridView>(pl, "dataGridView1").Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[col].Value)).ToArray();

        /// <summary>
        /// Grants the current user only those tokens found in PermList between 1 and PermAnz.
        /// Unknown tokens are ignored and no right is removed.
        /// </summary>
        static void Grant(params string[] tokens)
        {
            AppConfig c = AppConfig.AppCfg;
            for (int p = 1; p <= c.PermAnz; p++)
                if (tokens.Contains(c.PermList[p].Token)) c.AppUserList[c.CurrentUserNr].Perm[p] = true;
        }

        /// <summary>
        /// Each audit lives in a folder named "_" plus its number under the master folder, e.g.
        /// "_BSP-1".
        /// </summary>
        private string Ini(string nr) => File.ReadAllText(Path.Combine(env.Master, "_" + nr, "Prüfung.ini"), Encoding.Default);

        // Program start on the example master folder (audit "BSP-1", status 20), main window shown.
        private void Start()
        {
            env.Main("/b", "/u:" + env.Ini);
            // rk.cfg beside RK.exe, which new audits get a copy of.
            ApplicationData.AppData.CfgFileName = Path.Combine(TestEnv.Root, "src", RunContext.CFGFILENAME);
            // The program start leaves the main window in RunContext.MDIMain; showing it inside
            // env.Run makes it the target of later clicks.
            main = RunContext.MDIMain;
            env.Run(() => main.Show());
        }

        // The audit list as the main window opens it (tsbLoad), act run on it, then closed.
        private void OpenList(Action<PListe> act)
        {
            // The handler is registered before the click so it is already polling when the list
            // appears. It closes the list after act unless act has disposed it already.
            When<PListe>(pl => { act(pl); if (!pl.IsDisposed) pl.Close(); });
            env.Run(() => Tsb(main, "toolStrip", "tsbLoad").PerformClick());
        }

        private void OpenFromList()
        {
            OpenList(pl =>
            {
                // The first row holds the only audit, BSP-1.
                Ctl<DataGridView>(pl, "dataGridView1").Rows[0].Selected = true;
                Tsb(pl, "toolStrip1", "tsbOpen").PerformClick();
            });
        }

        [Fact]
        public void AuditList_ShowsAuditsOfMasterFolder()
        {
            Start();
            string[] rows = null;
            OpenList(pl => rows = Ctl<DataGridView>(pl, "dataGridView1").Rows.Cast<DataGridViewRow>()
                .Select(r => String.Join("|", new[] { "NR", "NAME", "STATUS", "FILES", "CHKLIST" }.Select(c => r.Cells[c].Value))).ToArray());
            // One row per audit, with number, name, status text, data files and check lists joined
            // by '|'.
            Assert.Equal(new[] { "BSP-1|Beispielprüfung|20 - angelegt|Kreditdaten.csv|Engagementprüfung.chk" }, rows);
        }

        [Fact]
        public void OpenAudit_ImportsDataFilesAndOpensDataSelection()
        {
            Start();
            OpenFromList();

            // Opening from the list makes the audit current in Upload1 mode and imports four
            // objects of type 1 from Kreditdaten.csv. It also shows DataSelection as the active
            // child and writes the cache file into ImportDaten.
            Assert.Equal(1, rkData.rkDaten.CurrentPP);
            Assert.Equal(ClWorkModes.Upload1, rkData.rkDaten.CurrentWorkMode);
            Assert.Equal(4, rkData.rkDaten.rkObjAnz[1]);
            Assert.IsType<DataSelection>(main.ActiveMdiChild);
            Assert.True(File.Exists(Path.Combine(env.Master, "_BSP-1", "ImportDaten", DEF.CACHEFILE)));
        }

        [Fact]
        public void OpenAudit_WithoutDataFiles_IsRefused()
        {
            // The data file is deleted before start, so opening must be refused with a message,
            // leaving no child window and no current audit.
            File.Delete(Path.Combine(env.Master, "_BSP-1", "ImportDaten", "Kreditdaten.csv"));
            Start();
            OpenFromList();

            Assert.Contains("Prüfung zur Datenselektion öffnen", env.Messages);
            Assert.Empty(main.MdiChildren);
            Assert.Equal(0, rkData.rkDaten.CurrentPP);
        }

        [Fact]
        public void NewAudit_CreatesFolderWithConfigAndInfo()
        {
            Start();
            Grant("PPADD");
            string[] nrs = null;
            OpenList(pl =>
            {
                // Registered inside the list handler, before tsbADD opens NewPP. The list then
                // refreshes, so both numbers appear in the NR column.
                When<NewPP>(n =>
                {
                    Ctl<TextBox>(n, "textBoxNr").Text = "BSP-2";
                    Ctl<TextBox>(n, "textBoxTitle").Text = "Zweite Prüfung";
                    Click(n, "buttonOK");
                });
                Tsb(pl, "toolStrip1", "tsbADD").PerformClick();
                nrs = Col(pl, "NR");
            });

            Assert.Equal(new[] { "BSP-1", "BSP-2" }, nrs.OrderBy(x => x));
            // The new folder gets a copy of the rk.cfg chosen in Start, and its Prüfung.ini holds
            // the title and start status 20.
            Assert.True(File.Exists(Path.Combine(env.Master, "_BSP-2", RunContext.CFGFILENAME)));
            Assert.Contains("Name=Zweite Prüfung", Ini("BSP-2"));
            Assert.Contains("Status=20", Ini("BSP-2"));
        }

        [Fact]
        public void EditAudit_ShowsAndSavesNewTitle()
        {
            Start();
            Grant("PPEDIT");
            string[] names = null;
            OpenList(pl =>
            {
                When<EditPP>(ep =>
                {
                    Ctl<TextBox>(ep, "textBoxName").Text = "Neuer Titel";
                    Click(ep, "buttonOK");
                });
                // tsbEdit opens EditPP for the selected first row; after OK, both the list and the
                // ini show the new title.
                Tsb(pl, "toolStrip1", "tsbEdit").PerformClick();
                names = Col(pl, "NAME");
            });
            Assert.Equal(new[] { "Neuer Titel" }, names);
            Assert.Contains("Name=Neuer Titel", Ini("BSP-1"));
        }

        [Fact]
        public void Readers_ChosenInLSelect_AreSaved()
        {
            Start();
            Grant("PPEDIT");
            string shown = null;
            OpenList(pl =>
            {
                When<LSelect>(ls =>
                {
                    // Row 2 of the reader list is ticked. buttonPLISTR shows the chosen IDs in
                    // textBoxPListR and enables tsbSave, but only tsbSave writes the Readers entry
                    // to Prüfung.ini.
                    Ctl<DataGridView>(ls, "dataGridViewLS").Rows[2].Cells[0].Value = true;
                    Click(ls, "buttonOK");
                });
                Click(pl, "buttonPLISTR");
                shown = Ctl<TextBox>(pl, "textBoxPListR").Text;
                ToolStripItem save = Tsb(pl, "toolStrip1", "tsbSave");
                Assert.True(save.Enabled);
                save.PerformClick();
            });
            Assert.Equal("bbeispiel", shown);
            Assert.Contains("Readers=bbeispiel", Ini("BSP-1"));
        }

        [Fact]
        public void StatusChangeInList_IsSavedWithStartDate()
        {
            Start();
            OpenList(pl =>
            {
                DataGridView dg = Ctl<DataGridView>(pl, "dataGridView1");
                // Editing the status cell brings up a combo box as the editing control, and
                // EndEdit commits the chosen item. Once the list has closed, status 40, a start
                // date and the ini entry are expected.
                dg.CurrentCell = dg.Rows[0].Cells["STATUS"];
                dg.BeginEdit(false);
                ((ComboBox)dg.EditingControl).SelectedItem = "40 - in Arbeit";
                dg.EndEdit();
            });
            PrüfProjekt pp = rkData.rkDaten.ppList[1];
            Assert.Equal(40, pp.Status);
            Assert.NotEqual(DateTime.MinValue, pp.StartAudit);
            Assert.Contains("Status=40", Ini("BSP-1"));
        }

        [Fact]
        public void Archive_MarksAuditAndHidesItWhenArchivedAreFilteredOut()
        {
            Start();
            Grant("PPARCHIV");
            int shown = -1;
            OpenList(pl =>
            {
                // tsbARCHIV marks the selected audit as archived. The first tsbA1 click hides
                // archived audits, leaving no rows; the second click undoes the filter before the
                // list closes.
                Tsb(pl, "toolStrip1", "tsbARCHIV").PerformClick();
                Tsb(pl, "toolStrip1", "tsbA1").PerformClick();
                shown = Col(pl, "NR").Length;
                Tsb(pl, "toolStrip1", "tsbA1").PerformClick();
            });
            Assert.Contains("Archiviert=1", Ini("BSP-1"));
            Assert.Equal(0, shown);
        }

        [Fact]
        public void Delete_AnsweredYes_RemovesAuditFolder()
        {
            Start();
            Grant("PPDEL");
            // Yes answers the delete question; afterwards the folder, the grid row and the ppList
            // entry are all gone.
            env.Reply = DialogResult.Yes;
            int left = -1;
            OpenList(pl =>
            {
                Tsb(pl, "toolStrip1", "tsbDEL").PerformClick();
                left = Col(pl, "NR").Length;
            });
            Assert.False(Directory.Exists(Path.Combine(env.Master, "_BSP-1")));
            Assert.Equal(0, left);
            Assert.Equal(0, rkData.rkDaten.ppCount);
        }

        [Fact]
        public void Checklists_AddedInSelChkLists_AreCopiedIntoAudit()
        {
            // The extra check list is placed in the master check-list folder before start, so
            // SelChkLists offers it.
            Directory.CreateDirectory(Path.Combine(env.Master, DEF.ALLCHKLISTDIR));
            File.WriteAllText(Path.Combine(env.Master, DEF.ALLCHKLISTDIR, "Zusatz.chk"), "[INFO]|||||Zusatz\r\nFrage A\r\n", Encoding.Default);
            Start();
            Grant("PPEDIT");
            // Yes answers the question about assigning check lists; its text is then expected in
            // env.Messages.
            env.Reply = DialogResult.Yes;
            string[] chk = null;
            OpenList(pl =>
            {
                When<SelChkLists>(sc =>
                {
                    DataGridView rk = Ctl<DataGridView>(sc, "dataGridViewRK");
                    rk.ClearSelection();
                    // Only the Zusatz.chk row is selected before buttonADD, so that one list is
                    // added next to the existing one and copied into ImportDaten.
                    rk.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells["CFILENAME"].Value == "Zusatz.chk").Selected = true;
                    Click(sc, "buttonADD");
                    Click(sc, "buttonOK");
                });
                Click(pl, "buttonCHK");
                chk = Col(pl, "CHKLIST");
            });
            Assert.Contains("Checklisten zuweisen", env.Messages);
            Assert.True(File.Exists(Path.Combine(env.Master, "_BSP-1", "ImportDaten", "Zusatz.chk")));
            // The CHKLIST cell joins the names with ", "; sorting keeps the check independent of
            // their order.
            Assert.Equal(new[] { "Engagementprüfung.chk", "Zusatz.chk" }, chk.Single().Split(new[] { ", " }, 0).OrderBy(x => x));
        }

        [Fact]
        public void RedisSync_SameExportTwice_IsImportedOnce()
        {
            Start();
            string imp = Path.Combine(env.Dir, "Redis");
            Directory.CreateDirectory(imp);
            AppConfig.AppCfg.AddEntry("UserSettings", "RedisImportDir", imp);
            File.WriteAllText(Path.Combine(imp, DEF.REDIS_PPLIST), "1~@~R-7~@~Redisprüfung~@~x~@~01.02.2024~@~y~@~z\r\n", Encoding.Default);
            // The list is never shown; RedisSyncPPList runs twice on the same export. The second
            // run must log that the audit was already imported instead of creating it again.
            using (PListe pl = new PListe()) env.Run(() => { pl.RedisSyncPPList(); pl.RedisSyncPPList(); });
            string log = File.ReadAllText(Path.Combine(RunContext.LogVz, DEF.REDIS_IMPORTLOG), Encoding.Default);
            Assert.Contains("bereits importiert", log);
            Assert.True(Directory.Exists(Path.Combine(env.Master, "_R-7")));
        }

        [Fact]
        public void Wizard_NewAudit_CreatesAudit()
        {
            Start();
            Grant("PPADD");
            When<Wizard>(w =>
            {
                Panel c = Ctl<Panel>(w, "panelC");
                ((RadioButton)c.Controls["CT3"]).Checked = true;
                Click(w, "buttonOK");
                c.Controls["PPADD_NR"].Text = "W-1";
                c.Controls["PPADD_NAME"].Text = "Assistentenprüfung";
                for (int i = 1; i <= 7; i++) Click(w, "buttonOK");
            });
            env.Run(() => Tsb(main, "toolStrip", "tsbWiz").PerformClick());

            Assert.Contains("Prüfung angelegt", env.Messages);
            Assert.True(File.Exists(Path.Combine(env.Master, "_W-1", RunContext.CFGFILENAME)));
            Assert.Contains("Name=Assistentenprüfung", Ini("W-1"));
        }

        [Fact]
        public void Wizard_ContinueLastAudit_LoadsItsWindow()
        {
            // A History entry with LastPP is appended to the user ini before start. The wizard's
            // preselected choice then continues that audit, and a single OK opens its
            // DataSelection window.
            File.AppendAllText(env.Ini, "[History]\r\n    LastPP=Beispielprüfung\r\n");
            Start();
            When<Wizard>(w => Click(w, "buttonOK"));
            env.Run(() => Tsb(main, "toolStrip", "tsbWiz").PerformClick());
            Assert.Equal(1, rkData.rkDaten.CurrentPP);
            Assert.IsType<DataSelection>(main.ActiveMdiChild);
        }

        [Fact]
        public void Wizard_Search_OpensEngagementSearch()
        {
            Start();
            bool opened = false;
            When<Wizard>(w =>
            {
                // The ESuche handler is registered before the OK that opens the search from the
                // wizard, so it runs inside the search's modal loop.
                When<ESuche>(es => { opened = true; es.Close(); });
                ((RadioButton)Ctl<Panel>(w, "panelC").Controls["CT2"]).Checked = true;
                Click(w, "buttonOK");
            });
            env.Run(() => Tsb(main, "toolStrip", "tsbWiz").PerformClick());
            Assert.True(opened);
        }

        [Fact]
        public void Search_FromMainWindow_FindsEngagementOfImportedAuditByListedField()
        {
            Start();
            OpenFromList();
            // After the import, WriteSuchInfo writes the search data. LastSuchFelder is cleared so
            // only the field chosen below is searched.
            rkData.rkDaten.WriteSuchInfo();
            AppConfig.AppCfg.LastSuchFelder = "";
            string[] offered = null, hits = null;
            When<ESuche>(es =>
            {
                When<ESucheFeldListe>(fl =>
                {
                    // Index 1 picks the object type whose columns are offered. Obligo is added and
                    // confirmed, after which LastSuchFelder holds that type's token and the
                    // column.
                    Ctl<ComboBox>(fl, "comboBoxObj").SelectedIndex = 1;
                    ComboBox col = Ctl<ComboBox>(fl, "comboBoxCol");
                    offered = col.Items.Cast<string>().ToArray();
                    col.SelectedItem = "Obligo";
                    Click(fl, "buttonADD");
                    Click(fl, "buttonOK");
                });
                Click(es, "buttonFelder");
                Ctl<TextBox>(es, "textBoxSuch").Text = "480000";
                Click(es, "buttonSuchen");
                hits = Ctl<DataGridView>(es, "dataGridViewErg").Rows.Cast<DataGridViewRow>()
                    .Select(r => r.Cells["CEID"].Value + "|" + r.Cells["CENAME"].Value + "|" + r.Cells["CFUND"].Value).ToArray();
                es.Close();
            });
            env.Run(() => Tsb(main, "toolStrip", "tsbSearch").PerformClick());

            // The offered columns, the stored field and the single hit for 480000 are checked
            // after the search window has closed.
            Assert.Equal(new[] { "KNE-Nummer", "Kreditnehmer", "Obligo" }, offered);
            Assert.Equal(OBJ.Token[2] + ".Obligo", AppConfig.AppCfg.LastSuchFelder);
            Assert.Equal(new[] { "1000|Müller Gruppe|" + OBJ.ShortName[2] + ".Obligo" }, hits);
        }

        [Fact]
        public void OpenAuditInWork_WithoutSelection_AskedYes_OpensAuditWindow()
        {
            Start();
            // Status 40 is written to the ini before the list reads it, and Yes answers the
            // question asked on opening. The audit then opens in Online mode in an Audit window
            // and creates PrüfungsDaten.
            rkData.rkDaten.ppList[1].Status = 40;
            rkData.rkDaten.WritePrüfInfo(ref rkData.rkDaten.ppList[1]);
            env.Reply = DialogResult.Yes;
            OpenFromList();

            Assert.Contains("Prüfung öffnen", env.Messages);
            Assert.True(Directory.Exists(Path.Combine(env.Master, "_BSP-1", "PrüfungsDaten")));
            Assert.Equal(ClWorkModes.Online, rkData.rkDaten.CurrentWorkMode);
            Assert.IsType<Audit>(main.ActiveMdiChild);
        }

        [Fact]
        public void OpenAudit_WhileWindowOfLastAuditIsOpen_ClosesItAndOpensTheNewOne()
        {
            Start();
            OpenFromList();
            Form old = main.ActiveMdiChild;
            Assert.IsType<DataSelection>(old);

            rkData.rkDaten.ppList[1].Status = 40;
            rkData.rkDaten.WritePrüfInfo(ref rkData.rkDaten.ppList[1]);
            env.Reply = DialogResult.Yes;
            OpenFromList();

            // Opening the audit again disposes the DataSelection window from the first opening,
            // leaving a single Audit child.
            Assert.True(old.IsDisposed);
            Assert.IsType<Audit>(Assert.Single(main.MdiChildren));
        }

        // Selects the settings node of entry name in the tree, as a click on it does.
        static void SelectSetting(ProgSettings ps, string name)
        {
            TreeView tv = Ctl<TreeView>(ps, "treeView1");
            // EntryList is 1-based up to EntryCount, and the tree node key is "PROGSET#" plus that
            // index. Setting SelectedNode triggers the same selection handling as a click.
            int i = Enumerable.Range(1, ProgSetList.ProgSets.EntryCount).First(k => ProgSetList.ProgSets.EntryList[k].Name == name);
            tv.SelectedNode = tv.Nodes.Find("PROGSET#" + i, true)[0];
        }

        [Fact]
        public void Settings_ChangedValuesAreSavedAndApplied()
        {
            Start();
            Grant("SETTECH", "SETMASTER");
            string masterIni = ApplicationData.AppData.MasterIniFileName, other = Path.Combine(env.Dir, "Master2");
            // The master ini is redirected to a temp file so the MasterDir change lands there; the
            // original path is restored after reading it.
            ApplicationData.AppData.MasterIniFileName = Path.Combine(env.Dir, "rkMaster.ini");
            Directory.CreateDirectory(other);
            string shown = null;
            When<ProgSettings>(ps =>
            {
                SelectSetting(ps, "MasterDir");
                TextBox tb = Ctl<TextBox>(ps, "textBox1");
                // Records the shown value and whether the box is read-only. With SETMASTER
                // granted, it is expected to be editable and to show the env master folder.
                shown = tb.Text + (tb.ReadOnly ? " (nur lesen)" : "");
                tb.Text = other;
                SelectSetting(ps, "MainToolbar");
                Ctl<ComboBox>(ps, "comboBox1").SelectedItem = "1 - Symbole mit Text daneben";
                Click(ps, "ok");
            });
            env.Run(() => Tsb(main, "toolStrip", "tsbSettings").PerformClick());
            string master = File.ReadAllText(ApplicationData.AppData.MasterIniFileName, Encoding.Default);
            ApplicationData.AppData.MasterIniFileName = masterIni;

            Assert.Equal(env.Master, shown);
            Assert.Contains("MasterDir=" + other, master);
            Assert.Equal(other, RunContext.WorkVz);
            // The toolbar style takes effect at once and the work folder follows the new master
            // folder. The user setting reaches the user ini only when the main window closes,
            // after Yes answers its question.
            Assert.Equal(TextImageRelation.ImageBeforeText, Tsb(main, "toolStrip", "tsbLoad").TextImageRelation);
            env.Reply = DialogResult.Yes;
            env.Run(() => main.Close());
            Assert.Contains("MainToolbar=1 - Symbole mit Text daneben", File.ReadAllText(env.Ini, Encoding.Default));
        }

        [Fact]
        public void Settings_Cancel_KeepsValues()
        {
            Start();
            When<ProgSettings>(ps =>
            {
                SelectSetting(ps, "MainToolbar");
                Ctl<ComboBox>(ps, "comboBox1").SelectedItem = "0 - nur Symbole";
                Click(ps, "cancel");
            });
            env.Run(() => Tsb(main, "toolStrip", "tsbSettings").PerformClick());
            // Cancel leaves the user setting unset (read here with an empty default) and the
            // toolbar display style unchanged.
            Assert.Equal("", AppConfig.AppCfg.GetSingleEntry("UserSettings", "MainToolbar", false, false, false, ""));
            Assert.Equal(ToolStripItemDisplayStyle.ImageAndText, Tsb(main, "toolStrip", "tsbLoad").DisplayStyle);
        }

        [Fact]
        public void F1_OpensTutorialOfMainWindow()
        {
            Start();
            AppConfig.AppCfg.HelpResourceList.Add(new HelpResource("Main", new[] { "PDF", "handbuch.pdf", "Handbuch", "" }));
            // OnKeyDown is protected on Form, so it is invoked by reflection to deliver F1 to the
            // main window as a key press would.
            MethodInfo key = typeof(Form).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance);
            env.Run(() => key.Invoke(main, new object[] { new KeyEventArgs(Keys.F1) }));
            // The help window is expected among the open forms afterwards, listing the resource
            // registered for the token "Main".
            Tutorial t = Application.OpenForms.OfType<Tutorial>().Single();
            Assert.Equal("Main", t.WinToken);
            Assert.Equal("Handbuch", Ctl<ListView>(t, "listViewHilfe").Items[0].SubItems[1].Text);
        }

        [Fact]
        public void Help_WithoutResources_SaysSo()
        {
            Start();
            AppConfig.AppCfg.HelpResourceList.Clear();
            // With no help resources, a message is shown and no Tutorial window opens.
            env.Run(() => Menu(main, "hilfeAnzeigenToolStripMenuItem").PerformClick());
            Assert.Contains("Hilfe/Tutorial", env.Messages);
            Assert.Empty(Application.OpenForms.OfType<Tutorial>());
        }

        [Fact]
        public void Info_FromMenu_ShowsVersionAndLicence()
        {
            Start();
            string ver = null, liz = null;
            When<Info>(i =>
            {
                ver = Ctl<Label>(i, "labelVer").Text;
                liz = Ctl<TextBox>(i, "textBoxLiz").Text;
                Click(i, "buttonOK");
            });
            env.Run(() => Menu(main, "infoToolStripMenuItem").PerformClick());
            // The label shows the product version, and the licence text starts with the name of
            // the Demo licence mode.
            Assert.Equal("Version " + main.ProductVersion, ver);
            Assert.StartsWith("Lizenz: " + DEF.LIZMODES[(int)LizModes.Demo], liz);
        }
    }
}
