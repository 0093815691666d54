using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using PRILARIX.RK.Context;
using PRILARIX.RK.Data;

namespace PRILARIX.RK.Tests
{
    /// <summary>
    /// A master folder copied from example/ into a temp dir, the user ini (Ini) whose MasterDir
    /// points at it, and the program's own start (Program.Main). Message boxes shown while Run
    /// works are answered with Reply and their titles kept in Messages.
    /// </summary>
    internal sealed class TestEnv : IDisposable
    {
        public static readonly string Root = FindRoot();
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "rk_env_" + Guid.NewGuid().ToString("N"));
        public readonly string Master, Ini;
        public readonly List<string> Messages = new List<string>();
        public DialogResult Reply = DialogResult.Cancel;
        private readonly string oldIni = ApplicationData.AppData.IniFileName;

        public TestEnv()
        {
            Master = Path.Combine(Dir, "Master");
            CopyDir(Path.Combine(Root, "example"), Master);
            Ini = Path.Combine(Dir, "RK.ini");
            File.WriteAllText(Ini, "[UserSettings]\r\n    MasterDir=" + Master + "\r\n");
        }

        /// <summary>Program.Main with these arguments (e.g. "/b", "/u:" + Ini).</summary>
        public void Main(params string[] args)
        {
            // What earlier tests in this process leave behind: an open audit, the panels shown of
            // another audit's config, InitSecurity's permissions in PermList, and ApplicationData,
            // which takes /u: only when first touched.
            RunContext.ExitApp = 0;
            RunContext.MDIDataSel = null;
            RunContext.MDIAudit = null;
            RunContext.MDIPStat = null;
            RunContext.OpenPP = "";
            AppConfig.AppCfg.LastPPNr = 0;
            rkData.rkDaten.CurrentPP = 0;
            AppConfig.AppCfg.PermAnz = 0;
            AppConfig.AppCfg.AuditDisplayPanelAnz = new int[6];
            ApplicationData.AppData.ExitCleanupDone = 0;
            ApplicationData.AppData.IniFileName = Ini;
            MethodInfo main = typeof(Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
            Run(() =>
            {
                try { main.Invoke(null, new object[] { args }); }
                catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
            });
        }

        /// <summary>Runs a on this thread while a timer answers the message boxes it shows.</summary>
        public void Run(Action a)
        {
            using (Timer t = new Timer { Interval = 50 })
            {
                t.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                        if (f.GetType().Name == "MessageBoxForm" && f.DialogResult == DialogResult.None)
                        {
                            Messages.Add(f.Text);
                            f.DialogResult = Reply;
                        }
                };
                t.Start();
                a();
            }
        }

        /// <summary>
        /// Audit folder "_nr" (created as a copy of the example audit _BSP-1 when missing) with
        /// Prüfung.ini written anew by the program for nr and name, status 20.
        /// </summary>
        public string NewAudit(string nr, string name)
        {
            string p = Path.Combine(Master, "_" + nr);
            if (!Directory.Exists(p)) CopyDir(Path.Combine(Master, "_BSP-1"), p);
            PrüfProjekt pp = new PrüfProjekt(nr, name) { Path = p, Status = DEF.PPSTATUSSEL, StartDate = DateTime.Now };
            rkData.rkDaten.WritePrüfInfo(ref pp);
            return p;
        }

        /// <summary>
        /// After a start with /p: that opened the data selection: all engagements taken over, the
        /// audit set to status 40 and the main window disposed, so that the next start opens it in work.
        /// </summary>
        public void TakeOverAll()
        {
            rkData d = rkData.rkDaten;
            for (int i = 1; i <= d.rkObjAnz[1]; i++) d.weDirectSelect[i] = true;
            DataSelection ds = RunContext.MDIDataSel;
            Run(() => ((ToolStrip)ds.Controls.Find("toolStrip1", true)[0]).Items["tsbCalc"].PerformClick());
            ds.FinishSelection();
            d.ppList[d.CurrentPP].Status = DEF.PPSTATUSAUD;
            d.WritePrüfInfo(ref d.ppList[d.CurrentPP]);
            ds.Close();
            RunContext.MDIMain.Dispose();
        }

        public void Dispose()
        {
            MDIParent m = RunContext.MDIMain;
            if (m != null && !m.IsDisposed)
            {
                // A shown main window asks "Programmende" when closed: answered Yes here, so the
                // question does not turn up in a later test.
                Reply = DialogResult.Yes;
                if (m.Visible) Run(() => { m.CloseMDIChildren(); m.Close(); });
                if (!m.IsDisposed) m.Dispose();
            }
            RunContext.MDIMain = null;
            RunContext.MDIAudit = null;
            RunContext.MDIDataSel = null;
            RunContext.RunMode = RunModes.Gui;
            RunContext.DefaultUserIni = RunContext.WorkVz = RunContext.LogVz = RunContext.LogFileName = "";
            RunContext.WorkMode = 2;
            ApplicationData.AppData.IniFileName = oldIni;
            Directory.Delete(Dir, true);
        }

        private static string FindRoot()
        {
            string d = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(d, "example"))) d = Path.GetDirectoryName(d);
            return d;
        }

        private static void CopyDir(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (string f in Directory.GetFiles(from)) File.Copy(f, Path.Combine(to, Path.GetFileName(f)));
            foreach (string d in Directory.GetDirectories(from)) CopyDir(d, Path.Combine(to, Path.GetFileName(d)));
        }
    }
}
