/*
 * Builds a docked, bordered panel holding a tab control with a diagram page and a file page, both
 * created for the same main view, and exposes them as IFileExplorer and IDiagramViewer. Layout is
 * suspended on all four controls while they are configured, then resumed.
 */
using System.Windows.Forms;
using System.Drawing;

namespace Drareno.PageDesign.View
{
   using Drareno.PageDesign.Services;


   internal class ExplorerPanel : Panel
   {
      private FileViewPage tabFiles;
      private DiagramViewPage tabDiagram;


      internal ExplorerPanel(DsgMainView view)
      {
         TabControl tabExplorer = new TabControl();
         tabFiles = new FileViewPage(view);
         tabDiagram = new DiagramViewPage(view);

         tabExplorer.SuspendLayout();
         tabFiles.SuspendLayout();
         tabDiagram.SuspendLayout();
         SuspendLayout();

         tabExplorer.Dock = DockStyle.Fill;
         tabExplorer.Name = "tabExplorer";
         tabExplorer.SelectedIndex = 0;
         // The diagram page is added first, so it takes index 0.
         tabExplorer.Controls.Add(tabDiagram);
         tabExplorer.Controls.Add(tabFiles);

         BackColor = SystemColors.Control;
         BorderStyle = BorderStyle.Fixed3D;
         Dock = DockStyle.Fill;
         DockPadding.All = 2;
         Name = "ExplorerPanel";
         Controls.Add(tabExplorer);

         tabExplorer.ResumeLayout(false);
         tabDiagram.ResumeLayout(false);
         tabFiles.ResumeLayout(false);
         ResumeLayout(false);
      }


      internal IFileExplorer FileExplorer
      {
         get { return tabFiles; }
      }

      internal IDiagramViewer DiagramViewer
      {
         get { return tabDiagram; }
      }
   }
}
