// Stand-in for NJFLib.Controls.CollapsibleSplitter, a splitter that hides and shows the control next to it.
// Small working replacement: a click on the splitter collapses or expands ControlToHide (no animation drawn).
using System;
using System.Windows.Forms;

namespace NJFLib.Controls
{
    public enum VisualStyles
    {
        Mozilla,
    }

    public class CollapsibleSplitter : Splitter
    {
        public int AnimationDelay { get; set; }
        public int AnimationStep { get; set; }
        public Border3DStyle BorderStyle3D { get; set; }
        public Control ControlToHide { get; set; }
        public bool ExpandParentForm { get; set; }
        public bool UseAnimations { get; set; }
        public VisualStyles VisualStyle { get; set; }

        /// <summary>Collapses or expands ControlToHide.</summary>
        private void ToggleState()
        {
            if (ControlToHide != null)
                ControlToHide.Visible = !ControlToHide.Visible;
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            ToggleState();
        }
    }
}
