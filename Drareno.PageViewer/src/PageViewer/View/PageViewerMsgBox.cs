namespace Drareno.PageViewer.View
{
	/// <summary>
	/// Indexes of the message boxes PvMainView creates, in the order of its box list.
	/// </summary>
	internal enum PageViewerMsgBox
	{
		OpenFileDialog,
		LoadFromArchive,
		ClosePageDialog,
		ArchiveSaveError,
		FileSaveError,
		ArchiveCreateError,
		CopyPageError,
		FileExportError,
		ArchiveExportError
	}
}
