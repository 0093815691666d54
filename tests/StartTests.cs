/*
 * Runs Program.Main through TestEnv on a fresh copy of the example master folder and checks what
 * the start leaves in RunContext, AppConfig and rkData. The tests cover four cases: a headless
 * start with a user ini, a rejected command-line switch, a two-step start that takes over a new
 * audit's engagements and then reopens it with a tree node selected, and closing through the menu.
 * Every test gets its own TestEnv, whose Dispose closes the main window and resets shared static
 * state for the next test.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PRILARIX.RK.Context;
using PRILARIX.RK.Data;
using Xunit;

namespace PRILARIX.RK.Tests
{
    /// <summary>The program's start (Program.Main) on a copy of example/, and its closing.</summary>
    public class StartTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own temp copy and ini,
        /// and both are deleted in Dispose.
        /// </summary>
        private readonly TestEnv env = new TestEnv();

        public void Dispose()
        {
            env.Dispose();
        }

        [Fact]
        public void HeadlessStart_ReadsSettingsFindsMasterAndListsAudits()
        {
            // The ini holds only [UserSettings] so far, so the last audit's name is appended for
            // the start to match against the audit list.
            File.AppendAllText(env.Ini, "[History]\r\n    LastPP=Beispielprüfung\r\n");
            // Zeroed so the later check that it is 1 shows the start found the named audit, rather
            // than keeping a value from an earlier test.
            AppConfig.AppCfg.LastPPNr = 0;

            env.Main("/b", "/u:" + env.Ini);

            // TestEnv records every message box it answers, so an empty list means the start
            // showed none.
            Assert.Empty(env.Messages);
            Assert.Equal(LizModes.Demo, RunContext.LizMode);
            Assert.Equal(1, AppConfig.AppCfg.CurrentUserNr);
            Assert.False(RunContext.MDIMain.Visible);
            Assert.Equal(env.Master, RunContext.WorkVz);
            Assert.Equal(0, RunContext.WorkMode);
            // ppList is checked from index 1, so with the single example audit ppCount is 1 and
            // its entry sits at 1.
            rkData d = rkData.rkDaten;
            Assert.Equal(1, d.ppCount);
            Assert.Equal("BSP-1", d.ppList[1].Nr);
            Assert.Equal("Beispielprüfung", d.ppList[1].Name);
            Assert.Equal(DEF.PPSTATUSSEL, d.ppList[1].Status);
            Assert.Equal("Kreditdaten.csv", d.ppList[1].DataFiles);
            Assert.Equal("Engagementprüfung.chk", d.ppList[1].ChkListFiles);
            Assert.StartsWith("Standardkonfiguration", d.ppList[1].CfgFileInfo);
            Assert.Equal(1, AppConfig.AppCfg.LastPPNr);
        }

        [Fact]
        public void Start_BadSwitchShowsMessageAndEnds()
        {
            // Cleared so the null check below shows the bad switch ends Main before a main window
            // is made. PermAnz staying at the 0 that env.Main sets shows security setup was not
            // reached either.
            RunContext.MDIMain = null;
            env.Main("/b", "/x:1");
            Assert.Equal(new[] { "Fehler in Kommandozeile" }, env.Messages);
            Assert.Null(RunContext.MDIMain);
            Assert.Equal(0, AppConfig.AppCfg.PermAnz);
        }

        [Fact]
        public void Start_AuditAndNode_OpensAuditWithNodeSelected()
        {
            // Audit N-1 with all engagements of the example data taken over (status 40).
            env.NewAudit("N-1", "Prüfung N-1");
            // The first start with /p: on the status-20 audit opens its data selection once the
            // window is shown, which TakeOverAll relies on.
            env.Main("/b", "/p:N-1", "/u:" + env.Ini);
            env.Run(() => RunContext.MDIMain.Show());
            env.TakeOverAll();

            // The second start meets status 40 and, with /n:, is expected to open the audit view
            // with that node selected.
            env.Main("/b", "/p:N-1", "/n:WE#2", "/u:" + env.Ini);
            env.Run(() => RunContext.MDIMain.Show());

            // Find with true searches nested controls, and indexing [0] throws if no tree of that
            // name exists.
            TreeView tv = (TreeView)RunContext.MDIAudit.Controls.Find("treeView1", true)[0];
            Assert.Equal("WE#2", tv.SelectedNode.Name);
        }

        [Fact]
        public void Closing_AnsweredYes_WritesUserSettings()
        {
            env.Main("/b", "/u:" + env.Ini);
            MDIParent m = RunContext.MDIMain;
            env.Run(() => m.Show());
            // Gives the closing step a name, which must then appear as LastPP in the ini.
            AppConfig.AppCfg.LastPPName = "Beispielprüfung";

            // Answers the "Programmende" question with Yes, the answer under which the settings
            // are expected to be written.
            env.Reply = DialogResult.Yes;
            ToolStripItem beenden = m.MainMenuStrip.Items.OfType<ToolStripMenuItem>()
                .SelectMany(i => i.DropDownItems.Find("beendenToolStripMenuItem", true)).First();
            env.Run(() => beenden.PerformClick());

            Assert.Contains("Programmende", env.Messages);
            string ini = File.ReadAllText(env.Ini);
            Assert.Contains("MasterDir=" + env.Master, ini);
            Assert.Contains("LastPP=Beispielprüfung", ini);
        }
    }
}
