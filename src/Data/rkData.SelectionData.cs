/*
 * Loads the current audit's inspection objects from the .we files stored beneath its
 * "PrüfungsDaten" folder, and writes single entries back in the same format. LoadSelData reads and
 * decrypts each file, checks its header and trailing signature, and asks the user whether flagged
 * files should still be used. It then parses all records into the shared rkObjList, rkObjAnz and
 * rkWEList arrays, rebasing per-file child numbers onto global 1-based indexes, links parents and
 * SI objects, and runs the follow-up calculations in a fixed order. SaveWeData reverses this for
 * one type-1 object by renumbering its descendants locally before writing. The name helpers turn
 * object names and paths into usable file-system names.
 */
using System;
using System.Diagnostics;
using System.Text;
using System.IO;
using System.Windows.Forms;


namespace PRILARIX.RK.Data
{
    /// <summary>
    /// Enthält die Hauptdatenstruktur
    /// </summary>
    partial class rkData
    {
        /// <summary>
        /// Ladet die Prüfungsobjekte aus den WE-Dateien
        /// </summary>
        public void LoadSelData()
        {
            string path;
            string[] files;
            string[] SortedFileList;
            // FileContent and the arrays declared around it are parallel, indexed by the file's
            // position fNr in the sorted list.
            string[][] FileContent;
            // Despite its name, crypted holds the header's "Nr" value, which is compared with the
            // current audit's Nr.
            string[] crypted;
            string[] closedBy;
            // Holds the header "Ver" value per file; 0 selects the older record layout handled
            // further down.
            int[] la;
            string[] FileStatus;

            // Becomes true only when the user answers Yes in the error dialog; it later triggers a
            // re-save of the accepted flagged files.
            bool importAccepted=false;

            path = Path.Combine(rkDaten.ppList[rkDaten.CurrentPP].Path, "PrüfungsDaten");

            // If the folder is missing, the method returns before any of the shared lists are
            // replaced.
            if (!Directory.Exists(path))
            {
                MessageBox.Show("Prüfungsbestand (Verzeichnis '" + path + "') nicht gefunden.", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The recursive search also finds files in subfolders, whose names later become Closed
            // or Zuordnung.
            files = Directory.GetFiles(path, "*.we", SearchOption.AllDirectories);

            // Dateien zuerst sortieren, damit sie in gleicher Reihenfolge gelesen werden
            SortedFileList = new string[files.Length];
            // The sort keys are bare file names, so the read order ignores subfolders: "a.we" in a
            // subfolder is read before "b.we" in the root.
            for (int i = 0; i < files.Length; i++) SortedFileList[i] = Path.GetFileName(files[i]);
            // Array.Sort(keys, items) reorders the full paths in files in step with their sorted
            // names.
            Array.Sort(SortedFileList, files);

            FileContent = new string[files.Length][];
            crypted = new string[files.Length];
            closedBy = new string[files.Length];
            la = new int[files.Length];
            FileStatus = new string[files.Length];

            // Running totals per object type, summed from every file's count line. Values go to
            // index i+1, so slot 0 stays 0 and types 1 to 5 fill the rest.
            int[] objAnz = new int[6];
            // Per file, the index of the first line without '='. This is the count line that
            // follows the key=value header.
            int[] objABlocksAnz = new int[files.Length];
            // Holds the "ClosedBy" header value, as distinct from closedBy, which receives the
            // trailing signature.
            string[] closedByList = new string[files.Length];

            for (int fNr = 0; fNr < files.Length; fNr++)
            {
                closedByList[fNr] = "";
                // The file is first read as text only to detect the encryption marker in its first
                // line.
                FileContent[fNr] = File.ReadAllLines(files[fNr], Encoding.Default);
                if ((FileContent[fNr].Length > 0) && (FileContent[fNr][0] == "[Crypt001]"))
                {
                    // An encrypted file is read again as raw bytes, because the body after the
                    // marker is not text.
                    var allBytes = File.ReadAllBytes(files[fNr]);
                    // The 12 skipped bytes are the "[Crypt001]\r\n" header that SaveWeData writes:
                    // 10 marker characters plus CR and LF.
                    var tmpBytes = new byte[allBytes.Length - 12];
                    Buffer.BlockCopy(allBytes, 12, tmpBytes, 0, tmpBytes.Length);
                    FileContent[fNr] = Context.RunContext.Decrypt(tmpBytes).Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
                    // Trailing '\0' characters are cut from the last line so the signature line
                    // still ends with '>' for the check below.
                    FileContent[fNr][FileContent[fNr].Length - 1] = FileContent[fNr][FileContent[fNr].Length - 1].TrimEnd('\0');
                }
                crypted[fNr] = "";
                if (FileContent[fNr].Length > 0)
                {
                    // Scans forward while lines contain '='. For example, the lines "Nr=7",
                    // "ClosedBy=", "Ver=1", "1;3;8;2;4;" give 3, the index of the count line. The
                    // scan stops at the last line at the latest.
                    objABlocksAnz[fNr] = 0;
                    while (FileContent[fNr][objABlocksAnz[fNr]].IndexOf('=') != -1 && objABlocksAnz[fNr] < FileContent[fNr].Length-1) objABlocksAnz[fNr]++;
                    for (int HeaderLinieVariablenzeiger = 0; HeaderLinieVariablenzeiger < objABlocksAnz[fNr]; HeaderLinieVariablenzeiger++)
                    {
                        int equal = FileContent[fNr][HeaderLinieVariablenzeiger].IndexOf('=');
                        if (equal != -1)
                        {
                            string key = FileContent[fNr][HeaderLinieVariablenzeiger].Substring(0, equal);
                            string value = FileContent[fNr][HeaderLinieVariablenzeiger].Substring(equal + 1);
                            // Keys are matched case-insensitively. Unknown keys are ignored, and a
                            // missing VER leaves la at 0.
                            switch (key.ToUpper())
                            {
                                case "NR":
                                    crypted[fNr] = value;
                                    break;
                                case "VER":
                                    la[fNr] = Context.RunContext.String2Int(value);
                                    break;
                                case "CLOSEDBY":
                                    closedByList[fNr] = value;
                                    break;
                            }
                        }
                    }

                    // Check für richtige Prüfungszuordnung
                    if (crypted[fNr] != ppList[CurrentPP].Nr)
                        FileStatus[fNr] = "Prüfungszuordnung falsch (" + crypted[fNr] + ")";
                    // An empty Nr replaces the mismatch message with the more specific "assignment
                    // missing" text.
                    if (crypted[fNr] == "")
                        FileStatus[fNr] = "Explizite Prüfungszuordnung fehlt";

                    // Check Integrität
                    closedBy[fNr] = "";
                    // A last line of the form "<...>" is treated as the signature, and the
                    // brackets are stripped.
                    if (FileContent[fNr][FileContent[fNr].Length - 1].StartsWith("<") && FileContent[fNr][FileContent[fNr].Length - 1].EndsWith(">"))
                        closedBy[fNr] = FileContent[fNr][FileContent[fNr].Length - 1].Trim('<', '>');

                    // Rebuilds the hashed text from every line except the last, skipping empty
                    // lines. This drops the blank separator line that SaveWeData places before the
                    // signature, reproducing the text it hashed.
                    StringBuilder sb = new StringBuilder();
                    for (int i = 0; i < FileContent[fNr].Length - 1; i++)
                        if (FileContent[fNr][i] != "") sb.AppendLine(FileContent[fNr][i]);
                    string tmpString = sb.ToString();
                    int hashCode = Context.RunContext.GetHashCode32(tmpString);
                    // The hash is formatted as uppercase hex without padding, the same format
                    // SaveWeData writes, so the strings can be compared directly.
                    tmpString = hashCode.ToString("X");

                    // A mismatch between the stored and recomputed hash flags the file, but its
                    // content is still parsed like any other.
                    if (closedBy[fNr] != "")
                        if (closedBy[fNr] != tmpString) FileStatus[fNr] = "Die Integritätsprüfung weist auf fehlerhafte/manipulierte Daten hin";
                    // A file without a signature line is flagged as well.
                    if (closedBy[fNr] == "")
                        FileStatus[fNr] = "Integritätsinformationen fehlen";

                    // Anzahl Objekte einlesen
                    string[] lines = FileContent[fNr][objABlocksAnz[fNr]].Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
                    for (int i = 0; i < lines.Length; i++)
                    {
                        int anz = Context.RunContext.String2Int(lines[i]);
                        objAnz[i + 1] += anz;
                    }
                }
                else
                    FileStatus[fNr] = "Kein Inhalt vorhanden";
            }

            // Collects one "name - status" line for each flagged file.
            string ErrList = "";
            for (int fNr = 0; fNr < files.Length; fNr++)
                if (FileStatus[fNr] != null)
                    ErrList += Path.GetFileName(files[fNr]) + " - " + FileStatus[fNr] + "\r\n";

            if (ErrList != "")
            {
                ErrList = "Engagements mit Fehlern beim Einlesen:\r\n" + ErrList + "\r\n";
                ErrList += "Sollen diese Engagements trotzdem eingelesen und die Daten darin als richtig gewertet werden?";
                // No is the default button. Any answer other than Yes nulls the content of the
                // flagged files, so they are skipped when parsing, although their counts stay in
                // objAnz.
                DialogResult result = MessageBox.Show(ErrList, "Daten einlesen", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (result != DialogResult.Yes)
                {
                    for (int fNr = 0; fNr < files.Length; fNr++)
                    {
                        if (FileStatus[fNr] != null)
                            FileContent[fNr] = null;
                    }
                }
                else
                     importAccepted = true;

            }
                

            // Each type's array has count+1 slots because objects are stored from index 1 upward.
            rkObjList = new rkObj[6][];
            rkObjAnz = new int[6];

            // rkWEList and wordImported are indexed by weNr, the 1-based number of each file that
            // is actually parsed.
            rkWEList = new rkWE[objAnz[1] + 1];
            bool[] wordImported = new bool[objAnz[1] + 1];

            for (int objType = 0; objType < 6; objType++)
            {
                // Sized from the totals summed above, and each counter is reset so the parse loop
                // can use it as the running insertion index.
                rkDaten.rkObjList[objType] = new rkObj[objAnz[objType] + 1];
                rkDaten.rkObjAnz[objType] = 0;
            }


            string BTextRows="";

            // The semicolon list in SettingsList[5] determines how many BText entries each rkWE
            // gets.
            if (ppList[CurrentPP].SettingsList[5] != null)
                BTextRows = ppList[CurrentPP].SettingsList[5];

            string[] btrowsplit = BTextRows.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);


            int weNr = 0;
            for (int fNr = 0; fNr < files.Length; fNr++)
            {
                if ((FileContent[fNr] != null) && (FileContent[fNr].Length > 0))
                {
                    weNr++;
                    // Marks entries that came from a flagged file the user accepted, so they can
                    // be re-saved after loading.
                    wordImported[weNr] = FileStatus[fNr] != null;
                    Debug.Print("WE " + weNr.ToString() + " einlesen: " + files[fNr]);
                    // Takes the subfolder relative to the data folder and strips its leading
                    // separator: ".../PrüfungsDaten/Team A/x.we" gives "Team A", and the root
                    // gives "".
                    string subDirectory = Path.GetDirectoryName(files[fNr]).Substring(path.Length);
                    if (subDirectory.StartsWith("\\") || subDirectory.StartsWith("/")) subDirectory = subDirectory.Substring(1);
                    rkWEList[weNr] = new rkWE();
                    rkWEList[weNr].BText = new string[btrowsplit.Length];
                    for (int i = 0; i < btrowsplit.Length;i++)
                        rkWEList[weNr].BText[i] = Context.RunContext.text2rtf("");
                    // A subfolder named "(Abgeschlossen)" (compared case-insensitively) marks the
                    // entry closed. Any other subfolder name becomes its Zuordnung.
                    if (String.Compare(subDirectory, "(Abgeschlossen)", true) == 0)
                    {
                        rkWEList[weNr].Closed = true;
                        rkWEList[weNr].ClosedBy = closedByList[fNr];
                        rkWEList[weNr].Zuordnung = "";
                    }
                    else
                    {
                        rkWEList[weNr].Closed = false;
                        rkWEList[weNr].ClosedBy = "";
                        rkWEList[weNr].Zuordnung = subDirectory;
                    }

                    // ptr starts on the count line, and every read uses ++ptr, so the first record
                    // header is the line after it.
                    int ptr = objABlocksAnz[fNr];

                    // letzte Zeile ggfls. mit Signatur muss abgeschnitten werden
                    int ptrEnd = FileContent[fNr].Length - 1;
                    while (FileContent[fNr][ptrEnd] == "" || FileContent[fNr][ptrEnd].StartsWith("<")) ptrEnd--;

                    // Each record is a header line "type;Name;DisplayName;children" followed by
                    // Data and iData lines, plus an hData line when Ver is not 0.
                    while (ptr < ptrEnd)
                    {
                        // StringSplitOptions.None keeps empty fields, so every column stays at its
                        // position.
                        string[] lines = FileContent[fNr][++ptr].Split(new string[] { ";" }, StringSplitOptions.None);
                        int objType = Context.RunContext.String2Int(lines[0]);
                        // The counter is incremented before it is used, so the first object of
                        // each type lands at index 1.
                        rkDaten.rkObjAnz[objType]++;
                        rkDaten.rkObjList[objType][rkDaten.rkObjAnz[objType]] = new rkObj(lines[1], objType);
                        rkDaten.rkObjList[objType][rkDaten.rkObjAnz[objType]].DisplayName = lines[2];
                        // Type-5 records have no child field.
                        if (objType != 5)
                        {
                            // Child references in the file are 0-based positions among this file's
                            // objects of the next type.
                            string[] clist = lines[3].Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
                            rkDaten.rkObjList[objType][rkDaten.rkObjAnz[objType]].cAnz = clist.Length;
                            rkDaten.rkObjList[objType][rkDaten.rkObjAnz[objType]].cList = new int[clist.Length];
                            for (int i = 0; i < clist.Length; i++)
                            {
                                // SaveWeData writes all type-t objects before any type-t+1
                                // objects. So when a parent is read, rkObjAnz[t+1] still counts
                                // only earlier files' objects. With 7 type-2 objects already
                                // loaded, local child "0" becomes global 0+7+1=8.
                                int childIdx = Context.RunContext.String2Int(clist[i]) + rkDaten.rkObjAnz[objType + 1]+1;
                                rkDaten.rkObjList[objType][rkDaten.rkObjAnz[objType]].cList[i] = childIdx;
                                rkDaten.rkObjList[objType][rkDaten.rkObjAnz[objType]].RawChildList += childIdx.ToString() + "|";
                            }
                        }

                        // In the Ver 0 layout, type-1 Data and iData get two empty columns
                        // inserted at positions 3 and 4.
                        if (la[fNr] == 0 && objType == 1)
                        {
                            //FunktionsWerte kommen zuerst, als Char-Liste
                            string[] charwerte = FileContent[fNr][++ptr].Split(new string[] { ";" }, StringSplitOptions.None);
                            // With the trailing ';' written on save, "a;b;c;d;e;" splits into 6
                            // fields and totalLen is 7. Data becomes [a,b,c,"","",d,e], and the
                            // final empty field is not copied.
                            int totalLen = charwerte.Length + 1;

                            rkDaten.rkObjList[objType][rkDaten.rkObjAnz[objType]].Data = new string[totalLen];
                            for (int i = 0; i < 3; i++)
                                rkDaten.rkObjList[objType][rkDaten.rkObjAnz[objType]].Data[i] = charwerte[i];
                            rkDaten.rkObjList[objType][rkDaten.rkObjAnz[objType]].Data[3] = "";
                            rkDaten.rkObjList[objType][rkDaten.rkObjAnz[objType]].Data[4] = "";
                            for (int i = 5; i < totalLen; i++)
                                rkDaten.rkObjList[objType][rkDaten.rkObjAnz[objType]].Data[i] = charwerte[i - 2];


                            charwerte = FileContent[fNr][++ptr].Split(new string[] { ";" }, StringSplitOptions.None);
                            totalLen = charwerte.Length + 1;

                            rkDaten.rkObjList[objType][rkDaten.rkObjAnz[objType]].iData = new string[totalLen];
                            for (int i = 0; i < 3; i++)
                                rkDaten.rkObjList[objType][rkDaten.rkObjAnz[objType]].iData[i] = charwerte[i];
                            rkDaten.rkObjList[objType][rkDaten.rkObjAnz[objType]].iData[3] = "";
                            rkDaten.rkObjList[objType][rkDaten.rkObjAnz[objType]].iData[4] = "";
                            for (int i = 5; i < totalLen; i++)
                                rkDaten.rkObjList[objType][rkDaten.rkObjAnz[objType]].iData[i] = charwerte[i - 2];

                        }
                        else
                        {

                            // In every other case, the Data and iData lines are taken unchanged.
                            rkDaten.rkObjList[objType][rkDaten.rkObjAnz[objType]].Data = FileContent[fNr][++ptr].Split(new string[] { ";" }, StringSplitOptions.None);
                            rkDaten.rkObjList[objType][rkDaten.rkObjAnz[objType]].iData = FileContent[fNr][++ptr].Split(new string[] { ";" }, StringSplitOptions.None);
                        }
                        // Ver 0 files have no hData line, so hData is filled with empty strings to
                        // the length of Data.
                        if (la[fNr] != 0)
                            rkDaten.rkObjList[objType][rkDaten.rkObjAnz[objType]].hData = FileContent[fNr][++ptr].Split(new string[] { ";" }, StringSplitOptions.None);
                        else
                        {
                            rkDaten.rkObjList[objType][rkDaten.rkObjAnz[objType]].hData = new string[rkDaten.rkObjList[objType][rkDaten.rkObjAnz[objType]].Data.Length];
                            for (int j = 0; j < rkDaten.rkObjList[objType][rkDaten.rkObjAnz[objType]].hData.Length; j++) rkDaten.rkObjList[objType][rkDaten.rkObjAnz[objType]].hData[j] = "";
                        }

                        // "{COLON}" is the escape SaveWeData uses for ';' inside values; it is
                        // turned back into ';' after splitting.
                        for (int j = 0; j < rkObjList[objType][rkObjAnz[objType]].Data.Length; j++) rkObjList[objType][rkObjAnz[objType]].Data[j] = rkObjList[objType][rkObjAnz[objType]].Data[j].Replace("{COLON}", ";");
                        for (int j = 0; j < rkObjList[objType][rkObjAnz[objType]].iData.Length; j++) rkObjList[objType][rkObjAnz[objType]].iData[j] = rkObjList[objType][rkObjAnz[objType]].iData[j].Replace("{COLON}", ";");
                        for (int j = 0; j < rkObjList[objType][rkObjAnz[objType]].hData.Length; j++) rkObjList[objType][rkObjAnz[objType]].hData[j] = rkObjList[objType][rkObjAnz[objType]].hData[j].Replace("{COLON}", ";");

                    }
                }
            }

            // jetzt die SI-Objekt-Infos einlesen
            siTypColNr = GetCfgColByName(siTypColName, 5);
            siTypColNrWeit = GetCfgColByName(siTypColNameWeit, 5);
            siTypColNrEng = GetCfgColByName(siTypColNameEng, 5);

            int siTypColDataColNr = CfgDataCols[siTypColNr].ObjDataColNr;
            int siTypColDataColNrWeit = CfgDataCols[siTypColNrWeit].ObjDataColNr;
            int siTypColDataColNrEng = CfgDataCols[siTypColNrEng].ObjDataColNr;

            // Types 1 to 4 run before type 5, so the type-3 and type-4 objects already exist when
            // SI objects are linked to them.
            for (int objType = 1; objType < 6;objType++)
                if (objType != 5)
                { 
                    // von innen nach aussen
                    for (int ptr = 1; ptr <= rkObjAnz[objType]; ptr++)
                        for (int j = 0; j < rkObjList[objType][ptr].cAnz;j++)
                        {
                            // cList holds global indexes, so the parent's index can be appended
                            // directly to the child's RawParentList.
                            int cPtr = rkObjList[objType][ptr].cList[j];
                            rkObjList[objType + 1][cPtr].RawParentList += ptr.ToString() + "|";
                        }
                }
                else
                {
                    // Hier die Zuordnung zu den Si-Objekten bzw. deren Eng- + Weit-Blöcke
                    for (int ptr = 1; ptr <= rkObjAnz[objType]; ptr++)
                    {
                        // Default
                        rkObjList[objType][ptr].zeWeit = siTypDefault==3?true:false;
                        // Setzen Default-Wert für den jeweiligen Se-Block
                        if (rkObjList[objType][ptr].Data[siTypColDataColNr] == siTypKeyWeit) rkObjList[objType][ptr].zeWeit = true;
                        // An explicit key in the type column overrides the default taken from
                        // siTypDefault; any other value keeps the default.
                        if (rkObjList[objType][ptr].Data[siTypColDataColNr] == siTypKeyEng) rkObjList[objType][ptr].zeWeit = false;

                        if (rkObjList[objType][ptr].zeWeit)
                        { rkObjList[objType][ptr].zeNr = GetObjByName(3, rkObjList[objType][ptr].Data[siTypColDataColNrWeit]);
                            // A zeNr greater than 0 means the named object was found. Only then is
                            // the SI index recorded on that object.
                            if (rkObjList[objType][ptr].zeNr > 0) rkObjList[3][rkObjList[objType][ptr].zeNr].RawSiList += ptr.ToString() + "|";
                        }
                        else
                        {
                            rkObjList[objType][ptr].zeNr = GetObjByName(4, rkObjList[objType][ptr].Data[siTypColDataColNrEng]);
                            if (rkObjList[objType][ptr].zeNr > 0) rkObjList[4][rkObjList[objType][ptr].zeNr].RawSiList += ptr.ToString() + "|";
                        }
                    }
                }

            // Pin-Parent-Anz und -Liste füllen, Relevanten SIObj-Pin vorm WE speichern
            for (int objType = 1; objType < 6; objType++)
                if (objType != 5)
                {
                    // Converts the "|"-joined raw strings built above into count-and-array form
                    // for types 1 to 4.
                    for (int ptr = 1; ptr <= rkObjAnz[objType]; ptr++)
                    {
                        if ((rkObjList[objType][ptr].RawParentList!= null) && (rkObjList[objType][ptr].RawParentList!=""))
                        {
                            string[] p = rkObjList[objType][ptr].RawParentList.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
                            rkObjList[objType][ptr].pAnz = p.Length;
                            rkObjList[objType][ptr].pList = new int[p.Length];
                            for (int i = 0; i < p.Length; i++)
                                rkObjList[objType][ptr].pList[i] = Context.RunContext.String2Int(p[i]);
                        }
                        else
                        {
                            // Objects without parents get RawParentList null and pAnz 0.
                            rkObjList[objType][ptr].RawParentList = null;
                            rkObjList[objType][ptr].pAnz = 0;
                        }

                        if ((rkObjList[objType][ptr].RawSiList != null) && (rkObjList[objType][ptr].RawSiList != ""))
                        {
                            string[] segg = rkObjList[objType][ptr].RawSiList.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
                            // Sorting the strings makes duplicates adjacent, so each distinct SI
                            // index is counted once.
                            Array.Sort(segg);
                            rkObjList[objType][ptr].siAnz = 0;
                            for (int i = 0; i < segg.Length; i++)
                                if (i == 0 || segg[i] != segg[i - 1])   rkObjList[objType][ptr].siAnz++;

                            rkObjList[objType][ptr].siList = new int[rkObjList[objType][ptr].siAnz];
                            // A second pass copies the distinct values. The string sort is
                            // lexicographic, so the numeric sort below puts them in order:
                            // "12|3|12|" gives [12,3] and then [3,12].
                            int siNr = -1;
                            for (int i = 0; i < segg.Length; i++)
                                if (i == 0 || segg[i] != segg[i - 1])
                                {
                                    siNr++; rkObjList[objType][ptr].siList[siNr] = Context.RunContext.String2Int(segg[i]);
                                }
                            Array.Sort(rkObjList[objType][ptr].siList);
                        }
                    }
                }
            
            // Accepted flagged files are written again. This stores them with the current audit Nr
            // and a freshly computed signature.
            if (importAccepted)
            { 
                for (int i = 1; i<=rkObjAnz[1]; i++)
                    if (wordImported[i]) SaveWeData(i, false);
            }

            // Zuweisung, welches Engagement die letzte Prüfung war
            for (int j = 1; j <= rkObjAnz[1]; j++)
            {
                // Finds the audit whose Nr equals the object's LastAuditID column. Any exception
                // for an object is swallowed and leaves its ppNrLastAudit unchanged.
                for (int i = 1; i <= ppCount; i++)
                {
                    try
                    {
                        if (ppList[i].Nr == rkObjList[1][j].Data[this.LastAuditIDColNr]) rkWEList[j].ppNrLastAudit = i;
                    }
                    catch { }
                }
            }

            // Die letzten Werte jetzt auch noch eintragen
            for (int j = 1; j <= rkObjAnz[1]; j++)
                GetLastAuditData(1,j);

            // Ausführung der in den Besonderheiten eingetragenen Formeln
            FormelParsing();

            // Saldierung
            Saldierung();

            // SO-Block
            this.soColNr = rkDaten.GetCfgColByName(this.soColName, 5);
            this.soNameColNr = rkDaten.GetCfgColByName(this.soNameColName, 5);
            this.soCols_CfgColNr = new int[this.soCols.Length];
            for (int i = 0; i < this.soCols.Length; i++)
                this.soCols_CfgColNr[i] = GetCfgColByName(this.soCols[i],5);

            // SI-Objektlisten in den WEs bilden
            for (int j = 1; j <= rkObjAnz[1]; j++)
                rkWEList[j].BuildSiObjList();

            // Prüfen, ob SO-Block aktiviert werden soll 
            this.ShowSiObj = (!string.IsNullOrEmpty(this.soName) && this.soColNr > 0);

            // CheckItemList instanzieren
            for (int j = 1; j <= rkObjAnz[1]; j++)
            {
                // The array has ChkItemAnz+1 slots. Slot 0 stays null and answers are held in
                // slots 1 to ChkItemAnz.
                rkWEList[j].chkListAns = new CheckListAnswer[this.ChkItemAnz + 1];
                for (int i = 0; i < this.ChkItemAnz; i++) rkWEList[j].chkListAns[i + 1] = new CheckListAnswer();
            }

        }
        /// <summary>
        /// Liefert den Dateinamen zur relativen Nr. weNr zurück, mode: 1=.we, 2=.dat, 3=.siz
        /// </summary>
        /// <param name="weNr">Nr. des WE-Dateinamens, auf dem basiert werden soll</param>
        /// <param name="mode">Extension, die gesetzt werden soll, für .we=1</param>
        public string GetFileNameWE(int weNr, int mode)
        {
            // Each forbidden character is replaced by the character at the same position in
            // ersatz: ':' becomes ';', '/' becomes '_' and '*' becomes 'x', so "12:A/B" turns into
            // "12;A_B".
            string verboten = "<>?\":|\\/*";
            string ersatz   = "()!';___x____________________";

            // The base name is the type-1 object's Name and DisplayName joined by '_'.
            string ff = rkDaten.rkObjList[1][weNr].Name + "_" + rkDaten.rkObjList[1][weNr].DisplayName;

            if (ff.IndexOfAny(verboten.ToCharArray()) != -1)
                for (int i = 0; i < verboten.Length; i++)
                {
                    ff = ff.Replace(verboten[i], ersatz[i]);
                }

            // Modes 1 to 3 append an extension. Any other value, such as the 0 that SaveWeData
            // passes, returns the bare name.
            switch (mode)
            {
                case 1: ff += ".we"; break;
                case 2: ff += ".dat"; break;
                case 3: ff += ".siz"; break;
            }
            return ff;
        }
        /// <summary>
        /// Bereinigt einen Filenamen von Unzulässigkeiten
        /// </summary>
        public string PurgeFileName(string fName)
        {
            // Applies the same position-by-position replacement as GetFileNameWE to an arbitrary
            // name.
            string verboten = "<>?\":|\\/*";
            string ersatz   = "()!';___x____________________";

            if (fName.IndexOfAny(verboten.ToCharArray()) != -1)
                for (int i = 0; i < verboten.Length; i++)
                {
                    fName = fName.Replace(verboten[i], ersatz[i]);
                }
            return fName;
        }
        /// <summary>
        /// Bereinigt einen Pfadnamen von Unzulässigkeiten
        /// </summary>
        public string PurgePath(string fPath)
        {
            // Every character invalid in a path or in a file name becomes '_'. Separators in the
            // file-name set are replaced too, so the result is a single name segment.
            char[] i1 = Path.GetInvalidPathChars();
            char[] i2 = Path.GetInvalidFileNameChars();
            for (int i = 0; i < i1.Length; i++) fPath = fPath.Replace(i1[i],'_');
            for (int i = 0; i < i2.Length; i++) fPath = fPath.Replace(i2[i], '_');
            
            return fPath;
        }
        /// <summary>
        /// Schreibt die WE-Datei - das Argument bestimmt, ob die Daten unverändert geschrieben werden sollen
        /// </summary>
        public void SaveWeData(int weNr, bool ResetToImport = false)
        {
            // lastAction is updated as writing progresses, and the error dialog shows it to
            // indicate where an exception occurred.
            string exName = "Exception bei SaveWeData";
            string lastAction = "WE: " + weNr.ToString() + "/"+rkDaten.rkObjAnz[1].ToString();


            // When resetting, the values of the matching last audit are loaded first. Any
            // exception is ignored and the save continues.
            if (ResetToImport)
            {
                // im Falle von ImportAccepted wird die letzte Prüfung als Werte genutzt
                try
                {
                    for (int i = 1; i <= ppCount; i++)
                        if (ppList[i].Nr == rkObjList[1][weNr].Data[this.LastAuditIDColNr])
                        {
                            GetWeLastAuditData(i, weNr, 1, weNr);
                        }
                }
                catch { }
            }


            try
            {
                string path = Path.Combine(rkDaten.ppList[rkDaten.CurrentPP].Path, "PrüfungsDaten");

                // A deleted entry is never written. A closed entry goes to "(Abgeschlossen)", one
                // with a Zuordnung goes to that subfolder, and a reset or a missing rkWEList
                // writes to the root folder.
                if (!ResetToImport)
                    if (rkWEList != null)
                    {
                        // prüfen ob gelöscht, wenn ja  => return
                        if (rkWEList[weNr].Deleted) return;
                        // prüfen ob Ablage erfolgen soll
                        if (rkWEList[weNr].Closed) path = Path.Combine(path, "(Abgeschlossen)");
                        else if (rkWEList[weNr].Zuordnung != null && rkWEList[weNr].Zuordnung != "")
                            path = Path.Combine(path, rkWEList[weNr].Zuordnung);
                    }

                // Mode 0 yields the name without an extension, so the .we and .tmp names share one
                // base.
                string fTemp = GetFileNameWE(weNr, 0);
                string fName = fTemp + ".we";
                fTemp += ".tmp";

                // These arrays are indexed by level. lineNr[l] holds the global indexes of this
                // file's level-l objects in local order, childIdx[l][i] their local child list,
                // objAnz the per-level counts, and objNextAnz an upper bound used to size the next
                // level.
                int[][] lineNr = new int[7][];
                string[][] childIdx = new string[7][];
                int[] objAnz = new int[7];
                int[] objNextAnz = new int[7];

                lineNr[1] = new int[1];
                lineNr[1][0] = weNr;
                childIdx[1] = new string[1];
                childIdx[1][0] = "";
                objAnz[1] = 1;
                // Flags the type-5 objects that must be written with this entry.
                bool[] child = new bool[this.rkObjAnz[5] + 1];

                for (int j = 0; j <= rkObjAnz[5]; j++)
                    child[j] = false;

                objAnz[5] = 0;

                lastAction="InitEnd";
                for (int l1 = 1; l1 < 6; l1++)
                {
                    lastAction="Obj:" + l1.ToString();
                    if (l1 != 5)
                    {
                        // Summing cAnz over all parents gives the largest possible child count,
                        // because shared children are only removed further down.
                        for (int i1 = 0; i1 < objAnz[l1]; i1++)
                            objNextAnz[l1 + 1] += rkDaten.rkObjList[l1][lineNr[l1][i1]].cAnz;

                        lineNr[l1 + 1] = new int[objNextAnz[l1 + 1]];
                        childIdx[l1 + 1] = new string[objNextAnz[l1 + 1]];

                        for (int i1 = 0; i1 < objAnz[l1]; i1++)
                        {
                            int lNr = lineNr[l1][i1];
                            for (int j1 = 0; j1 < rkObjList[l1][lNr].cAnz; j1++)
                            {
                                // A child shared by two parents gets a single local slot. With
                                // parent A's children [8,9] and parent B's [9,12], lineNr becomes
                                // [8,9,12], A gets "0|1|" and B gets "1|2|".
                                int childNr = rkObjList[l1][lNr].cList[j1];
                                int x = -1;
                                for (int k1 = 0; k1 < objAnz[l1 + 1]; k1++)
                                    if (lineNr[l1 + 1][k1] == childNr)
                                    {
                                        x = k1;
                                        break;
                                    }
                                if (x == -1)
                                {
                                    lineNr[l1 + 1][objAnz[l1 + 1]] = childNr;
                                    // On levels below the first, childIdx entries start as null.
                                    // C# string concatenation treats null as empty, so the first
                                    // += simply yields the index text.
                                    childIdx[l1][i1] += (objAnz[l1 + 1]).ToString() + "|";
                                    objAnz[l1 + 1]++;
                                }
                                else
                                {
                                    childIdx[l1][i1] += x.ToString() + "|";
                                }
                            }
                            // Objects of levels 3 and 4 mark their SI objects, so every SI
                            // referenced from this entry's tree is saved with it.
                            if ((l1 == 3) || (l1 == 4))
                            {
                                // Si-Objekte, auch die referenzierten, listen
                                for (int j1 = 0; j1 < rkObjList[l1][lNr].siAnz; j1++)
                                {
                                    objAnz[5]++;
                                    child[rkDaten.rkObjList[l1][lNr].siList[j1]] = true;
                                }
                            }
                        }
                    }
                }

                lastAction="WriteTempFile";
                string pNameTemp = Path.Combine(path, fTemp);
                string pNameFinal = Path.Combine(path, fName);

                // If the folder cannot be created, an error is shown and nothing is written.
                if (!Directory.Exists(path))
                {
                    try
                    {
                        Directory.CreateDirectory(path);
                    }
                    catch
                    {
                        MessageBox.Show("Das Verzeichnis '" + path + "' konnte nicht angelegt werden.", "Fehler",MessageBoxButtons.OK,MessageBoxIcon.Error);
                        return;
                    }
                }
                StringBuilder sb = new StringBuilder();

                // The header keys match those parsed by LoadSelData. Ver is always 1, so a reload
                // expects an hData line in every record.
                sb.AppendLine("Nr=" + ppList[CurrentPP].Nr);

                // ClosedBy is taken from rkWEList only when weNr lies within that array.
                if (rkWEList != null && rkWEList.Length > weNr)
                    sb.AppendLine("ClosedBy=" + rkWEList[weNr].ClosedBy);
                else
                    sb.AppendLine("ClosedBy=");
                sb.AppendLine("Ver=1");
                lastAction="WriteTempFile - Header";

                // Writes the five per-type counts with trailing ';', which LoadSelData sums into
                // its totals.
                string objAnzLine="";
                for (int objType = 1; objType < 6; objType++)
                    objAnzLine += objAnz[objType].ToString() + ";";
                sb.AppendLine(objAnzLine);

                for (int objType = 1; objType < 6; objType++)
                {
                    lastAction="WriteTempFile - ObjType:"+ objType.ToString();
                    if (objType != 5)
                    {
                        for (int i = 0; i < objAnz[objType]; i++)
                        {
                            lastAction="WriteTempFile - ObjType:"+ objType.ToString() + " ObjNr:" + i.ToString()+"/" + objAnz[objType].ToString();
                            int ptr = lineNr[objType][i];
                            lastAction="WriteTempFile - ObjType:"+ objType.ToString() + " ObjNr:" + i.ToString()+"/" + objAnz[objType].ToString() + " ObjPtr:" + ptr.ToString();
                            // Header record: type, Name, DisplayName and the local child indexes
                            // that LoadSelData rebases.
                            string l1 = objType.ToString() + ";" + this.rkObjList[objType][ptr].Name + ";" + this.rkObjList[objType][ptr].DisplayName + ";" + childIdx[objType][i];

                            string l2 = "";
                            string l4 = "";

                            string l3 = "";

                            lastAction += "\noData=" + (this.rkObjList[objType][ptr].Data==null?"null":this.rkObjList[objType][ptr].Data.Length.ToString());
                            lastAction += " hData=" + (this.rkObjList[objType][ptr].hData == null ? "null" : this.rkObjList[objType][ptr].hData.Length.ToString());
                            lastAction += " iData=" + (this.rkObjList[objType][ptr].iData == null ? "null" : this.rkObjList[objType][ptr].iData.Length.ToString());

                            // Each field is escaped with "{COLON}" and followed by ';'. hData is
                            // padded with empty fields, or cut, to the length of Data.
                            for (int j = 0; j < (this.rkObjList[objType][ptr].Data).Length; j++)
                            {
                                string tmp = this.rkObjList[objType][ptr].Data[j] == null ? "" : this.rkObjList[objType][ptr].Data[j];
                                if (tmp == null) tmp = "";
                                l2 += tmp.Replace(";", "{COLON}") + ";";
                                tmp = (j < this.rkObjList[objType][ptr].hData.Length && this.rkObjList[objType][ptr].hData[j] != null) ? this.rkObjList[objType][ptr].hData[j] : "";
                                if (tmp == null) tmp = "";
                                l3 += tmp.Replace(";", "{COLON}") + ";";
                            }

                            lastAction+="\nResetToImport: "+(ResetToImport?"1":"0");
                            // On reset, iData is written as a copy of Data.
                            if (ResetToImport)
                            {
                                l4 = l2;
                            }
                            else
                            {
                                for (int j = 0; j < (this.rkObjList[objType][ptr].Data).Length; j++)
                                {
                                    string tmp = (j < this.rkObjList[objType][ptr].iData.Length && this.rkObjList[objType][ptr].iData[j] != null) ? this.rkObjList[objType][ptr].iData[j] : "";
                                    if (tmp == null) tmp = "";
                                    l4 += tmp.Replace(";", "{COLON}") + ";";
                                }
                            }
                            // Lines are written in the order header, Data, iData, hData, matching
                            // the order LoadSelData reads them.
                            sb.AppendLine(l1);
                            sb.AppendLine(l2);
                            sb.AppendLine(l4);

                            sb.AppendLine(l3);
                        }
                    }
                }

                lastAction="WriteTempFile:SI";
                // Flagged SI objects are written in ascending global index order, after all other
                // types.
                for (int i = 1; i <= rkObjAnz[5]; i++)
                    if (child[i])
                    {
                        // SI headers have no child field. Here l3 carries iData and l4 carries
                        // hData, so the written order still matches the reader.
                        string l1 = 5.ToString() + ";" + this.rkObjList[5][i].Name + ";" + this.rkObjList[5][i].DisplayName;
                        string l2 = "";
                        string l3 = "";
                        string l4 = "";
                        for (int j = 0; j < (this.rkObjList[5][i].Data).Length; j++)
                        {
                            string tmp = this.rkObjList[5][i].Data[j] == null ? "" : this.rkObjList[5][i].Data[j];
                            if (tmp == null) tmp = "";
                            l2 += tmp.Replace(";", "{COLON}") + ";";
                            tmp = (j < this.rkObjList[5][i].hData.Length && this.rkObjList[5][i].hData[j]!=null)?this.rkObjList[5][i].hData[j]:"";
                            if (tmp == null) tmp = "";
                            l4 += tmp.Replace(";", "{COLON}")+";" ;
                        }
                        if (ResetToImport)
                        {
                            l3 = l2;
                        }
                        else
                        {
                            for (int j = 0; j < (this.rkObjList[5][i].Data).Length; j++)
                            {
                                string tmp = (j < this.rkObjList[5][i].iData.Length && this.rkObjList[5][i].iData[j] != null) ? this.rkObjList[5][i].iData[j] : "";
                                if (tmp == null) tmp = "";
                                l3 += tmp.Replace(";", "{COLON}") + ";";
                            }
                        }
                        sb.AppendLine(l1);
                        sb.AppendLine(l2);
                        sb.AppendLine(l3);
                        sb.AppendLine(l4);

                    }


                lastAction="WriteTempFile:Footer";
                // Footer mit der Prüfsumme hinzufügen
                string fullstr = sb.ToString();
                int AssemblyCheckSumme = Context.RunContext.GetHashCode32(fullstr);
                string AssemblyCheckSummeStr = AssemblyCheckSumme.ToString("X");
                fullstr += Environment.NewLine + "<" + AssemblyCheckSummeStr + ">";

                lastAction="WriteTempFile:CryptMode";
                if (Context.RunContext.CryptMode)
                {
                    // In crypt mode, the file is the header in Encoding.Default followed by the
                    // encrypted body. The reader skips exactly these 12 header bytes.
                    byte[] startBytes = Encoding.Default.GetBytes("[Crypt001]\r\n"); // [Crypt001] as header
                    var encryptedBytes = Context.RunContext.Encrypt(fullstr);
                    var startBytesList = new byte[startBytes.Length + encryptedBytes.Length];
                    Buffer.BlockCopy(startBytes, 0, startBytesList, 0, startBytes.Length);
                    Buffer.BlockCopy(encryptedBytes, 0, startBytesList, startBytes.Length, encryptedBytes.Length);
                    // The temp file is written first. The final .we file is replaced only after
                    // that write has completed.
                    File.WriteAllBytes(pNameTemp, startBytesList);

                }
                else
                    File.WriteAllText(pNameTemp, fullstr, Encoding.Default);

                File.Copy(pNameTemp, pNameFinal, true);

                try
                {
                    // A failed delete of the temp file is ignored, since the final file has
                    // already been written.
                    File.Delete(pNameTemp);
                }
                catch { };
                lastAction="End";

            }
            catch (Exception e)
            {
                // Any exception stops the save and shows the last progress marker with the
                // message. Nothing is rethrown to the caller.
                MessageBox.Show(lastAction+"\n"+e.Message, exName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                
            }
        }
    }
} // Namespace
