/*
 * Edits the program settings held in ProgSets.EntryList, which is 1-based (indices 1..EntryCount),
 * through a tree of categories and settings on the left and an editor pane on the right. Load
 * reads the permission flags, fills ProgSets and reads the master ini, then builds the tree. When
 * the selection moves, BeforeSelect first copies the editor's value into the entry of the node
 * being left, and AfterSelect then shows either a category grid or the editor for the new setting.
 * The state shared across handlers is ProgSets.CurrSetNr, the remembered splitter distance spd and
 * MasterValChanged. OK saves the shown editor's value, writes every entry to the "UserSettings"
 * section, reloads the runtime values taken from it, and writes the master ini only when a value
 * shared by all users changed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using AppConfig = PRILARIX.RK.Data.AppConfig;
using AppEntry = PRILARIX.RK.Data.AppEntry;
using ApplicationData = PRILARIX.RK.Data.ApplicationData;
using static PRILARIX.RK.Data.WinData;
using ProgSet = PRILARIX.RK.Data.ProgSet;
using static PRILARIX.RK.Data.ProgSetList;
using RunContext = PRILARIX.RK.Context.RunContext;

namespace PRILARIX.RK
{
    public partial class ProgSettings : Form
    {
        /// <summary>
        /// Read once in Load. Tech, Orga and User each gate the entries of the matching PermType,
        /// and PermMaster also gates every entry that is not user-specific.
        /// </summary>
        bool PermTech, PermOrga, PermUser, PermMaster;
        /// <summary>
        /// Set to true when a non-user-specific entry's value differs from its value before an
        /// edit. Nothing in this form sets it back to false, so once set it holds until the form
        /// closes, and ok_Click uses it to decide on WriteMasterIni.
        /// </summary>
        bool MasterValChanged;
        /// <summary>
        /// The splitter distance used by the single-setting view. ShowProgCat collapses the
        /// splitter to 0 for the grid, and ShowProgSet restores this value.
        /// </summary>
        public int spd;
     
        #region Initialisierung

        public ProgSettings()
        {
            // label2 takes the form width minus 150, so the note text wraps inside the form.
            // ProgSettings_Resize repeats this sizing.
            InitializeComponent();
            label2.Width = Width - 150;
            label2.Height = 70;
        }
          
         private void ProgSettings_Load(object sender, EventArgs e)
        {
            // Centres the dialog on the main MDI window. Example: with MDI Top 100, MDI Height 800
            // and dialog Height 392, Top = 100 + (800 - 392) / 2 = 304.
            Top = RunContext.MDIMain.Top + (RunContext.MDIMain.Height - Height) / 2;
            Left = RunContext.MDIMain.Left + (RunContext.MDIMain.Width - Width) / 2;
            // Takes the designer splitter distance (199) as the first remembered value, before any
            // category view can collapse the splitter.
            spd = splitContainer1.SplitterDistance;

            PermTech = AppConfig.AppCfg.CheckPerm("SETTECH");
            PermOrga = AppConfig.AppCfg.CheckPerm("SETORGA");
            PermUser = AppConfig.AppCfg.CheckPerm("SETUSER");
            PermMaster = AppConfig.AppCfg.CheckPerm("SETMASTER");

            // InitProgSets must run before ShowProgSetTree, because the tree reads EntryCount and
            // EntryList.
            ProgSets.InitProgSets();
            AppConfig.AppCfg.ReadMasterIni(null);
            ShowProgSetTree();
        }
        /// <summary>
        /// Builds three levels: a root keyed "PROGCAT#", one node per distinct category, then one
        /// node per setting. Each node's Tag repeats its key. For the root, stripping the
        /// 8-character prefix leaves "", so selecting the root lists all settings.
        /// </summary>
        public void ShowProgSetTree()
        {
            var xtv = treeView1;
            xtv.Nodes.Clear();

            var cat = "PROGCAT#";
            var xRoot = xtv.Nodes.Add(cat, "Einstellungen");
            xRoot.ForeColor = Color.DarkBlue;
            xRoot.Tag = cat;

            // The categories added so far, each preceded by '#'. Example: with catnames "#A#B",
            // the test for "A" searches "#A#B#" for "#A#", finds it, and skips the duplicate.
            // Wrapping the name in '#' on both sides stops a category like "AB" from matching "A".
            var catnames = "";
            for (var cnt = 1; cnt <= ProgSets.EntryCount; cnt++)
            {
                var pCat = ProgSets.EntryList[cnt].Category;
                if ((catnames + "#").IndexOf("#" + pCat + "#") != -1)
                    continue;

                catnames = catnames + "#" + pCat;
                var cNode = xtv.Nodes[cat].Nodes.Add("PROGCAT#" + pCat, ProgSets.GetProgSetCatDisplayName(pCat), "settings.ico",
                    "settings.ico");
                cNode.ForeColor = Color.Blue;
                cNode.Tag = "PROGCAT#" + pCat;
            }
            // The second pass hangs each setting under its category node, looked up by key. The
            // first pass has already created a node for every category used.
            for (var cnt = 1; cnt <= ProgSets.EntryCount; cnt++)
            {
                var pCat = ProgSets.EntryList[cnt].Category;
                var imgKey = "settings.ico";
                switch (ProgSets.EntryList[cnt].Type)
                {
                    case ProgSet.ProgSetType.dir:
                        imgKey = "set_dir.ico";
                        break;
                    case ProgSet.ProgSetType.file:
                        imgKey = "set_file.ico";
                        break;
                    case ProgSet.ProgSetType.multisel:
                        imgKey = "set_multisel.ico";
                        break;
                    case ProgSet.ProgSetType.num:
                        imgKey = "set_num.ico";
                        break;
                    case ProgSet.ProgSetType.singlesel:
                        imgKey = "set_select.ico";
                        break;
                    case ProgSet.ProgSetType.txt:
                        imgKey = "set_string.ico";
                        break;
                    case ProgSet.ProgSetType.color:
                        imgKey = "set_color.ico";
                        break;
                    default:
                        imgKey = "set_string.ico";
                        break;
                }
                // The key is "PROGSET#" plus the EntryList index. Later handlers recover the index
                // with Substring(8), where 8 is the prefix length.
                var tn = xtv.Nodes[cat].Nodes["PROGCAT#" + pCat].Nodes.Add("PROGSET#" + cnt.ToString(),
                    ProgSets.EntryList[cnt].DisplayName, imgKey, imgKey);
                // Entries the user lacks permission for are greyed. A PermType not listed here
                // keeps the default colour.
                switch (ProgSets.EntryList[cnt].PermType)
                {
                    case ProgSet.ProgSetPerm.tech:
                        tn.ForeColor = PermTech ? Color.Black : Color.Gray;
                        break;
                    case ProgSet.ProgSetPerm.orga:
                        tn.ForeColor = PermOrga ? Color.Black : Color.Gray;
                        break;
                    case ProgSet.ProgSetPerm.user:
                        tn.ForeColor = PermUser ? Color.Black : Color.Gray;
                        break;
                }

                // Applied after the PermType check, so a shared entry turns grey without the
                // master permission even when its PermType is allowed.
                if (!ProgSets.EntryList[cnt].UserSpecific && !PermMaster)
                    tn.ForeColor = Color.Gray;
                tn.Tag = "PROGSET#" + cnt.ToString();
            }
            xtv.ExpandAll();
            xtv.Nodes[0].EnsureVisible();
        }
        /// <summary>
        /// First works out whether the entry is editable and sets the subtitle text. It then hides
        /// all editor controls and shows only those for the entry's type. It ends by making the
        /// editors read-only and disabled when the entry is not editable.
        /// </summary>
        public void ShowProgSet(int psNr)
        {
            var editable = false;
            string col1 = ""; string msg = "" ;
            switch (ProgSets.EntryList[psNr].PermType)
            {
                case ProgSet.ProgSetPerm.tech:
                    editable = PermTech; msg = "Technisch"; break;
                case ProgSet.ProgSetPerm.orga:
                    editable = PermOrga; msg = "Organisatorisch"; break;
                case ProgSet.ProgSetPerm.user:
                    editable = PermUser; msg = "Darstellung/Handhabung"; break;
            }
            if (!ProgSets.EntryList[psNr].UserSpecific && !PermMaster)
                editable = false;

            // Restores the splitter from the collapsed category view to the remembered
            // single-setting height.
            splitContainer1.SplitterDistance = spd;
            textBox1.Visible = false;
            pictureBoxColor.Visible = false;
            numericUpDown1.Visible = false;
            label1.Visible = false;
            linkLabel1.Visible = false;
            comboBox1.Visible = false;
            dataGridView1.Visible = false;
            // The reset link appears only for an editable entry that has a default value.
            linkLabelReset.Visible = (ProgSets.EntryList[psNr].Default != null & editable);
            linkLabelReset.Top = textBox1.Top + 30;
            // For an index outside 1..EntryCount, the method returns here with all editors hidden
            // and the titles unchanged.
            if (psNr <= 0)
                return;
            if (psNr > ProgSets.EntryCount)
                return;

            labelTitle.Text = ProgSets.EntryList[psNr].DisplayName;
            // A red title marks a setting the user can see but not change.
            labelTitle.ForeColor = editable ? Color.Blue : Color.Red;
            labelSubTitle.Text = msg + " - " + (ProgSets.EntryList[psNr].UserSpecific ? "benutzerspezifisch" : "für alle Benutzer");
            richTextBox1.Text = ProgSets.EntryList[psNr].Description;
            Debug.Print(ProgSets.EntryList[psNr].Type.ToString());
            switch (ProgSets.EntryList[psNr].Type)
            {
                // The dir, file and txt types all edit text in textBox1. Only dir and file add the
                // "auswählen" link that opens a chooser dialog.
                case ProgSet.ProgSetType.dir:
                    textBox1.Text = ProgSets.EntryList[psNr].CurrentValue;
                    label1.Text = ProgSets.EntryList[psNr].EntryFieldText;
                    linkLabel1.Text = "auswählen";
                    label1.Visible = true;
                    linkLabel1.Visible = true; ;
                    textBox1.Visible = true;
                    textBox1.Focus();
                    break;
                case ProgSet.ProgSetType.file:
                    textBox1.Text = ProgSets.EntryList[psNr].CurrentValue;
                    label1.Text = ProgSets.EntryList[psNr].EntryFieldText;
                    linkLabel1.Text = "auswählen";
                    label1.Visible = true;
                    linkLabel1.Visible = true; ;
                    textBox1.Visible = true;
                    textBox1.Focus();
                    break;
                case ProgSet.ProgSetType.txt:
                    textBox1.Text = ProgSets.EntryList[psNr].CurrentValue;
                    label1.Text = ProgSets.EntryList[psNr].EntryFieldText;
                    label1.Visible = true;
                    linkLabel1.Visible = false;
                    textBox1.Visible = true;
                    textBox1.Focus();
                    break;
                case ProgSet.ProgSetType.num:
                    // AllowedValues for a number has the form "min-max". Example: "5-60" gives min
                    // 5 and max 60. An empty string keeps the range 0..100000, and a single part
                    // such as "5" sets only min.
                    var allwd = ProgSets.EntryList[psNr].AllowedValues.Split('-');
                    var min = 0; var max = 100000;
                    if (ProgSets.EntryList[psNr].AllowedValues != "")
                    {
                        if (allwd.GetLength(0) >= 0)
                            min = RunContext.String2Int(allwd[0]);
                        if (allwd.GetLength(0) >= 2)
                            max = RunContext.String2Int(allwd[1]);
                    }
                    // The stored value is clamped to the range because NumericUpDown throws when
                    // Value lies outside Minimum..Maximum. Example: a current value of "120" with
                    // the range 5-60 is shown as 60.
                    var cval = RunContext.String2Int(ProgSets.EntryList[psNr].CurrentValue);
                    if (cval < min)
                        cval = min;
                    if (cval > max)
                        cval = max;
                    // Minimum and Maximum must be set before Value, for the same range check.
                    numericUpDown1.Minimum = min;
                    numericUpDown1.Maximum = max;
                    numericUpDown1.Value = cval;
                    label1.Text = ProgSets.EntryList[psNr].EntryFieldText;
                    label1.Visible = true;
                    linkLabel1.Visible = false;
                    numericUpDown1.Visible = true; ;
                    numericUpDown1.Focus();
                    break;
                // For a choice setting, AllowedValues is a ';'-separated list with empty parts
                // dropped, so "Ja;Nein;;" gives two items. The item whose text exactly equals the
                // current value is selected, and the last match wins. If no item matches, nothing
                // is selected.
                case ProgSet.ProgSetType.singlesel:
                    // The combo box takes textBox1's slot, because only one editor is visible at a
                    // time.
                    comboBox1.Top = textBox1.Top;
                    comboBox1.Items.Clear();
                    var xcmbitems = ProgSets.EntryList[psNr].AllowedValues.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                    comboBox1.Items.AddRange(xcmbitems);
                    for (int ii = 0; ii < comboBox1.Items.Count; ii++)
                        if (comboBox1.Items[ii].ToString() == ProgSets.EntryList[psNr].CurrentValue)
                            comboBox1.SelectedIndex = ii;
                    label1.Text = ProgSets.EntryList[psNr].EntryFieldText;
                    label1.Visible = true;
                    comboBox1.Visible = true; ;
                    comboBox1.Focus();
                    break;
                case ProgSet.ProgSetType.color:
                    // Colours are stored as the decimal text of a signed ARGB int, the same format
                    // that ok_Click writes with ToArgb.
                    var co = Color.FromArgb(RunContext.String2Int(ProgSets.EntryList[psNr].CurrentValue));
                    pictureBoxColor.BackColor = co;
                    pictureBoxColor.Visible = true;
                    label1.Text = ProgSets.EntryList[psNr].EntryFieldText;
                    linkLabel1.Text = "auswählen";
                    label1.Visible = true;
                    linkLabel1.Visible = true; ;
                    // A colour changes only through the dialog opened by linkLabel1, so the link
                    // gets focus.
                    linkLabel1.Focus();
                    break;
            }

            // A read-only entry is locked in every editor: text and numeric fields become
            // read-only, the chooser link is hidden, and the combo box and numeric field are
            // disabled.
            var xReadOnly = !editable;
            textBox1.ReadOnly = xReadOnly; numericUpDown1.ReadOnly = xReadOnly;
            if (!editable) linkLabel1.Visible = false;
            var xEnabled = editable;
            comboBox1.Enabled = numericUpDown1.Enabled = xEnabled;
        }
        /// <summary>
        /// Shows the grid of settings for one category, or for all categories when PCat is "". The
        /// single-setting distance is saved only when the editor view is showing and the splitter
        /// is above 25. The splitter is then set to 0, so the description panel collapses and the
        /// grid fills the pane. The combo box, colour box and reset link are moved onto textBox1's
        /// position for the next ShowProgSet.
        /// </summary>
        public void ShowProgCat(string PCat)
        {
            if (splitContainer1.SplitterDistance > 25 && !dataGridView1.Visible)
                spd = splitContainer1.SplitterDistance;
            splitContainer1.SplitterDistance = 0;
            dataGridView1.Visible = true;
            textBox1.Visible = false;
            numericUpDown1.Visible = false;
            label1.Visible = false;
            linkLabel1.Visible = false;
            linkLabelReset.Visible = false;
            comboBox1.Visible = false;
            comboBox1.Size = textBox1.Size;
            comboBox1.Top = textBox1.Top;
            comboBox1.Left = textBox1.Left;
            pictureBoxColor.Visible = false;
            pictureBoxColor.Size = textBox1.Size;
            pictureBoxColor.Top = textBox1.Top;
            pictureBoxColor.Left = textBox1.Left;
            linkLabelReset.Top = textBox1.Top + 30;
            linkLabelReset.Left = textBox1.Left;

            labelTitle.Text = PCat == "" ? "Einstellungen" : ProgSets.GetProgSetCatDisplayName(PCat);
            labelTitle.ForeColor = Color.Blue;
            richTextBox1.Text = "";
            var xdg = dataGridView1; xdg.Rows.Clear();
            // Counts the rows added so far, so cnt2 - 1 is the index of the row just added, no
            // matter how many entries were skipped.
            var cnt2 = 0;
            for (int cnt = 1; cnt <= ProgSets.EntryCount; cnt++)
            {
                if (ProgSets.EntryList[cnt].Category == PCat || PCat == "")
                {
                    cnt2 = cnt2 + 1;
                    xdg.Rows.Add(1);
                    // The scope icon is pe.ico for a user-specific entry and we.ico for a shared
                    // one.
                    xdg.Rows[cnt2 - 1].Cells["CSCOPE"].Value = ProgSets.EntryList[cnt].UserSpecific ? imageList1.Images["pe.ico"] : imageList1.Images["we.ico"];
                    xdg.Rows[cnt2 - 1].Cells["CTYPE"].Value = ProgSets.EntryList[cnt].PermType.ToString();
                    xdg.Rows[cnt2 - 1].Cells["CNAME"].Value = ProgSets.EntryList[cnt].DisplayName; 
                    xdg.Rows[cnt2 - 1].Cells["CVALUE"].Value = ProgSets.EntryList[cnt].CurrentValue; 
                    if (ProgSets.EntryList[cnt].Type == ProgSet.ProgSetType.color)
                    {
                        // Tints cell index 1, the type column, with the stored colour. Any
                        // exception from the conversion is ignored, and the cell keeps its normal
                        // colour.
                        try { xdg.Rows[cnt2 - 1].Cells[1].Style.BackColor = Color.FromArgb(RunContext.String2Int(ProgSets.EntryList[cnt].CurrentValue)); } catch { }
                    }
                    // Greys rows on the same rules as the tree nodes, including the later master
                    // override for shared entries.
                    switch (ProgSets.EntryList[cnt].PermType)
                    {
                        case ProgSet.ProgSetPerm.tech:
                            xdg.Rows[cnt2 - 1].DefaultCellStyle.ForeColor = PermTech ? Color.Black : Color.Gray;
                            break;
                        case ProgSet.ProgSetPerm.orga:
                            xdg.Rows[cnt2 - 1].DefaultCellStyle.ForeColor = PermOrga ? Color.Black : Color.Gray;
                            break;
                        case ProgSet.ProgSetPerm.user:
                            xdg.Rows[cnt2 - 1].DefaultCellStyle.ForeColor = PermUser ? Color.Black : Color.Gray;
                            break;
                    }

                    if (!ProgSets.EntryList[cnt].UserSpecific && !PermMaster)
                        xdg.Rows[cnt2 - 1].DefaultCellStyle.ForeColor = Color.Gray;
                }
            }
        }
        #endregion

        #region Button
        private void cancel_Click(object sender, EventArgs e)
        {
            // Nothing is written to AppCfg here. Values that BeforeSelect has already copied into
            // EntryList are not reverted by this handler.
            Close();
        }

        /// <summary>
        /// BeforeSelect only saves when the selection moves, so the setting still shown must be
        /// saved here. The editor-to-entry copy duplicates treeView1_BeforeSelect, and the two must
        /// be changed together.
        /// </summary>
        private void ok_Click(object sender, EventArgs e)
        {
            // momentanen Wert des aktuellen Feldes sichern
            if (treeView1.SelectedNode != null)
            {
                var nName = treeView1.SelectedNode.Name;
                if (nName.StartsWith("PROGSET#"))
                {
                    // Strips the "PROGSET#" prefix, so "PROGSET#12" gives 12. Only a positive
                    // number is written back.
                    var psNr = RunContext.String2Int(nName.Substring(8));
                    if (psNr > 0)
                    {
                        var oldVal = ProgSets.EntryList[psNr].CurrentValue;
                        switch (ProgSets.EntryList[psNr].Type)
                        {
                            case ProgSet.ProgSetType.dir:
                                ProgSets.EntryList[psNr].CurrentValue = textBox1.Text;
                                break;
                            case ProgSet.ProgSetType.file:
                                ProgSets.EntryList[psNr].CurrentValue = textBox1.Text;
                                break;
                            case ProgSet.ProgSetType.txt:
                                ProgSets.EntryList[psNr].CurrentValue = textBox1.Text;
                                break;
                            case ProgSet.ProgSetType.num:
                                // NumericUpDown already keeps Value inside Minimum..Maximum, so
                                // this check holds for any value the control can show.
                                int xmin = (int)numericUpDown1.Minimum;
                                int xmax = (int)numericUpDown1.Maximum;
                                int xval = (int)numericUpDown1.Value;
                                if (xval >= xmin && xval <= xmax)
                                    ProgSets.EntryList[psNr].CurrentValue = xval.ToString();
                                break;
                            case ProgSet.ProgSetType.singlesel:
                                // With DropDownList style, Text is the selected item's text, which
                                // is empty when nothing is selected.
                                ProgSets.EntryList[psNr].CurrentValue = comboBox1.Text;
                                break;
                            case ProgSet.ProgSetType.color:
                                ProgSets.EntryList[psNr].CurrentValue = pictureBoxColor.BackColor.ToArgb().ToString();
                                break;
                        }

                        // Only shared entries count toward the master ini. User-specific changes
                        // reach AppCfg through the loop below.
                        if (!ProgSets.EntryList[psNr].UserSpecific && oldVal != ProgSets.EntryList[psNr].CurrentValue)
                            MasterValChanged = true;
                    }


                }
            }

            // Stores each entry's current value under its Name in "UserSettings", whether or not
            // it changed.
            for (int cnt = 1; cnt <= ProgSets.EntryCount; cnt++)
                AppConfig.AppCfg.SetEntry("UserSettings", ProgSets.EntryList[cnt].Name, ProgSets.EntryList[cnt].CurrentValue);

            // Verzeichnisse prüfen
            RunContext.CheckWorkVz(true);

            // Die Farben setzen
            AppEntry[] co;
            // Reloads the runtime colours from the values just written. A missing entry returns an
            // empty array and leaves the colour in AppData as it was.
            co = AppConfig.AppCfg.GetEntry("UserSettings", "ColorListViewBack");
            if (co.Length != 0)
                ApplicationData.AppData.ColorListViewBack = Color.FromArgb(RunContext.String2Int(co[0].Value));
            co = AppConfig.AppCfg.GetEntry("UserSettings", "ColorListRow");
            if (co.Length != 0)
                ApplicationData.AppData.ColorListRow = Color.FromArgb(RunContext.String2Int(co[0].Value));
            co = AppConfig.AppCfg.GetEntry("UserSettings", "ColorListAltRow");
            if (co.Length != 0)
                ApplicationData.AppData.ColorListAltRow = Color.FromArgb(RunContext.String2Int(co[0].Value));
            co = AppConfig.AppCfg.GetEntry("UserSettings", "ColorUnselectedData");
            if (co.Length != 0)
                ApplicationData.AppData.ColorUnselectedData = Color.FromArgb(RunContext.String2Int(co[0].Value));
            co = AppConfig.AppCfg.GetEntry("UserSettings", "ColorSelectedData");
            if (co.Length != 0)
                ApplicationData.AppData.ColorSelectedData = Color.FromArgb(RunContext.String2Int(co[0].Value));
            co = AppConfig.AppCfg.GetEntry("UserSettings", "ColorMatchedData");
            if (co.Length != 0)
                ApplicationData.AppData.ColorMatchedData = Color.FromArgb(RunContext.String2Int(co[0].Value));
            co = AppConfig.AppCfg.GetEntry("UserSettings", "ChkMemoryColor");
            if (co.Length != 0)
                ApplicationData.AppData.ColorMemoryMarker = Color.FromArgb(RunContext.String2Int(co[0].Value));

            // Reloads the checklist directory, passing Path.Combine(WorkVz, "Checklisten") as the
            // last argument. CheckWorkVz runs just before this.
            RunContext.ChkListVz = AppConfig.AppCfg.GetSingleEntry("UserSettings", "ChkDir", true, false, true, Path.Combine(RunContext.WorkVz, "Checklisten"));

            co = AppConfig.AppCfg.GetEntry("UserSettings", "StdDlgRootDir");
            if (co.Length != 0)
            {
                // The match ignores case. "DESKTOP", "COMPUTER" and "DOKUMENTE" map to special
                // folders, and any other text falls back to Desktop.
                switch (co[0].Value.ToUpper())
                {
                    case "DESKTOP":
                        ApplicationData.AppData.StdDlgRootFolder = Environment.SpecialFolder.Desktop;
                        break;
                    case "COMPUTER":
                        ApplicationData.AppData.StdDlgRootFolder = Environment.SpecialFolder.MyComputer;
                        break;
                    case "DOKUMENTE":
                        ApplicationData.AppData.StdDlgRootFolder = Environment.SpecialFolder.Personal;
                        break;
                    default:
                        ApplicationData.AppData.StdDlgRootFolder = Environment.SpecialFolder.Desktop;
                        break;
                }
            }

            // Runs after AppData has been updated, so the main window applies the new values.
            RunContext.MDIMain.ApplySettings();

            co = AppConfig.AppCfg.GetEntry("UserSettings", "CryptMode");
            if (co.Length != 0)
                RunContext.CryptMode = co[0].Value == "Ja";

            // The master ini is written only when a shared setting changed during this dialog
            // session.
            if (MasterValChanged)
                AppConfig.AppCfg.WriteMasterIni(null);

            Close();
        }

        /// <summary>
        /// The Tag prefix decides the view. CurrSetNr is set before ShowProgSet, because the link
        /// handlers read the entry number from it rather than from the tree.
        /// </summary>
        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (treeView1.SelectedNode != null)
            {
                var nTag = treeView1.SelectedNode.Tag.ToString() ?? "";
                Debug.Print(nTag);
                if (nTag.StartsWith("PROGSET#"))
                {
                    var psNr = RunContext.String2Int(nTag.Substring(8));
                    ProgSets.CurrSetNr = psNr;
                    ShowProgSet(psNr);
                }
                if (nTag.StartsWith("PROGCAT#"))
                {
                    var pCat = nTag.Substring(8);
                    ShowProgCat(pCat);
                }
            }
        }

        /// <summary>
        /// SelectedNode still points to the node being left while this event runs. So the editor
        /// contents belong to that entry and are stored before AfterSelect redraws the editors for
        /// the new node.
        /// </summary>
        private void treeView1_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            if (treeView1.SelectedNode != null)
            {
                Debug.Print("-->" + treeView1.SelectedNode.Name);
                var nName = treeView1.SelectedNode.Name;
                if (nName.StartsWith("PROGSET#"))
                {
                    var psNr = RunContext.String2Int(nName.Substring(8));
                    if (psNr > 0)
                    {
                        var oldVal = ProgSets.EntryList[psNr].CurrentValue;
                        switch (ProgSets.EntryList[psNr].Type)
                        {
                            case ProgSet.ProgSetType.dir:
                                ProgSets.EntryList[psNr].CurrentValue = textBox1.Text;
                                break;
                            case ProgSet.ProgSetType.file:
                                ProgSets.EntryList[psNr].CurrentValue = textBox1.Text;
                                break;
                            case ProgSet.ProgSetType.txt:
                                ProgSets.EntryList[psNr].CurrentValue = textBox1.Text;
                                break;
                            case ProgSet.ProgSetType.num:
                                int xmin = (int)numericUpDown1.Minimum;
                                int xmax = (int)numericUpDown1.Maximum;
                                int xval = (int)numericUpDown1.Value;
                                if (xval >= xmin && xval <= xmax)
                                    ProgSets.EntryList[psNr].CurrentValue = xval.ToString();
                                break;
                            case ProgSet.ProgSetType.singlesel:
                                ProgSets.EntryList[psNr].CurrentValue = comboBox1.Text;
                                break;
                            case ProgSet.ProgSetType.color:
                                ProgSets.EntryList[psNr].CurrentValue = pictureBoxColor.BackColor.ToArgb().ToString();
                                break;
                        }

                        if (!ProgSets.EntryList[psNr].UserSpecific && oldVal != ProgSets.EntryList[psNr].CurrentValue)
                            MasterValChanged = true;
                    }
                }
            }
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Uses the entry recorded by AfterSelect, since the link itself carries no entry
            // number.
            var psNr = ProgSets.CurrSetNr;
            var oldVal = ProgSets.EntryList[psNr].CurrentValue;
            switch (ProgSets.EntryList[psNr].Type)
            {
                case ProgSet.ProgSetType.dir:
                    // The folder dialog starts at the configured root folder and preselects the
                    // current path only if that directory exists. The choice goes into textBox1
                    // only, and reaches the entry on the next selection change or OK.
                    var xFBD = new FolderBrowserDialog();
                    xFBD.Description = "Verzeichnis auswählen (" + ProgSets.EntryList[psNr].DisplayName + ")";
                    var tv = ProgSets.EntryList[psNr].CurrentValue;
                    xFBD.RootFolder = ApplicationData.AppData.StdDlgRootFolder;
                    xFBD.SelectedPath = Directory.Exists(tv) ? tv : "";
                    xFBD.ShowNewFolderButton = true;
                    if (xFBD.ShowDialog(this) == DialogResult.OK)
                        textBox1.Text = xFBD.SelectedPath;
                    break;
                case ProgSet.ProgSetType.file:
                    var xOFD = new OpenFileDialog();
                    xOFD.CheckFileExists = true;
                    xOFD.CheckPathExists = true;
                    xOFD.Multiselect = false;
                    xOFD.Title = "Datei auswählen (" + ProgSets.EntryList[psNr].DisplayName + ")";
                    xOFD.InitialDirectory = Environment.SpecialFolder.MyComputer.ToString();
                    var xDlgRes = DialogResult.None;
                    // When a file is already set, the dialog starts in that file's directory with
                    // the file preselected.
                    if (oldVal != "" && oldVal != null)
                    {
                        xOFD.InitialDirectory = Path.GetDirectoryName(oldVal);
                        xOFD.FileName = oldVal;
                    }
                    // If opening with the old path throws, the dialog is reset and shown again
                    // without a file name.
                    try
                    {
                        xDlgRes = xOFD.ShowDialog();
                    }
                    catch
                    {
                        xOFD.InitialDirectory = Environment.SpecialFolder.MyComputer.ToString();
                        xOFD.FileName = "";
                        xDlgRes = xOFD.ShowDialog();
                    }
                    if (xDlgRes == DialogResult.OK)
                        textBox1.Text = xOFD.FileName;
                    break;
                case ProgSet.ProgSetType.color:
                    // Unlike dir and file, the colour is written straight into the entry, so the
                    // master check below catches colour changes at once.
                    var aCol = Color.FromArgb(RunContext.String2Int(ProgSets.EntryList[psNr].CurrentValue));
                    var colorDlg = new ColorDialog();
                    var xDRes = colorDlg.ShowDialog();
                    if (xDRes == DialogResult.OK)
                    {
                        aCol = colorDlg.Color;
                        ProgSets.EntryList[psNr].CurrentValue = aCol.ToArgb().ToString();
                        pictureBoxColor.BackColor = aCol;
                    }
                    break;
                default:
                    MessageBox.Show("Eingabedatentyp nicht erkannt");
                    break;
            }

            // For dir and file the entry itself is unchanged here, so this check only fires for
            // colours. Their text changes are caught later in BeforeSelect or OK.
            if (!ProgSets.EntryList[psNr].UserSpecific && oldVal != ProgSets.EntryList[psNr].CurrentValue)
                MasterValChanged = true;
        }

        #endregion

        /// <summary>
        /// The tree is anchored top and bottom, so its height follows the form. The grid and split
        /// container copy that height, because they are not anchored to the bottom.
        /// </summary>
        private void ProgSettings_Resize(object sender, EventArgs e)
        {
            label2.Width = Width - 150;
            label2.Height = 70;
            dataGridView1.Height = splitContainer1.Height = treeView1.Height;
            linkLabelReset.Top = textBox1.Top + 30;
        }

        /// <summary>
        /// The guard stops the collapsed distance of 0 set by ShowProgCat, or a nearly closed
        /// splitter, from replacing the remembered single-setting height.
        /// </summary>
        private void splitContainer1_SplitterMoved(object sender, SplitterEventArgs e)
        {
            if (splitContainer1.SplitterDistance > 25 && !dataGridView1.Visible)
                spd = splitContainer1.SplitterDistance;
        }

        /// <summary>
        /// Puts the default into the visible editor only. The entry takes that value when the
        /// selection moves or on OK. For a choice setting, a default missing from the item list
        /// leaves the selection as it was.
        /// </summary>
        private void linkLabelReset_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            var psNr = ProgSets.CurrSetNr;
            if (ProgSets.EntryList[psNr].Default != null)
            {
                switch (ProgSets.EntryList[psNr].Type)
                {
                    case ProgSet.ProgSetType.dir:
                        textBox1.Text = ProgSets.EntryList[psNr].Default;
                        break;
                    case ProgSet.ProgSetType.file:
                        textBox1.Text = ProgSets.EntryList[psNr].Default;
                        break;
                    case ProgSet.ProgSetType.txt:
                        textBox1.Text = ProgSets.EntryList[psNr].Default;
                        break;
                    case ProgSet.ProgSetType.num:
                        numericUpDown1.Value = RunContext.String2Int(ProgSets.EntryList[psNr].Default);
                        break;
                    case ProgSet.ProgSetType.singlesel:
                        for (int ii = 0; ii < comboBox1.Items.Count; ii++)
                            if (comboBox1.Items[ii].ToString() == ProgSets.EntryList[psNr].Default)
                                comboBox1.SelectedIndex = ii;
                        break;
                    case ProgSet.ProgSetType.color:
                        pictureBoxColor.BackColor = Color.FromArgb(RunContext.String2Int(ProgSets.EntryList[psNr].Default));
                        break;
                }
            }
        }

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            // The help button shows the "SET" tutorial with the last argument false, the same call
            // as F1.
            RK.Data.AppConfig.AppCfg.ShowTutorial("SET", "Programmeinstellungen", false);
        }

        private void ProgSettings_Shown(object sender, EventArgs e)
        {
            // Once the form is visible, SetWinSize is called with 900 x 650. The "SET" tutorial is
            // then shown with the last argument true, unlike the help button and F1.
            MDIData.SetWinSize(this, 900, 650);
            RK.Data.AppConfig.AppCfg.ShowTutorial("SET", "Programmeinstellungen", true);
        }

        private void ProgSettings_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on in the designer, so F1 reaches the form even while a child control
            // has focus.
            if (e.KeyCode == Keys.F1)
                RK.Data.AppConfig.AppCfg.ShowTutorial("SET", "Programmeinstellungen", false);
        }
    }
}
