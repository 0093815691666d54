/*
 * Edit dialog for one link and its comment. The caller sets lTitle, lLink and lComment before
 * showing it and should read lLink and lComment back only when lOK is true.
 */
using System;
using System.Windows.Forms;

namespace PRILARIX.RK
{
    public partial class NewLink : Form
    {
        public string lTitle;
        public string lLink;
        public string lComment;
        /// <summary>
        /// Stays false when the dialog is closed by Abbruch, Escape or the window's close box.
        /// </summary>
        public bool lOK = false;

        public NewLink()
        {
            InitializeComponent();
        }

        private void NewLink_Load(object sender, EventArgs e)
        {
            Text = lTitle;
            textBoxLink.Text = lLink;
            textBoxComment.Text = lComment;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Only the link is trimmed; the comment is kept as typed.
            lLink = textBoxLink.Text.Trim();
            lComment = textBoxComment.Text;
            lOK = true;
            Close();
        }

        private void buttonAbbruch_Click(object sender, EventArgs e)
        {
            lOK = false;
            Close();
        }

        // A link is a file, a folder or a URL; the button picks a file.
        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Title = "Datei für den Link auswählen";
            ofd.Filter = "Alle Dateien (*.*)|*.*";
            if (ofd.ShowDialog(this) == DialogResult.OK) textBoxLink.Text = ofd.FileName;
        }
    }
}
