/*
 * Fills the upper area of the audit form with one of several configured list panels.
 * ShowStandardPanel looks up a tag in AppConfig's AuditPanelList and dispatches on the entry's
 * first tag, and for some tags on its first value, to a filler method. It records the panel it
 * brings forward in ActivePanelUpper, which then decides whether the report button is visible. The
 * fillers read the shared rkData.rkDaten arrays, which are mostly indexed from 1, together with
 * form state such as DispObjNr, DispObjType and LastSelNode. They write rows into dataGridViewList
 * or dataGridViewObjList, and object rows carry a Tag of the form OBJ#type#number.
 */
using PRILARIX.RK.Context;
using PRILARIX.RK.Data;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace PRILARIX.RK
{
   public partial class Audit : Form
   {
      /// <summary>
      /// Show one of the standard AUDIT panels
      /// </summary>
      /// <param name="PanelTag">A one-word tag that is in the list in CONFIG.XML</param>
      public void ShowStandardPanel(String PanelTag)
      {
         Int32 ci;
         // Find the panel number
         ci = 0;
         // Panel entries are numbered from 1, so ci = 0 can only mean no match. When several
         // entries share the tag, the loop keeps the last one.
         for (Int32 i = 1; i <= AppConfig.AppCfg.AuditPanelAnz; i++) if (AppConfig.AppCfg.AuditPanelList[i].Token == PanelTag) ci = i;
         if (ci == 0) return;  // not found ==> do not change anything

         // Depending on the tag, after some preparation, bring the corresponding panel to the front
         if (AppConfig.AppCfg.AuditPanelList[ci].EntryAnz > 0)
         {
            // Only the first configured tag of the entry chooses the panel. panel3 holds the
            // vertical attribute grid, and every other list kind shares panel4 and
            // dataGridViewObjList.
            switch (AppConfig.AppCfg.AuditPanelList[ci].EntryTag[0])
            {
               case "LIST":  // List of attributes - attribute values as columns
                  this.panel3.BringToFront();
                  ActivePanelUpper = this.panel3;
                  FillAttrListPanel(ci);
                  break;
               case "OBJLIST":  // List of objects with given columns
                  this.panel4.BringToFront();
                  ActivePanelUpper = this.panel4;
                  FillObjListPanel(ci);
                  break;
               case "ELIST":  // List of engagements
                  this.panel4.BringToFront();
                  ActivePanelUpper = this.panel4;
                  FillEListPanel();
                  break;
               // FLIST, ZLIST and FZLIST share one filler and differ only in the mode number they
               // pass: 1, 2 or 3.
               case "FLIST":  // Resulting list of RL-questions
                  this.panel4.BringToFront();
                  ActivePanelUpper = this.panel4;
                  FillFListPanel(1);
                  break;
               case "ZLIST":  // Resulting list of Zielpfade-questions
                  this.panel4.BringToFront();
                  ActivePanelUpper = this.panel4;
                  FillFListPanel(2);
                  break;
               case "FZLIST":  // Resulting list of RL and Zielpfad-questions
                  this.panel4.BringToFront();
                  ActivePanelUpper = this.panel4;
                  FillFListPanel(3);
                  break;
               case "FEST":  // List of KR festgelegt
                  this.panel4.BringToFront();
                  ActivePanelUpper = this.panel4;
                  // FEST and STAT need a second selector in EntryVal[0]. When that value is
                  // missing or unmatched, panel4 still comes forward but is not refilled, so it
                  // keeps whatever rows it showed before.
                  if (AppConfig.AppCfg.AuditPanelList[ci].EntryVal.Length > 0)
                  {
                     switch (AppConfig.AppCfg.AuditPanelList[ci].EntryVal[0])
                     {
                        case "EKR":  // List of KR festgelegt pro Eng
                           FillEStatKRListPanel();
                           break;
                        case "KR":  // List of KR festgelegt
                           FillFStatKRListPanel();
                           break;
                        case "RE":  // List of RE festgelegt
                           FillFStatREListPanel();
                           break;
                        case "RF":  // Zusammenfassung für RE und KR festgelegt
                           FillFStatKFPanel();
                           break;
                     }
                  }
                  break;
               case "STAT":  // List of statistiks
                  this.panel4.BringToFront();
                  ActivePanelUpper = this.panel4;
                  if (AppConfig.AppCfg.AuditPanelList[ci].EntryVal.Length > 0)
                  {
                     switch (AppConfig.AppCfg.AuditPanelList[ci].EntryVal[0])
                     {
                        case "CHGVALPP":  // List of Statistik for Changing Values for PrÜ
                           FillChgValStatPanel(false);
                           break;
                        case "CHGVALLA":  // List of Statistik for Changing Values for LA
                           FillChgValStatPanel(true);
                           break;
                     }
                  }
                  break;

               // An unrecognised tag falls back to the empty panel0 and also tells the user which
               // tag was not understood.
               default:
                  this.panel0.BringToFront();
                  ActivePanelUpper = this.panel0;
                  MessageBox.Show("Unknown Panel Tag: " + AppConfig.AppCfg.AuditPanelList[ci].EntryTag[0]);
                  break;

            }
         }
         else
         {
            // ActivePanelUpper is not changed here. The print-button visibility set below
            // therefore still follows the panel that was active before.
            this.panel0.BringToFront();
         }

         // Only panel4 and panel7 can print. Ugly when button is hidden on other panels
         tsbRep.Visible = ActivePanelUpper == this.panel4 || ActivePanelUpper == panel7;
      }

      /// <summary>
      /// Show all the details of attributes for the object as a vertical grid
      /// </summary>
      /// <param name="PanelNr">Number of the panel in the config list where the display is confured</param>
      public void FillAttrListPanel(Int32 PanelNr)
      {
         // Split the config string into attribute tokens
         String[] AttrTokenList;
         // pj is the object type that owns the current data column, and pk is that column's
         // position inside the object's own data arrays.
         Int32 ci, pj, pk;

         // Empty entries are removed, so a doubled or trailing "|" adds no row. For example
         // "(Stammdaten)|NAME|ORT" yields three rows, and the first of them is a subtitle.
         AttrTokenList = AppConfig.AppCfg.AuditPanelList[PanelNr].EntryVal[0].Split(new String[] { "|" }, StringSplitOptions.RemoveEmptyEntries);

         // Determine the number of the column to show in the data grid view.
         DataGridView dgv = this.dataGridViewList;

         // Only the CP column takes user input, and only when editing is allowed. CA, CO and CH
         // are filled from data below.
         dgv.Columns["CP"].ReadOnly = !(AllowEditObject);

         // DispObjNr[1] is the displayed engagement. The last-audit option makes sense only when
         // that engagement points to an earlier audit entry in ppList (ppNrLastAudit > 0).
         checkBoxLA.Enabled = (rkData.rkDaten.rkWEList[DispObjNr[1]].ppNrLastAudit > 0);

         // The last-audit column needs both the checkbox ticked and the checkbox enabled. A tick
         // left over from an engagement without a previous audit therefore does not show the
         // column.
         dgv.Columns["CH"].Visible = (checkBoxLA.Checked && checkBoxLA.Enabled);

         if (rkData.rkDaten.rkWEList[DispObjNr[1]].ppNrLastAudit > 0)
         {
            // The label combines the audit ID and the audit date, both read from the engagement's
            // Data, with the name of the referenced ppList entry.
            checkBoxLA.Text = "Daten der letzten Prüfung anzeigen (" + rkData.rkDaten.rkObjList[1][DispObjNr[1]].Data[rkData.rkDaten.LastAuditIDColNr] +
               " - '" + rkData.rkDaten.ppList[rkData.rkDaten.rkWEList[DispObjNr[1]].ppNrLastAudit].Name +
               "' vom " + rkData.rkDaten.rkObjList[1][DispObjNr[1]].Data[rkData.rkDaten.LastAuditColNr] + ")";
            dgv.Columns["CH"].HeaderText = "Daten der letzten Prüfung \n(" + rkData.rkDaten.rkObjList[1][DispObjNr[1]].Data[rkData.rkDaten.LastAuditIDColNr] +
               " vom " + rkData.rkDaten.rkObjList[1][DispObjNr[1]].Data[rkData.rkDaten.LastAuditColNr] + ")";
            dgv.Columns["CH"].DefaultCellStyle.ForeColor = Color.Gray;
         }
         else
         {
            checkBoxLA.Text = "Daten der letzten Prüfung anzeigen";
         }

         // The rows are added in one call to match the token count, so row i always belongs to
         // token i in the loop.
         dgv.Rows.Clear();
         dgv.Rows.Add(AttrTokenList.Length);

         for (Int32 i = 0; i < AttrTokenList.Length; i++)
         {
            // Token in parentheses => a subtitle
            if (AttrTokenList[i].StartsWith("(") && AttrTokenList[i].EndsWith(")"))
            {
               // Line with grey background which will be used as title
               String slang = AttrTokenList[i].Substring(1, AttrTokenList[i].Length - 2);
               // A subtitle's inner text is split on "::" into up to four cell texts for CA, CO,
               // CP and CH. "(Titel::Alt::Neu)" gives "Titel", "Alt", "Neu" and an empty CH.
               // Because empty parts are removed, "(A::::C)" puts C into CO, not CP.
               string[] alang = slang.Split(new string[] { "::" }, StringSplitOptions.RemoveEmptyEntries);
               // Subtitle and no-data rows get an empty-string Tag. Data rows get the integer
               // column position pk, so the Tag tells the two kinds apart.
               dgv.Rows[i].Tag = "";
               dgv.Rows[i].Cells["CA"].Value = (alang.Length > 0) ? alang[0] : "";
               dgv.Rows[i].Cells["CO"].Value = (alang.Length > 1) ? alang[1] : "";
               dgv.Rows[i].Cells["CP"].Value = (alang.Length > 2) ? alang[2] : "";
               dgv.Rows[i].Cells["CH"].Value = (alang.Length > 3) ? alang[3] : "";

               dgv.Rows[i].DefaultCellStyle = this.dcsSubTitle;
               dgv.Rows[i].ReadOnly = true;
            }
            else
            {
               // Find the corresponding column number in the DataArray
               Int32 ColNr = 0;
               // The last configured column whose Token matches wins. If none matches, ColNr stays
               // 0 and the settings of entry 0 are used for this row.
               for (Int32 j = 1; j <= rkData.rkDaten.CfgDataColAnz; j++) if (rkData.rkDaten.CfgDataCols[j].Token == AttrTokenList[i]) ColNr = j;

               // Calculated and saldo columns are derived values, so their rows are locked, and
               // their CP cell is greyed to show it.
               dgv.Rows[i].ReadOnly = (rkData.rkDaten.CfgDataCols[ColNr].CalcType != ColCType.Data);
               if (rkData.rkDaten.CfgDataCols[ColNr].CalcType != ColCType.Data) dgv.Rows[i].Cells["CP"].Style.BackColor = Color.LightGray;
               pj = rkData.rkDaten.CfgDataCols[ColNr].ObjType;
               pk = 0;
               // objDataCols maps an object-local column position to a global configured column.
               // The loop inverts that map to find the local position pk of ColNr for type pj.
               for (Int32 j = 1; j <= rkData.rkDaten.objDataColAnz[pj]; j++)
                  if (rkData.rkDaten.objDataCols[pj, j] == ColNr) pk = j;

               // Data can be shown only if the column exists for that object type and an object of
               // that type is currently displayed (DispObjNr[pj] != 0).
               if ((pk != 0) && (DispObjNr[pj] != 0))
               {
                  //iData ist den Kalk und Salden die Basis in 'rk[OBJ]'
                  String a = rkData.rkDaten.rkObjList[pj][DispObjNr[pj]].iData[pk];
                  // v1 is the changed value and stays empty while Data still equals iData. For
                  // example iData "1000" with Data "1000" gives v1 "", while Data "1500" gives v1
                  // "1500".
                  String v1 = (rkData.rkDaten.rkObjList[pj][DispObjNr[pj]].Data[pk] == rkData.rkDaten.rkObjList[pj][DispObjNr[pj]].iData[pk]) ? "" : rkData.rkDaten.rkObjList[pj][DispObjNr[pj]].Data[pk];
                  String aa = rkData.rkDaten.rkObjList[pj][DispObjNr[pj]].hData[pk];

                  if (rkData.rkDaten.CfgDataCols[ColNr].DataType == ColDType.N)
                  {
                     // Empty strings are left empty so that a blank field does not show as 0.
                     // Non-empty values get thousands separators for the current culture, with no
                     // decimals.
                     if (a != "") a = RunContext.String2Int(a).ToString("N0");
                     if (v1 != "") v1 = RunContext.String2Int(v1).ToString("N0");
                     if (aa != "") aa = RunContext.String2Int(aa).ToString("N0");
                  }
                  if (rkData.rkDaten.CfgDataCols[ColNr].DataType == ColDType.W)
                  {
                     // W columns are shown in the current culture's currency format. For the
                     // comparison below, both sides are formatted the same way.
                     if (a != "") a = RunContext.String2Decimal(a).ToString("C");
                     if (v1 != "") v1 = RunContext.String2Decimal(v1).ToString("C");
                     if (aa != "") aa = RunContext.String2Decimal(aa).ToString("C");
                  }

                  dgv.Rows[i].Tag = pk;
                  dgv.Rows[i].Cells["CA"].Value = rkData.rkDaten.CfgDataCols[ColNr].DisplayName;
                  dgv.Rows[i].Cells["CO"].Value = a;
                  // This compares the formatted strings, so a changed value equal to the original
                  // shows an empty CP cell.
                  dgv.Rows[i].Cells["CP"].Value = (a == v1) ? "" : v1;
                  dgv.Rows[i].Cells["CH"].Value = aa;

                  String tt = "";
                  // The tooltip of a calculated column lists the formula, then one line for each
                  // {name} placeholder. Where a configured column with that DataColName exists,
                  // its display name is added. "{A}+{B}" yields lines "A = …" and "B = …", and a
                  // name left without a closing brace is not listed.
                  if (rkData.rkDaten.CfgDataCols[ColNr].CalcType == ColCType.Calc)
                  {
                     tt = "Berechnete Spalte (CCol)\n\n";
                     String fo = rkData.rkDaten.CfgDataCols[ColNr].CalcFormula;
                     tt += "Berechnung: " + fo;
                     Boolean n = false;
                     String a1 = "";
                     for (Int32 i1 = 0; i1 < fo.Length; i1++)
                     {
                        if (n)
                        {
                           if (fo[i1] == '}')
                           {
                              n = false;
                              Int32 rn = -1;
                              // The last configured column with a matching DataColName wins. rn
                              // stays -1 when none matches, and the raw name is then listed alone.
                              for (Int32 ii1 = 0; ii1 < rkData.rkDaten.CfgDataColAnz; ii1++) if (rkData.rkDaten.CfgDataCols[ii1].DataColName == a1) rn = ii1;
                              tt += "\n  " + a1;
                              if (rn >= 0) tt += " = " + rkData.rkDaten.CfgDataCols[rn].DisplayName;
                           }
                           else a1 += fo[i1];
                        }
                        else
                        {
                           if (fo[i1] == '{') { n = true; a1 = ""; }
                        }
                     }
                  }

                  // Saldospalte beschreiben
                  if (rkData.rkDaten.CfgDataCols[ColNr].CalcType == ColCType.Saldo)
                  {
                     // A saldo column replaces the tooltip text entirely rather than appending to
                     // it.
                     tt = "Berechnete Saldospalte (SCol)\n\n";
                     String l = rkData.rkDaten.CfgDataCols[ColNr].SaldoSource;
                     // A source of the form "OBJ.COLUMN" is turned into readable text. The object
                     // token becomes the plural object name and the column becomes its display
                     // name. Any other form is shown unchanged.
                     String[] s = rkData.rkDaten.CfgDataCols[ColNr].SaldoSource.Split('.');
                     if (s.Length == 2)
                     {
                        // oi stays 0 when the token matches none of the six object types, so the
                        // column lookup then searches type 0.
                        String ko = s[0]; Int32 oi = 0; for (int ii1 = 0; ii1 < 6; ii1++) if (OBJ.Token[ii1] == s[0]) { ko = OBJ.NamePL[ii1]; oi = ii1; }
                        // The column name is searched only among columns of the source object
                        // type, because the same DataColName may exist under several types.
                        String kc = s[1]; for (int ii1 = 0; ii1 < rkData.rkDaten.CfgDataColAnz; ii1++) if ((rkData.rkDaten.CfgDataCols[ii1].ObjType == oi) && (rkData.rkDaten.CfgDataCols[ii1].DataColName == s[1])) kc = rkData.rkDaten.CfgDataCols[ii1].DisplayName;
                        l = "Spalte '" + kc + "' der zugehörigen " + ko;
                     }
                     tt += "Berechnung: " + rkData.rkDaten.GetSaldoTypeDescription(rkData.rkDaten.CfgDataCols[ColNr].SaldoType) + "\n";
                     tt += "Quelle: " + l;
                  }

                  // The tooltip goes on every cell of the row, so hovering anywhere on the row
                  // shows the explanation.
                  if (!string.IsNullOrEmpty(tt))
                  {
                     for (int ii1 = 0; ii1 < dgv.Columns.Count; ii1++)
                        dgv.Rows[i].Cells[ii1].ToolTipText = tt;
                  }
               }
               else
               {
                  // Tokens with no matching data still get a row, showing the raw token, so a
                  // configuration error stays visible in the grid.
                  dgv.Rows[i].Tag = "";
                  dgv.Rows[i].Cells["CA"].Value = AttrTokenList[i];
                  dgv.Rows[i].Cells["CO"].Value = "(keine Daten vorhanden)";
                  dgv.Rows[i].Cells["CP"].Value = "";
                  dgv.Rows[i].Cells["CH"].Value = "";
               }
            }
         }
      }

      /// <summary>
      /// Show the list of the objects of the configured type that belong to the displayed object
      /// </summary>
      /// <param name="PanelNr">Number of the panel in the config list where the display is confured</param>
      public void FillObjListPanel(Int32 PanelNr)
      {
         Int32 i, j, ColNr;
         Int32 TypeID = 0;
         // TypeID is found by matching EntryVal[0] against the six object tokens, and it stays 0
         // if none matches.
         for (Int32 ii = 0; ii < 6; ii++) if (OBJ.Token[ii] == AppConfig.AppCfg.AuditPanelList[PanelNr].EntryVal[0]) TypeID = ii;
         this.labelObjList.Text = OBJ.NamePL[TypeID];

         // Show the objects
         DataGridView dgv = this.dataGridViewObjList;
         // The grid columns come from the column set named "OBJ" plus the type token. The cells
         // below are addressed as C1, C2 and so on.
         DisplayColSet(dgv, "OBJ" + OBJ.Token[TypeID]);

         dgv.Rows.Clear();
         Int32 l = 0;
         Int32 AnzObj = rkData.rkDaten.rkObjAnz[TypeID];
         // The array is sized AnzObj + 1 so that object numbers 1..AnzObj index it directly, and
         // slot 0 is unused. A fresh array starts all false, so only objects that
         // ObjSelectChildren marks are listed.
         ObjSelected = new Boolean[AnzObj + 1];
         // Mark the children of the current object
         ObjSelectChildren(DispObjType, DispObjNr[DispObjType], TypeID);

         // DEBUGCODE
         for (j = 1; j < rkData.rkDaten.rkObjAnz[5]; j++) Debug.Print(j.ToString() + " - " + rkData.rkDaten.rkObjList[5][j].Name);

         // Rows are added only when the column set produced columns. Otherwise the grid stays
         // empty.
         if (dgv.Columns.Count > 0)
         {
            // The columns have already been created in 'CreateDisplayColumns'
            for (i = 1; i <= AnzObj; i++)
            {
               // l counts the rows actually added and is the grid row index. i is the object
               // number, and the two differ once an object is skipped.
               if (ObjSelected[i])
               {
                  // Display this object
                  dgv.Rows.Add(1);
                  // The Tag encodes the type and object number, so type 3 and object 12 give
                  // "OBJ#3#12".
                  dgv.Rows[l].Tag = "OBJ#" + TypeID.ToString() + "#" + i.ToString();
                  String[] DateArray = rkData.rkDaten.rkObjList[TypeID][i].Data;
                  String[] iDateArray = rkData.rkDaten.rkObjList[TypeID][i].iData;
                  for (ColNr = 1; ColNr <= AppConfig.AppCfg.ColSetList[ColSetNr].ColAnz; ColNr++)
                  {
                     String ColName = "C" + ColNr.ToString();
                     // A value that differs from its original (iData) is shown in blue, and its
                     // tooltip gives the original value.
                     if (DateArray[ColNr] != iDateArray[ColNr])
                     {
                        dgv.Rows[l].Cells[ColName].Style.ForeColor = Color.Blue;
                        dgv.Rows[l].Cells[ColName].ToolTipText = "Originalwert: " + iDateArray[ColNr];
                     }
                     // dpi is the global column behind local column ColNr, and its data type
                     // decides the cell value. Typed values let the grid sort numbers and dates by
                     // value rather than as text.
                     Int32 dpi = rkData.rkDaten.objDataCols[TypeID, ColNr];
                     switch (rkData.rkDaten.CfgDataCols[dpi].DataType)
                     {
                        case ColDType.N:
                           dgv.Rows[l].Cells[ColName].Value = RunContext.String2Int(DateArray[ColNr]);
                           break;
                        case ColDType.W:
                        case ColDType.F:
                           dgv.Rows[l].Cells[ColName].Value = RunContext.String2Decimal(DateArray[ColNr]);
                           break;
                        case ColDType.D:
                           // An empty date string leaves the cell empty instead of converting it.
                           if (DateArray[ColNr] != "") dgv.Rows[l].Cells[ColName].Value = RunContext.String2DateTime(DateArray[ColNr]);
                           break;
                        default:
                           dgv.Rows[l].Cells[ColName].Value = DateArray[ColNr];
                           break;
                     }
                  }
                  l += 1;
               }
            }
         }

         // Columns are sized to fit every cell, including rows scrolled out of view.
         dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
         Debug.Print(ColSetNr.ToString());
      }


      #region Engagement-List Panel
      public void FillEListPanel()
      {
         this.labelObjList.Text = "Engagementliste:";

         // The selected tree node name has the form "CODE#number". The code picks the filter, and
         // for "NP" the number is the index of the user in AppUserList.
         String[] ss = LastSelNode.Name.Split('#');
         int i = (ss.Length > 0) ? RunContext.String2Int(ss[1]) : 0;

         // An unrecognised code leaves the label text as it was.
         switch (ss[0])
         {
            case "NP":
               labelSelObj.Text = "Prüfer '" + AppConfig.AppCfg.AppUserList[i].Name + "' zugeordnete Engagements";
               break;
            case "NF":
               labelSelObj.Text = "Anderen Prüfern zugeordnete Engagements";
               break;
            case "NN":
               labelSelObj.Text = "Nicht zugeordnete Engagements";
               break;
            case "NA":
               labelSelObj.Text = "Alle Engagements";
               break;
            case "NX":
               labelSelObj.Text = "Abgeschlossene Engagements";
               break;
         }

         // Show the List of engagements
         DataGridView dgv = this.dataGridViewObjList;

         // Settings entry 3 is a ';'-separated list. Its entry count rln decides how many CF
         // columns are filled below.
         String rle = rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].SettingsList[3];
         String[] rlel = rle.Split(new Char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
         Int32 rln = rlel.Length;

         DisplayColSet(dgv, "EList");


         // Each risk-level list is prefixed with "keine", so level 0 means none. With setting
         // "niedrig;hoch", RisikoKlasse 2 shows "hoch". Any level beyond the list, or any level
         // when the setting is empty, shows "".
         String[] RiskLevelList = { };
         if (!String.IsNullOrEmpty(rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].SettingsList[0]))
            RiskLevelList = ("keine;" + rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].SettingsList[0]).Split(new Char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

         String[] RiskLevelList2 = { };
         if (!String.IsNullOrEmpty(rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].SettingsList[1]))
            RiskLevelList2 = ("keine;" + rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].SettingsList[1]).Split(new Char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

         String[] RiskLevelList3 = { };
         if (!String.IsNullOrEmpty(rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].SettingsList[2]))
            RiskLevelList3 = ("keine;" + rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].SettingsList[2]).Split(new Char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);


         AppEntry[] mm = AppConfig.AppCfg.GetEntry("UserSettings", "ChkLevelG"); Int32 ChkLevelG = (mm.Length > 0) ? RunContext.String2Int(mm[0].Value) : 0;
         CalcCheckListStatsWE(0);


         mm = AppConfig.AppCfg.GetEntry("UserSettings", "ChkRemSubst"); Int32 ChkRemSubst = (mm.Length > 0) ? AppConfig.AppCfg.GetValIndex("CHK", "ChkRemSubst", mm[0].Value) : 0;
         mm = AppConfig.AppCfg.GetEntry("UserSettings", "ChkEnumSymbol"); String ChkEnumSymbol = (mm.Length > 0) ? mm[0].Value : "#) ";

         dgv.Rows.Clear();
         Int32 l = 0;
         // Attachment and link folders sit under the current audit entry's Path, with one
         // subfolder per engagement named by GetFileNameWE.
         string _d_lgk = System.IO.Path.Combine(rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].Path, "Links");
         string _d_atc = System.IO.Path.Combine(rkData.rkDaten.ppList[rkData.rkDaten.CurrentPP].Path, "Dateianhänge");
         // Engagements are object type 1, numbered from 1. sel starts as "open". The node checks
         // then narrow it, and the order matters: NX replaces it with "closed", and NA, checked
         // last, admits every engagement.
         for (Int32 obj = 1; obj <= rkData.rkDaten.rkObjAnz[1]; obj++)
         {
            Boolean sel = !rkData.rkDaten.rkWEList[obj].Closed;
            // For NF an engagement stays listed only if it is open, assigned, and its assigned ID
            // is not found in the user list.
            if ((LastSelNode.Name == "NF#0") && (rkData.rkDaten.rkWEList[obj].Zuordnung == "" || AppConfig.AppCfg.GetUserByID(rkData.rkDaten.rkWEList[obj].Zuordnung) > 0)) sel = false;
            // For NP an engagement is listed only if it is open and assigned to exactly the chosen
            // user.
            if ((ss[0] == "NP") && ((rkData.rkDaten.rkWEList[obj].Zuordnung != AppConfig.AppCfg.AppUserList[i].UserID) || (rkData.rkDaten.rkWEList[obj].Zuordnung == ""))) sel = false;
            if ((LastSelNode.Name == "NN#0") && (rkData.rkDaten.rkWEList[obj].Zuordnung != "")) sel = false;
            if (LastSelNode.Name == "NX#0") sel = rkData.rkDaten.rkWEList[obj].Closed;
            if ((LastSelNode.Name == "NA#0")) sel = true;

            if (sel)
            {
               // l is incremented at once, so the row just added is addressed as l - 1.
               dgv.Rows.Add(1);
               l += 1;
               dgv.Rows[l - 1].Tag = "OBJ#" + 1.ToString() + "#" + obj.ToString();
               dgv.Rows[l - 1].Cells["CNAME"].Value = rkData.rkDaten.rkObjList[1][obj].Name;
               dgv.Rows[l - 1].Cells["CDNAME"].Value = rkData.rkDaten.rkObjList[1][obj].DisplayName;

               DateTime _wvl_pp = RunContext.String2DateTime(rkData.rkDaten.rkWEList[obj].WVL);
               // A DateTime.MinValue result is shown as an empty cell rather than as a date.
               if (_wvl_pp == DateTime.MinValue) dgv.Rows[l - 1].Cells["CWVL"].Value = null; else dgv.Rows[l - 1].Cells["CWVL"].Value = _wvl_pp;

               dgv.Rows[l - 1].Cells["CM"].Value = rkData.rkDaten.rkWEList[obj].CLMemoryMarkerAnz;
               dgv.Rows[l - 1].Cells["CAUDITOR"].Value = rkData.rkDaten.rkWEList[obj].ZAuditor;
               // For a closed engagement the person shown is whoever closed it; otherwise it is
               // the assigned user. An ID not found in the user list (result 0) shows empty.
               String UseUserID = (rkData.rkDaten.rkWEList[obj].Closed) ? rkData.rkDaten.rkWEList[obj].ClosedBy : rkData.rkDaten.rkWEList[obj].Zuordnung;
               Int32 UseUserNr = AppConfig.AppCfg.GetUserByID(UseUserID);
               dgv.Rows[l - 1].Cells["CLASTEDIT"].Value = (UseUserNr == 0) ? "" : AppConfig.AppCfg.AppUserList[UseUserNr].Name;
               dgv.Rows[l - 1].Cells["CSTATUS"].Value = (rkData.rkDaten.rkWEList[obj].Closed) ? "abgeschlossen" : "offen";

               // A running number of 0 or less leaves the cell empty.
               Int32 v1 = RunContext.String2Int(rkData.rkDaten.rkWEList[obj].lfdNr); if (v1 > 0) dgv.Rows[l - 1].Cells["CLFDNR"].Value = v1;
               DateTime v2 = RunContext.String2DateTime(rkData.rkDaten.rkWEList[obj].DatumEP); if (v2 == DateTime.MinValue) dgv.Rows[l - 1].Cells["CDAT"].Value = null; else dgv.Rows[l - 1].Cells["CDAT"].Value = v2;
               dgv.Rows[l - 1].Cells["CZUSTSACHB"].Value = rkData.rkDaten.rkWEList[obj].ZustSachB;
               // The QS cell is filled only when a QS label is configured.
               if (!String.IsNullOrEmpty(DEF.LabelQS)) dgv.Rows[l - 1].Cells["CQS"].Value = rkData.rkDaten.rkWEList[obj].QS;

               dgv.Rows[l - 1].Cells["CRISKLEVEL"].Value = (rkData.rkDaten.rkWEList[obj].RisikoKlasse < RiskLevelList.Length) ? RiskLevelList[rkData.rkDaten.rkWEList[obj].RisikoKlasse] : "";
               dgv.Rows[l - 1].Cells["CRISKLEVEL2"].Value = (rkData.rkDaten.rkWEList[obj].RisikoKlasse2 < RiskLevelList2.Length) ? RiskLevelList2[rkData.rkDaten.rkWEList[obj].RisikoKlasse2] : "";
               dgv.Rows[l - 1].Cells["CRISKLEVEL3"].Value = (rkData.rkDaten.rkWEList[obj].RisikoKlasse3 < RiskLevelList3.Length) ? RiskLevelList3[rkData.rkDaten.rkWEList[obj].RisikoKlasse3] : "";

               dgv.Rows[l - 1].Cells["CDONE"].Value = rkData.rkDaten.rkWEList[obj].CLbeantwortetAnz[1];

               // Columns CF0 through CF<rln> (rln + 1 columns) take their counts from row 0 of the
               // engagement's CLfestLvlAnz array.
               for (Int32 fi = 0; fi <= rln; fi++)
                  if (rkData.rkDaten.rkWEList[obj].CLfestLvlAnz.Length > fi) dgv.Rows[l - 1].Cells["CF" + fi.ToString()].Value = rkData.rkDaten.rkWEList[obj].CLfestLvlAnz[0, fi];

               // There is one CR<n> column per checklist topic, numbered from 1, read from the
               // engagement-by-topic count table.
               for (Int32 ti = 1; ti <= rkData.rkDaten.ChkTopicAnz; ti++)
               {
                  dgv.Rows[l - 1].Cells["CR" + ti.ToString()].Value = rkData.rkDaten.ChkWeTopicFestAnz[obj, ti];
               }

               // Engagement data columns after the fixed extra columns go into CWE<n> cells. The
               // key and name columns are skipped because CNAME already shows the name. Values are
               // converted to the grid column's ValueType.
               for (Int32 ci = DEF.EXTRACOLANZ + 1; ci <= rkData.rkDaten.objDataColAnz[1]; ci++) if ((ci != rkData.rkDaten.objKeyColNr[1]) && (ci != rkData.rkDaten.objNameColNr[1]))
                  {
                     // A column with no ValueType gets the raw string. A ValueType other than
                     // Int32, Decimal, DateTime or String leaves the cell empty.
                     if (dgv.Columns["CWE" + ci.ToString()].ValueType != null)
                     {
                        if (dgv.Columns["CWE" + ci.ToString()].ValueType == typeof(Int32)) dgv.Rows[l - 1].Cells["CWE" + ci.ToString()].Value = RunContext.String2Int(rkData.rkDaten.rkObjList[1][obj].Data[ci]);
                        if (dgv.Columns["CWE" + ci.ToString()].ValueType == typeof(Decimal)) dgv.Rows[l - 1].Cells["CWE" + ci.ToString()].Value = RunContext.String2Decimal(rkData.rkDaten.rkObjList[1][obj].Data[ci]);
                        if (dgv.Columns["CWE" + ci.ToString()].ValueType == typeof(DateTime)) dgv.Rows[l - 1].Cells["CWE" + ci.ToString()].Value = RunContext.String2DateTime(rkData.rkDaten.rkObjList[1][obj].Data[ci]);
                        if (dgv.Columns["CWE" + ci.ToString()].ValueType == typeof(String)) dgv.Rows[l - 1].Cells["CWE" + ci.ToString()].Value = rkData.rkDaten.rkObjList[1][obj].Data[ci];
                     }
                     else dgv.Rows[l - 1].Cells["CWE" + ci.ToString()].Value = rkData.rkDaten.rkObjList[1][obj].Data[ci];
                  }

               // This counts grandchildren by adding up the child counts of each type-2 child. Two
               // children with 3 and 4 children of their own give 7.
               Int32 anzEK = 0;
               for (Int32 k = 0; k < rkData.rkDaten.rkObjList[1][obj].cAnz; k++) anzEK += rkData.rkDaten.rkObjList[2][rkData.rkDaten.rkObjList[1][obj].cList[k]].cAnz; dgv.Rows[l - 1].Cells["CEKNANZ"].Value = anzEK;

               // The disk is read only for visible count columns. A missing folder counts as 0,
               // and only files directly inside the folder are counted.
               if (dgv.Columns["CATTACHMENTSANZ"].Visible)
               {
                  String fp1 = System.IO.Path.Combine(_d_atc, rkData.rkDaten.GetFileNameWE(obj, 0));
                  dgv.Rows[l - 1].Cells["CATTACHMENTSANZ"].Value = (System.IO.Directory.Exists(fp1)) ? System.IO.Directory.GetFiles(fp1).Length : 0;
               }
               if (dgv.Columns["CLINKSANZ"].Visible)
               {
                  String fp1 = System.IO.Path.Combine(_d_lgk, rkData.rkDaten.GetFileNameWE(obj, 0));
                  dgv.Rows[l - 1].Cells["CLINKSANZ"].Value = (System.IO.Directory.Exists(fp1)) ? System.IO.Directory.GetFiles(fp1).Length : 0;
               }

               // The true and false variants of the summary texts go into separate column pairs,
               // CFAZIT/CFAZIT2 and CFEST/CFEST2.
               dgv.Rows[l - 1].Cells["CFAZIT"].Value = rkData.rkDaten.GetFazitTextWE(obj, true);
               dgv.Rows[l - 1].Cells["CFAZIT2"].Value = rkData.rkDaten.GetFazitTextWE(obj, false);
               dgv.Rows[l - 1].Cells["CFEST"].Value = rkData.rkDaten.GetFestTextWE(obj, true);
               dgv.Rows[l - 1].Cells["CFEST2"].Value = rkData.rkDaten.GetFestTextWE(obj, false);

               // There is one cell per checklist attribute and used value, named
               // "CCHKATTRIB_<attribute>-<value>". For example, attribute 0 with value 2 writes
               // CCHKATTRIB_0-2.
               for (Int32 ti = 0; ti < rkData.rkDaten.ChkAttribList.Length; ti++)
               {
                  for (Int32 ai = 0; ai < rkData.rkDaten.ChkUsedAttribValuesList[ti].Count; ai++)
                     dgv.Rows[l - 1].Cells["CCHKATTRIB_" + ti + "-" + ai].Value = rkData.rkDaten.rkWEList[obj].ChkUsedAttribValuesAnz[ti][ai];
               }
            }
         }

         // Column auto-sizing is turned off once the grid is filled, and only displayed rows are
         // sized to their contents.
         dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
         dgv.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCells;
      }
      #endregion
   }
}
