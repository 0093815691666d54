using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace PRILARIX.RK.Data
{
    internal partial class rkData
    {
        // Schlüssel, die ReadDataConfig kennt (USEVORMERKUNGEN liest der Vorlauf)
        private static readonly string[] CfgKeys = ("PCOL DCOL SCOL CCOL INFO HEADERLINE CHECKCOLANZ REMOVECHARS MANUALCOLS INLINECOMMENT AUTORESOLVE DATASEP "
            + "IMPORTDEZIMALTRENNER IGNORECOLS CHECKSUMCOLS KEYWE KEYKNE KEYPE KEYKTO KEYWENAME KEYKNENAME KEYPENAME KEYSI KEYSINAME KEYSITYP KEYSO KEYSONAME "
            + "SOCOLS ALIAS SUBST STANDARDDISPLAY STANDARDDISPLAYCOLSDATASELECTION STANDARDDISPLAYCOLSAUDIT PANEL ENTRY OBJNAME OBJNAMEPL OBJSHORT OBJSHORTPL "
            + "SONAME SONAMEPL KVAL COLNAMEFAZITLANG COLNAMEFAZITKURZ COLNAMEFESTLANG COLNAMEFESTKURZ COLNAMEKLASSIFIZIERUNG COLNAMEUMSETZUNG "
            + "LABELRISIKOEINSTUFUNG LABELRISIKOEINSTUFUNG2 LABELRISIKOEINSTUFUNG3 LABELQS TEXTVORGABE GCOL USEVORMERKUNGEN").Split(' ');

        /// <summary>
        /// Checks one line "key=val" of the data configuration; key is upper case. Returns "" if
        /// the line is fine, otherwise the error text for the parse log.
        /// </summary>
        public string CfgSyntaxCheck(string key, string val)
        {
            if (Array.IndexOf(CfgKeys, key) == -1) return "Unbekannter Schlüssel '" + key + "'";
            string[] f = val.Split('|');
            int min = 0, typ = -1, obj = -1;    // Mindestanzahl Felder, Feld mit Datentyp, Feld mit Objekttyp
            switch (key)
            {
                case "PCOL":
                    if (f.Length != 3) return "PCOL erwartet genau 3 Felder: Name|Typ|Formel";
                    typ = 1; break;
                case "PANEL":
                    if (f.Length != 6) return "PANEL erwartet genau 6 Felder: Objekt|Token|Name|Hinweis|Beschreibung|Icon";
                    break;
                case "DCOL": min = 3; typ = 1; obj = 2; break;      // Name|Typ|Objekt[|Anzeigename|Token|Faktor]
                case "SCOL": min = 3; obj = 2; break;               // Name|Quelle|Objekt[|Anzeigename|Token]
                case "CCOL": min = 4; typ = 2; obj = 3; break;      // Name|Formel|Typ|Objekt[|Anzeigename|Token]
                case "KEYSITYP": min = 3; break;
                case "SUBST": case "STANDARDDISPLAY": case "STANDARDDISPLAYCOLSDATASELECTION": case "STANDARDDISPLAYCOLSAUDIT": min = 2; break;
            }
            if (f.Length < min) return key + " erwartet mindestens " + min + " durch '|' getrennte Felder";
            if (typ != -1 && (f[typ].Length != 1 || "TSNFWD".IndexOf(f[typ]) == -1)) return key + ": unbekannter Datentyp '" + f[typ] + "' (erlaubt: T, S, N, F, W, D)";
            if (obj != -1 && Array.IndexOf(OBJ.Token, f[obj].ToUpper()) == -1) return key + ": unbekannter Objekttyp '" + f[obj] + "' (erlaubt: " + string.Join(", ", OBJ.Token) + ")";
            return "";
        }

        /// <summary>
        /// Type code of the configuration: an unknown code becomes free text (T); CB is never
        /// produced from a code.
        /// </summary>
        public static ColDType GetColDType(string code)
        {
            switch (code)
            {
                case "S": return ColDType.S;
                case "N": return ColDType.N;
                case "F": return ColDType.F;
                case "W": return ColDType.W;
                case "D": return ColDType.D;
                default: return ColDType.T;
            }
        }

        /// <summary>
        /// Object token WE, KNE, PE, KTO or SI (any case) gives 1..5; anything else 0 (RAW).
        /// </summary>
        public static int GetObjTypeByName(string name)
        {
            return Math.Max(0, Array.IndexOf(OBJ.Token, name.ToUpper()));
        }

        public bool IsNumericColDType(ColDType t)
        {
            return t == ColDType.N || t == ColDType.W || t == ColDType.F;
        }

        /// <summary>
        /// Number (1..CfgDataColAnz) of the first configured column of object type objType whose
        /// name matches, ignoring case; objType 0 searches all types. 0 = not found, and
        /// CfgDataCols[0] is the empty column.
        /// </summary>
        public int GetCfgColByName(string name, int objType)
        {
            for (int i = 1; i <= CfgDataColAnz; i++)
                if (string.Compare(CfgDataCols[i].DataColName, name, true) == 0 && (objType == 0 || CfgDataCols[i].ObjType == objType)) return i;
            return 0;
        }

        /// <summary>
        /// Like GetCfgColByName, but matches the column's token exactly.
        /// </summary>
        public int GetCfgColByToken(string token, int objType)
        {
            for (int i = 1; i <= CfgDataColAnz; i++)
                if (CfgDataCols[i].Token == token && (objType == 0 || CfgDataCols[i].ObjType == objType)) return i;
            return 0;
        }

        /// <summary>
        /// Position of a configured column among its object's data columns; 0 for column 0.
        /// </summary>
        public int GetObjColByCfgCol(int cfgColNr)
        {
            return CfgDataCols[cfgColNr].ObjDataColNr;
        }

        /// <summary>
        /// Value of the INFO line of a data configuration file, read like ReadDataConfig does; ""
        /// if the file or the line is missing.
        /// </summary>
        public string GetCfgFileInfo(string cfgFileName)
        {
            string info = "";
            if (File.Exists(cfgFileName))
                foreach (string z in File.ReadAllLines(cfgFileName, Encoding.Default))
                    if (z.StartsWith("INFO=", StringComparison.OrdinalIgnoreCase)) info = z.Substring(5);
            return info;
        }

        /// <summary>
        /// Searches the audit's data files (header line, columns matched by name ignoring case, as
        /// ReadDataFiles_old reads them) for the rows of this object. Their values go into the
        /// object's data columns. Returns the objects one level below that these rows name (and
        /// the SI hanging on a PE "weit" or a KTO "eng") as rows [key, display name, type], or null
        /// if no row holds the object's key.
        /// </summary>
        public string[,] RetrieveObjectData(int objType, int objNr)
        {
            rkObj o = rkObjList[objType][objNr];
            var kids = new List<string[]>();
            bool found = false;
            void Kid(string k, string n, int t)
            {
                if (!kids.Exists(x => x[2] == t.ToString() && string.Compare(x[0], k, true) == 0)) kids.Add(new[] { k, n, t.ToString() });
            }
            foreach (string f in ppList[CurrentPP].DataFiles.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string fn = Path.Combine(Path.Combine(ppList[CurrentPP].Path, DEF.IMPDATAFILEDIR), f);
                if (!File.Exists(fn)) continue;
                string[] lines = File.ReadAllLines(fn, Encoding.Default);
                if (lines.Length == 0) continue;
                string[] head = lines[0].Split(new[] { ImportDataSep }, StringSplitOptions.None);
                int Col(string n) => string.IsNullOrEmpty(n) ? -1 : Array.FindIndex(head, h => string.Compare(h, n, true) == 0);
                int key = Col(objKeyColName[objType]);
                int ct = objType + 1, cKey = ct < OBJ.SI ? Col(objKeyColName[ct]) : -1, cName = ct < OBJ.SI ? Col(objNameColName[ct]) : -1;
                int sKey = Col(objKeyColName[OBJ.SI]), sName = Col(objNameColName[OBJ.SI]), sTyp = Col(siTypColName);
                int sRef = objType == OBJ.PE ? Col(siTypColNameWeit) : objType == OBJ.KTO ? Col(siTypColNameEng) : -1;
                int[] map = new int[objDataColAnz[objType] + 1];
                for (int c = 1; c < map.Length; c++) map[c] = Col(CfgDataCols[objDataCols[objType, c]].DataColName);
                for (int r = 1; r < lines.Length; r++)
                {
                    string[] v = lines[r].Split(new[] { ImportDataSep }, StringSplitOptions.None);
                    if (v.Length != head.Length) continue;
                    if (key != -1 && string.Compare(v[key], o.Name, true) == 0)
                    {
                        found = true;
                        for (int c = 1; c < map.Length; c++) if (map[c] != -1) o.Data[c] = v[map[c]];
                        if (cKey != -1 && v[cKey] != "") Kid(v[cKey], cName == -1 ? v[cKey] : v[cName], ct);
                    }
                    if (sRef != -1 && sKey != -1 && sTyp != -1 && v[sKey] != "" && string.Compare(v[sRef], o.Name, true) == 0 && (v[sTyp] == siTypKeyWeit) == (objType == OBJ.PE))
                        Kid(v[sKey], sName == -1 ? v[sKey] : v[sName], OBJ.SI);
                }
            }
            if (!found) return null;
            string[,] list = new string[kids.Count, 3];
            for (int i = 0; i < kids.Count; i++) for (int j = 0; j < 3; j++) list[i, j] = kids[i][j];
            return list;
        }

        /// <summary>
        /// Rebuilds the catalogue of engagement report components (AppCfg.ERepComponentList,
        /// 0-based) for the current audit, as EReports reads them: "BTEXT#n" text topic n (0-based,
        /// as the Audit text buttons), "CHK#n" checklist topic n, "IRB#phrase" report block.
        /// </summary>
        public void GenERepComponentList()
        {
            var l = new List<EngagementReportComponent>();
            string[] bt = (ppList[CurrentPP].SettingsList[DEF.PSET_CHKTXT] ?? "").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < bt.Length; i++) l.Add(new EngagementReportComponent("BTEXT#" + i, "Text: " + bt[i].Split('|')[0]));
            for (int i = 1; i <= ChkTopicAnz; i++) l.Add(new EngagementReportComponent("CHK#" + i, "Checkliste: " + ChkTopicList[i]));
            for (int i = 1; i <= IRBAnz; i++) l.Add(new EngagementReportComponent("IRB#" + IRBList[i].Phrase, "Baustein: " + IRBList[i].Desc));
            AppConfig.AppCfg.ERepComponentList = l.ToArray();
            AppConfig.AppCfg.ERepComponentAnz = l.Count;
        }
    }
}
