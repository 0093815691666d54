/*
 * These tests drive the checklist, text block and report block windows without a display, through
 * their grids, tool strip buttons and main menu. They then check grid contents, the shared data in
 * rkData.rkDaten and the files written under the RunContext folders. Each test instance starts the
 * program in its own TestEnv. Dialogs are handled by Modal: a timer, polling while env.Run
 * executes the trigger, acts on the first visible form of the wanted type and rethrows any failure
 * afterwards. Tests set env.Reply before an action that asks a question and read env.Messages for
 * the messages it showed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Xunit;

using PRILARIX.RK.Context;
using PRILARIX.RK.Data;
using PRILARIX.RK.Verwaltung;

namespace PRILARIX.RK.Tests
{
    /// <summary>
    /// Checklists (ChkListMgmt, ChkListEdit, attributes), text blocks (TBSGlobal, TBSEdit, F12 in
    /// the audit texts) and individual report blocks (IRBEdit), opened from the main window of a
    /// headless start on a copy of example/.
    /// </summary>
    public class ChecklistTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new class instance for each Fact, so every test gets its own environment
        /// and its own copy of the example data.
        /// </summary>
        private readonly TestEnv env = new TestEnv();

        public ChecklistTests()
        {
            // The tests use RunContext.MDIMain and the RunContext folders only after this start
            // with "/b" and the environment's ini file.
            env.Main("/b", "/u:" + env.Ini);
        }

        public void Dispose()
        {
            // Several tests set CurrentPP to 1 on the shared static rkData.rkDaten, so it is reset
            // here and the next test does not start with that audit index still set.
            rkData.rkDaten.CurrentPP = 0;
            env.Dispose();
        }

        /// <summary>
        /// Find searches all descendants and the first match is taken; an unknown name throws
        /// IndexOutOfRangeException and a control of another type throws InvalidCastException.
        /// </summary>
        internal static T Ctl<T>(Form f, string name) where T : Control => (T)f.Controls.Find(name, true)[0];

        /// <summary>
        /// Flattens the control tree depth first: each child is followed by all of its descendants,
        /// and c itself is not included.
        /// </summary>
        internal static IEnumerable<Control> All(Control c) => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x)));

        /// <summary>
        /// Only the top-level items of every ToolStrip (menu and status strips included) are
        /// searched, not drop-down items; First throws InvalidOperationException when no item has
        /// the name.
        /// </summary>
        internal static ToolStripItem Item(Form f, string name) =>
            All(f).OfType<ToolStrip>().SelectMany(s => s.Items.Cast<ToolStripItem>()).First(i => i.Name == name);

        internal static void Click(Form f, string name) => Item(f, name).PerformClick();

        /// <summary>
        /// Matches only drop-down items, searched recursively under each top-level main menu entry;
        /// a top-level entry's own name is never matched.
        /// </summary>
        internal static void Menu(string name) =>
            RunContext.MDIMain.MainMenuStrip.Items.OfType<ToolStripMenuItem>().SelectMany(i => i.DropDownItems.Find(name, true)).First().PerformClick();

        /// <summary>
        /// Instance shortcut that passes this test's environment to the static Modal.
        /// </summary>
        private void Modal<T>(Action trigger, Action<T> act) where T : Form => Modal(env, trigger, act);

        /// <summary>Runs trigger, which opens the modal T, and acts on T once it is shown.</summary>
        internal static void Modal<T>(TestEnv env, Action trigger, Action<T> act) where T : Form
        {
            // An exception thrown by act inside the Tick handler would surface in the message loop
            // of env.Run, so it is stored and rethrown after the trigger returns.
            Exception err = null;
            bool done = false;
            // This is the Windows Forms timer, so Tick runs on the UI thread, also inside the
            // modal loop that the trigger's dialog opens; it polls every 100 ms.
            using (Timer t = new Timer { Interval = 100 })
            {
                t.Tick += (s, e) =>
                {
                    // Forms of type T that exist but are hidden or already closed are skipped.
                    T f = Application.OpenForms.OfType<T>().FirstOrDefault(x => x.Visible);
                    if (f == null) return;
                    // Stopped before act, so the handler acts once and a nested Modal or a second
                    // dialog opened by act does not reenter it.
                    t.Stop();
                    // Lets the form just found process its pending messages before act reads or
                    // changes its controls.
                    Application.DoEvents();
                    try { act(f); }
                    catch (Exception x) { err = x; }
                    done = true;
                    // When act only asserted and left the form open, it is closed here so the
                    // dialog's modal loop ends and the trigger can return.
                    if (f.Visible) f.Close();
                };
                t.Start();
                // The trigger's dialog blocks inside this call until it is closed, and the timer
                // acts on it meanwhile.
                env.Run(trigger);
            }
            // ExceptionDispatchInfo rethrows with the original stack trace of the failure in act.
            if (err != null) ExceptionDispatchInfo.Capture(err).Throw();
            // done stays false when no visible T appeared while the trigger ran, for example when
            // the trigger showed no dialog.
            Assert.True(done, typeof(T).Name + " not opened");
        }

        /// <summary>
        /// "__Internal" binds to a function exported by the running Mono runtime itself, so this
        /// works only when the tests run on Mono.
        /// </summary>
        [DllImport("__Internal")]
        private static extern int mono_runtime_set_main_args(int argc, string[] argv);

        // Runs a as if started as RK.exe in the build output, so that the program finds the files
        // shipped beside it (Mono's Application.StartupPath is the folder of the first command line
        // argument, under the test host the host's).
        internal static void BesideRK(Action a)
        {
            // The real arguments are kept and restored in the finally block, so later tests see
            // the test host's arguments again.
            string[] args = Environment.GetCommandLineArgs();
            // A one-element argv whose only entry is RK.exe in the test assembly's base directory.
            mono_runtime_set_main_args(1, new[] { Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RK.exe") });
            try { a(); }
            finally { mono_runtime_set_main_args(args.Length, args); }
        }

        // Types text into a grid cell as a user does, so that CellEndEdit runs.
        internal static void Type(DataGridView g, int row, string col, string text)
        {
            // Setting CurrentCell moves the editing position; BeginEdit(false) then opens the
            // editor without selecting its text, and EndEdit commits the text to the cell. For a
            // read-only cell BeginEdit opens no editor, so EditingControl is null and the next
            // line fails.
            g.CurrentCell = g.Rows[row].Cells[col];
            g.BeginEdit(false);
            g.EditingControl.Text = text;
            g.EndEdit();
        }

        private static string Chk(string name) => Path.Combine(RunContext.ChkListVz, name);

        /// <summary>
        /// Encoding.Default matches the encoding the tests use when they write checklist and text
        /// block files.
        /// </summary>
        private static string[] Lines(string file) => File.ReadAllLines(file, Encoding.Default);

        [Fact]
        public void ChkListMgmt_CopyEditAndDelete()
        {
            // The example data holds one checklist, Engagementprüfung.chk, whose CQANZ column
            // counts 4 questions.
            Modal<ChkListMgmt>(() => Menu("CLVtoolStripMenuItem"), m =>
            {
                DataGridView g = Ctl<DataGridView>(m, "dataGridView1");
                Assert.Equal("Engagementprüfung.chk", g.Rows[0].Cells["CFILENAME"].Value);
                Assert.Equal(4, g.Rows[0].Cells["CQANZ"].Value);

                g.Rows[0].Selected = true;
                // Answering Yes to the question asked by tsbAdd copies the selected checklist as
                // "Kopie von …"; the empty-checklist test answers No and gets "Neue
                // Checkliste.chk".
                env.Reply = DialogResult.Yes;
                Click(m, "tsbAdd");
                Assert.True(File.Exists(Chk("Kopie von Engagementprüfung.chk")));
                Assert.Equal(2, g.Rows.Count);

                // Only the new copy in row 1 stays selected, so tsbEdit opens the copy and not the
                // original.
                foreach (DataGridViewRow r in g.Rows) r.Selected = r.Index == 1;
                Modal<ChkListEdit>(() => Click(m, "tsbEdit"), f =>
                {
                    Ctl<TextBox>(f, "textBoxName").Text = "Kredit";
                    TreeView tv = Ctl<TreeView>(f, "treeView1");
                    // The second section of the checklist; with a section selected the question
                    // grid shows only that section's questions.
                    tv.SelectedNode = tv.Nodes[0].Nodes[1];
                    DataGridView q = Ctl<DataGridView>(f, "dataGridView1");
                    q.Rows[0].Selected = true;
                    Click(f, "tsbQADD");
                    // The CI flag appears as a leading "!" on the saved question line.
                    q.Rows[1].Cells["CI"].Value = true;
                    // Typed through the editor rather than set directly, so CellEndEdit stores the
                    // text.
                    Type(q, 1, "CTEXT", "Sind die Sicherheiten ausreichend?");
                    Ctl<Button>(f, "buttonOK").PerformClick();
                });
                // Renaming to Kredit renames the file, and the count rises from 4 to 5 with the
                // added question.
                Assert.Equal("Kredit.chk", g.Rows[1].Cells["CFILENAME"].Value);
                Assert.Equal(5, g.Rows[1].Cells["CQANZ"].Value);

                foreach (DataGridViewRow r in g.Rows) r.Selected = r.Index == 0;
                Click(m, "tsbDel");
                Assert.Equal(1, g.Rows.Count);
                Ctl<Button>(m, "buttonOK").PerformClick();
            });
            // The copy's file is gone because editing renamed it to Kredit.chk; the original is
            // gone because it was deleted, both checked after the dialog is confirmed.
            Assert.False(File.Exists(Chk("Kopie von Engagementprüfung.chk")));
            Assert.False(File.Exists(Chk("Engagementprüfung.chk")));
            string[] lines = Lines(Chk("Kredit.chk"));
            // Skip(5) passes the two header lines and the first section with its two questions;
            // the new question follows the one existing question of Sicherheiten.
            Assert.Equal(new[] { "[Sicherheiten]", "Sind die Sicherheiten rechtswirksam bestellt und bewertet?", "!Sind die Sicherheiten ausreichend?", "[Kreditnehmereinheit]" }, lines.Skip(5).Take(4));
        }

        [Fact]
        public void ChkListMgmt_NewEmptyChecklistIsWrittenOnSave()
        {
            ChkListMgmt m = new ChkListMgmt();
            // Shown without a modal loop, so the test calls the form's members directly and closes
            // it itself.
            m.Show();
            env.Reply = DialogResult.No;
            // Run through env so the question asked by tsbAdd receives the No reply, which creates
            // an empty checklist.
            env.Run(() => Click(m, "tsbAdd"));
            // Index 1 is the new entry, after the example checklist at index 0.
            Assert.Equal("Neue Checkliste.chk", m.ChkListInfo[1].FileName);
            // A new empty checklist exists only in memory until its editor saves it.
            Assert.False(File.Exists(Chk("Neue Checkliste.chk")));
            ChkListEdit f = Edit(m.ChkListInfo[1]);
            TreeView tv = Ctl<TreeView>(f, "treeView1");
            // Adds a section, which the next line selects before a question is added to it.
            Click(f, "tsbADD");
            tv.SelectedNode = tv.Nodes[0].Nodes[0];
            Click(f, "tsbQADD");
            Type(Ctl<DataGridView>(f, "dataGridView1"), 0, "CTEXT", "Frage A");
            Ctl<Button>(f, "buttonOK").PerformClick();
            // After the two header lines the file holds the default section name and the single
            // question.
            Assert.Equal(new[] { "[Neue Rubrik (Klicken zum Umbenennen)]", "Frage A" }, Lines(Chk("Neue Checkliste.chk")).Skip(2));
            Assert.Equal(1, m.ChkListInfo[1].QAnz);
            m.Close();
        }

        [Fact]
        public void ChkListFilterEdit_NewFilterWrittenForTheAudit()
        {
            rkData d = rkData.rkDaten;
            // ppList and ChkTopicList are used from index 1, with index 0 left as null or an empty
            // string; the audit gets a real folder from NewAudit.
            d.ppList = new[] { null, new PrüfProjekt("T1", "Test") { Path = env.NewAudit("T1", "Test") } };
            d.CurrentPP = 1;
            d.ChkTopicList = new[] { "", "Kredit" };
            d.ChkItemAnz = 2;
            // Two questions, both in topic 1, for the filter grid to list.
            d.ChkItemList = new[] { null, new CheckListItem { Text = "Frage 1", TopicNr = 1 }, new CheckListItem { Text = "Frage 2", TopicNr = 1 } };
            Modal<ChkListFilterEdit>(() => Menu("CLFtoolStripMenuItem"), f =>
            {
                // A nested Modal works because the outer timer was stopped before its act began.
                Modal<TInput>(() => Ctl<Button>(f, "buttonNew").PerformClick(), t =>
                {
                    Ctl<MaskedTextBox>(t, "maskedTextBoxInput").Text = "Kurz";
                    Ctl<Button>(t, "buttonOK").PerformClick();
                });
                Assert.Equal("Kurz", Ctl<ListBox>(f, "listBoxCLF").Text);
                DataGridView g = Ctl<DataGridView>(f, "dataGridViewItems");
                // The current cell is moved to row 1 before its value is cleared; the second
                // question is thus excluded, giving true, false for items 1 and 2.
                g.CurrentCell = g.Rows[1].Cells[0];
                g.Rows[1].Cells[0].Value = false;
                Ctl<Button>(f, "buttonOK").PerformClick();
            });
            // The filter is written as Kurz.clf into the audit's ImportDaten folder.
            Assert.True(File.Exists(Path.Combine(d.ppList[1].Path, "ImportDaten", "Kurz.clf")));
            Assert.Empty(env.Messages);
            Assert.Equal("Kurz", d.ChkFilterList[1].Name);
            Assert.Equal(new[] { true, false }, d.ChkFilterList[1].ItemIncluded.Skip(1).Take(2));
        }

        private static CheckListInfo Example()
        {
            // Loads every checklist in the checklist folder and returns the first, the example
            // checklist.
            ChkListMgmt m = new ChkListMgmt();
            m.GetChkListInfo(RunContext.ChkListVz);
            return m.ChkListInfo[0];
        }

        private static ChkListEdit Edit(CheckListInfo cli)
        {
            // Shown without a modal loop; the caller drives the form and must close it.
            ChkListEdit f = new ChkListEdit { cledit = cli };
            f.Show();
            Application.DoEvents();
            return f;
        }

        [Fact]
        public void ChkListEdit_MovesTurnsAndDeletesSections()
        {
            ChkListEdit f = Edit(Example());
            TreeView tv = Ctl<TreeView>(f, "treeView1");
            tv.SelectedNode = tv.Nodes[0].Nodes[1];
            // The private label-edit handler is invoked through reflection with the new name, as
            // when the user finishes editing the node's label.
            typeof(ChkListEdit).GetMethod("treeView1_AfterLabelEdit", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(f, new object[] { tv, new NodeLabelEditEventArgs(tv.SelectedNode, "Kreditsicherheiten") });
            // Moving the renamed section up puts it at QList[1]; Wirtschaftliche Verhältnisse with
            // its two questions follows at QList[3], and the node keeps the tag R#1.
            Click(f, "tsbUP");
            Assert.Equal(new[] { "[Kreditsicherheiten]", "[Wirtschaftliche Verhältnisse]" }, new[] { f.cli.QList[1], f.cli.QList[3] });
            Assert.Equal("R#1", tv.SelectedNode.Tag);

            tv.SelectedNode = tv.Nodes[0].Nodes[1];
            // Indenting turns the section into a subsection written in round brackets, leaving two
            // section nodes under the root.
            Click(f, "tsbRIGHT");
            Assert.Equal("(Wirtschaftliche Verhältnisse)", f.cli.QList[3]);
            Assert.Equal(2, tv.Nodes[0].Nodes.Count);

            env.Reply = DialogResult.Yes;
            env.Run(() => Click(f, "tsbDEL"));
            // RawQAnz counts section lines as well as questions: the example has 3 sections and 4
            // questions, 7 lines, and deleting the subsection with its two questions leaves 4.
            Assert.Equal(4, f.cli.RawQAnz);
            tv.SelectedNode = tv.Nodes[0];
            // With the root selected, the new section is appended at the end, as the file check
            // shows.
            Click(f, "tsbADD");
            Ctl<Button>(f, "buttonSave").PerformClick();
            Assert.Equal(new[] { "[Kreditsicherheiten]", "Sind die Sicherheiten rechtswirksam bestellt und bewertet?", "[Kreditnehmereinheit]",
                "{KNE}Ist die Kreditnehmereinheit vollständig erfasst?", "[Neue Rubrik (Klicken zum Umbenennen)]" }, Lines(Chk("Engagementprüfung.chk")).Skip(2));
            f.Close();
        }

        [Fact]
        public void ChkListEdit_MovesAndDeletesQuestions()
        {
            ChkListEdit f = Edit(Example());
            TreeView tv = Ctl<TreeView>(f, "treeView1");
            DataGridView q = Ctl<DataGridView>(f, "dataGridView1");
            tv.SelectedNode = tv.Nodes[0].Nodes[0];
            q.ClearSelection();
            // With the first section selected, row 1 is its second question, which tsbAUF moves up
            // to QList[2] while the selection follows it to row 0.
            q.Rows[1].Selected = true;
            Click(f, "tsbAUF");
            Assert.Equal("Ist die Kapitaldienstfähigkeit nachgewiesen?", f.cli.QList[2]);
            Assert.True(q.Rows[0].Selected);
            env.Reply = DialogResult.Yes;
            env.Run(() => Click(f, "tsbQDEL"));
            Assert.Equal(new[] { "[Wirtschaftliche Verhältnisse]", "Liegen aktuelle Unterlagen zu den wirtschaftlichen Verhältnissen vor?", "[Sicherheiten]" }, f.cli.QList.Skip(1).Take(3));
            // Deleting the moved question removes one of the 7 raw lines, leaving 6.
            Assert.Equal(6, f.cli.RawQAnz);
            f.Close();
        }

        [Fact]
        public void ChkListEdit_DependencyOnLowerLevelWarnsAndNoKeepsFile()
        {
            // The file's text before editing, to show that neither refusal nor cancel writes it.
            string before = File.ReadAllText(Chk("Engagementprüfung.chk"));
            ChkListEdit f = Edit(Example());
            DataGridView q = Ctl<DataGridView>(f, "dataGridView1");
            Click(f, "tsbShowRef");
            // As the form opens, grid row r holds QList[r+1]: row 6 is the question of the last
            // section and row 1 the first question, which then references it.
            Type(q, 6, "CNAME", "KNE1");
            Type(q, 1, "CREF", "KNE1");
            // Setting a reference adds a REF tag and an empty COND tag in front of the question
            // text.
            Assert.Equal("{REF=KNE1}{COND=}Liegen aktuelle Unterlagen zu den wirtschaftlichen Verhältnissen vor?", f.cli.QList[2]);

            env.Reply = DialogResult.No;
            // With No to the dependency warning, the form stays open and the file is unchanged.
            env.Run(() => Ctl<Button>(f, "buttonOK").PerformClick());
            Assert.Equal(new[] { "Abhängigkeiten überprüfen" }, env.Messages);
            Assert.True(f.Visible);
            Assert.Equal(before, File.ReadAllText(Chk("Engagementprüfung.chk")));
            env.Reply = DialogResult.Yes;
            // Cancelling with Yes closes the form without writing the file.
            env.Run(() => Ctl<Button>(f, "buttonAbbruch").PerformClick());
            Assert.False(f.Visible);
            Assert.Equal(before, File.ReadAllText(Chk("Engagementprüfung.chk")));
        }

        [Fact]
        public void ChkListMgmt_CsvExportImportKeepsQuestions()
        {
            // The lines cover a section, a subsection, flag characters, NAME, HELP with a "|"
            // inside, a semicolon in the text, and KNE, REF and COND tags, so the round trip must
            // keep all of them.
            string[] q = { "[Rubrik A]", "(Unter 1)", "!+*{WE}{NAME=N1}{HELP=Hilfe|Zeile 2}Frage; mit Semikolon", "{KNE}{REF=N1}{COND=j}Frage 2", "[Rubrik B]", "Frage 3" };
            File.WriteAllLines(Chk("Quelle.chk"), new[] { "# RK Fragenkatalog" }.Concat(q), Encoding.Default);
            ChkListMgmt m = new ChkListMgmt();
            m.GetChkListInfo(RunContext.ChkListVz);
            string csv = Path.Combine(env.Dir, "Kopie.csv");
            m.ExportCSV(m.ChkListInfo.First(c => c.FileName == "Quelle.chk"), csv);
            // The imported checklist is named after the CSV file, Kopie.csv giving Kopie.chk.
            m.ImportCSV(csv);
            string[] lines = Lines(Chk("Kopie.chk"));
            Assert.StartsWith("[Info]", lines[1]);
            Assert.EndsWith("|CSV-Import", lines[1]);
            // Apart from the new Info line, every question line comes back unchanged.
            Assert.Equal(q, lines.Skip(2));
        }

        [Fact]
        public void ChkListMgmt_HtmlExportFillsTemplate()
        {
            // The export folder is set to the test folder, which the folder dialog offers and
            // which the assertions read from.
            AppConfig.AppCfg.SetEntry("UserSettings", "StdRepDir", env.Dir);
            ChkListMgmt m = new ChkListMgmt();
            m.Show();
            Ctl<DataGridView>(m, "dataGridView1").Rows[0].Selected = true;
            using (Timer t = new Timer { Interval = 100 })
            {
                // The folder dialog, offering StdRepDir, is confirmed.
                t.Tick += (s, e) =>
                {
                    Form d = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == "DialogForm");
                    if (d == null) return;
                    t.Stop();
                    All(d).OfType<Button>().First(b => b.Text == "OK").PerformClick();
                };
                t.Start();
                // BesideRK lets the program find the files shipped beside RK.exe while the HTML
                // export runs.
                BesideRK(() => env.Run(() => Click(m, "tsbHtml")));
            }
            Assert.Equal("Checklisten exportieren", env.Messages.Single());
            // The first section is written numbered as 1. in the HTML file named after the
            // checklist.
            Assert.Contains("<FONT CLASS=SEGMENT>1. Wirtschaftliche Verhältnisse</FONT>", File.ReadAllText(Path.Combine(env.Dir, "Engagementprüfung.htm"), Encoding.Default));
            m.Close();
        }

        [Fact]
        public void ChkListCfgEdit_AttributeIsAColumnOfChkListEdit()
        {
            ChkListMgmt m = new ChkListMgmt();
            m.Show();
            Modal<ChkListCfgEdit>(() => Click(m, "tsbCLA"), c =>
            {
                // Adds an attribute PH with its choices separated by a semicolon.
                Ctl<DataGridView>(c, "dataGridView1").Rows.Add("PH", "Prüfungshandlung", "Art der Prüfung", "Einsicht;Befragung");
                Ctl<Button>(c, "buttonOK").PerformClick();
            });
            ChkListEdit f = Edit(m.ChkListInfo[0]);
            DataGridView q = Ctl<DataGridView>(f, "dataGridView1");
            Click(f, "tsbShowCLA");
            // The attribute shows as a column named CLA_ plus the attribute's key.
            q.Rows[1].Cells["CLA_PH"].Value = "Befragung";
            Type(q, 1, "CTEXT", "Liegen Unterlagen vor?");
            Ctl<Button>(f, "buttonOK").PerformClick();
            Assert.Equal("{ATTRIB=PH:Befragung}Liegen Unterlagen vor?", Lines(Chk("Engagementprüfung.chk"))[3]);

            // Reopening shows that the tag is read back into the attribute column.
            f = Edit(m.ChkListInfo[0]);
            Assert.Equal("Befragung", Ctl<DataGridView>(f, "dataGridView1").Rows[1].Cells["CLA_PH"].Value);
            f.Close();
            m.Close();
        }

        private static string TbsFile(string name) => Path.Combine(RunContext.AllUserDataVz, name + ".tbs");

        [Fact]
        public void TBSGlobal_UserBlockGoesIntoThePool()
        {
            Modal<TBSGlobal>(() => Click(RunContext.MDIMain, "tsbTBS"), f =>
            {
                DataGridView usr = Ctl<DataGridView>(f, "dataGridViewUsr");
                // The example user text blocks begin with obA.
                Assert.Equal("obA", usr.Rows[0].Cells["CPHRASE"].Value);
                usr.ClearSelection();
                usr.Rows[0].Selected = true;
                Ctl<Button>(f, "buttonUsr2All").PerformClick();
                Assert.Equal("obA", Ctl<DataGridView>(f, "dataGridViewAll").Rows[0].Cells["GPHRASE"].Value);
                Ctl<Button>(f, "buttonOK").PerformClick();
            });
            // The pool file gets its header and the moved block.
            Assert.Equal(new[] { "# RK Textbausteinbibliothek", "obA=Ohne Anmerkungen." }, Lines(TbsFile("TBS-Pool")));
            string user = AppConfig.AppCfg.AppUserList[AppConfig.AppCfg.CurrentUserNr].UserID;
            Assert.Equal(3, Lines(TbsFile(user)).Length);
        }

        [Fact]
        public void TBSGlobal_PoolChangedMeanwhileIsReloadedNotSaved()
        {
            // The pool holds one block when the form opens.
            File.WriteAllText(TbsFile("TBS-Pool"), "a=alt\r\n", Encoding.Default);
            TBSGlobal f = new TBSGlobal();
            f.Show();
            Application.DoEvents();
            File.WriteAllText(TbsFile("TBS-Pool"), "a=alt\r\nb=neu\r\n", Encoding.Default);
            // Set one minute ahead, so the pool's write time differs from the one it had when the
            // form opened.
            File.SetLastWriteTime(TbsFile("TBS-Pool"), DateTime.Now.AddMinutes(1));
            env.Run(() => Ctl<Button>(f, "buttonOK").PerformClick());
            // OK reports the conflict, keeps the form open, reloads the grid and leaves the
            // changed pool file as it is.
            Assert.Equal(new[] { "Synchronisationskonflikt" }, env.Messages);
            Assert.True(f.Visible);
            Assert.Equal(3, Ctl<DataGridView>(f, "dataGridViewAll").Rows.Count);
            Assert.Equal("a=alt\r\nb=neu\r\n", File.ReadAllText(TbsFile("TBS-Pool")));
            f.Close();
        }

        [Fact]
        public void TBSEdit_NewBlockSavedAndDuplicateDropped()
        {
            Modal<TBSEdit>(() => Menu("textbausteineToolStripMenuItem"), f =>
            {
                DataGridView g = Ctl<DataGridView>(f, "dataGridViewTBS");
                // Row 2 receives the new block: shortcut first, then text, each through the
                // editor.
                Type(g, 2, "CPHRASE", "mfg");
                Type(g, 2, "CTEXT", "Mit freundlichen Grüßen");
                // MFG collides with mfg regardless of case; the warning is shown and the duplicate
                // is not saved.
                Type(g, 1, "CPHRASE", "MFG");
                Assert.Equal("Das Kürzel 'MFG' ist bereits belegt", Ctl<Label>(f, "labelWarning").Text);
                // The current row decides which block's text OK returns in SelTBSText.
                g.CurrentCell = g.Rows[2].Cells[0];
                Ctl<Button>(f, "buttonOK").PerformClick();
                Assert.Equal("Mit freundlichen Grüßen", f.SelTBSText);
            });
            string user = AppConfig.AppCfg.AppUserList[AppConfig.AppCfg.CurrentUserNr].UserID;
            Assert.Equal(new[] { "obA=Ohne Anmerkungen.", "mfg=Mit freundlichen Grüßen" }, Lines(TbsFile(user)).Skip(1));
            Assert.Equal(2, rkData.rkDaten.TBSAnz);
        }

        // The audit window, not opened, for an audit in memory (its fields read the current audit).
        private static Audit AuditWindow()
        {
            // The audit has no folder; the window's fields only read the current audit.
            rkData.rkDaten.ppList = new[] { null, new PrüfProjekt("T1", "Test") };
            rkData.rkDaten.CurrentPP = 1;
            return new Audit();
        }

        [Fact]
        public void UseTB_F12ExpandsShortcutAndStoresSelection()
        {
            Audit a = AuditWindow();
            TXTextControl.TextControl tc = new TXTextControl.TextControl { Text = "Ergebnis: obA" };
            // With the caret at the end, the word before it, obA, is replaced by its block text.
            tc.Select(tc.Text.Length, 0);
            a.UseTB(tc);
            Assert.Equal("Ergebnis: Ohne Anmerkungen.", tc.Text);

            // Selects 4 characters from index 10, the word Ohne after the 10 characters of
            // "Ergebnis: ", which UseTB offers as a new block.
            tc.Select(10, 4);
            Modal<TInput>(() => a.UseTB(tc), t =>
            {
                Ctl<MaskedTextBox>(t, "maskedTextBoxInput").Text = "oA";
                Ctl<Button>(t, "buttonOK").PerformClick();
            });
            Assert.Equal("Neuen Textbaustein anlegen", env.Messages.Single());
            // The new block is appended to the current user's file as shortcut=text.
            Assert.Equal("oA=Ohne", Lines(TbsFile(AppConfig.AppCfg.AppUserList[AppConfig.AppCfg.CurrentUserNr].UserID)).Last());
            a.Dispose();
        }

        [Fact]
        public void UseTB_UnknownShortcutOpensTBSEditForChoice()
        {
            Audit a = AuditWindow();
            TXTextControl.TextControl tc = new TXTextControl.TextControl { Text = "Ergebnis: Unx" };
            tc.Select(tc.Text.Length, 0);
            Modal<TBSEdit>(() => a.UseTB(tc), f =>
            {
                DataGridView g = Ctl<DataGridView>(f, "dataGridViewTBS");
                // For the unknown shortcut Unx the editor opens with Unt as the current row, and
                // OK inserts that block's text in place of Unx.
                Assert.Equal("Unt", g.CurrentRow.Cells["CPHRASE"].Value);
                Ctl<Button>(f, "buttonOK").PerformClick();
            });
            Assert.Equal("Ergebnis: Die Unterlagen zu den wirtschaftlichen Verhältnissen liegen vollständig und aktuell vor.", tc.Text);
            a.Dispose();
        }

        private static string IrbFile => Path.Combine(RunContext.AllUserDataVz, DEF.IRBFileName);

        [Fact]
        public void IRBEdit_NewTextBlockSavedAndShownAgain()
        {
            Modal<IRBEdit>(() => Menu("festtexteVerwaltenToolStripMenuItem"), f =>
            {
                DataGridView g = Ctl<DataGridView>(f, "dataGridView1");
                // The shortcut goes through the editor so CellEndEdit runs; the other cells are
                // set directly.
                Type(g, 0, "CPHRASE", "Gruss");
                g.Rows[0].Cells["CTYPE"].Value = "Text";
                g.Rows[0].Cells["CDESC"].Value = "Grußformel";
                g.Rows[0].Cells["CTITLE"].Value = "Schluss";
                g.ClearSelection();
                g.Rows[0].Selected = true;
                // Selecting the row of type Text shows the text editing group.
                Assert.True(Ctl<GroupBox>(f, "groupBoxText").Visible);
                RichTextBox rt = Ctl<RichTextBox>(f, "richTextBox1");
                rt.Text = "Mit freundlichen Grüßen\n";
                rt.SelectionStart = rt.Text.Length;
                // The chosen variable is inserted at the caret, after the text line, as the
                // placeholder the saved line shows.
                Ctl<ComboBox>(f, "comboBoxVar1").SelectedIndex = 3;
                Ctl<Button>(f, "buttonVar1").PerformClick();
                Ctl<Button>(f, "buttonOK").PerformClick();
            });
            // The line is stored as type:shortcut=0|description|title|text, with each line break
            // of the text written as "|".
            Assert.Contains("Text:Gruss=0|Grußformel|Schluss|Mit freundlichen Grüßen|{ZAUDITOR}", Lines(IrbFile));
            // The list is reloaded from the file, so the second dialog shows what was saved; the
            // "|" becomes a line break again.
            rkData.rkDaten.ReadIRBFile();
            Modal<IRBEdit>(() => Menu("festtexteVerwaltenToolStripMenuItem"), f =>
            {
                Assert.Equal("Mit freundlichen Grüßen\n{ZAUDITOR}", Ctl<RichTextBox>(f, "richTextBox1").Text);
                Ctl<Button>(f, "buttonAbbruch").PerformClick();
            });
        }

        [Fact]
        public void IRBEdit_TableBlockKeepsHeaderFlagAndCells()
        {
            // The block list is used from index 1; two blocks are placed, a table and a text.
            rkData.rkDaten.IRBAnz = 2;
            // The leading "*" sets the header flag; the rest is read as cells of two columns, rows
            // Spalte|Wert and A|1.
            rkData.rkDaten.IRBList[1] = new IRB { Type = IRB.IRBType.Tabelle, Phrase = "T1", Text = "*Spalte|Wert|A|1" };
            rkData.rkDaten.IRBList[2] = new IRB { Type = IRB.IRBType.Text, Phrase = "T2", Text = "x" };
            Modal<IRBEdit>(() => Menu("festtexteVerwaltenToolStripMenuItem"), f =>
            {
                DataGridView t = Ctl<DataGridView>(f, "dataGridViewT");
                Assert.True(Ctl<CheckBox>(f, "checkBoxH").Checked);
                Assert.Equal("1", t.Rows[1].Cells["CV"].Value);
                Type(t, 1, "CV", "2");
                Ctl<Button>(f, "buttonOK").PerformClick();
            });
            // Changing row 1's value from 1 to 2 rewrites only that cell, and the "*" is kept.
            Assert.Equal("*Spalte|Wert|A|2", rkData.rkDaten.IRBList[1].Text);
        }
    }
}
