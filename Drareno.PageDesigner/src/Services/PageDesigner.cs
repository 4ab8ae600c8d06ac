/*
 * Runs the page designer as an application whose main window, DsgMainView, serves pages and
 * dialogs to other services. A lazily created singleton is reached through Instance. CreateView
 * builds the window and binds delegates to its diagram handler, so Add and Remove only reach the
 * window after CreateView has run. Calls from other threads are marshalled onto the window's
 * thread: page changes and closing dialogs are posted without waiting, while focus queries and
 * showing dialogs wait for their result. Without a window these calls do nothing, or they return
 * false, null or an empty page list.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;

using Drareno.Drawing;
using Drareno.Util;
using Drareno.Serial;
using Drareno.Applic;
using Drareno.Resources;
using Drareno.Services;
using Drareno.PageDesign.View;
using Drareno.Services.Log;
using Drareno.Services.Design;
using Drareno.Services.Pages;

namespace Drareno.PageDesign.Services
{
    internal delegate void PageDelegate(IPage p);

    public class PageDesigner : ApplicationBase, 
        IPageService, IDialogService, IDialogViewer, IBrowsableService
    {
        private delegate bool FocusDlg();
        private delegate void CloseDialogDlg(object arg);
        private delegate IDialog ShowDialogDlg(Type type, string text, object arg);

        private static readonly IPage[] EMPTY = new IPage[0];
        private static PageDesigner _instance = null;
        private DsgMainView _view;
        private PageDelegate _add;
        private PageDelegate _remove;

        internal static IPageService Instance
        {
            // Locks on the type so that concurrent first calls start the application only once;
            // the constructor reached through StartApp is what stores _instance, and the getter
            // returns whatever _instance holds after the starter returns.
            get { lock(typeof(PageDesigner))
                { 
                    if(_instance == null) {
                        new ApplicationStarter("PageDesigner", new ApplicationInit(StartApp));
                    }
                    return _instance;
                } 
            }
        }

        private static void StartApp()
        {
            new PageDesigner();
        }

        private PageDesigner() : base()
        {
            _instance = this;
        }

        protected override ServiceView CreateView()
        {
            _view = new DsgMainView(this);
            _add = new PageDelegate(_view.DiagramHandler.Add);
            _remove = new PageDelegate(_view.DiagramHandler.Remove);
            return _view;
        }

        public ICollection SelectedPages {
            // Yields a one-element array with the selected diagram's page, or the shared empty
            // array when there is no window, handler or selection.
            get { return _view != null && _view.DiagramHandler != null && _view.DiagramHandler.Selected != null ?
                    new IPage[] { _view.DiagramHandler.Selected.Page } : EMPTY; }
        }

        public void Add(IPage page)
        {
            try {
                if(_view != null && _view.IsHandleCreated) {
                    // BeginInvoke queues the handler's Add on the window's thread and returns at
                    // once, so the page is added after this call returns, not during it.
                    _view.BeginInvoke(_add, new object[] { page });
                }
            }
            catch(NullReferenceException e) {
                // A NullReferenceException raised here is logged with an empty message and is not
                // rethrown.
                Logger.LogError(this, "Add", "", e);
            }
        }

        public void Remove(IPage page)
        {
            try {
                if(_view != null && _view.IsHandleCreated) {
                    _view.BeginInvoke(_remove, new object[] { page });
                }
            }
            catch(NullReferenceException e) {
                Logger.LogError(this, "Remove", "", e);
            }
        }

        private bool ExecContainsFocus()
        {
            return _view != null && _view.IsHandleCreated && _view.ContainsFocus;
        }

        public bool ContainsFocus {
            get { 
                bool focus = false;
                if(_view != null) {
                    if(_view.InvokeRequired) {
                        focus = (bool) _view.Invoke(new FocusDlg(this.ExecContainsFocus));
                    }
                    else {
                        focus = this.ExecContainsFocus();
                    }
                }
                return focus;
            }
        }

        #region IDialogService interface

        public IDialog ShowDialog(Type type, string text, object arg)
        {
            // Returns null without a window or handle; otherwise the dialog is opened through the
            // property viewer, with a blocking Invoke when called off the window's thread so that
            // the created dialog can be returned.
            return _view != null && _view.IsHandleCreated ? 
                    _view.InvokeRequired && _view.IsHandleCreated ?
                    _view.Invoke(new ShowDialogDlg(ExecShowDialog), new object[] { type, text, arg }) 
                    as IDialog : 
                    ExecShowDialog(type, text, arg) 
                    : null;
        }

        private IDialog ExecShowDialog(Type type, string text, object arg)
        {
            return _view.PropertyViewer.ShowDialog(type, text, arg);
        }

        public void CloseDialog(object arg)
        {
            if(_view != null && _view.IsHandleCreated) {
                if(_view.InvokeRequired) {
                    // Posted rather than invoked, so the caller does not wait for the dialog to
                    // close.
                    _view.BeginInvoke(new CloseDialogDlg(ExecCloseDialog), new object[] { arg });
                }
                else {
                    ExecCloseDialog(arg);
                }
            }
        }

        private void ExecCloseDialog(object arg)
        {
            _view.PropertyViewer.CloseDialog(arg);
        }

        #endregion

        #region IBrowsableService interface
        /// <summary>
        /// These explicit implementations forward to this class's own Name and Image.
        /// </summary>
        string IBrowsableService.Name {
            get { return Name; }
        }
        Image  IBrowsableService.Image {
            get { return Image; }
        }
        #endregion
    }
}
