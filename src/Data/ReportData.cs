/*
 * Builds a grouped report from the rows of a DataGridView and writes it out as indented text, as a
 * flat tab-separated table, as HTML, or by pasting it into a spreadsheet application.
 * ReportGetData copies the selected columns, and separately every grid column, into string
 * matrices, works out column types and percentage widths, and creates a root node that holds every
 * row. ReportCalcNodes then splits a node's rows by the group column of its level into child
 * nodes. It recurses one level at a time until the leaf nodes receive sorted row tables and column
 * sums. The export methods walk the resulting tree recursively, using the per-level group arrays
 * to decide titles and which sum or average tables appear. The calls must run in this order:
 * ReportGetData, then fill the Grp* arrays, then ReportCalcNodes on RootNode, then an export.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.IO;

using PRILARIX.RK.Context;
using static PRILARIX.RK.Data.AppConfig;

namespace PRILARIX.RK.Data
{
    /// <summary>
    /// Holds the copied grid data, the group settings per level and the node tree, all shared by
    /// the build and export methods below.
    /// </summary>
    class ReportData
    {
        /// <summary>
        /// HTML fragments used by ReportNode2Html. ReportHtmlExport fills them, and falls back to a
        /// built-in default whenever the configured value is empty. Until ReportHtmlExport runs
        /// they stay null, so ReportNode2Html and HTMLColorTitle depend on it having run first.
        /// </summary>
        public string GRepNodeTable;
        public string GRepAggTable;
        public string GRepHighlight;
        public string GRepStrongText;
        public string TableRow_Header;
        public string TableRow_Odd;
        public string TableRow_Even;
        public string TableRow_Footer;
        public string TableCell_Header;
        public string TableCell_Odd;
        public string TableCell_Even;
        public string TableCell_Footer;

        /// <summary>
        /// Sizes every per-level group array to lvl entries, one for each grouping level. It leaves
        /// their contents at the default values (null strings, zeros), so the caller must fill
        /// names, column numbers, directions and modes before ReportCalcNodes.
        /// </summary>
        public ReportData(int lvl)
        { 
            GrpLevels = lvl;
            GrpColName = new string[GrpLevels];
            GrpColDType = new ColDType[GrpLevels];
            GrpColNr = new int[GrpLevels];
            GrpSortDir = new int[GrpLevels];
            GrpCats = new string[GrpLevels];
            GrpSumRows = new int[GrpLevels];
            GrpSumTable = new int[GrpLevels];
            IndentPrefix = "";
        }

        /// <summary>
        /// Per-level group settings, all indexed by node level. GrpColNr indexes the All* matrices.
        /// GrpSortDir is 0 (original order, exact match), 1 (ascending) or -1 (descending). GrpCats
        /// is a "|"-separated list of fixed categories, or empty to use the values that occur.
        /// GrpSumRows is 1 for sums, 2 for averages and 3 for both. GrpSumTable is 1 to place the
        /// aggregate tables before the children and 2 to place them after.
        /// </summary>
        public int GrpLevels { get; set; }
        public string[] GrpColName { get; set; }
        public int[] GrpColNr { get; set; }
        public int[] GrpSortDir { get; set; }
        public ColDType[] GrpColDType { get; set; }
        public string[] GrpCats { get; set; }
        public int[] GrpSumRows { get; set; }
        public int[] GrpSumTable { get; set; }

        /// <summary>
        /// The selected report columns: RowAnz rows by ColAnz columns of cell text, with ColDType,
        /// header text and integer width percentage per column.
        /// </summary>
        public int RowAnz { get; set; }
        public int ColAnz { get; set; }
        public string[,] TableData { get; set; }
        public ColDType[] TableColType { get; set; }
        public string[] TableColName { get; set; }
        public int[] TableColWidth { get; set; }

        /// <summary>
        /// Every grid column, in grid order. Grouping reads its values from here, so a report can
        /// group by a column that is not displayed.
        /// </summary>
        public int AllColAnz { get; set; }
        public string[,] AllTableData { get; set; }
        public ColDType[] AllTableColType { get; set; }
        public string[] AllTableColName { get; set; }

        /// <summary>
        /// A two-dimensional configuration grid. RawExportStructure emits it row by row as
        /// separator-prefixed cells.
        /// </summary>
        public string[,] RepRawCfg { get; set; }
        public ReportNode RootNode { get; set; }
        /// <summary>
        /// Repeated once per node level to indent the text export. ReportHtmlExport replaces its
        /// tabs with HTML spaces in place, so later text exports use that replaced form.
        /// ReportNode2Html only checks whether it is non-empty.
        /// </summary>
        public string IndentPrefix { get; set; }
        /// <summary>
        /// Chooses how ReportNode2Html lays out the non-summed columns of the aggregate tables.
        /// ReportGetData reloads it from the user settings on every call.
        /// </summary>
        public int RepSumColMode { get; set; }

        /// <summary>
        /// Copies either all grid rows or only the selected rows into TableData and AllTableData.
        /// RSelCols is a "|"-separated list of grid column names. Cell values keep their display
        /// text, with CRLF encoded as "||". Also sets the column types and widths and creates
        /// RootNode with every copied row included.
        /// </summary>
        public void ReportGetData(DataGridView dgv, bool MarkedOnly, string RSelCols)
        {
            // The value defaults to 0 when the user setting is absent. Otherwise the stored text
            // is mapped through the configuration's value list for "REP" to an index.
            RepSumColMode = 0;
            AppEntry[] appEntry = AppCfg.GetEntry("UserSettings", "RepSumColMode");
            if (appEntry.Length > 0) RepSumColMode = AppCfg.GetValIndex("REP", "RepSumColMode", appEntry[0].Value);

            // RemoveEmptyEntries drops empty segments, so "A||B|" yields the two columns A and B.
            string[] ColCodes = RSelCols.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
            ColAnz = ColCodes.Length;
            int[] ColIndex = new int[ColAnz];
            // With MarkedOnly the row count is the number of selected rows. The row loop below
            // fills exactly that many entries, because it skips the unselected rows.
            RowAnz = MarkedOnly ? dgv.SelectedRows.Count : dgv.Rows.Count;

            TableData = new string[RowAnz, ColAnz];
            TableColName = new string[ColAnz];
            TableColWidth = new int[ColAnz];
            int wSum = 0;

            // Maps each requested name to a grid column index. A name that matches no column keeps
            // -1 and becomes an empty column with no header and zero width.
            for (int i = 0; i < ColAnz; i++)
            {
                ColIndex[i] = -1;
                // The loop does not stop at the first hit, so when several grid columns share a
                // name the last one wins.
                for (int j = 0; j < dgv.Columns.Count; j++)
                    if (dgv.Columns[j].Name == ColCodes[i]) ColIndex[i] = j;
                TableColName[i] = ColIndex[i] == -1 ? "" : dgv.Columns[ColIndex[i]].HeaderText;
                TableColWidth[i] = ColIndex[i] == -1 ? 0 : dgv.Columns[ColIndex[i]].Width;
                wSum += TableColWidth[i];
            }

            // The All* copies always span every grid column, whatever RSelCols contains.
            AllColAnz = dgv.Columns.Count;
            AllTableData = new string[RowAnz, AllColAnz];
            AllTableColName = new string[AllColAnz];
            for (int i = 0; i < AllColAnz; i++)
                AllTableColName[i] = dgv.Columns[i].HeaderText;

            // Converts pixel widths into integer percentages of the total selected width. For
            // example, widths 150 and 50 give 75 and 25; rounding down can leave the sum under
            // 100.
            for (int i = 0; i < ColAnz; i++)
                TableColWidth[i] = (100 * TableColWidth[i]) / wSum;

            // k is the compact target row. Rows skipped by MarkedOnly leave no gaps in TableData.
            int k = -1;
            for (int j = 0; j < dgv.Rows.Count; j++)
            {
                if (MarkedOnly && !dgv.Rows[j].Selected) continue;
                k += 1;
                // Null cells become "". Line breaks become "||", which ReportHtmlExport later
                // turns into "<br>" and which the text exports keep as they are.
                for (int i = 0; i < ColAnz; i++)
                    if (ColIndex[i] == -1)
                        TableData[k, i] = "";
                    else
                        TableData[k, i] = dgv.Rows[j].Cells[ColIndex[i]].Value == null ? "" :
                            dgv.Rows[j].Cells[ColIndex[i]].Value.ToString().Replace("\r\n", "||");

                for (int i = 0; i < AllColAnz; i++)
                    AllTableData[k, i] = dgv.Rows[j].Cells[i].Value == null ? "" :
                         dgv.Rows[j].Cells[i].Value.ToString().Replace("\r\n", "||");
            }

            // Creates the root at level 0, sized for all rows and columns, with every row marked
            // as included.
            RootNode = new ReportNode(0, RowAnz, ColAnz);
            for (int j = 0; j < RowAnz; j++) RootNode.RowIncluded[j] = true;
            RootNode.RowIncludedAnz = RowAnz;

            // Derives the type from the grid column's ValueType: int gives N, decimal with cell
            // format "C" gives W and other decimals give F, DateTime gives D. Anything else,
            // including unmatched columns, stays T.
            TableColType = new ColDType[ColAnz];
            for (int i = 0; i < ColAnz; i++)
            {
                TableColType[i] = ColDType.T;
                if (ColIndex[i] != -1 && dgv.Columns[ColIndex[i]].ValueType != null)
                {
                    if (dgv.Columns[ColIndex[i]].ValueType == typeof(int)) TableColType[i] = ColDType.N;
                    if (dgv.Columns[ColIndex[i]].ValueType == typeof(decimal))
                        TableColType[i] = (dgv.Columns[ColIndex[i]].DefaultCellStyle.Format == "C") ? ColDType.W : ColDType.F;
                    if (dgv.Columns[ColIndex[i]].ValueType == typeof(DateTime)) TableColType[i] = ColDType.D;
                }
            }

            // Applies the same mapping to every grid column. Grouping uses these types to parse
            // and compare values.
            AllTableColType = new ColDType[AllColAnz];
            for (int i = 0; i < AllColAnz; i++)
            {
                AllTableColType[i] = ColDType.T;
                if (dgv.Columns[i].ValueType != null)
                {
                    if (dgv.Columns[i].ValueType == typeof(int)) AllTableColType[i] = ColDType.N;
                    if (dgv.Columns[i].ValueType == typeof(decimal))
                        AllTableColType[i] = dgv.Columns[i].DefaultCellStyle.Format == "C" ? ColDType.W : ColDType.F;
                    if (dgv.Columns[i].ValueType == typeof(DateTime)) AllTableColType[i] = ColDType.D;
                }
            }
        }

        /// <summary>
        /// Returns a permutation of all RowAnz row indices, ordered by the group column of the
        /// node's level. Callers filter out rows that are not included in the node. Numeric and
        /// date columns are parsed first, so they sort by value rather than by text.
        /// </summary>
        public int[] ReportGetSortPos(ReportNode RNode)
        {
            int[] result = new int[RowAnz];
            string[] vS = new string[RowAnz];
            decimal[] vD = new decimal[RowAnz];
            DateTime[] vDt = new DateTime[RowAnz];
            // Array.Sort(keys, items) below reorders result in step with the typed key array
            // selected by the switch.
            Array wSortArr = vS;
            for (int i = 0; i < RowAnz; i++) result[i] = i;
            switch (GrpColDType[RNode.Level])
            {
                case ColDType.N:
                case ColDType.W:
                case ColDType.F:
                    for (int i = 0; i < RowAnz; i++) vD[i] = RunContext.String2Decimal(AllTableData[i, GrpColNr[RNode.Level]]);
                    wSortArr = vD;
                    break;
                case ColDType.D:
                    for (int i = 0; i < RowAnz; i++) vDt[i] = RunContext.String2DateTime(AllTableData[i, GrpColNr[RNode.Level]]);
                    wSortArr = vDt;
                    break;
                default:
                    for (int i = 0; i < RowAnz; i++) vS[i] = AllTableData[i, GrpColNr[RNode.Level]];
                    wSortArr = vS;
                    break;
            }

            // Direction 0 leaves the identity order 0,1,2,… unchanged. Direction -1 sorts
            // ascending and then reverses the result.
            if (GrpSortDir[RNode.Level] != 0) Array.Sort(wSortArr, result);
            if (GrpSortDir[RNode.Level] == -1) Array.Reverse(result);

            return result;
        }

        /// <summary>
        /// Splits the category list on "|" and converts it to decimal[], DateTime[] or string[],
        /// using the same type switch as ReportGetSortPos. It then sorts by the level's direction.
        /// ReportCalcNodes casts the elements back to these exact types, so the two switches must
        /// stay in step.
        /// </summary>
        public Array ReportGetSortCats(ReportNode RNode, string RawCats)
        {
            string[] vCats = RawCats.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
            decimal[] vCatsD = new decimal[vCats.Length];
            DateTime[] vCatsDt = new DateTime[vCats.Length];
            Array result = vCats;

            switch (GrpColDType[RNode.Level])
            {
                case ColDType.N:
                case ColDType.W:
                case ColDType.F:
                    for (int i = 0; i < vCats.Length; i++) vCatsD[i] = RunContext.String2Decimal(vCats[i]);
                    result = vCatsD;
                    break;
                case ColDType.D:
                    for (int i = 0; i < vCats.Length; i++) vCatsDt[i] = RunContext.String2DateTime(vCats[i]);
                    result = vCatsDt;
                    break;
                default:
                    result = vCats;
                    break;
            }
            // The categories stay in the given order when the direction is 0. A direction of -1
            // gives a descending list.
            if (GrpSortDir[RNode.Level] != 0) Array.Sort(result);
            if (GrpSortDir[RNode.Level] == -1) Array.Reverse(result);

            return result;
        }

        /// <summary>
        /// Leaf step: copies the node's included rows, in group-column order, into NodeTable, which
        /// is sized to RowIncludedAnz. It then recomputes the node's sums.
        /// </summary>
        public void ReportGetTable(ReportNode RNode)
        {
            int[] sPos = ReportGetSortPos(RNode);
            // x counts only included rows, so NodeTable has no empty rows.
            RNode.NodeTable = new string[RNode.RowIncludedAnz, ColAnz];
            int x = -1;
            for (int r = 0; r < RowAnz; r++)
            {
                if (!RNode.RowIncluded[sPos[r]]) continue;
                x += 1;
                for (int i = 0; i < ColAnz; i++)
                    RNode.NodeTable[x, i] = TableData[sPos[r], i];
            }
            ReportCalcNodeSums(RNode);
        }

        /// <summary>
        /// Sums the included rows of each column whose type is W or the ColDType member with value
        /// 0. Other columns keep a sum and average of 0.
        /// </summary>
        public void ReportCalcNodeSums(ReportNode RNode)
        {
            for (int i = 0; i < ColAnz; i++)
            {
                RNode.ColSum[i] = 0;
                if (TableColType[i] == 0 || TableColType[i] == ColDType.W)
                    for (int j = 0; j < RowAnz; j++)
                        if (RNode.RowIncluded[j]) RNode.ColSum[i] = RNode.ColSum[i] + RunContext.String2Decimal(TableData[j, i]);
                // The average is the sum divided by the number of included rows, rounded to two
                // places. For example, 10, 20 and 5 give a sum of 35 and an average of 11.67. A
                // node with no rows gets an average of 0 instead of dividing by zero.
                RNode.ColAvg[i] = RNode.RowIncludedAnz == 0 ? 0 : Math.Round(RNode.ColSum[i] / RNode.RowIncludedAnz, 2);
            }
        }

        /// <summary>
        /// Splits a node's rows into one child per category of the level's group column, plus a
        /// final child for rows that no category claimed. Empty children are dropped. It recurses
        /// while levels remain, otherwise it builds each child's table. Each row goes to at most
        /// one child, because claimed rows are marked.
        /// </summary>
        public void ReportCalcNodes(ReportNode RNode)
        {
            ReportCalcNodeSums(RNode);

            int[] sPos = ReportGetSortPos(RNode);
            string vCats = "";

            // When no fixed categories are configured, it collects the column's values from the
            // included rows in sorted order. A value is added whenever it differs from the
            // previous row's value.
            if (GrpCats[RNode.Level] == "")
            {
                string acCat = null;
                for (int r = 0; r < RowAnz; r++)
                {
                    if (!RNode.RowIncluded[sPos[r]]) continue;
                    // Only neighbouring duplicates are merged. With direction 0 (unsorted), a
                    // value that reappears later is listed again as another category.
                    if (acCat != AllTableData[sPos[r], GrpColNr[RNode.Level]])
                    {
                        acCat = AllTableData[sPos[r], GrpColNr[RNode.Level]];
                        // An empty value enters the category list as a readable placeholder label,
                        // while the row data keeps "".
                        vCats = vCats + (acCat == "" ? " - (leer) - " : acCat) + "|";
                    }
                }
            }
            else vCats = GrpCats[RNode.Level];

            Array wSortArr = ReportGetSortCats(RNode, vCats);
            // One slot more than the number of categories, for the final node that collects the
            // remaining rows.
            ReportNode[] wNode = new ReportNode[wSortArr.Length + 1];
            bool[] wSortMark = new bool[RowAnz];
            // Rows outside the parent start out marked, so no child can claim them.
            for (int j = 0; j < RowAnz; j++) wSortMark[j] = !RNode.RowIncluded[j];

            for (int c = 0; c < wSortArr.Length; c++)
            {
                wNode[c] = new ReportNode(RNode.Level + 1, RowAnz, ColAnz);
                wNode[c].Title = AllTableColName[GrpColNr[RNode.Level]];
                wNode[c].ObjectName = wSortArr.GetValue(c).ToString();
                wNode[c].CatVal = wSortArr.GetValue(c).ToString();
                // The title is the column header plus the category in quotes. ColDType S always
                // shows " = ". Other types pick the operator by direction: -1 gives " > ", 0 gives
                // " = ", 1 gives " < ". HTMLColorTitle later highlights the quoted part.
                if (GrpColDType[RNode.Level] == ColDType.S)
                    wNode[c].Title += " = '" + wSortArr.GetValue(c).ToString() + "'";
                else
                    wNode[c].Title += (new string[] { " > ", " = ", " < " })[GrpSortDir[RNode.Level] + 1] + "'" + wSortArr.GetValue(c).ToString() + "'";

                for (int r = 0; r < RowAnz; r++)
                {
                    if (wSortMark[r]) continue;
                    int vComp = 0;
                    switch (GrpColDType[RNode.Level])
                    {
                        // For S, any mismatch is forced to the direction value, which the test
                        // below never accepts. So S columns only match the category exactly
                        // (case-insensitive) in every direction.
                        case ColDType.S:
                            vComp = string.Compare(AllTableData[r, GrpColNr[RNode.Level]], wSortArr.GetValue(c).ToString(), true);
                            if (vComp != 0 && GrpSortDir[RNode.Level] != 0) vComp = GrpSortDir[RNode.Level];
                            break;
                        case ColDType.N:
                        case ColDType.W:
                        case ColDType.F:
                            decimal t1d = RunContext.String2Decimal(AllTableData[r, GrpColNr[RNode.Level]]);
                            // This cast only works because ReportGetSortCats returned decimal[]
                            // for N, W and F. The date case below depends on DateTime[] in the
                            // same way.
                            decimal t2d = (decimal)wSortArr.GetValue(c);
                            vComp = 0;
                            if (t1d > t2d) vComp = 1;
                            if (t1d < t2d) vComp = -1;
                            break;
                        case ColDType.D:
                            DateTime t1 = RunContext.String2DateTime(AllTableData[r, GrpColNr[RNode.Level]]);
                            DateTime t2 = (DateTime)wSortArr.GetValue(c);
                            vComp = DateTime.Compare(t1, t2);
                            break;
                        default:
                            vComp = string.Compare(AllTableData[r, GrpColNr[RNode.Level]], wSortArr.GetValue(c).ToString(), true);
                            break;
                    }

                    // Direction 1 gives each unclaimed row to the first category that is greater
                    // than or equal to it, so the categories act as upper bounds. For example,
                    // categories 10|20 with values 5, 15 and 25 put 5 under 10, 15 under 20, and
                    // 25 into the remaining node. Direction -1 uses lower bounds, and direction 0
                    // requires equality.
                    if ((GrpSortDir[RNode.Level] == -1 && vComp >= 0)
                          || (GrpSortDir[RNode.Level] == 1 && vComp <= 0)
                          || (GrpSortDir[RNode.Level] == 0 && vComp == 0))
                    {
                        wSortMark[r] = true;
                        wNode[c].RowIncluded[r] = true;
                        wNode[c].RowIncludedAnz += 1;
                    }
                }
            }

            // The remaining node takes every row still unmarked. It has no CatVal or ObjectName
            // set here.
            wNode[wSortArr.Length] = new ReportNode(RNode.Level + 1, RowAnz, ColAnz);
            wNode[wSortArr.Length].Title = AllTableColName[GrpColNr[RNode.Level]] + ": Sonstige Werte";
            for (int r = 0; r < RowAnz; r++)
            {
                if (wSortMark[r]) continue;
                wSortMark[r] = true;
                wNode[wSortArr.Length].RowIncluded[r] = true;
                wNode[wSortArr.Length].RowIncludedAnz += 1;
            }

            // Keeps only the children that have rows, in category order with the remaining node
            // last, and stores them in cNodeList sized to their count.
            RNode.cNodeAnz = 0;
            for (int c = 0; c <= wSortArr.Length; c++) if (wNode[c].RowIncludedAnz > 0) RNode.cNodeAnz += 1;
            RNode.cNodeList = new ReportNode[RNode.cNodeAnz];
            int y = -1;
            for (int c = 0; c <= wSortArr.Length; c++)
                if (wNode[c].RowIncludedAnz > 0) RNode.cNodeList[y += 1] = wNode[c];

            // While deeper group levels exist, each child is split again. Only the children of the
            // last grouping level receive tables, through ReportGetTable.
            if (GrpLevels > RNode.Level + 1)
            {
                for (int c = 0; c < RNode.cNodeAnz; c++) ReportCalcNodes(RNode.cNodeList[c]);
                return;
            }

            for (int c = 0; c < RNode.cNodeAnz; c++) ReportGetTable(RNode.cNodeList[c]);
        }

        /// <summary>
        /// Renders the whole tree as indented tab-separated text. A null file name sends it to the
        /// clipboard. Otherwise it overwrites the file in the system default encoding and returns
        /// false if opening or writing throws.
        /// </summary>
        public bool ReportRawExport(string ExportFileName)
        {
            bool bResult = true;
            string aExpData = ReportNode2String(RootNode, "\r\n", "\t");

            if (ExportFileName == null)
            {
                Clipboard.SetText(aExpData);
            }
            else
            {
                try
                {
                    // The using block closes the file before the result is returned. Exceptions
                    // from the clipboard branch are not caught here.
                    using (StreamWriter SWFOut = new StreamWriter(ExportFileName, false, System.Text.Encoding.Default))
                    {
                        SWFOut.Write(aExpData);
                    }
                }
                catch
                {
                    bResult = false;
                }
            }

            return bResult;
        }

        /// <summary>
        /// Loads the HTML fragments and fills ReportTemplate.htm from the program folder: %TITLE%
        /// gets the root title's first line and %BODY% gets the rendered tree. Returns 1 after
        /// writing ExportFileName, 0 when the name is null (nothing is written), and -1 when the
        /// template is missing or unreadable or the write fails.
        /// </summary>
        public int ReportHtmlExport(string ExportFileName)
        {
            // Each fragment falls back to a built-in default when the configuration returns an
            // empty value.
            GRepNodeTable = AppCfg.GetHtmlElement("GREP_NODETABLE", 0);
            if (string.IsNullOrEmpty(GRepNodeTable))
                GRepNodeTable = "<TABLE BORDER=1 %INDENTMARGIN%>\r\n%TABLEROWS%\r\n</TABLE>";

            GRepAggTable = AppCfg.GetHtmlElement("GREP_AGGTABLE", 0);
            if (string.IsNullOrEmpty(GRepAggTable))
                GRepAggTable = "<TABLE BORDER=1 %INDENTMARGIN%>\r\n%TABLEROWS%\r\n</TABLE>";

            // Inline fragments are trimmed of CR/LF so they can sit inside a cell or a line. The
            // row and table fragments keep their line breaks.
            GRepStrongText = AppCfg.GetHtmlElement("GREP_STRONGTEXT", 0).Trim(new char[] { '\r', '\n' });
            if (string.IsNullOrEmpty(GRepStrongText)) GRepStrongText = "<B>%TEXT%</B>";

            GRepHighlight = AppCfg.GetHtmlElement("GREP_HIGHLIGHT", 0).Trim(new char[] { '\r', '\n' });
            if (string.IsNullOrEmpty(GRepHighlight)) GRepHighlight = "<FONT COLOR=\"#0000FF\">%TEXT%</FONT>";

            TableRow_Header = AppCfg.GetHtmlElement("TABLEROW_HEADER", 0);
            if (string.IsNullOrEmpty(TableRow_Header)) TableRow_Header = "<TR HEIGHT=20 BGCOLOR=#ECE9D8>";

            TableRow_Odd = AppCfg.GetHtmlElement("TABLEROW_ODD", 0);
            if (string.IsNullOrEmpty(TableRow_Odd)) TableRow_Odd = "<TR HEIGHT=20 BGCOLOR=#FFFFE1>";

            TableRow_Even = AppCfg.GetHtmlElement("TABLEROW_EVEN", 0);
            if (string.IsNullOrEmpty(TableRow_Even)) TableRow_Even = "<TR HEIGHT=20 BGCOLOR=#FFFFFF>";

            TableRow_Footer = AppCfg.GetHtmlElement("TABLEROW_FOOTER", 0);
            if (string.IsNullOrEmpty(TableRow_Footer)) TableRow_Footer = "<TR HEIGHT=20 BGCOLOR=#ECE9D8>";

            TableCell_Header = AppCfg.GetHtmlElement("TABLECELL_HEADER", 0).Trim(new char[] { '\r', '\n' });
            if (string.IsNullOrEmpty(TableCell_Header)) TableCell_Header = "<B>%TEXT%</B>";

            TableCell_Odd = AppCfg.GetHtmlElement("TABLECELL_ODD", 0).Trim(new char[] { '\r', '\n' });
            if (string.IsNullOrEmpty(TableCell_Odd)) TableCell_Odd = "%TEXT%";

            TableCell_Even = AppCfg.GetHtmlElement("TABLECELL_EVEN", 0).Trim(new char[] { '\r', '\n' });
            if (string.IsNullOrEmpty(TableCell_Even)) TableCell_Even = "%TEXT%";

            TableCell_Footer = AppCfg.GetHtmlElement("TABLECELL_FOOTER", 0).Trim(new char[] { '\r', '\n' });
            if (string.IsNullOrEmpty(TableCell_Footer)) TableCell_Footer = "%TEXT%";

            int Result = 1;
            // The template must sit next to the executable. If it is missing, a message box
            // appears and nothing is produced.
            string fn = Path.Combine(Application.StartupPath, "ReportTemplate.htm");
            if (!File.Exists(fn))
            {
                MessageBox.Show("Report-Templatedatei '" + fn + "' nicht gefunden!", "HTML-Report erstellen",
                     MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return -1;
            }

            // This changes the shared field. ReportNode2Html only tests it for emptiness, but
            // later text exports indent with this HTML form.
            IndentPrefix = IndentPrefix.Replace("\t", "&nbsp;&nbsp;&nbsp;");
            string vRes;
            try
            {
                vRes = System.IO.File.ReadAllText(fn, System.Text.Encoding.Default);
            }
            catch (Exception e)
            {
                MessageBox.Show("Fehler beim Einlesen der Report-Templatedatei '" + fn + "':" + Environment.NewLine + e.Message,
                    "HTML-Report erstellen", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return -1;
            }

            // Variables are resolved in the template first, before the report text is inserted.
            // The report data therefore never passes through ResolveRBVars.
            vRes = rkData.rkDaten.ResolveRBVars(vRes, 0);

            // The root title may span several lines. Only its first line becomes the page title,
            // while ReportNode2Html shows the last line above the root content.
            string[] vTableH = RootNode.Title.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
            string vTitle = vTableH[0], vBody = ReportNode2Html(RootNode);

            vRes = vRes.Replace("%TITLE%", vTitle);
            vRes = vRes.Replace("%BODY%", vBody);
            // Turns the "||" line-break marker from ReportGetData into HTML breaks. This applies
            // to the whole page, including the template text.
            vRes = vRes.Replace("||", "<br>");

            if (ExportFileName == null)
                Result = 0;
            else
            {

                try
                {
                    using (StreamWriter SWFOut = new StreamWriter(ExportFileName, false, System.Text.Encoding.Default))
                    {
                        SWFOut.Write(vRes);
                    }
                }
                catch
                {
                    Result = -1;
                }
            }

            return Result;
        }

        /// <summary>
        /// Puts the flat raw export on the clipboard and then drives a spreadsheet application with
        /// simulated keystrokes. Returns 1 on success or when the name matches no case, 0 when the
        /// save dialog is cancelled, and -1 for a missing template or a failed launch or keystroke
        /// step. AppName is compared without regard to case.
        /// </summary>
        public int ReportAppExport(string AppName)
        {
            // The report folder comes from the user settings, defaulting to the program folder. It
            // is created if needed and used as the save dialog's starting folder.
            string StdRepDir = AppCfg.GetSingleEntry("UserSettings", "StdRepDir", true, true, true, Application.StartupPath);
            RunContext.EnsureDirExists(StdRepDir, false);

            SaveFileDialog sFD = new SaveFileDialog();
            sFD.AddExtension = true;
            sFD.CheckPathExists = true;
            sFD.InitialDirectory = StdRepDir;
            DialogResult sFOK = DialogResult.None;
            int Result = 1;

            // Both texts are built before the switch. The data goes to the clipboard even for an
            // unknown AppName.
            string vExpData = ReportNode2RawExportData(RootNode, "\r\n", "\t", null, 0);
            string vStructure = RawExportStructure("\r\n", "\t");
            Clipboard.SetText(vExpData);

            switch (AppName.ToUpper())
            {
                case "EXCEL":
                    string vRepDataFile = Path.Combine(Application.StartupPath, "ExcelRep.xlsx");
                    AppEntry[] vAppEntry = AppCfg.GetEntry("UserSettings", "TplExcelTRep");
                    // A non-empty TplExcelTRep setting overrides the default ExcelRep.xlsx in the
                    // program folder.
                    bool aeCond = vAppEntry.Length > 0 && vAppEntry[0].Value != "";
                    if (aeCond) vRepDataFile = vAppEntry[0].Value;
                    if (!File.Exists(vRepDataFile))
                    {
                        MessageBox.Show("Excel-Templatefile '" + vRepDataFile + "' nicht gefunden", "Reporterstellung in Excel",
                            MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        Result = -1;
                        break;
                    }

                    sFD.DefaultExt = Path.GetExtension(vRepDataFile);
                    sFD.FileName = "Report";
                    sFD.Title = "Excel-Report speichern";
                    sFOK = sFD.ShowDialog();
                    // Cancelling the dialog ends the export with result 0. The clipboard still
                    // holds the data.
                    if (sFOK != DialogResult.OK) { Result = 0; break; }

                    string vRepOutFile = sFD.FileName;
                    try
                    {
                        File.Copy(vRepDataFile, vRepOutFile, true);
                    }
                    catch (Exception e)
                    {
                        MessageBox.Show("Fehler beim Kopieren der Templatedatei '" + vRepDataFile + "' nach '" + vRepOutFile +
                            "':" + Environment.NewLine + e.Message, "Reporterstellung in Excel", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        break;
                    }

                    try
                    {
                        // Opens the copied workbook by its file name, so whichever application is
                        // registered for it starts. The keystrokes that follow go to whatever
                        // window has focus.
                        System.Diagnostics.Process excelProcess = new System.Diagnostics.Process();
                        excelProcess.StartInfo.FileName = vRepOutFile;
                        excelProcess.Start();
                        // The fixed one-second pauses give the application time to load and
                        // process each step. The sequence assumes the template's sheet layout.
                        System.Threading.Thread.Sleep(1000);

                        // Moves eight sheets to the right and pastes the data at the cursor.
                        for (int i = 0; i < 8; i++) SendKeys.SendWait("^{PGDN}");
                        System.Threading.Thread.Sleep(1000);
                        SendKeys.SendWait("^v");
                        System.Threading.Thread.Sleep(1000);
                        SendKeys.SendWait("{HOME}");
                        System.Threading.Thread.Sleep(1000);
                        SendKeys.SendWait("^{PGUP}");
                        System.Threading.Thread.Sleep(1000);
                        // The clipboard is replaced here, so after the export it holds the
                        // structure, not the data. The structure is pasted one sheet to the left
                        // of the data sheet.
                        Clipboard.SetText(vStructure);
                        SendKeys.SendWait("^v");
                        System.Threading.Thread.Sleep(1000);
                        SendKeys.SendWait("{HOME}");
                        System.Threading.Thread.Sleep(1000);
                        // Moves seven sheets left, back towards the starting sheet, and saves with
                        // Ctrl+S.
                        for (int i = 0; i < 7; i++) SendKeys.SendWait("^{PGUP}");
                        SendKeys.SendWait("^s");
                    }
                    catch
                    {
                        Result = -1;
                    }

                    break;
                // Starts scalc.exe by name and pastes the data with a paste-and-Enter keystroke
                // after one second.
                case "CALC":
                    try
                    {
                        System.Diagnostics.Process excelProcess = new System.Diagnostics.Process();
                        excelProcess.StartInfo.FileName = "scalc.exe";
                        excelProcess.Start();
                        System.Threading.Thread.Sleep(1000);
                        SendKeys.SendWait("^v{ENTER}");
                    }
                    catch
                    {
                        Result = -1;
                    }
                    break;

                default:
                    break;
            }

            return Result;
        }

        /// <summary>
        /// Variant of ReportAppExport that copies the indented text of ReportNode2String instead of
        /// the flat raw table. It launches excel.exe or scalc.exe by name and returns false only if
        /// launching or sending keys throws.
        /// </summary>
        public bool ReportAppExport_alt(string AppName)
        {
            bool Result = true;

            string vExpData = ReportNode2String(RootNode, "\r\n", "\t");
            Clipboard.SetText(vExpData);

            switch (AppName.ToUpper())
            {
                case "EXCEL":
                    try
                    {
                        System.Diagnostics.Process excelProcess = new System.Diagnostics.Process();
                        excelProcess.StartInfo.FileName = "excel.exe";
                        excelProcess.Start();
                        System.Threading.Thread.Sleep(1000);
                        // SendKeys.Send queues the keystrokes without waiting for them to be
                        // processed, unlike SendWait in ReportAppExport.
                        SendKeys.Send("^v");
                    }
                    catch
                    {
                        Result = false;
                    }
                    break;
                case "CALC":
                    try
                    {
                        System.Diagnostics.Process excelProcess = new System.Diagnostics.Process();
                        excelProcess.StartInfo.FileName = "scalc.exe";
                        excelProcess.Start();
                        System.Threading.Thread.Sleep(1000);
                        SendKeys.Send("^v{ENTER}");
                    }
                    catch
                    {
                        Result = false;
                    }
                    break;
                default:
                    break;
            }

            return Result;
        }

        /// <summary>
        /// Writes RepRawCfg with one line per row. Every cell is preceded by cSep, so each line
        /// starts with an empty field. For example, the rows a,b and c,d with a tab give
        /// "\ta\tb\r\n\tc\td\r\n".
        /// </summary>
        public string RawExportStructure(string lSep, string cSep)
        {
            string result = "";
            for (int i = 0; i <= RepRawCfg.GetUpperBound(0); i++)
            {
                for (int j = 0; j <= RepRawCfg.GetUpperBound(1); j++)
                    result += cSep + RepRawCfg[i, j];
                result += lSep;
            }
            return result;
        }

        /// <summary>
        /// Produces one flat table of every leaf row. Column 0 holds a running number, columns 1 to
        /// 3 hold the category values of levels 1 to 3, column 4 is empty, and the report columns
        /// start at column 5. lfdNr is the number of rows already emitted before this node.
        /// </summary>
        public string ReportNode2RawExportData(ReportNode RNode, string lSep, string cSep, string[] CatVals, int lfdNr)
        {
            // One four-slot array is shared by the whole recursion. Each node writes its CatVal at
            // its own level, so a leaf row shows the categories of its current ancestors. Levels
            // above 3 are not recorded, and slot 0 is never output.
            if (CatVals == null) CatVals = new string[] { "", "", "", "" };
            if (RNode.Level <= 3) CatVals[RNode.Level] = RNode.CatVal;

            string result = "";

            if (RNode.Level == 0)
            {
                // The root adds the title with its row count, then a type-code line and a header
                // line. Both use the same five leading fields as the data rows, so each type name
                // and column name lines up with its values.
                result = RNode.Title + " (" + RNode.RowIncludedAnz.ToString() + ")" + lSep + lSep + lSep;
                for (int n = 0; n <= 3; n++)
                    result += cSep;
                for (int i = 0; i < ColAnz; i++)
                    result += cSep + TableColType[i].ToString();
                result = result + lSep + "lfd.Nr" + cSep;

                for (int i = 1; i <= 3; i++)
                    result += "Ebene " + i.ToString() + cSep;
                for (int i = 0; i < ColAnz; i++)
                    result += cSep + TableColName[i];
                result += lSep;
            }

            // Only leaves at level GrpLevels emit rows, numbered from lfdNr+1. For example, a
            // first leaf with 3 rows gives numbers 1 to 3.
            if (GrpLevels == RNode.Level)
            {
                for (int j = 0; j < RNode.RowIncludedAnz; j++)
                {
                    result += (lfdNr + j + 1).ToString() + cSep;
                    for (int i = 1; i <= 3; i++) result += CatVals[i] + cSep;
                    for (int i = 0; i < ColAnz; i++)
                        result += cSep + RNode.NodeTable[j, i];
                    result += lSep;
                }
            }
            else
            {
                for (int c = 0; c < RNode.cNodeAnz; c++)
                {
                    result += ReportNode2RawExportData(RNode.cNodeList[c], lSep, cSep, CatVals, lfdNr);
                    // Advances the running number by the rows of the child just written, so the
                    // next leaf continues the count; after that 3-row leaf it starts at 4.
                    lfdNr += RNode.cNodeList[c].RowIncludedAnz;
                }
            }
            return result;
        }

        /// <summary>
        /// Renders a node recursively as text, indented by IndentPrefix once per level. The title
        /// is followed by the included row count. A leaf prints its table, and a group node prints
        /// aggregate tables per child and then recurses into each child.
        /// </summary>
        public string ReportNode2String(ReportNode RNode, string lSep, string cSep)
        {
            string indent = "";

            for (int i = 0; i < RNode.Level; i++) indent += IndentPrefix;

            // Every node starts with its title, its row count in brackets and a blank line.
            string result = indent + RNode.Title + " (" + RNode.RowIncludedAnz.ToString() + ")" + lSep + lSep;

            if (GrpLevels == RNode.Level) // data node: direct output of the table
            {
                result += indent;
                for (int i = 0; i < ColAnz; i++) result += cSep + TableColName[i];
                result += lSep;
                for (int j = 0; j < RNode.RowIncludedAnz; j++)
                {
                    result += indent;
                    for (int i = 0; i < ColAnz; i++) result += cSep + RNode.NodeTable[j, i];
                    result += lSep;
                }
                // GrpSumRows 1 or 3 adds a sum row and 2 or 3 adds an average row. Only W columns
                // and columns of the ColDType member with value 0 get values; the others stay
                // empty.
                if (GrpSumRows[RNode.Level] == 1 || GrpSumRows[RNode.Level] == 3)
                {
                    // Data rows begin with indent and then cSep before each value, whereas this
                    // row puts "+" and then cSep after each value. Both layouts put the first
                    // value in the second field, so the sums line up with the data.
                    result = result + indent + ("+") + cSep;
                    for (int i = 0; i < ColAnz; i++)
                        if (TableColType[i] == 0 || TableColType[i] == ColDType.W) // Summen
                            result += Math.Round(RNode.ColSum[i], 2).ToString() + cSep;
                        else
                            result += cSep;
                    result += lSep;
                }
                if (GrpSumRows[RNode.Level] == 2 || GrpSumRows[RNode.Level] == 3)
                {
                    result = result + indent + ("Ø") + cSep;
                    for (int i = 0; i < ColAnz; i++)
                        if (TableColType[i] == 0 || TableColType[i] == ColDType.W) // Durchschnittswerte
                            result += Math.Round(RNode.ColAvg[i], 2).ToString() + cSep;
                        else
                            result += cSep;
                    result += lSep;
                }
            }
            else
            {
                // The aggregate tables are indented one level deeper than the node's title.
                indent += IndentPrefix;
                string AggSumRow = indent + ("Summen\r\n");
                string AggAvgRow = indent + ("Durchschnittswerte\r\n");

                // The header line is the group column's name followed by the report column names.
                // It is shared by the sum table and the average table, and each child then
                // contributes one line named by its ObjectName.
                string result2 = indent + AllTableColName[GrpColNr[RNode.Level]];
                for (int j = 0; j < ColAnz; j++) result2 = result2 + cSep + TableColName[j];
                AggSumRow = AggSumRow + result2 + lSep;
                AggAvgRow = AggAvgRow + result2 + lSep;
                for (int i = 0; i < RNode.cNodeAnz; i++)
                {
                    //Summen-, Durchschnittswerte-Tabelle
                    AggSumRow = AggSumRow + indent + RNode.cNodeList[i].ObjectName;
                    AggAvgRow = AggAvgRow + indent + RNode.cNodeList[i].ObjectName;
                    for (int j = 0; j < ColAnz; j++)
                        if (TableColType[j] == 0 || TableColType[j] == ColDType.W)
                        {
                            AggSumRow = AggSumRow + cSep + RNode.cNodeList[i].ColSum[j].ToString();
                            AggAvgRow = AggAvgRow + cSep + RNode.cNodeList[i].ColAvg[j].ToString();
                        }
                        else
                        {
                            AggSumRow += cSep;
                            AggAvgRow += cSep;
                        }
                    AggSumRow += lSep;
                    AggAvgRow += lSep;
                }
                //Summen, Durchschnittszeile
                AggSumRow = AggSumRow + indent + ("+");
                AggAvgRow = AggAvgRow + indent + ("Ø");
                for (int j = 0; j < ColAnz; j++)
                    if (TableColType[j] == 0 || TableColType[j] == ColDType.W) // Sinnvolle Summe/Durchschnitt
                    {
                        AggSumRow = AggSumRow + cSep + RNode.ColSum[j].ToString();
                        AggAvgRow = AggAvgRow + cSep + RNode.ColAvg[j].ToString();
                    }
                    else
                    {
                        AggSumRow += cSep;
                        AggAvgRow += cSep;
                    }
                AggSumRow += lSep + lSep;
                AggAvgRow += lSep + lSep;

                //Summen, Durchschnittswerte in jeweilige Tabelle einarbeiten
                AggSumRow = (GrpSumRows[RNode.Level] == 1 || GrpSumRows[RNode.Level] == 3) ? AggSumRow : "";
                AggAvgRow = (GrpSumRows[RNode.Level] == 2 || GrpSumRows[RNode.Level] == 3) ? AggAvgRow : "";
                // GrpSumTable 1 places the chosen aggregate tables before the children and 2
                // places them after. Any other value omits them even when GrpSumRows selects them.
                if (GrpSumTable[RNode.Level] == 1) result = result + AggSumRow + AggAvgRow;

                // Each child's text is followed by an extra line separator, leaving a blank line
                // between groups.
                for (int i = 0; i < RNode.cNodeAnz; i++)
                    result = result + ReportNode2String(RNode.cNodeList[i], lSep, cSep) + lSep;

                if (GrpSumTable[RNode.Level] == 2) result = result + AggSumRow + AggAvgRow;
            }
            return result;
        }

        /// <summary>
        /// Renders a node as HTML using the fragments loaded by ReportHtmlExport. A leaf becomes
        /// one table with optional sum and average footer rows. A group node gets optional sum and
        /// average tables, with one row per child, placed before or after its children by
        /// GrpSumTable; the children themselves are rendered recursively and separated by
        /// "&lt;br&gt;".
        /// </summary>
        public string ReportNode2Html(ReportNode RNode)
        {
            string bTitle;
            string NewLine = "<br>";

            // The left margin is 40 per level whenever IndentPrefix is non-empty, and 0 otherwise.
            // For example, level 2 gives margin-left:80.
            int bMargin = IndentPrefix == "" ? 0 : 40 * RNode.Level;
            string THTMLMargin = "style=\"margin-left:" + bMargin.ToString() + "\"";

            string[] vTableH = RNode.Title.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
            // Uses the last line of a multi-line title, with the quoted category highlighted,
            // followed by the row count.
            bTitle = "<P " + THTMLMargin + "><FONT CLASS=SUBTITLE>" + HTMLColorTitle(vTableH[vTableH.Length - 1])
                + " (" + RNode.RowIncludedAnz.ToString() + ")</FONT></P>\r\n";
            string result = bTitle;

            if (GrpLevels == RNode.Level) // data node
            {
                StringBuilder HTMLOut = new StringBuilder();
                HTMLOut.AppendLine(TableRow_Header);
                // A narrow empty first cell, 2% wide, matches the "+" or "Ø" marker column of the
                // footer rows. The data columns follow with their percentage widths.
                HTMLOut.AppendLine("  <TD WIDTH=\"2%\" BORDER=0 BGCOLOR=#FFFFFF></TD>");
                for (int i = 0; i < ColAnz; i++)
                    HTMLOut.AppendLine("  <TD WIDTH=\"" + TableColWidth[i].ToString() + "%\">" + TableCell_Header.Replace("%TEXT%", TableColName[i]) + "</TD>");

                HTMLOut.AppendLine("</TR>");
                for (int k = 0; k < RNode.RowIncludedAnz; k++)
                {
                    string CellTemplate = "%TEXT%";
                    // Rows are counted from 0, so the first data row gets the Even row and cell
                    // templates.
                    if ((k % 2) == 0)
                    {
                        HTMLOut.AppendLine(TableRow_Even);
                        CellTemplate = TableCell_Even;
                    }
                    else
                    {
                        HTMLOut.AppendLine(TableRow_Odd);
                        CellTemplate = TableCell_Odd;
                    }
                    HTMLOut.AppendLine("  <TD BORDER=0 BGCOLOR=#FFFFFF></TD>");
                    for (int i = 0; i < ColAnz; i++)
                    {
                        // N values are shown as whole numbers with group separators and W values
                        // as currency, both in the current culture. A cell whose raw text is empty
                        // shows a non-breaking space so the cell does not collapse.
                        string wCellVal = RNode.NodeTable[k, i].Replace("\n", "<br>");
                        if (TableColType[i] == ColDType.N) wCellVal = RunContext.String2Int(wCellVal).ToString("N0");
                        if (TableColType[i] == ColDType.W) wCellVal = RunContext.String2Decimal(wCellVal).ToString("C");

                        // Columns of type F or W, or of the ColDType member with value 0, are
                        // right-aligned; all other columns are left-aligned.
                        HTMLOut.AppendLine("  <TD ALIGN=" + (TableColType[i] == 0 || TableColType[i] == ColDType.F
                          || TableColType[i] == ColDType.W ? "RIGHT" : "LEFT") + ">"
                          + CellTemplate.Replace("%TEXT%", RNode.NodeTable[k, i] == "" ? "&#160;" : wCellVal) + "</TD>");
                    }
                    HTMLOut.AppendLine("</TR>");
                }

                // Footer rows format N as a rounded whole number, W as currency and F as plain
                // text, and leave other columns blank. The sum row's blank cells use the footer
                // template, while the average row's blank cells do not.
                if (GrpSumRows[RNode.Level] == 1 || GrpSumRows[RNode.Level] == 3)
                {
                    HTMLOut.AppendLine(TableRow_Footer);
                    HTMLOut.AppendLine("  <TD ALIGN=CENTER WIDTH=\"2%\">+</TD>");
                    for (int i = 0; i < ColAnz; i++)
                        switch (TableColType[i])
                        {
                            case ColDType.N:
                                HTMLOut.AppendLine("  <TD ALIGN=RIGHT>" + TableCell_Footer.Replace("%TEXT%", Math.Round(RNode.ColSum[i], 2).ToString("N0")) + "</TD>");
                                break;
                            case ColDType.W:
                                HTMLOut.AppendLine("  <TD ALIGN=RIGHT>" + TableCell_Footer.Replace("%TEXT%", Math.Round(RNode.ColSum[i], 2).ToString("C")) + "</TD>");
                                break;
                            case ColDType.F:
                                HTMLOut.AppendLine("  <TD ALIGN=RIGHT>" + TableCell_Footer.Replace("%TEXT%", RNode.ColSum[i].ToString()) + "</TD>");
                                break;
                            default: // Summen
                                HTMLOut.AppendLine("  <TD>" + TableCell_Footer.Replace("%TEXT%", "&#160;") + "</TD>");
                                break;
                        }
                    HTMLOut.AppendLine("</TR>");
                }
                if (GrpSumRows[RNode.Level] == 2 || GrpSumRows[RNode.Level] == 3)
                {
                    HTMLOut.AppendLine(TableRow_Footer);
                    HTMLOut.AppendLine("  <TD ALIGN=CENTER WIDTH=\"2%\">Ø</TD>");
                    for (int i = 0; i < ColAnz; i++)
                        switch (TableColType[i])
                        {
                            case ColDType.N:
                                HTMLOut.AppendLine("  <TD ALIGN=RIGHT>" + TableCell_Footer.Replace("%TEXT%", Math.Round(RNode.ColAvg[i], 2).ToString("N0")) + "</TD>");
                                break;
                            case ColDType.W:
                                HTMLOut.AppendLine("  <TD ALIGN=RIGHT>" + TableCell_Footer.Replace("%TEXT%", Math.Round(RNode.ColAvg[i], 2).ToString("C")) + "</TD>");
                                break;
                            case ColDType.F:
                                HTMLOut.AppendLine("  <TD ALIGN=RIGHT>" + TableCell_Footer.Replace("%TEXT%", RNode.ColAvg[i].ToString()) + "</TD>");
                                break;
                            default: // Durchschnittswerte
                                HTMLOut.AppendLine("  <TD>&#160;</TD>");
                                break;
                        }
                    HTMLOut.AppendLine("</TR>");
                }
                // The leaf table goes into the node-table fragment, with the margin style and the
                // assembled rows filled in.
                result = result + GRepNodeTable.Replace("%INDENTMARGIN%", THTMLMargin).Replace("%TABLEROWS%", HTMLOut.ToString());
            }
            else
            {
                // In mode 0, cells of columns that are not totalled get a non-breaking space, so
                // they still draw. In the other modes they are left empty.
                string RepCtr = RepSumColMode == 0 ? "&#160;" : "";
                string AggTitle = "<P " + THTMLMargin + ">" + GRepStrongText.Replace("%TEXT%", HTMLColorTitle(AllTableColName[GrpColNr[RNode.Level]])
          + " (" + RNode.RowIncludedAnz.ToString() + ")") + "</p>\r\n";
                string AggSumT = "<P " + THTMLMargin + "><FONT CLASS=SUBTITLE>Summen (" + RNode.RowIncludedAnz.ToString() + ")</FONT></P>\r\n" + AggTitle;
                string AggAvgT = "<P " + THTMLMargin + "><FONT CLASS=SUBTITLE>Durchschnittswerte (" + RNode.RowIncludedAnz.ToString() + ")</FONT></P>\r\n" + AggTitle;

                string result2 = TableRow_Header + "\r\n";
                result2 = result2 + "  <TD ALIGN=CENTER WIDTH=\"2%\" BORDER=0 BGCOLOR=#FFFFFF></TD>\r\n";
                // Mode 1 keeps every column but leaves the heading empty for columns that are
                // neither W nor the ColDType member with value 0. Mode 2 leaves those columns out
                // of the header. Any other mode shows all headings.
                switch (RepSumColMode)
                {
                    case 1:
                        for (int i = 0; i < ColAnz; i++)
                            result2 = result2 + "  <TD WIDTH=\"" + TableColWidth[i].ToString() + "%\">" + TableCell_Header.Replace("%TEXT%", TableColType[i] == 0 || TableColType[i] == ColDType.W ? TableColName[i] : "")
                                + "</TD>\r\n"; break;
                    case 2:
                        for (int i = 0; i < ColAnz; i++) if (TableColType[i] == 0 || TableColType[i] == ColDType.W)
                                result2 = result2 + "  <TD WIDTH=\"" + TableColWidth[i].ToString() + "%\">" + TableCell_Header.Replace("%TEXT%", TableColName[i])
                                      + "</TD>\r\n"; break;
                    default:
                        for (int i = 0; i < ColAnz; i++)
                            result2 = result2 + "  <TD WIDTH=\"" + TableColWidth[i].ToString() + "%\">" + TableCell_Header.Replace("%TEXT%", TableColName[i])
                               + "</TD>\r\n"; break;
                }
                // The sum and average tables start from the same header. Each child then adds one
                // row with its ObjectName in the first cell and its own ColSum or ColAvg values.
                string SumCalc = result2;
                string AvgCalc = result2;
                for (int j = 0; j < RNode.cNodeAnz; j++)
                {
                    // Rows alternate starting with the Even templates. In mode 2, the default
                    // branch below leaves out cells of types other than N, W and F.
                    string CellTemplate = j % 2 == 0 ? TableCell_Even : TableCell_Odd;

                    SumCalc = SumCalc + (j % 2 == 0 ? TableRow_Even : TableRow_Odd) + "\r\n   <TD>" + CellTemplate.Replace("%TEXT%", RNode.cNodeList[j].ObjectName) + "</TD>\r\n";
                    AvgCalc = AvgCalc + (j % 2 == 0 ? TableRow_Even : TableRow_Odd) + "\r\n   <TD>" + CellTemplate.Replace("%TEXT%", RNode.cNodeList[j].ObjectName) + "</TD>\r\n";

                    for (int i = 0; i < ColAnz; i++)
                        switch (TableColType[i])
                        {
                            case ColDType.N:
                                SumCalc = SumCalc + "  <TD ALIGN=RIGHT>" + CellTemplate.Replace("%TEXT%", RNode.cNodeList[j].ColSum[i].ToString("N0")) + "</TD>\r\n";
                                AvgCalc = AvgCalc + "  <TD ALIGN=RIGHT>" + CellTemplate.Replace("%TEXT%", RNode.cNodeList[j].ColAvg[i].ToString("N0")) + "</TD>\r\n";
                                break;
                            case ColDType.W:
                                SumCalc = SumCalc + "  <TD ALIGN=RIGHT>" + CellTemplate.Replace("%TEXT%", RNode.cNodeList[j].ColSum[i].ToString("C")) + "</TD>\r\n";
                                AvgCalc = AvgCalc + "  <TD ALIGN=RIGHT>" + CellTemplate.Replace("%TEXT%", RNode.cNodeList[j].ColAvg[i].ToString("C")) + "</TD>\r\n";
                                break;
                            case ColDType.F:
                                SumCalc = SumCalc + "  <TD ALIGN=RIGHT>" + CellTemplate.Replace("%TEXT%", RNode.cNodeList[j].ColSum[i].ToString()) + "</TD>\r\n";
                                AvgCalc = AvgCalc + "  <TD ALIGN=RIGHT>" + CellTemplate.Replace("%TEXT%", RNode.cNodeList[j].ColAvg[i].ToString()) + "</TD>\r\n";
                                break;
                            default:
                                if (RepSumColMode != 2)
                                {
                                    SumCalc = SumCalc + "  <TD>" + CellTemplate.Replace("%TEXT%", RepCtr) + "</TD>\r\n";
                                    AvgCalc = AvgCalc + "  <TD>" + CellTemplate.Replace("%TEXT%", RepCtr) + "</TD>\r\n";
                                }
                                break;
                        }
                    SumCalc += "</TR>\r\n";
                    AvgCalc += "</TR>\r\n";
                }

                //Summen, Durchschnittszeile
                SumCalc = SumCalc + TableRow_Header + "\r\n   <TD>+</TD>\r\n";
                // The footer rows use the header row style, with "+" or "Ø" in the first cell, and
                // carry the node's own totals. Their cell templates alternate by column, not by
                // row.
                AvgCalc = AvgCalc + TableRow_Header + "\r\n   <TD>Ø</TD>\r\n";
                for (int i = 0; i < ColAnz; i++)
                {
                    string CellTemplate = i % 2 == 0 ? TableCell_Even : TableCell_Odd;
                    switch (TableColType[i])
                    {
                        case ColDType.N: // Sinnvolle Summe/Durchschnitt
                            SumCalc = SumCalc + "  <TD ALIGN=RIGHT>" + CellTemplate.Replace("%TEXT%", RNode.ColSum[i].ToString("N0")) + "</TD>\r\n";
                            AvgCalc = AvgCalc + "  <TD ALIGN=RIGHT>" + CellTemplate.Replace("%TEXT%", RNode.ColAvg[i].ToString("N0")) + "</TD>\r\n";
                            break;
                        case ColDType.W: // Sinnvolle Summe/Durchschnitt
                            SumCalc = SumCalc + "  <TD ALIGN=RIGHT>" + CellTemplate.Replace("%TEXT%", RNode.ColSum[i].ToString("C")) + "</TD>\r\n";
                            AvgCalc = AvgCalc + "  <TD ALIGN=RIGHT>" + CellTemplate.Replace("%TEXT%", RNode.ColAvg[i].ToString("C")) + "</TD>\r\n";
                            break;
                        case ColDType.F:
                            SumCalc = SumCalc + "  <TD ALIGN=RIGHT>" + CellTemplate.Replace("%TEXT%", RNode.ColSum[i].ToString()) + "</TD>\r\n";
                            AvgCalc = AvgCalc + "  <TD ALIGN=RIGHT>" + CellTemplate.Replace("%TEXT%", RNode.ColAvg[i].ToString()) + "</TD>\r\n";
                            break;
                        default:
                            if (RepSumColMode != 2)
                            {
                                SumCalc = SumCalc + "  <TD>" + CellTemplate.Replace("%TEXT%", RepCtr) + "</TD>\r\n";
                                AvgCalc = AvgCalc + "  <TD>" + CellTemplate.Replace("%TEXT%", RepCtr) + "</TD>\r\n";
                            }
                            break;
                    }
                }

                //Summen, Durchschnittswerte in jeweilige Tabelle einarbeiten
                SumCalc = (GrpSumRows[RNode.Level] == 1 || GrpSumRows[RNode.Level] == 3) ?
                  AggSumT + GRepAggTable.Replace("%INDENTMARGIN%", THTMLMargin).Replace("%TABLEROWS%", SumCalc + "</TR>") : "";
                // The trailing "</TR>" closes the footer row opened before the column loop. Each
                // table is preceded by its caption and the bold group-column title.
                AvgCalc = (GrpSumRows[RNode.Level] == 2 || GrpSumRows[RNode.Level] == 3) ?
                  AggAvgT + GRepAggTable.Replace("%INDENTMARGIN%", THTMLMargin).Replace("%TABLEROWS%", AvgCalc + "</TR>") : "";
                // GrpSumTable 1 places the aggregate tables before the children and 2 places them
                // after.
                if (GrpSumTable[RNode.Level] == 1) result = result + SumCalc + AvgCalc;

                for (int i = 0; i < RNode.cNodeAnz; i++)
                    result = result + ReportNode2Html(RNode.cNodeList[i]) + NewLine;

                if (GrpSumTable[RNode.Level] == 2) result = result + SumCalc + AvgCalc;
            }
            return result;
        }

        /// <summary>
        /// Wraps the text between the first and the last apostrophe in the highlight fragment and
        /// keeps the apostrophes outside it. Text with fewer than two apostrophes is returned
        /// unchanged.
        /// </summary>
        public string HTMLColorTitle(string hText)
        {
            int iPos1 = hText.IndexOf("'");
            int iPos2 = hText.LastIndexOf("'");
            if (iPos1 != -1 && iPos2 > iPos1)
            {
                // For example, "Status = 'open'" becomes "Status = '" plus the highlighted "open"
                // plus "'".
                hText = hText.Substring(0, iPos1 + 1) + GRepHighlight.Replace("%TEXT%", hText.Substring(iPos1 + 1, iPos2 - iPos1 - 1)) + hText.Substring(iPos2);
            }
            return hText;
        }
    }
}
