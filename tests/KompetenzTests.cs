/*
 * Drives the competence administration window through its dialogs after TestEnv starts the program
 * headless with "/b" and an ini file. The helpers Modal, Ctl, Item, Click and Menu come in through
 * the static import of ChecklistTests. Modal opens a form with one action and works on it in a
 * callback, and nested Modal calls reach UserEdit and TInput. The tests change the shared
 * AppConfig.AppCfg and the user limits in RunContext, which Dispose resets. Saved checks that no
 * user or role list was written, and env.Messages records the message texts shown.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

using PRILARIX.RK.Context;
using PRILARIX.RK.Data;
using static PRILARIX.RK.Tests.ChecklistTests;

namespace PRILARIX.RK.Tests
{
    /// <summary>
    /// The competence administration (KompetenzVerwaltung with UserEdit and TInput) as the main
    /// window opens it after a headless start, which in Demo mode has the demo users and roles.
    /// </summary>
    public class KompetenzTests : IDisposable
    {
        /// <summary>
        /// TestEnv owns the temporary program directory and the ini file, and it is disposed last.
        /// </summary>
        private readonly TestEnv env = new TestEnv();
        private readonly string oldProgVz = RunContext.ProgVz;
        private readonly AppConfig c = AppConfig.AppCfg;

        public KompetenzTests()
        {
            env.Main("/b", "/u:" + env.Ini);
            // ProgVz points at env.Dir, so Saved looks where a save would write the list files.
            RunContext.ProgVz = env.Dir;
        }

        public void Dispose()
        {
            c.AppUserIplAuth = false;
            RunContext.LizUsersLizLimit = RunContext.LizUsersTechLimit = 0;
            RunContext.ProgVz = oldProgVz;
            // The limits and the IPL flag are reset before the environment goes, so no later test
            // inherits a reached limit.
            env.Dispose();
        }

        /// <summary>
        /// Returns the 1-based index of the permission with this token. First throws if no token
        /// matches, which fails the test at this point.
        /// </summary>
        private int Perm(string token) => Enumerable.Range(1, c.PermAnz).First(i => c.PermList[i].Token == token);

        /// <summary>
        /// Only rows whose Tag is an int permission number are searched; rows with another tag are
        /// skipped.
        /// </summary>
        private static DataGridViewRow PermRow(DataGridView g, int perm) => g.Rows.Cast<DataGridViewRow>().First(r => r.Tag is int && (int)r.Tag == perm);

        private bool Saved => File.Exists(Path.Combine(env.Dir, RunContext.UserListName)) || File.Exists(Path.Combine(env.Dir, RunContext.RoleListName));

        [Fact]
        public void Demo_ShowsDemoUsersAndRightsReadOnly()
        {
            Modal<KompetenzVerwaltung>(env, () => Menu("kompetenzverwaltungToolStripMenuItem"), kv =>
            {
                DataGridView u = Ctl<DataGridView>(kv, "dataGridViewU");
                Assert.True(u.Visible);
                // The users grid lists the current user and then the two demo users, and only the
                // current user is active.
                Assert.Equal(new object[] { RunContext.UserName, "amustermann", "bbeispiel" }, u.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["UID"].Value));
                Assert.Equal(new object[] { true, false, false }, u.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["UACTIVE"].Value));
                // Without AppUserIplAuth the buttons that add users and open IPL stay disabled.
                Assert.False(Item(kv, "tsbAddUser").Enabled);
                Assert.False(Item(kv, "tsbIPL").Enabled);

                Click(kv, "tsbER");
                DataGridView er = Ctl<DataGridView>(kv, "dataGridViewER");
                Assert.Equal(true, PermRow(er, Perm("PERMREAD")).Cells[1].Value);
                // The right comes from the role "Alle", and the tooltip names where it comes from.
                Assert.Equal("durch Rolle(n): Alle", PermRow(er, Perm("PERMREAD")).Cells[1].ToolTipText);
                Assert.Equal(false, PermRow(er, Perm("PERMEDIT")).Cells[1].Value);
                Ctl<Button>(kv, "buttonOK").PerformClick();
            });
            Assert.Empty(env.Messages);
            Assert.False(Saved);
        }

        [Fact]
        public void FirstAuthentication_AddsUserRoleAndRightButDemoSavesNothing()
        {
            // What a correct answer in iplAuth leaves; the main window then opens the administration.
            c.AppUserIplAuth = true;
            // Kept so that PendingLogOp can still be read after the modal window has closed.
            KompetenzVerwaltung kept = null;
            Modal<KompetenzVerwaltung>(env, () => RunContext.MDIMain.Show(), kv =>
            {
                kept = kv;
                Modal<TInput>(env, () => Click(kv, "tsbADDRole"), t =>
                {
                    Ctl<MaskedTextBox>(t, "maskedTextBoxInput").Text = "Revision";
                    Ctl<Button>(t, "buttonOK").PerformClick();
                });
                Modal<UserEdit>(env, () => Click(kv, "tsbAddUser"), f =>
                {
                    Ctl<TextBox>(f, "textBoxID").Text = "rrevisor";
                    Ctl<TextBox>(f, "textBoxName").Text = "Rita Revisor";
                    Ctl<Button>(f, "buttonOK").PerformClick();
                });
                // Row 3 is the user just added after the three existing ones, and ROLE3 is the
                // role just added.
                Ctl<DataGridView>(kv, "dataGridViewU").Rows[3].Cells["ROLE3"].Value = true;
                Click(kv, "tsbROLE");
                PermRow(Ctl<DataGridView>(kv, "dataGridViewR"), Perm("PERMEDIT")).Cells["ROLE3"].Value = true;
                Click(kv, "tsbER");
                Assert.Equal(true, PermRow(Ctl<DataGridView>(kv, "dataGridViewER"), Perm("PERMEDIT")).Cells[4].Value);
                Ctl<Button>(kv, "buttonOK").PerformClick();
            });
            // One log line for each change, in the order the changes were made; splitting drops
            // empty lines.
            Assert.Equal(new[] { "Rolle hinzugefügt: Revision", "Benutzer hinzugefügt: Rita Revisor",
                "Benutzerzuweisungen geändert für Rolle Revision: +rrevisor", "Berechtigungen geändert für Rolle Revision: +PERMEDIT" },
                kept.PendingLogOp.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries));
            Assert.Equal("rrevisor", c.AppRoleList[3].Members);
            // The role membership changed in memory, but Demo mode writes neither list file.
            Assert.False(Saved);
        }

        [Fact]
        public void Cancel_RestoresDemoUsers()
        {
            c.AppUserIplAuth = true;
            Modal<KompetenzVerwaltung>(env, () => Menu("kompetenzverwaltungToolStripMenuItem"), kv =>
            {
                Modal<UserEdit>(env, () => Click(kv, "tsbAddUser"), f =>
                {
                    Ctl<TextBox>(f, "textBoxID").Text = "neu";
                    Ctl<Button>(f, "buttonOK").PerformClick();
                });
                // The added user raises the count from 3 to 4 until the cancel.
                Assert.Equal(4, c.AppUserAnz);
                Ctl<Button>(kv, "buttonAbbruch").PerformClick();
            });
            Assert.Equal(3, c.AppUserAnz);
            Assert.Equal("bbeispiel", c.AppUserList[3].UserID);
        }

        [Fact]
        public void UserLimit_ReachedRefusesNewAndActivatedAuditor()
        {
            c.AppUserIplAuth = true;
            // A limit of 1 is already reached by the single active user.
            RunContext.LizUsersLizLimit = RunContext.LizUsersTechLimit = 1;
            Modal<KompetenzVerwaltung>(env, () => Menu("kompetenzverwaltungToolStripMenuItem"), kv =>
            {
                // The reply answers the limit message, so the click returns without opening
                // UserEdit and the count stays at 3.
                env.Reply = DialogResult.OK;
                Click(kv, "tsbAddUser");
                Assert.Equal(3, c.AppUserAnz);

                DataGridView u = Ctl<DataGridView>(kv, "dataGridViewU");
                // Row 1 is the inactive demo user "amustermann", held in AppUserList[2].
                u.CurrentCell = u.Rows[1].Cells["UNAME"];
                Modal<UserEdit>(env, () => Click(kv, "tsbChgUser"), f =>
                {
                    Ctl<CheckBox>(f, "checkBoxActive").Checked = true;
                    Ctl<TextBox>(f, "textBoxName").Text = "Anna Muster";
                    Ctl<Button>(f, "buttonOK").PerformClick();
                });
                Ctl<Button>(kv, "buttonOK").PerformClick();
            });
            // One message for the refused new user and one for the refused activation.
            Assert.Equal(new[] { "Lizenzlimit erreicht", "Lizenzlimit erreicht" }, env.Messages);
            Assert.False(c.AppUserList[2].Active);
            // The refusal keeps the user inactive, but the name change from the same dialog is
            // still applied.
            Assert.Equal("Anna Muster", c.AppUserList[2].Name);
        }
    }
}
