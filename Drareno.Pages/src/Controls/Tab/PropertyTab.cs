/*
 * Edits an object in a property grid on a tab page. For a page object, a combo box also picks
 * which of its frames is shown. Setting Selected walks the page's frame tree into _shapes and the
 * combo items in the same order, so a combo index names the shape to show. Any grid edit sets
 * ValueChanged and raises Changed. The Apply button below the grid is hidden unless ShowApply is
 * set, and it raises Apply.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using Drareno.Controls.Tab;

namespace Drareno.Controls.Tab {

   /// <summary>
   /// Tab-Page für Elemente mit einer Datenbinding-Schnittstelle.
   /// </summary>
   /// <remarks>Der <see cref="PropertyTab"/> stellt lediglich das UI-Element zum Binden zweier 
   /// Objekte dar.</remarks>
   public class PropertyTab : TabPage {

      private Drawing.IPage _page;
      private ArrayList _shapes;
      private PropertyGrid _grid;
      private System.Windows.Forms.ComboBox _combo;
      protected Panel _panel;
      protected Button _apply;
      private bool _valueChanged;

      public event EventHandler Changed;
      public event EventHandler Apply;

      /// <summary>Erzeugt eine <see cref="PropertyTab"/>.</summary>
      public PropertyTab() {

         //
         // Instanziiere Controls
         //

         // Form
         _shapes = new ArrayList();
         _grid   = new PropertyGrid();
         _combo  = new FlatComboBox();
         _panel  = new Panel();
         _apply  = new FlatButton();

         //
         // Konfiguriere diverse Controls
         //

         // _grid
         _grid.CommandsVisibleIfAvailable = true;
         _grid.Dock = DockStyle.Fill;
         _grid.HelpVisible = false;
         _grid.LargeButtons = false;
         _grid.Location = new Point(0, 24);
         _grid.Size     = new Size(400, 372);
         _grid.ToolbarVisible = true;
         _grid.LineColor     = SystemColors.ScrollBar;
         _grid.ViewBackColor = SystemColors.Window;
         _grid.ViewForeColor = SystemColors.WindowText;
         _grid.PropertyValueChanged += new PropertyValueChangedEventHandler(OnPropertyValueChanged);
         // The grid is added first, so WinForms docking lays it out last. Fill then takes whatever
         // space the combo box at the top and the button panel at the bottom leave.
         this.Controls.Add(_grid);

         // _combo
         _combo.Dock = DockStyle.Top;
         _combo.DropDownStyle = ComboBoxStyle.DropDownList;
         _combo.Location = new Point (0, 0);
         _combo.Size     = new Size(400, 24);
         _combo.SelectedIndexChanged += new EventHandler(OnSelectedIndexChanged);
         this.Controls.Add(_combo);

         // _panel
         _panel.Size        = new Size(100, 40);
         _panel.Dock        = DockStyle.Bottom;
         _panel.Name        = "panel";
         // Hidden until ShowApply is set to true.
         _panel.Visible     = false;
         _panel.Controls.Add(_apply);
         // _apply
         _apply.Anchor     = AnchorStyles.Right;
         // With the Right anchor, the button keeps its offset from the panel's right edge when
         // docking widens the panel.
         _apply.Location   = new Point(Width-216, 8);
         _apply.Size       = new Size(96, 24);
         _apply.Name       = "ApplyButton";
         _apply.Text       = "Apply";
         _apply.Click     += new EventHandler(OnClickApply);
         this.Controls.Add(_panel);
   
         // _tab
         Name = "propertyTab";
         Text = "Properties";
      }

      /// <summary>
      /// Detaches this tab's handlers from the grid, combo box and Apply button and drops its
      /// references. The controls stay in Controls and are disposed by base.Dispose.
      /// </summary>
      protected override void Dispose(bool disposing) {
         _page = null;
         if (_shapes!=null) {
            _shapes.Clear();
            _shapes = null;
         }
         if(_grid!=null) {
            _grid.PropertyValueChanged -= new PropertyValueChangedEventHandler(OnPropertyValueChanged);
            _grid = null;
         }
         if(_combo!=null) {
            _combo.SelectedIndexChanged -= new EventHandler(OnSelectedIndexChanged);
            _combo = null;
         }
         if(_apply!=null) {
            _apply.Click -= new EventHandler(OnClickApply);
            _apply = null;
         }
         _panel = null;
         base.Dispose(disposing);
      }

      /// <summary>Setzt das selektierte Objekt.</summary>
      /// <remarks>Das gesetzte Objekt wird im <see cref="PropertyGrid"/>
      /// angezeigt. Falls das Objekt ein <see cref="Drawing.IPage"/>
      /// ist, so wird dessen Rahmenstruktur in <see cref="ComboBox"/> aufgebaut.</remarks>
      public object Selected {
         set {
            _grid.SelectedObject = value;
            // The change flag starts over for each newly selected object.
            _valueChanged        = false;
            _page = value as Drawing.IPage;
            if (_page!=null) {
               _combo.Visible = true;
               _combo.Items.Clear();
               _shapes.Clear();
               EnumerateShapes(_page, null);
               // EnumerateShapes adds the page first, so index 0 is the page itself. Changing from
               // no selection to 0 raises SelectedIndexChanged, which puts _shapes[0] into the
               // grid.
               _combo.SelectedIndex = 0;
            }
            else {
               _combo.Visible = false;
               _combo.Items.Clear();
            }
         }
      }

      /// <summary>Liefert und Setzt den selektierten Rahmen (falls ein Seiten-Objekt verbunden ist).</summary>
      public int SelectedIndex {
         get { return _combo.SelectedIndex; }
         // The value is clamped to the item range. Example: with 3 items, 7 becomes 2 and -5
         // becomes 0; with no items the value is ignored.
         set { if (_combo.Items.Count>0) _combo.SelectedIndex = Math.Max(Math.Min(value, _combo.Items.Count-1), 0); }
      }

      /// <summary>Liefert und setzt die Apply-Schaltfläche sichtbar.</summary>
      public bool ShowApply {
         get { return _panel.Visible; }
         set { _panel.Visible = value; }
      }

      /// <summary>Wird verwendet, um zu prüfen, ob ein Objekt verändert wurde.</summary>
      public bool ValueChanged {
         get { return _valueChanged; }
      }

      /// <summary>
      /// Each call adds one entry to _shapes and one combo item, which keeps both lists
      /// index-aligned. Frames are visited depth-first: a page with child frames A and B, where A
      /// holds frame C, gives the order page, A, C, B. Only frame children are recursed into, so
      /// the else branch applies only to the starting shape.
      /// </summary>
      private void EnumerateShapes(Drawing.IShape shape, Drawing.IFrame parent) {
         _shapes.Add(shape);
         Drawing.IFrame frame = shape as Drawing.IFrame;
         if (frame!=null) {
            _combo.Items.Add(frame.FullName);
            foreach (Drawing.IShape child in frame.Shapes) {
               Drawing.IFrame subframe = child as Drawing.IFrame;
               if (subframe!=null) {
                  EnumerateShapes(subframe, frame);
               }
            }
         } 
         else {
            _combo.Items.Add(parent.FullName+"/"+shape.AliasId);
         }
      }

      /// <summary>Ereignis-Routine für Wechsel des selektieren Rahmens.</summary>
      private void OnSelectedIndexChanged(object sender, EventArgs e) {
         if (_page!=null) {
            // Valid because EnumerateShapes added shapes and combo items in pairs.
            _grid.SelectedObject = _shapes[_combo.SelectedIndex];
         }
      }

      /// <inheritdoc/>
      protected override void OnVisibleChanged(EventArgs e) {
         if (Visible) {
            // Becoming visible forces a layout pass, so docking and the button's anchor use the
            // current size.
            this.ResumeLayout(true);
         }
         base.OnVisibleChanged(e);
      }

      private void OnPropertyValueChanged(object s, PropertyValueChangedEventArgs e) {
         // Stays true until the next assignment to Selected.
         _valueChanged = true;
         if (Changed!=null)  Changed(this, EventArgs.Empty);
      }

      private void OnClickApply(object source, EventArgs e) {
         // Overrides of OnApply must call the base method to keep raising Apply.
         OnApply(e);
      }

      protected virtual void OnApply(EventArgs e) {
         if (Apply!=null)  Apply(this, e);
      }

   }
}
