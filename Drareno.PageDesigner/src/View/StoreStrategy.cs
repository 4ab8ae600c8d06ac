/*
 * Drives the save dialog for storing the selected part of the current diagram. OnInitSingle wraps
 * the selected diagram's selection in a StorableWrapper and sets the dialog's directory and format
 * options. The archive and file save hooks then write the wrapper's item under GdiSyncRoot, with
 * the diagram's scale factor forced to 1 and the view marked busy, and restore both afterwards.
 * The multi-item, confirm and recent-file hooks do nothing.
 */
using System.Windows.Forms;
using Drareno.Drawing;
using Drareno.PageDesign.Services;
using Drareno.Serial;
using Drareno.Shapes;
using Drareno.Util;
using Drareno.Controls;

namespace Drareno.PageDesign.View
{
	// Class implementing the SaveDialogStrategy
	internal class StoreStrategy : SaveDialogStrategy
	{

		//----------------------------------------------------------
		// Constructor
		//

		public StoreStrategy(PageSaveDialog dg, DiagramPanel view, PageDesignerProperties props)
		{
			_dialog = dg;
			_view = view;
			_props = props;
			_wrapper = null;
		}


		//----------------------------------------------------------
		// SaveDialogStrategy overrides
		//
		
		protected override SaveDialog Dialog
		{
			get { return _dialog; }
		}

		protected override string FileExtension
		{
			get { return FileUtil.PAGE_EXT; }
		}
		
		protected override MessageBoxInfo CreateArchiveError
		{
			get { return _view.MessageBoxes[6]; }
		}
		
		protected override MessageBoxInfo SaveToArchiveError
		{
			get { return _view.MessageBoxes[4]; }
		}
		
		protected override MessageBoxInfo SaveToFileError
		{
			get { return _view.MessageBoxes[5]; }
		}
		
		protected override object SingleItem
		{
			// Valid only after OnInitSingle has created the wrapper; before that, _wrapper is
			// null.
			get { return _wrapper.SingleItem; }
		}
		
		protected override System.Collections.ICollection MultipleItems
		{
			// Returns no collection, because the dialog is only set up for a single item.
			get { return null; }
		}

		
		protected override void OnInitSingle()
		{
			_view.Busy = false;
			IDiagram diag = _view.Selected;
			// Builds a new wrapper each time the dialog opens, so it captures the selection as it
			// is at that moment.
			_wrapper = new StorableWrapper(diag);
			_dialog.DefaultDir = _props.PageDir;
			_dialog.DefaultOptions = _props.FormatOptions;
			_dialog.Options = diag.FormatOptions;
			// Note: It is IMPORTANT that the following line happens
			// AFTER the _dialog.Options assignment!
			_dialog.SingleItem = _wrapper;
			// END Note
		}

		protected override void OnInitMulti()
		{
		}
		
		protected override System.Windows.Forms.DialogResult OnShowDialog()
		{
			return _dialog.ShowSaveDialog();
		}

		protected override void OnConfirmSingle()
		{
		}
		
		protected override void OnConfirmMulti()
		{
		}
		

		protected override bool OnSaveToArchive(PageArchive archive, string fileName, object pref)
		{
			_view.Busy = true;
			IDiagram diag = _wrapper.Diagram;
			
			// We save this always with unity scale factor
			double oldScale = diag.ScaleFactor;
			// Busy and ScaleFactor are restored only after Save returns normally.
			diag.ScaleFactor = 1;
			
			bool retVal = false;
			// The save holds the lock on GdiSyncRoot, so it cannot run while other code holds the
			// same object.
			lock (GdiSyncRoot) 
			{
				retVal = archive.Save(_wrapper.SingleItem, fileName, _dialog.Options, false);
			}
			
			_view.Busy = false;
			
			diag.ScaleFactor = oldScale;
			
			return retVal;
		}
		
		protected override bool OnSaveToFile(string fileName, object pref)
		{
			_view.Busy = true;
			IDiagram diag = _wrapper.Diagram;
			
			// We save this always with unity scale factor
			double oldScale = diag.ScaleFactor;
			diag.ScaleFactor = 1;

			bool retVal = false;
			lock (GdiSyncRoot)
			{
				// Writes the same item as the archive path, but to a plain file.
				retVal = PageUtil.Save(_wrapper.SingleItem, fileName, _dialog.Options);
			}
			
			_view.Busy = false;
			
			diag.ScaleFactor = oldScale;

			return retVal;
		}

		protected override void OnAddRecentFile(string fileName)
		{
		}		
		
		protected override void OnInvalidate()
		{
			// Redraws the diagram panel through InvalidateDiagram(false).
			_view.InvalidateDiagram(false);
		}

		
		//----------------------------------------------------------
		// Variables
		//
		
		private PageSaveDialog _dialog;
		private DiagramPanel _view;
		private PageDesignerProperties _props;
		private StorableWrapper _wrapper;

	} // END class StoreStrategy
}
