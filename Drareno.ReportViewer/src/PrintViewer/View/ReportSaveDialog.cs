/*
 * Adapts the page save dialog to report files. It supplies the file filter and caption, the report
 * extension, the check that a name carries that extension, and how a file name is taken from an
 * archive entry.
 */
using System.Windows.Forms;
using Drareno.Controls;
using Drareno.Serial;
using Drareno.Util;

namespace Drareno.PrintViewer.View
{
	/// <summary>
	/// Save dialog for reports: like the page dialog, but for report files (*.xrp).
	/// </summary>
	internal class ReportSaveDialog : PageSaveDialog
	{
		public ReportSaveDialog(Form owner) : base(owner)
		{
		}

		protected override MessageBoxInfo SaveToFileBox
		{
			get {
				return new MessageBoxInfo(Owner, "SaveFileDialog",
					"Report (*.xrp)|*.xrp|All Files (*.*)|*.*",
					"Save Report(s) to File System...",
					MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}

		public override string FileExtension
		{
			get { return FileUtil.REP_EXT; }
		}

		protected override bool CheckFileValid(string text)
		{
			return FileUtil.HasReportExt(text);
		}

		protected override string ExtractFileNameInArchive(string file)
		{
			return PageArchive.ExtractFileName(file, FileUtil.REP_EXT);
		}
	}
}
