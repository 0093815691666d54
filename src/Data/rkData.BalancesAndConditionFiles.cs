/*
 * Fills computed columns across five object types and stores selection conditions in files.
 * Saldierung walks object types from 5 down to 1. For each Saldo column it folds a source column's
 * values into each object's ancestor of the column's type, using GetSColInfo and GetParentObjNr,
 * and it fills Calc columns through CalcColumnValue. The hierarchy helpers follow the pList,
 * cList, siList, zeNr and zeWeit links stored in rkObjList. The rest writes and reads the
 * project's SelCond.ini and the gc_*.dat files in RunContext.GlobalCondVz, renumbering condition
 * trees so that Parent and SubConds links still match after loading.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Collections.Generic;
using PRILARIX.RK.Context;

namespace PRILARIX.RK.Data
{
	//*****************************************************************
	// Datencontainer
	// Kapselt
	//   rkObjList[5], rkObjAnz[5]
	//*****************************************************************
	#region klasse rkData
	internal partial class rkData		
	{
		//*****************************************************************
		//* Saldierung
		//* Maximalstes Blatt finden
		//* Saldier-Referenzen beziehen
		//***
		#region saldierung
        public void Saldierung()
		{
            // lastpos, lastpar and lastcol only record progress. Each step overwrites them, so the
            // catch at the end can report which type, column and step was running when an
            // exception occurred.
            string lastpos = "";
            string lastpar = "";
            string lastcol = "";
			try
			{
                // A source row only reaches a parent whose type number is not larger than its own
                // (see GetParentObjNr). Running types from 5 down to 1, and columns in their
                // configured order, means Saldo and Calc columns of higher-numbered types and of
                // earlier positions are already written when a later column reads them in this
                // same pass.
                for (int ht = 5; ht > 0; ht--)
                {
                    // c is the column's position in the objects' Data arrays of type ht;
                    // objDataCols[ht, c] maps that position to the global index used for
                    // CfgDataCols.
                    for (int c = 1; c <= objDataColAnz[ht]; c++)
                    {
                        lastpos = "Pos1";
                        lastpar = "ObjType=" + ht.ToString() + ", ColNr=" + c.ToString();
                        lastcol = ""; 
                        int cColNr = objDataCols[ht, c];                // cColNr=globale Potentialnr

                        // All result arrays below are 1-based with n+1 slots, so slot i lines up
                        // with rkObjList[ht][i].
                        int n = rkObjAnz[ht];
                        lastpos = "Pos2";
                        lastpar += ", cColNr=" + cColNr.ToString() + ", ObjCount=" + n.ToString();
                        if (CfgDataCols[cColNr].CalcType == ColCType.Saldo)
                        {
                            lastpos = "PosSaldo";
                            lastcol = CfgDataCols[cColNr].DisplayName;
                            // A mismatch between the loop type and the column's configured ObjType
                            // is only shown in a message box; the column is still computed for
                            // type ht.
                            if (ht != CfgDataCols[cColNr].ObjType) MessageBox.Show("ObjType Fault");

                            // SaldoSource has the form "OBJECT.COLUMN". GetSColInfo turns it into
                            // the source object type and the column's position in that type's Data
                            // arrays, returning 0 for either part that cannot be resolved.
                            int SourceNrV = GetSColInfo(CfgDataCols[cColNr].SaldoSource, 0);
                            int SourceColNr = GetSColInfo(CfgDataCols[cColNr].SaldoSource, 1);
                            int SourceObjs = rkObjAnz[SourceNrV];
                            if (SourceNrV == 0 || SourceColNr == 0)
                            {
                                MessageBox.Show("Saldierung Spalte '" + CfgDataCols[cColNr].DisplayName +
                                    "': SaldoSource-Spalte '" + CfgDataCols[cColNr].SaldoSource + "' nicht gefunden", "Saldierungsfehler",
                                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                // break leaves the column loop for type ht, so the remaining
                                // columns of this type are not computed in this pass and the run
                                // continues with the next lower type.
                                break;
                            }
                            
                            lastpos = "PosSaldo2";                          
                            SaldoCalcType SaldoType = CfgDataCols[cColNr].SaldoType;
                            // Dates start at DateTime.MaxValue for MIN and at DateTime.MinValue
                            // otherwise, so the first real date always replaces the start value. A
                            // parent without any source rows keeps that extreme.
                            DateTime[] DateResults = new DateTime[n + 1];
                            for (int j = 1; j <= n; j++)
                                DateResults[j] = (SaldoType == SaldoCalcType.MIN) ? DateTime.MaxValue : DateTime.MinValue;
                            // Results start at 0 and StrResults at ""; these are also the values
                            // written for parents that receive no source rows.
                            decimal[] Results = new decimal[n + 1];
                            string[] StrResults = new string[n + 1];
                            for (int j = 1; j <= n; j++) StrResults[j] = "";
                            int pColNrV = 0;
                            int pColNr = 0;
                            // pPartResults keeps, per parent, the partner column's value from the
                            // row that currently wins MAX or MIN.
                            string[] pPartResults = new string[n+1];  
                            for (int j = 1; j <= n; j++) pPartResults[j] = "";
                            // A partner column is only used for MAX and MIN, and only when
                            // SaldoParameters[0] names a column of the same object type as the
                            // source. pColNr is then its Data position, and the partner value, not
                            // the extreme itself, becomes the written result.
                            if (SaldoType == SaldoCalcType.MAX || SaldoType == SaldoCalcType.MIN)
                                if (CfgDataCols[cColNr].SaldoParameters != null && CfgDataCols[cColNr].SaldoParameters.Count > 0)
                                {
                                    pColNrV = GetSColInfo(CfgDataCols[cColNr].SaldoParameters[0], 0);
                                    if (SourceNrV == pColNrV)
                                        pColNr = GetSColInfo(CfgDataCols[cColNr].SaldoParameters[0], 1);
                                }
                            // With a partner column, the data type used for MAX and MIN comparison
                            // is the source column's type; otherwise it is this column's own type.
                            int compareColNr = (pColNr > 0) ? objDataCols[SourceNrV, SourceColNr] : cColNr;

                            lastpos = "PosSaldo3";
                            // ObjCount counts the source rows per parent, including the current
                            // one, so a count of 1 marks that parent's first row. CorrObjCount
                            // counts only rows with a non-zero numeric value and drives AVGX. Slot
                            // 0 collects rows whose parent could not be resolved.
                            int[] ObjCount = new int[n + 1];
                            int[] CorrObjCount = new int[n + 1];
                            // Each object of the source type is visited once and folded into the
                            // slot of its ancestor of type ht.
                            for (int co = 1; co <= SourceObjs; co++)
                            {
                                lastpos = "PosSaldo4 - SourceObjNr=" + SourceColNr.ToString();
                                // Rows without an ancestor of type ht, including every row when
                                // the source type number is smaller than ht, get 0 and are only
                                // counted in slot 0. When SourceNrV equals ht, the result is co
                                // itself, so each object aggregates just its own value.
                                int oNr = GetParentObjNr(SourceNrV, co, ht);
                                ObjCount[oNr]++;         // falls PP Fehler enthält, kann oNr==0 sein

                                if (oNr > 0)
                                {
                                    // A null cell is treated as "", so the string cases always get
                                    // a string. defm is the numeric reading used by SUM, SUMP,
                                    // SUMN, numeric MAX and MIN, AVG, AVGX and numeric EXIST.
                                    string currVal = rkObjList[SourceNrV][co].Data[SourceColNr];
                                    if (currVal == null) currVal = ""; 
                                    decimal defm = Context.RunContext.String2Decimal(currVal);
                                    
                                    string pPartVal = (pColNr > 0) ? rkObjList[SourceNrV][co].Data[pColNr] : "";
                                    // CorrObjCount is raised before the switch because AVGX
                                    // divides by it for the current row.
                                    if (defm != 0) CorrObjCount[oNr]++;

                                    lastpos = "PosSaldo4 - SourceObjNr=" + SourceColNr.ToString() + ", sct=" + SaldoType.ToString();
                                    switch (SaldoType)
                                    {
                                        case SaldoCalcType.SUM:
                                            Results[oNr] += defm;
                                            // SUM also builds a comma list of the raw values,
                                            // empty ones included. N, W and F columns receive the
                                            // decimal sum, other types receive this list; for
                                            // example, rows "3" and "4" give 7 or "3,4".
                                            StrResults[oNr] = StrResults[oNr] == "" ? currVal : StrResults[oNr] + "," + currVal;
                                            break;
                                        case SaldoCalcType.SET:
                                            // SET lists each distinct non-empty value once,
                                            // ignoring case.
                                            if (currVal != "" && ("," + StrResults[oNr] + ",").IndexOf("," + currVal + ",", StringComparison.OrdinalIgnoreCase) == -1)
                                                StrResults[oNr] = StrResults[oNr] == "" ? currVal : StrResults[oNr] + "," + currVal;
                                            break;
                                        // SUMP adds only positive values and SUMN only negative
                                        // ones; rows 5, -2 and 3 give 8 for SUMP and -2 for SUMN.
                                        case SaldoCalcType.SUMP:
                                            if (defm > 0) Results[oNr] += defm;
                                            break;
                                        case SaldoCalcType.SUMN:
                                            if (defm < 0) Results[oNr] += defm;
                                            break;
                                        case SaldoCalcType.MAX:
                                            // The comparison type comes from compareColNr, which
                                            // is the source column when a partner is used; the
                                            // written result then follows the partner branch
                                            // whatever this column's own type is.
                                            switch (CfgDataCols[compareColNr].DataType)
                                            {
                                                case ColDType.D:
                                                    DateTime dm = Context.RunContext.String2DateTime(currVal);
                                                    // The later date is kept. The partner test after the
                                                    // update is true when the current row set or tied
                                                    // the maximum, so among equal maxima the last row's
                                                    // partner value wins.
                                                    DateResults[oNr] = DateTime.Compare(DateResults[oNr], dm) > 0 ? DateResults[oNr] : dm;
                                                    if (pColNr > 0 && DateTime.Compare(DateResults[oNr], dm) <= 0) pPartResults[oNr] = pPartVal;
                                                    break;
                                                case ColDType.N:
                                                case ColDType.W:
                                                case ColDType.F:
                                                    // The first row for a parent sets the numeric result,
                                                    // so the array's 0 start is not taken as a value.
                                                    Results[oNr] = (ObjCount[oNr] > 1 && Results[oNr] > defm) ? Results[oNr] : defm;
                                                    // After the assignment, Results <= defm holds
                                                    // exactly when this row became or tied the maximum.
                                                    // For example, values 4, 9, 9 with partners A, B, C
                                                    // give a maximum of 9 and partner C.
                                                    if (pColNr > 0 && Results[oNr] <= defm) pPartResults[oNr] = pPartVal;
                                                    break;
                                                case ColDType.S:
                                                    // Both the stored result and the new value pass
                                                    // through KeyVal2CmpVal with this column's number
                                                    // before a culture-sensitive string.Compare. The
                                                    // stored result remains the raw value, not the
                                                    // mapped one, and the partner test reuses sm1 and
                                                    // sm2 from before the update.
                                                    string sm1 = KeyVal2CmpVal(StrResults[oNr], cColNr);
                                                    string sm2 = KeyVal2CmpVal(currVal, cColNr);
                                                    StrResults[oNr] = string.Compare(sm1, sm2) > 0 ? StrResults[oNr] : currVal;
                                                    if (pColNr > 0 && (string.Compare(sm1, sm2) <= 0)) pPartResults[oNr] = pPartVal;
                                                    break;
                                                default:
                                                    // Raw strings are compared here. The partner test
                                                    // runs after the update and is true exactly when
                                                    // this row replaced the result or equals it.
                                                    StrResults[oNr] = string.Compare(StrResults[oNr], currVal) > 0 ? StrResults[oNr] : currVal;
                                                    if (pColNr > 0 && string.Compare(StrResults[oNr], currVal) <= 0) pPartResults[oNr] = pPartVal;
                                                    break;
                                            }
                                            break;
                                        case SaldoCalcType.MIN:
                                            switch (CfgDataCols[compareColNr].DataType)
                                            {
                                                case ColDType.D:
                                                    // An empty cell sets dm to the current result, so
                                                    // empty cells never change the minimum date. MAX, by
                                                    // contrast, converts every cell.
                                                    DateTime dm = currVal == "" ? DateResults[oNr] : Context.RunContext.String2DateTime(currVal);
                                                    DateResults[oNr] = DateTime.Compare(DateResults[oNr], dm) < 0 ? DateResults[oNr] : dm;
                                                    if (pColNr > 0 && DateTime.Compare(DateResults[oNr], dm) >= 0) pPartResults[oNr] = pPartVal;
                                                    break;
                                                case ColDType.N:
                                                case ColDType.W:
                                                case ColDType.F:
                                                    // As in numeric MAX, the first row replaces the 0
                                                    // start value, so a positive first value is not
                                                    // hidden by it. For example, values 5, 3, 7 step the
                                                    // result through 5, 3 and 3.
                                                    Results[oNr] = (ObjCount[oNr] > 1 && Results[oNr] < defm) ? Results[oNr] : defm;
                                                    if (pColNr > 0 && Results[oNr] >= defm) pPartResults[oNr] = pPartVal;
                                                    break;
                                                case ColDType.S:
                                                    string sm1 = KeyVal2CmpVal(StrResults[oNr], cColNr);
                                                    string sm2 = KeyVal2CmpVal(currVal, cColNr);
                                                    // The first row always sets the string minimum,
                                                    // because otherwise the "" start value would remain
                                                    // the smallest. The partner value is also taken on
                                                    // that first row.
                                                    StrResults[oNr] = (ObjCount[oNr] > 1 && string.Compare(sm1, sm2) < 0) ? StrResults[oNr] : currVal;
                                                    if (pColNr > 0 && (ObjCount[oNr] == 1 || string.Compare(sm1, sm2) >= 0)) pPartResults[oNr] = pPartVal;
                                                    break;
                                                default:
                                                    // With raw strings, the partner test runs after the
                                                    // update and is true when this row set or equals the
                                                    // minimum.
                                                    StrResults[oNr] = (ObjCount[oNr] > 1 && string.Compare(StrResults[oNr], currVal) < 0) ? StrResults[oNr] : currVal;
                                                    if (pColNr > 0 && string.Compare(StrResults[oNr], currVal) >= 0) pPartResults[oNr] = pPartVal;
                                                    break;
                                            }
                                            break;
                                        case SaldoCalcType.AVG:
                                            // AVG keeps a running mean: with k rows so far, the
                                            // new value is (old·(k−1)+value)/k. For example, rows
                                            // 2, 4, 9 give 2, then (2+4)/2=3, then (3·2+9)/3=5.
                                            Results[oNr] = ((Results[oNr] * (ObjCount[oNr] - 1)) + defm) / (decimal)(ObjCount[oNr]);
                                            break;
                                        case SaldoCalcType.AVGX:
                                            // AVGX averages only non-zero values, with
                                            // CorrObjCount as k. Rows 0, 4, 8 give 4, then
                                            // (4+8)/2=6, while AVG would give 4.
                                            if (defm != 0)
                                                Results[oNr] = ((Results[oNr] * (CorrObjCount[oNr] - 1)) + defm) / (decimal)(CorrObjCount[oNr]);
                                            break;
                                        case SaldoCalcType.ANZ:
                                            // ANZ stores the number of source rows under each
                                            // parent, whatever their values.
                                            Results[oNr] = ObjCount[oNr];
                                            break;
                                        case SaldoCalcType.EXIST:
                                            // EXIST reads up to three parameters: [0] is the value
                                            // to look for, [1] is the result when it occurs
                                            // (default "1") and [2] is the result when it does not
                                            // (default "").
                                            string prvalue = (CfgDataCols[cColNr].SaldoParameters.Count > 0) ? CfgDataCols[cColNr].SaldoParameters[0] : "";
                                            string posvalue = (CfgDataCols[cColNr].SaldoParameters.Count > 1) ? CfgDataCols[cColNr].SaldoParameters[1] : "1";
                                            string negvalue = (CfgDataCols[cColNr].SaldoParameters.Count > 2) ? CfgDataCols[cColNr].SaldoParameters[2] : "";
                                            // Each row first sets the result to negvalue unless it
                                            // already holds posvalue or negvalue, then switches it
                                            // to posvalue on a match, so a later row cannot undo a
                                            // found match. With parameters X, ja, nein and rows A,
                                            // X, B, the result goes nein, ja, ja. This switch uses
                                            // this column's own DataType.
                                            switch (CfgDataCols[cColNr].DataType)
                                            {
                                                case ColDType.D:
                                                    // Dates are compared after String2DateTime
                                                    // conversion of the cell and the parameters. An
                                                    // empty cell reuses the current result as dm.
                                                    DateTime dm = (currVal == "") ? DateResults[oNr] : Context.RunContext.String2DateTime(currVal);
                                                    if ((DateResults[oNr] != Context.RunContext.String2DateTime(posvalue))
                                                        && (DateResults[oNr] != Context.RunContext.String2DateTime(negvalue)))
                                                        DateResults[oNr] = Context.RunContext.String2DateTime(negvalue);
                                                    if ((dm == Context.RunContext.String2DateTime(prvalue)))
                                                        DateResults[oNr] = Context.RunContext.String2DateTime(posvalue);
                                                    break;
                                                case ColDType.N:
                                                case ColDType.W:
                                                case ColDType.F:
                                                    // Numeric EXIST compares decimals converted with
                                                    // String2Decimal. The result starts at 0, so it
                                                    // becomes negvalue on the first row unless 0 already
                                                    // equals posvalue or negvalue.
                                                    if ((Results[oNr] != Context.RunContext.String2Decimal(posvalue))
                                                        && (Results[oNr] != Context.RunContext.String2Decimal(negvalue)))
                                                        Results[oNr] = Context.RunContext.String2Decimal(negvalue);
                                                   if ((defm == Context.RunContext.String2Decimal(prvalue)))
                                                        Results[oNr] = Context.RunContext.String2Decimal(posvalue);
                                                    break;
                                                default:
                                                    if ((StrResults[oNr] != posvalue)
                                                        && (StrResults[oNr] != negvalue)) 
                                                        StrResults[oNr] = negvalue;
                                                    // String EXIST compares the raw cell with the
                                                    // parameter exactly, including case.
                                                    if ((currVal == prvalue)) StrResults[oNr] = posvalue;
                                                    break;
                                            }
                                            break;
                                    }
                                }
                            }
                            lastpos = "PosSaldo5";
                            lastpos = "PosSaldo5 - DataType=" + CfgDataCols[cColNr].DataType.ToString();
                            // With a partner column, all n objects receive the partner values as
                            // strings, whatever this column's data type is.
                            if (pColNr>0)
                            {
                                for (int i = 1; i <= n; i++)
                                    rkObjList[ht][i].Data[c] = pPartResults[i];
                            }
                            else switch (CfgDataCols[cColNr].DataType)
                                {
                                    // Dates are written with DateTime.ToString in the current
                                    // culture's default format. Parents without rows receive the
                                    // start extreme.
                                    case ColDType.D:
                                        for (int i = 1; i <= n; i++)
                                            rkObjList[ht][i].Data[c] = DateResults[i].ToString();
                                        break;
                                    case ColDType.N:
                                    case ColDType.W:
                                    case ColDType.F:
                                        // In the numeric branch, objects whose Data array has no
                                        // slot c are left unchanged.
                                        for (int i = 1; i <= n; i++)
                                            if (c < rkObjList[ht][i].Data.Length)
                                                rkObjList[ht][i].Data[c] = Results[i].ToString();
                                        break;
                                    default:
                                        for (int i = 1; i <= n; i++)
                                            rkObjList[ht][i].Data[c] = StrResults[i];
                                        break;
                                }
                        }
                        // Calc columns are evaluated per object by CalcColumnValue from the
                        // column's formula operand. This happens at the column's place in the
                        // pass, after every column processed before it.
                        if (CfgDataCols[cColNr].CalcType == ColCType.Calc)
                        {
                            lastpos = "PosCalc";
                            lastcol = CfgDataCols[cColNr].DisplayName;
                            // Debug.Print is conditional on the DEBUG symbol, so this trace for
                            // one display name only appears in debug builds.
                            if (lastcol=="Blanko (Bew)")Debug.Print("Berechne CType (Calc) Spalte '" + lastcol + "'");
                            for (int i = 1; i <= n; i++)
                            {
                                string v = CalcColumnValue(CfgDataCols[cColNr].CalcFormelOperand, ht, i);
                                rkObjList[ht][i].Data[c] = v;
                            }
                            
                        }
                    }
                }
			}
            catch (Exception ex)
		    {
                // Any exception ends the whole pass, and the message includes the recorded
                // position. Columns written before the failure keep their new values.
                MessageBox.Show(ex.Message + "\n" + lastpos + "\n" + lastpar + "\n" + lastcol, "Exception bei Saldierung");
		    }
		}


        /// <summary>
        /// Splits at the first '.'. The object part is upper-cased and resolved by
        /// GetObjTypeByName, and the column part is matched case-insensitively against DataColName
        /// of that type's columns. Query 0 returns the type; any other Query returns the 1-based
        /// position, with the last match winning. Without a dot or a match the result is 0. For
        /// example, "X.Betrag", where Betrag is the third column of X's type, gives 3 for Query 1.
        /// </summary>
        public int GetSColInfo(string SSource, int Query)                           // Query: 0=ObjType(1..5), 1=ColNr; Result: bei Err(OT)=0, (0,0)
        {
            int p = SSource.IndexOf('.');
            if (p == -1) return 0;
            else
            {
                string ObjName = SSource.Substring(0, p).ToUpper();
                string ColName = SSource.Substring(p + 1);
                int ObjType = GetObjTypeByName(ObjName);
                int ColNr = 0;
                if (Query == 0) return ObjType;
                else
                {
                    for (int i=1; i<=objDataColAnz[ObjType]; i++)
                    {
                        int cColNr=objDataCols[ObjType,i];
                        if (string.Compare(ColName, CfgDataCols[cColNr].DataColName, true) == 0) ColNr = i;
                    }
                    return ColNr;
                }
            }
        }

        /// <summary>
        /// Searches weDataCols, kneDataCols, peDataCols and ktoDataCols in that order for a global
        /// column number. It returns 1 to 4 for the first array that contains it and 0 otherwise,
        /// so type 5 is never returned.
        /// </summary>
        public int GetColObjType(int ColNr)
        {
            for (int i=0; i<weDataCols.Length; i++)
                if (weDataCols[i] == ColNr) return 1;
            for (int i = 0; i < kneDataCols.Length; i++)
                if (kneDataCols[i] == ColNr) return 2;
            for (int i = 0; i < peDataCols.Length; i++)
                if (peDataCols[i] == ColNr) return 3;
            for (int i = 0; i < ktoDataCols.Length; i++)
                if (ktoDataCols[i] == ColNr) return 4;
            return 0;
        }
        /// <summary>
        /// Uses the same search order and returns the zero-based position in the first array that
        /// contains the number. A column at position 0 and a column found nowhere both yield 0.
        /// </summary>
        public int GetColObjColNr(int ColNr)
        {
            for (int i = 0; i < weDataCols.Length; i++)
                if (weDataCols[i] == ColNr) return i;
            for (int i = 0; i < kneDataCols.Length; i++)
                if (kneDataCols[i] == ColNr) return i;
            for (int i = 0; i < peDataCols.Length; i++)
                if (peDataCols[i] == ColNr) return i;
            for (int i = 0; i < ktoDataCols.Length; i++)
                if (ktoDataCols[i] == ColNr) return i;
            return 0;
        }

        /// <summary>
        /// True when (rObjType, rObjNr) is the object itself or is reached upward through pList,
        /// following every parent and not only the first. Each recursion lowers ObjType by one
        /// until it equals rObjType. || short-circuits, so once a match is found the remaining
        /// parents are not searched.
        /// </summary>
        public bool IsSibling(int rObjType, int rObjNr, int ObjType, int ObjNr)
        {
            bool Result = false;
            if (rObjType == ObjType) return (rObjNr == ObjNr);
            for (int i = 0; i < rkObjList[ObjType][ObjNr].pAnz; i++)
                Result = Result || IsSibling(rObjType, rObjNr, ObjType - 1, rkObjList[ObjType][ObjNr].pList[i]);
            return Result;
        }

        /// <summary>
        /// Climbs from the object to its ancestor of type pObjType through the first parent,
        /// pList[0], reading rkDaten's lists. It returns 0 when the target type is larger, when a
        /// level has no parents, or when a number becomes 0. The same type returns ObjNr unchanged.
        /// </summary>
        public int GetParentObjNr(int ObjType, int ObjNr, int pObjType)
        {
            if (pObjType > ObjType) return 0;
            while (pObjType < ObjType && ObjNr != 0)
            {
                // A type-5 object jumps straight to type 3 or 4 through zeWeit and zeNr. With
                // zeWeit true and zeNr 7, a target of 2 continues from (3,7); a target of 4 is
                // above 3, so ObjNr becomes 0 and the loop ends with 0.
                if (ObjType == 5)                                       // Fehlerquelle Workspace
                {
                    int tmpNr = rkDaten.rkObjList[ObjType][ObjNr].zeNr;
                    ObjType = rkDaten.rkObjList[ObjType][ObjNr].zeWeit ? 3 : 4;
                    ObjNr = (pObjType <= ObjType) ? tmpNr : 0;
                }
                else
                {
                    if (rkDaten.rkObjList[ObjType][ObjNr].pAnz == 0) return 0;
                    ObjNr = rkDaten.rkObjList[ObjType][ObjNr].pList[0];
                    if (ObjNr == 0) Debug.Print("!");
                    ObjType--;
                }
            }
            return ObjNr;
        }

        public int GetWeNr(int ObjType, int ObjNr)
        {
            // Returns the type-1 ancestor. Types outside 1..5 and numbers outside 1..rkObjAnz give
            // 0, and type 1 returns itself. Type 5 goes through zeWeit and zeNr, and other types
            // follow their first parent. Unlike GetParentObjNr, this method reads this instance's
            // rkObjList.
            if (ObjType <= 0 || ObjType >= 6) return 0;							// Invalid Parameter
            else if (ObjNr <= 0 || ObjNr > rkObjAnz[ObjType]) return 0;	// Invalid Parameter
            else if (ObjType == 1) return ObjNr;
            else if (ObjType == 5) return GetWeNr(rkObjList[ObjType][ObjNr].zeWeit ? 3 : 4, rkObjList[ObjType][ObjNr].zeNr);	// Workspace ->WE/KTO
            else if (rkObjList[ObjType][ObjNr].pAnz != 0) return GetWeNr(ObjType - 1, rkObjList[ObjType][ObjNr].pList[0]);
            else return 0;
        }

        /// <summary>
        /// Collects the numbers of all objects of SiblingType below the given object. A 0 number, a
        /// 0 type, a SiblingType above 5 or an object type larger than SiblingType gives an empty
        /// array; an equal type gives just the object itself.
        /// </summary>
        public int[] GetSiblingList(int ObjType, int ObjNr, int SiblingType)
        {
            if (ObjNr == 0 || ObjType > SiblingType || ObjType==0 || SiblingType==0 || SiblingType > 5) return new int[0];
            if (ObjType == SiblingType) return new int[]{ObjNr};
            List<int> nrList = new List<int>();
            // For type-5 targets, the object's own siList comes first, and this repeats at every
            // level the recursion visits.
            if (SiblingType == 5 && rkObjList[ObjType][ObjNr].siList != null) nrList.AddRange(rkObjList[ObjType][ObjNr].siList);
            // A direct child type copies cList; a deeper type recurses into each of the cAnz
            // children. Partial results are concatenated without removing duplicates.
            if (ObjType < 5)
                if (ObjType + 1 == SiblingType)
                { if (rkObjList[ObjType][ObjNr].cList != null) nrList.AddRange(rkObjList[ObjType][ObjNr].cList); }
                else
                {
                    for (int c=0; c<rkObjList[ObjType][ObjNr].cAnz; c++)
                    {
                        int[] loc = GetSiblingList(ObjType + 1, rkObjList[ObjType][ObjNr].cList[c], SiblingType);
                        nrList.AddRange(loc);
                    }
                }
            return nrList.ToArray();
        }
		#endregion

		#region Selektionsbedingungen lesen
		#region write SelConds
		/// <summary>
		/// Without a current project entry nothing is written. Otherwise SelCond.ini in that
		/// project's folder is overwritten, using Encoding.Default.
		/// </summary>
		public void WriteSelConds() {
			if(CurrentPP==0) return;
			string fn=Path.Combine(ppList[CurrentPP].Path, "SelCond.ini");
			using (StreamWriter sw=new StreamWriter(fn, false, Encoding.Default))
			{
				sw.WriteLine("# "+RunContext.ProgName+" - Bedingungen für die Datenselektion");
				sw.WriteLine("[DirectSelect]");
				// The DirectSelect section gets one line, by Name, for each type-1 object flagged
				// in weDirectSelect.
				for (int i=1; i<=rkObjAnz[1]; i++)
					if (weDirectSelect[i])
						sw.WriteLine("DirectSelect="+rkObjList[1][i].Name);
				// Sections are written in condition-number order. ReadSelConds numbers sections 1,
				// 2, 3 in file order, so the numbers in Parent lines still point at the right
				// sections.
				for (int i=1; i<=rkDaten.SelCondAnz; i++)
				{
					sw.WriteLine("[SelCond]");
					sw.WriteLine("Name="+SelCond[i].Name);
					sw.WriteLine("Type="+SelCond[i].Type.ToString());
					sw.WriteLine("Negated="+(SelCond[i].Not?"1":"0"));
					sw.WriteLine("RefObjType="+SelCond[i].CRefObjType.ToString());
					sw.WriteLine("ObjType="+SelCond[i].CObjType.ToString());
					sw.WriteLine("Column="+SelCond[i].CColName);
					sw.WriteLine("Operator="+SelCond[i].COp.ToString());
					sw.WriteLine("Value="+SelCond[i].CVal);
					sw.WriteLine("IsFormula="+(SelCond[i].IsFormula?"1":"0"));
                    sw.WriteLine("Active=" + (SelCond[i].Active ? "1" : "0"));
                    sw.WriteLine("Parent=" + SelCond[i].ParentID.ToString());
                    // Score
                    sw.WriteLine("ScoreCond=" + (SelCond[i].ScoreCond ? "1" : "0"));
                    sw.WriteLine("ScoreVal=" + SelCond[i].ScoreVal.ToString());
                    sw.WriteLine("ScoreMulti=" + (SelCond[i].ScoreMulti ? "1" : "0"));

                    // SubConds lists child IDs, each followed by "|", as in "3|5|". ReadSelConds
                    // ignores this key and rebuilds children from Parent.
                    string subConds = "";
                    for (int j = 0; j < SelCond[i].SubCondList.Count; j++)
                        subConds += SelCond[i].SubCondList[j].ID.ToString() + "|";
                    sw.WriteLine("SubConds=" + subConds);

				}
			}
		}
		#endregion
		#region read SelConds
		/// <summary>
		/// The count is reset before the file check, so a missing SelCond.ini leaves no conditions
		/// counted and SavedDirectSelect unchanged.
		/// </summary>
		public void ReadSelConds() {
			// Parent values are gathered per section and linked only after the whole file is read,
			// because a parent section may come after its child.
			int[] PIDList=new int[SelCond.Length];
			SelCondAnz=0;
			StringBuilder DirectSelectHeader=new StringBuilder();
			string fn=Path.Combine(ppList[CurrentPP].Path, "SelCond.ini");
			if (!File.Exists(fn)) return;
			using (StreamReader sr=new StreamReader(fn, Encoding.Default))
			{
				int n=0;
				while(!sr.EndOfStream)
				{
					string line=sr.ReadLine();
					// Lines starting with '#' are skipped. The [SelCond] header is matched
					// case-insensitively and starts a new condition numbered in file order.
					if (!line.StartsWith("#"))
					{
						if (line.ToUpper()=="[SELCOND]")
						{
							n++;
							SelCond[n]=new SelCondition(n);
						}
						int p=line.IndexOf('=');
						// The key is the text before the first '=', upper-cased, so keys are
						// case-insensitive; the value is the rest, unchanged. Lines without '=' or
						// starting with it are skipped.
						if (p>0)
						{
							String key=line.Substring(0, p).ToUpper();
							String sval=line.Substring(p+1);
							switch (key)
							{
								// DirectSelect lines are collected wherever they appear, not only
								// in their own section.
								case "DIRECTSELECT": DirectSelectHeader.Append(sval+"|"); break;
								case "NAME": SelCond[n].Name=sval; break;
								case "TYPE": SelCond[n].Type=RunContext.String2Int(sval); break;
								case "NEGATED": SelCond[n].Not=(sval=="1"); break;
								case "REFOBJTYPE": SelCond[n].CRefObjType=RunContext.String2Int(sval); break;
								case "OBJTYPE": SelCond[n].CObjType=RunContext.String2Int(sval); break;
								case "COLUMN":
									// The lookup uses CObjType, so within a section the ObjType
									// line must come before Column, which is the order
									// WriteSelConds writes. Names match case-sensitively and the
									// last match wins; without a match, CColNr keeps the
									// constructor's value.
									SelCond[n].CColName=sval;
									for (int i=1; i<=objDataColAnz[SelCond[n].CObjType]; i++)
										if (CfgDataCols[objDataCols[SelCond[n].CObjType, i]].DataColName==SelCond[n].CColName)
											SelCond[n].CColNr=i;
									break;
								case "OPERATOR": SelCond[n].COp=RunContext.String2Int(sval); break;
								case "VALUE": SelCond[n].CVal=sval; break;
								case "ISFORMULA": SelCond[n].IsFormula=(sval=="1"); break;
                                case "ACTIVE": SelCond[n].Active=(sval=="1"); break;
                                case "PARENT": PIDList[n]=RunContext.String2Int(sval); break;
                                case "SCORECOND": SelCond[n].ScoreCond = (sval == "1"); break;
                                case "SCOREVAL": SelCond[n].ScoreVal = RunContext.String2Int(sval); break;
                                case "SCOREMULTI": SelCond[n].ScoreMulti = (sval == "1"); break;
                                default: break;
							}
						}
					}
				}
				SelCondAnz=n;
				SelCond[0]=new SelCondition(0);
			}
            // Names are joined so that each one is enclosed in '|'; names A and B give "|A|B|".
            SavedDirectSelect = "|"+DirectSelectHeader.ToString();
			for (int i=1; i<=SelCondAnz; i++)
			{
				// Parent numbers that are 0, out of range or point at the condition itself leave
				// the condition unmoved.
				if (PIDList[i]>0 && PIDList[i]<=SelCondAnz && PIDList[i]!=i)
					SelCond[i].MoveToParent(SelCond[PIDList[i]]);
			}
		}
		#endregion
		#endregion
        #region GlobalCond

        #region write GlobalCond
        /// <summary>
        /// Exports condition CNr with its whole sub-tree to gc_&lt;PurgeFileName result&gt;.dat in
        /// GlobalCondVz, overwriting any existing file. An invalid CNr returns before anything is
        /// written.
        /// </summary>
        public void WriteGlobalCond(string CondName, string Kategorie, string Kommentar, int CNr)
        {
            string Dn = "gc_" + PurgeFileName(CondName) + ".dat";
            string Fn = Path.Combine(RunContext.GlobalCondVz, Dn);
            if (CNr <= 0 || CNr > rkDaten.SelCondAnz) return;
           
            // GCNr and CondNr2GCNr are fields filled by IncludeGCond, so they must be reset before
            // each export. A 0 entry means the condition is not part of the export.
            GCNr = 0;
            CondNr2GCNr = new int[rkDaten.SelCondAnz+1];
            // For example, CNr 4 with sub-conditions 7 and 2, where 7 has sub-condition 9, numbers
            // 4→1, 7→2, 9→3, 2→4.
            IncludeGCond(CNr);

            // The header holds name, category, comment, the current application user as "Name
            // (UserID)" and DateTime.Now, with lines joined by "\r\n" and no trailing line break.
            string cText = "GlobalCondName=" + CondName;
            cText += "\r\nGlobalCondCategory=" + Kategorie;
            cText += "\r\nGlobalCondComment=" + Kommentar;
            cText += "\r\nGlobalCondAuthor=" + AppConfig.AppCfg.AppUserList[AppConfig.AppCfg.CurrentUserNr].Name; 
            cText += " (" + AppConfig.AppCfg.AppUserList[AppConfig.AppCfg.CurrentUserNr].UserID + ")";
            cText += "\r\nGlobalCondDate=" + DateTime.Now.ToString();

            // Sections are emitted in ascending export number, and the inner scan finds the
            // condition carrying each number. When each condition is reached once, section
            // positions match the numbers used in Parent and SubConds, which ProcessGlobalCondData
            // relies on.
            for (int Nr = 1; Nr <= GCNr; Nr++)
            {
                for (int i = 1; i <= SelCondAnz; i++)
                    if (CondNr2GCNr[i]==Nr)
                {
                    cText += "\r\n[SelCond]";
                    cText += "\r\nName=" + SelCond[i].Name;
                    cText += "\r\nType=" + SelCond[i].Type.ToString();
                    cText += "\r\nNegated=" + (SelCond[i].Not ? "1" : "0");
                    cText += "\r\nRefObjType=" + SelCond[i].CRefObjType.ToString();
                    cText += "\r\nObjType=" + SelCond[i].CObjType.ToString();
                    cText += "\r\nColumn=" + SelCond[i].CColName;
                    cText += "\r\nOperator=" + SelCond[i].COp.ToString();
                    cText += "\r\nValue=" + SelCond[i].CVal;
                    cText += "\r\nIsFormula=" + (SelCond[i].IsFormula ? "1" : "0");
                    cText += "\r\nActive=" + (SelCond[i].Active ? "1" : "0");
                    // A parent outside the exported tree, including the root's own parent, maps to
                    // 0, so the root becomes a top-level condition on import.
                    cText += "\r\nParent=" + CondNr2GCNr[SelCond[i].ParentID].ToString();

                    cText += "\r\nScoreCond=" + (SelCond[i].ScoreCond ? "1" : "0");
                    cText += "\r\nScoreVal=" + SelCond[i].ScoreVal.ToString();
                    cText += "\r\nScoreMulti=" + (SelCond[i].ScoreMulti ? "1" : "0");

                    string subConds = "";
                    for (int j = 0; j < SelCond[i].SubCondList.Count; j++)
                        subConds += CondNr2GCNr[SelCond[i].SubCondList[j].ID].ToString() + "|";
                    cText += "\r\nSubConds=" + subConds;
                }
            }
            File.WriteAllText(Fn, cText, Encoding.Default);
        }

        
        /// <summary>
        /// Numbers the condition and then its sub-conditions depth-first, in SubCondList order. A
        /// condition reached again gets a new, higher number that replaces its earlier mapping.
        /// </summary>
        public void IncludeGCond(int CNr)
        {
            CondNr2GCNr[CNr] = ++GCNr;
            for (int i = 0; i < SelCond[CNr].SubCondList.Count; i++)
                IncludeGCond(SelCond[CNr].SubCondList[i].ID);
        }
        /// <summary>
        /// Works like the first overload, but also exports each condition in cNrList with its
        /// sub-tree, numbered after CNr's tree in list order. Section text comes from
        /// SelCondition.GetSaveText, given the mapped SubConds list and the mapped parent number.
        /// </summary>
        public void WriteGlobalCond(string CondName, string Kategorie, string Kommentar, int CNr, List<int> cNrList)
        {
            string Dn = "gc_" + PurgeFileName(CondName) + ".dat";
            string Fn = Path.Combine(RunContext.GlobalCondVz, Dn);
            if (CNr <= 0 || CNr > rkDaten.SelCondAnz) return;

            GCNr = 0;
            CondNr2GCNr = new int[rkDaten.SelCondAnz + 1];
            IncludeGCond(CNr);

            if (cNrList != null)
                for (int i = 0; i < cNrList.Count; i++)
                    IncludeGCond(cNrList[i]);

            // Header lines end with AppendLine's line break, unlike the "\r\n" joining in the
            // first overload.
            StringBuilder sb = new StringBuilder();

            sb.AppendLine("GlobalCondName=" + CondName);
            sb.AppendLine("GlobalCondCategory=" + Kategorie);
            sb.AppendLine("GlobalCondComment=" + Kommentar);
            sb.AppendLine("GlobalCondAuthor=" + AppConfig.AppCfg.AppUserList[AppConfig.AppCfg.CurrentUserNr].Name
                + " (" + AppConfig.AppCfg.AppUserList[AppConfig.AppCfg.CurrentUserNr].UserID + ")");
            sb.AppendLine("GlobalCondDate=" + DateTime.Now.ToString());

            for (int Nr = 1; Nr <= GCNr; Nr++)
            {
                for (int i = 1; i <= SelCondAnz; i++)
                    if (CondNr2GCNr[i] == Nr)
                    {
                        string subConds = "";
                        for (int j = 0; j < SelCond[i].SubCondList.Count; j++)
                            subConds += CondNr2GCNr[SelCond[i].SubCondList[j].ID].ToString() + "|";
                        sb.Append(SelCond[i].GetSaveText(subConds, CondNr2GCNr[SelCond[i].ParentID]));
                    }
            }
            File.WriteAllText(Fn, sb.ToString(), Encoding.Default);
        }

        #endregion

        #region read GlobalCondList
        public void ReadGlobalCondList()
        {
            // Only the top directory is searched. GlobalCondList shares its index with
            // GlobalCondFiles, which ReadGlobalCondData relies on. A missing folder throws from
            // Directory.GetFiles, outside the per-file try.
            GlobalCondFiles = Directory.GetFiles(RunContext.GlobalCondVz, "gc_*.dat", SearchOption.TopDirectoryOnly);
            GlobalCondAnz = GlobalCondFiles.Length;
            GlobalCondList = new GlobalCondition[GlobalCondFiles.Length];

            for (int i = 0; i < GlobalCondAnz; i++)
                try
                {
                    // Only the GlobalCond header keys are taken; condition keys fall to default. A
                    // failing file is reported and the loop goes on, and that entry keeps whatever
                    // was set before the failure.
                    GlobalCondList[i] = new GlobalCondition(GlobalCondFiles[i]);
                    string[] fContent = File.ReadAllLines(GlobalCondFiles[i], Encoding.Default);
                    for (int j = 0; j < fContent.Length; j++)
                    {
                        int pos = fContent[j].IndexOf("=");
                        if (pos != -1)
                        {
                            string sKey = fContent[j].Substring(0, pos).ToUpper();
                            string sVal = fContent[j].Substring(pos + 1);
                            switch (sKey)
                            {
                                case "GLOBALCONDNAME": GlobalCondList[i].Name = sVal; break;
                                case "GLOBALCONDCATEGORY": GlobalCondList[i].Category = sVal; break;
                                case "GLOBALCONDCOMMENT": GlobalCondList[i].Comment = sVal; break;
                                case "GLOBALCONDAUTHOR": GlobalCondList[i].Author = sVal; break;
                                case "GLOBALCONDDATE": GlobalCondList[i].DateSaved = sVal; break;
                                default: break;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Fehler beim Lesen der Datei '" + GlobalCondFiles[i] + "':\n" + ex.Message, 
                        "Globale Bedingung einlesen", MessageBoxButtons.OK, MessageBoxIcon.Hand );
                }
        }
        #endregion 

        #region read GlobalCondData

        /// <summary>
        /// gcNr indexes GlobalCondFiles from the last ReadGlobalCondList. The method returns null
        /// when the file no longer exists or reading fails, after showing the error.
        /// </summary>
        public string[] ReadGlobalCondData(int gcNr)
        {
            string Fn = GlobalCondFiles[gcNr];
            if (!File.Exists(Fn)) return null;
            try
            {
                return File.ReadAllLines(Fn, Encoding.Default);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "ReadGlobalCondData", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            return null;
        }

        /// <summary>
        /// Appends the file's conditions after the existing ones without replacing any. It returns
        /// the column names not found for their condition's object type, each followed by "|"; it
        /// returns "" when all are found and null for null input.
        /// </summary>
        public string ProcessGlobalCondData(string[] gcData)
        {
            if (gcData == null) return null;
            string compatOut = "";    // Incompatible Columns
            int[] PIDList = new int[SelCond.Length];
            // New sections are numbered from SelCondAnz+1. SelCondAnz itself keeps its old value
            // until the end, because the PARENT offset below depends on it.
            int lastSCond = SelCondAnz;
            for (int i = 0; i < gcData.Length; i++)
            {
                string line = gcData[i];
                if (!line.StartsWith("#"))
                {
                    if (line.ToUpper() == "[SELCOND]")
                    {
                        lastSCond++;
                        SelCond[lastSCond] = new SelCondition(lastSCond);
                    }
                    int p = line.IndexOf('=');
                    if (p > 0)
                    {
                        String key = line.Substring(0, p).ToUpper();
                        String sval = line.Substring(p + 1);
                        switch (key)
                        {
                            case "NAME": SelCond[lastSCond].Name = sval; break;
                            case "TYPE": SelCond[lastSCond].Type = RunContext.String2Int(sval); break;
                            case "NEGATED": SelCond[lastSCond].Not = (sval == "1"); break;
                            case "REFOBJTYPE": SelCond[lastSCond].CRefObjType = RunContext.String2Int(sval); break;
                            case "OBJTYPE": SelCond[lastSCond].CObjType = RunContext.String2Int(sval); break;
                            case "COLUMN":
                                SelCond[lastSCond].CColName = sval;
                                bool isCompat = false;
                                // Names match case-sensitively and the last match wins. An
                                // unmatched name is added to compatOut, and CColNr keeps the
                                // constructor's value.
                                for (int j = 1; j <= objDataColAnz[SelCond[lastSCond].CObjType]; j++)
                                        if (CfgDataCols[objDataCols[SelCond[lastSCond].CObjType, j]].DataColName ==
                                            SelCond[lastSCond].CColName)
                                        {
                                            isCompat = true;
                                            SelCond[lastSCond].CColNr = j;
                                        }
                                if (!isCompat) compatOut += sval + "|";
                                break;
                            case "OPERATOR": SelCond[lastSCond].COp = RunContext.String2Int(sval); break;
                            case "VALUE": SelCond[lastSCond].CVal = sval; break;
                            case "ISFORMULA": SelCond[lastSCond].IsFormula = (sval == "1"); break;
                            case "ACTIVE": SelCond[lastSCond].Active = (sval == "1"); break;
                            // File numbers 1..k are shifted by the old count to the new slots;
                            // with SelCondAnz 10, a Parent of 1 becomes 11.
                            case "PARENT": PIDList[lastSCond] = RunContext.String2Int(sval) + SelCondAnz; break;
                            case "SCORECOND": SelCond[lastSCond].ScoreCond = (sval == "1"); break;
                            case "SCOREVAL": SelCond[lastSCond].ScoreVal = RunContext.String2Int(sval); break;
                            case "SCOREMULTI": SelCond[lastSCond].ScoreMulti = (sval == "1"); break;
                            default: break;
                        }
                    }
                }
            }
            // Only parents inside the newly added range are linked. A file Parent of 0 becomes the
            // old SelCondAnz, fails the > test and stays top-level instead of joining the last
            // existing condition. With SelCondAnz 10 and Parents 0, 1, 1, conditions 12 and 13
            // move under 11.
            for (int i = SelCondAnz + 1; i <= lastSCond; i++)
                if (PIDList[i] > SelCondAnz && PIDList[i] <= lastSCond)
                    SelCond[i].MoveToParent(SelCond[PIDList[i]]);
            // The count is raised last, so the imported conditions join the list only after their
            // links are set.
            SelCondAnz = lastSCond;
            return compatOut;
        }  
        #endregion
        #endregion

    }
    #endregion
}
