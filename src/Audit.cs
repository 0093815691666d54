/*
 * Backs a Windows Forms window for the current audit entry in rkData.rkDaten.ppList, selected by
 * CurrentPP. Its public fields hold navigation history, toolbar button arrays, selection and
 * display state, and a group of DispAttach values. The constructor builds the controls and
 * attaches each of the two TX Text Control editors to its own ruler, button and status bars.
 * Audit_Load then reads settings and permissions into the toolbar, titles the window with the
 * entry's name and starts timerFSW. If the current user has a ".msg" file in the entry's folder,
 * Audit_Load shows it in a modal dialog before finishing.
 */
using PRILARIX.RK.Data;
using PRILARIX.RK.Util;
using Keyoti.RapidSpell.TX;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using TXTextControl;

namespace PRILARIX.RK
{
	public partial class Audit : Form
	{
		/// <summary>
		/// Starts at 0. It indexes nothing in the code shown, so its range against the six
		/// DHistoryList slots is not fixed here.
		/// </summary>
		public int DHistoryPtr = 0;

		/// <summary>
		/// Six slots. Each one is null until some code assigns a DHistory, so readers must check
		/// for null before using an entry.
		/// </summary>
		public DHistory[] DHistoryList = new DHistory[6];

		/// <summary>
		/// Jagged array that is declared but not allocated here. It stays null until assigned, and
		/// so do tsbButtonAnz and tsbSelButton.
		/// </summary>
		public ToolStripButton[][] tsbButtonList;

		public int[] tsbButtonAnz;

		public int[] tsbSelButton;

		public int BTextSelTopicNr = 0;

		public int GPanelNr = 0;

		public string GesamtRubrikSelToken = "";

		/// <summary>
		/// Not allocated at construction, so it is null until assigned.
		/// </summary>
		public int[] DispObjNr;

		public int DispObjType;

		public int FocusObjType;

		public int FocusObjNr;

		public TreeNode LastSelNode;

		public ToolStripButton[] tsbChkButtonList;

		public int tsbSelChkTopic;

		public bool AllowEditObject;

		public bool InitInProgress;

		public bool SetNodeInProgress;

		public DataGridViewCellStyle dcsSubTitle;

		public DataGridViewCellStyle dcsTitle;

		/// <summary>
		/// Not allocated at construction, so it is null until assigned.
		/// </summary>
		public bool[] ObjSelected;

		public DataGridViewCellStyle AltRowCellStyle;

		public string[] BTextTopicList;

		/// <summary>
		/// Defaults to false. Audit_Load reads it to pick which of tsbCollapseT and tsbExpandT is
		/// visible, so any value set before the form loads decides the starting button.
		/// </summary>
		public bool BTextExpansionState;

		public Panel ActivePanelUpper;

		public int ColSetNr;

		public string OwnNode;

		/// <summary>
		/// Field initializers run before the constructor body, so the current entry in ppList must
		/// already be valid when the form is created. An invalid CurrentPP throws during
		/// construction. The field holds the same array reference as the entry, not a copy, so
		/// changes to its elements show through both.
		/// </summary>
		public string[] ATextTopicList = PRILARIX.RK.Data.rkData.rkDaten.ppList[PRILARIX.RK.Data.rkData.rkDaten.CurrentPP].ATextTopicList;

		public int ATextSelTopicNr = 0;

		public TreeNode HoverNode;

		public bool SuspendSync;

		public bool UseKNE;

		/// <summary>
		/// Evaluated once at construction from ChkItemAnz. For example, 100 items gives 2 digits
		/// and 101 items gives 3. It does not follow later changes to the count.
		/// </summary>
		public int ChkItemDigits = PRILARIX.RK.Data.rkData.rkDaten.ChkItemAnz > 100 ? 3 : 2;

		public int DispAttach_weNr;

		public int DispAttach_RefObjType;

		public int DispAttach_RefObjNr;

		public int DispAttach_ChkTopicNr;

		public int DispAttach_ChkSubTopicNr;

		public int DispAttach_ChkItemNr;

		/// <summary>
		/// Filled in Audit_Load with one name/width pair per dataGridViewChk column, taken as the
		/// designer left them.
		/// </summary>
		public List<IndividuelleSpaltenbreite> ChkStdIS;

		private Panel panelBase;

		private SplitContainer splitContainerBase;

		private TreeView treeView1;

		private ToolStrip toolStripTree;

		private ToolStripButton tsbOnlyOwn;

		private SplitContainer splitContainerData;

		private ToolStrip toolStripData1;

		private ToolStripButton tsbSelCol;

		private ToolStripSeparator toolStripSeparator1;

		private ImageList imageList1;

		private Panel panel2;

		private Panel panel0;

		private Label label6;

		private Label labelR1;

		private ToolStrip toolStripData2;

		private DataGridView dataGridViewChk;

		private ToolStrip toolStripAudit;

		private ToolStripButton tsb_DGV0;

		private ToolStripButton tsb_DGV1;

		private ToolStripButton tsb_DGV2;

		private Panel panel3;

		private DataGridView dataGridViewList;

		private Label labelSelObj;

		private ContextMenuStrip contextMenuStripTV;

		private ComboBox comboBoxRisiko1;

		private Panel panel4;

		private DataGridView dataGridViewObjList;

		private Label labelObjList;

		private ToolStripSeparator toolStripSeparator2;

		private ToolStripSplitButton tsb_Hzurück;

		private ToolStripSplitButton tsb_Hvor;

		private Label labelPPName;

		private ToolStripButton tsb_collapse;

		private ToolStripButton tsb_expand;

		private Panel panelTxt;

		private ToolStrip toolStripTxt;

		private ToolStripButton tbsCopy;

		private ToolStripButton tsbRep;

		private ToolStripButton tsbSelRub;

		private ToolStripButton tsbERep;

		private Label labelEFP;

		private TextBox textBoxZ;

		private Label label2;

		private CheckBox checkBoxLA;

		private DataGridViewTextBoxColumn CA;

		private DataGridViewTextBoxColumn CH;

		private DataGridViewTextBoxColumn CO;

		private DataGridViewTextBoxColumn CP;

		private Label labelLastAuditID;

		private Label labelLastAuditDate;

		private Label labelLAID;

		private Label labelLA;

		private System.Windows.Forms.Timer timerFSW;

		private ToolStripButton tsbF5;

		private ToolStripSeparator toolStripSeparator3;

		private ToolStripButton tsbCleanUp;

		private ToolStripButton tsbHelp;

		private ToolStripButton tsbAttach;

		private ToolStripSeparator toolStripSeparator4;

		private Panel panelA;

		private DataGridView dataGridViewA;

		private Label labelA;

		private Panel panel1;

		private ToolStrip toolStripA;

		private ToolStripButton tsbAAdd;

		private ToolStripButton tsbADel;

		private ToolStripButton tsbACopy;

		private ToolStripButton tsbAOpen;

		private ToolStripButton tsbFOpen;

		private CheckBox checkBoxAll;

		private ComboBox comboBoxZAuditor;

		private Label label3;

		private Label labelWVL;

		private DateTimePicker dateTimePickerEFP;

		private DateTimePicker dateTimePickerWVL;

		private ToolStripButton tsbCopyRTF;

		private Panel panelTextControl;

		private ButtonBar buttonBar1;

		private RulerBar rulerBar2;

		private RulerBar rulerBar1;

		private TextControl textControl1;

		private TXTextControl.StatusBar statusBar1;

		private Panel panelL;

		private DataGridView dataGridViewL;

		private Label label1;

		private ToolStripButton tsbLinks;

		private Panel panelLC;

		private ToolStrip toolStrip1;

		private ToolStripButton tsbLAdd;

		private ToolStripButton tsbLEdit;

		private ToolStripButton tsbLDel;

		private ToolStripButton tsbLOpen;

		private CheckBox checkBoxAll2;

		private Panel panel5;

		private SplitContainer splitContainer1;

		private Panel panelSIZ_KTO;

		private DataGridView dataGridViewSIZ_KTO;

		private ToolStrip toolStripSIZ_KTO;

		private Panel panelSIZ_SI;

		private ToolStrip toolStripSIZ_SI;

		private DataGridView dataGridViewSIZ_SI;

		private ComboBox comboBoxlfdNr;

		private ToolStripButton tsbAddSi;

		private ToolStripButton tsbHyperlink;

		private ToolStripButton tsbZListSi;

		private ToolStripButton tsbZListKto;

		private ToolStripButton tsbZListAll;

		private ToolStripSeparator toolStripSeparator6;

		private ToolStripSeparator toolStripSeparator5;

		private ToolTip toolTip1;

		private ToolStripButton tsbSelColKto;

		private ToolStripButton tsbSelColSi;

		private ToolStripButton tsbCalc;

		private ToolStripButton tsbCalcAll;

		private ToolStrip toolStrip2;

		private ToolStripButton tsbTableAdd;

		private ToolStripButton tsbTableFormat;

		private ContextMenuStrip contextMenuStripTX;

		private ToolStripMenuItem tsmiRowAddBefore;

		private ToolStripMenuItem tsmiRowAddAfter;

		private ToolStripMenuItem tsmiColAddLeft;

		private ToolStripMenuItem tsmiColAddRight;

		private ToolStripSeparator toolStripSeparator7;

		private ToolStripMenuItem tsmiRowDel;

		private ToolStripMenuItem tsmiColDel;

		private ToolStripSeparator toolStripSeparator8;

		private ToolStripMenuItem tsmiFormat;

		private ComboBox comboBoxRisiko3;

		private ComboBox comboBoxRisiko2;

		private Label labelR3;

		private Label labelR2;

		private TextBox textBoxQS;

		private Label labelQS;

		private ToolStripButton tsbCollapse1;

		private DataGridViewTextBoxColumn CFNAME;

		private DataGridViewTextBoxColumn CWE2;

		private DataGridViewTextBoxColumn CLINK;

		private DataGridViewTextBoxColumn CCOMMENT;

		private ToolStripButton tsbShowKNE;

		private ToolStripButton tsbShowSI;

		private ToolStripButton tsbCopyXLS;

		private Panel panel6;

		private SplitContainer splitContainer2;

		private DataGridView dataGridViewSO;

		private ToolStrip toolStripSO;

		private DataGridView dataGridViewSI;

		private ToolStrip toolStripSI;

		private ToolStripButton tsbSelColSO;

		private ToolStripSeparator toolStripSeparator9;

		private ToolStripLabel tslSO;

		private ToolStripButton tsbSelColSO2;

		private ToolStripSeparator toolStripSeparator10;

		private ToolStripLabel tslSI;

		private ToolStripButton tsbSetStd;

		private ToolStripSeparator toolStripSeparator11;

		private ToolStripButton tsbResetStd;

		private DataGridViewTextBoxColumn CNR;

		private DataGridViewCheckBoxColumn CM;

		private DataGridViewTextBoxColumn CATTACH;

		private DataGridViewTextBoxColumn CI;

		private DataGridViewTextBoxColumn CB;

		private DataGridViewTextBoxColumn CTXT;

		private DataGridViewCheckBoxColumn CJA;

		private DataGridViewCheckBoxColumn CNEIN;

		private DataGridViewCheckBoxColumn CNA;

		private DataGridViewCheckBoxColumn CFEST;

		private DataGridViewCheckBoxColumn CFAZIT;

		private DataGridViewCheckBoxColumn CUSER;

		private DataGridViewComboBoxColumn CLEVEL;

		private DataGridViewComboBoxColumn CTARGET;

		private DataGridViewTextBoxColumn CREM;

		private DataGridViewTextBoxColumn CREM2;

		private RapidSpellDialog rapidSpellDialog1;

		private ToolStripButton tsbTest;

		private ToolStripButton tsbCloneCheck;

		private ToolStripButton toolStripButton1;

		private DataGridViewTextBoxColumn CWE;

		private DataGridViewTextBoxColumn CNAME;

		private DataGridViewTextBoxColumn CTYP;

		private DataGridViewTextBoxColumn CCREATE;

		private DataGridViewTextBoxColumn CMOD;

		private DataGridViewTextBoxColumn COWNER;

		private DataGridViewTextBoxColumn CSIZE;

		private DataGridViewTextBoxColumn CCHK;

		private DataGridViewTextBoxColumn CPATH;

		private ToolStripButton tsbCollapseT;

		private ToolStripButton tsbExpandT;

		private ToolStripDropDownButton tsbTable;

		private ToolStripMenuItem tsmiTabRowAdd;

		private ToolStripMenuItem tsmiTabRowDel;

		private ToolStripMenuItem tsmiTabAddBefore;

		private ToolStripMenuItem tsmiTabColAdd;

		private ToolStripMenuItem tsmiTabColumnDel;

		private ToolStripMenuItem tsmiTabAddAfter;

		private ToolStripMenuItem tsmiTabColAddBefore;

		private ToolStripMenuItem tsmiTabColAddAfter;

		private ToolStripMenuItem tsmiTabColDel;

		private Panel panel7;

		private Panel panelAllTxt;

		private Panel panelAllTextControl;

		private ToolStrip toolStrip3;

		private ToolStripDropDownButton tsbAllTable;

		private ToolStripMenuItem tsmiAllTabRowAdd;

		private ToolStripMenuItem tsmiAllTabAddBefore;

		private ToolStripMenuItem tsmiAllTabAddAfter;

		private ToolStripMenuItem tsmiAllTabRowDel;

		private ToolStripMenuItem tsmiAllTabColAdd;

		private ToolStripMenuItem tsmiAllTabColAddBefore;

		private ToolStripMenuItem tsmiAllTabColAddAfter;

		private ToolStripMenuItem tsmiAllTabColumnDel;

		private ToolStripMenuItem tsmiAllTabColDel;

		private ToolStripButton tsbAllTableFormat;

		private ToolStripButton toolStripButton3;

		private TextControl textControl2;

		private RulerBar rulerBar3;

		private RulerBar rulerBar4;

		private ButtonBar buttonBar2;

		private TXTextControl.StatusBar statusBar2;

		private ToolStrip toolStripAllTxt;

		private ToolStripButton tsbAllSetStd;

		private ToolStripButton tsbAllResetStd;

		private ToolStripSeparator toolStripSeparator12;

		private Label labelGesamt;

		private RapidSpellDialog rapidSpellDialog2;

		private LinkLabel linkLabelLock;

		private DataGridView dataGridViewG;

		private DataGridViewTextBoxColumn CCOL;

		private DataGridViewTextBoxColumn CVAL;

		private ToolStripButton tsbAutoSizeRuler;

		/// <summary>
		/// Designer container for components. It starts null and is set by InitializeComponent.
		/// </summary>
		private IContainer components = null;

		/// <summary>
		/// Win32 SendMessage imported with int-typed message, wParam and lParam, and an int result.
		/// </summary>
		[DllImport("user32.dll")]
		private static extern int SendMessage(IntPtr hWnd, int wMsg, int wParam, int lParam);

		/// <summary>
		/// Builds the form and binds each editor to its bars; InitializeComponent must run first
		/// because it creates every control referenced after it. textControl1 uses rulerBar2 as its
		/// horizontal ruler and rulerBar1 as its vertical ruler. textControl2 is paired the other
		/// way round by number: rulerBar4 is its horizontal ruler and rulerBar3 its vertical one.
		/// </summary>
		public Audit()
		{
			this.InitializeComponent();
			this.textControl1.RulerBar = this.rulerBar2;
			this.textControl1.ButtonBar = this.buttonBar1;
			this.textControl1.StatusBar = this.statusBar1;
			this.textControl1.VerticalRulerBar = this.rulerBar1;
			this.textControl2.RulerBar = this.rulerBar4;
			this.textControl2.ButtonBar = this.buttonBar2;
			this.textControl2.StatusBar = this.statusBar2;
			this.textControl2.VerticalRulerBar = this.rulerBar3;
		}

		private void Audit_Load(object sender, EventArgs e)
		{
			// Places dataGridViewG over panelAllTextControl at the same position and size.
			// Location is relative to the parent, so the two line up only when they share one. The
			// copy is taken once, and later size changes of the panel are not mirrored here.
			this.dataGridViewG.Location = this.panelAllTextControl.Location;
			this.dataGridViewG.Size = this.panelAllTextControl.Size;
			this.tsbAutoSizeRuler.Checked = AppConfig.AppCfg.AutoSizeRuler;
			this.ChkStdIS = new List<IndividuelleSpaltenbreite>();
			// Runs before the user can resize anything, so ChkStdIS records the starting column
			// widths in column order.
			for (int i = 0; i < this.dataGridViewChk.Columns.Count; i++)
			{
				IndividuelleSpaltenbreite item = new IndividuelleSpaltenbreite(this.dataGridViewChk.Columns[i].Name, this.dataGridViewChk.Columns[i].Width);
				this.ChkStdIS.Add(item);
			}
			// GetEntry returns an array, and only its first element is consulted.
			AppEntry[] entry = AppConfig.AppCfg.GetEntry("UserSettings", "UseKNE");
			// UseKNE is false only when an entry exists and its first Value is exactly "Nein". The
			// comparison is case-sensitive, so "nein" or "Ja" gives true, and no entry at all also
			// gives true.
			this.UseKNE = (entry.Length == 0 || !(entry[0].Value == "Nein"));
			this.tsb_expand.Visible = false;
			// The two buttons are always set to opposite visibility, so exactly one of them shows
			// for the current BTextExpansionState.
			this.tsbCollapseT.Visible = !this.BTextExpansionState;
			this.tsbExpandT.Visible = this.BTextExpansionState;
			// The window title and labelPPName both take the name of ppList[CurrentPP], the same
			// entry ATextTopicList came from.
			this.Text = "Engagementprüfung für Prüfung '" + PRILARIX.RK.Data.rkData.rkDaten.ppList[PRILARIX.RK.Data.rkData.rkDaten.CurrentPP].Name + "'";
			this.labelPPName.Text = PRILARIX.RK.Data.rkData.rkDaten.ppList[PRILARIX.RK.Data.rkData.rkDaten.CurrentPP].Name;
			// The button is enabled only when the current user holds the "WECLEANUP" permission.
			this.tsbCleanUp.Enabled = AppConfig.AppCfg.CheckPerm("WECLEANUP");
			this.treeView1.ContextMenuStrip = this.contextMenuStripTV;
			// The timer starts here rather than in the constructor, so its ticks begin only once
			// the form is loading.
			this.timerFSW.Start();
			// Path is the entry's folder plus the current user's UserID with a ".msg" extension.
			// For example, user ID "abc" gives "<entry Path>\abc.msg".
			string actualFile = Path.Combine(PRILARIX.RK.Data.rkData.rkDaten.ppList[PRILARIX.RK.Data.rkData.rkDaten.CurrentPP].Path, AppConfig.AppCfg.AppUserList[AppConfig.AppCfg.CurrentUserNr].UserID + ".msg");
			if (File.Exists(actualFile))
			{
				MsgDisplay msgDisplay = new MsgDisplay();
				msgDisplay.fName = actualFile;
				// ShowDialog blocks the Load handler until the dialog closes. The two column
				// header assignments below therefore run only after the user dismisses the
				// message.
				msgDisplay.ShowDialog(this);
			}
			// Columns are looked up by their designer names CLEVEL and CTARGET, so renaming those
			// columns breaks these two header assignments.
			this.dataGridViewChk.Columns["CLEVEL"].HeaderText = DEF.ColNameKlassifizierung;
			this.dataGridViewChk.Columns["CTARGET"].HeaderText = DEF.ColNameUmsetzung;
		}
	}
}
