/*
 * Dialog for editing the list of search fields kept in SuchFelder as "|"-separated "object.column"
 * entries. The caller sets SuchFelder before showing the form. Shown parses it into the grid, and
 * OK rebuilds it from the grid rows, while Abbruch leaves it as it was passed in. The object combo
 * offers OBJ.Name[1] to OBJ.Name[5], and picking one refills the column combo from the loaded
 * column data, whose text may also be typed freely. Add appends a row unless the same pair is
 * already listed, and Delete removes every selected row after a confirmation.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using TXTextControl;

using PRILARIX.RK.Data;

namespace PRILARIX.RK
{
    public partial class ESucheFeldListe : Form
    {
        /// <summary>
        /// The object part is an OBJ.Token value, not the displayed OBJ.Name, and the field must be
        /// non-null before the form is shown, since Shown calls Split on it.
        /// </summary>
        public string SuchFelder; // im Format "Objekt.Spaltenname|Objekt.Spaltenname"

        public ESucheFeldListe()
        {
            InitializeComponent();
        }

        private void ESucheFeldListe_Load(object sender, EventArgs e)
        {
            String h;

            h = "Hier können Sie eine Liste von Feldern zusammenstellen, die im Zuge der Engagementsuche nach dem angegebenen Suchbegriff durchsucht werden sollen.\r\n";
            h += "Wenn Sie eine Prüfung geladen haben, werden die in der aktuellen Konfigurationsdatei enthaltenen Felder zur Auswahl angeboten. Wenn Sie keine Prüfung geladen ";
            h += "haben oder ein Feld hinzufügen möchten, das nur in älteren Prüfungen vorhanden ist, in der aktuellen Konfigurationsdatei aber nicht mehr, dann müssen ";
            h += "Sie den Feldnamen direkt eingeben.";
            labelInfo.Text = h;

            comboBoxObj.Items.Clear();
            // Item position k holds OBJ.Name[k+1], which is why the handlers add 1 to
            // SelectedIndex. Setting SelectedIndex below raises comboBoxObj_SelectedIndexChanged,
            // so the column list is filled before the form appears.
            for (int i = 1; i < 6; i++) comboBoxObj.Items.Add(OBJ.Name[i]);
            comboBoxObj.SelectedIndex = 0;
        }

        private void ESucheFeldListe_Shown(object sender, EventArgs e)
        {
            WinData.MDIData.SetWinSize(this, 550, 500);

            DataGridView dg = dataGridViewFL;

            dg.Rows.Clear();

            // Empty segments, as in "A.x||B.y" or an empty string, are dropped. All rows are added
            // up front so that row i belongs to entry i.
            String[] afields = SuchFelder.Split(new String[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
            if (afields.Length > 0) dg.Rows.Add(afields.Length);
            for (int i = 0; i < afields.Length; i++)
            {
                int obj = 1;
                int p = afields[i].IndexOf('.');
                // An entry without a dot leaves its row empty, and buttonOK_Click skips such rows.
                if (p == -1) continue;
                String sobj = afields[i].Substring(0,p);
                String scol = afields[i].Substring(p + 1);
                // The split is at the first dot, so "A.x.y" gives object "A" and column "x.y". A
                // token not found among indexes 1 to 5 keeps obj at 1 and shows OBJ.Name[1].
                for (int j = 1; j < 6; j++) if (OBJ.Token[j] == sobj) obj = j;
                dg.Rows[i].Cells["COBJ"].Value = OBJ.Name[obj];
                dg.Rows[i].Cells["CCOL"].Value = scol;
            }

            buttonDel.Enabled = dataGridViewFL.SelectedRows.Count > 0;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            SuchFelder = "";

            DataGridView dg = dataGridViewFL;
            for (int i = 0; i < dg.Rows.Count; i++)
            {
                // Cell values are read as text, with null becoming empty. The name is mapped back
                // to its token, and rows whose name is not one of OBJ.Name[1..5] or whose column
                // is empty are left out.
                String sobj = dg.Rows[i].Cells["COBJ"].Value == null ? "" : dg.Rows[i].Cells["COBJ"].Value.ToString();
                String scol = dg.Rows[i].Cells["CCOL"].Value == null ? "" : dg.Rows[i].Cells["CCOL"].Value.ToString();
                int obj = 0;
                for (int j = 1; j < 6; j++) if (OBJ.Name[j] == sobj) obj = j;
                if (obj != 0 && scol != "")
                {
                    SuchFelder = SuchFelder + "|" + OBJ.Token[obj] + "." + scol;
                }
            }
            // Each entry was prefixed with a separator, so only the leading one is cut: rows A.x
            // and B.y give "|A.x|B.y" and then "A.x|B.y". With no valid rows SuchFelder ends as an
            // empty string.
            if (SuchFelder.StartsWith("|")) SuchFelder = SuchFelder.Substring("|".Length);

            Close();
        }

        private void buttonAbbruch_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void buttonADD_Click(object sender, EventArgs e)
        {
            // comboBoxCol is editable, so its Text may be a configured display name or a name
            // typed by the user.
            if (comboBoxCol.Text == "") return;

            int obj = comboBoxObj.SelectedIndex + 1;

            DataGridView dg = dataGridViewFL;

            // The duplicate check compares the displayed object name and the column text exactly,
            // case included.
            for (int i = 0; i < dg.Rows.Count; i++) if (Convert.ToString(dg.Rows[i].Cells["COBJ"].Value) == OBJ.Name[obj] && Convert.ToString(dg.Rows[i].Cells["CCOL"].Value) == comboBoxCol.Text)
                {
                    MessageBox.Show("Dieses Feld ist bereits in der Liste enthalten", "Feld hinzufügen", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            dg.Rows.Add(1);

            int n = dg.Rows.Count - 1;
            dg.Rows[n].Cells["COBJ"].Value = OBJ.Name[obj];
            dg.Rows[n].Cells["CCOL"].Value = comboBoxCol.Text;
        }

        private void buttonDel_Click(object sender, EventArgs e)
        {
            DataGridView dg = dataGridViewFL;

            if (dg.SelectedRows.Count > 0)
            {
                DialogResult dr;

                int anz = dg.SelectedRows.Count;

                if(anz==1) dr = MessageBox.Show("Sollen das ausgewählte Feld aus der Suchliste entfernt werden?", "Felder entfernen", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                    else dr = MessageBox.Show("Sollen die " + anz.ToString() + " ausgewählten Felder aus der Suchliste entfernt werden?", "Felder entfernen", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

                // Only Yes removes rows, and No and Cancel both leave the list unchanged.
                if (dr == DialogResult.Yes)
                {
                    // The selection is copied first and rows are removed from the last index down,
                    // so a removal neither shifts indexes still to be visited nor changes the
                    // flags being read.
                    bool[] sel = new bool[dg.Rows.Count];
                    for (int i = 0; i < dg.Rows.Count; i++) sel[i] = dg.Rows[i].Selected;
                    for (int i = dg.Rows.Count - 1; i >= 0; i--) if (sel[i]) dg.Rows.RemoveAt(i);
                }
            }
        }

        private void comboBoxObj_SelectedIndexChanged(object sender, EventArgs e)
        {
            int obj = comboBoxObj.SelectedIndex + 1;

            comboBoxCol.Items.Clear();
            // Text is cleared so that no column name from the previously chosen object remains.
            comboBoxCol.Text = "";

            // With no column data, or a count of zero for this object, the list stays empty and
            // the column must be typed.
            if (rkData.rkDaten.objDataColAnz == null) return;
            if (rkData.rkDaten.objDataColAnz[obj] == 0) return;

            for (int i = 1; i <= rkData.rkDaten.objDataColAnz[obj]; i++)
            {
                // Both arrays are used from index 1, and objDataCols[obj, i] gives the position in
                // CfgDataCols whose DisplayName is offered.
                int col = rkData.rkDaten.objDataCols[obj, i];
                comboBoxCol.Items.Add(rkData.rkDaten.CfgDataCols[col].DisplayName);
            }

            // Preselecting the first column fills Text, which enables buttonADD through
            // comboBoxCol_SelectedValueChanged.
            if (comboBoxCol.Items.Count > 0) comboBoxCol.SelectedIndex = 0;
        }

        private void comboBoxCol_SelectedValueChanged(object sender, EventArgs e)
        {
            buttonADD.Enabled = comboBoxCol.Text != "";
        }

        private void dataGridViewFL_SelectionChanged(object sender, EventArgs e)
        {
            buttonDel.Enabled = dataGridViewFL.SelectedRows.Count > 0;
        }

    }
}
