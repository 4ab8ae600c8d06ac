/*
 * Provides a modal Windows Forms dialog for choosing where one or several pages are saved: a
 * single file, a folder, or a zip archive. Callers set DefaultDir first, then SingleItem or
 * MultipleItems, which fill _fileName, _archiveName and the archive check box. They then call
 * ShowSaveDialog, which shows the form again until the overwrite and create-directory
 * confirmations are accepted or cancelled. Every edit of the text box is validated, and valid text
 * is copied back into _fileName or _archiveName. Derived classes supply the filter box, extension,
 * validation, entry naming and option button, and several of these are read inside this
 * constructor.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Collections;
using Drareno.Serial;
using Drareno.Services;
using Drareno.Util;
using Drareno.Drawing;

namespace Drareno.Controls
{
	public abstract class SaveDialog : Form, IMessageBoxContainer, IFormContainer
	{
        /// <summary>
        /// Lets ExecShowSaveDialog be marshalled onto the owner's thread through Control.Invoke.
        /// </summary>
        private delegate DialogResult SaveDialogDlg();

		private Button _ok;
		private Button _cancel;
		private TextBox _fileBox;
		private BorderCheckBox _overwrite;
		private BorderCheckBox _createPath;
		private BorderCheckBox _inArchive;
		/// <summary>
		/// Indexed by position elsewhere: 0 file picker, 1 archive picker, 2 folder picker, 3
		/// overwrite confirmation, 4 create-directory confirmation.
		/// </summary>
		private MessageBoxInfo[] _msgBoxes;

		/// <summary>
		/// When true, the text box holds a target folder instead of a file name, and no file
		/// extension is forced onto it.
		/// </summary>
		protected bool _multiple;
		private String _fileName;
		private String _archiveName;
        private String _defaultDir;

		public SaveDialog( Form owner ) : base()
		{
			// Owner is set before the message boxes are built, because SaveToFileBox overrides
			// (such as PageSaveDialog's) pass Owner on.
			Owner = owner;
            _msgBoxes = new MessageBoxInfo[]
            {
                this.SaveToFileBox,
                new MessageBoxInfo( owner, "SaveArchiveDialog",
				    "Archive (*.zip)|*.zip|All Files (*.*)|*.*",
				    "Save Page(s) to Archive...",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk ),
                new MessageBoxInfo( owner, "SaveFolderDialog",
				    "",
				    "Select a Folder...",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk ),
                new MessageBoxInfo( owner, "OverwriteFileDialog",
                    "Overwrite the File", "Confirmation",
                    MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question ),
                new MessageBoxInfo( owner, "CreatePathDialog",
                    "Create the Directory", "Confirmation",
                    MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question )
            };

			_ok = new FlatButton();
			_cancel = new FlatButton();
            Button btnok = new FlatButton();

			Label label = new Label();
			_fileBox = new FlatTextBox();
            _overwrite = new BorderCheckBox();
            _createPath = new BorderCheckBox();
            _inArchive = new BorderCheckBox();

			SuspendLayout();

			Control box = this.TypeBox;
            // The form is 120 pixels high, or 160 with a type box. The check boxes sit at sizey-80
            // and the buttons at sizey-40, so without a type box they land at y=40 and y=80.
            int sizey = 120 + ( box != null ? 40 : 0 );

			label.Location = new Point( 8, 8 );
			label.Size = new Size( 40, 24 );
			label.Name = "fileLabel";
			label.Text = "File:";
			label.TextAlign = ContentAlignment.MiddleLeft;

			_fileBox.AutoSize = false;
			_fileBox.Multiline = false;
			_fileBox.Location = new Point( 56, 8 );
			_fileBox.Size = new Size( 400, 24 );
			_fileBox.Text = "";
			_fileBox.TextChanged += new System.EventHandler( OnFileBoxChanged );

            btnok.Location = new Point( 472, 8 );
			btnok.Size = new Size( 40, 24 );
			btnok.Text = "...";
			btnok.BackColor = Color.Gainsboro;
			btnok.Click += new System.EventHandler( OnClickSelect );

			_overwrite.Location = new Point( 56, sizey - 80 );
			_overwrite.Size = new Size( 128, 24 );
			_overwrite.Checked = false;
			_overwrite.Text = "Overwrite Files";
			_overwrite.Name = "checkOverwriteFiles";
			_overwrite.BorderStyle = Border3DStyle.RaisedInner;

			_createPath.Location = new Point( 192, sizey - 80 );
			_createPath.Size = new Size( 128, 24 );
			_createPath.Checked = false;
			_createPath.Text = "Create Path";
			_createPath.Name = "checkCreatePath";
			_createPath.BorderStyle = Border3DStyle.RaisedInner;

			_inArchive.Location = new Point( 328, sizey - 80 );
			_inArchive.Size = new Size( 128, 24 );
			_inArchive.Checked = false;
			_inArchive.Text = "Save in Archive";
			_inArchive.Name = "checkInArchive";
			_inArchive.BorderStyle = Border3DStyle.RaisedInner;
			_inArchive.Click += new System.EventHandler( OnClickArchive );
            // Only the position is set here; the derived class decides the button's size.
            Button options = this.OptionsButton;
			options.Location = new Point( 56, sizey - 40 );

			_ok.DialogResult = DialogResult.OK;
			_ok.Location = new Point( 240, sizey - 40 );
			_ok.Size = new Size( 80, 28 );
			_ok.Name = "okButton";
			_ok.Text = "OK";

			_cancel.DialogResult = DialogResult.Cancel;
			_cancel.Location = new Point( 376, sizey - 40 );
			_cancel.Size = new Size( 80, 28 );
			_cancel.Name = "cancelButton";
			_cancel.Text = "cancel";

			Controls.Add( label );
			Controls.Add( _fileBox );
            Controls.Add( btnok );
			if( box != null ) {
				Controls.Add( box );
			}
			Controls.Add( _overwrite );
			Controls.Add( _createPath );
			Controls.Add( _inArchive );
			Controls.Add( options );
			Controls.Add( _ok );
			Controls.Add( _cancel );

			AcceptButton = _ok;
			CancelButton = _cancel;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;

			ClientSize = new Size( 520, sizey );
			FormBorderStyle = FormBorderStyle.FixedToolWindow;
			StartPosition = FormStartPosition.CenterParent;
			Name = "SaveDialog";
			Text = "Save Page(s)...";
			ResumeLayout( false );
		}

		#region PROPERTIES

        /// <summary>
        /// Used as the file name when the archive name has no archive extension and is treated as a
        /// folder.
        /// </summary>
        protected virtual String DefaultArchiveName
        {
            get { return "Archive.zip"; }
        }

        public MessageBoxInfo[] MessageBoxes
		{
			get { return _msgBoxes; }
		}

		/// <summary>
		/// For an item already in an archive, its entry name and archive path are used. Otherwise
		/// the item's DefaultFileName is used, and the archive path is its file path with
		/// FileUtil.ARCHIVE_EXT swapped in. OnClickArchive then fills the text box, so DefaultDir
		/// must already be set.
		/// </summary>
		public IStorable SingleItem
		{
			set {
				_multiple = false;
				bool archive = value.InArchive;
				if( archive ) {
					_fileName = value.File;
					_archiveName = value.Archive;
				} else {
					_fileName = value.DefaultFileName;
					_archiveName = Path.ChangeExtension(
						value.File, FileUtil.ARCHIVE_EXT );
				}
				_inArchive.Checked = archive;
				this.OnClickArchive( null, null );
			}
		}

        public ICollection MultipleItems
		{
			set {
				_multiple = true;
				_archiveName = null;
				// The first non-null archive becomes the candidate. Any later mismatch, including
				// null, sets it to "" and stops. So archives "a.zip","a.zip" keep "a.zip", while
				// "a.zip","b.zip" give "".
				foreach( IStorableRef storableref in value ) {
					IStorable storable = storableref.Storable;
					if( _archiveName == null ) {
						_archiveName = storable.Archive;
					} else if( _archiveName != storable.Archive ) {
						_archiveName = "";
						break;
					}
				}
				bool archive = _archiveName != null && _archiveName.Length > 0;
				// Without one shared archive, both names fall back to the default folder.
				// Otherwise the file name becomes the archive's folder, which is used if the user
				// unchecks the archive box.
				if( _archiveName == null || _archiveName.Length < 1 ) {
					_archiveName = _defaultDir;
					_fileName = _archiveName;
				} else {
                    _fileName = FileUtil.GetDirectoryName( _archiveName );
				}
				_inArchive.Checked = archive;
				this.OnClickArchive( null, null );
			}
		}

		public String DefaultDir
		{
			set { _defaultDir = value; }
		}

		public String FileName
		{
			get { return _fileName; }
            set { _fileName = value; }
		}

		public String ArchiveName
		{
			get { return _archiveName; }
		}

		public bool Overwrite
		{
			get { return _overwrite.Checked; }
		}

		public bool Archive
		{
			get { return _inArchive.Checked; }
		}

		public bool CreatePath
		{
			get { return _createPath.Checked; }
		}

		#region FILE TYPE

		protected abstract int SaveFilterIndex { get; set; }

		#endregion

		protected String FileBoxText
		{
			get { return _fileBox.Text; }
			set { _fileBox.Text = value; }
		}

		#endregion

        #region DIALOG

		/// <summary>
		/// On each show, the current text is validated and fully selected. Focus then moves to the
		/// next tab stop after Cancel, wrapping around.
		/// </summary>
		protected override void OnVisibleChanged( EventArgs e )
		{
			if( this.Visible ) {
				CheckValid();
				_fileBox.SelectionStart = 0;
				_fileBox.SelectionLength = _fileBox.Text.Length;
				this.SelectNextControl( _cancel,
					true, true, true, true );
			}
			base.OnVisibleChanged( e );
        }

        /// <summary>
        /// Invoke runs the dialog on the owner's UI thread and blocks until it returns. The boxed
        /// result is cast back to DialogResult.
        /// </summary>
        public DialogResult ShowSaveDialog() {
            if( Owner.InvokeRequired ) {
                // Windows Forms are not Thread Safe, we need to invoke this :
                return (DialogResult)Owner.Invoke( new SaveDialogDlg( ExecShowSaveDialog ) );
            } else {
                return ExecShowSaveDialog();
            }
        }

		/// <summary>
		/// If a confirmation returns No, the form is shown again so another name can be chosen. Yes
		/// returns OK, and a Cancel from a confirmation is turned into Cancel. A Cancel from the
		/// form itself leaves the loop at once.
		/// </summary>
		private DialogResult ExecShowSaveDialog()
		{
			DialogResult ret, confirm = DialogResult.Yes;
			do {
				ret = ShowDialog();
				if( ret == DialogResult.OK ) {
					bool inarc = false;
                    String file = FileName;
					if( this.Archive ) {
						// In archive mode, the derived class turns FileName into the entry name,
						// and the archive is checked for an existing entry with that name.
						file = ExtractFileNameInArchive( file );
						inarc = PageArchive.ContainsEntry( ArchiveName, file );
					}
					confirm = ConfirmOverwrite( file, inarc );
				}
			} while( ret == DialogResult.OK
				&& confirm == DialogResult.No );
			if( ret == DialogResult.OK && confirm == DialogResult.Cancel ) {
				return DialogResult.Cancel;
			}
			return ret;
		}

		/// <summary>
		/// Yes means proceed. The overwrite question is asked only when the box is unchecked and
		/// the entry or file exists. Otherwise the containing directory, of the archive or of the
		/// file, goes through ConfirmCreate.
		/// </summary>
		public DialogResult ConfirmOverwrite( String file, bool inArchive )
		{
			if( this.Archive ) {
				if( Overwrite == false && inArchive == true ) {
					String text = _msgBoxes[3].Text;
					_msgBoxes[3].Text = text + " '" + _archiveName + "@" + file + "'?";
					DialogResult ret = _msgBoxes[3].Show();
					_msgBoxes[3].Text = text;
                    return ret;
				} else {
					return ConfirmCreate( FileUtil.GetDirectoryName( _archiveName ) );
				}
			} else if( Overwrite == false && File.Exists( file ) == true ) {
				String  text = _msgBoxes[3].Text;
				_msgBoxes[3].Text = text + " '" + file + "'?";
				DialogResult ret = _msgBoxes[3].Show();
				_msgBoxes[3].Text = text;
                return ret;
			} else {
				return ConfirmCreate( Path.GetDirectoryName( file ) );
			}
        }

		/// <summary>
		/// An empty path (a bare file name) or an existing directory returns Yes without a prompt.
		/// With Create Path checked, the directory is created silently. Otherwise the user is
		/// asked; only Yes creates it, and No or Cancel is returned unchanged.
		/// </summary>
		public DialogResult ConfirmCreate( String path )
		{
			if( path.Length > 0 && !Directory.Exists( path ) ) {
				if( CreatePath == false ) {
					String text = _msgBoxes[4].Text;
					_msgBoxes[4].Text = text + " '" + path + "'?";
					DialogResult ret = _msgBoxes[4].Show();
					_msgBoxes[4].Text = text;
					if( ret == DialogResult.Yes )
						Directory.CreateDirectory( path );
					return ret;
				}
				Directory.CreateDirectory( path );
			}
            return DialogResult.Yes;
        }

        #endregion

        #region FILE DIALOG

		/// <summary>
		/// In archive mode the text needs an archive extension. With several items it must hold no
		/// invalid path characters. For a single file the derived check decides. Only valid text is
		/// stored, so the stored names keep their last valid value while OK is disabled and the
		/// text is greyed.
		/// </summary>
		private void CheckValid()
		{
			bool valid = false;
            String text = _fileBox.Text;
			if( _inArchive.Checked == true ) {
                valid = FileUtil.HasArchiveExt( text );
				if( valid == true ) {
					_archiveName = text;
				}
			} else {
				if( this._multiple ) {
	                valid = text.IndexOfAny( Path.GetInvalidPathChars() ) < 0;
                } else {
                    valid = CheckFileValid( text );
                }
                if( valid == true ) {
                    _fileName = text;
                }
			}
            _fileBox.ForeColor = valid
                ? SystemColors.WindowText : SystemColors.GrayText;
            _ok.Enabled = valid;
        }

        /// <summary>
        /// The picker depends on the mode. Setting FileBoxText raises TextChanged, so CheckValid
        /// then stores the chosen path.
        /// </summary>
        private void OnClickSelect( object sender, EventArgs e ) {
            if( Archive ) {
                SaveFileDialog dialog = new SaveFileDialog();
                try
                {
                    // An archive name with an extension is split into folder and base name; one
                    // without is treated as a folder to start in.
                    if( Path.HasExtension( _archiveName ) ) {
                        dialog.InitialDirectory = FileUtil.GetDirectoryName( _archiveName );
                        dialog.FileName = Path.GetFileNameWithoutExtension( _archiveName );
                    } else {
                        dialog.InitialDirectory = _archiveName;
                        dialog.FileName = "";
                    }
                    dialog.AddExtension = true;
                    dialog.DefaultExt = FileUtil.ARCHIVE_EXT;
                    dialog.Title = _msgBoxes[1].Caption;
                    dialog.Filter = _msgBoxes[1].Text;
                    dialog.FilterIndex = 1;
                    dialog.RestoreDirectory = false;
                    if( dialog.ShowDialog() == DialogResult.OK ) {
                        FileBoxText = _archiveName = dialog.FileName;
                    }
                }
                catch( Exception ex ) {
					Logger.LogError( this, "OnClickSelect", "Save to Archive", ex );
                }
                dialog.Dispose();
            } else if( this._multiple == true ) {
				// Starts at the current target folder. The choice reaches _fileName through
				// CheckValid.
				FolderBrowserDialog dialog = new FolderBrowserDialog();
				dialog.RootFolder = Environment.SpecialFolder.MyComputer;
				dialog.SelectedPath = _fileName;
				dialog.Description = _msgBoxes[2].Caption;
				dialog.ShowNewFolderButton = true;
				if( dialog.ShowDialog() == DialogResult.OK ) {
					FileBoxText = dialog.SelectedPath;
				}
				dialog.Dispose();
            } else {
                SaveFileDialog dialog = new SaveFileDialog();
                try
                {
                    dialog.InitialDirectory = FileUtil.GetDirectoryName( _fileName );
                    dialog.FileName = Path.GetFileNameWithoutExtension( _fileName );
                    dialog.AddExtension = true;
                    dialog.Title = _msgBoxes[0].Caption;
                    dialog.Filter = _msgBoxes[0].Text;
                    // SaveFileDialog.FilterIndex is 1-based and SaveFilterIndex is 0-based, hence
                    // the plus and minus one.
                    dialog.FilterIndex = 1 + this.SaveFilterIndex;
                    dialog.RestoreDirectory = false;
                    if( dialog.ShowDialog() == DialogResult.OK ) {
                        FileBoxText = _fileName = dialog.FileName;
						this.SaveFilterIndex = dialog.FilterIndex - 1;
                    }
                }
                catch( Exception ex ) {
					Logger.LogError( this, "OnClickSelect", "Save to File", ex );
                }
                dialog.Dispose();
            }
        }

        /// <summary>
        /// Rebuilds the text box for the current mode. A relative archive name is joined to the
        /// default folder, and an empty one becomes the default folder. If _archiveName lacks an
        /// archive extension, DefaultArchiveName is appended: "" gives the default folder joined
        /// with "Archive.zip".
        /// </summary>
        private void OnClickArchive( object sender, EventArgs e )
		{
            if( this._inArchive.Checked == true ) {
				String text = _archiveName;
				if( !Path.IsPathRooted( text ) ) {
					if( text.Length > 0 ) {
						text = FileUtil.CreatePath( _defaultDir, text );
					} else {
						text = _defaultDir;
					}
				}
                if( !FileUtil.HasArchiveExt( _archiveName ) ) {
                    FileBoxText = FileUtil.CreatePath( text, this.DefaultArchiveName );
                } else {
                    FileBoxText = text;
                }
            } else {
				// A relative file name is placed under the default folder. Each FileBoxText
				// assignment triggers CheckValid, which can store the composed path.
				if( !Path.IsPathRooted( _fileName ) ) {
					FileBoxText = FileUtil.CreatePath( _defaultDir, _fileName );
				} else {
					FileBoxText = _fileName;
				}
            }
            ChangeExtension();
        }

		#endregion

		protected abstract bool CheckFileValid( String text );
		protected abstract String ExtractFileNameInArchive( String file );

		/// <summary>
		/// Replaces the text box's extension with FileExtension for a single file, or with the
		/// archive extension in archive mode. A folder chosen for several items is left as it is.
		/// </summary>
		protected void ChangeExtension()
		{
            String ext = this.FileExtension;
			if( this.Archive == false ) {
				if( this._multiple == false ) {
					FileBoxText = Path.ChangeExtension( FileBoxText, ext );
				}
			} else {
				FileBoxText = Path.ChangeExtension( FileBoxText, FileUtil.ARCHIVE_EXT );
			}
		}

		private void OnFileBoxChanged( object sender, EventArgs e ) {
			CheckValid();
		}

        #region PROTECTED OVERRIDE MEMBERS

        protected abstract MessageBoxInfo SaveToFileBox { get; }

		/// <summary>
		/// Read once in the constructor; null leaves out the extra 40-pixel row.
		/// </summary>
		protected abstract Control TypeBox { get; }

        /// <summary>
        /// Read once in the constructor and must not be null, since its Location is set directly.
        /// </summary>
        protected abstract Button OptionsButton { get; }

        public abstract String FileExtension { get; }

        public abstract Form[] Forms { get; }

        #endregion
	}
}
