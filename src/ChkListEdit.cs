/*
 * Runs an editor window for a checklist stored as a 1-based list of text lines. "[...]" lines open
 * a section, "(...)" lines open a subsection, and every other line is a question with optional
 * flag prefixes and {...} property blocks. When the form is shown, the caller's list is copied
 * into a working list. The tree is built from the header lines, and each node tag ("T#0", "R#n",
 * "S#n") holds the level letter and the line index. Selecting a node fills the grid with the lines
 * in that scope. Grid edits are written back into lines on CellEndEdit, and the toolbar buttons
 * insert, delete, move or re-level lines in the working list and then rebuild the tree. Saving
 * checks name references, copies the working list into the caller's object and writes the file
 * through a temporary file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using PRILARIX.RK.Context;
using static PRILARIX.RK.Data.WinData;
using PRILARIX.RK.Data;

namespace PRILARIX.RK
{
  /// <summary>
  /// The caller must set cledit before the form is shown, because ChkListEdit_Shown copies from it
  /// straight away.
  /// </summary>
  public class ChkListEdit : Form
  {
    /// <summary>
    /// cledit is the caller's checklist and cli is the working copy that every editing handler
    /// changes. cledit is reassigned only in SaveChkList.
    /// </summary>
    public CheckListInfo cli, cledit;
    /// <summary>
    /// Set while RedrawSectionTree rebuilds the tree, so the AfterSelect events raised by the
    /// rebuild do not refill the grid.
    /// </summary>
    private bool ReTaggingInProgress = false;
    /// <summary>
    /// Set by grid edits, deletions and every grid selection change. It is cleared after the first
    /// display and after a successful save, and it decides whether cancelling asks for
    /// confirmation.
    /// </summary>
    private bool ChangesPending = false;
    /// <summary>
    /// Works in parallel with RefCondTypesVal: index i is both the number shown in the CCOND combo
    /// item ("i - text") and the position of the value stored as {COND=...}.
    /// </summary>
    private string[] RefCondTypes = new string[] { "(keine)", "Ja", "Nein", "Ja oder Nein", "Ja, Nein oder Irrelevant" };
    private string[] RefCondTypesVal = new string[] { "", "j", "n", "jn", "jni" };
    /// <summary>
    /// These three flags control whether the reference columns, the help column and the extra
    /// attribute columns are visible. Each is toggled by its toolbar button.
    /// </summary>
    private bool ShowRef = false;
    private bool ShowHelp = false;
    private bool ShowCLA = false;

    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.TextBox textBoxName;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.Label labelCreated;
    private System.Windows.Forms.Label labelEdited;
    private System.Windows.Forms.SplitContainer splitContainer1;
    private System.Windows.Forms.TreeView treeView1;
    private System.Windows.Forms.ToolStrip toolStripTV;
    private System.Windows.Forms.DataGridView dataGridView1;
    private System.Windows.Forms.ToolStrip toolStrip1;
    private System.Windows.Forms.Button buttonOK;
    private System.Windows.Forms.ToolStripButton tsbADD;
    private System.Windows.Forms.ToolStripButton tsbDEL;
    private System.Windows.Forms.ToolStripButton tsbUP;
    private System.Windows.Forms.ToolStripButton tsbDOWN;
    private System.Windows.Forms.ToolStripButton tsbLEFT;
    private System.Windows.Forms.ToolStripButton tsbRIGHT;
    private System.Windows.Forms.ToolStripButton tsbAUF;
    private System.Windows.Forms.ToolStripButton tsbAB;
    private System.Windows.Forms.ImageList imageList1;
    private System.Windows.Forms.ToolStripLabel tsbTitle;
    private System.Windows.Forms.ToolStripButton tsbQADD;
    private System.Windows.Forms.ToolStripButton tsbQDEL;
    private System.Windows.Forms.ToolStripButton tsbADD2;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.TextBox textBoxComment;
    private System.Windows.Forms.Button buttonSave;
    private System.Windows.Forms.ToolStripButton tsbHelp;
    private System.Windows.Forms.Button buttonAbbruch;
    private System.Windows.Forms.ToolTip toolTip1;
    private System.Windows.Forms.ToolStripButton tsbShowRef;
    private System.Windows.Forms.ToolStripButton tsbShowHelp;
    private System.Windows.Forms.DataGridViewTextBoxColumn CNR;
    private System.Windows.Forms.DataGridViewComboBoxColumn COBJTYPE;
    private System.Windows.Forms.DataGridViewTextBoxColumn CNAME;
    private System.Windows.Forms.DataGridViewTextBoxColumn CREF;
    private System.Windows.Forms.DataGridViewComboBoxColumn CCOND;
    private System.Windows.Forms.DataGridViewCheckBoxColumn CI;
    private System.Windows.Forms.DataGridViewCheckBoxColumn CJN;
    private System.Windows.Forms.DataGridViewCheckBoxColumn CFAZIT;
    private System.Windows.Forms.DataGridViewTextBoxColumn CTEXT;
    private System.Windows.Forms.DataGridViewTextBoxColumn CHELP;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    private System.Windows.Forms.ToolStripButton tsbShowCLA;
    
    public ChkListEdit()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Prepares the grid before any data is shown: it fills the combo column items and adds one
    /// extra column for each default checklist attribute.
    /// </summary>
    private void ChkListEdit_Load( object sender, EventArgs e )
    {
      var DataGrid = dataGridView1;
      DataGrid.RowsDefaultCellStyle.WrapMode = DataGridViewTriState.True;
      var cob = (DataGridViewComboBoxColumn)dataGridView1.Columns[ "COBJTYPE" ];
      cob.Items.Clear();
      // Only entries 1 to 5 of OBJ.ShortName are offered, so index 0 cannot be picked.
      // DisplaySectionList shows index 0 as an empty cell.
      for( int o = 1; o < 6; o++ )
        cob.Items.Add( OBJ.ShortName[ o ] );
      DataGrid.Columns[ "CNAME" ].ToolTipText = "Kurzname zur Referenzierung abhängiger Fragen (ist dann in der Spalte 'Abhängig von' einzutragen)";
      DataGrid.Columns[ "CREF" ].ToolTipText = "Kurzname (aus der Spalte 'Name') der Frage, von deren Beantwortung die Anzeige dieser Frage abhängig gemacht werden soll";
      DataGrid.Columns[ "CCOND" ].ToolTipText = "Art der Abhängigkeit: Welche Antworten auf die referenzierte Frage führen dazu, daß diese Frage angezeigt wird";
      cob = (DataGridViewComboBoxColumn)DataGrid.Columns[ "CCOND" ];
      cob.Items.Clear();
      // The items are written as "i - text". SaveChangedData recovers the index from the first
      // character alone, which works because there are only five entries (0 to 4).
      for( int i = 0; i < RefCondTypes.Length; i++ )
        cob.Items.Add( i + " - " + RefCondTypes[ i ] );
      tsbShowRef.Image = ShowRef ? imageList1.Images[ "QueryShowRef.ico" ] : imageList1.Images[ "QueryHideRef.ico" ];
      tsbShowHelp.Image = ShowHelp ? imageList1.Images[ "QueryShowHelp.ico" ] : imageList1.Images[ "QueryHideHelp.ico" ];
      tsbShowCLA.Image = ShowCLA ? imageList1.Images[ "QueryShowCLA.ico" ] : imageList1.Images[ "QueryHideCLA.ico" ];
      rkData.rkDaten.ReadCheckListAttributes();
      // The toggle button is shown only when at least one attribute is defined, since otherwise it
      // would have no columns to switch.
      tsbShowCLA.Visible = rkData.rkDaten.ChkDefaultAttribList.Count > 0;
      // An attribute with no Values gets a free-text column. Otherwise it gets a combo whose items
      // are its ';'-separated values. Both are named "CLA_" + Token, which DisplaySectionList and
      // SaveChangedData use to find the cell.
      for( int i = 0; i < rkData.rkDaten.ChkDefaultAttribList.Count; i++ ) {
        if( string.IsNullOrEmpty( rkData.rkDaten.ChkDefaultAttribList[ i ].Values ) ) {
          var col = new DataGridViewTextBoxColumn();
          col.Name = "CLA_" + rkData.rkDaten.ChkDefaultAttribList[ i ].Token;
          col.HeaderText = rkData.rkDaten.ChkDefaultAttribList[ i ].Name;
          col.ToolTipText = rkData.rkDaten.ChkDefaultAttribList[ i ].Desc;
          DataGrid.Columns.Add( col );
          // Attribute i is placed at display position 2 + i, ahead of the fixed columns that
          // follow COBJTYPE.
          col.DisplayIndex = 2 + i;
          col.Visible = ShowCLA;
        } else {
          var col = new DataGridViewComboBoxColumn();
          col.Name = "CLA_" + rkData.rkDaten.ChkDefaultAttribList[ i ].Token;
          col.HeaderText = rkData.rkDaten.ChkDefaultAttribList[ i ].Name;
          col.ToolTipText = rkData.rkDaten.ChkDefaultAttribList[ i ].Desc;
          col.Items.AddRange( rkData.rkDaten.ChkDefaultAttribList[ i ].Values.Split( ';' ) );
          DataGrid.Columns.Add( col );
          col.DisplayIndex = 2 + i;
          col.Visible = ShowCLA;
        }
      }
    }

    /// <summary>
    /// Loads the working copy and the header fields, then shows the whole list with the root node
    /// selected.
    /// </summary>
    private void ChkListEdit_Shown( object sender, EventArgs e )
    {
      MDIData.SetWinSize( this, 1000, 600 );
      // From here on all edits go to cli, so cancelling leaves cledit as it was.
      cli = cledit.Copy( null );
      textBoxName.Text = Path.GetFileNameWithoutExtension( cli.FileName );
      textBoxComment.Text = cli.Comment;
      labelCreated.Text = cli.DateCreated + " von " + cli.Creator;
      labelEdited.Text = cli.DateModified + " von " + cli.Editor;
      this.Text = "Checkliste '" + textBoxName.Text + "' editieren";             
      // Selecting the root raises AfterSelect, and that fills the grid with every line.
      DisplaySectionTree( 0 );
      AppConfig.AppCfg.ShowTutorial( "CHK", "Checklisten", true );
      var DataGrid = dataGridView1;
      var col = DataGrid.Columns[ "CNAME" ];
      // The chained assignment sets CNAME, CREF and CCOND together to ShowRef.
      col.Visible = DataGrid.Columns[ "CREF" ].Visible = DataGrid.Columns[ "CCOND" ].Visible = ShowRef;
      col.Visible = ShowRef;
      DataGrid.Columns[ "CHELP" ].Visible = ShowHelp;
      // Reset last, because filling the grid raises SelectionChanged, which sets the flag even
      // though nothing has been edited yet.
      ChangesPending = false;
    }

    private void buttonOK_Click( object sender, EventArgs e )
    {
      if( VerifyChkList() ) SaveChkList( true );
    }

    private void buttonSave_Click( object sender, EventArgs e )
    {
      if( VerifyChkList() ) SaveChkList( false );
    }

    /// <summary>
    /// With no pending changes the form closes at once. Otherwise it closes only when the user
    /// answers Yes.
    /// </summary>
    private void buttonAbbruch_Click( object sender, EventArgs e )
    {
      var r = DialogResult.Yes;
      if( ChangesPending )
        r = MessageBox.Show( "Alle Änderungen verwerfen?", "Editieren abbrechen", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2 );
      if( r == DialogResult.Yes )
        Close();
    }

    /// <summary>
    /// Writes the working list to "&lt;name&gt;.chk" in RunContext.ChkListVz, with the name taken
    /// from textBoxName. The data is first written to "&lt;name&gt;.tmp" and then copied over the
    /// target, so a failed write leaves the existing .chk file as it was.
    /// </summary>
    public void SaveChkList( bool CloseForm )
    {
      string fnTMP = textBoxName.Text + ".tmp";
      string fn = textBoxName.Text + ".chk";
      string fileName = Path.Combine( RunContext.ChkListVz, fnTMP );
      string fileName2 = Path.Combine( RunContext.ChkListVz, fn );

      // Keeps the previous state of cledit so the catch block can put it back if writing fails.
      var cledit0 = cledit.Copy( null );
      cledit = cli.Copy( cledit );
      try {
        cledit.Comment = textBoxComment.Text;
        cledit.DateModified = DateTime.Now.ToString();
        // User number 0 stores an empty editor name. Any other number is looked up in AppUserList.
        cledit.Editor = AppConfig.AppCfg.CurrentUserNr == 0 ? "" : AppConfig.AppCfg.AppUserList[ AppConfig.AppCfg.CurrentUserNr ].Name;
        // QAnz counts only question lines, meaning lines not starting with "[" or "(". For
        // example, "[A]", "q1", "(S)", "q2" gives RawQAnz 4 and QAnz 2.
        cledit.QAnz = 0;
        for( int i = 1; i <= cledit.RawQAnz; i++ )
          if( !cledit.QList[ i ].StartsWith( "[" ) && !cledit.QList[ i ].StartsWith( "(" ) )
            cledit.QAnz++;
        // "[Info]" is joined directly to the creation date with no separator, followed by the
        // creator, modified date, editor and comment separated by "|".
        string data = "[Info]";
        data = data + cledit.DateCreated + "|" + cledit.Creator + "|" + cledit.DateModified + "|" + cledit.Editor + "|" + cledit.Comment;
        using( StreamWriter sw = new StreamWriter( fileName, false, Encoding.Default ) ) {
          sw.WriteLine( "# " + RunContext.ProgName + " Fragenkatalog" );
          sw.WriteLine( data );
          // Each entry must stay on one line in the file, so CR characters are removed and LF
          // characters become "|". DisplaySectionList turns "|" back into line breaks.
          for( int i = 1; i <= cledit.RawQAnz; i++ )
            sw.WriteLine( cledit.QList[ i ].Replace( "\r", "" ).Replace( "\n", "|" ) );
        }
        // The overwriting copy replaces the target only after the temporary file has been written
        // completely.
        File.Copy( fileName, fileName2, true );
        File.Delete( fileName );
        // On a rename the old file is deleted, unless the names differ only in letter case. On a
        // case-insensitive file system such a name refers to the file that was just written.
        if( cledit.FileName != fn ) {
          if( string.Compare( cledit.FileName, fn, true ) != 0 )
            File.Delete( Path.Combine( RunContext.ChkListVz, cledit.FileName ) );
          cledit.FileName = fn;
        }
        ChangesPending = false;
      } catch( Exception ex ) {
        MessageBox.Show( "Checklistendatei '" + fileName2 + "' konnte nicht geschrieben werden:\n" + ex.Message, "Fehler beim Speichern", MessageBoxButtons.OK, MessageBoxIcon.Error );
        // Puts cledit back to the saved state, so a failed save leaves the caller's object
        // unchanged.
        cledit = cledit0.Copy( cledit );
        return;
      }
      // Only reached when the write succeeded, so with CloseForm the form closes after a save.
      if( CloseForm )
        this.Close(); 
    }

    /// <summary>
    /// Warns about dependencies that point from a lower-numbered reference level to a question with
    /// a higher one. It returns false only if issues are found and the user does not answer Yes.
    /// </summary>
    public bool VerifyChkList()
    {
      // collect level (trigp), reference name & question to nr.
      var zlist = new int[ cli.RawQAnz + 1 ];
      var nlist = new string[ cli.RawQAnz + 1 ];
      var rlist = new string[ cli.RawQAnz + 1 ];
      for( int i = 1; i <= cli.RawQAnz; i++ ) {
        // Flags are stripped first so that the {...} blocks start the string. Header lines never
        // start with "{" and so leave all three arrays empty.
        string str = cli.QList[ i ].TrimStart( '!', '+', '*' );
        // Consumes leading {...} blocks one after another and stops at the first text that is not
        // a block, or when no "}" is left.
        while( str.StartsWith( "{" ) && ( str.IndexOf( "}" ) != -1 ) ) {
          var j = str.IndexOf( "}" );
          var s = str.Substring( 1, j - 1 );
          str = ( str.Length > ( j + 1 ) ) ? str.Substring( j + 1 ) : "";
          if( s.StartsWith( "NAME=" ) ) nlist[ i ] = s.Substring( 5 );
          if( s.StartsWith( "REF=" ) ) rlist[ i ] = s.Substring( 4 );
          // A block equal to one of the six OBJ.Token entries sets the question's level to that
          // index. Questions without a token keep level 0.
          for( int k = 0; k < 6; k++ )
            if( OBJ.Token[ k ] == s ) zlist[i] = k;
        }
      }
      var sb = new StringBuilder();
      // Checks each named question i against every question j whose REF matches the name, ignoring
      // case. For example, if question 3 has {NAME=a} at level 3 and question 7 has {REF=a} at
      // level 2, then 3 > 2 and the line "ShortName[2] - Frage 7" is reported.
      for( int i = 1; i <= cli.RawQAnz; i++ ) {
        if( !string.IsNullOrEmpty( nlist[ i ] ) ) {
          var lev = zlist[ i ];
          // Level 0 is shown under the name for level 1 in the message only. The comparison below
          // still uses the raw values.
          if( lev == 0 ) lev = 1;
          var msg = "Von Frage " + i + " (Name='" + nlist[ i ] + "') abhängige Fragen mit höherer Bezugsebene als '" + OBJ.ShortName[ lev ] + "':";
          var sb2 = new StringBuilder();
          for( int j = 1; j <= cli.RawQAnz; j++ )
            if( string.Compare( nlist[ i ], rlist[ j ], true ) == 0 )
              if( zlist[ i ] > zlist[ j ] )
                sb2.AppendLine( "   " + OBJ.ShortName[ ( zlist[ j ] == 0 ) ? 1 : zlist[ j ] ] + " -  Frage " + j );
          var errlist = sb2.ToString();
          if( !string.IsNullOrEmpty( errlist ) ) {
            sb.AppendLine( msg );
            sb.AppendLine( errlist );
          }
        }
      }
      var res = sb.ToString();
      if( !string.IsNullOrEmpty( res ) ) {
        // Any answer other than Yes, including Cancel, stops the save.
        var v = MessageBox.Show( res + "\nChecklistendaten trotzdem speichern?", "Abhängigkeiten überprüfen", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning );
        if( v != DialogResult.Yes)
          return false;
      }
      return true;
    }

    /// <summary>
    /// The toolbar is updated on every selection, but the grid is left alone while
    /// RedrawSectionTree is rebuilding the tree.
    /// </summary>
    private void treeView1_AfterSelect( object sender, TreeViewEventArgs e )
    {
      DisplayTreeViewToolBar();
      if( ReTaggingInProgress ) return;
      RedrawSectionList();
    }

    /// <summary>
    /// Reads the line index (after "X#") and the level letter from the selected node's tag and
    /// shows that scope in the grid.
    /// </summary>
    public void RedrawSectionList()
    {
      var tv = treeView1;
      if( tv.SelectedNode != null ) {
        var nr = RunContext.String2Int( tv.SelectedNode.Tag.ToString().Substring( 2 ) );
        var lvl = tv.SelectedNode.Tag.ToString().Substring( 0, 1 );
        DisplaySectionList( nr, lvl );
      }
    }

    /// <summary>
    /// Rebuilds the tree from the header lines and selects the node whose line index equals SelNr,
    /// or the root when SelNr is 0. Selecting a node raises AfterSelect, which refills the grid
    /// unless ReTaggingInProgress is set.
    /// </summary>
    public void DisplaySectionTree( int SelNr )
    {
      var TV = treeView1;
      TV.Nodes.Clear();

      TreeNode Root = TV.Nodes.Add( "T#1", "Rubriken", "check.ico", "check.ico" );
      Root.Tag = "T#0";
      TreeNode Node = null;
      TreeNode Node2 = null;
      for( int i = 1; i <= cli.RawQAnz; i++ ) {
        if( cli.QList[ i ].StartsWith( "[" ) && cli.QList[ i ].EndsWith( "]" ) ) {
          Node = Root.Nodes.Add( "R#" + i, cli.QList[ i ].Substring( 1, cli.QList[ i ].Length - 2 ), "check_rubrik.ico", "check_rubrik.ico" );
          Node.Tag = "R#" + i;
          if( i == SelNr ) TV.SelectedNode = Node;
        }
        // A subsection node hangs under the most recent section node, so a "(...)" line needs a
        // "[...]" line somewhere before it. tsbRIGHT_Click checks this before it converts a
        // section.
        if( cli.QList[ i ].StartsWith( "(" ) && cli.QList[ i ].EndsWith( ")" ) ) {
          Node2 = Node.Nodes.Add( "S#" + i, cli.QList[ i ].Substring( 1, cli.QList[ i ].Length - 2 ), "check_unterrubrik.ico", "check_unterrubrik.ico" );
          Node2.Tag = "S#" + i;
          if( i == SelNr ) TV.SelectedNode = Node2;
        }
      }

      // A SelNr that points to no header line selects nothing.
      if( SelNr == 0 ) TV.SelectedNode = Root;
      Root.ExpandAll();
    }

    /// <summary>
    /// Rebuilds the tree and keeps the current selection by its line index, without refilling the
    /// grid on the way.
    /// </summary>
    public void RedrawSectionTree()
    {
      ReTaggingInProgress = true;
      var TV = treeView1;
      var nr = TV.SelectedNode != null ? RunContext.String2Int( TV.SelectedNode.Tag.ToString().Substring( 2 ) ) : 0;
      DisplaySectionTree( nr );
      ReTaggingInProgress = false;
    }

    /// <summary>
    /// Enables each tree button according to the selected level: T is the root, R a section and S a
    /// subsection.
    /// </summary>
    public void DisplayTreeViewToolBar()
    {
      var TV = treeView1;
      var nr = 0;
      var lvl = "";
      if( TV.SelectedNode != null ) {
        nr = RunContext.String2Int( TV.SelectedNode.Tag.ToString().Substring( 2 ) );
        lvl = TV.SelectedNode.Tag.ToString().Substring( 0, 1 );
      }
      // When nothing is selected, lvl is "" and IndexOf("") returns 0, so these buttons report
      // enabled. The click handlers return early when SelectedNode is null.
      tsbADD.Enabled = "TR".IndexOf( lvl ) != -1;
      tsbADD2.Enabled = "RS".IndexOf( lvl ) != -1;
      tsbDEL.Enabled = "RS".IndexOf( lvl ) != -1;
      tsbUP.Enabled = "RS".IndexOf( lvl ) != -1;
      tsbDOWN.Enabled = "RS".IndexOf( lvl ) != -1;
      tsbLEFT.Enabled = "S".IndexOf( lvl ) != -1;
      tsbRIGHT.Enabled = "R".IndexOf( lvl ) != -1;
    }

    /// <summary>
    /// Fills the grid with the lines after sPos that belong to scope sLvl. Each row is tagged with
    /// its kind (Q, R or S) and line index, and sPos 0 with a null sLvl means the current tree
    /// selection.
    /// </summary>
    public void DisplaySectionList( int sPos, string sLvl )
    {
      var DataGrid = dataGridView1;
      if( sPos == 0 && sLvl == null ) {
        var tv = treeView1;
        if( tv.SelectedNode != null ) {
          sPos = RunContext.String2Int( tv.SelectedNode.Tag.ToString().Substring( 2 ) );
          sLvl = tv.SelectedNode.Tag.ToString().Substring( 0, 1 );
        }
      }
      DataGrid.Rows.Clear();

      int ip = 0;
      // pq stays true until a header line ends the scope. The loop goes on to the end of the list,
      // but no rows are added after that point.
      var pq = true;
      DataGridViewCellStyle drcs = null;
      var StyleR = new DataGridViewCellStyle();
      StyleR.ForeColor = Color.DarkBlue;
      StyleR.Font = new Font( "Microsoft Sans Serif", 13.0F, FontStyle.Bold );
      StyleR.BackColor = Color.LightGray;
      var StyleS = new DataGridViewCellStyle();
      StyleS.ForeColor = Color.Blue;
      StyleS.Font = new Font( "Microsoft Sans Serif", 12.0F, FontStyle.Bold );
      StyleS.BackColor = Color.LightGray;

      // The header text between the brackets becomes the title, with the first and last characters
      // cut off.
      switch( sLvl ) {
        case "T":
          tsbTitle.Text = "Alle Fragen in " + textBoxName.Text;
          break;
        case "R":
          tsbTitle.Text = "Fragen in Rubrik " + cli.QList[ sPos ].Substring( 1, cli.QList[ sPos ].Length - 2 );
          break;
        case "S":
          tsbTitle.Text = "Fragen in Unterrubrik " + cli.QList[ sPos ].Substring( 1, cli.QList[ sPos ].Length - 2 );
          break;
        default:
          tsbTitle.Text = "";
          break;
      }
      
      for( int p = sPos + 1; p <= cli.RawQAnz; p++ ) {
        string Qline = cli.QList[ p ];

        string Qkind = "Q";
        if( Qline.StartsWith( "[" ) && Qline.EndsWith( "]" ) ) Qkind = "R";
        if( Qline.StartsWith( "(" ) && Qline.EndsWith( ")" ) ) Qkind = "S";

        string iQline = Qline;
        bool iQIsError = false;
        bool iQIsIJN = true;
        bool iQisFazit = false;
        string iQRef = "";
        string iQName = "";
        string iQHelp = "";
        int iQCond = 0;
        // Formatierungskennzeichen bearbeiten
        switch( Qkind ) {
          // Only the root scope shows later section rows. In a section or subsection scope, the
          // next "[" line ends the listing.
          case "R":
            if( sLvl != "T" )
              pq = false;
            Qline = Qline.Substring( 1, Qline.Length - 2 );
            drcs = StyleR;
            break;
          case "S":
            // A subsection scope also ends at the next "(" line. A section scope keeps going
            // through its subsections and shows their header rows.
            if( sLvl != "T" && sLvl != "R" )
              pq = false;
            Qline = Qline.Substring( 1, Qline.Length - 2 );
            drcs = StyleS;
            break;
          default:
            // The flags may come in any order. "*" clears the J/N flag, "!" sets the error flag
            // and "+" sets the Fazit flag. For example, "+*text" gives Fazit true and J/N false.
            while( Qline.StartsWith( "*" ) || Qline.StartsWith( "!" ) || Qline.StartsWith( "+" ) ) {
              if( Qline.StartsWith( "*" ) ) { Qline = Qline.Substring( 1 ); iQIsIJN = false; }
              if( Qline.StartsWith( "!" ) ) { Qline = Qline.Substring( 1 ); iQIsError = true; }
              if( Qline.StartsWith( "+" ) ) { Qline = Qline.Substring( 1 ); iQisFazit = true; }
            }
            drcs = null;
            break;
        }
        if( pq ) {
          DataGrid.Rows.Add( 1 );
          // The tag matches the tree format ("Q#12"). Every toolbar handler and SaveChangedData
          // read the line index back from it.
          DataGrid.Rows[ ip ].Tag = Qkind + "#" + p;
          DataGrid.Rows[ ip ].Cells[ "CNR" ].Value = ip + 1;
          // Header rows are read-only, so only question lines can be edited in the grid.
          DataGrid.Rows[ ip ].ReadOnly = ( Qkind != "Q" );
          var ipTrig = 0;
          // The object-type token is accepted only at the start, right after the flags.
          // SaveChangedData writes it in that position.
          for( int k = 0; k < 6; k++ )
            if( Qline.StartsWith( "{" + OBJ.Token[ k ] + "}" ) ) {
              ipTrig = k;
              Qline = Qline.Substring( OBJ.Token[ k ].Length + 2 );
            }
          // Each later {key=value} block is split at its first "=" only, so a value may itself
          // contain "=". Unknown keys are skipped, and the first text that is not a block becomes
          // the question text.
          while( Qline.StartsWith( "{" ) && ( Qline.IndexOf( "}" ) != -1 ) ) {
            var j = Qline.IndexOf( "}" );
            var s = Qline.Substring( 1, j - 1 );
            var a = s.Split( new char[] { '=' }, 2 );
            switch( a[ 0 ].ToUpper() ) {
              case "NAME":
                iQName = a.Length == 0 ? "" : a[ 1 ];
                break;
              case "REF":
                iQRef = a.Length == 0 ? "" : a[ 1 ];
                break;
              case "COND":
                // A COND value is matched against RefCondTypesVal ignoring case. For example, "JN"
                // selects index 3, and a value found in no entry leaves 0, which displays as an
                // empty cell.
                iQCond = 0;
                if( a.Length != 0 )
                  for( int i = 0; i < RefCondTypesVal.Length; i++ )
                    if( string.Compare( RefCondTypesVal[ i ], a[ 1 ], true ) == 0 )
                      iQCond = i;
                break;
              case "HELP":
                // Help text is stored with "|" in place of line breaks, in the same way as the
                // question text.
                iQHelp = a.Length == 0 ? "" : a[ 1 ].Replace( "|", Environment.NewLine );
                break;
              case "ATTRIB":
                // The value has the form "Token:value". It is shown only if the attribute has no
                // value list, or the value is one of its ';' items. Both ends are wrapped in ';'
                // so only whole items match: with Values "a;b" the value "b" is found in ";a;b;",
                // but the value "a;" is not.
                for( int i = 0; i < rkData.rkDaten.ChkDefaultAttribList.Count; i++ ) {
                  if( a[ 1 ].StartsWith( rkData.rkDaten.ChkDefaultAttribList[ i ].Token + ":", StringComparison.OrdinalIgnoreCase ) ) {
                    string ss = a[ 1 ].Substring( rkData.rkDaten.ChkDefaultAttribList[ i ].Token.Length + 1 );
                    if( string.IsNullOrEmpty( rkData.rkDaten.ChkDefaultAttribList[ i ].Values ) || ( ( ";" + rkData.rkDaten.ChkDefaultAttribList[ i ].Values + ";" ).IndexOf( ";" + ss + ";", StringComparison.OrdinalIgnoreCase ) != -1 ) )
                      DataGrid.Rows[ ip ].Cells[ "CLA_" + rkData.rkDaten.ChkDefaultAttribList[ i ].Token ].Value = ss;
                  }
                }
                break;
            }
            Qline = Qline.Substring( j + 1 );
          }

          DataGrid.Rows[ ip ].Cells[ "COBJTYPE" ].Value = ipTrig == 0 ? "" : OBJ.ShortName[ ipTrig ];
          DataGrid.Rows[ ip ].Cells[ "CNAME" ].Value = iQName;
          DataGrid.Rows[ ip ].Cells[ "CREF" ].Value = iQRef;
          // This builds the same "i - text" string as the combo items created in ChkListEdit_Load,
          // so the cell matches one of them.
          DataGrid.Rows[ ip ].Cells[ "CCOND" ].Value = iQCond == 0 ? "" : iQCond + " - " + RefCondTypes[ iQCond ];
          DataGrid.Rows[ ip ].Cells[ "CI" ].Value = iQIsError;
          DataGrid.Rows[ ip ].Cells[ "CJN" ].Value = iQIsIJN;
          DataGrid.Rows[ ip ].Cells[ "CFAZIT" ].Value = iQisFazit;
          DataGrid.Rows[ ip ].Cells[ "CTEXT" ].Value = Qline.Replace( "|", Environment.NewLine );
          DataGrid.Rows[ ip ].Cells[ "CHELP" ].Value = iQHelp;
          // Header rows get the larger coloured style, and their three checkboxes are forced to
          // false and made read-only.
          if( drcs != null ) {
            DataGrid.Rows[ ip ].DefaultCellStyle = drcs;
            DataGrid.Rows[ ip ].Cells[ "CI" ].Value = false;
            DataGrid.Rows[ ip ].Cells[ "CJN" ].Value = false;
            DataGrid.Rows[ ip ].Cells[ "CFAZIT" ].Value = false;
            DataGrid.Rows[ ip ].Cells[ "CI" ].ReadOnly = true;
            DataGrid.Rows[ ip ].Cells[ "CJN" ].ReadOnly = true;
            DataGrid.Rows[ ip ].Cells[ "CFAZIT" ].ReadOnly = true;
          }
          // Each cell gets its column's tooltip, including the attribute descriptions.
          for( int i = 0; i < DataGrid.Columns.Count; i++ ) DataGrid.Rows[ ip ].Cells[ i ].ToolTipText = DataGrid.Columns[ i ].ToolTipText;
          ip++;
        }
      }
      // The grid selects its first row by itself, and a header row is deselected because only
      // question rows may be selected.
      if( DataGrid.Rows.Count > 0 )
        if( DataGrid.Rows[ 0 ].Tag != null )
          if( DataGrid.Rows[ 0 ].Tag.ToString().Substring( 0, 1 ) != "Q" )
            DataGrid.Rows[ 0 ].Selected = false; ;
      DisplayListViewToolBar();
    }            

    /// <summary>
    /// Moving up is disabled while the first row is selected and moving down while the last row is
    /// selected. Deleting needs at least one selected row.
    /// </summary>
    public void DisplayListViewToolBar()
    {
      var DataGrid = dataGridView1;
      tsbAUF.Enabled = false;
      tsbAB.Enabled = false;
      if( DataGrid.SelectedRows.Count > 0 ) {
        tsbAUF.Enabled = !DataGrid.Rows[ 0 ].Selected;
        tsbAB.Enabled = !DataGrid.Rows[ DataGrid.Rows.Count - 1 ].Selected;
      }
      tsbQDEL.Enabled = DataGrid.SelectedRows.Count > 0;
    }

    /// <summary>
    /// Inserts a new section header and selects it. From the root it is appended after the last
    /// line; from a section it goes just before the next section, behind the whole current section
    /// including its subsections.
    /// </summary>
    private void tsbADD_Click( object sender, EventArgs e )
    {
      var TV = treeView1;
      if( TV.SelectedNode == null )
        return;
      var nr = RunContext.String2Int( TV.SelectedNode.Tag.ToString().Substring( 2 ) );
      var lvl = TV.SelectedNode.Tag.ToString().Substring( 0, 1 );
      var vs = "";
      if( lvl == "T" ) {
        vs = "[Neue Rubrik (Klicken zum Umbenennen)]";
        nr = cli.RawQAnz + 1;
      }
      if( lvl == "R" ) {
        vs = "[Neue Rubrik (Klicken zum Umbenennen)]";
        nr++;
        while( nr <= cli.RawQAnz && !cli.QList[ nr ].StartsWith( "[" ) ) nr++;
      }
      if( vs != "" ) {
        cli.RawQAnz++;
        // Shifts every line from nr onwards up by one slot to make room. QList must have space for
        // one more entry.
        for( int i = cli.RawQAnz; i > nr; i-- ) cli.QList[ i ] = cli.QList[ i - 1 ];
        cli.QList[ nr ] = vs;
        DisplaySectionTree( nr );
      }
    }

    /// <summary>
    /// After confirmation, removes the selected header together with all lines up to the next
    /// section, or for a subsection up to the next section or subsection.
    /// </summary>
    private void tsbDEL_Click( object sender, EventArgs e )
    {
      var TV = treeView1;
      if( TV.SelectedNode == null )
        return;
      var nr = RunContext.String2Int( TV.SelectedNode.Tag.ToString().Substring( 2 ) );
      var lvl = TV.SelectedNode.Tag.ToString().Substring( 0, 1 );
      var vs = "";
      if( lvl == "T" ) return;
      if( lvl == "R" ) vs = "Rubrik";
      if( lvl == "S" ) vs = "Unterrubrik";
      var v = MessageBox.Show( vs + " '" + TV.SelectedNode.Text + "' mit allen darin enthaltenen Elementen löschen?", vs + " löschen", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question );
      if( v == DialogResult.Yes ) {
        int i = nr + 1;
        while( i <= cli.RawQAnz && !cli.QList[ i ].StartsWith( "[" ) && ( !cli.QList[ i ].StartsWith( "(" ) || lvl != "S" ) ) i++;
        for( int j = i; j <= cli.RawQAnz; j++ )
          cli.QList[ nr + j - i ] = cli.QList[ j ];
        cli.RawQAnz = cli.RawQAnz + nr - i;
        // Selects the closest header before the deleted block, or the root (k = 0) if there is
        // none.
        int k = nr - 1;
        while( k > 0 && !cli.QList[ k ].StartsWith( "[" ) && !cli.QList[ k ].StartsWith( "(" ) ) k--;
        DisplaySectionTree( k );
      }
    }

    /// <summary>
    /// Writes a renamed node label back into its header line with the brackets for its level.
    /// </summary>
    private void treeView1_AfterLabelEdit( object sender, NodeLabelEditEventArgs e )
    {
      Debug.Print( "AfterLabelEdit" );
      var TV = treeView1;
      if( e.Node != null ) {
        var nr = RunContext.String2Int( e.Node.Tag.ToString().Substring( 2 ) );
        var lvl = e.Node.Tag.ToString().Substring( 0, 1 );
        Debug.Print( "Tag=" + e.Node.Tag.ToString() );
        Debug.Print( "sPos=" + nr + " Label=" + e.Label );
        // Label is null when the edit ends without a change. The root label is not stored
        // anywhere, so renaming the root is cancelled.
        if( e.Label != null ) {
          if( lvl == "T" )
            e.CancelEdit = true;
          if( lvl == "R" )
            cli.QList[ nr ] = "[" + e.Label + "]";
          if( lvl == "S" )
            cli.QList[ nr ] = "(" + e.Label + ")";
        }
      }
    }

    /// <summary>
    /// Inserts a new subsection header. From a section it goes at the end of that section; from a
    /// subsection it goes right after that subsection's questions. Nothing happens for the root.
    /// </summary>
    private void tsbADD2_Click( object sender, EventArgs e )
    {
      var TV = treeView1;
      if( TV.SelectedNode == null )
        return;
      var nr = RunContext.String2Int( TV.SelectedNode.Tag.ToString().Substring( 2 ) );
      var lvl = TV.SelectedNode.Tag.ToString().Substring( 0, 1 );
      var vs = "";
      if( lvl == "T" ) vs = "";
      if( lvl == "R" ) {
        vs = "(Neue Unterrubrik (Klicken zum Umbenennen))";
        nr++;
        while( nr <= cli.RawQAnz && !cli.QList[ nr ].StartsWith( "[" ) ) nr++;
      }
      if( lvl == "S" ) {
        vs = "(Neue Unterrubrik (Klicken zum Umbenennen))";
        nr++;
        while( nr <= cli.RawQAnz && !cli.QList[ nr ].StartsWith( "[" ) && !cli.QList[ nr ].StartsWith( "(" ) ) nr++;
      }
      if( vs != "" ) {
        cli.RawQAnz++;
        for( int i = cli.RawQAnz; i > nr; i-- ) cli.QList[ i ] = cli.QList[ i - 1 ];
        cli.QList[ nr ] = vs;
        DisplaySectionTree( nr );
      }
    }

    /// <summary>
    /// Swaps the selected block with the block of the same level directly before it. Both are taken
    /// from the snapshot t and copied back in swapped order.
    /// </summary>
    private void tsbUP_Click( object sender, EventArgs e )
    {
      var TV = treeView1;
      if( TV.SelectedNode == null )
        return;
      var nr = RunContext.String2Int( TV.SelectedNode.Tag.ToString().Substring( 2 ) );
      var imin = 0;
      var lvl = TV.SelectedNode.Tag.ToString().Substring( 0, 1 );

      var t = new string[ cli.RawQAnz + 1 ];
      Array.Copy( cli.QList, t, cli.RawQAnz + 1 );
      int iu = nr - 1;
      int n = 0;
      int m = 0;
      if( lvl == "T" ) return;

      // iu is the start of the previous section and n its length, and imin is the length of the
      // current section. For example, with 1 "[A]", 2 "q", 3 "[B]", 4 "q", 5 "q", moving B gives
      // iu=1, n=2 and imin=3, which produces "[B]", "q", "q", "[A]", "q".
      if( lvl == "R" ) {
        while( iu > 0 && !cli.QList[ iu ].StartsWith( "[" ) )
          iu--;
        n = nr - iu;
        m = nr + 1;
        while( m <= cli.RawQAnz && !cli.QList[ m ].StartsWith( "[" ) )
          m++;
        imin = m - nr;
      }

      if( lvl == "S" ) {
        while( iu > 0 && !cli.QList[ iu ].StartsWith( "[" ) && !cli.QList[ iu ].StartsWith( "(" ) ) iu--;
        // If the header above is the parent section, the subsection is already first inside it and
        // stays put (iu = 0).
        if( cli.QList[ iu ].StartsWith( "[" ) )
          iu = 0;
        else {
          n = nr - iu;
          m = nr + 1;
          while( m <= cli.RawQAnz && !cli.QList[ m ].StartsWith( "[" ) && !cli.QList[ m ].StartsWith( "(" ) ) m++;
          imin = m - nr;
        }
      }

      // iu = 0 also covers a section with no section before it, so nothing moves.
      if( iu != 0 ) {
        Array.Copy( t, nr, cli.QList, iu, imin );
        Array.Copy( t, iu, cli.QList, iu + imin, n );
        DisplaySectionTree( iu );
      }
    }

    /// <summary>
    /// Swaps the selected block with the following block of the same level. The next block is
    /// copied to nr, and the current block goes after it.
    /// </summary>
    private void tsbDOWN_Click( object sender, EventArgs e )
    {
      var TV = treeView1;
      if( TV.SelectedNode == null )
        return;
      var nr = RunContext.String2Int( TV.SelectedNode.Tag.ToString().Substring( 2 ) );
      var imin = 0;
      var lvl = TV.SelectedNode.Tag.ToString().Substring( 0, 1 );

      var t = new string[ cli.RawQAnz + 1 ];
      Array.Copy( cli.QList, t, cli.RawQAnz + 1 );
      int iu = nr + 1;
      int n = 0;
      int m = 0;
      if( lvl == "T" ) return;
      if( lvl == "R" ) {
        while( iu <= cli.RawQAnz && !cli.QList[ iu ].StartsWith( "[" ) )
          iu++;
        imin = iu - nr;
        m = iu + 1;
        while( m <= cli.RawQAnz && !cli.QList[ m ].StartsWith( "[" ) )
          m++;
        n = m - iu;
      }

      if( lvl == "S" ) {
        while( iu <= cli.RawQAnz && !cli.QList[ iu ].StartsWith( "[" ) && !cli.QList[ iu ].StartsWith( "(" ) )
          iu++;
        // If the next header is a section, the subsection is already last in its section, so iu is
        // set past the end and nothing moves.
        if( iu <= cli.RawQAnz && cli.QList[ iu ].StartsWith( "[" ) )
          iu = cli.RawQAnz + 1;
        else {
          imin = iu - nr;
          m = iu + 1;
          while( m <= cli.RawQAnz && !cli.QList[ m ].StartsWith( "[" ) && !cli.QList[ m ].StartsWith( "(" ) )
            m++;
          n = m - iu;
        }
      }

      if( iu <= cli.RawQAnz ) {
        Array.Copy( t, iu, cli.QList, nr, n );
        Array.Copy( t, nr, cli.QList, nr + n, imin );
        DisplaySectionTree( nr + n );
      }
    }

    /// <summary>
    /// Turning a subsection into a section only changes the brackets. Because the tree groups lines
    /// by position, its questions and any later subsections move under it.
    /// </summary>
    private void tsbLEFT_Click( object sender, EventArgs e )
    {
      var TV = treeView1;
      if( TV.SelectedNode == null )
        return;
      var nr = RunContext.String2Int( TV.SelectedNode.Tag.ToString().Substring( 2 ) );
      var lvl = TV.SelectedNode.Tag.ToString().Substring( 0, 1 );
      if( lvl == "S" ) {
        cli.QList[ nr ] = "[" + TV.SelectedNode.Text + "]";
        DisplaySectionTree( nr );
      }
    }

    /// <summary>
    /// A section can become a subsection only if some section comes before it. After the change it,
    /// and the subsections that followed it, attach to that earlier section.
    /// </summary>
    private void tsbRIGHT_Click( object sender, EventArgs e )
    {
      var TV = treeView1;
      if( TV.SelectedNode == null )
        return;
      var nr = RunContext.String2Int( TV.SelectedNode.Tag.ToString().Substring( 2 ) );
      var lvl = TV.SelectedNode.Tag.ToString().Substring( 0, 1 );
      if( lvl == "R" ) {
        var pp = false;
        for( int i = 1; i < nr; i++ ) if( cli.QList[ i ].StartsWith( "[" ) ) pp = true;
        if( pp ) {
          cli.QList[ nr ] = "(" + TV.SelectedNode.Text + ")";
          DisplaySectionTree( nr );
        }
      }
    }

    /// <summary>
    /// Inserts an empty question line after the selected row, or after the last row if none is
    /// selected. If the grid is empty it goes right after the selected section or subsection
    /// header.
    /// </summary>
    private void tsbQADD_Click( object sender, EventArgs e )
    {
      var DataGrid = dataGridView1;
      var nr = 0;
      // nrr is the grid row the new line follows, and nr becomes the line index right after that
      // row's line.
      var nrr = ( DataGrid.SelectedRows.Count > 0 ) ? DataGrid.SelectedRows[ 0 ].Index : ( DataGrid.Rows.Count - 1 );
      if( nrr >= 0 ) {
        nr = RunContext.String2Int( DataGrid.Rows[ nrr ].Tag.ToString().Substring( 2 ) ) + 1;
        nrr++;
      } else {
        // With an empty grid and the root selected, nr stays 0 and nothing is inserted.
        var tv = treeView1;
        if( tv.SelectedNode != null ) {
          var lvl = tv.SelectedNode.Tag.ToString().Substring( 0, 1 );
          if( lvl != "T" ) {
            nr = RunContext.String2Int( tv.SelectedNode.Tag.ToString().Substring( 2 ) );
            nr++;
            nrr = DataGrid.Rows.Count - 1;
          }
        }
      }
      if( nr > 0 ) {
        cli.RawQAnz++;
        // Moves all lines from nr onwards up by one so that line nr can hold the empty question.
        for( int j = cli.RawQAnz + 1; j > nr; j-- )
          cli.QList[ j ] = cli.QList[ j - 1 ];
        cli.QList[ nr ] = "";
      }
      int oldTOP = DataGrid.FirstDisplayedScrollingRowIndex;
      // Rebuilds the tree without touching the grid, refills the grid explicitly, and then
      // restores the scroll position.
      RedrawSectionTree();
      RedrawSectionList();
      if( oldTOP >= 0 )
        DataGrid.FirstDisplayedScrollingRowIndex = oldTOP;
      // Selects the row whose line is nr - 1, which is the row the new entry was inserted after.
      for( int i = 0; i < DataGrid.Rows.Count; i++ ) {
        var n = RunContext.String2Int( DataGrid.Rows[ i ].Tag.ToString().Substring( 2 ) ) + 1;
        DataGrid.Rows[ i ].Selected = ( n == nr );
      }
    }

    /// <summary>
    /// Removes the selected question rows from the working list. Selected header rows are ignored.
    /// </summary>
    private void tsbQDEL_Click( object sender, EventArgs e )
    {
      var DataGrid = dataGridView1;
      // Ends any open cell edit first, so CellEndEdit stores it before line indices change.
      DataGrid.EndEdit();
      if( DataGrid.SelectedRows.Count > 0 ) {
        var r = MessageBox.Show( DataGrid.SelectedRows.Count + " markierte Einträge löschen?", "Einträge löschen", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question );
        if( r == DialogResult.Yes ) {
          ChangesPending = true;
          int oldTOP = DataGrid.FirstDisplayedScrollingRowIndex;
          var nr = 0;
          for( int x = 0; x < DataGrid.SelectedRows.Count; x++ ) {
            Debug.Print( x + " Row " + DataGrid.SelectedRows[ x ].Tag );
            nr = RunContext.String2Int( DataGrid.SelectedRows[ x ].Tag.ToString().Substring( 2 ) );
            if( nr < oldTOP ) oldTOP--;
            var lvl = DataGrid.SelectedRows[ x ].Tag.ToString().Substring( 0, 1 );
            // Deleted lines are marked null first and removed in one pass afterwards, so the line
            // indices in the other row tags stay valid during the loop.
            if( lvl == "Q" ) cli.QList[ nr ] = null;
          }
          // compact                                                                                                                                         
          var lfd = 0;
          // Moves every line that is not null down to the next free slot, keeping the order, and
          // sets RawQAnz to the number kept.
          for( int j = 1; j <= cli.RawQAnz; j++ ) {
            if( cli.QList[ j ] != null )
              cli.QList[ ++lfd ] = cli.QList[ j ];
          }
          cli.RawQAnz = lfd;
          // Neu anzeigen                                                                                                                                      
          var TV = treeView1;
          // Rebuilds with the same tree selection index and refills the grid.
          nr = ( TV.SelectedNode != null ) ? RunContext.String2Int( TV.SelectedNode.Tag.ToString().Substring( 2 ) ) : 0;
          DisplaySectionTree( nr );
          RedrawSectionList();

          if( ( oldTOP > 0 ) && ( oldTOP < DataGrid.Rows.Count ) )
            DataGrid.FirstDisplayedScrollingRowIndex = oldTOP;
        }
      }
    }

    /// <summary>
    /// Moves each selected question one row up by swapping its line with the line of the row above,
    /// and then moves the selection up by one row.
    /// </summary>
    private void tsbAUF_Click( object sender, EventArgs e )
    {
      var DataGrid = dataGridView1;
      DataGrid.EndEdit();
      if( DataGrid.SelectedRows.Count > 0 ) {
        if( DataGrid.Rows[ 0 ].Selected ) return;
        bool[] b = new bool[ DataGrid.Rows.Count ];
        var nr = 0;
        var lvl = "";
        for( int i = 1; i < DataGrid.Rows.Count; i++ ) {
          b[ i ] = DataGrid.Rows[ i ].Selected;
          if( DataGrid.Rows[ i ].Selected ) {
            nr = RunContext.String2Int( DataGrid.Rows[ i ].Tag.ToString().Substring( 2 ) );
            lvl = DataGrid.Rows[ i ].Tag.ToString().Substring( 0, 1 );
            // The row above may be a header. Swapping with it moves the question into the previous
            // section or subsection.
            if( lvl == "Q" ) {
              int ini = RunContext.String2Int( DataGrid.Rows[ i - 1 ].Tag.ToString().Substring( 2 ) );
              if( lvl != "R" && nr == 2 ) return;
              string s = cli.QList[ nr ];
              cli.QList[ nr ] = cli.QList[ ini ];
              cli.QList[ ini ] = s;
            } else b[ i ] = false;
          }
        }
        var TV = treeView1;
        nr = ( TV.SelectedNode != null ) ? RunContext.String2Int( TV.SelectedNode.Tag.ToString().Substring( 2 ) ) : 0;
        lvl = ( TV.SelectedNode != null ) ? TV.SelectedNode.Tag.ToString().Substring( 0, 1 ) : "T";
        DisplaySectionTree( nr );
        // Rebuilding the tree refills the grid with the same number of rows. The saved flags b are
        // then applied one row higher.
        for( int i = 1; i < DataGrid.Rows.Count; i++ ) DataGrid.Rows[ i - 1 ].Selected = b[ i ];
        DataGrid.Rows[ DataGrid.Rows.Count - 1 ].Selected = false;
      }
    }

    /// <summary>
    /// Mirrors tsbAUF_Click downwards. Rows are processed from the bottom up so that a selected
    /// block moves down together, and the selection follows one row lower.
    /// </summary>
    private void tsbAB_Click( object sender, EventArgs e )
    {
      var DataGrid = dataGridView1;
      DataGrid.EndEdit();
      if( DataGrid.SelectedRows.Count > 0 ) {
        if( DataGrid.Rows[ DataGrid.Rows.Count - 1 ].Selected ) return;
        bool[] b = new bool[ DataGrid.Rows.Count ];
        var nr = 0;
        var lvl = "";
        for( int i = DataGrid.Rows.Count - 1; i >= 0; i-- ) {
          b[ i ] = DataGrid.Rows[ i ].Selected;
          if( DataGrid.Rows[ i ].Selected ) {
            nr = RunContext.String2Int( DataGrid.Rows[ i ].Tag.ToString().Substring( 2 ) );
            lvl = DataGrid.Rows[ i ].Tag.ToString().Substring( 0, 1 );
            if( lvl == "Q" ) {
              int ini = RunContext.String2Int( DataGrid.Rows[ i + 1 ].Tag.ToString().Substring( 2 ) );
              string s = cli.QList[ nr ];
              cli.QList[ nr ] = cli.QList[ ini ];
              cli.QList[ ini ] = s;
            } else b[ i ] = false;
          }
        }
        var TV = treeView1;
        nr = ( TV.SelectedNode != null ) ? RunContext.String2Int( TV.SelectedNode.Tag.ToString().Substring( 2 ) ) : 0;
        lvl = ( TV.SelectedNode != null ) ? TV.SelectedNode.Tag.ToString().Substring( 0, 1 ) : "T";
        DisplaySectionTree( nr );
        // Applies the saved selection one row lower and clears row 0, which can no longer be a
        // moved row.
        for( int i = 0; i < DataGrid.Rows.Count - 1; i++ ) DataGrid.Rows[ i + 1 ].Selected = b[ i ];
        DataGrid.Rows[ 0 ].Selected = false;
      }
    }

    /// <summary>
    /// Any change in the selection counts as a pending change. Header rows cannot stay selected, so
    /// only questions are ever moved or deleted.
    /// </summary>
    private void dataGridView1_SelectionChanged( object sender, EventArgs e )
    {
      ChangesPending = true;
      var DataGrid = dataGridView1;
      if( DataGrid.SelectedRows.Count > 0 ) {
        for( int i = 0; i < DataGrid.Rows.Count; i++ )
          if( DataGrid.Rows[ i ].Tag != null )
            if( DataGrid.Rows[ i ].Tag.ToString().Substring( 0, 1 ) != "Q" )
              DataGrid.Rows[ i ].Selected = false;
      }
      DisplayListViewToolBar();
    }

    /// <summary>
    /// Shows the name in blue and adds the rename to the title when it differs from the current
    /// file name. SaveChkList carries out the rename.
    /// </summary>
    private void textBoxName_TextChanged( object sender, EventArgs e )
    {
      var s = textBoxName.Text;
      textBoxName.ForeColor = ( s == Path.GetFileNameWithoutExtension( cli.FileName ) ) ? Color.Black : Color.Blue;
      if( s == Path.GetFileNameWithoutExtension( cli.FileName ) )
        this.Text = "Checkliste '" + textBoxName.Text + "' editieren";
      else
        this.Text = "Checkliste '" + Path.GetFileNameWithoutExtension( cli.FileName ) + "' editieren (umbenannt in '" + textBoxName.Text + "')"; 

    }

    /// <summary>
    /// Column 0 is the read-only row number. Any other edited cell rewrites the whole row into its
    /// line.
    /// </summary>
    private void dataGridView1_CellEndEdit( object sender, DataGridViewCellEventArgs e )
    {
      if( e.ColumnIndex > 0 && e.RowIndex >= 0 )
        SaveChangedData( e.RowIndex );
    }

    private void treeView1_KeyDown( object sender, KeyEventArgs e )
    {
      // F2 starts editing the selected node's label. The tree has LabelEdit enabled, and the
      // result is handled in treeView1_AfterLabelEdit.
      if( e.KeyCode == Keys.F2 ) {
        var tv = treeView1;
        if( tv.SelectedNode != null )
          tv.SelectedNode.BeginEdit();
      }
    }

    private void tsbHelp_Click( object sender, EventArgs e )
    {
      AppConfig.AppCfg.ShowTutorial( "CHK", "Checklisten", false );
    }

    private void ChkListEdit_KeyDown( object sender, KeyEventArgs e )
    {
      // KeyPreview is enabled on the form, so F1 reaches this handler whichever control has the
      // focus.
      if( e.KeyCode == Keys.F1 ) AppConfig.AppCfg.ShowTutorial( "CHK", "Checklisten", false );

    }

    /// <summary>
    /// Switches the three reference columns (name, reference and condition) together and shows the
    /// matching icon.
    /// </summary>
    private void tsbShowRef_Click( object sender, EventArgs e )
    {
      ShowRef = !ShowRef;
      tsbShowRef.Image = ShowRef ? imageList1.Images[ "QueryShowRef.ico" ] : imageList1.Images[ "QueryHideRef.ico" ];
      var DataGrid = dataGridView1;
      var col = DataGrid.Columns[ "CNAME" ];
      col.Visible = DataGrid.Columns[ "CREF" ].Visible = DataGrid.Columns[ "CCOND" ].Visible = ShowRef;
      col.Visible = ShowRef;
    }

    private void tsbShowHelp_Click( object sender, EventArgs e )
    {
      ShowHelp = !ShowHelp;
      tsbShowHelp.Image = ShowHelp ? imageList1.Images[ "QueryShowHelp.ico" ] : imageList1.Images[ "QueryHideHelp.ico" ];
      var DataGrid = dataGridView1;
      var col = DataGrid.Columns[ "CHELP" ];
      col.Visible = ShowHelp;
    }

    /// <summary>
    /// Attribute columns are found through the same "CLA_" + Token names created in
    /// ChkListEdit_Load.
    /// </summary>
    private void tsbShowCLA_Click( object sender, EventArgs e )
    {
      ShowCLA = !ShowCLA;
      tsbShowCLA.Image = ShowCLA ? imageList1.Images[ "QueryShowCLA.ico" ] : imageList1.Images[ "QueryHideCLA.ico" ];
      for( int i = 0; i < rkData.rkDaten.ChkDefaultAttribList.Count; i++ ) {
        var col = dataGridView1.Columns[ "CLA_" + rkData.rkDaten.ChkDefaultAttribList[ i ].Token ];
        col.Visible = ShowCLA;
      }
    }

    /// <summary>
    /// Rebuilds the line for a question row from its cells, in the format DisplaySectionList reads:
    /// flags, object-type token, NAME/REF/COND/HELP blocks, ATTRIB blocks and then the text. Header
    /// rows are not written back.
    /// </summary>
    public void SaveChangedData( int RowNr )                                                     
    {
      if( RowNr < 0) return;

      var DataGrid = dataGridView1;
      ChangesPending = true;
      var nr = RunContext.String2Int( DataGrid.Rows[ RowNr ].Tag.ToString().Substring( 2 ) );
      var lvl = DataGrid.Rows[ RowNr ].Tag.ToString().Substring( 0, 1 );

      if( lvl == "Q" ) {
        string iQName;
        string iQRef;
        string iQHelp;
        string iQline = ( DataGrid.Rows[ RowNr ].Cells[ "CTEXT" ].Value == null ) ? "" : DataGrid.Rows[ RowNr ].Cells[ "CTEXT" ].Value.ToString();
        // Every kind of line break becomes "|" so the entry stays on one line in the file.
        iQline = iQline.Replace( "\r\n", "|" );
        iQline = iQline.Replace( "\r", "|" );
        iQline = iQline.Replace( "\n", "|" );
        // A leading space stops question text that begins with "[" or "(" from being read as a
        // header line.
        if( iQline.StartsWith( "[" ) || iQline.StartsWith( "(" ) ) iQline = " " + iQline;
        var s = "";
        // ATTRIB blocks go directly in front of the text, after the other blocks, which is the
        // same position DisplaySectionList accepts them in.
        for( int i = 0; i < rkData.rkDaten.ChkDefaultAttribList.Count; i++ ) {
          string ss = ( DataGrid.Rows[ RowNr ].Cells[ "CLA_" + rkData.rkDaten.ChkDefaultAttribList[ i ].Token ].Value == null ) ? "" : DataGrid.Rows[ RowNr ].Cells[ "CLA_" + rkData.rkDaten.ChkDefaultAttribList[ i ].Token ].Value.ToString();
          if( !string.IsNullOrEmpty( ss) ) s = s + "{ATTRIB=" + rkData.rkDaten.ChkDefaultAttribList[ i ].Token + ":" + ss + "}";         
        }
        if( !string.IsNullOrEmpty( s ) ) iQline = s + iQline;
        s = "";
        // COND is written only when REF is set. A REF with no condition chosen gives index 0,
        // which is stored as "{COND=}".
        iQName = ( DataGrid.Rows[ RowNr ].Cells[ "CNAME" ].Value == null ) ? "" : DataGrid.Rows[ RowNr ].Cells[ "CNAME" ].Value.ToString();
        if( !string.IsNullOrEmpty( iQName ) ) s = s + "{NAME=" + iQName + "}";
        iQRef = ( DataGrid.Rows[ RowNr ].Cells[ "CREF" ].Value == null ) ? "" : DataGrid.Rows[ RowNr ].Cells[ "CREF" ].Value.ToString();
        if( !string.IsNullOrEmpty( iQRef ) ) s = s + "{REF=" + iQRef + "}";
        var sxx = ( DataGrid.Rows[ RowNr ].Cells[ "CCOND" ].Value == null ) ? "" : DataGrid.Rows[ RowNr ].Cells[ "CCOND" ].Value.ToString();
        // Only the first character of "i - text" is parsed. For example, "2 - Nein" gives 2 and is
        // stored as "{COND=n}".
        int iup = ( sxx.Length > 0 ) ? RunContext.String2Int( sxx.Substring( 0, 1 ) ) : 0;
        if( !string.IsNullOrEmpty( iQRef ) ) s = s + "{COND=" + RefCondTypesVal[ iup ] + "}";
        iQHelp = ( DataGrid.Rows[ RowNr ].Cells[ "CHELP" ].Value == null ) ? "" : DataGrid.Rows[ RowNr ].Cells[ "CHELP" ].Value.ToString();
        if( !string.IsNullOrEmpty( iQHelp ) ) s = s + "{HELP=" + iQHelp.Replace( "\r\n", "|" ).Replace( "\r", "|" ).Replace( "\n", "|" ) + "}";
        iQline = s + iQline;
        var sxy = ( DataGrid.Rows[ RowNr ].Cells[ "COBJTYPE" ].Value == null ) ? "" : DataGrid.Rows[ RowNr ].Cells[ "COBJTYPE" ].Value.ToString();
        // The first OBJ.ShortName entry equal to the combo text adds its token in front. If no
        // entry matches, no token is added.
        for( int i = 0; i < 6; i++ )
          if( sxy == OBJ.ShortName[ i ] ) {
            iQline = "{" + OBJ.Token[ i ] + "}" + iQline;
            break;
          }
        // The casts rely on the checkbox cells holding bool values, which DisplaySectionList
        // always sets. The prefixes are added in reverse order, so all three flags give "+!*".
        if( !(bool)DataGrid.Rows[ RowNr ].Cells[ "CJN" ].Value ) iQline = "*" + iQline;
        if( (bool)DataGrid.Rows[ RowNr ].Cells[ "CI" ].Value ) iQline = "!" + iQline;
        if( (bool)DataGrid.Rows[ RowNr ].Cells[ "CFAZIT" ].Value ) iQline = "+" + iQline;

        // Only the working list changes here. The file is written only when SaveChkList runs.
        cli.QList[ nr ] = iQline;
      }
    }

    /// <summary>
    /// Standard form cleanup: disposes the components container that owns imageList1 and toolTip1.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if( disposing && ( components != null ) ) {
        components.Dispose();
      }
      base.Dispose( disposing );
    }

    /// <summary>
    /// Creates the controls and wires the events used above: AfterSelect, AfterLabelEdit and
    /// KeyDown on the tree, CellEndEdit and SelectionChanged on the grid, and Load, Shown and
    /// KeyDown on the form.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( ChkListEdit ) );
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
      this.label1 = new System.Windows.Forms.Label();
      this.textBoxName = new System.Windows.Forms.TextBox();
      this.label3 = new System.Windows.Forms.Label();
      this.label4 = new System.Windows.Forms.Label();
      this.labelCreated = new System.Windows.Forms.Label();
      this.labelEdited = new System.Windows.Forms.Label();
      this.splitContainer1 = new System.Windows.Forms.SplitContainer();
      this.treeView1 = new System.Windows.Forms.TreeView();
      this.imageList1 = new System.Windows.Forms.ImageList( this.components );
      this.toolStripTV = new System.Windows.Forms.ToolStrip();
      this.tsbADD = new System.Windows.Forms.ToolStripButton();
      this.tsbADD2 = new System.Windows.Forms.ToolStripButton();
      this.tsbDEL = new System.Windows.Forms.ToolStripButton();
      this.tsbUP = new System.Windows.Forms.ToolStripButton();
      this.tsbDOWN = new System.Windows.Forms.ToolStripButton();
      this.tsbLEFT = new System.Windows.Forms.ToolStripButton();
      this.tsbRIGHT = new System.Windows.Forms.ToolStripButton();
      this.dataGridView1 = new System.Windows.Forms.DataGridView();
      this.CNR = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.COBJTYPE = new System.Windows.Forms.DataGridViewComboBoxColumn();
      this.CNAME = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.CREF = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.CCOND = new System.Windows.Forms.DataGridViewComboBoxColumn();
      this.CI = new System.Windows.Forms.DataGridViewCheckBoxColumn();
      this.CJN = new System.Windows.Forms.DataGridViewCheckBoxColumn();
      this.CFAZIT = new System.Windows.Forms.DataGridViewCheckBoxColumn();
      this.CTEXT = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.CHELP = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.toolStrip1 = new System.Windows.Forms.ToolStrip();
      this.tsbShowRef = new System.Windows.Forms.ToolStripButton();
      this.tsbShowHelp = new System.Windows.Forms.ToolStripButton();
      this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
      this.tsbQADD = new System.Windows.Forms.ToolStripButton();
      this.tsbQDEL = new System.Windows.Forms.ToolStripButton();
      this.tsbAUF = new System.Windows.Forms.ToolStripButton();
      this.tsbAB = new System.Windows.Forms.ToolStripButton();
      this.tsbTitle = new System.Windows.Forms.ToolStripLabel();
      this.tsbHelp = new System.Windows.Forms.ToolStripButton();
      this.buttonOK = new System.Windows.Forms.Button();
      this.label2 = new System.Windows.Forms.Label();
      this.textBoxComment = new System.Windows.Forms.TextBox();
      this.buttonSave = new System.Windows.Forms.Button();
      this.buttonAbbruch = new System.Windows.Forms.Button();
      this.toolTip1 = new System.Windows.Forms.ToolTip( this.components );
      this.tsbShowCLA = new System.Windows.Forms.ToolStripButton();
      this.splitContainer1.Panel1.SuspendLayout();
      this.splitContainer1.Panel2.SuspendLayout();
      this.splitContainer1.SuspendLayout();
      this.toolStripTV.SuspendLayout();
      ( (System.ComponentModel.ISupportInitialize)( this.dataGridView1 ) ).BeginInit();
      this.toolStrip1.SuspendLayout();
      this.SuspendLayout();
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point( 12, 10 );
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size( 38, 13 );
      this.label1.TabIndex = 0;
      this.label1.Text = "Name:";
      // 
      // textBoxName
      // 
      this.textBoxName.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left ) | System.Windows.Forms.AnchorStyles.Right ) ) );
      this.textBoxName.Location = new System.Drawing.Point( 81, 7 );
      this.textBoxName.Name = "textBoxName";
      this.textBoxName.Size = new System.Drawing.Size( 95, 20 );
      this.textBoxName.TabIndex = 1;
      this.textBoxName.TextChanged += new System.EventHandler( this.textBoxName_TextChanged );
      // 
      // label3
      // 
      this.label3.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
      this.label3.AutoSize = true;
      this.label3.Location = new System.Drawing.Point( 182, 10 );
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size( 41, 13 );
      this.label3.TabIndex = 4;
      this.label3.Text = "Erstellt:";
      // 
      // label4
      // 
      this.label4.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
      this.label4.AutoSize = true;
      this.label4.Location = new System.Drawing.Point( 182, 36 );
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size( 84, 13 );
      this.label4.TabIndex = 5;
      this.label4.Text = "letzte Änderung:";
      // 
      // labelCreated
      // 
      this.labelCreated.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
      this.labelCreated.AutoSize = true;
      this.labelCreated.Location = new System.Drawing.Point( 264, 10 );
      this.labelCreated.Name = "labelCreated";
      this.labelCreated.Size = new System.Drawing.Size( 35, 13 );
      this.labelCreated.TabIndex = 6;
      this.labelCreated.Text = "label3";
      // 
      // labelEdited
      // 
      this.labelEdited.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right ) ) );
      this.labelEdited.AutoSize = true;
      this.labelEdited.Location = new System.Drawing.Point( 264, 36 );
      this.labelEdited.Name = "labelEdited";
      this.labelEdited.Size = new System.Drawing.Size( 35, 13 );
      this.labelEdited.TabIndex = 7;
      this.labelEdited.Text = "label3";
      // 
      // splitContainer1
      // 
      this.splitContainer1.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom ) | System.Windows.Forms.AnchorStyles.Left ) | System.Windows.Forms.AnchorStyles.Right ) ) );
      this.splitContainer1.Location = new System.Drawing.Point( 3, 59 );
      this.splitContainer1.Name = "splitContainer1";
      this.splitContainer1.Panel1.Controls.Add( this.treeView1 );
      this.splitContainer1.Panel1.Controls.Add( this.toolStripTV );
      this.splitContainer1.Panel2.Controls.Add( this.dataGridView1 );
      this.splitContainer1.Panel2.Controls.Add( this.toolStrip1 );
      this.splitContainer1.Size = new System.Drawing.Size( 603, 250 );
      this.splitContainer1.SplitterDistance = 198;
      this.splitContainer1.TabIndex = 8;
      // 
      // treeView1
      // 
      this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.treeView1.HideSelection = false;
      this.treeView1.ImageIndex = 0;
      this.treeView1.ImageList = this.imageList1;
      this.treeView1.LabelEdit = true;
      this.treeView1.Location = new System.Drawing.Point( 0, 25 );
      this.treeView1.Name = "treeView1";
      this.treeView1.SelectedImageIndex = 0;
      this.treeView1.Size = new System.Drawing.Size( 198, 225 );
      this.treeView1.TabIndex = 1;
      this.treeView1.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler( this.treeView1_AfterLabelEdit );
      this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler( this.treeView1_AfterSelect );
      this.treeView1.KeyDown += new System.Windows.Forms.KeyEventHandler( this.treeView1_KeyDown );
      // 
      // imageList1
      // 
      this.imageList1.ImageStream = ( (System.Windows.Forms.ImageListStreamer)( resources.GetObject( "imageList1.ImageStream" ) ) );
      this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
      this.imageList1.Images.SetKeyName( 0, "check.ico" );
      this.imageList1.Images.SetKeyName( 1, "check_rubrik.ico" );
      this.imageList1.Images.SetKeyName( 2, "check_unterrubrik.ico" );
      this.imageList1.Images.SetKeyName( 3, "QueryHideHelp.ico" );
      this.imageList1.Images.SetKeyName( 4, "QueryHideRef.ico" );
      this.imageList1.Images.SetKeyName( 5, "QueryHideCLA.ico" );
      this.imageList1.Images.SetKeyName( 6, "QueryShowHelp.ico" );
      this.imageList1.Images.SetKeyName( 7, "QueryShowRef.ico" );
      this.imageList1.Images.SetKeyName( 8, "QueryShowCLA.ico" );
      // 
      // toolStripTV
      // 
      this.toolStripTV.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.tsbADD,
            this.tsbADD2,
            this.tsbDEL,
            this.tsbUP,
            this.tsbDOWN,
            this.tsbLEFT,
            this.tsbRIGHT} );
      this.toolStripTV.Location = new System.Drawing.Point( 0, 0 );
      this.toolStripTV.Name = "toolStripTV";
      this.toolStripTV.Size = new System.Drawing.Size( 198, 25 );
      this.toolStripTV.TabIndex = 0;
      this.toolStripTV.Text = "toolStrip1";
      // 
      // tsbADD
      // 
      this.tsbADD.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.tsbADD.Image = ( (System.Drawing.Image)( resources.GetObject( "tsbADD.Image" ) ) );
      this.tsbADD.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsbADD.Name = "tsbADD";
      this.tsbADD.Size = new System.Drawing.Size( 23, 22 );
      this.tsbADD.Text = "toolStripButton1";
      this.tsbADD.ToolTipText = "Neue Rubrik anlegen";
      this.tsbADD.Click += new System.EventHandler( this.tsbADD_Click );
      // 
      // tsbADD2
      // 
      this.tsbADD2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.tsbADD2.Image = ( (System.Drawing.Image)( resources.GetObject( "tsbADD2.Image" ) ) );
      this.tsbADD2.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsbADD2.Name = "tsbADD2";
      this.tsbADD2.Size = new System.Drawing.Size( 23, 22 );
      this.tsbADD2.Text = "tsbADD2";
      this.tsbADD2.ToolTipText = "Neue Unterrubrik anlegen";
      this.tsbADD2.Click += new System.EventHandler( this.tsbADD2_Click );
      // 
      // tsbDEL
      // 
      this.tsbDEL.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.tsbDEL.Image = ( (System.Drawing.Image)( resources.GetObject( "tsbDEL.Image" ) ) );
      this.tsbDEL.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsbDEL.Name = "tsbDEL";
      this.tsbDEL.Size = new System.Drawing.Size( 23, 22 );
      this.tsbDEL.Text = "toolStripButton1";
      this.tsbDEL.ToolTipText = "Rubrik/Unterrubrik entfernen";
      this.tsbDEL.Click += new System.EventHandler( this.tsbDEL_Click );
      // 
      // tsbUP
      // 
      this.tsbUP.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.tsbUP.Image = ( (System.Drawing.Image)( resources.GetObject( "tsbUP.Image" ) ) );
      this.tsbUP.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsbUP.Name = "tsbUP";
      this.tsbUP.Size = new System.Drawing.Size( 23, 22 );
      this.tsbUP.Text = "toolStripButton1";
      this.tsbUP.ToolTipText = "nach oben verschieben";
      this.tsbUP.Click += new System.EventHandler( this.tsbUP_Click );
      // 
      // tsbDOWN
      // 
      this.tsbDOWN.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.tsbDOWN.Image = ( (System.Drawing.Image)( resources.GetObject( "tsbDOWN.Image" ) ) );
      this.tsbDOWN.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsbDOWN.Name = "tsbDOWN";
      this.tsbDOWN.Size = new System.Drawing.Size( 23, 22 );
      this.tsbDOWN.Text = "toolStripButton1";
      this.tsbDOWN.ToolTipText = "nach unten verschieben";
      this.tsbDOWN.Click += new System.EventHandler( this.tsbDOWN_Click );
      // 
      // tsbLEFT
      // 
      this.tsbLEFT.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.tsbLEFT.Image = ( (System.Drawing.Image)( resources.GetObject( "tsbLEFT.Image" ) ) );
      this.tsbLEFT.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsbLEFT.Name = "tsbLEFT";
      this.tsbLEFT.Size = new System.Drawing.Size( 23, 22 );
      this.tsbLEFT.Text = "toolStripButton1";
      this.tsbLEFT.ToolTipText = "Unterrubrik in Rubrik wandeln";
      this.tsbLEFT.Click += new System.EventHandler( this.tsbLEFT_Click );
      // 
      // tsbRIGHT
      // 
      this.tsbRIGHT.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.tsbRIGHT.Image = ( (System.Drawing.Image)( resources.GetObject( "tsbRIGHT.Image" ) ) );
      this.tsbRIGHT.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsbRIGHT.Name = "tsbRIGHT";
      this.tsbRIGHT.Size = new System.Drawing.Size( 23, 22 );
      this.tsbRIGHT.Text = "toolStripButton1";
      this.tsbRIGHT.ToolTipText = "Rubrik in Unterrubrik wandeln";
      this.tsbRIGHT.Click += new System.EventHandler( this.tsbRIGHT_Click );
      // 
      // dataGridView1
      // 
      this.dataGridView1.AllowUserToAddRows = false;
      this.dataGridView1.AllowUserToDeleteRows = false;
      this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
      this.dataGridView1.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
      this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.dataGridView1.Columns.AddRange( new System.Windows.Forms.DataGridViewColumn[] {
            this.CNR,
            this.COBJTYPE,
            this.CNAME,
            this.CREF,
            this.CCOND,
            this.CI,
            this.CJN,
            this.CFAZIT,
            this.CTEXT,
            this.CHELP} );
      this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.dataGridView1.Location = new System.Drawing.Point( 0, 25 );
      this.dataGridView1.Name = "dataGridView1";
      this.dataGridView1.RowHeadersVisible = false;
      this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
      this.dataGridView1.Size = new System.Drawing.Size( 401, 225 );
      this.dataGridView1.TabIndex = 1;
      this.dataGridView1.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler( this.dataGridView1_CellEndEdit );
      this.dataGridView1.SelectionChanged += new System.EventHandler( this.dataGridView1_SelectionChanged );
      // 
      // CNR
      // 
      dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopRight;
      this.CNR.DefaultCellStyle = dataGridViewCellStyle1;
      this.CNR.HeaderText = "Nr";
      this.CNR.Name = "CNR";
      this.CNR.ReadOnly = true;
      this.CNR.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
      this.CNR.Width = 43;
      // 
      // COBJTYPE
      // 
      dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
      this.COBJTYPE.DefaultCellStyle = dataGridViewCellStyle2;
      this.COBJTYPE.HeaderText = "Bezug";
      this.COBJTYPE.Name = "COBJTYPE";
      this.COBJTYPE.Resizable = System.Windows.Forms.DataGridViewTriState.True;
      this.COBJTYPE.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
      this.COBJTYPE.Width = 62;
      // 
      // CNAME
      // 
      this.CNAME.HeaderText = "Name";
      this.CNAME.Name = "CNAME";
      this.CNAME.Width = 60;
      // 
      // CREF
      // 
      this.CREF.HeaderText = "Abhängig von...";
      this.CREF.Name = "CREF";
      this.CREF.Width = 98;
      // 
      // CCOND
      // 
      this.CCOND.HeaderText = "Abhängigkeit";
      this.CCOND.Name = "CCOND";
      this.CCOND.Resizable = System.Windows.Forms.DataGridViewTriState.True;
      this.CCOND.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
      this.CCOND.Width = 94;
      // 
      // CI
      // 
      dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopCenter;
      dataGridViewCellStyle3.NullValue = false;
      this.CI.DefaultCellStyle = dataGridViewCellStyle3;
      this.CI.HeaderText = "!";
      this.CI.Name = "CI";
      this.CI.Width = 16;
      // 
      // CJN
      // 
      dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopCenter;
      dataGridViewCellStyle4.NullValue = false;
      this.CJN.DefaultCellStyle = dataGridViewCellStyle4;
      this.CJN.HeaderText = "J/N";
      this.CJN.Name = "CJN";
      this.CJN.Width = 31;
      // 
      // CFAZIT
      // 
      dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopCenter;
      dataGridViewCellStyle5.NullValue = false;
      this.CFAZIT.DefaultCellStyle = dataGridViewCellStyle5;
      this.CFAZIT.HeaderText = "Fazit";
      this.CFAZIT.Name = "CFAZIT";
      this.CFAZIT.Width = 35;
      // 
      // CTEXT
      // 
      this.CTEXT.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      this.CTEXT.HeaderText = "Fragetext";
      this.CTEXT.Name = "CTEXT";
      this.CTEXT.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
      // 
      // CHELP
      // 
      this.CHELP.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
      this.CHELP.HeaderText = "Hilfetext";
      this.CHELP.Name = "CHELP";
      // 
      // toolStrip1
      // 
      this.toolStrip1.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.tsbShowRef,
            this.tsbShowHelp,
            this.tsbShowCLA,
            this.toolStripSeparator1,
            this.tsbQADD,
            this.tsbQDEL,
            this.tsbAUF,
            this.tsbAB,
            this.tsbTitle,
            this.tsbHelp} );
      this.toolStrip1.Location = new System.Drawing.Point( 0, 0 );
      this.toolStrip1.Name = "toolStrip1";
      this.toolStrip1.Size = new System.Drawing.Size( 401, 25 );
      this.toolStrip1.TabIndex = 0;
      this.toolStrip1.Text = "toolStrip1";
      // 
      // tsbShowRef
      // 
      this.tsbShowRef.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.tsbShowRef.Image = ( (System.Drawing.Image)( resources.GetObject( "tsbShowRef.Image" ) ) );
      this.tsbShowRef.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsbShowRef.Name = "tsbShowRef";
      this.tsbShowRef.Size = new System.Drawing.Size( 23, 22 );
      this.tsbShowRef.Text = "Spalten für abhängige Fragen anzeigen/verbergen";
      this.tsbShowRef.Click += new System.EventHandler( this.tsbShowRef_Click );
      // 
      // tsbShowHelp
      // 
      this.tsbShowHelp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.tsbShowHelp.Image = ( (System.Drawing.Image)( resources.GetObject( "tsbShowHelp.Image" ) ) );
      this.tsbShowHelp.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsbShowHelp.Name = "tsbShowHelp";
      this.tsbShowHelp.Size = new System.Drawing.Size( 23, 22 );
      this.tsbShowHelp.Text = "Spalte für Hilfetext anzeigen/verbergen";
      this.tsbShowHelp.Click += new System.EventHandler( this.tsbShowHelp_Click );
      // 
      // toolStripSeparator1
      // 
      this.toolStripSeparator1.Name = "toolStripSeparator1";
      this.toolStripSeparator1.Size = new System.Drawing.Size( 6, 25 );
      // 
      // tsbQADD
      // 
      this.tsbQADD.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.tsbQADD.Image = ( (System.Drawing.Image)( resources.GetObject( "tsbQADD.Image" ) ) );
      this.tsbQADD.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsbQADD.Name = "tsbQADD";
      this.tsbQADD.Size = new System.Drawing.Size( 23, 22 );
      this.tsbQADD.Text = "toolStripButton1";
      this.tsbQADD.ToolTipText = "Frage hinzufügen";
      this.tsbQADD.Click += new System.EventHandler( this.tsbQADD_Click );
      // 
      // tsbQDEL
      // 
      this.tsbQDEL.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.tsbQDEL.Image = ( (System.Drawing.Image)( resources.GetObject( "tsbQDEL.Image" ) ) );
      this.tsbQDEL.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsbQDEL.Name = "tsbQDEL";
      this.tsbQDEL.Size = new System.Drawing.Size( 23, 22 );
      this.tsbQDEL.Text = "toolStripButton1";
      this.tsbQDEL.ToolTipText = "Frage(n) löschen";
      this.tsbQDEL.Click += new System.EventHandler( this.tsbQDEL_Click );
      // 
      // tsbAUF
      // 
      this.tsbAUF.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.tsbAUF.Image = ( (System.Drawing.Image)( resources.GetObject( "tsbAUF.Image" ) ) );
      this.tsbAUF.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsbAUF.Name = "tsbAUF";
      this.tsbAUF.Size = new System.Drawing.Size( 23, 22 );
      this.tsbAUF.Text = "toolStripButton1";
      this.tsbAUF.ToolTipText = "nach oben verschieben";
      this.tsbAUF.Click += new System.EventHandler( this.tsbAUF_Click );
      // 
      // tsbAB
      // 
      this.tsbAB.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.tsbAB.Image = ( (System.Drawing.Image)( resources.GetObject( "tsbAB.Image" ) ) );
      this.tsbAB.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsbAB.Name = "tsbAB";
      this.tsbAB.Size = new System.Drawing.Size( 23, 22 );
      this.tsbAB.Text = "toolStripButton1";
      this.tsbAB.ToolTipText = "nach unten verschieben";
      this.tsbAB.Click += new System.EventHandler( this.tsbAB_Click );
      // 
      // tsbTitle
      // 
      this.tsbTitle.Name = "tsbTitle";
      this.tsbTitle.Size = new System.Drawing.Size( 78, 22 );
      this.tsbTitle.Text = "toolStripLabel1";
      // 
      // tsbHelp
      // 
      this.tsbHelp.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
      this.tsbHelp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.tsbHelp.Image = ( (System.Drawing.Image)( resources.GetObject( "tsbHelp.Image" ) ) );
      this.tsbHelp.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsbHelp.Name = "tsbHelp";
      this.tsbHelp.Size = new System.Drawing.Size( 23, 22 );
      this.tsbHelp.Text = "toolStripButton1";
      this.tsbHelp.Click += new System.EventHandler( this.tsbHelp_Click );
      // 
      // buttonOK
      // 
      this.buttonOK.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
      this.buttonOK.Image = global::PRILARIX.RK.Properties.Resources.ok2;
      this.buttonOK.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.buttonOK.Location = new System.Drawing.Point( 358, 322 );
      this.buttonOK.Name = "buttonOK";
      this.buttonOK.Size = new System.Drawing.Size( 75, 25 );
      this.buttonOK.TabIndex = 9;
      this.buttonOK.Text = "&OK";
      this.buttonOK.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
      this.buttonOK.UseVisualStyleBackColor = true;
      this.buttonOK.Click += new System.EventHandler( this.buttonOK_Click );
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.Location = new System.Drawing.Point( 12, 36 );
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size( 63, 13 );
      this.label2.TabIndex = 11;
      this.label2.Text = "Kommentar:";
      // 
      // textBoxComment
      // 
      this.textBoxComment.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left ) | System.Windows.Forms.AnchorStyles.Right ) ) );
      this.textBoxComment.Location = new System.Drawing.Point( 81, 33 );
      this.textBoxComment.Name = "textBoxComment";
      this.textBoxComment.Size = new System.Drawing.Size( 95, 20 );
      this.textBoxComment.TabIndex = 12;
      // 
      // buttonSave
      // 
      this.buttonSave.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
      this.buttonSave.Image = global::PRILARIX.RK.Properties.Resources.save;
      this.buttonSave.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.buttonSave.Location = new System.Drawing.Point( 439, 322 );
      this.buttonSave.Name = "buttonSave";
      this.buttonSave.Size = new System.Drawing.Size( 75, 25 );
      this.buttonSave.TabIndex = 13;
      this.buttonSave.Text = "&Sichern";
      this.buttonSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
      this.buttonSave.UseVisualStyleBackColor = true;
      this.buttonSave.Click += new System.EventHandler( this.buttonSave_Click );
      // 
      // buttonAbbruch
      // 
      this.buttonAbbruch.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
      this.buttonAbbruch.Image = global::PRILARIX.RK.Properties.Resources.cancel2;
      this.buttonAbbruch.Location = new System.Drawing.Point( 520, 322 );
      this.buttonAbbruch.Name = "buttonAbbruch";
      this.buttonAbbruch.Size = new System.Drawing.Size( 75, 25 );
      this.buttonAbbruch.TabIndex = 14;
      this.buttonAbbruch.Text = "&Abbruch";
      this.buttonAbbruch.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
      this.buttonAbbruch.UseVisualStyleBackColor = true;
      this.buttonAbbruch.Click += new System.EventHandler( this.buttonAbbruch_Click );
      // 
      // tsbShowCLA
      // 
      this.tsbShowCLA.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.tsbShowCLA.Image = ( (System.Drawing.Image)( resources.GetObject( "tsbShowCLA.Image" ) ) );
      this.tsbShowCLA.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsbShowCLA.Name = "tsbShowCLA";
      this.tsbShowCLA.Size = new System.Drawing.Size( 23, 22 );
      this.tsbShowCLA.Text = "Spalten mit Zusatzattributen anzeigen";
      this.tsbShowCLA.Click += new System.EventHandler( this.tsbShowCLA_Click );
      // 
      // ChkListEdit
      // 
      this.AcceptButton = this.buttonOK;
      this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size( 607, 359 );
      this.Controls.Add( this.buttonAbbruch );
      this.Controls.Add( this.buttonSave );
      this.Controls.Add( this.textBoxComment );
      this.Controls.Add( this.label2 );
      this.Controls.Add( this.buttonOK );
      this.Controls.Add( this.splitContainer1 );
      this.Controls.Add( this.labelEdited );
      this.Controls.Add( this.labelCreated );
      this.Controls.Add( this.label4 );
      this.Controls.Add( this.label3 );
      this.Controls.Add( this.textBoxName );
      this.Controls.Add( this.label1 );
      this.Icon = ( (System.Drawing.Icon)( resources.GetObject( "$this.Icon" ) ) );
      this.KeyPreview = true;
      this.Name = "ChkListEdit";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "ChkListEdit";
      this.Load += new System.EventHandler( this.ChkListEdit_Load );
      this.Shown += new System.EventHandler( this.ChkListEdit_Shown );
      this.KeyDown += new System.Windows.Forms.KeyEventHandler( this.ChkListEdit_KeyDown );
      this.splitContainer1.Panel1.ResumeLayout( false );
      this.splitContainer1.Panel1.PerformLayout();
      this.splitContainer1.Panel2.ResumeLayout( false );
      this.splitContainer1.Panel2.PerformLayout();
      this.splitContainer1.ResumeLayout( false );
      this.toolStripTV.ResumeLayout( false );
      this.toolStripTV.PerformLayout();
      ( (System.ComponentModel.ISupportInitialize)( this.dataGridView1 ) ).EndInit();
      this.toolStrip1.ResumeLayout( false );
      this.toolStrip1.PerformLayout();
      this.ResumeLayout( false );
      this.PerformLayout();
    }
  }
}
