/*
 * Drives the main window's tools and the data selection's advance-booking tools through menus,
 * toolbar buttons and the key handler, after Start has run Program.Main on audit T-1 and shown the
 * window. Modal waits for a modal form with a polling timer, hands it to the test's drive action
 * and closes it. Any failure inside drive is rethrown on the test thread once the form's loop has
 * returned. TestEnv answers plain message boxes with its Reply and keeps their titles, which Shown
 * counts.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Windows.Forms;
using Xunit;

using PRILARIX.RK.Context;
using PRILARIX.RK.Data;
using PRILARIX.RK.Verwaltung;

namespace PRILARIX.RK.Tests
{
    /// <summary>
    /// The tools of the main window (logs, checksums, file anonymisation, admin console) and the
    /// advance bookings of the data selection, on audit T-1 opened at start (/p:).
    /// </summary>
    public class ToolsTests : IDisposable
    {
        /// <summary>
        /// A new TestEnv per test. main is set by Start and used by Menu and TypeKeys, so both need
        /// Start to have run first.
        /// </summary>
        private readonly TestEnv env = new TestEnv();
        private MDIParent main;

        public void Dispose()
        {
            // A checksum form is still open after the menu click returns, so it is disposed here
            // before env closes the main window.
            foreach (Form f in Application.OpenForms.OfType<CalcCheckSum>().ToList()) f.Dispose();
            if (RunContext.MDIDataSel != null) RunContext.MDIDataSel.Close();
            // Zeroed so the next test's start does not find this test's audit still marked as
            // current.
            rkData.rkDaten.CurrentPP = 0;
            env.Dispose();
        }

        /// <summary>
        /// Searches nested controls by name. It throws when none is found, and the cast throws if
        /// the control has another type.
        /// </summary>
        private static T Ctl<T>(Form f, string name) where T : Control => (T)f.Controls.Find(name, true)[0];

        // Starts the program on audit T-1 (status 20, cfgLines added to its rk.cfg); the shown main
        // window opens it and with it the data selection.
        private void Start(params string[] cfgLines)
        {
            // NewAudit copies _BSP-1 only while _T-1 is missing and writes Prüfung.ini anew with
            // status 20 each time.
            string p = env.NewAudit("T-1", "Testprüfung");
            // cfgLines go onto the end of the copied config, and with no arguments nothing is
            // added.
            File.AppendAllLines(Path.Combine(p, RunContext.CFGFILENAME), cfgLines, Encoding.Default);
            env.Main("/b", "/p:T-1", "/u:" + env.Ini);
            main = RunContext.MDIMain;
            env.Run(() => main.Show());
        }

        // Message boxes of that title; a full run may leave other tests' boxes for env to answer.
        private int Shown(string title) => env.Messages.Count(m => m == title);

        private void Menu(string name)
        {
            // The item sits in a drop-down of one of the top menus, so all of them are searched.
            // First throws if the name is absent.
            ToolStripItem i = main.MainMenuStrip.Items.OfType<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.Find(name, true)).First();
            env.Run(() => i.PerformClick());
        }

        // Runs open, which may show a modal T; a timer hands the dialog to drive and closes it after.
        // Tells whether T was shown.
        private bool Modal<T>(Action open, Action<T> drive) where T : Form
        {
            // drive runs in the timer's Tick, inside the dialog's message loop. Its exception is
            // kept here and rethrown after env.Run returns, so a failed assertion reaches the test
            // with its stack trace.
            ExceptionDispatchInfo err = null;
            bool done = false;
            using (Timer t = new Timer { Interval = 100 })
            {
                t.Tick += (s, e) =>
                {
                    // Only a visible T counts, so a hidden or leftover instance does not set drive
                    // off.
                    T f = Application.OpenForms.OfType<T>().FirstOrDefault(x => x.Visible);
                    if (f == null) return;
                    // Stopped before drive, because drive may click buttons that show further
                    // boxes and pump messages. Otherwise a later tick would drive the same form
                    // again.
                    t.Stop();
                    done = true;
                    try { drive(f); }
                    catch (Exception x) { err = ExceptionDispatchInfo.Capture(x); }
                    // drive often closes f itself through its OK button. If it has not, the form
                    // is closed here so ShowDialog returns and open can finish.
                    if (!f.IsDisposed && f.Visible) f.Close();
                };
                t.Start();
                env.Run(open);
            }
            err?.Throw();
            // This is false when open returned without a visible T ever appearing, which is the
            // expected result for a broken key sequence or a No answer.
            return done;
        }

        [Fact]
        public void Logs_FromMainMenu_ShowProgramLog()
        {
            Start();
            // Written before the viewer opens, which is expected to show RK.log containing this
            // entry.
            RunContext.LogOp("Testeintrag");
            Assert.True(Modal<LogDisplay>(() => Menu("logsAnsehenToolStripMenuItem"), f =>
            {
                Assert.Equal("RK.log", Ctl<ComboBox>(f, "comboBoxLog").Text);
                Assert.Contains("Testeintrag", Ctl<TextBox>(f, "textBoxLog").Text);
            }));
        }

        [Fact]
        public void CheckSums_FromMainMenu_SumTheOpenedAudit()
        {
            // Asks for a checksum on OBLIGO. The expected total is formatted with the same
            // "#,##0.00" pattern in the current culture, so the comparison holds in any locale.
            Start("CHECKSUMCOLS=OBLIGO");
            Assert.Equal("T-1", rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].Nr);
            Menu("prüfsummenkontrolleToolStripMenuItem");
            // Single throws unless exactly one checksum form is open.
            DataGridView g = Ctl<DataGridView>(Application.OpenForms.OfType<CalcCheckSum>().Single(), "dataGridView1");
            Assert.Equal("OBLIGO", g.Rows[0].Cells["CNAME"].Value);
            Assert.Equal("6", g.Rows[0].Cells["CANZ"].Value);
            Assert.Equal(4885000m.ToString("#,##0.00"), g.Rows[0].Cells["CSUM"].Value);
        }

        private void Tool(string name)
        {
            // The toolbar of the data selection that Start opened. Items[name] is null for an
            // unknown key, so PerformClick would then throw.
            ToolStripItem i = Ctl<ToolStrip>(RunContext.MDIDataSel, "toolStrip1").Items[name];
            env.Run(() => i.PerformClick());
        }

        // What the grid calls when the user deletes a row.
        private static void DeleteRow(vmListEdit f, DataGridViewRow r)
        {
            // Calling the private handler runs the form's own deletion logic for that row without
            // a real user gesture in the grid.
            typeof(vmListEdit).GetMethod("dataGridView1_UserDeletingRow", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(f, new object[] { r.DataGridView, new DataGridViewRowCancelEventArgs(r) });
        }

        private string VmFile => Path.Combine(env.Master, "Benutzerdaten", "Vormerkungsliste.txt");

        [Fact]
        public void VmAdd_FromDataSelection_BooksKeptRowsAndReplacesByNr()
        {
            Start("USEVORMERKUNGEN=1");
            // A prior booking for number 1000 with old text. The result holds only one 1000 entry
            // with the new text, so a new booking replaces an old one of the same number.
            File.WriteAllText(VmFile, "VM=01.02.2020 10:00:00|Alt|1000|Müller Gruppe||alter Text\r\n", Encoding.Default);
            DataGridView g = Ctl<DataGridView>(RunContext.MDIDataSel, "dataGridViewWE");
            g.ClearSelection();
            // The three selected engagement rows become the proposed bookings, in grid order 1000,
            // 2000, 3000.
            g.Rows[0].Selected = g.Rows[1].Selected = g.Rows[2].Selected = true;
            Assert.True(Modal<vmListEdit>(() => Tool("tsbVmAdd"), f =>
            {
                DataGridView v = Ctl<DataGridView>(f, "dataGridView1");
                Assert.Equal(new object[] { "1000", "2000", "3000" }, v.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["CNR"].Value));
                // A line break entered in the grid comes back from the file as '|', as the check
                // of vm[0].Text shows.
                v.Rows[0].Cells["CTEXT"].Value = "nächstes Jahr\nprüfen";
                // Removing 2000 leaves 1000 and 3000 booked.
                DeleteRow(f, v.Rows[1]);
                Ctl<Button>(f, "buttonOK").PerformClick();
            }));
            var vm = rkData.rkDaten.ReadVormerkungen();
            Assert.Equal(new[] { "1000", "3000" }, vm.Select(v => v.Nr));
            Assert.Equal("nächstes Jahr|prüfen", vm[0].Text);
            Assert.Equal("Bäckerei Weber", vm[1].Name);
            // The third grid row refers to engagement 3, so the pointer counts from 1.
            Assert.Equal(3, vm[1].wePtr);
        }

        [Fact]
        public void VmList_DirectSelectsTickedAndDropsDeletedBookings()
        {
            Start("USEVORMERKUNGEN=1");
            // In the file, '|' inside the text marks a line break, which the grid shows as "\n".
            File.WriteAllText(VmFile, "VM=01.02.2020 10:00:00|Alt|1000|Müller Gruppe||erste|Zeile\r\nVM=01.02.2020 10:00:00|Alt|2000|Schmidt & Partner||weg\r\n", Encoding.Default);
            Assert.True(Modal<vmListEdit>(() => Tool("tsbVmList"), f =>
            {
                DataGridView v = Ctl<DataGridView>(f, "dataGridView1");
                Assert.Equal("erste\nZeile", v.Rows[0].Cells["CTEXT"].Value);
                // Ticking CDS is expected to direct-select engagement 1 on OK. The status bar then
                // counts 1 of the example's 4.
                v.Rows[0].Cells["CDS"].Value = true;
                DeleteRow(f, v.Rows[1]);
                Ctl<Button>(f, "buttonOK").PerformClick();
            }));
            var vm = rkData.rkDaten.ReadVormerkungen();
            Assert.Equal("1000", vm.Single().Nr);
            Assert.Equal("erste|Zeile", vm[0].Text);
            Assert.True(rkData.rkDaten.weDirectSelect[1]);
            StatusStrip st = Ctl<StatusStrip>(RunContext.MDIDataSel, "statusStrip1");
            Assert.StartsWith("1 von 4 ", st.Items["tslCount"].Text);
        }

        [Fact]
        public void Anonymise_FromMainMenu_BlanksChosenColumnsAndKeepsQuotedFieldsWhole()
        {
            Start();
            string csv = Path.Combine(env.Dir, "Daten.csv");
            // The quoted NAME field contains the ';' separator. It must stay one field, or ORT and
            // OBLIGO would shift.
            File.WriteAllText(csv, "NR;NAME;ORT;OBLIGO\r\n1;\"Weber; Anna\";Köln;85000,00\r\n", Encoding.Default);
            Assert.True(Modal<DateiAnonymisieren>(() => Menu("datendateinonymisierenToolStripMenuItem"), f =>
            {
                Ctl<TextBox>(f, "textBoxFile").Text = csv;
                DataGridView g = Ctl<DataGridView>(f, "dataGridViewCols");
                Assert.Equal("OBLIGO", g.Rows[3].Cells["CNAME"].Value);
                // The values must match the combo items' text exactly. NAME (text) and OBLIGO
                // (numeric) come out empty, and ORT stays unchanged.
                g.Rows[1].Cells["COP"].Value = "2 - Text";
                g.Rows[3].Cells["COP"].Value = "1 - Numerisch";
                Ctl<Button>(f, "buttonOK").PerformClick();
            }));
            Assert.Equal(1, Shown("Anonymisierte Datei schreiben"));
            // The result is written beside the input with "-anonymisiert" added to its name.
            Assert.Equal(new[] { "NR;NAME;ORT;OBLIGO", "1;;Köln;" }, File.ReadAllLines(Path.Combine(env.Dir, "Daten-anonymisiert.csv"), Encoding.Default));
        }

        /// <summary>
        /// Feeds characters to the private key handler. An upper-case letter goes as Shift plus its
        /// key, and a lower-case one as the bare key of its upper-case form, since Keys codes for
        /// letters equal upper-case char codes. For example, 'm' sends Keys.M without Shift, which
        /// breaks the sequence.
        /// </summary>
        private void TypeKeys(string shifted, bool yes)
        {
            MethodInfo kd = typeof(MDIParent).GetMethod("MDIParent_KeyDown", BindingFlags.NonPublic | BindingFlags.Instance);
            // The completed sequence raises the "Programmlöschung" question. Yes lets the console
            // open and No does not.
            env.Reply = yes ? DialogResult.Yes : DialogResult.No;
            env.Run(() =>
            {
                foreach (char c in shifted)
                    kd.Invoke(main, new object[] { main, new KeyEventArgs(char.IsUpper(c) ? Keys.Shift | (Keys)c : (Keys)char.ToUpper(c)) });
            });
        }

        [Fact]
        public void AdminConsole_FromKeySequence_CreatesTestDataAndAnswersAuthentication()
        {
            Start();
            string dir = Path.Combine(env.Dir, "Testdaten");
            Directory.CreateDirectory(dir);
            // Numbered lines, one with an extra word. The expected Nachnamen.txt keeps only the
            // word after the number on each line.
            File.WriteAllLines(Path.Combine(dir, "Nachnamen.lst"), new[] { "1. Weber Anna", "2. Schulz" }, Encoding.Default);
            File.WriteAllLines(Path.Combine(dir, "Vornamen-m.txt"), new[] { "Max" }, Encoding.Default);
            File.WriteAllLines(Path.Combine(dir, "Vornamen-w.txt"), new[] { "Erika" }, Encoding.Default);
            Assert.True(Modal<AdminConsole>(() => TypeKeys("ADMINMAXMUSTER", true), f =>
            {
                Ctl<TextBox>(f, "textBoxDirCTD").Text = dir;
                Ctl<TextBox>(f, "textBoxAnzWE").Text = "3";
                Ctl<Button>(f, "buttonCTE1").PerformClick();
                Ctl<Button>(f, "buttonCTD2").PerformClick();
                // A code one character shorter leaves the label empty, as the next test shows.
                Ctl<TextBox>(f, "textBoxA").Text = "1234-5678-9ABC";
                Ctl<Button>(f, "buttonCalcAuth").PerformClick();
                Assert.Equal("F258AAA", Ctl<Label>(f, "labelAS").Text);
                // Choosing index 2 makes CurrentUserNr 2 after OK.
                Ctl<ComboBox>(f, "comboBoxUser").SelectedIndex = 2;
                Ctl<Button>(f, "buttonOK").PerformClick();
            }));
            Assert.Equal(1, Shown("Programmlöschung"));
            Assert.Equal(2, AppConfig.AppCfg.CurrentUserNr);
            Assert.Equal(new[] { "Weber", "Schulz" }, File.ReadAllLines(Path.Combine(dir, "Nachnamen.txt"), Encoding.Default));
            // Three engagements as typed into textBoxAnzWE, numbered upward from 100001.
            Assert.Equal(new[] { "wenr;wename", "100001;Schulz", "100002;Weber", "100003;Weber" }, File.ReadAllLines(Path.Combine(dir, "WE.txt"), Encoding.Default));
            string[] pe = File.ReadAllLines(Path.Combine(dir, "PE.txt")), kto = File.ReadAllLines(Path.Combine(dir, "KTO.txt"), Encoding.Default);
            Assert.All(pe, l => Assert.Equal(11, l.Split(';').Length));
            // Each PE row belongs to one of the three engagements.
            Assert.Equal(new[] { "100001", "100002", "100003" }, pe.Skip(1).Select(l => l.Split(';')[0]).Distinct());
            Assert.All(kto, l => Assert.Equal(25, l.Split(';').Length));
            // PE's second column has no repeats, and KTO rows are grouped by it in the same order.
            Assert.Equal(pe.Skip(1).Select(l => l.Split(';')[1]), kto.Skip(1).Select(l => l.Split(';')[0]).Distinct());
        }

        [Fact]
        public void AdminConsole_BrokenSequenceOrNoOpensNothing_MissingFolderIsReported()
        {
            Start();
            // A lower-case letter breaks the sequence before the question, so no box is counted.
            Assert.False(Modal<AdminConsole>(() => TypeKeys("ADMINMAXmUSTER", true), f => { }));
            Assert.False(Modal<AdminConsole>(() => TypeKeys("ADMINMAXMUSTER", false), f => { }));
            Assert.Equal(1, Shown("Programmlöschung"));
            Assert.True(Modal<AdminConsole>(() => TypeKeys("ADMINMAXMUSTER", true), f =>
            {
                // A folder that does not exist is reported in one "Fehler" box.
                Ctl<TextBox>(f, "textBoxDirCTD").Text = Path.Combine(env.Dir, "fehlt");
                Ctl<Button>(f, "buttonCTD2").PerformClick();
                Ctl<TextBox>(f, "textBoxA").Text = "1234-5678-9AB";
                Ctl<Button>(f, "buttonCalcAuth").PerformClick();
                Assert.Equal("", Ctl<Label>(f, "labelAS").Text);
            }));
            Assert.Equal(2, Shown("Programmlöschung"));
            Assert.Equal(1, Shown("Fehler"));
        }
    }
}
