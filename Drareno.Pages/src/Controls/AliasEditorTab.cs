/*
 * Tab page for editing a page's alias entries in a property grid, filtered by a wildcard pattern
 * on each entry's AliasKey. Entries come from the page through Create or from an XML file through
 * Import, and Merge updates them from a file; Export writes and Apply inserts only the filtered
 * subset. SetEntries replaces the list and clears Dirty. UpdateEntries recomputes the filtered
 * array, refreshes the grid, the buttons and the matched/total status, and sets Dirty from its
 * argument. Page must be set before Create, Import, Export, Apply or Merge run, since their
 * handlers read _page.
 */
using Drareno.Alias;
using Drareno.Collections;
using Drareno.Drawing;
using Drareno.Services;
using Drareno.Util;
using Drareno.Xml;
using Drareno.Xml.Design;
using System.IO;
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Text;
using System.Windows.Forms;

namespace Drareno.Controls {

internal class AliasEditorTab : TabPage {

  public AliasEditorTab(AliasEditorDialog dialog) {
    _dirty = false;
    _dialog = dialog;
    _defaultDir = "";
    editGrid = new XmlPropertyGrid();
    create = new FlatButton();
    export = new FlatButton();
    import = new FlatButton();
    apply  = new  FlatButton();
    merge  = new  FlatButton();
    Panel p = new Panel();
    BorderLabel filterLabel = new BorderLabel();
    filterBox = new TextComboBox();
    checkCase = new FlatCheckBox();
    checkRev  = new FlatCheckBox();
    Label statusLabel = new Label();
    statusBox = new Label();
    p.SuspendLayout();
    SuspendLayout();
    Controls.Add(editGrid);
    Controls.Add(p);
    DockPadding.All = 8;
    Location = new Point(4, 25);
    Size = new Size(496, 339);
    Name = "editor";
    Text = "Edit";
    //
    create.Anchor = AnchorStyles.Left;
    Point r = new Point(0, 8);
    Size sz = new Size(80, 24);
    create.Location = r;
    create.Size = sz;
    create.TabIndex = 5;
    create.Name = "createButton";
    create.Text = "Create...";
    create.Click += new EventHandler(OnClickCreate);
    //
    import.Anchor = AnchorStyles.Left;
    r = new Point(96, 8);
    import.Location = r;
    import.Size = sz;
    import.TabIndex = 6;
    import.Name = "importButton";
    import.Text = "Import...";
    import.Click += new EventHandler(OnClickImport);
    //
    export.Anchor = AnchorStyles.Left;
    r = new Point(192, 8);
    export.Location = r;
    export.Size = sz;
    export.TabIndex = 7;
    export.Name = "exportButton";
    export.Text = "Export...";
    export.Click += new EventHandler(OnClickExport);
    export.Enabled = false;
    //
    apply.Anchor = AnchorStyles.Left;
    r = new Point(288, 8);
    apply.Location = r;
    apply.Size = sz;
    apply.TabIndex = 8;
    apply.Name = "apply";
    apply.Text = "Apply";
    apply.Enabled = false;
    apply.Click += new EventHandler(OnClickApply);
    // 
    merge.Anchor = AnchorStyles.Left;
    r = new Point(384, 8);
    merge.Location = r;
    merge.Size = sz;
    merge.TabIndex = 8;
    merge.Name = "merge";
    merge.Text = "Merge...";
    merge.Enabled = false;
    merge.Click += new EventHandler(OnClickMerge);
    // 
    editGrid.PropertySort = PropertySort.NoSort;
    editGrid.CommandsVisibleIfAvailable = true;
    editGrid.Dock = DockStyle.Fill;
    editGrid.HelpVisible = false;
    editGrid.LargeButtons = false;
    editGrid.LineColor = SystemColors.ScrollBar;
    editGrid.Location = new Point(8, 52);
    editGrid.Size = new Size(480, 279);
    editGrid.ToolbarVisible = false;
    editGrid.ViewBackColor = SystemColors.Window;
    editGrid.ViewForeColor = SystemColors.WindowText;
    editGrid.TabIndex = 9;
    editGrid.PropertyValueChanged += new PropertyValueChangedEventHandler(OnPropertyValueChanged);
    // 
    p.Controls.Add(create);
    p.Controls.Add(import);
    p.Controls.Add(export);
    p.Controls.Add(apply);
    p.Controls.Add(merge);
    p.Controls.Add(filterLabel);
    p.Controls.Add(statusLabel);
    p.Controls.Add(statusBox);
    p.Dock = DockStyle.Top;
    p.DockPadding.All = 8;
    p.Location = new Point(8, 8);
    p.Size = new Size(480, 76);
    p.Name = "editPanel";
    // 
    filterLabel.Controls.Add(filterBox);
    filterLabel.Controls.Add(checkCase);
    filterLabel.Controls.Add(checkRev);
    filterLabel.Anchor = AnchorStyles.Left | AnchorStyles.Top;
    filterLabel.Location = new Point(0, 40);
    filterLabel.Size = new Size(465, 31);
    filterLabel.Name = "filterLabel";
    filterLabel.Text = " Filter:";
    filterLabel.TextAlign = ContentAlignment.MiddleLeft;
    //
    filterBox.Anchor = AnchorStyles.Left | AnchorStyles.Top;
    Point p1 = new Point(64, 4);
    filterBox.Location = p1;
    sz = new Size(144, 24);
    filterBox.Size = sz;
    filterBox.Text = "";
    filterBox.DropDownStyle = ComboBoxStyle.DropDown;
    filterBox.Validating += new CancelEventHandler(OnFilterValidating);
    filterBox.Enter += new EventHandler(OnEnterFilter);
    //
    p1 = new Point(232, 4);
    checkCase.Location = p1;
    sz = new Size(124, 24);
    checkCase.Size = sz;
    checkCase.Name = "checkCase";
    checkCase.Text = "Ignore Case";
    checkCase.CheckedChanged += new EventHandler(OnCheckChanged);
    //
    p1 = new Point(360, 4);
    checkRev.Location = p1;
    sz = new Size(100, 24);
    checkRev.Size = sz;
    checkRev.Name = "checkRev";
    checkRev.Text = "Reverse";
    checkRev.CheckedChanged += new EventHandler(OnCheckChanged);
    //
    statusLabel.Anchor = AnchorStyles.Left | AnchorStyles.Top;
    p1 = new Point(472, 44);
    statusLabel.Location = p1;
    sz = new Size(80, 24);
    statusLabel.Size = sz;
    statusLabel.Name = "statusLabel";
    statusLabel.Text = "Filter Status:";
    statusLabel.TextAlign = ContentAlignment.MiddleLeft;
    //
    statusBox.Anchor = AnchorStyles.Left | AnchorStyles.Top;
    p1 = new Point(560, 44);
    statusBox.Location = p1;
    sz = new Size(64, 24);
    statusBox.Size = sz;
    statusBox.Text = "0 / 0 ";
    statusBox.TextAlign = ContentAlignment.MiddleRight;
    statusBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
    statusBox.BackColor = SystemColors.Window;
    statusBox.ForeColor = SystemColors.WindowText;
    // 
    p.ResumeLayout(false);
    ResumeLayout(false);
    // add default filter
    AddFilter("*");
  }

  // accessor methods

  public IPage Page {
    set {
      _page = value;
      // Dropping the old entries disables Export, Apply and Merge and resets the status to "0 / 0
      // " until Create or Import loads new ones.
      SetEntries(null);
    }
  }

  public string Dir {
    get {return _defaultDir;}
    // assume sane arg
    set {_defaultDir = value;}
  }

  public string[] Filters {
    get {
      // AddFilter keeps the list at MAX items or fewer, so n equals Items.Count and the array
      // holds every item.
      int n = System.Math.Min(filterBox.Items.Count, MAX);
      string[] arr = new string[n];
      int k = 0;
      string sel = filterBox.SelectedItem as string;
      foreach(string f in filterBox.Items) {
        // enable fast write/read by mark selected filters
        if (f == sel) {
	  arr[k++] = MARK + f;
          continue;
        }
	arr[k++] = f;
      }
      return arr;
    }
    set {
      // Rebuilds the history from scratch with "*" first, so an unmarked "*" in value is a
      // duplicate and is skipped.
      filterBox.Text = "";
      filterBox.Items.Clear();
      AddFilter("*");
      int sel = 0;
      if (value != null) {
        foreach (string f in value) {
	  string fi = f;
	  if (f.Length > 0 && f[0] == MARK) {
	    fi = f.Substring(1);
            // test for master alias, always add on first position
	    sel = (fi == "*") ? 0 : filterBox.Items.Count;
	  }
	  AddFilter(fi);
	}
      }
      // Clamps sel when the marked filter was a duplicate or replaced the last slot at MAX, since
      // Items.Count then stays at or below sel; with no marked entry, "*" is selected.
      filterBox.SelectedIndex = System.Math.Min(sel, filterBox.Items.Count - 1);
    }
  }

  public bool Dirty {
    get {return _dirty;}
    set {
      if (_dirty != value) {
        _dirty = value;
        // update Text and add/remove * as dirty marker
        string text = Text;
        // Strips any earlier marker before appending, e.g. "Edit" becomes "Edit *" when dirty and
        // turns back into "Edit" when clean.
        int wc = text.IndexOf(" *");
        if (wc >= 0) text = text.Substring(0, wc);
        if (_dirty) text += " *";
        Text = text;
      }
    }
  }

  // private stuff

  private void SetEntries(AliasEntry[] entries) {
    _entries = entries;
    // resets Dirty
    UpdateEntries(false);
  }

  internal void UpdateEntries(bool dirty) {
    // With no entries or an empty pattern, _filtered is the _entries array itself, possibly null;
    // otherwise it holds references to the same entry objects, so grid edits and merges change the
    // loaded entries in both cases.
    if (_entries == null || filterBox.Text.Length < 1) { // test for emptyness
      _filtered = _entries;
    } else {
      // compile regular regexpression
      StringBuilder re = new StringBuilder();
      // Translates the wildcard into an anchored regex: '*' becomes ".*", '?' becomes '.', and
      // every other character is escaped, so "a?b*" gives ^a.b.*$ and must match the whole
      // AliasKey.
      re.Append('^');
      string str = filterBox.Text;
      for (int i = 0; i < str.Length; i++) {
	char ch = str[i];
	if (ch == '*') {
	  re.Append(".*");
	} else if (ch == '?') {
	  re.Append('.');
	} else {
	  re.Append(Regex.Escape(ch.ToString()));
	}
      }
      re.Append('$');
      // create and apply regular expression
      RegexOptions opt = checkCase.Checked ? RegexOptions.IgnoreCase : RegexOptions.None;
      Regex regex = new Regex(re.ToString(), opt);
      bool rev = checkRev.Checked;
      ArrayList list = new ArrayList();
      foreach (AliasEntry entry in _entries) {
	// An entry is added only where rev differs from Success, so matches are kept normally and
	// non-matches when Reverse is checked.
	if (rev != regex.Match(entry.AliasKey).Success) list.Add(entry);
      }
      _filtered = (AliasEntry[]) list.ToArray(typeof(AliasEntry));
    }
    // Clearing first makes the grid rebuild even when the same array is assigned again.
    editGrid.SelectedObject = null; // force property grid update
    editGrid.SelectedObject = _filtered;
    // All three buttons need a list to act on, so they stay disabled while _filtered is null.
    merge.Enabled = export.Enabled = apply.Enabled = _filtered != null;
    if (_entries != null) {
      statusBox.Text = _filtered.Length + " / " + _entries.Length + " ";
    } else {
      statusBox.Text = "0 / 0 ";
    }
    // Dirty stays false while there is nothing to edit, whatever dirty says.
    Dirty = _filtered != null && dirty;
  }

  private void OnClickCreate(object sender, EventArgs e) {
    // discard changes?
    if (Dirty && !_dialog.DiscardChanges()) return;
    AliasNode root = AliasNode.CreateAliasTree(_page, false);
    SetEntries(AliasUtil.ConvertNodeToEntries(root));
  }

  private void OnClickImport(object sender, EventArgs e) {
    // discard changes?
    if (Dirty && !_dialog.DiscardChanges()) return;
    OpenFileDialog f = new OpenFileDialog();
    f.DefaultExt = EXT;
    f.AddExtension = true;
    f.RestoreDirectory = false;
    f.CheckFileExists = true;
    string dir = _page.PageInfo.Directory;
    // The page's directory is the preferred start folder, with a fallback to the folder last
    // imported or merged from or set through Dir.
    if (Directory.Exists(dir)) {
      f.InitialDirectory = dir;
    } else if (Directory.Exists(_defaultDir)) {
      f.InitialDirectory = _defaultDir;
    }
    f.FileName = System.IO.Path.GetFileNameWithoutExtension(_page.DefaultFileName);
    f.Filter = FILTER;
    f.Title = "Import...";
    if (DialogResult.OK == f.ShowDialog(this)) {
      try {
	// A parse failure, or a result that is not an AliasEntry array, throws before either
	// assignment, so the entries and the folder stay as they were and the error is only logged.
	SetEntries((AliasEntry[]) XmlFacade.Parse(f.FileName));
	_defaultDir = Path.GetDirectoryName(f.FileName);
      } catch (Exception x) {
	Logger.LogError(this, "OnClickImport", "Can't parse file '" + f.FileName + "'", x);
      }
    }
    f.Dispose();
  }

  private void OnClickExport(object sender, EventArgs e) {
    // Only the filtered subset is written, so entries hidden by the current pattern are left out
    // of the file.
    if (_filtered == null) return;
    SaveFileDialog f = new SaveFileDialog();
    f.DefaultExt = EXT;
    f.AddExtension = true;
    f.RestoreDirectory = false;
    string dir = _page.PageInfo.Directory;
    if (Directory.Exists(dir)) {
      f.InitialDirectory = dir;
    } else if (Directory.Exists(_defaultDir)) {
      f.InitialDirectory = _defaultDir;
    }
    f.FileName = Path.GetFileNameWithoutExtension(_page.DefaultFileName) + ".alias";
    f.Filter = FILTER;
    f.Title = "Export...";
    if (DialogResult.OK == f.ShowDialog(this)) {
      try {
	XmlFacade.Format(_filtered, f.FileName);
	// reset to punctum non fluens
	Dirty = false;
      } catch (Exception x) {
	Logger.LogError(this, "OnClickExport", "Can't format to file '" + f.FileName + "'", x);
      }
    }
    f.Dispose();
  }

  private void OnClickApply(object sender, EventArgs e) {
    if (_filtered == null) return;
    // Inserts only the filtered entries into the page and then syncs it; Dirty is left unchanged.
    AliasUtil.InsertAliases(_page, _filtered);
    _page.Sync();
  }

  private void OnClickMerge(object sender, EventArgs e) {
    OpenFileDialog f = new OpenFileDialog();
    f.DefaultExt = EXT;
    f.AddExtension = true;
    f.RestoreDirectory = false;
    f.CheckFileExists = true;
    string dir = _page.PageInfo.Directory;
    if (Directory.Exists(dir)) {
      f.InitialDirectory = dir;
    } else if (Directory.Exists(_defaultDir)) {
      f.InitialDirectory = _defaultDir;
    }
    f.FileName = System.IO.Path.GetFileNameWithoutExtension(_page.DefaultFileName);
    f.Filter = FILTER;
    f.Title = "Merge...";
    if (DialogResult.OK == f.ShowDialog(this)) {
      try {
	AliasEntry[] entr = (AliasEntry[]) XmlFacade.Parse(f.FileName);
	// Each file entry updates the first filtered entry with the same AliasKey, copying only
	// non-empty strings and positive numbers, so blank fields in the file never erase values;
	// unmatched file entries and entries hidden by the filter are ignored.
	foreach (AliasEntry e1 in entr) {
	  foreach (AliasEntry e2 in _filtered) {
	    if (e1.AliasKey == e2.AliasKey) {
	      if (e1.Comment.Length > 0) e2.Comment = e1.Comment;
	      if (e1.Source.Length > 0) e2.Source = e1.Source;
              if (e1.Descriptor.Length > 0) e2.Descriptor = e1.Descriptor;
	      if (e1.Precision > 0) e2.Precision = e1.Precision;
              if (e1.Width > 0) e2.Width = e1.Width;
	      break;
	    }
	  }
	}
        // updates Dirty
        UpdateEntries(true);
	_defaultDir = Path.GetDirectoryName(f.FileName);
      } catch (Exception x) {
	Logger.LogError(this, "OnClickMerge", "Can't parse file '" + f.FileName + "'", x);
      }
    }
    f.Dispose();
  }

  private void OnFilterValidating(object sender, CancelEventArgs e) {
    // Runs when the filter box loses focus: the typed pattern joins the history (an empty one
    // becomes "*"), and the list is re-filtered and marked dirty.
    AddFilter(filterBox.Text);
    // force dirty for wildcard label
    UpdateEntries(true);
    _dialog.EnableOk = true;
  }

  private void OnEnterFilter(object sender, EventArgs e) {
    // OK stays disabled while the filter box has focus and is enabled again only after the pattern
    // has been validated.
    _dialog.EnableOk = false;
  }

  private void OnCheckChanged(object sender, EventArgs e) {
    // Toggling case or reverse re-filters at once and marks the tab dirty.
    UpdateEntries(true);
  }

  private void AddFilter(string filter) {
    if (filter == null || filter.Length < 1) filter = "*";
    if (!filterBox.Items.Contains(filter)) {
      // restrict number of wild cards
      if (filterBox.Items.Count >= MAX) {
        filterBox.Items.RemoveAt(MAX - 1);
      }
      filterBox.Items.Add(filter);
    }
  }

  private void OnPropertyValueChanged(object s, PropertyValueChangedEventArgs e) {
    // Any grid edit marks the tab dirty, so Create and Import ask before discarding it.
    Dirty = true;
  }

  // member fields

  private PropertyGrid      editGrid;
  private Button            create;
  private Button            export;
  private Button            import;
  private Button            apply;
  private Button            merge;
  private TextComboBox      filterBox;
  private CheckBox          checkCase;
  private CheckBox          checkRev;
  private Label             statusBox;
  /// <summary>
  /// _entries is the full loaded list; _filtered is the subset shown in the grid and used by
  /// Export, Apply and Merge.
  /// </summary>
  private AliasEntry[]      _entries;
  private AliasEntry[]      _filtered;
  private string            _defaultDir;
  private IPage             _page;
  private AliasEditorDialog _dialog;
  private bool              _dirty;

  /// <summary>
  /// Prefix that marks the selected filter in the Filters array.
  /// </summary>
  private const char MARK = '°';

  /// <summary>
  /// Upper bound on the length of the filter history.
  /// </summary>
  private static readonly int    MAX     = 20;
  private static readonly string EXT     = ".xml";
  private static readonly string FILTER  = "Aliases (*.xml)|*.xml|All Files (*.*)|*.*";

}

}
