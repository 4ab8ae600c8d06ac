/*
 * Tracks the argument of at most one open item dialog together with the viewer last passed in.
 * ShowItemDialog replaces the tracked dialog only when the argument differs, and CloseItemDialog
 * closes it through the stored viewer and then clears it.
 */
using System;

using Drareno.Services.Design;
using Drareno.Services;

namespace Drareno.Pages
{
	internal class DialogViewerUtil
	{
		//
		//	construction
		//
		public DialogViewerUtil()
		{
		}

		//
		//	properties
		//
		public IDialogViewer DialogViewer { get { return _dialogViewer; } }
		public bool IsDialogOpen { get { return _dialogArg != null; } }

		//
		//	methods
		//
		public void ShowItemDialog(IDialogViewer viewer, Type type, string text, object arg)
		{
			_dialogViewer = viewer;
			// Passing the same argument again leaves the dialog untouched, yet the viewer is still
			// stored, even when it is null.
			if(viewer != null && _dialogArg != arg)
			{
				viewer.CloseDialog(_dialogArg);

				viewer.ShowDialog(type, text, arg);
				_dialogArg = arg;
			}
		}
		public void CloseItemDialog()
		{
			if(_dialogViewer != null && _dialogArg != null)
			{
				_dialogViewer.CloseDialog(_dialogArg);
				_dialogArg = null;
			}
		}

		//
		//	attributes
		//
		private object _dialogArg;
		private IDialogViewer _dialogViewer;
	}
}
