/*
 * Tests that drive the administration dialogs the way the main window does. Each test sets up the
 * shared static state (AppConfig.AppCfg, rkData.rkDaten and the RunContext paths), shows a form,
 * acts on its controls found by name, and then asserts on that state, on the dialog's public
 * fields or on files in a temporary folder. The constructor creates the folder and makes user 1,
 * "tester", the current user. Dispose writes back the RunContext paths captured when the instance
 * was created, resets the current audit and deletes the folder. The iplAuth tests get their
 * expected answer from the AdminConsole dialog, whose private handler is called by reflection.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

using PRILARIX.RK.Context;
using PRILARIX.RK.Data;

namespace PRILARIX.RK.Tests
{
    /// <summary>
    /// The dialogs of the main window's administration menu, the checklist management and the user
    /// administration, driven as their callers drive them.
    /// </summary>
    public class AdminDialogTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so every test gets its own folder, which
        /// Dispose deletes again.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "rk_adm_" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Field initialisers run before the constructor body and before any test changes these
        /// paths. Dispose writes them back by index in this same order.
        /// </summary>
        private readonly string[] oldVz = { RunContext.WorkVz, RunContext.LogVz, RunContext.ChkListVz, RunContext.PPLogFileName, RunContext.PPLogFileNameCrypted };

        public AdminDialogTests()
        {
            Directory.CreateDirectory(dir);
            // Slot 0 of the user list is not used: the user sits at index 1, the count is 1 and
            // CurrentUserNr points at it. The Tutorial and filter tests expect the file name
            // tester.tut and the author "Test Prüfer" from this user.
            AppConfig.AppCfg.AppUserList[1] = new AppUser("tester", "Test Prüfer");
            AppConfig.AppCfg.AppUserAnz = 1;
            AppConfig.AppCfg.CurrentUserNr = 1;
        }

        public void Dispose()
        {
            RunContext.WorkVz = oldVz[0];
            RunContext.LogVz = oldVz[1];
            RunContext.ChkListVz = oldVz[2];
            RunContext.PPLogFileName = oldVz[3];
            RunContext.PPLogFileNameCrypted = oldVz[4];
            // SetUpAudit makes audit 1 current, so it is reset here to keep it from reaching the
            // next test through the static rkDaten.
            rkData.rkDaten.CurrentPP = 0;
            Directory.Delete(dir, true);
        }

        private static T Ctl<T>(Form f, string name) where T : Control
        {
            // The true argument also searches nested containers. If no control has that name, [0]
            // throws and the test fails there.
            return (T)f.Controls.Find(name, true)[0];
        }

        // Audit "T1" in dir with the topic "Kredit" and the checklist items "Frage 1", "Frage 2".
        private void SetUpAudit()
        {
            // The lists are 1-based: ppList[0], ChkTopicList[0] and ChkItemList[0] are
            // placeholders. Both items have TopicNr 1, which is "Kredit".
            rkData d = rkData.rkDaten;
            d.ppList = new PrüfProjekt[2];
            d.ppList[1] = new PrüfProjekt("T1", "Testprüfung") { Path = dir };
            d.ppCount = 1;
            d.CurrentPP = 1;
            d.ChkTopicAnz = 1;
            d.ChkTopicList = new string[] { "", "Kredit" };
            d.ChkItemAnz = 2;
            d.ChkItemList = new CheckListItem[] { null, new CheckListItem { Text = "Frage 1", TopicNr = 1 }, new CheckListItem { Text = "Frage 2", TopicNr = 1 } };
            Directory.CreateDirectory(Path.Combine(dir, "ImportDaten"));
            // A filter file named Kurz.clf holding only its name line. ReadCheckListFilters then
            // loads it, and the filter tests expect it at ChkFilterList[1].
            File.WriteAllText(Path.Combine(dir, "ImportDaten", "Kurz.clf"), "Name=Kurz\r\n");
            d.ReadCheckListFilters();
        }

        private string AdminConsoleAnswer(string sequence)
        {
            AdminConsole ac = new AdminConsole();
            Ctl<TextBox>(ac, "textBoxA").Text = sequence;
            // The handler is private, so reflection calls it with a null sender. It reads the
            // sequence from textBoxA and writes the answer into labelAS, which is read back below.
            typeof(AdminConsole).GetMethod("buttonCalcAuth_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(ac, new object[] { null, EventArgs.Empty });
            string answer = Ctl<Label>(ac, "labelAS").Text;
            ac.Dispose();
            return answer;
        }

        [Fact]
        public void IplAuth_AnswerFromAdminConsole_GrantsFirstAuthentication()
        {
            // The flag is cleared first, so the assertion shows that the dialog set it. It is
            // cleared again at the end because AppCfg is shared static state.
            AppConfig.AppCfg.AppUserIplAuth = false;
            iplAuth f = new iplAuth();
            f.Show();
            string seq = Ctl<TextBox>(f, "textBoxSeq").Text;
            // The challenge is three groups of four uppercase hex digits joined by hyphens.
            Assert.Matches("^[0-9A-F]{4}-[0-9A-F]{4}-[0-9A-F]{4}$", seq);
            Ctl<TextBox>(f, "textBoxAnswer").Text = AdminConsoleAnswer(seq);
            Ctl<Button>(f, "buttonOK").PerformClick();
            Assert.True(AppConfig.AppCfg.AppUserIplAuth);
            AppConfig.AppCfg.AppUserIplAuth = false;
        }

        [Fact]
        public void IplAuth_WrongAnswer_LeavesFlagFalseAndStaysOpen()
        {
            AppConfig.AppCfg.AppUserIplAuth = false;
            iplAuth f = new iplAuth();
            f.Show();
            string answer = AdminConsoleAnswer(Ctl<TextBox>(f, "textBoxSeq").Text);
            // The first six characters are kept and a seventh is added that differs from the real
            // seventh ('0' becomes '1', anything else becomes '0'). Everything after it is
            // dropped, so the text can never equal the real answer.
            Ctl<TextBox>(f, "textBoxAnswer").Text = answer.Substring(0, 6) + (answer[6] == '0' ? "1" : "0");
            Ctl<Button>(f, "buttonOK").PerformClick();
            Assert.False(AppConfig.AppCfg.AppUserIplAuth);
            // A rejected answer keeps the dialog open and shows a message in labelMsg.
            Assert.True(f.Visible);
            Assert.NotEqual("", Ctl<Label>(f, "labelMsg").Text);
            f.Close();
        }

        [Fact]
        public void UserEdit_OkReturnsEditsAndCancelCommitsNothing()
        {
            // The properties are set before Show, and the dialog fills its controls from them, as
            // the ID assertion checks. OK writes the edited name and auditor box back. The fields
            // that were not touched keep their values, and UserCommit becomes true.
            UserEdit f = new UserEdit { UsrNr = 1, UserID = "mmu", UserDom = "BANK", UserDName = "Max Muster", RSync = false, UserActive = true, UserAuditor = true };
            f.Show();
            Assert.Equal("mmu", Ctl<TextBox>(f, "textBoxID").Text);
            Ctl<TextBox>(f, "textBoxName").Text = "Max Mustermann";
            Ctl<CheckBox>(f, "checkBoxAuditor").Checked = false;
            Ctl<Button>(f, "buttonOK").PerformClick();
            Assert.True(f.UserCommit);
            Assert.Equal("Max Mustermann", f.UserDName);
            Assert.Equal("mmu", f.UserID);
            Assert.Equal("BANK", f.UserDom);
            Assert.True(f.UserActive);
            Assert.False(f.UserAuditor);

            // On Cancel, UserCommit stays false and UserDName keeps the value it had before Show,
            // even though the text box was changed.
            UserEdit c = new UserEdit { UsrNr = 1, UserID = "mmu", UserDName = "Max Muster" };
            c.Show();
            Ctl<TextBox>(c, "textBoxName").Text = "anders";
            Ctl<Button>(c, "buttonAbbruch").PerformClick();
            Assert.False(c.UserCommit);
            Assert.Equal("Max Muster", c.UserDName);
        }

        [Fact]
        public void Tutorial_ListsTokenResourcesAndStoresDontShowAgain()
        {
            RunContext.WorkVz = dir;
            Directory.CreateDirectory(Path.Combine(dir, "Benutzerdaten"));
            // TutorialStatus is a "|"-separated list of window tokens. Ticking "don't show again"
            // and closing appends "Audit" and writes the list to Benutzerdaten\tester.tut under
            // WorkVz.
            AppConfig.AppCfg.TutorialStatus = "Main";
            AppConfig.AppCfg.HelpTopicList = new System.Collections.Generic.List<HelpTopic> { new HelpTopic("ALL", new[] { "Alle Themen" }) };
            AppConfig.AppCfg.HelpResourceList = new System.Collections.Generic.List<HelpResource>
            {
                new HelpResource("Audit", new[] { "PDF", "*", "Handbuch", "Engagementprüfung" }),
                new HelpResource("Audit", new[] { "VIDEO", "audit.mp4", "Film", "" }),
                new HelpResource("Main", new[] { "PDF", "$", "Technik", "" }),
            };
            // Two of the three resources carry the token "Audit", so only those two are listed.
            // The "Main" one is left out.
            Tutorial t = new Tutorial { WinToken = "Audit", WinTitle = "Engagementprüfung" };
            t.Show();
            Assert.Equal(2, Ctl<ListView>(t, "listViewHilfe").Items.Count);
            Ctl<CheckBox>(t, "checkBoxNoAutoShow").Checked = true;
            t.Close();
            Assert.Equal("Main|Audit", AppConfig.AppCfg.TutorialStatus);
            Assert.Equal("Main|Audit", File.ReadAllText(Path.Combine(dir, "Benutzerdaten", "tester.tut")));
        }

        [Fact]
        public void LogDisplay_ShowsProgramLogAndDecryptsAuditLogARecordALine()
        {
            SetUpAudit();
            RunContext.LogVz = Path.Combine(dir, "Logs");
            Directory.CreateDirectory(RunContext.LogVz);
            File.WriteAllText(Path.Combine(RunContext.LogVz, "RK.log"), "Programmstart\r\n");
            RunContext.PPLogFileName = Path.Combine(dir, "T1.log");
            RunContext.PPLogFileNameCrypted = Path.Combine(dir, "_T1.log");
            // The PPLog setting is "2" only while the two records are logged. It is "0" again
            // before the dialog opens.
            AppConfig.AppCfg.SetEntry("UserSettings", "PPLog", "2");
            RunContext.LogPPOp("W1 - Kunde|CHK1|Frage 1|ja");
            RunContext.LogPPOp("W2 - Kunde|CHK1|Frage 2|nein");
            AppConfig.AppCfg.SetEntry("UserSettings", "PPLog", "0");

            LogDisplay f = new LogDisplay();
            f.Show();
            ComboBox cb = Ctl<ComboBox>(f, "comboBoxLog");
            // The combo box offers the program log RK.log, shown first, and the audit log at index
            // 1. Selecting index 1 replaces the text box contents.
            Assert.Equal(2, cb.Items.Count);
            Assert.Contains("Programmstart", Ctl<TextBox>(f, "textBoxLog").Text);
            cb.SelectedIndex = 1;
            string[] lines = Ctl<TextBox>(f, "textBoxLog").Lines;
            // Each shown line carries a prefix before the logged record, so only its end is
            // compared, starting at the separating bar.
            Assert.EndsWith("|W1 - Kunde|CHK1|Frage 1|ja", lines[0]);
            Assert.EndsWith("|W2 - Kunde|CHK1|Frage 2|nein", lines[1]);
            f.Close();
        }

        [Fact]
        public void CalcCheckSum_ListsColumnSumsAndUnknownColumns()
        {
            rkData d = rkData.rkDaten;
            // CfgDataCols[0] is a placeholder. "Saldo" is a numeric column of object type 1 stored
            // in data slot 1. The per-type arrays have indices 0 to 5, and type 1 has one data
            // column and two objects, at rkObjList[1][1] and [1][2].
            d.CfgDataColAnz = 1;
            d.CfgDataCols = new CfgDataCol[] { new CfgDataCol(), new CfgDataCol { DataColName = "Saldo", ObjType = 1, DataType = ColDType.N, ObjDataColNr = 1 } };
            d.objDataColAnz = new int[] { 0, 1, 0, 0, 0, 0 };
            d.rkObjAnz = new int[] { 0, 2, 0, 0, 0, 0 };
            d.rkObjList = new rkObj[6][];
            d.rkObjList[1] = new rkObj[] { null, new rkObj("W1", 1), new rkObj("W2", 1) };
            d.rkObjList[1][1].Data[1] = "100";
            d.rkObjList[1][2].Data[1] = "23";
            // "Saldo" exists and "Fehlt" does not, so the grid gets a sum row and a second row
            // marked "Spalte nicht gefunden".
            d.CheckSumCols = "Saldo|Fehlt";

            CalcCheckSum f = new CalcCheckSum();
            f.Show();
            DataGridView g = Ctl<DataGridView>(f, "dataGridView1");
            Assert.Equal(2, g.Rows.Count);
            Assert.Equal("Saldo", g.Rows[0].Cells["CNAME"].Value);
            // 100 + 23 = 123, formatted in the current culture, for example "123.00" or "123,00",
            // so the expectation holds under any culture. CANZ counts the two values.
            Assert.Equal(123m.ToString("#,##0.00"), g.Rows[0].Cells["CSUM"].Value);
            Assert.Equal("2", g.Rows[0].Cells["CANZ"].Value);
            Assert.Equal("Spalte nicht gefunden", g.Rows[1].Cells["CERR"].Value);
            f.Close();
        }

        [Fact]
        public void ChkListCfgEdit_SavesAttributesForChkListEdit()
        {
            // The attribute file goes into the temporary folder. ReadCheckListAttributes reads it
            // back as a single attribute whose four grid cells are joined with "|".
            RunContext.ChkListVz = dir;
            ChkListCfgEdit f = new ChkListCfgEdit();
            f.Show();
            Ctl<DataGridView>(f, "dataGridView1").Rows.Add("PH", "Prüfungshandlung", "Art der Prüfung", "Einsicht;Befragung");
            Ctl<Button>(f, "buttonOK").PerformClick();

            rkData.rkDaten.ReadCheckListAttributes();
            Assert.Single(rkData.rkDaten.ChkDefaultAttribList);
            Assert.Equal("PH|Prüfungshandlung|Art der Prüfung|Einsicht;Befragung", rkData.rkDaten.ChkDefaultAttribList[0].GetSaveText());
        }

        [Fact]
        public void ChkListFilterEdit_OkWritesTicksAndReturnsFilter()
        {
            SetUpAudit();
            ChkListFilterEdit f = new ChkListFilterEdit();
            // Setting clfSelected before Show preselects "Kurz" in the list box.
            f.clfSelected = "Kurz";
            f.Show();
            Assert.Equal("Kurz", Ctl<ListBox>(f, "listBoxCLF").Text);
            // Grid row 1 is item 2, "Frage 2", because the rows are 0-based and the items 1-based.
            // Cell 0 is its tick box, so unticking it leaves ItemIncluded[1] true and
            // ItemIncluded[2] false.
            Ctl<DataGridView>(f, "dataGridViewItems").Rows[1].Cells[0].Value = false;
            Ctl<Button>(f, "buttonOK").PerformClick();

            Assert.Equal("Kurz", f.clfSelected);
            CheckListFilter clf = rkData.rkDaten.ChkFilterList[1];
            Assert.Equal(1, rkData.rkDaten.ChkFilterAnz);
            Assert.True(clf.ItemIncluded[1]);
            Assert.False(clf.ItemIncluded[2]);
            Assert.Equal("Test Prüfer", clf.Author);
        }

        [Fact]
        public void ChkListFilterEdit_CancelKeepsFilterFileAndSelection()
        {
            SetUpAudit();
            ChkListFilterEdit f = new ChkListFilterEdit();
            f.clfSelected = "Kurz";
            f.Show();
            // Item 1 is unticked and the list selection moved away, then the dialog is cancelled.
            // The selection, the in-memory filter and the file's text all stay as they were.
            Ctl<DataGridView>(f, "dataGridViewItems").Rows[0].Cells[0].Value = false;
            Ctl<ListBox>(f, "listBoxCLF").SelectedIndex = 0;
            Ctl<Button>(f, "buttonAbbruch").PerformClick();

            Assert.Equal("Kurz", f.clfSelected);
            Assert.True(rkData.rkDaten.ChkFilterList[1].ItemIncluded[1]);
            Assert.Equal("Name=Kurz\r\n", File.ReadAllText(Path.Combine(dir, "ImportDaten", "Kurz.clf")));
        }
    }
}
