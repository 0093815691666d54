/*
 * Edits the checklist filters held in rkData.rkDaten.ChkFilterList: the list box shows every
 * filter, and the grid shows every checklist item with a tick for whether the selected filter
 * includes it. Ticking, adding, renaming and deleting change the shared array and its filter
 * objects at once; the files are touched only on OK. On OK, the files of deleted and renamed
 * filters are removed and every changed filter is written with the author and a time stamp.
 * However the dialog closes, the filters are reread from disk, so a cancel discards the in-memory
 * edits.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

using PRILARIX.RK.Context;
using PRILARIX.RK.Data;

namespace PRILARIX.RK
{
    public partial class ChkListFilterEdit : Form
    {
        /// <summary>In: filter to preselect; out (OK): filter selected at close.</summary>
        public string clfSelected = "";
        /// <summary>
        /// Filter names, without extension, whose files must be removed on OK; filled by rename and
        /// delete, never read before OK.
        /// </summary>
        private List<string> delNames = new List<string>();
        /// <summary>
        /// True while the grid is loaded from a filter, so CellValueChanged does not copy those
        /// values back and mark the filter changed.
        /// </summary>
        private bool filling = false;

        public ChkListFilterEdit()
        {
            InitializeComponent();
        }

        private void ChkListFilterEdit_Load(object sender, EventArgs e)
        {
            // Grid row i-1 shows checklist item i (items are 1-based); the initial tick in column
            // 0 is overwritten as soon as FillList selects a filter.
            for (int i = 1; i <= rkData.rkDaten.ChkItemAnz; i++)
                dataGridViewItems.Rows.Add(true, rkData.rkDaten.ChkTopicList[rkData.rkDaten.ChkItemList[i].TopicNr], rkData.rkDaten.ChkItemList[i].Text);
            // Must come after the rows exist: setting SelectedIndex in FillList raises
            // SelectedIndexChanged, which writes into every row.
            FillList(clfSelected);
        }

        private void FillList(string sel)
        {
            listBoxCLF.Items.Clear();
            // Runs 0..ChkFilterAnz inclusive, so a list box index equals the array index; every
            // handler below indexes ChkFilterList with SelectedIndex on that basis.
            for (int f = 0; f <= rkData.rkDaten.ChkFilterAnz; f++) listBoxCLF.Items.Add(rkData.rkDaten.ChkFilterList[f].Name);
            // FindStringExact gives -1 for an unknown or empty name, and Math.Max turns that into
            // entry 0; for example, FillList("") after a delete selects the unfiltered entry.
            listBoxCLF.SelectedIndex = Math.Max(0, listBoxCLF.FindStringExact(sel));
        }

        private void listBoxCLF_SelectedIndexChanged(object sender, EventArgs e)
        {
            int f = listBoxCLF.SelectedIndex;
            if (f < 0) return;
            CheckListFilter clf = rkData.rkDaten.ChkFilterList[f];
            filling = true;
            // ItemIncluded is 1-based like the items, so row i-1 takes slot i.
            for (int i = 1; i <= rkData.rkDaten.ChkItemAnz; i++) dataGridViewItems.Rows[i - 1].Cells[0].Value = clf.ItemIncluded[i];
            filling = false;
            // Entry 0 ("keine Filterung") is fixed; AllowEdit is false only for a corrupt filter file.
            CINC.ReadOnly = f == 0 || !clf.AllowEdit;
            // Entry 0 can neither be renamed nor deleted, so AskName and buttonDel never act on
            // it.
            buttonRen.Enabled = buttonDel.Enabled = f > 0;
            // A LastChanged of MinValue means the filter has no time stamp yet and is shown as
            // "-".
            labelInfo.Text = f == 0 ? "" : "zuletzt geändert: " + (clf.LastChanged == DateTime.MinValue ? "-" : clf.LastChanged.ToString()) + " von " + clf.Author + (clf.AllowEdit ? "" : " (nicht änderbar)");
        }

        private void dataGridViewItems_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // A checkbox cell normally commits only when the cell is left; committing on each
            // dirty change makes CellValueChanged fire on every click.
            if (dataGridViewItems.IsCurrentCellDirty) dataGridViewItems.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        private void dataGridViewItems_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Only column 0 holds the ticks; the other columns are display text.
            if (filling || listBoxCLF.SelectedIndex < 0 || e.ColumnIndex != 0) return;
            CheckListFilter clf = rkData.rkDaten.ChkFilterList[listBoxCLF.SelectedIndex];
            // RowIndex is 0-based and items are 1-based, so row 0 sets item 1.
            clf.ItemIncluded[e.RowIndex + 1] = (bool)dataGridViewItems.Rows[e.RowIndex].Cells[0].Value;
            clf.HasChanged = true;
        }

        /// <summary>Asks for a filter name (TInput); null if cancelled, taken or not usable as a file name.</summary>
        private string AskName(string title)
        {
            TInput ti = new TInput();
            RunContext.tiTitle = title;
            RunContext.tiLabelTitle = "Name des Checklistenfilters:";
            RunContext.tiMask = "";
            RunContext.tiResult = "";
            ti.ShowDialog(this);
            string name = RunContext.tiResult;
            // TInput leaves tiResult empty when cancelled, which is reported as null.
            if (string.IsNullOrEmpty(name)) return null;
            // The name later becomes a file name on OK, hence the check for invalid file-name
            // characters; the duplicate test uses FindStringExact, which ignores case.
            if (listBoxCLF.FindStringExact(name) != -1 || name.IndexOfAny(Path.GetInvalidFileNameChars()) != -1)
            {
                MessageBox.Show("Der Name '" + name + "' ist bereits vergeben oder enthält unzulässige Zeichen.", "Checklistenfilter", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
            return name;
        }

        private void buttonNew_Click(object sender, EventArgs e)
        {
            string name = AskName("Neuer Checklistenfilter");
            if (name == null) return;
            CheckListFilter clf = new CheckListFilter(name);
            clf.HasChanged = true;
            // The pre-increment grows ChkFilterAnz first, then stores the filter at the new last
            // index; for example, with filters 1..3 the new one lands at 4.
            rkData.rkDaten.ChkFilterList[++rkData.rkDaten.ChkFilterAnz] = clf;
            FillList(name);
        }

        private void buttonRen_Click(object sender, EventArgs e)
        {
            string name = AskName("Checklistenfilter umbenennen");
            if (name == null) return;
            CheckListFilter clf = rkData.rkDaten.ChkFilterList[listBoxCLF.SelectedIndex];
            // The old file is queued for deletion on OK; the filter is saved under the new name
            // because it is marked changed.
            delNames.Add(clf.Name);
            clf.Name = name;
            clf.HasChanged = true;
            FillList(name);
        }

        private void buttonDel_Click(object sender, EventArgs e)
        {
            int f = listBoxCLF.SelectedIndex;
            if (MessageBox.Show("Checklistenfilter '" + listBoxCLF.Text + "' löschen?", "Checklistenfilter", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;
            delNames.Add(listBoxCLF.Text);
            // Shifts every later filter down one place; for example, with ChkFilterAnz 4 and f 2,
            // slots 3 and 4 move to 2 and 3, slot 4 is cleared and the count drops to 3.
            for (int i = f; i < rkData.rkDaten.ChkFilterAnz; i++) rkData.rkDaten.ChkFilterList[i] = rkData.rkDaten.ChkFilterList[i + 1];
            rkData.rkDaten.ChkFilterList[rkData.rkDaten.ChkFilterAnz--] = null;
            FillList("");
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Deleted and renamed filters lose their file first, so a new filter may take the old name.
            string dir = Path.Combine(rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].Path, DEF.IMPDATAFILEDIR);
            // Filter files are named filter name + CHECKLISTFILTEREXT in the current project's
            // import data folder; File.Delete raises no error for a file that is already gone.
            foreach (string name in delNames) File.Delete(Path.Combine(dir, name + DEF.CHECKLISTFILTEREXT));
            // Starts at 1, so the fixed entry 0 is never written.
            for (int f = 1; f <= rkData.rkDaten.ChkFilterAnz; f++)
                if (rkData.rkDaten.ChkFilterList[f].HasChanged)
                {
                    rkData.rkDaten.ChkFilterList[f].Author = AppConfig.AppCfg.AppUserList[AppConfig.AppCfg.CurrentUserNr].Name;
                    rkData.rkDaten.ChkFilterList[f].LastChanged = DateTime.Now;
                    rkData.rkDaten.WriteCLF(f);
                }
            // The caller reads the selected filter name back through clfSelected.
            clfSelected = listBoxCLF.Text;
            Close();
        }

        private void buttonAbbruch_Click(object sender, EventArgs e)
        {
            // Writes nothing; FormClosed rereads the filters, which drops the edits.
            Close();
        }

        private void ChkListFilterEdit_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The callers rebuild their lists from ChkFilterList: reread it from the files, which also
            // drops the changes of a cancelled dialog.
            rkData.rkDaten.ReadCheckListFilters();
        }
    }
}
