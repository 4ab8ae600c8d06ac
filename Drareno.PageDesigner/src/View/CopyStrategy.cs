/*
 * Loader strategy that hands each loaded page to a DiagramPanel by queuing DiagramPanel.AddPage on
 * the panel's UI thread with BeginInvoke, instead of touching the control from the loading thread.
 */
using System;
using System.Windows.Forms;

using Drareno.Util;
using Drareno.Drawing;
using Drareno.Services;
using Drareno.PageDesign.Services;


namespace Drareno.PageDesign.View {
	
	internal class CopyStrategy : LoaderStrategy {
		protected DiagramPanel _panel;
		
		public CopyStrategy(DiagramPanel panel, XmlFormatOptions opt, DrawContext dc) : base(opt, dc) {
			_panel = panel;
		}

		public override void Add(object p, XmlFormatOptions opt, bool dirty) {
            try {
                // BeginInvoke needs a window handle, so without one the page is silently dropped;
                // errors from queuing are logged, not rethrown.
                if(_panel.IsHandleCreated) {
                    _panel.BeginInvoke(new AddPageHandler(_panel.AddPage), new object[] { p, opt, dirty });
                }
            }
            catch(Exception err) {
                Drareno.Services.Logger.LogError(this, "Add", "", err);
            }
		}
	}
}
