/*
 * A dialog that sets which entries are shown, and in what order, for one of three kinds of
 * settings chosen by ObjMode: data columns per object type (mode 0, ColPos in
 * rkData.rkDaten.CfgDataCols), panels per object type (mode 1, AppConfig.AppCfg.AuditDisplayPanel)
 * and column sets (mode 2, Visible and DisplayIndex in AppConfig.AppCfg.ColSetList). Each Fill
 * method turns the stored settings into text items in listBoxL (hidden) and listBoxR (shown, in
 * order). The matching Commit method reads the identifier back out of each item's text and writes
 * both lists back. Buttons and drag and drop move items between the lists and within listBoxR, and
 * switching the combo box commits the current lists before loading the next entry. The caller sets
 * ObjMode, ObjType and, for mode 2, CurrSelColSet before the form loads; OK commits and persists
 * through WriteDisplaySettings.
 */
using PRILARIX.RK.Data;
using static PRILARIX.RK.Data.WinData;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace PRILARIX.RK
{
    public partial class SelCol : Form
    {
        /// <summary>
        /// Records which list started the current drag: 1 for listBoxL, 2 for listBoxR. The drop
        /// handlers read it to tell a move between lists from a reorder, and it keeps its value
        /// after the drag ends.
        /// </summary>
        int DDOrigin;


        public SelCol()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Closes without committing the shown lists or writing settings. Commits already made by
        /// switching the combo box are in the in-memory settings and stay there.
        /// </summary>
        private void buttonAbbruch_Click(object sender, EventArgs e)
        {
            Dispose();
        }


        /// <summary>
        /// One-based index into AppConfig.AppCfg.ColSetList in mode 2; the combo box shows set n at
        /// index n - 1.
        /// </summary>
        public int CurrSelColSet { get; set; }

        /// <summary>
        /// The object type whose columns or panels are edited; in modes 0 and 1 it is also the
        /// combo box index.
        /// </summary>
        public int ObjType { get; set; }

        public string[] ColList { get; set; }

        public int[] PosList { get; set; }

        /// <summary>
        /// Chooses the editor: 0 data columns, 1 panels, 2 column sets; any other value leaves both
        /// lists empty.
        /// </summary>
        public int ObjMode { get; set; }

        /// <summary>
        /// True while the lists or the combo box are being filled. The Commit methods then return
        /// at once, so half-filled or empty lists never overwrite the stored settings.
        /// </summary>
        private bool InitInProgress { get; set; }


        /// <summary>
        /// Rebuilds the combo box for the current mode. Clearing it resets the selection, so
        /// assigning SelectedIndex afterwards raises comboBoxSelSet_SelectedIndexChanged. That
        /// handler skips the commit under InitInProgress and refills both lists, and
        /// buttonResetStd_Click relies on this to show freshly read settings.
        /// </summary>
        public void InitDisplay()
        {
            InitInProgress = true;
            // Saving a standard needs the SETSTDCOL permission, and both standard buttons are
            // hidden in mode 0.
            buttonSetStd.Enabled = AppConfig.AppCfg.CheckPerm("SETSTDCOL");
            buttonSetStd.Visible = buttonResetStd.Visible = (ObjMode != 0);
            comboBoxSelSet.Items.Clear();
            switch (ObjMode)
            {
                case 0:
                    Text = "Spalten auswählen";
                    label1.Text = "Spalten auswählen für";
                    label2.Text = "nicht angezeigte Spalten";
                    label3.Text = "angezeigte Spalten";
                    for (var i = 0; i < 6; i++)
                        comboBoxSelSet.Items.Add(OBJ.NamePL[i]);
                    comboBoxSelSet.SelectedIndex = ObjType;
                    break;
                case 1:
                    Text = "Rubriken auswählen";
                    label1.Text = "Rubriken auswählen für";
                    label2.Text = "nicht angezeigte Rubriken";
                    label3.Text = "angezeigte Rubriken";
                    // In mode 1, index 0 is this combined entry rather than OBJ.NamePL[0], so the
                    // combo index and ObjType still line up for types 1 to 5.
                    comboBoxSelSet.Items.Add("Engagements");
                    for (var i = 1; i < 6; i++)
                        comboBoxSelSet.Items.Add(OBJ.NamePL[i]);
                    comboBoxSelSet.SelectedIndex = ObjType;
                    break;
                case 2:
                    Text = "Spalten auswählen";
                    label1.Text = "Spalten auswählen für";
                    label2.Text = "nicht angezeigte Spalten";
                    label3.Text = "angezeigte Spalten";
                    for (var i = 1; i <= AppConfig.AppCfg.ColSetAnz; i++)
                        comboBoxSelSet.Items.Add(AppConfig.AppCfg.ColSetList[i].DisplayName);
                    // Column sets are one-based, so set 1 sits at combo index 0.
                    comboBoxSelSet.SelectedIndex = CurrSelColSet - 1;
                    break;
                default:
                    break;
            }
            InitInProgress = false;
        }


        /// <summary>
        /// Lists the columns of ObjType. objDataCols maps the local column number i (1 to
        /// objDataColAnz) to c, the index in CfgDataCols. Each item starts with the local number
        /// padded to three characters, so column 7 gives "  7 - " plus its name; CommitSelCol reads
        /// this number back, so local numbers must stay below 1000. ColSetNr is only stored in
        /// CurrSelColSet.
        /// </summary>
        public void FillSelCol(int ColSetNr)
        {
            comboBoxSelSet.SelectedIndex = ObjType;
            CurrSelColSet = ColSetNr;
            listBoxL.Items.Clear();
            listBoxR.Items.Clear();
            for (var i = 1; i <= rkData.rkDaten.objDataColAnz[ObjType]; i++)
            {
                var c = rkData.rkDaten.objDataCols[ObjType, i];
                // A ColPos of 0 or one past the column count means hidden. Hidden columns go to
                // the left list, whose Sorted flag orders them by the padded number, so "  9"
                // comes before " 10".
                if ((rkData.rkDaten.CfgDataCols[c].ColPos == 0) ||
                    (rkData.rkDaten.CfgDataCols[c].ColPos > rkData.rkDaten.objDataColAnz[ObjType]))
                    listBoxL.Items.Add(i.ToString().PadLeft(3, ' ') + " - " + rkData.rkDaten.CfgDataCols[c].DisplayName);
            }
            // Walks positions from 1 upward and scans every column for that ColPos, so the right
            // list follows display order. A position that no column holds is skipped, and two
            // columns with the same ColPos both appear.
            for (var i = 1; i <= rkData.rkDaten.objDataColAnz[ObjType]; i++)
            {
                for (var j = 1; j <= rkData.rkDaten.objDataColAnz[ObjType]; j++)
                {
                    var c = rkData.rkDaten.objDataCols[ObjType, j];
                    if (rkData.rkDaten.CfgDataCols[c].ColPos == i)
                        listBoxR.Items.Add(j.ToString().PadLeft(3, ' ') + " - " + rkData.rkDaten.CfgDataCols[c].DisplayName);
                }
            }
        }


        /// <summary>
        /// Writes list membership back: every left item gets ColPos 0, and the right item at list
        /// index i gets ColPos i + 1. For example, a right list of "  4 - A", "  2 - B" gives
        /// column 4 position 1 and column 2 position 2. It uses ObjType, so it must run before
        /// ObjType changes.
        /// </summary>
        public void CommitSelCol()
        {
            if (InitInProgress) return;
            for (var i = 0; i < listBoxL.Items.Count; i++)
            {
                var s = listBoxL.Items[i].ToString();
                // The first three characters hold the padded local column number that FillSelCol
                // wrote.
                var n = Context.RunContext.String2Int(s.Substring(0, 3));
                var c = rkData.rkDaten.objDataCols[ObjType, n];
                rkData.rkDaten.CfgDataCols[c].ColPos = 0;
            }
            for (var i = 0; i < listBoxR.Items.Count; i++)
            {
                var s = listBoxR.Items[i].ToString();
                var n = Context.RunContext.String2Int(s.Substring(0, 3));
                var c = rkData.rkDaten.objDataCols[ObjType, n];
                rkData.rkDaten.CfgDataCols[c].ColPos = i + 1;
            }
        }


        /// <summary>
        /// The left list gets panels from AuditPanelList that belong to ObjType, or have ObjTyp -1
        /// while ObjType is not 0, and are not yet in AuditDisplayPanel[ObjType]. The right list
        /// gets the one-based display entries in order. Every item ends in its panel number in
        /// brackets, as in "B - Desc [12]", which CommitSelRub reads back.
        /// </summary>
        public void FillSelRub(int ColSetNr)
        {
            comboBoxSelSet.SelectedIndex = ObjType;
            listBoxL.Items.Clear();
            listBoxR.Items.Clear();
            for (var i = 1; i <= AppConfig.AppCfg.AuditPanelAnz; i++)
            {
                if ((AppConfig.AppCfg.AuditPanelList[i].ObjTyp == ObjType) ||
                    ((AppConfig.AppCfg.AuditPanelList[i].ObjTyp == -1) && (ObjType != 0)))
                {
                    var n = 0;
                    // n ends as the last display slot that holds panel i, or stays 0 if the panel
                    // is not shown.
                    for (var j = 1; j <= AppConfig.AppCfg.AuditDisplayPanelAnz[ObjType]; j++)
                    {
                        if (AppConfig.AppCfg.AuditDisplayPanel[ObjType][j] == i)
                            n = j;
                    }
                    if (n == 0)
                    {
                        listBoxL.Items.Add(AppConfig.AppCfg.AuditPanelList[i].ButtonName + " - " + AppConfig.AppCfg.AuditPanelList[i].Description + " [" + i.ToString() + "]");
                    }
                }
            }
            // Shown panels come straight from the display array, without the ObjTyp filter used
            // above.
            for (var j = 1; j <= AppConfig.AppCfg.AuditDisplayPanelAnz[ObjType]; j++)
            {
                var n = AppConfig.AppCfg.AuditDisplayPanel[ObjType][j];
                listBoxR.Items.Add(AppConfig.AppCfg.AuditPanelList[n].ButtonName + " - " + AppConfig.AppCfg.AuditPanelList[n].Description + " [" + n.ToString() + "]");
            }
        }


        /// <summary>
        /// Replaces AuditDisplayPanel[ObjType] with a new array of count + 1 slots, because the
        /// slots are one-based and slot 0 stays 0. An empty right list leaves the type with no
        /// panels, which is why InitInProgress must block this call during filling.
        /// </summary>
        public void CommitSelRub()
        {
            if (InitInProgress) return;
            AppConfig.AppCfg.AuditDisplayPanelAnz[ObjType] = listBoxR.Items.Count;
            AppConfig.AppCfg.AuditDisplayPanel[ObjType] = new int[listBoxR.Items.Count + 1];
            for (var i = 0; i < listBoxR.Items.Count; i++)
            {
                var s = listBoxR.Items[i].ToString();
                // LastIndexOf takes the final bracket, so brackets inside a description do not
                // matter: "B - x [a] [12]" yields "[12]" and then 12. An item with no bracket
                // leaves its slot at 0.
                var p = s.LastIndexOf("[");
                if (p == -1) continue;
                s = s.Substring(p);
                s = s.Trim('[', ']');
                var n = Context.RunContext.String2Int(s);
                AppConfig.AppCfg.AuditDisplayPanel[ObjType][i + 1] = n;
            }
        }


        /// <summary>
        /// Lists column set CurrSelColSet, whose ColList is zero-based with ColAnz entries.
        /// Invisible columns go left, and visible ones go right in DisplayIndex order from 0 to
        /// ColAnz - 1. Each item starts with the column's Tag as a number padded to three
        /// characters.
        /// </summary>
        public void FillColSet(int ColSetNr)
        {
            CurrSelColSet = ColSetNr;
            listBoxL.Items.Clear();
            listBoxR.Items.Clear();
            for (var i = 0; i < AppConfig.AppCfg.ColSetList[CurrSelColSet].ColAnz; i++)
            {
                if (!AppConfig.AppCfg.ColSetList[CurrSelColSet].ColList[i].Visible)
                {
                    var n = Context.RunContext.String2Int(AppConfig.AppCfg.ColSetList[CurrSelColSet].ColList[i].Tag.ToString());
                    listBoxL.Items.Add(n.ToString().PadLeft(3, ' ') + " - " + AppConfig.AppCfg.ColSetList[CurrSelColSet].ColList[i].HeaderText);
                }
            }
            for (var i = 0; i < AppConfig.AppCfg.ColSetList[CurrSelColSet].ColAnz; i++)
            {
                // For each display index it scans every column, so visible columns that share an
                // index both appear and an unused index is skipped.
                for (var j = 0; j < AppConfig.AppCfg.ColSetList[CurrSelColSet].ColAnz; j++)
                {
                    if (AppConfig.AppCfg.ColSetList[CurrSelColSet].ColList[j].Visible)
                    {
                        if (AppConfig.AppCfg.ColSetList[CurrSelColSet].ColList[j].DisplayIndex == i)
                        {
                            var n = Context.RunContext.String2Int(AppConfig.AppCfg.ColSetList[CurrSelColSet].ColList[j].Tag.ToString());
                            listBoxR.Items.Add(n.ToString().PadLeft(3, ' ') + " - " + AppConfig.AppCfg.ColSetList[CurrSelColSet].ColList[j].HeaderText);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Matches each item to its column by comparing the trimmed three-character prefix with
        /// Tag.ToString(). Left items become invisible with DisplayIndex 0. The right item at list
        /// index i becomes visible with DisplayIndex i, which is zero-based, unlike ColPos in
        /// CommitSelCol.
        /// </summary>
        public void CommitColSet()
        {
            if (InitInProgress) return;
            for (var i = 0; i < listBoxL.Items.Count; i++)
            {
                var s = listBoxL.Items[i].ToString();
                var t = s.Substring(0, 3).Trim();
                for (var j = 0; j < AppConfig.AppCfg.ColSetList[CurrSelColSet].ColAnz; j++)
                {
                    if (t == AppConfig.AppCfg.ColSetList[CurrSelColSet].ColList[j].Tag.ToString())
                    {
                        AppConfig.AppCfg.ColSetList[CurrSelColSet].ColList[j].Visible = false;
                        AppConfig.AppCfg.ColSetList[CurrSelColSet].ColList[j].DisplayIndex = 0;
                    }
                }
            }
            for (var i = 0; i < listBoxR.Items.Count; i++)
            {
                var s = listBoxR.Items[i].ToString();
                var t = s.Substring(0, 3).Trim();
                for (var j = 0; j < AppConfig.AppCfg.ColSetList[CurrSelColSet].ColAnz; j++)
                {
                    if (t == AppConfig.AppCfg.ColSetList[CurrSelColSet].ColList[j].Tag.ToString())
                    {
                        AppConfig.AppCfg.ColSetList[CurrSelColSet].ColList[j].Visible = true;
                        AppConfig.AppCfg.ColSetList[CurrSelColSet].ColList[j].DisplayIndex = i;
                    }
                }
            }
        }


        /// <summary>
        /// Commits before ObjType or CurrSelColSet takes the new value, so the edits are stored for
        /// the entry that was shown. Swapping these steps would write the old lists into the newly
        /// chosen entry.
        /// </summary>
        private void comboBoxSelSet_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (ObjMode)
            {
                case 0:
                    CommitSelCol();
                    ObjType = comboBoxSelSet.SelectedIndex;
                    FillSelCol(ObjType);
                    break;
                case 1:
                    CommitSelRub();
                    ObjType = comboBoxSelSet.SelectedIndex;
                    FillSelRub(ObjType);
                    break;
                case 2:
                    CommitColSet();
                    // Combo index 0 stands for set 1.
                    CurrSelColSet = comboBoxSelSet.SelectedIndex + 1;
                    FillColSet(CurrSelColSet);
                    break;
            }

        }


        /// <summary>
        /// The selected items are copied first, because removing them from listBoxL changes
        /// SelectedItems during the loop. They are appended at the end of listBoxR.
        /// </summary>
        private void buttonAdd_Click(object sender, EventArgs e)
        {
            var items = new string[listBoxL.SelectedItems.Count];
            listBoxL.SelectedItems.CopyTo(items, 0);
            for (var i = 0; i < items.Length; i++)
            {
                listBoxR.Items.Add(items[i]);
                listBoxL.Items.Remove(items[i]);
            }
        }


        /// <summary>
        /// Same copy-first pattern as buttonAdd_Click; in listBoxL the Sorted flag places the
        /// returned items by their number.
        /// </summary>
        private void buttonRem_Click(object sender, EventArgs e)
        {
            var items = new string[listBoxR.SelectedItems.Count];
            listBoxR.SelectedItems.CopyTo(items, 0);
            for (var i = 0; i < items.Length; i++)
            {
                listBoxL.Items.Add(items[i]);
                listBoxR.Items.Remove(items[i]);
            }
        }


        /// <summary>
        /// Moves each selected item up one place unless the item above is also selected. Going
        /// top-down lets a block follow its first item: with items 2 and 3 selected, item 2 swaps
        /// with 1, then item 3 swaps with the freed 2, leaving 1 and 2 selected. A block touching
        /// the top stays put. Selecting n - 1 and clearing n keeps the selection count unchanged,
        /// so the loop bound stays valid.
        /// </summary>
        private void buttonAuf_Click(object sender, EventArgs e)
        {
            for (var i = 0; i < listBoxR.SelectedItems.Count; i++)
            {
                var n = listBoxR.SelectedIndices[i];
                if ((n > 0) && (!listBoxR.GetSelected(n - 1)))
                {
                    var s = listBoxR.Items[n - 1].ToString();
                    listBoxR.Items[n - 1] = listBoxR.Items[n];
                    listBoxR.Items[n] = s;
                    listBoxR.SetSelected(n - 1, true);
                    listBoxR.SetSelected(n, false);
                }
            }
        }


        /// <summary>
        /// Mirror of buttonAuf_Click: it walks the selection bottom-up, so a block moves down
        /// together and stops at the last item.
        /// </summary>
        private void buttonAb_Click(object sender, EventArgs e)
        {
            for (var i = listBoxR.SelectedItems.Count - 1; i >= 0; i--)
            {
                var n = listBoxR.SelectedIndices[i];
                if ((n < listBoxR.Items.Count - 1) && (!listBoxR.GetSelected(n + 1)))
                {
                    var s = listBoxR.Items[n + 1].ToString();
                    listBoxR.Items[n + 1] = listBoxR.Items[n];
                    listBoxR.Items[n] = s;
                    listBoxR.SetSelected(n + 1, true);
                    listBoxR.SetSelected(n, false);
                }
            }
        }


        /// <summary>
        /// Commits the lists shown now, then persists all display settings; this is the only path
        /// here that calls WriteDisplaySettings.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            switch (ObjMode)
            {
                case 0:
                    CommitSelCol();
                    break;
                case 1:
                    CommitSelRub();
                    break;
                case 2:
                    CommitColSet();
                    break;
            }
            AppConfig.AppCfg.WriteDisplaySettings();
            Close();
        }


        /// <summary>
        /// Fills the lists under InitInProgress, so selection changes raised while filling cannot
        /// commit empty lists. InitDisplay then rebuilds the combo box and refills the lists for
        /// the mode.
        /// </summary>
        private void SelCol_Load(object sender, EventArgs e)
        {
            InitInProgress = true;
            switch (ObjMode)
            {
                case 0:
                    FillSelCol(ObjType);
                    break;
                case 1:
                    FillSelRub(ObjType);
                    break;
                case 2:
                    FillColSet(CurrSelColSet);
                    break;
            }
            InitInProgress = false;
            InitDisplay();
        }


        /// <summary>
        /// Every mouse press on a non-empty list starts a drag of the current selection; DoDragDrop
        /// returns only when the drag ends.
        /// </summary>
        private void listBoxL_MouseDown(object sender, MouseEventArgs e)
        {
            if (listBoxL.Items.Count == 0) return;
            DDOrigin = 1;
            listBoxL.DoDragDrop(listBoxL.SelectedItems, DragDropEffects.Move);
        }


        /// <summary>
        /// Accepts only a list's SelectedObjectCollection, so data from other sources gets no drop
        /// effect.
        /// </summary>
        private void listBoxR_DragOver(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(ListBox.SelectedObjectCollection)))
                e.Effect = DragDropEffects.Move;
        }


        /// <summary>
        /// Handles drops on listBoxR for both origins. Drop coordinates are screen coordinates,
        /// hence PointToClient, and IndexFromPoint gives -1 below the last item.
        /// </summary>
        private void listBoxR_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(ListBox.SelectedObjectCollection)))
            {
                // From listBoxL, the items are inserted at the drop index in their order, or
                // appended at the end, and then selected. Their texts are saved and removed from
                // listBoxL only afterwards, because selectedObjects is listBoxL's live selection
                // and would shrink during the loop.
                if (DDOrigin == 1)
                {
                    var selectedObjects = (ListBox.SelectedObjectCollection)e.Data.GetData(typeof(ListBox.SelectedObjectCollection));
                    var s = new string[selectedObjects.Count];
                    var ClientPoint = new System.Drawing.Point(e.X, e.Y);
                    var ListPoint = listBoxR.PointToClient(ClientPoint);
                    var Index = listBoxR.IndexFromPoint(ListPoint);
                    for (var i = 0; i < selectedObjects.Count; i++)
                    {
                        if (Index == -1)
                        {
                            listBoxR.Items.Add(selectedObjects[i].ToString());
                            listBoxR.SetSelected(listBoxR.Items.Count - 1, true);
                        }
                        else
                        {
                            listBoxR.Items.Insert(Index + i, selectedObjects[i].ToString());
                            listBoxR.SetSelected(Index + i, true);
                        }
                        s[i] = selectedObjects[i].ToString();
                    }
                    for (var i = 0; i < s.Length; i++)
                        listBoxL.Items.Remove(s[i]);
                }
                // Reorders items inside listBoxR. Dropping a single item on itself does nothing.
                // Otherwise the target moves past selected items to the first unselected one, and
                // the dragged items are put just before it: A, B, C, D with B dragged onto D gives
                // A, C, B, D. Beyond the last item, the dragged items go to the end.
                if (DDOrigin == 2)
                {
                    var selectedObjects = (ListBox.SelectedObjectCollection)e.Data.GetData(typeof(ListBox.SelectedObjectCollection));
                    var s = new string[selectedObjects.Count];
                    for (var i = 0; i < selectedObjects.Count; i++)
                        s[i] = selectedObjects[i].ToString();

                    var ClientPoint = new System.Drawing.Point(e.X, e.Y);
                    var ListPoint = listBoxR.PointToClient(ClientPoint);
                    var Index = listBoxR.IndexFromPoint(ListPoint);
                    if ((Index != -1) && listBoxR.GetSelected(Index) && selectedObjects.Count == 1) return;
                    if (Index != -1)
                        while ((Index < listBoxR.Items.Count) && listBoxR.GetSelected(Index)) Index++;
                    if (Index >= listBoxR.Items.Count) Index = -1;
                    if (Index == -1)
                    {
                        for (var i = 0; i < s.Length; i++)
                            listBoxR.Items.Remove(s[i]);
                        for (var i = 0; i < s.Length; i++)
                            listBoxR.Items.Add(s[i]);
                    }
                    else
                    {
                        // The target is remembered by its text, because removing the dragged items
                        // shifts its index.
                        var i1 = listBoxR.Items[Index].ToString();
                        for (var i = 0; i < s.Length; i++)
                            listBoxR.Items.Remove(s[i]);
                        for (var i = 0; i < listBoxR.Items.Count; i++)
                            if (listBoxR.Items[i].ToString() == i1)
                            {
                                for (var j = 0; j < s.Length; j++)
                                    listBoxR.Items.Insert(j + i, s[j]);
                                break;
                            }
                    }
                }
            }
        }



        private void listBoxR_MouseDown(object sender, MouseEventArgs e)
        {
            if (listBoxR.Items.Count == 0) return;
            // Only a plain press starts a drag here, so Shift or Ctrl clicks still extend the
            // selection in listBoxR.
            if (ModifierKeys != 0) return;
            DDOrigin = 2;
            listBoxR.DoDragDrop(listBoxR.SelectedItems, DragDropEffects.Move);
        }


        private void listBoxL_DragOver(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(ListBox.SelectedObjectCollection)))
                e.Effect = DragDropEffects.Move;
        }


        /// <summary>
        /// Accepts only drags from listBoxR; a drag from listBoxL dropped on itself does nothing.
        /// Added items are placed by the Sorted flag, so each one is searched for again and
        /// selected, and only then are all of them removed from listBoxR.
        /// </summary>
        private void listBoxL_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(ListBox.SelectedObjectCollection)))
            {
                if (DDOrigin == 2)
                {
                    var selectedObjects = (ListBox.SelectedObjectCollection)e.Data.GetData(typeof(ListBox.SelectedObjectCollection));
                    var s = new string[selectedObjects.Count];
                    for (var i = 0; i < selectedObjects.Count; i++)
                    {
                        listBoxL.Items.Add(selectedObjects[i].ToString());
                        for (var j = 0; j < listBoxL.Items.Count; j++)
                            if (listBoxL.Items[j] == selectedObjects[i])
                                listBoxL.SetSelected(j, true);
                        s[i] = selectedObjects[i].ToString();
                    }
                    for (var i = 0; i < s.Length; i++)
                        listBoxR.Items.Remove(s[i]);
                }
            }
        }


        /// <summary>
        /// This button is hidden in the designer. Mode 0 applies the standard for ObjType. Mode 2
        /// first finds the type i in 1 to 5 for which "OBJ" plus OBJ.Token[i] equals the set's
        /// Token, ignoring case, and n stays 0 if none matches. Both modes then reload through
        /// SelCol_Load.
        /// </summary>
        private void buttonReset_Click(object sender, EventArgs e)
        {
            if (ObjMode == 0)
            {
                AppConfig.AppCfg.DisplaySettingsApplyStandard(ObjType);
                SelCol_Load(null, null);
            }
            if (ObjMode == 2)
            {
                var n = 0;
                for (var i = 1; i < 6; i++)
                    if (string.Compare(AppConfig.AppCfg.ColSetList[CurrSelColSet].Token, "OBJ" + OBJ.Token[i], true) == 0) n = i;
                AppConfig.AppCfg.DisplaySettingsApplyStandard(n);
                SelCol_Load(null, null);
            }
        }


        private void SelCol_ResizeEnd(object sender, EventArgs e)
        {

        }


        private void SelCol_Shown(object sender, EventArgs e)
        {
            MDIData.SetWinSize(this, 650, 650);
        }


        /// <summary>
        /// Asks first, with Cancel as the default button, and only Yes continues; mode 0 saves
        /// nothing.
        /// </summary>
        private void buttonSetStd_Click(object sender, EventArgs e)
        {
            var txt = "Diese Einstellungen als Standard für '" + comboBoxSelSet.Text + "' bei zukünftigen Prüfungen festgelegen?";
            DialogResult result = MessageBox.Show(txt, "als Standard übernehmen", MessageBoxButtons.YesNoCancel,
                            MessageBoxIcon.Question, MessageBoxDefaultButton.Button3);
            if (result != DialogResult.Yes) return;

            switch (ObjMode)
            {
                case 0:
                    break;
                case 1:
                    CommitSelRub();
                    // Builds the type token followed by each shown panel's token. For example, a
                    // type token T with panels whose tokens are P and Q gives "SelPanel=T|P|Q".
                    var cmd1 = OBJ.Token[ObjType];
                    for (var i = 1; i <= AppConfig.AppCfg.AuditDisplayPanelAnz[ObjType]; i++)
                        cmd1 = cmd1 + "|" + AppConfig.AppCfg.AuditPanelList[AppConfig.AppCfg.AuditDisplayPanel[ObjType][i]].Token;

                    AppConfig.AppCfg.WriteDisplaySettingsStandard("SelPanel=" + cmd1);
                    break;
                case 2:
                    // Commits first, so the saved data matches the lists as they are shown.
                    CommitColSet();
                    AppConfig.AppCfg.WriteDisplaySettingsStandard(AppConfig.AppCfg.ColSetList[CurrSelColSet].GetSaveData());
                    break;
                default:
                    break;
            }
        }


        /// <summary>
        /// After Yes, reads the stored standard for the current type or column set and calls
        /// InitDisplay, whose selection change refills the lists; mode 0 does nothing.
        /// </summary>
        private void buttonResetStd_Click(object sender, EventArgs e)
        {
            var txt = "Diese Einstellungen auf Standardeinstellungen zurücksetzen?";
            DialogResult result = MessageBox.Show(txt, "auf Standard zurücksetzen", MessageBoxButtons.YesNoCancel,
                            MessageBoxIcon.Question, MessageBoxDefaultButton.Button3);
            if (result != DialogResult.Yes) return;

            switch (ObjMode)
            {
                case 0:
                    break;
                case 1:
                    // The key is the "SelPanel=" prefix that buttonSetStd_Click writes for this
                    // type, up to the first separator.
                    AppConfig.AppCfg.ReadDisplaySettingsStandard("SelPanel=" + OBJ.Token[ObjType] + "|");
                    InitDisplay();
                    break;
                case 2:
                    AppConfig.AppCfg.ReadDisplaySettingsStandard("ColSet=" + AppConfig.AppCfg.ColSetList[CurrSelColSet].Token + "|");
                    InitDisplay();
                    break;
                default:
                    break;
            }
        }
    }
}
