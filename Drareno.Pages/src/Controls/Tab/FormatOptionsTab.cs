/*
 * A tab page of check boxes for editing an XmlFormatOptions flag set. Six boxes map to inclusion
 * flags, and a tri-state "Include All" box sets them all or shows their combined state. "Use
 * Default Options" shows whether the current choice equals DefaultOptions and loads it when
 * checked. Options reads and writes the boxes, ValueChanged compares them with the last value
 * written, and Attributes packages the result. The handlers trigger one another through
 * CheckedChanged, so _change and _defaultChange stop these chains from repeating.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Drareno.Applic;
using Drareno.Drawing;

namespace Drareno.Controls.Tab
{
	public class FormatOptionsTab : TabPage
	{
		Panel               panel;
		CheckBox            checkImages;
		CheckBox            checkPens;
		CheckBox            checkAttribs;
		CheckBox            checkContext;
		CheckBox            checkPages;
		CheckBox            checkTemplate;
		CheckBox            checkAll;
		CheckBox            checkDefault;
		/// <summary>
		/// The value checkDefault compares against and loads when checked.
		/// </summary>
		XmlFormatOptions    _default = XmlFormatOptions.Default;
		/// <summary>
		/// Last value written through Options; ValueChanged compares the current boxes with it.
		/// </summary>
		XmlFormatOptions    _original = XmlFormatOptions.None;
		/// <summary>
		/// Guards the "Include All" handler and the item handler against each other's events.
		/// </summary>
		bool                _change = false;
		/// <summary>
		/// Guards checkDefault updates against the event they raise.
		/// </summary>
		bool				_defaultChange = false;

		public FormatOptionsTab ()
		{
			GroupBox		subgroup = new GroupBox ();

            checkImages = new FlatCheckBox();
            checkPens = new FlatCheckBox();
            checkAttribs = new FlatCheckBox();
            checkContext = new FlatCheckBox();
            checkPages = new FlatCheckBox();
            checkTemplate = new FlatCheckBox();
            checkAll = new FlatCheckBox();
            checkDefault = new FlatCheckBox();
            panel = new Panel();
			
			// 
			// group
			//	
			subgroup.Location = new Point (8, 4);
			subgroup.Size = new Size (384, 104);

			// 
			// checkImages
			// 
			checkImages.Location = new Point(16, 16);
			checkImages.Size = new Size(180, 24);
			checkImages.Name = "checkImages";
			checkImages.Text = "Include Images";
			checkImages.CheckedChanged += new EventHandler (OnItemCheckChanged);
				

			// 
			// checkAttributes
			// 
			checkAttribs.Location = new Point(204, 16);
			checkAttribs.Size = new Size(180, 24);
			checkAttribs.Name = "checkAttribs";
			checkAttribs.Text = "Include Plot Attributes";
			checkAttribs.CheckedChanged += new EventHandler (OnItemCheckChanged);

			// 
			// checkPens
			// 
			checkPens.Location = new Point(16, 48);
			checkPens.Size = new Size(180, 24);
			checkPens.Name = "checkPens";
			checkPens.Text = "Include Draw Attributes";
			checkPens.CheckedChanged += new EventHandler (OnItemCheckChanged);
			
			// 
			// checkContext
			// 
			checkContext.Location = new Point(204, 48);
			checkContext.Size = new Size(180, 24);
			checkContext.Name = "checkContext";
			checkContext.Text = "Include Draw Context";
			checkContext.CheckedChanged += new EventHandler (OnItemCheckChanged);
			
			// 
			// checkPages
			// 
			checkPages.Location = new Point(16, 80);
			checkPages.Size = new Size(180, 24);
			checkPages.Name = "checkPages";
			checkPages.Text = "Include Pages";
			checkPages.CheckedChanged += new EventHandler (OnItemCheckChanged);
			
			// 
			// checkTemplate
			// 
			checkTemplate.Location = new Point(204, 80);
			checkTemplate.Size = new Size(180, 24);
			checkTemplate.Name = "checkTemplate";
			checkTemplate.Text = "Include Template";
			checkTemplate.CheckedChanged += new EventHandler (OnItemCheckChanged);

			// 
			// checkAll
			// 
			checkAll.Location = new Point (16, 120);
			checkAll.Size = new Size (180, 24);
			checkAll.Name = "checkAll";
			checkAll.Text = "Include All";
            checkAll.ForeColor = SystemColors.ControlText;
			checkAll.CheckedChanged += new EventHandler (OnCheckAllChanged);
				
			// 
			// checkDefault
			// 
			checkDefault.Location = new Point (204, 120);
			checkDefault.Size = new Size (180, 24);
			checkDefault.Name = "checkDefault";
			checkDefault.Text = "Use Default Options";
            checkDefault.ForeColor = SystemColors.ControlText;
            checkDefault.CheckedChanged += new EventHandler (OnCheckDefaultChanged);

			//
			// this
			//
			Controls.Add (panel);
			panel.Controls.Add (checkImages);
			panel.Controls.Add (checkAttribs);
			panel.Controls.Add (checkPens);
			panel.Controls.Add (checkContext);
			panel.Controls.Add (checkPages);
			panel.Controls.Add (checkTemplate);
			panel.Controls.Add (subgroup);
			panel.Controls.Add (checkAll);
			panel.Controls.Add (checkDefault);
			panel.Anchor = AnchorStyles.Top;
			panel.Location = new Point (-100, 8);
			panel.Size = new Size (400, 152);
			panel.Name = "panel";

			DockPadding.All = 4;

			Name = "optionsTab";
			Text = "Format Options";
		}

		protected override void Dispose (bool disposing)
		{
			// Each new EventHandler wraps the same method on this instance, so it compares equal
			// to the attached delegate and -= removes it.
			panel = null;
			
			if (checkImages != null)
			{
				checkImages.CheckedChanged -= new EventHandler (OnItemCheckChanged);
				checkImages = null;
			}
			if (checkPens != null)
			{
				checkPens.CheckedChanged -= new EventHandler (OnItemCheckChanged);
				checkPens = null;
			}
			if (checkAttribs != null)
			{
				checkAttribs.CheckedChanged -= new EventHandler (OnItemCheckChanged);
				checkAttribs = null;
			}	
			if (checkContext != null)
			{
				checkContext.CheckedChanged -= new EventHandler (OnItemCheckChanged);
				checkContext = null;
			}
			if (checkTemplate != null)
			{
				checkTemplate.CheckedChanged -= new EventHandler (OnItemCheckChanged);
				checkTemplate = null;
			}
			if (checkAll != null)
			{
				checkAll.CheckedChanged -= new EventHandler (OnCheckAllChanged);
				checkAll = null;
			}
			if (checkDefault != null)
			{
				checkDefault.CheckedChanged -= new EventHandler (OnCheckDefaultChanged);
				checkDefault = null;
			}

			base.Dispose (disposing);
		}

		public XmlFormatOptions DefaultOptions
		{
			get { return _default; }
			set
			{
				_default = value;
				// Re-evaluates checkDefault against the new defaults.
				ChangeDefaultCheck ();
			}
		}

		public bool ShowDefault
		{
			set { checkDefault.Enabled = value; }
		}

		public XmlFormatOptions Options
		{
			get
			{
				XmlFormatOptions	options = XmlFormatOptions.None;
				
				if (checkImages.Checked) options |= XmlFormatOptions.IncludeImages;
				// One box stands for two flags, so checking it always adds both pens and brushes.
				if (checkPens.Checked) options |= XmlFormatOptions.IncludePens | XmlFormatOptions.IncludeBrushes;
				if (checkAttribs.Checked) options |= XmlFormatOptions.IncludePlotAttribs;
				if (checkContext.Checked) options |= XmlFormatOptions.IncludeDrawContext;
				if (checkPages.Checked) options |= XmlFormatOptions.IncludePages;
				if (checkTemplate.Checked) options |= XmlFormatOptions.IncludeTemplate;

				return options;
			}
			set
			{
				_original = value;
			
				// checkAll is set before the items. Any non-Unchecked state, Indeterminate
				// included, makes Checked true, and that can run OnCheckAllChanged and check every
				// item. The item assignments below then restore the actual flags.
				if (value == XmlFormatOptions.IncludeAll)
					checkAll.CheckState = CheckState.Checked;
				else if (value == XmlFormatOptions.None)
					checkAll.CheckState = CheckState.Unchecked;
				else
					checkAll.CheckState = CheckState.Indeterminate;
					
				checkImages.Checked = ((value & XmlFormatOptions.IncludeImages) != 0);
				// Only IncludePens is tested. A value holding only IncludeBrushes leaves checkPens
				// unchecked, so Options then drops brushes.
				checkPens.Checked = ((value & XmlFormatOptions.IncludePens) != 0);
				checkAttribs.Checked = ((value & XmlFormatOptions.IncludePlotAttribs) != 0);
				checkContext.Checked = ((value & XmlFormatOptions.IncludeDrawContext) != 0);
				checkPages.Checked = ((value & XmlFormatOptions.IncludePages) != 0);
				checkTemplate.Checked = ((value & XmlFormatOptions.IncludeTemplate) != 0);
				ChangeDefaultCheck ();
			}
		}
		
		public bool ValueChanged
		{
			// Because the getter sets pens and brushes together, an _original with only one of the
			// two reports a change even if no box was touched.
			get { return (Options != _original); }
		}

		public IDictionary Attributes
		{
			get
			{
				SortedList  attrs = new SortedList ();
				// Returns one entry, the current options keyed by XmlFormatUtil.OPTIONS.
				attrs.Add (XmlFormatUtil.OPTIONS, Options);
				return attrs;
			}
		}

		void OnCheckAllChanged(object sender, EventArgs e)
		{
			if (!_change)
			{
				_change = true;
				// Each assignment raises OnItemCheckChanged, which returns early because _change
				// is set.
				checkContext.Checked = checkAttribs.Checked = checkImages.Checked =
					checkPens.Checked = checkPages.Checked =
					checkTemplate.Checked = checkAll.Checked;
				
				ChangeDefaultCheck ();
				_change = false;
			}
		}
		
		void OnItemCheckChanged(object sender, EventArgs e)
		{
			if (!_change)
			{
				_change = true;
				XmlFormatOptions     options = Options;

				// checkAll becomes Checked only when the collected flags equal IncludeAll exactly;
				// any event this raises is blocked by _change.
				if (options == XmlFormatOptions.IncludeAll)
					checkAll.CheckState = CheckState.Checked;
				else if (options == XmlFormatOptions.None)
					checkAll.CheckState = CheckState.Unchecked;
				else
					checkAll.CheckState = CheckState.Indeterminate;
				
				ChangeDefaultCheck ();
				_change = false;
			}
		}
		
		void ChangeDefaultCheck ()
		{
			if (!_defaultChange)
			{
				_defaultChange = true;
				// Setting the box raises OnCheckDefaultChanged. With _defaultChange set, a checked
				// box does not reload the defaults. An unchecked box calls back here and the guard
				// makes that call do nothing.
				checkDefault.Checked = (Options == DefaultOptions);
				_defaultChange = false;
			}
		}
		
		void OnCheckDefaultChanged (object sender,EventArgs e)
		{
			// Checking loads the defaults into the boxes. Unchecking only recomputes, so the box
			// checks itself again while the boxes still match DefaultOptions.
			if (checkDefault.Checked)
			{
				if (!_defaultChange)
				{
					_defaultChange = true;
					// The Options setter's own ChangeDefaultCheck is blocked by the guard, so the
					// box stays checked.
					Options = DefaultOptions;
					_defaultChange = false;
				}
			}
			else
			{
				ChangeDefaultCheck ();
			}
		}

		protected override void OnVisibleChanged (EventArgs e)
		{
			// Runs a layout pass each time the tab becomes visible.
			if (Visible)
				ResumeLayout (true);
			base.OnVisibleChanged (e);
		}
	}
}
