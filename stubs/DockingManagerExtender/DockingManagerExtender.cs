// Stand-in for DockingManagerExtender, the designer wrapper around the Crownwood Magic Library docking manager.
// Small working replacement: a control whose docking is enabled is docked with the given style inside the
// container, and HideAllContents/ShowAllContents hide and show those controls. Only the members Gear calls.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Crownwood.Magic.Common
{
    public enum VisualStyle
    {
        Plain,
    }
}

namespace DockingManagerExtender
{
    public class DockingManagerExtender : Component
    {
        private readonly Dictionary<Control, bool> enabled = new Dictionary<Control, bool>();
        private readonly Dictionary<Control, DockStyle> styles = new Dictionary<Control, DockStyle>();

        public DockingManagerExtender(IContainer container)
        {
            if (container != null)
                container.Add(this);
            DockingManager = new DockingManager(this);
        }

        public bool AutomaticStatePersistence { get; set; }
        public ContainerControl ContainerControl { get; set; }
        public Control InnerControl { get; set; }
        public Control OuterControl { get; set; }
        public bool PlainTabBorder { get; set; }
        public Crownwood.Magic.Common.VisualStyle VisualStyle { get; set; }
        public DockingManager DockingManager { get; private set; }

        internal IEnumerable<Control> Contents
        {
            get
            {
                foreach (KeyValuePair<Control, bool> pair in enabled)
                    if (pair.Value)
                        yield return pair.Key;
            }
        }

        public void SetADockingEnable(Control control, bool enable)
        {
            enabled[control] = enable;
            Dock(control);
        }

        public void SetDockingStyle(Control control, DockStyle style)
        {
            styles[control] = style;
            Dock(control);
        }

        /// <summary>
        /// These setters ignore their arguments in this stub. In the library they set the close
        /// button, close-on-hide, titles, icon and tabbed mode of the docked content, so none of
        /// those settings show here.
        /// </summary>
        public void SetCloseButton(Control control, bool value) { }
        public void SetCloseOnHide(Control control, bool value) { }
        public void SetFullTitle(Control control, string title) { }
        public void SetTitle(Control control, string title) { }
        public void SetIcon(Control control, Icon icon) { }
        public void SetTabbedMode(Control control, bool value) { }

        private void Dock(Control control)
        {
            bool enable;
            DockStyle style;
            if (enabled.TryGetValue(control, out enable) && enable && styles.TryGetValue(control, out style))
                control.Dock = style;
        }
    }

    public class DockingManager
    {
        private readonly DockingManagerExtender owner;

        internal DockingManager(DockingManagerExtender owner) { this.owner = owner; }

        public void HideAllContents()
        {
            foreach (Control control in owner.Contents)
                control.Visible = false;
        }

        public void ShowAllContents()
        {
            foreach (Control control in owner.Contents)
                control.Visible = true;
        }
    }
}
