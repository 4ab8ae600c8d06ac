using System;
using System.Windows.Forms;

namespace Drareno.Controls.Design {
    /// <summary>
    /// Base class of ComboBoxes for enum values, e.g. XXXCombo.
    /// Note that the ContainedType is evaluated in the constructor.
    /// The subclass must be able to return the ContainedType before its own initialization.
    /// </summary>
    public abstract class EnumCombo : TextComboBox {

        /// <summary>
        /// Describes the type of enum.
        /// </summary>
        abstract protected Type ContainedType { get; }

        /// <summary>
        /// Constructor
        /// </summary>
        public EnumCombo() {
            // DropDownList prevents free text, so SelectedItem is always one of the listed enum
            // values or null.
            DropDownStyle = ComboBoxStyle.DropDownList;
            // This runs from the base constructor before the subclass's fields are set, which is
            // why ContainedType must not depend on subclass state.
            foreach (Object o in Enum.GetValues(ContainedType)) {
                string s = o.ToString();
                // Enum names starting with an underscore are kept out of the list. An empty name
                // would throw here.
                if (s[0] != '_') {
                    Items.Add(o);
                }
            }
        }
    }
}
