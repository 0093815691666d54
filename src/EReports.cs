/*
 * Builds one report for the object weNr of type 1 from the parts listed in genERep. Text,
 * checklist-topic and text-block parts are written into an HTML and a tab-separated text buffer at
 * the same time. The caller sets the public fields first, then calls GenerateEReport. That method
 * picks one output from ExportTarget: the clipboard, an HTML file or a CSV file. AddBlock keeps
 * the Sep flag between parts so that separator lines fall only between blocks.
 */
namespace PRILARIX.RK
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Net;
    using System.Text;
    using System.Windows.Forms;
    using Context;
    using Data;

    // Erzeugt Engagementreports aus den Reportbestandteilen; die Form wird nur als Arbeitsobjekt verwendet
    public partial class EReports : Form
    {
        public string EReportDisplayName;
        public int ExportTarget;
        public EngagementReport genERep;
        public int RemForm = 1;
        public string SaveRepDir;
        public int clfNr;
        public int weNr;
        /// <summary>
        /// Holds the path of the file written, or stays empty when the output went to the clipboard
        /// or creation failed.
        /// </summary>
        public string ReportFileCreated;

        private StringBuilder Html, Txt;
        private bool Sep;

        public EReports()
        {
            InitializeComponent();
        }

        // Dateiname (ohne Extender) nach dem Muster der Einstellung RepFilePattern; {TplName} ersetzt der Aufrufer
        public string GetERepFileName()
        {
            rkData d = rkData.rkDaten;
            // The pattern from the settings, with the shown pattern as the fallback, has its
            // placeholders replaced by the object's running number, name, display name and
            // assigned auditor.
            string fn = AppConfig.AppCfg.GetSingleEntry("UserSettings", "RepFilePattern", false, true, false, "{lfdNr}_{EngName}_{PrüferName}");
            int u = AppConfig.AppCfg.GetUserByID(d.rkWEList[weNr].Zuordnung);
            fn = fn.Replace("{lfdNr}", d.rkWEList[weNr].lfdNr).Replace("{EngID}", d.rkObjList[1][weNr].Name).Replace("{EngName}", d.rkObjList[1][weNr].DisplayName);
            // When GetUserByID returns 0, the auditor name is left empty.
            fn = fn.Replace("{PrüferID}", d.rkWEList[weNr].Zuordnung).Replace("{PrüferName}", u == 0 ? "" : AppConfig.AppCfg.AppUserList[u].Name);
            return d.PurgeFileName(fn);
        }

        // Bestandteile wie rkData.GenERepComponentList: BTEXT#<Textrubrik ab 0>, CHK#<Checklistenrubrik>, IRB#<Bausteinname>
        public bool GenerateEReport()
        {
            rkData d = rkData.rkDaten;
            ReportFileCreated = "";
            // Both buffers are always built; ExportTarget then decides which one is written.
            Html = new StringBuilder();
            Txt = new StringBuilder();
            Sep = false;
            string title = EReportDisplayName + " - " + d.rkObjList[1][weNr].Name + " " + d.rkObjList[1][weNr].DisplayName;
            try
            {
                for (int c = 0; c < genERep.ComponentAnz; c++)
                {
                    // A part reads as type#argument and is split at the first # only, so the
                    // argument may itself contain #.
                    string[] tok = genERep.ComponentList[c].Split(new char[] { '#' }, 2);
                    string arg = tok.Length > 1 ? tok[1] : "";
                    switch (tok[0])
                    {
                        case "BTEXT":
                            int n = RunContext.String2Int(arg);
                            // The audit setting lists text topics separated by semicolons. The
                            // part before the first bar of topic n is its heading, and BText[n]
                            // holds the object's text for it.
                            string[] bt = (d.ppList[d.CurrentPP].SettingsList[DEF.PSET_CHKTXT] ?? "").Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                            string[] btext = d.rkWEList[weNr].BText;
                            AddBlock(0, bt[n].Split('|')[0]);
                            // An object without text for topic n gets an empty paragraph under the
                            // heading.
                            AddPara(btext != null && n < btext.Length ? Plain(btext[n]) : "");
                            break;
                        case "CHK":
                            AddChkTopic(RunContext.String2Int(arg));
                            break;
                        case "IRB":
                            for (int i = 1; i <= d.IRBAnz; i++)
                                if (d.IRBList[i].Phrase == arg) AddIRB(d.IRBList[i]);
                            break;
                    }
                }
                // The file name comes from the pattern with {TplName} replaced by the report name.
                // It is cleaned again because the report name may hold characters that are not
                // allowed in a file name.
                string fn = Path.Combine(SaveRepDir, d.PurgeFileName(GetERepFileName().Replace("{TplName}", EReportDisplayName)));
                switch (ExportTarget)
                {
                    case 1:
                        Clipboard.SetText(title + Environment.NewLine + Txt);
                        break;
                    case 3:
                        string page = AppConfig.AppCfg.GetHtmlElement("EREP_PAGE", weNr);
                        // The page template comes from the HTML elements for this object. Without
                        // one, a plain page is built whose charset matches the Encoding.Default
                        // used to write the file.
                        if (page == "") page = "<HTML><HEAD><META HTTP-EQUIV=\"Content-Type\" CONTENT=\"text/html; charset=" + Encoding.Default.WebName + "\"><TITLE>%TITLE%</TITLE></HEAD>\r\n<BODY><H2>%TITLE%</H2>\r\n%BODY%</BODY></HTML>";
                        File.WriteAllText(fn + ".htm", page.Replace("%TITLE%", Enc(title)).Replace("%BODY%", Html.ToString()), Encoding.Default);
                        ReportFileCreated = fn + ".htm";
                        break;
                    default:
                        // CSV-Datei (tabulatorgetrennt wie der Tabellenreport), für Excel und Calc anschließend geöffnet
                        File.WriteAllText(fn + ".csv", title + Environment.NewLine + Txt, Encoding.Default);
                        ReportFileCreated = fn + ".csv";
                        // Target 4 opens the CSV in excel.exe and target 5 in scalc.exe. The
                        // quotes keep a path with spaces as a single argument.
                        if (ExportTarget == 4 || ExportTarget == 5) Process.Start(ExportTarget == 4 ? "excel.exe" : "scalc.exe", "\"" + ReportFileCreated + "\"");
                        break;
                }
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Fehler beim Erstellen des Engagementreports:" + Environment.NewLine + ex.Message, "Engagementreport", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        private void AddChkTopic(int t)
        {
            rkData d = rkData.rkDaten;
            AddBlock(0, d.ChkTopicList[t]);
            // RemForm 1 shows the explanation, 2 the short form, and any other value shows both as
            // two columns.
            string rem = RemForm == 1 ? "Erläuterung" : RemForm == 2 ? "Erläuterung (Kurzform)" : "Erläuterung\tErläuterung (Kurzform)";
            Html.AppendLine("<TABLE BORDER=1>");
            AddRow("TH", ("Frage\tBezug\tAntwort\t" + DEF.ColNameKlassifizierung + "\t" + DEF.ColNameUmsetzung + "\t" + rem).Split('\t'));
            for (int i = 1; i <= d.ChkItemAnz; i++)
            {
                CheckListItem ci = d.ChkItemList[i];
                // Questions of other topics and questions that the filter clfNr leaves out are
                // skipped.
                if (ci.TopicNr != t || !d.ChkFilterList[clfNr].ItemIncluded[i]) continue;
                // Each question is asked once per related object of its type, so one question can
                // give several rows.
                foreach (int o in d.GetSiblingList(1, weNr, ci.ObjType))
                {
                    // durch Abhängigkeit nicht relevante Fragen entfallen
                    if (d.ChkRefState(i, ci.ObjType, o)) continue;
                    CheckListAnswer ans = d.rkObjList[ci.ObjType][o].chkListAns[i];
                    string bezug = ci.ObjType == OBJ.WE ? "" : OBJ.ShortName[ci.ObjType] + " " + d.rkObjList[ci.ObjType][o].DisplayName;
                    string r = RemForm == 1 ? Plain(ans.Data) : RemForm == 2 ? Plain(ans.Data2) : Plain(ans.Data) + "\t" + Plain(ans.Data2);
                    // jni + 1 selects the answer text: jni -1 gives n.r., 0 empty, 1 Ja and 2
                    // Nein.
                    AddRow("TD", (ci.Text + "\t" + bezug + "\t" + new string[] { "n.r.", "", "Ja", "Nein" }[ans.jni + 1] + "\t" + ans.Klassifizierung + "\t" + ans.Umsetzung + "\t" + r).Split('\t'));
                }
            }
            Html.AppendLine("</TABLE>");
        }

        private void AddIRB(IRB b)
        {
            rkData d = rkData.rkDaten;
            // The Bind value of the block controls the separator lines; variables in the title are
            // resolved for this object.
            AddBlock(b.Bind, d.ResolveRBVars(b.Title, weNr));
            switch (b.Type)
            {
                case IRB.IRBType.Text:
                    AddPara(d.ResolveRBVars(b.Text, weNr).Replace("|", "\n"));
                    break;
                case IRB.IRBType.Html:
                    // For Html blocks, Text is a file path; the file content goes into the page as
                    // HTML, after its variables are resolved, and is left out of the text output.
                    Html.AppendLine(d.ResolveRBVars(File.ReadAllText(b.Text, Encoding.Default), weNr));
                    break;
                case IRB.IRBType.Grafik:
                    Html.AppendLine("<IMG SRC=\"" + Enc(b.Text) + "\">");
                    break;
                case IRB.IRBType.Tabelle:
                    // "*" am Anfang: erste Zeile ist Überschrift; danach abwechselnd Merkmal|Wert
                    bool head = b.Text.StartsWith("*");
                    // The cells run as pairs. For example, *Name|Wert|Ort|Bonn gives a heading row
                    // Name, Wert and a data row Ort, Bonn.
                    string[] a = d.ResolveRBVars(head ? b.Text.Substring(1) : b.Text, weNr).Split('|');
                    Html.AppendLine("<TABLE BORDER=1>");
                    for (int j = 0; j < a.Length; j += 2)
                        AddRow(head && j == 0 ? "TH" : "TD", a[j], j + 1 < a.Length ? a[j + 1] : "");
                    Html.AppendLine("</TABLE>");
                    break;
            }
        }

        // Trennlinie zum vorigen Baustein (Bind 1/3 unterdrückt sie oben, Bind 2/3 unten), dann die Überschrift
        private void AddBlock(int bind, string title)
        {
            // Bit 1 of bind suppresses the line above this block, bit 2 the line below it. For
            // example, bind 3 joins the block to both neighbors.
            if (Sep && (bind & 1) == 0)
            {
                Html.AppendLine("<HR>");
                Txt.AppendLine();
            }
            // Sep tells the next block whether a line is due, so no line ever comes before the
            // first block.
            Sep = (bind & 2) == 0;
            // An empty title still ends the separator handling but writes no heading.
            if (title == "") return;
            Html.AppendLine("<H3>" + Enc(title) + "</H3>");
            Txt.AppendLine(title);
        }

        private void AddPara(string s)
        {
            // Encoding comes before the line breaks are replaced, so the inserted BR tags stay
            // markup.
            Html.AppendLine("<P>" + Enc(s).Replace("\n", "<BR>") + "</P>");
            Txt.AppendLine(s);
        }

        private void AddRow(string tag, params string[] cells)
        {
            Html.Append("<TR>");
            foreach (string c in cells) Html.Append("<" + tag + ">" + Enc(c).Replace("\n", "<BR>") + "</" + tag + ">");
            Html.AppendLine("</TR>");
            // In the text output cells are tab-separated, and line breaks become spaces so each
            // row stays on one line.
            Txt.AppendLine(string.Join("\t", cells).Replace("\n", " "));
        }

        private static string Plain(string s)
        {
            // RTF text is turned into plain text, and carriage returns are removed so that line
            // breaks are single \n for AddPara and AddRow.
            return s == null ? "" : (RunContext.IsRTF(s) ? RunContext.rtf2text(s) : s).Replace("\r", "");
        }

        private static string Enc(string s)
        {
            return WebUtility.HtmlEncode(s);
        }
    }
}
