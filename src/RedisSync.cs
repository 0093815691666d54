using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using PRILARIX.RK.Context;
using PRILARIX.RK.Data;

namespace PRILARIX.RK
{
    /// <summary>
    /// Takes over the audits from the Redis export folder (setting RedisImportDir) through
    /// PListe.RedisSyncPPList and shows what the import logged. With AutoSync the import starts
    /// at once and the dialog closes itself. PSyncDone tells the caller that the audit list changed.
    /// </summary>
    public partial class RedisSync : Form
    {
        public bool AutoSync = false;
        public bool PSyncDone = false;

        public RedisSync()
        {
            InitializeComponent();
        }

        private void RedisSync_Load(object sender, EventArgs e)
        {
            labelDir.Text = "Importverzeichnis: " + AppConfig.AppCfg.GetSingleEntry("UserSettings", "RedisImportDir", true, false, true, "");
        }

        private void RedisSync_Shown(object sender, EventArgs e)
        {
            if (!AutoSync) return;
            Refresh();
            buttonImport_Click(sender, e);
            Close();
        }

        private void buttonImport_Click(object sender, EventArgs e)
        {
            string log = Path.Combine(RunContext.LogVz, DEF.REDIS_IMPORTLOG);
            int n = File.Exists(log) ? File.ReadAllLines(log, Encoding.Default).Length : 0;
            int anz = rkData.rkDaten.ppCount;

            Cursor = Cursors.WaitCursor;
            using (PListe pl = new PListe()) pl.RedisSyncPPList();
            Cursor = Cursors.Default;

            PSyncDone = rkData.rkDaten.ppCount != anz;
            // Only the lines this run added to the import log are shown.
            if (File.Exists(log)) textBoxLog.Text = String.Join("\r\n", File.ReadAllLines(log, Encoding.Default).Skip(n));
            buttonImport.Enabled = false;
        }

        private void buttonSchließen_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
