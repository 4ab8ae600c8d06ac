/*
 * Inspects a service object by reflection. Update shows the object in a property grid and the
 * type's full name in the label, and rebuilds the tree with two roots: the given type, listing its
 * interfaces, attributes, properties, events and methods, and the object itself, whose children
 * hold live member values. Nodes whose Tag holds an object are filled when expanded and emptied
 * when collapsed, and the context menu chooses which member kinds are listed. Combo box selections
 * are passed to the RegEditor.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using Drareno.Controls;

namespace Drareno.RegEditor {
class PropertyView : TabPage {
  /// <summary>
  /// The order must match the icon files loaded into images; casting a value to int gives its image
  /// index.
  /// </summary>
  private enum Icons {
    Class, Interface, Method,
    Event, Indexer, ReadOnly,
    ReadWrite, WriteOnly, Attribute, Error
  };

  private static readonly AttributeCollection BROWSE_ALL = new AttributeCollection();
  PropertyGrid grid;
  TreeView treeView;
  ComboBox combo;
  ImageList images;
  Label label;
  IconMenuItem showProps;
  IconMenuItem showFields;
  IconMenuItem showEvents;
  IconMenuItem showMethods;
  IconMenuItem showAttrib;
  RegEditor _regEdit;
  /// <summary>
  /// The last type and object shown, kept so that toggling a menu item can rebuild the tree.
  /// </summary>
  Object _service;
  Type _type;

  internal ComboBox ServiceCombo {
    get { return combo; }
  }

  /// <summary>
  /// Combo box of the registered services and the selected type's name on top; below, the
  /// member tree (its context menu picks the member kinds shown) beside a property grid of the
  /// service.
  /// </summary>
  internal PropertyView(RegEditor regEdit) {
    _regEdit = regEdit;

    grid = new PropertyGrid();
    treeView = new TreeView();
    combo = new ComboBox();
    label = new Label();
    images = Drareno.Icons.IconLoader.LoadImages(new string[] {
      "Class.ico", "Interface.ico", "Method.ico",
      "Event.ico", "Indexer.ico", "ReadOnly.ico",
      "ReadWrite.ico", "WriteOnly.ico", "Attribute.ico", "Error.ico" });
    showProps = new IconMenuItem("Properties");
    showFields = new IconMenuItem("Fields");
    showEvents = new IconMenuItem("Events");
    showMethods = new IconMenuItem("Methods");
    showAttrib = new IconMenuItem("Attributes");
    Panel top = new Panel();
    Splitter splitter = new Splitter();

    SuspendLayout();

    combo.DropDownStyle = ComboBoxStyle.DropDownList;
    combo.Dock = DockStyle.Top;
    combo.Name = "combo";
    combo.SelectedIndexChanged += new EventHandler(OnSelectedIndexChanged);

    label.Dock = DockStyle.Top;
    label.Name = "label";
    label.Height = 20;
    label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

    top.Dock = DockStyle.Top;
    top.Height = 44;
    top.Name = "top";
    top.Controls.Add(label);
    top.Controls.Add(combo);

    ContextMenu treeMenu = new ContextMenu();
    foreach (IconMenuItem item in new IconMenuItem[] { showProps, showFields, showEvents, showMethods, showAttrib }) {
      item.CheckBox = true;
      item.Click += new EventHandler(OnClickMenu);
      treeMenu.MenuItems.Add(item);
    }
    // At first, properties, fields and events are listed; methods and attributes are off.
    showProps.Checked = true;
    showFields.Checked = true;
    showEvents.Checked = true;

    treeView.Dock = DockStyle.Left;
    treeView.Width = 400;
    treeView.Name = "treeView";
    treeView.ImageList = images;
    treeView.ContextMenu = treeMenu;
    treeView.BeforeExpand += new TreeViewCancelEventHandler(OnExpandNode);
    treeView.AfterCollapse += new TreeViewEventHandler(OnCollapseNode);

    splitter.Dock = DockStyle.Left;

    grid.Dock = DockStyle.Fill;
    grid.Name = "grid";

    // The control added first is docked last, so the grid fills whatever space the top panel, tree
    // and splitter leave.
    Controls.Add(grid);
    Controls.Add(splitter);
    Controls.Add(treeView);
    Controls.Add(top);
    Name = "propView";
    Text = "Property View";
    Padding = new Padding(4);

    ResumeLayout(false);
  }

  void OnClickMenu(object source, EventArgs args) {
    MenuItem item = source as MenuItem;
    if (item != null) {
      // Check-box menu items do not toggle themselves, so the handler flips the check and rebuilds
      // the tree from the stored type and object.
      item.Checked = !item.Checked;
      this.InitTreeView(_type, _service);
    }
  }

  void OnSelectedIndexChanged(object source, EventArgs args) {
    _regEdit.UpdateComboBox(combo.SelectedIndex);
  }

  /// <summary>
  /// A null serv clears the grid but leaves the tree untouched, because InitTreeView ignores null;
  /// type must not be null, since its FullName is read.
  /// </summary>
  internal void Update(Type type, object serv) {
    grid.SelectedObject = serv;
    this.InitTreeView(type, serv);
    label.Text = type.FullName;
  }

  void InitTreeView(Type type, Object source) {
    if (source != null) {
      _type = type;
      _service = source;
      treeView.Nodes.Clear();
      // The first root describes the given type; the second is tagged with the object, so it can
      // be expanded into live values.
      int i = (int)Icons.Interface;
      TreeNode servNode = new TreeNode(type.Name, i, i);
      treeView.Nodes.Add(servNode);
      this.InsertInterfaceChilds(servNode, type);
      i = (int)Icons.Class;
      TreeNode objNode = new TreeNode(source.GetType().Name + ": " + type.Name, i, i);
      objNode.Tag = source;
      treeView.Nodes.Add(objNode);
      this.InsertChilds(objNode);
    }
  }

  /// <summary>
  /// Children are filled one level ahead, so that child nodes which have members of their own show
  /// an expand button.
  /// </summary>
  void OnExpandNode(object source, TreeViewCancelEventArgs args) {
    if (args.Node.Tag != null) {
      this.InsertChilds(args.Node);
      foreach (TreeNode node in args.Node.Nodes)
        this.InsertChilds(node);
    }
  }

  /// <summary>
  /// Collapsing clears only the grandchildren; the next expand builds them again from the current
  /// values.
  /// </summary>
  void OnCollapseNode(object source, TreeViewEventArgs args) {
    if (args.Node.Tag != null)
      foreach (TreeNode node in args.Node.Nodes)
        node.Nodes.Clear();
  }

  /// <summary>
  /// A node without a Tag only passes the call on to its children; a tagged node is rebuilt from
  /// the runtime type of its object.
  /// </summary>
  void InsertChilds(TreeNode node) {
    object item = node.Tag;
    if (item == null) {
      // insert TreeViews:
      foreach (object child in node.Nodes) {
        TreeNode childNode = (TreeNode)child;
        InsertChilds(childNode);
      }
    } else {
      node.Nodes.Clear();
      Type type = item.GetType();
      int i = (int)Icons.Attribute;
      TypeAttributes attr = type.Attributes;
      TreeNode attrNode = new TreeNode(attr.ToString(), i, i);
      node.Nodes.Add(attrNode);
      this.InsertCustomAttributes(type, node);
      
      MemberInfo[] items = type.GetMembers(BindingFlags.Instance | BindingFlags.Public | BindingFlags.GetField | BindingFlags.GetProperty);
      foreach (MemberInfo child in items) {
        // Kinds whose menu item is unchecked become null here, so they fall through both branches.
        PropertyInfo prop = (showProps.Checked) ? child as PropertyInfo : null;
        FieldInfo field = (showFields.Checked) ? child as FieldInfo : null;
        // Any member whose name contains "__" is skipped.
        if (child.Name.IndexOf("__") < 0)
          if (field != null || (prop != null && prop.CanRead)) {
            // Indexers are listed but never read, since reading one needs index arguments.
            if (prop != null && prop.GetIndexParameters().Length > 0) {
              i = (int)Icons.Indexer;
              TreeNode propNode = new TreeNode(prop.ToString(), i, i);
              node.Nodes.Add(propNode);
              this.InsertCustomAttributes(child, propNode);
            } else {
              try {
                // The value is read live; it becomes the child's Tag, so expanding the child lists
                // its own members, while a null value leaves a node that is not expanded.
                Object val = type.InvokeMember(child.Name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.GetField | BindingFlags.GetProperty, null, item, null);
                string s = val == null ? "<null>" : val.ToString();
                // Fields always get the read-write icon; only properties without a setter are
                // marked read-only.
                i = prop != null && !prop.CanWrite ? (int)Icons.ReadOnly : (int)Icons.ReadWrite;

                TreeNode childNode = new TreeNode(child.ToString() + ": " + s, i, i);
                childNode.Tag = val;
                node.Nodes.Add(childNode);
                if (prop != null && prop.CanRead) {
                  MethodInfo get = prop.GetGetMethod();
                  // A getter that returns an array or a sequence has its elements listed under
                  // this node.
                  InsertMethodItems(item, childNode, get);
                }
                this.InsertCustomAttributes(child, childNode);
              } catch (Exception) {
                i = (int)Icons.Error;
                if (prop != null) {
                  TreeNode childNode = new TreeNode("Error: " + prop.ToString(), i, i);
                  node.Nodes.Add(childNode);
                } else {
                  TreeNode childNode = new TreeNode("Error: " + field.ToString(), i, i);
                  node.Nodes.Add(childNode);
                }
              }
            }
          } else if (prop != null && prop.CanWrite) {
            i = (int)Icons.WriteOnly;
            // Write-only properties cannot be read, so they show only the type and name and have
            // no Tag.
            TreeNode childNode = new TreeNode(prop.PropertyType.FullName + " " + child.Name, i, i);
            childNode.Tag = null;
            node.Nodes.Add(childNode);
            this.InsertCustomAttributes(child, childNode);
          }
      }
      if (showEvents.Checked) {
        i = (int)Icons.Event;
        EventInfo[] eventItems = type.GetEvents(BindingFlags.Instance | BindingFlags.Public);
        foreach (EventInfo child in eventItems) {
          TreeNode childNode = new TreeNode(child.ToString(), i, i);
          node.Nodes.Add(childNode);
          this.InsertCustomAttributes(child, childNode);
        }
      }
      if (showMethods.Checked) {
        i = (int)Icons.Method;
        MethodInfo[] methodItems = type.GetMethods(BindingFlags.Instance | BindingFlags.Public);
        foreach (MethodInfo child in methodItems) {
          // These are substring tests, not prefix tests, so any method whose name contains one of
          // them anywhere is hidden as well.
          if (child.Name.IndexOf("get_") < 0 && child.Name.IndexOf("set_") < 0 &&
              child.Name.IndexOf("add_") < 0 && child.Name.IndexOf("remove_") < 0) {
            TreeNode childNode = new TreeNode(child.ToString(), i, i);
            node.Nodes.Add(childNode);
            // Parameterless methods that return arrays or sequences are invoked while the tree is
            // built.
            this.InsertMethodItems(item, childNode, child);
            this.InsertCustomAttributes(child, childNode);
          }
        }
      }
    }
  }

  void InsertCustomAttributes(Type type, TreeNode node) {
    if (showAttrib.Checked) {
      int i = (int)Icons.Attribute;
      // Inherited attributes are included; each attribute node is tagged, so expanding it lists
      // the attribute's own members.
      Object[] attributes = type.GetCustomAttributes(true);
      for (int j = 0; j < attributes.Length; j++) {
        Object attribute = attributes[j];
        TreeNode childNode = new TreeNode(attribute.ToString(), i, i);
        node.Nodes.Add(childNode);
        childNode.Tag = attribute;
      }
    }
  }

  void InsertCustomAttributes(MemberInfo info, TreeNode node) {
    if (showAttrib.Checked) {
      int i = (int)Icons.Attribute;
      Object[] attributes = info.GetCustomAttributes(true);
      for (int j = 0; j < attributes.Length; j++) {
        Object attribute = attributes[j];
        TreeNode childNode = new TreeNode(attribute.ToString(), i, i);
        node.Nodes.Add(childNode);
        childNode.Tag = attribute;
      }
    }
  }

  /// <summary>
  /// Adds one listed element under child with the element as its Tag; a null element is shown
  /// as <null>.
  /// </summary>
  static void AddElementNode(TreeNode child, object print) {
    // For example, the string "abc" appears as "System.String abc".
    TreeNode grandChild = new TreeNode(print == null ? "<null>" : print.GetType().FullName + " " + print.ToString());
    grandChild.Tag = print;
    child.Nodes.Add(grandChild);
  }

  /// <summary>
  /// Acts only on parameterless methods: an array return is invoked and its elements listed, a
  /// return type of exactly IEnumerable is enumerated, and any IEnumerator return is walked. Other
  /// return types are not invoked.
  /// </summary>
  void InsertMethodItems(object item, TreeNode child, MethodInfo m) {
    if (m.GetParameters().Length == 0) {
      if (typeof(Array).IsAssignableFrom(m.ReturnType)) {
        Array array = m.Invoke(item, Type.EmptyTypes) as Array;
        if (array != null)
          foreach (object print in array) {
            AddElementNode(child, print);
          }
        // Clearing the Tag makes a later expand treat the node as a group and keep this list,
        // rather than replace it with the container's members.
        child.Tag = null;
      } else {
        // This is an exact type comparison, so methods that return a more specific enumerable type
        // are not listed by this branch.
        if (typeof(IEnumerable) == m.ReturnType) {
          IEnumerable enu = m.Invoke(item, Type.EmptyTypes) as IEnumerable;
          if (enu != null)
            foreach (object print in enu) {
              AddElementNode(child, print);
            }
          child.Tag = null;
        } else if (typeof(IEnumerator).IsAssignableFrom(m.ReturnType)) {
          IEnumerator enu = m.Invoke(item, Type.EmptyTypes) as IEnumerator;
          if (enu != null)
            while (enu.MoveNext()) {
              AddElementNode(child, enu.Current);
            }
          child.Tag = null;
        }
      }
    }
  }

  void InsertInterfaceChilds(TreeNode node, Type type) {
    if (type == null) {
      return;
    }

    // set title:
    bool itf = true;
    // For example, a type Foo with interfaces IBar and IBaz gets the title "Foo: IBar, IBaz".
    string txt = type.Name;
    foreach (Type t in type.GetInterfaces()) {
      if (itf)
        txt += ": ";
      else
        txt += ", ";
      itf = false;
      txt += t.Name;
    }
    node.Text = txt;

    // childs:
    node.Nodes.Clear();

    // attributes:
    int i = (int)Icons.Attribute;
    TypeAttributes attr = type.Attributes;
    TreeNode attrNode = new TreeNode(attr.ToString(), i, i);
    node.Nodes.Add(attrNode);

    // Only properties are listed for the type node, and none of these nodes has a Tag, so they
    // never expand.
    if (showProps.Checked) {
      // interface members:
      MemberInfo[] items = type.GetMembers(BindingFlags.Instance | BindingFlags.Public | BindingFlags.GetProperty);
      foreach (MemberInfo child in items) {
        PropertyInfo prop = child as PropertyInfo;
        if (child.Name.IndexOf("__") < 0 && prop != null) {
          i = (int)Icons.ReadWrite;
          // An indexer gets the indexer icon; a property that is writable but not readable gets
          // the write-only icon; a readable one gets read-write; one without a setter gets
          // read-only.
          if (prop.GetIndexParameters().Length > 0)
            i = (int)Icons.Indexer;
          else if (prop.CanWrite) {
            if (!prop.CanRead)
              i = (int)Icons.WriteOnly;
          } else
            i = (int)Icons.ReadOnly;
          TreeNode childNode = new TreeNode(prop.ToString(), i, i);
          node.Nodes.Add(childNode);
        }
      }
    }

    // events:
    if (showEvents.Checked) {
      i = (int)Icons.Event;
      EventInfo[] eventItems = type.GetEvents(BindingFlags.Instance | BindingFlags.Public);
      foreach (EventInfo child in eventItems) {
        TreeNode childNode = new TreeNode(child.ToString(), i, i);
        node.Nodes.Add(childNode);
      }
    }

    // methods:
    if (showMethods.Checked) {
      i = (int)Icons.Method;
      MethodInfo[] methodItems = type.GetMethods(BindingFlags.Instance | BindingFlags.Public);
      foreach (MethodInfo child in methodItems) {
        if (child.Name.IndexOf("get_") < 0 && child.Name.IndexOf("set_") < 0 &&
            child.Name.IndexOf("add_") < 0 && child.Name.IndexOf("remove_") < 0) {
          TreeNode childNode = new TreeNode(child.ToString(), i, i);
          node.Nodes.Add(childNode);
        }
      }
    }
  }

}

}
