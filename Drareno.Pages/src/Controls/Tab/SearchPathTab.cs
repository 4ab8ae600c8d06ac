#region Using directives

using System;
using System.IO;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;

using Drareno.Applic;
using Drareno.Icons;
using Drareno.Serial;
using Drareno.Util;

#endregion

namespace Drareno.Controls.Tab
{
	// Defines a tab control for doing the search path settings...
	public class SearchPathTab : TabPage, IMessageBoxContainer
	{
		#region Control elements.

		// Folder box...
		private ListBox folderBox;
		/// <summary>
		/// Shows the allowed extensions only; Apply never writes this box back, and
		/// SelectionMode.None stops any selection.
		/// </summary>
		private ListBox extBox;

		// Key box...
		private ComboBox keyBox;
		private TextBox valueBox;
		private Button addFile;
		private Button delFile;
		private Button selectFile;

		// Button box...
		private Button upButton;
		private Button downButton;

		// Folder operation buttons...
		private Panel buttonPanel;
		private Button selectFolder;
		private Button addFolder;
		private Button delFolder;

		#endregion

		#region Private members.

		// Shadow properties...
		private SearchPath _path;

		/// <summary>
		/// Keyed by shortcut name, with the file path as value; Apply copies it back to the search
		/// path in key order.
		/// </summary>
		private SortedList	_files;
		/// <summary>
		/// Name of the shortcut being edited, or null when the list is empty; value edits and
		/// renames always go through this key.
		/// </summary>
		private string		_actFile;
		/// <summary>
		/// True while Init fills the boxes, so the change handlers do not treat the loading as user
		/// edits.
		/// </summary>
		private bool		_init;
		/// <summary>
		/// Set while OnKeyTextChanged rewrites the combo box, so the events it raises do not run
		/// the rename logic again.
		/// </summary>
		private bool		_changeKey;

		/// <summary>
		/// Index of the selected folder, or -1 for none; used by the panel buttons and the up/down
		/// moves.
		/// </summary>
		private int _actFolder;

		/// <summary>
		/// Holds one entry whose Caption and Text give the title and filter of the file selector.
		/// </summary>
		private MessageBoxInfo[] _boxes;

		// Parent dialog...
		private ISettingsDialog _parent;

		#endregion

		#region Constructors and destructors...

		public SearchPathTab(ISettingsDialog parent) {
			// Save the parent...
			_parent = parent;

			// Initial private members...
			_files = new SortedList();
			_actFile = null;
			_actFolder = -1;

			// Load all part icons...
			Image deleteImage = IconLoader.LoadImage("Exit.ico");
			Image addImage = IconLoader.LoadImage("New.ico");
			Image lookImage = IconLoader.LoadImage("Dots.ico");
			Image upImage = IconLoader.LoadImage("ArrowUp.ico");
			Image downImage = IconLoader.LoadImage("ArrowDown.ico");

			// Create the selection label...
			Label folderLabel = new Label();
			upButton = new FlatButton();
			downButton = new FlatButton();

			// Create folder box...
			folderBox = new ListBox();

			// Create the selection label...
			Label extLabel = new Label();

			// Create the extension box...
			extBox = new ListBox();

			// Create the selection label...
			Label keyLabel = new Label();

			// Create key value box...
			keyBox = new FlatComboBox();

			// Create the selection label...
			Label valueLabel = new Label();

			// Create value box...
			valueBox = new FlatTextBox();
			selectFile = new FlatButton();
			addFile = new FlatButton();
			delFile = new FlatButton();

			// Construct the button panel...
			buttonPanel = new Panel();
			selectFolder = new FlatButton();
			addFolder = new FlatButton();
			delFolder = new FlatButton();

			// Construct a group for key/value selection...
			GroupBox shortGroup = new GroupBox();

			// Store the dialog infos...
			_boxes = new MessageBoxInfo[1] {
				new MessageBoxInfo(parent.Owner,
					"OpenFileDialog",
					"All Files (*.*)|*.*",
					"Select a File...",
					MessageBoxButtons.OK,
					MessageBoxIcon.None
				)
			};

			// Initial some controls...
			shortGroup.SuspendLayout();
			this.SuspendLayout();

			// Initial tab size...
			Size = new Size(400, 253);

			// Setup folder label...
			folderLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left;
			folderLabel.Location = new Point(8, 8);
			folderLabel.Size = new Size(224, 24);
			folderLabel.Name = "folderLabel";
			folderLabel.Text = "Searched Folders:";
			folderLabel.TextAlign = ContentAlignment.MiddleLeft;

			// Setup up button...
			upButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			upButton.BackColor = SystemColors.Control;
			upButton.Enabled = false;
			upButton.Location = new Point(236, 10);
			upButton.Size = new Size(20, 20);
			upButton.Image = upImage;
			upButton.ImageAlign = ContentAlignment.MiddleCenter;
			upButton.Click += new EventHandler(OnClickUp);

			// Setup down button...
			downButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			downButton.BackColor = SystemColors.Control;
			downButton.Enabled = false;
			downButton.Location = new Point(260, 10);
			downButton.Size = new Size(20, 20);
			downButton.Image = downImage;
			downButton.ImageAlign = ContentAlignment.MiddleCenter;
			downButton.Click += new EventHandler(OnClickDown);

			// Setup folder box...
			folderBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			folderBox.Location = new Point(8, 32);
			folderBox.Size = new Size(272, 100);
			folderBox.SelectionMode = SelectionMode.One;
			folderBox.DoubleClick += new EventHandler(OnClickFolder);
			folderBox.SelectedIndexChanged += new EventHandler(OnSelectedFolderChanged);
			// The button panel lives inside the folder list so it can sit on the double clicked
			// row.
			folderBox.Controls.Add(buttonPanel);

			// Setup select button...
			selectFolder.BackColor = SystemColors.Control;
			selectFolder.Location = new Point(0, 0);
			selectFolder.Size = new Size(20, 18);
			selectFolder.Image = lookImage;
			selectFolder.ImageAlign = ContentAlignment.MiddleCenter;
			selectFolder.FlatStyle = FlatStyle.Flat;
			selectFolder.Click += new EventHandler(OnClickSelectFolder);

			// Setup add button...
			addFolder.BackColor = SystemColors.Control;
			addFolder.Location = new Point(22, 0);
			addFolder.Size = new Size(20, 18);
			addFolder.Image = addImage;
			addFolder.ImageAlign = ContentAlignment.MiddleRight;
			addFolder.FlatStyle = FlatStyle.Flat;
			addFolder.Click += new EventHandler(OnClickAddFolder);

			// Setup delete button...
			delFolder.BackColor = SystemColors.Control;
			delFolder.Location = new Point(44, 0);
			delFolder.Size = new Size(20, 18);
			delFolder.Image = deleteImage;
			delFolder.ImageAlign = ContentAlignment.MiddleCenter;
			delFolder.FlatStyle = FlatStyle.Flat;
			delFolder.Click += new EventHandler(OnClickDeleteFolder);

			// Setup button panel...
			buttonPanel.Location = new Point(204, 0);
			buttonPanel.Size = new Size(64, 18);
			buttonPanel.Visible = false;

			buttonPanel.Controls.Add(selectFolder);
			buttonPanel.Controls.Add(addFolder);
			buttonPanel.Controls.Add(delFolder);

			// Setup selection label...
			extLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			extLabel.Location = new Point(296, 8);
			extLabel.Size = new Size(96, 24);
			extLabel.Name = "extensionLabel";
			extLabel.Text = "Extensions:";
			extLabel.TextAlign = ContentAlignment.MiddleLeft;

			// Setup extension list...
			extBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
			extBox.ItemHeight = 16;
			extBox.Location = new Point(296, 32);
			extBox.Size = new Size(96, 100);
			extBox.SelectionMode = SelectionMode.None;

			// Setup key label...
			keyLabel.Location = new Point(8, 24);
			keyLabel.Size = new Size(64, 20);
			keyLabel.Name = "keyLabel";
			keyLabel.Text = "Name:";
			keyLabel.TextAlign = ContentAlignment.MiddleLeft;

			// Setup key box...
			keyBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			keyBox.ItemHeight = 16;
			keyBox.Location = new Point(72, 24);
			keyBox.Size = new Size(244, 20);
			keyBox.SelectedIndexChanged += new EventHandler(OnSelectedKeyChanged);
			keyBox.TextChanged += new EventHandler(OnKeyTextChanged);

			// Setup add button...
			addFile.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			addFile.Location = new Point(328, 24);
			addFile.Size = new Size(22, 22);
			addFile.Image = addImage;
			addFile.ImageAlign = ContentAlignment.BottomRight;
			addFile.Click += new EventHandler(OnClickAdd);

			// Setup delete button...
			delFile.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			delFile.Location = new Point(354, 24);
			delFile.Size = new Size(22, 22);
			delFile.Image = deleteImage;
			delFile.ImageAlign = ContentAlignment.BottomRight;
			delFile.Click += new EventHandler(OnClickDelete);

			// Setup value label...
			valueLabel.Location = new Point(8, 64);
			valueLabel.Size = new Size(64, 20);
			valueLabel.Name = "valueLabel";
			valueLabel.Text = "File:";
			valueLabel.TextAlign = ContentAlignment.MiddleLeft;

			// Setup value box...
			valueBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			valueBox.Location = new Point(72, 64);
			valueBox.Size = new Size(244, 20);
			valueBox.TextChanged += new EventHandler(OnValueTextChanged);

			// Setup selector button...
			selectFile.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			selectFile.Location = new Point(328, 64);
			selectFile.Size = new Size(48, 22);
			selectFile.Image = lookImage;
			selectFile.ImageAlign = ContentAlignment.MiddleCenter;
			selectFile.Click += new EventHandler(OnClickSelector);

			// Setup key group...
			shortGroup.Controls.Add(keyLabel);
			shortGroup.Controls.Add(keyBox);
			shortGroup.Controls.Add(addFile);
			shortGroup.Controls.Add(delFile);
			shortGroup.Controls.Add(valueLabel);
			shortGroup.Controls.Add(valueBox);
			shortGroup.Controls.Add(selectFile);

			// Store short group...
			shortGroup.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			shortGroup.Location = new Point(8, 144);
			shortGroup.Size = new Size(384, 96);
			shortGroup.TabStop = false;
			shortGroup.Name = "shortcutGroup";
			shortGroup.Text = "Shortcuts:";

			// Setup self...
			Controls.Add(folderLabel);
			Controls.Add(upButton);
			Controls.Add(downButton);
			Controls.Add(folderBox);
			Controls.Add(extLabel);
			Controls.Add(extBox);
			Controls.Add(shortGroup);

			Name = "SearchPathTab";
			Text = "Search Path";

			// Leave all controls...
			shortGroup.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// The _parent check runs the cleanup only once, even if Dispose is called again.
		/// </summary>
		protected override void Dispose(bool disposing) {
			// Check disposed flag...
			if (_parent != null) {
				// Mark disposed...
				_parent = null;

				// Cleanup some things...
				_path = null;
				_files.Clear();
				_files = null;
				_actFile = null;
				_boxes = null;

				// Unregister event handlers...
				folderBox.DoubleClick -= new EventHandler(OnClickFolder);
				folderBox.SelectedIndexChanged -= new EventHandler(OnSelectedFolderChanged);

				keyBox.SelectedIndexChanged -= new EventHandler(OnSelectedKeyChanged);
				keyBox.TextChanged -= new EventHandler(OnKeyTextChanged);
				valueBox.TextChanged -= new EventHandler(OnValueTextChanged);

				addFile.Click -= new EventHandler(OnClickAdd);
				delFile.Click -= new EventHandler(OnClickDelete);
				selectFile.Click -= new EventHandler(OnClickSelector);

				upButton.Click -= new EventHandler(OnClickUp);
				downButton.Click -= new EventHandler(OnClickDown);
				selectFolder.Click -= new EventHandler(OnClickSelectFolder);
				addFolder.Click -= new EventHandler(OnClickAddFolder);
				delFolder.Click -= new EventHandler(OnClickDeleteFolder);

				// Cleanup controls...
				folderBox = null;
				extBox = null;

				keyBox = null;
				valueBox = null;

				addFile = null;
				delFile = null;
				selectFile = null;

				upButton = null;
				downButton = null;
				buttonPanel = null;

				selectFolder = null;
				addFolder = null;
				delFolder = null;
			}

			base.Dispose(disposing);
		}

		#endregion

		#region Public properties.

		public MessageBoxInfo[] MessageBoxes {
			get { return _boxes; }
		}

		/// <summary>
		/// Setting the path reloads every box at once; nothing is written back until Apply.
		/// </summary>
		public SearchPath SearchPath {
			set {
				_path = value;

				// Update the display data...
				Init();
			}
		}

		#endregion

		#region Tab property initializer.

		/// <summary>
		/// Fills the boxes from _path and selects the first shortcut, or disables the value
		/// controls if there is none.
		/// </summary>
		private void Init() {
			// We are initializing...
			_init = true;
			_changeKey = false;

			// We have no stored data...
			_files.Clear();

			// Initialize boxes...
			folderBox.Items.Clear();
			extBox.Items.Clear();
			keyBox.Items.Clear();
			valueBox.Text = "";

			// Check if we have valid part...
			if (_path != null) {
				// Process all folder entries...
				foreach (string folder in _path.Folders) {
					// Add the folder...
					folderBox.Items.Add(folder);
				}

				// Process all extension entries...
				foreach (string ext in _path.Extensions) {
					// Add the extension...
					extBox.Items.Add(ext);
				}

				// Process all parameter entries...
				foreach (DictionaryEntry entry in _path.Files) {
					// Add the key...
					keyBox.Items.Add(entry.Key as string);

					// Store the value...
					_files.Add(entry.Key, entry.Value);
				}
			}

			// Take over initial values...
			_init = false;

			// Check list count...
			if (keyBox.Items.Count > 0) {
				// We have an active key...
				_actFile = keyBox.SelectedItem as string;

				// Select the first entry...
				keyBox.SelectedIndex = 0;

				// Setup controls...
				valueBox.Enabled = true;
				selectFile.Enabled = true;
				delFile.Enabled = true;
			} else {
				// Initial controls...
				keyBox.Text = "";
				valueBox.Text = "";

				// Setup controls...
				valueBox.Enabled = false;
				selectFile.Enabled = false;
				delFile.Enabled = false;

				// We have no active key...
				_actFile = null;
			}

			// Setup the up buttons...
			upButton.Enabled = false;
			downButton.Enabled = false;

			// Kill the button panel...
			buttonPanel.Visible = false;
		}

		#endregion

		#region Apply tab properties to data area.

		/// <summary>
		/// Replaces the folders and shortcut files of the path with the edited lists; extensions
		/// are left as they are.
		/// </summary>
		public void Apply() {
			// Check if we have valid part...
			if (_path != null) {
				// Cleanup the folder list...
				_path.Folders.Clear();

				// Add all folders...
				foreach (string folder in folderBox.Items) {
					// Add the folder...
					_path.Folders.Add(folder);
				}

				// Cleanup the file list...
				_path.Files.Clear();

				// Add all values...
				foreach (DictionaryEntry entry in _files) {
					// Add the key...
					_path.Files.Add(entry.Key, entry.Value);
				}
			}
		}

		#endregion

		#region Event handlers...

		/// <summary>
		/// Shows the value of the newly selected key, but not during Init or while a rename in
		/// OnKeyTextChanged is running.
		/// </summary>
		private void OnSelectedKeyChanged(object sender, EventArgs e) {
			// Select active key and value...
			string key = keyBox.SelectedItem as string;
			string val = _files[key] as string;

			// Check if we are in the middle of initialisation...
			if (_init == false && _changeKey == false) {
				// Transfer active key data...
				_actFile = key;
				valueBox.Text = val;
			}
		}

		/// <summary>
		/// Typing in the combo box either switches to an existing key or renames the active key to
		/// the typed text.
		/// </summary>
		private void OnKeyTextChanged(object sender, EventArgs e) {
			// Check if the values are set...
			if (_init == false && _actFile != null && _changeKey == false) {
				// We change control values...
				_changeKey = true;

				// Select active key...
				string key = keyBox.Text;

				// Check for an existing key...
				if (_files[key] != null) {
					// Switch to the new key...
					_actFile = key;
					valueBox.Text = _files[key] as string;
				} else {
					// Transfer the value...
					object val = _files[_actFile];

					// Remove actual value and add the new one...
					_files.Remove(_actFile);
					_files[key] = val;

					// Update the combo box...
					int pos = keyBox.Items.IndexOf(_actFile);

					// Check position...
					if (pos >= 0) {
						// Store active key...
						_actFile = key;

						// Now update the box...
						keyBox.Items[pos] = key;
						// Writing the item back changes the text and raises TextChanged again;
						// _changeKey keeps that nested call from renaming twice.
						keyBox.SelectedItem = key;
						// Move the cursor to the end of the combobox
						// Otherwise results in infinite loop.
						keyBox.SelectionStart = keyBox.Text.Length;
						keyBox.SelectionLength = 0;
					}
				}

				// We leave the control...
				_changeKey = false;
			}
		}

		/// <summary>
		/// Each edit is stored at once and shown in red while no file exists at that path.
		/// </summary>
		private void OnValueTextChanged(object sender, EventArgs e) {
			// Check if the values are set...
			if (_init == false && _actFile != null) {
				// Transfer the value...
				_files[_actFile] = valueBox.Text;

				// Check for a correct file...
				valueBox.ForeColor = File.Exists(valueBox.Text) ? SystemColors.WindowText : Color.Red;
			}
		}

		/// <summary>
		/// Lets the user browse for the file of the active shortcut; the result goes through
		/// OnValueTextChanged like typed text.
		/// </summary>
		private void OnClickSelector(object sender, EventArgs e) {
			// Create the dialog...
			OpenFileDialog dialog = new OpenFileDialog();

			// Configure the dialog...
			dialog.CheckFileExists = true;
			dialog.Multiselect = false;
			dialog.Title = _boxes[0].Caption;
			dialog.Filter = _boxes[0].Text;

			// Execute the dialog...
			DialogResult res = dialog.ShowDialog(FindForm());

			// Check for proper file...
			if (res == DialogResult.OK) {
				// Transfer the name...
				valueBox.Text = dialog.FileName;
			}

			// Cleanup the dialog...
			dialog.Dispose();
		}

		/// <summary>
		/// Finds the first free "&lt;name_N&gt;" key, e.g. with &lt;name_1&gt; and &lt;name_2&gt;
		/// taken it adds &lt;name_3&gt; with "&lt;file_3&gt;".
		/// </summary>
		private void OnClickAdd(object sender, EventArgs e) {
			// Get a free key...
			int i = 1; string key = "<name_1>";

			while (_files[key] != null) {
				// Increment...
				++i;

				// Generate new key...
				key = "<name_" + i.ToString() + ">";
			}
			// Create a default entry...
			_files.Add(key, "<file_" + i.ToString() + ">");

			// Add the key...
			keyBox.Items.Add(key);
			// Selecting the new key makes it active through OnSelectedKeyChanged and shows its
			// default file.
			keyBox.SelectedItem = key;

			// Now enable all controls...
			valueBox.Enabled = true;
			selectFile.Enabled = true;
			delFile.Enabled = true;
		}

		/// <summary>
		/// Removes the active shortcut and selects the entry now at the same place, or the last one
		/// if the removed entry was last.
		/// </summary>
		private void OnClickDelete(object sender, EventArgs e) {
			// Check has an active key...
			if (_actFile != null) {
				// Transfer the index...
				int pos = keyBox.SelectedIndex;

				// Now remove him...
				_files.Remove(_actFile);
				keyBox.Items.Remove(_actFile);

				// Check if we have still some entries...
				if (keyBox.Items.Count > 0) {
					// Change the item selection...
					pos = System.Math.Min(pos, keyBox.Items.Count - 1);
					keyBox.SelectedIndex = pos;
				} else {
					// We have no active key...
					_actFile = null;

					// Now disable all controls...
					valueBox.Enabled = false;
					selectFile.Enabled = false;
					delFile.Enabled = false;

					// Initial controls...
					keyBox.Text = "";
					valueBox.Text = "";
				}
			}
		}

		/// <summary>
		/// Up is enabled for any index above 0, and down for any index except the last.
		/// </summary>
		private void OnSelectedFolderChanged(object sender, EventArgs e) {
			// Mono raises SelectedIndexChanged on every click, also just after the double click
			// that shows the button panel; only another row (or a call from code) hides it.
			bool changed = sender != folderBox || _actFolder != folderBox.SelectedIndex;

			// Get the active index...
			_actFolder = folderBox.SelectedIndex;

			// Hide the button panel...
			if (changed) buttonPanel.Visible = false;

			// Check index range...
			downButton.Enabled = _actFolder >= 0 && _actFolder < folderBox.Items.Count - 1;
			upButton.Enabled = _actFolder > 0;
		}

		/// <summary>
		/// A double click on a row puts the edit panel on that row; a double click with nothing
		/// selected appends a new folder.
		/// </summary>
		private void OnClickFolder(object sender, EventArgs e) {
			// Initial the button panel...
			_actFolder = folderBox.SelectedIndex;

			// Check for folder...
			if (_actFolder >= 0) {
				// Calculate button panel position...
				int vpos = System.Math.Max(0, folderBox.ItemHeight * _actFolder - 1);

				// 68 leaves room for the 64 pixel wide panel at the right edge of the list.
				buttonPanel.Location = new Point(folderBox.Width - 68, vpos);
			} else {
				// Add a folder...
				OnClickAddFolder(sender, e);
			}

			// Show the folder panel...
			buttonPanel.Visible = _actFolder >= 0;
		}

		/// <summary>
		/// The new folder goes above the selected one, or at the end if nothing is selected.
		/// </summary>
		private void OnClickAddFolder(object sender, EventArgs e) {
			// Insert or add...
			if (_actFolder >= 0) {
				// Insert new folder...
				folderBox.Items.Insert(_actFolder, "<new_folder>");
			} else {
				// Add new folder...
				folderBox.Items.Add("<new_folder>");
			}

			// Update the up/down buttons...
			OnSelectedFolderChanged(sender, e);
		}

		private void OnClickDeleteFolder(object sender, EventArgs e) {
			// Check active folder...
			if (_actFolder >= 0) {
				// Delete the actual folder...
				folderBox.Items.RemoveAt(_actFolder);
			}
		}

		/// <summary>
		/// Opens the folder browser at the selected folder and replaces that entry with the chosen
		/// path.
		/// </summary>
		private void OnClickSelectFolder(object sender, EventArgs e) {
			// Get the selected path...
			string path = folderBox.SelectedItem as string;

			// Check path...
			if (path != null) {
				// Create the dialog...
				FolderBrowserDialog dialog = new FolderBrowserDialog();

				// Configure the dialog...
				dialog.ShowNewFolderButton = true;
				dialog.RootFolder = System.Environment.SpecialFolder.MyComputer;
				dialog.SelectedPath = path;

				// Execute the dialog...
				DialogResult res = dialog.ShowDialog();

				// Check for proper file...
				if (res == DialogResult.OK) {
					// Take over path...
					folderBox.Items[_actFolder] = dialog.SelectedPath;
				}

				// Cleanup the dialog...
				dialog.Dispose();
			}
		}

		/// <summary>
		/// Moves the selected folder up by taking the item above it and inserting it below.
		/// </summary>
		private void OnClickUp(object sender, EventArgs e) {
			// Hide the button panel...
			buttonPanel.Visible = false;

			// Check index...
			if (_actFolder >= 0) {
				// Swap the item...
				string path = folderBox.Items[_actFolder - 1] as string;

				// Delete old and insert at new place...
				folderBox.Items.RemoveAt(_actFolder - 1);
				// After the RemoveAt, index _actFolder is just below the selected item, which now
				// sits at _actFolder - 1.
				folderBox.Items.Insert(_actFolder, path);

				// Switch selection...
				_actFolder --;

				// Update the up/down buttons...
				OnSelectedFolderChanged(sender, e);
			}
		}

		/// <summary>
		/// Moves the selected folder down by inserting the item below it above the selected one.
		/// </summary>
		private void OnClickDown(object sender, EventArgs e) {
			// Hide the button panel...
			buttonPanel.Visible = false;

			// Check index...
			if (_actFolder >= 0 && _actFolder < folderBox.Items.Count - 1) {
				// Swap the item...
				string path = folderBox.Items[_actFolder + 1] as string;

				// Delete old and insert at new place...
				folderBox.Items.RemoveAt(_actFolder + 1);
				// Inserting at _actFolder pushes the selected item down to _actFolder + 1.
				folderBox.Items.Insert(_actFolder, path);

				// Switch selection...
				_actFolder ++;

				// Update the up/down buttons...
				OnSelectedFolderChanged(sender, e);
			}
		}

		#endregion
	}
}
