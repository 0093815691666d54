/*
 * Lists the security assignments of the engagement rkWEList[weNr] in a grid, filtered by ObjNrKto
 * and ObjNrSi, with each row's Tag holding its assignment object. OK writes changed Bewilligung
 * and Inanspruchnahme values into those objects and removes deleted rows from the engagement's
 * list. SiZChanged tells the caller whether anything changed. Abbruch only closes the dialog.
 */
namespace PRILARIX.RK
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using Data;

    // Liste der Sicherheitenzuordnungen eines Engagements, gefiltert nach Konto bzw. Sicherheit
    public partial class SiZList : Form
    {
        public bool AllowEdit;
        public int weNr;
        public int ObjNrKto;
        public int ObjNrSi;
        public ColDType ValueType;
        public string[] stList;
        public bool SiZChanged;

        /// <summary>
        /// Holds rows removed from the grid. The engagement's list changes only on OK, so Abbruch
        /// discards these deletions.
        /// </summary>
        private List<Sicherheitenzuordnung> DelList = new List<Sicherheitenzuordnung>();

        public SiZList()
        {
            InitializeComponent();
        }

        private void SiZList_Load(object sender, EventArgs e)
        {
            rkData d = rkData.rkDaten;
            rkWE we = d.rkWEList[weNr];
            labelHeader.Text = "Sicherheitenzuordnungen: " + d.rkObjList[OBJ.WE][weNr].Name + " - " + d.rkObjList[OBJ.WE][weNr].DisplayName
                + (ObjNrKto != 0 ? ", " + OBJ.Name[OBJ.KTO] + " " + d.rkObjList[OBJ.KTO][ObjNrKto].Name : "")
                + (ObjNrSi != 0 ? ", " + OBJ.Name[OBJ.SI] + " " + d.rkObjList[OBJ.SI][ObjNrSi].Name : "");
            CKTO.HeaderText = OBJ.Name[OBJ.KTO];
            CSI.HeaderText = OBJ.Name[OBJ.SI];
            CTYP.HeaderText = OBJ.NamePL[OBJ.SI] + "typ";
            // N shows whole numbers (N0); every other type shows two decimals (N2).
            CBEW.DefaultCellStyle.Format = CIA.DefaultCellStyle.Format = ValueType == ColDType.N ? "N0" : "N2";
            // SiZuordList is 1-based, with SiZuordAnz entries.
            for (int i = 1; i <= we.SiZuordAnz; i++)
            {
                Sicherheitenzuordnung z = we.SiZuordList[i];
                // A filter of 0 matches every entry. For example, ObjNrKto 5 with ObjNrSi 0 shows
                // all securities of account 5.
                if ((ObjNrKto != 0 && z.ObjNrKto != ObjNrKto) || (ObjNrSi != 0 && z.ObjNrSi != ObjNrSi)) continue;
                // stList must have an entry for every SiTypeNr that is used.
                int r = dataGridView1.Rows.Add(d.rkObjList[OBJ.KTO][z.ObjNrKto].Name, d.rkObjList[OBJ.SI][z.ObjNrSi].Name, stList[z.SiTypeNr], z.ValueBew, z.ValueIA);
                dataGridView1.Rows[r].Tag = z;
            }
            CBEW.ReadOnly = CIA.ReadOnly = !AllowEdit;
            buttonDel.Enabled = AllowEdit;
        }

        private void buttonDel_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in dataGridView1.SelectedRows)
            {
                DelList.Add((Sicherheitenzuordnung)row.Tag);
                dataGridView1.Rows.Remove(row);
            }
        }

        // Übernimmt geänderte Werte und entfernt gelöschte Zuordnungen
        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Commits a cell that is still being edited, so its value is read below.
            dataGridView1.EndEdit();
            foreach (DataGridViewRow row in dataGridView1.Rows)
            {
                Sicherheitenzuordnung z = (Sicherheitenzuordnung)row.Tag;
                // An empty or non-decimal cell counts as 0.
                decimal bew = row.Cells["CBEW"].Value is decimal b ? b : 0;
                decimal ia = row.Cells["CIA"].Value is decimal a ? a : 0;
                if (bew == z.ValueBew && ia == z.ValueIA) continue;
                z.ValueBew = bew;
                z.ValueIA = ia;
                SiZChanged = true;
            }
            if (DelList.Count > 0)
            {
                rkWE we = rkData.rkDaten.rkWEList[weNr];
                int n = 0;
                for (int i = 1; i <= we.SiZuordAnz; i++)
                    if (!DelList.Contains(we.SiZuordList[i])) we.SiZuordList[++n] = we.SiZuordList[i];
                for (int i = n + 1; i <= we.SiZuordAnz; i++) we.SiZuordList[i] = null;
                we.SiZuordAnz = n;
                SiZChanged = true;
            }
            Close();
        }

        private void buttonAbbruch_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
