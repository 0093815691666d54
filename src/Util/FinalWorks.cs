/*
 * Fills a read-only grid with each engagement that is neither closed nor deleted, storing the
 * engagement number in the row's Tag. The delete button walks all grid rows, not a selection, so
 * everything shown is removed. The header count and the logged count both come from the grid's row
 * count.
 */
using System;
using System.IO;
using System.Windows.Forms;

using PRILARIX.RK.Context;
using PRILARIX.RK.Data;

namespace PRILARIX.RK.Util
{
    /// <summary>
    /// Abschlussarbeiten: lists the engagements that are not closed. Confirming deletes them the
    /// way the tree's "DELETE" does: Deleted is set and the .we file is removed.
    /// </summary>
    public partial class FinalWorks : Form
    {
        public FinalWorks()
        {
            InitializeComponent();
        }

        private void FinalWorks_Load(object sender, EventArgs e)
        {
            rkData d = rkData.rkDaten;
            DataGridView dgv = dataGridViewWE;
            dgv.Rows.Clear();
            // Engagement lists are 1-based: indices run from 1 up to and including the count in
            // rkObjAnz.
            for (int i = 1; i <= d.rkObjAnz[OBJ.WE]; i++)
            {
                if (d.rkWEList[i].Closed || d.rkWEList[i].Deleted) continue;
                int r = dgv.Rows.Add(1);
                dgv.Rows[r].Tag = i;
                dgv.Rows[r].Cells["CID"].Value = d.rkObjList[OBJ.WE][i].Name;
                dgv.Rows[r].Cells["CNAME"].Value = d.rkObjList[OBJ.WE][i].DisplayName;
                int pid = AppConfig.AppCfg.GetUserByID(d.rkWEList[i].Zuordnung);
                // A result of 0 is treated as no user and leaves the cell blank; any other value
                // indexes AppUserList.
                dgv.Rows[r].Cells["CAUDITOR"].Value = pid == 0 ? "" : AppConfig.AppCfg.AppUserList[pid].Name;
            }
            labelHeader.Text = dgv.Rows.Count.ToString() + " Engagements sind noch nicht abgeschlossen.";
            // With no open engagements there is nothing to delete.
            buttonDelete.Enabled = dgv.Rows.Count > 0;
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            rkData d = rkData.rkDaten;
            foreach (DataGridViewRow row in dataGridViewWE.Rows)
            {
                int weNr = (int)row.Tag;
                d.rkWEList[weNr].Deleted = true;
                // The .we file lies under the project's PrüfungsDaten folder, in a subfolder named
                // after the assigned user when one is set.
                string sourceDir = Path.Combine(d.ppList[d.CurrentPP].Path, "PrüfungsDaten");
                if (d.rkWEList[weNr].Zuordnung != "")
                    sourceDir = Path.Combine(sourceDir, d.rkWEList[weNr].Zuordnung);
                string inpfad = Path.Combine(sourceDir, d.GetFileNameWE(weNr, 1));
                try
                {
                    File.Delete(inpfad);
                }
                catch (Exception ex)
                {
                    // A failed deletion is reported and the loop goes on with the next row.
                    MessageBox.Show($@"Datei '{inpfad}' konnte nicht gelöscht werden:{Environment.NewLine}{ex.Message}", Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            // Runs once, after every listed engagement has been flagged.
            d.ReCalcSCols();
            RunContext.LogOp("Prüfung '" + d.ppList[d.CurrentPP].Nr + "' - Abschlussarbeiten: " + dataGridViewWE.Rows.Count.ToString() + " nicht abgeschlossene Engagements gelöscht");
            Close();
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
