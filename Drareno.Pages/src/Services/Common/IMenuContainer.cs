/*
 * Exposes the main menu and three context menus: toolbar, tab and open.
 */
using System.Windows.Forms;
using Drareno.Controls;

namespace Drareno.Services.Common
{
    public interface IMenuContainer
    {
        IconMainMenu MainMenu    { get; }
        ContextMenu  ToolBarMenu { get; }
        ContextMenu  TabMenu     { get; }
        ContextMenu  OpenMenu    { get; }
    }
}
