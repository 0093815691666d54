// Stand-in for combit List & Label 17 (namespaces combit.ListLabel17, .DataProviders). No report renderer:
// Print() writes the variables and every table of the DataSource with its rows to the export file (PDF, HTML,
// RTF, XLS as HTML, XLSX) or to the printer; Design() writes the layout file (*.lst) listing the fields.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Security;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace combit.ListLabel17
{
    public enum LlExportOption { ExportFile = 1, ExportPath = 2, ExportTarget = 3, ExportQuiet = 4, ExportShowResult = 5 }
    public enum LlPrintMode { Export = 2048 }

    public class ListLabelException : Exception { public ListLabelException(string message) : base(message) { } }
    public class LL_User_Aborted_Exception : ListLabelException { public LL_User_Aborted_Exception() : base("Abbruch durch den Benutzer") { } }
    public class AutoDefineElementEventArgs : EventArgs { }

    public class LlCore
    {
        // This stand-in has no preview, so it needs no temporary files.
        public void LlPreviewSetTempPath(string path) { }
    }

    public class VariableCollection
    {
        internal readonly OrderedDictionary Items = new OrderedDictionary();
        public void Clear() { Items.Clear(); }
        public void Add(string name, object value) { Items[name ?? ""] = value; }
    }

    public class ExportConfiguration
    {
        private readonly Dictionary<LlExportOption, string> values = new Dictionary<LlExportOption, string>();
        public void Add(LlExportOption option, string value) { values[option] = value; }
        internal string this[LlExportOption option] => values.TryGetValue(option, out string v) ? v : null;
    }

    public class ListLabel : Component
    {
        private static RichTextBox rtfReader;

        /// <summary>
        /// Not read anywhere in this stub, whereas the real component takes its license key from
        /// this property.
        /// </summary>
        public string LicensingInfo { get; set; }
        public LlCore Core { get; } = new LlCore();
        public string AutoProjectFile { get; set; }
        public bool AutoShowSelectFile { get; set; }
        public object DataSource { get; set; }
        public VariableCollection Variables { get; } = new VariableCollection();
        public ExportConfiguration ExportOptions { get; } = new ExportConfiguration();
        public bool AutoShowPrintOptions { get; set; }
        /// <summary>
        /// Not read in this stub: Print picks a file or the printer only from the ExportTarget
        /// option, whereas the real component chooses its output through AutoDestination.
        /// </summary>
        public LlPrintMode AutoDestination { get; set; }
        public string LastProjectFile { get; private set; }
        /// <summary>
        /// Never raised in this stub, so handlers attached to it have no effect; the real component
        /// raises it for each field it defines from the data source.
        /// </summary>
        public event EventHandler<AutoDefineElementEventArgs> AutoDefineField;

        /// <summary>
        /// AutoProjectFile only lends its name as the title here and its content is never read,
        /// whereas the real component lays out the output as the project file describes.
        /// </summary>
        public void Print()
        {
            LastProjectFile = AutoProjectFile;
            string target = ExportOptions[LlExportOption.ExportTarget];
            if (string.IsNullOrEmpty(target)) { PrintToPrinter(); return; }
            string file = Path.Combine(ExportOptions[LlExportOption.ExportPath] ?? "", ExportOptions[LlExportOption.ExportFile] ?? Title);
            string[] exts = target == "PDF" ? new[] { "pdf" } : target == "HTML" ? new[] { "htm", "html" } : target == "RTF" ? new[] { "rtf" } : target == "XLS" ? new[] { "xls", "xlsx" } : new[] { target.ToLowerInvariant() };
            string ext = Path.GetExtension(file).TrimStart('.').ToLowerInvariant();
            if (!exts.Contains(ext)) file += "." + (ext = exts[0]);
            if (AutoShowPrintOptions && ExportOptions[LlExportOption.ExportQuiet] != "1")
                using (SaveFileDialog d = new SaveFileDialog { FileName = Path.GetFileName(file), InitialDirectory = Path.GetDirectoryName(Path.GetFullPath(file)), Filter = target + " (*." + ext + ")|*." + ext })
                {
                    if (d.ShowDialog() != DialogResult.OK) throw new LL_User_Aborted_Exception();
                    file = d.FileName;
                }
            try
            {
                if (ext == "pdf") WritePdf(file);
                else if (ext == "rtf") File.WriteAllText(file, Rtf(), Encoding.ASCII);
                else if (ext == "xlsx") WriteXlsx(file);
                else File.WriteAllText(file, Html(), new UTF8Encoding(false));
            }
            catch (Exception ex) { throw new ListLabelException(ex.Message); }
            if (ExportOptions[LlExportOption.ExportShowResult] == "1")
                try { Process.Start(file); } catch (Exception ex) { throw new ListLabelException(ex.Message); }
        }

        // Writes the layout file: the project's title, then the variables and the fields of each table.
        public void Design()
        {
            // No designer window opens here, unlike the real component; each call overwrites the
            // layout file with a fresh list of fields, so anything written to that file before is
            // replaced.
            string file = AutoProjectFile;
            if (AutoShowSelectFile)
                using (SaveFileDialog d = new SaveFileDialog { FileName = Path.GetFileName(file), InitialDirectory = Path.GetDirectoryName(file), Filter = "Reportdesign (*.lst)|*.lst", DefaultExt = "lst", OverwritePrompt = false })
                {
                    if (d.ShowDialog() != DialogResult.OK) throw new LL_User_Aborted_Exception();
                    file = d.FileName;
                }
            if (!file.EndsWith(".lst", StringComparison.OrdinalIgnoreCase)) file += ".lst";
            List<string> lines = new List<string> { "[Reportdesign]", "Titel=" + Path.GetFileNameWithoutExtension(file), "[Variablen]" };
            lines.AddRange(Variables.Items.Keys.Cast<string>());
            foreach (DataTable t in Tables())
            {
                lines.Add("[Tabelle " + t.TableName + "]");
                lines.AddRange(t.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            }
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
                File.WriteAllLines(file, lines, new UTF8Encoding(false));
            }
            catch (Exception ex) { throw new ListLabelException(ex.Message); }
            LastProjectFile = file;
        }

        private string Title => Path.GetFileNameWithoutExtension(AutoProjectFile ?? "");

        private IEnumerable<DataTable> Tables()
        {
            DataSet ds = DataSource as DataSet;
            if (DataSource is DataProviders.XmlDataProvider xml)
                try { ds = xml.Read(); } catch (Exception ex) { throw new ListLabelException(ex.Message); }
            return ds == null ? Enumerable.Empty<DataTable>() : ds.Tables.Cast<DataTable>();
        }

        private IEnumerable<string[]> Vars() => Variables.Items.Cast<System.Collections.DictionaryEntry>().Select(e => new[] { (string)e.Key, Format(e.Value) });

        private static IEnumerable<string[]> Rows(DataTable t) => t.Rows.Cast<DataRow>().Select(r => r.ItemArray.Select(Format).ToArray());

        private static string[] Header(DataTable t) => t.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToArray();

        // RTF text columns are given as plain text, dates without a time as dates only.
        private static string Format(object v)
        {
            if (v is DateTime d) return d.TimeOfDay == TimeSpan.Zero ? d.ToShortDateString() : d.ToString();
            string s = v == null || v is DBNull ? "" : Convert.ToString(v);
            if (!s.StartsWith(@"{\rtf")) return s;
            if (rtfReader == null) rtfReader = new RichTextBox();
            try { rtfReader.Rtf = s; return rtfReader.Text; } catch (Exception) { return s; }
        }

        // The report as text lines, for PDF, RTF and the printer.
        private List<string> TextLines()
        {
            List<string> lines = new List<string> { Title, "" };
            lines.AddRange(Vars().Select(v => v[0] + ": " + v[1]));
            foreach (DataTable t in Tables())
            {
                lines.Add("");
                lines.Add(t.TableName);
                lines.Add(string.Join(" | ", Header(t)));
                lines.AddRange(Rows(t).Select(r => string.Join(" | ", r)));
            }
            return lines.Select(l => Regex.Replace(l, @"\s*[\r\n]+\s*", " ")).ToList();
        }

        private string Html()
        {
            Func<string, string> esc = s => SecurityElement.Escape(s).Replace("\n", "<br>");
            StringBuilder sb = new StringBuilder("<!DOCTYPE html>\n<html><head><meta charset=\"utf-8\"><title>" + esc(Title) + "</title></head><body>\n<h1>" + esc(Title) + "</h1>\n<table border=\"1\">\n");
            foreach (string[] v in Vars()) sb.Append("<tr><th>" + esc(v[0]) + "</th><td>" + esc(v[1]) + "</td></tr>\n");
            sb.Append("</table>\n");
            foreach (DataTable t in Tables())
            {
                sb.Append("<h2>" + esc(t.TableName) + "</h2>\n<table border=\"1\">\n<tr>" + string.Concat(Header(t).Select(h => "<th>" + esc(h) + "</th>")) + "</tr>\n");
                foreach (string[] r in Rows(t)) sb.Append("<tr>" + string.Concat(r.Select(c => "<td>" + esc(c) + "</td>")) + "</tr>\n");
                sb.Append("</table>\n");
            }
            return sb.Append("</body></html>\n").ToString();
        }

        private string Rtf()
        {
            StringBuilder sb = new StringBuilder(@"{\rtf1\ansi\deff0{\fonttbl{\f0 Arial;}}\fs18" + "\n");
            foreach (string l in TextLines())
            {
                foreach (char c in l)
                    if (c == '\\' || c == '{' || c == '}') sb.Append('\\').Append(c);
                    else if (c > 127) sb.Append(@"\u" + (short)c + "?");
                    else sb.Append(c);
                sb.Append("\\par\n");
            }
            return sb.Append("}").ToString();
        }

        private void WritePdf(string file)
        {
            List<string> lines = TextLines().SelectMany(l => Enumerable.Range(0, Math.Max(1, (l.Length + 109) / 110)).Select(i => l.Substring(i * 110, Math.Min(110, l.Length - i * 110)))).ToList();
            int pages = Math.Max(1, (lines.Count + 59) / 60);
            List<string> objects = new List<string>
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [" + string.Join(" ", Enumerable.Range(0, pages).Select(p => (4 + 2 * p) + " 0 R")) + "] /Count " + pages + " >>",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>"
            };
            for (int p = 0; p < pages; p++)
            {
                string content = "BT /F1 9 Tf 12 TL 40 812 Td\n" + string.Concat(lines.Skip(p * 60).Take(60).Select(l => "(" + l.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)") + ") '\n")) + "ET";
                objects.Add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 3 0 R >> >> /Contents " + (5 + 2 * p) + " 0 R >>");
                objects.Add("<< /Length " + content.Length + " >>\nstream\n" + content + "\nendstream");
            }
            StringBuilder sb = new StringBuilder("%PDF-1.4\n");
            List<int> offsets = new List<int>();
            for (int i = 0; i < objects.Count; i++)
            {
                offsets.Add(sb.Length);
                sb.Append(i + 1).Append(" 0 obj\n").Append(objects[i]).Append("\nendobj\n");
            }
            int xref = sb.Length;
            sb.Append("xref\n0 " + (objects.Count + 1) + "\n0000000000 65535 f \n");
            foreach (int o in offsets) sb.Append(o.ToString("D10") + " 00000 n \n");
            sb.Append("trailer\n<< /Size " + (objects.Count + 1) + " /Root 1 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
            // Latin-1 has one byte per character, so the offsets above are byte offsets.
            File.WriteAllText(file, sb.ToString(), Encoding.GetEncoding(28591));
        }

        // One sheet for the variables and one per table, in a zip package without compression.
        private void WriteXlsx(string file)
        {
            List<KeyValuePair<string, IEnumerable<string[]>>> sheets = new List<KeyValuePair<string, IEnumerable<string[]>>> { new KeyValuePair<string, IEnumerable<string[]>>("Variablen", Vars()) };
            foreach (DataTable t in Tables()) sheets.Add(new KeyValuePair<string, IEnumerable<string[]>>(t.TableName, new[] { Header(t) }.Concat(Rows(t))));
            Func<string, string> esc = s => SecurityElement.Escape(Regex.Replace(s, @"[\x00-\x08\x0B\x0C\x0E-\x1F]", ""));
            const string ns = "http://schemas.openxmlformats.org/", rel = ns + "officeDocument/2006/relationships";
            List<string> names = new List<string>();
            foreach (var s in sheets)
            {
                string n = Regex.Replace(s.Key, @"[:\\/?*\[\]]", "_");
                n = n.Substring(0, Math.Min(28, n.Length));
                names.Add(names.Contains(n) ? n + "_" + names.Count : n);
            }
            IEnumerable<int> ids = Enumerable.Range(1, sheets.Count);
            List<KeyValuePair<string, string>> parts = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("[Content_Types].xml", "<Types xmlns=\"" + ns + "package/2006/content-types\"><Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/><Default Extension=\"xml\" ContentType=\"application/xml\"/><Override PartName=\"/xl/workbook.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml\"/>"
                    + string.Concat(ids.Select(i => "<Override PartName=\"/xl/worksheets/sheet" + i + ".xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml\"/>")) + "</Types>"),
                new KeyValuePair<string, string>("_rels/.rels", "<Relationships xmlns=\"" + ns + "package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"" + rel + "/officeDocument\" Target=\"xl/workbook.xml\"/></Relationships>"),
                new KeyValuePair<string, string>("xl/workbook.xml", "<workbook xmlns=\"" + ns + "spreadsheetml/2006/main\" xmlns:r=\"" + rel + "\"><sheets>"
                    + string.Concat(ids.Select(i => "<sheet name=\"" + esc(names[i - 1]) + "\" sheetId=\"" + i + "\" r:id=\"rId" + i + "\"/>")) + "</sheets></workbook>"),
                new KeyValuePair<string, string>("xl/_rels/workbook.xml.rels", "<Relationships xmlns=\"" + ns + "package/2006/relationships\">"
                    + string.Concat(ids.Select(i => "<Relationship Id=\"rId" + i + "\" Type=\"" + rel + "/worksheet\" Target=\"worksheets/sheet" + i + ".xml\"/>")) + "</Relationships>")
            };
            foreach (int i in ids)
                parts.Add(new KeyValuePair<string, string>("xl/worksheets/sheet" + i + ".xml", "<worksheet xmlns=\"" + ns + "spreadsheetml/2006/main\"><sheetData>"
                    + string.Concat(sheets[i - 1].Value.Select(r => "<row>" + string.Concat(r.Select(c => "<c t=\"inlineStr\"><is><t xml:space=\"preserve\">" + esc(c) + "</t></is></c>")) + "</row>")) + "</sheetData></worksheet>"));
            using (BinaryWriter w = new BinaryWriter(File.Create(file)))
            {
                MemoryStream central = new MemoryStream();
                BinaryWriter c = new BinaryWriter(central);
                foreach (var part in parts)
                {
                    byte[] name = Encoding.UTF8.GetBytes(part.Key), data = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>\n" + part.Value);
                    uint crc = 0xFFFFFFFF;
                    foreach (byte b in data)
                    {
                        crc ^= b;
                        for (int k = 0; k < 8; k++) crc = (crc >> 1) ^ (0xEDB88320 & (uint)-(int)(crc & 1));
                    }
                    crc = ~crc;
                    int offset = (int)w.BaseStream.Position;
                    w.Write(0x04034b50); w.Write((short)20); w.Write((short)0x800); w.Write((short)0); w.Write(0x00210000);
                    w.Write(crc); w.Write(data.Length); w.Write(data.Length); w.Write((short)name.Length); w.Write((short)0); w.Write(name); w.Write(data);
                    c.Write(0x02014b50); c.Write((short)20); c.Write((short)20); c.Write((short)0x800); c.Write((short)0); c.Write(0x00210000);
                    c.Write(crc); c.Write(data.Length); c.Write(data.Length); c.Write((short)name.Length); c.Write(0); c.Write(0); c.Write(0); c.Write(offset); c.Write(name);
                }
                int start = (int)w.BaseStream.Position;
                w.Write(central.ToArray());
                w.Write(0x06054b50); w.Write(0); w.Write((short)parts.Count); w.Write((short)parts.Count); w.Write((int)central.Length); w.Write(start); w.Write((short)0);
            }
        }

        private void PrintToPrinter()
        {
            List<string> lines = TextLines();
            int next = 0;
            using (PrintDocument doc = new PrintDocument { DocumentName = Title })
            using (Font font = new Font("Arial", 9))
            {
                doc.PrintPage += (s, e) =>
                {
                    float y = e.MarginBounds.Top;
                    for (; next < lines.Count && y + font.GetHeight(e.Graphics) <= e.MarginBounds.Bottom; next++, y += font.GetHeight(e.Graphics))
                        e.Graphics.DrawString(lines[next], font, Brushes.Black, new RectangleF(e.MarginBounds.Left, y, e.MarginBounds.Width, font.GetHeight(e.Graphics)));
                    e.HasMorePages = next < lines.Count;
                };
                if (AutoShowPrintOptions)
                    using (PrintDialog d = new PrintDialog { Document = doc, UseEXDialog = true })
                        if (d.ShowDialog() != DialogResult.OK) throw new LL_User_Aborted_Exception();
                try { doc.Print(); } catch (Exception ex) { throw new ListLabelException(ex.Message); }
            }
        }
    }
}

namespace combit.ListLabel17.DataProviders
{
    // Gives the tables of an XML data file.
    public class XmlDataProvider
    {
        private readonly string file;
        public XmlDataProvider(string xmlFile) { file = xmlFile; }

        internal DataSet Read()
        {
            DataSet ds = new DataSet();
            ds.ReadXml(file);
            return ds;
        }
    }
}
