/*
 * Static helpers that report whether Shift, Alt or Ctrl is held when called, read from
 * Control.ModifierKeys rather than from an event; the private constructor blocks instances.
 */
using System.Windows.Forms;

namespace Drareno.PageDesign.View
{
   internal class KeysUtil
   {
      public static bool ShiftPressed
      {
         get { return (Control.ModifierKeys & Keys.Shift) == Keys.Shift; }
      }

      public static bool AltPressed
      {
         get { return (Control.ModifierKeys & Keys.Alt) == Keys.Alt; }
      }

      public static bool CtrlPressed
      {
         get { return (Control.ModifierKeys & Keys.Control) == Keys.Control; }
      }

      private KeysUtil()
      { 
      }
   }
}
