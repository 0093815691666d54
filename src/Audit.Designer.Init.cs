/*
 * Builds the audit form's nested panels, grids, toolbars and text editors, and subscribes their
 * events to the form's handlers.
 */
namespace PRILARIX.RK
{
    partial class Audit
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelBase = new System.Windows.Forms.Panel();
            this.splitContainerBase = new System.Windows.Forms.SplitContainer();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.toolStripTree = new System.Windows.Forms.ToolStrip();
            this.tsbOnlyOwn = new System.Windows.Forms.ToolStripButton();
            this.splitContainerData = new System.Windows.Forms.SplitContainer();
            this.toolStripData1 = new System.Windows.Forms.ToolStrip();
            this.tsbSelCol = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel0 = new System.Windows.Forms.Panel();
            this.label6 = new System.Windows.Forms.Label();
            this.labelR1 = new System.Windows.Forms.Label();
            this.toolStripData2 = new System.Windows.Forms.ToolStrip();
            this.dataGridViewChk = new System.Windows.Forms.DataGridView();
            this.toolStripAudit = new System.Windows.Forms.ToolStrip();
            this.tsb_DGV0 = new System.Windows.Forms.ToolStripButton();
            this.tsb_DGV1 = new System.Windows.Forms.ToolStripButton();
            this.tsb_DGV2 = new System.Windows.Forms.ToolStripButton();
            this.panel3 = new System.Windows.Forms.Panel();
            this.dataGridViewList = new System.Windows.Forms.DataGridView();
            this.labelSelObj = new System.Windows.Forms.Label();
            this.contextMenuStripTV = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.comboBoxRisiko1 = new System.Windows.Forms.ComboBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.dataGridViewObjList = new System.Windows.Forms.DataGridView();
            this.labelObjList = new System.Windows.Forms.Label();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsb_Hzurück = new System.Windows.Forms.ToolStripSplitButton();
            this.tsb_Hvor = new System.Windows.Forms.ToolStripSplitButton();
            this.labelPPName = new System.Windows.Forms.Label();
            this.tsb_collapse = new System.Windows.Forms.ToolStripButton();
            this.tsb_expand = new System.Windows.Forms.ToolStripButton();
            this.panelTxt = new System.Windows.Forms.Panel();
            this.toolStripTxt = new System.Windows.Forms.ToolStrip();
            this.tbsCopy = new System.Windows.Forms.ToolStripButton();
            this.tsbRep = new System.Windows.Forms.ToolStripButton();
            this.tsbSelRub = new System.Windows.Forms.ToolStripButton();
            this.tsbERep = new System.Windows.Forms.ToolStripButton();
            this.labelEFP = new System.Windows.Forms.Label();
            this.textBoxZ = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.checkBoxLA = new System.Windows.Forms.CheckBox();
            this.CA = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CH = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CO = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.labelLastAuditID = new System.Windows.Forms.Label();
            this.labelLastAuditDate = new System.Windows.Forms.Label();
            this.labelLAID = new System.Windows.Forms.Label();
            this.labelLA = new System.Windows.Forms.Label();
            this.timerFSW = new System.Windows.Forms.Timer(this.components);
            this.tsbF5 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbCleanUp = new System.Windows.Forms.ToolStripButton();
            this.tsbHelp = new System.Windows.Forms.ToolStripButton();
            this.tsbAttach = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.panelA = new System.Windows.Forms.Panel();
            this.dataGridViewA = new System.Windows.Forms.DataGridView();
            this.labelA = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.toolStripA = new System.Windows.Forms.ToolStrip();
            this.tsbAAdd = new System.Windows.Forms.ToolStripButton();
            this.tsbADel = new System.Windows.Forms.ToolStripButton();
            this.tsbACopy = new System.Windows.Forms.ToolStripButton();
            this.tsbAOpen = new System.Windows.Forms.ToolStripButton();
            this.tsbFOpen = new System.Windows.Forms.ToolStripButton();
            this.checkBoxAll = new System.Windows.Forms.CheckBox();
            this.comboBoxZAuditor = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.labelWVL = new System.Windows.Forms.Label();
            this.dateTimePickerEFP = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerWVL = new System.Windows.Forms.DateTimePicker();
            this.tsbCopyRTF = new System.Windows.Forms.ToolStripButton();
            this.panelTextControl = new System.Windows.Forms.Panel();
            this.buttonBar1 = new TXTextControl.ButtonBar();
            this.rulerBar2 = new TXTextControl.RulerBar();
            this.rulerBar1 = new TXTextControl.RulerBar();
            this.textControl1 = new TXTextControl.TextControl();
            this.statusBar1 = new TXTextControl.StatusBar();
            this.panelL = new System.Windows.Forms.Panel();
            this.dataGridViewL = new System.Windows.Forms.DataGridView();
            this.label1 = new System.Windows.Forms.Label();
            this.tsbLinks = new System.Windows.Forms.ToolStripButton();
            this.panelLC = new System.Windows.Forms.Panel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsbLAdd = new System.Windows.Forms.ToolStripButton();
            this.tsbLEdit = new System.Windows.Forms.ToolStripButton();
            this.tsbLDel = new System.Windows.Forms.ToolStripButton();
            this.tsbLOpen = new System.Windows.Forms.ToolStripButton();
            this.checkBoxAll2 = new System.Windows.Forms.CheckBox();
            this.panel5 = new System.Windows.Forms.Panel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.panelSIZ_KTO = new System.Windows.Forms.Panel();
            this.dataGridViewSIZ_KTO = new System.Windows.Forms.DataGridView();
            this.toolStripSIZ_KTO = new System.Windows.Forms.ToolStrip();
            this.panelSIZ_SI = new System.Windows.Forms.Panel();
            this.toolStripSIZ_SI = new System.Windows.Forms.ToolStrip();
            this.dataGridViewSIZ_SI = new System.Windows.Forms.DataGridView();
            this.comboBoxlfdNr = new System.Windows.Forms.ComboBox();
            this.tsbAddSi = new System.Windows.Forms.ToolStripButton();
            this.tsbHyperlink = new System.Windows.Forms.ToolStripButton();
            this.tsbZListSi = new System.Windows.Forms.ToolStripButton();
            this.tsbZListKto = new System.Windows.Forms.ToolStripButton();
            this.tsbZListAll = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.tsbSelColKto = new System.Windows.Forms.ToolStripButton();
            this.tsbSelColSi = new System.Windows.Forms.ToolStripButton();
            this.tsbCalc = new System.Windows.Forms.ToolStripButton();
            this.tsbCalcAll = new System.Windows.Forms.ToolStripButton();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.tsbTableAdd = new System.Windows.Forms.ToolStripButton();
            this.tsbTableFormat = new System.Windows.Forms.ToolStripButton();
            this.contextMenuStripTX = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiRowAddBefore = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRowAddAfter = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiColAddLeft = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiColAddRight = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiRowDel = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiColDel = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiFormat = new System.Windows.Forms.ToolStripMenuItem();
            this.comboBoxRisiko3 = new System.Windows.Forms.ComboBox();
            this.comboBoxRisiko2 = new System.Windows.Forms.ComboBox();
            this.labelR3 = new System.Windows.Forms.Label();
            this.labelR2 = new System.Windows.Forms.Label();
            this.textBoxQS = new System.Windows.Forms.TextBox();
            this.labelQS = new System.Windows.Forms.Label();
            this.tsbCollapse1 = new System.Windows.Forms.ToolStripButton();
            this.CFNAME = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CWE2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CLINK = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CCOMMENT = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tsbShowKNE = new System.Windows.Forms.ToolStripButton();
            this.tsbShowSI = new System.Windows.Forms.ToolStripButton();
            this.tsbCopyXLS = new System.Windows.Forms.ToolStripButton();
            this.panel6 = new System.Windows.Forms.Panel();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.dataGridViewSO = new System.Windows.Forms.DataGridView();
            this.toolStripSO = new System.Windows.Forms.ToolStrip();
            this.dataGridViewSI = new System.Windows.Forms.DataGridView();
            this.toolStripSI = new System.Windows.Forms.ToolStrip();
            this.tsbSelColSO = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.tslSO = new System.Windows.Forms.ToolStripLabel();
            this.tsbSelColSO2 = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.tslSI = new System.Windows.Forms.ToolStripLabel();
            this.tsbSetStd = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbResetStd = new System.Windows.Forms.ToolStripButton();
            this.CNR = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CM = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.CATTACH = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CI = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CB = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CTXT = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CJA = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.CNEIN = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.CNA = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.CFEST = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.CFAZIT = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.CUSER = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.CLEVEL = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.CTARGET = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.CREM = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CREM2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.rapidSpellDialog1 = new Keyoti.RapidSpell.TX.RapidSpellDialog(this.components);
            this.tsbTest = new System.Windows.Forms.ToolStripButton();
            this.tsbCloneCheck = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.CWE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CNAME = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CTYP = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CCREATE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CMOD = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.COWNER = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CSIZE = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CCHK = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CPATH = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tsbCollapseT = new System.Windows.Forms.ToolStripButton();
            this.tsbExpandT = new System.Windows.Forms.ToolStripButton();
            this.tsbTable = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsmiTabRowAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiTabRowDel = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiTabAddBefore = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiTabColAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiTabColumnDel = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiTabAddAfter = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiTabColAddBefore = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiTabColAddAfter = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiTabColDel = new System.Windows.Forms.ToolStripMenuItem();
            this.panel7 = new System.Windows.Forms.Panel();
            this.panelAllTxt = new System.Windows.Forms.Panel();
            this.panelAllTextControl = new System.Windows.Forms.Panel();
            this.toolStrip3 = new System.Windows.Forms.ToolStrip();
            this.tsbAllTable = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsmiAllTabRowAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAllTabAddBefore = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAllTabAddAfter = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAllTabRowDel = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAllTabColAdd = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAllTabColAddBefore = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAllTabColAddAfter = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAllTabColumnDel = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAllTabColDel = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbAllTableFormat = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
            this.textControl2 = new TXTextControl.TextControl();
            this.rulerBar3 = new TXTextControl.RulerBar();
            this.rulerBar4 = new TXTextControl.RulerBar();
            this.buttonBar2 = new TXTextControl.ButtonBar();
            this.statusBar2 = new TXTextControl.StatusBar();
            this.toolStripAllTxt = new System.Windows.Forms.ToolStrip();
            this.tsbAllSetStd = new System.Windows.Forms.ToolStripButton();
            this.tsbAllResetStd = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.labelGesamt = new System.Windows.Forms.Label();
            this.rapidSpellDialog2 = new Keyoti.RapidSpell.TX.RapidSpellDialog(this.components);
            this.linkLabelLock = new System.Windows.Forms.LinkLabel();
            this.dataGridViewG = new System.Windows.Forms.DataGridView();
            this.CCOL = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CVAL = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tsbAutoSizeRuler = new System.Windows.Forms.ToolStripButton();
            this.panelBase.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerBase)).BeginInit();
            this.splitContainerBase.Panel1.SuspendLayout();
            this.splitContainerBase.Panel2.SuspendLayout();
            this.splitContainerBase.SuspendLayout();
            this.toolStripTree.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerData)).BeginInit();
            this.splitContainerData.Panel1.SuspendLayout();
            this.splitContainerData.Panel2.SuspendLayout();
            this.splitContainerData.SuspendLayout();
            this.toolStripData1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel0.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewChk)).BeginInit();
            this.toolStripAudit.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewList)).BeginInit();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewObjList)).BeginInit();
            this.panelTxt.SuspendLayout();
            this.toolStripTxt.SuspendLayout();
            this.panelA.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewA)).BeginInit();
            this.panel1.SuspendLayout();
            this.toolStripA.SuspendLayout();
            this.panelTextControl.SuspendLayout();
            this.panelL.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewL)).BeginInit();
            this.panelLC.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.panel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panelSIZ_KTO.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSIZ_KTO)).BeginInit();
            this.toolStripSIZ_KTO.SuspendLayout();
            this.panelSIZ_SI.SuspendLayout();
            this.toolStripSIZ_SI.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSIZ_SI)).BeginInit();
            this.toolStrip2.SuspendLayout();
            this.contextMenuStripTX.SuspendLayout();
            this.panel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSO)).BeginInit();
            this.toolStripSO.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSI)).BeginInit();
            this.toolStripSI.SuspendLayout();
            this.panel7.SuspendLayout();
            this.panelAllTxt.SuspendLayout();
            this.panelAllTextControl.SuspendLayout();
            this.toolStrip3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewG)).BeginInit();
            this.SuspendLayout();
            // 
            // panelBase
            // 
            this.panelBase.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.panelBase.Controls.Add(this.splitContainerBase);
            this.panelBase.Location = new System.Drawing.Point(0, 46);
            this.panelBase.Name = "panelBase";
            this.panelBase.Size = new System.Drawing.Size(1000, 654);
            this.panelBase.TabIndex = 3;
            // 
            // splitContainerBase
            // 
            this.splitContainerBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerBase.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainerBase.Location = new System.Drawing.Point(0, 0);
            this.splitContainerBase.Name = "splitContainerBase";
            this.splitContainerBase.Size = new System.Drawing.Size(1000, 654);
            this.splitContainerBase.SplitterDistance = 250;
            this.splitContainerBase.TabIndex = 0;
            this.splitContainerBase.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitContainerBase_SplitterMoved);
            // 
            // splitContainerBase.Panel1
            // 
            this.splitContainerBase.Panel1.Controls.Add(this.treeView1);
            this.splitContainerBase.Panel1.Controls.Add(this.toolStripTree);
            // 
            // splitContainerBase.Panel2
            // 
            this.splitContainerBase.Panel2.Controls.Add(this.splitContainerData);
            // 
            // treeView1
            // 
            this.treeView1.AllowDrop = true;
            this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView1.HideSelection = false;
            this.treeView1.ImageList = this.imageList1;
            this.treeView1.Location = new System.Drawing.Point(0, 25);
            this.treeView1.Name = "treeView1";
            this.treeView1.Size = new System.Drawing.Size(250, 629);
            this.treeView1.TabIndex = 0;
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            this.treeView1.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterExpand);
            this.treeView1.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.treeView1_ItemDrag);
            this.treeView1.DragEnter += new System.Windows.Forms.DragEventHandler(this.treeView1_DragEnter);
            this.treeView1.DragOver += new System.Windows.Forms.DragEventHandler(this.treeView1_DragOver);
            this.treeView1.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeView1_DragDrop);
            // 
            // toolStripTree
            // 
            this.toolStripTree.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripTree.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbShowKNE,
            this.tsbShowSI,
            this.tsbOnlyOwn,
            this.tsbHyperlink,
            this.tsb_collapse});
            this.toolStripTree.Location = new System.Drawing.Point(0, 0);
            this.toolStripTree.Name = "toolStripTree";
            this.toolStripTree.Size = new System.Drawing.Size(250, 25);
            this.toolStripTree.TabIndex = 1;
            this.toolStripTree.Text = "toolStripTree";
            // 
            // tsbShowKNE
            // 
            this.tsbShowKNE.Name = "tsbShowKNE";
            this.tsbShowKNE.Text = "KNE";
            this.tsbShowKNE.ToolTipText = "Kreditnehmereinheiten im Baum ein-/ausblenden";
            this.tsbShowKNE.Click += new System.EventHandler(this.tsbShowKNE_Click);
            // 
            // tsbShowSI
            // 
            this.tsbShowSI.Name = "tsbShowSI";
            this.tsbShowSI.Text = "SI";
            this.tsbShowSI.ToolTipText = "Sicherheiten im Baum ein-/ausblenden";
            this.tsbShowSI.Click += new System.EventHandler(this.tsbShowSI_Click);
            // 
            // tsbOnlyOwn
            // 
            this.tsbOnlyOwn.Name = "tsbOnlyOwn";
            this.tsbOnlyOwn.Text = "Nur eigene";
            this.tsbOnlyOwn.Visible = false;
            // 
            // tsbHyperlink
            // 
            this.tsbHyperlink.Name = "tsbHyperlink";
            this.tsbHyperlink.Text = "Link";
            this.tsbHyperlink.ToolTipText = "Hyperlink auf das gewählte Objekt anlegen";
            this.tsbHyperlink.Click += new System.EventHandler(this.tsbHyperlink_Click);
            // 
            // tsb_collapse
            // 
            this.tsb_collapse.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsb_collapse.Name = "tsb_collapse";
            this.tsb_collapse.Text = "Ausblenden";
            this.tsb_collapse.ToolTipText = "Objektbaum ausblenden (Strg+<)";
            this.tsb_collapse.Click += new System.EventHandler(this.tsb_collapse_Click);
            // 
            // splitContainerData
            // 
            this.splitContainerData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerData.Location = new System.Drawing.Point(0, 0);
            this.splitContainerData.Name = "splitContainerData";
            this.splitContainerData.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainerData.Size = new System.Drawing.Size(746, 654);
            this.splitContainerData.SplitterDistance = 330;
            this.splitContainerData.TabIndex = 0;
            // 
            // splitContainerData.Panel1
            // 
            this.splitContainerData.Panel1.Controls.Add(this.panel0);
            this.splitContainerData.Panel1.Controls.Add(this.panel2);
            this.splitContainerData.Panel1.Controls.Add(this.panel3);
            this.splitContainerData.Panel1.Controls.Add(this.panel4);
            this.splitContainerData.Panel1.Controls.Add(this.panel5);
            this.splitContainerData.Panel1.Controls.Add(this.panel6);
            this.splitContainerData.Panel1.Controls.Add(this.panel7);
            this.splitContainerData.Panel1.Controls.Add(this.panelA);
            this.splitContainerData.Panel1.Controls.Add(this.panelL);
            this.splitContainerData.Panel1.Controls.Add(this.toolStripData1);
            // 
            // splitContainerData.Panel2
            // 
            this.splitContainerData.Panel2.Controls.Add(this.dataGridViewChk);
            this.splitContainerData.Panel2.Controls.Add(this.toolStripData2);
            // 
            // panel0
            // 
            this.panel0.Controls.Add(this.label6);
            this.panel0.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel0.Location = new System.Drawing.Point(0, 25);
            this.panel0.Name = "panel0";
            this.panel0.Size = new System.Drawing.Size(746, 305);
            this.panel0.TabIndex = 0;
            // 
            // label6
            // 
            this.label6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label6.ForeColor = System.Drawing.SystemColors.GrayText;
            this.label6.Location = new System.Drawing.Point(0, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(746, 305);
            this.label6.TabIndex = 0;
            this.label6.Text = "Keine Anzeige ausgewählt";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.panelTxt);
            this.panel2.Controls.Add(this.labelR1);
            this.panel2.Controls.Add(this.comboBoxRisiko1);
            this.panel2.Controls.Add(this.labelR2);
            this.panel2.Controls.Add(this.comboBoxRisiko2);
            this.panel2.Controls.Add(this.labelR3);
            this.panel2.Controls.Add(this.comboBoxRisiko3);
            this.panel2.Controls.Add(this.labelQS);
            this.panel2.Controls.Add(this.textBoxQS);
            this.panel2.Controls.Add(this.labelLAID);
            this.panel2.Controls.Add(this.labelLastAuditID);
            this.panel2.Controls.Add(this.labelLA);
            this.panel2.Controls.Add(this.labelLastAuditDate);
            this.panel2.Controls.Add(this.labelEFP);
            this.panel2.Controls.Add(this.comboBoxlfdNr);
            this.panel2.Controls.Add(this.dateTimePickerEFP);
            this.panel2.Controls.Add(this.labelWVL);
            this.panel2.Controls.Add(this.dateTimePickerWVL);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.textBoxZ);
            this.panel2.Controls.Add(this.label3);
            this.panel2.Controls.Add(this.comboBoxZAuditor);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 25);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(746, 305);
            this.panel2.TabIndex = 1;
            this.panel2.Tag = "ALLG";
            // 
            // panelTxt
            // 
            this.panelTxt.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.panelTxt.Controls.Add(this.panelTextControl);
            this.panelTxt.Controls.Add(this.toolStrip2);
            this.panelTxt.Controls.Add(this.toolStripTxt);
            this.panelTxt.Location = new System.Drawing.Point(0, 104);
            this.panelTxt.Name = "panelTxt";
            this.panelTxt.Size = new System.Drawing.Size(746, 201);
            this.panelTxt.TabIndex = 0;
            // 
            // panelTextControl
            // 
            this.panelTextControl.AllowDrop = true;
            this.panelTextControl.Controls.Add(this.textControl1);
            this.panelTextControl.Controls.Add(this.rulerBar1);
            this.panelTextControl.Controls.Add(this.rulerBar2);
            this.panelTextControl.Controls.Add(this.buttonBar1);
            this.panelTextControl.Controls.Add(this.statusBar1);
            this.panelTextControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTextControl.Location = new System.Drawing.Point(0, 50);
            this.panelTextControl.Name = "panelTextControl";
            this.panelTextControl.Size = new System.Drawing.Size(746, 151);
            this.panelTextControl.TabIndex = 0;
            this.panelTextControl.DragEnter += new System.Windows.Forms.DragEventHandler(this.panelTextControl_DragEnter);
            this.panelTextControl.DragDrop += new System.Windows.Forms.DragEventHandler(this.panelTextControl_DragDrop);
            // 
            // textControl1
            // 
            this.textControl1.AllowDrop = true;
            this.textControl1.ContextMenuStrip = this.contextMenuStripTX;
            this.textControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textControl1.Location = new System.Drawing.Point(25, 50);
            this.textControl1.Name = "textControl1";
            this.textControl1.Size = new System.Drawing.Size(721, 79);
            this.textControl1.TabIndex = 0;
            this.textControl1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textControl1_KeyDown);
            this.textControl1.Enter += new System.EventHandler(this.textControl1_Enter);
            this.textControl1.DragEnter += new System.Windows.Forms.DragEventHandler(this.textControl1_DragEnter);
            this.textControl1.DragOver += new System.Windows.Forms.DragEventHandler(this.textControl1_DragOver);
            this.textControl1.DragDrop += new System.Windows.Forms.DragEventHandler(this.textControl1_DragDrop);
            // 
            // rulerBar1
            // 
            this.rulerBar1.Dock = System.Windows.Forms.DockStyle.Left;
            this.rulerBar1.Location = new System.Drawing.Point(0, 50);
            this.rulerBar1.Name = "rulerBar1";
            this.rulerBar1.Size = new System.Drawing.Size(25, 79);
            this.rulerBar1.TabIndex = 1;
            // 
            // rulerBar2
            // 
            this.rulerBar2.Dock = System.Windows.Forms.DockStyle.Top;
            this.rulerBar2.Location = new System.Drawing.Point(0, 25);
            this.rulerBar2.Name = "rulerBar2";
            this.rulerBar2.Size = new System.Drawing.Size(746, 25);
            this.rulerBar2.TabIndex = 2;
            this.rulerBar2.SizeChanged += new System.EventHandler(this.rulerBar2_SizeChanged);
            // 
            // buttonBar1
            // 
            this.buttonBar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.buttonBar1.Location = new System.Drawing.Point(0, 0);
            this.buttonBar1.Name = "buttonBar1";
            this.buttonBar1.Size = new System.Drawing.Size(746, 25);
            this.buttonBar1.TabIndex = 3;
            // 
            // statusBar1
            // 
            this.statusBar1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.statusBar1.Location = new System.Drawing.Point(0, 129);
            this.statusBar1.Name = "statusBar1";
            this.statusBar1.Size = new System.Drawing.Size(746, 22);
            this.statusBar1.TabIndex = 4;
            // 
            // toolStrip2
            // 
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbTableAdd,
            this.tsbTableFormat,
            this.tsbTable,
            this.toolStripSeparator11,
            this.tsbSetStd,
            this.tsbResetStd,
            this.tsbAutoSizeRuler});
            this.toolStrip2.Location = new System.Drawing.Point(0, 25);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Size = new System.Drawing.Size(746, 25);
            this.toolStrip2.TabIndex = 1;
            this.toolStrip2.Text = "toolStrip2";
            // 
            // tsbTableAdd
            // 
            this.tsbTableAdd.Name = "tsbTableAdd";
            this.tsbTableAdd.Text = "Tabelle einfügen";
            this.tsbTableAdd.ToolTipText = "Neue Tabelle einfügen";
            this.tsbTableAdd.Click += new System.EventHandler(this.tsbTableAdd_Click);
            // 
            // tsbTableFormat
            // 
            this.tsbTableFormat.Name = "tsbTableFormat";
            this.tsbTableFormat.Text = "Tabellenformat";
            this.tsbTableFormat.ToolTipText = "Format der Tabelle ändern";
            this.tsbTableFormat.Click += new System.EventHandler(this.tsbTableFormat_Click);
            // 
            // tsbTable
            // 
            this.tsbTable.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiTabRowAdd,
            this.tsmiTabAddBefore,
            this.tsmiTabAddAfter,
            this.tsmiTabRowDel,
            this.tsmiTabColAdd,
            this.tsmiTabColAddBefore,
            this.tsmiTabColAddAfter,
            this.tsmiTabColumnDel,
            this.tsmiTabColDel});
            this.tsbTable.Name = "tsbTable";
            this.tsbTable.Text = "Tabelle";
            this.tsbTable.ToolTipText = "Tabelle einfügen oder bearbeiten";
            this.tsbTable.Click += new System.EventHandler(this.tsbTable_Click);
            this.tsbTable.DropDownOpening += new System.EventHandler(this.tsbTable_DropDownOpening);
            // 
            // tsmiTabRowAdd
            // 
            this.tsmiTabRowAdd.Name = "tsmiTabRowAdd";
            this.tsmiTabRowAdd.Size = new System.Drawing.Size(200, 22);
            this.tsmiTabRowAdd.Text = "Zeile einfügen";
            this.tsmiTabRowAdd.Click += new System.EventHandler(this.tsmiTabRowAdd_Click);
            // 
            // tsmiTabAddBefore
            // 
            this.tsmiTabAddBefore.Name = "tsmiTabAddBefore";
            this.tsmiTabAddBefore.Size = new System.Drawing.Size(200, 22);
            this.tsmiTabAddBefore.Text = "Zeile oberhalb einfügen";
            this.tsmiTabAddBefore.Click += new System.EventHandler(this.tsmiTabAddBefore_Click);
            // 
            // tsmiTabAddAfter
            // 
            this.tsmiTabAddAfter.Name = "tsmiTabAddAfter";
            this.tsmiTabAddAfter.Size = new System.Drawing.Size(200, 22);
            this.tsmiTabAddAfter.Text = "Zeile unterhalb einfügen";
            this.tsmiTabAddAfter.Click += new System.EventHandler(this.tsmiTabAddAfter_Click);
            // 
            // tsmiTabRowDel
            // 
            this.tsmiTabRowDel.Name = "tsmiTabRowDel";
            this.tsmiTabRowDel.Size = new System.Drawing.Size(200, 22);
            this.tsmiTabRowDel.Text = "Zeile löschen";
            this.tsmiTabRowDel.Click += new System.EventHandler(this.tsmiTabRowDel_Click);
            // 
            // tsmiTabColAdd
            // 
            this.tsmiTabColAdd.Name = "tsmiTabColAdd";
            this.tsmiTabColAdd.Size = new System.Drawing.Size(200, 22);
            this.tsmiTabColAdd.Text = "Spalte einfügen";
            this.tsmiTabColAdd.Click += new System.EventHandler(this.tsmiTabColAdd_Click);
            // 
            // tsmiTabColAddBefore
            // 
            this.tsmiTabColAddBefore.Name = "tsmiTabColAddBefore";
            this.tsmiTabColAddBefore.Size = new System.Drawing.Size(200, 22);
            this.tsmiTabColAddBefore.Text = "Spalte links einfügen";
            this.tsmiTabColAddBefore.Click += new System.EventHandler(this.tsmiTabColAddBefore_Click);
            // 
            // tsmiTabColAddAfter
            // 
            this.tsmiTabColAddAfter.Name = "tsmiTabColAddAfter";
            this.tsmiTabColAddAfter.Size = new System.Drawing.Size(200, 22);
            this.tsmiTabColAddAfter.Text = "Spalte rechts einfügen";
            this.tsmiTabColAddAfter.Click += new System.EventHandler(this.tsmiTabColAddAfter_Click);
            // 
            // tsmiTabColumnDel
            // 
            this.tsmiTabColumnDel.Name = "tsmiTabColumnDel";
            this.tsmiTabColumnDel.Size = new System.Drawing.Size(200, 22);
            this.tsmiTabColumnDel.Text = "Spalte löschen";
            this.tsmiTabColumnDel.Click += new System.EventHandler(this.tsmiTabColDel_Click_1);
            // 
            // tsmiTabColDel
            // 
            this.tsmiTabColDel.Name = "tsmiTabColDel";
            this.tsmiTabColDel.Size = new System.Drawing.Size(200, 22);
            this.tsmiTabColDel.Text = "Spalte löschen";
            this.tsmiTabColDel.Click += new System.EventHandler(this.tsmiTabColDel_Click);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            // 
            // tsbSetStd
            // 
            this.tsbSetStd.Name = "tsbSetStd";
            this.tsbSetStd.Text = "Als Standardtext";
            this.tsbSetStd.ToolTipText = "Text als Standardtext dieser Rubrik festlegen";
            this.tsbSetStd.Click += new System.EventHandler(this.tsbSetStd_Click);
            // 
            // tsbResetStd
            // 
            this.tsbResetStd.Name = "tsbResetStd";
            this.tsbResetStd.Text = "Standardtext";
            this.tsbResetStd.ToolTipText = "Text auf den Standardtext der Rubrik zurücksetzen";
            this.tsbResetStd.Click += new System.EventHandler(this.tsbResetStd_Click);
            // 
            // tsbAutoSizeRuler
            // 
            this.tsbAutoSizeRuler.CheckOnClick = true;
            this.tsbAutoSizeRuler.Name = "tsbAutoSizeRuler";
            this.tsbAutoSizeRuler.Text = "Seitenbreite anpassen";
            this.tsbAutoSizeRuler.ToolTipText = "Seitenbreite an die Fensterbreite anpassen";
            this.tsbAutoSizeRuler.CheckedChanged += new System.EventHandler(this.tsbAutoSizeRuler_CheckedChanged);
            // 
            // toolStripTxt
            // 
            this.toolStripTxt.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbCollapseT,
            this.tsbExpandT});
            this.toolStripTxt.Location = new System.Drawing.Point(0, 0);
            this.toolStripTxt.Name = "toolStripTxt";
            this.toolStripTxt.Size = new System.Drawing.Size(746, 25);
            this.toolStripTxt.TabIndex = 2;
            this.toolStripTxt.Text = "toolStripTxt";
            // 
            // tsbCollapseT
            // 
            this.tsbCollapseT.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbCollapseT.Name = "tsbCollapseT";
            this.tsbCollapseT.Text = "Kopfdaten ausblenden";
            this.tsbCollapseT.ToolTipText = "Textbereich vergrößern";
            this.tsbCollapseT.Click += new System.EventHandler(this.tsbCollapseT_Click);
            // 
            // tsbExpandT
            // 
            this.tsbExpandT.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbExpandT.Name = "tsbExpandT";
            this.tsbExpandT.Text = "Kopfdaten einblenden";
            this.tsbExpandT.ToolTipText = "Textbereich verkleinern";
            this.tsbExpandT.Click += new System.EventHandler(this.tsbExpandT_Click);
            // 
            // labelR1
            // 
            this.labelR1.AutoSize = true;
            this.labelR1.Location = new System.Drawing.Point(6, 10);
            this.labelR1.Name = "labelR1";
            this.labelR1.Size = new System.Drawing.Size(96, 13);
            this.labelR1.TabIndex = 1;
            this.labelR1.Text = "Risikoeinstufung";
            // 
            // comboBoxRisiko1
            // 
            this.comboBoxRisiko1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxRisiko1.FormattingEnabled = true;
            this.comboBoxRisiko1.Location = new System.Drawing.Point(110, 6);
            this.comboBoxRisiko1.Name = "comboBoxRisiko1";
            this.comboBoxRisiko1.Size = new System.Drawing.Size(150, 21);
            this.comboBoxRisiko1.TabIndex = 2;
            this.comboBoxRisiko1.SelectedIndexChanged += new System.EventHandler(this.comboBoxRisiko_SelectedIndexChanged);
            // 
            // labelR2
            // 
            this.labelR2.AutoSize = true;
            this.labelR2.Location = new System.Drawing.Point(6, 36);
            this.labelR2.Name = "labelR2";
            this.labelR2.Size = new System.Drawing.Size(108, 13);
            this.labelR2.TabIndex = 3;
            this.labelR2.Text = "Risikoeinstufung 2";
            // 
            // comboBoxRisiko2
            // 
            this.comboBoxRisiko2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxRisiko2.FormattingEnabled = true;
            this.comboBoxRisiko2.Location = new System.Drawing.Point(110, 32);
            this.comboBoxRisiko2.Name = "comboBoxRisiko2";
            this.comboBoxRisiko2.Size = new System.Drawing.Size(150, 21);
            this.comboBoxRisiko2.TabIndex = 4;
            this.comboBoxRisiko2.SelectedIndexChanged += new System.EventHandler(this.comboBoxRisiko2_SelectedIndexChanged);
            // 
            // labelR3
            // 
            this.labelR3.AutoSize = true;
            this.labelR3.Location = new System.Drawing.Point(6, 62);
            this.labelR3.Name = "labelR3";
            this.labelR3.Size = new System.Drawing.Size(108, 13);
            this.labelR3.TabIndex = 5;
            this.labelR3.Text = "Risikoeinstufung 3";
            // 
            // comboBoxRisiko3
            // 
            this.comboBoxRisiko3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxRisiko3.FormattingEnabled = true;
            this.comboBoxRisiko3.Location = new System.Drawing.Point(110, 58);
            this.comboBoxRisiko3.Name = "comboBoxRisiko3";
            this.comboBoxRisiko3.Size = new System.Drawing.Size(150, 21);
            this.comboBoxRisiko3.TabIndex = 6;
            this.comboBoxRisiko3.SelectedIndexChanged += new System.EventHandler(this.comboBoxRisiko3_SelectedIndexChanged);
            // 
            // labelQS
            // 
            this.labelQS.AutoSize = true;
            this.labelQS.Location = new System.Drawing.Point(6, 88);
            this.labelQS.Name = "labelQS";
            this.labelQS.Size = new System.Drawing.Size(12, 13);
            this.labelQS.TabIndex = 7;
            this.labelQS.Text = "QS";
            // 
            // textBoxQS
            // 
            this.textBoxQS.Location = new System.Drawing.Point(110, 84);
            this.textBoxQS.Name = "textBoxQS";
            this.textBoxQS.Size = new System.Drawing.Size(150, 21);
            this.textBoxQS.TabIndex = 8;
            this.textBoxQS.Leave += new System.EventHandler(this.textBoxQS_Leave);
            // 
            // labelLAID
            // 
            this.labelLAID.AutoSize = true;
            this.labelLAID.Location = new System.Drawing.Point(275, 10);
            this.labelLAID.Name = "labelLAID";
            this.labelLAID.Size = new System.Drawing.Size(90, 13);
            this.labelLAID.TabIndex = 9;
            this.labelLAID.Text = "Letzte Prüfung:";
            // 
            // labelLastAuditID
            // 
            this.labelLastAuditID.AutoSize = true;
            this.labelLastAuditID.Location = new System.Drawing.Point(365, 10);
            this.labelLastAuditID.Name = "labelLastAuditID";
            this.labelLastAuditID.Size = new System.Drawing.Size(10, 13);
            this.labelLastAuditID.TabIndex = 10;
            // 
            // labelLA
            // 
            this.labelLA.AutoSize = true;
            this.labelLA.Location = new System.Drawing.Point(275, 36);
            this.labelLA.Name = "labelLA";
            this.labelLA.Size = new System.Drawing.Size(24, 13);
            this.labelLA.TabIndex = 11;
            this.labelLA.Text = "vom:";
            // 
            // labelLastAuditDate
            // 
            this.labelLastAuditDate.AutoSize = true;
            this.labelLastAuditDate.Location = new System.Drawing.Point(365, 36);
            this.labelLastAuditDate.Name = "labelLastAuditDate";
            this.labelLastAuditDate.Size = new System.Drawing.Size(10, 13);
            this.labelLastAuditDate.TabIndex = 12;
            // 
            // labelEFP
            // 
            this.labelEFP.AutoSize = true;
            this.labelEFP.Location = new System.Drawing.Point(480, 10);
            this.labelEFP.Name = "labelEFP";
            this.labelEFP.Size = new System.Drawing.Size(108, 13);
            this.labelEFP.TabIndex = 13;
            this.labelEFP.Text = "Einzelfallprüfung:";
            // 
            // comboBoxlfdNr
            // 
            this.comboBoxlfdNr.FormattingEnabled = true;
            this.comboBoxlfdNr.Location = new System.Drawing.Point(590, 6);
            this.comboBoxlfdNr.Name = "comboBoxlfdNr";
            this.comboBoxlfdNr.Size = new System.Drawing.Size(45, 21);
            this.comboBoxlfdNr.TabIndex = 14;
            this.comboBoxlfdNr.DropDown += new System.EventHandler(this.comboBoxlfdNr_DropDown);
            this.comboBoxlfdNr.Leave += new System.EventHandler(this.comboBoxlfdNr_Leave);
            this.comboBoxlfdNr.SelectedIndexChanged += new System.EventHandler(this.comboBoxlfdNr_SelectedIndexChanged);
            // 
            // dateTimePickerEFP
            // 
            this.dateTimePickerEFP.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerEFP.Location = new System.Drawing.Point(640, 6);
            this.dateTimePickerEFP.Name = "dateTimePickerEFP";
            this.dateTimePickerEFP.ShowCheckBox = true;
            this.dateTimePickerEFP.Size = new System.Drawing.Size(110, 21);
            this.dateTimePickerEFP.TabIndex = 15;
            // 
            // labelWVL
            // 
            this.labelWVL.AutoSize = true;
            this.labelWVL.Location = new System.Drawing.Point(480, 36);
            this.labelWVL.Name = "labelWVL";
            this.labelWVL.Size = new System.Drawing.Size(84, 13);
            this.labelWVL.TabIndex = 16;
            this.labelWVL.Text = "Wiedervorlage:";
            // 
            // dateTimePickerWVL
            // 
            this.dateTimePickerWVL.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerWVL.Location = new System.Drawing.Point(590, 32);
            this.dateTimePickerWVL.Name = "dateTimePickerWVL";
            this.dateTimePickerWVL.ShowCheckBox = true;
            this.dateTimePickerWVL.Size = new System.Drawing.Size(160, 21);
            this.dateTimePickerWVL.TabIndex = 17;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(480, 62);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(84, 13);
            this.label2.TabIndex = 18;
            this.label2.Text = "Zuständigkeit:";
            // 
            // textBoxZ
            // 
            this.textBoxZ.Location = new System.Drawing.Point(590, 58);
            this.textBoxZ.Name = "textBoxZ";
            this.textBoxZ.Size = new System.Drawing.Size(160, 21);
            this.textBoxZ.TabIndex = 19;
            this.textBoxZ.Leave += new System.EventHandler(this.textBoxZ_Leave);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(480, 88);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(42, 13);
            this.label3.TabIndex = 20;
            this.label3.Text = "Prüfer:";
            // 
            // comboBoxZAuditor
            // 
            this.comboBoxZAuditor.FormattingEnabled = true;
            this.comboBoxZAuditor.Location = new System.Drawing.Point(590, 84);
            this.comboBoxZAuditor.Name = "comboBoxZAuditor";
            this.comboBoxZAuditor.Size = new System.Drawing.Size(160, 21);
            this.comboBoxZAuditor.TabIndex = 21;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.dataGridViewList);
            this.panel3.Controls.Add(this.checkBoxLA);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(0, 25);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(746, 305);
            this.panel3.TabIndex = 2;
            // 
            // dataGridViewList
            // 
            this.dataGridViewList.AllowUserToAddRows = false;
            this.dataGridViewList.AllowUserToDeleteRows = false;
            this.dataGridViewList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.CA,
            this.CH,
            this.CO,
            this.CP});
            this.dataGridViewList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewList.Location = new System.Drawing.Point(0, 24);
            this.dataGridViewList.Name = "dataGridViewList";
            this.dataGridViewList.RowHeadersVisible = false;
            this.dataGridViewList.Size = new System.Drawing.Size(746, 281);
            this.dataGridViewList.TabIndex = 0;
            this.dataGridViewList.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewList_CellEndEdit);
            // 
            // CA
            // 
            this.CA.HeaderText = "Merkmal";
            this.CA.Name = "CA";
            this.CA.ReadOnly = true;
            this.CA.Width = 200;
            // 
            // CH
            // 
            this.CH.HeaderText = "Daten der letzten Prüfung";
            this.CH.Name = "CH";
            this.CH.ReadOnly = true;
            this.CH.Visible = false;
            this.CH.Width = 150;
            // 
            // CO
            // 
            this.CO.HeaderText = "Wert";
            this.CO.Name = "CO";
            this.CO.ReadOnly = true;
            this.CO.Width = 200;
            // 
            // CP
            // 
            this.CP.HeaderText = "Wert laut Prüfer";
            this.CP.Name = "CP";
            this.CP.Width = 200;
            // 
            // checkBoxLA
            // 
            this.checkBoxLA.Dock = System.Windows.Forms.DockStyle.Top;
            this.checkBoxLA.Location = new System.Drawing.Point(0, 0);
            this.checkBoxLA.Name = "checkBoxLA";
            this.checkBoxLA.Size = new System.Drawing.Size(746, 24);
            this.checkBoxLA.TabIndex = 1;
            this.checkBoxLA.Text = "Daten der letzten Prüfung anzeigen";
            this.checkBoxLA.UseVisualStyleBackColor = true;
            this.checkBoxLA.CheckedChanged += new System.EventHandler(this.checkBoxLA_CheckedChanged);
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.dataGridViewObjList);
            this.panel4.Controls.Add(this.labelObjList);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(0, 25);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(746, 305);
            this.panel4.TabIndex = 3;
            // 
            // dataGridViewObjList
            // 
            this.dataGridViewObjList.AllowUserToAddRows = false;
            this.dataGridViewObjList.AllowUserToDeleteRows = false;
            this.dataGridViewObjList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewObjList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewObjList.Location = new System.Drawing.Point(0, 20);
            this.dataGridViewObjList.Name = "dataGridViewObjList";
            this.dataGridViewObjList.ReadOnly = true;
            this.dataGridViewObjList.RowHeadersVisible = false;
            this.dataGridViewObjList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewObjList.Size = new System.Drawing.Size(746, 285);
            this.dataGridViewObjList.TabIndex = 0;
            this.dataGridViewObjList.Sorted += new System.EventHandler(this.dataGridViewObjList_Sorted);
            this.dataGridViewObjList.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewObjList_CellDoubleClick);
            // 
            // labelObjList
            // 
            this.labelObjList.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelObjList.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelObjList.Location = new System.Drawing.Point(0, 0);
            this.labelObjList.Name = "labelObjList";
            this.labelObjList.Size = new System.Drawing.Size(746, 20);
            this.labelObjList.TabIndex = 1;
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.splitContainer1);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel5.Location = new System.Drawing.Point(0, 25);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(746, 305);
            this.panel5.TabIndex = 4;
            this.panel5.Tag = "SIZUORD";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer1.Size = new System.Drawing.Size(746, 305);
            this.splitContainer1.SplitterDistance = 150;
            this.splitContainer1.TabIndex = 0;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.panelSIZ_KTO);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.panelSIZ_SI);
            // 
            // panelSIZ_KTO
            // 
            this.panelSIZ_KTO.Controls.Add(this.dataGridViewSIZ_KTO);
            this.panelSIZ_KTO.Controls.Add(this.toolStripSIZ_KTO);
            this.panelSIZ_KTO.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelSIZ_KTO.Location = new System.Drawing.Point(0, 0);
            this.panelSIZ_KTO.Name = "panelSIZ_KTO";
            this.panelSIZ_KTO.Size = new System.Drawing.Size(746, 150);
            this.panelSIZ_KTO.TabIndex = 0;
            // 
            // dataGridViewSIZ_KTO
            // 
            this.dataGridViewSIZ_KTO.AllowDrop = true;
            this.dataGridViewSIZ_KTO.AllowUserToAddRows = false;
            this.dataGridViewSIZ_KTO.AllowUserToDeleteRows = false;
            this.dataGridViewSIZ_KTO.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewSIZ_KTO.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewSIZ_KTO.Location = new System.Drawing.Point(0, 25);
            this.dataGridViewSIZ_KTO.Name = "dataGridViewSIZ_KTO";
            this.dataGridViewSIZ_KTO.Size = new System.Drawing.Size(746, 125);
            this.dataGridViewSIZ_KTO.TabIndex = 0;
            this.dataGridViewSIZ_KTO.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewSIZ_KTO_CellDoubleClick);
            this.dataGridViewSIZ_KTO.DragEnter += new System.Windows.Forms.DragEventHandler(this.dataGridViewSIZ_KTO_DragEnter);
            this.dataGridViewSIZ_KTO.DragDrop += new System.Windows.Forms.DragEventHandler(this.dataGridViewSIZ_KTO_DragDrop);
            this.dataGridViewSIZ_KTO.SelectionChanged += new System.EventHandler(this.dataGridViewSIZ_KTO_SelectionChanged);
            // 
            // toolStripSIZ_KTO
            // 
            this.toolStripSIZ_KTO.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbZListKto,
            this.toolStripSeparator5,
            this.tsbSelColKto});
            this.toolStripSIZ_KTO.Location = new System.Drawing.Point(0, 0);
            this.toolStripSIZ_KTO.Name = "toolStripSIZ_KTO";
            this.toolStripSIZ_KTO.Size = new System.Drawing.Size(746, 25);
            this.toolStripSIZ_KTO.TabIndex = 1;
            this.toolStripSIZ_KTO.Text = "toolStripSIZ_KTO";
            // 
            // tsbZListKto
            // 
            this.tsbZListKto.Name = "tsbZListKto";
            this.tsbZListKto.Text = "Zuordnungen";
            this.tsbZListKto.ToolTipText = "Sicherheitenzuordnungen des gewählten Kontos anzeigen";
            this.tsbZListKto.Click += new System.EventHandler(this.tsbZListKto_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            // 
            // tsbSelColKto
            // 
            this.tsbSelColKto.Name = "tsbSelColKto";
            this.tsbSelColKto.Text = "Spalten";
            this.tsbSelColKto.ToolTipText = "Spalten der Kontentabelle auswählen";
            this.tsbSelColKto.Click += new System.EventHandler(this.tsbSelColKto_Click);
            // 
            // panelSIZ_SI
            // 
            this.panelSIZ_SI.Controls.Add(this.dataGridViewSIZ_SI);
            this.panelSIZ_SI.Controls.Add(this.toolStripSIZ_SI);
            this.panelSIZ_SI.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelSIZ_SI.Location = new System.Drawing.Point(0, 0);
            this.panelSIZ_SI.Name = "panelSIZ_SI";
            this.panelSIZ_SI.Size = new System.Drawing.Size(746, 151);
            this.panelSIZ_SI.TabIndex = 0;
            // 
            // dataGridViewSIZ_SI
            // 
            this.dataGridViewSIZ_SI.AllowUserToAddRows = false;
            this.dataGridViewSIZ_SI.AllowUserToDeleteRows = false;
            this.dataGridViewSIZ_SI.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewSIZ_SI.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewSIZ_SI.Location = new System.Drawing.Point(0, 25);
            this.dataGridViewSIZ_SI.Name = "dataGridViewSIZ_SI";
            this.dataGridViewSIZ_SI.Size = new System.Drawing.Size(746, 126);
            this.dataGridViewSIZ_SI.TabIndex = 0;
            this.dataGridViewSIZ_SI.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewSIZ_SI_CellEndEdit);
            this.dataGridViewSIZ_SI.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewSIZ_SI_CellDoubleClick);
            this.dataGridViewSIZ_SI.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dataGridViewSIZ_SI_MouseDown);
            this.dataGridViewSIZ_SI.SelectionChanged += new System.EventHandler(this.dataGridViewSIZ_SI_SelectionChanged);
            // 
            // toolStripSIZ_SI
            // 
            this.toolStripSIZ_SI.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbAddSi,
            this.tsbZListSi,
            this.tsbZListAll,
            this.toolStripSeparator6,
            this.tsbCalc,
            this.tsbCalcAll,
            this.tsbSelColSi});
            this.toolStripSIZ_SI.Location = new System.Drawing.Point(0, 0);
            this.toolStripSIZ_SI.Name = "toolStripSIZ_SI";
            this.toolStripSIZ_SI.Size = new System.Drawing.Size(746, 25);
            this.toolStripSIZ_SI.TabIndex = 1;
            this.toolStripSIZ_SI.Text = "toolStripSIZ_SI";
            // 
            // tsbAddSi
            // 
            this.tsbAddSi.Name = "tsbAddSi";
            this.tsbAddSi.Text = "Sicherheit hinzufügen";
            this.tsbAddSi.ToolTipText = "Sicherheit hinzufügen und zuordnen";
            this.tsbAddSi.Click += new System.EventHandler(this.tsbAddSi_Click);
            // 
            // tsbZListSi
            // 
            this.tsbZListSi.Name = "tsbZListSi";
            this.tsbZListSi.Text = "Zuordnungen";
            this.tsbZListSi.ToolTipText = "Zuordnungen der gewählten Sicherheit anzeigen";
            this.tsbZListSi.Click += new System.EventHandler(this.tsbZListSi_Click);
            // 
            // tsbZListAll
            // 
            this.tsbZListAll.Name = "tsbZListAll";
            this.tsbZListAll.Text = "Alle Zuordnungen";
            this.tsbZListAll.ToolTipText = "Alle Sicherheitenzuordnungen des Engagements anzeigen";
            this.tsbZListAll.Click += new System.EventHandler(this.tsbZListAll_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            // 
            // tsbCalc
            // 
            this.tsbCalc.Name = "tsbCalc";
            this.tsbCalc.Text = "Berechnen";
            this.tsbCalc.ToolTipText = "Zuordnung der gewählten Sicherheit neu berechnen";
            this.tsbCalc.Click += new System.EventHandler(this.tsbCalc_Click);
            // 
            // tsbCalcAll
            // 
            this.tsbCalcAll.Name = "tsbCalcAll";
            this.tsbCalcAll.Text = "Alle berechnen";
            this.tsbCalcAll.ToolTipText = "Alle Sicherheitenzuordnungen neu berechnen";
            this.tsbCalcAll.Click += new System.EventHandler(this.tsbCalcAll_Click);
            // 
            // tsbSelColSi
            // 
            this.tsbSelColSi.Name = "tsbSelColSi";
            this.tsbSelColSi.Text = "Spalten";
            this.tsbSelColSi.ToolTipText = "Spalten der Sicherheitentabelle auswählen";
            this.tsbSelColSi.Click += new System.EventHandler(this.tsbSelColSi_Click);
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.splitContainer2);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel6.Location = new System.Drawing.Point(0, 25);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(746, 305);
            this.panel6.TabIndex = 5;
            this.panel6.Tag = "SO";
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer2.Size = new System.Drawing.Size(746, 305);
            this.splitContainer2.SplitterDistance = 150;
            this.splitContainer2.TabIndex = 0;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.dataGridViewSO);
            this.splitContainer2.Panel1.Controls.Add(this.toolStripSO);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.dataGridViewSI);
            this.splitContainer2.Panel2.Controls.Add(this.toolStripSI);
            // 
            // dataGridViewSO
            // 
            this.dataGridViewSO.AllowUserToAddRows = false;
            this.dataGridViewSO.AllowUserToDeleteRows = false;
            this.dataGridViewSO.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewSO.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewSO.Location = new System.Drawing.Point(0, 25);
            this.dataGridViewSO.Name = "dataGridViewSO";
            this.dataGridViewSO.ReadOnly = true;
            this.dataGridViewSO.RowHeadersVisible = false;
            this.dataGridViewSO.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewSO.Size = new System.Drawing.Size(746, 125);
            this.dataGridViewSO.TabIndex = 0;
            this.dataGridViewSO.SelectionChanged += new System.EventHandler(this.dataGridViewSO_SelectionChanged);
            // 
            // toolStripSO
            // 
            this.toolStripSO.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbSelColSO,
            this.toolStripSeparator9,
            this.tslSO});
            this.toolStripSO.Location = new System.Drawing.Point(0, 0);
            this.toolStripSO.Name = "toolStripSO";
            this.toolStripSO.Size = new System.Drawing.Size(746, 25);
            this.toolStripSO.TabIndex = 1;
            this.toolStripSO.Text = "toolStripSO";
            // 
            // tsbSelColSO
            // 
            this.tsbSelColSO.Name = "tsbSelColSO";
            this.tsbSelColSO.Text = "Spalten";
            this.tsbSelColSO.ToolTipText = "Spalten auswählen";
            this.tsbSelColSO.Click += new System.EventHandler(this.tsbSelColSO_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            // 
            // tslSO
            // 
            this.tslSO.Name = "tslSO";
            // 
            // dataGridViewSI
            // 
            this.dataGridViewSI.AllowUserToAddRows = false;
            this.dataGridViewSI.AllowUserToDeleteRows = false;
            this.dataGridViewSI.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewSI.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewSI.Location = new System.Drawing.Point(0, 25);
            this.dataGridViewSI.Name = "dataGridViewSI";
            this.dataGridViewSI.ReadOnly = true;
            this.dataGridViewSI.RowHeadersVisible = false;
            this.dataGridViewSI.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewSI.Size = new System.Drawing.Size(746, 126);
            this.dataGridViewSI.TabIndex = 0;
            // 
            // toolStripSI
            // 
            this.toolStripSI.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbSelColSO2,
            this.toolStripSeparator10,
            this.tslSI});
            this.toolStripSI.Location = new System.Drawing.Point(0, 0);
            this.toolStripSI.Name = "toolStripSI";
            this.toolStripSI.Size = new System.Drawing.Size(746, 25);
            this.toolStripSI.TabIndex = 1;
            this.toolStripSI.Text = "toolStripSI";
            // 
            // tsbSelColSO2
            // 
            this.tsbSelColSO2.Name = "tsbSelColSO2";
            this.tsbSelColSO2.Text = "Spalten";
            this.tsbSelColSO2.ToolTipText = "Spalten auswählen";
            this.tsbSelColSO2.Click += new System.EventHandler(this.tsbSelColSO2_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            // 
            // tslSI
            // 
            this.tslSI.Name = "tslSI";
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.linkLabelLock);
            this.panel7.Controls.Add(this.panelAllTxt);
            this.panel7.Controls.Add(this.toolStrip3);
            this.panel7.Controls.Add(this.toolStripAllTxt);
            this.panel7.Controls.Add(this.labelGesamt);
            this.panel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel7.Location = new System.Drawing.Point(0, 25);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(746, 305);
            this.panel7.TabIndex = 6;
            this.panel7.Tag = "GESAMT";
            // 
            // linkLabelLock
            // 
            this.linkLabelLock.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.linkLabelLock.AutoSize = true;
            this.linkLabelLock.Location = new System.Drawing.Point(646, 4);
            this.linkLabelLock.Name = "linkLabelLock";
            this.linkLabelLock.Size = new System.Drawing.Size(57, 13);
            this.linkLabelLock.TabIndex = 0;
            this.linkLabelLock.Text = "Bearbeiten";
            this.linkLabelLock.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelLock_LinkClicked);
            // 
            // panelAllTxt
            // 
            this.panelAllTxt.Controls.Add(this.dataGridViewG);
            this.panelAllTxt.Controls.Add(this.panelAllTextControl);
            this.panelAllTxt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelAllTxt.Location = new System.Drawing.Point(0, 72);
            this.panelAllTxt.Name = "panelAllTxt";
            this.panelAllTxt.Size = new System.Drawing.Size(746, 233);
            this.panelAllTxt.TabIndex = 1;
            // 
            // dataGridViewG
            // 
            this.dataGridViewG.AllowUserToAddRows = false;
            this.dataGridViewG.AllowUserToDeleteRows = false;
            this.dataGridViewG.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewG.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewG.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.CCOL,
            this.CVAL});
            this.dataGridViewG.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewG.Name = "dataGridViewG";
            this.dataGridViewG.RowHeadersVisible = false;
            this.dataGridViewG.Size = new System.Drawing.Size(746, 233);
            this.dataGridViewG.TabIndex = 0;
            this.dataGridViewG.Visible = false;
            this.dataGridViewG.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewG_CellEndEdit);
            // 
            // CCOL
            // 
            this.CCOL.HeaderText = "Merkmal";
            this.CCOL.Name = "CCOL";
            this.CCOL.ReadOnly = true;
            this.CCOL.Width = 250;
            // 
            // CVAL
            // 
            this.CVAL.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.CVAL.HeaderText = "Wert";
            this.CVAL.Name = "CVAL";
            // 
            // panelAllTextControl
            // 
            this.panelAllTextControl.Controls.Add(this.textControl2);
            this.panelAllTextControl.Controls.Add(this.rulerBar3);
            this.panelAllTextControl.Controls.Add(this.rulerBar4);
            this.panelAllTextControl.Controls.Add(this.buttonBar2);
            this.panelAllTextControl.Controls.Add(this.statusBar2);
            this.panelAllTextControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelAllTextControl.Location = new System.Drawing.Point(0, 0);
            this.panelAllTextControl.Name = "panelAllTextControl";
            this.panelAllTextControl.Size = new System.Drawing.Size(746, 233);
            this.panelAllTextControl.TabIndex = 1;
            // 
            // textControl2
            // 
            this.textControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textControl2.Location = new System.Drawing.Point(25, 50);
            this.textControl2.Name = "textControl2";
            this.textControl2.Size = new System.Drawing.Size(721, 161);
            this.textControl2.TabIndex = 0;
            this.textControl2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textControl2_KeyDown);
            this.textControl2.Leave += new System.EventHandler(this.textControl2_Leave);
            this.textControl2.Changed += new System.EventHandler(this.textControl2_Changed);
            // 
            // rulerBar3
            // 
            this.rulerBar3.Dock = System.Windows.Forms.DockStyle.Left;
            this.rulerBar3.Location = new System.Drawing.Point(0, 50);
            this.rulerBar3.Name = "rulerBar3";
            this.rulerBar3.Size = new System.Drawing.Size(25, 161);
            this.rulerBar3.TabIndex = 1;
            // 
            // rulerBar4
            // 
            this.rulerBar4.Dock = System.Windows.Forms.DockStyle.Top;
            this.rulerBar4.Location = new System.Drawing.Point(0, 25);
            this.rulerBar4.Name = "rulerBar4";
            this.rulerBar4.Size = new System.Drawing.Size(746, 25);
            this.rulerBar4.TabIndex = 2;
            // 
            // buttonBar2
            // 
            this.buttonBar2.Dock = System.Windows.Forms.DockStyle.Top;
            this.buttonBar2.Location = new System.Drawing.Point(0, 0);
            this.buttonBar2.Name = "buttonBar2";
            this.buttonBar2.Size = new System.Drawing.Size(746, 25);
            this.buttonBar2.TabIndex = 3;
            // 
            // statusBar2
            // 
            this.statusBar2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.statusBar2.Location = new System.Drawing.Point(0, 211);
            this.statusBar2.Name = "statusBar2";
            this.statusBar2.Size = new System.Drawing.Size(746, 22);
            this.statusBar2.TabIndex = 4;
            // 
            // toolStrip3
            // 
            this.toolStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbAllTable,
            this.tsbAllTableFormat,
            this.toolStripButton3,
            this.toolStripSeparator12,
            this.tsbAllSetStd,
            this.tsbAllResetStd});
            this.toolStrip3.Location = new System.Drawing.Point(0, 47);
            this.toolStrip3.Name = "toolStrip3";
            this.toolStrip3.Size = new System.Drawing.Size(746, 25);
            this.toolStrip3.TabIndex = 2;
            this.toolStrip3.Text = "toolStrip3";
            // 
            // tsbAllTable
            // 
            this.tsbAllTable.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiAllTabRowAdd,
            this.tsmiAllTabAddBefore,
            this.tsmiAllTabAddAfter,
            this.tsmiAllTabRowDel,
            this.tsmiAllTabColAdd,
            this.tsmiAllTabColAddBefore,
            this.tsmiAllTabColAddAfter,
            this.tsmiAllTabColumnDel,
            this.tsmiAllTabColDel});
            this.tsbAllTable.Name = "tsbAllTable";
            this.tsbAllTable.Text = "Tabelle";
            this.tsbAllTable.ToolTipText = "Tabelle einfügen oder bearbeiten";
            this.tsbAllTable.Click += new System.EventHandler(this.tsbTable_Click);
            this.tsbAllTable.DropDownOpening += new System.EventHandler(this.tsbAllTable_DropDownOpening);
            // 
            // tsmiAllTabRowAdd
            // 
            this.tsmiAllTabRowAdd.Name = "tsmiAllTabRowAdd";
            this.tsmiAllTabRowAdd.Size = new System.Drawing.Size(200, 22);
            this.tsmiAllTabRowAdd.Text = "Zeile einfügen";
            this.tsmiAllTabRowAdd.Click += new System.EventHandler(this.tsmiTabRowAdd_Click);
            // 
            // tsmiAllTabAddBefore
            // 
            this.tsmiAllTabAddBefore.Name = "tsmiAllTabAddBefore";
            this.tsmiAllTabAddBefore.Size = new System.Drawing.Size(200, 22);
            this.tsmiAllTabAddBefore.Text = "Zeile oberhalb einfügen";
            this.tsmiAllTabAddBefore.Click += new System.EventHandler(this.tsmiTabAddBefore_Click);
            // 
            // tsmiAllTabAddAfter
            // 
            this.tsmiAllTabAddAfter.Name = "tsmiAllTabAddAfter";
            this.tsmiAllTabAddAfter.Size = new System.Drawing.Size(200, 22);
            this.tsmiAllTabAddAfter.Text = "Zeile unterhalb einfügen";
            this.tsmiAllTabAddAfter.Click += new System.EventHandler(this.tsmiTabAddAfter_Click);
            // 
            // tsmiAllTabRowDel
            // 
            this.tsmiAllTabRowDel.Name = "tsmiAllTabRowDel";
            this.tsmiAllTabRowDel.Size = new System.Drawing.Size(200, 22);
            this.tsmiAllTabRowDel.Text = "Zeile löschen";
            this.tsmiAllTabRowDel.Click += new System.EventHandler(this.tsmiTabRowDel_Click);
            // 
            // tsmiAllTabColAdd
            // 
            this.tsmiAllTabColAdd.Name = "tsmiAllTabColAdd";
            this.tsmiAllTabColAdd.Size = new System.Drawing.Size(200, 22);
            this.tsmiAllTabColAdd.Text = "Spalte einfügen";
            this.tsmiAllTabColAdd.Click += new System.EventHandler(this.tsmiTabColAdd_Click);
            // 
            // tsmiAllTabColAddBefore
            // 
            this.tsmiAllTabColAddBefore.Name = "tsmiAllTabColAddBefore";
            this.tsmiAllTabColAddBefore.Size = new System.Drawing.Size(200, 22);
            this.tsmiAllTabColAddBefore.Text = "Spalte links einfügen";
            this.tsmiAllTabColAddBefore.Click += new System.EventHandler(this.tsmiTabColAddBefore_Click);
            // 
            // tsmiAllTabColAddAfter
            // 
            this.tsmiAllTabColAddAfter.Name = "tsmiAllTabColAddAfter";
            this.tsmiAllTabColAddAfter.Size = new System.Drawing.Size(200, 22);
            this.tsmiAllTabColAddAfter.Text = "Spalte rechts einfügen";
            this.tsmiAllTabColAddAfter.Click += new System.EventHandler(this.tsmiTabColAddAfter_Click);
            // 
            // tsmiAllTabColumnDel
            // 
            this.tsmiAllTabColumnDel.Name = "tsmiAllTabColumnDel";
            this.tsmiAllTabColumnDel.Size = new System.Drawing.Size(200, 22);
            this.tsmiAllTabColumnDel.Text = "Spalte löschen";
            // 
            // tsmiAllTabColDel
            // 
            this.tsmiAllTabColDel.Name = "tsmiAllTabColDel";
            this.tsmiAllTabColDel.Size = new System.Drawing.Size(200, 22);
            this.tsmiAllTabColDel.Text = "Spalte löschen";
            this.tsmiAllTabColDel.Click += new System.EventHandler(this.tsmiTabColDel_Click);
            // 
            // tsbAllTableFormat
            // 
            this.tsbAllTableFormat.Name = "tsbAllTableFormat";
            this.tsbAllTableFormat.Text = "Tabellenformat";
            this.tsbAllTableFormat.ToolTipText = "Format der Tabelle ändern";
            this.tsbAllTableFormat.Click += new System.EventHandler(this.tsbAllTableFormat_Click);
            // 
            // toolStripButton3
            // 
            this.toolStripButton3.Name = "toolStripButton3";
            this.toolStripButton3.Text = "toolStripButton3";
            this.toolStripButton3.Visible = false;
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            // 
            // tsbAllSetStd
            // 
            this.tsbAllSetStd.Name = "tsbAllSetStd";
            this.tsbAllSetStd.Text = "Als Standardtext";
            this.tsbAllSetStd.ToolTipText = "Text als Standardtext dieser Rubrik festlegen";
            this.tsbAllSetStd.Click += new System.EventHandler(this.tsbAllSetStd_Click);
            // 
            // tsbAllResetStd
            // 
            this.tsbAllResetStd.Name = "tsbAllResetStd";
            this.tsbAllResetStd.Text = "Standardtext";
            this.tsbAllResetStd.ToolTipText = "Text auf den Standardtext der Rubrik zurücksetzen";
            this.tsbAllResetStd.Click += new System.EventHandler(this.tsbAllResetStd_Click);
            // 
            // toolStripAllTxt
            // 
            this.toolStripAllTxt.Location = new System.Drawing.Point(0, 22);
            this.toolStripAllTxt.Name = "toolStripAllTxt";
            this.toolStripAllTxt.Size = new System.Drawing.Size(746, 25);
            this.toolStripAllTxt.TabIndex = 3;
            this.toolStripAllTxt.Text = "toolStripAllTxt";
            // 
            // labelGesamt
            // 
            this.labelGesamt.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelGesamt.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelGesamt.Location = new System.Drawing.Point(0, 0);
            this.labelGesamt.Name = "labelGesamt";
            this.labelGesamt.Size = new System.Drawing.Size(746, 22);
            this.labelGesamt.TabIndex = 4;
            this.labelGesamt.Text = "Texte zur Gesamtprüfung";
            // 
            // panelA
            // 
            this.panelA.Controls.Add(this.dataGridViewA);
            this.panelA.Controls.Add(this.panel1);
            this.panelA.Controls.Add(this.labelA);
            this.panelA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelA.Location = new System.Drawing.Point(0, 25);
            this.panelA.Name = "panelA";
            this.panelA.Size = new System.Drawing.Size(746, 305);
            this.panelA.TabIndex = 7;
            // 
            // dataGridViewA
            // 
            this.dataGridViewA.AllowDrop = true;
            this.dataGridViewA.AllowUserToAddRows = false;
            this.dataGridViewA.AllowUserToDeleteRows = false;
            this.dataGridViewA.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewA.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.CWE,
            this.CNAME,
            this.CTYP,
            this.CCREATE,
            this.CMOD,
            this.COWNER,
            this.CSIZE,
            this.CCHK,
            this.CPATH});
            this.dataGridViewA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewA.Location = new System.Drawing.Point(0, 45);
            this.dataGridViewA.Name = "dataGridViewA";
            this.dataGridViewA.ReadOnly = true;
            this.dataGridViewA.RowHeadersVisible = false;
            this.dataGridViewA.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewA.Size = new System.Drawing.Size(746, 260);
            this.dataGridViewA.TabIndex = 0;
            this.dataGridViewA.DragEnter += new System.Windows.Forms.DragEventHandler(this.dataGridViewA_DragEnter);
            this.dataGridViewA.DragDrop += new System.Windows.Forms.DragEventHandler(this.dataGridViewA_DragDrop);
            // 
            // CWE
            // 
            this.CWE.HeaderText = "Engagement";
            this.CWE.Name = "CWE";
            this.CWE.Width = 150;
            // 
            // CNAME
            // 
            this.CNAME.HeaderText = "Dateiname";
            this.CNAME.Name = "CNAME";
            this.CNAME.Width = 200;
            // 
            // CTYP
            // 
            this.CTYP.HeaderText = "Typ";
            this.CTYP.Name = "CTYP";
            this.CTYP.Width = 60;
            // 
            // CCREATE
            // 
            this.CCREATE.HeaderText = "erstellt";
            this.CCREATE.Name = "CCREATE";
            this.CCREATE.Width = 110;
            // 
            // CMOD
            // 
            this.CMOD.HeaderText = "geändert";
            this.CMOD.Name = "CMOD";
            this.CMOD.Width = 110;
            // 
            // COWNER
            // 
            this.COWNER.HeaderText = "Besitzer";
            this.COWNER.Name = "COWNER";
            this.COWNER.Width = 100;
            // 
            // CSIZE
            // 
            this.CSIZE.HeaderText = "Größe";
            this.CSIZE.Name = "CSIZE";
            this.CSIZE.Width = 70;
            // 
            // CCHK
            // 
            this.CCHK.HeaderText = "Checklistenfrage";
            this.CCHK.Name = "CCHK";
            this.CCHK.Width = 200;
            // 
            // CPATH
            // 
            this.CPATH.HeaderText = "Pfad";
            this.CPATH.Name = "CPATH";
            this.CPATH.Width = 250;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.toolStripA);
            this.panel1.Controls.Add(this.checkBoxAll);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 20);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(746, 25);
            this.panel1.TabIndex = 1;
            // 
            // toolStripA
            // 
            this.toolStripA.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripA.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripA.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbAAdd,
            this.tsbADel,
            this.tsbACopy,
            this.tsbAOpen,
            this.tsbFOpen});
            this.toolStripA.Location = new System.Drawing.Point(0, 0);
            this.toolStripA.Name = "toolStripA";
            this.toolStripA.Size = new System.Drawing.Size(546, 25);
            this.toolStripA.TabIndex = 0;
            this.toolStripA.Text = "toolStripA";
            // 
            // tsbAAdd
            // 
            this.tsbAAdd.Name = "tsbAAdd";
            this.tsbAAdd.Text = "Hinzufügen";
            this.tsbAAdd.ToolTipText = "Dateianhang hinzufügen";
            this.tsbAAdd.Click += new System.EventHandler(this.tsbAAdd_Click);
            // 
            // tsbADel
            // 
            this.tsbADel.Name = "tsbADel";
            this.tsbADel.Text = "Löschen";
            this.tsbADel.ToolTipText = "Markierte Dateianhänge löschen";
            this.tsbADel.Click += new System.EventHandler(this.tsbADel_Click);
            // 
            // tsbACopy
            // 
            this.tsbACopy.Name = "tsbACopy";
            this.tsbACopy.Text = "Kopieren";
            this.tsbACopy.Visible = false;
            // 
            // tsbAOpen
            // 
            this.tsbAOpen.Name = "tsbAOpen";
            this.tsbAOpen.Text = "Öffnen";
            this.tsbAOpen.Visible = false;
            // 
            // tsbFOpen
            // 
            this.tsbFOpen.Name = "tsbFOpen";
            this.tsbFOpen.Text = "Ordner öffnen";
            this.tsbFOpen.Visible = false;
            // 
            // checkBoxAll
            // 
            this.checkBoxAll.Dock = System.Windows.Forms.DockStyle.Right;
            this.checkBoxAll.Location = new System.Drawing.Point(546, 0);
            this.checkBoxAll.Name = "checkBoxAll";
            this.checkBoxAll.Size = new System.Drawing.Size(200, 25);
            this.checkBoxAll.TabIndex = 1;
            this.checkBoxAll.Text = "Anhänge aller Objekte";
            this.checkBoxAll.UseVisualStyleBackColor = true;
            this.checkBoxAll.CheckedChanged += new System.EventHandler(this.checkBoxAll_CheckedChanged);
            // 
            // labelA
            // 
            this.labelA.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelA.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelA.Location = new System.Drawing.Point(0, 0);
            this.labelA.Name = "labelA";
            this.labelA.Size = new System.Drawing.Size(746, 20);
            this.labelA.TabIndex = 2;
            this.labelA.Text = "Dateianhänge";
            // 
            // panelL
            // 
            this.panelL.Controls.Add(this.dataGridViewL);
            this.panelL.Controls.Add(this.panelLC);
            this.panelL.Controls.Add(this.label1);
            this.panelL.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelL.Location = new System.Drawing.Point(0, 25);
            this.panelL.Name = "panelL";
            this.panelL.Size = new System.Drawing.Size(746, 305);
            this.panelL.TabIndex = 8;
            // 
            // dataGridViewL
            // 
            this.dataGridViewL.AllowDrop = true;
            this.dataGridViewL.AllowUserToAddRows = false;
            this.dataGridViewL.AllowUserToDeleteRows = false;
            this.dataGridViewL.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewL.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.CFNAME,
            this.CWE2,
            this.CLINK,
            this.CCOMMENT});
            this.dataGridViewL.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewL.Location = new System.Drawing.Point(0, 45);
            this.dataGridViewL.Name = "dataGridViewL";
            this.dataGridViewL.RowHeadersVisible = false;
            this.dataGridViewL.Size = new System.Drawing.Size(746, 260);
            this.dataGridViewL.TabIndex = 0;
            this.dataGridViewL.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewL_CellEndEdit);
            this.dataGridViewL.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewL_CellDoubleClick);
            this.dataGridViewL.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewL_CellContentClick);
            this.dataGridViewL.DragEnter += new System.Windows.Forms.DragEventHandler(this.dataGridViewL_DragEnter);
            this.dataGridViewL.DragDrop += new System.Windows.Forms.DragEventHandler(this.dataGridViewL_DragDrop);
            // 
            // CFNAME
            // 
            this.CFNAME.HeaderText = "Datei";
            this.CFNAME.Name = "CFNAME";
            this.CFNAME.ReadOnly = true;
            this.CFNAME.Visible = false;
            this.CFNAME.Width = 100;
            // 
            // CWE2
            // 
            this.CWE2.HeaderText = "Engagement";
            this.CWE2.Name = "CWE2";
            this.CWE2.ReadOnly = true;
            this.CWE2.Width = 150;
            // 
            // CLINK
            // 
            this.CLINK.HeaderText = "Link";
            this.CLINK.Name = "CLINK";
            this.CLINK.Width = 300;
            // 
            // CCOMMENT
            // 
            this.CCOMMENT.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.CCOMMENT.HeaderText = "Kommentar";
            this.CCOMMENT.Name = "CCOMMENT";
            // 
            // panelLC
            // 
            this.panelLC.Controls.Add(this.toolStrip1);
            this.panelLC.Controls.Add(this.checkBoxAll2);
            this.panelLC.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelLC.Location = new System.Drawing.Point(0, 20);
            this.panelLC.Name = "panelLC";
            this.panelLC.Size = new System.Drawing.Size(746, 25);
            this.panelLC.TabIndex = 1;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbLAdd,
            this.tsbLEdit,
            this.tsbLDel,
            this.tsbLOpen});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(546, 25);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // tsbLAdd
            // 
            this.tsbLAdd.Name = "tsbLAdd";
            this.tsbLAdd.Text = "Hinzufügen";
            this.tsbLAdd.ToolTipText = "Link hinzufügen";
            this.tsbLAdd.Click += new System.EventHandler(this.tsbLAdd_Click);
            // 
            // tsbLEdit
            // 
            this.tsbLEdit.Name = "tsbLEdit";
            this.tsbLEdit.Text = "Bearbeiten";
            this.tsbLEdit.ToolTipText = "Markierten Link bearbeiten";
            this.tsbLEdit.Click += new System.EventHandler(this.tsbLEdit_Click);
            // 
            // tsbLDel
            // 
            this.tsbLDel.Name = "tsbLDel";
            this.tsbLDel.Text = "Löschen";
            this.tsbLDel.ToolTipText = "Markierten Link löschen";
            this.tsbLDel.Click += new System.EventHandler(this.tsbLDel_Click);
            // 
            // tsbLOpen
            // 
            this.tsbLOpen.Name = "tsbLOpen";
            this.tsbLOpen.Text = "Öffnen";
            this.tsbLOpen.ToolTipText = "Markierten Link öffnen";
            this.tsbLOpen.Click += new System.EventHandler(this.tsbLOpen_Click);
            // 
            // checkBoxAll2
            // 
            this.checkBoxAll2.Dock = System.Windows.Forms.DockStyle.Right;
            this.checkBoxAll2.Location = new System.Drawing.Point(546, 0);
            this.checkBoxAll2.Name = "checkBoxAll2";
            this.checkBoxAll2.Size = new System.Drawing.Size(200, 25);
            this.checkBoxAll2.TabIndex = 1;
            this.checkBoxAll2.Text = "Links aller Objekte";
            this.checkBoxAll2.UseVisualStyleBackColor = true;
            this.checkBoxAll2.CheckedChanged += new System.EventHandler(this.checkBoxAll2_CheckedChanged);
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(746, 20);
            this.label1.TabIndex = 2;
            this.label1.Text = "Links";
            // 
            // toolStripData1
            // 
            this.toolStripData1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbSelRub,
            this.tsbSelCol,
            this.toolStripSeparator1,
            this.tbsCopy,
            this.tsbCopyRTF,
            this.tsbCopyXLS,
            this.tsbRep,
            this.tsbERep,
            this.tsbTest,
            this.toolStripSeparator4,
            this.tsbAttach,
            this.tsbLinks,
            this.tsbCollapse1});
            this.toolStripData1.Location = new System.Drawing.Point(0, 0);
            this.toolStripData1.Name = "toolStripData1";
            this.toolStripData1.Size = new System.Drawing.Size(746, 25);
            this.toolStripData1.TabIndex = 9;
            this.toolStripData1.Text = "toolStripData1";
            this.toolStripData1.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolStripData1_ItemClicked);
            // 
            // tsbSelRub
            // 
            this.tsbSelRub.Name = "tsbSelRub";
            this.tsbSelRub.Text = "Rubriken";
            this.tsbSelRub.ToolTipText = "Rubriken für diese Objektart auswählen";
            this.tsbSelRub.Click += new System.EventHandler(this.tsbSelRub_Click);
            // 
            // tsbSelCol
            // 
            this.tsbSelCol.Enabled = false;
            this.tsbSelCol.Name = "tsbSelCol";
            this.tsbSelCol.Text = "Spalten";
            this.tsbSelCol.ToolTipText = "Spalten der Tabelle auswählen";
            this.tsbSelCol.Click += new System.EventHandler(this.tsbSelCol_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // tbsCopy
            // 
            this.tbsCopy.Name = "tbsCopy";
            this.tbsCopy.Text = "Kopieren";
            this.tbsCopy.ToolTipText = "Tabelle oder Text in die Zwischenablage kopieren";
            this.tbsCopy.Click += new System.EventHandler(this.tbsCopy_Click);
            // 
            // tsbCopyRTF
            // 
            this.tsbCopyRTF.Name = "tsbCopyRTF";
            this.tsbCopyRTF.Text = "Kopieren (RTF)";
            this.tsbCopyRTF.ToolTipText = "Text mit Formatierung in die Zwischenablage kopieren";
            this.tsbCopyRTF.Visible = false;
            this.tsbCopyRTF.Click += new System.EventHandler(this.tsbCopyRTF_Click);
            // 
            // tsbCopyXLS
            // 
            this.tsbCopyXLS.Name = "tsbCopyXLS";
            this.tsbCopyXLS.Text = "Kopieren (Excel)";
            this.tsbCopyXLS.ToolTipText = "Tabelle zum Einfügen in Excel in die Zwischenablage kopieren";
            this.tsbCopyXLS.Click += new System.EventHandler(this.tbsCopyXLS_Click);
            // 
            // tsbRep
            // 
            this.tsbRep.Name = "tsbRep";
            this.tsbRep.Text = "Report";
            this.tsbRep.ToolTipText = "Report aus der Tabelle erstellen";
            this.tsbRep.Visible = false;
            this.tsbRep.Click += new System.EventHandler(this.tsbRep_Click);
            // 
            // tsbERep
            // 
            this.tsbERep.Name = "tsbERep";
            this.tsbERep.Text = "Engagementreport";
            this.tsbERep.ToolTipText = "Engagementreport erstellen";
            this.tsbERep.Click += new System.EventHandler(this.tsbERep_Click);
            // 
            // tsbTest
            // 
            this.tsbTest.Name = "tsbTest";
            this.tsbTest.Text = "Tabellenansicht";
            this.tsbTest.ToolTipText = "Tabelle in einem eigenen Fenster anzeigen";
            this.tsbTest.Click += new System.EventHandler(this.tsbTest_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            // 
            // tsbAttach
            // 
            this.tsbAttach.Name = "tsbAttach";
            this.tsbAttach.Text = "Anhänge";
            this.tsbAttach.ToolTipText = "Dateianhänge anzeigen";
            this.tsbAttach.Click += new System.EventHandler(this.tsbAttach_Click);
            // 
            // tsbLinks
            // 
            this.tsbLinks.Name = "tsbLinks";
            this.tsbLinks.Text = "Links";
            this.tsbLinks.ToolTipText = "Links anzeigen";
            this.tsbLinks.Click += new System.EventHandler(this.tsbLinks_Click);
            // 
            // tsbCollapse1
            // 
            this.tsbCollapse1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbCollapse1.Name = "tsbCollapse1";
            this.tsbCollapse1.Text = "Einklappen";
            this.tsbCollapse1.ToolTipText = "Oberes Panel einklappen";
            this.tsbCollapse1.Click += new System.EventHandler(this.tsbCollapse1_Click);
            // 
            // dataGridViewChk
            // 
            this.dataGridViewChk.AllowDrop = true;
            this.dataGridViewChk.AllowUserToAddRows = false;
            this.dataGridViewChk.AllowUserToDeleteRows = false;
            this.dataGridViewChk.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewChk.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.CNR,
            this.CM,
            this.CATTACH,
            this.CI,
            this.CB,
            this.CTXT,
            this.CJA,
            this.CNEIN,
            this.CNA,
            this.CFEST,
            this.CFAZIT,
            this.CUSER,
            this.CLEVEL,
            this.CTARGET,
            this.CREM,
            this.CREM2});
            this.dataGridViewChk.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewChk.Location = new System.Drawing.Point(0, 25);
            this.dataGridViewChk.Name = "dataGridViewChk";
            this.dataGridViewChk.RowHeadersVisible = false;
            this.dataGridViewChk.Size = new System.Drawing.Size(746, 295);
            this.dataGridViewChk.TabIndex = 0;
            this.dataGridViewChk.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewChk_CellContentClick);
            this.dataGridViewChk.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewChk_CellEndEdit);
            this.dataGridViewChk.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewChk_CellDoubleClick);
            this.dataGridViewChk.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridViewChk_DataError);
            this.dataGridViewChk.Sorted += new System.EventHandler(this.dataGridViewChk_Sorted);
            this.dataGridViewChk.Resize += new System.EventHandler(this.dataGridViewChk_Resize);
            this.dataGridViewChk.DragEnter += new System.Windows.Forms.DragEventHandler(this.dataGridViewChk_DragEnter);
            this.dataGridViewChk.DragDrop += new System.Windows.Forms.DragEventHandler(this.dataGridViewChk_DragDrop);
            // 
            // CNR
            // 
            this.CNR.HeaderText = "Nr.";
            this.CNR.Name = "CNR";
            this.CNR.ReadOnly = true;
            this.CNR.Width = 60;
            // 
            // CM
            // 
            this.CM.HeaderText = "MM";
            this.CM.Name = "CM";
            this.CM.ToolTipText = "Memory Marker";
            this.CM.Width = 30;
            // 
            // CATTACH
            // 
            this.CATTACH.HeaderText = "Anh.";
            this.CATTACH.Name = "CATTACH";
            this.CATTACH.ReadOnly = true;
            this.CATTACH.Width = 35;
            // 
            // CI
            // 
            this.CI.HeaderText = "!";
            this.CI.Name = "CI";
            this.CI.ReadOnly = true;
            this.CI.Width = 20;
            // 
            // CB
            // 
            this.CB.HeaderText = "?";
            this.CB.Name = "CB";
            this.CB.ReadOnly = true;
            this.CB.Width = 20;
            // 
            // CTXT
            // 
            this.CTXT.HeaderText = "Fragen";
            this.CTXT.Name = "CTXT";
            this.CTXT.ReadOnly = true;
            this.CTXT.Width = 300;
            // 
            // CJA
            // 
            this.CJA.HeaderText = "ja";
            this.CJA.Name = "CJA";
            this.CJA.Width = 40;
            // 
            // CNEIN
            // 
            this.CNEIN.HeaderText = "nein";
            this.CNEIN.Name = "CNEIN";
            this.CNEIN.Width = 40;
            // 
            // CNA
            // 
            this.CNA.HeaderText = "n.a.";
            this.CNA.Name = "CNA";
            this.CNA.ToolTipText = "nicht anwendbar";
            this.CNA.Width = 40;
            // 
            // CFEST
            // 
            this.CFEST.HeaderText = "Festst.";
            this.CFEST.Name = "CFEST";
            this.CFEST.ToolTipText = "Feststellung";
            this.CFEST.Width = 40;
            // 
            // CFAZIT
            // 
            this.CFAZIT.HeaderText = "Fazit";
            this.CFAZIT.Name = "CFAZIT";
            this.CFAZIT.Width = 40;
            // 
            // CUSER
            // 
            this.CUSER.Name = "CUSER";
            this.CUSER.Visible = false;
            this.CUSER.Width = 40;
            // 
            // CLEVEL
            // 
            this.CLEVEL.HeaderText = "Klassifizierung";
            this.CLEVEL.Name = "CLEVEL";
            this.CLEVEL.Width = 100;
            // 
            // CTARGET
            // 
            this.CTARGET.HeaderText = "Umsetzung";
            this.CTARGET.Name = "CTARGET";
            this.CTARGET.Width = 100;
            // 
            // CREM
            // 
            this.CREM.HeaderText = "Bemerkung";
            this.CREM.Name = "CREM";
            this.CREM.Width = 300;
            // 
            // CREM2
            // 
            this.CREM2.HeaderText = "Kurzbemerkung";
            this.CREM2.Name = "CREM2";
            this.CREM2.Width = 150;
            // 
            // toolStripData2
            // 
            this.toolStripData2.Location = new System.Drawing.Point(0, 0);
            this.toolStripData2.Name = "toolStripData2";
            this.toolStripData2.Size = new System.Drawing.Size(746, 25);
            this.toolStripData2.TabIndex = 1;
            this.toolStripData2.Text = "toolStripData2";
            this.toolStripData2.LayoutCompleted += new System.EventHandler(this.toolStripData2_LayoutCompleted);
            this.toolStripData2.SizeChanged += new System.EventHandler(this.toolStripData2_SizeChanged);
            // 
            // labelSelObj
            // 
            this.labelSelObj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.labelSelObj.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSelObj.Location = new System.Drawing.Point(250, 25);
            this.labelSelObj.Name = "labelSelObj";
            this.labelSelObj.Size = new System.Drawing.Size(750, 21);
            this.labelSelObj.TabIndex = 2;
            this.labelSelObj.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelPPName
            // 
            this.labelPPName.Cursor = System.Windows.Forms.Cursors.Hand;
            this.labelPPName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelPPName.Location = new System.Drawing.Point(0, 25);
            this.labelPPName.Name = "labelPPName";
            this.labelPPName.Size = new System.Drawing.Size(250, 21);
            this.labelPPName.TabIndex = 1;
            this.labelPPName.Text = "Prüfung";
            this.labelPPName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelPPName.Click += new System.EventHandler(this.labelPPName_Click);
            // 
            // toolStripAudit
            // 
            this.toolStripAudit.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsb_DGV0,
            this.tsb_DGV1,
            this.tsb_DGV2,
            this.toolStripSeparator2,
            this.tsb_Hzurück,
            this.tsb_Hvor,
            this.tsb_expand,
            this.toolStripSeparator3,
            this.tsbF5,
            this.tsbCloneCheck,
            this.toolStripButton1,
            this.tsbCleanUp,
            this.tsbHelp});
            this.toolStripAudit.Location = new System.Drawing.Point(0, 0);
            this.toolStripAudit.Name = "toolStripAudit";
            this.toolStripAudit.Size = new System.Drawing.Size(1000, 25);
            this.toolStripAudit.TabIndex = 0;
            this.toolStripAudit.Text = "toolStripAudit";
            // 
            // tsb_DGV0
            // 
            this.tsb_DGV0.Checked = true;
            this.tsb_DGV0.Name = "tsb_DGV0";
            this.tsb_DGV0.Text = "Daten und Checkliste";
            this.tsb_DGV0.ToolTipText = "Datenbereich und Checkliste anzeigen (Strg+Pos1)";
            this.tsb_DGV0.Click += new System.EventHandler(this.tsb_DGV_Click);
            // 
            // tsb_DGV1
            // 
            this.tsb_DGV1.Name = "tsb_DGV1";
            this.tsb_DGV1.Text = "Nur Daten";
            this.tsb_DGV1.ToolTipText = "Nur den Datenbereich anzeigen (Strg+Bild auf)";
            this.tsb_DGV1.Click += new System.EventHandler(this.tsb_DGV_Click);
            // 
            // tsb_DGV2
            // 
            this.tsb_DGV2.Name = "tsb_DGV2";
            this.tsb_DGV2.Text = "Nur Checkliste";
            this.tsb_DGV2.ToolTipText = "Nur die Checkliste anzeigen (Strg+Bild ab)";
            this.tsb_DGV2.Click += new System.EventHandler(this.tsb_DGV_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // tsb_Hzurück
            // 
            this.tsb_Hzurück.Enabled = false;
            this.tsb_Hzurück.Name = "tsb_Hzurück";
            this.tsb_Hzurück.Text = "Zurück";
            this.tsb_Hzurück.ToolTipText = "Zur vorherigen Anzeige";
            this.tsb_Hzurück.ButtonClick += new System.EventHandler(this.tsb_Hzurück_ButtonClick);
            // 
            // tsb_Hvor
            // 
            this.tsb_Hvor.Enabled = false;
            this.tsb_Hvor.Name = "tsb_Hvor";
            this.tsb_Hvor.Text = "Vor";
            this.tsb_Hvor.ToolTipText = "Zur nächsten Anzeige";
            this.tsb_Hvor.ButtonClick += new System.EventHandler(this.tsb_Hvor_ButtonClick);
            // 
            // tsb_expand
            // 
            this.tsb_expand.Name = "tsb_expand";
            this.tsb_expand.Text = "Baum einblenden";
            this.tsb_expand.ToolTipText = "Objektbaum wieder einblenden (Strg+<)";
            this.tsb_expand.Click += new System.EventHandler(this.tsb_expand_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            // 
            // tsbF5
            // 
            this.tsbF5.Name = "tsbF5";
            this.tsbF5.Text = "Aktualisieren";
            this.tsbF5.ToolTipText = "Daten neu einlesen (Änderungen anderer Prüfer übernehmen)";
            this.tsbF5.Click += new System.EventHandler(this.tsbF5_Click);
            // 
            // tsbCloneCheck
            // 
            this.tsbCloneCheck.Enabled = false;
            this.tsbCloneCheck.Name = "tsbCloneCheck";
            this.tsbCloneCheck.Text = "Mehrfachvorkommen";
            this.tsbCloneCheck.Click += new System.EventHandler(this.tsbCloneCheck_Click);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Text = "Prüfungsliste";
            this.toolStripButton1.ToolTipText = "Engagements der Prüfung mit Bearbeitungsstand anzeigen";
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // tsbCleanUp
            // 
            this.tsbCleanUp.Name = "tsbCleanUp";
            this.tsbCleanUp.Text = "Abschlussarbeiten";
            this.tsbCleanUp.ToolTipText = "Noch nicht abgeschlossene Engagements bereinigen";
            this.tsbCleanUp.Click += new System.EventHandler(this.tsbCleanUp_Click);
            // 
            // tsbHelp
            // 
            this.tsbHelp.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbHelp.Name = "tsbHelp";
            this.tsbHelp.Text = "Hilfe";
            this.tsbHelp.ToolTipText = "Hilfe zur Engagementprüfung (F1)";
            this.tsbHelp.Click += new System.EventHandler(this.tsbHelp_Click);
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            foreach (string key in new string[] {
                "we.ico", "weWVL.ico", "kne.ico", "pe.ico", "kto.ico", "si.ico",
                "cn.ico", "cn++.ico", "cn_grp.ico", "cn_ok.ico", "cn_open.ico", "cn_usr.ico",
                "cn_add.ico", "cn_del.ico", "cn_ren.ico", "e_assign.ico", "e_close.ico", "e_release.ico",
                "e_reopen.ico", "e_revoke.ico", "ERepEdit.ico", "UsrCol.ico", "check.ico", "checkfazit.ico",
                "checkM.ico", "checkV.ico", "ChkTxt.ico", "ChkTxtMT.ico", "list.ico", "gb_collapse.ico",
                "kneHide.ico", "kneShow.ico", "siHide.ico", "siShow.ico", "aktualisieren_nochange.ico", "aktualisieren_pending.ico" })
                this.imageList1.Images.Add(key, new System.Drawing.Bitmap(16, 16));
            // 
            // timerFSW
            // 
            this.timerFSW.Interval = 2000;
            this.timerFSW.Tick += new System.EventHandler(this.timerFSW_Tick);
            // 
            // contextMenuStripTV
            // 
            this.contextMenuStripTV.Name = "contextMenuStripTV";
            this.contextMenuStripTV.Size = new System.Drawing.Size(61, 4);
            // 
            // contextMenuStripTX
            // 
            this.contextMenuStripTX.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiRowAddBefore,
            this.tsmiRowAddAfter,
            this.tsmiColAddLeft,
            this.tsmiColAddRight,
            this.toolStripSeparator7,
            this.tsmiRowDel,
            this.tsmiColDel,
            this.toolStripSeparator8,
            this.tsmiFormat});
            this.contextMenuStripTX.Name = "contextMenuStripTX";
            this.contextMenuStripTX.Size = new System.Drawing.Size(200, 170);
            this.contextMenuStripTX.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripTX_Opening);
            // 
            // tsmiRowAddBefore
            // 
            this.tsmiRowAddBefore.Name = "tsmiRowAddBefore";
            this.tsmiRowAddBefore.Size = new System.Drawing.Size(199, 22);
            this.tsmiRowAddBefore.Text = "Zeile oberhalb einfügen";
            this.tsmiRowAddBefore.Click += new System.EventHandler(this.tsmiRowAddBefore_Click);
            // 
            // tsmiRowAddAfter
            // 
            this.tsmiRowAddAfter.Name = "tsmiRowAddAfter";
            this.tsmiRowAddAfter.Size = new System.Drawing.Size(199, 22);
            this.tsmiRowAddAfter.Text = "Zeile unterhalb einfügen";
            this.tsmiRowAddAfter.Click += new System.EventHandler(this.tsmiRowAddAfter_Click);
            // 
            // tsmiColAddLeft
            // 
            this.tsmiColAddLeft.Name = "tsmiColAddLeft";
            this.tsmiColAddLeft.Size = new System.Drawing.Size(199, 22);
            this.tsmiColAddLeft.Text = "Spalte links einfügen";
            this.tsmiColAddLeft.Click += new System.EventHandler(this.tsmiColAddLeft_Click);
            // 
            // tsmiColAddRight
            // 
            this.tsmiColAddRight.Name = "tsmiColAddRight";
            this.tsmiColAddRight.Size = new System.Drawing.Size(199, 22);
            this.tsmiColAddRight.Text = "Spalte rechts einfügen";
            this.tsmiColAddRight.Click += new System.EventHandler(this.tsmiColAddRight_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            // 
            // tsmiRowDel
            // 
            this.tsmiRowDel.Name = "tsmiRowDel";
            this.tsmiRowDel.Size = new System.Drawing.Size(199, 22);
            this.tsmiRowDel.Text = "Zeile löschen";
            this.tsmiRowDel.Click += new System.EventHandler(this.tsmiRowDel_Click);
            // 
            // tsmiColDel
            // 
            this.tsmiColDel.Name = "tsmiColDel";
            this.tsmiColDel.Size = new System.Drawing.Size(199, 22);
            this.tsmiColDel.Text = "Spalte löschen";
            this.tsmiColDel.Click += new System.EventHandler(this.tsmiColDel_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            // 
            // tsmiFormat
            // 
            this.tsmiFormat.Name = "tsmiFormat";
            this.tsmiFormat.Size = new System.Drawing.Size(199, 22);
            this.tsmiFormat.Text = "Tabellenformat...";
            this.tsmiFormat.Click += new System.EventHandler(this.tsmiFormat_Click);
            // 
            // rapidSpellDialog1
            // 
            this.rapidSpellDialog1.SpellContextMenuRequest += new System.EventHandler<Keyoti.RapidSpell.Event.TXSpellContextMenuEventArgs>(this.rapidSpellDialog1_SpellContextMenuRequest);
            // 
            // Audit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 700);
            this.Controls.Add(this.panelBase);
            this.Controls.Add(this.labelSelObj);
            this.Controls.Add(this.labelPPName);
            this.Controls.Add(this.toolStripAudit);
            this.KeyPreview = true;
            this.Name = "Audit";
            this.Text = "Engagementprüfung";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Audit_FormClosed);
            this.Load += new System.EventHandler(this.Audit_Load);
            this.Shown += new System.EventHandler(this.Audit_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Audit_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Audit_KeyPress);
            this.Resize += new System.EventHandler(this.Audit_Resize);
            this.panelBase.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerBase)).EndInit();
            this.splitContainerBase.Panel1.ResumeLayout(false);
            this.splitContainerBase.Panel1.PerformLayout();
            this.splitContainerBase.Panel2.ResumeLayout(false);
            this.splitContainerBase.ResumeLayout(false);
            this.toolStripTree.ResumeLayout(false);
            this.toolStripTree.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerData)).EndInit();
            this.splitContainerData.Panel1.ResumeLayout(false);
            this.splitContainerData.Panel1.PerformLayout();
            this.splitContainerData.Panel2.ResumeLayout(false);
            this.splitContainerData.Panel2.PerformLayout();
            this.splitContainerData.ResumeLayout(false);
            this.toolStripData1.ResumeLayout(false);
            this.toolStripData1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel0.ResumeLayout(false);
            this.panel0.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewChk)).EndInit();
            this.toolStripAudit.ResumeLayout(false);
            this.toolStripAudit.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewList)).EndInit();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewObjList)).EndInit();
            this.panelTxt.ResumeLayout(false);
            this.panelTxt.PerformLayout();
            this.toolStripTxt.ResumeLayout(false);
            this.toolStripTxt.PerformLayout();
            this.panelA.ResumeLayout(false);
            this.panelA.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewA)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.toolStripA.ResumeLayout(false);
            this.toolStripA.PerformLayout();
            this.panelTextControl.ResumeLayout(false);
            this.panelL.ResumeLayout(false);
            this.panelL.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewL)).EndInit();
            this.panelLC.ResumeLayout(false);
            this.panelLC.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.panel5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.panelSIZ_KTO.ResumeLayout(false);
            this.panelSIZ_KTO.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSIZ_KTO)).EndInit();
            this.toolStripSIZ_KTO.ResumeLayout(false);
            this.toolStripSIZ_KTO.PerformLayout();
            this.panelSIZ_SI.ResumeLayout(false);
            this.panelSIZ_SI.PerformLayout();
            this.toolStripSIZ_SI.ResumeLayout(false);
            this.toolStripSIZ_SI.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSIZ_SI)).EndInit();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.contextMenuStripTX.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel1.PerformLayout();
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.Panel2.PerformLayout();
            this.splitContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSO)).EndInit();
            this.toolStripSO.ResumeLayout(false);
            this.toolStripSO.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSI)).EndInit();
            this.toolStripSI.ResumeLayout(false);
            this.toolStripSI.PerformLayout();
            this.panel7.ResumeLayout(false);
            this.panel7.PerformLayout();
            this.panelAllTxt.ResumeLayout(false);
            this.panelAllTextControl.ResumeLayout(false);
            this.toolStrip3.ResumeLayout(false);
            this.toolStrip3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewG)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
