using System;
using System.ComponentModel;
using System.Windows.Forms;

using PRILARIX.RK.Data;

namespace PRILARIX.RK
{
    /// <summary>
    /// Progress dialog of the data import (rkData.ReadDataFiles). The import runs in the
    /// background once the dialog is shown, and the dialog closes itself when it is done.
    /// </summary>
    public partial class Verlauf : Form
    {
        public Verlauf()
        {
            InitializeComponent();
        }

        private void Verlauf_Shown(object sender, EventArgs e)
        {
            PrüfProjekt pp = rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP];
            labelInfo.Text = "Die Importdaten der Prüfung '" + pp.Nr + " - " + pp.Name + "' werden eingelesen:\r\n" + pp.DataFiles.Replace("|", ", ");
            backgroundWorkerImport.RunWorkerAsync();
        }

        private void backgroundWorkerImport_DoWork(object sender, DoWorkEventArgs e)
        {
            rkData.rkDaten.ReadDataFiles_old();
        }

        private void backgroundWorkerImport_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
                MessageBox.Show("Fehler beim Einlesen der Importdaten:\r\n" + e.Error.Message, "Datenimport", MessageBoxButtons.OK, MessageBoxIcon.Error);
            Close();
        }

        private void Verlauf_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The import cannot be interrupted; closing waits for its end.
            e.Cancel = backgroundWorkerImport.IsBusy;
        }
    }
}
