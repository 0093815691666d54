/*
 * Lists the report files in RepFilePath by file name and shows the marked one as text. The list
 * index is used directly as the index into RepFilePath, so the caller must set the array before
 * the form loads, and the list keeps the array's order. The preview can be edited and saved only
 * with the EDITLOCK permission. Open hands the file to the shell.
 */
namespace PRILARIX.RK
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;
    using Data;

    // Reportvorschau: zeigt die erstellten Reportdateien; bearbeitbar nur mit der Berechtigung EDITLOCK
    public partial class ERepManager : Form
    {
        public string[] RepFilePath;

        public ERepManager()
        {
            InitializeComponent();
        }

        private void ERepManager_Load(object sender, EventArgs e)
        {
            textBoxPreview.ReadOnly = !AppConfig.AppCfg.CheckPerm("EDITLOCK");
            buttonSave.Visible = !textBoxPreview.ReadOnly;
            foreach (string f in RepFilePath) listBoxFiles.Items.Add(Path.GetFileName(f));
            if (listBoxFiles.Items.Count > 0) listBoxFiles.SelectedIndex = 0;
        }

        private void listBoxFiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Reading and saving both use Encoding.Default, so a saved file keeps the encoding it
            // was read in.
            textBoxPreview.Text = File.ReadAllText(RepFilePath[listBoxFiles.SelectedIndex], Encoding.Default);
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            File.WriteAllText(RepFilePath[listBoxFiles.SelectedIndex], textBoxPreview.Text, Encoding.Default);
        }

        private void buttonOpen_Click(object sender, EventArgs e)
        {
            Process.Start(RepFilePath[listBoxFiles.SelectedIndex]);
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
