/*
 * Adapts the generic save dialog to pages saved as XML files. It supplies the XML file filter, no
 * extra type box and a fixed filter index. Its "Format..." button opens an owned options dialog,
 * and the chosen format settings are kept in Options. Checking file names and naming entries
 * inside an archive are handed to FileUtil and PageArchive, using the page extension.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using Drareno.Drawing;
using Drareno.Util;

namespace Drareno.Controls
{
    public class PageSaveDialog : SaveDialog
	{
        private System.Windows.Forms.Button _optionButton;
		private OptionsDialog _optionDialog;
        private XmlFormatOptions _options;

		/// <summary>
		/// The base constructor runs first and already reads SaveToFileBox, TypeBox and
		/// OptionsButton, so those getters must work before _optionDialog is created here.
		/// </summary>
		public PageSaveDialog( Form owner ) : base(owner)
		{
			_optionDialog = new OptionsDialog();
		}

		#region PROPERTIES

		public override Form[] Forms
		{
			get {
                return new Form[] { _optionDialog };
			}
		}

		protected override Drareno.Serial.MessageBoxInfo SaveToFileBox
		{
			get {
                return new Drareno.Serial.MessageBoxInfo( Owner, "SaveFileDialog",
                    "Xml File (*.xml)|*.xml|All Files (*.*)|*.*",
                    "Save Page(s) to File System...",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk );
			}
		}

		protected override Control TypeBox
		{
			get { return null; }
		}

		protected override Button OptionsButton
		{
			get {
				// The button is created on first read and cached, so the base constructor and any
				// later reader get the same instance with one Click handler attached.
				if( _optionButton == null ) {
					_optionButton = new FlatButton();
					_optionButton.Size = new Size( 104, 28 );
					_optionButton.BackColor = Color.Gainsboro;
					_optionButton.Name = "optionButton";
					_optionButton.Text = "Format...";
					_optionButton.Click += new EventHandler( OnClickOptions );
				}
				return _optionButton;
			}
		}

		#region FILE TYPE

		/// <summary>
		/// Always reports the first filter, the XML one, and discards what the base class writes
		/// back after the file picker closes, so the picker always starts on XML.
		/// </summary>
		protected override int SaveFilterIndex
		{
			get { return 0; }
			set {}
		}

		#endregion

		public OptionsDialog OptionsDialog
		{
			get { return _optionDialog; }
		}

		public XmlFormatOptions Options
		{
			get { return _options; }
			set {
				_options = value;
			}
		}

		public XmlFormatOptions DefaultOptions
		{
			set {
				_optionDialog.DefaultOptions = value;
			}
		}

		public override string FileExtension
		{
			get { return FileUtil.PAGE_EXT; }
		}

		#endregion

		/// <summary>
		/// The options dialog belongs to this form and is disposed before the base. Any exception
		/// from the base Dispose is swallowed.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( _optionDialog != null ) {
				_optionDialog.Dispose();
				_optionDialog = null;
			}
			try { base.Dispose( disposing ); }
			catch( Exception ) {}
		}

		/// <summary>
		/// The current Options are loaded into the dialog first. They are replaced only on OK, so
		/// Cancel keeps the previous settings.
		/// </summary>
		private void OnClickOptions( object sender, EventArgs e ) {
			_optionDialog.Options = Options;
			if( _optionDialog.ShowDialog() == DialogResult.OK ) {
				Options = _optionDialog.Options;
			}
		}

		protected override bool CheckFileValid( String text )
		{
			return FileUtil.HasPageExt( text );
		}

		protected override string ExtractFileNameInArchive( String file )
		{
			return PageArchive.ExtractFileName( file, FileUtil.PAGE_EXT );
		}
	}
}
