using System;
using System.Drawing;
using System.Windows.Forms;
using Drareno.Icons;

namespace Drareno.Logging
{
	/// <summary>
	/// This class implements the log view displaying the log data in a
	/// list view control.
	/// </summary>
	internal class LogListView : ListView
	{
    // the columns of the list view.
    private ColumnHeader colIcon;
    private ColumnHeader colTime;
    private ColumnHeader colContext;
    private ColumnHeader colAssembly;
    private ColumnHeader colNamespace;
    private ColumnHeader colSource;
    private ColumnHeader colMsg;

		/// <summary>
		/// The constructor
		/// </summary>
		public LogListView() {
      // setup image list
      string[] names = { "Error.ico", "Warning.ico", "Info.ico", "Debug.ico" };
      // The blank bitmap below is added after these icons, so its index comes after theirs and
      // moves whenever this list changes.
      ImageList iconsL = IconLoader.LoadImages(names);
      // add an empty image, so we can selectively clear icons
      iconsL.Images.Add(new Bitmap(16, 16));

      // setup columns
      this.colIcon = new ColumnHeader();
      this.colTime = new ColumnHeader();
      this.colContext = new ColumnHeader();
      this.colAssembly = new ColumnHeader();
      this.colNamespace = new ColumnHeader();
      this.colSource = new ColumnHeader();
      this.colMsg = new ColumnHeader();

      // setup control
      this.Dock = DockStyle.Fill;
      this.Name = "listView";

      // setup list view properties
      View = View.Details;
      SmallImageList = iconsL;
      FullRowSelect = true;

      // colIcon
      this.colIcon.Text = "Type";
      this.colIcon.TextAlign = HorizontalAlignment.Center;
      Columns.Add(this.colIcon);
      colIcon.Width = 80;

      // colTime
      colTime.Text = "Time Stamp";
      colTime.TextAlign = HorizontalAlignment.Left;
      Columns.Add(this.colTime);
      colTime.Width = 200;

      // colContext
      colContext.Text = "Thread";
      colContext.TextAlign = HorizontalAlignment.Left;
      Columns.Add(this.colContext);
      colContext.Width = 200;

      // colAssembly
      colAssembly.Text = "Assembly";
      colAssembly.TextAlign = HorizontalAlignment.Left;
      Columns.Add(this.colAssembly);
      colAssembly.Width = 200;

      // colNamespace
      colNamespace.Text = "Namespace";
      colNamespace.TextAlign = HorizontalAlignment.Left;
      Columns.Add(this.colNamespace);
      colNamespace.Width = 200;

      // colSource
      colSource.Text = "Source";
      colSource.TextAlign = HorizontalAlignment.Left;
      Columns.Add(this.colSource);
      colSource.Width = 320;

      // colMsg
      colMsg.Text = "Message";
      colMsg.TextAlign = HorizontalAlignment.Left;
      Columns.Add(this.colMsg);
      // A width of -2 sizes the column to its header, and on the last column it fills the
      // remaining width of the list.
      colMsg.Width = -2;
		}

    /// <summary>
    /// Updated the widths of all column headers
    /// </summary>
    /// <param name="menu"></param>
    internal void UpdateSize(LogMenu menu) {

      // A width of -1 sizes a column to its longest item, which needs items to measure. With no
      // items, shown columns keep their widths and only hidden ones collapse to 0.
      if (Items.Count > 0) {
        colIcon.Width = -1;
        colTime.Width = menu.LogTimeStamp ? -1 : 0;
        colContext.Width = menu.LogContext ? -1 : 0;
        colAssembly.Width = menu.LogAssembly ? -1 : 0;
        colNamespace.Width = menu.LogNamespace ? -1 : 0;
        colSource.Width = -1;
      }
      else {
        if (!menu.LogTimeStamp)
          colTime.Width = 0;
        if (!menu.LogContext)
          colContext.Width = 0;
        if (!menu.LogAssembly)
          colAssembly.Width = 0;
        if (!menu.LogNamespace)
          colNamespace.Width = 0;
      }
      // The message column is sized last, so it takes whatever width the other columns leave.
      colMsg.Width = -2;
    }
  }
}
