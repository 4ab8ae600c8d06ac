/*
 * Lets the user choose filter criteria for a log view: level, thread, assembly and namespace from
 * fixed drop-down lists, source and message from editable boxes that remember typed entries, and a
 * message color. LogMessages fills the thread, assembly and namespace lists from the current
 * messages, and the Filter property converts between the selections and a Filter object in both
 * directions. Apply records typed text and pushes the filter to the view's tab at once, while OK
 * records typed text and its button carries an OK result. Every list starts at index 0, which is
 * also where ResetFilter returns it.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using Drareno.Controls;

namespace Drareno.Logging
 {
  /// <summary>
  /// FilterDialog setting the filter of a LogTab.
  /// </summary>
  internal class FilterDialog: System.Windows.Forms.Form
   {
    /// <summary>
    /// Each list's index 0 holds the entry it starts with and returns to on reset: "Any" for the
    /// fixed lists, "*" for source and message.
    /// </summary>
    private static readonly string[] levels = 
       {"Any", "Error", "Warning", "Info", "Debug" };
    private static readonly string[] any    = {"Any"};
    private static readonly string[] star   = {"*"};
                               
    private System.Windows.Forms.ComboBox typeCombo  ;
    private System.Windows.Forms.ComboBox threadCombo;
    private System.Windows.Forms.ComboBox assemblyCombo;
    private System.Windows.Forms.ComboBox nspaceCombo;
    private System.Windows.Forms.ComboBox srcCombo;
    private System.Windows.Forms.ComboBox msgCombo;
    private System.Windows.Forms.ToolTip toolTip;
    /// <summary>
    /// The owning log view; Apply sends the current filter to its Tab.
    /// </summary>
    private LogView _view;
    private System.Windows.Forms.Label colorLabel;
    public FilterDialog(LogView view)
     {
      _view = view;
      // With the view as owner, the dialog stays in front of it.
      Owner = view;
      Label     typeLabel  = new Label();
      Label     threadLabel= new Label();
      Label     asmLabel   = new Label();
      Label     nspaceLabel= new Label();
      Label     srcLabel   = new Label();
      Label     msgLabel   = new Label();
      Button    okButton   = new FlatButton();
      Button    cancelButton=new FlatButton();
      Button    resetButton= new FlatButton();
      Button    applyButton= new FlatButton();
      Button    colorButton= new FlatButton();
      typeCombo   = new FlatComboBox();
      threadCombo = new FlatComboBox();
      assemblyCombo = new FlatComboBox();
      nspaceCombo = new FlatComboBox();
      srcCombo    = new FlatComboBox();
      msgCombo    = new FlatComboBox();
      colorLabel  = new System.Windows.Forms.Label();
      toolTip = new System.Windows.Forms.ToolTip();
      SuspendLayout();

      // Labels
      typeLabel.Location = new System.Drawing.Point(8, 8);
      typeLabel.Name = "typeLabel";
      typeLabel.Size = new System.Drawing.Size(72, 24);
      typeLabel.Text = "Type:";
      typeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

      // Level
      typeCombo.Items.AddRange(levels);
      typeCombo.Location = new System.Drawing.Point(8, 40);
      typeCombo.Size = new System.Drawing.Size(72, 24);
      // DropDownList prevents typing, so only listed entries can be chosen; the thread, assembly
      // and namespace boxes below use the same style.
      typeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      typeCombo.SelectedIndex = 0;
      typeCombo.SelectedIndexChanged += new System.EventHandler(this.OnComboChanged);

      // ThreadLabel
      threadLabel.Location = new System.Drawing.Point(88, 8);
      threadLabel.Name = "threadLabel";
      threadLabel.Size = new System.Drawing.Size(124, 28);
      threadLabel.Text = "Thread:";
      threadLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

      // Thread
      threadCombo.Items.AddRange(any);
      threadCombo.Location = new System.Drawing.Point(88, 40);
      threadCombo.Size = new System.Drawing.Size(124, 24);
      threadCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      threadCombo.SelectedIndex = 0;
      threadCombo.SelectedIndexChanged += new System.EventHandler(this.OnComboChanged);
      
      // AssemblyLabel
      asmLabel.Location = new System.Drawing.Point(220, 8);
      asmLabel.Name = "assemblyLabel";
      asmLabel.Size = new System.Drawing.Size(124, 24);
      asmLabel.Text = "Assembly:";
      asmLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

      // Assembly
      assemblyCombo.Items.AddRange(any);
      assemblyCombo.Location = new System.Drawing.Point(220, 40);
      assemblyCombo.Size = new System.Drawing.Size(124, 28);
      assemblyCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      assemblyCombo.SelectedIndex = 0;
      assemblyCombo.SelectedIndexChanged += new System.EventHandler(this.OnComboChanged);
      
      // NspaceLabel
      nspaceLabel.Location = new System.Drawing.Point(352, 8);
      nspaceLabel.Name = "nspaceLabel";
      nspaceLabel.Size = new System.Drawing.Size(124, 24);
      nspaceLabel.Text = "Namespace:";
      nspaceLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

      // Namespace
      nspaceCombo.Items.AddRange(any);
      nspaceCombo.Location = new System.Drawing.Point(352, 40);
      nspaceCombo.Size = new System.Drawing.Size(124, 28);
      nspaceCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      nspaceCombo.SelectedIndex = 0;
      nspaceCombo.SelectedIndexChanged += new System.EventHandler(this.OnComboChanged);
      
      // SourceLabel
      srcLabel.Location = new System.Drawing.Point(484, 8);
      srcLabel.Name = "sourceLabel";
      srcLabel.Size = new System.Drawing.Size(108, 24);
      srcLabel.Text = "Source:";
      srcLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

      // Source
      srcCombo.Items.AddRange(star);
      srcCombo.Location = new System.Drawing.Point(484, 40);
      srcCombo.Size = new System.Drawing.Size(108, 28);
      // No DropDownStyle is set, so this box, like the message box, stays editable; typed text
      // becomes a list entry only through UpdateHistory.
      srcCombo.SelectedIndex = 0;
      srcCombo.SelectedIndexChanged += new System.EventHandler(this.OnComboChanged);
      
      // Message Label
      msgLabel.Location = new System.Drawing.Point(600, 8);
      msgLabel.Name = "msgLabel";
      msgLabel.Size = new System.Drawing.Size(108, 24);
      msgLabel.Text = "Message:";
      msgLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

      // Message
      msgCombo.Items.AddRange(star);
      msgCombo.Location = new System.Drawing.Point(600, 40);
      msgCombo.Size = new System.Drawing.Size(108, 28);
      msgCombo.SelectedIndex = 0;
      msgCombo.SelectedIndexChanged += new System.EventHandler(this.OnComboChanged);

      // ColorLabel
      colorLabel.Location = new System.Drawing.Point(8, 80);
      colorLabel.BorderStyle = BorderStyle.Fixed3D;
      // This square shows the message color; it starts red and is changed by the color button, the
      // Filter setter and ResetFilter, which sets black.
      colorLabel.BackColor = Color.Red;
      colorLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      colorLabel.Size = new System.Drawing.Size(72, 24);

      // ColorButton
      colorButton.Location = new System.Drawing.Point(88, 80);
      colorButton.Name = "colorButton";
      colorButton.Size = new System.Drawing.Size(72, 24);
      colorButton.Text = "Color...";
      colorButton.Click += new System.EventHandler(this.OnClickColor);
            
      // ApplyButton
      applyButton.Location = new System.Drawing.Point(220, 80);
      applyButton.Name = "applyButton";
      applyButton.Size = new System.Drawing.Size(72, 24);
      applyButton.Text = "Apply...";
      applyButton.Click += new System.EventHandler(this.OnClickApply);
            
      // ResetButton
      resetButton.Location = new System.Drawing.Point(352, 80);
      resetButton.Name = "resetButton";
      resetButton.Size = new System.Drawing.Size(72, 24);
      resetButton.Text = "Reset";
      resetButton.Click += new System.EventHandler(this.OnClickReset);
            
      // OkButton
      okButton.DialogResult = DialogResult.OK;
      okButton.Location = new System.Drawing.Point(484, 80);
      okButton.Name = "okButton";
      okButton.Size = new System.Drawing.Size(84, 30);
      okButton.Text = "OK";
      okButton.Click += new System.EventHandler(this.OnClickOk);

      // CancelButton
      cancelButton.DialogResult = DialogResult.Cancel;
      cancelButton.Location = new System.Drawing.Point(600, 80);
      cancelButton.Name = "cancelButton";
      cancelButton.Size = new System.Drawing.Size(84, 30);
      // Cancel has no click handler, so text typed before cancelling is not added to the source or
      // message lists.
      cancelButton.Text = "cancel";

      // Form
      AcceptButton = okButton;
      CancelButton = cancelButton;
      MaximizeBox = false;
      MinimizeBox = false;
      ClientSize = new System.Drawing.Size(716, 124);
      this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
      this.StartPosition = FormStartPosition.CenterParent;
      this.Name = "FilterDialog";
      this.Text = "Set Filter...";
      
      this.Controls.AddRange(new Control[] {typeLabel, typeCombo,
       threadLabel, threadCombo, asmLabel, assemblyCombo, nspaceLabel, nspaceCombo,
       srcLabel, srcCombo, msgLabel,msgCombo, colorLabel, colorButton,
       applyButton, resetButton, okButton, cancelButton});
      ResumeLayout(false);
     }
 
    /// <summary>
    /// Set the LogMessages for the 'Thread','Assembly', and 'Namespace' lists.
    /// </summary>
    internal System.Collections.IEnumerable LogMessages 
     { set { ArrayList th  = new ArrayList();
             ArrayList asm = new ArrayList();
             ArrayList sp  = new ArrayList();
             th .Add("Any");
             asm.Add("Any");
             sp .Add("Any");
             string a,b,c;
             foreach(LogMessage msg in value)
              { a = msg.Thread;
                b = msg.Assembly;
                c = msg.Namespace;
                // Thread, Assembly and Namespace must be non-null on every message, since Length
                // is read before the emptiness test; empty values are skipped so no blank entry
                // appears.
                if(a.Length > 0 && !th .Contains(a)) th .Add(a);
                if(b.Length > 0 && !asm.Contains(b)) asm.Add(b);
                if(c.Length > 0 && !sp .Contains(c)) sp .Add(c);
               }
             string[] atA = (string[])th .ToArray(typeof(string));
             string[] atB = (string[])asm.ToArray(typeof(string));
             string[] atC = (string[])sp .ToArray(typeof(string));
             threadCombo .Items.Clear();
             assemblyCombo.Items.Clear();
             nspaceCombo .Items.Clear();
             threadCombo .Items.AddRange(atA);
             assemblyCombo.Items.AddRange(atB);
             nspaceCombo .Items.AddRange(atC);
             threadCombo.SelectedIndex = 0;
             assemblyCombo.SelectedIndex = 0;
             nspaceCombo .SelectedIndex = 0;
           }
     }

    /// <summary>
    /// Set or Get the LogFilter
    /// </summary>
    internal Filter Filter 
     { 
      // Builds a new Filter from the current selections on each read. A list with no selected
      // entry yields null for that field, and text typed into the source or message box counts
      // only after UpdateHistory has selected it, which Apply and OK do before using this.
      get{ return new Filter(typeCombo.SelectedItem   as string,
                             threadCombo.SelectedItem as string,
                             assemblyCombo.SelectedItem as string,
                             nspaceCombo.SelectedItem as string,
                             srcCombo.SelectedItem    as string,
                             msgCombo.SelectedItem    as string,
                             colorLabel.BackColor);}
      // Level, thread, assembly and namespace can only be selected if they are already listed, so
      // LogMessages must fill the lists before this setter runs.
      set{typeCombo.SelectedItem   = value.Level;
          threadCombo.SelectedItem = value.Thread;
          assemblyCombo.SelectedItem = value.Assembly;
          nspaceCombo.SelectedItem = value.Namespace;
          // A source or message is added to the list when it is missing from it, and is then
          // selected.
          if(value.Source != null && !srcCombo.Items.Contains(value.Source))
           { srcCombo.Items.Add(value.Source);
           }
          if(value.Source != null) srcCombo.SelectedItem = value.Source;
          if(value.Message != null && !msgCombo.Items.Contains(value.Message))
           { msgCombo.Items.Add(value.Message);
           }
          if(value.Message != null) msgCombo.SelectedItem = value.Message;
          colorLabel.BackColor = value.Color;
         }
     }

    /// <summary>
    /// Get message color
    /// </summary>
    internal Color MessageColor 
     { 
      // The same color that Filter returns, without building a Filter object.
      get{ return colorLabel.BackColor;}
     }

    /// <summary>
    /// Reset all filter selections
    /// </summary>
    internal void ResetFilter()
     { 
      // Index 0 exists in every list, because each one is filled starting with its default entry
      // and UpdateHistory only appends.
      typeCombo.SelectedIndex = 0;
      threadCombo.SelectedIndex = 0;
      assemblyCombo.SelectedIndex = 0;
      nspaceCombo.SelectedIndex = 0;
      srcCombo.SelectedIndex = 0;
      msgCombo.SelectedIndex = 0;
      colorLabel.BackColor = Color.Black;
     }


    /// <summary>
    /// Update the source and message lists
    /// </summary>
    private void UpdateHistory()
     { // The text, new or typed again, is selected: Filter reads the selected entries.
       // Text is appended only when it is not yet listed, so each typed source or message appears
       // at most once and stays available for later choice. Typing "Timeout" adds it after "*";
       // typing it again adds nothing.
       if(srcCombo.Text != null && !srcCombo.Items.Contains(srcCombo.Text))
        { srcCombo.Items.Add(srcCombo.Text);
        }
       srcCombo.SelectedItem = srcCombo.Text;
       if(msgCombo.Text != null && !msgCombo.Items.Contains(msgCombo.Text))
        { msgCombo.Items.Add(msgCombo.Text);
        }
       msgCombo.SelectedItem = msgCombo.Text;
     }

    /// <summary>
    /// Handlers
    /// </summary>
    private void    OnComboChanged(object sender, EventArgs e)
     {
      // All six tooltips are refreshed whichever box changed, so each shows its box's full text
      // even when that text is wider than the box.
      toolTip.SetToolTip(typeCombo,typeCombo.Text);
      toolTip.SetToolTip(threadCombo,threadCombo.Text);
      toolTip.SetToolTip(assemblyCombo,assemblyCombo.Text);
      toolTip.SetToolTip(nspaceCombo,nspaceCombo.Text);
      toolTip.SetToolTip(srcCombo,srcCombo.Text);
      toolTip.SetToolTip(msgCombo,msgCombo.Text);
     }
    private void OnClickReset(object sender, EventArgs e) {ResetFilter();}
    /// <summary>
    /// This handler only records history; closing comes from the button's DialogResult, not from
    /// this code.
    /// </summary>
    private void OnClickOk   (object sender, EventArgs e) {UpdateHistory();}
    private void OnClickApply(object sender, EventArgs e) 
      {UpdateHistory(); _view.Tab.Update(Filter);}
    private void OnClickColor(object sender, EventArgs e)
     {
      // A new color dialog, preset to the current color, is created and disposed on each click;
      // cancelling it leaves the color unchanged.
      ColorDialog dlg = new ColorDialog();
      dlg.Color = colorLabel.BackColor;
      if(dlg.ShowDialog() == DialogResult.OK) 
       {  colorLabel.BackColor = dlg.Color; }
      dlg.Dispose();
     }
   }//FilterDialog
 }
