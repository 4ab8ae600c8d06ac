using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Drareno.Collections.Design
{
    /// <summary>
    /// SliderEditor is a UITypeEditor that edits positive, floating point values
    /// with a slider bar inside the PropertyGrid.  Use it by attaching the 
    /// following attribute to your class, above the declaration of
    /// a property field:
    ///
    /// [Editor(typeof(SliderEditor), typeof(UITypeEditor))]
    /// </summary>
    public class SliderEditor : System.Drawing.Design.UITypeEditor
    {

        /// <summary>
        /// One panel and track bar are built per editor instance and reused for every drop-down it
        /// shows.
        /// </summary>
        public SliderEditor()
        {
            _panel = new Panel();
            _label = new Label();
            _tracker = new TrackBar();

            _panel.Size = new Size(160, 32);
            _panel.Controls.Add(_tracker);
            _panel.Controls.Add(_label);

            _label.Size = new Size(28, 24);
            _label.Font = new Font("System", 8, FontStyle.Bold);
            _label.TextAlign = ContentAlignment.MiddleRight;
            _label.Dock = DockStyle.Left;
            _label.Text = "0";

            _tracker.Dock = DockStyle.Fill;
            _tracker.Maximum = 100;
            _tracker.Minimum = 0;
            _tracker.TickFrequency = 5;
            _tracker.ValueChanged += new EventHandler(OnValueChanged);
        }
        /// <summary>
        /// Returns false indicating that no value is painted in the PropertyGrid.
        /// </summary>
        public override bool GetPaintValueSupported(ITypeDescriptorContext context)
        {
            return false;
        }

        /// <summary>
        /// Overridden to return UITypeEditorEditStyle.DropDown.  That will
        /// cause the Editor to show the little drop-down button in PropertyGrids.
        /// </summary>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }

        /// <summary>
        /// Overridden to show the drop-down slider.  Whatever it returns 
        /// is stuck into the
        /// property using the associated PropertyDescriptor.
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            _context = context;
            // The incoming value must unbox as float; it is clamped to the track bar range 0..100,
            // so 142.7 shows as 100 and 3.9 as 3.
            _tracker.Value = (int)Math.Min(Math.Max((float)value, 0), 100);

            // A null context seems to mean that we shouldn't use a drop-down.  Anyway we
            // need the context to talk to the property grid and update its content.
            if(context != null && context.Instance != null && provider != null)
            {

                // gets a service for showing a drop-down slider
                IWindowsFormsEditorService editorService = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
                // DropDownControl blocks until the drop-down closes, so the value returned below
                // is the final slider position.
                if(editorService != null)
                    editorService.DropDownControl(_panel);

            }
            // Always return the value that the slider has.  This is what
            // will actually be put into the field that we're editing
            return (float)_tracker.Value;

        }
        /// <summary>
        /// Pushes each slider move straight into the property, so the grid updates while dragging,
        /// not only on close.
        /// </summary>
        private void OnValueChanged(object source, EventArgs args)
        {
            _label.Text = _tracker.Value.ToString();

            // Tell the property grid that we are editing something.
            if(_context != null)
            {

                // Get the PropertyDescriptor that was assigned to us earlier.
                // The PropertyDescriptor "lets us get our hooks back into
                // the property grid" so that we can tell the property grid
                // about our new slider value.
                PropertyDescriptor descriptor = _context.PropertyDescriptor;

                // Call this to tell the property grid about our new slider value.
                if(_context.Instance != null)
                    descriptor.SetValue(_context.Instance, _tracker.Value);

            }
        }
        #region
        private Panel _panel;
        private Label _label;
        private TrackBar _tracker;
        private ITypeDescriptorContext _context;
        #endregion

    }
}
