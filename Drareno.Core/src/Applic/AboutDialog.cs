/*
 * Builds a fixed-layout information window about the assembly that defines the main view's type.
 * It shows the file name, location, a shortened version, the build date taken from the file's last
 * write time, the runtime version and one row per referenced assembly. The constructor lays out
 * every control and ends by calling UpdateResources, which relabels the first column from the
 * string table that callers can edit through Resources. Closing never disposes the window but only
 * hides it, so one instance can be shown repeatedly, and each time it becomes visible the columns
 * are refit to their contents.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Reflection;
using System.IO;
using System.Windows.Forms;
using Drareno.Serial;
using Drareno.Icons;
using Drareno.Controls;

namespace Drareno.Applic
 {
  /// <summary>
  /// AboutDialog information dialog
  /// </summary>
  internal class AboutDialog: System.Windows.Forms.Form, IResourceContainer
   {
    private ListView                     propertyView  ;
    private ShadowLabel                  titleLabel    ;
    private Label                        copyrightLabel;
    private ColumnHeader                 leftHeader    ;
    private ColumnHeader                 rightHeader   ;

    /// <summary>
    /// Label texts keyed by name; UpdateResources fills in defaults only while this table is empty.
    /// </summary>
    private SortedList                    _resources;
    /// <summary>
    /// Used to format the build date so the text does not depend on the user's locale settings.
    /// </summary>
    private System.Globalization.CultureInfo INV = System.Globalization.CultureInfo.InvariantCulture;

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="view">Main ServiceView</param>
    internal AboutDialog(ServiceView view)
     {
      _resources = new SortedList();
      Font titleFont     = new Font(Font.FontFamily,Font.Size + 6,FontStyle.Bold);
      Font copyrightFont = new Font(Font.FontFamily,Font.Size,FontStyle.Bold);
      // Everything shown describes the assembly of the view's runtime type, which may differ from
      // the assembly holding this class.
      Assembly asm = view.GetType().Assembly;
      string  nameStr = Path.GetFileName(asm.CodeBase);
      string  locStr  = asm.Location;
      DateTime dTm   = File.GetLastWriteTime(locStr);
      string  runStr  = asm.ImageRuntimeVersion;
      string  version = asm.FullName;
      int di = version.IndexOf('=');
      if(di >= 0)
       { version = "v" + version.Substring(di+1);
         di = version.IndexOf(',');
         if(di >= 0)
          { version = version.Substring(0,di);
            di = version.LastIndexOf('.');
            if(di >= 0) version = version.Substring(0,di);
          }
       }

      // These five rows must stay first and in this order, because UpdateResources addresses them
      // by index 0 to 4.
      ListViewItem item1  = new ListViewItem(new string[] {"Assembly:",nameStr});
      ListViewItem item2  = new ListViewItem(new string[] {"Location:",locStr});
      ListViewItem item3  = new ListViewItem(new string[] {"Version:", version});
      ListViewItem item4  = new ListViewItem(new string[] {"Build Date:", dTm.ToString(INV)});
      ListViewItem item5 = new ListViewItem(new string[] {"Runtime Version:",runStr});

      PictureBox iconPic = new PictureBox();
      Button     okButton= new FlatButton();
      this.propertyView  = new System.Windows.Forms.ListView();
      this.titleLabel    = new ShadowLabel();
      this.leftHeader    = new ColumnHeader();
      this.rightHeader   = new ColumnHeader();
      this.copyrightLabel= new Label();
      SuspendLayout();

      this.leftHeader.Text = ""   ;
      this.rightHeader.Text = ""  ;

      // Initialize properties
      iconPic.Location = new System.Drawing.Point(8, 16);
      iconPic.Size = new System.Drawing.Size(48, 48);
      iconPic.TabStop = false;
      iconPic.Image = IconLoader.LoadImage("InfoLarge.ico");
      iconPic.SizeMode = PictureBoxSizeMode.StretchImage;

      this.titleLabel.Location = new System.Drawing.Point(64, 8);
      this.titleLabel.Size = new System.Drawing.Size(240, 64);
      this.titleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.titleLabel.Font = titleFont;
      this.titleLabel.ShadowOffset = 3;
      this.titleLabel.ShadowColor = Color.WhiteSmoke;
      this.titleLabel.ForeColor = Color.RoyalBlue;
            
      okButton.DialogResult = DialogResult.OK;
      okButton.Location = new System.Drawing.Point(104, 248);
      okButton.Name = "okButton";
      okButton.Size = new System.Drawing.Size(96, 32);
      okButton.Text = "OK";
      okButton.Click += new System.EventHandler(this.OnClickOk);

      this.propertyView.AutoArrange = false;
      this.propertyView.BackColor = System.Drawing.SystemColors.Control;
      this.propertyView.Columns.AddRange(new ColumnHeader[]
         { this.leftHeader, this.rightHeader});
      this.propertyView.ForeColor = System.Drawing.SystemColors.WindowText;
      this.propertyView.HeaderStyle = ColumnHeaderStyle.None;
      this.propertyView.Items.AddRange(new ListViewItem[] 
         { item1,item2,item3,item4,item5});
      this.propertyView.Location = new System.Drawing.Point(8, 80);
      this.propertyView.Size = new System.Drawing.Size(296, 112);
      this.propertyView.MultiSelect = false;
      this.propertyView.Scrollable = true;
      this.propertyView.TabStop = false;
      this.propertyView.GridLines = true;
      this.propertyView.View = System.Windows.Forms.View.Details;
      this.propertyView.BackColor = System.Drawing.SystemColors.ControlLightLight;
      // Adds one row per referenced assembly, or a single placeholder row when there are none, so
      // the list always ends up with at least six rows; UpdateResources relies on this for index
      // 5.
      AssemblyName[] deps = asm.GetReferencedAssemblies();
      if(deps.Length > 0)
       { char[] delim = {',','='};
         foreach(AssemblyName d in deps)
          { string[] parts = Path.GetFileName(d.FullName).Split(delim);
            propertyView.Items.Add(new ListViewItem(new string[] {"",parts[0] + " [v" + parts[2] + "]"}));
          }
       }
      else
        propertyView.Items.Add(new ListViewItem(new string[] {"Dependencies:",""}));

      this.copyrightLabel.Location = new System.Drawing.Point(8, 200);
      this.copyrightLabel.Name = "copyrightLabel1";
      this.copyrightLabel.Size = new System.Drawing.Size(296, 40);
      this.copyrightLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // The year comes from the build date, not from the current clock.
      this.copyrightLabel.Text = "(c) " + dTm.Year + " " + "Sample Instruments Ltd.";
      this.copyrightLabel.Font = copyrightFont;

      // Controls
      this.Controls.Add(this.copyrightLabel);
      this.Controls.Add(this.titleLabel);
      this.Controls.Add(this.propertyView);
      this.Controls.Add(okButton);
      this.Controls.Add(iconPic);

      // Form
      IButtonControl bc = okButton;
      this.AcceptButton = bc;
      this.CancelButton = bc;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.ShowInTaskbar = false;
      this.TopMost = true;
      this.ClientSize = new System.Drawing.Size(312, 286);
      this.BackColor = System.Drawing.SystemColors.Control;
      this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
      this.Name = "AboutDialog";

      ResumeLayout(false);
      // Applies the resource table at once, so the labels match the table from the first show.
      UpdateResources();
     }
 
    /// <summary>
    /// Title of container
    /// </summary>
    public string  Title 
     {
      get{return titleLabel.Text;}
      set{titleLabel.Text = value;}
     }

    /// <summary>
    /// Color of the title
    /// </summary>
    public Color  TitleColor 
     {
      get{return titleLabel.ForeColor;}
      set{titleLabel.ForeColor = value;}
     }

    /// <summary>
    /// Copyright
    /// </summary>
    public string Copyright 
     {
      get{return copyrightLabel.Text;}
      set{copyrightLabel.Text = value;}
     }

    /// <summary>
    /// The properties used to display
    /// </summary>
    public IList  PropertyItems
     {
      // Returns the live item collection, so items added or changed through it appear in the list
      // directly.
      get{return propertyView.Items;}
     }

    /// <summary>
    /// The resource strings used
    /// </summary>
    public IDictionary Resources
     {
      // Entries changed here take effect only at the next call to UpdateResources.
      get{return _resources;}
     }


    /// <summary>
    /// Override dialog handlers
    /// </summary>
    protected override void OnVisibleChanged(EventArgs e)
     {
      // Update column header at every show
      if(this.Visible)
       { leftHeader.Width = -1;
         // Width -1 fits the left column to its widest entry and -2 lets the last column fill the
         // remaining list width; this is redone at every show because content may have changed
         // while hidden.
         rightHeader.Width = -2;
       }
      base.OnVisibleChanged(e);
     }

    /// <summary>
    /// Update all resource strings
    /// </summary>
    public void UpdateResources()
     {
      // Defaults are written only into an empty table, so entries set earlier through Resources
      // survive.
      if(_resources.Count < 1)
       {
        _resources["Assembly"]     = "Assembly:";
        _resources["Location"]     = "Location:";
        _resources["Version"]      = "Version:";
        _resources["BuildDate"]    = "Build Date:";
        _resources["Runtime"]      = "Runtime Version:";
        _resources["Dependencies"] = "Dependencies:";
       }
      // Index 5 is the first row after the fixed five, either the placeholder row or the first
      // dependency row, whose empty left cell then carries the Dependencies label.
      if(propertyView != null && propertyView.Items.Count > 0)
       {
        propertyView.Items[0].SubItems[0].Text = _resources["Assembly"] as string;
        propertyView.Items[1].SubItems[0].Text = _resources["Location"] as string;
        propertyView.Items[2].SubItems[0].Text = _resources["Version"]  as string;
        propertyView.Items[3].SubItems[0].Text = _resources["BuildDate"]as string;
        propertyView.Items[4].SubItems[0].Text = _resources["Runtime"]  as string;
        propertyView.Items[5].SubItems[0].Text = _resources["Dependencies"] as string;
        // Widths are refit because the new labels may be longer or shorter than the old ones.
        leftHeader.Width = -1;
        rightHeader.Width = -2;
       }
     }

    /// <summary>
    /// Never terminates, just hides itself
    /// </summary>
    protected override void OnClosing(CancelEventArgs e) 
     { 
      // Cancelling keeps the form and its controls alive, so closing from the caption bar behaves
      // like the OK button and the dialog can be shown again.
      e.Cancel = true;
      Hide();
      base.OnClosing(e);
     }

    /// <summary>
    /// Hides only, matching what OnClosing does.
    /// </summary>
    private void OnClickOk(object sender, EventArgs e) {Hide();}
      
   }//AboutDialog
 }
