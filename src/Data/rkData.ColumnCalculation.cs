/*
 * Evaluates configured column formulas and aggregate (saldo) columns over a five-level object
 * hierarchy in rkObjList, where each level's objects are numbered from 1 and keep their column
 * values as strings in Data. CalcColumnValue evaluates a formula tree of literals, column
 * references, variables and terms, recursing into terms and using CompareDType for comparisons.
 * ReCalcCCols applies it to one object's calculated columns and then to the objects in its pList.
 * ReCalcSaldoCol and TriggerReCalcSaldoCols recompute aggregate columns by scanning the source
 * objects for each target object, while Saldierung_ohneDebug recomputes every level from 5 down to
 * 1. All values travel as strings and are parsed through RunContext each time they are used, and
 * objDataCols, CfgDataCols and rkObjAnz map object column positions to configuration columns and
 * give the object counts.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

using PRILARIX.RK.Context;

namespace PRILARIX.RK.Data
{
	/// <summary>
	/// Summary description for rkData.
	/// </summary>
	partial class rkData
	{
		// rechnet eine Cfg-Spalte aus
		public string CalcColumnValue(FormelOperand fo, int ObjType, int ObjNr)
		{
			// Evaluates a formula operand for object ObjNr on level ObjType and returns the value
			// as a string. S only collects context for the error dialog. An exception, an unknown
			// operand type or an operator the chosen result type does not handle all end in an
			// empty string.
			string S = "Type=" + fo.Type.ToString() + "\nObjType=" + ObjType.ToString() + "\nObjNr=" + ObjNr.ToString();
			S = S + "\nObjAnz=" + rkObjAnz[ObjType].ToString();
			S = S + "\nObjColNr=" + fo.ObjColNr.ToString();
			try
			{
				switch (fo.Type)
				{
				case FormelOperandType.Literal:
					return fo.Literal;
				case FormelOperandType.Column:
                    // A column on the same level, or one with level 0, is read straight from the
                    // current object's Data row at the operand's column position.
                    if (fo.ObjType == 0 || fo.ObjType == ObjType)	// nach derzeitiger Definition immer aus demselben Objekt-Level!
					{
                        string Result = rkObjList[ObjType][ObjNr].Data[fo.ObjColNr];
						return Result;
					}
					else
					{
						// nach oben hängeln:
						int pObjNr = ObjNr;
						// Otherwise climb one level per step by following the first pList entry
						// from level t to an object on level t-1; e.g. ObjType 3 with target level
						// 1 takes two hops.
						int pGrpType = ObjType;
						while (pGrpType > fo.ObjType)	// geht evtl. 'hinter' das Ziel'Level', dann aber i.d.F. abbrechen
						{
							// An object with no pList entries, or whose first entry is 0, has no
							// link, so stopping here leaves pGrpType above the target.
							if (rkObjList[pGrpType][pObjNr].pAnz == 0) break;
							if (rkObjList[pGrpType][pObjNr].pList[0] == 0) break;
							pObjNr = rkObjList[pGrpType][pObjNr].pList[0];
							pGrpType--;
						}
						// Only an exact level match is read. A broken chain gives an empty string,
						// and so does a target level numbered higher than ObjType, because the
						// loop never runs.
						if (pGrpType == fo.ObjType)	// Fundamental, denn sonst liefert der GrpLookup Blödsinn
						{
							S = S + "\npObjNr=" + pObjNr.ToString();
							S = S + "\nObjColAnz=" + rkObjList[ObjType][pObjNr].Data.Length.ToString();
							string Result = rkObjList[pGrpType][pObjNr].Data[fo.ObjColNr];
							return Result;
						}
						else
						{
							return "";
						}
					}
				case FormelOperandType.Variable:
					// 1.9.1: wir schicken verschiedene Systemvariablen mit, z.B. AUTO
					S = S + "\npVarName=" + fo.VarName;
					if (fo.VarName == "AUTO") return System.IO.Path.GetFileNameWithoutExtension(CurrInputFile) + "-" + CurrInputLine.ToString().PadLeft(5, '0');

					// Without pre-read header and data values, no variable except AUTO can be
					// resolved.
					if (PreHeaderVals == null || PreDataVals == null) return "";
					S = S + "\npPreHeaderVals=" + PreHeaderVals.Length.ToString();
					S = S + "\npPreDataVals=" + PreDataVals.Length.ToString();

					// Other names are matched case-insensitively against the header values, and
					// the data value at the same position is returned, trimmed of RemoveChars.
					// Only positions present in both arrays are searched, and an unknown name
					// gives an empty string.
					for (int VarColNr = 0; VarColNr < PreHeaderVals.Length && VarColNr < PreDataVals.Length; VarColNr++)
						if (String.Compare(PreHeaderVals[VarColNr], fo.VarName, true) == 0)
							return PreDataVals[VarColNr].Trim(RemoveChars);

					return "";
				case FormelOperandType.Term:
					Term t = fo.TermPtr;
					// All operands are evaluated up front, so iif evaluates both branches. A
					// missing third operand counts as an empty string.
					string s0 = CalcColumnValue(t.LVal, ObjType, ObjNr);
					string s1 = CalcColumnValue(t.RVal, ObjType, ObjNr);
					string s2 = (t.RVal2 == null) ? "" : CalcColumnValue(t.RVal2, ObjType, ObjNr);

					// Spezialkonstrukt Datum/Datum
					if (t.LVal.DType == ColDType.D &&
						t.RVal.DType == ColDType.D &&
						t.Operator == TermOperator.minus)
					{
						// Two date operands joined by minus give the whole-day difference,
						// whatever type the term itself has; e.g. the 10th minus the 1st of the
						// same month gives 9.
						DateTime dt0 = RunContext.String2DateTime(s0), dt1 = RunContext.String2DateTime(s1);
						return dt0.Subtract(dt1).Days.ToString();
					}

					// Otherwise the term's result type selects the arithmetic. An operator not
					// listed for that type breaks out, and the method then returns an empty
					// string.
					switch (fo.DType)
					{
						case ColDType.N:
						case ColDType.W:
						case ColDType.F:
							// The numeric types N, W and F share decimal arithmetic on the parsed
							// operands.
							decimal d0 = RunContext.String2Decimal(s0), d1 = RunContext.String2Decimal(s1);
							switch (t.Operator)
							{
							case TermOperator.plus:
								return (d0 + d1).ToString();
							case TermOperator.minus:
								return (d0 - d1).ToString();
							case TermOperator.mult:
								return (d0 * d1).ToString();
							case TermOperator.div:
								// Division by zero yields an empty string instead of an exception.
								return (d1 == 0 ? "" : (d0 / d1).ToString());
							case TermOperator.max:
								// max and min return the chosen operand's original text, not a
								// reformatted number.
								return (d0 > d1 ? s0 : s1);
							case TermOperator.min:
								return (d0 < d1 ? s0 : s1);
							case TermOperator.abs:
								return (Math.Abs(d0)).ToString();
							case TermOperator.equal:
								// Comparisons go through CompareDType with each operand's own type
								// and return the flag 1 or 0, which iif and not then accept as
								// input.
								return (CompareDType(s0, t.LVal.DType, s1, t.RVal.DType) == 0 ? "1" : "0");
							case TermOperator.not:
								return (d0 == 0 ? "1" : "0");
							case TermOperator.gt:
								return (CompareDType(s0, t.LVal.DType, s1, t.RVal.DType) > 0 ? "1" : "0");
							case TermOperator.lt:
								return (CompareDType(s0, t.LVal.DType, s1, t.RVal.DType) < 0 ? "1" : "0");
							case TermOperator.iif:
								// iif treats only the exact text 1 as true.
								return (s0 == "1" ? s1 : s2);
							}
							break;
						case ColDType.D:
							DateTime dd0 = RunContext.String2DateTime(s0), dd1 = RunContext.String2DateTime(s1);
							// For a date result the right operand is read as a day count. plus and
							// minus shift the left date and return its full ToString form, while
							// max and min return only the short date.
							int d = RunContext.String2Int(s1);
							switch (t.Operator)
							{
							case TermOperator.plus:
								return (dd0.AddDays(d)).ToString();
							case TermOperator.minus:
								return (dd0.AddDays(-d)).ToString();
							case TermOperator.max:
								return (dd0 > dd1 ? dd0.ToShortDateString() : dd1.ToShortDateString());
							case TermOperator.min:
								return (dd0 < dd1 ? dd0.ToShortDateString() : dd1.ToShortDateString());
							case TermOperator.abs:
								return s0;
							case TermOperator.iif:
								return (s0 == "1" ? s1 : s2);
							}
							break;
						default:
							int s = 0;
							char c = ' ';
							switch (t.Operator)
							{
							case TermOperator.plus:
								// For text results, plus concatenates, and max and min compare
								// case-insensitively.
								return s0 + s1;
							case TermOperator.max:
								return (String.Compare(s0, s1, true) > 0 ? s0 : s1);
							case TermOperator.min:
								return (String.Compare(s0, s1, true) < 0 ? s0 : s1);
							case TermOperator.abs:
								return s0;
							case TermOperator.iif:
								return (s0 == "1" ? s1 : s2);
								// gegenüber dem Basisoutput vertauschte Parameter
							case TermOperator.substr:
								// substr takes a 1-based offset in s1 and a length in s2. ABCDEF
								// with 2 and 3 gives BCD; with 2 and 9 the length overruns, so the
								// rest, BCDEF, is returned. An offset of 0 or less, or past the
								// end, gives an empty string.
								int off = RunContext.String2Int(s1), len = RunContext.String2Int(s2);
								if (off > s0.Length || !(off > 0)) return "";
								return (String.IsNullOrEmpty(s2) || off + len > s0.Length) ? s0.Substring(off - 1) : s0.Substring(off - 1, len);
							case TermOperator.padleft:
								// The pad operators take the target width in s1 and use the first
								// character of s2 as pad character, space by default; e.g. 42
								// padded left to width 5 with 0 gives 00042. A width of 0 or less
								// gives an empty string, and text already long enough is returned
								// unchanged.
								s = RunContext.String2Int(s1);
								c = String.IsNullOrEmpty(s2) ? ' ' : s2[0];
								if (!(s > 0)) return "";
								return (s0.Length >= s) ? s0 : s0.PadLeft(s, c);
							case TermOperator.padright:
								s = RunContext.String2Int(s1);
								c = String.IsNullOrEmpty(s2) ? ' ' : s2[0];
								if (!(s > 0)) return "";
								return (s0.Length >= s) ? s0 : s0.PadRight(s, c);
							case TermOperator.subst:
                                // subst uses the first table entry whose ColName or FileName
                                // equals s1 exactly, and passes s2 equal to 1 as a flag to
                                // GetSubstVal. With no matching entry the input text is returned
                                // unchanged.
                                for (int SubstNr = 0; SubstNr < SubstTable.Length; SubstNr++)
                                    if (String.Compare(SubstTable[SubstNr].ColName, s1) == 0 || String.Compare(SubstTable[SubstNr].FileName, s1) == 0)
                                        return SubstTable[SubstNr].GetSubstVal(s0, s2 == "1");
								return s0;
							}
							break;
					}
					break;
				}
			}
			catch (Exception e)
			{
				// Unless suppressed, the error is shown with the context collected in S. Answering
				// No sets the flag, so later errors are no longer shown while it stays set.
				if (!SuppressCalcColumnValueException)
				{
					S = S + "\n" + e.Message + "\n\nDiese Fehlermeldung weiterhin anzeigen?";
					DialogResult QQ = MessageBox.Show(S, "CalcColumnValue Exception", MessageBoxButtons.YesNo, MessageBoxIcon.Stop);
					SuppressCalcColumnValueException = (QQ == DialogResult.No);
				}
			}
			// Reached after a caught exception or an operator that the result type does not
			// handle.
			return "";
		}

        // Hilfsfunktion 'above' zum bundlen verschiedener Typen von Daten
        public int CompareDType(string sLVal, ColDType lDType, string sRVal, ColDType rDType)
		{
			// Compares two values by a common type and returns a negative, zero or positive
			// result. Identical text counts as equal without any parsing.
			if (sLVal == sRVal) return 0;

			// Differing types fall back to N, but two numeric types are promoted instead, with F
			// beating N and W beating both; e.g. N with F compares as F, and F with W as W.
			ColDType cDType = (lDType == rDType) ? lDType : ColDType.N;
			if ((lDType == ColDType.N || lDType == ColDType.W || lDType == ColDType.F) &&
				(rDType == ColDType.N || rDType == ColDType.W || rDType == ColDType.F))
			{
				cDType = ColDType.N;
				if (lDType == ColDType.F || rDType == ColDType.F) cDType = ColDType.F;
				if (lDType == ColDType.W || rDType == ColDType.W) cDType = ColDType.W;
			}

			// W and F compare as decimals, N as integers through String2Int, D as dates, and any
			// other type by culture-sensitive, case-sensitive string order. A mixed non-numeric
			// pair such as D with S therefore compares as integers.
			switch (cDType)
			{
			case ColDType.W:
			case ColDType.F:
				decimal d0 = RunContext.String2Decimal(sLVal), d1 = RunContext.String2Decimal(sRVal);
				if (d0 == d1) return 0;
                return d0 > d1 ? 1 : -1;
			case ColDType.N:
				int i0 = RunContext.String2Int(sLVal), i1 = RunContext.String2Int(sRVal);
				if (i0 == i1) return 0;
                return i0 > i1 ? 1 : -1;
			case ColDType.D:
				DateTime dt1 = RunContext.String2DateTime(sLVal), dt2 = RunContext.String2DateTime(sRVal);
				return DateTime.Compare(dt1, dt2);
			default:
				return String.Compare(sLVal, sRVal);
			}
		}

		// Objekt-Rekalkulation, ggf. Varianten für spezifische Nodes...
		public void ReCalcCCols(int ObjType, int ObjNr)
		{
			// Recalculates each calculated column of one object, then recurses into the objects in
			// its pList on the next lower level number. A level outside 1 to 5 or an object number
			// out of range ends the call, which also stops the recursion below level 1.
			if (ObjType < 1 || ObjType > 5) return;
			if (ObjNr <= 0 || ObjNr > rkObjAnz[ObjType]) return;

			try
			{
				// CalcCols berechnen...

				for (int ObjDataCol = 1; ObjDataCol <= objDataColAnz[ObjType]; ObjDataCol++)
				{
					// objDataCols maps the column position to its configuration column. Positions
					// are computed in ascending order, so a formula sees fresh values for columns
					// left of it but older values for columns right of it.
					int CfgDataColNr = objDataCols[ObjType, ObjDataCol];
					if (CfgDataCols[CfgDataColNr].CalcType == ColCType.Calc)
					{
						// CType.Calc-Spalte berechnen
						string cVal = CalcColumnValue(CfgDataCols[CfgDataColNr].CalcFormelOperand, ObjType, ObjNr);
						rkObjList[ObjType][ObjNr].Data[ObjDataCol] = cVal;
					}
				}

				// Kindobjekte rekursiv rekalkulieren...
				if (rkObjList[ObjType][ObjNr].pList != null)
					foreach (int OType in rkObjList[ObjType][ObjNr].pList)
						ReCalcCCols(ObjType - 1, OType);
			}
			// hier sollten keine Fehler mehr auftreten, denn Fehlerfälle wurden
			// bei der Baumerzeugung behandelt bzw. Funktionsmemberfehler wurden
			// durch Loadtime-Check der Formelbäume abgeklärt.
			catch (Exception e)
			{
				// An exception aborts the remaining columns and the recursion into pList for this
				// object; only a message is shown.
				MessageBox.Show(e.Message, "ReCalcCCols", MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
		}

		// Saldierung...
		public void ReCalcSCols()
		{
			// Recomputes every saldo column in configuration order, from 1 through CfgDataColAnz.
			for (int cColNr = 1; cColNr <= CfgDataColAnz; cColNr++)
				if (CfgDataCols[cColNr].CalcType == ColCType.Saldo)
					ReCalcSaldoCol(cColNr);
		}

		/// <summary>
		/// Recomputes only the saldo columns that a change to configuration column TriggerColNr
		/// affects: those whose source resolves to it, and MAX or MIN columns whose first parameter
		/// ends with its DataColName, compared case-insensitively. Debug.Print output appears only
		/// in debug builds.
		/// </summary>
		public void TriggerReCalcSaldoCols(int TriggerColNr)
		{
			Debug.Print("RECALC TriggerColNr: " + TriggerColNr.ToString());
			Debug.Print("RECALC TriggerColName: " + CfgDataCols[TriggerColNr].DisplayName);

			for (int cColNr = 1; cColNr <= CfgDataColAnz; cColNr++)
				if (CfgDataCols[cColNr].CalcType == ColCType.Saldo)
				{
					// Selector 0 resolves the source to an object level and selector 1 to a column
					// position on that level. objDataCols turns the pair into a configuration
					// column number that can be compared with TriggerColNr.
					int ObjType = GetSColInfo(CfgDataCols[cColNr].SaldoSource, 0);
					int ObjDataColNr = GetSColInfo(CfgDataCols[cColNr].SaldoSource, 1);
					int SColNr = objDataCols[ObjType, ObjDataColNr];

					if (SColNr == TriggerColNr)
						ReCalcSaldoCol(cColNr);
					else if ((CfgDataCols[cColNr].SaldoType == SaldoCalcType.MAX ||
							CfgDataCols[cColNr].SaldoType == SaldoCalcType.MIN) &&
							CfgDataCols[cColNr].SaldoParameters != null &&
							CfgDataCols[cColNr].SaldoParameters.Count > 0 &&
							CfgDataCols[cColNr].SaldoParameters[0].EndsWith(
							CfgDataCols[TriggerColNr].DataColName,
							StringComparison.OrdinalIgnoreCase)
							)
					{
						ReCalcSaldoCol(cColNr);
					}
				}
		}

		/// <summary>
		/// Recomputes one saldo column for every target object by scanning all source objects and
		/// keeping those that IsSibling accepts, so the work grows as target count times source
		/// count. Each target's accumulators are reset first, and the result is written into the
		/// target column as a string.
		/// </summary>
		public void ReCalcSaldoCol(int cColNr)
		{
			int cColSColNr = CfgDataCols[cColNr].ObjDataColNr;		// Ziel-Objektspaltennr
			int cObjType = CfgDataCols[cColNr].ObjType;				// Ziel-Objekttype = SColType
			int cObjAnz = rkObjAnz[cObjType];

			if (CfgDataCols[cColNr].CalcType == ColCType.Saldo)
			{
				int SObjType = GetSColInfo(CfgDataCols[cColNr].SaldoSource, 0);		// Quell-Objekttype 0:Wohin/1:Woher
				int SColNr = GetSColInfo(CfgDataCols[cColNr].SaldoSource, 1);     // Quell-Objektspaltennr
				int SColLObjAnz = rkObjAnz[SObjType];

				SaldoCalcType cSaldoCalcType = CfgDataCols[cColNr].SaldoType;
				// Saldomethoden(-parameter) ermitteln:

				for (int crsrObjNr = 1; crsrObjNr <= cObjAnz; crsrObjNr++)
				{
					// The date accumulator starts at the smallest date for MAX and the largest for
					// MIN, so the first real date replaces it. The decimal accumulator starts at 0
					// for every method.
					DateTime dVal = (cSaldoCalcType != SaldoCalcType.MIN) ? DateTime.MinValue : DateTime.MaxValue;
					decimal NeuerDecimalWertNachIntakeEinzelwert = 0;
                    // Sets holds text results: the comma list for SUM and SET, the extreme for
                    // text MAX and MIN, and the outcome of EXIST for text columns.
                    string Sets = "";
					int SaldoMethodRelCol = -1;
					int SaldoMethodRelColNr = 0;
					string SaldoMethodRelColVal = "";

					// For MAX and MIN, a first parameter names a related column. That column's
					// value from the winning source object is stored instead of the extreme, but
					// only when the related column lies on the source level.
					if ((cSaldoCalcType == SaldoCalcType.MAX || cSaldoCalcType == SaldoCalcType.MIN)
						&& CfgDataCols[cColNr].SaldoParameters != null
						&& CfgDataCols[cColNr].SaldoParameters.Count > 0
						)
					{
						SaldoMethodRelCol = GetSColInfo(CfgDataCols[cColNr].SaldoParameters[0], 0);
						if (SObjType == SaldoMethodRelCol)
							SaldoMethodRelColNr = GetSColInfo(CfgDataCols[cColNr].SaldoParameters[0], 1);
					}

					// With a related column, the comparison type comes from the source column's
					// configuration; otherwise it comes from the saldo column's own.
					int SaldoMethodRelColObjDataColNr = (SaldoMethodRelColNr > 0) ? objDataCols[SObjType, SColNr] : cColNr;
					// Rückgabewert von MAX/MIN kann von sich oder von einer anderen column abhängig sein

					int lObjNum = 0;
					// lObjNum counts the matched sources and lObjNumVal those with a non-zero
					// value; AVG and AVGX divide by these counts.
					int lObjNumVal = 0;
					for (int crsrObjList = 1; crsrObjList <= SColLObjAnz; crsrObjList++)
					{
						if (IsSibling(cObjType, crsrObjNr, SObjType, crsrObjList))
						{
							lObjNum++;
							string cVal1 = rkObjList[SObjType][crsrObjList].Data[SColNr];
							decimal cVal = RunContext.String2Decimal(cVal1);
							string szVal = (SaldoMethodRelColNr > 0) ? rkObjList[SObjType][crsrObjList].Data[SaldoMethodRelColNr] : "";
							if (cVal != 0) lObjNumVal++;

							switch (cSaldoCalcType)
							{
							case SaldoCalcType.SUM:
								NeuerDecimalWertNachIntakeEinzelwert += cVal;
								// SUM also joins the raw texts, which is what a text-typed SUM
								// column stores.
								Sets = (Sets == "") ? cVal1 : Sets + "," + cVal1;
								break;
							case SaldoCalcType.SET:
								// SET keeps distinct non-empty values in first-seen order,
								// compared case-insensitively; e.g. a, B, A gives a,B. Wrapping
								// the list in commas prevents partial matches such as a inside ab.
								if (!string.IsNullOrEmpty(cVal1) && ("," + Sets + ",").IndexOf("," + cVal1 + ",", StringComparison.OrdinalIgnoreCase) == -1)
									Sets = (Sets == "") ? cVal1 : Sets + "," + cVal1;
								break;
							case SaldoCalcType.SUMP:
								if (cVal > 0) NeuerDecimalWertNachIntakeEinzelwert += cVal;
								break;
							case SaldoCalcType.SUMN:
								if (cVal < 0) NeuerDecimalWertNachIntakeEinzelwert += cVal;
								break;
							case SaldoCalcType.MAX:
								switch (CfgDataCols[SaldoMethodRelColObjDataColNr].DataType)
								{
								case ColDType.D:
									DateTime dVal2 = RunContext.String2DateTime(cVal1);
									dVal = DateTime.Compare(dVal, dVal2) > 0 ? dVal : dVal2;
									// After the update, dVal not exceeding dVal2 means this source
									// holds the extreme, so among equal extremes the last source
									// object supplies the related value.
									if (SaldoMethodRelColNr > 0 && DateTime.Compare(dVal, dVal2) <= 0)
										SaldoMethodRelColVal = szVal;
									break;
								case ColDType.N:
								case ColDType.W:
								case ColDType.F:
									NeuerDecimalWertNachIntakeEinzelwert = (NeuerDecimalWertNachIntakeEinzelwert > cVal) ? NeuerDecimalWertNachIntakeEinzelwert : cVal;
									if (SaldoMethodRelColNr > 0 && NeuerDecimalWertNachIntakeEinzelwert <= cVal) SaldoMethodRelColVal = szVal;
									break;
                                case ColDType.S:
                                    // The comparison uses keys from KeyVal2CmpVal for this saldo
                                    // column, but the raw value is what gets stored.
                                    String sVal = KeyVal2CmpVal(Sets, cColNr);
                                    String sVal2 = KeyVal2CmpVal(cVal1, cColNr);
                                    Sets = (String.Compare(sVal, sVal2) > 0) ? Sets : cVal1;
                                    if (SaldoMethodRelColNr > 0 && String.Compare(sVal, sVal2) <= 0) SaldoMethodRelColVal = szVal; // Vergleich mit den cmpKey-Werten
                                    break;
                                default:
									Sets = (String.Compare(Sets, cVal1) > 0) ? Sets : cVal1;
									if (SaldoMethodRelColNr > 0 && String.Compare(Sets, cVal1) <= 0) SaldoMethodRelColVal = szVal;
									break;
								}
								break;
							case SaldoCalcType.MIN:
								switch (CfgDataCols[SaldoMethodRelColObjDataColNr].DataType)
								{
								case ColDType.D:
									// For MIN, an empty date text is ignored by reusing the
									// current minimum.
									DateTime dVal2 = (cVal1 == "") ? dVal : RunContext.String2DateTime(cVal1);
									dVal = (DateTime.Compare(dVal, dVal2) < 0) ? dVal : dVal2;
									if (SaldoMethodRelColNr > 0 && DateTime.Compare(dVal, dVal2) >= 0) SaldoMethodRelColVal = szVal;
									break;
								case ColDType.N:
								case ColDType.W:
								case ColDType.F:
									NeuerDecimalWertNachIntakeEinzelwert = (NeuerDecimalWertNachIntakeEinzelwert < cVal) ? NeuerDecimalWertNachIntakeEinzelwert : cVal;
									if (SaldoMethodRelColNr > 0 && NeuerDecimalWertNachIntakeEinzelwert >= cVal) SaldoMethodRelColVal = szVal;
									break;
                                case ColDType.S:
                                    String sVal = KeyVal2CmpVal(Sets, cColNr);
                                    String sVal2 = KeyVal2CmpVal(cVal1, cColNr);
                                    Sets = String.Compare(sVal, sVal2) < 0 ? Sets : cVal1;
                                    if (SaldoMethodRelColNr > 0 && String.Compare(sVal, sVal2) >= 0) SaldoMethodRelColVal = szVal;
                                    break;
                                default:
									Sets = (String.Compare(Sets, cVal1) < 0) ? Sets : cVal1;
									if (SaldoMethodRelColNr > 0 && String.Compare(Sets, cVal1) >= 0) SaldoMethodRelColVal = szVal;
									break;
								}
								break;
							case SaldoCalcType.AVG:
								// AVG keeps a running mean: values 2, 4 and 9 give 2, then
								// (2*1+4)/2=3, then (3*2+9)/3=5.
								NeuerDecimalWertNachIntakeEinzelwert = (NeuerDecimalWertNachIntakeEinzelwert * (lObjNum - 1) + cVal) / lObjNum;
								break;
							case SaldoCalcType.AVGX:
								// AVGX does the same over non-zero values only, so zeros neither
								// count nor move the mean.
								if (cVal != 0) NeuerDecimalWertNachIntakeEinzelwert = (NeuerDecimalWertNachIntakeEinzelwert * (lObjNumVal - 1) + cVal) / lObjNumVal;
								break;
							case SaldoCalcType.ANZ:
								NeuerDecimalWertNachIntakeEinzelwert = lObjNum;
								break;
							case SaldoCalcType.EXIST:
								// p0: value to scan for
								// p1: exist value (default:1)
								// p2: not-exists value (default:0)

								string seekVal = (CfgDataCols[cColNr].SaldoParameters != null && CfgDataCols[cColNr].SaldoParameters.Count > 0) ? CfgDataCols[cColNr].SaldoParameters[0] : "";
								string existVal = (CfgDataCols[cColNr].SaldoParameters != null && CfgDataCols[cColNr].SaldoParameters.Count > 1) ? CfgDataCols[cColNr].SaldoParameters[1] : "1";
								string notExistVal = (CfgDataCols[cColNr].SaldoParameters != null && CfgDataCols[cColNr].SaldoParameters.Count > 2) ? CfgDataCols[cColNr].SaldoParameters[2] : "";
                                // Each matched source first turns any value other than the two
                                // outcomes into the not-exist value, then sets the exist value if
                                // the source equals the sought value. Once set, the exist value
                                // stays, so the result shows whether any source holds the sought
                                // value; with no matched source the accumulator keeps its initial
                                // value.
                                switch (CfgDataCols[cColNr].DataType)
								{
								case ColDType.D:
									DateTime dVal2 = (cVal1 == "") ? dVal : RunContext.String2DateTime(cVal1);
									if (dVal != RunContext.String2DateTime(existVal) && dVal != RunContext.String2DateTime(notExistVal)) dVal = RunContext.String2DateTime(notExistVal);
									if (dVal2 == RunContext.String2DateTime(seekVal)) dVal = RunContext.String2DateTime(existVal);
									break;
								case ColDType.N:
								case ColDType.W:
								case ColDType.F:
									if (NeuerDecimalWertNachIntakeEinzelwert != RunContext.String2Decimal(existVal) && NeuerDecimalWertNachIntakeEinzelwert != RunContext.String2Decimal(notExistVal)) NeuerDecimalWertNachIntakeEinzelwert = RunContext.String2Decimal(notExistVal);
									if (cVal == RunContext.String2Decimal(seekVal)) NeuerDecimalWertNachIntakeEinzelwert = RunContext.String2Decimal(existVal);
									break;
								default:
									if (Sets != existVal && Sets != notExistVal) Sets = notExistVal;
									if (cVal1 == seekVal) Sets = existVal;
									break;
								}
								break;
						}
						}
					}

					// A related-column value, when one is used, replaces the typed result;
					// otherwise the saldo column's type decides which accumulator is written.
					if (SaldoMethodRelColNr > 0) rkObjList[cObjType][crsrObjNr].Data[cColSColNr] = SaldoMethodRelColVal;
					else switch (CfgDataCols[cColNr].DataType)
					{
					case ColDType.D:
						rkObjList[cObjType][crsrObjNr].Data[cColSColNr] = dVal.ToString();
						break;
					case ColDType.N:
					case ColDType.W:
					case ColDType.F:
						rkObjList[cObjType][crsrObjNr].Data[cColSColNr] = NeuerDecimalWertNachIntakeEinzelwert.ToString();
						break;
					default:
						rkObjList[cObjType][crsrObjNr].Data[cColSColNr] = Sets;
						break;
					}
				}
			}
		}

		/// <summary>
		/// Recomputes all saldo and calculated columns from level 5 down to 1, going through each
		/// level's columns in position order. Unlike ReCalcSaldoCol, it reads each source object
		/// once and adds it to the target that GetParentObjNr finds. It handles SUM, SET, SUMP,
		/// SUMN, MAX and MIN; other methods leave 0, an empty string or the smallest date.
		/// </summary>
		public void Saldierung_ohneDebug()
		{
			// Because levels run from 5 down, a saldo whose source level has a higher number reads
			// values already written in this pass.
			for (int cObjType = 5; cObjType > 0; cObjType--)
			{
				// gehe alle Spalten durch	
				for (int cObjColNr = 1; cObjColNr <= objDataColAnz[cObjType]; cObjColNr++)
				{
					// gehe alle Daten durch
					// Step1: Intake - Verabeitung der Saldierung
					int cColNr = objDataCols[cObjType, cObjColNr];
					// Both values are also used by Step 2 for calculated columns.
					int cObjAnz = rkObjAnz[cObjType];

					if (CfgDataCols[cColNr].CalcType == ColCType.Saldo)
					{
						// Sonderfallcheck: wir dürfen diese Datastruktur nicht verhackstücken! 
						// nachher ja nicht mehr nach unten zurückwandern können.
						if (cObjType != CfgDataCols[cColNr].ObjType) MessageBox.Show("ObjType Fault");

						// Saldierung precheck
						int SObjType = GetSColInfo(CfgDataCols[cColNr].SaldoSource, 0);		// Quell-Objekttype 0:Wohin/1:Woher
						int SColNr = GetSColInfo(CfgDataCols[cColNr].SaldoSource, 1);     // Quell-Objektspaltennr
						// A level or column of 0 means the source reference did not resolve.
						if (SObjType == 0 || SColNr == 0)
						{
							// Die Source-Kompilierung ist fehlgeschlagen.
							MessageBox.Show("Saldierung Spalte '" + CfgDataCols[cColNr].DisplayName + "': SaldoSource-Spalte '" + CfgDataCols[cColNr].SaldoSource + "' nicht gefunden", "Saldierungsfehler", MessageBoxButtons.OK, MessageBoxIcon.Stop);
							// break leaves the column loop, so the remaining columns of this level
							// are skipped, calculated ones included; lower level numbers still
							// run.
							break;		// von der CfgDataColNr-for-Schleife
						}
						int SColLObjAnz = rkObjAnz[SObjType];											// Anzahl der (Quell)Objekte

						SaldoCalcType cSaldoCalcType = CfgDataCols[cColNr].SaldoType;

						// Das machen wir zweistufig!
						// Die Arrays liegen in dieser cObjType-Struktur!

						// value-Rechnung/ Intake
						DateTime[] dVal = new DateTime[cObjAnz + 1];
						// Accumulators are arrays indexed by target object number, 1-based with
						// slot 0 unused, so a single pass over the sources can fill all targets.
						for (int crsrObjNr = 1; crsrObjNr <= cObjAnz; crsrObjNr++)
							dVal[crsrObjNr] = (cSaldoCalcType == SaldoCalcType.MIN) ? DateTime.MaxValue : DateTime.MinValue;

						decimal[] NeuerDecimalWertNachIntakeEinzelwert = new decimal[cObjAnz + 1];
						string[] Sets = new string[cObjAnz + 1];
						for (int crsrObjNr = 1; crsrObjNr <= cObjAnz; crsrObjNr++)
							Sets[crsrObjNr] = "";

					for (int crsrObjList = 1; crsrObjList <= SColLObjAnz; crsrObjList++)
						{
							// GetParentObjNr returns 0 when a source object has no target on
							// cObjType, and such sources are skipped.
							int crsrObjNr = GetParentObjNr(SObjType, crsrObjList, cObjType);
							if (crsrObjNr > 0)
							{
								// A null value counts as an empty string.
								string cVal1 = rkObjList[SObjType][crsrObjList].Data[SColNr] ?? "";
							decimal cVal = RunContext.String2Decimal(cVal1);
							switch (cSaldoCalcType)
							{
							case SaldoCalcType.SUM:
								NeuerDecimalWertNachIntakeEinzelwert[crsrObjNr] += cVal;
								Sets[crsrObjNr] = (Sets[crsrObjNr] == "") ? cVal1 : Sets[crsrObjNr] + "," + cVal1;
								break;
							case SaldoCalcType.SET:
								if (cVal1 != "" && ("," + Sets[crsrObjNr] + ",").IndexOf("," + cVal1 + ",", StringComparison.OrdinalIgnoreCase) == -1)
									Sets[crsrObjNr] = (Sets[crsrObjNr] == "") ? cVal1 : Sets[crsrObjNr] + "," + cVal1;
								break;
							case SaldoCalcType.SUMP:
								if (cVal > 0) NeuerDecimalWertNachIntakeEinzelwert[crsrObjNr] += cVal;
								break;
							case SaldoCalcType.SUMN:
								if (cVal < 0) NeuerDecimalWertNachIntakeEinzelwert[crsrObjNr] += cVal;
								break;
							case SaldoCalcType.MAX:
								// Here the comparison type is always the saldo column's own type;
								// there is no related-column variant.
								switch (CfgDataCols[cColNr].DataType)
								{
									case ColDType.D:
										DateTime dVal2 = RunContext.String2DateTime(cVal1);
										dVal[crsrObjNr] = DateTime.Compare(dVal[crsrObjNr], dVal2) > 0 ? dVal[crsrObjNr] : dVal2;
										break;
									case ColDType.N: case ColDType.W: case ColDType.F:
										NeuerDecimalWertNachIntakeEinzelwert[crsrObjNr] = (NeuerDecimalWertNachIntakeEinzelwert[crsrObjNr] > cVal) ? NeuerDecimalWertNachIntakeEinzelwert[crsrObjNr] : cVal;
										break;
									default:
											Sets[crsrObjNr] = (String.Compare(Sets[crsrObjNr], cVal1) > 0) ? Sets[crsrObjNr] : cVal1;
										break;
								}
								break;
							case SaldoCalcType.MIN:
								switch (CfgDataCols[cColNr].DataType)
								{
									case ColDType.D:
										DateTime dVal2 = (cVal1 == "") ? dVal[crsrObjNr] : RunContext.String2DateTime(cVal1);
											dVal[crsrObjNr] = (DateTime.Compare(dVal[crsrObjNr], dVal2) < 0) ? dVal[crsrObjNr] : dVal2;
										break;
									case ColDType.N: case ColDType.W: case ColDType.F:
											NeuerDecimalWertNachIntakeEinzelwert[crsrObjNr] = (NeuerDecimalWertNachIntakeEinzelwert[crsrObjNr] < cVal) ? NeuerDecimalWertNachIntakeEinzelwert[crsrObjNr] : cVal;
										break;
									default:
											Sets[crsrObjNr] = (String.Compare(Sets[crsrObjNr], cVal1) < 0) ? Sets[crsrObjNr] : cVal1;
										break;
								}
								break;
							}
							}
							else
							{
								// beschädigte Ziel-Ebenen-Auflösung
							}
						}
						// Every target object on the level is written, including those without any
						// source, which keep 0, empty text or the initial extreme date.
						switch (CfgDataCols[cColNr].DataType)
						{
						case ColDType.D:
							for (int i = 1; i <= cObjAnz; i++)
								rkObjList[cObjType][i].Data[cObjColNr] = dVal[i].ToString();
							break;
						case ColDType.N:
						case ColDType.W:
						case ColDType.F:
							for (int i = 1; i <= cObjAnz; i++)
								rkObjList[cObjType][i].Data[cObjColNr] = NeuerDecimalWertNachIntakeEinzelwert[i].ToString();
							break;
						default:
							for (int i = 1; i <= cObjAnz; i++)
								rkObjList[cObjType][i].Data[cObjColNr] = Sets[i];
							break;
						}
					}

					// Step2: Calc-Spalten berechnen
					if (CfgDataCols[cColNr].CalcType == ColCType.Calc)
					{
						if (CfgDataCols[cColNr].DisplayName == "Blanko (Bew)") Debug.Print("Berechne CType (Calc) Spalte '" + CfgDataCols[cColNr].DisplayName + "'");
						// Calculated columns are evaluated right after the columns to their left
						// on the same level, so a formula here sees saldo results at lower
						// positions and values already written for higher-numbered levels.
						for (int ObjNr = 1; ObjNr <= cObjAnz; ObjNr++)
						{
							string cVal = CalcColumnValue(CfgDataCols[cColNr].CalcFormelOperand, cObjType, ObjNr);
							rkObjList[cObjType][ObjNr].Data[cObjColNr] = cVal;
						}
					}
				} //Datenfelderschleife (up to objType)
			}// ObjektTypenschleife

		}
	}
}
