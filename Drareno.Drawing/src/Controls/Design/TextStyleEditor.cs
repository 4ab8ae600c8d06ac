/*
 * Edits a TextStyle flags value as a set of check boxes, one per enum member other than None and
 * All, each tagged with its flag. Init creates the boxes and returns the final position, and Value
 * maps between the flags and the boxes' checked states.
 */
namespace Drareno.Controls.Design
{
	#region using

	using Drareno.Drawing;
	using System.Windows.Forms;

	#endregion

	public class TextStyleEditor : FlagsEditor
	{
	   #region TextStyleEditor ctor
		public TextStyleEditor ()
		{
		}
	   #endregion

     #region Value, Init
     protected override object Value
     {
        set
        {
           TextStyle val = (TextStyle) value;
           foreach (CheckBox cb in CheckBoxes)
           {
              TextStyle ts = (TextStyle) cb.Tag;
              // A box is checked only when all bits of its flag are set, so a multi-bit flag stays
              // unchecked when only some of its bits are present.
              cb.Checked = (val & ts) == ts;
           }
        }
        get
        {
           TextStyle val = TextStyle.None;
           foreach (CheckBox cb in CheckBoxes)
           {
              TextStyle ts = (TextStyle) cb.Tag;
              // ORs together the flags of the checked boxes; with none checked the result is None.
              if (cb.Checked)
                 val |= ts;
           }
           return val;
        }
     }

     protected override int Init ()
     {
        int pos = 0;
        foreach (TextStyle ts in System.Enum.GetValues(typeof (TextStyle)))
        {
           if (ts != TextStyle.None && ts != TextStyle.All)
              InsertCheckBox (ts, ref pos);
        }
        return pos;
     }
     #endregion
	}
}
