/*
 * Each test writes an rk.cfg into its own temporary folder and points the shared rkData.rkDaten at
 * a one-audit list, so that ReadDataConfig reads that file. The tests then fill the engagement and
 * sub-object arrays by hand to check derived values. Dispose resets the current audit and removes
 * the folder, so the next test starts from the same static state.
 */
using System;
using System.IO;
using System.Text;
using PRILARIX.RK.Context;
using PRILARIX.RK.Data;
using Xunit;

namespace PRILARIX.RK.Tests
{
    /// <summary>
    /// The data configuration rk.cfg as ReadDataConfig, the audit list and the wizard read it.
    /// </summary>
    public class DataConfigTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "rk_cfg_" + Guid.NewGuid().ToString("N"));

        public DataConfigTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            // rkDaten is static and shared by all tests, so CurrentPP goes back to 0, the null
            // slot ReadConfig leaves at the head of the audit list.
            rkData.rkDaten.CurrentPP = 0;
            File.Delete(dir + "\\ParseConfig.log");
            Directory.Delete(dir, true);
        }

        private string Cfg(params string[] lines)
        {
            string f = Path.Combine(dir, RunContext.CFGFILENAME);
            File.WriteAllLines(f, lines, Encoding.Default);
            return f;
        }

        // The current audit in dir reads its rk.cfg, as ReadProjectData does.
        private static rkData ReadConfig(string dir)
        {
            PrüfProjekt pp = new PrüfProjekt("T1", "Testprüfung") { Path = dir };
            for (int i = 0; i < pp.SettingsList.Length; i++) pp.SettingsList[i] = "";
            rkData d = rkData.rkDaten;
            d.ChkAttribList = new string[0];    // no checklists read
            d.ChkTopicAnz = 0;
            // Audits are numbered from 1 and slot 0 stays null, so CurrentPP = 1 picks the test
            // audit.
            d.ppList = new PrüfProjekt[] { null, pp };
            d.ppCount = 1;
            d.CurrentPP = 1;
            d.ReadDataConfig();
            return d;
        }

        [Fact]
        public void ReadDataConfig_CheckSumColumnsFoundByNameOrMarkedMissing()
        {
            Cfg("INFO=Test", "KEYWE=WE_ID", "DCOL=WE_ID|T|WE|Engagement", "DCOL=Obligo|W|WE", "CHECKSUMCOLS=obligo|Fehlt");
            rkData d = ReadConfig(dir);
            Assert.DoesNotContain("Zeile ", File.ReadAllText(dir + "\\ParseConfig.log", Encoding.Default));   // no syntax error logged
            d.rkObjAnz = new int[6];
            d.rkObjAnz[1] = 1;
            d.rkObjList = new rkObj[6][];
            d.rkObjList[1] = new rkObj[] { null, new rkObj("W1", 1) };
            // Obligo is the last configured column, number CfgDataColAnz, and ObjDataColNr maps it
            // to its slot in the engagement's Data array.
            int obligo = d.CfgDataCols[d.CfgDataColAnz].ObjDataColNr;
            d.rkObjList[1][1].Data[obligo] = "1500";

            d.CalcCheckSumColumns();

            // The entry "obligo" finds column Obligo despite the different case and sums the one
            // engagement to 1500; "Fehlt" matches no column, so its number stays 0.
            Assert.Equal(d.CfgDataColAnz, d.CheckSumColumnList[0].CfgColNr);
            Assert.Equal(1500m, d.CheckSumColumnList[0].CheckSum);
            Assert.Equal(0, d.CheckSumColumnList[1].CfgColNr);
            Assert.Equal("Spalte nicht gefunden", d.CheckSumColumnList[1].ErrMsg);
        }

        [Fact]
        public void SetRollUp_ListsEachDistinctValueOnce_AtImportAndRecalculation()
        {
            Cfg("INFO=Test", "KEYWE=WE_ID", "KEYKNE=KNE_ID", "DCOL=WE_ID|T|WE", "DCOL=KNE_ID|T|KNE", "DCOL=ART|T|KNE", "SCOL=ARTEN|SET:KNE.ART|WE");
            rkData d = ReadConfig(dir);
            d.rkObjAnz = new int[6];
            d.rkObjAnz[1] = 1;
            d.rkObjAnz[2] = 3;
            d.rkObjList = new rkObj[6][];
            d.rkObjList[1] = new rkObj[] { null, new rkObj("W1", 1) };
            d.rkObjList[2] = new rkObj[4];
            // Index 0 is unused. "Bau" and "bau" differ only in case, so the set keeps the first
            // spelling and lists "Bauträger,Bau" in first-seen order.
            string[] arten = { "", "Bauträger", "Bau", "bau" };
            int art = d.GetObjColByCfgCol(d.GetCfgColByName("ART", 2));
            for (int k = 1; k <= 3; k++)
            {
                // pList {1} links each sub-object to engagement 1, whose SET column collects their
                // ART values.
                d.rkObjList[2][k] = new rkObj("N" + k, 2) { pAnz = 1, pList = new[] { 1 } };
                d.rkObjList[2][k].Data[art] = arten[k];
            }
            int arten1 = d.CfgDataCols[d.CfgDataColAnz].ObjDataColNr;

            d.Saldierung();
            Assert.Equal("Bauträger,Bau", d.rkObjList[1][1].Data[arten1]);
            // Clearing the result first shows that ReCalcSCols computes it again rather than
            // keeping the value from the import.
            d.rkObjList[1][1].Data[arten1] = "";
            d.ReCalcSCols();
            Assert.Equal("Bauträger,Bau", d.rkObjList[1][1].Data[arten1]);
        }

        [Theory]
        [InlineData("DCOLL", "Obligo|W|WE")]     // unknown key
        [InlineData("DCOL", "Obligo|X|WE")]      // unknown type code, would become text
        [InlineData("CCOL", "Quote|{A}/{B}|F")]  // object type missing
        public void CfgSyntaxCheck_BadLineGivesMessage(string key, string val)
        {
            // Any non-empty message counts as a rejected line.
            Assert.NotEqual("", rkData.rkDaten.CfgSyntaxCheck(key, val));
        }

        [Fact]
        public void GetCfgFileInfo_InfoLineOrEmpty()
        {
            // The key is matched without regard to case and the "#" line is passed over; a file
            // without INFO and a missing file both give an empty string.
            Assert.Equal("Kreditprüfung 2024", rkData.rkDaten.GetCfgFileInfo(Cfg("# Kopf", "info=Kreditprüfung 2024", "DCOL=A|T|WE")));
            Assert.Equal("", rkData.rkDaten.GetCfgFileInfo(Cfg("DCOL=A|T|WE")));
            Assert.Equal("", rkData.rkDaten.GetCfgFileInfo(Path.Combine(dir, "fehlt.cfg")));
        }
    }
}
