/*
 * A settings-dialog tab that shows the path, size, time stamps and attributes of the file behind
 * an IStorable, or of its archive when the storable lives inside one. Assigning Storable fills
 * every field, and ticking an attribute box writes that attribute to disk at once through the
 * cached FileInfo. The select button toggles an edit mode for the path. While editing, the
 * parent's OK button is disabled and each keystroke is validated; leaving edit mode renames the
 * file or archive if the new name is valid and differs. The _changeText flag keeps text set by the
 * code from running that validation.
 */
using System;
using System.Globalization;
using Drareno.Drawing;
using Drareno.Forms;
using Drareno.Util;

using System.IO;
using System.Windows.Forms;

namespace Drareno.Controls.Tab
{
	public class FileInfoTab : TabPage
	{
		private TextBox fileBox;
		private Button fileButton;
		private Label sizeBox;
		private Label lastWriteBox;
		private Label lastAccessBox;
		private Label createTimeBox;
		private CheckBox attrCompressed;
		private CheckBox attrReadOnly;
		private CheckBox attrHidden;
		private CheckBox attrArchive;

		private IStorable	_fileRef;
		/// <summary>
		/// Set only while the shown file exists; HasAttribute and the attribute handlers treat null
		/// as nothing to read or write.
		/// </summary>
		private FileInfo	_info;
		/// <summary>
		/// Lower-cased extension of the shown file; a new name must match it to count as valid.
		/// </summary>
		private string		_extension;
		private	bool		_fileExists;
		/// <summary>
		/// True while the code itself sets the file box text, so that OnFileBoxChanged skips
		/// validation.
		/// </summary>
		private bool		_changeText;
		private bool		_fileValid;
		/// <summary>
		/// Must be non-null from construction on, since the constructor already sets EnableFileBox,
		/// which writes its EnableOk.
		/// </summary>
		private ISettingsDialog _parent;
		
		public FileInfoTab(ISettingsDialog parent)
		{
			_parent		= parent;
			_changeText	= false;
			
			GroupBox		fileGroup;
			GroupBox		sizeGroup;
			GroupBox		dateGroup;
			GroupBox		attribGroup;
			Label			createTimeLabel;
			Label			lastAccessLabel;
			Label			lastWriteLabel;
			Label			unitLabel;
			
			sizeBox			= new System.Windows.Forms.Label();
			fileBox			= new FlatTextBox();
			fileButton		= new SelectButton();
			unitLabel		= new System.Windows.Forms.Label();
			lastWriteLabel	= new System.Windows.Forms.Label();
			lastWriteBox	= new System.Windows.Forms.Label();
			lastAccessLabel	= new System.Windows.Forms.Label();
			lastAccessBox	= new System.Windows.Forms.Label();
			createTimeLabel	= new System.Windows.Forms.Label();
			createTimeBox	= new System.Windows.Forms.Label();
			fileGroup		= new System.Windows.Forms.GroupBox();
			sizeGroup		= new System.Windows.Forms.GroupBox();
			dateGroup		= new System.Windows.Forms.GroupBox();
			attribGroup		= new System.Windows.Forms.GroupBox();
			attrCompressed	= new FlatCheckBox();
			attrReadOnly	= new FlatCheckBox();
			attrHidden		= new FlatCheckBox();
			attrArchive		= new FlatCheckBox();
			Panel panel0	= new Panel();
			Panel panel1	= new Panel();
			Panel panel2	= new Panel();
			Panel panel3	= new Panel();
			Panel panel4	= new Panel();
			Panel panel5	= new Panel();
			
			sizeGroup.SuspendLayout();
			fileGroup.SuspendLayout();
			dateGroup.SuspendLayout();
			attribGroup.SuspendLayout();
			panel0.SuspendLayout();
			panel1.SuspendLayout();
			panel2.SuspendLayout();
			panel3.SuspendLayout();
			panel4.SuspendLayout();
			panel5.SuspendLayout();
			SuspendLayout();
			
			fileGroup.Controls.Add(fileBox);
			fileGroup.Controls.Add(fileButton);
			fileGroup.Dock		= System.Windows.Forms.DockStyle.Fill;
			fileGroup.Location	= new System.Drawing.Point(0, 0);
			fileGroup.Size		= new System.Drawing.Size(272, 56);
			fileGroup.TabStop	= false;
			fileGroup.Name		= "fileGroup";
			fileGroup.Text		= "File:";
			
			fileBox.Location	= new System.Drawing.Point(8, 24);
			fileBox.Size		= new System.Drawing.Size(228, 22);
			fileBox.BackColor	= System.Drawing.SystemColors.Window;
            fileBox.Text        = "";
			fileBox.TextChanged	+= new System.EventHandler(OnFileBoxChanged);
			// Starts read-only; this also enables the parent's OK button.
			EnableFileBox		= false;
            
			fileButton.Location	= new System.Drawing.Point(242, 24);
			fileButton.Size		= new System.Drawing.Size(22, 22);
			fileButton.Click	+= new System.EventHandler(OnFileButtonClick);
			
			sizeGroup.Controls.Add(sizeBox);
			sizeGroup.Controls.Add(unitLabel);

			sizeGroup.Dock		= System.Windows.Forms.DockStyle.Right;
			sizeGroup.Location	= new System.Drawing.Point(280, 0);
			sizeGroup.Size		= new System.Drawing.Size(112, 56);
			sizeGroup.TabStop	= false;
			sizeGroup.Name		= "sizeGroup";
			sizeGroup.Text		= "Size:";
			
			sizeBox.BackColor	= System.Drawing.SystemColors.Window;
			sizeBox.BorderStyle	= System.Windows.Forms.BorderStyle.Fixed3D;
            sizeBox.Location    = new System.Drawing.Point(8, 22);
			sizeBox.Size		= new System.Drawing.Size(64, 22);
			sizeBox.TextAlign	= System.Drawing.ContentAlignment.MiddleRight;
            sizeBox.Text        = "0";
			
			unitLabel.Location		= new System.Drawing.Point(72, 24);
			unitLabel.Size			= new System.Drawing.Size(32, 22);
			unitLabel.Name			= "unitLabel";
			unitLabel.Text			= "kB";
			unitLabel.TextAlign		= System.Drawing.ContentAlignment.MiddleCenter;

			attribGroup.Controls.Add(attrReadOnly);
			attribGroup.Controls.Add(attrHidden);
			attribGroup.Controls.Add(attrArchive);
			attribGroup.Controls.Add(attrCompressed);
			attribGroup.Dock		= System.Windows.Forms.DockStyle.Fill;
			attribGroup.Location	= new System.Drawing.Point(0, 0);
			attribGroup.Size		= new System.Drawing.Size(152, 168);
			attribGroup.TabStop		= false;
			attribGroup.Name		= "attribGroup";
			attribGroup.Text		= "Attributes:";

			attrReadOnly.Location	= new System.Drawing.Point(16, 32);
			attrReadOnly.Size		= new System.Drawing.Size(128, 24);
			attrReadOnly.Name		= "attrReadOnly";
			attrReadOnly.Text		= "Read-Only";
			// A click toggles the box, and the resulting CheckedChanged writes the attribute to
			// the file.
			attrReadOnly.AutoCheck	= true;
			attrReadOnly.CheckedChanged += new EventHandler(OnReadOnlyChanged);
			
			attrHidden.Location		= new System.Drawing.Point(16, 64);
			attrHidden.Size			= new System.Drawing.Size(128, 24);
			attrHidden.Name			= "attrHidden";
			attrHidden.Text			= "Hidden";
			attrHidden.AutoCheck	= true;
			attrHidden.CheckedChanged += new EventHandler(OnHiddenChanged);
			
			attrArchive.Location	= new System.Drawing.Point(16, 96);
			attrArchive.Size		= new System.Drawing.Size(128, 24);
			attrArchive.Name		= "attrArchive";
			attrArchive.Text		= "Archive";
			attrArchive.AutoCheck	= true;
			attrArchive.CheckedChanged += new EventHandler(OnArchiveChanged);
			
			attrCompressed.Location	= new System.Drawing.Point(16, 128);
			attrCompressed.Size		= new System.Drawing.Size(128, 24);
			attrCompressed.Name		= "attrCompressed";
			attrCompressed.Text		= "Compressed";
			attrCompressed.AutoCheck	= true;
			attrCompressed.CheckedChanged += new EventHandler(OnCompressedChanged);
			
			dateGroup.Controls.Add(lastWriteBox);
			dateGroup.Controls.Add(lastWriteLabel);
			dateGroup.Controls.Add(lastAccessBox);
			dateGroup.Controls.Add(lastAccessLabel);
			dateGroup.Controls.Add(createTimeBox);
			dateGroup.Controls.Add(createTimeLabel);
			dateGroup.Dock		= System.Windows.Forms.DockStyle.Right;
			dateGroup.Location	= new System.Drawing.Point(160, 0);
			dateGroup.Size		= new System.Drawing.Size(232, 168);
			dateGroup.TabStop	= false;
			dateGroup.Name		= "dateGroup";
			dateGroup.Text		= "Time Stamps:";
			
			createTimeLabel.Location	= new System.Drawing.Point(8, 16);
			createTimeLabel.Size		= new System.Drawing.Size(216, 24);
			createTimeLabel.Name		= "createTimeLabel";
			createTimeLabel.Text		= "Created:";
			createTimeLabel.TextAlign	= System.Drawing.ContentAlignment.MiddleLeft;

			createTimeBox.BackColor	= System.Drawing.SystemColors.Window;
			createTimeBox.BorderStyle	= System.Windows.Forms.BorderStyle.Fixed3D;
			createTimeBox.Location	= new System.Drawing.Point(8, 40);
			createTimeBox.Size		= new System.Drawing.Size(216, 22);
			createTimeBox.TextAlign	= System.Drawing.ContentAlignment.MiddleLeft;
			
			lastAccessLabel.Location	= new System.Drawing.Point(8, 64);
			lastAccessLabel.Size		= new System.Drawing.Size(216, 24);
			lastAccessLabel.Name		= "lastAccessLabel";
			lastAccessLabel.Text		= "Last Access:";
			lastAccessLabel.TextAlign	= System.Drawing.ContentAlignment.MiddleLeft;

			lastAccessBox.BackColor	= System.Drawing.SystemColors.Window;
			lastAccessBox.BorderStyle	= System.Windows.Forms.BorderStyle.Fixed3D;
			lastAccessBox.Location	= new System.Drawing.Point(8, 88);
			lastAccessBox.Size		= new System.Drawing.Size(216, 22);
			lastAccessBox.TextAlign	= System.Drawing.ContentAlignment.MiddleLeft;
			
			lastWriteLabel.Location		= new System.Drawing.Point(8, 112);
			lastWriteLabel.Size			= new System.Drawing.Size(216, 24);
			lastWriteLabel.Name			= "lastWriteLabel";
			lastWriteLabel.Text			= "Last Write:";
			lastWriteLabel.TextAlign	= System.Drawing.ContentAlignment.MiddleLeft;

			lastWriteBox.BackColor	= System.Drawing.SystemColors.Window;
			lastWriteBox.BorderStyle	= System.Windows.Forms.BorderStyle.Fixed3D;
			lastWriteBox.Location	= new System.Drawing.Point(8, 136);
			lastWriteBox.Size		= new System.Drawing.Size(216, 22);
			lastWriteBox.TextAlign	= System.Drawing.ContentAlignment.MiddleLeft;
			
			// The Fill child is added before its Right-docked siblings. WinForms docks in reverse
			// collection order, so dateGroup and the spacer claim their width first and
			// attribGroup takes the rest.
			panel1.Controls.Add(attribGroup);
			panel1.Controls.Add(panel3);
			panel1.Controls.Add(dateGroup);
			panel1.Dock			= System.Windows.Forms.DockStyle.Fill;
			panel1.Location		= new System.Drawing.Point(4, 77);
			panel1.Size			= new System.Drawing.Size(432, 168);
			panel1.Name			= "panel1";
			panel1.TabIndex		= 1;
			
			// Same arrangement: the path group fills the space left over by the size group and the
			// spacer panel5.
			panel2.Controls.Add(fileGroup);
			panel2.Controls.Add(panel5);
			panel2.Controls.Add(sizeGroup);
			panel2.Dock			= System.Windows.Forms.DockStyle.Top;
			panel2.Location		= new System.Drawing.Point(4, 4);
			panel2.Size			= new System.Drawing.Size(432, 57);
			panel2.Name			= "panel2";
			panel2.TabIndex		= 0;
			
			// Panels 3 and 5 are 4-pixel gaps between side-by-side groups; panel4 is a 16-pixel
			// gap between the two rows.
			panel3.Dock			= System.Windows.Forms.DockStyle.Right;
			panel3.Location		= new System.Drawing.Point(152, 0);
			panel3.Size			= new System.Drawing.Size(4, 168);
			
			panel4.Dock			= System.Windows.Forms.DockStyle.Top;
			panel4.Location		= new System.Drawing.Point(4, 61);
			panel4.Size			= new System.Drawing.Size(432, 16);
			
			panel5.Dock			= System.Windows.Forms.DockStyle.Right;
			panel5.Location		= new System.Drawing.Point(252, 0);
			panel5.Size			= new System.Drawing.Size(4, 168);
			
			// Anchored only to the top and not docked, so this 440 by 249 block keeps its size
			// instead of stretching with the page.
			panel0.Anchor		= System.Windows.Forms.AnchorStyles.Top;
			panel0.Location		= new System.Drawing.Point(20, 0);
			panel0.Size			= new System.Drawing.Size(440, 249);
			panel0.Name			= "panel0";
			panel0.Controls.Add(panel1);
			panel0.Controls.Add(panel4);
			panel0.Controls.Add(panel2);
			
			Controls.Add(panel0);
			
			DockPadding.All		= 4;
			Location			= new System.Drawing.Point(4, 25);
			Size				= new System.Drawing.Size(440, 249);
			Name				= "filePage";
			Text 				= "File";
			
			attribGroup.ResumeLayout(false);
			dateGroup.ResumeLayout(false);
			sizeGroup.ResumeLayout(false);
			fileGroup.ResumeLayout(false);
			panel5.ResumeLayout(false);
			panel4.ResumeLayout(false);
			panel3.ResumeLayout(false);
			panel2.ResumeLayout(false);
			panel1.ResumeLayout(false);
			panel0.ResumeLayout(false);
			// Layout is resumed without being performed; OnVisibleChanged runs the pending layout
			// once the page is shown.
			ResumeLayout(false);
		}
		
		protected override void Dispose(bool disposing)
		{
			// Detaches the handlers and drops references; the child controls themselves are
			// disposed by base.Dispose.
			_parent = null;
			if (fileBox != null) {
				// Removing a freshly created delegate works because delegates with the same target
				// and method compare equal.
				fileBox.TextChanged -= new EventHandler(OnFileBoxChanged);
				fileBox = null;
			}
			if (fileButton != null) {
				fileButton.Click -= new EventHandler(OnFileButtonClick);
				fileButton = null;
			}
			if (attrCompressed != null) {
				attrCompressed.CheckedChanged -= new EventHandler(OnCompressedChanged);
				attrCompressed = null;
			}
			if (attrReadOnly != null) {
				attrReadOnly.CheckedChanged -= new EventHandler(OnReadOnlyChanged);
				attrReadOnly = null;
			}
			if (attrHidden != null) {
				attrHidden.CheckedChanged -= new EventHandler(OnHiddenChanged);
				attrHidden = null;
			}
			if (attrArchive != null) {
				attrArchive.CheckedChanged -= new EventHandler(OnArchiveChanged);
				attrArchive = null;
			}
			sizeBox			= null;
			lastWriteBox	= null;
			lastAccessBox	= null;
			createTimeBox	= null;
			_fileRef		= null;
			_info			= null;
			_extension		= null;
			
			base.Dispose(disposing);
		}
		
		public IStorable Storable
		{
			set
			{
				// Each assignment first leaves edit mode, which also re-enables the parent's OK
				// button.
				EnableFileBox = false;
				_fileRef = value;
				if (_fileRef != null) {
					string arcName = _fileRef.Archive;
					// For a storable inside an archive, the archive's path is shown and checked,
					// not the entry's own name.
					string filename = _fileRef.InArchive ? arcName : _fileRef.File;
					_fileExists		= File.Exists(filename);
					_extension		= Path.GetExtension(filename).ToLower();
					// _changeText brackets the text update so this assignment is not validated as
					// user input.
					_changeText		= true;
					fileBox.Text		= filename;
					fileButton.Enabled	= true;
					FileValid		= true;
					_changeText		= false;
				
					if (_fileExists) {
						// _info is set before the boxes are ticked. Each tick fires a handler, but
						// SetAttribute writes only a state that differs, so mirroring the file's
						// attributes writes nothing.
						_info = new FileInfo(filename);
						
						attrArchive.Checked		= HasAttribute(FileAttributes.Archive);
						attrReadOnly.Checked	= HasAttribute(FileAttributes.ReadOnly);
						attrHidden.Checked		= HasAttribute(FileAttributes.Hidden);
						attrCompressed.Checked	= HasAttribute(FileAttributes.Compressed);
						attrArchive.Enabled		= attrReadOnly.Enabled = attrHidden.Enabled = attrCompressed.Enabled = true;

						// Size in kilobytes, e.g. 3072 bytes gives 3.
						float kbSize			= _info.Length / 1024F;
						sizeBox.Text			= Strings.Format(kbSize);
						lastWriteBox.Text		= FormatTime(_info.LastWriteTime);
						lastAccessBox.Text		= FormatTime(_info.LastAccessTime);
						createTimeBox.Text		= FormatTime(_info.CreationTime);
						// Only an existing file returns here. A missing file falls through to the
						// same reset as a null storable, though its path stays shown and the
						// button stays enabled.
						return;
					}
				}
				else {
					_changeText		= true;
					_fileExists		= false;
					fileBox.Text	= "";
					fileButton.Enabled = false;
					FileValid		= false;
					_changeText		= false;
				}
				
				// Cleared before the boxes are unticked, so their handlers find no FileInfo and
				// leave the file's attributes alone.
				_info		= null;
				
				attrArchive.Checked		= attrReadOnly.Checked = attrHidden.Checked	= attrCompressed.Checked	= false;
				attrArchive.Enabled		= attrReadOnly.Enabled = attrHidden.Enabled	= attrCompressed.Enabled	= false;
				
				sizeBox.Text			= Strings.Format(0d);
				lastWriteBox.Text		= lastAccessBox.Text = createTimeBox.Text = "";
			}
		}
		
		private bool FileValid
		{
			get {
				return _fileValid;
			}
			set {
				if (_fileValid != value) {
					_fileValid = value;
					// Invalid names show in red; the colour is only touched when validity flips.
					fileBox.ForeColor = _fileValid ? System.Drawing.SystemColors.WindowText : System.Drawing.Color.Red;
				}
			}
		}
		
		private bool EnableFileBox
		{
			set {
				fileBox.Enabled = value;
				// OK stays disabled while the path is editable, so the dialog can't be confirmed
				// in the middle of an edit.
				_parent.EnableOk = !value;
				if (value) {
					// Entering edit mode puts the caret after the last character and focuses the
					// box.
					fileBox.Select(fileBox.Text.Length, 0);
					fileBox.Select();
				}
			}
			get {
				return fileBox.Enabled;
			}
		}
		
		private bool HasAttribute(FileAttributes flag)
		{
			// Reports false for every flag when no existing file is loaded.
			return _info != null ? ((_info.Attributes & flag) != 0) : false;
		}
		
		/// <summary>
		/// Writes straight to the file system through FileInfo.Attributes, so each toggle takes
		/// effect at once and not when the dialog is confirmed. Only a state the file doesn't hold
		/// yet is written, so showing a file's states in the boxes writes nothing.
		/// </summary>
		private void SetAttribute(FileAttributes flag, bool state)
		{
			if (_info != null && HasAttribute(flag) != state) {
				if (state) {
					_info.Attributes |= flag;
				}else {
					// Clearing ANDs with the complement, e.g. removing ReadOnly from
					// ReadOnly|Archive leaves Archive.
					_info.Attributes = (_info.Attributes & ~flag);
				}
			}
		}
		
		private string FormatTime(DateTime time)
		{
			// Invariant culture keeps the shown stamps independent of the user's locale.
			return time.ToString(CultureInfo.InvariantCulture);
		}
		
		private void OnReadOnlyChanged(object sender, EventArgs e)
		{
			// Each attribute handler forwards its box's new state to SetAttribute, and only while
			// an existing file is loaded.
			if (_info != null) {
				SetAttribute(FileAttributes.ReadOnly, attrReadOnly.Checked);
			}
		}
		
		private void OnHiddenChanged(object sender, EventArgs e)
		{
			if (_info != null) {
				SetAttribute(FileAttributes.Hidden, attrHidden.Checked);
			}
		}
		
		private void OnArchiveChanged(object sender, EventArgs e)
		{
			if (_info != null) {
				SetAttribute(FileAttributes.Archive, attrArchive.Checked);
			}
		}
		
		private void OnCompressedChanged(object sender, EventArgs e)
		{
			if (_info != null) {
				SetAttribute(FileAttributes.Compressed, attrCompressed.Checked);
			}
		}
		
		private void OnFileBoxChanged(object sender, EventArgs e)
		{
			if (!_changeText) {
				_changeText = true;
				string file = fileBox.Text;
				// A name is valid only if it keeps the original extension, as judged by
				// FileUtil.CompareExtension, and doesn't name another existing file. The current
				// name, in any letter case, stays valid. Example: with data.xml shown, typing
				// other.xml where that file exists turns red, while DATA.XML does not.
				bool valid	= Path.HasExtension(file) && FileUtil.CompareExtension(file, _extension);
				if (valid) {
					valid = !File.Exists(file) || file.ToLower() == ShownName.ToLower();
				}
				FileValid	= valid;
				_changeText	= false;
			}
		}
		
		/// <summary>
		/// The name shown and edited: the archive path for a file inside an archive.
		/// </summary>
		private string ShownName
		{
			get { return _fileRef.InArchive ? _fileRef.Archive : _fileRef.File; }
		}

		private void OnFileButtonClick(object sender, EventArgs e)
		{
			// The first click makes the path editable; the second locks it again and lets the code
			// below apply a rename.
			EnableFileBox = !EnableFileBox;
			
			string file = fileBox.Text;
			if (!fileBox.Enabled && FileValid) {
				// The comparison ignores case, so a change of letter case alone renames nothing.
				if (file.ToLower() != ShownName.ToLower()) {
					if (_fileExists) {
						try {
							// Rename file/archive
							_info.MoveTo(file);
							if (_fileRef.InArchive) {
								FileArchive.Rename(_fileRef.Archive, file);
							}
							else {
								_fileRef.File = file;
							}
						}
						catch (Exception ex) {
							Drareno.Services.Logger.LogError(this, "OnFileButtonClick", "", ex);
							
							_changeText		= true;
							// On failure the box goes back to the current name and is marked
							// valid, without running validation again.
							fileBox.Text	= ShownName;
							FileValid		= true;
							_changeText		= false;
						}
					}
					else {
						// With no file on disk, only the archive record or the reference takes the
						// new name.
						if (_fileRef.InArchive) {
							FileArchive.Rename(_fileRef.Archive, file);
						}
						else {
							_fileRef.File = file;
						}
					}
				}
			}
			
			fileButton.Invalidate();
		}
		
		protected override void OnVisibleChanged(EventArgs e)
		{
			if (Visible) {
				// Performs the layout that the constructor left suspended.
				ResumeLayout(true);
			}
			base.OnVisibleChanged(e);
		}
	}
}
