/*
 * Implements a floating find dialog that runs regular-expression searches over a TextBoxBase set
 * through SearchTextBox. _searchIndex holds where the next search starts. Each hit selects the
 * match in the box, shows its row and column in the status bar, and sets the index one past the
 * match start. A miss resets it to 0, so the next click starts over. Editing the pattern, showing
 * the dialog or setting a different text box also resets it to 0. Searches can ignore case and run
 * backward.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Drareno.Forms;
using Drareno.Icons;
using Drareno.Logging;

namespace Drareno.Controls
{
	public class SearchDialog : Form
	{

		/// <summary>
		/// Start offset for the next Regex.Match; 0 also means there is no previous hit.
		/// </summary>
		private int _searchIndex;
		private TextBoxBase _searchBox;
		private CheckBox matchCase;
		private Button closeButton;
		private Button nextButton;
		private Label searchLabel;
		private ComboBox searchCombo;
		private CheckBox searchUp;
		private EmptyStatusBarPanel rowPanel;
		private EmptyStatusBarPanel colPanel;

		public SearchDialog(Form view)
		{
			Owner = view;
			_searchIndex = 0;

			// form layout
			closeButton = new FlatButton();
			nextButton = new FlatButton();
			searchLabel = new Label();
			searchCombo = new FlatComboBox();
			matchCase = new FlatCheckBox();
			searchUp = new FlatCheckBox();
			SuspendLayout();

			//
			// closeButton
			//
			closeButton.Location = new System.Drawing.Point(168, 88);
			closeButton.Name = "closeButton";
			closeButton.Size = new System.Drawing.Size(96, 30);
			closeButton.Text = "Close";
			closeButton.Click += new EventHandler(OnClickClose);

			//
			// nextButton
			//
			nextButton.Location = new System.Drawing.Point(24, 88);
			nextButton.Name = "nextButton";
			nextButton.Size = new System.Drawing.Size(96, 30);
			nextButton.Text = "Find Next...";
			nextButton.Enabled = false;
			nextButton.Click += new EventHandler(OnClickSearch);

			//
			// searchLabel
			//
			searchLabel.Location = new System.Drawing.Point(8, 8);
			searchLabel.Name = "searchLabel";
			searchLabel.Size = new System.Drawing.Size(80, 24);
			searchLabel.Text = "Find:";
			searchLabel.TextAlign = ContentAlignment.MiddleLeft;

			//
			// searchCombo
			//
			searchCombo.Location = new System.Drawing.Point(96, 8);
			searchCombo.Size = new System.Drawing.Size(184, 24);
			searchCombo.TextChanged += new EventHandler(OnSearchComboChanged);
			searchCombo.SelectedIndexChanged += new EventHandler(OnSearchComboChanged);

			//
			// matchCase
			//
			matchCase.Location = new System.Drawing.Point(16, 40);
			matchCase.Name = "matchCase";
			matchCase.Size = new System.Drawing.Size(128, 40);
			matchCase.Text = "Match Case";

			//
			// searchUp
			//
			searchUp.Location = new System.Drawing.Point(152, 40);
			searchUp.Name = "searchUp";
			searchUp.Size = new System.Drawing.Size(128, 40);
			searchUp.Text = "Search Up";

			//
			// status bar
			//
			rowPanel = new EmptyStatusBarPanel();
			rowPanel.Text = "Row:";
			rowPanel.AutoSize = StatusBarPanelAutoSize.Spring;

			// panel 2 - position txt
			colPanel = new EmptyStatusBarPanel();
			colPanel.Text = "Col:";
			colPanel.AutoSize = StatusBarPanelAutoSize.Spring;

			// statusbar itself
			BorderStatusBar statusBar = new BorderStatusBar();
			statusBar.Name = "statusBar";
			statusBar.Dock = DockStyle.Bottom;
			statusBar.ShowPanels = true;
			statusBar.Location = new System.Drawing.Point(0, 89);
			statusBar.Size = new System.Drawing.Size(832, 22);
			statusBar.SizingGrip = false;
			statusBar.Panels.AddRange(new StatusBarPanel[] { rowPanel, colPanel });

			//
			// SearchDialog
			//
			Controls.Add(searchLabel);
			Controls.Add(searchCombo);
			Controls.Add(searchUp);
			Controls.Add(matchCase);
			Controls.Add(nextButton);
			Controls.Add(closeButton);
			Controls.Add(statusBar);
			// Escape triggers Close, which only hides the form; Enter runs Find Next.
			CancelButton = closeButton;
			AcceptButton = nextButton;
			ClientSize = new System.Drawing.Size(288, 150);
			FormBorderStyle = FormBorderStyle.FixedToolWindow;
			// With a manual start position the form opens at its Location, which the caller sets.
			StartPosition = FormStartPosition.Manual;
			Name = "SearchDialog";
			Text = "Search...";
			TopMost = true;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			ResumeLayout(false);
		}

		public string SearchPattern
		{
			get { return searchCombo.Text; }
			set { searchCombo.Text = value; }
		}

		public TextBoxBase SearchTextBox
		{
			set 
			{ 
				// Only a different box resets the search; setting the same one just updates the
				// button.
				if (_searchBox!=value)
				{
					_searchBox = value;
					if (_searchBox!=null)
					{
						// Keeps the found match highlighted while the dialog, not the text box,
						// has focus.
						_searchBox.HideSelection = false;
					}
					_searchIndex = 0;
					SetPosition(-1);
				}
				// Enable search button only if a text box is set
				nextButton.Enabled = value!=null;
			}
		}

		private int Search(string pattern)
		{
			// Options are built from the check boxes on each call, so toggling them takes effect
			// on the next search.
			bool ignoreCase = !matchCase.Checked;
			string searchText = _searchBox.Text;
			int searchIndex = _searchIndex;
			System.Text.RegularExpressions.RegexOptions options = System.Text.RegularExpressions.RegexOptions.None;
			if (ignoreCase)
			{
				options |= System.Text.RegularExpressions.RegexOptions.IgnoreCase;
			}
			if (searchUp.Checked)
			{
				// RightToLeft makes Match scan backward from searchIndex toward the start of the
				// text.
				options |= System.Text.RegularExpressions.RegexOptions.RightToLeft;
				// Zero means "no previous hit", so an upward search starts at the end; with text
				// "abcdef" it starts at 6.
				if (searchIndex==0)
				{
					searchIndex = searchText.Length;
				}
			}

			try
			{
				// search for regjex
				System.Text.RegularExpressions.Regex rex = new System.Text.RegularExpressions.Regex(pattern, options);
				// The pattern is compiled fresh on every call, since the combo text may have
				// changed between clicks.
				System.Text.RegularExpressions.Match match = rex.Match(searchText, searchIndex);
				if (match!=null && match.Success)
				{
					_searchBox.Select(match.Index, match.Length);
					_searchBox.ScrollToCaret();
					return match.Index;
				}
			}
			catch(Exception e)
			{
				// A pattern that fails, such as one with an unbalanced parenthesis, is logged and
				// reported as -1, the same as no match.
				LogService.LogError(this, "Search", "Invalid Regular Expression", e);
			}
			return -1;
		}

		private void SetPosition(int pos)
		{
			int col = 0;
			int row = 0;

			// Get row/col
			if (pos>=0 && _searchBox!=null)
			{
				// Rows count newline characters and columns count characters since the last one,
				// skipping carriage returns; both are then made 1-based. For "ab\r\ncd" and pos 5
				// this gives row 2, column 2.
				string fulltext = _searchBox.Text;
				for (int i=0; i<fulltext.Length && i<pos; i++)
				{
					char c = fulltext[i];
					if (c=='\n')
					{
						// new row
						row++;
						col=0;
					}
					else if (c!='\r')
					{
						col++;
					}
				}
				row++;
				col++;
			}

			// update displayed text
			rowPanel.Text = Add(rowPanel.Text, row);
			colPanel.Text = Add(colPanel.Text, col);
		}

		private string Add(string t, int v)
		{
			// Keeps the label up to its colon and appends the value: Add("Row: 7", 3) gives "Row:
			// 3".
			int pos = t.IndexOf(':');
			return t.Substring(0,pos+1) + " " + (v>0 ? v.ToString() : "-");
		}

		protected override void OnVisibleChanged(System.EventArgs e)
		{
			// On showing, focus goes to the control after the close button in tab order, wrapping
			// around, and earlier results are dropped.
			if (Visible)
			{
				// only change selection when form is opened
				SelectNextControl(closeButton, true, true, false, true);

				// Reset current search results
				_searchIndex = 0;
				SetPosition(-1);
			}
			base.OnVisibleChanged (e);
		}

		private void OnClickSearch(object sender, EventArgs e)
		{
			// Get search text
			string pattern = searchCombo.Text;
			if (pattern.Length>0)
			{
				// add to combo
				if (!searchCombo.Items.Contains(pattern))
				{
					// New patterns join the combo history; selecting one raises
					// SelectedIndexChanged, which resets the search start through
					// OnSearchComboChanged.
					searchCombo.Items.Add(pattern);
					searchCombo.SelectedItem = pattern;
				}
			
				// Search and update position
				pattern = searchCombo.Text;
				if (pattern!=null && pattern.Length>0)
				{
					int pos = Search(pattern);
					SetPosition(pos);
					// The next search starts one past this hit. A miss gives -1+1 = 0, which
					// restarts from the top, or from the end when searching up.
					_searchIndex = (1+pos);
				}
			}
		}

		/// <summary>
		/// Any change to the pattern text or to the selection makes the next search start from
		/// scratch.
		/// </summary>
		private void OnSearchComboChanged(object sender, EventArgs e)
		{
			// Dismiss previous search results
			_searchIndex = 0;
			SetPosition(-1);
		}

		private void OnClickClose(object sender, EventArgs e)
		{
			// Only hides the form, so the pattern history and check box settings survive until it
			// is shown again.
			Visible = false;
		}

	}
}
