using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace PRILARIX.RK
{
    /// <summary>
    /// Shows the notices collected for the current auditor in fName (UserID.msg in the audit folder).
    /// "Zur Kenntnis genommen" deletes the file, so it is not shown again at the next start;
    /// "Später erinnern" keeps it. The same records stay in ImportDaten\CheckListChange.log.
    /// </summary>
    public partial class MsgDisplay : Form
    {
        public string fName;

        public MsgDisplay()
        {
            InitializeComponent();
        }

        private void MsgDisplay_Load(object sender, EventArgs e)
        {
            textBoxMsg.Text = File.ReadAllText(fName, Encoding.Default);
            textBoxMsg.Select(0, 0);
        }

        private void buttonAck_Click(object sender, EventArgs e)
        {
            try
            {
                File.Delete(fName);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Die Nachrichtendatei '" + fName + "' konnte nicht gelöscht werden:" + Environment.NewLine + ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            Close();
        }

        private void buttonLater_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
