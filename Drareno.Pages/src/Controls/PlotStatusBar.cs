/*
 * Shows the state of a plot view in a WinForms status bar and keeps the panel texts up to date.
 * The constructor builds every panel but adds only some to the bar, depending on the print and
 * rotate flags. The write-only setters then replace the part of a panel's text after its label,
 * using GetPrefix to keep everything up to the colon. Setting Subject reads scale, rotation, grid
 * and name from one IPlotStatusBarSubject in a single step, or restores the startup texts when it
 * gets null. Most updates are skipped while the ServiceView reports Exiting, and Busy and
 * PerformTask go straight to the busy panel.
 */
using System;
using System.Threading;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Drareno.Applic;
using Drareno.Controls;
using Drareno.Drawing;
using Drareno.Icons;
using Drareno.Util;

namespace Drareno.Controls
{
    /// <summary>
    /// Plott status bar
    /// </summary>
    public class PlotStatusBar : BorderStatusBar
    {
        private static Icon _onIcon;
        private static Icon _offIcon;
        private static Icon _angleIcon;

        private ServiceView _view;
        private StatusBarPanel infoPanel;
        private StatusBarPanel printPanel;
        private StatusBarPanel gridPanel;
        private StatusBarPanel scalePanel;
        private StatusBarPanel rotPanel;
        private StatusBarPanel xPanel;
        private StatusBarPanel yPanel;
        private ApplicationBusyPanel busyPanel;

        /// <summary>
        /// The icons are static, so the three files are loaded once for the type and shared by
        /// every instance of the status bar.
        /// </summary>
        static PlotStatusBar()
        {
            _onIcon = IconLoader.LoadIcon("DblOn.ico");
            _offIcon = IconLoader.LoadIcon("DblOff.ico");
            _angleIcon = IconLoader.LoadIcon("Angle.ico");
        }

        public PlotStatusBar(ServiceView view, bool print, bool rotate)
        {
            _view = view;

            // All seven plain panels are built whatever the flags say, so the setters below always
            // have a panel to write to, even when print or rotate keeps that panel off the bar.
            infoPanel = new EmptyStatusBarPanel();
            printPanel = new EmptyStatusBarPanel();
            gridPanel = new EmptyStatusBarPanel();
            scalePanel = new EmptyStatusBarPanel();
            rotPanel = new EmptyStatusBarPanel();
            xPanel = new EmptyStatusBarPanel();
            yPanel = new EmptyStatusBarPanel();
            busyPanel = new ApplicationBusyPanel(this);
            ((System.ComponentModel.ISupportInitialize)(this.infoPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.printPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.scalePanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.yPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rotPanel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.busyPanel)).BeginInit();
            // The BeginInit calls above and SuspendLayout here bracket the setup together with the
            // EndInit calls and ResumeLayout(false) at the end, once every panel has been
            // configured and added.
            this.SuspendLayout();
            // 
            // infoPanel
            // 
            this.infoPanel.Text = " Sample Instruments";
            // Spring panels share the width left over by the Contents panels, which size
            // themselves to their text.
            this.infoPanel.AutoSize = StatusBarPanelAutoSize.Spring;
            this.infoPanel.Width = 398;
            this.infoPanel.ToolTipText = "Info on Current Page";
            // 
            // printPanel
            // 
            this.printPanel.Text = " Printer: ";
            this.printPanel.AutoSize = StatusBarPanelAutoSize.Spring;
            this.printPanel.Width = 100;
            this.printPanel.ToolTipText = "Selected Printer";
            // 
            // gridPanel
            // 
            this.gridPanel.Text = " Grid: -";
            this.gridPanel.AutoSize = StatusBarPanelAutoSize.Contents;
            this.gridPanel.Width = 96;
            this.gridPanel.ToolTipText = "Grid Size and Unit";
            // 
            // scalePanel
            // 
            this.scalePanel.Text = " Scale: 100%";
            this.scalePanel.AutoSize = StatusBarPanelAutoSize.Contents;
            this.scalePanel.Width = 96;
            this.scalePanel.ToolTipText = "Scale Factor";
            // 
            // xPanel
            // 
            this.xPanel.Text = " X: 0.00";
            this.xPanel.Alignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.xPanel.AutoSize = StatusBarPanelAutoSize.Contents;
            this.xPanel.Width = 30;
            this.xPanel.ToolTipText = "X Position";
            // 
            // yPanel
            // 
            this.yPanel.Text = " Y: 0.00";
            this.yPanel.Alignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.yPanel.AutoSize = StatusBarPanelAutoSize.Contents;
            this.yPanel.Width = 30;
            this.yPanel.ToolTipText = "Y Position";
            // 
            // rotPanel
            // 
            this.rotPanel.Text = "0°";
            this.rotPanel.Alignment = System.Windows.Forms.HorizontalAlignment.Right;
            this.rotPanel.AutoSize = StatusBarPanelAutoSize.Contents;
            this.rotPanel.Width = 30;
            this.rotPanel.ToolTipText = "Rotation Angle";
            this.rotPanel.Icon = _angleIcon;
            // 
            // busyPanel
            // 
            this.busyPanel.ToolTipText = "Busy";
            // 
            // statusBar
            // 
            this.Location = new System.Drawing.Point(0, 681);
            this.Name = "statusBar";
            // 
            this.Panels.Add(infoPanel);
            // Exactly one of the printer and grid panels is shown, so the bar reads info, printer
            // or grid, scale, X, Y, rotation when rotate is set, and busy.
            if (print)
            {
                this.Panels.Add(printPanel);
            }
            else
            {
                this.Panels.Add(gridPanel);
            }
            this.Panels.Add(scalePanel);
            this.Panels.Add(xPanel);
            this.Panels.Add(yPanel);
            if (rotate)
            {
                this.Panels.Add(rotPanel);
            }
            this.Panels.Add(busyPanel);
            this.ShowPanels = true;
            this.Size = new System.Drawing.Size(592, 22);
            ((System.ComponentModel.ISupportInitialize)(this.infoPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.printPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.scalePanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.yPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rotPanel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.busyPanel)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Keeps the label up to the colon and replaces the rest: " Printer: " gives the prefix "
        /// Printer: ", so the value "Plotter 2" shows " Printer: Plotter 2".
        /// </summary>
        public string PrinterName
        {
            set
            {
                if (!_view.Exiting)
                {
                    printPanel.Text = GetPrefix(printPanel.Text) + value;

                }
            }
        }

        /// <summary>
        /// Math.Round rounds to even by default, so 2.5 shows as "2°" and 3.5 as "4°". In the "0°"
        /// format the degree sign is a literal after the number, and the rotation panel has no
        /// colon label to keep.
        /// </summary>
        public double Rotation
        {
            set
            {
                if (!_view.Exiting)
                {
                    int ival = (int)System.Math.Round(value);
                    rotPanel.Text = ival.ToString("0°");
                }
            }
        }

        /// <summary>
        /// The value is a factor, so it is multiplied by 100. Below 100% one decimal is asked of
        /// Strings.Format and otherwise none: 0.755 becomes 75.5 with one decimal, 1.5 becomes 150
        /// with none, and "%" is appended after the kept " Scale:" label.
        /// </summary>
        public double ScaleFactor
        {
            set
            {
                if (!_view.Exiting)
                {
                    double val = 100.0 * value;
                    int decimals = ((val >= 100.0) ? 0 : 1);
                    string s = Strings.Format(val, decimals);
                    scalePanel.Text = GetPrefix(scalePanel.Text) + s + "%";
                }
            }
        }

        /// <summary>
        /// Null shows " Grid: -", the same text as at startup; any other value shows whatever
        /// GridInfo.ToString returns.
        /// </summary>
        public GridInfo GridInfo
        {
            set
            {
                if (!_view.Exiting)
                {
                    if (value == null)
                    {
                        gridPanel.Text = GetPrefix(gridPanel.Text) + "-";
                    }
                    else
                    {
                        gridPanel.Text = GetPrefix(gridPanel.Text) + value.ToString();
                    }
                }
            }
        }

        /// <summary>
        /// An auto-scaled subject shows "Auto" instead of a percentage. Rotation and GridInfo are
        /// routed through their own setters, so they get the same rounding and null handling, and
        /// the subject name gets the same leading space as the startup text.
        /// </summary>
        public IPlotStatusBarSubject Subject
        {
            set
            {
                if (!_view.Exiting && (value != null))
                {
                    if (!value.AutoScale)
                    {
                        this.ScaleFactor = value.ScaleFactor;
                    }
                    else
                    {
                        scalePanel.Text = GetPrefix(scalePanel.Text) + "Auto";
                    }
                    this.Rotation = value.Rotation;
                    this.GridInfo = value.GridInfo;
                    infoPanel.Text = " " + value.SubjectName;
                }
                else
                {
                    // Reached for a null subject and also while exiting. ScaleFactor 1.0 gives "
                    // Scale: 100%", and UpdateMousePos(0, 0, false) gives " X: 0.00" and " Y:
                    // 0.00", which match the constructor's texts. The delegated setters check
                    // Exiting again themselves.
                    ScaleFactor = 1.0;
                    Rotation = 0.0;
                    gridPanel.Text = GetPrefix(gridPanel.Text) + "-";
                    infoPanel.Text = " Sample Instruments";
                    UpdateMousePos(0, 0, false);
                }
            }
        }

        /// <summary>
        /// Forwards straight to the busy panel with no Exiting check.
        /// </summary>
        public bool Busy
        {
            get
            {
                return busyPanel.Busy;
            }
            set
            {
                busyPanel.Busy = value;
            }
        }

        /// <summary>
        /// Hands the task to the busy panel unchanged; how and when it runs is decided by
        /// ApplicationBusyPanel.
        /// </summary>
        public void PerformTask(ThreadStart task)
        {
            busyPanel.PerformTask(task);
        }

        /// <summary>
        /// The X and Y texts are rebuilt in full rather than through GetPrefix, and blocking
        /// changes only their first character.
        /// </summary>
        public void UpdateMousePos(double x, double y, bool blocking)
        {
            if (!_view.Exiting)
            {
                xPanel.Text = FormatXy(x, 'X', blocking);
                yPanel.Text = FormatXy(y, 'Y', blocking);
            }
        }

        /// <summary>
        /// The invariant culture keeps a dot as the decimal separator in every locale: 3.14159 on X
        /// gives " X: 3.14", or "ΔX: 3.14" when blocking. The Δ takes the place of the leading
        /// space.
        /// </summary>
        private string FormatXy(double val, char axis, bool blocking)
        {
            string prefix = (blocking ? "Δ" : " ");
            return prefix + axis + ": " + val.ToString("0.00", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// " Grid: 5 mm" has its colon at index 5, so Substring(0, 6) plus a space gives " Grid: ".
        /// Text without a colon makes IndexOf return -1 and leaves just " ".
        /// </summary>
        private string GetPrefix(string s)
        {
            return s.Substring(0, s.IndexOf(':') + 1) + " ";
        }
    }
}
