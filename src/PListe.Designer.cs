using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PRILARIX.RK.Data;
using static PRILARIX.RK.Data.ApplicationData;
using static PRILARIX.RK.Data.WinData;

namespace PRILARIX.RK
{
    partial class PListe
    {
        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code


        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PListe));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonAbbruch = new System.Windows.Forms.Button();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.buttonPLIST = new System.Windows.Forms.Button();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.groupBoxDetails = new System.Windows.Forms.GroupBox();
            this.buttonIMPORTClear = new System.Windows.Forms.Button();
            this.labelErr = new System.Windows.Forms.Label();
            this.pictureBoxCfgFile = new System.Windows.Forms.PictureBox();
            this.buttonCFG = new System.Windows.Forms.Button();
            this.textBoxCfgFile = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.buttonCHK = new System.Windows.Forms.Button();
            this.textBoxChkList = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.pictureBoxChkList = new System.Windows.Forms.PictureBox();
            this.buttonPLISTR = new System.Windows.Forms.Button();
            this.textBoxPListR = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.textBoxPList = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.pictureBoxPList = new System.Windows.Forms.PictureBox();
            this.textBoxPSel = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.pictureBoxPSel = new System.Windows.Forms.PictureBox();
            this.textBoxDataFiles = new System.Windows.Forms.TextBox();
            this.pictureBoxDataFiles = new System.Windows.Forms.PictureBox();
            this.label2 = new System.Windows.Forms.Label();
            this.buttonIMPORT = new System.Windows.Forms.Button();
            this.labelDesc = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsbSave = new System.Windows.Forms.ToolStripButton();
            this.tsbRSync = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbADD = new System.Windows.Forms.ToolStripButton();
            this.tsbEdit = new System.Windows.Forms.ToolStripButton();
            this.tsbDEL = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsb20 = new System.Windows.Forms.ToolStripButton();
            this.tsb40 = new System.Windows.Forms.ToolStripButton();
            this.tsb60 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbHelp = new System.Windows.Forms.ToolStripButton();
            this.tsbOpen = new System.Windows.Forms.ToolStripButton();
            this.tsbA = new System.Windows.Forms.ToolStripButton();
            this.tsbR = new System.Windows.Forms.ToolStripButton();
            this.tsbN = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tslSelect = new System.Windows.Forms.ToolStripLabel();
            this.tsbARCHIV = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbA0 = new System.Windows.Forms.ToolStripButton();
            this.tsbA1 = new System.Windows.Forms.ToolStripButton();
            this.tsbARCHIV2 = new System.Windows.Forms.ToolStripButton();
            this.ARCHIV = new System.Windows.Forms.DataGridViewImageColumn();
            this.RSYNC = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.STATUS = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.NR = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NAME = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.STANDORT = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.STARTDATE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.STARTAUDIT = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MODIFIEDDATE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FILES = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SELDATA = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DATADATE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CHKLIST = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.USERS = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.READ = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FINISHEDDATE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DESC = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.groupBoxDetails.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCfgFile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxChkList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPSel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDataFiles)).BeginInit();
            this.panel1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.Image = global::PRILARIX.RK.Properties.Resources.ok2;
            this.buttonOK.Location = new System.Drawing.Point(649, 385);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 25);
            this.buttonOK.TabIndex = 0;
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
            this.buttonAbbruch.Location = new System.Drawing.Point(740, 385);
            this.buttonAbbruch.Name = "buttonAbbruch";
            this.buttonAbbruch.Size = new System.Drawing.Size(75, 25);
            this.buttonAbbruch.TabIndex = 1;
            this.buttonAbbruch.Text = "Zurück";
            this.buttonAbbruch.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonAbbruch.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonAbbruch.UseVisualStyleBackColor = true;
            this.buttonAbbruch.Click += new System.EventHandler(this.buttonAbbruch_Click);
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ARCHIV,
            this.RSYNC,
            this.STATUS,
            this.NR,
            this.NAME,
            this.STANDORT,
            this.STARTDATE,
            this.STARTAUDIT,
            this.MODIFIEDDATE,
            this.FILES,
            this.SELDATA,
            this.DATADATE,
            this.CHKLIST,
            this.USERS,
            this.READ,
            this.FINISHEDDATE,
            this.DESC});
            this.dataGridView1.Location = new System.Drawing.Point(0, 28);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(827, 161);
            this.dataGridView1.TabIndex = 2;
            this.dataGridView1.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellValueChanged);
            this.dataGridView1.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dataGridView1_CellBeginEdit);
            this.dataGridView1.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_RowEnter);
            this.dataGridView1.DoubleClick += new System.EventHandler(this.dataGridView1_DoubleClick);
            this.dataGridView1.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEndEdit);
            this.dataGridView1.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridView1_DataError);
            this.dataGridView1.SelectionChanged += new System.EventHandler(this.dataGridView1_SelectionChanged);
            this.dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
            // 
            // buttonPLIST
            // 
            this.buttonPLIST.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonPLIST.Image = ((System.Drawing.Image)(resources.GetObject("buttonPLIST.Image")));
            this.buttonPLIST.Location = new System.Drawing.Point(439, 72);
            this.buttonPLIST.Name = "buttonPLIST";
            this.buttonPLIST.Size = new System.Drawing.Size(89, 25);
            this.buttonPLIST.TabIndex = 8;
            this.buttonPLIST.Text = "Prüfer";
            this.buttonPLIST.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonPLIST.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.toolTip1.SetToolTip(this.buttonPLIST, "Prüfer für diese Prüfung auswählen");
            this.buttonPLIST.UseVisualStyleBackColor = true;
            this.buttonPLIST.Click += new System.EventHandler(this.buttonPLIST_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "ok.ico");
            this.imageList1.Images.SetKeyName(1, "warn.ico");
            this.imageList1.Images.SetKeyName(2, "error.ico");
            // 
            // groupBoxDetails
            // 
            this.groupBoxDetails.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxDetails.Controls.Add(this.buttonIMPORTClear);
            this.groupBoxDetails.Controls.Add(this.labelErr);
            this.groupBoxDetails.Controls.Add(this.pictureBoxCfgFile);
            this.groupBoxDetails.Controls.Add(this.buttonCFG);
            this.groupBoxDetails.Controls.Add(this.textBoxCfgFile);
            this.groupBoxDetails.Controls.Add(this.label7);
            this.groupBoxDetails.Controls.Add(this.buttonCHK);
            this.groupBoxDetails.Controls.Add(this.textBoxChkList);
            this.groupBoxDetails.Controls.Add(this.label6);
            this.groupBoxDetails.Controls.Add(this.pictureBoxChkList);
            this.groupBoxDetails.Controls.Add(this.buttonPLISTR);
            this.groupBoxDetails.Controls.Add(this.textBoxPListR);
            this.groupBoxDetails.Controls.Add(this.buttonPLIST);
            this.groupBoxDetails.Controls.Add(this.label5);
            this.groupBoxDetails.Controls.Add(this.textBoxPList);
            this.groupBoxDetails.Controls.Add(this.label4);
            this.groupBoxDetails.Controls.Add(this.pictureBoxPList);
            this.groupBoxDetails.Controls.Add(this.textBoxPSel);
            this.groupBoxDetails.Controls.Add(this.label3);
            this.groupBoxDetails.Controls.Add(this.pictureBoxPSel);
            this.groupBoxDetails.Controls.Add(this.textBoxDataFiles);
            this.groupBoxDetails.Controls.Add(this.pictureBoxDataFiles);
            this.groupBoxDetails.Controls.Add(this.label2);
            this.groupBoxDetails.Controls.Add(this.buttonIMPORT);
            this.groupBoxDetails.Location = new System.Drawing.Point(1, 195);
            this.groupBoxDetails.Name = "groupBoxDetails";
            this.groupBoxDetails.Size = new System.Drawing.Size(825, 184);
            this.groupBoxDetails.TabIndex = 13;
            this.groupBoxDetails.TabStop = false;
            this.groupBoxDetails.Text = "Prüfungsdetails";
            // 
            // buttonIMPORTClear
            // 
            this.buttonIMPORTClear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonIMPORTClear.Image = ((System.Drawing.Image)(resources.GetObject("buttonIMPORTClear.Image")));
            this.buttonIMPORTClear.Location = new System.Drawing.Point(506, 22);
            this.buttonIMPORTClear.Name = "buttonIMPORTClear";
            this.buttonIMPORTClear.Size = new System.Drawing.Size(22, 25);
            this.buttonIMPORTClear.TabIndex = 35;
            this.buttonIMPORTClear.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonIMPORTClear.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.toolTip1.SetToolTip(this.buttonIMPORTClear, "Importdatendateien löschen");
            this.buttonIMPORTClear.UseVisualStyleBackColor = true;
            this.buttonIMPORTClear.Click += new System.EventHandler(this.buttonIMPORTClear_Click);
            // 
            // labelErr
            // 
            this.labelErr.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelErr.ForeColor = System.Drawing.Color.Red;
            this.labelErr.Location = new System.Drawing.Point(546, 25);
            this.labelErr.Name = "labelErr";
            this.labelErr.Size = new System.Drawing.Size(266, 156);
            this.labelErr.TabIndex = 34;
            this.labelErr.Text = "labelErr";
            // 
            // pictureBoxCfgFile
            // 
            this.pictureBoxCfgFile.Location = new System.Drawing.Point(15, 150);
            this.pictureBoxCfgFile.Name = "pictureBoxCfgFile";
            this.pictureBoxCfgFile.Size = new System.Drawing.Size(22, 19);
            this.pictureBoxCfgFile.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBoxCfgFile.TabIndex = 33;
            this.pictureBoxCfgFile.TabStop = false;
            // 
            // buttonCFG
            // 
            this.buttonCFG.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCFG.Image = ((System.Drawing.Image)(resources.GetObject("buttonCFG.Image")));
            this.buttonCFG.Location = new System.Drawing.Point(439, 147);
            this.buttonCFG.Name = "buttonCFG";
            this.buttonCFG.Size = new System.Drawing.Size(89, 25);
            this.buttonCFG.TabIndex = 32;
            this.buttonCFG.Text = "Auswählen";
            this.buttonCFG.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonCFG.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.toolTip1.SetToolTip(this.buttonCFG, "Konfigurationsdatei für diese Prüfung auswählen (Vorsicht: Nur auswählen, wenn Si" +
        "e sicher wissen, was Sie tun...)");
            this.buttonCFG.UseVisualStyleBackColor = true;
            this.buttonCFG.Click += new System.EventHandler(this.buttonCFG_Click);
            // 
            // textBoxCfgFile
            // 
            this.textBoxCfgFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxCfgFile.Location = new System.Drawing.Point(149, 150);
            this.textBoxCfgFile.Name = "textBoxCfgFile";
            this.textBoxCfgFile.ReadOnly = true;
            this.textBoxCfgFile.Size = new System.Drawing.Size(284, 20);
            this.textBoxCfgFile.TabIndex = 31;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(43, 153);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(100, 13);
            this.label7.TabIndex = 30;
            this.label7.Text = "Konfigurationsdatei:";
            // 
            // buttonCHK
            // 
            this.buttonCHK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCHK.Image = ((System.Drawing.Image)(resources.GetObject("buttonCHK.Image")));
            this.buttonCHK.Location = new System.Drawing.Point(439, 122);
            this.buttonCHK.Name = "buttonCHK";
            this.buttonCHK.Size = new System.Drawing.Size(89, 25);
            this.buttonCHK.TabIndex = 29;
            this.buttonCHK.Text = "Checklisten";
            this.buttonCHK.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonCHK.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.toolTip1.SetToolTip(this.buttonCHK, "Checklisten für diese Prüfung auswählen");
            this.buttonCHK.UseVisualStyleBackColor = true;
            this.buttonCHK.Click += new System.EventHandler(this.buttonCHK_Click);
            // 
            // textBoxChkList
            // 
            this.textBoxChkList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxChkList.Location = new System.Drawing.Point(150, 125);
            this.textBoxChkList.Name = "textBoxChkList";
            this.textBoxChkList.ReadOnly = true;
            this.textBoxChkList.Size = new System.Drawing.Size(284, 20);
            this.textBoxChkList.TabIndex = 28;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(43, 128);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(65, 13);
            this.label6.TabIndex = 27;
            this.label6.Text = "Checklisten:";
            // 
            // pictureBoxChkList
            // 
            this.pictureBoxChkList.Location = new System.Drawing.Point(15, 125);
            this.pictureBoxChkList.Name = "pictureBoxChkList";
            this.pictureBoxChkList.Size = new System.Drawing.Size(22, 19);
            this.pictureBoxChkList.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBoxChkList.TabIndex = 26;
            this.pictureBoxChkList.TabStop = false;
            // 
            // buttonPLISTR
            // 
            this.buttonPLISTR.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonPLISTR.Image = ((System.Drawing.Image)(resources.GetObject("buttonPLISTR.Image")));
            this.buttonPLISTR.Location = new System.Drawing.Point(439, 97);
            this.buttonPLISTR.Name = "buttonPLISTR";
            this.buttonPLISTR.Size = new System.Drawing.Size(89, 25);
            this.buttonPLISTR.TabIndex = 25;
            this.buttonPLISTR.Text = "Leseber.";
            this.buttonPLISTR.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonPLISTR.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.toolTip1.SetToolTip(this.buttonPLISTR, "Leseberechtigte Prüfer für diese Prüfung auswählen");
            this.buttonPLISTR.UseVisualStyleBackColor = true;
            this.buttonPLISTR.Click += new System.EventHandler(this.buttonPLISTR_Click);
            // 
            // textBoxPListR
            // 
            this.textBoxPListR.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxPListR.Location = new System.Drawing.Point(150, 100);
            this.textBoxPListR.Name = "textBoxPListR";
            this.textBoxPListR.ReadOnly = true;
            this.textBoxPListR.Size = new System.Drawing.Size(284, 20);
            this.textBoxPListR.TabIndex = 24;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(43, 103);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(80, 13);
            this.label5.TabIndex = 23;
            this.label5.Text = "Leseberechtigt:";
            // 
            // textBoxPList
            // 
            this.textBoxPList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxPList.Location = new System.Drawing.Point(150, 75);
            this.textBoxPList.Name = "textBoxPList";
            this.textBoxPList.ReadOnly = true;
            this.textBoxPList.Size = new System.Drawing.Size(284, 20);
            this.textBoxPList.TabIndex = 22;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(43, 78);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(38, 13);
            this.label4.TabIndex = 21;
            this.label4.Text = "Prüfer:";
            // 
            // pictureBoxPList
            // 
            this.pictureBoxPList.Location = new System.Drawing.Point(15, 75);
            this.pictureBoxPList.Name = "pictureBoxPList";
            this.pictureBoxPList.Size = new System.Drawing.Size(22, 19);
            this.pictureBoxPList.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBoxPList.TabIndex = 20;
            this.pictureBoxPList.TabStop = false;
            // 
            // textBoxPSel
            // 
            this.textBoxPSel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxPSel.Location = new System.Drawing.Point(150, 50);
            this.textBoxPSel.Name = "textBoxPSel";
            this.textBoxPSel.ReadOnly = true;
            this.textBoxPSel.Size = new System.Drawing.Size(284, 20);
            this.textBoxPSel.TabIndex = 19;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(43, 53);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(91, 13);
            this.label3.TabIndex = 18;
            this.label3.Text = "Prüfungsauswahl:";
            // 
            // pictureBoxPSel
            // 
            this.pictureBoxPSel.Location = new System.Drawing.Point(15, 50);
            this.pictureBoxPSel.Name = "pictureBoxPSel";
            this.pictureBoxPSel.Size = new System.Drawing.Size(22, 19);
            this.pictureBoxPSel.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBoxPSel.TabIndex = 17;
            this.pictureBoxPSel.TabStop = false;
            // 
            // textBoxDataFiles
            // 
            this.textBoxDataFiles.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxDataFiles.Location = new System.Drawing.Point(150, 25);
            this.textBoxDataFiles.Name = "textBoxDataFiles";
            this.textBoxDataFiles.ReadOnly = true;
            this.textBoxDataFiles.Size = new System.Drawing.Size(284, 20);
            this.textBoxDataFiles.TabIndex = 16;
            // 
            // pictureBoxDataFiles
            // 
            this.pictureBoxDataFiles.Location = new System.Drawing.Point(15, 25);
            this.pictureBoxDataFiles.Name = "pictureBoxDataFiles";
            this.pictureBoxDataFiles.Size = new System.Drawing.Size(22, 19);
            this.pictureBoxDataFiles.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBoxDataFiles.TabIndex = 15;
            this.pictureBoxDataFiles.TabStop = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(43, 28);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(74, 13);
            this.label2.TabIndex = 14;
            this.label2.Text = "Datendateien:";
            // 
            // buttonIMPORT
            // 
            this.buttonIMPORT.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonIMPORT.Image = ((System.Drawing.Image)(resources.GetObject("buttonIMPORT.Image")));
            this.buttonIMPORT.Location = new System.Drawing.Point(439, 22);
            this.buttonIMPORT.Name = "buttonIMPORT";
            this.buttonIMPORT.Size = new System.Drawing.Size(61, 25);
            this.buttonIMPORT.TabIndex = 13;
            this.buttonIMPORT.Text = "Import";
            this.buttonIMPORT.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonIMPORT.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.toolTip1.SetToolTip(this.buttonIMPORT, "Datendateien mit Importdaten festlegen");
            this.buttonIMPORT.UseVisualStyleBackColor = true;
            this.buttonIMPORT.Click += new System.EventHandler(this.buttonIMPORT_Click);
            // 
            // labelDesc
            // 
            this.labelDesc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelDesc.ForeColor = System.Drawing.Color.Blue;
            this.labelDesc.Location = new System.Drawing.Point(12, 382);
            this.labelDesc.Name = "labelDesc";
            this.labelDesc.Size = new System.Drawing.Size(631, 39);
            this.labelDesc.TabIndex = 36;
            this.labelDesc.Text = "labelDesc";
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.toolStrip1);
            this.panel1.Controls.Add(this.dataGridView1);
            this.panel1.Location = new System.Drawing.Point(1, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(827, 189);
            this.panel1.TabIndex = 15;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbSave,
            this.tsbRSync,
            this.toolStripSeparator3,
            this.tsbADD,
            this.tsbEdit,
            this.tsbARCHIV,
            this.tsbARCHIV2,
            this.tsbDEL,
            this.toolStripSeparator1,
            this.tsb20,
            this.tsb40,
            this.tsb60,
            this.toolStripSeparator2,
            this.tsbHelp,
            this.tsbOpen,
            this.tsbA,
            this.tsbR,
            this.tsbN,
            this.toolStripSeparator5,
            this.tsbA0,
            this.tsbA1,
            this.toolStripSeparator4,
            this.tslSelect});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(827, 25);
            this.toolStrip1.TabIndex = 3;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tsbSave
            // 
            this.tsbSave.Image = global::PRILARIX.RK.Properties.Resources.save;
            this.tsbSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSave.Name = "tsbSave";
            this.tsbSave.Size = new System.Drawing.Size(74, 22);
            this.tsbSave.Text = "Speichern";
            this.tsbSave.ToolTipText = "Änderungen speichern";
            this.tsbSave.Click += new System.EventHandler(this.tsbSave_Click);
            // 
            // tsbRSync
            // 
            this.tsbRSync.Image = ((System.Drawing.Image)(resources.GetObject("tsbRSync.Image")));
            this.tsbRSync.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbRSync.Name = "tsbRSync";
            this.tsbRSync.Size = new System.Drawing.Size(53, 22);
            this.tsbRSync.Text = "Redis";
            this.tsbRSync.ToolTipText = "Prüfungen aus Redis übernehmen";
            this.tsbRSync.Click += new System.EventHandler(this.tsbRSync_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbADD
            // 
            this.tsbADD.Image = ((System.Drawing.Image)(resources.GetObject("tsbADD.Image")));
            this.tsbADD.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbADD.Name = "tsbADD";
            this.tsbADD.Size = new System.Drawing.Size(46, 22);
            this.tsbADD.Text = "Neu";
            this.tsbADD.ToolTipText = "Neue Prüfung anlegen";
            this.tsbADD.Click += new System.EventHandler(this.tsbADD_Click);
            // 
            // tsbEdit
            // 
            this.tsbEdit.Image = ((System.Drawing.Image)(resources.GetObject("tsbEdit.Image")));
            this.tsbEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbEdit.Name = "tsbEdit";
            this.tsbEdit.Size = new System.Drawing.Size(69, 22);
            this.tsbEdit.Text = "Editieren";
            this.tsbEdit.Click += new System.EventHandler(this.tsbEdit_Click);
            // 
            // tsbDEL
            // 
            this.tsbDEL.Image = ((System.Drawing.Image)(resources.GetObject("tsbDEL.Image")));
            this.tsbDEL.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDEL.Name = "tsbDEL";
            this.tsbDEL.Size = new System.Drawing.Size(66, 22);
            this.tsbDEL.Text = "Löschen";
            this.tsbDEL.ToolTipText = "Prüfung mit allen Daten löschen";
            this.tsbDEL.Click += new System.EventHandler(this.tsbDEL_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tsb20
            // 
            this.tsb20.Checked = true;
            this.tsb20.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsb20.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsb20.Image = ((System.Drawing.Image)(resources.GetObject("tsb20.Image")));
            this.tsb20.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsb20.Name = "tsb20";
            this.tsb20.Size = new System.Drawing.Size(23, 22);
            this.tsb20.Text = "toolStripButton1";
            this.tsb20.ToolTipText = "Prüfungen mit Status \'20 - angelegt\' anzeigen";
            this.tsb20.Click += new System.EventHandler(this.tsb20_Click);
            // 
            // tsb40
            // 
            this.tsb40.Checked = true;
            this.tsb40.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsb40.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsb40.Image = ((System.Drawing.Image)(resources.GetObject("tsb40.Image")));
            this.tsb40.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsb40.Name = "tsb40";
            this.tsb40.Size = new System.Drawing.Size(23, 22);
            this.tsb40.Text = "toolStripButton1";
            this.tsb40.ToolTipText = "Prüfungen mit Status \'40 - in Arbeit\' anzeigen";
            this.tsb40.Click += new System.EventHandler(this.tsb40_Click);
            // 
            // tsb60
            // 
            this.tsb60.Checked = true;
            this.tsb60.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsb60.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsb60.Image = ((System.Drawing.Image)(resources.GetObject("tsb60.Image")));
            this.tsb60.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsb60.Name = "tsb60";
            this.tsb60.Size = new System.Drawing.Size(23, 22);
            this.tsb60.Text = "toolStripButton1";
            this.tsb60.ToolTipText = "Prüfungen mit Status \'60 - abgeschlossen\' anzeigen";
            this.tsb60.Click += new System.EventHandler(this.tsb60_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbHelp
            // 
            this.tsbHelp.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbHelp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbHelp.Image = ((System.Drawing.Image)(resources.GetObject("tsbHelp.Image")));
            this.tsbHelp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbHelp.Name = "tsbHelp";
            this.tsbHelp.Size = new System.Drawing.Size(23, 22);
            this.tsbHelp.Text = "toolStripButton1";
            this.tsbHelp.ToolTipText = "Hilfe abrufen";
            this.tsbHelp.Click += new System.EventHandler(this.tsbHelp_Click);
            // 
            // tsbOpen
            // 
            this.tsbOpen.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbOpen.Image = ((System.Drawing.Image)(resources.GetObject("tsbOpen.Image")));
            this.tsbOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbOpen.Name = "tsbOpen";
            this.tsbOpen.Size = new System.Drawing.Size(61, 22);
            this.tsbOpen.Text = "Öffnen";
            this.tsbOpen.ToolTipText = "ausgewählte Prüfung öffnen";
            this.tsbOpen.Click += new System.EventHandler(this.tsbOpen_Click);
            // 
            // tsbA
            // 
            this.tsbA.Checked = true;
            this.tsbA.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsbA.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbA.Image = ((System.Drawing.Image)(resources.GetObject("tsbA.Image")));
            this.tsbA.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbA.Name = "tsbA";
            this.tsbA.Size = new System.Drawing.Size(23, 22);
            this.tsbA.Text = "toolStripButton1";
            this.tsbA.ToolTipText = "Prüfungen anzeigen, die bearbeitet werden können";
            this.tsbA.Click += new System.EventHandler(this.tsbA_Click);
            // 
            // tsbR
            // 
            this.tsbR.Checked = true;
            this.tsbR.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsbR.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbR.Image = ((System.Drawing.Image)(resources.GetObject("tsbR.Image")));
            this.tsbR.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbR.Name = "tsbR";
            this.tsbR.Size = new System.Drawing.Size(23, 22);
            this.tsbR.Text = "toolStripButton1";
            this.tsbR.ToolTipText = "Prüfungen anzeigen, die gelesen (aber nicht bearbeitet) werden können";
            this.tsbR.Click += new System.EventHandler(this.tsbR_Click);
            // 
            // tsbN
            // 
            this.tsbN.Checked = true;
            this.tsbN.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsbN.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbN.Image = ((System.Drawing.Image)(resources.GetObject("tsbN.Image")));
            this.tsbN.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbN.Name = "tsbN";
            this.tsbN.Size = new System.Drawing.Size(23, 22);
            this.tsbN.Text = "toolStripButton1";
            this.tsbN.ToolTipText = "Prüfungen anzeigen, die weder gelesen noch bearbeitet werden können";
            this.tsbN.Click += new System.EventHandler(this.tsbN_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // tslSelect
            // 
            this.tslSelect.Name = "tslSelect";
            this.tslSelect.Size = new System.Drawing.Size(78, 22);
            this.tslSelect.Text = "toolStripLabel1";
            // 
            // tsbARCHIV
            // 
            this.tsbARCHIV.Image = ((System.Drawing.Image)(resources.GetObject("tsbARCHIV.Image")));
            this.tsbARCHIV.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbARCHIV.Name = "tsbARCHIV";
            this.tsbARCHIV.Size = new System.Drawing.Size(57, 22);
            this.tsbARCHIV.Text = "Archiv";
            this.tsbARCHIV.ToolTipText = "Prüfung archivieren";
            this.tsbARCHIV.Click += new System.EventHandler(this.tsbARCHIV_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbA0
            // 
            this.tsbA0.Checked = true;
            this.tsbA0.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsbA0.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbA0.Image = ((System.Drawing.Image)(resources.GetObject("tsbA0.Image")));
            this.tsbA0.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbA0.Name = "tsbA0";
            this.tsbA0.Size = new System.Drawing.Size(23, 22);
            this.tsbA0.Text = "Bestandsprüfungen zeigen";
            this.tsbA0.Click += new System.EventHandler(this.tsbA0_Click);
            // 
            // tsbA1
            // 
            this.tsbA1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbA1.Image = ((System.Drawing.Image)(resources.GetObject("tsbA1.Image")));
            this.tsbA1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbA1.Name = "tsbA1";
            this.tsbA1.Size = new System.Drawing.Size(23, 22);
            this.tsbA1.Text = "archivierte Prüfungen zeigen";
            this.tsbA1.Click += new System.EventHandler(this.tsbA1_Click);
            // 
            // tsbARCHIV2
            // 
            this.tsbARCHIV2.Image = ((System.Drawing.Image)(resources.GetObject("tsbARCHIV2.Image")));
            this.tsbARCHIV2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbARCHIV2.Name = "tsbARCHIV2";
            this.tsbARCHIV2.Size = new System.Drawing.Size(57, 22);
            this.tsbARCHIV2.Text = "Archiv";
            this.tsbARCHIV2.ToolTipText = "Prüfung aus dem Archiv zurückholen";
            this.tsbARCHIV2.Click += new System.EventHandler(this.tsbARCHIV2_Click);
            // 
            // ARCHIV
            // 
            this.ARCHIV.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.ARCHIV.HeaderText = "A";
            this.ARCHIV.Name = "ARCHIV";
            this.ARCHIV.ReadOnly = true;
            this.ARCHIV.ToolTipText = "Bestand oder Archiv";
            this.ARCHIV.Width = 20;
            // 
            // RSYNC
            // 
            this.RSYNC.HeaderText = "R";
            this.RSYNC.Name = "RSYNC";
            this.RSYNC.ReadOnly = true;
            this.RSYNC.ToolTipText = "*=Prüfung übernommen aus Redis (Daten werden synchronisiert)";
            this.RSYNC.Width = 25;
            // 
            // STATUS
            // 
            this.STATUS.HeaderText = "Status";
            this.STATUS.Name = "STATUS";
            this.STATUS.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.STATUS.ToolTipText = "Prüfungsstatus";
            // 
            // NR
            // 
            this.NR.HeaderText = "Prüfungsnummer";
            this.NR.Name = "NR";
            this.NR.ReadOnly = true;
            // 
            // NAME
            // 
            this.NAME.HeaderText = "Prüfungstitel";
            this.NAME.Name = "NAME";
            this.NAME.ReadOnly = true;
            this.NAME.ToolTipText = "Titel der Prüfung";
            // 
            // STANDORT
            // 
            this.STANDORT.HeaderText = "Standort";
            this.STANDORT.Name = "STANDORT";
            // 
            // STARTDATE
            // 
            dataGridViewCellStyle1.Format = "d";
            dataGridViewCellStyle1.NullValue = null;
            this.STARTDATE.DefaultCellStyle = dataGridViewCellStyle1;
            this.STARTDATE.HeaderText = "Angelegt";
            this.STARTDATE.MaxInputLength = 10;
            this.STARTDATE.Name = "STARTDATE";
            this.STARTDATE.ReadOnly = true;
            this.STARTDATE.ToolTipText = "Datum, an dem die Prüfung angelegt wurde";
            this.STARTDATE.Width = 75;
            // 
            // STARTAUDIT
            // 
            dataGridViewCellStyle2.Format = "d";
            dataGridViewCellStyle2.NullValue = null;
            this.STARTAUDIT.DefaultCellStyle = dataGridViewCellStyle2;
            this.STARTAUDIT.HeaderText = "Beginn";
            this.STARTAUDIT.MaxInputLength = 10;
            this.STARTAUDIT.Name = "STARTAUDIT";
            this.STARTAUDIT.ReadOnly = true;
            this.STARTAUDIT.ToolTipText = "Datum, an dem die Prüfung in den Status \'in Arbeit\' versetzt wurde";
            this.STARTAUDIT.Width = 75;
            // 
            // MODIFIEDDATE
            // 
            dataGridViewCellStyle3.Format = "d";
            dataGridViewCellStyle3.NullValue = null;
            this.MODIFIEDDATE.DefaultCellStyle = dataGridViewCellStyle3;
            this.MODIFIEDDATE.HeaderText = "letzte Bearbeitung";
            this.MODIFIEDDATE.Name = "MODIFIEDDATE";
            this.MODIFIEDDATE.ReadOnly = true;
            this.MODIFIEDDATE.ToolTipText = "Datum, an dem zuletzt eine Engagementbearbeitung erfolgt ist";
            this.MODIFIEDDATE.Width = 75;
            // 
            // FILES
            // 
            this.FILES.HeaderText = "Datendateien";
            this.FILES.Name = "FILES";
            this.FILES.ReadOnly = true;
            this.FILES.ToolTipText = "Importierte Dateien mit Engagementdaten";
            // 
            // SELDATA
            // 
            this.SELDATA.HeaderText = "Prüfungsauswahl";
            this.SELDATA.Name = "SELDATA";
            this.SELDATA.ReadOnly = true;
            this.SELDATA.ToolTipText = "für die Prüfung ausgewählte Engagements";
            // 
            // DATADATE
            // 
            dataGridViewCellStyle4.Format = "d";
            dataGridViewCellStyle4.NullValue = null;
            this.DATADATE.DefaultCellStyle = dataGridViewCellStyle4;
            this.DATADATE.HeaderText = "Stichtag";
            this.DATADATE.Name = "DATADATE";
            this.DATADATE.ToolTipText = "Stichtag, auf den sich die importierten Engagementdaten beziehen";
            this.DATADATE.Width = 75;
            // 
            // CHKLIST
            // 
            this.CHKLIST.HeaderText = "Checklisten";
            this.CHKLIST.Name = "CHKLIST";
            this.CHKLIST.ReadOnly = true;
            // 
            // USERS
            // 
            this.USERS.HeaderText = "Prüfer";
            this.USERS.Name = "USERS";
            this.USERS.ToolTipText = "für die Bearbeitung ausgewählte Prüfer";
            // 
            // READ
            // 
            this.READ.HeaderText = "Lesen";
            this.READ.Name = "READ";
            this.READ.ReadOnly = true;
            this.READ.ToolTipText = "Prüfer mit Leseberechtigung";
            // 
            // FINISHEDDATE
            // 
            dataGridViewCellStyle5.Format = "d";
            dataGridViewCellStyle5.NullValue = null;
            this.FINISHEDDATE.DefaultCellStyle = dataGridViewCellStyle5;
            this.FINISHEDDATE.HeaderText = "Freigegeben";
            this.FINISHEDDATE.Name = "FINISHEDDATE";
            this.FINISHEDDATE.ReadOnly = true;
            this.FINISHEDDATE.ToolTipText = "Datum, an dem die Prüfung in den Status \'freigegeben\' versetzt wurde";
            this.FINISHEDDATE.Width = 75;
            // 
            // DESC
            // 
            this.DESC.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.DESC.HeaderText = "Beschreibung";
            this.DESC.Name = "DESC";
            this.DESC.ToolTipText = "freier Beschreibungstext";
            this.DESC.Width = 97;
            // 
            // PListe
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonAbbruch;
            this.ClientSize = new System.Drawing.Size(827, 422);
            this.Controls.Add(this.labelDesc);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.groupBoxDetails);
            this.Controls.Add(this.buttonAbbruch);
            this.Controls.Add(this.buttonOK);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "PListe";
            this.Text = "Vorhandene Prüfungen";
            this.Load += new System.EventHandler(this.PListe_Load);
            this.Shown += new System.EventHandler(this.PListe_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PListe_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.groupBoxDetails.ResumeLayout(false);
            this.groupBoxDetails.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCfgFile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxChkList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPSel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDataFiles)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion


    }

}
