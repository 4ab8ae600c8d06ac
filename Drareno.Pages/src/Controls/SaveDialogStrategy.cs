/*
 * Drives a save dialog for either one item or a collection, while derivatives supply the dialog,
 * the items, the error messages and the actual writing through abstract hooks. ApplySingle and
 * ApplyMulti follow the same order: init hook, show dialog, then on OK a confirm hook, saving into
 * a PageArchive or to plain files, a message box per failure, the recent-file hook per success,
 * and finally OnInvalidate.
 */
using System.Collections;
using System.Windows.Forms;
using System.IO;

using Drareno.Drawing;
using Drareno.Util;
using Drareno.Serial;

namespace Drareno.Controls
{
	/// <summary>
	/// Declares the strategic commands to be executed in a SaveDialog.
	/// </summary>
	public abstract class SaveDialogStrategy
	{
		//
		//	properties
		//
		protected abstract SaveDialog Dialog {get;}
		protected abstract string FileExtension{get;}

		protected abstract MessageBoxInfo CreateArchiveError{get;}
		protected abstract MessageBoxInfo SaveToArchiveError{get;}
		protected abstract MessageBoxInfo SaveToFileError{get;}

		/// <summary>
		/// SingleItem is what ApplySingle saves; ApplyMulti enumerates MultipleItems, and each
		/// element must be an IStorableRef.
		/// </summary>
		protected abstract object SingleItem {get;}
		protected abstract ICollection MultipleItems {get;}

		//
		//	methods to be overwritten by derivatives
		//
		protected abstract void OnInitSingle();
		protected abstract void OnInitMulti();

		protected abstract DialogResult OnShowDialog();

		protected abstract void OnConfirmSingle();
		protected abstract void OnConfirmMulti();

		protected abstract bool OnSaveToArchive(PageArchive archive, string fileName, object item);
		protected abstract bool OnSaveToFile(string fileName, object item);

		protected abstract void OnAddRecentFile(string fileName);
		protected abstract void OnInvalidate();

		//
		//	privates
		//
		private string ExtractFileName(IStorableRef sref)
		{
			return sref==null?null: sref.Storable.DefaultFileName;
		}

		protected object GdiSyncRoot{get{return ContainerBase.GdiSyncRoot;}}

		protected void ShowMessageBox(MessageBoxInfo info, string text)
		{
			// The detail is appended to the caption for this call only. The original text is
			// restored after Show so the same MessageBoxInfo can be shown again with another
			// detail.
			string title = info.Text;
			info.Text = info.Text+": "+text;
			info.Show();

			info.Text = title;
		}

		public void ApplySingle()
		{
			this.OnInitSingle();

			DialogResult res = this.OnShowDialog();
			if(res == DialogResult.OK)
			{
				this.OnConfirmSingle();

				string fileName, archiveName;
				bool success;

				if(this.Dialog.Archive)
				{
					archiveName = this.Dialog.ArchiveName;
					fileName = PageArchive.ExtractFileName(Dialog.FileName, this.FileExtension);
					// A combined name such as "plots@page1" is used only for messages and the
					// recent-file list.
					string arcFileName = archiveName+"@"+fileName;
					PageArchive archive = new PageArchive(archiveName);

					success = archive.IsValid;
					if(success)
					{
						success = this.OnSaveToArchive(archive, fileName, SingleItem);
						if(!success)
						{
							ShowMessageBox(this.SaveToArchiveError, arcFileName);
						} else
						{
							this.OnAddRecentFile(arcFileName);
						}
					}

					// Close is evaluated first, so the archive is closed even after a failed save
					// or when IsValid was false. A failed save therefore also shows the archive
					// error below.
					success = 
						archive.Close() &&
						success;
					if(!success)
					{
						ShowMessageBox(this.CreateArchiveError, arcFileName);
					}
				} else
				{
					// In plain-file mode the chosen name gets the strategy's extension. For
					// example, "a.txt" becomes "a.ext" for extension "ext".
					fileName = Path.ChangeExtension(this.Dialog.FileName, this.FileExtension);

					success = false;
					success = this.OnSaveToFile(fileName, SingleItem);
					if(!success)
					{
						ShowMessageBox(this.SaveToFileError, fileName);
					} else
					{
						this.OnAddRecentFile(fileName);
					}
				}

				// Runs after every OK, whatever the outcome of the save.
				this.OnInvalidate();
			}
		}

		public void ApplyMulti()
		{
			this.OnInitMulti();

			DialogResult res = this.OnShowDialog();
			if(res == DialogResult.OK)
			{
				this.OnConfirmMulti();

				if(this.Dialog.Archive)
				{
					string archiveName = this.Dialog.ArchiveName;

					PageArchive archive = new PageArchive(archiveName);
					bool success = archive.IsValid;
					if(success)
					{
						foreach(object obj in this.MultipleItems)
						{
							// The cast throws InvalidCastException for an item that does not
							// implement IStorableRef.
							IStorableRef sref = (IStorableRef)obj;

							// The name comes from the item's default file name, not from the
							// dialog.
							string fileName = this.ExtractFileName(sref);
							fileName = PageArchive.ExtractFileName(fileName, this.FileExtension);
							fileName = Path.ChangeExtension(fileName, this.FileExtension);

							string arcFileName = archiveName+"@"+fileName;

							// IsContained tells the dialog whether an existing entry would be
							// replaced. Yes saves the item, Cancel stops the remaining items, and
							// any other answer skips only this one.
							DialogResult res2 = this.Dialog.ConfirmOverwrite(fileName, archive.IsContained(fileName));
							if(res2 == DialogResult.Yes)
							{
								success = false;
								success = this.OnSaveToArchive(archive, fileName, sref);
								if(!success)
								{
									this.ShowMessageBox(this.SaveToArchiveError, arcFileName);
								} else
								{
									this.OnAddRecentFile(arcFileName);
								}
							} else if(res2 == DialogResult.Cancel)
							{
								break;
							}
						}

						// Only the close result decides the archive error here; per-item failures
						// were already reported in the loop.
						success = archive.Close();
					}
					if(!success)
					{
						ShowMessageBox(this.CreateArchiveError, archiveName);
					}
				} else
				{
					string path = this.Dialog.FileName;

					// Directory mode: the target path must be confirmed first, otherwise nothing
					// is written.
					DialogResult res2 = this.Dialog.ConfirmCreate(path);
					if(res2 == DialogResult.Yes)
					{
						foreach(object obj in this.MultipleItems)
						{
							IStorableRef sref = (IStorableRef)obj;

							string fileName = this.ExtractFileName(sref);
							fileName = PageArchive.ExtractFileName(fileName, this.FileExtension);
							fileName = FileUtil.CreatePath(path, fileName);
							fileName = Path.ChangeExtension(fileName, this.FileExtension);

							// Existence is passed as false here, unlike in the archive branch.
							res2 = this.Dialog.ConfirmOverwrite(fileName, false);
							if(res2 == DialogResult.Yes)
							{
								bool success = false;
								success = this.OnSaveToFile(fileName, sref);
								if(!success)
								{
									ShowMessageBox(this.SaveToFileError, fileName);
								} else
								{
									this.OnAddRecentFile(fileName);
								}
							} else if(res2 == DialogResult.Cancel)
							{
								break;
							}
						}
					}
				}

				this.OnInvalidate();
			}
		}
	}
}
