/*
 * Modal dialog that maps XmlFormatOptions flags to check boxes and back. Options is the single
 * conversion point: its getter reads the six item boxes, its setter writes them, and the handlers
 * and ChangeDefaultCheck recompute from it. The _change and _defaultChange flags keep the handlers
 * from re-entering each other while one is setting boxes. "Include All" mirrors the items as
 * checked, unchecked or indeterminate, and "Default Options" is checked exactly when Options
 * equals DefaultOptions.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Drareno.Drawing;

namespace Drareno.Controls {
	
	public class OptionsDialog : Form {

		private CheckBox checkImages;
		private CheckBox checkPens;
		private CheckBox checkAttribs;
		private CheckBox checkContext;
		private CheckBox checkPages;
		private CheckBox checkTemplate;
		private CheckBox checkAll;
		private CheckBox checkDefault;
		/// <summary>
		/// Starts as pens, brushes and plot attributes, so ticking only checkPens and checkAttribs
		/// makes the Default Options box checked.
		/// </summary>
		private XmlFormatOptions _default = XmlFormatOptions.IncludePens | XmlFormatOptions.IncludeBrushes | XmlFormatOptions.IncludePlotAttribs;
		/// <summary>
		/// Set while OnCheckAllChanged or OnItemCheckChanged updates boxes, so the CheckedChanged
		/// events that update raises are ignored instead of recursing.
		/// </summary>
		private bool _change = false;
		/// <summary>
		/// Set while checkDefault is changed by code or defaults are being applied, so
		/// OnCheck_defaultChanged does not reapply defaults and ChangeDefaultCheck does not run
		/// nested.
		/// </summary>
		private bool _defaultChange = false;

		public OptionsDialog() {
			Button ok = new FlatButton();
			Button cancel = new FlatButton();
			GroupBox groupBox = new GroupBox();
			checkImages = new FlatCheckBox();
			checkPens = new FlatCheckBox();
			checkAttribs = new FlatCheckBox();
			checkContext = new FlatCheckBox();
			checkPages = new FlatCheckBox();
			checkTemplate = new FlatCheckBox();
			checkAll = new FlatCheckBox();
			checkDefault = new FlatCheckBox();
			this.SuspendLayout();
			ok.DialogResult= DialogResult.OK;
			ok.Location= new System.Drawing.Point(70, 168);
			ok.Name= "ok";
			ok.Size= new System.Drawing.Size(80, 28);
			ok.Text= "OK";
			cancel.DialogResult= DialogResult.Cancel;
			cancel.Location= new System.Drawing.Point(258, 168);
			cancel.Name= "cancel";
			cancel.Size= new System.Drawing.Size(80, 28);
			cancel.Text= "cancel";
			groupBox.Location= new System.Drawing.Point(8, 4);
			groupBox.Size= new System.Drawing.Size(392, 104);
			checkImages.Location= new System.Drawing.Point(16, 16);
			checkImages.Name= "checkImages";
			checkImages.Size= new System.Drawing.Size(180, 24);
			checkImages.Text= "Include Images";
			checkImages.CheckedChanged += new EventHandler(OnItemCheckChanged);
			checkAttribs.Location= new System.Drawing.Point(204, 16);
			checkAttribs.Name= "checkAttribs";
			checkAttribs.Size= new System.Drawing.Size(180, 24);
			checkAttribs.Text= "Include Plot Attributes";
			checkAttribs.CheckedChanged += new EventHandler(OnItemCheckChanged);
			checkPens.Location= new System.Drawing.Point(16, 48);
			checkPens.Name= "checkPens";
			checkPens.Size= new System.Drawing.Size(180, 24);
			checkPens.Text= "Include Pens and Brushes";
			checkPens.CheckedChanged += new EventHandler(OnItemCheckChanged);
			checkContext.Location= new System.Drawing.Point(204, 48);
			checkContext.Name= "checkContext";
			checkContext.Size= new System.Drawing.Size(180, 24);
			checkContext.Text= "Include Draw Context";
			checkContext.CheckedChanged += new EventHandler(OnItemCheckChanged);
			checkPages.Location= new System.Drawing.Point(16, 80);
			checkPages.Name= "checkPages";
			checkPages.Size= new System.Drawing.Size(180, 24);
			checkPages.Text= "Include Pages";
			checkPages.CheckedChanged += new EventHandler(OnItemCheckChanged);
			checkTemplate.Location= new System.Drawing.Point(204, 80);
			checkTemplate.Name= "checkTemplate";
			checkTemplate.Size= new System.Drawing.Size(180, 24);
			checkTemplate.Text= "Include Template";
			checkTemplate.CheckedChanged += new EventHandler(OnItemCheckChanged);
			checkAll.ForeColor = System.Drawing.SystemColors.ControlText;
			checkAll.Location= new System.Drawing.Point(16, 120);
			checkAll.Name= "checkAll";
			checkAll.Size= new System.Drawing.Size(180, 24);
			checkAll.Text= "Include All";
			checkAll.CheckedChanged += new EventHandler(OnCheckAllChanged);
			checkDefault.ForeColor = System.Drawing.SystemColors.ControlText;
			checkDefault.Location= new System.Drawing.Point(204, 120);
			checkDefault.Name= "checkDefault";
			checkDefault.Size= new System.Drawing.Size(180, 24);
			checkDefault.Text= "Default Options";
			checkDefault.CheckedChanged += new EventHandler(OnCheck_defaultChanged);
			this.Controls.Add(checkImages);
			this.Controls.Add(checkAttribs);
			this.Controls.Add(checkPens);
			this.Controls.Add(checkContext);
			this.Controls.Add(checkPages);
			this.Controls.Add(checkTemplate);
			// The item boxes are added before groupBox so they stay above it in z-order; they
			// belong to the form and are only placed within the group box's bounds.
			this.Controls.Add(groupBox);
			this.Controls.Add(checkAll);
			this.Controls.Add(checkDefault);
			this.Controls.Add(ok);
			this.Controls.Add(cancel);
			this.AcceptButton = ok;
			this.CancelButton = cancel;
			this.ShowInTaskbar = false;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ClientSize= new System.Drawing.Size(408, 204);
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Name = "OptionsDialog";
			this.Text = "Format Options...";
			this.ResumeLayout(false);
		}

		public XmlFormatOptions DefaultOptions {
			get {
				return _default;
			}
			// Re-evaluates checkDefault so it reflects the new default against the current boxes.
			set {
				_default = value;
				ChangeDefaultCheck();
			}
		}
		
		public XmlFormatOptions Options {
			get {
				XmlFormatOptions o = 0;
				if(checkImages.Checked) o |= XmlFormatOptions.IncludeImages;
				// One box stands for two flags: checking checkPens adds both IncludePens and
				// IncludeBrushes.
				if(checkPens.Checked) o |= XmlFormatOptions.IncludePens | XmlFormatOptions.IncludeBrushes;
				if(checkAttribs.Checked) o |= XmlFormatOptions.IncludePlotAttribs;
				if(checkContext.Checked) o |= XmlFormatOptions.IncludeDrawContext;
				if(checkPages.Checked) o |= XmlFormatOptions.IncludePages;
				if(checkTemplate.Checked) o |= XmlFormatOptions.IncludeTemplate;
				return o;
			}
			// Setting checkAll first can fire OnCheckAllChanged and tick every item, for example
			// going from unchecked to indeterminate; the per-item assignments below overwrite
			// that, each changed box re-deriving checkAll through OnItemCheckChanged.
			set {
				if(value == XmlFormatOptions.IncludeAll) checkAll.CheckState = CheckState.Checked;
				else if(value == 0) checkAll.CheckState = CheckState.Unchecked;
				else checkAll.CheckState = CheckState.Indeterminate;
				checkImages.Checked = (value & XmlFormatOptions.IncludeImages) != 0;
				// Only IncludePens is tested, so a value carrying IncludeBrushes alone reads back
				// from the getter without it.
				checkPens.Checked = (value & XmlFormatOptions.IncludePens) != 0;
				checkAttribs.Checked = (value & XmlFormatOptions.IncludePlotAttribs) != 0;
				checkContext.Checked = (value & XmlFormatOptions.IncludeDrawContext) != 0;
				checkPages.Checked = (value & XmlFormatOptions.IncludePages) != 0;
				checkTemplate.Checked = (value & XmlFormatOptions.IncludeTemplate) != 0;
				ChangeDefaultCheck();
			}
		}
		
		/// <summary>
		/// Builds a new one-entry list on each call, keyed by XmlFormatUtil.OPTIONS and holding the
		/// current Options value.
		/// </summary>
		public IDictionary Attributes {
			get {
				SortedList l = new SortedList();
				l.Add(XmlFormatUtil.OPTIONS, Options);
				return l;
			}
		}
		
		/// <summary>
		/// Copies checkAll.Checked to every item box under _change, so the resulting
		/// OnItemCheckChanged calls return at once; an indeterminate checkAll counts as checked
		/// here.
		/// </summary>
		private void OnCheckAllChanged(object sender, EventArgs e) {
			if(!_change) {
				_change = true;
				checkTemplate.Checked = checkPages.Checked = checkPens.Checked =
					checkImages.Checked = checkAttribs.Checked = checkContext.Checked = checkAll.Checked;
				ChangeDefaultCheck();
				_change = false;
			}
		}
		private void OnItemCheckChanged(object sender, EventArgs e) {
			if(!_change) {
				_change = true;
				XmlFormatOptions options = Options;
				// Checked only when the collected flags equal IncludeAll exactly, unchecked when
				// none are set, indeterminate otherwise.
				if(options == XmlFormatOptions.IncludeAll) checkAll.CheckState = CheckState.Checked;
				else if(options == 0) checkAll.CheckState = CheckState.Unchecked;
				else checkAll.CheckState = CheckState.Indeterminate;
				ChangeDefaultCheck();
				_change = false;
			}
		}
		
		/// <summary>
		/// The guard means the CheckedChanged raised by this assignment cannot make
		/// OnCheck_defaultChanged apply defaults.
		/// </summary>
		private void ChangeDefaultCheck() {
			if(!_defaultChange) {
				_defaultChange = true;
				checkDefault.Checked = (Options == DefaultOptions);
				_defaultChange = false;
			}
		}
		
		/// <summary>
		/// Checking the box applies DefaultOptions to the items. Unchecking only recomputes the
		/// match, so while the items still equal the defaults the box turns checked again at once;
		/// it clears only after an item changes.
		/// </summary>
		private void OnCheck_defaultChanged(object sender, EventArgs e) {
			if(checkDefault.Checked) {
				if(!_defaultChange) {
					_defaultChange = true;
					Options = DefaultOptions;
					_defaultChange = false;
				}
			} else ChangeDefaultCheck();
		}
	
	}
	
}
