/*
 * A properties tab showing the diagram's selection tree in a combo box, a property grid for the
 * selected shape, and a status label with an Apply button. Setting Diagram rebuilds the combo
 * through UpdateSelector, keeping _nodes in step with the combo items by index. Picking an entry
 * sets SelectedItem and selects that node, while _comboChanged keeps programmatic combo changes
 * from being treated as user picks. Grid edits and Apply clicks both call the handler's
 * InvalidateDiagram, with true and false respectively, and clicking the status label cycles the
 * shape's edit mode.
 */
namespace Drareno.PageDesign.View {

using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections;
using Drareno.Drawing;
using Drareno.PageDesign.Services;
using Drareno.Util;
using Drareno.Controls;

internal class DiagramTab : TabPage {
    private static readonly AttributeCollection BROWSE_ALL = new AttributeCollection();

    //
    // MEMBER
    //
    PropertyGrid _grid;     // IShape EditableObject mode or Node Description mode.
    ComboBox _combo;        // Node description.
    BorderLabel _status;
    Button _button;
    IDiagramHandler _handler;
    IDiagram _diagram;
    /// <summary>
    /// Holds the selection nodes at the same indexes as the combo items, so a combo index maps
    /// directly to its node.
    /// </summary>
    ArrayList _nodes;
    /// <summary>
    /// True while code changes the combo, so OnSelectedIndexChanged ignores those changes.
    /// </summary>
    bool _comboChanged;
    /// <summary>
    /// The shape whose edit mode the status label shows and cycles; null when nothing or several
    /// items are selected.
    /// </summary>
    IShape _selected;

    //
    // Constructor
    //
    public DiagramTab(IDiagramHandler handler) {
        _handler = handler;
        _nodes = new ArrayList();
        _grid = new PropertyGrid();
        _combo = new FlatComboBox();
        _status = new BorderLabel();
        _button = new FlatButton();
        Panel panel = new Panel();
        this.SuspendLayout();

        _grid.Dock = DockStyle.Fill;
        _grid.Location = new System.Drawing.Point(0, 32);
        _grid.LineColor = SystemColors.ScrollBar;
        _grid.ViewBackColor = SystemColors.Window;
        _grid.ViewForeColor = SystemColors.WindowText;
        _grid.ToolbarVisible = false;
        _grid.HelpVisible = false;
        _grid.CommandsVisibleIfAvailable = true;
        _grid.PropertyValueChanged += new PropertyValueChangedEventHandler(OnPropertyValueChanged);
        this.Controls.Add(_grid);

        panel.Location = new System.Drawing.Point(0, 64);
        panel.Size = new System.Drawing.Size(180, 40);
        panel.Dock = DockStyle.Bottom;
        panel.Name = "applyPanel";
        this.Controls.Add(panel);

        _status.Location = new System.Drawing.Point(8, 8);
        _status.Size = new System.Drawing.Size(40, 24);
        _status.Anchor = AnchorStyles.Left | AnchorStyles.Right;
        _status.Name = "statusLabel";
        _status.BackColor = SystemColors.Window;
        _status.ForeColor = SystemColors.WindowText;
        _status.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        _status.BorderStyle = Border3DStyle.Bump;
        _status.Click += new EventHandler(OnClickStatus);
        panel.Controls.Add(_status);

        _button.Location = new System.Drawing.Point(64, 8);
        _button.Size = new System.Drawing.Size(96, 24);
        _button.Anchor = AnchorStyles.Right;
        _button.Name = "applyButton";
        _button.Text = "Apply";
        _button.Click += new EventHandler(OnClickApply);
        // Apply stays disabled until SelectedItem receives a shape.
        _button.Enabled = false;
        panel.Controls.Add(_button);

        _combo.Dock = DockStyle.Top;
        _combo.DropDownStyle = ComboBoxStyle.DropDownList;
        _combo.Location = new System.Drawing.Point(0, 0);
        _combo.Size = new System.Drawing.Size(512, 24);
        _combo.SelectedIndexChanged += new EventHandler(OnSelectedIndexChanged);
        this.Controls.Add(_combo);

        this.BackColor = SystemColors.Control;
        this.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
        this.Dock = DockStyle.Bottom;
        this.DockPadding.All = 2;
        this.Text = "Properties";
        this.Name = "diagramTab";
        this.Location = new System.Drawing.Point(0, 387);
        this.Size = new System.Drawing.Size(190, 420);
        this.ResumeLayout(false);
    }

    //
    // Diagram: set diagram
    //
    public IDiagram Diagram {
        set {
            _diagram = value;
            UpdateSelector();
        }
    }

    //
    // SelectedItem: set selected item
    //
    public object SelectedItem {
        set {
            _selected = value as IShape;
            if (_selected != null) {
                _button.Enabled = true;
                _status.Text = _selected.EditModeDescriptor;
                Object o = _selected.EditableObject;
                ArrayList l = o as ArrayList;
                // An EditableObject that is an ArrayList is shown as a multi-object selection, so
                // the grid edits the properties its items share.
                if (l != null) {
                    object[] a = new object[l.Count];
                    l.CopyTo(a, 0);
                    _grid.SelectedObjects = a;
                } else {
                    _grid.SelectedObject = o;
                }
                // The combo is moved to the first node holding this shape. The guard flag keeps
                // that move from selecting the node again.
                for(int i = 0; i < _nodes.Count; i++) {
                    SelectionNode n = _nodes[i] as SelectionNode;
                    if (n != null && n.Shape == _selected) {
                        _comboChanged = true;
                        _combo.SelectedIndex = i;
                        _comboChanged = false;
                        break;
                    }
                }
            } else {
                _button.Enabled = false;
                _status.Text = "";
                // A value that is not a shape is passed to the grid unchanged and disables Apply,
                // and the status text is cleared.
                _grid.SelectedObject = value;
            }
        }
    }

    //
    // SelectionItems: set selected items
    //
    public ICollection SelectedItems {
        set {
            // Clearing _selected makes status clicks do nothing. The collection is copied into an
            // array because SelectedObjects takes object[].
            _selected = null;
            if (value != null) {
                object[] a = new object[value.Count];
                int i = 0;
                foreach(object target in value) {
                    a[i++] = target;
                }
                _grid.SelectedObjects = a;
            } else {
                _grid.SelectedObjects = null;
            }
        }
    }

    //
    // UpdateSelector: update node selector
    //
    public void UpdateSelector() {
        // The flag covers both Clear and SelectedIndex = 0, so rebuilding the list never selects a
        // node.
        _comboChanged = true;
        _combo.Visible = _diagram != null;
        _combo.Items.Clear();
        _nodes.Clear();
        if (_diagram != null && _diagram.RootNode != null) {
            ArrayList result = new ArrayList();
            EnumerateNodes(_diagram.RootNode, "", result);
            // Index 0 is always the root, because EnumerateNodes inserts each node in front of its
            // descendants.
            _combo.Items.AddRange((string[]) result.ToArray(typeof(string)));
            _combo.SelectedIndex = 0;
        }
        _comboChanged = false;
    }

    //
    // Refresh: reload the grid's values too
    //
    public override void Refresh() {
        _grid.Refresh();
        base.Refresh();
    }

    //
    // OnEnabledChanged: handle OnEnabledChanged event
    //
    protected override void OnEnabledChanged(EventArgs e) {
        _grid.Enabled = this.Enabled;
        base.OnEnabledChanged(e);
    }

    //
    // EnumerateNodes: enumerate nodes to make a selectin node name list
    //
    private void EnumerateNodes(SelectionNode node, string prefix, ArrayList result) {
        if (node != null) {
            // Paths are built from the root with a leading slash. Children are inserted before
            // their parent, so root R with children A (child A1) and B gives the list "/R",
            // "/R/B", "/R/A", "/R/A/A1": each parent comes first, with its children in reverse
            // order.
            string name = prefix + "/" + node.Shape.AliasId;
            foreach (SelectionNode child in node.Elements) {
                EnumerateNodes(child, name, result);
            }
            result.Insert(0, name);
            _nodes.Insert(0, node);
        }
    }

    //
    // OnSelectedIndexChanged: handle combobox index changed event
    //
    private void OnSelectedIndexChanged(object sender, System.EventArgs e) {
        if (!_comboChanged) {
            // The combo index selects the matching entry in _nodes because both lists were filled
            // in the same order.
            SelectionNode node = _nodes[_combo.SelectedIndex] as SelectionNode;
            this.SelectedItem = node != null ? (IShape) node.Shape : null;
            if (node != null) {
                node.Select(false);
            }
        }
    }

    //
    // OnPropertyValueChanged: handle property value changed event
    //
    private void OnPropertyValueChanged(object source, PropertyValueChangedEventArgs args) {
        // A grid edit calls the handler with true and a click on Apply calls it with false.
        _handler.InvalidateDiagram(true);
    }

    //
    // OnClickApply: handle click apply event
    //
    private void OnClickApply(object sender, EventArgs e) {
        _handler.InvalidateDiagram(false);
    }

    private void OnClickStatus(object sender, EventArgs e) {
        if (_selected != null) {
            // Raises the edit mode by one. Assigning SelectedItem again reloads the status text
            // and the grid for the new mode, and the page is repainted to show it.
            _selected.EditMode = _selected.EditMode + 1;
            this.SelectedItem = _selected;
            _diagram.PageControl.RequestRepaint();
        }
    }
}
}
