/*
 * Presents the "General" page of the settings dialog. It edits three folder paths, a repaint
 * delay, an MRU list length and a "Send To" choice, and validates every edit as it is typed. Each
 * text box's TextChanged handler re-checks only its own field and sets a validity flag. It then
 * calls UpdateStatus, which greys out invalid boxes and pushes the logical AND of all five flags
 * into the parent dialog's EnableOk. The public properties read and write the boxes directly, so
 * assigning one from outside runs the same validation path.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using Drareno.Controls;

namespace Drareno.PrintViewer.View {

	internal class GeneralSettingsTab : TabPage {
		
		#region Fields

		/// <summary>
		/// Hidden labels that are never shown; their Text is used only as the Description prompt of
		/// the matching folder browser.
		/// </summary>
		private Label textReportDir;
		private Label textTempDir;
		private Label textPageDir;
		
		private TextBox boxReportDir;
		private TextBox boxTempDir;
		private TextBox boxPageDir;
		private TextBox boxMru;
		private TextBox boxTimeout;
		
		/// <summary>
		/// Hidden labels that are used only as text holders; UpdateResources copies their Text, in
		/// this order, into the combo items.
		/// </summary>
		private Label _checkSendPage;
		private Label _checkSendRep;
		private Label _checkSendTemp;

		private FlatComboBox _sendToCombo;

		/// <summary>
		/// Last successfully parsed numbers; when the box text fails to parse these keep their
		/// previous value.
		/// </summary>
		private int _mruLength;
		private int _timeout;
		/// <summary>
		/// Validity flags, one per edited field; UpdateStatus combines them to decide whether OK is
		/// enabled.
		/// </summary>
		private bool _mruValid;
		private bool _timeoutValid;
		private bool _reportDirValid;
		private bool _pageDirValid;
		private bool _tempDirValid;

		/// <summary>
		/// The owning dialog, whose EnableOk is written on every validation, so it must not be null
		/// once any handler runs.
		/// </summary>
		private SettingsDialog _parent;

		#endregion

		#region Constructors

		public GeneralSettingsTab(SettingsDialog parent) {

			_parent = parent;

			// These defaults mirror the initial box texts "5" and "250", which are assigned before
			// the handlers are attached, so no handler runs during construction.
			_mruLength = 5;
			_timeout = 250;
			_mruValid = true;
			_timeoutValid = true;
			// The directory flags start true even though the boxes start empty; their Text is set
			// before TextChanged is subscribed, so an empty path counts as valid until the user
			// first edits it.
			_reportDirValid = true;
			_tempDirValid = true;
			_pageDirValid = true;
			
			// Report Location
			Label labelReportDir = new Label();
			textReportDir = new Label();
			boxReportDir = new FlatTextBox();
			Button buttonReportDir = new FlatButton();
			Label labelTempDir = new Label();
			textTempDir = new Label();
			boxTempDir = new FlatTextBox();
			Button buttonTempDir = new FlatButton();
			Label labelPageDir = new Label();
			textPageDir = new Label();
			boxPageDir = new FlatTextBox();
			Button buttonPageDir = new FlatButton();
			Label labelTimeout = new Label();
			boxTimeout = new FlatTextBox();
			Label labelTimeoutUnit = new Label();
			Label labelMru = new Label();
			boxMru = new FlatTextBox();
			Label labelMruUnit = new Label();
			Label labelSendTo = new Label();
			_checkSendPage = new Label();
			_checkSendRep = new Label();
			_checkSendTemp = new Label();
			_sendToCombo = new FlatComboBox();
			// Layout is suspended while the controls are created and positioned, and resumed once
			// at the end.
			this.SuspendLayout();
			
			labelReportDir.Location = new System.Drawing.Point(8, 8);
			labelReportDir.Size = new System.Drawing.Size(328, 22);
			labelReportDir.Name = "labelReportDir";
			labelReportDir.Text = "Report Directory:";
			labelReportDir.TextAlign = ContentAlignment.MiddleLeft;
			
			textReportDir.Name = "textReportDir";
			textReportDir.Text = "Please select the Report Directory...";
			textReportDir.Visible = false;

			boxReportDir.Location = new System.Drawing.Point(8, 32);
			boxReportDir.Size = new System.Drawing.Size(328, 22);
			boxReportDir.Text = "";
			boxReportDir.TextChanged += new EventHandler(this.OnReportDirChanged);

			buttonReportDir.Location = new System.Drawing.Point(352, 32);
			buttonReportDir.Size = new System.Drawing.Size(32, 22);
			buttonReportDir.Name = "buttonReportDir";
			buttonReportDir.Text = "...";
			buttonReportDir.Click += new EventHandler(this.OnSelectReportDir);
			
			// Template Location
			labelTempDir.Location = new System.Drawing.Point(8, 64);
			labelTempDir.Size = new System.Drawing.Size(328, 22);
			labelTempDir.Name = "labelTempDir";
			labelTempDir.Text = "Template File:";
			labelTempDir.TextAlign = ContentAlignment.MiddleLeft;
			
			textTempDir.Name = "textTempDir";
			textTempDir.Text = "Please select the Template File...";
			textTempDir.Visible = false;

			boxTempDir.Location = new System.Drawing.Point(8, 88);
			boxTempDir.Size = new System.Drawing.Size(328, 22);
			boxTempDir.Text = "";
			boxTempDir.TextChanged += new EventHandler(this.OnTemplateDirChanged);

			buttonTempDir.Location = new System.Drawing.Point(352, 88);
			buttonTempDir.Name = "buttonTempDir";
			buttonTempDir.Size = new System.Drawing.Size(32, 22);
			buttonTempDir.Text = "...";
			buttonTempDir.Click += new EventHandler(this.OnSelectTemplateDir);

			// Page Location
			labelPageDir.Location = new System.Drawing.Point(8, 120);
			labelPageDir.Size = new System.Drawing.Size(328, 22);
			labelPageDir.Name = "labelPageDir";
			labelPageDir.Text = "Page Export Directory:";
			labelPageDir.TextAlign = ContentAlignment.MiddleLeft;

			textPageDir.Name = "textPageDir";
			textPageDir.Text = "Please select the Page Directory...";
			textPageDir.Visible = false;
			
			boxPageDir.Location = new System.Drawing.Point(8, 144);
			boxPageDir.Size = new System.Drawing.Size(328, 22);
			boxPageDir.Text = "";
			boxPageDir.TextChanged += new EventHandler(this.OnPageDirChanged);

			buttonPageDir.Location = new System.Drawing.Point(352, 144);
			buttonPageDir.Size = new System.Drawing.Size(32, 22);
			buttonPageDir.Name = "buttonPageDir";
			buttonPageDir.Text = "...";
			buttonPageDir.Click += new EventHandler(this.OnSelectPageDir);

			// Timeout
			labelTimeout.Location = new System.Drawing.Point(8, 184);
			labelTimeout.Size = new System.Drawing.Size(232, 22);
			labelTimeout.Name = "labelTimeout";
			labelTimeout.Text = "Repaint Delay:";
			labelTimeout.TextAlign = ContentAlignment.MiddleLeft;

			boxTimeout.Location = new System.Drawing.Point(240, 184);
			boxTimeout.Size = new System.Drawing.Size(64, 22);
			// Assigned before the handler on the next line is attached, so no parse happens here.
			boxTimeout.Text = "250";
			boxTimeout.TextAlign = HorizontalAlignment.Right;
			boxTimeout.TextChanged += new EventHandler(this.OnTimeoutChanged);

			labelTimeoutUnit.Location = new System.Drawing.Point(320, 184);
			labelTimeoutUnit.Size = new System.Drawing.Size(72, 22);
			labelTimeoutUnit.Name = "labelTimeoutUnit";
			labelTimeoutUnit.Text = "ms";
			labelTimeoutUnit.TextAlign = ContentAlignment.MiddleLeft;

			// Mru
			labelMru.Location = new System.Drawing.Point(8, 224);
			labelMru.Size = new System.Drawing.Size(232, 22);
			labelMru.Name = "labelMru";
			labelMru.Text = "Maximum Length of MRU List:";
			labelMru.TextAlign = ContentAlignment.MiddleLeft;

			boxMru.Location = new System.Drawing.Point(240, 224);
			boxMru.Size = new System.Drawing.Size(64, 22);
			boxMru.Text = "5";
			boxMru.TextAlign = HorizontalAlignment.Right;
			boxMru.TextChanged += new EventHandler(this.OnMruLengthChanged);

			labelMruUnit.Location = new System.Drawing.Point(320, 224);
			labelMruUnit.Size = new System.Drawing.Size(72, 22);
			labelMruUnit.Name = "labelMruUnit";
			labelMruUnit.Text = "Entries";
			labelMruUnit.TextAlign = ContentAlignment.MiddleLeft;			
			
			labelSendTo.Location = new System.Drawing.Point(8, 264);
			labelSendTo.Size = new System.Drawing.Size(224, 22);
			labelSendTo.Name = "labelSendTo";
			labelSendTo.Text = "\"Send To\" Behaviour:";
			labelSendTo.TextAlign = ContentAlignment.MiddleLeft;

			_checkSendPage.Text = "Send current Page";
			_checkSendPage.Name = "checkSendPage";
			_checkSendPage.Visible = false;

			_checkSendRep.Text = "Send all Pages";
			_checkSendRep.Name = "checkSendReport";
			_checkSendRep.Visible = false;

			_checkSendTemp.Text = "Send Template";
			_checkSendTemp.Name = "checkSendTemplate";
			_checkSendTemp.Visible = false;
			
			// DropDownList restricts the choice to the items added by UpdateResources; free text
			// cannot be typed.
			_sendToCombo.DropDownStyle = ComboBoxStyle.DropDownList;
			_sendToCombo.Location = new System.Drawing.Point(240, 264);
			_sendToCombo.Size = new System.Drawing.Size(144, 21);

			// Must follow the assignment of the three hidden labels' Text above, since
			// UpdateResources copies those strings into the combo.
			this.UpdateResources();
			
			// tab
			this.Controls.Add(labelReportDir);
			this.Controls.Add(boxReportDir);
			this.Controls.Add(buttonReportDir);
			this.Controls.Add(textReportDir);
			this.Controls.Add(labelTempDir);
			this.Controls.Add(boxTempDir);
			this.Controls.Add(buttonTempDir);
			this.Controls.Add(textTempDir);
			this.Controls.Add(labelPageDir);
			this.Controls.Add(boxPageDir);
			this.Controls.Add(buttonPageDir);
			this.Controls.Add(textPageDir);
			this.Controls.Add(labelTimeout);
			this.Controls.Add(boxTimeout);
			this.Controls.Add(labelTimeoutUnit);
			this.Controls.Add(labelMru);
			this.Controls.Add(boxMru);
			this.Controls.Add(labelMruUnit);
			this.Controls.Add(_checkSendPage);
			this.Controls.Add(_checkSendRep);
			this.Controls.Add(_checkSendTemp);
			this.Controls.Add(_sendToCombo);
			this.Controls.Add(labelSendTo);
			this.Name = "generalSettingsTab";
			this.Text = "General";
			
			this.ResumeLayout(false);

		}

		#endregion

		#region Properties

		/// <summary>
		/// Assigning the box Text raises TextChanged when the value differs, which runs
		/// OnReportDirChanged and updates the parent's OK state.
		/// </summary>
		public string ReportDir {
			get {
				return boxReportDir.Text;
			}
			set {
				boxReportDir.Text = value;
			}
		}

		public string PageDir {
			get {
				return boxPageDir.Text;
			}
			set {
				boxPageDir.Text = value;
			}
		}

		public string TemplateDir {
			get {
				return boxTempDir.Text;
			}
			set {
				boxTempDir.Text = value;
			}
		}

		/// <summary>
		/// The setter stores the number and then the text; the handler re-parses that same text,
		/// e.g. 300 becomes "300" and parses back to 300 with the flag valid.
		/// </summary>
		public int RepaintTimeout {
			get {
				return _timeout;
			}
			set {
				_timeout = value;
				boxTimeout.Text = _timeout.ToString();
			}
		}

		public int MruLength {
			get {
				return _mruLength;
			}
			set {
				_mruLength = value;
				boxMru.Text = _mruLength.ToString();
			}
		}
		
		/// <summary>
		/// The value is the combo's SelectedIndex cast to the enum, so it relies on the enum's
		/// numeric values lining up with the item order set in UpdateResources. An out-of-range
		/// value makes ComboBox throw ArgumentOutOfRangeException. Because UpdateResources resets
		/// the selection to 0, set this after any later call to it.
		/// </summary>
		public SendToEnum SendToBehaviour {
			get {
				return (SendToEnum) _sendToCombo.SelectedIndex;
			}
			set {
				_sendToCombo.SelectedIndex = (int) value;
			}
		}
		
		#endregion
		#region Event Handlers

		/// <summary>
		/// Valid boxes get WindowText and invalid ones GrayText. OK is enabled only when all five
		/// flags are true, so one bad field, e.g. a non-existent page folder, disables it.
		/// </summary>
		private void UpdateStatus() {

			boxMru.ForeColor = _mruValid ? SystemColors.WindowText : SystemColors.GrayText;
			boxTimeout.ForeColor = _timeoutValid ? SystemColors.WindowText : SystemColors.GrayText;
			boxReportDir.ForeColor = _reportDirValid ? SystemColors.WindowText : SystemColors.GrayText;
			boxPageDir.ForeColor = _pageDirValid ? SystemColors.WindowText : SystemColors.GrayText;
			boxTempDir.ForeColor = _tempDirValid ? SystemColors.WindowText : SystemColors.GrayText;
			_parent.EnableOk = _mruValid && _timeoutValid 
				&& _reportDirValid && _pageDirValid && _tempDirValid;
		}

		/// <summary>
		/// Rebuilds the combo from the hidden labels' current texts (page, all pages, template, in
		/// that order) and always resets the selection to the first item, discarding the previous
		/// choice.
		/// </summary>
		internal void UpdateResources() {
			_sendToCombo.Items.Clear();
			_sendToCombo.Items.Add(_checkSendPage.Text);
			_sendToCombo.Items.Add(_checkSendRep.Text);
			_sendToCombo.Items.Add(_checkSendTemp.Text);
			_sendToCombo.SelectedIndex = 0;
		}

		/// <summary>
		/// int.Parse throws on "", "25a" or an overflowing "99999999999"; any of these marks the
		/// field invalid while _timeout keeps its last good value, e.g. 250, which RepaintTimeout
		/// still returns. A negative text such as "-5" parses and counts as valid.
		/// </summary>
		private void OnTimeoutChanged(object sender, EventArgs e) {
			try {
				_timeout = int.Parse(boxTimeout.Text);
				_timeoutValid = true;
			} catch (Exception) {
				_timeoutValid = false;
			}

			this.UpdateStatus();
		}

		/// <summary>
		/// Same rule as the timeout: an unparsable or overflowing value marks the field invalid and
		/// leaves _mruLength at its last good value.
		/// </summary>
		private void OnMruLengthChanged(object sender, EventArgs e) {
			try {
				_mruLength = int.Parse(boxMru.Text);
				_mruValid = true;
			} catch (Exception) {
				_mruValid = false;
			}

			this.UpdateStatus();
		}

		/// <summary>
		/// Directory.Exists returns false for an empty string, a path to a file, or a path that
		/// does not exist, so any of these disables OK.
		/// </summary>
		private void OnReportDirChanged(object sender, EventArgs e) {
			_reportDirValid = Directory.Exists(boxReportDir.Text);
			this.UpdateStatus();
		}

		/// <summary>
		/// The browser opens at the current box text, rooted at My Computer, with the hidden
		/// label's text as its prompt.
		/// </summary>
		private void OnSelectReportDir(object sender, EventArgs e) {
			FolderBrowserDialog dialog = new FolderBrowserDialog();
			dialog.SelectedPath = boxReportDir.Text;
			dialog.RootFolder = System.Environment.SpecialFolder.MyComputer;
			dialog.ShowNewFolderButton = true;
			dialog.Description = textReportDir.Text;

			// Writing the chosen path raises TextChanged, which re-validates it; on cancel the
			// text, and therefore the flag, is unchanged.
			if (DialogResult.OK == dialog.ShowDialog()) {
				boxReportDir.Text = dialog.SelectedPath;
			}

			// The dialog is disposed on both the OK and cancel paths.
			dialog.Dispose();
		}

		private void OnPageDirChanged(object sender, EventArgs e) {
			_pageDirValid = Directory.Exists(boxPageDir.Text);
			this.UpdateStatus();
		}

		private void OnSelectPageDir(object sender, EventArgs e) {
			FolderBrowserDialog dialog = new FolderBrowserDialog();
			dialog.SelectedPath = boxPageDir.Text;
			dialog.RootFolder = System.Environment.SpecialFolder.MyComputer;
			dialog.ShowNewFolderButton = true;
			dialog.Description = textPageDir.Text;

			if (DialogResult.OK == dialog.ShowDialog()) {
				boxPageDir.Text = dialog.SelectedPath;
			}

			dialog.Dispose();
		}

		private void OnTemplateDirChanged(object sender, EventArgs e) {
			// The template box is validated the same way, as an existing directory.
			_tempDirValid = Directory.Exists(boxTempDir.Text);
			this.UpdateStatus();
		}

		/// <summary>
		/// Uses a folder browser like the other two pickers, so only a folder can be chosen here.
		/// </summary>
		private void OnSelectTemplateDir(object sender, EventArgs e) {
			FolderBrowserDialog dialog = new FolderBrowserDialog();
			dialog.SelectedPath = boxTempDir.Text;
			dialog.RootFolder = System.Environment.SpecialFolder.MyComputer;
			dialog.ShowNewFolderButton = true;
			dialog.Description = textTempDir.Text;

			if (DialogResult.OK == dialog.ShowDialog()) {
				boxTempDir.Text = dialog.SelectedPath;
			}

			dialog.Dispose();
		}
		
		#endregion
	}
}
