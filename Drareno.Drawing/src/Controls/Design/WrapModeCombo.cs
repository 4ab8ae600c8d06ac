using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Drareno.Controls.Design {
    /// <summary>
    /// For editing WrapMode
    /// </summary>
    public class WrapModeCombo : EnumCombo
    {
        protected override Type ContainedType { get { return typeof( WrapMode ); } }
    
        /// <summary>
        /// Constructor
        /// </summary>
        public WrapModeCombo() {}
        
        /// <summary>
        /// Item property
        /// </summary>
        public WrapMode WrapMode {
            // The cast throws when nothing is selected, because a null SelectedItem cannot be
            // unboxed to WrapMode.
            get { return (WrapMode)( SelectedItem ); }
            // Assigning a value that is not in Items leaves the selection unchanged.
            set { SelectedItem = value; }
        }
    }
}
