/*
 * Status bar of a LogView with five panels: info, buffer lines, status, filter or search, and log
 * file. The constructor seeds the view's resource dictionary with default texts and loads every
 * icon once. Setting LogStatus or LineCount, when the value changes, posts UpdateResourcesCore to
 * the control's thread, which redraws the status and buffer panels. The filter, log-file and
 * search setters write their panels directly on the calling thread. Every update is skipped while
 * the view is exiting.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Collections;
using Drareno.Controls;
using Drareno.Icons;

namespace Drareno.Logging {
/// <summary>
/// Status bar of a log view showing status, buffer fill, filter and log file.
/// </summary>
class LogStatusBar : BorderStatusBar {

  /// <summary>
  /// Buffer fill icons, in order of 0 to 100 percent in steps of 20; UpdateResourcesCore picks one
  /// by index.
  /// </summary>
  private static string[] ICONS = {
    "Buffer00.ico", "Buffer20.ico", "Buffer40.ico", "Buffer60.ico", "Buffer80.ico", "Buffer100.ico"
  };
  private Icon notifyWhite;
  private Icon greenDot;
  private Icon yellowDot;
  private Icon redDot;
  private Icon grayDot;
  private Icon whiteDot;
  private Icon[] bufferIcons;

  StatusBarPanel infoPanel;
  StatusBarPanel linesPanel;
  StatusBarPanel filePanel;
  StatusBarPanel filterPanel;
  StatusBarPanel activePanel;

  private LogView _view;
  private LStatus _logStatus;
  private int _lineCount;
  /// <summary>
  /// Posted by UpdateResources; Dispose sets it to null so no further updates are queued.
  /// </summary>
  private EmptyDelegate _updateResources;
  
  /// <summary>
  /// Constructs a statusBar for a logView.
  /// </summary>
  public LogStatusBar(LogView view) {
    _view = view;
    _updateResources = new EmptyDelegate(UpdateResourcesCore);
    _lineCount = 0;
    // These writes are unconditional, so each new status bar overwrites any texts already stored
    // under these keys in the view's dictionary.
    IDictionary rc = view.Resources;
    rc["Filter"] = "Filter";
    rc["No_Filter"] = "No Filter";
    rc["LogFile"] = "LogFile";
    rc["No_LogFile"] = "No LogFile";
    rc["Match"] = "found at Position";
    rc["No_Match"] = "not found";
    rc["Search"] = "Search:";
    // Status texts are keyed by the enum value's name, the same key UpdateResourcesCore builds
    // with ""+_logStatus.
    rc[""+LStatus.Online] = "Online";
    rc[""+LStatus.Paused] = "Paused";
    rc[""+LStatus.Offline] = "Offline";

    notifyWhite = IconLoader.LoadIcon("LogView.ico");
    grayDot = IconLoader.LoadIcon("GrayDot.ico");
    whiteDot = IconLoader.LoadIcon("WhiteDot.ico");
    redDot = IconLoader.LoadIcon("RedDot.ico");
    yellowDot = IconLoader.LoadIcon("YellowDot.ico");
    greenDot = IconLoader.LoadIcon("GreenDot.ico");
    bufferIcons = new Icon[ICONS.Length];
    for (int i = 0; i < ICONS.Length; i++)
      bufferIcons[i] = IconLoader.LoadIcon(ICONS[i]);

    this.infoPanel = new EmptyStatusBarPanel();
    this.linesPanel = new EmptyStatusBarPanel();
    this.filePanel = new EmptyStatusBarPanel();
    this.filterPanel = new EmptyStatusBarPanel();
    this.activePanel = new EmptyStatusBarPanel();
    ((ISupportInitialize)(this.infoPanel)).BeginInit();
    ((ISupportInitialize)(this.linesPanel)).BeginInit();
    ((ISupportInitialize)(this.filePanel)).BeginInit();
    ((ISupportInitialize)(this.filterPanel)).BeginInit();
    ((ISupportInitialize)(this.activePanel)).BeginInit();
    // 
    // statusBar
    // 
    this.Location = new System.Drawing.Point(0, 89);
    this.Name = "statusBar";
    // Left-to-right order: the status panel comes third although it was created last.
    this.Panels.AddRange(new StatusBarPanel[] {
        this.infoPanel,
        this.linesPanel,
        this.activePanel,
        this.filterPanel,
        this.filePanel});
    this.ShowPanels = true;
    this.Size = new System.Drawing.Size(832, 22);
    // 
    // infoPanel
    //
    this.infoPanel.AutoSize = StatusBarPanelAutoSize.Spring;
    this.infoPanel.Text = "Example Instruments";
    this.infoPanel.Width = 785;
    // 
    // linesPanel
    // 
    this.linesPanel.AutoSize = StatusBarPanelAutoSize.Contents;
    this.linesPanel.Width = 32;
    // The text before the first colon is kept as the label; UpdateResourcesCore appends ":
    // count/max" after it.
    this.linesPanel.Text = "Buffer:";
    this.linesPanel.Icon = grayDot;
    // 
    // filePanel
    // 
    this.filePanel.AutoSize = StatusBarPanelAutoSize.Contents;
    this.filePanel.Width = 32;
    // 
    // filterPanel
    // 
    this.filterPanel.AutoSize = StatusBarPanelAutoSize.Contents;
    this.filterPanel.Width = 32;
    // 
    // activePanel
    // 
    this.activePanel.AutoSize = StatusBarPanelAutoSize.Contents;
    this.activePanel.Text = "Status:";
    this.activePanel.Width = 32;
    this.activePanel.Icon = grayDot;
    ((ISupportInitialize)(this.infoPanel)).EndInit();
    ((ISupportInitialize)(this.linesPanel)).EndInit();
    ((ISupportInitialize)(this.filePanel)).EndInit();
    ((ISupportInitialize)(this.filterPanel)).EndInit();
    ((ISupportInitialize)(this.activePanel)).EndInit();
  }

  protected override void Dispose(bool disposing) {
    base.Dispose(disposing);
    // Clearing the delegate after disposal makes UpdateResources stop posting.
    _updateResources = null;
  }

  internal Icon NotifyIcon {
    get { return notifyWhite; }
  }

  internal LStatus LogStatus {
    set {
      // Only a real change posts an update, so repeated equal values cost nothing.
      if (_logStatus != value) {
        _logStatus = value;
        this.UpdateResources();
      }
    }
  }

  internal int LineCount {
    set {
      if (_lineCount != value) {
        _lineCount = value;
        this.UpdateResources();
      }
    }
  }

  /// <summary>
  /// Only posts through BeginInvoke, so it can be called from other threads; nothing is posted
  /// before the handle exists.
  /// </summary>
  internal void UpdateResources() {
    if (!_view.Exiting && this.IsHandleCreated && _updateResources != null)
      this.BeginInvoke(_updateResources);
  }

  private void UpdateResourcesCore() {
    if (!_view.Exiting) {
      // update status:
      int p = activePanel.Text.IndexOf(':');
      // For example, "Status: Online" yields the label "Status", and the panel becomes "Status:
      // Paused"; text without a colon is used whole as the label.
      string txt = (p >= 0) ? activePanel.Text.Substring(0, p) : activePanel.Text;
      activePanel.Text = txt + ": " + _view.Resources[""+_logStatus];
      // Green for Online, red for Paused, gray for every other status.
      activePanel.Icon = (_logStatus == LStatus.Online) ? greenDot :
        ((_logStatus == LStatus.Paused) ? redDot : grayDot);

      // log lines:
      int max = _view.MaxLines;
      p = linesPanel.Text.IndexOf(':');
      txt = (p >= 0) ? linesPanel.Text.Substring(0, p) : linesPanel.Text;
      // For example, 250 lines with MaxLines 1000 gives "Buffer: 250/1000".
      linesPanel.Text = txt + ": " + _lineCount + "/"+max;

      // calculate buffer icon:
      int i = ((100 * _lineCount / max) + 5) / 20;
      // Caps the index when the count exceeds the maximum, for example 1200 of 1000 gives 6, which
      // becomes 5.
      i = Math.Min(i, bufferIcons.Length - 1);
      linesPanel.Icon = bufferIcons[i];
    }
  }

  internal void SetFilterStatus(bool status, string filter) {
    if (!_view.Exiting)
      if (status) {
        filterPanel.Icon = whiteDot;
        // A filter of 75 characters is shown as its first 60 followed by "...".
        if (filter.Length > 60)
          filter = filter.Substring(0, 60) + "...";
        filterPanel.Text = _view.Resources["Filter"].ToString() + ": " + filter;
      } else {
        filterPanel.Icon = grayDot;
        filterPanel.Text = _view.Resources["No_Filter"].ToString();
      }
  }

  internal void SetLogFileStatus(bool status, string logFile) {
    if (!_view.Exiting)
      if (status) {
        filePanel.Icon = whiteDot;
        filePanel.Text = _view.Resources["LogFile"].ToString() + ": " + logFile;
      } else {
        filePanel.Icon = grayDot;
        filePanel.Text = _view.Resources["No_LogFile"].ToString();
      }
  }

  /// <summary>
  /// Search results share the filter panel and replace its text until SetFilterStatus is called
  /// again. An X of int.MinValue shows only the pattern with a gray icon; positive X and Y report a
  /// match; any other position reports no match.
  /// </summary>
  internal void SetSearchStatus(string pattern, Point xy) {
    if (!_view.Exiting) {
      filterPanel.Text = _view.Resources["Search"] + " \"" + pattern + "\"";
      if (xy.X == int.MinValue)
        filterPanel.Icon = grayDot;
      else if (xy.X > 0 && xy.Y > 0) {
        filterPanel.Icon = whiteDot;
        // The position is written as (Y,X), so xy = (12, 5) appears as "(5,12)".
        filterPanel.Text = filterPanel.Text + " " + _view.Resources["Match"] + " (" + xy.Y + "," + xy.X + ")";
      } else {
        filterPanel.Icon = grayDot;
        filterPanel.Text = filterPanel.Text + " " + _view.Resources["No_Match"];
      }
    }
  }

}

}
