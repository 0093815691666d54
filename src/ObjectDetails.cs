/*
 * Shows the data columns of one object as grid rows with name, import value and, where it differs,
 * the auditor's value, and lets the auditor edit that value. Each effective edit writes into the
 * object's Data, recalculates computed and balance columns, saves the owning unit's data when
 * there is one and refreshes the grid. ChangeCount tells the caller how many edits changed a
 * value.
 */
namespace PRILARIX.RK
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Data;

    // Datenspalten eines Objekts anzeigen und wie in der Datenansicht (Audit.LayoutAndChecklistEdit.cs) bearbeiten
    public partial class ObjectDetails : Form
    {
        /// <summary>
        /// ObjType and ObjNr pick the entry in rkObjList and must be set before the form loads.
        /// </summary>
        public int ObjType;
        public int ObjNr;
        public int ChangeCount;

        public ObjectDetails()
        {
            InitializeComponent();
        }

        private void ObjectDetails_Load(object sender, EventArgs e)
        {
            rkData d = rkData.rkDaten;
            Text = OBJ.Name[ObjType] + " " + d.rkObjList[ObjType][ObjNr].Name;
            labelObj.Text = OBJ.Name[ObjType] + ": " + d.rkObjList[ObjType][ObjNr].Name + " - " + d.rkObjList[ObjType][ObjNr].DisplayName;
            // Column numbers run from 1 to objDataColAnz; each row's Tag keeps this object-type
            // column number, not the CfgDataCols index.
            for (int i = 1; i <= d.objDataColAnz[ObjType]; i++)
            {
                CfgDataCol col = d.CfgDataCols[d.objDataCols[ObjType, i]];
                int r = dataGridView1.Rows.Add(col.DisplayName);
                dataGridView1.Rows[r].Tag = i;
                // Berechnete Spalten und Salden sind nicht editierbar
                dataGridView1.Rows[r].ReadOnly = col.CalcType != ColCType.Data;
                if (col.CalcType != ColCType.Data) dataGridView1.Rows[r].Cells["CP"].Style.BackColor = Color.LightGray;
            }
            FillValues();
        }

        // Importwert und (davon abweichender) Prüferwert
        private void FillValues()
        {
            rkObj obj = rkData.rkDaten.rkObjList[ObjType][ObjNr];
            foreach (DataGridViewRow row in dataGridView1.Rows)
            {
                int i = (int)row.Tag;
                row.Cells["CO"].Value = obj.iData[i];
                // An empty auditor cell means the value equals the import value.
                row.Cells["CP"].Value = obj.Data[i] == obj.iData[i] ? "" : obj.Data[i];
            }
        }

        private void dataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                rkData d = rkData.rkDaten;
                rkObj obj = d.rkObjList[ObjType][ObjNr];
                int idx = (int)dataGridView1.Rows[e.RowIndex].Tag;
                string old = obj.Data[idx];
                // Ein leerer Wert stellt den Importwert wieder her
                string s = Convert.ToString(dataGridView1.Rows[e.RowIndex].Cells["CP"].Value).Trim(new char[] { '€', ' ' });
                // Data is overwritten before any recalculation, so if a later step throws, the new
                // value is already stored.
                obj.Data[idx] = s == "" ? obj.iData[idx] : s;
                // An edit that leaves the value as it was, such as clearing an already empty cell,
                // is not counted or recalculated.
                if (obj.Data[idx] == old) return;
                ChangeCount++;
                // Computed columns are recalculated on both sides of the balance update so that
                // each step sees the other's latest values.
                d.ReCalcCCols(ObjType, ObjNr);
                d.TriggerReCalcSaldoCols(d.objDataCols[ObjType, idx]);
                d.ReCalcCCols(ObjType, ObjNr);
                int we = d.GetWeNr(ObjType, ObjNr);
                // GetWeNr returning 0 means there is nothing to save.
                if (we != 0) d.SaveWeData(we, false);
                // The whole grid is refilled, since the recalculation can change values in other
                // rows.
                FillValues();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Fehler bei der Eingabeverarbeitung:" + Environment.NewLine + ex.Message, "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
