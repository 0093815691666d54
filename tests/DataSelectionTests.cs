using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Xunit;

using PRILARIX.RK.Context;
using PRILARIX.RK.Data;

namespace PRILARIX.RK.Tests
{
    /// <summary>
    /// The data selection as the program opens it after importing a new audit: conditions in the
    /// tree SelCond, recalculated through the window, and the selection taken over into the audit.
    /// </summary>
    public class DataSelectionTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "rk_sel_" + Guid.NewGuid().ToString("N"));
        private readonly MDIParent oldMain = RunContext.MDIMain;
        private readonly DataSelection ds;

        // A new audit (status 20) with the engagements W1 Alpha 100, W2 Beta 500, W3 Gamma 900,
        // imported by ReadProjectData; the data selection it brings up is shown afterwards.
        public DataSelectionTests()
        {
            Directory.CreateDirectory(Path.Combine(dir, "ImportDaten"));
            File.WriteAllText(Path.Combine(dir, RunContext.CFGFILENAME), "INFO=Testdaten\r\nKEYWE=WE_ID\r\nKEYWENAME=WE_NAME\r\n"
                + "DCOL=WE_ID|T|WE|Nummer\r\nDCOL=WE_NAME|T|WE|Name\r\nDCOL=VOLUMEN|N|WE|Volumen\r\n", Encoding.Default);
            File.WriteAllText(Path.Combine(dir, "ImportDaten", "daten.csv"), "WE_ID;WE_NAME;VOLUMEN\r\nW1;Alpha;100\r\nW2;Beta;500\r\nW3;Gamma;900\r\n", Encoding.Default);
            AppConfig.AppCfg.AppUserList[1] = new AppUser("tester", "Test Prüfer");
            AppConfig.AppCfg.AppUserAnz = 1;
            AppConfig.AppCfg.CurrentUserNr = 1;
            rkData d = rkData.rkDaten;
            d.ppList = new PrüfProjekt[2];
            d.ppList[1] = new PrüfProjekt("T1", "Testprüfung")
            {
                Path = dir, DataFiles = "daten.csv", SelData = "", Users = "tester", ChkListFiles = "Kredit.chk", CfgFileInfo = "Testdaten",
                SettingsList = new[] { "", "", "", "", "", "", "" }
            };
            d.ppCount = 1;
            d.CurrentPP = 1;
            d.CurrentWorkMode = 0;
            RunContext.MDIMain = new MDIParent();
            ds = Open();
            d.ReadProjectData();
            ds.Show();
        }

        public void Dispose()
        {
            if (RunContext.MDIDataSel != null) RunContext.MDIDataSel.Close();
            RunContext.MDIMain.Dispose();
            RunContext.MDIMain = oldMain;
            rkData.rkDaten.CurrentPP = 0;
            File.Delete(dir + "\\ParseConfig.log");   // written with a Windows path, beside dir elsewhere
            Directory.Delete(dir, true);
        }

        // The window in its RunContext slot, as MDIParent.opDatenauswahl holds it. Mono shows an MDI
        // child only inside a visible main window, so the test shows it on its own.
        private static DataSelection Open()
        {
            RunContext.MDIDataSel = new DataSelection();
            return RunContext.MDIDataSel;
        }

        // A condition as CondEdit stores it; type 0 compares column col of the engagements.
        private static int AddCond(int parent, int type, string col, int op, string val)
        {
            rkData d = rkData.rkDaten;
            int n = ++d.SelCondAnz;
            d.SelCond[n] = new SelCondition(n) { Type = type, CRefObjType = 1, CObjType = 1, CColName = col, COp = op, CVal = val };
            if (col != null) d.SelCond[n].CColNr = d.GetObjColByCfgCol(d.GetCfgColByName(col, 1));
            if (parent > 0) d.SelCond[n].MoveToParent(d.SelCond[parent]);
            return n;
        }

        private static void Recalc(DataSelection f)
        {
            ((ToolStrip)f.Controls.Find("toolStrip1", true)[0]).Items["tsbCalc"].PerformClick();
        }

        // The numbers of the engagements the window shows as selected.
        private static string Selected(DataSelection f)
        {
            DataGridView g = (DataGridView)f.Controls.Find("dataGridViewWE", true)[0];
            string s = "";
            for (int r = 0; r < g.RowCount; r++)
                if (true.Equals(g.Rows[r].Cells["CSEL"].Value)) s += " " + g.Rows[r].Cells["CID"].Value;
            return s.Trim();
        }

        [Fact]
        public void FinishedSelection_WritesEngagementFiles_AndAuditIsReady()
        {
            rkData d = rkData.rkDaten;
            Assert.NotNull(ds);
            Assert.Equal(3, d.rkObjAnz[1]);
            Assert.Contains("keine Engagements", d.PPCheckAuditReady(1));
            AddCond(0, 0, "VOLUMEN", OP.GT, "300");
            Recalc(ds);
            Assert.Equal(2, ds.FinishSelection());
            string data = Path.Combine(dir, DEF.SELDATAFILEDIR);
            Assert.True(File.Exists(Path.Combine(data, "W2_Beta.we")));
            Assert.True(File.Exists(Path.Combine(data, "W3_Gamma.we")));
            Assert.False(File.Exists(Path.Combine(data, "W1_Alpha.we")));
            Assert.Equal("2 Engagements", d.ppList[1].SelData);
            Assert.Equal("", d.PPCheckAuditReady(1));
            // The kept condition is read back when the window opens again.
            ds.Close();
            Assert.Null(RunContext.MDIDataSel);
            DataSelection again = Open();
            again.Show();
            Assert.Equal("W2 W3", Selected(again));
        }

        [Theory]
        [InlineData(COND.UND, "W3")]
        [InlineData(COND.ODER, "W2 W3")]
        public void GroupCondition_CombinesItsParts(int type, string expected)
        {
            int g = AddCond(0, type, null, 0, null);
            AddCond(g, 0, "VOLUMEN", OP.GT, "300");
            AddCond(g, 0, "WE_NAME", OP.START, "G");
            Recalc(ds);
            Assert.Equal(expected, Selected(ds));
        }

        [Fact]
        public void NegatedCondition_SelectsTheOthers()
        {
            int c = AddCond(0, 0, "VOLUMEN", OP.GT, "300");
            rkData.rkDaten.SelCond[c].Not = true;
            Recalc(ds);
            Assert.Equal("W1", Selected(ds));
        }

        [Fact]
        public void ConditionWithoutHits_SelectsNothing()
        {
            int c = AddCond(0, 0, "VOLUMEN", OP.GT, "5000");
            Recalc(ds);
            Assert.Equal(0, rkData.rkDaten.SelCond[c].CondMetCount[1]);
            Assert.Equal("", Selected(ds));
        }
    }
}
