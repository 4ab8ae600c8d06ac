/*
 * A loader strategy that hands each loaded report to the main view's AddReport on the view's
 * thread instead of keeping it. Objects that are not reports are logged, and null is ignored.
 */
using Drareno.Drawing;
using Drareno.Printing;
using Drareno.Util;
using System;

namespace Drareno.PrintViewer.View
{
	internal class CopyStrategy : LoaderStrategy
	{
		protected RepMainView _view;

		public CopyStrategy(RepMainView view, XmlFormatOptions opt, DrawContext dc) : base(opt, dc)
		{
			_view = view;
		}

		public override void Add(object p, XmlFormatOptions opt, bool dirty)
		{
			try
			{
				IReport r = p as IReport;
				if ( r != null )
				{
					// Reports arriving before the view's handle exists are dropped.
					if ( _view.IsHandleCreated )
					{
						_view.BeginInvoke(new AddReportHandler(_view.AddReport), new object[]{r, opt, dirty });
					}
				}				
				else if ( p != null )
				{
					Services.Logger.LogError(this, "Add", "Unable to convert " + p.GetType() + " to IReport", null);
				}
			}
			catch(Exception ex)
			{
				Services.Logger.LogError(this, "Add", "", ex);
			}
		}
        
		public override int CreatePageNumber()
		{
			return 0;
		}
	}
}
