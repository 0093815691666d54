using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text;
using System.Diagnostics;
using System.Reflection;
using System.Linq;
using TXTextControl;
using combit.ListLabel17;

namespace PRILARIX.RK.Data
{
    partial class rkData
    {
        #region Load & Save

        /// <summary>
        /// Loads the search information file of audit ppNr and returns it. Returns null when ppNr
        /// is 0 or when the audit folder or the file is absent. Parse errors and a mismatching
        /// attribute order are shown in message boxes, but an object is still returned. Consistency
        /// problems such as a wrong audit number or hash are only recorded in ErrText.
        /// </summary>
        public SuchInformationen ReadSuchInfo(int ppNr)
        {
            if (ppNr == 0) return null;

            if (!Directory.Exists(ppList[ppNr].Path)) return null; 

            string f = Path.Combine(ppList[ppNr].Path, "Suchinformationen.dat");
            
            SuchInformationen SInfo = new SuchInformationen(ppNr);

            // The SuchInformationen object built above is dropped when the file does not exist, so
            // callers see null rather than an empty object.
            if (!File.Exists(f)) return null;

            // The wait cursor is reset on every path below, and in both error paths it is reset
            // before the message box is shown.
            Context.RunContext.MDIMain.Cursor = Cursors.WaitCursor;
            string[] lines = File.ReadAllLines(f, Encoding.Default);
            // An encrypted file begins with the line [Crypt001], the same 12-byte header (ten
            // characters plus CRLF) that WriteStatInfo writes. The file is therefore re-read as
            // bytes and those 12 bytes are skipped before decrypting.
            if (lines.Length > 0)
                if (lines[0] == "[Crypt001]")
                {
                    byte[] buffer = File.ReadAllBytes(f);
                    byte[] buffer2 = new byte[buffer.Length - 12];
                    Buffer.BlockCopy(buffer, 12, buffer2, 0, buffer2.Length);
                    
                    lines = Context.RunContext.Decrypt(buffer2).Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
                    // Decrypted text can end in NUL padding, which would otherwise spoil the check
                    // of the closing <...> hash line.
                    lines[lines.Length - 1] = lines[lines.Length - 1].TrimEnd(new char[1] { '\0' });
                }

            string nr = "";
            // The last line carries the stored hash in angle brackets, such as <1A2B3C>. Without
            // that form crcFileKey stays empty and the file is reported as lacking integrity data.
            string crcFileKey = (lines[lines.Length - 1].StartsWith("<") && lines[lines.Length - 1].EndsWith(">")) ? lines[lines.Length - 1].Trim(new char[] { '<', '>' }) : "";

            // The reference hash covers every non-empty line except the last, each rejoined with a
            // newline, so blank lines do not change the result.
            StringBuilder sb = new StringBuilder();
            for (int a = 0; a < lines.Length - 1; a++)
                if (lines[a] != "") sb.AppendLine(lines[a]);

            string crcFileKeySoll = sb.ToString();
            crcFileKeySoll = Context.RunContext.GetHashCode32(crcFileKeySoll).ToString("X");

            // For each object type slot 0 to 5, this counts the WLIST lines read so far. The count
            // selects which ATTRIB name the next WLIST line of that type must match.
            int [] colName = new int [6];

            try
            {
                for (int a = 0; a < lines.Length; a++)
                {
                    // Lines starting with # and lines without '=' are skipped. The key is compared
                    // in upper case; the value is kept verbatim.
                    int p = lines[a].IndexOf('=');
                    if (lines[a].StartsWith("#") || p == -1) continue;
                    string lhs = lines[a].Substring(0, p).ToUpper();
                    string rhs = lines[a].Substring(p + 1);

                    // t is the object type (1 to 5) whose token the value starts with; a value
                    // matching no token goes to slot 0. Because the token is the first pipe field,
                    // element 0 of each split array is the token and real entries start at index
                    // 1, which is why the loops below begin at 1.
                    int t = 0;
                    for (int i = 1; i < 6; i++)
                        if (rhs == OBJ.Token[i] ||
                            rhs.StartsWith(OBJ.Token[i] + "|"))
                        { t = i; break; }

                    switch (lhs)
                    {
                        case "NR":
                            nr = rhs;
                            break;
                        case "ID":
                            SInfo.ObjID[t] = rhs.Split(new string[] { "|" }, StringSplitOptions.None);
                            break;
                        case "NAME":
                            SInfo.ObjName[t] = rhs.Split(new string[] { "|" }, StringSplitOptions.None);
                            break;
                        case "ENR":
                            // Element 0 stays 0, since its position holds the token.
                            string[] maxCol = rhs.Split(new string[] { "|" }, StringSplitOptions.None);
                            SInfo.ObjENr[t] = new int[maxCol.Length];
                            for (int i = 1; i < maxCol.Length; i++)
                                SInfo.ObjENr[t][i] = Context.RunContext.String2Int(maxCol[i]);
                            break;
                        case "ATTRIB":
                            // Setting the attribute names also resets the value list and the types
                            // for that object type, with every type defaulting to T. An ATTRDTYPE
                            // line must therefore come after ATTRIB to take effect.
                            SInfo.AttributName[t] = rhs.Split(new string[] { "|" }, StringSplitOptions.None); 
                            SInfo.AttributAnz[t] = SInfo.AttributName[t].Length;
                            SInfo.WerteListe[t] = new string[SInfo.AttributAnz[t]];
                            SInfo.AttributDType[t] = new ColDType[SInfo.AttributAnz[t]];
                            for (int i = 1; i < SInfo.AttributAnz[t]; i++)
                            { SInfo.AttributDType[t][i] = ColDType.T; }
                            break;
                        case "ATTRDTYPE":
                            string[] type = rhs.Split(new string[] { "|" }, StringSplitOptions.None); 
                            SInfo.AttributDType[t] = new ColDType[type.Length];
                            // Unknown type names fall back to T. Enum.IsDefined is case-sensitive,
                            // while the Parse call ignores case, so a name is accepted only in the
                            // enum's own spelling.
                            for (int i = 1; i < type.Length; i++)
                            {
                                SInfo.AttributDType[t][i] = 
                                    Enum.IsDefined(typeof(ColDType), type[i])? 
                                    (ColDType)Enum.Parse(typeof(ColDType), type[i], true)
                                    : ColDType.T;
                            }
                            break;
                        case "WLIST":
                            // The value is split into at most three parts: token, attribute name
                            // and the rest, so the value list itself may contain pipes. Example:
                            // after ATTRIB=TOK|Ort|PLZ, the first WLIST line of that type must
                            // name Ort and the second PLZ. Each value goes to WerteListe at the
                            // same index.
                            string[] maxVal = rhs.Split(new string[] { "|" }, 3, StringSplitOptions.None); 
                            colName[t]++;
                            if (SInfo.AttributName[t][colName[t]] == maxVal[1])
                                SInfo.WerteListe[t][colName[t]] = maxVal.Length == 3 ? maxVal[2] : "";
                            else
                            {
                                Context.RunContext.MDIMain.Cursor = Cursors.Default;
                                MessageBox.Show("Fehler bei der Attributszuordnung" +
                                    "\r\nDatei: " + f +
                                    "\r\nZeile: " + lines[a] +
                                    "\r\nObjType: " + t.ToString() +
                                    "\r\nAttribut (erwartet): " + SInfo.AttributName[t][colName[t]] +
                                    "\r\nAttribut (gefunden): " + maxVal[1]
                                    , "Fehler"
                                    , MessageBoxButtons.OK
                                    , MessageBoxIcon.Error
                                    );
                            }
                            break;
                    }
                }
            }
            catch
            {
                Context.RunContext.MDIMain.Cursor = Cursors.Default;
                MessageBox.Show("Fehler beim Einlesen/Verarbeiten der Suchinformationsdatei '" + f + "'"
                    , "Fehler"
                    , MessageBoxButtons.OK
                    , MessageBoxIcon.Error
                    );
            }

            // Each check below overwrites ErrText, so the last failing one wins. In decreasing
            // priority: missing hash, hash mismatch, missing Nr, wrong Nr.
            if (nr != ppList[ppNr].Nr)
                SInfo.ErrText = "Prüfungszuordnung falsch (" + nr + ")";

            if (nr == "")
                SInfo.ErrText = "Explizite Prüfungszuordnung fehlt";

            if (crcFileKey != "")
                if (crcFileKey != crcFileKeySoll)
                    SInfo.ErrText = "Die Integritätsprüfung weist auf fehlerhafte/manipulierte Daten hin";

            if (crcFileKey == "")
                SInfo.ErrText = "Integritätsinformationen fehlen";

            Context.RunContext.MDIMain.Cursor = Cursors.Default;


            return SInfo;
        }

        /// <summary>
        /// Writes Statistik.dat for the current audit. It contains an ELIST table with one row per
        /// top-level object and an FLIST table with one row per finding, followed by a hash line,
        /// and is encrypted in crypt mode. Any exception is swallowed, so a failure leaves no file,
        /// or the previous file, without notice.
        /// </summary>
        public void WriteStatInfo()
        {
            if (CurrentPP == 0) return;

            if (!Directory.Exists(ppList[CurrentPP].Path)) return; //Unterverzeichnis muss vorhanden sein

            Context.RunContext.MDIMain.Cursor = Cursors.WaitCursor;
            try
            {
                // Antworten und Feststellungen je Engagement zählt das Prüfungsfenster: vor dem Schreiben neu zählen
                Context.RunContext.MDIAudit?.CalcCheckListStatsWE(0);
                /*--------- output: */
                #region Output
                string cons1 = rkDaten.ppList[rkDaten.CurrentPP].SettingsList[3];
                // SettingsList[3] holds the semicolon-separated list of finding levels. Its entry
                // count decides how many F columns (F0 to Fn) are written.
                string[] cons1Arr = cons1.Split(new Char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                int cons1Anz = cons1Arr.Length;
                string[] cons2Arr = new string[0];
                // Each risk-class list gets a leading entry keine, so class value 0 maps to it and
                // value n to the nth configured entry. An empty setting leaves the array empty,
                // and every row then gets an empty field. Example: SettingsList[0]="A;B" gives
                // [keine, A, B].
                if (rkDaten.ppList[rkDaten.CurrentPP].SettingsList[0] != "")
                {
                    cons1 = "keine;" + rkDaten.ppList[rkDaten.CurrentPP].SettingsList[0];
                    cons2Arr = cons1.Split(new Char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                }
                string[] cons3Arr = new string[0];
                if (rkDaten.ppList[rkDaten.CurrentPP].SettingsList[1] != "")
                {
                    cons1 = "keine;" + rkDaten.ppList[rkDaten.CurrentPP].SettingsList[1];
                    cons3Arr = cons1.Split(new Char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                }
                string[] cons4Arr = new string[0];
                if (rkDaten.ppList[rkDaten.CurrentPP].SettingsList[2] != "")
                {
                    cons1 = "keine;" + rkDaten.ppList[rkDaten.CurrentPP].SettingsList[2];
                    cons4Arr = cons1.Split(new Char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                }

                string fn = Path.Combine(ppList[CurrentPP].Path, "Statistik.dat");
                StringBuilder sb = new StringBuilder();
                sb.AppendLine("# " + Context.RunContext.ProgName + " Statistik-Datei");
                sb.AppendLine("Ver=1");
                sb.AppendLine("Nr=" + ppList[CurrentPP].Nr);
                sb.AppendLine();
                sb.AppendLine("[ELIST]");
                // The column order must match the field order of each EData row written below.
                // That order is: twelve fixed fields, cons1Anz+1 finding-level counts, one count
                // per topic, the data columns except the key and name columns, and EKNANZ.
                string colNames = "NAME|DNAME|AUDITOR|LASTEDIT|STATUS|LFDNR|DAT|ZUSTSACHB|RISKLEVEL|RISKLEVEL2|RISKLEVEL3|DONE";
                for (int i = 0; i <= cons1Anz; i++)
                    colNames += "|F" + i.ToString();
                for (int i = 1; i <= rkDaten.ChkTopicAnz; i++)
                    colNames += "|R" + i.ToString();
                for (int i = DEF.EXTRACOLANZ + 1; i <= rkDaten.objDataColAnz[1]; i++)
                    if (i != rkDaten.objKeyColNr[1] && i != rkDaten.objNameColNr[1])
                        colNames += "|WE" + i.ToString();
                colNames += "|EKNANZ";

                string colHeaders = "";
                string colTypes = "";
                int tablNr = 0;
                // Picks the column set whose token is ELIST, compared case-insensitively; the last
                // match wins. If none matches, index 0 is used.
                for (int i = 1; i <= AppConfig.AppCfg.ColSetAnz; i++)
                    if (string.Compare(AppConfig.AppCfg.ColSetList[i].Token, "ELIST", true) == 0)
                        tablNr = i;

                string[] CNArr = colNames.Split(new string[] { "|" }, StringSplitOptions.None);
                // Display names and types come from the ELIST column whose Name is C plus the
                // column name. Unmatched columns keep their own name as header and get type T. A
                // float column with the currency format C is typed W.
                for (int i = 0; i < CNArr.Length; i++)
                {
                    string ch = CNArr[i];
                    string ct = "T";
                    for (int j = 0; j < AppConfig.AppCfg.ColSetList[tablNr].ColAnz; j++)
                        if (AppConfig.AppCfg.ColSetList[tablNr].ColList[j].Name == "C" + ch)
                        {
                            ch = AppConfig.AppCfg.ColSetList[tablNr].ColList[j].HeaderText;
                            ct = ColType2DType(AppConfig.AppCfg.ColSetList[tablNr].ColList[j].ValueType).ToString();
                            if (ct == "F")
                                if (AppConfig.AppCfg.ColSetList[tablNr].ColList[j].DefaultCellStyle.Format == "C")
                                    ct = "W";
                            break;
                        }
                    colHeaders += "|" + ch;
                    colTypes += "|" + ct;
                }
                // Strips the leading pipe added before the first entry.
                colHeaders = colHeaders.Substring(1);
                colTypes = colTypes.Substring(1);

                // Data columns are renamed only now, after headers and types were looked up under
                // their WE names. Matching with pipes on both sides keeps WE1 from hitting WE12.
                // Each WE column is followed at least by EKNANZ, so the trailing pipe is always
                // present.
                for (int i = DEF.EXTRACOLANZ + 1; i <= rkDaten.objDataColAnz[1]; i++)
                    if (i != rkDaten.objKeyColNr[1] && i != rkDaten.objNameColNr[1])
                    {
                        int cfgNr = rkDaten.objDataCols[1, i];
                        colNames = colNames.Replace("|WE" + i.ToString() + "|", "|" + CfgDataCols[cfgNr].DataColName + "|");
                    }

                sb.AppendLine("EColNames=" + colNames);
                sb.AppendLine("EColDNames=" + colHeaders);
                sb.AppendLine("EColDTypes=" + colTypes);
                for (int i = 1; i <= rkDaten.rkObjAnz[1]; i++)
                {
                    sb.Append("EData=" + rkObjList[1][i].Name + "|" + rkObjList[1][i].DisplayName + "|");
                    // Closed objects report the user who closed them, open ones the assigned user.
                    // An unknown user ID gives an empty name.
                    string n = rkDaten.rkWEList[i].Closed ?
                        rkDaten.rkWEList[i].ClosedBy :
                        rkDaten.rkWEList[i].Zuordnung;
                    int uNr = AppConfig.AppCfg.GetUserByID(n);
                    sb.Append(rkWEList[i].ZAuditor + "|" + (uNr == 0 ? "" : AppConfig.AppCfg.AppUserList[uNr].Name) + "|");
                    sb.Append((rkWEList[i].Closed ? "abgeschlossen" : "offen") + "|");
                    // An unparsable date comes back as DateTime.MinValue and is written as an
                    // empty field.
                    DateTime cmpDt = Context.RunContext.String2DateTime(rkDaten.rkWEList[i].DatumEP);
                    sb.Append(rkWEList[i].lfdNr + "|" + (cmpDt == DateTime.MinValue ? "" : cmpDt.ToString()) + "|");
                    sb.Append(rkWEList[i].ZustSachB + "|");
                    // A class beyond the list writes an empty field. Example: class 3 with [keine,
                    // A, B] gives an empty field.
                    sb.Append((rkWEList[i].RisikoKlasse < cons2Arr.Length ? cons2Arr[rkDaten.rkWEList[i].RisikoKlasse] : "") + "|");
                    sb.Append((rkWEList[i].RisikoKlasse2 < cons3Arr.Length ? cons3Arr[rkDaten.rkWEList[i].RisikoKlasse2] : "") + "|");
                    sb.Append((rkWEList[i].RisikoKlasse3 < cons4Arr.Length ? cons4Arr[rkDaten.rkWEList[i].RisikoKlasse3] : "") + "|");
                    // The DONE column receives the count of answered questions.
                    sb.Append(rkWEList[i].CLbeantwortetAnz[1].ToString() + "|");
                    // CLfestLvlAnz is two-dimensional, so Length is its total element count; row 0
                    // supplies the count for each finding level x.
                    for (int x = 0; x <= cons1Anz; x++)
                        sb.Append((rkWEList[i].CLfestLvlAnz.Length > x ? rkWEList[i].CLfestLvlAnz[0, x].ToString() : "") + "|");
                    for (int x = 1; x <= rkDaten.ChkTopicAnz; x++)
                    {
                        sb.Append(ChkWeTopicFestAnz[i, x].ToString() + "|");
                    }
                    for (int x = DEF.EXTRACOLANZ + 1; x <= rkDaten.objDataColAnz[1]; x++)
                        if (x != rkDaten.objKeyColNr[1] && x != rkDaten.objNameColNr[1])
                            sb.Append(rkObjList[1][i].Data[x] + "|");
                    // EKNANZ sums the child counts of every direct child, giving the number of
                    // objects two levels below this object.
                    int su = 0;
                    for (int t = 0; t < rkDaten.rkObjList[1][i].cAnz; t++)
                        su += rkDaten.rkObjList[2][rkDaten.rkObjList[1][i].cList[t]].cAnz;
                    sb.AppendLine(su.ToString());
                }

                sb.AppendLine();
                sb.AppendLine("[FLIST]");

                // Names, display names and types are fixed here; jni is the only column typed S.
                sb.AppendLine("FColNames=WeNr|WeName|ObjType|ObjNr|ObjName|clTopic|clFrage|jni|Klassifizierung|Umsetzung|ZAuditor|LastEdit");
                sb.AppendLine("FColDNames=WeNr|WeName|ObjType|ObjNr|ObjName|clTopic|clFrage|jni|Klassifizierung|Umsetzung|ZAuditor|LastEdit");
                sb.AppendLine("FColDTypes=T|T|T|T|T|T|T|S|T|T|T|T");
                // Loops over check items, then top-level objects, then every object of the item's
                // type below that top-level object. Only answers marked as a finding produce an
                // FData row.
                for (int i = 1; i <= rkDaten.ChkItemAnz; i++)
                {
                    for (int j = 1; j <= rkDaten.rkObjAnz[1]; j++)
                    {
                        int[] pl = rkDaten.GetSiblingList(1, j, rkDaten.ChkItemList[i].ObjType);
                        for (int k = 0; k < pl.Length; k++)
                        {
                            CheckListAnswer ca = rkDaten.rkObjList[rkDaten.ChkItemList[i].ObjType][pl[k]].chkListAns[i];
                            if (ca.Feststellung)
                            {
                                sb.Append("FData=" + rkObjList[1][j].Name + "|" + rkObjList[1][j].DisplayName + "|");
                                sb.Append(ChkItemList[i].ObjType.ToString() + "|" + rkObjList[ChkItemList[i].ObjType][pl[k]].Name + "|" + rkObjList[ChkItemList[i].ObjType][pl[k]].DisplayName + "|");
                                sb.Append(ChkTopicList[ChkItemList[i].TopicNr] + "|" + ChkItemList[i].Text + "|");
                                sb.Append(ca.jni.ToString() + "|" + ca.Klassifizierung + "|" + ca.Umsetzung + "|");
                                // Uses the same user rule as the ELIST rows: the closer for closed
                                // objects, otherwise the assigned user.
                                string n = rkWEList[j].Closed ?
                                    rkWEList[j].ClosedBy :
                                    rkWEList[j].Zuordnung;
                                int uNr = AppConfig.AppCfg.GetUserByID(n);
                                sb.AppendLine(rkWEList[j].ZAuditor + "|" + (uNr == 0 ? "" : AppConfig.AppCfg.AppUserList[uNr].Name));
                            }
                        }
                    }
                }
                #endregion
                //-Hashcode------------------
                string cont = sb.ToString();
                // The hash covers the content up to and including its last newline. The hash line
                // follows one more newline, so the file ends with an empty line and then <hash>.
                // ReadStatInfo relies on this layout when it rehashes all lines but the last two.
                int fileHashKey = Context.RunContext.GetHashCode32(cont);
                string crc64Text = fileHashKey.ToString("X");
                cont = cont + Environment.NewLine + "<" + crc64Text + ">";
                
                // In crypt mode the file holds the plain bytes of [Crypt001] plus CRLF (12 bytes,
                // the offset the readers skip), followed by the encrypted content.
                if (Context.RunContext.CryptMode)
                {
                    byte[] token = Encoding.Default.GetBytes("[Crypt001]\r\n");
                    byte[] fContent = Context.RunContext.Encrypt(cont);
                    byte[] completeFile = new byte[token.Length + fContent.Length];

                    Buffer.BlockCopy(token, 0, completeFile, 0, token.Length);
                    Buffer.BlockCopy(fContent, 0, completeFile, token.Length, fContent.Length);
                    System.IO.File.WriteAllBytes(fn, completeFile);
                }
                else
                    System.IO.File.WriteAllText(fn, cont, Encoding.Default);
            }
            catch
            {
            }

            // Also reached after a swallowed exception, so the cursor is reset in every case.
            Context.RunContext.MDIMain.Cursor = Cursors.Default;

        }

        /// <summary>
        /// Parses Statistik.dat of audit ppNr into ppList[ppNr].Statistics. Each bracketed section
        /// becomes a StatInfoTable with column names, display names, types and rows. Valid stays
        /// false only when the file is missing or unreadable. Otherwise it is set true once parsing
        /// ends, and consistency problems show only in ErrText.
        /// </summary>
        public void ReadStatInfo(int ppNr)
        {
            string f = Path.Combine(ppList[ppNr].Path, "Statistik.dat");

            StatInfo SInfo = ppList[ppNr].Statistics;

            //---------
            SInfo.Valid = false;
            //---------

            if (!File.Exists(f))
            {
                SInfo.ErrText = "Statistikdatei fehlt";
                return;
            }
            string[] lines = null;
            try
            {
                lines = File.ReadAllLines(f, Encoding.Default);
            }
            catch (Exception ex)
            {
                SInfo.ErrText = ex.Message;
                return;
            }

            Context.RunContext.MDIMain.Cursor = Cursors.WaitCursor;
            // Uses the same decryption as ReadSuchInfo. It runs before sections are counted, so
            // the [Crypt001] marker is not taken for a section header.
            if (lines.Length > 0)
                if (lines[0] == "[Crypt001]")
                {
                    byte[] buffer = File.ReadAllBytes(f);
                    byte[] buffer2 = new byte[buffer.Length - 12];
                    Buffer.BlockCopy(buffer, 12, buffer2, 0, buffer2.Length);

                    lines = Context.RunContext.Decrypt(buffer2).Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
                    lines[lines.Length - 1] = lines[lines.Length - 1].TrimEnd(new char[1] { '\0' });
                }

            int tablCount = 0;
            int tablLine = 0;
            int[] tablLineCnt = null;
            int[] tablColCnt = null;

            // Works in three passes: count the sections, count the data rows per section, then
            // fill the tables. Section numbers start at 1; slot 0 stands for the lines before the
            // first header, such as Nr and Ver.
            for (int i = 0; i < lines.Length; i++)
            {
                if (lines[i].StartsWith("[") && lines[i].EndsWith("]")) tablCount++;
            }
            SInfo.Tables = new StatInfoTable[tablCount + 1];
            tablLineCnt = new int[tablCount + 1];
            tablColCnt = new int[tablCount + 1];
            // Data rows are counted per section so each Data array can be sized exactly before it
            // is filled.
            for (int i = 0; i < lines.Length; i++)
            {
                if (lines[i].StartsWith("[") && lines[i].EndsWith("]")) tablLine++;
                if (lines[i].StartsWith("EData=") ||
                    lines[i].StartsWith("FData=") || lines[i].StartsWith("Data=")) tablLineCnt[tablLine]++;
            }

            string nr = "";
            int ver = 0;
            tablLine = 0;
            // tablLine restarts at 0 so section numbers match those of the counting pass.
            for (int i = 0; i < lines.Length; i++)
            {
                if (lines[i].StartsWith("[") && lines[i].EndsWith("]"))
                {
                    tablLine++;
                    SInfo.Tables[tablLine] = new StatInfoTable();
                    // Token is the header without brackets, for example ELIST for [ELIST].
                    SInfo.Tables[tablLine].Token = lines[i].Substring(1, lines[i].Length - 2);
                    SInfo.Tables[tablLine].Data = new string[tablLineCnt[tablLine]][];
                }
                // Header lines contain no '=', so they are skipped here once their table exists.
                int p = lines[i].IndexOf('=');
                if (p == -1) continue;
                string lhs = lines[i].Substring(0, p);
                string rhs = lines[i].Substring(p + 1);
                switch (lhs.ToUpper())
                {
                    case "NR":
                        nr = rhs;
                        break;
                    case "VER":
                        ver = Context.RunContext.String2Int(rhs);
                        break;
                    case "ECOLNAMES":
                    case "FCOLNAMES":
                    case "COLNAMES":
                        SInfo.Tables[tablLine].CName = rhs.Split(new string[] { "|" }, StringSplitOptions.None);
                        break;
                    case "ECOLDNAMES":
                    case "FCOLDNAMES":
                    case "COLDNAMES":
                        SInfo.Tables[tablLine].CDName = rhs.Split(new string[] { "|" }, StringSplitOptions.None);
                        break;
                    case "ECOLDTYPES":
                    case "FCOLDTYPES":
                    case "COLDTYPES":
                        SInfo.Tables[tablLine].CDType = rhs.Split(new string[] { "|" }, StringSplitOptions.None);
                        break;
                    case "EDATA":
                    case "FDATA":
                    case "DATA":
                        // tablColCnt is the next free row index of the current section. It runs
                        // from 0 up to the row count found in the second pass.
                        SInfo.Tables[tablLine].Data[tablColCnt[tablLine]] = rhs.Split(new string[] { "|" }, StringSplitOptions.None);
                        tablColCnt[tablLine]++;
                        break;
                }
            }

            // As in ReadSuchInfo, later checks overwrite ErrText, so a missing or mismatching hash
            // outranks a wrong or missing Nr.
            if (nr != ppList[ppNr].Nr)
                SInfo.ErrText = "Prüfungszuordnung falsch (" + nr + ")";

            if (nr == "")
                SInfo.ErrText = "Explizite Prüfungszuordnung fehlt";

            string crcFileKey = (lines[lines.Length - 1].StartsWith("<") && lines[lines.Length - 1].EndsWith(">")) ? lines[lines.Length - 1].Trim(new char[] { '<', '>' }) : "";

            StringBuilder sb = new StringBuilder();
            // Rehashes all lines but the last two, which WriteStatInfo leaves as an empty line and
            // <hash>. Example: lines A, B, empty, <X> rebuild "A\r\nB\r\n", exactly the text
            // hashed when writing.
            for (int a = 0; a < lines.Length - 2; a++)
                sb.AppendLine(lines[a]);

            string crcFileKeySoll = sb.ToString();
            crcFileKeySoll = Context.RunContext.GetHashCode32(crcFileKeySoll).ToString("X");

            if (crcFileKey != "")
                if (crcFileKey != crcFileKeySoll)
                    SInfo.ErrText = "Die Integritätsprüfung weist auf fehlerhafte/manipulierte Daten hin";

            if (crcFileKey == "")
                SInfo.ErrText = "Integritätsinformationen fehlen";

            SInfo.Valid = true;

            Context.RunContext.MDIMain.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Reads Statistik.dat of audit ppNr and returns the first field of every ELIST row, the
        /// object Name, in upper case. Returns an empty list when the file is missing or
        /// unreadable, with the reason in ErrText.
        /// </summary>
        public List<string> ReadEListFromStatInfo(int ppNr)
        {
            List<string> ret = new List<string>();
            string f = Path.Combine(ppList[ppNr].Path, "Statistik.dat");

            StatInfo SInfo = ppList[ppNr].Statistics;

            SInfo.Valid = false;

            if (!File.Exists(f))
            {
                SInfo.ErrText = "Statistikdatei fehlt";
                return ret;
            }

            string[] lines = null;
            try
            {
                lines = File.ReadAllLines(f, Encoding.Default);
            }
            catch (Exception ex)
            {
                SInfo.ErrText = ex.Message;
                return ret;
            }
            Context.RunContext.MDIMain.Cursor = Cursors.WaitCursor;
            if (lines.Length > 0)
                if (lines[0] == "[Crypt001]")
                {
                    byte[] buffer = File.ReadAllBytes(f);
                    byte[] buffer2 = new byte[buffer.Length - 12];
                    Buffer.BlockCopy(buffer, 12, buffer2, 0, buffer2.Length);

                    lines = Context.RunContext.Decrypt(buffer2).Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
                    lines[lines.Length - 1] = lines[lines.Length - 1].TrimEnd(new char[1] { '\0' });
                }

            for (int i = 0; i < lines.Length; i++)
            {
                // The length check skips an EData line with nothing after the key.
                if (lines[i].StartsWith("EData=") && lines[i].Length > 6)
                {
                    string line = lines[i].Substring(6);
                    string[] l = line.Split(new string[] { "|" }, StringSplitOptions.None);
                    ret.Add(l[0].ToUpper());
                }
            }
            Context.RunContext.MDIMain.Cursor = Cursors.Default;

            return ret;
        }
        #endregion

        /// <summary>
        /// Copies the values from the object's last audit into its hData columns. The audit is
        /// found through the top-level object's ppNrLastAudit, and that audit's search information
        /// is loaded once and cached in ppList. The object is then matched by Name and the columns
        /// by display name.
        /// </summary>
        public void GetLastAuditData(int ObjType, int ObjNr)
        {
            int wNr = GetWeNr(ObjType, ObjNr);
            int lppNr = rkWEList[wNr].ppNrLastAudit;

            if (lppNr == 0) return;

            // The result is cached on first use. A null result, such as for a missing file, is
            // retried on the next call.
            if (ppList[lppNr].SuchInfo == null) ppList[lppNr].SuchInfo = ReadSuchInfo(lppNr);

            if (ppList[lppNr].SuchInfo == null) return;

            int ObjIDNr = 0;
            // IDs start at index 1 because index 0 holds the type token. With duplicate IDs, the
            // last match wins.
            for (int oId = 1; oId < ppList[lppNr].SuchInfo.ObjID[ObjType].Length; oId++)
                if (ppList[lppNr].SuchInfo.ObjID[ObjType][oId] == rkObjList[ObjType][ObjNr].Name)
                    ObjIDNr = oId;

            if (ObjIDNr > 0)
            {
                for (int i = 1; i <= objDataColAnz[ObjType]; i++)
                {
                    // Each WerteListe entry is a pipe list with one value per ID, in ObjID order.
                    // Since IDs start at 1 and values at 0, the value sits at ObjIDNr-1. Example:
                    // ObjID [TOK, X, Y] with entry "vx|vy" gives vy for Y.
                    for (int j = 1; j < ppList[lppNr].SuchInfo.AttributAnz[ObjType]; j++)
                    {
                        if (ppList[lppNr].SuchInfo.AttributName[ObjType][j] == CfgDataCols[objDataCols[ObjType, i]].DisplayName)
                        {
                            string[] l = ppList[lppNr].SuchInfo.WerteListe[ObjType][j].Split(new string[] { "|" }, StringSplitOptions.None);
                            Debug.Print(rkObjList[ObjType][ObjNr].Data[i]);
                            rkObjList[ObjType][ObjNr].hData[i] = l[ObjIDNr-1];
                        }
                    }
                }
            }

            return;
        }



        /// <summary>
        /// Does the same lookup as GetLastAuditData, but for an explicit audit ppNr. It applies to
        /// the object and then recursively to its whole subtree: children one type level down, and
        /// the objects of siList as type 5. Type 5 objects are not descended into, which ends the
        /// recursion.
        /// </summary>
        public void GetWeLastAuditData(int ppNr, int weNr, int ObjType, int ObjNr)
        {
            if (ppNr == 0) return;

            if (ppList[ppNr].SuchInfo == null) ppList[ppNr].SuchInfo = ReadSuchInfo(ppNr);

            if (ppList[ppNr].SuchInfo == null) return;

            int ObjIDNr = 0;
            for (int oId = 1; oId < ppList[ppNr].SuchInfo.ObjID[ObjType].Length; oId++)
                if (ppList[ppNr].SuchInfo.ObjID[ObjType][oId] == rkObjList[ObjType][ObjNr].Name)
                    ObjIDNr = oId;

            if (ObjIDNr > 0)
            {
                for (int i = 1; i <= objDataColAnz[ObjType]; i++)
                {
                    for (int j = 1; j < ppList[ppNr].SuchInfo.AttributAnz[ObjType]; j++)
                    {
                        if (ppList[ppNr].SuchInfo.AttributName[ObjType][j] == CfgDataCols[objDataCols[ObjType, i]].DisplayName)
                        {
                            string[] l = ppList[ppNr].SuchInfo.WerteListe[ObjType][j].Split(new string[] { "|" }, StringSplitOptions.None);
                            rkObjList[ObjType][ObjNr].hData[i] = l[ObjIDNr - 1];
                        }
                    }
                }
            }
            if (ObjType != 5)
            {
                for (int i = 0; i < rkObjList[ObjType][ObjNr].cAnz; i++)
                    GetWeLastAuditData(ppNr, weNr, ObjType + 1, rkObjList[ObjType][ObjNr].cList[i]);
                for (int i = 0; i < rkObjList[ObjType][ObjNr].siAnz; i++)
                    GetWeLastAuditData(ppNr, weNr, 5, rkObjList[ObjType][ObjNr].siList[i]);
            }
        }

        /// <summary>
        /// Builds a text summary for top-level object weNr. It lists unanswered check questions per
        /// topic, then questions with a memory marker per topic. Returns an empty string when there
        /// are neither.
        /// </summary>
        public string CheckChkListCompleted(int weNr)
        {
            rkDaten.ReadCheckListFilters();
            int curFilter = 0;
            // The user setting ChkCloseChkFlt names a filter, compared case-insensitively. Filter
            // 0 or no match means every item is included.
            string curFilterStr = AppConfig.AppCfg.GetSingleEntry("UserSettings", "ChkCloseChkFlt");
            if (!string.IsNullOrEmpty(curFilterStr))
            {
                for (int i = 0; i <= ChkFilterAnz; i++)
                    if (string.Compare(ChkFilterList[i].Name, curFilterStr, true) == 0)
                        curFilter = i;
            }
            //-------------------------------------



            string incompleted = "";
            // Arrays are sized ChkTopicAnz+1 so topic numbers 1 to ChkTopicAnz index them
            // directly.
            int[] tAnz = new int[ChkTopicAnz + 1];
            int[] tAnz2 = new int[ChkTopicAnz + 1];
            int ttlAnz = 0;
            int ttlAnz2 = 0;

            for (int i = 1; i <= ChkItemAnz; i++)
            {
                bool incItem = true;

                if (curFilter > 0)
                    incItem = ChkFilterList[curFilter].ItemIncluded[i];

                // Each item is checked on every object of its type below weNr.
                int[] ObjNrList = GetSiblingList(1, weNr, ChkItemList[i].ObjType);
                for (int j = 0; j < ObjNrList.Length; j++)
                {
                    CheckListAnswer ca = rkObjList[ChkItemList[i].ObjType][ObjNrList[j]].chkListAns[i];
                    // Refreshes RefHide before it is read, so questions hidden by their reference
                    // answer are not counted as unanswered.
                    ChkRefState(i, ChkItemList[i].ObjType, ObjNrList[j]);
                    // An answer counts when it is unanswered (jni 0), included by the filter and
                    // not hidden. An item with NotBoolean set counts only while both Data and
                    // Data2 are empty, since && binds tighter than ||.
                    if (incItem && ca.jni == 0 && !ca.RefHide)
                        if (!ChkItemList[i].NotBoolean || string.IsNullOrEmpty(ca.Data) && string.IsNullOrEmpty(ca.Data2))
                            tAnz[ChkItemList[i].TopicNr]++;

                    // Memory markers are counted regardless of the filter, the answer or hiding.
                    if (ca.MemoryMarker)
                        tAnz2[ChkItemList[i].TopicNr]++;
                }
            }
            for (int i = 1; i <= ChkTopicAnz; i++)
            {
                if (tAnz[i] > 0)
                    incompleted += "  " + tAnz[i].ToString() + " in der Rubrik '" + ChkTopicList[i] + "'\r\n";
                ttlAnz += tAnz[i];
            }
            // The total is prepended as a header above the per-topic lines. Example: 3 and 2 open
            // questions give a header of 5 followed by both topic lines.
            if (ttlAnz != 0)
                incompleted = ttlAnz.ToString() + " unbeantwortete Prüfungsfragen:\r\n" + incompleted;

            string memMarker = "";
            for (int i = 1; i <= ChkTopicAnz; i++)
            {
                if (tAnz2[i] > 0)
                    memMarker += "  " + tAnz2[i].ToString() + " in der Rubrik '" + ChkTopicList[i] + "'\r\n";
                ttlAnz2 += tAnz2[i];
            }
            if (ttlAnz2 != 0)
                memMarker = ttlAnz2.ToString() + " Prüfungsfragen mit Memory Marker:\r\n" + memMarker;

            // The unanswered block comes first, then a blank line and the memory-marker block.
            // Either block alone is returned without a separator.
            if (incompleted == "") return memMarker;
            else
                if (memMarker != "") return incompleted + "\r\n" + memMarker;
            else return incompleted;
        }

        /// <summary>
        /// Decides whether item chkItemNr is hidden on the given object by the answer to its
        /// reference item. That answer is read on the ancestor whose type is the reference item's
        /// type; the method sets RefHide and returns it. Returns false without touching RefHide
        /// when the object type differs from the item's or the item has no reference.
        /// </summary>
        public bool ChkRefState(int chkItemNr, int ObjType, int ObjNr)
        {
            if (ChkItemList[chkItemNr].ObjType != ObjType) return false;

            int refNr = ChkItemList[chkItemNr].RefNr;
            
            if (refNr == 0) return false;

            int refType = ChkItemList[refNr].ObjType;
            int wNr = GetParentObjNr(ObjType, ObjNr, refType);
            CheckListAnswer cmpCA = rkObjList[refType][wNr].chkListAns[refNr];
            CheckListAnswer newCA = rkObjList[ObjType][ObjNr].chkListAns[chkItemNr];
            // RefCond lists the reference answers that keep the item visible: j for 1, n for 2, i
            // for -1, case-insensitive. Example: RefCond "jn" with the reference answered -1 hides
            // the item. An unanswered reference always hides it.
            switch (cmpCA.jni)
            {
                case 1: //JA
                    newCA.RefHide = ChkItemList[chkItemNr].RefCond.IndexOf("j", StringComparison.OrdinalIgnoreCase) == -1;
                    break;
                case 2: //NEIN
                    newCA.RefHide = ChkItemList[chkItemNr].RefCond.IndexOf("n", StringComparison.OrdinalIgnoreCase) == -1;
                    break;
                case -1: //Irrelevant
                    newCA.RefHide = ChkItemList[chkItemNr].RefCond.IndexOf("i", StringComparison.OrdinalIgnoreCase) == -1;
                    break;
                default://Unbeantwortet
                    newCA.RefHide = true;
                    break;
            }
            return newCA.RefHide;
        }
    }


}
