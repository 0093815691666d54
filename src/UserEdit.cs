/*
 * Edits one user in a dialog. The caller sets the public fields, the form copies them into the
 * controls on load and copies the trimmed entries back only when OK is pressed.
 */
using System;
using System.Windows.Forms;

namespace PRILARIX.RK
{
    public partial class UserEdit : Form
    {
        /// <summary>
        /// Zero means a new user and selects the "add" title.
        /// </summary>
        public int UsrNr = 0;
        public string UserID = "";
        public string UserDom = "";
        public string UserDName = "";
        public bool RSync = false;
        public bool UserActive = true;
        public bool UserAuditor = true;
        /// <summary>
        /// The other fields hold edited values only when this is true. Closing by Esc or the title
        /// bar leaves it false.
        /// </summary>
        public bool UserCommit = false;

        public UserEdit()
        {
            InitializeComponent();
        }

        private void UserEdit_Load(object sender, EventArgs e)
        {
            Text = UsrNr == 0 ? "Benutzer hinzufügen" : "Benutzer ändern";
            textBoxID.Text = UserID;
            textBoxDom.Text = UserDom;
            textBoxName.Text = UserDName;
            checkBoxActive.Checked = UserActive;
            checkBoxAuditor.Checked = UserAuditor;
            checkBoxRSync.Checked = RSync;
            // Like audits taken from Redis (PListe), a Redis user's identity is maintained in Redis.
            textBoxID.ReadOnly = textBoxDom.ReadOnly = textBoxName.ReadOnly = RSync;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            UserID = textBoxID.Text.Trim();
            UserDom = textBoxDom.Text.Trim();
            UserDName = textBoxName.Text.Trim();
            // RSync is not read back; its checkbox is disabled and only displays the value.
            UserActive = checkBoxActive.Checked;
            UserAuditor = checkBoxAuditor.Checked;
            UserCommit = true;
            Close();
        }

        private void buttonAbbruch_Click(object sender, EventArgs e)
        {
            UserCommit = false;
            Close();
        }
    }
}
