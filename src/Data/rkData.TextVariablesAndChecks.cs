/*
 * Builds report text from the loaded object data, the configured data columns and the checklist
 * answers. It produces per-column change summaries against a reference snapshot, numbered
 * conclusion and finding lists, and sums for configured columns. It fills placeholders in
 * individual report building blocks and loads and saves those blocks in a text file under the
 * all-users data folder. InitIRBVars and InitChkVars fill the placeholder lists that ResolveRBVars
 * and ResolveCLVars replace. RepairObjTree rewrites the object tree so that every type-3 object
 * keeps a single parent, cloning it with its children and siblings and then renumbering all
 * pointers. Most arrays here are used from index 1, with slot 0 left unused.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.IO;

using static PRILARIX.RK.Data.AppConfig;
using PRILARIX.RK.Context;

namespace PRILARIX.RK.Data
{
    internal partial class rkData
    {
        /// <summary>
        /// Returns one line per data column in which at least one displayed WE changed, with fields
        /// separated by '|'. The fields are the object type name, the column display name, the
        /// number of changed WEs, how many of them rose and how many fell, then the WE names, their
        /// display names and the per-WE tooltip info, each list joined by ';'. The reference is
        /// hData when VglLastAudit is set, otherwise iData. DisplayWE is indexed by WE number.
        /// </summary>
        public string GetChgValStat(bool VglLastAudit, bool[] DisplayWE)
        {
            // berechnet aktuelle "Wert/Status"-Liste
            StringBuilder txt = new StringBuilder();

            // Columns may belong to any object type, but their changes are always rolled up to the
            // WE that the object belongs to.
            for (int i = 1; i <= CfgDataColAnz; i++)
            {
                string geaendertWOe = "";
                string geaendertKurz = "";
                string geaendertLang = "";

                int ObjType = CfgDataCols[i].ObjType;
                int ObjDatenSpalte = CfgDataCols[i].ObjDataColNr;
                // Zusatzspalten der WEs entfallen hier
                if (ObjType == OBJ.WE && ObjDatenSpalte <= DEF.EXTRACOLANZ) continue;

                // These arrays are indexed by WE number, not by object number, so several changed
                // objects of one WE fold into a single entry.
                bool[] geaendert = new bool[rkObjAnz[OBJ.WE] + 1];
                bool[] erhoeht = new bool[rkObjAnz[OBJ.WE] + 1];
                bool[] gesenkt = new bool[rkObjAnz[OBJ.WE] + 1];
                string[] info = new string[rkObjAnz[OBJ.WE] + 1];

                for (int wNr = 1; wNr <= rkObjAnz[ObjType]; wNr++)
                {
                    string aktWert = rkObjList[ObjType][wNr].Data[ObjDatenSpalte];    // Wert der letzten Prüfung
                    string vglWert = VglLastAudit ? rkObjList[ObjType][wNr].hData[ObjDatenSpalte] : rkObjList[ObjType][wNr].iData[ObjDatenSpalte]; // Vergleichswert
                    // GetWeNr gives the WE number used both for the display filter and for the
                    // rollup arrays.
                    int wWENr = GetWeNr(ObjType, wNr);
                    // ggf. nicht angezeigte WEs nicht berücksichtigen
                    if (!DisplayWE[wWENr]) continue;
                    // neue und verschwundene Objekte ignorieren => keine letzte PP bzw. neu nicht da --> "keine Veränderung"
                    if (VglLastAudit && rkObjList[OBJ.WE][wWENr].Data[LastAuditColNr] == "") vglWert = aktWert;
                    // The comparison ignores case, so 'abc' against 'ABC' counts as no change.
                    if (String.Compare(vglWert, aktWert, true) != 0)
                    {
                        geaendert[wWENr] = true;
                        // Info-String für Grid-Tooltipp bilden
                        if (info[wWENr] != null) info[wWENr] += ", ";
                        // Klasse der Aenderung ermitteln z.B. Rating kleiner (>) / größer (<) / unverändert
                        info[wWENr] += rkObjList[ObjType][wNr].DisplayName;
                        // Vergleich anders bei Zahlenwerten
                        bool bgroesser;
                        // Types F, N and W are compared as numbers, so "9" against "10" counts as
                        // raised; all others are compared as text, where "9" > "10". Equal values
                        // never reach this point, so anything not greater counts as lowered.
                        if (CfgDataCols[i].DataType == ColDType.F || CfgDataCols[i].DataType == ColDType.N || CfgDataCols[i].DataType == ColDType.W) bgroesser = Context.RunContext.String2Decimal(aktWert) > Context.RunContext.String2Decimal(vglWert);
                        else bgroesser = (String.Compare(aktWert, vglWert, true) > 0);

                        // A WE can end up both raised and lowered when several of its objects
                        // change in opposite directions, and both flags are kept.
                        if (bgroesser)
                        {
                            erhoeht[wWENr] = true;
                            info[wWENr] += " (>)";
                        }
                        else
                        {
                            gesenkt[wWENr] = true;
                            info[wWENr] += " (<)";
                        }
                    }
                }
                // nun die Liste für die PP bilden wobei unver. Objekte nicht berücksichtigt werden
                int verWE = 0;
                // nErhoeht and nGesenkt count WEs, not objects. A WE with both a rise and a fall
                // adds one to each, so their sum can exceed verWE.
                int nWE = 0;
                int nErhoeht = 0;
                int nGesenkt = 0;
                for (int wNr = 1; wNr <= rkObjAnz[OBJ.WE]; wNr++)
                {
                    if (geaendert[wNr])
                    {
                        verWE++;
                        // Info-String nun erweitern um Einzeldifferenzen (falls vorhanden):
                        string erhGes = "";
                        if (erhoeht[wNr])
                        {
                            nErhoeht++;
                            erhGes = " (>)";
                        }
                        if (gesenkt[wNr])
                        {
                            nGesenkt++;
                            erhGes = " (<)";
                        }
                        // Example: a WE whose object A rose and object B fell gets ' (>,<)' here,
                        // and its tooltip text reads 'A (>), B (<)'.
                        if (erhoeht[wNr] && gesenkt[wNr]) erhGes = " (>,<)";

                        // Every entry ends with ';', and TrimEnd removes the last one when the
                        // line is written.
                        geaendertWOe = geaendertWOe + rkObjList[OBJ.WE][wNr].Name + erhGes + ";";
                        geaendertKurz = geaendertKurz + rkObjList[OBJ.WE][wNr].DisplayName + erhGes + ";";
                        geaendertLang = geaendertLang + info[wNr] + ";";
                    }
                }
                if (verWE > 0)
                {
                    // The eight fields are always written in this fixed order, so a reader of the
                    // result finds them by position after splitting on '|'.
                    txt.Append(OBJ.Name[ObjType]).Append("|").Append(CfgDataCols[i].DisplayName).Append("|");
                    txt.Append(verWE).Append("|").Append(nErhoeht).Append("|").Append(nGesenkt).Append("|");
                    txt.Append(geaendertWOe.TrimEnd(';')).Append("|").Append(geaendertKurz.TrimEnd(';')).Append("|").AppendLine(geaendertLang.TrimEnd(';'));
                }
            }
            // An empty string means that no displayed WE changed in any column.
            return txt.ToString();
        }

        /// <summary>
        /// Rebuilds IRBList as a 1-based list of IRBAnz entries. A missing file leaves the list
        /// empty; an unreadable file also leaves it empty, after showing an error box. Version-2
        /// lines have the form Type:Phrase=Bind|Desc|Title|Text, and older lines lack Bind.
        /// </summary>
        public void ReadIRBFile()
        {
            // liest die Datei IndividuelleReportBausteine.dat ein (soll später wieder beschrieben werden können)
            // hat auf aktuelle Arbeitsdaten (rkDaten...) keine Wirkung

            string DatVer = "1";    //Default (falls Ver= noch nicht gefunden)

            // The list is reset first so that every early return leaves a valid empty list.
            IRBList = new IRB[100];
            IRBAnz = 0;

            // Vorsichtig probieren ob Datei existiert...
            string fn = Path.Combine(Context.RunContext.AllUserDataVz, "IndividuelleReportBausteine.dat");
            if (!File.Exists(fn))
                return;

            string[] zeile = null;
            try
            {
                // WriteIRBFile writes with the same Encoding.Default, so reading and writing use
                // matching encodings.
                zeile = File.ReadAllLines(fn, Encoding.Default);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Fehler beim Lesen der individuellen Reportbausteine aus '" + fn + "':" + Environment.NewLine + ex.Message, "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // This leaves room for one entry per line plus slot 0, so IRBAnz cannot run past the
            // end of the array.
            IRBList = new IRB[zeile.Length + 100];

            //erstmal Datei Version auslesen (damits auch in alter Entwicklungsversion vom 05.07.2018 läuft)
            for (int i = 0; i < zeile.Length; i++)
                if (zeile[i].StartsWith("Ver=", StringComparison.OrdinalIgnoreCase))
                    DatVer = zeile[i].Substring(4);

            // The version is read before parsing because it decides the field layout for all
            // lines. If several 'Ver=' lines exist, the last one wins, and the exact text after
            // 'Ver=' is compared.
            string[] elemente = null;
            for (int synz = 0; synz < zeile.Length; synz++)
            {
                // Lines that do not split into the expected number of fields are dropped without
                // notice. This includes the written header line and the 'Ver=2' line itself.
                if (!String.IsNullOrEmpty(zeile[synz].Trim()))
                {
                    switch (DatVer)
                    {
                        case "2":
                            // The three separators are interchangeable, and the count limit keeps
                            // the rest of the line in the last part. For example, 'T:P=5|D|Ti|a|b'
                            // (T being an IRBType member name) gives T, P, 5, D, Ti and 'a|b', so
                            // only Text may contain separators.
                            elemente = zeile[synz].Split(new char[] { ':', '=', '|' }, 6);
                            if (elemente.Length == 6)
                            {
                                IRBAnz++;
                                IRBList[IRBAnz] = new IRB();
                                // Enum.Parse in this form matches the member name
                                // case-sensitively.
                                IRBList[IRBAnz].Type = (IRB.IRBType)Enum.Parse(typeof(IRB.IRBType), elemente[0]);
                                IRBList[IRBAnz].Phrase = elemente[1];
                                IRBList[IRBAnz].Bind = Context.RunContext.String2Int(elemente[2]);
                                IRBList[IRBAnz].Desc = elemente[3];
                                IRBList[IRBAnz].Title = elemente[4];
                                IRBList[IRBAnz].Text = elemente[5];
                            }
                            break;

                        default:
                            // Files without a 'Ver=' line count as version 1 and use the
                            // five-field layout Type:Phrase=Desc|Title|Text. In that layout Bind
                            // is not set.
                            elemente = zeile[synz].Split(new char[] { ':', '=', '|' }, 5);

                            if (elemente.Length == 5)
                            {
                                IRBAnz++;
                                IRBList[IRBAnz] = new IRB();
                                IRBList[IRBAnz].Type = (IRB.IRBType)Enum.Parse(typeof(IRB.IRBType), elemente[0]);
                                IRBList[IRBAnz].Phrase = elemente[1];
                                IRBList[IRBAnz].Desc = elemente[2];
                                IRBList[IRBAnz].Title = elemente[3];
                                IRBList[IRBAnz].Text = elemente[4];
                            }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Writes entries 1 to IRBAnz in the version-2 layout that ReadIRBFile parses, replacing
        /// the whole file. A failure only shows an error box.
        /// </summary>
        public void WriteIRBFile()
        {
            // schreibt die Datei IndividuelleReportBausteine.dat aus - lebt von den Arbeitsdaten in RKDaten

            string fn = Path.Combine(Context.RunContext.AllUserDataVz, "IndividuelleReportBausteine.dat");

            StringBuilder txt = new StringBuilder();
            // The header line has no ':', '=' or '|', and 'Ver=2' splits into only two parts, so
            // ReadIRBFile skips both as entries.
            txt.AppendLine("# REDAT.kredit - Definitionen Individueller Reportbausteine").AppendLine();
            txt.AppendLine("Ver=2").AppendLine();

            // Phrase, Desc and Title must not contain ':', '=' or '|', otherwise the fields shift
            // on reading; only Text may contain them.
            for (int i = 1; i <= IRBAnz; i++)
                txt.AppendLine(IRBList[i].Type.ToString() + ":" + IRBList[i].Phrase + "=" + IRBList[i].Bind.ToString() + "|" + IRBList[i].Desc + "|" + IRBList[i].Title + "|" + IRBList[i].Text);

            try
            {
                File.WriteAllText(fn, txt.ToString(), Encoding.Default);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Fehler beim Speichern der individuellen Reportbausteine in '" + fn + "':" + Environment.NewLine + ex.Message, "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Refills the 15 report placeholders into slots 1 to 15 with their descriptions, leaving
        /// slot 0 empty. ResolveRBVars replaces every one of them.
        /// </summary>
        public void InitIRBVars()
        {
            IRBVarAnz = 0;
            IRBVarList = new IRBVar[100];
            IRBVarList[++IRBVarAnz] = new IRBVar("{PPNR}", "Prüfungsnummer");
            IRBVarList[++IRBVarAnz] = new IRBVar("{PPNAME}", "Prüfungstitel");
            IRBVarList[++IRBVarAnz] = new IRBVar("{PPORT}", "Standort");
            IRBVarList[++IRBVarAnz] = new IRBVar("{ZAUDITOR}", "Prüfer");
            IRBVarList[++IRBVarAnz] = new IRBVar("{LAUDITOR}", "letzter Bearbeiter");
            IRBVarList[++IRBVarAnz] = new IRBVar("{AUTHOR}", "Ersteller");
            IRBVarList[++IRBVarAnz] = new IRBVar("{CDATE}", "Erstellungsdatum");
            IRBVarList[++IRBVarAnz] = new IRBVar("{NAME}", "Name/Nummer");
            IRBVarList[++IRBVarAnz] = new IRBVar("{DNAME}", "Anzeigename");
            IRBVarList[++IRBVarAnz] = new IRBVar("{STATUS}", "Engagementstatus");
            IRBVarList[++IRBVarAnz] = new IRBVar("{LFDNR}", "Lfd.Nummer");
            IRBVarList[++IRBVarAnz] = new IRBVar("{EPDATE}", "Datum der Einzelfallprüfung");
            IRBVarList[++IRBVarAnz] = new IRBVar("{RISK}", "Risikoklasse");
            IRBVarList[++IRBVarAnz] = new IRBVar("{SACHB}", "Zust. Sachbearbeiter");
            IRBVarList[++IRBVarAnz] = new IRBVar("{WVL}", "Wiedervorlage");
        }

        /// <summary>
        /// The test-wide placeholders are replaced whenever an audit is open. The WE-related ones
        /// are replaced only when weNr &gt; 0, otherwise they stay in the text unchanged.
        /// </summary>
        public string ResolveRBVars(string s, int weNr)
        {
            // With no audit open (as for the statistics window's reports) there is nothing to replace.
            if (rkDaten.CurrentPP == 0) return s;
            //Variablen in Report-Baustein ersetzen
            s = s.Replace("{PPNR}", rkDaten.ppList[rkDaten.CurrentPP].Nr);
            s = s.Replace("{PPNAME}", rkDaten.ppList[rkDaten.CurrentPP].Name);
            s = s.Replace("{PPORT}", rkDaten.ppList[rkDaten.CurrentPP].Standort);

            if (weNr > 0)
            {
                s = s.Replace("{ZAUDITOR}", rkDaten.rkWEList[weNr].ZAuditor);
                // A user number of 0 is treated as no user and gives an empty {LAUDITOR}.
                int k = AppConfig.AppCfg.GetUserByID(rkDaten.rkWEList[weNr].Zuordnung);
                s = s.Replace("{LAUDITOR}", k == 0 ? "" : AppConfig.AppCfg.AppUserList[k].Name);
                // {AUTHOR} is the current application user and {CDATE} is the moment of resolving,
                // in the current culture's default format. Neither is a stored value.
                s = s.Replace("{AUTHOR}", AppConfig.AppCfg.AppUserList[AppConfig.AppCfg.CurrentUserNr].Name);
                s = s.Replace("{CDATE}", DateTime.Now.ToString());

                //eigentliche RK-Daten
                s = s.Replace("{NAME}", rkDaten.rkObjList[OBJ.WE][weNr].Name);
                s = s.Replace("{DNAME}", rkDaten.rkObjList[OBJ.WE][weNr].DisplayName);
                s = s.Replace("{STATUS}", rkDaten.rkWEList[weNr].Closed ? "abgeschlossen" : "offen");
                s = s.Replace("{LFDNR}", rkDaten.rkWEList[weNr].lfdNr);
                s = s.Replace("{EPDATE}", rkDaten.rkWEList[weNr].DatumEP);
                try
                {
                    // 'keine;' is put in front so that class 0 maps to 'keine' and class n maps to
                    // the n-th entry of the setting. With 'A;B;C' the list is keine, A, B, C, and
                    // class 2 gives 'B'. Empty entries are dropped, so ';;' in the setting adds no
                    // classes.
                    string klima = "keine;" + rkDaten.ppList[rkDaten.CurrentPP].SettingsList[0];
                    string[] a = klima.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                    // A class beyond the list length gives an empty text. Any exception from this
                    // lookup is swallowed, and {RISK} then stays in the text.
                    s = s.Replace("{RISK}", rkDaten.rkWEList[weNr].RisikoKlasse <= a.Length ? a[rkDaten.rkWEList[weNr].RisikoKlasse] : "");
                }
                catch
                {
                    //Fehler auch ignorieren - dann halt kein Ersatz für RK
                }
                s = s.Replace("{SACHB}", rkDaten.rkWEList[weNr].ZustSachB);
                s = s.Replace("{WVL}", rkDaten.rkWEList[weNr].WVL);
            }

            return s;
        }

        /// <summary>
        /// Fills the checklist placeholders listed by InitChkVars for item ciNr and for WE weNr's
        /// answer to it. ciNr 0 returns the text unchanged. Texts go in as stored, without the
        /// RTF-to-text step that GetFazitTextWE and GetFestTextWE apply.
        /// </summary>
        public string ResolveCLVars(string s, int ciNr, int weNr)
        {
            //Variablen in Report-Baustein ersetzen für Checklisten-IRB
            if (ciNr == 0) return s;

            s = s.Replace("{TOPIC}", rkDaten.ChkTopicList[rkDaten.ChkItemList[ciNr].TopicNr]);
            s = s.Replace("{SUBTOPIC}", rkDaten.ChkSubTopicList[rkDaten.ChkItemList[ciNr].SubTopicNr]);
            s = s.Replace("{FRAGE}", rkDaten.ChkItemList[ciNr].Text);

            string jni;
            // Answer codes are -1 for irrelevant, 1 for yes and 2 for no. Any other code, such as
            // 0, gives an empty {JNI}.
            switch (rkDaten.rkWEList[weNr].chkListAns[ciNr].jni)
            {
                case -1:
                    jni = "Irrelevant";
                    break;
                case 1:
                    jni = "Ja";
                    break;
                case 2:
                    jni = "Nein";
                    break;
                default:
                    jni = "";
                    break;
            }
            s = s.Replace("{JNI}", jni);
            s = s.Replace("{FAZIT}", rkDaten.rkWEList[weNr].chkListAns[ciNr].Fazit ? "Ja" : "Nein");
            s = s.Replace("{FESTSTELLUNG}", rkDaten.rkWEList[weNr].chkListAns[ciNr].Feststellung ? "Ja" : "Nein");
            s = s.Replace("{KLASSIFIZIERUNG}", rkDaten.rkWEList[weNr].chkListAns[ciNr].Klassifizierung);
            s = s.Replace("{UMSETZUNG}", rkDaten.rkWEList[weNr].chkListAns[ciNr].Umsetzung);
            s = s.Replace("{TEXTLANG}", rkDaten.rkWEList[weNr].chkListAns[ciNr].Data);
            s = s.Replace("{TEXTKURZ}", rkDaten.rkWEList[weNr].chkListAns[ciNr].Data2);
            // {TEXT} prefers the long form and falls back to the short form when the long one is
            // null or empty.
            string txt = rkDaten.rkWEList[weNr].chkListAns[ciNr].Data;
            if (String.IsNullOrEmpty(txt)) txt = rkDaten.rkWEList[weNr].chkListAns[ciNr].Data2;
            s = s.Replace("{TEXT}", txt);

            return s;
        }

        /// <summary>
        /// Refills the 11 checklist placeholders into slots 1 to 11. These are exactly the ones
        /// that ResolveCLVars replaces.
        /// </summary>
        public void InitChkVars()
        {
            ChkVarAnz = 0;
            ChkVarList = new IRBVar[100];
            ChkVarList[++ChkVarAnz] = new IRBVar("{TOPIC}", "Name der Checklistenrubrik");
            ChkVarList[++ChkVarAnz] = new IRBVar("{SUBTOPIC}", "Name der Checklisten-Unterrubrik");
            ChkVarList[++ChkVarAnz] = new IRBVar("{FRAGE}", "Wortlaut der Checklistenfrage");
            ChkVarList[++ChkVarAnz] = new IRBVar("{JNI}", "Antwort (Ja, Nein oder Irrelevant)");
            ChkVarList[++ChkVarAnz] = new IRBVar("{FAZIT}", "Bestandteil des Fazit (Ja/Nein)");
            ChkVarList[++ChkVarAnz] = new IRBVar("{FESTSTELLUNG}", "Feststellung (Ja/Nein)");
            ChkVarList[++ChkVarAnz] = new IRBVar("{KLASSIFIZIERUNG}", "Klassifizierung der Feststellung");
            ChkVarList[++ChkVarAnz] = new IRBVar("{UMSETZUNG}", "Umsetzungsverantwortlich");
            ChkVarList[++ChkVarAnz] = new IRBVar("{TEXTLANG}", "Erläuterungstext (Langform) zur Feststellung");
            ChkVarList[++ChkVarAnz] = new IRBVar("{TEXTKURZ}", "Erläuterungstext (Kurzform) zur Feststellung");
            ChkVarList[++ChkVarAnz] = new IRBVar("{TEXT}", "Erläuterungstext zur Feststellung (falls vorhanden Langform, sonst Kurzform)");
        }

        /// <summary>
        /// Rebuilds CheckSumColumnList from the '|'-separated column names in CheckSumCols, with
        /// one entry per name in order. A name that is not found still gets an entry, carrying an
        /// error text instead of a sum.
        /// </summary>
        public void CalcCheckSumColumns()
        {
            // berechnet die in den Einstellungen gewünschten Prüfsummen
            CheckSumColumnList = new List<CheckSumColumn>();
            if (String.IsNullOrEmpty(CheckSumCols)) return;

            // die Indizes der zu prüfenden Merkmale bestimmen
            string[] a = CheckSumCols.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
            // Empty entries are removed, so 'A||B|' yields A and B. A name given twice yields two
            // entries.
            for (int i = 0; i < a.Length; i++)
            {
                CheckSumColumn csc = new CheckSumColumn();
                csc.Name = a[i];
                // Only results above 0 are treated as a found configured column.
                csc.CfgColNr = GetCfgColByName(a[i], 0); // gesuchtes Merkmalsfeld in den Datenspalten suchen
                if (csc.CfgColNr > 0)
                {
                    int obj = CfgDataCols[csc.CfgColNr].ObjType;
                    // ObjectCount is set for every found column, whatever its data type. Only
                    // columns of type F, N and W are summed, each value going through
                    // String2Decimal; for other types CheckSum is left untouched.
                    csc.ObjectCount = rkObjAnz[obj];
                    // bei dieser Anzeige darf nur der numerische Wert als Summe auftauchen
                    if (CfgDataCols[csc.CfgColNr].DataType == ColDType.F || CfgDataCols[csc.CfgColNr].DataType == ColDType.N || CfgDataCols[csc.CfgColNr].DataType == ColDType.W)
                        for (int objNr = 1; objNr <= rkObjAnz[obj]; objNr++)
                            csc.CheckSum += Context.RunContext.String2Decimal(rkObjList[obj][objNr].Data[CfgDataCols[csc.CfgColNr].ObjDataColNr]);
                }
                else csc.ErrMsg = "Spalte nicht gefunden";

                CheckSumColumnList.Add(csc);
            }
        }

        /// <summary>
        /// Ensures that each type-3 object keeps a single type-2 parent. For every extra parent it
        /// adds a clone of the object, together with clones of its type-4 children and of the
        /// type-5 siblings of both, and hangs the clone under that parent. The original stays under
        /// its first parent. Afterwards types 3 to 5 are re-sorted by name, child, parent and
        /// sibling pointers are renumbered, Saldierung is called, display names are reset and
        /// tree-bound selection conditions are re-evaluated.
        /// </summary>
        public void RepairObjTree()
        {
            // Bauminkonsistenzen beseitigen (Mehrfach-ZE, Mehrfach-Audits, Mehrfach-PF) durch Klonen
            int[] Insert = new int[6];
            int ObjPos;

            // Anzahl der zusätzlich benötigten Objekte ermitteln
            for (int i = 1; i <= rkObjAnz[3]; i++)
            {
                // Example: an object with 3 parents and 1 sibling, whose 2 children have 1 and 2
                // siblings, gives cFactor 2, wFactor 2*2 = 4 and rFactor 1*2 + (1+2)*2 = 8.
                if (rkObjList[3][i].pAnz > 1)
                {
                    int cFactor = rkObjList[3][i].pAnz - 1;
                    int wFactor = rkObjList[3][i].cAnz * cFactor;
                    int rFactor = rkObjList[3][i].siAnz * cFactor;
                    for (int j = 0; j < rkObjList[3][i].cAnz; j++)
                        rFactor += rkObjList[4][rkObjList[3][i].cList[j]].siAnz * cFactor;
                    Insert[3] += cFactor;
                    Insert[4] += wFactor;
                    Insert[5] += rFactor;
                }
            }

            // Start[i] holds the last used index of each type, and each clone is placed at
            // ++Start[i], just past the existing objects.
            int[] Start = new int[6];  // Listenpseudopositionen

            // angeschlossene Objekte entsprechend verlängern
            for (int i = 3; i <= 5; i++)
            {
                // The lists grow by exactly the counted number of clones, and slots 0 to
                // rkObjAnz[i] keep their places, so existing pointers stay valid while cloning.
                rkObj[] tmp = new rkObj[rkObjAnz[i] + 1];
                Array.Copy(rkObjList[i], tmp, rkObjAnz[i] + 1);
                rkObjList[i] = new rkObj[rkObjAnz[i] + 1 + Insert[i]]; // muss nun über den rkObjAnz[] hinausgehen
                Array.Copy(tmp, rkObjList[i], rkObjAnz[i] + 1);
                Start[i] = rkObjAnz[i];
            }

            // Markierung der geklonten Originalobjekte
            bool[][] Recalc = new bool[6][];
            // Recalc marks only the originals that get cloned, so they can receive the '-Clone0'
            // suffix afterwards.
            for (int i = 3; i <= 5; i++)
                Recalc[i] = new bool[rkObjAnz[i] + 1 + Insert[i]];

            // nun wird wahnsinnig geklont --- jedenfalls was unvermeidbar ist
            int SibRPNr = 0;
            for (int zNr = 1; zNr <= rkObjAnz[3]; zNr++)
                if (rkObjList[3][zNr].pAnz > 1)
                {   // Mehrfach-Parentverweis: Objekt samt Kindern und Geschwistern muss geklont werden
                    // Parent 0 stays with the original. Parents 1 to pAnz-1 each get their own
                    // clone, named with '-Clone' plus that index.
                    for (int i = 1; i < rkObjList[3][zNr].pAnz; i++)
                    {
                        ObjPos = ++Start[3];  // Position des Clone-ZE
                        rkObjList[3][ObjPos] = new rkObj(rkObjList[3][zNr].Name + "-Clone" + i.ToString(), 3);
                        SibRPNr = rkObjList[3][zNr].pList[i];
                        rkObjList[3][ObjPos].CopyFrom(rkObjList[3][zNr]);    // alle Daten des Originals uebernehmen
                        rkObjList[3][ObjPos].pAnz = 1;   // isoliert machen...
                        rkObjList[3][ObjPos].pList = new int[1];   // isoliert machen...
                        rkObjList[3][ObjPos].pList[0] = SibRPNr;  // einzigen Parent eintragen

                        // Inside that parent, the pointer to the original is replaced by the
                        // clone's index and the child list is re-sorted, so that parent now refers
                        // to the clone.
                        for (int j = 0; j < rkObjList[2][SibRPNr].cAnz; j++)
                            if (rkObjList[2][SibRPNr].cList[j] == zNr)
                                rkObjList[2][SibRPNr].cList[j] = ObjPos;  // ClonePos als Child in den zugehoerigen(!) Parent eintragen

                        if (rkObjList[2][SibRPNr].cList != null) Array.Sort(rkObjList[2][SibRPNr].cList);// Kinderliste des Parents sortieren

                        // alle Geschwister des Clone-ZE klonen
                        for (int sNr = 0; sNr < rkObjList[3][ObjPos].siAnz; sNr++)
                        {
                            // The clone's sibling entries still name the original's siblings. Each
                            // sibling is cloned, its zeNr is set to the clone, and the entry is
                            // swapped for the sibling clone.
                            int sNr2 = rkObjList[3][ObjPos].siList[sNr];
                            Recalc[5][sNr2] = true;
                            int SibPos = ++Start[5];   // Position des Clone-Geschwisters
                            rkObjList[5][SibPos] = new rkObj(rkObjList[5][sNr2].Name + "-Clone" + i.ToString(), 5);
                            rkObjList[5][SibPos].CopyFrom(rkObjList[5][sNr2]);
                            rkObjList[5][SibPos].zeNr = ObjPos; // Neuer Parent im Clone-ZE wird hier schon gesetzt
                            rkObjList[3][ObjPos].siList[sNr] = SibPos;  // "falschen" Pointer auf das Original durch den korrekten auf den Clonepartner ersetzen
                        }

                        if (rkObjList[3][ObjPos].siList != null) Array.Sort(rkObjList[3][ObjPos].siList);  //Geschwisterliste sortieren

                        // alle Kinder des Original-ZEs klonen
                        for (int wNr = 0; wNr < rkObjList[3][zNr].cAnz; wNr++)
                        {
                            // Children are read from the original's child list. Each child clone
                            // gets the clone object in pList[0], and the matching entry in the
                            // clone's child list is repointed to it.
                            int wWENr = rkObjList[3][zNr].cList[wNr];
                            Recalc[4][wWENr] = true;
                            int ChildPos = ++Start[4];   // Position des Clone-Kinds
                            rkObjList[4][ChildPos] = new rkObj(rkObjList[4][wWENr].Name + "-Clone" + i.ToString(), 4);
                            rkObjList[4][ChildPos].CopyFrom(rkObjList[4][wWENr]);
                            rkObjList[4][ChildPos].pList[0] = ObjPos; // Parent ist immer der Clone-ZE
                            for (int j = 0; j < rkObjList[3][ObjPos].cAnz; j++)
                                if (rkObjList[3][ObjPos].cList[j] == wWENr)
                                    rkObjList[3][ObjPos].cList[j] = ChildPos;  // ClonePos als Child in den Clone-ZE eintragen

                            if (rkObjList[3][ObjPos].cList != null) Array.Sort(rkObjList[3][ObjPos].cList); // Kinderliste des Clone-ZE sortieren

                            // alle Geschwister des Original-Kinds klonen
                            for (int sNr = 0; sNr < rkObjList[4][wWENr].siAnz; sNr++)
                            {
                                // The siblings of each child are cloned the same way, with zeNr
                                // pointing at the child clone.
                                int sNr2 = rkObjList[4][wWENr].siList[sNr];
                                Recalc[5][sNr2] = true;
                                int SibPos = ++Start[5];   // Position des Clone-Geschwisters
                                rkObjList[5][SibPos] = new rkObj(rkObjList[5][sNr2].Name + "-Clone" + i.ToString(), 5);
                                rkObjList[5][SibPos].CopyFrom(rkObjList[5][sNr2]);
                                rkObjList[5][SibPos].zeNr = ChildPos; // Neuer Parent im Clone-Kind wird hier schon gesetzt
                                rkObjList[4][ChildPos].siList[sNr] = SibPos;   // "falschen" Pointer auf das Original durch den korrekten auf den Clonepartner ersetzen
                            }

                            if (rkObjList[4][ChildPos].siList != null) Array.Sort(rkObjList[4][ChildPos].siList);   // Geschwisterliste sortieren
                        }
                    }

                    // das Original von allen weiteren Parents trennen
                    Recalc[3][zNr] = true;
                    // The original is cut down to its first parent only after all its clones
                    // exist, because the loop above reads pList[i] for every i.
                    SibRPNr = rkObjList[3][zNr].pList[0];   // SibRP muss der erste Parent bleiben...
                    rkObjList[3][zNr].pAnz = 1;
                    rkObjList[3][zNr].pList = new int[1];
                    rkObjList[3][zNr].pList[0] = SibRPNr;
                }

            // Umbenennung nach Clone#...
            for (int i = 3; i <= 5; i++)
                for (int j = 1; j <= rkObjAnz[i]; j++)
                    if (Recalc[i][j]) rkObjList[i][j].Name += "-Clone0";

            // The renaming above runs over the old counts, which cover only originals. Only now
            // are the counts raised to include the clones.
            for (int i = 3; i <= 5; i++) rkObjAnz[i] = Start[i]; // neue Objektanzahl übernehmen

            // die Baeume werden neu sortiert - macht die ganze Anhaengerei mit clonenummerierten(!) Child-/Siblinglisten wertlos...
            for (int i = 3; i <= 5; i++)
            {
                if (rkObjAnz[i] > 0)
                {
                    // Sorting by name moves objects, so a map from old to new index is built. For
                    // example, names null, 'B', 'A' sort to null, 'A', 'B', giving nOriObjNr 0, 2,
                    // 1 and then nGeanObjPos[2] = 1 and nGeanObjPos[1] = 2.
                    int[] nOriObjNr = new int[rkObjAnz[i] + 1];
                    string[] tName1 = new string[rkObjAnz[i] + 1];
                    string[] tName2 = new string[rkObjAnz[i] + 1];
                    int j;
                    for (j = 1; j <= rkObjAnz[i]; j++)
                    {
                        nOriObjNr[j] = j;
                        tName1[j] = rkObjList[i][j].Name;
                    }

                    Array.Copy(tName1, tName2, tName1.Length);   // für rkObjList[i] vorbereiten!
                    Array.Sort(tName1, nOriObjNr);    // nOriObjNr ist dann die Aufstellung der nun geänderten Objektpositionen bezogen auf die alte (falsch Pos.)
                    // tName2 is a second copy of the same names because Array.Sort reorders its
                    // key array, and the objects need their own sort by the unsorted names.
                    Array.Sort(tName2, rkObjList[i]);  // alles mitsortieren!
                    int[] nGeanObjPos = new int[rkObjAnz[i] + 1];   // dient der Umrechung der alten Kind- und Geschwisterpointer auf die neue Position
                    for (j = 1; j <= rkObjAnz[i]; j++)
                        nGeanObjPos[nOriObjNr[j]] = j;

                    // Type 2 lists type-3 children and type 3 lists type-4 children, so the child
                    // lists one level up are renumbered and re-sorted.
                    if ((i == 3) || (i == 4))
                        for (j = 1; j <= rkObjAnz[i - 1]; j++)
                        {
                            for (int k = 0; k < rkObjList[i - 1][j].cAnz; k++)
                                rkObjList[i - 1][j].cList[k] = nGeanObjPos[rkObjList[i - 1][j].cList[k]];
                            if (rkObjList[i - 1][j].cList != null) Array.Sort(rkObjList[i - 1][j].cList);
                        }
                    // Parents brauchen nur für die Kinder der ZEs korrigiert werden
                    if (i == 3)
                        for (j = 1; j <= rkObjAnz[i + 1]; j++)
                            if (rkObjList[i + 1][j].pAnz > 0)
                                rkObjList[i + 1][j].pList[0] = nGeanObjPos[rkObjList[i + 1][j].pList[0]];
                    // Siblinglisten müssen nun nur noch für "Zusatzobjekte" korrigiert werden
                    if (i == 5)
                    {
                        // Type-5 objects appear in the sibling lists of types 3 and 4, so those
                        // lists are renumbered and re-sorted here.
                        for (j = 1; j <= rkObjAnz[3]; j++)
                        {
                            for (int k = 0; k < rkObjList[3][j].siAnz; k++)
                                rkObjList[3][j].siList[k] = nGeanObjPos[rkObjList[3][j].siList[k]];
                            if (rkObjList[3][j].siList != null) Array.Sort(rkObjList[3][j].siList);
                        }

                        for (j = 1; j <= rkObjAnz[4]; j++)
                        {
                            for (int k = 0; k < rkObjList[4][j].siAnz; k++)
                                rkObjList[4][j].siList[k] = nGeanObjPos[rkObjList[4][j].siList[k]];
                            if (rkObjList[4][j].siList != null) Array.Sort(rkObjList[4][j].siList);
                        }
                    }
                }
            }

            // Saldierung runs on the renumbered and sorted lists, between two forced garbage
            // collections.
            GC.Collect();
            rkDaten.Saldierung();
            GC.Collect();

            // Anzeigename(n) neu setzen da wir wieder eine "saubere" Datenstruktur haben
            for (int i = 1; i < 6; i++)
                if (rkDaten.objNameColName[i] != null)
                {
                    // The display name comes from the name column if one is configured, otherwise
                    // from the key column. objSpalte is that column's position among the type's
                    // own data columns, with the last match winning; 0 leaves the display names as
                    // they were.
                    int objSpalte = 0;
                    for (int j = 1; j <= rkDaten.objDataColAnz[i]; j++)
                        if (rkDaten.CfgDataCols[rkDaten.objDataCols[i, j]].DataColName == rkDaten.objNameColName[i]) objSpalte = j;

                    if (objSpalte > 0)
                    {
                        // Untiefen im Griff wegen Clones!
                        for (int j = 1; j <= rkDaten.rkObjAnz[i]; j++)
                            rkDaten.rkObjList[i][j].DisplayName = rkDaten.rkObjList[i][j].Data[objSpalte];
                    }
                }
                else
                {
                    if (rkDaten.objKeyColName[i] != null)
                    {
                        int objSpalte = 0;
                        for (int j = 1; j <= rkDaten.objDataColAnz[i]; j++)
                            if (rkDaten.CfgDataCols[rkDaten.objDataCols[i, j]].DataColName == rkDaten.objKeyColName[i]) objSpalte = j;

                        if (objSpalte > 0)
                        {
                            // Untiefen im Griff wegen Clones!
                            for (int j = 1; j <= rkDaten.rkObjAnz[i]; j++)
                                rkDaten.rkObjList[i][j].DisplayName = rkDaten.rkObjList[i][j].Data[objSpalte];
                        }
                    }
                }

            // nun wieder alle Selektionskriterien, die im Tree einen speziellen Objektbezug haben müssen invalidiert werden - werden aber gleich ausgewertet
            for (int i = 0; i <= SelCondAnz; i++)
                if (SelCond[i].Match != null)  // Match ist die Bedingung als Wert bezogen auf die CfgDataCol-Positionen!
                {
                    // Each condition with a Match is invalidated and re-evaluated through
                    // CalcCondTree, because object indices have changed. The loop runs from 0
                    // through SelCondAnz inclusive.
                    SelCond[i].valid = false;
                    rkDaten.CalcCondTree(i);
                }
        }

        /// <summary>
        /// Builds the numbered conclusion list for WE weNr from every answer marked Fazit. It goes
        /// through the checklist items in order and, for each item, through the objects of that
        /// item's type that GetSiblingList returns for the WE. Long and short forms are built side
        /// by side with shared numbering, and LangForm picks which one is returned.
        /// </summary>
        public string GetFazitTextWE(int weNr, bool LangForm)
        {
            // baut den ReportText für das Fazit anhand der aktuellen Checklistenantworten 
            AppEntry[] aRnde = AppConfig.AppCfg.GetEntry("UserSettings", "ChkRemSubst");
            // ChkRemSubst controls filling of empty texts: 1 fills an empty short text from the
            // long one, 2 fills the long from the short, and 3 works both ways. Without the
            // setting the value is 0, meaning no filling.
            int remSubst = aRnde.Length > 0 ? AppConfig.AppCfg.GetValIndex("CHK", "ChkRemSubst", aRnde[0].Value) : 0;
            aRnde = AppConfig.AppCfg.GetEntry("UserSettings", "ChkEnumSymbol");
            // '#' in the enumeration symbol is replaced by the running number padded to two
            // characters. With the default '#) ', entry 3 reads ' 3) ' and entry 12 reads '12) '.
            string enumSymbol = aRnde.Length > 0 ? aRnde[0].Value : "#) ";

            string fazit = "";
            string fazitKurz = "";

            int FazitAnz = 0;   // Anzahl in der Liste angezeigter Fazits zur Nummerierung deren Liste z.B.: "3) ..."

            // Sibling lists are cached per object type, so GetSiblingList is called once for each
            // type that occurs among the checklist items.
            int[][] siList = new int[6][];

            for (int frg = 1; frg <= ChkItemAnz; frg++)
            {
                // Listung Fazit cl-übergreifend bei WE-Frage
                if (siList[ChkItemList[frg].ObjType] == null)
                    siList[ChkItemList[frg].ObjType] = GetSiblingList(OBJ.WE, weNr, ChkItemList[frg].ObjType);

                // statt nur für weNr nun für alle sibList-Objekte aller Objekttypen suchen
                // häufiger Fall: beides KG-Objekte
                for (int i = 0; i < siList[ChkItemList[frg].ObjType].Length; i++)
                {
                    // Answers that belong to objects other than the WE are prefixed with '[short
                    // type name display name] '.
                    string PreText = ChkItemList[frg].ObjType == OBJ.WE ? "" : "[" + OBJ.ShortName[ChkItemList[frg].ObjType] + " " + rkObjList[ChkItemList[frg].ObjType][siList[ChkItemList[frg].ObjType][i]].DisplayName + "] ";

                    CheckListAnswer answ = rkObjList[ChkItemList[frg].ObjType][siList[ChkItemList[frg].ObjType][i]].chkListAns[frg];
                    if (answ.Fazit)
                    {
                        FazitAnz++;
                        // A line break separates entries unless the text so far already ends with
                        // '\n', so an entry ending in a line break does not leave an empty line.
                        if (fazit != "" && !fazit.EndsWith("\n")) fazit += "\r\n";
                        if (fazitKurz != "" && !fazitKurz.EndsWith("\n")) fazitKurz += "\r\n";
                        string fazTxt = answ.Data;
                        string fazTxt2 = answ.Data2;
                        // RTF texts are converted to plain text before the empty-text checks
                        // below.
                        if (Context.RunContext.IsRTF(fazTxt)) fazTxt = Context.RunContext.rtf2text(fazTxt);
                        if (Context.RunContext.IsRTF(fazTxt2)) fazTxt2 = Context.RunContext.rtf2text(fazTxt2);
                        // Ersatz für leere Texte?
                        if (fazTxt == "" && (remSubst == 2 || remSubst == 3)) fazTxt = fazTxt2;
                        if (fazTxt2 == "" && (remSubst == 1 || remSubst == 3)) fazTxt2 = fazTxt;
                        fazit = fazit + enumSymbol.Replace("#", FazitAnz.ToString().PadLeft(2, ' ')) + PreText + fazTxt;
                        fazitKurz = fazitKurz + enumSymbol.Replace("#", FazitAnz.ToString().PadLeft(2, ' ')) + PreText + fazTxt2;
                    }
                }
            }
            return LangForm ? fazit : fazitKurz;
        }

        /// <summary>
        /// Follows the same walk, numbering and empty-text filling as GetFazitTextWE, but over
        /// answers marked Feststellung, and each entry also shows its classification.
        /// </summary>
        public string GetFestTextWE(int weNr, bool LangForm)
        {
            // baut den ReportText für die Feststellungen anhand der aktuellen Checklistenantworten 
            AppEntry[] aRnde = AppConfig.AppCfg.GetEntry("UserSettings", "ChkRemSubst");
            int remSubst = aRnde.Length > 0 ? AppConfig.AppCfg.GetValIndex("CHK", "ChkRemSubst", aRnde[0].Value) : 0;
            aRnde = AppConfig.AppCfg.GetEntry("UserSettings", "ChkEnumSymbol");
            string enumSymbol = aRnde.Length > 0 ? aRnde[0].Value : "#) ";

            string fest = "";
            string festKurz = "";
            int FestAnz = 0; // Anzahl in der Liste angezeigter Feststellungen

            int[][] siList = new int[6][];

            for (int frg = 1; frg <= ChkItemAnz; frg++)
            {
                // Listung Feststellungen cl-übergreifend bei WE-Frage
                if (siList[ChkItemList[frg].ObjType] == null)
                    siList[ChkItemList[frg].ObjType] = GetSiblingList(OBJ.WE, weNr, ChkItemList[frg].ObjType);

                // statt nur für weNr nun für alle sibList-Objekte aller Objekttypen suchen
                // häufiger Fall: beides KG-Objekte
                for (int i = 0; i < siList[ChkItemList[frg].ObjType].Length; i++)
                {
                    string PreText = ChkItemList[frg].ObjType == OBJ.WE ? "" : "[" + OBJ.ShortName[ChkItemList[frg].ObjType] + " " + rkObjList[ChkItemList[frg].ObjType][siList[ChkItemList[frg].ObjType][i]].DisplayName + "] ";

                    CheckListAnswer answ = rkObjList[ChkItemList[frg].ObjType][siList[ChkItemList[frg].ObjType][i]].chkListAns[frg];

                    if (answ.Feststellung)
                    {
                        FestAnz++;
                        if (fest != "" && !fest.EndsWith("\n")) fest += "\r\n";
                        if (festKurz != "" && !festKurz.EndsWith("\n")) festKurz += "\r\n";
                        string fesTxt = answ.Data;
                        string fesTxt2 = answ.Data2;
                        if (Context.RunContext.IsRTF(fesTxt)) fesTxt = Context.RunContext.rtf2text(fesTxt);
                        if (Context.RunContext.IsRTF(fesTxt2)) fesTxt2 = Context.RunContext.rtf2text(fesTxt2);
                        // Ersatz für leere Texte?
                        if (fesTxt == "" && (remSubst == 2 || remSubst == 3)) fesTxt = fesTxt2;
                        if (fesTxt2 == "" && (remSubst == 1 || remSubst == 3)) fesTxt2 = fesTxt;
                        string klass = answ.Klassifizierung;
                        // A non-empty classification appears as '[class] ' between the object
                        // prefix and the text. For example, entry 2 of a WE item with
                        // classification X and text T reads ' 2) [X] T' with the default symbol.
                        if (klass != "") klass = "[" + klass + "] ";
                        fest = fest + enumSymbol.Replace("#", FestAnz.ToString().PadLeft(2, ' ')) + PreText + klass + fesTxt;
                        festKurz = festKurz + enumSymbol.Replace("#", FestAnz.ToString().PadLeft(2, ' ')) + PreText + klass + fesTxt2;
                    }
                }
            }
            return LangForm ? fest : festKurz;
        }

        /// <summary>
        /// Maps a column data type to the .NET type of its values: D to DateTime, F and W to
        /// decimal, N to Int32, and any other type to string. F, N and W are also the types that
        /// GetChgValStat compares numerically and CalcCheckSumColumns sums.
        /// </summary>
        public Type ColDType2Type(ColDType cdt)
        {
            switch (cdt) {
                case ColDType.D: return typeof(DateTime);
                case ColDType.F: return typeof(decimal);
                case ColDType.N: return typeof(Int32);
                case ColDType.W: return typeof(decimal);
                default: return typeof(String);
            }
        }
    }
}
