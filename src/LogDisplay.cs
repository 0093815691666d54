/*
 * Lists the log files a user can view and shows the chosen one in a text box. On load, the list
 * takes every .log file in RunContext.LogVz, then, when CurrentPP is not 0, the plain and
 * encrypted audit logs and the checklist change log from the audit's import folder, each only if
 * it exists. Picking an entry reads that file, sending the encrypted log through ReadCryptedLog,
 * and scrolls to its end.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;

using PRILARIX.RK.Context;
using PRILARIX.RK.Data;

namespace PRILARIX.RK
{
    public partial class LogDisplay : Form
    {
        /// <summary>
        /// Full paths in the same order as comboBoxLog.Items, because both are filled in one loop;
        /// the selection handler maps the selected index straight into this list.
        /// </summary>
        private List<string> logFiles = new List<string>();

        public LogDisplay()
        {
            InitializeComponent();
        }

        private void LogDisplay_Load(object sender, EventArgs e)
        {
            // Program log, RedisImport.log and the Edit logs lie in LogVz; the audit logs belong to the loaded audit.
            if (Directory.Exists(RunContext.LogVz)) logFiles.AddRange(Directory.GetFiles(RunContext.LogVz, "*.log"));
            // With CurrentPP 0 no audit files are added; otherwise the current ppList entry
            // supplies the folder for the change log.
            if (rkData.rkDaten.CurrentPP != 0)
                foreach (string f in new string[] { RunContext.PPLogFileName, RunContext.PPLogFileNameCrypted,
                    Path.Combine(rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].Path, DEF.IMPDATAFILEDIR, DEF.CHKCHGLOG) })
                    if (File.Exists(f)) logFiles.Add(f);
            // The encrypted log is recognised by its full path, so only that entry gets the suffix
            // in the list.
            foreach (string f in logFiles) comboBoxLog.Items.Add(f == RunContext.PPLogFileNameCrypted ? Path.GetFileName(f) + " (verschlüsselt)" : Path.GetFileName(f));
            // Setting SelectedIndex raises SelectedIndexChanged, which loads the first file; with
            // no files nothing is selected and the text box stays empty.
            if (comboBoxLog.Items.Count > 0) comboBoxLog.SelectedIndex = 0;
        }

        private void comboBoxLog_SelectedIndexChanged(object sender, EventArgs e)
        {
            string f = logFiles[comboBoxLog.SelectedIndex];
            try
            {
                // Read errors, including a malformed encrypted record, end up in the catch and are
                // shown as text instead of closing the form.
                textBoxLog.Text = f == RunContext.PPLogFileNameCrypted ? ReadCryptedLog(f) : File.ReadAllText(f, Encoding.Default);
            }
            catch (Exception ex)
            {
                textBoxLog.Text = "Die Datei '" + f + "' konnte nicht gelesen werden: " + ex.Message;
            }
            // The newest entries are at the end.
            textBoxLog.Select(textBoxLog.TextLength, 0);
            textBoxLog.ScrollToCaret();
        }

        /// <summary>
        /// Records as RunContext.LogPPOp writes them: "Crypt:" + length in 10 chars, then that many cipher bytes.
        /// </summary>
        private static string ReadCryptedLog(string fName)
        {
            byte[] raw = File.ReadAllBytes(fName);
            StringBuilder sb = new StringBuilder();
            // A record needs the 16-byte header plus at least one byte; reading stops at the first
            // position not starting with the marker. Example: a record of length 32 spans 48
            // bytes, so the next one starts at 48.
            for (int pos = 0; pos + 16 < raw.Length && Encoding.ASCII.GetString(raw, pos, 6) == "Crypt:"; )
            {
                int len = RunContext.String2Int(Encoding.ASCII.GetString(raw, pos + 6, 10));
                byte[] b = new byte[len];
                // If the length field claims more bytes than remain, BlockCopy throws and the
                // caller shows the message.
                Buffer.BlockCopy(raw, pos + 16, b, 0, len);
                // Trailing zero bytes and line breaks are cut so each record becomes exactly one
                // line.
                sb.AppendLine(RunContext.Decrypt(b).TrimEnd('\0', '\r', '\n'));
                pos += 16 + len;
            }
            return sb.ToString();
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
