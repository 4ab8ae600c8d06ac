/*
 * Abstract base holding a view window's saved settings: window state, a 360x480 client size,
 * location, system-color foreground and background, the default control font, and an empty
 * language string.
 */
using System.Drawing;
using Drareno.Services;
using Drareno.Xml;
using System.Windows.Forms;

namespace Drareno.Applic
{
  /// <summary>
  /// Summary description for ViewProperties.
  /// </summary>
  public abstract class ViewProperties : ServiceProperties
  {
    public FormWindowState State = FormWindowState.Normal;
    public Size ClientSize = new Size (360, 480);
    public Point Location = new Point();
    public Color ForeColor = SystemColors.ControlText;
    public Color BackColor = SystemColors.ControlLightLight;
    public Font Font = Control.DefaultFont;
    public string Language = "";

    public ViewProperties()
    {
    }
  }
}
