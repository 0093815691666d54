/*
 * Drives the real program through TestEnv: audit R-1 is copied from the example data, its
 * engagements are taken over, a finding is set on engagement 1000, and closing the main window
 * writes the audit's statistics file. A fresh start then opens the statistics window and its query
 * and report dialogs, or the audit window's engagement reports, and checks grids, labels, the
 * clipboard and the written files. Modal dialogs are driven by WinForms timers that poll
 * Application.OpenForms (When, Modal), while TestEnv.Run answers message boxes with env.Reply.
 * RunContext, AppConfig and rkData are static and shared by all tests, so Start and Dispose reset
 * the slots the tests touch.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Windows.Forms;
using PRILARIX.RK.Context;
using PRILARIX.RK.Data;
using PRILARIX.RK.Verwaltung;
using Xunit;

namespace PRILARIX.RK.Tests
{
    /// <summary>
    /// Cross-audit statistics (PStatistics, PQuery) and the table and engagement reports, opened
    /// from the main window, the statistics and the audit window on audit R-1 of the example data.
    /// </summary>
    public class ReportTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own temp folder and
        /// ini.
        /// </summary>
        private readonly TestEnv env = new TestEnv();
        private readonly string rep, dsg;
        /// <summary>
        /// Timers from When whose form never showed up are still running at the end; Dispose stops
        /// them here.
        /// </summary>
        private readonly List<Timer> timers = new List<Timer>();
        /// <summary>
        /// Set by Start to the program's main window of the latest start.
        /// </summary>
        private MDIParent main;

        // Reports and report designs go to folders of their own (settings StdRepDir, Std*DesignDir).
        public ReportTests()
        {
            // Only dsg is created here, because tests write .lst design files into it before the
            // program starts.
            rep = Path.Combine(env.Dir, "Berichte");
            dsg = Path.Combine(env.Dir, "Designs");
            Directory.CreateDirectory(dsg);
            // Appended lines fall under [UserSettings], the only section TestEnv writes, with the
            // same indentation as its MasterDir line.
            File.AppendAllText(env.Ini, "    StdRepDir=" + rep + "\r\n    StdGRepDesignDir=" + dsg + "\r\n    StdERepDesignDir=" + dsg + "\r\n");
        }

        /// <summary>
        /// Timers go first, so no tick acts on a form being disposed; the main window is left to
        /// env.Dispose, which closes it with Reply Yes.
        /// </summary>
        public void Dispose()
        {
            timers.ForEach(t => t.Dispose());
            // ToList takes a snapshot, because disposing a form removes it from OpenForms while
            // the loop runs.
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                if (!(f is MDIParent)) f.Dispose();
            RunContext.MDIAudit = null;
            RunContext.MDIDataSel = null;
            RunContext.MDIPStat = null;
            RunContext.OpenPP = "";
            // Tests set these to 2 to pick the design tools; without the reset a later test would
            // get GRepDesign or ERepDesign instead of the edit dialogs.
            AppConfig.AppCfg.LastGRepTool = AppConfig.AppCfg.LastERepTool = AppConfig.AppCfg.LastExportTarget = 0;
            rkData.rkDaten.CurrentPP = 0;
            env.Dispose();
        }

        /// <summary>
        /// Searches all nested controls; a missing name throws IndexOutOfRangeException on [0], and
        /// a wrong type throws InvalidCastException.
        /// </summary>
        private static T Ctl<T>(Form f, string name) where T : Control => (T)f.Controls.Find(name, true)[0];

        private static void Click(Form f, string name) => Ctl<Button>(f, name).PerformClick();

        /// <summary>
        /// Depth-first: a ToolStrip holding the key returns that item, any other control is
        /// searched recursively; the lazy Select stops at the first hit, and null comes back when
        /// none matches.
        /// </summary>
        private static ToolStripItem Item(Control c, string name) =>
            c.Controls.Cast<Control>().Select(x => x is ToolStrip t && t.Items.ContainsKey(name) ? t.Items[name] : Item(x, name)).FirstOrDefault(i => i != null);

        /// <summary>
        /// Each row becomes its cell values joined by "|"; null values turn into empty strings, so
        /// the empty cells of the finding row in the first test end as "||||".
        /// </summary>
        private static string[] Rows(DataGridView g) =>
            g.Rows.Cast<DataGridViewRow>().Select(r => string.Join("|", r.Cells.Cast<DataGridViewCell>().Select(c => Convert.ToString(c.Value)))).ToArray();

        // Acts once on the first visible form that matches, from a timer (for nested modal dialogs).
        private void When(Func<Form, bool> match, Action<Form> act)
        {
            // A WinForms timer ticks on the UI thread's message loop, so it also fires while a
            // modal dialog's own loop is running.
            Timer t = new Timer { Interval = 100 };
            timers.Add(t);
            t.Tick += (s, e) =>
            {
                // Visible makes it wait until the form is actually shown, not just created.
                Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Visible && match(x));
                if (f == null) return;
                // Stopped and disposed before act, so a dialog that act opens cannot cause a
                // second tick and a second act.
                t.Stop();
                t.Dispose();
                act(f);
            };
            t.Start();
        }

        // Runs open, which shows a modal T; a timer hands the dialog to drive and closes it after.
        private void Modal<T>(Action open, Action<T> drive) where T : Form
        {
            // An exception from drive is captured instead of thrown inside the tick, so the dialog
            // still gets closed and open can return.
            ExceptionDispatchInfo err = null;
            bool done = false;
            When(f => f is T, f =>
            {
                done = true;
                try { drive((T)f); }
                catch (Exception x) { err = ExceptionDispatchInfo.Capture(x); }
                // If drive did not close the dialog, it is closed here; otherwise open would block
                // in the modal loop.
                if (!f.IsDisposed && f.Visible) f.Close();
            });
            // Run answers the message boxes that open shows.
            env.Run(open);
            // Throw keeps the original stack trace of the failed assertion in drive.
            err?.Throw();
            // done stays false when open returned without ever showing a T.
            Assert.True(done);
        }

        // A program start; what an earlier start in this process left behind (the audit asked for
        // by /p:, the window slots) is cleared first, as a new process has none of it.
        private void Start(params string[] args)
        {
            RunContext.OpenPP = "";
            RunContext.MDIAudit = null;
            RunContext.MDIDataSel = null;
            RunContext.MDIPStat = null;
            // /b and /u: are always appended after the given arguments, so every start reads this
            // test's ini.
            env.Main(args.Concat(new[] { "/b", "/u:" + env.Ini }).ToArray());
            main = RunContext.MDIMain;
            // The form is shown inside Run, so message boxes shown during Show are answered.
            env.Run(() => main.Show());
        }

        // Audit nr with all engagements of its data taken over (status 40), opened online in the
        // audit window by a new start.
        private Audit InWork(string nr)
        {
            // The first start with /p: opens the data selection, since NewAudit left the audit at
            // status 20.
            Start("/p:" + nr);
            // TakeOverAll sets status 40 and disposes the main window, so the second start opens
            // the audit window instead.
            env.TakeOverAll();
            Start("/p:" + nr);
            return RunContext.MDIAudit;
        }

        // Audit R-1 of the example data in work; engagement 1000 has a finding on the first question.
        private Audit OpenAudit()
        {
            // _R-1 is created as a copy of the example audit _BSP-1.
            env.NewAudit("R-1", "Prüfung R-1");
            Audit au = InWork("R-1");
            rkData d = rkData.rkDaten;
            // Index [1][1] is engagement 1000 and chkListAns[1] its first question; jni 2 appears
            // as "Nein" and Feststellung as "Ja" and in the count F0 = 1 in the assertions below.
            CheckListAnswer a = d.rkObjList[1][1].chkListAns[1];
            a.jni = 2;
            a.Feststellung = true;
            a.Data = "Unterlagen fehlen";
            // Written to disk now, so program end and PQuery read the finding from the files.
            d.SaveChkData(1);
            return au;
        }

        // The statistics of R-1 as a later start shows them, R-1 selected and its data loaded; with
        // closeAudit the audit window is closed before the program ends.
        private PStatistics ShowStatistics(bool closeAudit = false)
        {
            Audit au = OpenAudit();
            // The audit window is closed before program end; the second test checks that the
            // finding is still counted.
            if (closeAudit) env.Run(() => au.Close());
            // Yes answers the program-end question shown when the main window closes.
            env.Reply = DialogResult.Yes;
            env.Run(() => main.Close());
            Assert.True(File.Exists(Path.Combine(env.Master, "_R-1", DEF.STATINFOFILENAME)));
            // The closed window is disposed before Start creates a new main window.
            main.Dispose();
            Start();
            return OpenStatistics(0);
        }

        /// <summary>
        /// The first click opens PStatistics from the main window; row &gt;= 0 selects that row of
        /// the audit list, -1 leaves it unselected; the second click loads the selected audits.
        /// </summary>
        private PStatistics OpenStatistics(int row)
        {
            env.Run(() => Item(main, "tsbPStat").PerformClick());
            PStatistics ps = RunContext.MDIPStat;
            if (row >= 0) Ctl<DataGridView>(ps, "dataGridViewPSel").Rows[row].Selected = true;
            env.Run(() => Item(ps, "tsbPStat").PerformClick());
            return ps;
        }

        [Fact]
        public void ProgramEnd_WritesStatistics_ThatPStatisticsSumsPerAudit()
        {
            PStatistics ps = ShowStatistics();
            Assert.Equal("Daten von 1 ausgewählten Prüfungen wurden geladen", Ctl<Label>(ps, "labelStat").Text);
            DataGridView g = Ctl<DataGridView>(ps, "dataGridViewPStat");
            Assert.Equal("Prüfungsnummer|Prüfungstitel|Engagements", string.Join("|", g.Columns.Cast<DataGridViewColumn>().Take(3).Select(c => c.HeaderText)));
            // Four engagements, one finding and the summed obligo as a decimal, read by column
            // names of the form key#header.
            Assert.Equal(new object[] { "R-1", "Prüfung R-1", 4, 1, 4885000m }, new[] { "PPNR", "PPNAME", "EANZ", "F0#Feststellungen (insgesamt)", "OBLIGO_WE#Obligo gesamt" }.Select(c => g.Rows[0].Cells[c].Value));
            // Skip(1) leaves the first button out before looking for the FLIST tag; the click
            // replaces the grid with one row per finding.
            env.Run(() => ps.PStatButtonList.Skip(1).First(b => (string)b.Tag == "FLIST").PerformClick());
            Assert.Equal(new[] { "R-1|Prüfung R-1|1000|Müller Gruppe|Wirtschaftliche Einheit|1000|Müller Gruppe|Wirtschaftliche Verhältnisse|Liegen aktuelle Unterlagen zu den wirtschaftlichen Verhältnissen vor?|Nein||||" },
                Rows(Ctl<DataGridView>(ps, "dataGridViewPStat")));
        }

        [Fact]
        public void ProgramEnd_AfterAuditWindowWasClosed_StatisticsHoldItsAnswers()
        {
            PStatistics ps = ShowStatistics(closeAudit: true);
            Assert.Equal(1, Ctl<DataGridView>(ps, "dataGridViewPStat").Rows[0].Cells["F0#Feststellungen (insgesamt)"].Value);
        }

        // The README example in work: a folder shows the engagement list, an engagement its data and
        // text, its accounts and its collateral; the program's end writes the statistics.
        [Fact]
        public void ExampleAudit_InWork_ShowsItsPanels_AndProgramEndWritesStatistics()
        {
            Audit au = InWork("BSP-1");
            TreeView tv = Ctl<TreeView>(au, "treeView1");
            ToolStrip bar = Ctl<ToolStrip>(au, "toolStripData1");
            ToolStripItem[] buttons() => bar.Items.Cast<ToolStripItem>().Where(i => i.Tag != null).ToArray();
            DataGridView list = Ctl<DataGridView>(au, "dataGridViewObjList");
            tv.SelectedNode = tv.Nodes["NA#0"];
            Assert.Equal(new[] { "Engagementliste" }, buttons().Select(b => b.Text));
            Assert.Equal(4, list.Rows.Count);
            tv.SelectedNode = tv.Nodes["NA#0"].Nodes["WE#1"];
            Assert.Equal(new[] { "Allgemein", "Konten", "Sicherheiten" }, buttons().Select(b => b.Text));
            Assert.Equal(new[] { "Entwurf", "Anmerkungen" }, Ctl<ToolStrip>(au, "toolStripTxt").Items.Cast<ToolStripItem>().Where(i => i.Tag != null).Select(i => i.Text));
            env.Run(() => buttons()[1].PerformClick());
            Assert.Equal(new[] { "100111", "100211" }, list.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["C1"].Value));
            env.Run(() => buttons()[2].PerformClick());
            Assert.Equal(new[] { "Grundschuld Gewerbehof", "Bürgschaft Hans Müller" }, Ctl<DataGridView>(au, "dataGridViewSIZ_SI").Rows.Cast<DataGridViewRow>().Select(r => r.Cells["CSI0"].Value));
            env.Reply = DialogResult.Yes;
            env.Run(() => main.Close());
            Assert.True(File.Exists(Path.Combine(env.Master, "_BSP-1", DEF.STATINFOFILENAME)));
        }

        [Fact]
        public void ProgramEnd_WithAuditInDataSelection_WritesNoStatistics()
        {
            env.NewAudit("R-1", "Prüfung R-1");
            Start("/p:R-1");
            // Upload1 is the work mode of the data selection, where the audit is not yet in work,
            // and the end below writes no statistics.
            Assert.Equal(ClWorkModes.Upload1, rkData.rkDaten.CurrentWorkMode);
            env.Reply = DialogResult.Yes;
            env.Run(() => main.Close());
            Assert.False(File.Exists(Path.Combine(env.Master, "_R-1", DEF.STATINFOFILENAME)));
        }

        [Fact]
        public void PStatistics_AuditWithoutStatisticsFile_IsListedButNotLoaded()
        {
            Start();
            PStatistics ps = OpenStatistics(-1);
            DataGridView sel = Ctl<DataGridView>(ps, "dataGridViewPSel");
            Assert.Empty(Rows(sel));
            // Only after tsb20 does the list show BSP-1, whose example folder has no statistics
            // file.
            env.Run(() => Item(ps, "tsb20").PerformClick());
            Assert.Equal("BSP-1", sel.Rows.Cast<DataGridViewRow>().Single().Cells["NR"].Value);
            Assert.Equal("Datei mit Statistikdaten für diese Prüfung fehlt", sel.Rows[0].Cells["P"].ToolTipText);
            sel.Rows[0].Selected = true;
            env.Run(() => Item(ps, "tsbPStat").PerformClick());
            // The selected audit counts as one that could not be loaded, not as zero selected.
            Assert.Equal("Daten von 0 ausgewählten Prüfungen wurden geladen (für 1 weitere ausgewählte Prüfungen konnten die Statistikdateien nicht geladen werden)", Ctl<Label>(ps, "labelStat").Text);
            // With this box checked, audits without a statistics file are left out of the list.
            Ctl<CheckBox>(ps, "checkBoxStatFileOnly").Checked = true;
            Assert.Empty(Rows(sel));
        }

        [Fact]
        public void PQuery_FindsAnswersInTheEncryptedFindingFiles()
        {
            OpenAudit();
            // Crypt mode holds, so PQuery has to read the checklist files in their encrypted form.
            Assert.True(RunContext.CryptMode);
            PStatistics ps = OpenStatistics(0);
            Modal<PQuery>(() => Item(ps, "tsbPSearch").PerformClick(), q =>
            {
                // One checklist of one audit gives 3 sections and 4 questions.
                Assert.Equal("Eingelesen wurden 1 Checklisten für 1 ausgewählte Prüfungen. Daraus wurden 3 Rubriken mit 4 Fragen ausgelesen.", Ctl<Label>(q, "labelInfo").Text);
                Assert.Equal("Wirtschaftliche Verhältnisse", Ctl<ComboBox>(q, "comboBoxR").Text);
                Ctl<ComboBox>(q, "comboBoxF").SelectedIndex = 0;
                Click(q, "buttonSearch");
                DataGridViewRow r = Ctl<DataGridView>(q, "dataGridViewR").Rows.Cast<DataGridViewRow>().Single();
                Assert.Equal(new object[] { "R-1", "Müller Gruppe", "Nein", "Ja", "Unterlagen fehlen" }, new[] { "CPNR", "CRVNAME", "CJNI", "CFS", "CTEXT" }.Select(c => r.Cells[c].Value));
            });
        }

        [Fact]
        public void RepEdit_FromStatistics_SavesDefinitionAndCopiesReport()
        {
            PStatistics ps = ShowStatistics();
            Modal<RepEdit>(() => Item(ps, "tsbRep").PerformClick(), f =>
            {
                // Generating stays disabled until an output is chosen.
                Assert.False(Ctl<Button>(f, "buttonGen").Enabled);
                Ctl<ComboBox>(f, "comboBoxOut").SelectedIndex = 0;
                Assert.True(Ctl<Button>(f, "buttonGen").Enabled);
                Ctl<DataGridView>(f, "dataGridViewL").SelectAll();
                Click(f, "buttonAdd");
                Ctl<ComboBox>(f, "comboBox1").Text = "Obligo";
                Click(f, "buttonSave");
                Click(f, "buttonGen");
            });
            // Output index 0 puts the table on the clipboard as tab-separated text.
            Assert.Contains("\tR-1\tPrüfung R-1\t4\t", Clipboard.GetText());
            // The report definition is stored per user under Benutzerdaten in a file named by the
            // user ID.
            string user = AppConfig.AppCfg.AppUserList[AppConfig.AppCfg.CurrentUserNr].UserID;
            Assert.Contains("Rep=Obligo|0|", File.ReadAllText(Path.Combine(env.Master, "Benutzerdaten", user + ".rep"), Encoding.Default));
            // Read again, the report keeps its level layout.
            AppConfig.AppCfg.ReadREP();
            Assert.NotNull(AppConfig.AppCfg.TRepList.First(r => r != null && r.Name == "Obligo").Config);
        }

        [Fact]
        public void RepEdit_FromStatistics_WritesHtmlReportFromTemplate()
        {
            PStatistics ps = ShowStatistics();
            // No answers every message box shown while the report is generated.
            env.Reply = DialogResult.No;
            ChecklistTests.BesideRK(() => Modal<RepEdit>(() => Item(ps, "tsbRep").PerformClick(), f =>
            {
                // The add and remove buttons must not overlap in the dialog's layout.
                Assert.False(Ctl<Button>(f, "buttonAdd").Bounds.IntersectsWith(Ctl<Button>(f, "buttonRem").Bounds));
                Ctl<ComboBox>(f, "comboBoxOut").SelectedIndex = 2;
                Ctl<DataGridView>(f, "dataGridViewL").SelectAll();
                Click(f, "buttonAdd");
                // A second level chosen in the new row: the audits are grouped by their number, with
                // sums and averages above each group.
                DataGridView levels = Ctl<DataGridView>(f, "dataGridView1");
                // A combo-box cell only gets an EditingControl after it is current and BeginEdit
                // is called; EndEdit commits the chosen value.
                levels.CurrentCell = levels.Rows[1].Cells["CSCOL"];
                levels.BeginEdit(true);
                ((ComboBox)levels.EditingControl).SelectedIndex = 1;
                levels.EndEdit();
                // The current cell is moved off row 1 before row 0's values are set directly.
                levels.CurrentCell = levels.Rows[0].Cells["CZ"];
                levels.Rows[0].Cells["CZ"].Value = "1 - oben";
                levels.Rows[0].Cells["CCALC"].Value = "3 - beides";
                // The save dialog opens modally from buttonGen, so a timer has to press its Save
                // button.
                When(x => x.GetType().Name == "DialogForm", x => ChecklistTests.All(x).OfType<Button>().First(b => b.Text == "Save").PerformClick());
                Click(f, "buttonGen");
            }));
            Assert.Equal("HTML-Report erzeugt", env.Messages.Last());
            string htm = File.ReadAllText(Path.Combine(rep, "Report.htm"), Encoding.Default);
            Assert.Contains(">R-1</TD>", htm);
            Assert.Contains("Durchschnittswerte (1)", htm);
            // Every %NAME% placeholder of the template has to be replaced in the written report.
            Assert.DoesNotMatch("%[A-Z]+%", htm);
        }

        [Fact]
        public void GRepDesign_FromStatistics_SavesDesignAndExportsHtmlOnOk()
        {
            // A design file with only its header section, which the program fills with table
            // sections when the design is saved.
            File.WriteAllText(Path.Combine(dsg, "Liste.lst"), "[Reportdesign]\r\n");
            PStatistics ps = ShowStatistics();
            // With 2, tsbRep opens GRepDesign instead of RepEdit.
            AppConfig.AppCfg.LastGRepTool = 2;
            bool closed = false;
            Modal<GRepDesign>(() => Item(ps, "tsbRep").PerformClick(), f =>
            {
                Ctl<ComboBox>(f, "comboBox1").SelectedIndex = 1;
                Click(f, "buttonDesign");
                Ctl<ComboBox>(f, "comboBoxOut").SelectedIndex = 2;
                // closed proves that OK itself closes the dialog, not the Modal helper.
                f.FormClosing += (s, e) => closed = true;
                Click(f, "buttonOK");
            });
            Assert.True(closed);
            string lst = File.ReadAllText(Path.Combine(dsg, "Liste.lst"));
            // Line ends are unified before comparing, so CRLF or LF in the design both pass.
            Assert.Contains("[Tabelle Summierte Daten der ausgewählten Prüfungen]\nPrüfungsnummer\nPrüfungstitel\nEngagements\n", lst.Replace("\r", ""));
            Assert.Contains("<tr><td>R-1</td><td>Prüfung R-1</td><td>4</td>", File.ReadAllText(Path.Combine(rep, "Liste.htm")));
        }

        [Fact]
        public void ERepDesign_FromAudit_SavesDesignAndExportsPdfOfSelectedEngagement()
        {
            File.WriteAllText(Path.Combine(dsg, "Kurzbericht.lst"), "[Reportdesign]\r\n");
            Audit au = OpenAudit();
            TreeView tv = Ctl<TreeView>(au, "treeView1");
            // Find searches the whole tree; WE#2 is the second engagement, which listBoxE shows
            // preselected at index 1.
            tv.SelectedNode = tv.Nodes.Find("WE#2", true)[0];
            AppConfig.AppCfg.LastERepTool = 2;
            Modal<ERepDesign>(() => Item(au, "tsbERep").PerformClick(), f =>
            {
                Assert.Equal(new[] { 1 }, Ctl<ListBox>(f, "listBoxE").SelectedIndices.Cast<int>());
                Ctl<ComboBox>(f, "comboBox1").SelectedIndex = 1;
                Click(f, "buttonDesign");
                Ctl<ComboBox>(f, "comboBoxOut").SelectedIndex = 1;
                Click(f, "buttonGen");
            });
            Assert.Contains("[Tabelle Checkliste]", File.ReadAllText(Path.Combine(dsg, "Kurzbericht.lst")));
            string file = Directory.GetFiles(rep).Single();
            Assert.Equal("_" + rkData.rkDaten.rkObjList[1][2].DisplayName + "_.pdf", Path.GetFileName(file));
            // Code page 28591 maps each byte to one char, so the PDF's binary parts read without
            // loss.
            string pdf = File.ReadAllText(file, Encoding.GetEncoding(28591));
            Assert.StartsWith("%PDF", pdf);
            Assert.Contains("(WE-Nummer: 2000) '", pdf);
            // The design picked from the tree's context menu is printed without the dialog.
            File.Delete(file);
            au.ExecuteContextMenu("Engagementreport", "EREPDESIGN#1#2#Kurzbericht.lst#WE#2");
            Assert.StartsWith("%PDF", File.ReadAllText(file, Encoding.GetEncoding(28591)));
        }

        [Fact]
        public void ERepEdit_FromAudit_SavesReportAndPreviewsHtmlInManager()
        {
            Audit au = OpenAudit();
            TreeView tv = Ctl<TreeView>(au, "treeView1");
            tv.SelectedNode = tv.Nodes.Find("WE#2", true)[0];
            string[] files = null;
            // Yes answers the message boxes that Save and Gen show.
            env.Reply = DialogResult.Yes;
            Modal<ERepEdit>(() => Item(au, "tsbERep").PerformClick(), f =>
            {
                Assert.False(Ctl<Button>(f, "buttonAdd").Bounds.IntersectsWith(Ctl<Button>(f, "buttonRem").Bounds));
                Ctl<ComboBox>(f, "comboBoxOut").SelectedIndex = 2;
                Ctl<DataGridView>(f, "dataGridViewL").SelectAll();
                Click(f, "buttonAdd");
                Ctl<ComboBox>(f, "comboBox1").Text = "Kurz";
                Click(f, "buttonSave");
                // Saving refills the dialog: the output has to be chosen again.
                Assert.False(Ctl<Button>(f, "buttonGen").Enabled);
                Ctl<ComboBox>(f, "comboBoxOut").SelectedIndex = 2;
                // Gen shows this dialog and then the ERepManager, each modal, so both are handled
                // by timers set up before the click.
                When(x => x.GetType().Name == "DialogForm", x => x.Controls.OfType<Button>().First(b => b.Text == "OK").PerformClick());
                // The file list is copied before the manager is closed, for the assertions after
                // Modal.
                When(x => x is ERepManager, x => { files = Ctl<ListBox>(x, "listBoxFiles").Items.Cast<string>().ToArray(); x.Close(); });
                Click(f, "buttonGen");
            });
            Assert.Equal(new[] { "_" + rkData.rkDaten.rkObjList[1][2].DisplayName + "_.htm" }, files);
            Assert.Contains("<H3>Sicherheiten</H3>", File.ReadAllText(Path.Combine(rep, files[0]), Encoding.Default));
            string user = AppConfig.AppCfg.AppUserList[AppConfig.AppCfg.CurrentUserNr].UserID;
            // The saved line holds the name Kurz followed by the three checklist sections added
            // from the list.
            Assert.Contains("ERep=Kurz|0|1|CHK#1|CHK#2|CHK#3", File.ReadAllText(Path.Combine(env.Master, "Benutzerdaten", user + ".rep"), Encoding.Default));
        }
    }
}
