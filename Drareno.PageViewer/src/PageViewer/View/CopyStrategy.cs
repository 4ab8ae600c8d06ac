/*
 * Loader strategy that passes each loaded page reference to the main view by queuing the view's
 * AddPage through BeginInvoke, and takes page numbers from PageViewer's shared generator.
 */
namespace Drareno.PageViewer.View
{
	using Drareno.Drawing;
	using Drareno.Services;
	using Drareno.Util;

	/// <summary>
	/// CopyStrategy はローダーに対する戦略である。
	/// </summary>
	internal class CopyStrategy : LoaderStrategy
	{
		protected PvMainView _view;

		public CopyStrategy(PvMainView view, XmlFormatOptions opt, DrawContext dc) : base(opt, dc)
		{
			_view = view;
		}

		public override void Add(object p, XmlFormatOptions opt, bool dirty)
		{
			try
			{
				IPageRef pr = p as IPageRef;
				if (pr != null)
				{
					// Pages that arrive before the view's window handle exists are dropped, since
					// BeginInvoke needs a created handle.
					if (_view.IsHandleCreated)
						_view.BeginInvoke(new AddPageHandler(_view.AddPage), pr, opt, dirty);
				}
				else
				{
					// A null argument is ignored without logging, while any non-null object of
					// another type is logged as a conversion error.
					if (p != null)
						Logger.LogError(this, "Add", "Unable to convert " + p.GetType() + " to IPageRef", null);
				}
			}
			catch (System.Exception e)
			{
				// Any exception is logged and swallowed, so it does not reach the loader that
				// called Add.
				Logger.LogError(this, "Add", "", e);
			}
		}

		public override int CreatePageNumber() 
		{ 
			return PageViewer.GeneratePageNumber(); 
		}
	}
}
