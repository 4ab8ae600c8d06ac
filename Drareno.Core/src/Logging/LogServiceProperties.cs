/*
 * Extends the view window settings with logging options: line limits, retry count, which levels
 * and details to record, file and console output, and toolbar layout.
 */
using System.Collections;
using Drareno.Services;
using Drareno.Xml;
using System.Windows.Forms;
using Drareno.Applic;

namespace Drareno.Logging
{
  /// <summary>
  /// Summary description for LogServiceProperties.
  /// </summary>
  internal class LogServiceProperties : ViewProperties
  {
    public int MaxLines = 1000;
    public int MinLines = 500;
    public int MaxRetries = 10;
    public bool LogErrors = true;
    public bool LogWarnings = true;
    public bool LogInfo = true;
    public bool LogDebug = true;
    public bool LogStackTrace = true;
    public bool LogTimeStamp = false;
    public bool LogContext = false;
    public bool LogAssembly = false;
    public bool LogNamespace = false;
    public string LogFile = "LogFile.log";
    public bool LogToFile = true;
    public bool LogToConsole = false;
    public bool ClearFile = true;
    /// <summary>
    /// Starts as an empty array, not null.
    /// </summary>
    public int[] ToolBarStatus = new int[0];
    public DockStyle ToolBarDock = DockStyle.Top;
    public ArrayList ViewData = new ArrayList();


    /// <summary>
    /// Each new settings object begins with two standard views, a file view and an online list
    /// view.
    /// </summary>
    public LogServiceProperties() : base()
    {
      // set up some standard views
      ViewData.Add (new FileViewData());
      // Passing null keeps this list view's Filters null, the same as its parameterless default.
      ViewData.Add (new ListViewData ("List View", LStatus.Online, null));
    }
  }
}
