/*
 * A dialog for editing saved engagement report definitions and generating reports from them. The
 * definitions live in AppConfig.AppCfg.ERepList, which is used from index 1 to ERepAnz; index 0
 * means "no saved report". Two grids split the component catalog ERepComponentList: the left grid
 * holds unused components and the right grid holds the report's components in order, and every row
 * keeps its catalog index in its number cell. Saving and generating both turn the right grid's
 * rows back into component tokens. Load fills every list, reselects the last used report and
 * displays it, and generating runs one EReports pass per selected engagement.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using PRILARIX.RK.Data;

using PRILARIX.RK.Verwaltung;

namespace PRILARIX.RK
{
    public class ERepEdit : Form
    {
        /// <summary>
        /// Position in ERepList of the report found at load for the last used report name, or 0 if
        /// no saved report has that name.
        /// </summary>
        public int CurrentERepNr;
        /// <summary>
        /// Read from index 1 for each engagement to preselect its list entry, so the caller must
        /// fill it with at least rkObjAnz[1] + 1 entries before the form loads.
        /// </summary>
        public bool[] weRequestERep;

        //  --------- Hilfsvariable MDI-Verwaltung ---------
        public bool SwitchTool = false;
        //  ---------

        #region "Windows Form Designer generated code "

        public ERepEdit()
        {

            //This call is required by the Windows Form Designer.
            InitializeComponent();
        }
        //Form overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        //Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button buttonGen;
        private System.Windows.Forms.Button buttonDel;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboBoxOut;
        private System.Windows.Forms.Button buttonAbbruch;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button buttonAb;
        private System.Windows.Forms.Button buttonAuf;
        private System.Windows.Forms.Button buttonRem;
        private System.Windows.Forms.Button buttonAdd;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ListBox listBoxE;
        private System.Windows.Forms.CheckBox checkBoxScope;
        private System.Windows.Forms.Button buttonHelp;
        public combit.ListLabel17.ListLabel ll;
        private System.Windows.Forms.DataGridView dataGridViewL;
        private System.Windows.Forms.DataGridView dataGridViewR;
        private System.Windows.Forms.DataGridViewTextBoxColumn LNR;
        private System.Windows.Forms.DataGridViewTextBoxColumn LNAME;
        private System.Windows.Forms.DataGridViewTextBoxColumn RNR;
        private System.Windows.Forms.DataGridViewTextBoxColumn RNAME;
        private System.Windows.Forms.Label labelRem;
        private System.Windows.Forms.ComboBox comboBoxRem;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox comboBoxCLF;
        private System.Windows.Forms.Button buttonCLF;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.CheckBox checkBoxStdRep;
        private System.Windows.Forms.Button buttonTest;
        private System.Windows.Forms.Button buttonSwitch;

        /// <summary>
        /// Builds the layout and wires the events. buttonAdd and buttonRem start at almost the same
        /// spot and are moved apart by ERepEdit_ResizeEnd. The output, remark and filter combos are
        /// drop-down lists, so their text always comes from their item lists.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PRILARIX.RK.ERepEdit));
            this.label5 = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxOut = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.buttonRem = new System.Windows.Forms.Button();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.listBoxE = new System.Windows.Forms.ListBox();
            this.checkBoxScope = new System.Windows.Forms.CheckBox();
            this.dataGridViewL = new System.Windows.Forms.DataGridView();
            this.LNR = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LNAME = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewR = new System.Windows.Forms.DataGridView();
            this.RNR = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RNAME = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.labelRem = new System.Windows.Forms.Label();
            this.comboBoxRem = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.comboBoxCLF = new System.Windows.Forms.ComboBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.checkBoxStdRep = new System.Windows.Forms.CheckBox();
            this.buttonCLF = new System.Windows.Forms.Button();
            this.buttonGen = new System.Windows.Forms.Button();
            this.buttonDel = new System.Windows.Forms.Button();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonTest = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonAbbruch = new System.Windows.Forms.Button();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.buttonAb = new System.Windows.Forms.Button();
            this.buttonAuf = new System.Windows.Forms.Button();
            this.buttonSwitch = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewL)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewR)).BeginInit();
            this.SuspendLayout();
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = System.Drawing.Color.Blue;
            this.label5.Location = new System.Drawing.Point(21, 21);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(238, 20);
            this.label5.TabIndex = 26;
            this.label5.Text = "Engagementreporterstellung";
            // 
            // comboBox1
            // 
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(75, 86);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(201, 21);
            this.comboBox1.TabIndex = 21;
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            this.comboBox1.TextChanged += new System.EventHandler(this.comboBox1_TextChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(22, 89);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(39, 13);
            this.label4.TabIndex = 20;
            this.label4.Text = "Report";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(22, 45);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(474, 35);
            this.label3.TabIndex = 19;
            this.label3.Text = "Hier können Sie für die ausgewählten Engagements Reports generieren. Die Reportst" +
                "ruktur kann gespeichert und später erneut zur Erstellung von Reports abgerufen " +
                "werden.";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(22, 142);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(49, 13);
            this.label1.TabIndex = 18;
            this.label1.Text = "Ausgabe";
            // 
            // comboBoxOut
            // 
            this.comboBoxOut.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxOut.FormattingEnabled = true;
            this.comboBoxOut.Location = new System.Drawing.Point(75, 139);
            this.comboBoxOut.Name = "comboBoxOut";
            this.comboBoxOut.Size = new System.Drawing.Size(201, 21);
            this.comboBoxOut.TabIndex = 17;
            this.toolTip1.SetToolTip(this.comboBoxOut, "Ausgabeformat des Reports");
            this.comboBoxOut.SelectedIndexChanged += new System.EventHandler(this.comboBoxOut_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(506, 257);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(120, 13);
            this.label2.TabIndex = 34;
            this.label2.Text = "Bestandteil des Berichts";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(22, 260);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(146, 13);
            this.label6.TabIndex = 33;
            this.label6.Text = "nicht Bestandteil des Berichts";
            // 
            // buttonRem
            // 
            this.buttonRem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonRem.Location = new System.Drawing.Point(281, 245);
            this.buttonRem.Name = "buttonRem";
            this.buttonRem.Size = new System.Drawing.Size(88, 25);
            this.buttonRem.TabIndex = 30;
            this.buttonRem.Text = "<< Entfernen";
            this.buttonRem.UseVisualStyleBackColor = true;
            this.buttonRem.Click += new System.EventHandler(this.buttonRem_Click);
            // 
            // buttonAdd
            // 
            this.buttonAdd.Location = new System.Drawing.Point(282, 245);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(88, 25);
            this.buttonAdd.TabIndex = 29;
            this.buttonAdd.Text = "Hinzufügen >>";
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(499, 26);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(183, 13);
            this.label7.TabIndex = 37;
            this.label7.Text = "Diese Engagements berücksichtigen:";
            // 
            // listBoxE
            // 
            this.listBoxE.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listBoxE.FormattingEnabled = true;
            this.listBoxE.HorizontalScrollbar = true;
            this.listBoxE.Location = new System.Drawing.Point(502, 45);
            this.listBoxE.Name = "listBoxE";
            this.listBoxE.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listBoxE.Size = new System.Drawing.Size(124, 160);
            this.listBoxE.TabIndex = 38;
            // 
            // checkBoxScope
            // 
            this.checkBoxScope.AutoSize = true;
            this.checkBoxScope.Location = new System.Drawing.Point(177, 113);
            this.checkBoxScope.Name = "checkBoxScope";
            this.checkBoxScope.Size = new System.Drawing.Size(150, 17);
            this.checkBoxScope.TabIndex = 39;
            this.checkBoxScope.Text = "für alle Benutzer verfügbar";
            this.toolTip1.SetToolTip(this.checkBoxScope, "Diese Reportdefinition für alle Benutzer verfügbar machen (sonst nur für Sie selb" +
                    "st)");
            this.checkBoxScope.UseVisualStyleBackColor = true;
            this.checkBoxScope.CheckedChanged += new System.EventHandler(this.checkBoxScope_CheckedChanged);
            // 
            // dataGridViewL
            // 
            this.dataGridViewL.AllowUserToAddRows = false;
            this.dataGridViewL.AllowUserToDeleteRows = false;
            this.dataGridViewL.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.dataGridViewL.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewL.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.LNR,
            this.LNAME});
            this.dataGridViewL.Location = new System.Drawing.Point(25, 276);
            this.dataGridViewL.Name = "dataGridViewL";
            this.dataGridViewL.RowHeadersVisible = false;
            this.dataGridViewL.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewL.Size = new System.Drawing.Size(345, 126);
            this.dataGridViewL.TabIndex = 41;
            // 
            // LNR
            // 
            this.LNR.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.LNR.DefaultCellStyle = dataGridViewCellStyle1;
            this.LNR.HeaderText = "Nr";
            this.LNR.Name = "LNR";
            this.LNR.ReadOnly = true;
            this.LNR.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.LNR.Width = 5;
            // 
            // LNAME
            // 
            this.LNAME.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.LNAME.HeaderText = "Komponente";
            this.LNAME.Name = "LNAME";
            this.LNAME.ReadOnly = true;
            this.LNAME.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // dataGridViewR
            // 
            this.dataGridViewR.AllowUserToAddRows = false;
            this.dataGridViewR.AllowUserToDeleteRows = false;
            this.dataGridViewR.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewR.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewR.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.RNR,
            this.RNAME});
            this.dataGridViewR.Location = new System.Drawing.Point(281, 276);
            this.dataGridViewR.Name = "dataGridViewR";
            this.dataGridViewR.RowHeadersVisible = false;
            this.dataGridViewR.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewR.Size = new System.Drawing.Size(345, 126);
            this.dataGridViewR.TabIndex = 42;
            // 
            // RNR
            // 
            this.RNR.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.RNR.DefaultCellStyle = dataGridViewCellStyle2;
            this.RNR.HeaderText = "Nr";
            this.RNR.Name = "RNR";
            this.RNR.ReadOnly = true;
            this.RNR.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.RNR.Width = 5;
            // 
            // RNAME
            // 
            this.RNAME.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.RNAME.HeaderText = "Komponente";
            this.RNAME.Name = "RNAME";
            this.RNAME.ReadOnly = true;
            this.RNAME.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // labelRem
            // 
            this.labelRem.AutoSize = true;
            this.labelRem.Location = new System.Drawing.Point(22, 212);
            this.labelRem.Name = "labelRem";
            this.labelRem.Size = new System.Drawing.Size(73, 13);
            this.labelRem.TabIndex = 43;
            this.labelRem.Text = "Erläuterungen";
            // 
            // comboBoxRem
            // 
            this.comboBoxRem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxRem.FormattingEnabled = true;
            this.comboBoxRem.Location = new System.Drawing.Point(109, 209);
            this.comboBoxRem.Name = "comboBoxRem";
            this.comboBoxRem.Size = new System.Drawing.Size(165, 21);
            this.comboBoxRem.TabIndex = 44;
            this.toolTip1.SetToolTip(this.comboBoxRem, "Regelt, ob die Lang- oder Kurzform der Erläuterungstexte im Report erscheint");
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(22, 176);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(81, 13);
            this.label8.TabIndex = 45;
            this.label8.Text = "Checklistenfilter";
            // 
            // comboBoxCLF
            // 
            this.comboBoxCLF.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCLF.FormattingEnabled = true;
            this.comboBoxCLF.Location = new System.Drawing.Point(111, 173);
            this.comboBoxCLF.Name = "comboBoxCLF";
            this.comboBoxCLF.Size = new System.Drawing.Size(165, 21);
            this.comboBoxCLF.TabIndex = 46;
            this.toolTip1.SetToolTip(this.comboBoxCLF, "Checklistenfilter regeln, welche Checklistenfragen in Reports grundsätzlich verbor" +
                    "gen werden");
            // 
            // checkBoxStdRep
            // 
            this.checkBoxStdRep.AutoSize = true;
            this.checkBoxStdRep.Location = new System.Drawing.Point(75, 113);
            this.checkBoxStdRep.Name = "checkBoxStdRep";
            this.checkBoxStdRep.Size = new System.Drawing.Size(96, 17);
            this.checkBoxStdRep.TabIndex = 48;
            this.checkBoxStdRep.Text = "Standardreport";
            this.toolTip1.SetToolTip(this.checkBoxStdRep, "Der Report ist ein Standardreport und kann daher nur von Benutzern mit der entspr" +
                    "echenden Kompetenz geändert werden");
            this.checkBoxStdRep.UseVisualStyleBackColor = true;
            this.checkBoxStdRep.CheckedChanged += new System.EventHandler(this.checkBoxStdRep_CheckedChanged);
            // 
            // buttonCLF
            // 
            this.buttonCLF.Image = ((System.Drawing.Image)(resources.GetObject("buttonCLF.Image")));
            this.buttonCLF.Location = new System.Drawing.Point(292, 170);
            this.buttonCLF.Name = "buttonCLF";
            this.buttonCLF.Size = new System.Drawing.Size(88, 25);
            this.buttonCLF.TabIndex = 47;
            this.buttonCLF.Text = "Editieren";
            this.buttonCLF.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonCLF.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.toolTip1.SetToolTip(this.buttonCLF, "Checklistenfilter editieren");
            this.buttonCLF.UseVisualStyleBackColor = true;
            this.buttonCLF.Click += new System.EventHandler(this.buttonCLF_Click);
            // 
            // buttonGen
            // 
            this.buttonGen.Image = ((System.Drawing.Image)(resources.GetObject("buttonGen.Image")));
            this.buttonGen.Location = new System.Drawing.Point(292, 136);
            this.buttonGen.Name = "buttonGen";
            this.buttonGen.Size = new System.Drawing.Size(88, 25);
            this.buttonGen.TabIndex = 25;
            this.buttonGen.Text = "Erstellen";
            this.buttonGen.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonGen.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.toolTip1.SetToolTip(this.buttonGen, "Report erzeugen");
            this.buttonGen.UseVisualStyleBackColor = true;
            this.buttonGen.Click += new System.EventHandler(this.buttonGen_Click);
            // 
            // buttonDel
            // 
            this.buttonDel.Image = ((System.Drawing.Image)(resources.GetObject("buttonDel.Image")));
            this.buttonDel.Location = new System.Drawing.Point(390, 83);
            this.buttonDel.Name = "buttonDel";
            this.buttonDel.Size = new System.Drawing.Size(88, 25);
            this.buttonDel.TabIndex = 24;
            this.buttonDel.Text = "Löschen";
            this.buttonDel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonDel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.toolTip1.SetToolTip(this.buttonDel, "Reportdefinition löschen");
            this.buttonDel.UseVisualStyleBackColor = true;
            this.buttonDel.Click += new System.EventHandler(this.buttonDel_Click);
            // 
            // buttonSave
            // 
            this.buttonSave.Image = ((System.Drawing.Image)(resources.GetObject("buttonSave.Image")));
            this.buttonSave.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonSave.Location = new System.Drawing.Point(292, 83);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(88, 25);
            this.buttonSave.TabIndex = 22;
            this.buttonSave.Text = "Speichern";
            this.buttonSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.toolTip1.SetToolTip(this.buttonSave, "Report mit diesen Einstellungen speichern");
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonTest
            // 
            this.buttonTest.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonTest.Location = new System.Drawing.Point(390, 428);
            this.buttonTest.Name = "buttonTest";
            this.buttonTest.Size = new System.Drawing.Size(75, 23);
            this.buttonTest.TabIndex = 49;
            this.buttonTest.Text = "Test";
            this.buttonTest.UseVisualStyleBackColor = true;
            this.buttonTest.Visible = false;
            this.buttonTest.Click += new System.EventHandler(this.buttonTest_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.Image = global::PRILARIX.RK.Properties.Resources.ok2;
            this.buttonOK.Location = new System.Drawing.Point(509, 426);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 25);
            this.buttonOK.TabIndex = 27;
            this.buttonOK.Text = "OK";
            this.buttonOK.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonOK.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonAbbruch
            // 
            this.buttonAbbruch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonAbbruch.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonAbbruch.Image = global::PRILARIX.RK.Properties.Resources.cancel2;
            this.buttonAbbruch.Location = new System.Drawing.Point(604, 426);
            this.buttonAbbruch.Name = "buttonAbbruch";
            this.buttonAbbruch.Size = new System.Drawing.Size(75, 25);
            this.buttonAbbruch.TabIndex = 28;
            this.buttonAbbruch.Text = "Abbruch";
            this.buttonAbbruch.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonAbbruch.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonAbbruch.UseVisualStyleBackColor = true;
            this.buttonAbbruch.Click += new System.EventHandler(this.buttonAbbruch_Click);
            // 
            // buttonHelp
            // 
            this.buttonHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonHelp.Image = ((System.Drawing.Image)(resources.GetObject("buttonHelp.Image")));
            this.buttonHelp.Location = new System.Drawing.Point(683, 1);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(25, 25);
            this.buttonHelp.TabIndex = 40;
            this.buttonHelp.UseVisualStyleBackColor = true;
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            // 
            // buttonAb
            // 
            this.buttonAb.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonAb.Image = ((System.Drawing.Image)(resources.GetObject("buttonAb.Image")));
            this.buttonAb.Location = new System.Drawing.Point(632, 327);
            this.buttonAb.Name = "buttonAb";
            this.buttonAb.Size = new System.Drawing.Size(47, 25);
            this.buttonAb.TabIndex = 32;
            this.buttonAb.Text = "Ab";
            this.buttonAb.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonAb.UseVisualStyleBackColor = true;
            this.buttonAb.Click += new System.EventHandler(this.buttonAb_Click);
            // 
            // buttonAuf
            // 
            this.buttonAuf.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonAuf.Image = ((System.Drawing.Image)(resources.GetObject("buttonAuf.Image")));
            this.buttonAuf.Location = new System.Drawing.Point(632, 296);
            this.buttonAuf.Name = "buttonAuf";
            this.buttonAuf.Size = new System.Drawing.Size(47, 25);
            this.buttonAuf.TabIndex = 31;
            this.buttonAuf.Text = "Auf";
            this.buttonAuf.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonAuf.UseVisualStyleBackColor = true;
            this.buttonAuf.Click += new System.EventHandler(this.buttonAuf_Click);
            // 
            // buttonSwitch
            // 
            this.buttonSwitch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonSwitch.Image = ((System.Drawing.Image)(resources.GetObject("buttonSwitch.Image")));
            this.buttonSwitch.Location = new System.Drawing.Point(25, 426);
            this.buttonSwitch.Name = "buttonSwitch";
            this.buttonSwitch.Size = new System.Drawing.Size(202, 25);
            this.buttonSwitch.TabIndex = 50;
            this.buttonSwitch.Text = "zum Reportdesigner wechseln";
            this.buttonSwitch.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonSwitch.UseVisualStyleBackColor = true;
            this.buttonSwitch.Click += new System.EventHandler(this.buttonSwitch_Click);
            // 
            // ERepEdit
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonAbbruch;
            this.ClientSize = new System.Drawing.Size(708, 477);
            this.Controls.Add(this.buttonSwitch);
            this.Controls.Add(this.buttonTest);
            this.Controls.Add(this.checkBoxStdRep);
            this.Controls.Add(this.buttonCLF);
            this.Controls.Add(this.comboBoxCLF);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.comboBoxRem);
            this.Controls.Add(this.labelRem);
            this.Controls.Add(this.dataGridViewR);
            this.Controls.Add(this.dataGridViewL);
            this.Controls.Add(this.buttonHelp);
            this.Controls.Add(this.checkBoxScope);
            this.Controls.Add(this.listBoxE);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.buttonAb);
            this.Controls.Add(this.buttonAuf);
            this.Controls.Add(this.buttonRem);
            this.Controls.Add(this.buttonAdd);
            this.Controls.Add(this.buttonAbbruch);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.buttonGen);
            this.Controls.Add(this.buttonDel);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.comboBox1);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.comboBoxOut);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "ERepEdit";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Engagementreportgenerator";
            this.Load += new System.EventHandler(this.ERepEdit_Load);
            this.Shown += new System.EventHandler(this.ERepEdit_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ERepEdit_KeyDown);
            this.ResizeEnd += new System.EventHandler(this.ERepEdit_ResizeEnd);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewL)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewR)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Generates with the current settings and then closes. The form closes even when
        /// CreateERep stops early, for an empty report or a cancelled folder dialog.
        /// </summary>
        private void buttonOK_Click(System.Object sender, System.EventArgs e)
        {
            CreateERep();
            Close();
        }

        private void buttonAbbruch_Click(System.Object sender, System.EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// FillERepEdit must run first so the name combo and the other lists have items before a
        /// report is picked. If the last name is unknown, DisplayERep(0) puts the whole catalog in
        /// the left grid.
        /// </summary>
        private void ERepEdit_Load(System.Object sender, System.EventArgs e)
        {
            FillERepEdit();
            CurrentERepNr = GetERepByname(AppConfig.AppCfg.LastERepName);
            if (CurrentERepNr != 0) comboBox1.Text = AppConfig.AppCfg.ERepList[CurrentERepNr].Name;
            DisplayERep(CurrentERepNr);
            SetButtonStates();
        }
        /// <summary>
        /// Saving and deleting need a name and, for a standard report, the STDEREP permission. For
        /// example, a named report with the standard box checked and no permission disables both.
        /// Generating needs an output entry, because CreateERep reads the target number from that
        /// entry's text.
        /// </summary>
        private void SetButtonStates()
        // aktiviert/deaktiviert die Buttons
        {
            buttonSave.Enabled = buttonDel.Enabled = comboBox1.Text != "" && (!checkBoxStdRep.Checked || AppConfig.AppCfg.CheckPerm("STDEREP"));
            buttonGen.Enabled = !(comboBoxOut.SelectedIndex == -1);
        }
        /// <summary>
        /// Rebuilds every list from the current configuration. It also resets the output target,
        /// the checklist filter, the remark form and the engagement selection to their stored or
        /// default values.
        /// </summary>
        public void FillERepEdit()
        // füllt ERepEdit-Form
        {
            AppEntry[] e;

            comboBox1.Items.Clear();
            // Combo position f - 1 holds report f, because the list is 1-based.
            for (int f = 1; f <= AppConfig.AppCfg.ERepAnz; f++) comboBox1.Items.Add(AppConfig.AppCfg.ERepList[f].Name);
            checkBoxStdRep.Enabled = AppConfig.AppCfg.CheckPerm("STDEREP");

            // Combobox für Ausgabe füllen
            comboBoxOut.Items.Clear();
            // Items are numbered from 1 as "n - name", and CreateERep reads the export target back
            // from the first character of that text.
            for (int f = 0; f < Context.RunContext.ExpTargetList.Length; f++) comboBoxOut.Items.Add(f + 1 + " - " + Context.RunContext.ExpTargetList[f]);
            // LastExportTarget is stored 1-based. A stored 2 selects index 1, and 0 or any value
            // above the item count leaves the combo empty.
            if (AppConfig.AppCfg.LastExportTarget > 0 && AppConfig.AppCfg.LastExportTarget <= comboBoxOut.Items.Count) comboBoxOut.SelectedIndex = AppConfig.AppCfg.LastExportTarget - 1;

            // Combobox für CLF füllen
            rkData.rkDaten.ReadCheckListFilters();
            comboBoxCLF.Items.Clear();
            // The loop runs from 0 to ChkFilterAnz inclusive, so it adds ChkFilterAnz + 1 entries.
            // Each combo index equals the index into ChkFilterList, which CreateERep passes on as
            // clfNr.
            for (int f = 0; f <= rkData.rkDaten.ChkFilterAnz; f++) comboBoxCLF.Items.Add(rkData.rkDaten.ChkFilterList[f].Name);
            comboBoxCLF.SelectedIndex = 0;

            // Combobox für Erläuterungen füllen
            comboBoxRem.Items.Clear();
            // The option numbers match RemForm, which is SelectedIndex + 1, so "2 - in Kurzform"
            // at index 1 is stored as RemForm 2.
            comboBoxRem.Items.Add("1 - in Langform");
            comboBoxRem.Items.Add("2 - in Kurzform");
            comboBoxRem.Items.Add("3 - Lang- und Kurzform");
            comboBoxRem.SelectedIndex = 0;
            e = AppConfig.AppCfg.GetEntry("UserSettings", "ChkRemCols");
            // The remark controls are shown only if the ChkRemCols setting contains "alle".
            // Without that entry they keep their current visibility.
            if (e.Length != 0) labelRem.Visible = comboBoxRem.Visible = e[0].Value.IndexOf("alle") != -1;

            // Listbox Engagements füllen
            listBoxE.Items.Clear();
            for (int f = 1; f <= rkData.rkDaten.rkObjAnz[1]; f++)
            {
                // List index f - 1 stands for engagement f in rkObjList[1], and CreateERep relies
                // on this by passing index + 1 as weNr.
                listBoxE.Items.Add(rkData.rkDaten.rkObjList[1][f].DisplayName);
                listBoxE.SetSelected(f - 1, weRequestERep[f]);
            }
        }
        /// <summary>
        /// Linear search that returns the first exact, case-sensitive name match. It returns 0 when
        /// no report matches, which callers treat as "not saved".
        /// </summary>
        public int GetERepByname(string erName)
        // liefert die Position in rkData.erepList zu einem bestimmten Report
        {
            for (int f = 1; f <= AppConfig.AppCfg.ERepAnz; f++)
            {
                if (AppConfig.AppCfg.ERepList[f].Name == erName) return f;
            }
            return 0;
        }
        public void DisplayERep(int erNr)
        // Zeigt einen ausgewählten Report an
        {
            try
            {
                // RemForm is 1-based. Any exception from this lookup or from an out-of-range index
                // is swallowed, and the remark combo then keeps its previous selection.
                comboBoxRem.SelectedIndex = AppConfig.AppCfg.ERepList[erNr].RemForm - 1;
            }
            catch
            {
            }
            // Both grids are rebuilt from scratch. Leftover rows would otherwise mix the
            // components of two reports.
            dataGridViewL.Rows.Clear();
            dataGridViewR.Rows.Clear();
            // dataGridViewL (verfügbare Komponenten) auffüllen
            if (erNr == 0)
            {
                // No saved report, so every catalog entry goes to the left grid in catalog order,
                // and the LNR cell holds the catalog index. The standard and scope boxes are not
                // reset in this branch.
                for (int f = 0; f < AppConfig.AppCfg.ERepComponentAnz; f++)
                {
                    dataGridViewL.Rows.Add(1);
                    dataGridViewL.Rows[f].Cells["LNR"].Value = f;
                    dataGridViewL.Rows[f].Cells["LNAME"].Value = AppConfig.AppCfg.ERepComponentList[f].DisplayName;
                    SetButtonStates();
                }
            }
            // dataGridViewR (aktive Komponenten) auffüllen
            else
            {
                this.checkBoxStdRep.Checked = AppConfig.AppCfg.ERepList[erNr].Standard;
                this.checkBoxScope.Checked = AppConfig.AppCfg.ERepList[erNr].Global;
                bool[] compflags = new bool[AppConfig.AppCfg.ERepComponentAnz];
                // Walks the stored tokens in report order and looks each one up in the catalog. A
                // token with no catalog match adds no row, and a token that matches several
                // catalog entries adds one row per match.
                for (int f = 0; f < AppConfig.AppCfg.ERepList[erNr].ComponentAnz; f++)
                {
                    for (int g = 0; g < AppConfig.AppCfg.ERepComponentAnz; g++)
                    {
                        if (AppConfig.AppCfg.ERepList[erNr].ComponentList[f] == AppConfig.AppCfg.ERepComponentList[g].Token)
                        {
                            compflags[g] = true;
                            dataGridViewR.Rows.Add(1);
                            dataGridViewR.Rows[dataGridViewR.Rows.Count - 1].Cells["RNR"].Value = g;
                            dataGridViewR.Rows[dataGridViewR.Rows.Count - 1].Cells["RNAME"].Value = AppConfig.AppCfg.ERepComponentList[g].DisplayName;
                        }
                    }
                }
                // Whatever compflags did not mark stays in the left grid, in catalog order.
                for (int f = 0; f < AppConfig.AppCfg.ERepComponentAnz; f++)
                {
                    if (!compflags[f])
                    {
                        dataGridViewL.Rows.Add(1);
                        dataGridViewL.Rows[dataGridViewL.Rows.Count - 1].Cells["LNR"].Value = f;
                        dataGridViewL.Rows[dataGridViewL.Rows.Count - 1].Cells["LNAME"].Value = AppConfig.AppCfg.ERepComponentList[f].DisplayName;
                    }
                }
            }
        }

        private void ERepEdit_Resize(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Splits the width between the two grids. At Width 825, each grid is (825 - 135) / 2 = 345
        /// wide and the right grid starts at 25 + 345 + 20 = 390. The Add button is aligned to the
        /// left grid's right edge and the Remove button to the right grid's left edge.
        /// </summary>
        private void ERepEdit_ResizeEnd(object sender, System.EventArgs e)
        {
            Debug.Print(this.Name + "  " + this.Width.ToString());
            dataGridViewL.Width = (Width - 135) / 2;
            dataGridViewR.Left = dataGridViewL.Left + dataGridViewL.Width + 20;
            dataGridViewR.Width = dataGridViewL.Width;
            buttonAdd.Left = dataGridViewL.Left + dataGridViewL.Width - buttonAdd.Width;
            buttonRem.Left = dataGridViewR.Left;
        }

        private void comboBox1_TextChanged(System.Object sender, System.EventArgs e)
        {
            SetButtonStates();
        }

        /// <summary>
        /// Global definitions are read again through ReadGlobalEREP before display, so the grids
        /// show the shared definition rather than the copy in memory.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {
            SetButtonStates();
            int ctrER = GetERepByname(comboBox1.Text);
            if (AppConfig.AppCfg.ERepList[ctrER].Global) AppConfig.AppCfg.ReadGlobalEREP(ctrER);
            DisplayERep(ctrER);
        }

        private void buttonSave_Click(System.Object sender, System.EventArgs e)
        // Report speichern
        {
            //  wenn Reportname unbekannt -> neuer Report
            int ctrEREP = GetERepByname(comboBox1.Text);
            // An unknown name is appended after the last report. With three reports, the new one
            // goes into slot 4 and ERepAnz becomes 4.
            if (ctrEREP == 0)
            {
                ctrEREP = ++AppConfig.AppCfg.ERepAnz;
                AppConfig.AppCfg.ERepList[ctrEREP] = new EngagementReport(this.comboBox1.Text);
            }
            AppConfig.AppCfg.ERepList[ctrEREP].RemForm = this.comboBoxRem.SelectedIndex + 1;
            AppConfig.AppCfg.ERepList[ctrEREP].Standard = this.checkBoxStdRep.Checked;
            AppConfig.AppCfg.ERepList[ctrEREP].Global = this.checkBoxScope.Checked;
            AppConfig.AppCfg.ERepList[ctrEREP].ComponentAnz = this.dataGridViewR.Rows.Count;
            AppConfig.AppCfg.ERepList[ctrEREP].ComponentList = new string[AppConfig.AppCfg.ERepList[ctrEREP].ComponentAnz];
            // Each right-grid row's catalog index is turned back into its token, so the saved
            // component order is the displayed order.
            for (int f = 0; f < this.dataGridViewR.Rows.Count; f++)
            {
                int ctrERC = Context.RunContext.String2Int(this.dataGridViewR.Rows[f].Cells["RNR"].Value.ToString());
                string ucname = AppConfig.AppCfg.ERepComponentList[ctrERC].Token;
                AppConfig.AppCfg.ERepList[ctrEREP].ComponentList[f] = ucname;
            }
            // A global definition is written only through WriteGlobalEREP and any other definition
            // through WriteREP.
            if (this.checkBoxScope.Checked) AppConfig.AppCfg.WriteGlobalEREP(ctrEREP);
            else AppConfig.AppCfg.WriteREP();
            // Refilling also resets the output target, the checklist filter and the engagement
            // selection, so the output has to be chosen again before generating.
            FillERepEdit();
            DisplayERep(ctrEREP);
            SetButtonStates();
        }

        private void buttonLoad_Click(System.Object sender, System.EventArgs e)
        //  Report holen
        {
            int ctrEREP = GetERepByname(comboBox1.Text);
            DisplayERep(ctrEREP);
        }

        /// <summary>
        /// Only a Yes answer deletes; No and Cancel leave everything unchanged.
        /// </summary>
        private void buttonDel_Click(System.Object sender, System.EventArgs e)
        //  Report löschen
        {
            int ctrEREP = GetERepByname(comboBox1.Text);
            if (ctrEREP > 0)
            {
                DialogResult result;
                result = MessageBox.Show("Engagementreport '" + AppConfig.AppCfg.ERepList[ctrEREP].Name + "' löschen?", "Reportdefinition löschen", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (result == DialogResult.Yes)
                {
                    if (AppConfig.AppCfg.ERepList[ctrEREP].Global)
                    {
                        // A global report also has a shared file, named "ger_" plus the purged
                        // report name plus ".rep", in the Benutzerdaten folder under WorkVz.
                        // File.Delete does not throw when that file is missing.
                        string sharedir = Path.Combine(Context.RunContext.WorkVz, "Benutzerdaten");
                        string fName = rkData.rkDaten.PurgeFileName(AppConfig.AppCfg.ERepList[ctrEREP].Name);
                        fName = Path.Combine(sharedir, "ger_" + fName + ".rep");
                        File.Delete(fName);
                    }
                    // Closes the gap by shifting the later slots down. Deleting slot 2 of 4 moves
                    // slots 3 and 4 to 2 and 3, and ERepAnz becomes 3.
                    for (int f = ctrEREP; f < AppConfig.AppCfg.ERepAnz; f++) AppConfig.AppCfg.ERepList[f] = AppConfig.AppCfg.ERepList[f + 1];
                    AppConfig.AppCfg.ERepAnz--;
                    AppConfig.AppCfg.WriteREP();
                    FillERepEdit();
                    // Clearing the name after the refill leaves no report selected, and
                    // DisplayERep(0) puts the whole catalog back in the left grid.
                    comboBox1.Text = "";
                    DisplayERep(0);
                }
            }
        }

        /// <summary>
        /// Copies each selected left-grid row, catalog index included, to the end of the right grid
        /// and marks its index in xcomp. The marked rows are then removed from the bottom up, so
        /// earlier indices stay valid while removing.
        /// </summary>
        private void buttonAdd_Click(System.Object sender, System.EventArgs e)
        // Komponente auf den Report legen
        {
            if (dataGridViewL.SelectedRows.Count == 0) return;
            bool[] xcomp = new bool[dataGridViewL.Rows.Count];
            for (int f = dataGridViewL.SelectedRows.Count - 1; f >= 0; f--)
            {
                xcomp[dataGridViewL.SelectedRows[f].Index] = true;
                dataGridViewR.Rows.Add(1);
                for (int g = 0; g < dataGridViewL.Columns.Count; g++) dataGridViewR.Rows[dataGridViewR.Rows.Count - 1].Cells[g].Value = dataGridViewL.SelectedRows[f].Cells[g].Value;
            }
            for (int f = dataGridViewL.Rows.Count - 1; f >= 0; f--)
            {
                if (xcomp[f]) dataGridViewL.Rows.RemoveAt(f);
            }
        }

        /// <summary>
        /// Mirrors buttonAdd_Click in the other direction. Afterwards the left grid is sorted by
        /// the integer catalog indices in LNR, which restores catalog order after rows have been
        /// appended.
        /// </summary>
        private void buttonRem_Click(System.Object sender, System.EventArgs e)
        // Komponente vom Report nehmen
        {
            if (dataGridViewR.SelectedRows.Count == 0) return;
            bool[] xcomp = new bool[dataGridViewR.Rows.Count];
            for (int f = 0; f < dataGridViewR.SelectedRows.Count; f++)
            {
                xcomp[dataGridViewR.SelectedRows[f].Index] = true;
                dataGridViewL.Rows.Add(1);
                for (int g = dataGridViewR.Columns.Count - 1; g >= 0; g--) dataGridViewL.Rows[dataGridViewL.Rows.Count - 1].Cells[g].Value = dataGridViewR.SelectedRows[f].Cells[g].Value;
            }
            for (int f = dataGridViewR.Rows.Count - 1; f >= 0; f--)
            {
                if (xcomp[f]) dataGridViewR.Rows.RemoveAt(f);
            }
            dataGridViewL.Sort(this.dataGridViewL.Columns["LNR"], System.ComponentModel.ListSortDirection.Ascending);
        }

        /// <summary>
        /// Walks from the top and moves each selected row that sits below an unselected row up one
        /// place, by swapping cell values through xRow and moving the selection with them. With
        /// rows 2 and 3 selected, row 2 swaps with row 1, then row 3 swaps with the now unselected
        /// row 2, so the block shifts up by one. A block that already starts at row 0 does not
        /// move.
        /// </summary>
        private void buttonAuf_Click(System.Object sender, System.EventArgs e)
        // eine Komponente im Report aufwärts schieben
        {
            for (int f = 1; f < dataGridViewR.Rows.Count; f++)
            {
                if (dataGridViewR.Rows[f].Selected && !dataGridViewR.Rows[f - 1].Selected)
                {
                    DataGridViewRow xRow = (DataGridViewRow)dataGridViewR.Rows[f - 1].Clone();
                    for (int g = 0; g < dataGridViewR.Columns.Count; g++)
                    {
                        xRow.Cells[g].Value = dataGridViewR.Rows[f - 1].Cells[g].Value;
                        dataGridViewR.Rows[f - 1].Cells[g].Value = dataGridViewR.Rows[f].Cells[g].Value;
                        dataGridViewR.Rows[f].Cells[g].Value = xRow.Cells[g].Value;
                    }
                    dataGridViewR.Rows[f - 1].Selected = true;
                    dataGridViewR.Rows[f].Selected = false;
                }
            }
        }

        /// <summary>
        /// Mirror image of buttonAuf_Click. It walks from the bottom so that a block of selected
        /// rows shifts down by one, and a block that ends at the last row does not move.
        /// </summary>
        private void buttonAb_Click(System.Object sender, System.EventArgs e)
        // eine Komponente im Report abwärts schieben
        {
            for (int f = dataGridViewR.Rows.Count - 2; f >= 0; f--)
            {
                if (dataGridViewR.Rows[f].Selected && !dataGridViewR.Rows[f + 1].Selected)
                {
                    DataGridViewRow xRow = (DataGridViewRow)this.dataGridViewR.Rows[f + 1].Clone();
                    for (int g = 0; g < dataGridViewR.Columns.Count; g++)
                    {
                        xRow.Cells[g].Value = dataGridViewR.Rows[f + 1].Cells[g].Value;
                        dataGridViewR.Rows[f + 1].Cells[g].Value = dataGridViewR.Rows[f].Cells[g].Value;
                        dataGridViewR.Rows[f].Cells[g].Value = xRow.Cells[g].Value;
                    }
                    dataGridViewR.Rows[f + 1].Selected = true;
                    dataGridViewR.Rows[f].Selected = false;
                }
            }
        }

        private void comboBoxOut_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {
            SetButtonStates();
        }

        private void buttonGen_Click(System.Object sender, System.EventArgs e)
        // erstellt Report
        {
            CreateERep();
        }
        /// <summary>
        /// Turns the right grid into a temporary report definition and runs EReports once per
        /// selected engagement. A report with no components is refused with a message and nothing
        /// is generated.
        /// </summary>
        public void CreateERep()
        // erstellt Report
        {
            FolderBrowserDialog dlgFolder;
            if (dataGridViewR.Rows.Count == 0)
            {
                MessageBox.Show("Der Bericht enthält keine Bestandteile.", "Leerer Bericht", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            else
            {
                EReports epp = new EReports();
                // Only the first character of the output text is read, so "3 - ..." gives target
                // 3.
                epp.ExportTarget = Context.RunContext.String2Int(comboBoxOut.Text.Substring(0, 1));
                epp.genERep = new EngagementReport("Engagementreport");
                epp.EReportDisplayName = comboBox1.Text;
                epp.RemForm = comboBoxRem.SelectedIndex + 1;
                epp.genERep.ComponentAnz = dataGridViewR.Rows.Count;
                epp.genERep.ComponentList = new string[epp.genERep.ComponentAnz];
                for (int f = 0; f < dataGridViewR.Rows.Count; f++)
                {
                    int ctrERC = Context.RunContext.String2Int(dataGridViewR.Rows[f].Cells["RNR"].Value.ToString());
                    string ucname = AppConfig.AppCfg.ERepComponentList[ctrERC].Token;
                    epp.genERep.ComponentList[f] = ucname;
                }
                // The starting folder is the StdRepDir setting, or the startup path if it is not
                // set, and generating stops if that folder cannot be ensured.
                string sDir = AppConfig.AppCfg.GetSingleEntry("UserSettings", "StdRepDir", true, true, true, Application.StartupPath);
                if (!Context.RunContext.EnsureDirExists(sDir, false)) return;
                string msg = "Engagementreports erstellt";
                dlgFolder = new FolderBrowserDialog();
                dlgFolder.RootFolder = ApplicationData.AppData.StdDlgRootFolder;
                dlgFolder.Description = "Engagementreports speichern";
                dlgFolder.SelectedPath = sDir;
                dlgFolder.ShowNewFolderButton = true;
                // Only targets 2 and 3 ask for a folder. Every other target keeps SelectedPath at
                // the StdRepDir value set above.
                if (epp.ExportTarget == 2 || epp.ExportTarget == 3)
                {
                    DialogResult dialogResult = dlgFolder.ShowDialog();
                    if (dialogResult != DialogResult.OK) return;
                    msg += " (" + dlgFolder.SelectedPath + ")";
                }
                epp.SaveRepDir = dlgFolder.SelectedPath;
                epp.clfNr = comboBoxCLF.SelectedIndex;
                string repfiles = "";
                for (int xe = 0; xe < listBoxE.Items.Count; xe++)
                {
                    if (listBoxE.GetSelected(xe) == true)
                    {
                        epp.weNr = xe + 1;
                        bool worked = epp.GenerateEReport();
                        // Created file names are collected with "|" separators. Two reports give
                        // "a|b|", and splitting with RemoveEmptyEntries turns that into [a, b] for
                        // the preview.
                        repfiles += epp.ReportFileCreated + "|";
                        msg += "\n  " + rkData.rkDaten.rkObjList[1][xe + 1].DisplayName + "..." + (worked ? "ok" : "fehlgeschlagen");
                    }
                }
                // For target 3 the summary also offers a preview of the created files in
                // ERepManager.
                if (epp.ExportTarget == 3)
                {
                    DialogResult result = MessageBox.Show(msg + "\nReportvorschau öffnen?", "Engagementreports erstellt", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                    if (result == DialogResult.Yes)
                    {
                        ERepManager erepman = new ERepManager();
                        erepman.RepFilePath = repfiles.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
                        erepman.ShowDialog(this);
                    }
                }
                else MessageBox.Show(msg, "Engagementreports erstellt", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // The report name is remembered only if it belongs to a saved definition, while
                // the export target is always remembered.
                if (GetERepByname(comboBox1.Text) != 0) AppConfig.AppCfg.LastERepName = comboBox1.Text;
                AppConfig.AppCfg.LastExportTarget = epp.ExportTarget;
            }
        }

        /// <summary>
        /// Acts only on a saved report whose flag really changes. DisplayERep sets this box when
        /// showing a report, and that only repeats the stored value, which this comparison ignores.
        /// Checking writes the shared file and the configuration. Unchecking rewrites the
        /// configuration and deletes the shared file.
        /// </summary>
        private void checkBoxScope_CheckedChanged(object sender, System.EventArgs e)
        // ändert Berechtigung
        {
            int ctrEREP = GetERepByname(this.comboBox1.Text);
            if (ctrEREP != 0)
            {
                if (AppConfig.AppCfg.ERepList[ctrEREP].Global != checkBoxScope.Checked)
                {
                    AppConfig.AppCfg.ERepList[ctrEREP].Global = checkBoxScope.Checked;
                    if (checkBoxScope.Checked)
                    {
                        AppConfig.AppCfg.WriteGlobalEREP(ctrEREP);
                        AppConfig.AppCfg.WriteREP();
                    }
                    else
                    {
                        AppConfig.AppCfg.WriteREP();
                        string sharedir = Path.Combine(Context.RunContext.WorkVz, "Benutzerdaten");
                        string fName = rkData.rkDaten.PurgeFileName(AppConfig.AppCfg.ERepList[ctrEREP].Name);
                        fName = Path.Combine(sharedir, "ger_" + fName + ".rep");
                        File.Delete(fName);
                    }
                }
            }
        }

        private void buttonHelp_Click(System.Object sender, System.EventArgs e)
        // Hilfe anzeigen
        {
            AppConfig.AppCfg.ShowTutorial("ERep", "Engagementreports erstellen", false);
        }

        private void ERepEdit_Shown(System.Object sender, System.EventArgs e)
        // setzt Größe etc.
        {
            // Sets the window size. ERepEdit_ResizeEnd then lays out the grids and their buttons
            // for that size.
            WinData.MDIData.SetWinSize(this, 825, 637);
            // The column grids and their buttons are laid out for the set size, as after a resize by the user.
            ERepEdit_ResizeEnd(this, e);
            // Records this dialog as the last used report tool and shows the tutorial, passing
            // true, as it opens.
            AppConfig.AppCfg.LastERepTool = 1;
            AppConfig.AppCfg.ShowTutorial("ERep", "Engagementreports erstellen", true);
        }

        private void ERepEdit_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // KeyPreview is on, so F1 opens help from any control on the form.
            if (e.KeyCode == Keys.F1) AppConfig.AppCfg.ShowTutorial("ERep", "Engagementreports erstellen", false);
        }

        private void buttonCLF_Click(object sender, EventArgs e)
        // Checklistenfilter editieren
        {
            // The filter editor starts on the currently selected filter, and its clfSelected
            // afterwards names the filter to reselect.
            ChkListFilterEdit chkfedit = new ChkListFilterEdit();
            chkfedit.clfSelected = rkData.rkDaten.ChkFilterList[comboBoxCLF.SelectedIndex].Name;
            chkfedit.ShowDialog(this);
            // The combo is rebuilt from ChkFilterList and the chosen filter is reselected by name.
            // Clearing the items sets SelectedIndex to -1, so if that name no longer exists the
            // check below falls back to entry 0.
            comboBoxCLF.Items.Clear();
            for (int f = 0; f <= rkData.rkDaten.ChkFilterAnz; f++)
            {
                comboBoxCLF.Items.Add(rkData.rkDaten.ChkFilterList[f].Name);
                if (rkData.rkDaten.ChkFilterList[f].Name == chkfedit.clfSelected) comboBoxCLF.SelectedIndex = f;
            }
            if (comboBoxCLF.SelectedIndex == -1) comboBoxCLF.SelectedIndex = 0;
        }

        private void checkBoxStdRep_CheckedChanged(object sender, System.EventArgs e)
        // Stdereport-Eigenschaft wird geändert
        {
            // A real change on a saved report triggers a full save, which rewrites and refills the
            // form. The comparison skips the case where DisplayERep only shows the stored value.
            int ctrEREP = GetERepByname(this.comboBox1.Text);
            if (ctrEREP != 0)
            {
                if (AppConfig.AppCfg.ERepList[ctrEREP].Standard != checkBoxStdRep.Checked) buttonSave_Click(null, null);
            }
        }

        private void buttonTest_Click(object sender, EventArgs e)
        {
        }

        private void buttonSwitch_Click(object sender, EventArgs e)
        // zum Reportdesigner wechseln
        {
            // Marks this close as a switch to the report designer.
            this.SwitchTool = true;
            Close();
        }
    }
}
