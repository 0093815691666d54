using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Xunit;

using PRILARIX.RK.Context;
using PRILARIX.RK.Data;

namespace PRILARIX.RK.Tests
{
    /// <summary>
    /// The audit window as the main window opens it (MDIParent.opAudit) for an audit in memory.
    /// </summary>
    public class AuditWindowTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "rk_aw_" + Guid.NewGuid().ToString("N"));
        private readonly string oldIni = ApplicationData.AppData.IniFileName, oldWorkVz = RunContext.WorkVz;
        private MDIParent main;

        public AuditWindowTests()
        {
            // The main window reads the user settings from this ini and takes MasterDir as its work folder.
            Directory.CreateDirectory(Path.Combine(dir, "Benutzerdaten"));
            ApplicationData.AppData.IniFileName = Path.Combine(dir, "rk.ini");
            File.WriteAllText(ApplicationData.AppData.IniFileName, "[UserSettings]\r\nMasterDir=" + dir + "\r\n");
            AppConfig.AppCfg.ReadHelpResources();
        }

        // Audit "T1" in dir, opened by user pr1: two engagements assigned to pr1 and one checklist
        // topic "Kredit" with two questions about engagements; engagement 2 answered "ja" to the first.
        private void SetUpAudit()
        {
            AppConfig c = AppConfig.AppCfg;
            c.AppUserList[1] = new AppUser("pr1", "Paula Prüfer");
            c.AppUserAnz = 1;
            c.CurrentUserNr = 1;
            c.AuditPanelList = new AuditPanel[] { null, new AuditPanel("ALLG", 1) { ButtonName = "Allgemein", EntryTag = new string[0], EntryVal = new string[0] } };
            c.AuditPanelAnz = 1;
            c.AuditDisplayPanelAnz[1] = 1;
            c.AuditDisplayPanel[1] = new int[] { 0, 1 };
            rkData d = rkData.rkDaten;
            d.ppList = new PrüfProjekt[] { null, new PrüfProjekt("T1", "Testprüfung") { Path = dir, Users = "pr1", AccessMode = 1 } };
            d.ppList[1].SettingsList[5] = "Bericht";
            d.ppCount = 1;
            d.CurrentPP = 1;
            d.CurrentWorkMode = ClWorkModes.Online;
            d.ChkTopicAnz = 1;
            d.ChkTopicList = new string[] { "", "Kredit" };
            d.ChkSubTopicList = new string[] { "", "" };
            d.ChkSubTopicState = new string[] { "", "" };
            d.ChkItemAnz = 2;
            d.ChkItemList = new CheckListItem[] { null, new CheckListItem { Text = "Frage 1", TopicNr = 1, AttribList = new string[0] },
                                                        new CheckListItem { Text = "Frage 2", TopicNr = 1, AttribList = new string[0] } };
            d.ChkAttribList = new string[0];
            d.ChkListDisplayObj = new int[] { 0, 1, 1, 1, 1, 1, 1 };
            d.objDataColAnz = new int[6];
            d.rkObjAnz = new int[6];
            d.rkObjAnz[1] = 2;
            d.rkObjList = new rkObj[6][];
            d.rkObjList[1] = new rkObj[3];
            d.rkWEList = new rkWE[3];
            for (int i = 1; i <= 2; i++)
            {
                d.rkObjList[1][i] = new rkObj("W" + i, 1) { DisplayName = "Kunde " + i };
                d.rkWEList[i] = new rkWE { Zuordnung = "pr1", AttachmentList = new List<Attachment>() };
                d.rkWEList[i].BText = new string[] { RunContext.text2rtf("Bericht zu Kunde " + i) };
            }
            d.rkObjList[1][2].chkListAns[1].jni = 1;
        }

        public void Dispose()
        {
            if (RunContext.MDIAudit != null) RunContext.MDIAudit.Close();
            main?.Dispose();
            RunContext.MDIMain = null;
            RunContext.WorkVz = oldWorkVz;
            ApplicationData.AppData.IniFileName = oldIni;
            rkData.rkDaten.CurrentPP = 0;
            Directory.Delete(dir, true);
        }

        private static T Ctl<T>(Form f, string name) where T : Control
        {
            return (T)f.Controls.Find(name, true)[0];
        }

        [Fact]
        public void OpenAudit_SelectingAnEngagementShowsItsChecklistAndText()
        {
            main = new MDIParent();
            RunContext.MDIMain = main;
            main.Show();
            Application.DoEvents();
            SetUpAudit();
            main.opAudit();
            Audit audit = RunContext.MDIAudit;
            Application.DoEvents();

            Assert.Same(main, audit.MdiParent);
            Assert.Equal(FormWindowState.Maximized, audit.WindowState);
            TreeView tree = Ctl<TreeView>(audit, "treeView1");
            TreeNode we2 = tree.Nodes["NP#1"].Nodes["WE#2"];
            Assert.Equal("WE Kunde 2", we2.Text);
            Assert.Equal(2, tree.Nodes["NP#1"].Nodes.Count);

            tree.SelectedNode = we2;

            DataGridView chk = Ctl<DataGridView>(audit, "dataGridViewChk");
            Assert.Equal(2, chk.Rows.Count);
            Assert.Equal("Frage 1", chk.Rows[0].Cells["CTXT"].Value);
            Assert.True((bool)chk.Rows[0].Cells["CJA"].Value);
            Assert.False((bool)chk.Rows[1].Cells["CJA"].Value);
            Assert.Contains("Bericht zu Kunde 2", Ctl<TXTextControl.TextControl>(audit, "textControl1").Text);
        }
    }
}
