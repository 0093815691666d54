/*
 * Lets the user find single conditions in rkData.rkDaten.SelCond that match filter values, then
 * overwrite chosen fields of the ones selected. The caller sets CondNr, AllSelConds and
 * AllScoreConds before showing the form. Load fills the drop-downs, each with a wildcard or
 * keep-as-is entry at index 0, and Shown then calls DisplayCond to label the scope and reset the
 * choices. Search marks the conditions in scope, lists the matches in the grid and selects every
 * row, which enables the replace button. That button writes each non-default replacement choice
 * into every selected condition and closes the form.
 */
using System;
using System.Windows.Forms;
using PRILARIX.RK.Data;

namespace PRILARIX.RK.Verwaltung
{
	public class CondReplace : Form
	{
		/// <summary>
		/// Scope chosen by the caller: a condition number means that condition plus its
		/// sub-conditions, while 0 means the two flags below decide.
		/// </summary>
		public int CondNr = 0;
		public bool AllSelConds = false;
		public bool AllScoreConds = false;

		private const string MATCHALL = "(beliebig)";
		private const string NOCHANGE = "(unverändert)";
		/// <summary>
		/// Indexed by condition number and sized SelCondAnz + 1, so slot 0 stays unused; each
		/// search rebuilds it.
		/// </summary>
		private bool[] CondIncluded;

		private Button buttonAbbruch;
		private Button buttonOK;
		private GroupBox groupBoxCond;
		private ComboBox comboBoxObjType;
		private ComboBox comboBoxOp;
		private ComboBox comboBoxCol;
		private GroupBox groupBoxReplace;
		private ComboBox comboBoxObjTypeReplace;
		private ComboBox comboBoxOpReplace;
		private ComboBox comboBoxColReplace;
		private GroupBox groupBoxFound;
		private DataGridView dataGridViewFound;
		private DataGridViewTextBoxColumn CNR;
		private DataGridViewTextBoxColumn COBJTYPE;
		private DataGridViewTextBoxColumn CCOL;
		private DataGridViewTextBoxColumn COP;
		private DataGridViewTextBoxColumn CVAL;
		private DataGridViewTextBoxColumn CNAME;
		private Button buttonSearch;
		private ComboBox comboBoxVal;
		private ComboBox comboBoxValReplace;
		private Label labelScope;

		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Both object-type handlers write this field, so it holds the index of whichever box
		/// changed last.
		/// </summary>
		private int ObjType = 1;

		public CondReplace()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Index 0 of each combo box is the wildcard or keep-as-is entry, so object-type index i
		/// stands for type i and operator index i stands for operator i - 1.
		/// </summary>
		private void CondReplace_Load(object sender, System.EventArgs e)
		{
			comboBoxObjType.Items.Clear();
			comboBoxObjType.Items.Add(MATCHALL);
			for (int i = 1; i <= 5; i++)
				comboBoxObjType.Items.Add(OBJ.Name[i]);

			comboBoxObjTypeReplace.Items.Clear();
			comboBoxObjTypeReplace.Items.Add(NOCHANGE);
			for (int i = 1; i <= 5; i++)
				comboBoxObjTypeReplace.Items.Add(OBJ.Name[i]);

			comboBoxOp.Items.Clear();
			comboBoxOp.Items.Add(MATCHALL);
			comboBoxOp.Items.AddRange(OP.OPLONG);
			comboBoxOp.SelectedIndex = 0;

			comboBoxOpReplace.Items.Clear();
			comboBoxOpReplace.Items.Add(NOCHANGE);
			comboBoxOpReplace.Items.AddRange(OP.OPLONG);
			comboBoxOpReplace.SelectedIndex = 0;

			comboBoxVal.Items.Clear();
			comboBoxVal.Items.Add(MATCHALL);

			comboBoxValReplace.Items.Clear();
			comboBoxValReplace.Items.Add(NOCHANGE);

			buttonOK.Enabled = false;
		}

		/// <summary>
		/// Must run after Load, because the SelectedIndex assignments need the items added there.
		/// For a single condition whose Type is not 0, the label shows "Bedingung " with no
		/// condition text.
		/// </summary>
		public void DisplayCond()
		{
			string Scope = "";
			if (CondNr == 0) // fuer Sel bzw Score Conds
			{
				if (AllSelConds) Scope = "alle Selektionsbedingungen";
				if (AllScoreConds) Scope = "alle Priorisierungsbedingungen";
				if (AllSelConds && AllScoreConds) Scope = "alle Bedingungen";
			}
			else // einzelne Bedingung
			{
				int objcol = (int)rkData.rkDaten.SelCond[CondNr].CColNr;
				int dataCol = rkData.rkDaten.objDataCols[rkData.rkDaten.SelCond[CondNr].CObjType, objcol];
				string condName = "";
				if (rkData.rkDaten.SelCond[CondNr].Type == 0) // single
				{
					condName =
						rkData.rkDaten.CfgDataCols[dataCol].DisplayName +
						" " + OP.OPSHORT[rkData.rkDaten.SelCond[CondNr].COp] + " " +
						rkData.rkDaten.SelCond[CondNr].CVal;

					if (rkData.rkDaten.SelCond[CondNr].Name != "")
						condName += " (" + rkData.rkDaten.SelCond[CondNr].Name + ")";
				}
				Scope = "Bedingung " + condName;
			}
			labelScope.Text = "Suchbereich: " + Scope;
			// On the first call this moves the index from -1 to 0, which fires the handler that
			// rebuilds comboBoxCol before the next line selects in it.
			comboBoxObjType.SelectedIndex = 0;
			comboBoxCol.SelectedIndex = 0;
			comboBoxOp.SelectedIndex = 0;
			comboBoxVal.SelectedIndex = 0;

			comboBoxObjTypeReplace.SelectedIndex = 0;
			comboBoxOpReplace.SelectedIndex = 0;
			// Ends with the keep-as-is entry shown, which replaces any value typed earlier.
			comboBoxValReplace.Items.Clear();
			comboBoxValReplace.Items.Add(NOCHANGE);
			comboBoxValReplace.SelectedIndex = 0;
		}

		/// <summary>
		/// Column entry i is the display name of objDataCols[ObjType, i], so a column index equals
		/// a condition's CColNr and the search compares the two directly.
		/// </summary>
		private void comboBoxObjType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ObjType = comboBoxObjType.SelectedIndex;
			comboBoxCol.Items.Clear();
			comboBoxCol.Items.Add(MATCHALL);
			for (int i = 1; i <= rkData.rkDaten.objDataColAnz[ObjType]; i++)
				comboBoxCol.Items.Add(rkData.rkDaten.CfgDataCols[rkData.rkDaten.objDataCols[ObjType, i]].DisplayName);
			comboBoxCol.SelectedIndex = 0;
			comboBoxVal.SelectedIndex = 0;
		}

		/// <summary>
		/// Same rebuild as the search side, but for the replacement column list.
		/// </summary>
		private void comboBoxObjTypeReplace_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ObjType = comboBoxObjTypeReplace.SelectedIndex;
			comboBoxColReplace.Items.Clear();
			comboBoxColReplace.Items.Add(NOCHANGE);
			for (int i = 1; i <= rkData.rkDaten.objDataColAnz[ObjType]; i++)
				comboBoxColReplace.Items.Add(rkData.rkDaten.CfgDataCols[rkData.rkDaten.objDataCols[ObjType, i]].DisplayName);
			comboBoxColReplace.SelectedIndex = 0;
			comboBoxValReplace.SelectedIndex = 0;
		}

		private void CondReplace_Shown(object sender, System.EventArgs e)
		{
			DisplayCond();
			buttonSearch.Focus();
		}

		/// <summary>
		/// SelectAll after a search also fires this handler, so the replace button turns on
		/// whenever rows were found.
		/// </summary>
		private void dataGridViewFound_SelectionChanged(object sender, System.EventArgs e)
		{
			buttonOK.Enabled = dataGridViewFound.SelectedRows.Count > 0;
			groupBoxReplace.Text = dataGridViewFound.SelectedRows.Count.ToString() + " ausgewählte Bedingungen auf die hier angegebenen Werte setzen";
		}

		private void buttonSearch_Click(object sender, System.EventArgs e)
		{
			// Example: with SelCondAnz 4 the array has 5 slots, and conditions 1 to 4 are flagged
			// by type or by membership in the chosen condition's tree.
			CondIncluded = new bool[rkData.rkDaten.SelCondAnz + 1];
			for (int i = 1; i <= rkData.rkDaten.SelCondAnz; i++)
			{
				if (AllSelConds && !rkData.rkDaten.SelCond[i].ScoreCond) CondIncluded[i] = true;
				if (AllScoreConds && rkData.rkDaten.SelCond[i].ScoreCond) CondIncluded[i] = true;
				if (i == CondNr) IncludeCond(CondNr);
			}

			DataGridView dv = dataGridViewFound;
			dv.Rows.Clear();
			int rn = -1;
			// Only single conditions (Type 0) are listed, and each filter passes when its box is
			// on index 0. Operators are offset by one, so COp 2 matches operator index 3. Values
			// are compared against the typed text without regard to case.
			for (int i = 1; i <= rkData.rkDaten.SelCondAnz; i++)
				if (CondIncluded[i] && rkData.rkDaten.SelCond[i].Type == 0)
					if (rkData.rkDaten.SelCond[i].CObjType == comboBoxObjType.SelectedIndex || comboBoxObjType.SelectedIndex == 0)
						if (rkData.rkDaten.SelCond[i].CColNr == comboBoxCol.SelectedIndex || comboBoxCol.SelectedIndex == 0)
							if (rkData.rkDaten.SelCond[i].COp == comboBoxOp.SelectedIndex - 1 || comboBoxOp.SelectedIndex == 0)
								if (String.Compare(rkData.rkDaten.SelCond[i].CVal, comboBoxVal.Text, true) == 0 || comboBoxVal.SelectedIndex == 0)
								{
									rn ++;
									dv.Rows.Add(1);
									// rn counts the rows added so far. The condition number goes
									// into both Tag and the CNR cell, and buttonOK_Click reads it
									// back from the cell.
									dv.Rows[rn].Tag = i;
									dv.Rows[rn].Cells["CNR"].Value = i;
									dv.Rows[rn].Cells["COBJTYPE"].Value = OBJ.ShortName[(int)rkData.rkDaten.SelCond[i].CObjType];
									int dataCol = rkData.rkDaten.objDataCols[rkData.rkDaten.SelCond[i].CObjType, rkData.rkDaten.SelCond[i].CColNr];
									dv.Rows[rn].Cells["CCOL"].Value = rkData.rkDaten.CfgDataCols[dataCol].DisplayName;
									dv.Rows[rn].Cells["COP"].Value = OP.OPLONG[rkData.rkDaten.SelCond[i].COp];
									dv.Rows[rn].Cells["CVAL"].Value = rkData.rkDaten.SelCond[i].CVal;
									dv.Rows[rn].Cells["CNAME"].Value = rkData.rkDaten.SelCond[i].Name;
								}
			groupBoxFound.Text = dataGridViewFound.Rows.Count.ToString() + " gefundene Bedingungen";
			dv.SelectAll();
		}

		/// <summary>
		/// Marks the condition, then recurses through the IDs in SubCondList to mark every
		/// sub-condition below it.
		/// </summary>
		private void IncludeCond(int CNr)
		{
			CondIncluded[CNr] = true;
			for (int i = 0; i < rkData.rkDaten.SelCond[CNr].SubCondList.Count; i++)
				IncludeCond(rkData.rkDaten.SelCond[CNr].SubCondList[i].ID);
		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			DataGridView dv = dataGridViewFound;
			for (int i = 0; i < dv.SelectedRows.Count; i++)
			{
				int cnr = (int)dv.SelectedRows[i].Cells["CNR"].Value;
				// Numbers outside 1..SelCondAnz are skipped. Each field changes only when its box
				// is past index 0; for example, operator index 3 stores COp 2.
				if (cnr > 0 && cnr <= rkData.rkDaten.SelCondAnz)
				{
					if (comboBoxObjTypeReplace.SelectedIndex > 0) rkData.rkDaten.SelCond[cnr].CObjType = comboBoxObjTypeReplace.SelectedIndex;
					if (comboBoxColReplace.SelectedIndex > 0) rkData.rkDaten.SelCond[cnr].CColNr = comboBoxColReplace.SelectedIndex;
					if (comboBoxOpReplace.SelectedIndex > 0) rkData.rkDaten.SelCond[cnr].COp = comboBoxOpReplace.SelectedIndex - 1;
					// SelectedIndex is -1 only when the text was typed rather than picked, so only
					// a typed value is written and the keep-as-is entry leaves CVal unchanged.
					if (comboBoxValReplace.SelectedIndex == -1) rkData.rkDaten.SelCond[cnr].CVal = comboBoxValReplace.Text;
				}
			}
			Close();
		}

		private void buttonAbbruch_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Verwendete Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Disposes the designer's component container, then lets the base form release its own
			// resources.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Vom Windows Form-Designer generierter Code

		/// <summary>
		/// Die erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CondReplace));
			this.groupBoxCond = new System.Windows.Forms.GroupBox();
			this.comboBoxVal = new System.Windows.Forms.ComboBox();
			this.comboBoxObjType = new System.Windows.Forms.ComboBox();
			this.comboBoxOp = new System.Windows.Forms.ComboBox();
			this.comboBoxCol = new System.Windows.Forms.ComboBox();
			this.buttonAbbruch = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.groupBoxReplace = new System.Windows.Forms.GroupBox();
			this.comboBoxValReplace = new System.Windows.Forms.ComboBox();
			this.comboBoxObjTypeReplace = new System.Windows.Forms.ComboBox();
			this.comboBoxOpReplace = new System.Windows.Forms.ComboBox();
			this.comboBoxColReplace = new System.Windows.Forms.ComboBox();
			this.groupBoxFound = new System.Windows.Forms.GroupBox();
			this.dataGridViewFound = new System.Windows.Forms.DataGridView();
			this.CNR = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.COBJTYPE = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.CCOL = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.COP = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.CVAL = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.CNAME = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.buttonSearch = new System.Windows.Forms.Button();
			this.labelScope = new System.Windows.Forms.Label();
			this.groupBoxCond.SuspendLayout();
			this.groupBoxReplace.SuspendLayout();
			this.groupBoxFound.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewFound)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBoxCond
			// 
			this.groupBoxCond.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
			this.groupBoxCond.Controls.Add(this.comboBoxVal);
			this.groupBoxCond.Controls.Add(this.comboBoxObjType);
			this.groupBoxCond.Controls.Add(this.comboBoxOp);
			this.groupBoxCond.Controls.Add(this.comboBoxCol);
			this.groupBoxCond.Location = new System.Drawing.Point(12, 38);
			this.groupBoxCond.Name = "groupBoxCond";
			this.groupBoxCond.Size = new System.Drawing.Size(580, 93);
			this.groupBoxCond.TabIndex = 1;
			this.groupBoxCond.TabStop = false;
			this.groupBoxCond.Text = "alle Einzelbedingungen mit diesen Eigenschaften suchen";
			// 
			// comboBoxVal
			// 
			this.comboBoxVal.FormattingEnabled = true;
			this.comboBoxVal.Location = new System.Drawing.Point(269, 45);
			this.comboBoxVal.Name = "comboBoxVal";
			this.comboBoxVal.Size = new System.Drawing.Size(222, 21);
			this.comboBoxVal.TabIndex = 3;
			// 
			// comboBoxObjType
			// 
			this.comboBoxObjType.DropDownHeight = 200;
			this.comboBoxObjType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxObjType.FormattingEnabled = true;
			this.comboBoxObjType.IntegralHeight = false;
			this.comboBoxObjType.Location = new System.Drawing.Point(15, 18);
			this.comboBoxObjType.Name = "comboBoxObjType";
			this.comboBoxObjType.Size = new System.Drawing.Size(121, 21);
			this.comboBoxObjType.TabIndex = 0;
			this.comboBoxObjType.SelectedIndexChanged += new System.EventHandler(this.comboBoxObjType_SelectedIndexChanged);
			// 
			// comboBoxOp
			// 
			this.comboBoxOp.DropDownHeight = 160;
			this.comboBoxOp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxOp.DropDownWidth = 150;
			this.comboBoxOp.FormattingEnabled = true;
			this.comboBoxOp.IntegralHeight = false;
			this.comboBoxOp.Location = new System.Drawing.Point(142, 45);
			this.comboBoxOp.Name = "comboBoxOp";
			this.comboBoxOp.Size = new System.Drawing.Size(121, 21);
			this.comboBoxOp.TabIndex = 2;
			// 
			// comboBoxCol
			// 
			this.comboBoxCol.DropDownHeight = 200;
			this.comboBoxCol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxCol.DropDownWidth = 180;
			this.comboBoxCol.FormattingEnabled = true;
			this.comboBoxCol.IntegralHeight = false;
			this.comboBoxCol.Location = new System.Drawing.Point(15, 45);
			this.comboBoxCol.Name = "comboBoxCol";
			this.comboBoxCol.Size = new System.Drawing.Size(121, 21);
			this.comboBoxCol.TabIndex = 1;
			// 
			// buttonAbbruch
			// 
			this.buttonAbbruch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonAbbruch.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonAbbruch.Image = global::PRILARIX.RK.Properties.Resources.cancel2;
			this.buttonAbbruch.Location = new System.Drawing.Point(609, 385);
			this.buttonAbbruch.Name = "buttonAbbruch";
			this.buttonAbbruch.Size = new System.Drawing.Size(75, 25);
			this.buttonAbbruch.TabIndex = 5;
			this.buttonAbbruch.Text = "&Abbruch";
			this.buttonAbbruch.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.buttonAbbruch.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.buttonAbbruch.UseVisualStyleBackColor = true;
			this.buttonAbbruch.Click += new System.EventHandler(this.buttonAbbruch_Click);
			// 
			// buttonOK
			// 
			this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonOK.Image = global::PRILARIX.RK.Properties.Resources.ok2;
			this.buttonOK.Location = new System.Drawing.Point(609, 343);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 25);
			this.buttonOK.TabIndex = 4;
			this.buttonOK.Text = "&Ersetzen";
			this.buttonOK.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.buttonOK.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// groupBoxReplace
			// 
			this.groupBoxReplace.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBoxReplace.Controls.Add(this.comboBoxValReplace);
			this.groupBoxReplace.Controls.Add(this.comboBoxObjTypeReplace);
			this.groupBoxReplace.Controls.Add(this.comboBoxOpReplace);
			this.groupBoxReplace.Controls.Add(this.comboBoxColReplace);
			this.groupBoxReplace.Location = new System.Drawing.Point(12, 329);
			this.groupBoxReplace.Name = "groupBoxReplace";
			this.groupBoxReplace.Size = new System.Drawing.Size(580, 93);
			this.groupBoxReplace.TabIndex = 3;
			this.groupBoxReplace.TabStop = false;
			this.groupBoxReplace.Text = "Ausgewählte Bedingungen auf die hier angegebenen Werte setzen";
			// 
			// comboBoxValReplace
			// 
			this.comboBoxValReplace.FormattingEnabled = true;
			this.comboBoxValReplace.Location = new System.Drawing.Point(269, 45);
			this.comboBoxValReplace.Name = "comboBoxValReplace";
			this.comboBoxValReplace.Size = new System.Drawing.Size(222, 21);
			this.comboBoxValReplace.TabIndex = 3;
			// 
			// comboBoxObjTypeReplace
			// 
			this.comboBoxObjTypeReplace.DropDownHeight = 200;
			this.comboBoxObjTypeReplace.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxObjTypeReplace.FormattingEnabled = true;
			this.comboBoxObjTypeReplace.IntegralHeight = false;
			this.comboBoxObjTypeReplace.Location = new System.Drawing.Point(15, 18);
			this.comboBoxObjTypeReplace.Name = "comboBoxObjTypeReplace";
			this.comboBoxObjTypeReplace.Size = new System.Drawing.Size(121, 21);
			this.comboBoxObjTypeReplace.TabIndex = 0;
			this.comboBoxObjTypeReplace.SelectedIndexChanged += new System.EventHandler(this.comboBoxObjTypeReplace_SelectedIndexChanged);
			// 
			// comboBoxOpReplace
			// 
			this.comboBoxOpReplace.DropDownHeight = 160;
			this.comboBoxOpReplace.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxOpReplace.DropDownWidth = 150;
			this.comboBoxOpReplace.FormattingEnabled = true;
			this.comboBoxOpReplace.IntegralHeight = false;
			this.comboBoxOpReplace.Location = new System.Drawing.Point(142, 45);
			this.comboBoxOpReplace.Name = "comboBoxOpReplace";
			this.comboBoxOpReplace.Size = new System.Drawing.Size(121, 21);
			this.comboBoxOpReplace.TabIndex = 2;
			// 
			// comboBoxColReplace
			// 
			this.comboBoxColReplace.DropDownHeight = 200;
			this.comboBoxColReplace.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxColReplace.DropDownWidth = 180;
			this.comboBoxColReplace.FormattingEnabled = true;
			this.comboBoxColReplace.IntegralHeight = false;
			this.comboBoxColReplace.Location = new System.Drawing.Point(15, 45);
			this.comboBoxColReplace.Name = "comboBoxColReplace";
			this.comboBoxColReplace.Size = new System.Drawing.Size(121, 21);
			this.comboBoxColReplace.TabIndex = 1;
			// 
			// groupBoxFound
			// 
			this.groupBoxFound.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBoxFound.Controls.Add(this.dataGridViewFound);
			this.groupBoxFound.Location = new System.Drawing.Point(12, 137);
			this.groupBoxFound.Name = "groupBoxFound";
			this.groupBoxFound.Size = new System.Drawing.Size(580, 186);
			this.groupBoxFound.TabIndex = 2;
			this.groupBoxFound.TabStop = false;
			this.groupBoxFound.Text = "Gefundene Bedingungen";
			// 
			// dataGridViewFound
			// 
			this.dataGridViewFound.AllowUserToAddRows = false;
			this.dataGridViewFound.AllowUserToDeleteRows = false;
			this.dataGridViewFound.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.dataGridViewFound.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
			this.dataGridViewFound.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridViewFound.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.CNR,
            this.COBJTYPE,
            this.CCOL,
            this.COP,
            this.CVAL,
            this.CNAME});
			this.dataGridViewFound.Location = new System.Drawing.Point(15, 19);
			this.dataGridViewFound.Name = "dataGridViewFound";
			this.dataGridViewFound.RowHeadersVisible = false;
			this.dataGridViewFound.RowHeadersWidth = 20;
			this.dataGridViewFound.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dataGridViewFound.Size = new System.Drawing.Size(547, 151);
			this.dataGridViewFound.TabIndex = 0;
			this.dataGridViewFound.SelectionChanged += new System.EventHandler(this.dataGridViewFound_SelectionChanged);
			// 
			// CNR
			// 
			this.CNR.HeaderText = "Nr";
			this.CNR.Name = "CNR";
			this.CNR.ReadOnly = true;
			this.CNR.Width = 43;
			// 
			// COBJTYPE
			// 
			this.COBJTYPE.HeaderText = "Objekttyp";
			this.COBJTYPE.Name = "COBJTYPE";
			this.COBJTYPE.ReadOnly = true;
			this.COBJTYPE.Width = 77;
			// 
			// CCOL
			// 
			this.CCOL.HeaderText = "Spalte";
			this.CCOL.Name = "CCOL";
			this.CCOL.ReadOnly = true;
			this.CCOL.Width = 62;
			// 
			// COP
			// 
			this.COP.HeaderText = "Operator";
			this.COP.Name = "COP";
			this.COP.ReadOnly = true;
			this.COP.Width = 73;
			// 
			// CVAL
			// 
			this.CVAL.HeaderText = "Wert";
			this.CVAL.Name = "CVAL";
			this.CVAL.ReadOnly = true;
			this.CVAL.Width = 55;
			// 
			// CNAME
			// 
			this.CNAME.HeaderText = "Name";
			this.CNAME.Name = "CNAME";
			this.CNAME.ReadOnly = true;
			this.CNAME.Width = 60;
			// 
			// buttonSearch
			// 
			this.buttonSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonSearch.Image = ((System.Drawing.Image)(resources.GetObject("buttonSearch.Image")));
			this.buttonSearch.Location = new System.Drawing.Point(609, 52);
			this.buttonSearch.Name = "buttonSearch";
			this.buttonSearch.Size = new System.Drawing.Size(75, 25);
			this.buttonSearch.TabIndex = 0;
			this.buttonSearch.Text = "&Suchen";
			this.buttonSearch.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.buttonSearch.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.buttonSearch.UseVisualStyleBackColor = true;
			this.buttonSearch.Click += new System.EventHandler(this.buttonSearch_Click);
			// 
			// labelScope
			// 
			this.labelScope.AutoSize = true;
			this.labelScope.Location = new System.Drawing.Point(9, 9);
			this.labelScope.Name = "labelScope";
			this.labelScope.Size = new System.Drawing.Size(70, 13);
			this.labelScope.TabIndex = 13;
			this.labelScope.Text = "Suchbereich:";
			// 
			// CondReplace
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(696, 448);
			this.Controls.Add(this.labelScope);
			this.Controls.Add(this.buttonSearch);
			this.Controls.Add(this.groupBoxFound);
			this.Controls.Add(this.groupBoxReplace);
			this.Controls.Add(this.buttonAbbruch);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.groupBoxCond);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "CondReplace";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Suchen und Ersetzen in Bedingungen";
			this.Load += new System.EventHandler(this.CondReplace_Load);
			this.Shown += new System.EventHandler(this.CondReplace_Shown);
			this.groupBoxCond.ResumeLayout(false);
			this.groupBoxReplace.ResumeLayout(false);
			this.groupBoxFound.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewFound)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
	}
}
