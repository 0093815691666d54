/*
 * Builds a small audit directly in the static rkData.rkDaten and AppConfig.AppCfg, without an
 * import, then opens the audit and report dialogs with the fields their callers set. SmallAudit
 * must run first in each test: it creates the temp folder, switches CryptMode off and fills the
 * 1-based lists the dialogs index. Dispose switches CryptMode back on and deletes the folder,
 * along with everything the dialogs wrote into it.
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
    // Dialoge der Prüfung und der Engagementreports, auf einer kleinen Prüfung im Speicher
    public class ReportDialogTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "rk_rd_" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            // Restores CryptMode, which SmallAudit switches off, then deletes the folder
            // recursively.
            RunContext.CryptMode = true;
            Directory.Delete(dir, true);
        }

        // Engagement E1 (lfdNr 7, Prüfer pr1) mit Konto K1, zwei Sicherheiten und drei Fragen in zwei Rubriken
        private void SmallAudit()
        {
            Directory.CreateDirectory(dir);
            AppConfig.AppCfg.AppUserList[1] = new AppUser("pr1", "Paula Pruefer");
            AppConfig.AppCfg.AppUserAnz = 1;
            AppConfig.AppCfg.CurrentUserNr = 1;
            RunContext.CryptMode = false;
            rkData d = rkData.rkDaten;
            d.CurrentWorkMode = 2;
            d.ppList = new PrüfProjekt[] { null, new PrüfProjekt("PP1", "Testpruefung") { Path = dir } };
            // Settings entry 5 supplies the "Gesamturteil" heading that the report's BTEXT
            // component prints above the engagement text.
            d.ppList[1].SettingsList[3] = "gering;schwer";
            d.ppList[1].SettingsList[5] = "Gesamturteil|Urteil zum Engagement";
            d.ppCount = d.CurrentPP = 1;
            // Topic and item lists are 1-based with an unused slot 0: items 1 and 2 belong to
            // topic 1, item 3 to topic 2.
            d.ChkTopicAnz = 2;
            d.ChkTopicList = new[] { "", "Bonitaet", "Sicherheiten" };
            d.ChkSubTopicList = new[] { "", "", "" };
            d.ChkItemAnz = 3;
            d.ChkItemList = new[] { null, Item("Jahresabschluss liegt vor?", 1), Item("Rating aktuell?", 1), Item("Grundschuld bestellt?", 2) };
            d.ChkFilterAnz = 0;
            // Only the unfiltered entry at index 0 exists, and ChkFilterAnz 0 counts no further
            // filters.
            d.ChkFilterList = new[] { new CheckListFilter("keine Filterung") };
            d.CfgDataColAnz = 1;
            // One data column, "Limit", for object type 1; objDataCols[1, 1] = 1 maps the first
            // column of that type to it.
            d.CfgDataCols = new[] { new CfgDataCol(), new CfgDataCol { DisplayName = "Limit", ObjType = 1, ObjDataColNr = 1, CalcType = ColCType.Data } };
            d.objDataColAnz = new[] { 0, 1, 0, 0, 0, 0 };
            d.objDataCols = new int[6, 2];
            d.objDataCols[1, 1] = 1;
            // Objects per type: one of type 1, one of type 4 and two of type 5. The arrays have
            // six slots so types up to 5 can be indexed.
            d.rkObjAnz = new[] { 0, 1, 0, 0, 1, 2 };
            d.rkObjList = new rkObj[6][];
            d.rkObjList[1] = new[] { null, Obj("E1", "Muster GmbH", 1) };
            d.rkObjList[4] = new[] { null, Obj("K1", "Kontokorrent", 4) };
            d.rkObjList[5] = new[] { null, Obj("S1", "Grundschuld", 5), Obj("S2", "Buergschaft", 5) };
            // The import value iData and the current value Data both start as "1000", so
            // ObjectDetails can fall back to the import value.
            d.rkObjList[1][1].iData[1] = d.rkObjList[1][1].Data[1] = "1000";
            rkWE we = new rkWE { lfdNr = "7", Zuordnung = "pr1", ZAuditor = "Paula Pruefer", BText = new[] { "keine Einwaende" } };
            // Two assignments are added to the engagement; SiZList shows both when opened for
            // account 1.
            we.AddZuordEntry(1, 1, 0, 100, 50);
            we.AddZuordEntry(1, 2, 1, 200, 80);
            d.rkWEList = new[] { null, we };
            d.stList = new[] { "Grundpfandrecht", "Buergschaft" };
            d.IRBAnz = 1;
            // Braced placeholders are filled from the engagement, and '|' in the text becomes
            // "<BR>", as the report test shows.
            d.IRBList = new[] { null, new IRB { Type = IRB.IRBType.Text, Phrase = "KOPF", Title = "Engagement {NAME}", Text = "Pruefer: {ZAUDITOR}|Status: {STATUS}" } };
        }

        private static CheckListItem Item(string text, int topic)
        {
            return new CheckListItem { Text = text, TopicNr = topic };
        }

        private static rkObj Obj(string name, string displayName, int type)
        {
            rkObj o = new rkObj(name, type);
            o.DisplayName = displayName;
            return o;
        }

        private static AuditDetails Details(bool readOnly)
        {
            // wie Audit.dataGridViewChk_CellDoubleClick
            AuditDetails f = new AuditDetails();
            // weNr and FocusObjNr pick engagement 1 and its type 1 object, and ItemNr 1 is the
            // first question of topic 1.
            f.weNr = 1;
            f.FocusObjNr = 1;
            f.FocusObjType = 1;
            f.tsbSelChkDetailsTopic = 1;
            f.ItemNr = 1;
            f.ReadOnlyMode = readOnly;
            f.Show();
            return f;
        }

        [Fact]
        public void AuditDetails_SavesAnswerAndMovesToNextQuestion()
        {
            SmallAudit();
            // The main window is created only when none exists yet.
            if (RunContext.MDIMain == null) RunContext.MDIMain = new MDIParent();
            AuditDetails f = Details(false);
            // checkBoxNein stores answer 2 in jni. buttonNext saves the answer and remark before
            // moving to item 2. The remark also goes into the history and into the findings file
            // named after the object's name and display name.
            f.checkBoxNein.Checked = true;
            f.textBoxRem.Text = "Abschluss fehlt";
            f.buttonNext.PerformClick();
            Assert.Equal(2, f.ItemNr);
            f.Close();
            CheckListAnswer a = rkData.rkDaten.rkObjList[1][1].chkListAns[1];
            Assert.Equal(2, a.jni);
            Assert.Equal("Abschluss fehlt", a.Data);
            Assert.Contains("|Abschluss fehlt", a.DataHistory);
            Assert.Contains("Abschluss fehlt", File.ReadAllText(Path.Combine(dir, "Feststellungen", "E1_Muster GmbH.dat"), Encoding.Default));
        }

        [Fact]
        public void AuditDetails_ReadOnlyModeChangesNothing()
        {
            SmallAudit();
            AuditDetails f = Details(true);
            // In read-only mode the answer box is disabled and the remark read-only. Even a box
            // ticked from code is not stored by OK, so jni stays 0.
            Assert.False(f.checkBoxNein.Enabled);
            Assert.True(f.textBoxRem.ReadOnly);
            f.checkBoxNein.Checked = true;
            f.buttonOK.PerformClick();
            Assert.Equal(0, rkData.rkDaten.rkObjList[1][1].chkListAns[1].jni);
        }

        [Fact]
        public void ObjectDetails_EditsDataColumnAndSavesEngagement()
        {
            SmallAudit();
            ObjectDetails f = new ObjectDetails();
            f.ObjType = 1;
            f.ObjNr = 1;
            f.Show();
            // The CP cell takes "5000 €" and stores "5000". ChangeCount counts each committed
            // edit, and the engagement file under PrüfungsDaten is rewritten with the value.
            Edit(f.dataGridView1, "5000 €");
            Assert.Equal(1, f.ChangeCount);
            Assert.Equal("5000", rkData.rkDaten.rkObjList[1][1].Data[1]);
            string we = Directory.GetFiles(Path.Combine(dir, "PrüfungsDaten"), "*.we", SearchOption.AllDirectories).Single();
            Assert.Contains(";5000;", File.ReadAllText(we, Encoding.Default));
            // ein leerer Wert stellt den Importwert wieder her
            Edit(f.dataGridView1, "");
            Assert.Equal(2, f.ChangeCount);
            Assert.Equal("1000", rkData.rkDaten.rkObjList[1][1].Data[1]);
            f.Close();
        }

        private static void Edit(DataGridView g, string value)
        {
            // Puts the first row's CP cell into edit mode, types into the editing control and
            // commits, as a user edit would.
            g.CurrentCell = g.Rows[0].Cells["CP"];
            g.BeginEdit(false);
            g.EditingControl.Text = value;
            g.EndEdit();
        }

        [Fact]
        public void SiZList_ChangesValueAndDeletesAssignment()
        {
            SmallAudit();
            // wie Audit.tsbZListKto_Click
            SiZList sz = new SiZList();
            sz.AllowEdit = true;
            sz.weNr = 1;
            sz.ObjNrKto = 1;
            // ObjNrKto 1 with ObjNrSi 0 lists all assignments of account 1, which are both
            // assignments in this data.
            sz.ObjNrSi = 0;
            sz.ValueType = ColDType.N;
            sz.stList = rkData.rkDaten.stList;
            sz.Show();
            DataGridView g = sz.dataGridView1;
            Assert.Equal(2, g.Rows.Count);
            // The test changes row 0's value to 150 and deletes row 1. OK writes the rows back,
            // leaving one assignment with the new value.
            g.Rows[0].Cells["CBEW"].Value = 150m;
            g.ClearSelection();
            g.Rows[1].Selected = true;
            sz.buttonDel.PerformClick();
            sz.buttonOK.PerformClick();
            rkWE we = rkData.rkDaten.rkWEList[1];
            Assert.True(sz.SiZChanged);
            Assert.Equal(1, we.SiZuordAnz);
            Assert.Equal(1, we.SiZuordList[1].ObjNrSi);
            Assert.Equal(150m, we.SiZuordList[1].ValueBew);
        }

        [Fact]
        public void SiZList_ListsOnlyTheCollateralsAssignmentsWithoutEdit()
        {
            SmallAudit();
            SiZList sz = new SiZList();
            sz.AllowEdit = false;
            sz.weNr = 1;
            sz.ObjNrKto = 0;
            // ObjNrSi 2 limits the list to the second collateral's assignment. With AllowEdit off,
            // the delete button is disabled and OK reports no change.
            sz.ObjNrSi = 2;
            sz.ValueType = ColDType.N;
            sz.stList = rkData.rkDaten.stList;
            sz.Show();
            Assert.Equal("Buergschaft", sz.dataGridView1.Rows.Cast<DataGridViewRow>().Single().Cells["CTYP"].Value);
            Assert.False(sz.buttonDel.Enabled);
            sz.buttonOK.PerformClick();
            Assert.False(sz.SiZChanged);
        }

        [Fact]
        public void EReports_WritesHtmlReportOfEngagement()
        {
            SmallAudit();
            rkData d = rkData.rkDaten;
            CheckListAnswer a = d.rkObjList[1][1].chkListAns[1];
            a.jni = 2;
            a.Data = "Abschluss fehlt";
            d.ChkFilterList = new[] { d.ChkFilterList[0], new CheckListFilter("ohne Rating") };
            // Filter 1 leaves out item 2, so with clfNr 1 the report skips "Rating aktuell?". Item
            // 3 is absent because CHK#1 covers topic 1 only.
            d.ChkFilterList[1].ItemIncluded[2] = false;
            // wie ERepEdit.CreateERep
            EReports c = new EReports();
            // With ExportTarget 3 the test expects an .htm file. Its components are the IRB block
            // KOPF, engagement text 0 and the topic 1 questions, in that order.
            c.ExportTarget = 3;
            c.genERep = new EngagementReport("Engagementreport");
            c.EReportDisplayName = "Kurzbericht";
            c.RemForm = 1;
            c.genERep.ComponentAnz = 3;
            c.genERep.ComponentList = new[] { "IRB#KOPF", "BTEXT#0", "CHK#1" };
            c.SaveRepDir = dir;
            c.clfNr = 1;
            c.weNr = 1;
            Assert.True(c.GenerateEReport());
            // Trace: the file name joins lfdNr 7, the display name and the auditor's name with
            // '_', in the folder given by SaveRepDir.
            Assert.Equal(Path.Combine(dir, "7_Muster GmbH_Paula Pruefer.htm"), c.ReportFileCreated);
            string html = File.ReadAllText(c.ReportFileCreated, Encoding.Default);
            Assert.Contains("<H3>Engagement E1</H3>", html);
            Assert.Contains("Pruefer: Paula Pruefer<BR>Status: offen", html);
            Assert.Contains("<H3>Gesamturteil</H3>" + Environment.NewLine + "<P>keine Einwaende</P>", html);
            // Answer jni 2 is shown as "Nein", and RemForm 1 puts the remark into the row's last
            // cell.
            Assert.Contains("<TR><TD>Jahresabschluss liegt vor?</TD><TD></TD><TD>Nein</TD><TD></TD><TD></TD><TD>Abschluss fehlt</TD></TR>", html);
            Assert.DoesNotContain("Rating aktuell?", html);
            Assert.DoesNotContain("Grundschuld bestellt?", html);
        }

        [Fact]
        public void ERepManager_ShowsReportFilesReadOnlyWithoutEditLock()
        {
            SmallAudit();
            string f1 = Path.Combine(dir, "a.htm"), f2 = Path.Combine(dir, "b.htm");
            File.WriteAllText(f1, "<P>Bericht A</P>", Encoding.Default);
            File.WriteAllText(f2, "<P>Bericht B</P>", Encoding.Default);
            ERepManager m = new ERepManager();
            m.RepFilePath = new[] { f1, f2 };
            m.Show();
            // The list shows only the file names. The first file is previewed at once in a
            // read-only box, and selecting another file reloads the preview.
            Assert.Equal(new object[] { "a.htm", "b.htm" }, m.listBoxFiles.Items.Cast<object>());
            Assert.Equal("<P>Bericht A</P>", m.textBoxPreview.Text);
            Assert.True(m.textBoxPreview.ReadOnly);
            m.listBoxFiles.SelectedIndex = 1;
            Assert.Equal("<P>Bericht B</P>", m.textBoxPreview.Text);
            m.Close();
        }
    }
}
