/*
 * Builds the current project's column and display configuration from a plain-text key=value file
 * and stores it in shared fields of rkData, AppConfig.AppCfg, DEF and OBJ. ReadDataConfig makes
 * three passes over the file's lines. The first pass checks USEVORMERKUNGEN, the second counts
 * entries so that arrays can be sized, and the third parses every entry. It then resolves what
 * depends on the whole file: preprocessor formulas, value lists, aliases, substitution tables,
 * saldo column types, panel tables and the per-object column numbering. Syntax problems go to
 * ParseConfig.log in the project folder, and the user may open that log at the end.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;

using PRILARIX.RK.Context;

using MessageBox = System.Windows.Forms.MessageBox;
using ObjType = PRILARIX.RK.OBJ.Type;

namespace PRILARIX.RK.Data {
    internal partial class rkData {
        /// <summary>
        /// Resets every import, special-table and label setting to its default before reading, so
        /// settings left from an earlier project or run do not survive. The column arrays, panel
        /// list and per-object mappings are rebuilt completely on each call.
        /// </summary>
        public void ReadDataConfig() {
// ---------------------------------------------------------
// Alle globalen Daten einlesen und bereitstellen
// ---------------------------------------------------------

            string cfgName = "", header = "";

            // Importdaten
            RemoveChars = null;             // Zeichennamen, die aus den CSV-Daten entfernt werden sollen
            // An empty array rather than null, so readers can use Length without a null check when
            // MANUALCOLS is absent.
            ManualCols = new string[] { };  // Spaltenbezeichnungen für manuellen Import
            ImportDezimalTrenner = ",";     // Dezimaltrenner für Import
            DataHeaderLine = true;          // Zeile mit HeaderInfos enthalten
            DataCheckColAnz = true;         // Spaltenanzahl in Importdatei prüfen
            ImportDataSep = ";";            // Spaltentrennzeichen für Import
            AutoResolve = false;                // aufgelöste Risiken automatisch abschließen
            CheckSumCols = "";                      // Spalten für Checksummenbildung
            IgnoreCols = null;                      // Ignorierte bzw. verwoberne Spalten für Duplikatsprüfung
            siTypColName = ""; siTypKeyWeit = ""; siTypColNameWeit = ""; siTypKeyEng = ""; siTypColNameEng = "";
            // siTypDefault is only changed by a KEYSITYP entry with at least three parts, so this
            // value stays in effect otherwise.
            siTypDefault = 4;

            // Subbewertungen
            siTypColNrWeit = siTypColNrEng = siTypColNr = 0;

            // Sondertabelle definieren
            soColName = soNameColName = "";
            // Special-table columns start empty; SOCOLS replaces these arrays only when that entry
            // is present.
            soColNr = soNameColNr = 0;
            soCols = new string[] { };
            soCols_SumType = new int[] { };
            soCols_CfgColNr = new int[] { };

            // GDataList initialisieren
            ppList[CurrentPP].GDataList = new List<GDataCol>();

            // Label vorbelegen
            DEF.LabelRisikoeinstufung = "Risikoeinstufung";
            // These defaults apply unless LABELRISIKOEINSTUFUNG2 or LABELRISIKOEINSTUFUNG3
            // override them later in the parse.
            DEF.LabelRisikoeinstufung2 = "Risikoeinstufung 2";
            DEF.LabelRisikoeinstufung3 = "Risikoeinstufung 3";

            // Pfade für Import und Datenablage ermitteln
            cfgName = Path.Combine(ppList[CurrentPP].Path, RunContext.CFGFILENAME);
            CfgFileInfo = "";
            // The project folder's own configuration file takes precedence. Only when it is
            // missing is the application-wide file name used.
            if(!File.Exists(cfgName)) cfgName = ApplicationData.AppData.CfgFileName;
            string dataPath = Path.Combine(ppList[CurrentPP].Path, "ImportDaten");

            // ParseLog initialisieren
            File.Delete(ppList[CurrentPP].Path + "\\ParseConfig.log");
            // File.Delete above does not throw for a missing file, so each run's log begins with
            // this header block.
            WriteParseLog("------------------------------------------");
            WriteParseLog(RunContext.ProgName + " ParseLog - " + DateTime.Now.ToString());
            WriteParseLog("------------------------------------------");
            WriteParseLog("Konfigurationsdatei: " + cfgName);
            WriteParseLog("------------------------------------------");

            // Existenz prüfen
            if(!File.Exists(cfgName)) {
                // When neither file exists the method returns at this point. The defaults are
                // reset, but CfgDataCols, PreDataCols and the panel arrays are not rebuilt.
                rkDaten.WriteParseLog("Kritischer Fehler: Konfigurationsdatei nicht gefunden");
                rkDaten.WriteParseLog("------------------------------------------");
                MessageBox.Show("Konfigurationsdatei '" + cfgName + "' nicht gefunden!", "Kritischer Fehler", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }

            // Einlesen (Ansi)
            string[] cfgList = File.ReadAllLines(cfgName, Encoding.Default);
            // ----------------------------------------------------------

            WriteParseLog("Konfigurationsdatei: " + cfgList.Length.ToString() + " Zeilen eingelesen\r\n");
            UseVormerkungen = false;
            // First pass, needed before anything is sized because the flag changes the number of
            // built-in columns. If the key appears more than once, the last line wins. The value
            // is true only when the line ends in "1", so "USEVORMERKUNGEN=1" gives true and
            // "USEVORMERKUNGEN=0" gives false.
            for(int x = 0; x < cfgList.Length; x++) {
                if(cfgList[x].StartsWith("USEVORMERKUNGEN=", StringComparison.OrdinalIgnoreCase)) {
                    UseVormerkungen = (cfgList[x].EndsWith("1"));
                }
            }
            // Four built-in columns always exist: DirectSelect, Score, LastAudit and LastAuditID.
            // With reservations three more follow: date, user and text. That gives 4 or 7.
            DEF.EXTRACOLANZ = (UseVormerkungen ? 7 : 4);
            rkDaten.WriteParseLog(" Vormerkungsspalten: " + (UseVormerkungen ? "Ja" : "Nein"));

            // ----------------------------------------------------------
            // Struktur DataCols migiert als erste Zeile der CSV-Datei
            // Anzahl Spalten aus Konfig ermitteln, Platzt schaffen
            // ----------------------------------------------------------
            PreDataColAnz = 0;
            // The count starts at the number of built-in columns so that CfgDataCols can hold them
            // together with every DCOL, SCOL and CCOL entry.
            CfgDataColAnz = DEF.EXTRACOLANZ;
            StandardDisplay = new string[6];
            StandardDisplayColsDataSelection = new string[6];
            StandardDisplayColsAudit = new string[6];
            // Only StandardDisplay is filled with empty strings. The other two arrays of six keep
            // null for objects without a matching entry.
            for(int x = 0; x < 6; x++) StandardDisplay[x] = "";
            AppConfig.AppCfg.AuditPanelAnz = 0;
            AppConfig.AppCfg.BTextPresetAnz = 0;
            // Second pass. It only counts, so the arrays for preprocessor columns, data columns,
            // panels and text presets can be created with fixed sizes before parsing. The keys
            // counted here must match the keys the third pass stores, or the indexes below would
            // run past the arrays.
            for(int x = 0; x < cfgList.Length; x++) {
                if(cfgList[x].StartsWith("#")) {
                    continue;
                }
                var iPos = cfgList[x].IndexOf('=');
                if(iPos == -1) continue;
                // Keys are upper-cased, so they are case-insensitive. Values keep their case.
                string obj = cfgList[x].Substring(0, iPos).ToUpper();
                if(obj == "PCOL") PreDataColAnz++;
                if(obj == "DCOL" || obj == "SCOL" || obj == "CCOL") CfgDataColAnz++;
                if(obj == "PANEL") AppConfig.AppCfg.AuditPanelAnz++;
                if(obj == "TEXTVORGABE") AppConfig.AppCfg.BTextPresetAnz++;
            }
            // Index 0 is a placeholder; real entries start at 1. An array of PreDataColAnz + 1
            // therefore holds every counted PCOL entry.
            PreDataCols = new PreprocessorCol[PreDataColAnz + 1];
            PreDataCols[0] = new PreprocessorCol();
            int ix = 0;
            // CfgDataCols also has an unused slot 0. Columns are numbered 1..CfgDataColAnz,
            // built-in ones first, then in file order.
            CfgDataCols = new CfgDataCol[CfgDataColAnz + 1];
            CfgDataCols[0] = new CfgDataCol();
            int iy = 0;
            // Aliaslist initialisieren

            AliasAnz = 0;
            var aliastext = new StringBuilder();
            var substtext = new StringBuilder();

            // ----------------------------------------------------------
            // Struktur DataCols erzeugen als erste Zeile der CSV-Datei
            // ----------------------------------------------------------

            // DirectSelect
            iy++;
            // The built-in columns always take the first positions (1 to 4, or 1 to 7), all
            // belonging to the Wesentlichkeit object. Their indexes are kept in the Cfg*ColNr
            // fields and are translated to per-object positions near the end.
            CfgDataCols[iy] = new CfgDataCol();
            CfgDataCols[iy].CalcType = ColCType.Extra;
            CfgDataCols[iy].DataColName = "DirectSelect";
            CfgDataCols[iy].DataType = ColDType.CB;
            CfgDataCols[iy].ObjType = (int)ObjType.Wesentlichkeit;
            CfgDataCols[iy].DisplayName = "Direktwahl";
            CfgDataCols[iy].Token = "WE_DIRECTSELECT";
            CfgDirectSelectColNr = iy;

            // Wesentlichkeitsscore
            iy++;
            CfgDataCols[iy] = new CfgDataCol();
            CfgDataCols[iy].CalcType = ColCType.Extra;
            CfgDataCols[iy].DataColName = "Score";
            CfgDataCols[iy].DataType = ColDType.N;
            CfgDataCols[iy].ObjType = (int)ObjType.Wesentlichkeit;
            CfgDataCols[iy].DisplayName = "Priorität";
            CfgDataCols[iy].Token = "WE_PRIORITY";
            CfgScoreColNr = iy;

            // LastAudit : Datum
            iy++;
            CfgDataCols[iy] = new CfgDataCol();
            CfgDataCols[iy].CalcType = ColCType.Extra;
            CfgDataCols[iy].DataColName = "LastAudit";
            CfgDataCols[iy].DataType = ColDType.D;
            CfgDataCols[iy].ObjType = (int)ObjType.Wesentlichkeit;
            CfgDataCols[iy].DisplayName = "zuletzt geprüft am";
            CfgDataCols[iy].Token = "WE_LASTAUDITDATE";
            CfgLastAuditColNr = iy;
            // LastAudit : ID
            iy++;
            CfgDataCols[iy] = new CfgDataCol();
            CfgDataCols[iy].CalcType = ColCType.Extra;
            CfgDataCols[iy].DataColName = "LastAuditID";
            CfgDataCols[iy].DataType = ColDType.T;
            CfgDataCols[iy].ObjType = (int)ObjType.Wesentlichkeit;
            CfgDataCols[iy].DisplayName = "letzte Prüfung (Nr)";
            CfgDataCols[iy].Token = "WE_LASTAUDITID";
            CfgLastAuditIDColNr = iy;

            // The three reservation columns are added only when the first pass enabled them, which
            // matches the count of 7 used for DEF.EXTRACOLANZ.
            if(UseVormerkungen) {
                // Wesentlichkeit - Vormerkung Datum
                iy++;
                CfgDataCols[iy] = new CfgDataCol();
                CfgDataCols[iy].CalcType = ColCType.Extra;
                CfgDataCols[iy].DataColName = "VormerkungDate";
                CfgDataCols[iy].DataType = ColDType.D;
                CfgDataCols[iy].ObjType = (int)ObjType.Wesentlichkeit;
                CfgDataCols[iy].DisplayName = "Vormerkung (Datum)";
                CfgDataCols[iy].Token = "WE_VMDATE";
                CfgVormerkungDateColNr = iy;

                // Wesentlichkeit - Vormerkung User
                iy++;
                CfgDataCols[iy] = new CfgDataCol();
                CfgDataCols[iy].CalcType = ColCType.Extra;
                CfgDataCols[iy].DataColName = "VormerkungUser";
                CfgDataCols[iy].DataType = ColDType.T;
                CfgDataCols[iy].ObjType = (int)ObjType.Wesentlichkeit;
                CfgDataCols[iy].DisplayName = "Vormerkung (Autor)";
                CfgDataCols[iy].Token = "WE_VMUSER";
                CfgVormerkungUserColNr = iy;

                // Wesentlichkeit - Vormerkung Text
                iy++;
                CfgDataCols[iy] = new CfgDataCol();
                CfgDataCols[iy].CalcType = ColCType.Extra;
                CfgDataCols[iy].DataColName = "VormerkungDesc";
                CfgDataCols[iy].DataType = ColDType.T;
                CfgDataCols[iy].ObjType = (int)ObjType.Wesentlichkeit;
                CfgDataCols[iy].DisplayName = "Vormerkung (Grund/Kommentar)";
                CfgDataCols[iy].Token = "WE_VMDESC";
                CfgVormerkungDescColNr = iy;
            }

            // Objektkeys (Dimensionierung)
            objKeyColName = new string[6];
            objNameColName = new string[6];

            // Zusatzevaluierung
            var massText = new StringBuilder();
            // One-based like CfgDataCols: ip is incremented before each PANEL entry is stored, so
            // panels occupy 1..AuditPanelAnz.
            AppConfig.AppCfg.AuditPanelList = new AuditPanel[AppConfig.AppCfg.AuditPanelAnz + 1];
            int ip = 0;

            // Zero-based and sized exactly to the number of TEXTVORGABE lines, because ib is used
            // first and incremented afterwards.
            AppConfig.AppCfg.BTextPreset = new string[AppConfig.AppCfg.BTextPresetAnz];
            int ib = 0;

            // ------------------
            // Parse Konfigurationsdatei
            // ------------------
            var errorLog = new StringBuilder();
            int noofcfgerrors = 0;
            // Third pass: each line that is not a comment is split into key and value and
            // dispatched on the key.
            for(int x = 0; x < cfgList.Length; x++) {
                if(cfgList[x].StartsWith("#")) continue;

                // Inline-Kommentar abschneiden!
                int iPos = 0;
                // The inline comment marker only takes effect once an INLINECOMMENT entry has set
                // it, or when a value is kept from an earlier call. Lines above that entry are not
                // trimmed. Everything from the marker on is cut off and the rest is trimmed.
                if(!string.IsNullOrEmpty(InlineComment)) {
                    iPos = cfgList[x].IndexOf(InlineComment);
                    if(iPos != -1) cfgList[x] = cfgList[x].Substring(0, iPos).Trim();
                }

                // Only the first '=' separates key and value, so a value may itself contain '='.
                iPos = cfgList[x].IndexOf('=');
                if(iPos == -1) continue;
                string obj = cfgList[x].Substring(0, iPos).ToUpper();
                string val = cfgList[x].Substring(iPos + 1);

                // Syntax prüfen
                var errorMsg = CfgSyntaxCheck(obj, val);

                if(!string.IsNullOrEmpty(errorMsg)) {
                    noofcfgerrors++;
                    // The reported line number is one-based (x + 1), so it matches what an editor
                    // shows for the configuration file.
                    errorLog.AppendLine("Zeile " + (x + 1) + ": " + cfgList[x]);
                    errorLog.AppendLine(errorMsg).AppendLine();
                    WriteParseLog("Zeile " + (x + 1) + ": " + cfgList[x]);
                    WriteParseLog(errorMsg + "\r\n");
                }

                // Preprocessoren
                if(obj == "PCOL") {
                    // A PCOL entry has the form name|type|formula and needs exactly three parts.
                    // Any other shape is skipped without using a slot.
                    string[] objVal = val.Split(new string[] { "|" }, StringSplitOptions.None);
                    if(objVal.Length == 3) {
                        ix++;
                        PreDataCols[ix] = new PreprocessorCol();
                        PreDataCols[ix].DataColName = objVal[0];
                        PreDataCols[ix].DataType = GetColDType(objVal[1]);
                        PreDataCols[ix].CalcFormula = objVal[2];
                        // Parsing the formula into an operand tree is left until after the loop
                        // (see below). Only CalcRequiredCols runs here.
                        PreDataCols[ix].CalcRequiredCols();
                    }
                }

                // Data und Ba Zuweisungen
                if(obj == "DCOL" || obj == "SCOL" || obj == "CCOL") { // data colunm entry
                    // A slot is used for each of these lines whatever the number of fields, so the
                    // count from the second pass is never exceeded. Missing trailing fields keep
                    // the CfgDataCol defaults.
                    iy++;
                    CfgDataCols[iy] = new CfgDataCol();
                    string[] objVal = val.Split(new string[] { "|" }, StringSplitOptions.None);
                    switch(obj) {
                        case "DCOL": // data
                            CfgDataCols[iy].CalcType = ColCType.Data;
                            if(objVal.Length > 0) CfgDataCols[iy].DataColName = objVal[0];
                            if(objVal.Length > 1) CfgDataCols[iy].DataType = GetColDType(objVal[1]);
                            if(objVal.Length > 2) CfgDataCols[iy].ObjType = GetObjTypeByName(objVal[2]);
                            CfgDataCols[iy].DisplayName = CfgDataCols[iy].DataColName;
                            if(objVal.Length > 3) if(objVal[3] != "") CfgDataCols[iy].DisplayName = objVal[3];
                            CfgDataCols[iy].Token = (objVal.Length > 4 ? objVal[4] : "");
                            // DCOL form: name|type|object|display|token|factor. An empty display
                            // name falls back to the column name. A factor of 0, or a missing one,
                            // becomes 1, so for example "Betrag|N|KTO||TOKEN|0" imports values
                            // unscaled.
                            CfgDataCols[iy].ImportFaktor = (objVal.Length > 5 ? RunContext.String2Decimal(objVal[5]) : decimal.One);
                            if(CfgDataCols[iy].ImportFaktor == decimal.Zero) CfgDataCols[iy].ImportFaktor = decimal.One;
                            break;
                        case "SCOL": // saldo
                            CfgDataCols[iy].CalcType = ColCType.Saldo;
                            if(objVal.Length > 0) CfgDataCols[iy].DataColName = objVal[0];
                            if(objVal.Length > 1) CfgDataCols[iy].SaldoSource = objVal[1];
                            if(objVal.Length > 2) CfgDataCols[iy].ObjType = GetObjTypeByName(objVal[2]);
                            CfgDataCols[iy].DisplayName = CfgDataCols[iy].DataColName;
                            if(objVal.Length > 3) if(objVal[3] != "") CfgDataCols[iy].DisplayName = objVal[3];
                            CfgDataCols[iy].SaldoType = SaldoCalcType.SUM;
                            // SCOL form: name|source|object|display|token. The source may begin
                            // with a function tag before ':'. Without a ':' the type stays SUM and
                            // the source is taken as it is.
                            iPos = CfgDataCols[iy].SaldoSource.IndexOf(':');
                            if(iPos != -1) {
                                string tag = CfgDataCols[iy].SaldoSource.Substring(0, iPos);
                                string[] param = null;
                                int iPos1 = tag.IndexOf("(");
                                if(iPos1 != -1 && tag.EndsWith(")")) {
                                    // Parameters sit in parentheses after the tag, separated by
                                    // ';'. Example: the source "MAX(Wert):KTO.Wert" gives the tag
                                    // "MAX", the parameters ["Wert"] and the source "KTO.Wert".
                                    param = tag.Substring(iPos1).Trim(new char[] { '(', ')' }).Split(new char[] { ';' }, StringSplitOptions.None);
                                    tag = tag.Substring(0, iPos1);
                                }
                                var source = CfgDataCols[iy].SaldoSource.Substring(iPos + 1);
                                CfgDataCols[iy].SaldoType = GetSaldoTypeByName(tag);
                                CfgDataCols[iy].SaldoSource = source;
                                CfgDataCols[iy].SaldoParameters = new List<string>();
                                if(param != null) CfgDataCols[iy].SaldoParameters.AddRange(param);
                            }
                            CfgDataCols[iy].Token = (objVal.Length > 4 ? objVal[4] : "");
                            break;
                        case "CCOL": // calc
                            CfgDataCols[iy].CalcType = ColCType.Calc;
                            if(objVal.Length > 0) CfgDataCols[iy].DataColName = objVal[0];
                            // CCOL form: name|formula|type|object|display|token. Here the formula
                            // comes before the type, unlike the field order of DCOL.
                            if(objVal.Length > 1) CfgDataCols[iy].CalcFormula = objVal[1];
                            if(objVal.Length > 2) CfgDataCols[iy].DataType = GetColDType(objVal[2]);
                            if(objVal.Length > 3) CfgDataCols[iy].ObjType = GetObjTypeByName(objVal[3]);
                            CfgDataCols[iy].DisplayName = CfgDataCols[iy].DataColName;
                            if(objVal.Length > 4) if(objVal[4] != "") CfgDataCols[iy].DisplayName = objVal[4];
                            CfgDataCols[iy].Token = (objVal.Length > 5 ? objVal[5] : "");
                            break;
                    }
                    // Column entries are fully handled here; continue keeps them out of the
                    // general switch below.
                    continue;
                }
                // sonstiges
                string[] objVal1 = null;
                switch(obj) {
                    case "INFO": // Config Info
                        CfgFileInfo = val;
                        break;

                    case "HEADERLINE": // Config file contains a header for data lines
                        DataHeaderLine = (val == "1");
                        break;

                    case "CHECKCOLANZ": // Config file contains a header for data lines
                        DataCheckColAnz = (val == "1");
                        break;

                    case "REMOVECHARS":
                        if(val.Trim() != "") RemoveChars = val.ToCharArray();
                        break;

                    case "MANUALCOLS":
                        ManualCols = val.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
                        break;

                    case "INLINECOMMENT":
                        InlineComment = val.Trim();
                        break;

                    case "AUTORESOLVE": // aufgelöste Controls/Risiken automatisch abschließen
                        AutoResolve = (val == "1");
                        break;

                    case "DATASEP": // Trennzeichen der CSV-Daten
                        // Only the first character of the value is used. ReplaceDataSep is ","
                        // unless the import separator is ",", in which case it is ";".
                        if(val.Trim() != "") ImportDataSep = val.Substring(0, 1);
                        ReplaceDataSep = (ImportDataSep == "," ? ";" : ","); // für Xml-Export Trennzeichen ändern
                        break;

                    case "IMPORTDEZIMALTRENNER": // Dezimaltrenner für Import
                        if(val.Trim() != "") ImportDezimalTrenner = val;
                        break;

                    case "IGNORECOLS": // für Duplikatsprüfung ignorierte bzw. verwobene Spalten
                        IgnoreCols = val;
                        break;

                    case "CHECKSUMCOLS": // Spalten für Checksummenbildung
                        CheckSumCols = val;
                        break;

                    case "KEYWE":   //"WE_SVT_ID"
                        objKeyColName[(int)ObjType.Wesentlichkeit] = val;
                        break;

                    case "KEYKNE":  //"KNE_SVT_ID"
                        objKeyColName[(int)ObjType.Kontrolleinheit] = val;
                        break;

                    case "KEYPE":   //"PE_SVT_ID"
                        objKeyColName[(int)ObjType.Prozesseinheit] = val;
                        break;

                    case "KEYKTO":  //"KTO_RISIKO_ID"
                        objKeyColName[(int)ObjType.Konto] = val;
                        break;

                    case "KEYWENAME":   //"WE_SVT_ID"
                        objNameColName[(int)ObjType.Wesentlichkeit] = val;
                        break;

                    case "KEYKNENAME":  //"KNE_SVT_ID"
                        objNameColName[(int)ObjType.Kontrolleinheit] = val;
                        break;

                    case "KEYPENAME":   //"PE_SVT_ID"
                        objNameColName[(int)ObjType.Prozesseinheit] = val;
                        break;

                    case "KEYSI":  //"SI_BewertungID"
                        objKeyColName[(int)ObjType.SubBewertung] = val;
                        break;

                    case "KEYSINAME":   //"SI_BewertungID"
                        objNameColName[(int)ObjType.SubBewertung] = val;
                        break;

                    case "KEYSITYP":
                        string[] arrSITYP = val.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
                        // KEYSITYP form: column|key=column|key=column[|object token], with empty
                        // parts removed. The two key=column parts are used only when each splits
                        // into exactly two pieces.
                        if(arrSITYP.Length >= 3) {
                            siTypColName = arrSITYP[0];
                            var parts = arrSITYP[1].Split(new char[] { '=' });
                            if(parts.Length == 2) {
                                siTypKeyWeit = parts[0];
                                siTypColNameWeit = parts[1];
                            }
                            parts = arrSITYP[2].Split(new char[] { '=' });
                            if(parts.Length == 2) {
                                siTypKeyEng = parts[0];
                                siTypColNameEng = parts[1];
                            }
                            // A fourth part equal to the Prozesseinheit token, ignoring case,
                            // chooses Prozesseinheit as the default sub-type. Anything else,
                            // including a missing fourth part, chooses Konto.
                            siTypDefault = arrSITYP.Length == 4 && String.Compare(arrSITYP[3], OBJ.Token[(int)ObjType.Prozesseinheit], true) == 0 ? (int)ObjType.Prozesseinheit : (int)ObjType.Konto;
                        }
                        break;

                    case "KEYSO": // SondertabelleKeyCol
                        soColName = val;
                        break;

                    case "KEYSONAME": // SondertabelleKeyCol
                        soNameColName = val;
                        break;

                    // Wesentlichkeitsklasse
                    case "SOCOLS": // "BEHANDELT_AM|GEPLANT_AM|BEMERKUNG|KOMMENTAR|BEARBEITER"
                        // A column with the prefix "SUM:", in any case, has the prefix removed and
                        // is flagged with 1 in soCols_SumType. All other columns stay 0. Example:
                        // "SUM:BETRAG|BEMERKUNG" gives ["BETRAG","BEMERKUNG"] with the flags
                        // [1,0].
                        soCols = val.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
                        soCols_SumType = new int[soCols.Length]; // Summe oder MinMax
                        for(int i = 0; i < soCols.Length; i++) {
                            if(soCols[i].StartsWith("SUM:", StringComparison.OrdinalIgnoreCase)) {
                                soCols[i] = soCols[i].Substring(4);
                                soCols_SumType[i] = 1;
                            }
                        }
                        break;

                    case "ALIAS": // Auswertungsname | Anzeigename in Auswertung
                        aliastext.AppendLine(val);
                        break;

                    case "SUBST": // Spaltenname | ReferenzTabelle (Datei)
                        // Only values that contain '|' are collected, so every substitution line
                        // processed later has a column part and a table part.
                        if(val.IndexOf("|") != -1) substtext.AppendLine(val);
                        break;

                    // Standardsortierung Datagrid lt Konfiguration
                    case "STANDARDDISPLAY":
                        // The split is limited to two parts, so everything after the first '|'
                        // stays together as the value. The object token is compared
                        // case-insensitively against all six tokens.
                        string[] objSD = val.Split(new string[] { "|" }, 2, StringSplitOptions.RemoveEmptyEntries);
                        if(objSD.Length != 2) break;
                        for(int i = 0; i < 6; i++) if(String.Compare(OBJ.Token[i], objSD[0], true) == 0) StandardDisplay[i] = objSD[1];
                        break;

                    case "STANDARDDISPLAYCOLSDATASELECTION": // Anzeigespalten Datenauswahl Seite
                        objSD = val.Split(new string[] { "|" }, 2, StringSplitOptions.RemoveEmptyEntries);
                        if(objSD.Length != 2) break;
                        for(int i = 0; i < 6; i++) if(String.Compare(OBJ.Token[i], objSD[0], true) == 0) StandardDisplayColsDataSelection[i] = objSD[1];
                        break;
                    case "STANDARDDISPLAYCOLSAUDIT": // Anzeigespalten Prüfungsseite
                        objSD = val.Split(new string[] { "|" }, 2, StringSplitOptions.RemoveEmptyEntries);
                        if(objSD.Length != 2) break;
                        for(int i = 0; i < 6; i++) if(String.Compare(OBJ.Token[i], objSD[0], true) == 0) StandardDisplayColsAudit[i] = objSD[1];
                        break;

                    case "PANEL": // PanelDefinition für alle Subbewertungen & Wesentlichkeit
                        // ip is incremented even for a malformed line, so the panel indexes stay
                        // in step with the count from the second pass.
                        ip++;
                        objVal1 = val.Split(new string[] { "|" }, StringSplitOptions.None);
                        if(objVal1.Length == 6) {
                            int objT = -1;
                            // Form: objecttoken|name|button|hint|description|icon. The token
                            // comparison here is case-sensitive, and an unknown token leaves objT
                            // at -1.
                            for(int i = 0; i < 6; i++) if(OBJ.Token[i] == objVal1[0]) objT = i;
                            AppConfig.AppCfg.AuditPanelList[ip] = new AuditPanel(objVal1[1], objT);
                            if(objVal1[2] != "") AppConfig.AppCfg.AuditPanelList[ip].ButtonName = objVal1[2];
                            // An empty hint falls back to the button name, and an empty
                            // description falls back to the hint. That chain lets a panel be
                            // defined with only a button name.
                            AppConfig.AppCfg.AuditPanelList[ip].ButtonHint = (objVal1[3] == "" ? AppConfig.AppCfg.AuditPanelList[ip].ButtonName : objVal1[3]);
                            AppConfig.AppCfg.AuditPanelList[ip].Description = (objVal1[4] == "" ? AppConfig.AppCfg.AuditPanelList[ip].ButtonHint : objVal1[4]);
                            AppConfig.AppCfg.AuditPanelList[ip].IconName = objVal1[5];
                        }
                        else {
                            // A malformed definition still gets a panel object, with object type
                            // 0, so later loops over 1..AuditPanelAnz find no empty slot. The raw
                            // value is shown to the user.
                            AppConfig.AppCfg.AuditPanelList[ip] = new AuditPanel(objVal1.Length > 1 ? objVal1[1] : val, 0);
                            MessageBox.Show(val, "Fehlerhafte Paneldefinition", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        }
                        break;

                    case "ENTRY":   // weitere Param für Panelerstellung, jeder Param in einer eigenen Zeile
                        // ENTRY attaches to the last PANEL read. An ENTRY before any PANEL is
                        // ignored.
                        if(ip > 0) AppConfig.AppCfg.AuditPanelList[ip].RawEntryList += val + "\n";
                        break;

                    case "OBJNAME": // selbst vergebener Name der Subbewertungen & Wesentlichkeit
                        objVal1 = val.Split(new string[] { "|" }, StringSplitOptions.None);
                        // Up to six pipe-separated names, one per object index. An empty position
                        // keeps the existing name, so "|Konto" changes only index 1.
                        for(int i = 0; i < 6 && i < objVal1.Length; i++) {
                            if(objVal1[i] != "") OBJ.Name[i] = objVal1[i];
                        }
                        break;

                    case "OBJNAMEPL": // selbst vergebener Name der Subbewertungen & Wesentlichkeit
                        objVal1 = val.Split(new string[] { "|" }, StringSplitOptions.None);
                        for(int i = 0; i < 6 && i < objVal1.Length; i++) {
                            if(objVal1[i] != "") OBJ.NamePL[i] = objVal1[i];
                        }
                        break;

                    case "OBJSHORT": // selbst vergebener Name der Subbewertungen & Wesentlichkeit
                        objVal1 = val.Split(new string[] { "|" }, StringSplitOptions.None);
                        for(int i = 0; i < 6 && i < objVal1.Length; i++) {
                            if(objVal1[i] != "") OBJ.ShortName[i] = objVal1[i];
                        }
                        break;

                    case "OBJSHORTPL": // selbst vergebener Name der Subbewertungen & Wesentlichkeit
                        objVal1 = val.Split(new string[] { "|" }, StringSplitOptions.None);
                        for(int i = 0; i < 6 && i < objVal1.Length; i++) {
                            if(objVal1[i] != "") OBJ.ShortNamePL[i] = objVal1[i];
                        }
                        break;
                        
                    case "SONAME": // @DEPRECATED Sondertabelle Titel 
                        soName = val;
                        break;

                    case "SONAMEPL": // @DEPRECATED Sondertabelle Titel 
                        soNamePL = val;
                        break;

                    case "KVAL": // Werteliste einer Spalte definieren
                        massText.AppendLine(val);
                        break;

                    case "COLNAMEFAZITLANG":
                        DEF.ColNameFazitLang = val;
                        break;

                    case "COLNAMEFAZITKURZ":
                        DEF.ColNameFazitKurz = val;
                        break;

                    case "COLNAMEFESTLANG":
                        DEF.ColNameFestLang = val;
                        break;

                    case "COLNAMEFESTKURZ":
                        DEF.ColNameFestKurz = val;
                        break;

                    case "COLNAMEKLASSIFIZIERUNG":
                        DEF.ColNameKlassifizierung = val;
                        break;

                    case "COLNAMEUMSETZUNG":
                        DEF.ColNameUmsetzung = val;
                        break;

                    case "LABELRISIKOEINSTUFUNG": // Override DEF.LabelRisikoeinstufung
                        DEF.LabelRisikoeinstufung = val;
                        break;

                    case "LABELRISIKOEINSTUFUNG2": // Override DEF.LabelRisikoeinstufung
                        DEF.LabelRisikoeinstufung2 = val;
                        break;

                    case "LABELRISIKOEINSTUFUNG3": // Override DEF.LabelRisikoeinstufung
                        DEF.LabelRisikoeinstufung3 = val;
                        break;

                    case "LABELQS": // Override DEF.LabelCQE
                        DEF.LabelQS = val;
                        break;

                    case "TEXTVORGABE": // Vorgabetexte für B-Bogen
                        // Presets are stored in file order. The array was sized by the count from
                        // the second pass.
                        AppConfig.AppCfg.BTextPreset[ib++] = val;
                        break;

                    case "GCOL": // GData-Report
                        // Each GCOL entry is handed in full to the GDataCol constructor and added
                        // to the current project's list, which was cleared at the start.
                        ppList[CurrentPP].GDataList.Add(new GDataCol(val));
                        break;
                }
            }

            // Preprocessor Formel auswerten
            for(int x = 1; x <= PreDataColAnz; x++) {
                // Preprocessor formulas are parsed only after the whole file is read, once every
                // PCOL entry exists.
                PreDataCols[x].CalcFormelOperand = ParseRawFormula(PreDataCols[x].CalcFormula, 0);
            }

            // Zusatzevaluierung auslesen
            var massListe = massText.ToString().Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            // KVAL form: column|value|value…. The first column whose name matches, ignoring case,
            // receives the list. Its first element is blanked, so the values are at indexes 1 and
            // up. Example: "Status|offen|erledigt" gives ["", "offen", "erledigt"].
            for(int i = 0; i < massListe.Length; i++) {
                string[] tmp = massListe[i].Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
                // Split with RemoveEmptyEntries can return an empty array, for example when the
                // value is only "|". Such a line is skipped.
                if(tmp.Length > 0 && tmp[0] != "") {
                    for(int x = 1; x <= CfgDataColAnz; x++) {
                        if(String.Compare(CfgDataCols[x].DataColName, tmp[0], true) == 0) {
                            tmp[0] = "";
                            CfgDataCols[x].KeyVals = tmp;
                            break;
                        }
                    }
                }
            }

            // *** Übertragung von Konstante <=> Konfiguration ***

            // Aliaslist
            var tmpText = aliastext.ToString().Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            // Each alias line becomes its own array of its non-empty pipe-separated parts, so rows
            // may differ in length.
            AliasList = new string[tmpText.Length][];
            for(int i = 0; i < tmpText.Length; i++) AliasList[i] = tmpText[i].Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
            AliasAnz = tmpText.Length;

            // Import SONR Tabelle
            string appPath = Path.Combine(ppList[CurrentPP].Path, "ImportDaten");
            var subText = substtext.ToString().Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            SubstTable = new SubstituteValueTable[subText.Length];
            // Each substitution entry is split at its first '|' into a column name and a table
            // name. The table is loaded from the project's ImportDaten folder straight away.
            for(var iz = 0; iz < subText.Length; iz++) {
                var tmpPos = subText[iz].IndexOf("|");
                string col = tmpPos == -1 ? "" : subText[iz].Substring(0, tmpPos);
                string tbl = tmpPos == -1 ? "" : subText[iz].Substring(tmpPos + 1);
                SubstTable[iz] = new SubstituteValueTable(col, tbl);
                SubstTable[iz].LoadTable(appPath);
            }

            // @ST Werteliste des Saldo-Objekts übernehmen
            for(int x = 1; x <= CfgDataColAnz; x++) {
                // Saldo columns take their data type and value list from the column they
                // summarise. For MAX and MIN the first parameter, when present, names that column
                // instead of the source.
                if(CfgDataCols[x].CalcType == ColCType.Saldo) {
                    string col = CfgDataCols[x].SaldoSource;
                    if(CfgDataCols[x].SaldoType == SaldoCalcType.MAX || CfgDataCols[x].SaldoType == SaldoCalcType.MIN) {
                        if(CfgDataCols[x].SaldoParameters!=null && CfgDataCols[x].SaldoParameters.Count > 0) col = CfgDataCols[x].SaldoParameters[0];
                    }
                    // Any prefix up to the first '.' is dropped before the name lookup, so
                    // "KTO.Betrag" is looked up as "Betrag". Every case-insensitive match assigns,
                    // so the last matching column wins.
                    int iPos = col.IndexOf('.');
                    string tag = (iPos == -1 ? col : col.Substring(iPos + 1));
                    for(int x1 = 1; x1 <= CfgDataColAnz; x1++) {
                        if(String.Compare(tag, CfgDataCols[x1].DataColName, true) == 0) {
                            CfgDataCols[x].DataType = CfgDataCols[x1].DataType;
                            CfgDataCols[x].KeyVals = CfgDataCols[x1].KeyVals;
                        }
                    }
                }
            }

            // @AC Panelobjekte zusammenstellen
            AppEntry[] objPanelList = AppConfig.AppCfg.GetEntry("Display", "SelPanel");
            for(var i = 0; i < objPanelList.Length; i++) {
                var val = objPanelList[i].Value;
                var objVal = val.Split(new char[] { '|' });
                if(objVal.Length == 0) continue;
                var iObj = 0;
                for(var j = 0; j < 6; j++) if(objVal[0] == OBJ.Token[j]) iObj = j;
                // The index array is one-based: slot 0 stays 0, and matching panel numbers are
                // stored from 1 in the order of the listed tokens.
                AppConfig.AppCfg.AuditDisplayPanel[iObj] = new int[objVal.Length];
                int objPanAnz = 0;
                for(int j = 1; j < objVal.Length; j++) {
                    for(var k = 1; k <= AppConfig.AppCfg.AuditPanelAnz; k++) if(AppConfig.AppCfg.AuditPanelList[k].Token == objVal[j]) AppConfig.AppCfg.AuditDisplayPanel[iObj][++objPanAnz] = k;
                }
                AppConfig.AppCfg.AuditDisplayPanelAnz[iObj] = objPanAnz;
            }

            // @ST AuditPanelList -> Arrays, Charset
            for(int i = 1; i <= AppConfig.AppCfg.AuditPanelAnz; i++) {
                // The ENTRY lines collected for a panel were joined with '\n'. They are split here
                // into tag and value at the first '|'. A line without '|' becomes a tag with an
                // empty value.
                string[] objVal = AppConfig.AppCfg.AuditPanelList[i].RawEntryList.Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
                AppConfig.AppCfg.AuditPanelList[i].EntryAnz = objVal.Length;
                AppConfig.AppCfg.AuditPanelList[i].EntryTag = new string[AppConfig.AppCfg.AuditPanelList[i].EntryAnz];
                AppConfig.AppCfg.AuditPanelList[i].EntryVal = new string[AppConfig.AppCfg.AuditPanelList[i].EntryAnz];

                for(int j = 0; j < objVal.Length; j++) {
                    int iPos1 = objVal[j].IndexOf("|");
                    if(iPos1 == -1) {
                        AppConfig.AppCfg.AuditPanelList[i].EntryTag[j] = objVal[j];
                        AppConfig.AppCfg.AuditPanelList[i].EntryVal[j] = "";
                    }
                    else {
                        AppConfig.AppCfg.AuditPanelList[i].EntryTag[j] = objVal[j].Substring(0, iPos1);
                        AppConfig.AppCfg.AuditPanelList[i].EntryVal[j] = objVal[j].Substring(iPos1 + 1);
                    }
                }
            }

            objDataColAnz = new int[6];
            // objDataCols[object, n] gives the CfgDataCols index of the n-th column of that
            // object. Column 0 of each row is never filled.
            objDataCols = new int[6, CfgDataColAnz + 1];   // von 1 bis MAX, keine Nullspalte!

            for(int x = 1; x <= CfgDataColAnz; x++) {
                // Numbering restarts at 1 for each object type, in CfgDataCols order. Example: if
                // columns 1 to 4 are the built-in Wesentlichkeit columns and column 5 is the first
                // Konto column, then objDataCols[Konto,1] is 5 and its ColPos is 1. ObjType must
                // therefore lie in 0..5.
                int i = ++objDataColAnz[CfgDataCols[x].ObjType];
                objDataCols[CfgDataCols[x].ObjType, i] = x;
                CfgDataCols[x].ColPos = i;
                CfgDataCols[x].ObjDataColNr = i;
                // The built-in columns' global indexes are turned into positions within the
                // Wesentlichkeit object here.
                if(x == CfgDirectSelectColNr) DirectSelectColNr = i;
                if(x == CfgScoreColNr) ScoreColNr = i;
                if(x == CfgLastAuditColNr) LastAuditColNr = i;
                if(x == CfgLastAuditIDColNr) LastAuditIDColNr = i;
            }

            objKeyColNr = new int[6];
            objNameColNr = new int[6];
            for(int x = 0; x < 6; x++) {
                for(int y = 1; y <= objDataColAnz[x]; y++) {
                    // Key and name columns are matched by exact, case-sensitive name within each
                    // object's own columns. Where nothing matches, the number stays 0, which no
                    // real column uses.
                    if(CfgDataCols[objDataCols[x, y]].DataColName == objKeyColName[x]) objKeyColNr[x] = y;
                    if(CfgDataCols[objDataCols[x, y]].DataColName == objNameColName[x]) objNameColNr[x] = y;
                }
            }

            // ---------------------------------------------------------

            AppConfig.AppCfg.InitColSetsCfg();

            // This runs only after CfgDataCols and the per-object tables are final, so it sees the
            // finished column set.
            GenERepComponentList();

            WriteParseLog("Konfigurationsdatei: Verarbeitung abgeschlossen");
            WriteParseLog("\r\n\r\n==============================================================================================================================\r\n\r\n");
            // The dialog appears only when CfgSyntaxCheck reported at least one error. Only the
            // answer Yes opens the log; No and Cancel both just continue.
            if (noofcfgerrors > 0) {
                var errors = errorLog.ToString();
                var ask = MessageBox.Show("Fehler bei der Verarbeitung der Konfigurationsdatei - ParseLog anzeigen?", "Konfigurationsdatei einlesen", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Stop);
                if(ask == System.Windows.Forms.DialogResult.Yes) {
                    Process objProceccess = new Process();
                    objProceccess.StartInfo.FileName = ppList[CurrentPP].Path + "\\ParseConfig.log";
                    try {
                        // The log path is passed to Process.Start as a file name, so the system
                        // opens it with whatever program is registered for .log files. If that
                        // fails, the user gets a message instead of an exception.
                        objProceccess.Start();
                    }
                    catch(System.Exception expt) {
                        MessageBox.Show("Fehler beim Öffnen des ParseLogs:\n" + expt.Message, "ParseLog anzeigen", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    }
                }
            }
        }
    }
}
