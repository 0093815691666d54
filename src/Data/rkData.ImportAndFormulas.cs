/*
 * Builds the in-memory object model from semicolon-separated import files and turns configured
 * column formulas into operand trees. ReadDataFiles_old reads every configured file and collects
 * the key and parent key of each row for object types 1 to 5. It merges duplicate keys into
 * 1-based, sorted rkObjList arrays and copies the mapped columns into each object's Data slots. It
 * then resolves parent, child and scenario links and sets display names, and finally calls
 * FormelParsing, ApplyImportFactors and Saldierung in that order. GetObjByName is the key lookup
 * used by all these steps, and ParseRawFormula recursively splits formula text into FormelOperand
 * and Term nodes. Everything works on shared rkData state: rkObjList, rkObjAnz and the
 * CfgDataCols, objDataCols and objDataColAnz configuration tables.
 */
using System;
using System.IO;
using System.Windows.Forms;
using PRILARIX.RK.Context;
using static PRILARIX.RK.Data.ApplicationData;

namespace PRILARIX.RK.Data
{
    partial class rkData
    {
        /// <summary>
        /// Rebuilds rkObjList and rkObjAnz from scratch for the current project, so anything loaded
        /// before is discarded. Objects are numbered from 1 within each type.
        /// </summary>
        public void ReadDataFiles_old()
        {
            // Slots 1 to 5 hold one object type each. Slot 0 of rkObjAnz accumulates the total
            // count over all types.
            rkObjList = new rkObj[6][];
            rkObjAnz  = new   int[6];
            rkWEList = null;

            // File names are separated by '|' and empty entries are dropped, so "a.csv||b.csv"
            // yields two files.
            string[] FileAry = ppList[CurrentPP].DataFiles.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);

            // These arrays run parallel to FileAry, one entry per file: header line, header
            // fields, raw lines, split fields per line, and file column to config column map.
            string[] RawHeader = new string[FileAry.Length];
            string[][] ColAry = new string[FileAry.Length][];
            string[][] RawData = new string[FileAry.Length][];
            string[][][] ColData = new string[FileAry.Length][][];
            int[][] ColMap = new int[FileAry.Length][];

            string PathName = Path.Combine(ppList[CurrentPP].Path, "ImportDaten");

            // The previous log is deleted before this run's first WriteParseLog call.
            File.Delete(ppList[CurrentPP].Path + "\\ParseConfig.log");

            WriteParseLog("------------------------------------------");
            WriteParseLog(RunContext.ProgName + " ParseLog - " + DateTime.Now.ToString());
            WriteParseLog("------------------------------------------");

            WriteParseLog("Konfigurationsdatei: " + AppData.CfgFileName);

            WriteParseLog("Rohdaten einlesen aus Verzeichnis " + PathName);

            WriteParseLog("------------------------------------------");

            // For each type, one buffer collects keys and another collects parent keys. Each
            // accepted row adds exactly one ';'-terminated entry to both, so the two stay aligned
            // entry for entry.
            string[] objectsList = new string[6];
            string[] objectsAdd = new string[6];
            string[] objectRawPList = new string[6];
            string[] objectRawPAdd = new string[6];

            // Starting every buffer at "" matters because the split further down runs for all five
            // types, including types that no file supplies a key column for.
            for (int i = 0; i < 6; i++) objectsList[i] = objectsAdd[i] = objectRawPList[i] = objectRawPAdd[i] = "";


            // KeyCols[file, type] is the file column position of that type's key, or -1 if the
            // file has none.
            int[,] KeyCols = new int[FileAry.Length, 6];

            for (int i = 0; i < FileAry.Length; i++)
            {
                string FileName = Path.Combine(PathName, FileAry[i]);

                if (File.Exists(FileName))
                {
                    WriteParseLog("Datendatei lesen: " + FileAry[i]);

                    // Files are read with the system default encoding. An empty file becomes one
                    // empty line, so a header line always exists.
                    RawData[i] = File.ReadAllLines(FileName, System.Text.Encoding.Default);
                    WriteParseLog("gelesene Datenzeilen: " + RawData[i].Length.ToString());
                    if (RawData[i].Length == 0) RawData[i] = new string[] { "" };

                    RawHeader[i] = RawData[i][0];
                    // Empty fields are kept, so header positions match the data field positions of
                    // each row.
                    ColAry[i] = RawHeader[i].Split(new string[] { ";" }, StringSplitOptions.None);
                    ColMap[i] = new int[ColAry[i].Length];

                    // Index 0 is never set by the key loop below, so KeyCols[i, 0] stays -1. This
                    // gives type 1 no parent column.
                    for (int j = 0; j < 6; j++) KeyCols[i, j] = -1;

                    for (int k = 0; k < ColAry[i].Length; k++)
                    {
                        // ColMap[i][k] receives the config column index (1 to CfgDataColAnz) whose
                        // DataColName matches the header case-insensitively. The last match wins,
                        // and the value stays 0 if nothing matches.
                        for (int l = 1; l <= CfgDataColAnz; l++)
                            if (String.Compare(CfgDataCols[l].DataColName, ColAry[i][k], true) == 0)
                            {
                                ColMap[i][k] = l;
                            }

                        for (int l = 1; l < 6; l++)
                            if (String.Compare(ColAry[i][k], objKeyColName[l], true) == 0)
                            {
                                KeyCols[i, l] = k;
                            }

                        if (String.Compare(ColAry[i][k], siTypColName, true) == 0)
                        {
                            // The siTyp numbers hold a config column index taken from ColMap, not
                            // a file position. A header that matches siTypColName but no config
                            // column yields 0.
                            siTypColNr = ColMap[i][k];
                        }

                        if (String.Compare(ColAry[i][k], siTypColNameWeit, true) == 0)
                        {
                            siTypColNrWeit = ColMap[i][k];
                        }

                        if (String.Compare(ColAry[i][k], siTypColNameEng, true) == 0)
                        {
                            siTypColNrEng = ColMap[i][k]; 
                        }
                    }

                    ColData[i] = new string[RawData[i].Length][];

                    for (int m = 0; m < RawData[i].Length; m++)
                    {
                        // A line made only of separators and whitespace becomes "". It then splits
                        // into a single field and fails the field-count test further down.
                        if (RawData[i][m].Replace(";", "").Trim() == "") RawData[i][m] = "";
                        ColData[i][m] = RawData[i][m].Split(new string[] { ";" }, StringSplitOptions.None);
                    }

                    RawData[i][0] = "";

                    for (int ObjectType = 1; ObjectType < 6; ObjectType++)
                    {
                        // A row's parent is the key of the next lower type in the same row. Type 5
                        // has none, and type 1 reads KeyCols[i, 0], which is -1.
                        int parentColNr = (ObjectType == 5) ? -1 : KeyCols[i, ObjectType - 1];

                        if (KeyCols[i, ObjectType] != -1)
                        {
                            for (int j = 1; j < RawData[i].Length; j++)
                            {
                                // Rows whose field count differs from the header's are ignored.
                                // For example, a 4-field row under a 5-field header is skipped.
                                if (ColData[i][j].Length == ColAry[i].Length)
                                {
                                    // Rows with an empty key still add an entry here. Such entries
                                    // are discarded when the keys are merged.
                                    objectsAdd[ObjectType] += ColData[i][j][KeyCols[i, ObjectType]] + ";";
                                    
                                    if (parentColNr != -1)
                                        objectRawPAdd[ObjectType] += ColData[i][j][parentColNr] + ";";
                                    else
                                        objectRawPAdd[ObjectType] += ";";

                                    // Once the small buffer passes 10000 characters it is moved
                                    // into the list string. The long string is then extended once
                                    // per chunk instead of once per row.
                                    if (objectsAdd[ObjectType].Length > 10000)
                                    {
                                        objectsList[ObjectType] += objectsAdd[ObjectType];
                                        objectsAdd[ObjectType] = "";
                                        objectRawPList[ObjectType] += objectRawPAdd[ObjectType];
                                        objectRawPAdd[ObjectType] = "";
                                    }
                               }
                            }

                            // Whatever remains in the buffers after the last row of this file is
                            // flushed.
                            objectsList[ObjectType] += objectsAdd[ObjectType];
                            objectsAdd[ObjectType] = "";
                            objectRawPList[ObjectType] += objectRawPAdd[ObjectType];
                            objectRawPAdd[ObjectType] = "";
                        }
                    }
                }
                else
                {
                    RawData[i] = new string[] { "" };
                }
            }

            for (int l = 1; l < 6; l++)
            {
                // Both splits keep empty entries, so they have equal lengths; the trailing ';'
                // adds one final empty entry to each. Array.Sort with an items array needs this
                // equal length.
                string[] ObjAry  = objectsList[l].Split(new string[] { ";" }, StringSplitOptions.None);
                string[] ListAry = objectRawPList[l].Split(new string[] { ";" }, StringSplitOptions.None);

                // Keys are sorted and their parent keys move with them. This puts equal keys next
                // to each other for the merge below and fixes the object numbering.
                Array.Sort(ObjAry, ListAry);

                string LastObject = "";
                int listIndex = 0;
                int ObjCnt = 0;

                // Empty keys are skipped. A key equal to the last kept one (case-insensitively) is
                // blanked, and its parent key is appended to the kept entry. Example: keys B;A;B
                // with parents p1;p2;p3 give A with p2 and B with p1 and p3 in some order, so
                // ObjCnt = 2.
                for (int i = 0; i < ObjAry.Length; i++)
                {
                    if (ObjAry[i] != "" )
                    {
                        if (string.Compare(LastObject, ObjAry[i], true) == 0)
                        {
                            ObjAry[i] = "";
                            ListAry[listIndex] += ";" + ListAry[i];
                        }
                        else
                        {
                            ObjCnt++;
                            LastObject = ObjAry[i];
                            listIndex = i;
                        }
                    }
                }

                int ueb = 0;

                // The array is one longer than the count because objects are 1-based and index 0
                // is left empty.
                rkObjList[l] = new rkObj[ObjCnt + 1];
                rkObjAnz[l] = ObjCnt;
                rkObjAnz[0] += ObjCnt;

                // ueb numbers the kept keys 1 to ObjCnt in their sorted order. GetObjByName's
                // binary search depends on this order.
                for (int i = 0; i < ObjAry.Length; i++)
                    if (ObjAry[i] != "")
                    {
                        ueb++;
                        rkObjList[l][ueb] = new rkObj(ObjAry[i], l);
                        rkObjList[l][ueb].RawParentList = ListAry[i];
                    }
            }

            //Testausgabe ColData
            for (int i = 0; i < FileAry.Length; i++)
            {
                // Besides the debug output, this pass copies the field values of every file into
                // the Data slots of the objects already created.
                System.Diagnostics.Debug.Print("File " + i.ToString() + " - " + FileAry[i]);

                // Missing files and files with only a header line have no rows and are skipped.
                if (RawData[i].Length <= 1) continue;

                for (int ot = 1; ot < 6; ot++)
                {
                    System.Diagnostics.Debug.Print("ObjType " + ot.ToString() + " - " + OBJ.Name[ot]);

                    if (KeyCols[i, ot] == -1)
                        continue;

                    int cnt = 0;
                    // Entry c pairs a file column position (uebList) with the Data slot it fills
                    // (cfgList). Only the first cnt entries are used.
                    int[] uebList = new int[ColAry[i].Length];
                    int[] cfgList = new int[ColAry[i].Length];

                    for (int k = 0; k < ColAry[i].Length; k++)
                    {
                        // A column mapped to a config column of this type goes to that column's
                        // ObjDataColNr slot. Otherwise the header name is compared with this
                        // type's own column list, and a match supplies slot l.
                        if (CfgDataCols[ColMap[i][k]].ObjType == ot)
                        {
                            System.Diagnostics.Debug.Print("Datenspalte: " + k.ToString() + " - " + ColAry[i][k]);
                            uebList[cnt] = k;
                            cfgList[cnt] = CfgDataCols[ColMap[i][k]].ObjDataColNr;
                            cnt++;
                        }
                        else
                        {
                            for (int l = 1; l <= objDataColAnz[ot]; l++)
                                if (String.Compare(CfgDataCols[objDataCols[ot, l]].DataColName, ColAry[i][k], true) == 0)
                                {
                                    System.Diagnostics.Debug.Print("Datenspalte: " + k.ToString() + " - " + ColAry[i][k]);
                                    uebList[cnt] = k;
                                    cfgList[cnt] = l;
                                    cnt++;
                                }
                        }
                    }

                    if (cnt == 0)
                        continue;

                    for (int s = 1; s < RawData[i].Length; s++)
                    {
                        if (ColData[i][s].Length == ColAry[i].Length)
                        {
                            // The row's key is resolved to an object number, and rows whose key
                            // does not resolve are ignored. Later rows and later files overwrite
                            // the slots earlier ones filled for the same object.
                            int obj = this.GetObjByName(ot, ColData[i][s][KeyCols[i, ot]]);

                            if (obj > 0)
                            {
                                for (int c = 0; c < cnt; c++)
                                    rkObjList[ot][obj].Data[cfgList[c]] = ColData[i][s][uebList[c]];
                            }
                        }
                    }
                }
            }

            for (int ot = 1; ot < 6; ot++)
            {
                if (ot != 5)
                for (int o = 1; o <= rkObjAnz[ot]; o++)
                {

                    // Empty entries are dropped, so type 1, whose parent entries are all empty,
                    // gets an empty pList.
                    string[] pAry = rkObjList[ot][o].RawParentList.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
                    rkObjList[ot][o].pList = new int[pAry.Length];

                    int pi = 0;

                    for (int pc = 0; pc < pAry.Length; pc++)
                    {
                        int pt = ot - 1;
                        // For type 1, pt is 0 and GetObjByName returns 0, so no parent is ever
                        // linked.
                        int p = GetObjByName(pt, pAry[pc]);

                        if (p>0)
                        {
                            rkObjList[ot][o].pList[pi++] = p;
                            // The same child can be appended several times when several rows name
                            // the same parent. The merge further down removes the repeats.
                            rkObjList[pt][p].RawChildList += o.ToString() + ";";
                        }
                    }

                    // pList may be longer than the number of resolved parents. Only the first pAnz
                    // entries are filled, and only those are sorted.
                    rkObjList[ot][o].pAnz = pi;

                    Array.Sort(rkObjList[ot][o].pList, 0, pi);
                }

                else     // Szenarien

                {
                    // These convert the scenario type config columns into Data slot numbers within
                    // each scenario object.
                    int siTypNr = CfgDataCols[siTypColNr].ObjDataColNr;  // Report Scenario Type
                    int siTypNrWeit = CfgDataCols[siTypColNrWeit].ObjDataColNr;
                    int siTypNrEng = CfgDataCols[siTypColNrEng].ObjDataColNr;

                    for (int o = 1; o <= rkObjAnz[ot]; o++)
                    {
                        // The scenario type value is compared exactly, case included, with
                        // siTypKeyWeit. A match links the scenario to a type 3 object through the
                        // Weit column; otherwise it links to a type 4 object through the Eng
                        // column.
                        rkObjList[ot][o].zeWeit = (rkObjList[ot][o].Data[siTypNr] == siTypKeyWeit);

                        if (rkObjList[ot][o].zeWeit)
                        {
                            rkObjList[ot][o].zeNr = GetObjByName(3, rkObjList[ot][o].Data[siTypNrWeit]);
                            // zeNr is 0 when the name does not resolve, and then no back link is
                            // written.
                            if ((rkObjList[ot][o].zeNr > 0))
                                rkObjList[3][rkObjList[ot][o].zeNr].RawSiList += o.ToString() + ";";
                        }
                        else
                        {
                            rkObjList[ot][o].zeNr = GetObjByName(4, rkObjList[ot][o].Data[siTypNrEng]);
                            if ((rkObjList[ot][o].zeNr > 0))
                                rkObjList[4][rkObjList[ot][o].zeNr].RawSiList += o.ToString() + ";";
                        }
                    }
                    
                }
            }
            
            //Child-Beziehungen deduplizieren

            for (int ot = 1; ot < 6; ot++)
            {
                if (ot == 5)  //scenarios ohne childs
                    continue;

                for (int o = 1; o <= rkObjAnz[ot]; o++)
                {
                    // A null RawChildList means no child was linked, and cList is then left
                    // untouched.
                    if (!(rkObjList[ot][o].RawChildList == null))
                    {
                        string[] tempAry = rkObjList[ot][o].RawChildList.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
                        // The string sort only brings duplicates next to each other. Strings order
                        // "10" before "9", so the integer array is sorted again afterwards: 9;10;9
                        // becomes 10,9,9, then distinct 10,9, then sorted 9,10.
                        Array.Sort(tempAry);

                        rkObjList[ot][o].cAnz = 0;
                        // The first pass counts distinct entries to size cList exactly, and the
                        // second pass fills it.
                        for (int i = 0; i < tempAry.Length; i++)
                            if ((i == 0) || (tempAry[i] != tempAry[i - 1]))
                                rkObjList[ot][o].cAnz++;
                        rkObjList[ot][o].cList = new int[rkObjList[ot][o].cAnz];

                        int j = -1;
                        for (int i = 0; i < tempAry.Length; i++)
                            if ((i == 0) || (tempAry[i] != tempAry[i - 1]))
                            {
                                j++;
                                rkObjList[ot][o].cList[j] = RunContext.String2Int(tempAry[i]);
                            }

                        Array.Sort(rkObjList[ot][o].cList);
                    }

                    if (!(rkObjList[ot][o].RawSiList == null))
                    {
                        // Scenario back links are merged in the same way as child links:
                        // duplicates are removed and the list is sorted numerically.
                        string[] tempAry = rkObjList[ot][o].RawSiList.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
                        Array.Sort(tempAry);

                        rkObjList[ot][o].siAnz = 0;
                        for (int i = 0; i < tempAry.Length; i++)
                            if ((i == 0) || (tempAry[i] != tempAry[i - 1]))
                                rkObjList[ot][o].siAnz++;
                        rkObjList[ot][o].siList = new int[rkObjList[ot][o].siAnz];

                        int j = -1;
                        for (int i = 0; i < tempAry.Length; i++)
                            if ((i == 0) || (tempAry[i] != tempAry[i - 1]))
                            {
                                j++;
                                rkObjList[ot][o].siList[j] = RunContext.String2Int(tempAry[i]);
                            }

                        Array.Sort(rkObjList[ot][o].siList);
                    }

                }
            }

            //Typen-spezifische Fixups

            for (int objType = 1; objType < 6; objType++)
            {
                
                  // The name column is located with an exact, case-sensitive comparison, and the
                  // last match wins. If no slot matches, DisplayName is left as it was.
                  if (!(objNameColName[objType] == null))
                {
                    int nameCol = 0;
                    for (int l = 1; l <= objDataColAnz[objType]; l++)
                        if (CfgDataCols[objDataCols[objType, l]].DataColName == objNameColName[objType])
                            nameCol = l;

                    if (nameCol > 0)
                    {
                        for (int o = 1; o <= rkObjAnz[objType]; o++)
                            rkObjList[objType][o].DisplayName = rkObjList[objType][o].Data[nameCol];
                    }
                }
                else
                    if (!(objKeyColName[objType] == null))
                {
                    // If no name column is configured, the key column supplies the display name
                    // when its name matches a data slot.
                    int keyCol = 0;
                    for (int l = 1; l <= objDataColAnz[objType]; l++)
                        if (CfgDataCols[objDataCols[objType, l]].DataColName == objKeyColName[objType])
                            keyCol = l;

                    if (keyCol > 0)
                    {
                        for (int o = 1; o <= rkObjAnz[objType]; o++)
                            rkObjList[objType][o].DisplayName = rkObjList[objType][o].Data[keyCol];
                    }
                }
            }

            // One flag per type 1 object, indexed from 1, so the array has rkObjAnz[1] + 1
            // entries.
            weDirectSelect = new Boolean[rkObjAnz[1] + 1];

            // Formulas are parsed only after the column tables and objects exist, and before the
            // values are scaled and balanced.
            FormelParsing();

            // The score and audit fields of every type 1 object are cleared after import.
            for (int w = 1; w <= rkObjAnz[1]; w++)
            {
                rkObjList[1][w].Data[ScoreColNr] = "";
                rkObjList[1][w].Data[LastAuditColNr] = "";
                rkObjList[1][w].Data[LastAuditIDColNr] = "";
            }

            // The values are scaled in place. A second call would scale them again, so a factor of
            // 2 applied twice would give ×4.
            ApplyImportFactors();

            Saldierung();

        }

        /// <summary>
        /// Multiplies every data column whose ImportFaktor is not 1 for all objects of its type and
        /// writes the result back as a string. N columns are rounded to whole numbers, W and F
        /// columns to two decimals. Columns of other types are left as they are.
        /// </summary>
        public void ApplyImportFactors()
        {
            for (int ot = 1; ot < 6; ot++)
                for (int c = 1; c <= objDataColAnz[ot]; c++)
                {
                    int cfgCol = objDataCols[ot, c];
                    if (CfgDataCols[cfgCol].ImportFaktor != 1)
                    {
                        if (CfgDataCols[cfgCol].DataType == ColDType.N)
                            for (int o = 1; o <= rkObjAnz[ot]; o++)
                            {
                                // Math.Round on a decimal rounds midpoints to the even neighbour.
                                // For example, 5 × 0.5 = 2.5 gives "2", and 3 × 2.5 = 7.5 gives
                                // "8".
                                int newVal = (int)Math.Round(RunContext.String2Decimal(rkObjList[ot][o].Data[c]) * CfgDataCols[cfgCol].ImportFaktor, 0);
                                rkObjList[ot][o].Data[c] = newVal.ToString();
                            }
                        if ((CfgDataCols[cfgCol].DataType == ColDType.W) || (CfgDataCols[cfgCol].DataType == ColDType.F))
                            for (int o = 1; o <= rkObjAnz[ot]; o++)
                            {
                                decimal newVal = RunContext.String2Decimal(rkObjList[ot][o].Data[c]) * CfgDataCols[cfgCol].ImportFaktor;
                                // W and F values keep two decimals; for example, 1.234 × 3 = 3.702
                                // gives 3.70.
                                rkObjList[ot][o].Data[c] = Math.Round(newVal,2).ToString();
                            }
                    }
                }
        }

        /// <summary>
        /// Applies the same scaling to one value. Unlike ApplyImportFactors, it does not skip a
        /// factor of 1, so an N value is still rounded to a whole number. Other data types return
        /// iVal unchanged.
        /// </summary>
        public string ApplyImportFactor(string iVal, decimal iFaktor, ColDType dType)
        {
            switch (dType)
            {
                case ColDType.N:
                    int newValN = (int)Math.Round(RunContext.String2Decimal(iVal) * iFaktor, 0);
                    return newValN.ToString();
                case ColDType.F:
                case ColDType.W:
                    decimal newValW = RunContext.String2Decimal(iVal) * iFaktor;
                    return Math.Round(newValW, 2).ToString();
                default:
                    return iVal;
            }
        }

        /// <summary>
        /// Returns the 1-based number of the object of ObjType whose Name equals ObjName
        /// case-insensitively. It returns 0 for a type outside 1 to 5, an empty or null name, or no
        /// match.
        /// </summary>
        public int GetObjByName(int ObjType, string ObjName)
        {
            if ((ObjType < 1) || (ObjType > 5))
                return 0;

            if ((ObjName == null) || (ObjName == ""))
                return 0;

            // The binary search assumes that entries 1 to rkObjAnz are ordered by Name in a way
            // consistent with String.Compare ignoring case.
            int low = 1; int high = rkObjAnz[ObjType];
            while (low <= high)
            {
                int mid = (low + high) / 2;
                int cmp = String.Compare(rkObjList[ObjType][mid].Name, ObjName, true);
                if (cmp == 0) return mid;
                if (cmp > 0)  high = mid - 1;
                else          low = mid + 1;
            }

            // weiterer Vergleich- und Suchversuch: wg. Änderungen an Import Files im Root-Pfad, Konfigurationsänderung etc.

            if (CurrentWorkMode == (int)WorkMode.Import)
            {
                // The linear scan runs only in import mode and returns the first case-insensitive
                // match.
                for (int i = 1; i <= rkObjAnz[ObjType]; i++)
                    if (String.Compare(rkObjList[ObjType][i].Name, ObjName, true) == 0)
                        return i;
            }

            return 0;
        }

     
        /// <summary>
        /// Parses the formula of every Calc column of each type into CalcFormelOperand, resolving
        /// column references against that type.
        /// </summary>
        public void FormelParsing()
        {
            for (int ot = 1; ot < 6; ot++)
                for (int c = 1; c <= objDataColAnz[ot]; c++)
                {
                    int cfgCol = objDataCols[ot, c];

                    if (CfgDataCols[cfgCol].CalcType == ColCType.Calc)
                    {
                        // A column listed under a type other than its own ObjType shows a message,
                        // and its formula is still parsed for the listing type ot.
                        if (ot != CfgDataCols[cfgCol].ObjType)
                            System.Windows.Forms.MessageBox.Show("ObjType Fault");

                        System.Diagnostics.Debug.Print("==============================");
                        CfgDataCols[cfgCol].CalcFormelOperand = ParseRawFormula(CfgDataCols[cfgCol].CalcFormula, ot);
                    }
                }
        }
    
        /// <summary>
        /// Recursively turns formula text into a FormelOperand: a text literal, a column reference,
        /// a function term or an operator term tree. ObjType selects which columns a {name}
        /// reference resolves against. Errors are returned as an operand with ErrText instead of
        /// being thrown.
        /// </summary>
        public FormelOperand ParseRawFormula(string RawFormula, int ObjType)
        {
            // debug and debug2 record the input and the last completed stage, and the error
            // message shows them.
            string debug = "RawFormula: '" + RawFormula + "'\n" + "ObjType: " + ObjType.ToString();
            string debug2 = "Start";
            FormelOperand[] fopAry = null;

            try
            {           
                // A formula that is one quoted string returns the inner text as a T literal. If
                // the inner text contains another quote, as in "a"+"b", normal parsing continues.
                if (RawFormula.StartsWith(@"""") && RawFormula.EndsWith(@""""))
                {
                    string s = RawFormula.Substring(1, RawFormula.Length - 2);
                    if (!s.Contains(@""""))
                        return new FormelOperand(s, ColDType.T);
                }

                debug2 += "/ChkLit";

                bool parse = true;
                int open = 0;

                // The outer brackets are removed only while they enclose the whole formula.
                // "((a+b))" becomes "a+b". For "(a)+(b)", the inner text a)+(b drops to depth -1,
                // so it is kept as it is.
                while (RawFormula.StartsWith("(") && RawFormula.EndsWith(")") && parse)
                {
                    System.Diagnostics.Debug.Print("Parsing Formula " + RawFormula);

                    string t = RawFormula.Substring(1, RawFormula.Length - 2);
                    open = 0;
                    for (int i = 0; i < t.Length; i++)
                    {
                        if (t[i] == '(')
                            open++;
                        if (t[i] == ')')
                            open--;
                        if (open < 0)
                        {
                            break;
                        }
                    }
                    if (open == 0) RawFormula = t; else parse = false;
                }

                debug2 += "/RemBrk";

                System.Diagnostics.Debug.Print("Parsing Formula " + RawFormula);

                // Every operator is one character long, so the Substring test below compares a
                // single character.
                string[] fopList = new string[] { "+", "-", "*", "/", "=", "<", ">" };
                // The formula's length is an upper bound on the number of terms, so these arrays
                // cannot overflow.
                string[] fopTerm = new string[RawFormula.Length];
                fopAry = new FormelOperand[fopTerm.Length];
                string[] fopStr  = new string[fopTerm.Length];

                open = 0;
                int fopCnt = 0;

                while (RawFormula != "")
                {
                    int i = 0;
                    bool found = false;
                    bool flit = false;
                    bool fref = false;
                    // The scan looks for the first operator at bracket depth 0 that is outside
                    // quotes and outside {} references. "{A-B}*2", for example, splits only at
                    // '*'.
                    while ((i < RawFormula.Length) && !found)
                    {
                        if (RawFormula[i] == '"') flit = !flit;
                        if (RawFormula[i] == '{') fref = true;
                        if (RawFormula[i] == '}') fref = false;
                        if (!(flit || fref))
                        {
                            if (RawFormula[i] == '(') open++;
                            if (RawFormula[i] == ')') open--;
                            // i > 0 keeps a leading sign inside its term: "-3*2" splits into "-3"
                            // and "2" with operator "*".
                            if ((open == 0) && (i > 0))
                            {
                                for (int j = 0; j < fopList.Length; j++)
                                    if (RawFormula.Substring(i, fopList[j].Length) == fopList[j])
                                    {
                                        fopStr[fopCnt] = fopList[j];
                                        fopTerm[fopCnt] = RawFormula.Substring(0, i);
                                        found = true;
                                        // The text after the operator is scanned again in the next
                                        // round. Each term stores the operator that follows it.
                                        RawFormula = RawFormula.Substring(i + fopList[j].Length);
                                        fopCnt++;
                                        break;
                                    }
                            }
                        }

                        i++;
                    }

                    // The last term has no following operator, so its operator is "".
                    if (!found)
                    {
                        fopStr[fopCnt] = "";
                        fopTerm[fopCnt] = RawFormula;
                        RawFormula = "";
                        fopCnt++;
                    }

                    System.Diagnostics.Debug.Print("Left to Parse: " + RawFormula);

                }

                for (int i = 0; i < fopCnt; i++)
                    System.Diagnostics.Debug.Print("Parse Term: " + fopTerm[i] + " Parse Op: " + fopStr[i]);

                debug2 += "/Op=" + fopCnt.ToString();

                // A single term is a column reference, a function call or a literal.
                if (fopCnt == 1)
                {
                    if (fopTerm[0].StartsWith("{") && fopTerm[0].EndsWith("}"))
                    {
                        // With ObjType 0, the name is looked up as a config column through
                        // GetCfgColByName, and the operand takes that column's data type.
                        if (ObjType == 0)
                        {
                            string c = fopTerm[0].Substring(1, fopTerm[0].Length - 2);
                            int cid = GetCfgColByName(c, 0);
                            FormelOperand fo = new FormelOperand(c);
                            fo.DType = CfgDataCols[cid].DataType;
                            return fo;
                        }
                        else
                        {
                            string col = fopTerm[0].Substring(1, fopTerm[0].Length - 2);

                            System.Diagnostics.Debug.Print("-> Spalte: " + col);

                            // The reference is matched case-insensitively, first against this
                            // type's DataColName and then against its DisplayName. The operand
                            // carries the slot number, the type and the data type.
                            for (int i = 1; i <= objDataColAnz[ObjType]; i++)
                                if (string.Compare(CfgDataCols[objDataCols[ObjType, i]].DataColName, col, true) == 0)
                                    return new FormelOperand(i, ObjType, CfgDataCols[objDataCols[ObjType, i]].DataType);

                            for (int i = 1; i <= objDataColAnz[ObjType]; i++)
                                if (string.Compare(CfgDataCols[objDataCols[ObjType, i]].DisplayName, col, true) == 0)
                                    return new FormelOperand(i, ObjType, CfgDataCols[objDataCols[ObjType, i]].DataType);


                            // A prefix made of a type's Token, ShortName or Name followed by '.'
                            // addresses a column of type j, for j from 0 up to ObjType. Only the
                            // text after the first '.' is then matched.
                            for (int j = 0; j <= ObjType; j++)
                                if (col.StartsWith(OBJ.Token[j] + ".", System.StringComparison.OrdinalIgnoreCase) ||
                                    col.StartsWith(OBJ.ShortName[j] + ".", System.StringComparison.OrdinalIgnoreCase) ||
                                    col.StartsWith(OBJ.Name[j] + ".", System.StringComparison.OrdinalIgnoreCase))
                                {
                                    int dot = col.IndexOf('.');

                                    col = col.Substring(dot + 1);

                                    for (int i = 1; i <= objDataColAnz[j]; i++)
                                        if (string.Compare(CfgDataCols[objDataCols[j, i]].DataColName, col, true) == 0)
                                            return new FormelOperand(i, j, CfgDataCols[objDataCols[j, i]].DataType);

                                    for (int i = 1; i <= objDataColAnz[j]; i++)
                                        if (string.Compare(CfgDataCols[objDataCols[j, i]].DisplayName, col, true) == 0)
                                            return new FormelOperand(i, j, CfgDataCols[objDataCols[j, i]].DataType);
                                }

                            System.Diagnostics.Debug.Print("??? Spalte nicht gefunden: " + col);

                            // An unknown column yields an empty T operand whose ErrText names the
                            // column, so parsing continues.
                            FormelOperand foe = new FormelOperand("", ColDType.T);
                            foe.ErrText = "Spalte nicht gefunden: '" + col + "'";
                            return foe;
                        }
                    }

                    // The uppercase copy makes function names case-insensitive, while the argument
                    // text is cut from the original term.
                    string uc = fopTerm[0].ToUpper();

                    if (uc.EndsWith(")"))
                    {
                        if (uc.StartsWith("MAX("))
                        {
                            // The slice removes the function name and both brackets: "max(1;2)"
                            // has length 8, and Substring(4, 3) gives "1;2".
                            string[] fa = GetFuncArgs(fopTerm[0].Substring(4, fopTerm[0].Length - 5));

                            // Arguments are folded from the left: MAX(a;b;c) becomes
                            // max(max(a,b),c), and a single argument is returned as it is.
                            FormelOperand res = ParseRawFormula(fa[0], ObjType);

                            for (int i = 1; i < fa.Length; i++)
                            {
                                FormelOperand a = ParseRawFormula(fa[i], ObjType);
                                Term te = new Term(res, TermOperator.max, a);
                                res = new FormelOperand(te, GetTermDType(te));
                            }

                            return res;
                        }

                        if (uc.StartsWith("MIN("))
                        {
                            string[] fa = GetFuncArgs(fopTerm[0].Substring(4, fopTerm[0].Length - 5));

                            FormelOperand res = ParseRawFormula(fa[0], ObjType);

                            for (int i = 1; i < fa.Length; i++)
                            {
                                FormelOperand a = ParseRawFormula(fa[i], ObjType);
                                Term te = new Term(res, TermOperator.min, a);
                                res = new FormelOperand(te, GetTermDType(te));
                            }

                            return res;
                        }

                        if (uc.StartsWith("ABS("))
                        {
                            string[] fa = GetFuncArgs(fopTerm[0].Substring(4, fopTerm[0].Length - 5));
                            if (fa.Length == 1)
                            {
                                FormelOperand l = ParseRawFormula(fa[0], ObjType);

                                // The single argument is passed as both sides of the term.
                                Term te = new Term(l, TermOperator.abs, l);
                                return new FormelOperand(te, GetTermDType(te));
                            }
                        }

                        if (uc.StartsWith("NOT("))
                        {
                            string[] fa = GetFuncArgs(fopTerm[0].Substring(4, fopTerm[0].Length - 5));
                            if (fa.Length == 1)
                            {
                                FormelOperand l = ParseRawFormula(fa[0], ObjType);

                                Term te = new Term(l, TermOperator.not, l);
                                // NOT is always typed N, whatever its argument's type.
                                return new FormelOperand(te, ColDType.N);
                            }
                        }

                        if (uc.StartsWith("IIF("))
                        {
                            string[] fa = GetFuncArgs(fopTerm[0].Substring(4, fopTerm[0].Length - 5));

                            // IIF needs at least two arguments, and a missing third argument is
                            // passed as null. With fewer arguments, the term falls through to the
                            // literal handling below.
                            if (fa.Length >= 2)
                            {
                                FormelOperand condit  = ParseRawFormula(fa[0], ObjType);
                                FormelOperand rvalTrue= ParseRawFormula(fa[1], ObjType);
                                FormelOperand rvalFals = (fa.Length == 2) ? null : ParseRawFormula(fa[2], ObjType);

                                Term te = new Term(condit, TermOperator.iif, rvalTrue, rvalFals);

                                return new FormelOperand(te, GetTermDType(te));
                            }
                        }

                        if (uc.StartsWith("SUBSTR("))
                        {
                            string[] fa = GetFuncArgs(fopTerm[0].Substring(7, fopTerm[0].Length - 8));

                            if (fa.Length >= 2)
                            {
                                FormelOperand arg1 = ParseRawFormula(fa[0], ObjType);
                                FormelOperand arg2 = ParseRawFormula(fa[1], ObjType);
                                FormelOperand arg3 = (fa.Length == 2) ? null : ParseRawFormula(fa[2], ObjType);

                                Term te = new Term(arg1, TermOperator.substr, arg2, arg3);

                                // SUBSTR, PADLEFT, PADRIGHT and SUBST share one pattern: two or
                                // three arguments and a T result. With fewer than two arguments,
                                // the term is treated as a literal.
                                return new FormelOperand(te, ColDType.T);
                            }
                        }

                        if (uc.StartsWith("PADLEFT("))
                        {
                            string[] fa = GetFuncArgs(fopTerm[0].Substring(8, fopTerm[0].Length - 9));

                            if (fa.Length >= 2)
                            {
                                FormelOperand arg1 = ParseRawFormula(fa[0], ObjType);
                                FormelOperand arg2 = ParseRawFormula(fa[1], ObjType);
                                FormelOperand arg3 = (fa.Length == 2) ? null : ParseRawFormula(fa[2], ObjType);

                                Term te = new Term(arg1, TermOperator.padleft, arg2, arg3);

                                return new FormelOperand(te, ColDType.T);
                            }
                        }

                        if (uc.StartsWith("PADRIGHT("))
                        {
                            string[] fa = GetFuncArgs(fopTerm[0].Substring(9, fopTerm[0].Length - 10));

                            if (fa.Length >= 2)
                            {
                                FormelOperand arg1 = ParseRawFormula(fa[0], ObjType);
                                FormelOperand arg2 = ParseRawFormula(fa[1], ObjType);
                                FormelOperand arg3 = (fa.Length == 2) ? null : ParseRawFormula(fa[2], ObjType);

                                Term te = new Term(arg1, TermOperator.padright, arg2, arg3);

                                return new FormelOperand(te, ColDType.T);
                            }
                        }

                        if (uc.StartsWith("SUBST("))
                        {
                            string[] fa = GetFuncArgs(fopTerm[0].Substring(6, fopTerm[0].Length - 7));

                            if (fa.Length >= 2)
                            {
                                FormelOperand arg1 = ParseRawFormula(fa[0], ObjType);
                                FormelOperand arg2 = ParseRawFormula(fa[1], ObjType);
                                FormelOperand arg3 = (fa.Length == 2) ? null : ParseRawFormula(fa[2], ObjType);

                                Term te = new Term(arg1, TermOperator.subst, arg2, arg3);

                                return new FormelOperand(te, ColDType.T);
                            }
                        }

                        if (uc.StartsWith("AUTO("))
                        {
                            string[] fa = GetFuncArgs(fopTerm[0].Substring(5, fopTerm[0].Length - 6));
                            // AUTO(...) yields an operand constructed from the text "AUTO".
                            return new FormelOperand("AUTO");
                        }
                    }

                    System.Diagnostics.Debug.Print("-> Literal: " + fopTerm[0] + " Datentyp: " + GetLiteralDType(fopTerm[0]));
                    // Trim removes every leading and trailing quote character, not only one pair.
                    if (fopTerm[0].StartsWith("\"") && fopTerm[0].EndsWith("\""))
                        fopTerm[0] = fopTerm[0].Trim(new char[] { '"' });

                    // The data type is taken from the text after the quotes are removed.
                    return new FormelOperand(fopTerm[0], GetLiteralDType(fopTerm[0])); 
                }

                debug2 += "/Unitary";

                // Each term is parsed on its own first, so brackets and functions inside terms are
                // resolved before the operators combine them.
                for (int i = 0; i < fopCnt; i++)
                    fopAry[i] = ParseRawFormula(fopTerm[i], ObjType);

                debug2 += "/OpChain";

                // Each round replaces one term pair with a combined term until a single operand
                // remains.
                while (fopCnt > 1)
                {
                    int foIdx = 0;
                    int foPri = 0;

                    // The first '*' or '/' goes first, and otherwise the first '+' or '-', so
                    // equal priorities group from the left: "a-b+c" becomes (a-b)+c.
                    for (int i = 0; i < fopCnt-1; i++)
                    {
                        if (((fopStr[i] == "*") || (fopStr[i] == "/")) && (foPri < 2))
                        {
                            foIdx = i;
                            foPri = 2;
                        }

                        if ((fopStr[i] == "+") || (fopStr[i] == "-"))
                            if (foPri < 1)
                            {
                                foIdx = i;
                                foPri = 1;
                            }

                        if ((foIdx == 0) && (foPri == 0))
                            foIdx = i;
                    }

                    // Term foIdx and its right neighbour are combined using the operator that
                    // follows foIdx. The remaining terms and operators then shift one place to the
                    // left.
                    Term t = new Term(fopAry[foIdx], GetTermOperator(fopStr[foIdx]), fopAry[foIdx + 1]);
                    fopAry[foIdx] = new FormelOperand(t, GetTermDType(t));

                    for (int i = foIdx + 1; i < fopCnt - 1; i++)
                        fopAry[i] = fopAry[i + 1];
                    for (int i = foIdx; i < fopCnt - 1; i++)
                        fopStr[i] = fopStr[i + 1];

                    fopCnt--;
                }

                debug2 += "/End";

            }
            catch (Exception ex)
            {
                // Any exception shows the input and the last stage reached, then returns an empty
                // T operand with the exception text in ErrText.
                MessageBox.Show(debug + "\n" + debug2 + "\n\n" + ex.Message, "ParseRawFormula", MessageBoxButtons.OK, MessageBoxIcon.Error);
                FormelOperand ferr = new FormelOperand("", ColDType.T);
                ferr.ErrText = ex.Message;
                return ferr;
            }


            // After the reduction, slot 0 holds the root of the whole expression.
            return fopAry[0];

        }

        /// <summary>
        /// Splits a function's argument text at ';' characters outside brackets. "a;max(b;c);d"
        /// gives a, max(b;c) and d.
        /// </summary>
        public string[] GetFuncArgs(string fArgs)
        {
            string argStr = "";
            int open = 0;

            while (fArgs != "")
            {
                int i;
                for (i = 0; i < fArgs.Length; i++)
                {
                    if (fArgs[i] == '(')
                        open++;
                    if (fArgs[i] == ')')
                        open--;
                    // Depth tracks only brackets. Quotes and braces are not considered here.
                    if ((open == 0) && (fArgs[i] == ';'))
                    {
                        break;
                    }
                }

                if (i < fArgs.Length)
                {
                    argStr += "|" + fArgs.Substring(0, i);
                    fArgs = fArgs.Substring(i + 1);
                }
                else
                {
                    argStr += "|" + fArgs;
                    fArgs = "";
                }
            }

            // The pieces are joined with '|' and split again, which drops empty arguments: "a;;b"
            // gives a and b.
            return argStr.Split(new string[] { "|" }, StringSplitOptions.RemoveEmptyEntries);
        }
   
        /// <summary>
        /// Maps the one-character operators that ParseRawFormula recognises to TermOperator, and
        /// returns none for anything else.
        /// </summary>
        public TermOperator GetTermOperator(string top)
        {
            switch (top)
            {
                case "*":
                    return TermOperator.mult;
                case "/":
                    return TermOperator.div;
                case "+":
                    return TermOperator.plus;
                case "-":
                    return TermOperator.minus;
                case "=":
                    return TermOperator.equal;
                case ">":
                    return TermOperator.gt;
                case "<":
                    return TermOperator.lt;
                default:
                    return TermOperator.none;
            }
        }

        /// <summary>
        /// Each test treats a zero result as "not of this type", so "0" is handled first. The order
        /// is whole number, then decimal, then date, then text.
        /// </summary>
        public ColDType GetLiteralDType(string s)
        {
            if (s == "0") return ColDType.N;

            if (RunContext.String2Int(s) != 0) return ColDType.N;
            if (RunContext.String2Decimal(s) != 0) return ColDType.F;
            if (RunContext.String2DateTime(s) != DateTime.MinValue) return ColDType.D;
            return ColDType.T;
        }

        /// <summary>
        /// Derives a term's data type. Text functions give T, while NOT and comparisons give N.
        /// Equal operand types keep their type, and mixed numbers widen to W if either side is W,
        /// otherwise to F: N+F gives F, F*W gives W.
        /// </summary>
        public ColDType GetTermDType(Term t)
        {
            if ((t.Operator == TermOperator.substr) ||
                (t.Operator == TermOperator.padleft) ||
                (t.Operator == TermOperator.padright) 
            ) return ColDType.T;
            
            if ((t.Operator == TermOperator.not) ||
                (t.Operator == TermOperator.gt)  ||
                (t.Operator == TermOperator.lt)  ||
                (t.Operator == TermOperator.equal) 
            ) return ColDType.N;

            ColDType l = t.LVal.DType;
            ColDType r = t.RVal.DType;

            // The difference of two dates is typed N.
            if ((l == ColDType.D) && (r == ColDType.D) && (t.Operator == TermOperator.minus))
                return ColDType.N;

            if (l == r) return l;

            if (((l == ColDType.N) || (l == ColDType.W) || (l == ColDType.F)) &&
                ((r == ColDType.N) || (r == ColDType.W) || (r == ColDType.F)))
            {
                if ((l == ColDType.W) || (r == ColDType.W))
                    return ColDType.W;
                else
                    if ((l == ColDType.F) || (r == ColDType.F))
                        return ColDType.F;
                    else
                        return ColDType.N;
            }

            // Adding or subtracting a number keeps the D type only when the date is on the left
            // side. N+D falls through to T.
            if ((l == ColDType.D) && (r == ColDType.N) && ((t.Operator == TermOperator.plus) || (t.Operator == TermOperator.minus)))
                return ColDType.D;

            return ColDType.T;
        }

    }
}
