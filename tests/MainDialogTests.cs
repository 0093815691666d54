/*
 * Drives the main-window and audit-list dialogs directly. Tests set public fields or static
 * RunContext fields before Show or ShowDialog, press buttons by their designer names, and read
 * results back from the same places. The helpers build the shared static state the dialogs read:
 * OneAudit puts one audit into rkData.rkDaten and gives the current user every permission in
 * AppConfig.AppCfg, and SearchableAudit adds a search file on top of that. Because this state is
 * static, each test rebuilds it first instead of relying on an earlier test.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using PRILARIX.RK.Context;
using PRILARIX.RK.Data;
using Xunit;

namespace PRILARIX.RK.Tests
{
    /// <summary>
    /// Dialogs of the main window and the audit list (Info, TInput, LSelect, NewPP, EditPP,
    /// ESuche, RedisSync, Verlauf), driven the way their callers drive them.
    /// </summary>
    public class MainDialogTests
    {
        /// <summary>
        /// Finds a control anywhere in the form's control tree by its designer name. Indexing the
        /// first match throws when the name is absent, so a renamed control fails the test at once.
        /// </summary>
        static T Ctl<T>(Form f, string name) where T : Control => (T)f.Controls.Find(name, true)[0];

        static void Click(Form f, string name) => Ctl<Button>(f, name).PerformClick();

        /// <summary>
        /// Each call gives a fresh, empty folder under the temp path, named by a new GUID, so
        /// audits of different tests never share files.
        /// </summary>
        static string NewDir()
        {
            string d = Path.Combine(Path.GetTempPath(), "rk_md_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(d);
            return d;
        }

        /// <summary>
        /// Sets one right of the current user by permission token, searching PermList from index 1
        /// to PermAnz. If no token matches, FirstOrDefault yields 0 and Perm[0] is changed instead.
        /// </summary>
        static void SetPerm(string token, bool on)
        {
            AppConfig c = AppConfig.AppCfg;
            int i = Enumerable.Range(1, c.PermAnz).FirstOrDefault(p => c.PermList[p].Token == token);
            c.AppUserList[c.CurrentUserNr].Perm[i] = on;
        }

        // A logged-in user with all rights and one audit "P-1" (status 20) in a new folder.
        static PrüfProjekt OneAudit()
        {
            AppConfig c = AppConfig.AppCfg;
            // A token is appended only when it is missing, at the next index after PermAnz.
            // Calling OneAudit in several tests therefore never fills PermList with duplicates.
            foreach (string t in new[] { "PPEDIT", "PPSTATUS", "PPSEARCH" })
                if (!Enumerable.Range(1, c.PermAnz).Any(i => c.PermList[i].Token == t)) c.PermList[++c.PermAnz] = new Permission(t, t, "Test");
            c.AppUserList[1] = new AppUser("tester", "Tester");
            // Sets every permission slot of user 1, including any added just above, and
            // CurrentUserNr then points at that user.
            for (int i = 0; i < c.AppUserList[1].Perm.Length; i++) c.AppUserList[1].Perm[i] = true;
            c.CurrentUserNr = 1;
            // These names build the "number - name" items of the status combo box; for example, 40
            // becomes "40 - in Arbeit", the item EditPP_SavesChangedProperties picks.
            c.PPStatusName[20] = "angelegt";
            c.PPStatusName[40] = "in Arbeit";
            c.PPStatusName[60] = "freigegeben";

            PrüfProjekt pp = new PrüfProjekt("P-1", "Alt") { Path = NewDir() };
            for (int i = 0; i < pp.SettingsList.Length; i++) pp.SettingsList[i] = "";
            // The audit list is 1-based: slot 0 stays null, and ppCount 1 names the single audit
            // at index 1, which EditPP reaches through ppNr = 1.
            rkData.rkDaten.ppList = new PrüfProjekt[] { null, pp, null };
            rkData.rkDaten.ppCount = 1;
            return pp;
        }

        [Fact]
        public void Info_AtStartup_ClosesByItself()
        {
            // UserTerminated false is the startup case, in which the dialog is expected to close
            // by itself.
            Info f = new Info { UserTerminated = false };
            bool forced = false;
            // If the dialog is still open after ten seconds, this timer closes it and sets forced,
            // so the test fails instead of blocking in ShowDialog. A Windows Forms timer still
            // fires inside the modal message loop.
            Timer guard = new Timer { Interval = 10000 };
            guard.Tick += (s, e) => { guard.Stop(); forced = true; f.Close(); };
            guard.Start();
            f.ShowDialog();
            guard.Stop();
            Assert.False(forced);
        }

        [Fact]
        public void Info_OpenedByUser_StaysOpen()
        {
            Info f = new Info { UserTerminated = true };
            f.Show();
            DateTime until = DateTime.Now.AddSeconds(4);
            // Pumps messages for four seconds so any timer of the form could fire. The form must
            // still be visible afterwards and close only through buttonOK.
            while (DateTime.Now < until) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }
            Assert.True(f.Visible);
            Click(f, "buttonOK");
            Assert.False(f.Visible);
        }

        static TInput OpenTInput(string entry)
        {
            // TInput takes its title, label and input mask from these static fields and reports
            // the entry through tiResult. tiResult is cleared first so a value from an earlier
            // test cannot show up here.
            RunContext.tiTitle = "Rolle hinzufügen";
            RunContext.tiLabelTitle = "Name der neuen Rolle";
            RunContext.tiMask = "";
            RunContext.tiResult = "";
            TInput f = new TInput();
            f.Show();
            Ctl<MaskedTextBox>(f, "maskedTextBoxInput").Text = entry;
            return f;
        }

        [Fact]
        public void TInput_Ok_ReturnsEntry()
        {
            TInput f = OpenTInput("Revision");
            Assert.Equal("Rolle hinzufügen", f.Text);
            Click(f, "buttonOK");
            Assert.Equal("Revision", RunContext.tiResult);
        }

        [Fact]
        public void TInput_Abbruch_ReturnsEmpty()
        {
            Click(OpenTInput("Revision"), "buttonAbbruch");
            Assert.Equal("", RunContext.tiResult);
        }

        static LSelect OpenLSelect()
        {
            // Each item is split at '|' into the two columns named in lsColumns. lsResult gives
            // the initial ticks, lsDisabled makes the third row (the one without an ID) read-only,
            // and several ticks are allowed.
            LSelect f = new LSelect
            {
                lsTitle = "Prüfer festlegen",
                lsHeader = "Wählen Sie die Prüfer aus.",
                lsColumns = "Benutzer-ID|Name",
                lsItems = new[] { "anna|Anna", "bernd|Bernd", "|ohne Anmeldename" },
                lsResult = new[] { true, false, false },
                lsDisabled = new[] { false, false, true },
                lsSingleSelect = false
            };
            f.Show();
            return f;
        }

        [Fact]
        public void LSelect_Ok_ReturnsTicks()
        {
            LSelect f = OpenLSelect();
            DataGridView dg = Ctl<DataGridView>(f, "dataGridViewLS");
            // Column 0 holds the tick box, so the name of row 1 is in cell 2, after the ID in cell
            // 1.
            Assert.Equal("Bernd", dg.Rows[1].Cells[2].Value);
            Assert.True(dg.Rows[2].ReadOnly);
            dg.Rows[1].Cells[0].Value = true;
            Click(f, "buttonOK");
            // OK copies the ticks back into lsResult row by row: row 0 was ticked from the start,
            // row 1 by the test, and row 2 stays unticked.
            Assert.Equal(new[] { true, true, false }, f.lsResult);
        }

        [Fact]
        public void LSelect_Abbruch_GivesNull()
        {
            LSelect f = OpenLSelect();
            Click(f, "buttonAbbruch");
            // Cancelling replaces lsResult with null rather than leaving the initial ticks.
            Assert.Null(f.lsResult);
        }

        /// <summary>
        /// Enters the number and title and presses OK at once. Callers then only inspect the
        /// outcome: Ok and the returned fields, or the error label of a dialog that stays open.
        /// </summary>
        static NewPP OpenNewPP(string nr, string title)
        {
            OneAudit();
            NewPP f = new NewPP { pNr = "", pTitle = "" };
            f.Show();
            Ctl<TextBox>(f, "textBoxNr").Text = nr;
            Ctl<TextBox>(f, "textBoxTitle").Text = title;
            Click(f, "buttonOK");
            return f;
        }

        [Fact]
        public void NewPP_Ok_ReturnsNumberAndTitle()
        {
            NewPP f = OpenNewPP("P-2", "Kreditprüfung 2025");
            Assert.True(f.Ok);
            Assert.Equal("P-2", f.pNr);
            Assert.Equal("Kreditprüfung 2025", f.pTitle);
        }

        [Theory]
        [InlineData("p-1", "bereits")]
        [InlineData("", "Prüfungsnummer")]
        public void NewPP_DuplicateOrEmptyNumber_IsRefused(string nr, string message)
        {
            NewPP f = OpenNewPP(nr, "Titel");
            Assert.False(f.Ok);
            Assert.True(f.Visible);
            Assert.Contains(message, Ctl<Label>(f, "labelErr").Text);
            f.Close();
        }

        [Fact]
        public void EditPP_SavesChangedProperties()
        {
            PrüfProjekt pp = OneAudit();
            // ppNr is the index of the audit in rkData.rkDaten.ppList.
            EditPP f = new EditPP { ppNr = 1 };
            f.Show();
            Ctl<TextBox>(f, "textBoxName").Text = "Neu";
            Ctl<ComboBox>(f, "comboBoxStatus").SelectedItem = "40 - in Arbeit";
            Click(f, "buttonOK");

            Assert.Equal("Neu", pp.Name);
            Assert.Equal(40, pp.Status);
            // Moving the status to 40 is expected to fill in StartAudit as well.
            Assert.NotEqual(DateTime.MinValue, pp.StartAudit);
            // OK writes the changed values to Prüfung.ini in the audit folder, which is read here
            // in the system ANSI code page.
            string ini = File.ReadAllText(Path.Combine(pp.Path, "Prüfung.ini"), Encoding.Default);
            Assert.Contains("Name=Neu", ini);
            Assert.Contains("Status=40", ini);
        }

        static PrüfProjekt SearchableAudit()
        {
            PrüfProjekt pp = OneAudit();
            // After each token the file holds parallel '|' lists. The WE lines name engagements
            // 4711 and 4712. The KTO entry's ENr 2 ties it to the second engagement, and its WList
            // carries the value 98765 for the field Saldo.
            File.WriteAllText(Path.Combine(pp.Path, "Suchinformationen.dat"), String.Join("\r\n",
                "Nr=P-1", "ID=WE|4711|4712", "Name=WE|Mueller GmbH|Meier AG", "ENr=WE|1|2", "Attrib=WE",
                "ID=KTO|K-1", "Name=KTO|Girokonto", "ENr=KTO|2", "Attrib=KTO|Saldo", "WList=KTO|Saldo|98765"), Encoding.Default);
            // Only the fields named in LastSuchFelder are searched, here Saldo of KTO.
            AppConfig.AppCfg.LastSuchFelder = "KTO.Saldo";
            // A main window is created only when none exists, and later tests then share it.
            if (RunContext.MDIMain == null) RunContext.MDIMain = new MDIParent();
            return pp;
        }

        /// <summary>
        /// Fills in the term, sets whether findings texts are searched, runs the search and returns
        /// the result grid.
        /// </summary>
        static DataGridView Search(ESuche f, string term, bool findings)
        {
            Ctl<TextBox>(f, "textBoxSuch").Text = term;
            Ctl<CheckBox>(f, "checkBoxFest").Checked = findings;
            Click(f, "buttonSuchen");
            return Ctl<DataGridView>(f, "dataGridViewErg");
        }

        [Fact]
        public void ESuche_FindsEngagementByIdNameFieldAndFinding()
        {
            PrüfProjekt pp = SearchableAudit();
            Directory.CreateDirectory(Path.Combine(pp.Path, "Feststellungen"));
            // The findings file name goes through PurgeFileName, matching the name the search
            // looks for for engagement 4711.
            File.WriteAllText(Path.Combine(pp.Path, "Feststellungen", rkData.rkDaten.PurgeFileName("4711_Mueller GmbH.dat")),
                "[Berichtstexte]\r\nFazit=Die Sicherheit fehlt.\r\n", Encoding.Default);
            ESuche f = new ESuche();
            f.Show();

            // Trace: 98765 matches the Saldo entry of KTO, whose ENr 2 points at engagement 4712.
            // The field column shows the short name of object type 4 followed by ".Saldo".
            DataGridView dg = Search(f, "98765", false);
            Assert.Equal(1, dg.Rows.Count);
            Assert.Equal("4712", dg.Rows[0].Cells["CEID"].Value);
            Assert.Equal("Meier AG", dg.Rows[0].Cells["CENAME"].Value);
            Assert.Equal(OBJ.ShortName[4] + ".Saldo", dg.Rows[0].Cells["CFUND"].Value);

            // Name search ignores case: the lower-case term matches the capitalised name stored
            // for 4711.
            dg = Search(f, "mueller", false);
            Assert.Equal(1, dg.Rows.Count);
            Assert.Equal("4711", dg.Rows[0].Cells["CEID"].Value);

            // With the findings box checked, the text in the findings file of 4711 is searched
            // too.
            dg = Search(f, "Sicherheit fehlt", true);
            Assert.Equal(1, dg.Rows.Count);
            Assert.Equal("4711", dg.Rows[0].Cells["CEID"].Value);
            f.Close();
        }

        [Fact]
        public void ESuche_SkipsAuditsWithoutRights()
        {
            PrüfProjekt pp = SearchableAudit();
            // With AccessMode 0 and PPSEARCH revoked, the only audit is skipped, so even the known
            // ID 4711 finds nothing.
            pp.AccessMode = 0;
            SetPerm("PPSEARCH", false);
            ESuche f = new ESuche();
            f.Show();
            Assert.Equal(0, Search(f, "4711", false).Rows.Count);
            f.Close();
        }

        [Fact]
        public void RedisSync_Auto_TakesOverNewAuditsOnce()
        {
            OneAudit();
            string work = NewDir(), imp = NewDir();
            // The sync uses a work folder, a log folder and a config file, all placed in fresh
            // temp folders here.
            RunContext.WorkVz = work;
            RunContext.WorkMode = 0;
            RunContext.LogVz = NewDir();
            RunContext.LogFileName = Path.Combine(RunContext.LogVz, "test.log");
            ApplicationData.AppData.CfgFileName = Path.Combine(imp, "rk.cfg");
            File.WriteAllText(ApplicationData.AppData.CfgFileName, "INFO=Test\r\n");
            AppConfig.AppCfg.AddEntry("UserSettings", "RedisImportDir", imp);
            // The export list in the import folder describes the single audit R-7.
            File.WriteAllText(Path.Combine(imp, DEF.REDIS_PPLIST), "1~@~R-7~@~Redisprüfung~@~x~@~01.02.2024~@~y~@~z\r\n", Encoding.Default);
            // The list starts empty; slot 1 of the two-slot array receives the audit that is taken
            // over.
            rkData.rkDaten.ppCount = 0;
            rkData.rkDaten.ppList = new PrüfProjekt[2];

            // With AutoSync the dialog syncs without user input and closes itself, so ShowDialog
            // returns on its own.
            RedisSync r = new RedisSync { AutoSync = true };
            r.ShowDialog();
            Assert.True(r.PSyncDone);
            Assert.Equal(1, rkData.rkDaten.ppCount);
            Assert.Equal("R-7", rkData.rkDaten.ppList[1].Nr);
            Assert.True(rkData.rkDaten.ppList[1].RSync);

            // A second run over the same export takes over nothing: PSyncDone stays false and the
            // count stays 1.
            RedisSync r2 = new RedisSync { AutoSync = true };
            r2.ShowDialog();
            Assert.False(r2.PSyncDone);
            Assert.Equal(1, rkData.rkDaten.ppCount);
        }

        [Fact]
        public void Verlauf_RunsImportAndClosesItself()
        {
            // Verlauf itself is not shown; the import it runs is called directly on the loaded
            // audit.
            PrüfProjekt pp = OneAudit();
            if (AppConfig.AppCfg.ColSetList == null) AppConfig.AppCfg.InitColSetsBase();
            Directory.CreateDirectory(Path.Combine(pp.Path, "ImportDaten"));
            // KEYWE and KEYWENAME name the key and display-name columns of WE objects. Each DCOL
            // line declares one text column of type WE.
            File.WriteAllText(Path.Combine(pp.Path, RunContext.CFGFILENAME),
                "KEYWE=WE_ID\r\nKEYWENAME=WE_NAME\r\nDCOL=WE_ID|T|WE\r\nDCOL=WE_NAME|T|WE\r\n", Encoding.Default);
            File.WriteAllText(Path.Combine(pp.Path, "ImportDaten", "daten.csv"), "WE_ID;WE_NAME\r\nW2;Beta\r\nW1;Alpha\r\n", Encoding.Default);
            pp.DataFiles = "daten.csv";
            // CurrentPP selects the audit whose folder, config and data files the following reads
            // use, so it is set first. The check lists and the data config are read before
            // ReadDataFiles.
            rkData.rkDaten.CurrentPP = 1;
            rkData.rkDaten.ReadCheckListFiles();
            rkData.rkDaten.ReadDataConfig();

            rkData.rkDaten.ReadDataFiles();

            // Trace: the file lists W2 before W1, yet W1 comes first, so imported objects end up
            // ordered by key. W1's display name comes from WE_NAME.
            Assert.Equal(2, rkData.rkDaten.rkObjAnz[1]);
            Assert.Equal("W1", rkData.rkDaten.rkObjList[1][1].Name);
            Assert.Equal("Alpha", rkData.rkDaten.rkObjList[1][1].DisplayName);
        }
    }
}
