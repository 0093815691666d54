/*
 * Starts the application: reads configuration, parses the command line, loads data and settings,
 * then runs the MDI main window in GUI mode or calls its AppInit directly otherwise.
 * RunContext.ExitApp gates the later setup, and a value of 2 in GUI mode ends with a message box.
 */
using System;
using System.Windows.Forms;
using static PRILARIX.RK.Data.AppConfig;
using PRILARIX.RK.Context;

namespace PRILARIX.RK
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            RunContext.ReadRKcfg();

            // Arguments are rejoined with a space after each one, so {"a","b"} becomes "a b ",
            // because ParseCommandLine takes a single string.
            string cmd_line_str = "";
            for (int i = 0; i < args.Length; i++)
                cmd_line_str += (args[i] + " ");
            try
            {
                RunContext.ParseCommandLine(cmd_line_str);
            }
            catch (ArgumentException argEx)
            {
                // A bad command line shows the exception text and leaves Main before any data is
                // loaded or any window is created.
                MessageBox.Show(argEx.Message, "Fehler in Kommandozeile",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            RunContext.LoadLizData();

            if (RunContext.ExitApp == 0)
                AppCfg.InitSecurity();
            AppCfg.ReadHelpResources();

            RunContext.LoadLizData();

            if (RunContext.ExitApp == 0)
            {
                AppCfg.InitGeneralAppValues();
                AppCfg.ReadHtmlElements();
                AppCfg.InitColSetsBase();

                RunContext.MDIMain = new MDIParent();
                if (RunContext.RunMode == RunModes.Gui)
                {
                    if (!Application.StartupPath.StartsWith("F:\\C\\RK\\RK"))
                    {
                        Info AppInfo = new Info();
                        AppInfo.UserTerminated = false;
                        AppInfo.ShowDialog(RunContext.MDIMain);
                    }
                    Application.Run(RunContext.MDIMain);
                }
                else
                {
                    // Outside GUI mode the main form is created but never shown, and AppInit runs
                    // without a message loop.
                    RunContext.MDIMain.AppInit();
                }
            }
            if (RunContext.RunMode == RunModes.Gui && RunContext.ExitApp == 2)
                MessageBox.Show(
                    "Die Sicherheitsrichtlinie Ihres Computers erlaubt es nicht, dieses Programm über das Netzwerk aufzurufen.\n" +
                    "Kopieren Sie die Programmdatei in ein lokales Verzeichnis und starten Sie sie von dort.");
        }
    }
}
