/*
 * Tests that drive the audit window's dialogs the way Audit does: public fields are set, the form
 * is shown, its controls are acted on and the fields are read back. SetUpAudit builds a minimal
 * rkData.rkDaten holding one current audit, "T1", in a given folder, with engagements W1 to Wn of
 * object type 1 whose closed state and assignment the caller chooses. Tests that touch files use
 * uniquely named temporary paths and remove them again.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

using PRILARIX.RK.Data;

namespace PRILARIX.RK.Tests
{
    /// <summary>
    /// The dialogs of the audit window, driven as Audit drives them: public fields in, controls
    /// acted on, public fields read back.
    /// </summary>
    public class AuditDialogTests
    {
        private static T Ctl<T>(Form f, string name) where T : Control
        {
            return (T)f.Controls.Find(name, true)[0];
        }

        // A current audit in folder path with the engagements "W<i>"; closed[i-1] and zuord[i-1]
        // give their state.
        private static void SetUpAudit(string path, bool[] closed, string[] zuord)
        {
            rkData d = rkData.rkDaten;
            int n = closed.Length;
            // The per-type arrays are indexed by object type 0 to 5, and only type 1 is filled.
            // Object and engagement lists are 1-based, hence n + 1 slots. For example, closed
            // {false, true} gives an open W1 "Kunde 1" and a closed W2 "Kunde 2".
            d.objDataColAnz = new int[6];
            d.CfgDataColAnz = 0;
            d.rkObjAnz = new int[6];
            d.rkObjAnz[1] = n;
            d.rkObjList = new rkObj[6][];
            d.rkObjList[1] = new rkObj[n + 1];
            d.rkWEList = new rkWE[n + 1];
            for (int i = 1; i <= n; i++)
            {
                d.rkObjList[1][i] = new rkObj("W" + i, 1) { DisplayName = "Kunde " + i };
                d.rkWEList[i] = new rkWE { Closed = closed[i - 1], Zuordnung = zuord[i - 1] };
            }
            d.ppList = new PrüfProjekt[2];
            // Path is the audit folder that FinalWorks searches, and CurrentPP 1 makes this audit
            // the current one.
            d.ppList[1] = new PrüfProjekt("T1", "Testprüfung") { Path = path };
            d.ppCount = 1;
            d.CurrentPP = 1;
        }

        [Fact]
        public void NewLink_OkReturnsEditedLinkAndComment()
        {
            NewLink nl = new NewLink();
            // lTitle becomes the window title. After OK, lOK is true and lLink and lComment hold
            // the edited texts.
            nl.lTitle = "Link ändern";
            nl.lLink = @"C:\alt.pdf";
            nl.lComment = "alt";
            nl.Show();
            Assert.Equal("Link ändern", nl.Text);
            Assert.Equal(@"C:\alt.pdf", Ctl<TextBox>(nl, "textBoxLink").Text);
            Ctl<TextBox>(nl, "textBoxLink").Text = "https://example.org/akte";
            Ctl<TextBox>(nl, "textBoxComment").Text = "neu";
            Ctl<Button>(nl, "buttonOK").PerformClick();
            Assert.True(nl.lOK);
            Assert.Equal("https://example.org/akte", nl.lLink);
            Assert.Equal("neu", nl.lComment);
        }

        [Fact]
        public void DataHistory_PickGivesTextAfterFirstBar_NewestFirst()
        {
            DataHistory dh = new DataHistory();
            dh.ValName = "Fazit";
            dh.weNr = 0;
            dh.EntryText = "Gesamtfazit";
            // Each entry is "timestamp|text". The list shows only the timestamps, newest first, so
            // the entry of 02.02 is at index 0. Selected is everything after the first bar, so
            // "zweite|Fassung" keeps its own bar.
            dh.EntryList = new[] { "01.02.2024 10:00:00|erste Fassung", "02.02.2024 11:00:00|zweite|Fassung" };
            dh.Show();
            ListBox lb = Ctl<ListBox>(dh, "listBoxVersions");
            Assert.Equal("02.02.2024 11:00:00", lb.Items[0]);
            lb.SelectedIndex = 0;
            Ctl<Button>(dh, "buttonOK").PerformClick();
            Assert.Equal("zweite|Fassung", dh.Selected);
        }

        [Fact]
        public void DataHistory_CancelGivesNull()
        {
            DataHistory dh = new DataHistory();
            dh.ValName = "Fazit";
            dh.EntryText = "Gesamtfazit";
            dh.EntryList = new[] { "01.02.2024 10:00:00|erste Fassung" };
            dh.Show();
            Ctl<Button>(dh, "buttonAbbruch").PerformClick();
            // Cancel leaves Selected null, which callers can tell apart from an empty text.
            Assert.Null(dh.Selected);
        }

        [Fact]
        public void AddTable_OkReturnsRowsAndColumns()
        {
            AddTable f = new AddTable();
            f.Show();
            Ctl<NumericUpDown>(f, "numericUpDownRows").Value = 4;
            Ctl<NumericUpDown>(f, "numericUpDownCols").Value = 3;
            Ctl<Button>(f, "buttonOK").PerformClick();
            Assert.True(f.OK);
            Assert.Equal(4, f.RowAnz);
            Assert.Equal(3, f.ColAnz);
        }

        [Fact]
        public void AddTable_CancelGivesOkFalse()
        {
            AddTable f = new AddTable();
            f.Show();
            Ctl<Button>(f, "buttonAbbruch").PerformClick();
            Assert.False(f.OK);
        }

        [Fact]
        public void TBSExpand_FillsEveryOccurrenceOfAPlaceholder()
        {
            TBSExpand f = new TBSExpand();
            // "{Name}" occurs twice but gets one grid row, so there are two rows, with Name first.
            // Its value fills every occurrence, and the "|" in the text is kept.
            f.TBSText = "Herr {Name},|Ihr Konto {Konto} ({Name})";
            f.Show();
            DataGridView dgv = Ctl<DataGridView>(f, "dataGridViewVars");
            Assert.Equal(2, dgv.Rows.Count);
            Assert.Equal("Name", dgv.Rows[0].Cells["CNAME"].Value);
            dgv.Rows[0].Cells["CVAL"].Value = "Meier";
            dgv.Rows[1].Cells["CVAL"].Value = "4711";
            Ctl<Button>(f, "buttonOK").PerformClick();
            Assert.Equal("Herr Meier,|Ihr Konto 4711 (Meier)", f.TBSText);
        }

        [Fact]
        public void TBSExpand_CancelLeavesTextUnchanged()
        {
            TBSExpand f = new TBSExpand();
            f.TBSText = "Herr {Name}";
            f.Show();
            Ctl<DataGridView>(f, "dataGridViewVars").Rows[0].Cells["CVAL"].Value = "Meier";
            Ctl<Button>(f, "buttonAbbruch").PerformClick();
            // A value was typed in, but Cancel leaves the placeholder text as it was.
            Assert.Equal("Herr {Name}", f.TBSText);
        }

        [Fact]
        public void MsgDisplay_AcknowledgeShowsAndDeletesTheMessageFile()
        {
            string fName = Path.Combine(Path.GetTempPath(), "rk_msg_" + Guid.NewGuid().ToString("N") + ".msg");
            // The text is written in Encoding.Default, and the assertion on its umlaut checks that
            // the dialog reads it back the same way. Acknowledging deletes the file.
            File.WriteAllText(fName, "Frage 12 geändert", System.Text.Encoding.Default);
            MsgDisplay f = new MsgDisplay();
            f.fName = fName;
            f.Show();
            Assert.Contains("Frage 12 geändert", Ctl<TextBox>(f, "textBoxMsg").Text);
            Ctl<Button>(f, "buttonAck").PerformClick();
            Assert.False(File.Exists(fName));
        }

        [Fact]
        public void AuditList_ShowsEngagementsWithTheirState()
        {
            // The list needs no files, so the temp folder serves as the audit path. Closed false
            // is shown as "offen" and true as "abgeschlossen", with the rows in engagement order.
            SetUpAudit(Path.GetTempPath(), new[] { false, true }, new[] { "", "" });
            using (AuditList f = new AuditList())
            {
                f.Show();
                DataGridView dgv = Ctl<DataGridView>(f, "dataGridViewWE");
                Assert.Equal(2, dgv.Rows.Count);
                Assert.Equal("W2", dgv.Rows[1].Cells["CID"].Value);
                Assert.Equal("offen", dgv.Rows[0].Cells["CSTATUS"].Value);
                Assert.Equal("abgeschlossen", dgv.Rows[1].Cells["CSTATUS"].Value);
            }
        }

        [Fact]
        public void ExtendedTableView_CopiesColumnsAndRowsOfTheGrid()
        {
            DataGridView src = new DataGridView();
            src.Columns.Add("CNAME", "Name");
            src.Columns.Add("CVAL", "Wert");
            src.Rows.Add("Konto 1", "100");
            src.Rows.Add("Konto 2", "200");
            using (ExtendedTableView f = new ExtendedTableView())
            {
                // The dialog copies the source grid's columns, with their names and headers, and
                // its rows. CustomName becomes the window title.
                f.CustomDGV = src;
                f.CustomName = "Konten";
                f.Show();
                DataGridView dgv = Ctl<DataGridView>(f, "dataGridView1");
                Assert.Equal("Konten", f.Text);
                Assert.Equal("Wert", dgv.Columns["CVAL"].HeaderText);
                Assert.Equal(2, dgv.Rows.Count);
                Assert.Equal("200", dgv.Rows[1].Cells["CVAL"].Value);
            }
        }

        [Fact]
        public void FinalWorks_DeletesOnlyTheEngagementsNotClosed()
        {
            string pp = Path.Combine(Path.GetTempPath(), "rk_pp_" + Guid.NewGuid().ToString("N"));
            string data = Path.Combine(pp, "PrüfungsDaten");
            // The files lie where this test expects FinalWorks to find them:
            // "<ID>_<DisplayName>.we" under PrüfungsDaten, in the folder named by Zuordnung ("mm"
            // for W2) when it is set, and under "(Abgeschlossen)" for the closed W3.
            Directory.CreateDirectory(Path.Combine(data, "mm"));
            Directory.CreateDirectory(Path.Combine(data, "(Abgeschlossen)"));
            SetUpAudit(pp, new[] { false, false, true }, new[] { "", "mm", "" });
            string f1 = Path.Combine(data, "W1_Kunde 1.we");
            string f2 = Path.Combine(data, "mm", "W2_Kunde 2.we");
            string f3 = Path.Combine(data, "(Abgeschlossen)", "W3_Kunde 3.we");
            foreach (string f in new[] { f1, f2, f3 }) File.WriteAllText(f, "x");
            try
            {
                Util.FinalWorks fw = new Util.FinalWorks();
                fw.Show();
                // Only the two open engagements are listed. Delete marks them Deleted and removes
                // their files, while W3 and its file stay.
                Assert.Equal(2, Ctl<DataGridView>(fw, "dataGridViewWE").Rows.Count);
                Ctl<Button>(fw, "buttonDelete").PerformClick();
                Assert.True(rkData.rkDaten.rkWEList[1].Deleted);
                Assert.True(rkData.rkDaten.rkWEList[2].Deleted);
                Assert.False(rkData.rkDaten.rkWEList[3].Deleted);
                Assert.False(File.Exists(f1));
                Assert.False(File.Exists(f2));
                Assert.True(File.Exists(f3));
            }
            finally
            {
                // Runs even when an assertion fails, so the temporary audit folder is always
                // removed.
                Directory.Delete(pp, true);
            }
        }
    }
}
