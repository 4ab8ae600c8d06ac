/*
 * Presents the pages held in a TabControl's tabs as an IPageList. The document name is a fixed
 * default, paper info comes from the first tab, and PageEnumerator walks the tabs live by index.
 */
namespace Drareno.PageViewer.View
{
	using System.Collections;
	using System.Drawing.Imaging;
	using System.Windows.Forms;
	using Drareno;
	using Drareno.Drawing;
	using Drareno.Printer;

	internal class PageEnumerable : IPageList, IEnumerable
	{
		private TabControl _tab;

		internal PageEnumerable(TabControl tab)
		{
			_tab = tab;
		}

		public string DocumentName { get { return SimplePageList.DefaultPrintName; } }
      
		public PaperInfo PaperInfo
		{
			get
			{
				PaperInfo pi = null;
				// With no tabs, PaperInfo returns null.
				if (_tab.TabPages.Count > 0)
				{
					PvTabPage page = _tab.TabPages[0] as PvTabPage;
					pi = page.Page.PaperInfo;
				}
				return pi;
			}
		}

		public IEnumerator GetEnumerator() { return new PageEnumerator(_tab); }
	}

	internal class PageEnumerator : IEnumerator
   	{
		private TabControl _tab;
		/// <summary>
		/// Index of the current tab, or -1 before the first MoveNext.
		/// </summary>
		private int _current;

		internal PageEnumerator(TabControl tab)
		{
			_tab     = tab;
			// Starting at -1 makes the first MoveNext land on index 0.
			Reset();
		}

		public object Current
		{
			get
			{
				PvTabPage page = _tab.TabPages[_current] as PvTabPage;
				// A tab that is not a PvTabPage yields null rather than being skipped.
				return (page != null) ? page.Page : null;
			}
		}

		public IEnumerator GetEnumerator() { return this; }
		public void Reset() { _current = -1; }
		/// <summary>
		/// The tab count is read on every call, so tabs added or removed during enumeration change
		/// where it stops.
		/// </summary>
		public bool MoveNext() { return ++_current < _tab.TabPages.Count; }
	}
}
