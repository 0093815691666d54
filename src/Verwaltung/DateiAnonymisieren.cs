/*
 * Builds a column-wise anonymisation dialog for semicolon-separated files. Choosing or typing a
 * path that exists fills ColData and the grid from the header line. OK copies each combo choice
 * into ColData[i].Op. It then rewrites every data row through ProcessLine and writes a sibling
 * file. GetColData is the one field splitter, used for the header and for every data row, so
 * header and data columns line up by position.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using PRILARIX.RK.Context;

namespace PRILARIX.RK.Verwaltung
{
  public partial class DateiAnonymisieren : Form
  {
    /// <summary>
    /// One entry per header field, in file order. It is rebuilt on each GetCols call and indexed by
    /// each grid row's Tag.
    /// </summary>
    public List<ColDataClass> ColData;
    public DateiAnonymisieren()
    {
      InitializeComponent();
    }

    private void DateiAnonymisieren_Load(object sender, EventArgs e)
    {
    }

    private void DateiAnonymisieren_Shown(object sender, EventArgs e)
    {
      textBoxFile.Text = @"F:\RedatKredit\Master\_B-009\ImportDaten\20150625 Auschnitt csv.csv";
    }

    private void buttonOK_Click(object sender, EventArgs e)
    {
      ProcessFile();
    }

    private void buttonAbbruch_Click(object sender, EventArgs e)
    {
      Close();
    }

    /// <summary>
    /// Clears the grid first, so a path that no longer exists leaves it empty. On an empty file,
    /// ReadLine returns null and GetColData throws. TextChanged catches that.
    /// </summary>
    private void GetCols()
    {
      var DG = dataGridViewCols;
      DG.Rows.Clear();
      if (!File.Exists(textBoxFile.Text))
        return;
      using (var SR = new StreamReader(textBoxFile.Text, Encoding.Default))
      {
        var line = SR.ReadLine();
        var names = GetColData(line);
        ColData = new List<ColDataClass>();
        for (var i = 0; i < names.Count; i++)
          ColData.Add(new ColDataClass(names[i]));
        for (var i = 0; i < ColData.Count; i++)
        {
          var r = DG.Rows.Add(1);
          // Tag keeps the ColData index for ProcessFile. CNR shows it 1-based.
          DG.Rows[r].Tag = i;
          DG.Rows[r].Cells["CNR"].Value = r + 1;
          DG.Rows[r].Cells["CNAME"].Value = ColData[i].Name;
          DG.Rows[r].Cells["COP"].Value = "";
          DG.Rows[r].Cells["CPARAM"].Value = "";
        }
      }
    }

    /// <summary>
    /// Splits one line on ';'. A field that starts with '"' ends at the next '";', or at the line
    /// end if it ends in '"'. Example: "\"a;b\";c" gives ix2 = 4, so it adds "a;b", continues at
    /// index 6 and then adds "c". A trailing ';' yields no final empty field.
    /// </summary>
    private List<string> GetColData(string s)
    {
      var l = new List<string>();
      while (s.Length > 0)
      {
        var ix1 = s.IndexOf(";");
        var ix2 = s.IndexOf("\";");
        if (s.StartsWith("\"") && (ix2 != -1 || s.EndsWith("\"")))
        {
          if (ix2 == -1)
          {
            l.Add(s.Substring(1, s.Length - 2));
            s = "";
          }
          else
          {
            l.Add(s.Substring(1, ix2 - 1));
            // Skips the closing quote and the ';' after it (ix2 + 2).
            s = (s.Length > ix2 + ";".Length) ? s.Substring(ix2 + ";".Length + 1) : "";
          }
        }
        else
        {
          if (ix1 == -1)
          {
            l.Add(s);
            s = "";
          }
          else
          {
            l.Add(s.Substring(0, ix1));
            s = (s.Length > ix1) ? s.Substring(ix1 + 1) : "";
          }
        }
      }
      return l;
    }

    private void ProcessFile()
    {
      var DG = dataGridViewCols;
      for (var r = 0; r < DG.Rows.Count; r++)
        if (!DG.Rows[r].IsNewRow)
        {
          // Takes the leading number of the combo text, e.g. "1 - Numerisch" gives 1. A cell never
          // chosen stays 0.
          var I = RunContext.String2Int(DG.Rows[r].Tag.ToString());
          if (I >= 0 && I < ColData.Count)
            ColData[I].Op = DG.Rows[r].Cells["COP"].Value == null ? 0 : RunContext.String2Int(DG.Rows[r].Cells["COP"].Value.ToString().Split(' ')[0]);
        }
      if (!File.Exists(textBoxFile.Text))
        return;
      var Line = 0;
      var sb = new StringBuilder();
      using (var SR = new StreamReader(textBoxFile.Text, Encoding.Default))
      {
        while (!SR.EndOfStream)
        {
          var L = SR.ReadLine();
          Line++;
          // The header line is copied unchanged. Every later line goes through ProcessLine. The
          // whole output is held in memory before writing.
          sb.AppendLine(Line == 1 ? L : ProcessLine(L));
        }
      }
      // Writes next to the source, e.g. daten.csv becomes daten-anonymisiert.csv.
      var fn = Path.Combine(Path.GetDirectoryName(textBoxFile.Text), Path.GetFileNameWithoutExtension(textBoxFile.Text) + "-anonymisiert" + Path.GetExtension(textBoxFile.Text));
      // Only write errors are caught here. Read errors above propagate to the click handler.
      try
      {
        File.WriteAllText(fn, sb.ToString(), Encoding.Default);
        MessageBox.Show("Datei erzeugt: " + fn, "Anonymisierte Datei schreiben", MessageBoxButtons.OK, MessageBoxIcon.Information);
      }
      catch (Exception e)
      {
        MessageBox.Show(e.Message, "Anonymisierte Datei schreiben", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    /// <summary>
    /// Fields are rejoined with ';'; only a field holding ';' gets its quotes back. Ops 1 and 2 append nothing, so the
    /// field comes out empty and the column count stays the same.
    /// </summary>
    private string ProcessLine(string s)
    {
      var sb = new StringBuilder();
      var l = GetColData(s);
      for (var i = 0; i < l.Count; i++)
      {
        if (i > 0)
          sb.Append(";");
        // Fields beyond the header's column count pass through, as with Op 0.
        if (i >= ColData.Count)
          sb.Append(l[i].Contains(";") ? "\"" + l[i] + "\"" : l[i]);
        else
          switch (ColData[i].Op)
          {
            case 1: break;
            case 2: break;
            default: sb.Append(l[i].Contains(";") ? "\"" + l[i] + "\"" : l[i]); break;
          }
      }
      return sb.ToString();
    }

    private void buttonFSel_Click(object sender, EventArgs e)
    {
      var ofd = new OpenFileDialog();
      ofd.CheckFileExists = true;
      ofd.CheckPathExists = true;
      ofd.Filter = "Importdateien (*.csv;*.txt)|*.csv;*.txt|Alle Dateien (*.*)|*.*";
      ofd.Multiselect = false;
      ofd.FileName = textBoxFile.Text;
      ofd.Title = "Zu anonymisierende Datei auswählen";
      if (ofd.ShowDialog() == DialogResult.OK)
        textBoxFile.Text = ofd.FileName;
    }

    private void textBoxFile_TextChanged(object sender, EventArgs e)
    {
      try
      {
        if (File.Exists(textBoxFile.Text))
          GetCols();
      }
      catch (Exception x)
      {
        System.Diagnostics.Debug.Print(x.Message);
      }
    }
  }

  /// <summary>
  /// Op 0 leaves the column unchanged. ProcessLine treats 1 and 2 as anonymising operations.
  /// </summary>
  public class ColDataClass
  {
    public string Name;
    public int Op;
    public ColDataClass(string ColName)
    {
      Name = ColName;
      Op = 0;
    }
  }
}
