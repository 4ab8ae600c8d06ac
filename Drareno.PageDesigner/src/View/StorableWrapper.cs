/*
 * Presents a diagram's current selection to the save dialog as a storable item. The selected
 * shapes are captured once, at construction, so later selection changes are not seen. File and
 * archive names come from the page's default file name. The page number is fixed at 0, and the
 * item always reports that it is in an archive.
 */
using System.Collections;
using Drareno.PageDesign.Services;
using Drareno.Util;
using Drareno.Drawing;

namespace Drareno.PageDesign.View
{
	// This is a wrapper class used for the SaveDialog
	internal class StorableWrapper : IStorable
	{

		//----------------------------------------------------------
		// Constructor
		//

		internal StorableWrapper(IDiagram diag)
		{
			_diag = diag;
			// A new list built from the root's active nodes at construction time.
			_selection = diag.RootNode.SelectedShapes;

			// For a default name of "report", the file is "report_select" plus the page extension
			// and the archive is "report" plus the archive extension.
			string filename = System.IO.Path.GetFileNameWithoutExtension(_diag.Page.DefaultFileName);
			_file = filename + "_select" + FileUtil.PAGE_EXT;
			_arch = filename + FileUtil.ARCHIVE_EXT;
		}


		//----------------------------------------------------------
		// Public methods
		//

		public IDiagram Diagram
		{
			get { return _diag; }
		}
		
		public object SingleItem
		{
			get 
			{
				// Returns the whole list for several shapes, the one shape for a single shape, and
				// null when nothing is selected.
				object o = null;
				if (_selection.Count > 1)
				{
					o = _selection;
				}
				else if (_selection.Count == 1)
				{
					o = _selection[0];
				}
				return o;
			}
		}

		public string DefaultFileName
		{
			get { return _file; }
		}
		
		public string File
		{
			get { return _file; }
			set { _file = value; }
		}
		
		public string Archive
		{
			get { return _arch; }
			set { _arch = value; }
		}
		
		public int PageNumber
		{
			get { return 0; }
			// The page number is always 0; assigned values are ignored.
			set {}
		}
		
		public bool InArchive
		{
			get { return true; }
		}

		public DrawContext DrawContext
		{
			get { return _diag.Page.DrawContext; }
		}
		

		// END Public methods
		//----------------------------------------------------------


		//----------------------------------------------------------
		// Private variables
		//

		private IDiagram _diag;
		private ArrayList _selection;
		private string _file, _arch;
		
	} // END class StorableWrapper
}
