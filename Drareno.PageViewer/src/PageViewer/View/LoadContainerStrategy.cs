/*
 * Passes each item given to Add on to the main view's page container. IPageRef items are queued to
 * the view's UI thread with BeginInvoke, which calls AddPageToContainer with the options and dirty
 * flag. Other non-null items are logged as errors, null is ignored, and exceptions are logged
 * rather than thrown.
 */
using System;
using System.Windows.Forms;
using Drareno.Services;
using Drareno.Drawing;

namespace Drareno.PageViewer.View
{
    class LoadContainerStrategy : CopyStrategy
    {
        public LoadContainerStrategy(PvMainView view, XmlFormatOptions opt, DrawContext dc) : base(view, opt, dc) 
        {
        }

        public override void Add(object p, XmlFormatOptions opt, bool dirty)
        {
            try
            {
                IPageRef pageRef = p as IPageRef;
                if (pageRef != null)
                {
                    // BeginInvoke needs a window handle, so a page that arrives before the view's
                    // handle exists is not added.
                    if(_view.IsHandleCreated)
                        _view.BeginInvoke(new AddPageHandler(_view.AddPageToContainer), pageRef, opt, dirty);
                }
                else
                {
                    if (p != null)
                    {
                        Logger.LogError(this, "Add", "Unable to convert " + p.GetType() + " to IPageRef", null);
                    }
                }

            }
            catch (Exception ex)
            {
                Logger.LogError(this, "Add", "", ex);
            }


        }
    }
}
