/*
 * Design-time property editors that open modal dialogs for collections, pens and brushes. When
 * DialogServiceLocator has an active dialog service, editing goes through that service by panel
 * type and title; otherwise a standalone dialog is shown directly. CollectionEditor returns the
 * value it was given in both paths. In the service path, ContainerEditor writes the edited subject
 * back through the property descriptor when the dialog closes with OK. In the direct path it
 * returns the subclass Result only after an OK. PenEditor and BrushEditor supply the dialog, panel
 * type, title and result.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Design;


using System.Windows.Forms;

using Drareno.Util;
namespace Drareno.Drawing.Design {
    /// <summary>Automatic collection editor: Shows a <see cref="Drareno.Controls.Design.CollectionDialog"/>
    /// for collection objects.</summary>
    public class CollectionEditor : UITypeEditor {
        public CollectionEditor() {
            
        }
        public override UITypeEditorEditStyle
            GetEditStyle(ITypeDescriptorContext context) {
                return UITypeEditorEditStyle.Modal;
        }
        public override bool
            GetPaintValueSupported(ITypeDescriptorContext context) {
                return false;
        }
        public override Object EditValue(ITypeDescriptorContext context,
            IServiceProvider provider, Object value) {
            
            
            Services.Design.IDialogService service = Util.DialogServiceLocator.ActiveDialogService;
            if (service != null) {
                // Uses the edited property's name as the dialog title.
                string s = context.PropertyDescriptor.Name;
                ((Services.Design.IDialogViewer)service).ShowDialog(typeof(Drareno.Controls.Design.CollectionDialogPanel), s, value);
            }
            else {
                using(Controls.Design.CollectionDialog dlg = new Controls.Design.CollectionDialog()) {
                    // The value is cast directly to ICollection, and the same reference is
                    // returned afterwards.
                    dlg.Collection = (ICollection) value;
                    dlg.ShowDialog();
                }
            }
            return value;
        }
    }
    /// <summary>Automatic container editor, which chooses the dialog automatically.</summary>
    public abstract class ContainerEditor : UITypeEditor {
        protected ContainerEditor() {}

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) {
            return UITypeEditorEditStyle.Modal;
        }

        public override bool GetPaintValueSupported(ITypeDescriptorContext context) {
            return false;
        }

        public override Object EditValue(ITypeDescriptorContext context,
        	IServiceProvider provider, Object value) {
            
			Services.Design.IDialogService service = Util.DialogServiceLocator.ActiveDialogService;
			if (service != null) {
			    
                // Kept per dialog so the result can be written back when the dialog closes, because EditValue
                // returns before that.
                Services.Design.IDialog d = ((Services.Design.IDialogViewer)service).ShowDialog(DialogPanelType, DialogPanelTitle, value);
                _contexts[d] = context;
				d.Closed += new Services.Design.DialogEventHandler(OnDialogClosed);
                
			}
            else {
                // PenEditor and BrushEditor reuse one dialog per editor and load it with value
                // before showing it.
                Drareno.Controls.Design.DialogBase dlg = GetDialog(value);
                dlg.ShowDialog();
                // Reads the result captured in DialogBase.OnClosing; any result other than OK
                // leaves value unchanged.
                DialogResult dr = dlg.MyDialogResult;
                if (dr == DialogResult.OK) {
                    value = Result;
                }
            }
            return value;
        }
        private void OnDialogClosed(object source, DialogResult result) {
            // Looks up and removes the context stored for this dialog, so closed dialogs do not
            // stay in the table. On OK, the dialog's Subject is written to the property of the
            // component instance.
            ITypeDescriptorContext context = (ITypeDescriptorContext)_contexts[source];
            _contexts.Remove(source);
            if (result == DialogResult.OK) {
                context.PropertyDescriptor.SetValue(context.Instance, ((Services.Design.IDialog)source).Subject);
            }
        }
        /// <summary>
        /// Maps each open service dialog to the ITypeDescriptorContext of the property it edits.
        /// </summary>
        private readonly Hashtable _contexts = new Hashtable();
        protected abstract Drareno.Controls.Design.DialogBase  GetDialog(object value);
        protected abstract object Result { get; }

        protected abstract Type DialogPanelType { get; }
        protected abstract string DialogPanelTitle { get; }
    }
    /// <summary>Automatic pen editor which shows a <see cref="Drareno.Controls.Design.PenDialog"/>.</summary>
    public class PenEditor : ContainerEditor {
        private Controls.Design.PenDialog _dialog;
        protected override Type DialogPanelType {
            get { return typeof(Controls.Design.PenDialogPanel); }
        }
        protected override string DialogPanelTitle { get { return "Pen"; } }

        protected override Drareno.Controls.Design.DialogBase  GetDialog(object value) {
            // Created lazily and kept for later edits, so Result reads the same dialog that
            // GetDialog loaded.
            if (_dialog == null) {
                _dialog = new Drareno.Controls.Design.PenDialog();
            }
            _dialog.Pen = (System.Drawing.Pen)value;
            return _dialog;
        }
        protected override object Result {
            // Null if no dialog was ever created.
            get { return _dialog != null ? _dialog.Pen : null; }
        }
    }
    /// <summary>Automatic brush editor that shows a <see cref="Drareno.Controls.Design.BrushDialog"/>.</summary>
    public class BrushEditor : ContainerEditor {
        private Controls.Design.BrushDialog _dialog;
        protected override Type DialogPanelType {
            get { return typeof(Controls.Design.BrushDialogPanel); }
        }
        protected override string DialogPanelTitle { get { return "Brush"; } }

        protected override Drareno.Controls.Design.DialogBase  GetDialog(object value) {
            // Same lazy reuse as PenEditor; the value is cast to Brush before loading.
            if (_dialog == null)
                _dialog = new Drareno.Controls.Design.BrushDialog();
            _dialog.Brush = (System.Drawing.Brush)value;
            return _dialog;
        }
        protected override object Result {
            get { return _dialog != null ? _dialog.Brush : null; }
        }
    }
}
