/*
 * Edits any plot through a property grid that changes the assigned Plot directly, so Apply has
 * nothing to copy and ContentValid always reports true.
 */
using Drareno.Plotting;
using System.Windows.Forms;

namespace Drareno.Controls.Design {
internal class GenericPlotEditor : PlotEditorBase {

  private PropertyGrid grid;

  public GenericPlotEditor() {
    grid = new PropertyGrid();
    grid.CommandsVisibleIfAvailable = true;
    grid.Dock = DockStyle.Fill;
    grid.HelpVisible = false;
    grid.LargeButtons = false;
    grid.ToolbarVisible = false;
    grid.Location = new System.Drawing.Point(144, 4);
    grid.Size = new System.Drawing.Size(348, 276);
    grid.TabIndex = 1;
    grid.LineColor = System.Drawing.SystemColors.ScrollBar;
    grid.ViewBackColor = System.Drawing.SystemColors.Window;
    grid.ViewForeColor = System.Drawing.SystemColors.WindowText;
    Controls.Add(grid);
  }

  public override Drareno.Plotting.Plot Plot {
    // The plot is not kept; only the grid holds it.
    set {grid.SelectedObject = value;}
  }

  public override bool ContentValid { 
    get {return true;}
  }

  public override void Apply() {}
}

}
