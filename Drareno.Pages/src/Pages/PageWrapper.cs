using System.IO;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.ComponentModel;

using Drareno.Util;
using Drareno.Drawing;
using Drareno.Pages.Design;

namespace Drareno.Pages
{
	/// <summary>
	/// The editor attribute lets a property grid edit this wrapper through the page editor instead
	/// of as a plain object.
	/// </summary>
	[Editor(typeof(PageWrapperEditor),typeof(UITypeEditor))]
	public class PageWrapper
	{
		IPage _page;
		
		/// <summary>
		/// Construct a new WrappedPage from a page name (fully qualified file name)
		/// </summary>
		/// <param name="name"></param>
		public PageWrapper(string name)
		{
			PageName=name;
		}

		/// <summary>
		/// Construct a new WrappedPage from a page reference.
		/// </summary>
		/// <param name="page"></param>
		public PageWrapper(IPage page)
		{
			Page=page;
		}
		[Category("Page")]
		public IPage Page
		{
			get { return _page; }
			set { _page = value; }
		}

		/*
		 * We fake out the serialization to look like a simple string
		 * in order to enhance the readability of the workspace XML format.
		 * Unfortunately, this means that a lot of the one-line stuff won't
		 * work.
		 */
		[Category("Referencing")]
		public string PageName
		{
			// Returns the literal "<null>" when empty; assigning that string back finds no such
			// file and leaves the page null.
			get	{  return _page!=null?_page.DefaultFileName:"<null>"; }
			set
			{
				// Any previous page is dropped first, so a null name, a missing file or a file
				// that does not load as a page reference leaves the wrapper empty.
				_page=null;
				if (value==null) return;

				if (File.Exists(value))
				{
					// Only loads that yield a page reference are accepted; any other loaded type
					// is ignored and the page stays null.
					IPageRef r= PageUtil.Load(value) as IPageRef;
					if (r!=null)
					{
						_page=r.Page;
					}
				}
			}
		}
		[Category("Attributes")]
		public PageInfo PageInfo
		{
			// Throws when no page is loaded, since the page is not checked for null here.
			get { return _page.PageInfo; }
		}
		[Category("Attributes")]
		public GridInfo GridInfo
		{
			get { return _page.GridInfo; }
		}

		public override string ToString()
		{
			return PageName;
		}

	}

}
