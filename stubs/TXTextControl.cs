// Stand-in for TX Text Control (namespaces TXTextControl, TXTextControl.RapidSpell): the editor is a RichTextBox,
// lines are the text split on '\n' (1-based), a table is a block of lines in which each cell ends with a tab.
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TXTextControl
{
    public enum StringStreamType { RichTextFormat }
    public enum EditMode { Edit, ReadOnly, ReadAndSelect }
    public enum TableAddPosition { Before, After }

    public class TextControl : RichTextBox
    {
        private ButtonBar buttonBar;
        private StatusBar statusBar;
        private EditMode editMode;

        public TextControl()
        {
            Selection = new Selection(this);
            Lines = new LineCollection(this);
            Tables = new TableCollection(this);
            HideSelection = false;
        }

        public RulerBar RulerBar { get; set; }
        public RulerBar VerticalRulerBar { get; set; }
        public ButtonBar ButtonBar { get { return buttonBar; } set { buttonBar = value; if (value != null) value.TextControl = this; } }
        public StatusBar StatusBar { get { return statusBar; } set { statusBar = value; ShowPosition(); } }
        public TableCollection Tables { get; }
        public Selection Selection { get; }
        public new LineCollection Lines { get; }
        /// <summary>
        /// Nothing in this stub reads Width, so setting it changes no layout, unlike TX Text
        /// Control, where the page size sets the document's pages.
        /// </summary>
        public PageSize PageSize { get; } = new PageSize();
        public bool CanCopy => SelectionLength > 0;
        public event EventHandler Changed;

        // Edit allows changes; ReadOnly and ReadAndSelect still allow selecting and copying.
        public EditMode EditMode { get { return editMode; } set { editMode = value; ReadOnly = value != EditMode.Edit; } }

        public InputPosition InputPosition
        {
            get
            {
                string t = Text;
                int pos = Math.Min(SelectionStart, t.Length);
                int lineStart = pos == 0 ? 0 : t.LastIndexOf('\n', pos - 1) + 1;
                // Page is fixed at 1 in this stub, whereas TX Text Control reports the page the
                // caret is on. The setter below likewise ignores the page.
                return new InputPosition(1, 1 + t.Take(pos).Count(c => c == '\n'), pos - lineStart);
            }
            set { Select(LineStart(Text.Split('\n'), value.Line - 1) + value.Column, 0); }
        }

        internal static int LineStart(string[] lines, int index)
        {
            int start = 0;
            for (int i = 0; i < index; i++) start += lines[i].Length + 1;
            return start;
        }

        // Takes RTF; anything that is not RTF or not readable is shown as plain text.
        public void Load(string s, StringStreamType t)
        {
            try
            {
                if (s != null && s.StartsWith(@"{\rtf")) { Rtf = s; return; }
            }
            catch (Exception) { }
            Text = s ?? "";
        }

        public void Save(out string s, StringStreamType t)
        {
            s = Rtf;
            // Mono's RichTextBox ends the RTF with a \par that its own reader turns into an extra empty line.
            int end = s.LastIndexOf(@"\par");
            if (Type.GetType("Mono.Runtime") != null && end >= 0 && s.Substring(end + 4).Trim() == "}") s = s.Remove(end, 4);
            // Its writer garbles a run holding \, { or } (escapes them over its \'xx escapes, and not to the end): such text is written here, as plain RTF.
            if (Type.GetType("Mono.Runtime") != null && Text.IndexOfAny(new[] { '\\', '{', '}' }) >= 0)
                s = @"{\rtf1\ansi " + string.Concat(Text.Select(c => c == '\n' ? @"\par " : c == '\t' ? @"\tab " : c == '\\' || c == '{' || c == '}' ? "\\" + c : c > 127 ? @"\u" + (short)c + "?" : c.ToString())) + "}";
        }

        // Sets the tab stops of the table at the caret to one column width.
        public void TableFormatDialog()
        {
            Table table = Tables.GetItem();
            if (table == null) return;
            using (Form f = new Form { Text = "Tabelle formatieren", FormBorderStyle = FormBorderStyle.FixedDialog, MinimizeBox = false, MaximizeBox = false, ClientSize = new Size(260, 80), StartPosition = FormStartPosition.CenterParent })
            {
                NumericUpDown width = new NumericUpDown { Minimum = 10, Maximum = 1000, Value = 120, Location = new Point(130, 10), Width = 110 };
                Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(90, 45) };
                Button cancel = new Button { Text = "Abbrechen", DialogResult = DialogResult.Cancel, Location = new Point(170, 45) };
                f.Controls.AddRange(new Control[] { new Label { Text = "Spaltenbreite (Pixel):", Location = new Point(10, 12), AutoSize = true }, width, ok, cancel });
                f.AcceptButton = ok;
                f.CancelButton = cancel;
                if (f.ShowDialog(FindForm()) != DialogResult.OK) return;
                string[] lines = Text.Split('\n');
                Select(LineStart(lines, table.First), LineStart(lines, table.Last + 1) - 1 - LineStart(lines, table.First));
                SelectionTabs = Enumerable.Range(1, 31).Select(i => i * (int)width.Value).ToArray();
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Changed?.Invoke(this, e);
            ShowPosition();
        }

        protected override void OnSelectionChanged(EventArgs e)
        {
            base.OnSelectionChanged(e);
            ShowPosition();
        }

        private void ShowPosition()
        {
            if (statusBar == null) return;
            InputPosition p = InputPosition;
            statusBar.Text = "Zeile " + p.Line + "   Spalte " + (p.Column + 1);
        }
    }

    // Formatting bar for the linked editor: bold, italic, underline.
    public class ButtonBar : ToolStrip
    {
        public ButtonBar()
        {
            AddButton("F", FontStyle.Bold, "Fett");
            AddButton("K", FontStyle.Italic, "Kursiv");
            AddButton("U", FontStyle.Underline, "Unterstrichen");
        }

        internal TextControl TextControl { get; set; }

        private void AddButton(string text, FontStyle style, string tip)
        {
            ToolStripButton b = new ToolStripButton(text) { ToolTipText = tip, Font = new Font(Control.DefaultFont, style) };
            b.Click += (s, e) =>
            {
                if (TextControl == null || TextControl.ReadOnly) return;
                Font f = TextControl.SelectionFont ?? TextControl.Font;
                TextControl.SelectionFont = new Font(f, f.Style ^ style);
                TextControl.Focus();
            };
            Items.Add(b);
        }
    }

    /// <summary>
    /// An empty control: it draws no ruler, unlike the ruler bars of TX Text Control.
    /// </summary>
    public class RulerBar : Control { }

    // Shows line and column of the linked editor's caret.
    public class StatusBar : Label { }

    public class Selection
    {
        private readonly TextControl tc;
        internal Selection(TextControl tc) { this.tc = tc; }
        public int Length { get { return tc.SelectionLength; } set { tc.SelectionLength = value; } }
        public string Text { get { return tc.SelectedText; } set { tc.SelectedText = value; } }
    }

    public class InputPosition
    {
        public InputPosition(int page, int line, int column) { Page = page; Line = line; Column = column; }
        public int Page { get; }
        public int Line { get; }
        public int Column { get; }
    }

    public class LineCollection
    {
        private readonly TextControl tc;
        internal LineCollection(TextControl tc) { this.tc = tc; }
        public Line this[int line] => new Line(tc.Text.Split('\n')[line - 1].TrimEnd('\r'));
    }

    public class Line
    {
        internal Line(string text) { Text = text; }
        public string Text { get; }
    }

    public class PageSize
    {
        public float Width { get; set; }
    }

    public class TableCollection
    {
        private readonly TextControl tc;
        internal TableCollection(TextControl tc) { this.tc = tc; }
        public bool CanAdd => !tc.ReadOnly;

        // The table at the caret: the lines around it that contain a tab; null outside a table.
        public Table GetItem()
        {
            string[] lines = tc.Text.Split('\n');
            int cur = tc.InputPosition.Line - 1;
            if (!lines[cur].Contains('\t')) return null;
            int first = cur, last = cur;
            while (first > 0 && lines[first - 1].Contains('\t')) first--;
            while (last < lines.Length - 1 && lines[last + 1].Contains('\t')) last++;
            return new Table(tc, lines, first, last, cur);
        }

        // Inserts an empty table of rows x cols on lines of its own at the caret.
        public void Add(int rows, int cols)
        {
            if (rows < 1 || cols < 1) return;
            int pos = tc.SelectionStart;
            string pre = pos > 0 && tc.Text[pos - 1] != '\n' ? "\n" : "";
            tc.SelectedText = pre + string.Join("\n", Enumerable.Repeat(new string('\t', cols), rows)) + "\n";
        }
    }

    public class Table
    {
        private readonly TextControl tc;
        private readonly string[] lines;
        private readonly int cur, cell;

        internal Table(TextControl tc, string[] lines, int first, int last, int cur)
        {
            this.tc = tc;
            this.lines = lines;
            First = first;
            Last = last;
            this.cur = cur;
            cell = lines[cur].Take(tc.InputPosition.Column).Count(c => c == '\t');
            Rows = new TableRowCollection(this);
            Columns = new TableColumnCollection(this);
        }

        internal int First { get; }
        internal int Last { get; }
        internal bool Editable => !tc.ReadOnly;
        public TableRowCollection Rows { get; }
        public TableColumnCollection Columns { get; }
        internal int Cells => lines[cur].Count(c => c == '\t');

        private void Replace(int line, int offset, int length, string text)
        {
            tc.Select(TextControl.LineStart(lines, line) + offset, length);
            tc.SelectedText = text;
        }

        internal void AddRows(TableAddPosition p, int count)
        {
            string row = new string('\t', Cells);
            if (p == TableAddPosition.Before) Replace(cur, 0, 0, string.Concat(Enumerable.Repeat(row + "\n", count)));
            else Replace(cur, lines[cur].Length, 0, string.Concat(Enumerable.Repeat("\n" + row, count)));
        }

        internal void RemoveRow()
        {
            if (cur < lines.Length - 1) Replace(cur, 0, lines[cur].Length + 1, "");
            else Replace(cur, -1, lines[cur].Length + 1, "");
        }

        // Bottom-up, so the offsets of the lines above stay valid.
        internal void ChangeColumn(TableAddPosition? add)
        {
            for (int i = Last; i >= First; i--)
            {
                string[] cells = lines[i].Split('\t');
                int k = Math.Min(cell, cells.Length - 2);
                int start = cells.Take(k).Sum(c => c.Length + 1);
                if (add == TableAddPosition.Before) Replace(i, start, 0, "\t");
                else if (add == TableAddPosition.After) Replace(i, start + cells[k].Length + 1, 0, "\t");
                else Replace(i, start, cells[k].Length + 1, "");
            }
        }
    }

    public class TableRowCollection
    {
        private readonly Table table;
        internal TableRowCollection(Table table) { this.table = table; }
        public bool CanAdd => table.Editable;
        public bool CanRemove => table.Editable && table.Last > table.First;
        public void Add(TableAddPosition p, int count) { table.AddRows(p, count); }
        public void Remove() { table.RemoveRow(); }
    }

    public class TableColumnCollection
    {
        private readonly Table table;
        internal TableColumnCollection(Table table) { this.table = table; }
        public bool CanAdd => table.Editable;
        public bool CanRemove => table.Editable && table.Cells > 1;
        public void Add(TableAddPosition p) { table.ChangeColumn(p); }
        public void Remove() { table.ChangeColumn(null); }
    }
}

namespace TXTextControl.RapidSpell
{
    // The namespace is imported by the project; the spell checker itself is Keyoti.RapidSpell.TX.
    public static class RapidSpellInfo { }
}
