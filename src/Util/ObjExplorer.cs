/*
 * A Windows Forms dialog that shows one object from rkData.rkDaten.rkObjList, picked by ObjType
 * and ObjNr, with its parent and child objects in two grids. Display reads the current object and
 * asks GetParentList and GetChildList for text rows, one per line and split into fields by "|". It
 * fills the grids from those rows, adding data columns named with an "O" prefix when only direct
 * relations are shown. Parents are read at type ObjType-1, children at ObjType+1, and extra
 * entries at the fixed type 5. Double-clicking a row makes that object current and redraws the
 * form, so the user can walk the hierarchy.
 */
using System;
using System.Windows.Forms;

using PRILARIX.RK.Data;   // rkDaten

#pragma warning disable CA1416 // Plattformkompatibilität prüfen

namespace PRILARIX.RK.Util
{
    public class ObjExplorer : Form
    {
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private GroupBox groupBox1;
        private Label labelDisplayName;
        private Label labelName;
        private Label labelObjNr;
        private Label labelObjType;
        private Button buttonOK;
        private Label label5;
        private Label labelPAnz;
        private DataGridView dataGridViewP;
        private Label labelCAnz;
        private Label label7;
        private DataGridView dataGridViewC;
        private DataGridViewTextBoxColumn PTYPE;
        private DataGridViewTextBoxColumn PLFDNR;
        private DataGridViewTextBoxColumn PNR;
        private DataGridViewTextBoxColumn PNAME;
        private DataGridViewTextBoxColumn PDNAME;
        private CheckBox checkBoxP;

        /// <summary>
        /// These statics are shared by all instances. Load copies them into the checkboxes, and
        /// buttonOK_Click writes back the states of checkBoxP and checkBoxC.
        /// </summary>
        public static bool DefaultCheckBoxP = false;
        public static bool DefaultCheckBoxC = false;
        public static bool DefaultCheckBoxS = false;

        /// <summary>
        /// ObjType indexes OBJ.Name and rkObjList. It must be set, together with ObjNr, before the
        /// form loads, because Load calls Display at once.
        /// </summary>
        public int ObjType = 0;
        /// <summary>
        /// ObjNr is the index within rkObjList[ObjType]. It is shown as ObjNr/rkObjAnz[ObjType].
        /// </summary>
        public int ObjNr = 0;
        private CheckBox checkBoxC;
        private DataGridViewTextBoxColumn CTYPE;
        private DataGridViewTextBoxColumn CLFDNR;
        private DataGridViewTextBoxColumn CNR;
        private DataGridViewTextBoxColumn CNAME;
        private DataGridViewTextBoxColumn CDNAME;
        private CheckBox checkBoxS;

        private System.ComponentModel.IContainer components = null;

        public ObjExplorer()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only the P and C states are stored, so the next ObjExplorer opens with those two boxes
        /// set the same way.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            DefaultCheckBoxP = checkBoxP.Checked;
            DefaultCheckBoxC = checkBoxC.Checked;
            Close();
        }

        /// <summary>
        /// Setting Checked raises CheckedChanged, and so runs Display, only when the value actually
        /// changes. The explicit Display call covers the case where all three boxes keep their
        /// designer value.
        /// </summary>
        private void ObjExplorer_Load(object sender, EventArgs e)
        {
            checkBoxP.Checked = DefaultCheckBoxP;
            checkBoxC.Checked = DefaultCheckBoxC;
            checkBoxS.Checked = DefaultCheckBoxS;
            Display();
        }

        /// <summary>
        /// Each call rebuilds both sections from scratch. It first drops the "O" data columns and
        /// the rows from the previous call, so repeated calls do not stack columns.
        /// </summary>
        public void Display()
        {   // ObjType muss noch gesetzt sein
            labelObjType.Text = ObjType.ToString() + " - " + OBJ.Name[ObjType];
            labelObjNr.Text = ObjNr.ToString() + "/" + rkData.rkDaten.rkObjAnz[ObjType].ToString();
            labelName.Text = rkData.rkDaten.rkObjList[ObjType][ObjNr].Name;
            labelDisplayName.Text = rkData.rkDaten.rkObjList[ObjType][ObjNr].DisplayName;
            // Parent-Objekte
            labelPAnz.Text = rkData.rkDaten.rkObjList[ObjType][ObjNr].pAnz.ToString();
            DataGridView dataGridViewTemp = dataGridViewP;
            // The loop runs backwards because RemoveAt shifts later columns down, and a forward
            // loop would skip the column after each removal. The fixed columns are named PTYPE and
            // so on, so they do not start with "O" and are kept.
            for (int i = dataGridViewTemp.Columns.Count - 1; i >= 0; i--)
            {   // Daten-Spalten wieder loeschen
                if (dataGridViewTemp.Columns[i].Name.StartsWith("O"))
                {
                    dataGridViewTemp.Columns.RemoveAt(i);
                }
                else
                {
                    // HeaderStyle nach vorhandenen Spalten setzen
                    DataGridViewCellStyle columnHeaderStyle =
                        dataGridViewTemp.Columns[i].HeaderCell.Style;
                    // Anzeigename in blau
                    dataGridViewTemp.Columns[i].DefaultCellStyle.ForeColor =
                        columnHeaderStyle.ForeColor = System.Drawing.Color.Blue;
                }
            }
            // Indirekte Parentobjekte nicht anzeigen, es werden nur
            // direkte Parentobjekte angezeigt. Date werden noch zusätzlich in die Spalten eingetragen
            if (!checkBoxP.Checked)
            {
                // OCol starts at 1 to match Data[OCol] in GetParentList. objDataCols maps each
                // position to an entry in CfgDataCols, which supplies the header. If objDataColAnz
                // for the type is 2, the columns O1 and O2 are added.
                for (int OCol = 1; OCol <= rkData.rkDaten.objDataColAnz[ObjType - 1]; OCol++)
                { // eine Spalte für jede Spaltendef dieses Obj-Types
                    DataGridViewTextBoxColumn newCol = new DataGridViewTextBoxColumn();
                    newCol.Name = "O" + OCol.ToString();
                    newCol.HeaderText = rkData.rkDaten.CfgDataCols[rkData.rkDaten.objDataCols[ObjType - 1, OCol]].DisplayName;
                    dataGridViewTemp.Columns.Add(newCol);
                }
            }
            dataGridViewTemp.Rows.Clear();
            // RemoveEmptyEntries drops the empty piece after the final NewLine. An object without
            // parents gives an empty string, and so no rows.
            string[] tMP = GetParentList(ObjType, ObjNr, checkBoxP.Checked).Split(
                new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < tMP.Length; i++)
            {
                dataGridViewTemp.Rows.Add();
                // The fields are: 0 the type text "n - Name", 1 the position in the relation list,
                // 2 the object number, 3 Name, 4 DisplayName, and from 5 on the data values.
                string[] tMP2 = tMP[i].Split(new string[] { "|" }, StringSplitOptions.None);
                dataGridViewTemp.Rows[i].Cells["PTYPE"].Value = tMP2[0];
                dataGridViewTemp.Rows[i].Cells["PLFDNR"].Value = tMP2[1];
                dataGridViewTemp.Rows[i].Cells["PNR"].Value = tMP2[2];
                dataGridViewTemp.Rows[i].Cells["PNAME"].Value = tMP2[3];
                dataGridViewTemp.Rows[i].Cells["PDNAME"].Value = tMP2[4];
                if (!checkBoxP.Checked)
                {
                    for (int OCol = 1; OCol <= rkData.rkDaten.objDataColAnz[ObjType - 1]; OCol++)
                    { // eine Spalte für jede Spaltendef dieses Obj-Types
                        // Data column OCol reads field 4+OCol. For OCol 1 that is tMP2[5], and a
                        // row with only 5 fields gets "" instead.
                        dataGridViewTemp.Rows[i].Cells["O" + OCol.ToString()].Value =
                            (tMP2.Length > (4 + OCol)) ? tMP2[4 + OCol] : "";
                    }
                }
            }
            // In recursive mode the label keeps the direct count pAnz and adds the total number of
            // rows in brackets, for example "2 (5)".
            if (checkBoxP.Checked)
            {   // Anzahl Parentobjekte anzeigen, wenn in Dataview aufgenommen
                labelPAnz.Text = labelPAnz.Text + " (" + dataGridViewTemp.Rows.Count.ToString() + ")";
            }

            // Child-Objekte
            labelCAnz.Text = rkData.rkDaten.rkObjList[ObjType][ObjNr].cAnz.ToString();
            dataGridViewTemp = dataGridViewC;
            for (int i = dataGridViewTemp.Columns.Count - 1; i >= 0; i--)
            {   // Daten-Spalten wieder loeschen
                if (dataGridViewTemp.Columns[i].Name.StartsWith("O"))
                {
                    dataGridViewTemp.Columns.RemoveAt(i);
                }
                else
                {
                    // HeaderStyle nach vorhandenen Spalten setzen
                    DataGridViewCellStyle columnHeaderStyle =
                        dataGridViewTemp.Columns[i].HeaderCell.Style;
                    // Anzeigename in blau
                    dataGridViewTemp.Columns[i].DefaultCellStyle.ForeColor =
                        columnHeaderStyle.ForeColor = System.Drawing.Color.Blue;
                }
            }
            // Indirekte Childobjekte nicht anzeigen, es werden nur
            // direkte Childobjekte angezeigt. Date werden noch zusätzlich in die Spalten eingetragen
            // SI werden immer angezeigt, aber nicht mit Sonderwerten
            if (!checkBoxC.Checked && !checkBoxS.Checked && ObjType != 5)
            {
                // The data columns are added only when GetChildList is called with both flags
                // false, because only then does it append data values to each row.
                for (int OCol = 1; OCol <= rkData.rkDaten.objDataColAnz[ObjType + 1]; OCol++)
                { // eine Spalte für jede Spaltendef dieses Obj-Types
                    DataGridViewTextBoxColumn newCol = new DataGridViewTextBoxColumn();
                    newCol.Name = "O" + OCol.ToString();
                    newCol.HeaderText = rkData.rkDaten.CfgDataCols[rkData.rkDaten.objDataCols[ObjType + 1, OCol]].DisplayName;
                    dataGridViewTemp.Columns.Add(newCol);
                }
            }
            dataGridViewTemp.Rows.Clear();
            // When checkBoxS is checked, the rows for the fixed type 5 follow the direct children
            // of each visited object.
            string[] tMC = GetChildList(ObjType, ObjNr, checkBoxC.Checked, checkBoxS.Checked).Split(
                new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < tMC.Length; i++)
            {
                dataGridViewTemp.Rows.Add();
                string[] tMC2 = tMC[i].Split(new string[] { "|" }, StringSplitOptions.None);
                dataGridViewTemp.Rows[i].Cells["CTYPE"].Value = tMC2[0];
                dataGridViewTemp.Rows[i].Cells["CLFDNR"].Value = tMC2[1];
                dataGridViewTemp.Rows[i].Cells["CNR"].Value = tMC2[2];
                dataGridViewTemp.Rows[i].Cells["CNAME"].Value = tMC2[3];
                dataGridViewTemp.Rows[i].Cells["CDNAME"].Value = tMC2[4];
                if (!checkBoxC.Checked && !checkBoxS.Checked)
                {
                    for (int OCol = 1; OCol <= rkData.rkDaten.objDataColAnz[ObjType + 1]; OCol++)
                    { // eine Spalte für jede Spaltendef dieses Obj-Types
                        dataGridViewTemp.Rows[i].Cells["O" + OCol.ToString()].Value =
                            (tMC2.Length > (4 + OCol)) ? tMC2[4 + OCol] : "";
                    }
                }
            }
            // The bracketed number is the grid's row count, so it also includes the type 5 rows
            // when checkBoxS is checked as well.
            if (checkBoxC.Checked)
            {   // Anzahl Childobjekte anzeigen, wenn in Dataview aufgenommen
                labelCAnz.Text = labelCAnz.Text + " (" + dataGridViewTemp.Rows.Count.ToString() + ")";
            }
        }

        /// <summary>
        /// For each index in pList, the row describes object p at type OType-1. With Recursive set,
        /// each parent's own list is appended after all direct parents, depth first. An ancestor
        /// reached through two paths appears twice. Recursion ends where pAnz is 0.
        /// </summary>
        public string GetParentList(int OType, int ONr, bool Recursive)
        {
            string s = "";
            for (int i = 0; i < rkData.rkDaten.rkObjList[OType][ONr].pAnz; i++)
            {
                int p = rkData.rkDaten.rkObjList[OType][ONr].pList[i];
                s += (OType - 1).ToString() + " - " + OBJ.Name[OType - 1] + "|" +
                    i + "|" +
                    p + "|" +
                    rkData.rkDaten.rkObjList[OType - 1][p].Name + "|" +
                    rkData.rkDaten.rkObjList[OType - 1][p].DisplayName;
                // Data values are appended only in the direct case, matching the "O" columns that
                // Display adds only then.
                if (!Recursive)
                {   // Auffüllen der Spalten mit Daten
                    for (int OCol = 1; OCol <= rkData.rkDaten.objDataColAnz[OType - 1]; OCol++)
                    { // eine Spalte für jede Spaltendef dieses Obj-Types
                        s += "|" + rkData.rkDaten.rkObjList[OType - 1][p].Data[OCol];
                    }
                }
                s += Environment.NewLine;
            }
            // Recursion runs after the first loop, so all direct parents are listed before any
            // indirect ones.
            if (Recursive)
            {   // rekursiver durchlauf der Elternobjekte
                for (int i = 0; i < rkData.rkDaten.rkObjList[OType][ONr].pAnz; i++)
                {
                    int p = rkData.rkDaten.rkObjList[OType][ONr].pList[i];
                    s += GetParentList(OType - 1, p, Recursive);
                }
            }
            return s;
        }

        /// <summary>
        /// Direct children come from cList at type OType+1, and the extra entries come from siList
        /// at type 5. Recursion passes IncludeSI down, so each descendant's type 5 entries are
        /// listed as well.
        /// </summary>
        public string GetChildList(int OType, int ONr, bool Recursive, bool IncludeSI)
        {
            string s = "";
            // 1. Childs
            for (int i = 0; i < rkData.rkDaten.rkObjList[OType][ONr].cAnz; i++)
            {
                int p = rkData.rkDaten.rkObjList[OType][ONr].cList[i];
                s += (OType + 1).ToString() + " - " + OBJ.Name[OType + 1] + "|" +
                    i + "|" +
                    p + "|" +
                    rkData.rkDaten.rkObjList[OType + 1][p].Name + "|" +
                    rkData.rkDaten.rkObjList[OType + 1][p].DisplayName;
                // Rows get data values only when both flags are false. In the other modes the grid
                // has no "O" columns to hold them.
                if (!Recursive && !IncludeSI)
                {   // Auffüllen der Spalten mit Daten, nur bei nicht indirekten und nicht SIs
                    for (int OCol = 1; OCol <= rkData.rkDaten.objDataColAnz[OType + 1]; OCol++)
                    { // eine Spalte für jede Spaltendef dieses Obj-Types
                        s += "|" + rkData.rkDaten.rkObjList[OType + 1][p].Data[OCol];
                    }
                }
                s += Environment.NewLine;
            }
            // 2. SIs
            if (IncludeSI)
            {
                for (int i = 0; i < rkData.rkDaten.rkObjList[OType][ONr].siAnz; i++)
                {
                    int p = rkData.rkDaten.rkObjList[OType][ONr].siList[i];
                    // These rows always use type 5 and never carry data values, whatever the
                    // recursion mode.
                    s += (5).ToString() + " - " + OBJ.Name[5] + "|" +
                        i + "|" +
                        p + "|" +
                        rkData.rkDaten.rkObjList[5][p].Name + "|" +
                        rkData.rkDaten.rkObjList[5][p].DisplayName;
                    s += Environment.NewLine;
                }
            }

            // As in GetParentList, all entries of this object come first, then each child's
            // subtree in cList order.
            if (Recursive)
            {   // rekursiver durchlauf der Childobjekte
                for (int i = 0; i < rkData.rkDaten.rkObjList[OType][ONr].cAnz; i++)
                {
                    int p = rkData.rkDaten.rkObjList[OType][ONr].cList[i];
                    s += GetChildList(OType + 1, p, Recursive, IncludeSI);
                }
            }
            return s;
        }

        /// <summary>
        /// A RowIndex of -1 is the column header, so header clicks are ignored.
        /// </summary>
        private void dataGridViewC_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex != -1)
            {
                // The type is parsed from the first character of the "n - Name" text. This works
                // only while type numbers have a single digit.
                ObjType = Context.RunContext.String2Int(dataGridViewC.Rows[e.RowIndex].Cells["CTYPE"].Value.ToString().Substring(0, 1));
                ObjNr = Context.RunContext.String2Int(dataGridViewC.Rows[e.RowIndex].Cells["CNR"].Value.ToString());
                Display();
            }
        }

        private void dataGridViewP_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex != -1)
            {
                // The parent grid works the same way: the new current object takes its type from
                // the first character of PTYPE and its number from PNR.
                ObjType = Context.RunContext.String2Int(dataGridViewP.Rows[e.RowIndex].Cells["PTYPE"].Value.ToString().Substring(0, 1));
                ObjNr = Context.RunContext.String2Int(dataGridViewP.Rows[e.RowIndex].Cells["PNR"].Value.ToString());
                Display();
            }
        }

        /// <summary>
        /// Each of the three checkboxes simply redraws the whole form with the new mode.
        /// </summary>
        private void checkBoxP_CheckedChanged(object sender, EventArgs e)
        {
            Display();
        }

        private void checkBoxC_CheckedChanged(object sender, EventArgs e)
        {
            Display();
        }

        private void checkBoxS_CheckedChanged(object sender, EventArgs e)
        {
            Display();
        }

        /// <summary>
        /// Shown comes after Load, so the grids are already filled when the window is resized
        /// through MDIData.SetWinSize.
        /// </summary>
        private void ObjExplorer_Shown(object sender, EventArgs e)
        {
            WinData.MDIData.SetWinSize(this, 600, 600);  // Windowgröße setzen
        }

        /// <summary>
        /// Disposes the designer container before the base Form cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires the event handlers. In both grids the five fixed columns are
        /// frozen and read-only, and users cannot add or delete rows. The "O" columns added later
        /// by Display stay unfrozen.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ObjExplorer));
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.groupBox1 = new GroupBox();
            this.labelDisplayName = new Label();
            this.labelName = new Label();
            this.labelObjNr = new Label();
            this.labelObjType = new Label();
            this.buttonOK = new Button();
            this.label5 = new Label();
            this.labelPAnz = new Label();
            this.dataGridViewP = new DataGridView();
            this.PTYPE = new DataGridViewTextBoxColumn();
            this.PLFDNR = new DataGridViewTextBoxColumn();
            this.PNR = new DataGridViewTextBoxColumn();
            this.PNAME = new DataGridViewTextBoxColumn();
            this.PDNAME = new DataGridViewTextBoxColumn();
            this.labelCAnz = new Label();
            this.label7 = new Label();
            this.dataGridViewC = new DataGridView();
            this.CTYPE = new DataGridViewTextBoxColumn();
            this.CLFDNR = new DataGridViewTextBoxColumn();
            this.CNR = new DataGridViewTextBoxColumn();
            this.CNAME = new DataGridViewTextBoxColumn();
            this.CDNAME = new DataGridViewTextBoxColumn();
            this.checkBoxP = new CheckBox();
            this.checkBoxC = new CheckBox();
            this.checkBoxS = new CheckBox();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewC)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 27);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(28, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Typ:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(15, 52);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(57, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Interne Nr:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(230, 27);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(21, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "ID:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(230, 52);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(74, 13);
            this.label4.TabIndex = 3;
            this.label4.Text = "Anzeigename:";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            this.groupBox1.Controls.Add(this.labelDisplayName);
            this.groupBox1.Controls.Add(this.labelName);
            this.groupBox1.Controls.Add(this.labelObjNr);
            this.groupBox1.Controls.Add(this.labelObjType);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(582, 100);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Objekt";
            // 
            // labelDisplayName
            // 
            this.labelDisplayName.AutoSize = true;
            this.labelDisplayName.ForeColor = System.Drawing.Color.Blue;
            this.labelDisplayName.Location = new System.Drawing.Point(319, 52);
            this.labelDisplayName.Name = "labelDisplayName";
            this.labelDisplayName.Size = new System.Drawing.Size(69, 13);
            this.labelDisplayName.TabIndex = 7;
            this.labelDisplayName.Text = "DisplayName";
            // 
            // labelName
            // 
            this.labelName.AutoSize = true;
            this.labelName.ForeColor = System.Drawing.Color.Blue;
            this.labelName.Location = new System.Drawing.Point(319, 27);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(35, 13);
            this.labelName.TabIndex = 6;
            this.labelName.Text = "Name";
            // 
            // labelObjNr
            // 
            this.labelObjNr.AutoSize = true;
            this.labelObjNr.ForeColor = System.Drawing.Color.Blue;
            this.labelObjNr.Location = new System.Drawing.Point(83, 52);
            this.labelObjNr.Name = "labelObjNr";
            this.labelObjNr.Size = new System.Drawing.Size(34, 13);
            this.labelObjNr.TabIndex = 5;
            this.labelObjNr.Text = "ObjNr";
            // 
            // labelObjType
            // 
            this.labelObjType.AutoSize = true;
            this.labelObjType.ForeColor = System.Drawing.Color.Blue;
            this.labelObjType.Location = new System.Drawing.Point(83, 27);
            this.labelObjType.Name = "labelObjType";
            this.labelObjType.Size = new System.Drawing.Size(47, 13);
            this.labelObjType.TabIndex = 4;
            this.labelObjType.Text = "ObjType";
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.buttonOK.Image = global::PRILARIX.RK.Properties.Resources.ok2;
            this.buttonOK.Location = new System.Drawing.Point(519, 510);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 25);
            this.buttonOK.TabIndex = 5;
            this.buttonOK.Text = "OK";
            this.buttonOK.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonOK.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(9, 125);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(81, 13);
            this.label5.TabIndex = 6;
            this.label5.Text = "Parent-Objekte:";
            // 
            // labelPAnz
            // 
            this.labelPAnz.AutoSize = true;
            this.labelPAnz.ForeColor = System.Drawing.Color.Blue;
            this.labelPAnz.Location = new System.Drawing.Point(95, 125);
            this.labelPAnz.Name = "labelPAnz";
            this.labelPAnz.Size = new System.Drawing.Size(32, 13);
            this.labelPAnz.TabIndex = 7;
            this.labelPAnz.Text = "PAnz";
            // 
            // dataGridViewP
            // 
            this.dataGridViewP.AllowUserToAddRows = false;
            this.dataGridViewP.AllowUserToDeleteRows = false;
            this.dataGridViewP.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            this.dataGridViewP.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            this.dataGridViewP.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewP.Columns.AddRange(new DataGridViewColumn[] {
                this.PTYPE,
                this.PLFDNR,
                this.PNR,
                this.PNAME,
                this.PDNAME});
            this.dataGridViewP.Location = new System.Drawing.Point(12, 141);
            this.dataGridViewP.Name = "dataGridViewP";
            this.dataGridViewP.RowHeadersWidth = 10;
            this.dataGridViewP.Size = new System.Drawing.Size(582, 112);
            this.dataGridViewP.TabIndex = 8;
            this.dataGridViewP.CellDoubleClick += new DataGridViewCellEventHandler(this.dataGridViewP_CellDoubleClick);
            // 
            // PTYPE
            // 
            this.PTYPE.Frozen = true;
            this.PTYPE.HeaderText = "Typ";
            this.PTYPE.Name = "PTYPE";
            this.PTYPE.ReadOnly = true;
            this.PTYPE.Width = 50;
            // 
            // PLFDNR
            // 
            this.PLFDNR.Frozen = true;
            this.PLFDNR.HeaderText = "lfd.Nr";
            this.PLFDNR.Name = "PLFDNR";
            this.PLFDNR.ReadOnly = true;
            this.PLFDNR.Width = 57;
            // 
            // PNR
            // 
            this.PNR.Frozen = true;
            this.PNR.HeaderText = "Nr";
            this.PNR.Name = "PNR";
            this.PNR.ReadOnly = true;
            this.PNR.Width = 43;
            // 
            // PNAME
            // 
            this.PNAME.Frozen = true;
            this.PNAME.HeaderText = "ID";
            this.PNAME.Name = "PNAME";
            this.PNAME.ReadOnly = true;
            this.PNAME.Width = 43;
            // 
            // PDNAME
            // 
            this.PDNAME.Frozen = true;
            this.PDNAME.HeaderText = "Anzeigename";
            this.PDNAME.Name = "PDNAME";
            this.PDNAME.ReadOnly = true;
            this.PDNAME.Width = 96;
            // 
            // labelCAnz
            // 
            this.labelCAnz.AutoSize = true;
            this.labelCAnz.ForeColor = System.Drawing.Color.Blue;
            this.labelCAnz.Location = new System.Drawing.Point(95, 264);
            this.labelCAnz.Name = "labelCAnz";
            this.labelCAnz.Size = new System.Drawing.Size(32, 13);
            this.labelCAnz.TabIndex = 10;
            this.labelCAnz.Text = "CAnz";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(9, 264);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(73, 13);
            this.label7.TabIndex = 9;
            this.label7.Text = "Child-Objekte:";
            // 
            // dataGridViewC
            // 
            this.dataGridViewC.AllowUserToAddRows = false;
            this.dataGridViewC.AllowUserToDeleteRows = false;
            this.dataGridViewC.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.dataGridViewC.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            this.dataGridViewC.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewC.Columns.AddRange(new DataGridViewColumn[] {
                this.CTYPE,
                this.CLFDNR,
                this.CNR,
                this.CNAME,
                this.CDNAME});
            this.dataGridViewC.Location = new System.Drawing.Point(12, 280);
            this.dataGridViewC.Name = "dataGridViewC";
            this.dataGridViewC.RowHeadersWidth = 10;
            this.dataGridViewC.Size = new System.Drawing.Size(582, 210);
            this.dataGridViewC.TabIndex = 11;
            this.dataGridViewC.CellDoubleClick += new DataGridViewCellEventHandler(this.dataGridViewC_CellDoubleClick);
            // 
            // CTYPE
            // 
            this.CTYPE.Frozen = true;
            this.CTYPE.HeaderText = "Typ";
            this.CTYPE.Name = "CTYPE";
            this.CTYPE.ReadOnly = true;
            this.CTYPE.Width = 50;
            // 
            // CLFDNR
            // 
            this.CLFDNR.Frozen = true;
            this.CLFDNR.HeaderText = "lfd.Nr";
            this.CLFDNR.Name = "CLFDNR";
            this.CLFDNR.ReadOnly = true;
            this.CLFDNR.Width = 57;
            // 
            // CNR
            // 
            this.CNR.Frozen = true;
            this.CNR.HeaderText = "Nr";
            this.CNR.Name = "CNR";
            this.CNR.ReadOnly = true;
            this.CNR.Width = 43;
            // 
            // CNAME
            // 
            this.CNAME.Frozen = true;
            this.CNAME.HeaderText = "ID";
            this.CNAME.Name = "CNAME";
            this.CNAME.ReadOnly = true;
            this.CNAME.Width = 43;
            // 
            // CDNAME
            // 
            this.CDNAME.Frozen = true;
            this.CDNAME.HeaderText = "Anzeigename";
            this.CDNAME.Name = "CDNAME";
            this.CDNAME.ReadOnly = true;
            this.CDNAME.Width = 96;
            // 
            // checkBoxP
            // 
            this.checkBoxP.AutoSize = true;
            this.checkBoxP.Location = new System.Drawing.Point(160, 124);
            this.checkBoxP.Name = "checkBoxP";
            this.checkBoxP.Size = new System.Drawing.Size(225, 17);
            this.checkBoxP.TabIndex = 12;
            this.checkBoxP.Text = "Auch indirekte Parentobjekte einschließen";
            this.checkBoxP.UseVisualStyleBackColor = true;
            this.checkBoxP.CheckedChanged += new EventHandler(this.checkBoxP_CheckedChanged);
            // 
            // checkBoxC
            // 
            this.checkBoxC.AutoSize = true;
            this.checkBoxC.Location = new System.Drawing.Point(160, 263);
            this.checkBoxC.Name = "checkBoxC";
            this.checkBoxC.Size = new System.Drawing.Size(217, 17);
            this.checkBoxC.TabIndex = 13;
            this.checkBoxC.Text = "Auch indirekte Childobjekte einschließen";
            this.checkBoxC.UseVisualStyleBackColor = true;
            this.checkBoxC.CheckedChanged += new EventHandler(this.checkBoxC_CheckedChanged);
            // 
            // checkBoxS
            // 
            this.checkBoxS.AutoSize = true;
            this.checkBoxS.Location = new System.Drawing.Point(400, 263);
            this.checkBoxS.Name = "checkBoxS";
            this.checkBoxS.Size = new System.Drawing.Size(159, 17);
            this.checkBoxS.TabIndex = 14;
            this.checkBoxS.Text = "Auch Sicherheiten anzeigen";
            this.checkBoxS.UseVisualStyleBackColor = true;
            this.checkBoxS.CheckedChanged += new EventHandler(this.checkBoxS_CheckedChanged);
            // 
            // ObjExplorer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(606, 547);
            this.Controls.Add(this.checkBoxS);
            this.Controls.Add(this.checkBoxC);
            this.Controls.Add(this.checkBoxP);
            this.Controls.Add(this.dataGridViewC);
            this.Controls.Add(this.labelCAnz);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.dataGridViewP);
            this.Controls.Add(this.labelPAnz);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.groupBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ObjExplorer";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Objekt-Explorer";
            this.Load += new EventHandler(this.ObjExplorer_Load);
            this.Shown += new EventHandler(this.ObjExplorer_Shown);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewC)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
