/*
 * Lets the user choose which .chk checklist files from the shared folder RunContext.ChkListVz
 * belong to one entry of rkData.rkDaten.ppList, whose copies live in that entry's "ImportDaten"
 * subfolder. When the form is shown, InitDisplay fills the upper grid from the shared folder and
 * the lower grid from the import folder, storing each file's full path in the row Tag. The add and
 * remove buttons, dragging from the upper grid and the Delete key change only the lower grid. OK
 * compares the lower grid with the import folder, asks for confirmation, then copies and deletes
 * files and sets IsModified.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using PRILARIX;
using PRILARIX.RK;
using PRILARIX.RK.Data;
using PRILARIX.RK.Context;
using static PRILARIX.RK.Data.WinData;

namespace PRILARIX.RK
{
    public partial class SelChkLists : Form
    {
        /// <summary>
        /// Must index an existing entry of rkData.rkDaten.ppList before the form is shown, because
        /// InitDisplay and OK both read that entry.
        /// </summary>
        public int ppNr = 0;
        /// <summary>
        /// Becomes true only after the user answers Yes in OK; InitDisplay, Abbruch and the start
        /// of OK reset it.
        /// </summary>
        public bool IsModified = false;
        /// <summary>
        /// Starts empty, so a missing folder yields no rows rather than a null array.
        /// </summary>
        public string[] ChkListFiles = new string[] { };
        public string[] SelChkListFiles = new string[] { };

        public SelChkLists()
        {
            InitializeComponent();
        }

        private void SelChkLists_Load(object sender, EventArgs e)
        {
            // Centers the dialog on the MDI main window; for example, a main height of 800 and a
            // dialog height of 500 give Top = main.Top + 150.
            Top = RunContext.MDIMain.Top + (RunContext.MDIMain.Height - Height) / 2;
            Left = RunContext.MDIMain.Left + (RunContext.MDIMain.Width - Width) / 2;
        }

        private void SelChkLists_Shown(object sender, EventArgs e)
        {
            // Load has already centered the form at its designer size; the resize and the grid
            // fill happen only once the form is visible.
            MDIData.SetWinSize(this, 880, 700);
            InitDisplay();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            IsModified = false;
            string tAdd = "";
            string tChg = "";
            string tDel = "";
            string ppPath = Path.Combine(rkData.rkDaten.ppList[ppNr].Path, "ImportDaten");
            if (Directory.Exists(ppPath) == false)
            {
                try
                {
                    Directory.CreateDirectory(ppPath);
                }
                catch (Exception)
                {
                    MessageBox.Show("Importverzeichnis '" + ppPath + "' konnte nicht angelegt werden.", "Checklisten auswählen",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            // Lists every .chk file now in the import folder; entries that match a grid row are
            // blanked, and the remaining ones become deletions.
            string[] ppFiles = Directory.GetFiles(ppPath, "*.chk");
            for (int i = 0; i < dataGridViewPP.Rows.Count; i++)
            {
                string chkFile = dataGridViewPP.Rows[i].Tag.ToString();
                // Only rows taken from the shared folder cause a copy; rows loaded from the import
                // folder have a Tag inside ppPath and are simply kept.
                if (Path.GetDirectoryName(chkFile) == RunContext.ChkListVz)
                {
                    string ziel = Path.Combine(ppPath, Path.GetFileName(chkFile));
                    // An existing target is reported as replaced, otherwise as added; names build
                    // up as a "|"-prefixed list, for example "|a.chk|b.chk".
                    if (File.Exists(ziel)) tChg += "|" + Path.GetFileName(chkFile); ;
                    if (File.Exists(ziel) == false) tAdd += "|" + Path.GetFileName(chkFile); ;
                }
                // Matching uses the file name only, so a kept or re-added file is not deleted.
                for (int k = 0; k < ppFiles.Length; k++)
                    if (Path.GetFileName(ppFiles[k]) == Path.GetFileName(chkFile))
                        ppFiles[k] = "";
            }
            for (int i = 0; i < ppFiles.Length; i++)
                if (ppFiles[i] != "")
                    tDel = tDel + "|" + Path.GetFileName(ppFiles[i]);
            string ask = "";
            // Replace turns each "|" into a newline plus indent, so "|a.chk|b.chk" becomes the
            // lines "  a.chk" and "  b.chk".
            if (tAdd != "") ask += "Neu hinzugefügte Checklisten:" + tAdd.Replace("|", "\n  ");
            if (tChg != "") ask += "\nErsetzte Checklisten:" + tChg.Replace("|", "\n  ");
            if (tDel != "") ask += "\nEntfernte Checklisten:" + tDel.Replace("|", "\n  ");
            // If there is nothing to add, replace or delete, no question is asked and the dialog
            // stays open.
            if (ask != "")
            {
                ask = "Folgende Operationen ausführen?\n\n" + ask;
                DialogResult dlgResult = MessageBox.Show(ask, "Checklisten zuweisen", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (dlgResult == DialogResult.Yes)
                {
                    IsModified = true;
                    // Added and replaced files are copied the same way, overwriting any existing
                    // target; a failed copy shows a message and the loop continues.
                    string[] sfiles = (tAdd + tChg).Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
                    for (int i = 0; i < sfiles.Length; i++)
                    {
                        Debug.Print("COPY " + Path.Combine(RunContext.ChkListVz, sfiles[i]) + " " + Path.Combine(ppPath, sfiles[i]));
                        try
                        {
                            File.Copy(Path.Combine(RunContext.ChkListVz, sfiles[i]), Path.Combine(ppPath, sfiles[i]), true);
                        }
                        catch (Exception)
                        {
                            MessageBox.Show("Fehler beim Kopieren\nvon  " + Path.Combine(RunContext.ChkListVz, sfiles[i]) + "\nnach " + Path.Combine(ppPath, sfiles[i]));
                        }
                    }
                    string[] dfiles = tDel.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
                    for (int i = 0; i < dfiles.Length; i++)
                    {
                        Debug.Print("DEL " + Path.Combine(ppPath, dfiles[i]));
                        try
                        {
                            File.Delete(Path.Combine(ppPath, dfiles[i]));
                        }
                        catch (Exception)
                        {
                            MessageBox.Show("Fehler beim Löschen von " + Path.Combine(ppPath, dfiles[i]));
                        }
                    }
                }
                // No closes without changes; Cancel keeps the dialog open for further editing.
                if (dlgResult != DialogResult.Cancel) Close();
            }
        }

        private void buttonAbbruch_Click(object sender, EventArgs e)
        {
            // Buttons and the Escape key also reach this, since the button is the form's
            // CancelButton.
            IsModified = false;
            Close();
        }

        public void InitDisplay()
        {
            IsModified = false;
            Text = "Checklisten für Prüfung '" + rkData.rkDaten.ppList[ppNr].Name + "' auswählen";
            string hlpText = "Die Auswahl der Checklisten für eine Prüfung sollte vor Beginn der Prüfungshandlungen erfolgen. Bei Änderungen während laufender Prüfung ist folgendes zu beachten:\r\n";
            hlpText += "- zusätzliche Fragen: werden bei bereits bearbeiteten Engagements als 'nicht beantwortet' hinzugefügt, können aber nachträglich bearbeitet werden\r\n";
            hlpText += "- entfernte Fragen: alle für diese Fragen bereits eingegenbenen Antworten/Feststellungen gehen verloren\r\n";
            hlpText += "- geänderte Fragen: werden behandelt wie das Entfernen der Frage und das Hinzufügen der (geänderten) Frage";
            labelHeader.Text = hlpText;
            string ppPath = Path.Combine(rkData.rkDaten.ppList[ppNr].Path, "ImportDaten");
            labelvChk.Text = "Verfügbare Checklisten (aus '" + RunContext.ChkListVz + "')";
            labelvChk.ForeColor = Color.Black;
            // If the shared folder is missing, the label turns red and ChkListFiles keeps its
            // previous contents, which start out empty.
            if (Directory.Exists(RunContext.ChkListVz))
                ChkListFiles = Directory.GetFiles(RunContext.ChkListVz, "*.chk");
            else
                labelvChk.ForeColor = Color.Red;
            dataGridViewRK.Rows.Clear();
            for (int i = 0; i < ChkListFiles.Length; i++)
            {
                // Only the file name column is filled here; the other columns stay empty.
                int rowNr = dataGridViewRK.Rows.Add(1);
                dataGridViewRK.Rows[rowNr].Cells["CFILENAME"].Value = Path.GetFileName(ChkListFiles[i]);
                dataGridViewRK.Rows[rowNr].Tag = ChkListFiles[i];
            }
            labelselChk.Text = "Für diese Prüfung ausgewählte Checklisten (in '" + ppPath + "')";
            labelselChk.ForeColor = Color.Black;
            if (Directory.Exists(ppPath))
                SelChkListFiles = Directory.GetFiles(ppPath, "*.chk");
            else
                labelselChk.ForeColor = Color.Red;
            dataGridViewPP.Rows.Clear();
            for (int i = 0; i < SelChkListFiles.Length; i++)
            {
                int rowNr = dataGridViewPP.Rows.Add(1);
                dataGridViewPP.Rows[rowNr].Cells["CFILENAME2"].Value = Path.GetFileName(SelChkListFiles[i]);
                // Row i equals rowNr here because the grid was cleared just before.
                dataGridViewPP.Rows[i].Tag = SelChkListFiles[i];
            }
        }

        private void buttonADD_Click(object sender, EventArgs e)
        {
            // Each selected upper row is copied unless the lower grid already has a row with the
            // same file name; both grids have four columns in the same order, so cells are copied
            // by index.
            for (int i = dataGridViewRK.SelectedRows.Count - 1; i >= 0; i--)
            {
                bool alreadySelected = false;
                string chkName = dataGridViewRK.SelectedRows[i].Cells["CFILENAME"].Value.ToString();
                for (int j = 0; j < dataGridViewPP.Rows.Count; j++)
                    if (dataGridViewPP.Rows[j].Cells["CFILENAME2"].Value.ToString() == chkName)
                        alreadySelected = true;
                if (!alreadySelected)
                {
                    int rowNr = dataGridViewPP.Rows.Add(1);
                    dataGridViewPP.Rows[rowNr].Tag = dataGridViewRK.SelectedRows[i].Tag;
                    for (int k = 0; k < dataGridViewRK.Columns.Count; k++)
                        dataGridViewPP.Rows[rowNr].Cells[k].Value = dataGridViewRK.SelectedRows[i].Cells[k].Value;
                }
            }
        }

        private void buttonDEL_Click(object sender, EventArgs e)
        {
            // The first pass marks selected rows with an empty Tag and the second removes them
            // from the end, so removals do not shift the indices still to be visited.
            for (int i = 0; i < dataGridViewPP.Rows.Count; i++) if (dataGridViewPP.Rows[i].Selected) dataGridViewPP.Rows[i].Tag = "";
            for (int i = dataGridViewPP.Rows.Count - 1; i >= 0; i--) if (dataGridViewPP.Rows[i].Tag.ToString() == "") dataGridViewPP.Rows.RemoveAt(i);
        }

        private void dataGridViewRK_MouseMove(object sender, MouseEventArgs e)
        {
            // Every mouse move with the left button held starts a drag carrying only the marker
            // "*"; the drop reads the upper grid's current selection instead.
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
                dataGridViewRK.DoDragDrop("*", DragDropEffects.Move);
        }

        private void dataGridViewPP_DragOver(object sender, DragEventArgs e)
        {
            // Any drag is accepted here; DragDrop checks for the "*" marker.
            e.Effect = DragDropEffects.Move;
        }

        private void dataGridViewPP_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Effect == DragDropEffects.Move)
                if ((string)e.Data.GetData(typeof(string)) == "*") 
                    buttonADD_Click(null, null);
        }

        private void dataGridViewPP_KeyDown(object sender, KeyEventArgs e)
        {
            // Delete removes the selected rows of the lower grid through the same path as the
            // remove button.
            if (e.KeyCode == Keys.Delete) buttonDEL_Click(null, null);
        }



    }
}
