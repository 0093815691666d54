/*
 * Loads the checklist attribute definitions into an editable grid; OK checks every row, replaces
 * ChkDefaultAttribList and writes it back, while Abbruch closes without saving.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using PRILARIX.RK.Data;

namespace PRILARIX.RK
{
    public partial class ChkListCfgEdit : Form
    {
        public ChkListCfgEdit()
        {
            InitializeComponent();
        }

        private void ChkListCfgEdit_Load(object sender, EventArgs e)
        {
            rkData.rkDaten.ReadCheckListAttributes();
            foreach (CheckListAttribute a in rkData.rkDaten.ChkDefaultAttribList)
                dataGridView1.Rows.Add(a.Token, a.Name, a.Desc, a.Values);
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            List<CheckListAttribute> list = new List<CheckListAttribute>();
            foreach (DataGridViewRow row in dataGridView1.Rows)
            {
                if (row.IsNewRow) continue;
                string[] v = new string[4];
                // Cells are read by position, in the order Kürzel, Name, Beschreibung, Werteliste;
                // Convert.ToString gives an empty string for an empty cell, so Trim does not fail.
                for (int c = 0; c < 4; c++) v[c] = Convert.ToString(row.Cells[c].Value).Trim();
                // ChkListEdit names its columns "CLA_" + Kürzel, and '|' separates the fields in the file
                // (only the value list may contain it).
                if (v[0] == "" || (v[0] + v[1] + v[2]).Contains("|") || list.Exists(a => string.Compare(a.Token, v[0], true) == 0))
                {
                    // The duplicate check ignores case, so "ab" after "AB" lands here; returning
                    // stores nothing and keeps the form open.
                    MessageBox.Show("Zeile " + (row.Index + 1) + ": Das Kürzel fehlt oder ist doppelt vergeben, oder Kürzel, Name bzw. Beschreibung enthalten '|'.", "Zusatzattribute", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                list.Add(new CheckListAttribute(v[0], v[1], v[2], v[3]));
            }
            // The shared list is replaced only once every row has passed.
            rkData.rkDaten.ChkDefaultAttribList = list;
            rkData.rkDaten.WriteCheckListAttributes();
            Close();
        }

        private void buttonAbbruch_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
