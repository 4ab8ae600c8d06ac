/*
 * Lets the user view and edit the information of one page on a settings tab. The PageInfo setter
 * keeps a reference to the given instance and copies its fields into the text boxes. The getter
 * builds a new PageInfo from the stored instance and the current box texts. Editing any of the
 * five editable boxes sets a change flag that callers read through ValueChanged. The page file
 * name is shown read-only and refreshed whenever the tab's visibility changes.
 */
using System;
using System.Windows.Forms;
using Drareno.Drawing;

namespace Drareno.Controls.Tab
{
	/// <summary>
	/// Tab page for editing page information.
	/// </summary>
	public class PageInfoTab : TabPage
	{
        /// <summary>
        /// Read-only display of the stored instance's Name; it is disabled and has no TextChanged
        /// handler, so it never affects ValueChanged.
        /// </summary>
        private TextBox pageBox;
        private TextBox descBox;
        private TextBox authorBox;
        private TextBox machBox;
        private TextBox dateBox;
        private TextBox versionBox;
        /// <summary>
        /// Stored here and cleared in Dispose, where its non-null value also marks that cleanup has
        /// not run yet.
        /// </summary>
        private ISettingsDialog _parent;
        /// <summary>
        /// Instance last passed to the PageInfo setter, or null before that; the getter copies it
        /// rather than returning it.
        /// </summary>
        private PageInfo _info;
        /// <summary>
        /// Only OnTextChanged writes this field, and it only ever sets it to true.
        /// </summary>
        private bool _valueChanged;

        /// <summary>
        /// Constructs a new page info tab.
        /// </summary>
        /// <param name="parent">Parent view.</param>
        public PageInfoTab(ISettingsDialog parent)
		{
            _parent = parent;
            Label pageLabel =  new Label();
            pageBox =  new FlatTextBox();
            Label authorLabel =  new Label();
            authorBox =  new FlatTextBox();
            Label machLabel =  new Label();
            machBox =  new FlatTextBox();
            Label dateLabel =  new Label();
            dateBox =  new FlatTextBox();
            Label versionLabel =  new Label();
            versionBox =  new FlatTextBox();
            Label descLabel =  new Label();
            descBox =  new FlatTextBox();
            Panel padding =  new Panel();
            // Layout is suspended on both containers while the controls are positioned and added,
            // then resumed at the end of the constructor.
            padding.SuspendLayout();
            this.SuspendLayout();

            // page file
            pageLabel.Location = new System.Drawing.Point(8, 8);
            pageLabel.Size = new System.Drawing.Size(80, 24);
            pageLabel.Name = "pageLabel";
            pageLabel.Text = "Page File:";
            pageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.Controls.Add(pageLabel);

            // Right edge is 88 + 344 = 432, which leaves 8 pixels inside the 440-pixel page. The
            // Right anchor keeps that margin when the tab is resized.
            pageBox.Location = new System.Drawing.Point(88, 8);
            pageBox.Size = new System.Drawing.Size(344, 22);
            pageBox.Text = "";
            // The Window back colour keeps the disabled box looking like the editable ones.
            pageBox.Enabled = false;
            pageBox.BackColor = System.Drawing.SystemColors.Window;
            pageBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.Controls.Add(pageBox);

            // author
            authorLabel.Location = new System.Drawing.Point(8, 40);
            authorLabel.Size = new System.Drawing.Size(80, 24);
            authorLabel.Name = "authorLabel";
            authorLabel.Text = "Author:";
            authorLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.Controls.Add(authorLabel);

            authorBox.Location = new System.Drawing.Point(88, 40);
            authorBox.Size = new System.Drawing.Size(136, 22);
            authorBox.Text = "";
            // All five editable boxes share this handler, so any edit in any of them marks the tab
            // as changed.
            authorBox.TextChanged += new EventHandler(OnTextChanged);
            this.Controls.Add(authorBox);

            // machine
            machLabel.Location = new System.Drawing.Point(232, 40);
            machLabel.Size = new System.Drawing.Size(72, 24);
            machLabel.Name = "machLabel";
            machLabel.Text = "Machine:";
            machLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.Controls.Add(machLabel);

            machBox.Location = new System.Drawing.Point(304, 40);
            machBox.Size = new System.Drawing.Size(128, 22);
            machBox.Text = "";
            machBox.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
            machBox.TextChanged += new EventHandler(OnTextChanged);
            this.Controls.Add(machBox);

            // date
            dateLabel.Location = new System.Drawing.Point(8, 72);
            dateLabel.Size = new System.Drawing.Size(80, 24);
            dateLabel.Name = "dateLabel";
            dateLabel.Text = "Date:";
            dateLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.Controls.Add(dateLabel);

            dateBox.Location = new System.Drawing.Point(88, 72);
            dateBox.Size = new System.Drawing.Size(136, 22);
            dateBox.Text = "";
            dateBox.TextChanged += new EventHandler(OnTextChanged);
            this.Controls.Add(dateBox);

            // version
            versionLabel.Location = new System.Drawing.Point(232, 72);
            versionLabel.Size = new System.Drawing.Size(72, 24);
            versionLabel.Name = "versionLabel";
            versionLabel.Text = "Version:";
            versionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.Controls.Add(versionLabel);

            versionBox.Location = new System.Drawing.Point(304, 72);
            versionBox.Size = new System.Drawing.Size(128, 22);
            versionBox.Text = "";
            versionBox.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
            versionBox.TextChanged += new EventHandler(OnTextChanged);
            this.Controls.Add(versionBox);

            // desc
            descLabel.Location = new System.Drawing.Point(8, 104);
            descLabel.Size = new System.Drawing.Size(120, 24);
            descLabel.Name = "descLabel";
            descLabel.Text = "Description:";
            descLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.Controls.Add(descLabel);

            descBox.AutoSize = true;
            descBox.AcceptsReturn = true;
            descBox.Multiline = true;
            // Fill docking overrides the Location and Size below. The box takes whatever area the
            // top-docked padding panel and the DockPadding margins leave free.
            descBox.Dock = System.Windows.Forms.DockStyle.Fill;
            descBox.Location = new System.Drawing.Point(8, 137);
            descBox.Size = new System.Drawing.Size(424, 104);
            descBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            descBox.Text = "";
            descBox.TextChanged += new EventHandler(OnTextChanged);
            this.Controls.Add(descBox);

            // top padding area
            padding.Location = new System.Drawing.Point(0, 0);
            // Only the 128-pixel height matters once docked to the top. That matches the bottom of
            // the description label (104 + 24), so the filled description box starts just below
            // the label.
            padding.Size = new System.Drawing.Size(1, 128);
            padding.Dock = DockStyle.Top;
            this.Controls.Add(padding);

            // tab page
            this.DockPadding.Bottom = 8;
            // Together with the bottom padding, these 8-pixel margins keep the filled description
            // box inset like the other fields, which start at x = 8.
            this.DockPadding.Left = 8;
            this.DockPadding.Right = 8;
            this.Location = new System.Drawing.Point(4, 25);
            this.Size = new System.Drawing.Size(440, 249);
            this.Name = "infoPage";
            this.Text = "Info";
            padding.ResumeLayout(false);
            // The false argument resumes layout without forcing an immediate layout pass.
            this.ResumeLayout (false);
        }

        //------------------

        /// <summary>
        /// Releases resources.
        /// </summary>
        /// <param name="disposing">True if this object is being disposed.</param>
        protected override void Dispose(bool disposing)
        {
            // _parent is set to null inside this block, so a second Dispose call skips the cleanup
            // and only runs the base implementation.
            if (_parent != null)
            {
                _parent = null;
                _info = null;
                pageBox = null;
                // Each handler attached in the constructor is detached before the field is
                // cleared. pageBox never had one attached, so it is only nulled.
                descBox.TextChanged -= new EventHandler(OnTextChanged);
                descBox = null;
                authorBox.TextChanged -= new EventHandler(OnTextChanged);
                authorBox = null;
                machBox.TextChanged -= new EventHandler(OnTextChanged);
                machBox = null;
                dateBox.TextChanged -= new EventHandler(OnTextChanged);
                dateBox = null;
                versionBox.TextChanged -= new EventHandler(OnTextChanged);
                versionBox = null;
            }
            base.Dispose (disposing);
        }

        /// <summary>
        /// Gets/sets page info instance.
        /// </summary>
        public PageInfo PageInfo
        {
            get 
            {
                // The result is a new instance, so callers can change it without touching the
                // stored one. Fields that no box covers come from the stored instance through Set.
                PageInfo info = new PageInfo();
                info.Set(_info);
                // These five fields are then overwritten with the current box texts, so user edits
                // take precedence over the stored values.
                info.UserName = authorBox.Text;
                info.MachineName = machBox.Text;
                info.CreationTime =  dateBox.Text;
                info.Version =  versionBox.Text;
                info.Description = descBox.Text;
                return info; 
            }
            set 
            { 
                // The value must not be null, because its fields are read directly on the next
                // lines.
                _info = value;
                // Each assignment that changes a box's text raises TextChanged and therefore runs
                // OnTextChanged.
                authorBox.Text = _info.UserName;
                machBox.Text = _info.MachineName;
                dateBox.Text = _info.CreationTime;
                versionBox.Text = _info.Version;
                descBox.Text = _info.Description;
                // The name box is refreshed last, from the instance that was just stored.
                UpdateFileName();
            }
        }

        /// <summary>
        /// True if associated values have been changed.
        /// </summary>
        public bool ValueChanged
        {
            get { return _valueChanged; }
        }

        private void UpdateFileName()
        {
            // With no stored instance the box is cleared instead of failing.
            pageBox.Text = _info != null? _info.Name: "";
        }

        /// <summary>
        /// Overrides event handler to update the page file name.
        /// </summary>
        /// <param name="e">Event arguments.</param>
        protected override void OnVisibleChanged(EventArgs e)
        {
            // This re-reads the Name of the stored instance each time the tab is shown or hidden,
            // so the box shows its current value.
            UpdateFileName();
            base.OnVisibleChanged (e);
        }

        private void OnTextChanged(object sender, EventArgs e)
        {
            // The flag stays true once set; nothing in this class resets it.
            _valueChanged = true;
        }
   }
}
