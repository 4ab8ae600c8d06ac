/*
 * Provides a small find dialog over the log view's text. Each Find Next asks the view's tab to
 * search from the stored start position, in the chosen direction and case mode, reports the hit in
 * the status bar and moves the start past it. Typing or picking another term, or showing the
 * dialog again, resets the start to 0, and each searched term joins the combo box's dropdown
 * history.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Drareno.Applic;
using Drareno.Controls;

namespace Drareno.Logging
{
	internal class SearchDialog : Form
	{
		private LogView _view;
		/// <summary>
		/// Start position passed to Tab.Search; reset to 0 when the dialog is shown or the term
		/// changes, and set to one past the last hit after each search.
		/// </summary>
		private int _searchIndex;
		
		private CheckBox   matchCase;

		private System.Windows.Forms.Button closeButton;
		private System.Windows.Forms.Button nextButton;

		private Label searchLabel;
		private ComboBox searchCombo;
		private CheckBox searchUp;

		public SearchDialog ( LogView view)
		{
			_view = view;
			Owner = view;
			_searchIndex = 0;

			closeButton = new Drareno.Controls.FlatButton ();
			nextButton = new Drareno.Controls.FlatButton ();
			searchLabel = new System.Windows.Forms.Label ();
			searchCombo = new Drareno.Controls.FlatComboBox ();
      matchCase = new Drareno.Controls.FlatCheckBox ();
			searchUp = new Drareno.Controls.FlatCheckBox();
			SuspendLayout ();
			// 
			// closeButton
			// 
			closeButton.Location = new System.Drawing.Point(168, 88);
			closeButton.Name = "closeButton";
			closeButton.Size = new System.Drawing.Size(96, 30);
			closeButton.Text = "Close";
			closeButton.Click += new EventHandler (OnClickClose);
			// 
			// nextButton
			// 
			nextButton.Location = new System.Drawing.Point(24, 88);
			nextButton.Name = "nextButton";
			nextButton.Size = new System.Drawing.Size(96, 30);
			nextButton.Text = "Find Next...";
			nextButton.Click += new EventHandler (OnClickSearch);
			// 
			// searchLabel
			// 
			searchLabel.Location = new System.Drawing.Point(8, 8);
			searchLabel.Name = "searchLabel";
			searchLabel.Size = new System.Drawing.Size(80, 24);
			searchLabel.Text = "Find:";
			searchLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// searchCombo
			// 
			searchCombo.Location = new System.Drawing.Point(96, 8);
			searchCombo.Name = "searchCombo";
			searchCombo.Size = new System.Drawing.Size(184, 24);
			searchCombo.TextChanged += new EventHandler ( OnSearchComboChanged);
			searchCombo.SelectedIndexChanged += new EventHandler ( OnSearchComboChanged);
		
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
			// SearchDialog
			// 
			Controls.Add(searchLabel);
			Controls.Add(searchCombo);
			Controls.Add(searchUp);
			Controls.Add(matchCase);
			Controls.Add(nextButton);
			Controls.Add(closeButton);
			// Enter runs Find Next and Escape closes the dialog.
			AcceptButton = nextButton;
			CancelButton = closeButton;
			MaximizeBox = false;
			MinimizeBox = false;
			ClientSize = new System.Drawing.Size(288, 128);
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			Name = "SearchDialog";
			Text = "Search...";
			TopMost = true;
			ShowInTaskbar=false;
			ResumeLayout(false);
		}

		internal string SearchPattern
		{
			get
			{
				return searchCombo.Text;
			}
		}

		protected override void OnVisibleChanged ( EventArgs e)
		{
		  if (this.Visible)
		  {
        // Moves focus to the control after closeButton in tab order, wrapping to the start, and
        // each showing begins a fresh search from position 0.
        SelectNextControl ( closeButton, true, true, false, true);
		    _searchIndex = 0;
		  }
		  base.OnVisibleChanged (e);
		}

		private void OnClickSearch ( object sender, System.EventArgs e)
		{
			string searchStr = searchCombo.Text;
			if ( searchStr.Length > 0)
			{
				// A new term joins the dropdown history; the term, new or typed again, is selected,
				// so SelectedItem below holds it.
				if ( !searchCombo.Items.Contains ( searchStr))
				{
					searchCombo.Items.Add ( searchStr);
				}
				searchCombo.SelectedItem = searchStr;
				searchStr = searchCombo.SelectedItem as string;
				
				// The last argument is the inverse of matchCase, so an unchecked box searches
				// case-insensitively.
				int index = _view.Tab.Search ( searchStr, _searchIndex, searchUp.Checked, !matchCase.Checked);
				Point line = _view.Tab.TranslatePosition ( index);
				_view.StatusBar.SetSearchStatus ( searchStr, line);
				// The next search starts one position past this result.
				_searchIndex = index + 1;
			}
		}

		private void OnSearchComboChanged ( object sender, EventArgs e)
		{
			// Any change to the term restarts the search from the start and updates the status bar
			// for the new term.
			_searchIndex = 0;
			_view.StatusBar.SetSearchStatus ( searchCombo.Text, new Point ( int.MinValue, 0));
		}
		
		private void OnClickClose ( Object sender, EventArgs e)
		{
			// Hides the form without closing it, so the term history in the combo box is kept for
			// the next time it is shown.
			Visible = false; 
		}
	}
}
