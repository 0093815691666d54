/*
 * Saves and loads per-engagement findings files in the project's "Feststellungen" folder. Both
 * writers build a sectioned text of engagement fields, report texts and checklist answers, append
 * a hash line, optionally encrypt the result behind a "[Crypt001]" header, and write it through a
 * temporary file. SaveChkDataV1 writes version 1; SaveChkData writes version 3, which adds
 * per-object answers, collateral assignments and an optional change log. LoadChkData resets every
 * engagement to presets, parses each file it finds (versions 0 to 3) and checks the project number
 * and hash. It then lets the user keep flawed files, which SaveChkData rewrites, or discard their
 * contents.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace PRILARIX.RK.Data
{
    internal partial class rkData
    {
        /// <summary>
        /// Writes the version 1 layout for engagement weNr. Each checklist item gets exactly one
        /// answer line, taken from the engagement's own chkListAns and keyed by the item hash
        /// alone. The line has seven pipe-separated fields: memory marker, jni, finding,
        /// conclusion, classification, implementation and data. This layout has no QS, no second or
        /// third risk class, no object names, no user flag and no collateral section.
        /// </summary>
        public void SaveChkDataV1(int weNr)
        {
            // This is the findings folder under the current project's path. It is created on
            // demand; if creation fails, a message is shown and the method returns before anything
            // is written.
            String FessVz = System.IO.Path.Combine(rkDaten.ppList[rkDaten.CurrentPP].Path, "Feststellungen");

            if (!Directory.Exists(FessVz))
            {
                try { Directory.CreateDirectory(FessVz); }
                catch
                {
                    MessageBox.Show("Verzeichnis '" + FessVz + "' konnte nicht angelegt werden.", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }

            // The temporary file and the final file share the base name returned by GetFileNameWE
            // in mode 0 and differ only in extension.
            String BaseName = GetFileNameWE(weNr, 0);

            String FileName  = BaseName + ".dat";
            String TempFile  = BaseName + ".tmp";

            String pfad = System.IO.Path.Combine(FessVz, TempFile);
            String TargetFile = System.IO.Path.Combine(FessVz, FileName);

            StringBuilder sb = new StringBuilder();

            // Lines before the first section header end up in block 0 on load. There, Nr is
            // compared with the current project number and Ver selects the parser for the answer
            // lines.
            sb.AppendLine("Nr=" + ppList[CurrentPP].Nr);            // PrüfProjekt
            sb.AppendLine("Ver=1"); // Format für Feststellungs-Datei

            sb.AppendLine("[Engagement]");
            sb.AppendLine("lfdNr=" + rkWEList[weNr].lfdNr);
            sb.AppendLine("DatumEP=" + rkWEList[weNr].DatumEP);
            sb.AppendLine("DatumWVL=" + rkWEList[weNr].WVL);
            sb.AppendLine("ZPrüfer=" + rkWEList[weNr].ZAuditor);
            sb.AppendLine("ZustSachB=" + rkWEList[weNr].ZustSachB);
            sb.AppendLine("Risikoklasse=" + rkWEList[weNr].RisikoKlasse.ToString());

            sb.AppendLine("[Berichtstexte]");

            // Setting 5 of the project lists the report texts as semicolon-separated entries, and
            // only the part before a first '|' is used as the key. RemoveEmptyEntries drops empty
            // entries, so i counts only real names and lines up with the BText array the loader
            // builds from the same setting. For example, "A|x;;B" gives keys A at index 0 and B at
            // index 1.
            String CfgLine = "";
            if (ppList[CurrentPP].SettingsList[5] != null) CfgLine = ppList[CurrentPP].SettingsList[5];
            String[] an = CfgLine.Split(new Char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < an.Length; i++)
            {
                String Berichtstextname = an[i];
                int pos = Berichtstextname.IndexOf("|");
                if (pos != -1) Berichtstextname = an[i].Substring(0, pos);
                // A null text is stored back as an empty string before writing. CRLF and lone LF
                // both become '|' so each text stays on one line; the loader turns '|' back into
                // CRLF.
                if (rkWEList[weNr].BText[i] == null) rkWEList[weNr].BText[i] = "";
                sb.AppendLine(Berichtstextname + "=" + rkWEList[weNr].BText[i].Replace("\r\n", "|").Replace('\n', '|'));
            }

            sb.AppendLine("[Checkliste]");
            for (int ln = 1; ln <= ChkItemAnz; ln++)
            {
                // The key is the item's topic and text joined by '|' and hashed. ToString("X")
                // drops leading zeros, so PadLeft restores 8 characters: 0x1A2B becomes
                // "00001A2B". The loader rebuilds the same key, which lets it find the item even
                // when its position has changed.
                CfgLine = ChkTopicList[ChkItemList[ln].TopicNr] + "|" + ChkItemList[ln].Text;
                String s = Context.RunContext.GetHashCode32(CfgLine).ToString("X").PadLeft(8, '0');

                // Fields are joined with '|', and booleans are written as 1 or 0. The free-text
                // Data comes last, with its line breaks turned into '|'. That is why the loader
                // splits with a field limit: the last part keeps every remaining pipe.
                CfgLine = s + "=" + (rkWEList[weNr].chkListAns[ln].MemoryMarker ? 1 : 0) + "|";
                CfgLine += rkWEList[weNr].chkListAns[ln].jni.ToString() + "|";
                CfgLine += (rkWEList[weNr].chkListAns[ln].Feststellung ? 1 : 0).ToString() + "|";
                CfgLine += (rkWEList[weNr].chkListAns[ln].Fazit ? 1 : 0).ToString() + "|";

                CfgLine += rkWEList[weNr].chkListAns[ln].Klassifizierung + "|";
                CfgLine += rkWEList[weNr].chkListAns[ln].Umsetzung + "|";
                CfgLine += rkWEList[weNr].chkListAns[ln].Data.Replace("\r", "").Replace("\n", "|");

                // Data2 is appended behind the "<(o)>" marker only when it is non-empty; the
                // loader reads a missing marker as an empty Data2.
                if (rkWEList[weNr].chkListAns[ln].Data2 != "") CfgLine = CfgLine + "<(o)>" + rkWEList[weNr].chkListAns[ln].Data2.Replace("\r", "").Replace("\n", "|");

                sb.AppendLine(CfgLine);
            }

            // The hash covers the whole text up to the last AppendLine. Appending NewLine and then
            // "<hash>" leaves one empty line before the hash line. The loader skips empty lines
            // and the hash line when it recomputes, so both sides hash identical text. The hash is
            // not zero-padded here, and the loader compares it unpadded as well.
            String Content = sb.ToString();
            int pcrc = Context.RunContext.GetHashCode32(Content);
            String crc = pcrc.ToString("X");

            Content += Environment.NewLine + "<" + crc + ">";

            // In crypt mode the file is the plain header line followed by the encrypted bytes; the
            // loader recognises that first line and drops exactly the header's 12 bytes before
            // decrypting. Otherwise the text is written in the system default encoding, which the
            // loader also reads with.
            if (Context.RunContext.CryptMode)
            {
                byte[] keyb = System.Text.Encoding.Default.GetBytes("[Crypt001]\r\n");
                byte[] enc  = Context.RunContext.Encrypt(Content);
                byte[] RetBytes = new byte[keyb.Length + enc.Length];
                Buffer.BlockCopy(keyb, 0, RetBytes, 0, keyb.Length);
                Buffer.BlockCopy(enc, 0, RetBytes, keyb.Length, enc.Length);
                File.WriteAllBytes(pfad, RetBytes);
            }
            else
            {
                File.WriteAllText(pfad, Content, Encoding.Default);
            }

            // Writing the .tmp first and only then copying it over the .dat means an exception
            // during writing leaves the previous .dat in place. A failure to delete the temporary
            // file is ignored.
            File.Copy(pfad, TargetFile, true);

            try { File.Delete(pfad); } catch { }
        }

        /// <summary>
        /// Writes the version 3 layout for engagement weNr. Compared with SaveChkDataV1 it adds QS
        /// and two more risk classes. Each answer line is written per object returned by
        /// GetSiblingList, keyed "hash/objectname", with UserFlag as an extra field. It also writes
        /// the collateral assignment section. LoadChkData calls this method to rewrite files the
        /// user accepted despite errors.
        /// </summary>
        public void SaveChkData(int weNr)
        {
            String FessVz = System.IO.Path.Combine(rkDaten.ppList[rkDaten.CurrentPP].Path, "Feststellungen");

            if (!Directory.Exists(FessVz))
            {
                try { Directory.CreateDirectory(FessVz); }
                catch
                {
                    MessageBox.Show("Verzeichnis '" + FessVz + "' konnte nicht angelegt werden.", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }

            // Show hourglass cursor
            Context.RunContext.MDIMain.Cursor = Cursors.WaitCursor;

            // The wait cursor is set only after the folder check, so the early return above never
            // leaves it showing; the method resets it at its very end.
            String BaseName = GetFileNameWE(weNr, 0);

            String FileName  = BaseName + ".dat";
            String TempFile  = BaseName + ".tmp";

            String pfad = System.IO.Path.Combine(FessVz, TempFile);
            String TargetFile = System.IO.Path.Combine(FessVz, FileName);

            StringBuilder sb = new StringBuilder();

            sb.AppendLine("Nr=" + ppList[CurrentPP].Nr);            // PrüfProjekt
            sb.AppendLine("Ver=3"); // Format für Feststellungs-Datei

            sb.AppendLine("[Engagement]");
            sb.AppendLine("lfdNr=" + rkWEList[weNr].lfdNr);
            sb.AppendLine("DatumEP=" + rkWEList[weNr].DatumEP);
            sb.AppendLine("DatumWVL=" + rkWEList[weNr].WVL);
            sb.AppendLine("ZPrüfer=" + rkWEList[weNr].ZAuditor);
            sb.AppendLine("ZustSachB=" + rkWEList[weNr].ZustSachB);
            sb.AppendLine("QS=" + rkWEList[weNr].QS);
            sb.AppendLine("Risikoklasse=" + rkWEList[weNr].RisikoKlasse.ToString());
            sb.AppendLine("Risikoklasse2=" + rkWEList[weNr].RisikoKlasse2.ToString());
            sb.AppendLine("Risikoklasse3=" + rkWEList[weNr].RisikoKlasse3.ToString());

            sb.AppendLine("[Berichtstexte]");

            String CfgLine = "";
            if (ppList[CurrentPP].SettingsList[5] != null) CfgLine = ppList[CurrentPP].SettingsList[5];
            String[] an = CfgLine.Split(new Char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < an.Length; i++)
            {
                String Berichtstextname = an[i];
                int pos = Berichtstextname.IndexOf("|");
                if (pos != -1) Berichtstextname = an[i].Substring(0, pos);
                if (rkWEList[weNr].BText[i] == null) rkWEList[weNr].BText[i] = "";
                sb.AppendLine(Berichtstextname + "=" + rkWEList[weNr].BText[i].Replace("\r\n", "|").Replace('\n', '|'));
            }

            sb.AppendLine("[Checkliste]");
            for (int ln = 1; ln <= ChkItemAnz; ln++)
            {
                CfgLine = ChkTopicList[ChkItemList[ln].TopicNr] + "|" + ChkItemList[ln].Text;
                String s = Context.RunContext.GetHashCode32(CfgLine).ToString("X").PadLeft(8, '0');

                // One answer line is written for each object number GetSiblingList returns for
                // this engagement and the item's object type. An item with no such objects
                // therefore writes no line, and an item with three writes three lines sharing one
                // hash.
                int[] SiblingList = GetSiblingList(1, weNr, ChkItemList[ln].ObjType);
                for (int i = 0; i < SiblingList.Length; i++)
                {
                    CheckListAnswer ans = rkObjList[ChkItemList[ln].ObjType][SiblingList[i]].chkListAns[ln];

                    // The object's Name after '/' lets the loader find the object again with
                    // GetObjByName. Answers here are read from that object's own chkListAns, not
                    // from the engagement's.
                    CfgLine = s + "/" + rkObjList[ChkItemList[ln].ObjType][SiblingList[i]].Name + "=" + (ans.MemoryMarker ? 1 : 0) + "|";
                    CfgLine += ans.jni.ToString() + "|";
                    CfgLine += (ans.Feststellung ? 1 : 0) + "|";
                    CfgLine += (ans.Fazit ? 1 : 0).ToString() + "|";
                    // UserFlag sits between conclusion and classification, giving eight fields in
                    // all; the loader's version 3 branch expects exactly this order.
                    CfgLine += (ans.UserFlag ? 1 : 0) + "|";
                    CfgLine += ans.Klassifizierung + "|";
                    CfgLine += ans.Umsetzung + "|";
                    CfgLine += ans.Data.Replace("\r", "").Replace("\n", "|");

                    if (ans.Data2 != "") CfgLine = CfgLine + "<(o)>" + ans.Data2.Replace("\r", "").Replace("\n", "|");
                    sb.AppendLine(CfgLine);
                }
            }

            // Each assignment line holds the name of the type 4 object given by ObjNrKto and the
            // name of the type 5 object given by ObjNrSi, followed by SiTypeNr, ValueBew and
            // ValueIA. The loop is 1-based up to SiZuordAnz. These lines contain no '=', so the
            // loader takes them whole.
            sb.AppendLine("[Sicherheitenzuordnungen]");
            if (rkWEList[weNr].SiZuordList != null)
            {
                for (int i = 1; i <= rkWEList[weNr].SiZuordAnz; i++)
                {
                    String l1 = rkObjList[4][rkWEList[weNr].SiZuordList[i].ObjNrKto].Name;
                    String l2 = rkObjList[5][rkWEList[weNr].SiZuordList[i].ObjNrSi].Name;
                    sb.AppendLine(l1 + "|" + l2 + "|" + rkWEList[weNr].SiZuordList[i].SiTypeNr.ToString() + "|" + rkWEList[weNr].SiZuordList[i].ValueBew.ToString() + "|" + rkWEList[weNr].SiZuordList[i].ValueIA.ToString());
                }
            }

            String Content = sb.ToString();
            int pcrc = Context.RunContext.GetHashCode32(Content);
            String crc = pcrc.ToString("X");

            Content += Environment.NewLine + "<" + crc + ">";

            if (Context.RunContext.CryptMode)
            {
                byte[] keyb = System.Text.Encoding.Default.GetBytes("[Crypt001]\r\n");
                byte[] enc  = Context.RunContext.Encrypt(Content);
                byte[] RetBytes = new byte[keyb.Length + enc.Length];
                Buffer.BlockCopy(keyb, 0, RetBytes, 0, keyb.Length);
                Buffer.BlockCopy(enc, 0, RetBytes, keyb.Length, enc.Length);
                File.WriteAllBytes(pfad, RetBytes);
            }
            else
            {
                File.WriteAllText(pfad, Content, Encoding.Default);
            }

            File.Copy(pfad, TargetFile, true);

            try { File.Delete(pfad); } catch { }

            // The change log runs only when the ChgLog user setting does not start with "0", and
            // "0" is the default. It appends one line to Edit{PP}.log in the log folder and copies
            // the .dat just written into EditLogData under the project folder's name.
            String cmd = AppConfig.AppCfg.GetSingleEntry("UserSettings", "ChgLog", false, false, false, "0");
            if (!cmd.StartsWith("0"))
            {
                String PPName = Path.GetFileName(rkDaten.ppList[rkDaten.CurrentPP].Path);
                // Pfad EditLogData\PPName ggf. anlegen
                String EditLogPfad = Path.Combine(Path.Combine(Context.RunContext.LogVz, "EditLogData"), PPName);
                Context.RunContext.EnsureDirExists(EditLogPfad, false);
                String EditLogDatei = Path.Combine(Context.RunContext.LogVz, "Edit{PP}.log".Replace("{PP}", PPName));

                DateTime dt = DateTime.Now;
                // The copy's name is year, month, day, hour, minute and second without zero
                // padding, followed by the user ID and the mode 2 file name, joined by '_'. Two
                // saves within the same second produce the same name, and the second copy
                // overwrites the first.
                String Zeitstempel = dt.Year.ToString() + "-" + dt.Month.ToString() + "-" + dt.Day.ToString() + "-" + dt.Hour.ToString() + "-" + dt.Minute.ToString() + "-" + dt.Second.ToString() + "_" +
                                     AppConfig.AppCfg.AppUserList[AppConfig.AppCfg.CurrentUserNr].UserID + "_" + GetFileNameWE(weNr, 2);

                // The log line holds the current time, user ID, user name, and the engagement's
                // name and display name, separated by '|'.
                String EditLogZeile = dt.ToString() + "|" + AppConfig.AppCfg.AppUserList[AppConfig.AppCfg.CurrentUserNr].UserID + "|" + AppConfig.AppCfg.AppUserList[AppConfig.AppCfg.CurrentUserNr].Name + "|" + rkDaten.rkObjList[1][weNr].Name + "|" + rkDaten.rkObjList[1][weNr].DisplayName + Environment.NewLine;

                // The log append and the backup copy each report their own failure in a separate
                // message. Neither failure stops the other step or undoes the save.
                try { File.AppendAllText(EditLogDatei, EditLogZeile, Encoding.Default); }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "EditLog schreiben", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                // Backup Feststellungsdatei in EditLogVz
                try { File.Copy(TargetFile, Path.Combine(EditLogPfad, Zeitstempel), true); }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "EditLog Daten kopieren", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            // End hourglass cursor
            Context.RunContext.MDIMain.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Reloads findings for every engagement from 1 to rkObjAnz[1] out of the findings folder.
        /// Each engagement is first reset to its presets, so an engagement without a file keeps
        /// preset conclusions and report texts. Errors are collected per engagement and presented
        /// together in one question at the end.
        /// </summary>
        public void LoadChkData()
        {
            String FessVz = System.IO.Path.Combine(rkDaten.ppList[rkDaten.CurrentPP].Path, "Feststellungen");
            // Without the folder, nothing is reset or read, and the data in memory stays as it is.
            if (!Directory.Exists(FessVz)) return;

            // Show hourglass cursor
            Context.RunContext.MDIMain.Cursor = Cursors.WaitCursor;

            // Index 0 stays unused, matching the 1-based checklist. LegacyTopic holds the key the
            // writers use, the hash of topic|text. LegacyText holds the hash of the item text
            // alone, so lines keyed that way can still be matched.
            String[] LegacyTopic = new String[ChkItemAnz + 1];
            String[] LegacyText  = new String[ChkItemAnz + 1];

            for (int ln = 1; ln <= ChkItemAnz; ln++)
            {
                String s = ChkTopicList[ChkItemList[ln].TopicNr] + "|" + ChkItemList[ln].Text;
                LegacyTopic[ln] = Context.RunContext.GetHashCode32(s).ToString("X").PadLeft(8, '0');
                LegacyText[ln]  = Context.RunContext.GetHashCode32(ChkItemList[ln].Text).ToString("X").PadLeft(8, '0');
            }

            // This is the same list of report-text names the writers use. Entries are cut at the
            // first '|' here, so an[j] is the bare key compared in the Berichtstexte block.
            String CfgLine = "";
            if (ppList[CurrentPP].SettingsList[5] != null) CfgLine = ppList[CurrentPP].SettingsList[5];
            String[] an = CfgLine.Split(new Char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < an.Length; i++)
            {
                int pos = an[i].IndexOf("|");
                if (pos != -1) an[i] = an[i].Substring(0, pos);
            }

            // Engagement-Datei einlesen und alle Checklisten-Eintragungen entsprechend setzen
            String[] arrNr   = new String[rkObjAnz[1] + 1];     // ProjektNr
            // These per-engagement results are 1-based. arrVer stays 0 when a file has no Ver
            // line, which selects the version 0 parser.
            int[]    arrVer  = new int[rkObjAnz[1] + 1];        // Version
            String[] arrCrc  = new String[rkObjAnz[1] + 1];     // CRC aus der Datei
            String[] arrCrcC = new String[rkObjAnz[1] + 1];     // CRC berechnet
            String[] arrErrM = new String[rkObjAnz[1] + 1];     // Fehlertextmeldung

            for (int we = 1; we <= rkObjAnz[1]; we++)
            {
                // Before reading, the collateral count is reset to zero and the conclusion is set
                // on every object answer whose item has FazitPreset.
                rkWEList[we].SiZuordAnz = 0;

                for (int ln = 1; ln <= ChkItemAnz; ln++)
                    if (ChkItemList[ln].FazitPreset == true)
                    {
                        int[] SiblingList = rkDaten.GetSiblingList(1, we, rkDaten.ChkItemList[ln].ObjType);
                        for (int i = 0; i < SiblingList.Length; i++) rkObjList[ChkItemList[ln].ObjType][SiblingList[i]].chkListAns[ln].Fazit = true;
                    }

                arrCrc[we]  = "";
                arrCrcC[we] = "";
                arrErrM[we] = "";

                // Each text starts as empty RTF, is replaced by a non-empty preset (with '|'
                // turned into CRLF), and is then replaced by a non-empty standard text, so the
                // standard text wins when both exist.
                rkWEList[we].BText = new String[an.Length];
                for (int j = 0; j < an.Length; j++) rkWEList[we].BText[j] = Context.RunContext.text2rtf("");
                for (int j = 0; j < an.Length; j++)
                {
                    String stp = AppConfig.AppCfg.GetBTextPreset(an[j]).Replace("|", "\r\n");
                    if (!String.IsNullOrEmpty(stp)) rkWEList[we].BText[j] = stp;

                    String stdTxt = AppConfig.AppCfg.GetBTextStdTxt(an[j]);
                    if (!String.IsNullOrEmpty(stdTxt)) rkWEList[we].BText[j] = stdTxt;
                }


                // The file name comes from GetFileNameWE in mode 2. A missing file leaves the
                // engagement at its presets with no error recorded.
                String PlainFile = rkDaten.GetFileNameWE(we, 2);
                String FullPath = System.IO.Path.Combine(FessVz, PlainFile);
                if (File.Exists(FullPath))
                {
                    String[] FileContentArr = File.ReadAllLines(FullPath, Encoding.Default);
                    // An encrypted file is detected by its first text line. The file is then read
                    // again as bytes and the first 12 bytes are dropped: "[Crypt001]" is 10
                    // characters plus CR and LF, matching the header the writers put in front.
                    if (FileContentArr.Length > 0) if (FileContentArr[0] == "[Crypt001]")
                        {
                            byte[] buerg = File.ReadAllBytes(FullPath);
                            byte[] bu2   = new byte[buerg.Length - 12];
                            Buffer.BlockCopy(buerg, 12, bu2, 0, bu2.Length);
                            // Verschlüsselte Datei entschlüsseln und in Zeilen aufteilen
                            FileContentArr = Context.RunContext.Decrypt(bu2).Split(new String[] { Environment.NewLine }, StringSplitOptions.None);
                            // new char[1] holds a single '\0', so trailing null characters are
                            // trimmed from the last line.
                            FileContentArr[FileContentArr.Length - 1] = FileContentArr[FileContentArr.Length - 1].TrimEnd(new char[1]);
                        }

                    // BlockNr tracks the current section: 0 before any header or after an unknown
                    // one, then 1 Engagement, 2 Berichtstexte, 3 Checkliste and 4
                    // Sicherheitenzuordnungen. ChkBlockIndex is the line index of the Checkliste
                    // header and is used to guess item numbers from line offsets.
                    int BlockNr = 0;
                    int ChkBlockIndex = -1;
                    for (int i = 0; i < FileContentArr.Length; i++)
                    {
                        //*** Eine Zeile mit Start- und Endescape-Zeichen ist der letzte CRC
                        if (FileContentArr[i].StartsWith("<") && FileContentArr[i].EndsWith(">"))
                        {
                            // The stored hash is kept without the angle brackets. If several lines
                            // are enclosed in angle brackets, the last one sets both the stored
                            // and the recomputed value.
                            arrCrc[we] = FileContentArr[i].Trim(new char[] { '<', '>' });

                            // CRC-Prüfung: Alle Zeilen addieren, ohne Leerzeilen und ohne die CRC-Zeile
                            StringBuilder sb = new StringBuilder();
                            // This rebuilds exactly the text the writer hashed, because the
                            // writer's only empty line is the one before the hash line. The hash
                            // line itself then also reaches the key/value parsing below, where it
                            // matches nothing.
                            for (int j = 0; j < FileContentArr.Length; j++)
                                if (FileContentArr[j] != "" && j != i)
                                    sb.AppendLine(FileContentArr[j]);

                            String Content = sb.ToString();

                            arrCrcC[we] = Context.RunContext.GetHashCode32(Content).ToString("X");
                        }

                        if (FileContentArr[i].StartsWith("[") && FileContentArr[i].EndsWith("]"))
                        {
                            // Header names are compared in upper case, so their case in the file
                            // does not matter.
                            switch (FileContentArr[i].ToUpper())
                            {
                                case "[ENGAGEMENT]":
                                    BlockNr = 1;
                                    break;
                                case "[BERICHTSTEXTE]":
                                    BlockNr = 2;
                                    break;
                                case "[CHECKLISTE]":
                                    BlockNr = 3;
                                    ChkBlockIndex = i;
                                    break;
                                case "[SICHERHEITENZUORDNUNGEN]":
                                    BlockNr = 4;
                                    break;
                                default:
                                    BlockNr = 0;
                                    break;
                            }
                        }
                        else
                        {
                            // Lines are split at the first '=' only, so a value may itself contain
                            // '='. A line without '=' keeps its whole text in pL with an empty pR;
                            // only the collateral block uses such lines.
                            int p = FileContentArr[i].IndexOf('=');
                            String pL = FileContentArr[i];
                            String pR = "";
                            if (p != -1)
                            {
                                pL = FileContentArr[i].Substring(0, p);
                                pR = FileContentArr[i].Substring(p + 1);
                            }

                            if (BlockNr == 0 && p != -1)
                                if (pL.ToUpper() == "NR") arrNr[we] = pR;

                            if (BlockNr == 0 && p != -1)
                                if (pL.ToUpper() == "VER") arrVer[we] = Context.RunContext.String2Int(pR);

                            if (BlockNr == 1 && p != -1)
                            {
                                // Keys are matched in upper case, and unknown keys are ignored.
                                // Keys absent from older files, such as QS and Risikoklasse2/3,
                                // leave whatever value the engagement already had.
                                switch (pL.ToUpper())
                                {
                                    case "LFDNR":
                                        rkWEList[we].lfdNr = pR;
                                        break;

                                    case "DATUMEP":
                                        rkWEList[we].DatumEP = pR;
                                        break;

                                    case "DATUMWVL":
                                        rkWEList[we].WVL = pR;
                                        break;

                                    case "RISIKOKLASSE":
                                        rkWEList[we].RisikoKlasse = Context.RunContext.String2Int(pR);
                                        break;

                                    case "RISIKOKLASSE2":
                                        rkWEList[we].RisikoKlasse2 = Context.RunContext.String2Int(pR);
                                        break;

                                    case "RISIKOKLASSE3":
                                        rkWEList[we].RisikoKlasse3 = Context.RunContext.String2Int(pR);
                                        break;

                                    case "ZUSTSACHB":
                                        rkWEList[we].ZustSachB = pR;
                                        break;

                                    case "QS":
                                        rkWEList[we].QS = pR;
                                        break;

                                    case "ZPRÜFER":
                                        rkWEList[we].ZAuditor = pR;
                                        break;

                                    default:
                                        break;
                                }
                            }

                            if (BlockNr == 2 && p != -1)
                            {
                                // Names are matched case-insensitively against the configured
                                // names, and a name missing from setting 5 is dropped. Stored '|'
                                // become CRLF, and plain text is converted to RTF.
                                for (int j = 0; j < an.Length; j++)
                                    if (String.Compare(an[j], pL, true) == 0)
                                    {
                                        rkWEList[we].BText[j] = pR.Replace("|", "\r\n");
                                        if (!Context.RunContext.IsRTF(rkWEList[we].BText[j]))
                                            rkWEList[we].BText[j] = Context.RunContext.text2rtf(rkWEList[we].BText[j]);

                                        // Falls Text nach der Umwandlung leer (z.B. nur <cr> enthielt) wird wieder der Preset eingesetzt
                                        if (Context.RunContext.rtf2text(rkWEList[we].BText[j]) == "")
                                        {
                                            // The fallback preset is looked up by the name as it
                                            // appears in the file.
                                            rkWEList[we].BText[j] = AppConfig.AppCfg.GetBTextPreset(pL).Replace("|", "\r\n");

                                            if (!Context.RunContext.IsRTF(rkWEList[we].BText[j]))
                                                rkWEList[we].BText[j] = Context.RunContext.text2rtf(rkWEList[we].BText[j]);
                                        }
                                    }
                            }

                            if (BlockNr == 3 && p != -1)
                            {
                                // Keys from SaveChkData have the form "hash/objectname". Keys
                                // without '/' leave SiblingObj empty.
                                String topic = pL;
                                String SiblingObj = "";

                                p = pL.IndexOf('/');
                                if (p != -1)
                                {
                                    topic = pL.Substring(0, p);
                                    SiblingObj = pL.Substring(p + 1);
                                }

                                String data = pR;
                                // The item is found in three steps. First comes the item whose
                                // number equals the line's offset from the Checkliste header
                                // (offset 3 tries item 3). Next is any item with a matching
                                // topic|text hash, then any item with a matching text-only hash.
                                // The search loops do not stop at a hit, so with duplicate hashes
                                // the last item wins. A result of 0 skips the line. With several
                                // object lines per item the offsets drift, so later lines depend
                                // on the searches.
                                int ChkItemNr = 0;

                                // Assumption: All topics are in order, so the line number in the file is equal to the line index of the topic
                                if (i - ChkBlockIndex < LegacyTopic.Length && topic == LegacyTopic[i - ChkBlockIndex]) ChkItemNr = i - ChkBlockIndex;

                                // Suchschleife über Thema und Text
                                if (ChkItemNr == 0) for (int l = 1; l <= ChkItemAnz; l++) if (topic == LegacyTopic[l]) ChkItemNr = l;

                                // Suchschleife nur über den Text
                                if (ChkItemNr == 0) for (int l = 1; l <= ChkItemAnz; l++) if (topic == LegacyText[l]) ChkItemNr = l;

                                if (ChkItemNr != 0)
                                {
                                    CheckListAnswer ans;
                                    String[] parts;
                                    int SiblingObjNr = 0;

                                    // The parser is chosen by the file's Ver value. Versions 0 and
                                    // 1 write into the engagement object's own answers. Versions 2
                                    // and 3 look up the named object within the item's object type
                                    // and skip the line when GetObjByName returns 0.
                                    switch (arrVer[we])
                                    {
                                        case 0:
                                            ans = rkObjList[1][we].chkListAns[ChkItemNr];
                                            // A split with a count keeps every further '|' in the
                                            // last part, which is the Data text with its encoded
                                            // line breaks. For example, "1|0|1|A|B|x|y" gives six
                                            // parts with "x|y" last, restored to "x\ny". A line
                                            // with fewer fields is ignored.
                                            parts = data.Split(new String[] { "|" }, 6, StringSplitOptions.None);
                                            if (parts.Length == 6)
                                            {
                                                ans.jni                 = Context.RunContext.String2Int(parts[0]);
                                                ans.Feststellung        = parts[1] == "1";
                                                ans.Fazit               = parts[2] == "1";
                                                ans.Klassifizierung     = parts[3];
                                                ans.Umsetzung           = parts[4];
                                                // Data2 is whatever follows the first "<(o)>";
                                                // without that marker Data2 becomes empty.
                                                String[] temp           = parts[5].Split(new String[] { "<(o)>" }, 2, StringSplitOptions.None);
                                                ans.Data                = temp[0].Replace("|", "\n");
                                                ans.Data2               = (temp.Length > 1) ? temp[1].Replace("|", "\n") : "";
                                            }
                                            break;

                                        case 1:
                                            ans = rkObjList[1][we].chkListAns[ChkItemNr];
                                            // Version 1 puts the memory marker in front, giving
                                            // seven fields.
                                            parts = data.Split(new String[] { "|" }, 7, StringSplitOptions.None);
                                            if (parts.Length == 7)
                                            {
                                                ans.MemoryMarker        = parts[0] == "1";
                                                ans.jni                 = Context.RunContext.String2Int(parts[1]);
                                                ans.Feststellung        = parts[2] == "1";
                                                ans.Fazit               = parts[3] == "1";
                                                ans.Klassifizierung     = parts[4];
                                                ans.Umsetzung           = parts[5];
                                                String[] temp           = parts[6].Split(new String[] { "<(o)>" }, 2, StringSplitOptions.None);
                                                ans.Data                = temp[0].Replace("|", "\n");
                                                ans.Data2               = (temp.Length > 1) ? temp[1].Replace("|", "\n") : "";
                                            }
                                            break;

                                        case 2:
                                            // Version 2 has the same seven fields as version 1 but
                                            // stores them on the named object.
                                            SiblingObjNr = GetObjByName(ChkItemList[ChkItemNr].ObjType, SiblingObj);
                                            if (SiblingObjNr != 0)
                                            {
                                                ans = rkObjList[ChkItemList[ChkItemNr].ObjType][SiblingObjNr].chkListAns[ChkItemNr];
                                                parts = data.Split(new String[] { "|" }, 7, StringSplitOptions.None);
                                                if (parts.Length == 7)
                                                {
                                                    ans.MemoryMarker = parts[0] == "1";
                                                    ans.jni = Context.RunContext.String2Int(parts[1]);
                                                    ans.Feststellung = parts[2] == "1";
                                                    ans.Fazit = parts[3] == "1";
                                                    ans.Klassifizierung = parts[4];
                                                    ans.Umsetzung = parts[5];
                                                    String[] temp = parts[6].Split(new String[] { "<(o)>" }, 2, StringSplitOptions.None);
                                                    ans.Data = temp[0].Replace("|", "\n");
                                                    ans.Data2 = (temp.Length > 1) ? temp[1].Replace("|", "\n") : "";
                                                }
                                            }
                                            break;

                                        case 3:
                                            SiblingObjNr = GetObjByName(ChkItemList[ChkItemNr].ObjType, SiblingObj);
                                            if (SiblingObjNr != 0)
                                            {
                                                ans = rkObjList[ChkItemList[ChkItemNr].ObjType][SiblingObjNr].chkListAns[ChkItemNr];
                                                // Version 3 adds UserFlag as the fifth field, eight
                                                // in all, in the order SaveChkData writes.
                                                parts = data.Split(new String[] { "|" }, 8, StringSplitOptions.None);
                                                if (parts.Length == 8)
                                                {
                                                    ans.MemoryMarker = parts[0] == "1";
                                                    ans.jni = Context.RunContext.String2Int(parts[1]);
                                                    ans.Feststellung = parts[2] == "1";
                                                    ans.Fazit = parts[3] == "1";
                                                    ans.UserFlag = parts[4] == "1";
                                                    ans.Klassifizierung = parts[5];
                                                    ans.Umsetzung = parts[6];
                                                    String[] temp = parts[7].Split(new String[] { "<(o)>" }, 2, StringSplitOptions.None);
                                                    ans.Data = temp[0].Replace("|", "\n");
                                                    ans.Data2 = (temp.Length > 1) ? temp[1].Replace("|", "\n") : "";
                                                }
                                            }
                                            break;

                                        default:
                                            // For an unknown version, the cursor is reset before
                                            // the message. The message appears for every matched
                                            // checklist line of that file, and the rest of the
                                            // file is still read.
                                            Context.RunContext.MDIMain.Cursor = Cursors.Default;
                                            MessageBox.Show(rkObjList[1][we].DisplayName + " - unbekannte Version bei LoadChkData: " + arrVer[we], "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                            break;
                                    }
                                }
                            }

                            if (BlockNr == 4)
                            {
                                // Collateral lines hold five '|' fields in the order SaveChkData
                                // writes. Names are resolved in object types 4 and 5, and an entry
                                // is added only when both names are found. Lines with any other
                                // field count are skipped.
                                String[] parts = pL.Split(new String[] { "|" }, StringSplitOptions.None);
                                if (parts.Length == 5)
                                {
                                    int ObjNrKto = GetObjByName(4, parts[0]);
                                    int ObjNrSi  = GetObjByName(5, parts[1]);
                                    int SiTNr    = Context.RunContext.String2Int(parts[2]);
                                    decimal ValB = Context.RunContext.String2Decimal(parts[3]);
                                    decimal ValI = Context.RunContext.String2Decimal(parts[4]);

                                    if (ObjNrKto > 0 && ObjNrSi > 0) rkWEList[we].AddZuordEntry(ObjNrKto, ObjNrSi, SiTNr, ValB, ValI);
                                }
                            }
                        }
                    }

                    // The checks run in this order, and each later hit overwrites the earlier
                    // message: wrong project number, missing number, hash mismatch, missing hash.
                    // A file without a hash line therefore always reports missing integrity data.
                    if (arrNr[we] != ppList[CurrentPP].Nr) arrErrM[we] = "Prüfungszuordnung falsch (" + arrNr[we] + ")";
                    if (arrNr[we] == "") arrErrM[we] = "Explizite Prüfungszuordnung fehlt";

                    if (arrCrc[we] != "") if (arrCrc[we] != arrCrcC[we]) arrErrM[we] = "Die Integritätsprüfung weist auf fehlerhafte/manipulierte Daten hin";
                    if (arrCrc[we] == "") arrErrM[we] = "Integritätsinformationen fehlen";
                }
            }

            // Only engagements whose file existed can carry a message here. Each one is listed by
            // its display name.
            String ErrorList="";
            for (int we = 1; we <= rkObjAnz[1]; we++) if (arrErrM[we] != "") ErrorList += rkObjList[1][we].DisplayName + " - " + arrErrM[we] + "\r\n";

            if (ErrorList != "")
            {
                ErrorList = "Feststellungen mit Fehlern beim Einlesen:\r\n" + ErrorList + "\r\nSollen die Feststellungen zu diesen Engagements trotzdem eingelesen und als richtig gewertet werden?";
                Context.RunContext.MDIMain.Cursor = Cursors.Default;
                // The question defaults to No.
                DialogResult dr = MessageBox.Show(ErrorList, "Feststellungen einlesen", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (dr == DialogResult.Yes)
                {
                    // Accepting rewrites each flawed engagement through SaveChkData. That writes
                    // the current project number, version 3 and a fresh hash, so the file passes
                    // these checks on the next load.
                    for (int i = 1; i <= rkObjAnz[1]; i++) if (arrErrM[i] != "") SaveChkData(i);
                }
                else
                {
                    // Einlesen verweigern und Datensatz leeren
                    for (int i = 1; i <= rkObjAnz[1]; i++)
                        if (!String.IsNullOrEmpty(arrErrM[i]))
                        {
                            // Declining clears the engagement's fields, report texts, collateral
                            // count and answers. Object answers are recreated with only the item's
                            // FazitPreset as their conclusion.
                            rkWEList[i].lfdNr             = "";
                            rkWEList[i].DatumEP           = "";
                            rkWEList[i].RisikoKlasse      = 0;
                            rkWEList[i].RisikoKlasse2     = 0;
                            rkWEList[i].RisikoKlasse3     = 0;
                            rkWEList[i].ZustSachB         = "";
                            rkWEList[i].WVL               = "";
                            rkWEList[i].ZAuditor          = "";
                            rkWEList[i].QS                = "";
                            rkWEList[i].SiZuordAnz        = 0;
                            for (int j = 0; j < an.Length; j++) rkWEList[i].BText[j] = "";
                            for (int j = 1; j <= ChkItemAnz; j++) rkWEList[i].chkListAns[j] = new CheckListAnswer();
                            for (int j = 1; j <= ChkItemAnz; j++)
                            {
                                int[] SiblingList = GetSiblingList(1, i, ChkItemList[j].ObjType);
                                for (int k = 0; k < SiblingList.Length; k++) rkObjList[ChkItemList[j].ObjType][SiblingList[k]].chkListAns[j] = new CheckListAnswer { Fazit = ChkItemList[j].FazitPreset };
                            }
                        }
                }
            }

            for (int i = 1; i <= rkObjAnz[1]; i++)
                for (int j = 1; j <= ChkItemAnz; j++)
                {
                    // Each engagement answer starts its history with the current time and the
                    // loaded Data or Data2, joined by '|'.
                    rkWEList[i].chkListAns[j].DataHistory = DateTime.Now.ToString() + "|" + rkWEList[i].chkListAns[j].Data;
                    rkWEList[i].chkListAns[j].Data2History = DateTime.Now.ToString() + "|" + rkWEList[i].chkListAns[j].Data2;
                }

            for (int i = 1; i <= rkObjAnz[1]; i++)
            {
                // Each report text gets a fresh undo list whose single entry is the current time
                // and the loaded text, joined by '|'. Any earlier undo entries are dropped.
                rkWEList[i].BTextUndo = new List<String>[an.Length];
                for (int j = 0; j < an.Length; j++)
                {
                    rkWEList[i].BTextUndo[j] = new List<string>();
                    rkWEList[i].BTextUndo[j].Add(DateTime.Now.ToString() + "|" + rkWEList[i].BText[j]);
                }
            }

            // End hourglass cursor
            Context.RunContext.MDIMain.Cursor = Cursors.Default;
        }
    }
}
