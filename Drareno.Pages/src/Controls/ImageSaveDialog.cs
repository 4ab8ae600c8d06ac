/*
 * Supplies the image-export version of the shared save dialog. Controls built on first use give
 * the base dialog a format list and a Size... button. The chosen format sets the extension used by
 * the file box, by the archive entry names and by FileExtension. The dialog owns an
 * ImageSizeDialog; a caller seeds its base resolution through InitImageSize before showing it and
 * reads the chosen size back through ScaleDialog.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;

using Drareno.Drawing;
using Drareno.Serial;
using Drareno.Util;

namespace Drareno.Controls
{
	public class ImageSaveDialog : SaveDialog
	{
		private Button     _optionButton;
		private GroupBox   _extBox;
		private ComboBox   _typeSelect;

		private ImageSizeDialog _scaleBox;

		public ImageSaveDialog(Form owner) : base(owner)
		{
			_scaleBox = new ImageSizeDialog();

			this.Name = "ExportDialog";
			this.Text = "Export Page(s)...";
		}

		public override Form[] Forms
		{
			get { return new Form[] { _scaleBox }; }
		}

		protected override string DefaultArchiveName
		{
			get { return "Images.zip"; }
		}

		protected override MessageBoxInfo SaveToFileBox
		{
			get
			{
				return new MessageBoxInfo(
					Owner, "ExportFileDialog", ImageTypes.FilterString,
					"Export Page...", MessageBoxButtons.OK, MessageBoxIcon.Hand
				);
			}
		}

		protected override Control TypeBox
		{
			get
			{
				// Built on first access only. _typeSelect exists only after this getter has run,
				// so FilterIndex and FileExtension depend on it. The first format is preselected.
				if(_extBox == null)
				{
					_extBox    = new GroupBox();
					Label type = new Label();
					_typeSelect= new FlatComboBox();

					_extBox.Location   = new System.Drawing.Point(56, 35);
					_extBox.Size       = new System.Drawing.Size(402, 36);
					_extBox.Name       = "extBox";
					_extBox.Controls.Add(type);
					_extBox.Controls.Add(_typeSelect);

					type.Location      = new System.Drawing.Point(  8,   9);
					type.Size          = new System.Drawing.Size(128,  24);
					type.Name          = "extLabel";
					type.Text          = "Image Format:";
					type.TextAlign     = ContentAlignment.MiddleLeft;


					_typeSelect.Location   = new System.Drawing.Point(136,  9);
					_typeSelect.Size       = new System.Drawing.Size(264,  24);
					_typeSelect.DropDownStyle = ComboBoxStyle.DropDownList;
					foreach(string s in ImageTypes.ImageFormats)
						_typeSelect.Items.Add(s);
					_typeSelect.SelectedIndex = 0;
					// Hooked after SelectedIndex is set, so the initial selection does not rewrite
					// the file name.
					_typeSelect.SelectedIndexChanged += new EventHandler(OnSelectedTypeChanged);
				}
				return _extBox;
			}
		}

		protected override Button OptionsButton
		{
			get
			{
				if(_optionButton == null)
				{
					_optionButton = new FlatButton();
					_optionButton.Size     = new System.Drawing.Size( 104,28);
					_optionButton.BackColor= Color.Gainsboro;
					_optionButton.Name     = "optionButton";
					_optionButton.Text     = "Size...";
					_optionButton.Click   += new EventHandler(OnClickOptions);
				}
				return _optionButton;
			}
		}

		protected override int SaveFilterIndex
		{
			get { return this.FilterIndex; }
			set { this.FilterIndex = value; }
		}

		public ImageSizeDialog ScaleDialog
		{
			get { return _scaleBox; }
		}

		public int FilterIndex
		{
			get     { return _typeSelect.SelectedIndex;  }
			set
			{
				_typeSelect.SelectedIndex = value;
				CheckExtension();
			}
		}

		public override string FileExtension
		{
			// Indexes ImageExtensions with the combo position, so ImageFormats and ImageExtensions
			// must list the formats in the same order.
			get { return ImageTypes.ImageExtensions[this.FilterIndex]; }
		}

		protected override void Dispose(bool disposing)
		{
			// The size dialog is disposed and cleared first, so a repeated Dispose call skips it.
			if(_scaleBox != null)
			{
				((IDisposable)_scaleBox).Dispose();
				_scaleBox = null;
			}
			try { base.Dispose (disposing); } catch(Exception){}
		}

		protected override bool CheckFileValid(string text)
		{
			return true;
		}

		private void OnClickOptions(object sender, EventArgs e)
		{
			_scaleBox.ShowDialog(this);
		}

		private void OnSelectedTypeChanged(object sender, EventArgs e)
		{
			CheckExtension();
		}

		private void CheckExtension()
		{
			// Outside archive mode, a single file box gets the new extension and multi-page mode
			// leaves the box alone. In archive mode, the box keeps the archive extension and
			// FileName takes the image one.
			string newExt = ImageTypes.ImageExtensions[_typeSelect.SelectedIndex];
			if(!this.Archive)
			{
				if(!this._multiple)
				{
					FileBoxText = Path.ChangeExtension(FileBoxText, newExt);
				}
			}
			else
			{
				FileBoxText = Path.ChangeExtension(FileBoxText, FileUtil.ARCHIVE_EXT);
				FileName = Path.ChangeExtension(FileName, newExt);
			}
		}

		protected override string ExtractFileNameInArchive(string file)
		{
			// Whatever extension the archive entry name comes back with is then replaced by the
			// currently selected format's extension.
			file = PageArchive.ExtractFileName(file, ".jpg");
			file = Path.ChangeExtension(file, FileExtension);
			return file;
		}

		public void InitImageSize(IPage page, int size)
		{
			int width;
			int height;
			// size fixes the width of a portrait page and the height of a landscape one. The other
			// side follows the page proportions, rounded by adding 0.5 and truncating; for
			// example, a portrait page of 210 by 297 with size 1000 gives 1000 by 1414.
			if(page.PaperInfo.Portrait)
			{
				width  = size;
				height = (int)(size * page.Height / page.Width + 0.5);
			}
			else
			{
				width  = (int)(size * page.Width / page.Height + 0.5);
				height = size;
			}

			_scaleBox.Resolution = new Size(width, height);
		}
	}
}
