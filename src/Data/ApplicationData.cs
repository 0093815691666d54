/*
 * Holds one process-wide set of startup settings: screen size, paths to the master, user and
 * config files, list colours and window positions. The only instance is created by the private
 * static field initializer and handed out through AppData. Its constructor reads
 * Context.RunContext and the executable's startup folder once, so those values must be ready
 * before the type is first used.
 */
using System;

namespace PRILARIX.RK.Data
{
    /// <summary>
    /// Struktur Fenstergrößen
    /// </summary>
    internal class ApplicationData
    {
        public static ApplicationData AppData
        {
            get
            {
                return _applicationdata;
            }
        }

        /// <summary>
        /// The constructor is private, so no second instance can exist. Any property it does not
        /// assign keeps its type default, such as zero window sizes and an empty ColorMemoryMarker.
        /// </summary>
        private ApplicationData()
        {
            ScreenX = 800;
            ScreenY = 600;

            MasterIniFileName = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "rkMaster.ini");
            MasterIniValues = null;
            // A non-empty DefaultUserIni wins. Otherwise the name is built from the startup
            // folder: a startup path of C:\App and a ProgNameFS of rk give C:\App\rk.ini.
            // CfgFileName follows the same rule with DataConfigFile and CFGFILENAME.
            IniFileName = string.IsNullOrEmpty(Context.RunContext.DefaultUserIni) ? System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, Context.RunContext.ProgNameFS + ".ini") : Context.RunContext.DefaultUserIni;
            CfgFileName = string.IsNullOrEmpty(Context.RunContext.DataConfigFile) ? System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, Context.RunContext.CFGFILENAME) : Context.RunContext.DataConfigFile;

            ExitCleanupDone = 0;
            MainBackgroundFileName = "";

            ColorListRow = System.Drawing.Color.White;
            ColorListAltRow = System.Drawing.Color.LightGoldenrodYellow;
            ColorListViewBack = System.Drawing.Color.LightBlue;
            ColorUnselectedData = System.Drawing.Color.Gray;
            ColorSelectedData = System.Drawing.Color.Black;
            ColorMatchedData = System.Drawing.Color.Black;

            AuditDetailsRemSplitterVertical = true;
        }

        public int ScreenX { get; set; }
        public int ScreenY { get; set; }
        public string MasterIniFileName { get; set; }
        public string MasterIniValues { get; set; }
        public string IniFileName { get; set; }
        public string CfgFileName { get; set; }
        public int ExitCleanupDone { get; set; }


        // Lookandfeel
        public string MainBackgroundFileName { get; set; }
        public System.Drawing.Color ColorListRow { get; set; }
        public System.Drawing.Color ColorListAltRow { get; set; }
        public System.Drawing.Color ColorListViewBack { get; set; }
        public System.Drawing.Color ColorUnselectedData { get; set; }
        public System.Drawing.Color ColorSelectedData { get; set; }
        public System.Drawing.Color ColorMatchedData { get; set; }
        public System.Drawing.Color ColorMemoryMarker { get; set; }

        /// <summary>
        /// StdDialog-Path
        /// </summary>
        public System.Environment.SpecialFolder StdDlgRootFolder { get; set; }

        // Fenstergrößen
        public int AuditDetailsX { get; set; }
        public int AuditDetailsY { get; set; }
        public int AuditDetailsW { get; set; }
        public int AuditDetailsH { get; set; }
        public int ObjectDetailsX { get; set; }
        public int ObjectDetailsY { get; set; }
        public int ObjectDetailsW { get; set; }
        public int ObjectDetailsH { get; set; }

        public bool AuditDetailsRemSplitterVertical { get; set; }
        private static ApplicationData _applicationdata = new ApplicationData();
    }

}
