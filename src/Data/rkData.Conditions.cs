/*
 * Loads selection conditions from text files into the shared SelCond array, evaluates them over a
 * five-level object hierarchy, and adds up scoring conditions into per-object totals for type-1
 * objects. Conditions form a tree: value conditions (type 0) compare one data column of every
 * object of one type, while types 1 and 2 combine their subconditions as AND and OR. Evaluation
 * fills a Match array per condition, indexed by object type and number, where 2 marks a matched
 * object with its subtree and ancestors and 1 marks other objects reached through a matched
 * ancestor. Combining conditions read their children's arrays, so children must be calculated
 * first, which CalcCondTree ensures. Results are cached through the valid flag, ReCalcCond
 * refreshes a condition and its ancestors, and CalcScore sums scores into a data column.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;


namespace PRILARIX.RK.Data
{
    internal partial class rkData
    {

        #region methods
        /// <summary>
        /// Appends the conditions of one file to SelCond after the current SelCondAnz entries.
        /// Returns "" when every COLUMN name resolved, otherwise the unresolved names each followed
        /// by "|". A missing file returns null and loads nothing.
        /// </summary>
        public string ReadGlobalCond(int gcNr)
        {
            string SelCondFile = GlobalCondFiles[gcNr];
            if (!File.Exists(SelCondFile)) return null;
            string NotFound = "";
            // Parent indexes are collected per new condition and linked only after the whole file
            // is read, when both ends of every link exist.
            int[] ParentID = new int[SelCond.Length];
            using (System.IO.StreamReader selCondFile = new System.IO.StreamReader(SelCondFile, Encoding.Default))
            {
                // SCi starts at the current count and each [SELCOND] header increments it, so the
                // first block in the file gets index SelCondAnz + 1; every attribute line applies
                // to the block most recently opened.
                int SCi = SelCondAnz;
                while (!selCondFile.EndOfStream)
                {
                    string line = selCondFile.ReadLine();
                    // Lines starting with # are skipped; the header test ignores case.
                    if (!line.StartsWith("#"))
                    {
                        if (line.ToUpper() == "[SELCOND]")
                        {
                            SCi++;
                            SelCond[SCi] = new SelCondition(SCi);
                        }
                        // p > 0 requires a non-empty key, and only the first "=" splits, so values
                        // may themselves contain "=". Keys are matched upper-cased, values kept as
                        // written.
                        int p = line.IndexOf('=');
                        if (p > 0)
                        {
                            string attr = line.Substring(0, p).ToUpper();
                            string atr = line.Substring(p + 1);
                            switch (attr)
                            {
                                case "NAME":
                                    SelCond[SCi].Name = atr;
                                    break;
                                case "TYPE":
                                    SelCond[SCi].Type = Context.RunContext.String2Int(atr);
                                    break;
                                case "NEGATED":
                                    // Flag attributes are true only for exactly "1"; any other
                                    // text, such as "true", gives false.
                                    SelCond[SCi].Not = (atr == "1");
                                    break;
                                case "REFOBJTYPE":
                                    SelCond[SCi].CRefObjType = Context.RunContext.String2Int(atr);
                                    break;
                                case "OBJTYPE":
                                    SelCond[SCi].CObjType = Context.RunContext.String2Int(atr);
                                    break;
                                // The name is resolved against the columns configured for
                                // CObjType, so OBJTYPE must come before COLUMN in the block.
                                // CColNr takes the position of the last matching column; an
                                // unmatched name leaves CColNr unchanged and is added to NotFound.
                                case "COLUMN":
                                    SelCond[SCi].CColName = atr;
                                    bool found = false;
                                    for (int i = 1; i <= objDataColAnz[SelCond[SCi].CObjType]; i++)
                                    {
                                        if (CfgDataCols[objDataCols[SelCond[SCi].CObjType, i]].DataColName == SelCond[SCi].CColName)
                                        {
                                            found = true;
                                            SelCond[SCi].CColNr = i;
                                        }
                                    }
                                    if (!found) NotFound += atr + "|";
                                    break;
                                case "OPERATOR":
                                    SelCond[SCi].COp = Context.RunContext.String2Int(atr);
                                    break;
                                case "VALUE":
                                    SelCond[SCi].CVal = atr;
                                    break;
                                case "ISFORMULA":
                                    SelCond[SCi].IsFormula = (atr == "1");
                                    break;
                                case "ACTIVE":
                                    SelCond[SCi].Active = (atr == "1");
                                    break;
                                case "PARENT":
                                    // PARENT numbers count blocks within this file from 1 and are
                                    // shifted by the count before loading: with SelCondAnz 10,
                                    // PARENT=2 maps to index 12. Zero or negative means no parent.
                                    int parentNr = Context.RunContext.String2Int(atr);
                                    ParentID[SCi] = parentNr > 0 ? parentNr + SelCondAnz : 0;
                                    break;
                                case "SCORECOND":
                                    SelCond[SCi].ScoreCond = (atr == "1");
                                    break;
                                case "SCOREVAL":
                                    SelCond[SCi].ScoreVal = Context.RunContext.String2Int(atr);
                                    break;
                                case "SCOREMULTI":
                                    SelCond[SCi].ScoreMulti = (atr == "1");
                                    break;
                            }
                        }
                    }
                }
                // Each new condition whose parent lies inside the block just read is attached with
                // MoveToParent; a parent number beyond the last block read is ignored and the
                // condition stays at top level.
                for (int i = SelCondAnz + 1; i <= SCi; i++)
                {
                    if (ParentID[i] > 0 && ParentID[i] <= SCi)
                    {
                        SelCond[i].MoveToParent(SelCond[ParentID[i]]);
                    }
                }
                // The count is raised last, after all parent links of the new entries are made.
                SelCondAnz = SCi;
            }
            return NotFound;



        }
        /// <summary>
        /// Evaluates a condition after its whole subtree, depth first, so a combining condition
        /// finds the Match arrays of all subconditions filled. Indexes beyond SelCond and empty
        /// slots are skipped, and subtrees still marked valid are not recomputed by CalcCond.
        /// </summary>
        public void CalcCondTree(int CNr)
        {
            if (!(CNr < SelCond.Length)) return;
            if (SelCond[CNr] == null) return;
            for (int i = 0; i < SelCond[CNr].SubCondList.Count; i++)
                CalcCondTree(SelCond[CNr].SubCondList[i].ID);
            CalcCond(CNr);
        }
        /// <summary>
        /// Clears valid and recalculates each condition from the given one up the parent chain
        /// until ParentID 0, so a change reaches every ancestor; siblings and descendants keep
        /// their cached results.
        /// </summary>
        public void ReCalcCond(int CNr)
        {
            while (CNr != 0)
            {
                SelCond[CNr].valid = false;
                CalcCond(CNr);
                CNr = SelCond[CNr].ParentID;
            }

        }

        public void CalcCond(int CNr)
        {
            System.Diagnostics.Debug.Print("CalcCond " + CNr.ToString() + " -> " + (SelCond[CNr].valid ? "schon berechnet" : "neu berechnen"));
            // A valid result is reused unchanged; callers needing a fresh result clear valid
            // first, as ReCalcCond and CalcScore do.
            if (SelCond[CNr].valid) return;
            if (CNr == 0) return;

            Application.UseWaitCursor = true;
            // All result arrays are 1-based by object number, hence the + 1; Match has slots 1 to
            // 5 for the object types and slot 0 stays null. Each run allocates new zeroed arrays,
            // dropping any earlier result.
            if (SelCond[CNr].ScoreCond) SelCond[CNr].weScore = new int[rkObjAnz[1] + 1];
            SelCond[CNr].Match = new int[6][];
            for (int i = 1; i < 6; i++)
                SelCond[CNr].Match[i] = new int[rkObjAnz[i] + 1];

            switch (SelCond[CNr].Type)
            {
                case 0:
                    {
                        // Value condition: compares column CColNr of each object of type CObjType
                        // against CVal, or against a formula result computed for that object.
                        int colNr = SelCond[CNr].CColNr;
                        int op = SelCond[CNr].COp;
                        string val = SelCond[CNr].CVal;
                        int o = SelCond[CNr].CObjType;
                        int Z = rkObjAnz[o];

                        // The progress display gets Z as total and is updated every 1000 objects.
                        Context.RunContext.MDIDataSel.InitCondCalcStatus(CNr, Z);

                        ColDType DType = CfgDataCols[objDataCols[o, colNr]].DataType;
                        // The formula is parsed once per run and evaluated per object below.
                        if (SelCond[CNr].IsFormula) SelCond[CNr].Formula = ParseRawFormula(SelCond[CNr].CVal, o);
                        for (int i = 1; i <= Z; i++)
                        {
                            if (i % 1000 == 0) Context.RunContext.MDIDataSel.DisplayCondCalcStatus(i);
                            string lval = rkObjList[o][i].Data[colNr];
                            string rval = SelCond[CNr].IsFormula ? CalcColumnValue(SelCond[CNr].Formula, o, i) : val;
                            // For columns with a key list, operators 1 to 4 compare list positions
                            // instead of texts: with keys low, mid, high, "high" > "mid" becomes
                            // "0003" > "0002" and holds. Equality and the other operators still
                            // compare the raw texts.
                            if (rkDaten.CfgDataCols[rkDaten.objDataCols[o, colNr]].KeyVals != null)
                            {
                                switch (op)
                                {
                                    case 1:
                                    case 2:
                                    case 3:
                                    case 4:
                                        lval = KeyVal2CmpVal(lval, objDataCols[o, colNr]);
                                        rval = KeyVal2CmpVal(rval, objDataCols[o, colNr]);
                                        break;
                                }
                            }
                            bool condMet = TypedCheckCond(DType, lval, op, rval);
                            if (SelCond[CNr].Not) condMet = !condMet;
                            // The object and its subtree get 2 before the upward walk, so that
                            // walk finds the object's own children already set and marks only
                            // other branches under its ancestors with 1.
                            if (condMet)
                            {
                                SetObjMatchedDownstream(CNr, o, i, 2);
                                SetObjMatchedUpstream(CNr, o, i);
                                // Scores go to the type-1 object number GetWeNr gives for the
                                // matched object. With ScoreMulti every match adds ScoreVal, so
                                // three matches under one type-1 object with ScoreVal 5 give 15;
                                // without it the entry stays 5.
                                if (SelCond[CNr].ScoreCond)
                                {
                                    int weNr = GetWeNr(o, i);
                                    if (SelCond[CNr].ScoreMulti) SelCond[CNr].weScore[weNr] += SelCond[CNr].ScoreVal;
                                    else SelCond[CNr].weScore[weNr] = SelCond[CNr].ScoreVal;
                                }
                            }
                        }
                        break;
                    }
                /***************************************Unteroptionen erfüllt***********************************/

                case 1: if (SelCond[CNr].SubCondList.Count > 0)
                    {
                        // Reference types outside 2 to 5 fall back to evaluating on type 1. Only
                        // Match[1] to Match[5] exist, so a value of 6 falls back as well.
                        if (SelCond[CNr].CRefObjType <= 1 || SelCond[CNr].CRefObjType > 5)
                        {
                            // AND over type-1 objects: an object meets the condition unless an
                            // active subcondition with a positive ID has 0 for it. Inactive
                            // subconditions are ignored, so with none active every object meets
                            // before negation.
                            Context.RunContext.MDIDataSel.InitCondCalcStatus(CNr, rkObjAnz[1]);
                            for (int i = 1; i <= rkObjAnz[1]; i++)
                            {
                                if (i % 1000 == 0) Context.RunContext.MDIDataSel.DisplayCondCalcStatus(i);
                                bool condMet = true;
                                for (int sc = 0; sc < SelCond[CNr].SubCondList.Count; sc++)
                                {
                                    int next = SelCond[CNr].SubCondList[sc].ID;
                                    if (next > 0 && SelCond[next].Match[1][i] == 0 && SelCond[next].Active) condMet = false;
                                }
                                if (SelCond[CNr].Not) condMet = !condMet;
                                if (condMet)
                                {
                                    // The type-1 object gets 2 and each descendant the strongest
                                    // value among the active subconditions.
                                    MergeObjMatch(CNr, 1, i);
                                    if (SelCond[CNr].ScoreCond)
                                    {
                                        if (SelCond[CNr].ScoreMulti) SelCond[CNr].weScore[i] += SelCond[CNr].ScoreVal;
                                        else SelCond[CNr].weScore[i] = SelCond[CNr].ScoreVal;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Evaluates on objects of the reference type 2 to 5 and credits each
                            // hit to its owning type-1 object.
                            int RefObjType = SelCond[CNr].CRefObjType;
                            Context.RunContext.MDIDataSel.InitCondCalcStatus(CNr, rkObjAnz[RefObjType]);
                            for (int i = 1; i <= rkObjAnz[RefObjType]; i++)
                            {
                                if (i % 1000 == 0) Context.RunContext.MDIDataSel.DisplayCondCalcStatus(i);
                                bool condMet = true;
                                for (int sc = 0; sc < SelCond[CNr].SubCondList.Count; sc++)
                                {
                                    int next = SelCond[CNr].SubCondList[sc].ID;
                                    if (next > 0 && SelCond[next].Active)
                                    {
                                        // A 0 in any active subcondition fails. For a value
                                        // subcondition on the reference type or a deeper one, 1
                                        // also fails: with reference type 3, a type-4 match under
                                        // a sibling type-3 object gives this object only 1 through
                                        // their common parent. Shallower value subconditions and
                                        // combining ones accept 1.
                                        if (SelCond[next].Match[RefObjType][i] == 0) condMet = false;
                                        else if (SelCond[next].Type == 0)
                                            if (SelCond[next].Match[RefObjType][i] == 1 && SelCond[next].CObjType >= RefObjType) condMet = false;
                                    }
                                }
                                if (SelCond[CNr].Not) condMet = !condMet;
                                if (condMet)
                                {
                                    int weNr = GetWeNr(RefObjType, i);
                                    // Several reference objects can share one type-1 object; the
                                    // merge runs only while it is still 0, while scores still add
                                    // up per reference object when ScoreMulti is set.
                                    if (SelCond[CNr].Match[1][weNr] == 0) MergeObjMatch(CNr, 1, weNr);
                                    if (SelCond[CNr].ScoreCond)
                                    {
                                        if (SelCond[CNr].ScoreMulti) SelCond[CNr].weScore[weNr] += SelCond[CNr].ScoreVal;
                                        else SelCond[CNr].weScore[weNr] = SelCond[CNr].ScoreVal;
                                    }
                                }
                            }
                        }
                    }

                    break;

                /////////////////// 1 Union ///////////////////////////////////////////////////////////////////	
                case 2: if (SelCond[CNr].SubCondList.Count > 0)
                    {
                        // OR over type-1 objects: met when any active subcondition has a nonzero
                        // value. With no active subcondition nothing meets before negation.
                        // CRefObjType is not used here.
                        Context.RunContext.MDIDataSel.InitCondCalcStatus(CNr, rkObjAnz[1]);
                        for (int i = 1; i <= rkObjAnz[1]; i++)
                        {
                            if (i % 1000 == 0) Context.RunContext.MDIDataSel.DisplayCondCalcStatus(i);
                            bool condMet = false;
                            for (int sc = 0; sc < SelCond[CNr].SubCondList.Count; sc++)
                            {
                                int next = SelCond[CNr].SubCondList[sc].ID;
                                if (next > 0 && SelCond[next].Match[1][i] > 0 && SelCond[next].Active) condMet = true;
                            }
                            if (SelCond[CNr].Not) condMet = !condMet;
                            if (condMet)
                            {
                                MergeObjMatch(CNr, 1, i);
                                if (SelCond[CNr].ScoreCond)
                                {
                                    if (SelCond[CNr].ScoreMulti) SelCond[CNr].weScore[i] += SelCond[CNr].ScoreVal;
                                    else SelCond[CNr].weScore[i] = SelCond[CNr].ScoreVal;
                                }
                            }
                        }
                    }
                    break;

            }
            // Counts per type the objects with any nonzero value, so objects marked 1 count as
            // well as those marked 2. Condition types other than 0 to 2, and combining conditions
            // without subconditions, leave every count at 0.
            for (int i = 1; i < 6; i++)
            {
                SelCond[CNr].CondMetCount[i] = 0;
                for (int j = rkObjAnz[i], k = 1; k <= j; k++)
                    if (SelCond[CNr].Match[i][k] > 0)
                        SelCond[CNr].CondMetCount[i]++;
            }
            // valid is set only after all arrays and counts are complete.
            SelCond[CNr].valid = true;
            // Passing 0, 0 clears the progress display.
            Context.RunContext.MDIDataSel.InitCondCalcStatus(0, 0);
            Application.UseWaitCursor = false;
        }

        /// <summary>
        /// Null operands become "". Operators 0 to 5 compare by column type: text for S, T and any
        /// other type, decimal for N, W and F, date for D; the left value is converted here, the
        /// right one in the chosen overload. Operators above 5 always compare text.
        /// </summary>
        public bool TypedCheckCond(ColDType DType, string LeftVal, int OpNr, string RightVal)
        {
            if (LeftVal == null) LeftVal = "";
            if (RightVal == null) RightVal = "";
            if (OpNr <= 5)
            {
                switch (DType)
                {
                    case ColDType.S:
                    case ColDType.T:
                        return CheckCond(LeftVal, OpNr, RightVal);
                    case ColDType.N:
                    case ColDType.W:
                    case ColDType.F:
                        decimal DLeftVal = Context.RunContext.String2Decimal(LeftVal);
                        return CheckCond(DLeftVal, OpNr, RightVal);

                    case ColDType.D:
                        DateTime DTLeftVal = Context.RunContext.String2DateTime(LeftVal);
                        return CheckCond(DTLeftVal, OpNr, RightVal);

                    default:
                        return CheckCond(LeftVal, OpNr, RightVal);
                }
            }
            else return CheckCond(LeftVal, OpNr, RightVal);
        }

        public bool CheckCond(string LeftVal, int OpNr, string RightVal)
        {
            if (LeftVal == null) LeftVal = "";
            if (RightVal == null) RightVal = "";
            char cutter = ';';
            switch (OpNr)
            {
                // Operators 0 to 4 use culture-aware comparison that ignores case.
                case 0: return (string.Compare(LeftVal, RightVal, true) == 0);
                case 1: return (string.Compare(LeftVal, RightVal, true) > 0);
                case 2: return (string.Compare(LeftVal, RightVal, true) < 0);
                case 3: return (string.Compare(LeftVal, RightVal, true) >= 0);
                case 4: return (string.Compare(LeftVal, RightVal, true) <= 0);
                // Range "low..high": the separator is "-" unless ".." occurs after the first
                // character, and "..." wins over "..". Only the first separator splits. "A..M"
                // accepts "Kx"; "A..." has an empty upper part, which becomes the left value
                // itself, leaving only the lower bound; "..M" keeps "-" as separator, does not
                // split and gives false.
                case 5:
                    string cut = "-";
                    if (RightVal.IndexOf("..") > 0) cut = "..";
                    if (RightVal.IndexOf("...") > 0) cut = "...";
                    string[] val = RightVal.Split(new string[] { cut }, 2, StringSplitOptions.None);
                    if (val.Length == 2)
                    {
                        if (val[1] == "") val[1] = LeftVal;
                        return (string.Compare(val[0], LeftVal, true) <= 0 && string.Compare(LeftVal, val[1], true) <= 0);
                    }
                    return false;
                // List membership: items split on ";" when one is present, otherwise on ","; empty
                // items are dropped. "a;b,c" yields "a" and "b,c", so "b" is not found.
                case 6:
                    cutter = (RightVal.IndexOf(';') == -1 ? ',' : ';');
                    string[] wertliste = RightVal.Split(new char[] { cutter }, StringSplitOptions.RemoveEmptyEntries);
                    for (int i = 0; i < wertliste.Length; i++)
                        if (string.Compare(LeftVal, wertliste[i], true) == 0) return true;
                    return false;
                // Operators 7 to 9 test prefix, suffix and containment ordinally ignoring case; an
                // empty right value passes all three.
                case 7: return LeftVal.StartsWith(RightVal, StringComparison.OrdinalIgnoreCase);
                case 8: return LeftVal.EndsWith(RightVal, StringComparison.OrdinalIgnoreCase);
                case 9: return (LeftVal.IndexOf(RightVal, StringComparison.OrdinalIgnoreCase) == -1) ? false : true;
                // Operator 10 treats the right value as a case-sensitive regular expression built
                // on each call; a pattern that fails to build gives false. Any unknown operator
                // number gives false.
                case 10:
                    try
                    {
                        System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex(RightVal);
                        return r.IsMatch(LeftVal);
                    }
                    catch { break; }
            }
            return false;

        }
        /// <summary>
        /// The right value is converted once before the switch; the range operator converts its two
        /// limits separately instead.
        /// </summary>
        public bool CheckCond(decimal DLeftVal, int OpNr, string RightVal)
        {
            decimal DRightVal = Context.RunContext.String2Decimal(RightVal);
            switch (OpNr)
            {
                case 0: return (DLeftVal == DRightVal);
                case 1: return (DLeftVal > DRightVal);
                case 2: return (DLeftVal < DRightVal);
                case 3: return (DLeftVal >= DRightVal);
                case 4: return (DLeftVal <= DRightVal);
                // Range limits as in the text version: "10..20" accepts 15, and "-5..5" works
                // because ".." takes priority over "-", giving limits -5 and 5. An empty upper
                // limit becomes the left value, so "5-" means at least 5.
                case 5:
                    string cut = "-";
                    if (RightVal.IndexOf("..") > 0) cut = "..";
                    if (RightVal.IndexOf("...") > 0) cut = "...";
                    string[] val = RightVal.Split(new string[] { cut }, 2, StringSplitOptions.None);
                    if (val.Length == 2)
                    {
                        decimal[] DLimits = new decimal[2];
                        if (val[1] == "") DLimits[1] = DLeftVal;
                        else DLimits[1] = Context.RunContext.String2Decimal(val[1]);
                        DLimits[0] = Context.RunContext.String2Decimal(val[0]);
                        return (DLimits[0] <= DLeftVal && DLeftVal <= DLimits[1]);
                    }
                    return false;
                // Any other operator compares the decimal's text form as a string.
                default: return CheckCond(DLeftVal.ToString(), OpNr, RightVal);
            }

        }
        public bool CheckCond(DateTime DTLeftVal, int OpNr, string RightVal)
        {
            // The right side is parsed as one date only for non-range operators; the range
            // operator parses each limit itself, with an empty upper limit again meaning the left
            // value.
            DateTime DTRightVal = DTLeftVal;
            if (OpNr != 5) DTRightVal = Context.RunContext.String2DateTime(RightVal);
            switch (OpNr)
            {
                case 0: return (DTLeftVal == DTRightVal);
                case 1: return (DTLeftVal > DTRightVal);
                case 2: return (DTLeftVal < DTRightVal);
                case 3: return (DTLeftVal >= DTRightVal);
                case 4: return (DTLeftVal <= DTRightVal);
                case 5:
                    string cut = "-";
                    if (RightVal.IndexOf("..") > 0) cut = "..";
                    if (RightVal.IndexOf("...") > 0) cut = "...";
                    string[] val = RightVal.Split(new string[] { cut }, 2, StringSplitOptions.None);
                    if (val.Length == 2)
                    {
                        DateTime[] DTLimits = new DateTime[2];
                        if (val[1] == "") DTLimits[1] = DTLeftVal;
                        else DTLimits[1] = Context.RunContext.String2DateTime(val[1]);
                        DTLimits[0] = Context.RunContext.String2DateTime(val[0]);
                        return (DTLimits[0] <= DTLeftVal && DTLeftVal <= DTLimits[1]);
                    }
                    return false;
                default: return CheckCond(DTLeftVal.ToString(), OpNr, RightVal);
            }

        }
        /// <summary>
        /// Maps a key value to its 1-based position in the column's key list, zero-padded to four
        /// digits, so string order follows list order. "" maps to "0000" and sorts before every
        /// listed key; entry 0 is never matched. Values not in the list, column 0 and columns
        /// without a list return the input unchanged.
        /// </summary>
        public string KeyVal2CmpVal(string kv, int CfgColNr)
        {
            if (kv == "") return "0000";
            if (CfgColNr == 0) return kv;
            if (rkDaten.CfgDataCols[CfgColNr].KeyVals == null) return kv;
            for (int i = 1; i < rkDaten.CfgDataCols[CfgColNr].KeyVals.Length; i++)
            {
                if (string.Compare(rkDaten.CfgDataCols[CfgColNr].KeyVals[i], kv, true) == 0)
                    return ((i).ToString().PadLeft(4, '0'));
            }
            return kv;
        }
        /// <summary>
        /// Raises an object's value to MatchType and recurses into its children at the next type; a
        /// value already at least MatchType stops the walk there, which also keeps marked subtrees
        /// from being revisited. For types 3 and 4 the linked type-5 entries are assigned directly,
        /// without the raise-only check. An index error skips just that link.
        /// </summary>
        public void SetObjMatchedDownstream(int CNr, int ObjType, int ObjNr, int MatchType)
        {
            try
            {
                if (SelCond[CNr].Match[ObjType][ObjNr] < MatchType)
                {
                    SelCond[CNr].Match[ObjType][ObjNr] = MatchType;
                    if (ObjType == 3 || ObjType == 4)
                    {
                        for (int i = 0; i < rkObjList[ObjType][ObjNr].siAnz; i++)
                        {
                            try
                            {
                                SelCond[CNr].Match[5][rkObjList[ObjType][ObjNr].siList[i]] = MatchType;
                            }
                            catch { }
                        }
                    }
                    if (ObjType < 5)
                    {
                        for (int i = 0; i < rkObjList[ObjType][ObjNr].cAnz; i++)
                        {
                            try
                            {
                                SetObjMatchedDownstream(CNr, ObjType + 1, rkObjList[ObjType][ObjNr].cList[i], MatchType);
                            }
                            catch { }
                        }
                    }

                }
                else System.Diagnostics.Debug.Print("!");
            }
            catch { }

        }
        public void SetObjMatchedUpstream(int CNr, int ObjType, int ObjNr)
        {
            // Every object reached is set to 2. A type-5 object climbs to type 3 when zeWeit is
            // set, otherwise to type 4, using zeNr.
            if (ObjType < 1 || ObjType > 6) return;
            if (ObjNr <= 0 || ObjNr > rkObjAnz[ObjType]) return;
            try
            {
                SelCond[CNr].Match[ObjType][ObjNr] = 2;
            }
            catch { }
            if (ObjType == 5)
            {
                try
                {
                    SetObjMatchedUpstream(CNr, rkObjList[ObjType][ObjNr].zeWeit ? 3 : 4,
                        rkObjList[ObjType][ObjNr].zeNr);
                }
                catch { }
            }
            else
            {
                try
                {
                    // Only the first parent is followed, and the climb stops at an ancestor
                    // already at 2, whose other branches an earlier call has marked.
                    if (rkObjList[ObjType][ObjNr].pAnz != 0 && SelCond[CNr].Match[ObjType - 1][rkObjList[ObjType][ObjNr].pList[0]] != 2)
                        SetObjMatchedUpstream(CNr, ObjType - 1, rkObjList[ObjType][ObjNr].pList[0]);
                }
                catch { }
                // Children still at 0 get 1 together with their subtrees; the matched object's own
                // children were already set to 2 by the downward pass.
                for (int i = 0; i < rkObjList[ObjType][ObjNr].cAnz; i++) /****noch zu propagierende Downstreamobjekte***/
                {
                    try
                    {
                        if (SelCond[CNr].Match[ObjType + 1][rkObjList[ObjType][ObjNr].cList[i]] == 0)
                            SetObjMatchedDownstream(CNr, ObjType + 1, rkObjList[ObjType][ObjNr].cList[i], 1); /*propagiere downstream*/
                    }
                    catch { }
                }
                for (int i = 0; i < rkObjList[ObjType][ObjNr].siAnz; i++) /*su-Gebiete auch propagieren*/
                {
                    try
                    {
                        if (SelCond[CNr].Match[5][rkObjList[ObjType][ObjNr].siList[i]] == 0)
                            SelCond[CNr].Match[5][rkObjList[ObjType][ObjNr].siList[i]] = 1; /*propagiere downstream*/
                    }
                    catch { }
                }

            }
        }
        /// <summary>
        /// Sets an object's value in a combining condition: type 1 always gets 2, other types the
        /// highest value any active subcondition holds for the same object. A result of 2 repeats
        /// the merge on linked type-5 objects and on children; a lower result is pushed down
        /// unchanged.
        /// </summary>
        public void MergeObjMatch(int CNr, int ObjType, int ObjNr)
        {
            if (ObjType < 1 || ObjType > 6) return;
            if (ObjNr <= 0 || ObjNr > rkObjAnz[ObjType]) return;

            int mergedMatch = 0;
            if (ObjType == 1)
            {
                mergedMatch = 2;
            }
            else
            {

                if (SelCond[CNr].SubCondList != null)
                    for (int sc = 0; sc < SelCond[CNr].SubCondList.Count; sc++)
                    {
                        try
                        {
                            int next = SelCond[CNr].SubCondList[sc].ID;
                            // A bad subcondition ID or index is skipped through the catch, leaving
                            // the running maximum as it is.
                            if (next > 0 && SelCond[next].Match[ObjType][ObjNr] > mergedMatch && SelCond[next].Active)
                                mergedMatch = SelCond[next].Match[ObjType][ObjNr];
                        }
                        catch { }
                    }
                if (mergedMatch == 0) System.Diagnostics.Debug.Print("!");
            }
            SelCond[CNr].Match[ObjType][ObjNr] = mergedMatch;

            for (int i = 0; i < rkObjList[ObjType][ObjNr].siAnz; i++) /*su-Gebiet*/
            {
                try
                {
                    if (mergedMatch == 2) MergeObjMatch(CNr, 5, rkObjList[ObjType][ObjNr].siList[i]);
                    else
                        SelCond[CNr].Match[5][rkObjList[ObjType][ObjNr].siList[i]] = mergedMatch;
                }
                catch { }
            }
            // Example: child Y has 2 in subcondition A and 1 in B, so Y gets 2 and its own
            // children are merged in turn; a child with values 0 and 1 gets 1 for its whole
            // subtree. A merged 0 marks nothing, since the arrays start zeroed and the downward
            // pass only raises.
            for (int i = 0; i < rkObjList[ObjType][ObjNr].cAnz; i++) /***betroffene Downstreamobjekte***/
            {
                try
                {
                    if (mergedMatch == 2) MergeObjMatch(CNr, ObjType + 1, rkObjList[ObjType][ObjNr].cList[i]);
                    else
                        SetObjMatchedDownstream(CNr, ObjType + 1, rkObjList[ObjType][ObjNr].cList[i], mergedMatch); /*propagiere downstream*/
                }
                catch { }
            }

        }
        #endregion methods

        public void FlagObj(int CNr, int ObjType, int ObjNr, bool ApplyMode)
        {
            // Writes "!" to the debug output only; the arguments are not read.
            System.Diagnostics.Debug.Print("!");
        }
        public void FlagObjUpstream(int CNr, int ObjType, int ObjNr, int MatchMode)
        {
            // Writes "!" to the debug output only; the arguments are not read.
            System.Diagnostics.Debug.Print("!");
        }
        public void FlagObjMatch(int CNr, int ObjType, int ObjNr, int MatchMode)
        {
            // Writes "!" to the debug output only; the arguments are not read.
            System.Diagnostics.Debug.Print("!");
        }
        public void MergeObjMatchOR(int CNr, int scNr, int ObjType, int ObjNr)
        {
            // Writes "!" to the debug output only; the arguments are not read.
            System.Diagnostics.Debug.Print("!");
        }

        public void MergeObjMatchAND(int CNr, int scNr, int ObjType, int ObjNr)
        {
            // Writes "!" to the debug output only; the arguments are not read.
            System.Diagnostics.Debug.Print("!");
        }

        public SaldoCalcType GetSaldoTypeByName(string s)
        {
            // Names match case-insensitively; any unknown name falls back to SUM, and a null name
            // throws on ToUpper.
            switch (s.ToUpper())
            {
                case "SUM":
                    return SaldoCalcType.SUM;
                case "MAX":
                    return SaldoCalcType.MAX;
                case "MIN":
                    return SaldoCalcType.MIN;
                case "AVG":
                    return SaldoCalcType.AVG;
                case "AVGX":
                    return SaldoCalcType.AVGX;
                case "ANZ":
                    return SaldoCalcType.ANZ;
                case "SET":
                    return SaldoCalcType.SET;
                case "SUMP":
                    return SaldoCalcType.SUMP;
                case "SUMN":
                    return SaldoCalcType.SUMN;
                case "EXIST":
                    return SaldoCalcType.EXIST;
            }
            return SaldoCalcType.SUM;
        }
        public string GetSaldoTypeDescription(SaldoCalcType sct)
        {
            // Returns a German display label; a value without a label returns its enum name.
            switch (sct)
            {
                case SaldoCalcType.SUM:
                    return "Summe";
                case SaldoCalcType.MAX:
                    return "Maximum";
                case SaldoCalcType.MIN:
                    return "Minimum";
                case SaldoCalcType.AVG:
                    return "Durchschnitt";
                case SaldoCalcType.AVGX:
                    return "Durchschnitt (ohne Nullwerte)";
                case SaldoCalcType.ANZ:
                    return "Anzahl";
                case SaldoCalcType.SET:
                    return "Menge (alle vorkommenden Werte)";
                case SaldoCalcType.SUMP:
                    return "Summe positiver Werte";
                case SaldoCalcType.SUMN:
                    return "Summe negativer Werte";
                case SaldoCalcType.EXIST:
                    return "Es gibt (einen bestimmten Wert)";
                default:
                    return sct.ToString();
            }
        }
        public void CalcScore()
        {
            // Both totals arrays are rebuilt from zero on every call, indexed by type-1 object
            // number from 1.
            weScoreSource = new string[rkObjAnz[1] + 1];
            weScore = new int[rkObjAnz[1] + 1];
           
                for (int i = 1; i <= SelCondAnz; i++)
                {
                    // Empty slots get a blank condition so this loop and GetConditionText can read
                    // every index up to SelCondAnz.
                    if (SelCond[i] == null) SelCond[i] = new SelCondition(i);
                    string condText = GetConditionText(i);
                    if (SelCond[i].ScoreCond && SelCond[i].Active)
                    {
                        // Recalculates when the cached scores are missing, sized for another
                        // number of type-1 objects, or invalid. Only this condition is forced;
                        // subconditions still valid are reused.
                        if (!(SelCond[i].weScore != null && SelCond[i].weScore.Length == rkObjAnz[1] + 1) || !SelCond[i].valid)
                        {
                            SelCond[i].valid = false;
                            CalcCondTree(i);     // berechnet Bedingung falls noch nicht geschehen
                        }
                        // Only positive scores are added and listed. Scores 5 and 10 from
                        // conditions A and B give "+  5  A" and "+ 10  B", each ending in a line
                        // break.
                        if (SelCond[i].weScore != null)
                            for (int j = 1; j <= rkObjAnz[1]; j++)
                                if (SelCond[i].weScore[j] > 0)
                                {
                                    weScore[j] += SelCond[i].weScore[j];
                                    weScoreSource[j] += "+" + SelCond[i].weScore[j].ToString().PadLeft(3, ' ') + "  " + condText + "\r\n";
                                }
                    }
                }
                // Every type-1 object gets a total line, including "=  0  Gesamt" when nothing
                // contributed.
                for (int j = 1; j <= rkObjAnz[1]; j++)
                    weScoreSource[j] += "=" + weScore[j].ToString().PadLeft(3, ' ') + "  Gesamt";
            try
            {
                // Totals are written as text into column ScoreColNr; a failure ends the writing at
                // that object and shows a message, while the totals in memory remain.
                for (int j = 1; j <= rkObjAnz[1]; j++)
                    rkObjList[1][j].Data[ScoreColNr] = weScore[j].ToString();    //setze berechnete Scorewerte in Datenobjekt

            }
            catch
            {
                MessageBox.Show("Fehler bei Zweisung der berechneten Scorewerte an Spalte " + ScoreColNr.ToString(), "CalcScore", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }

        }
        /// <summary>
        /// Liefert den Titel bzw. Inhalt einer Bedingung in lesslicher Form
        /// </summary>
        /// <param name="CNr">Die Nr der Bedingung</param>
        /// <returns>Inhaltsbeschrieb der Bedingung</returns>
        public string GetConditionText(int CNr)
        {
            // Out-of-range and inactive conditions yield "", so inactive subconditions drop out of
            // their parent's text.
            if (CNr <= 0 || CNr > SelCondAnz) return "";
            string condText = "";
            if (!SelCond[CNr].Active) return condText;
            switch (SelCond[CNr].Type)
            {
                case 0:
                    // A value condition reads "type name:column display name, operator short form,
                    // value"; formula text appears as written.
                    int c=rkDaten.objDataCols[SelCond[CNr].CObjType, SelCond[CNr].CColNr];
                    condText = OBJ.Name[SelCond[CNr].CObjType] + ":" + rkDaten.CfgDataCols[c].DisplayName;
                    condText+=" " + OP.OPSHORT[SelCond[CNr].COp] + " ";
                    
                    condText+=SelCond[CNr].CVal;
                    break;
                case 1:
                    // Only non-empty subcondition texts are joined, so one remaining child stands
                    // without " UND ".
                    for (int i = 0; i < SelCond[CNr].SubCondList.Count; i++)
                    {
                        string subCondText = GetConditionText(SelCond[CNr].SubCondList[i].ID);
                        if (subCondText != "")
                        {
                            if (condText == "") condText = subCondText;
                            else condText += " UND " + subCondText;
                        }
                    }
                    break;
                case 2:
                    // Same joining as the AND case, with " ODER ".
                    for (int i = 0; i < SelCond[CNr].SubCondList.Count; i++)
                    {
                        string subCondText = GetConditionText(SelCond[CNr].SubCondList[i].ID);
                        if (subCondText != "")
                        {
                            if (condText == "") condText = subCondText;
                            else condText += " ODER " + subCondText;
                        }
                    }
                    break;
            }
            // Negation wraps the text in NICHT(...). Otherwise parentheses are added whenever UND
            // or ODER occurs anywhere, even in nested or value text: "(A UND B)" joined with C
            // gives "((A UND B) UND C)", and a value containing the letters UND is wrapped too.
            if (SelCond[CNr].Not) condText = "NICHT(" + condText + ")";
            else if (condText.IndexOf("UND") != -1 || condText.IndexOf("ODER") != -1) condText = "(" + condText + ")";
            return condText;
        }
    }
}
