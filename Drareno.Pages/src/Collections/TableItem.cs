/*
 * A table cell that is also a list of scaled drawables. It stores its owning table, its row and
 * column position, and its own formatting: border pens, brush, cell span, orientation, color table
 * and scale mode. Alignment, text, number and image settings are kept in one FullAlignedAttrib,
 * and the matching properties pass straight through to it. Add, Insert and Remove keep each
 * child's owner in step by calling Init with this cell or with null, and they raise a change
 * event. SetContext fixes the table and position that Row, Column, GetRow and GetColumn read. Set
 * copies another cell's formatting and deep-copies its children.
 */
namespace Drareno.Collections {
  using System;
  using System.Collections;
  using System.ComponentModel;
  using System.Drawing;
  using System.Drawing.Design;
  using System.Text;

  using Drareno.Alias;
  using Drareno.Drawing;
  using Drareno.Drawing.Design;
    
  [
  DefaultProperty("Items"),
  TypeConverterAttribute(typeof(ExpandableObjectConverter))
  ]
  public class TableItem : ListBase, 
  IAssignable, 
  IAliasCollection, 
  IFullAlignable, 
  IScaleModeProvider,
  ITableElementList {
    private TableBase _table = null;
    /// <summary>
    /// Every alignment, text, number and image property reads and writes this object, so Set copies
    /// all of them in one call through _attrib.Set.
    /// </summary>
    private FullAlignedAttrib	_attrib = new FullAlignedAttrib();
    /// <summary>
    /// _right backs VertBorderPen and _bottom backs HorBorderPen; BorderPens writes both at once.
    /// </summary>
    private Pen _right = null;
    private Pen _bottom = null;
    private Brush _brush = null;
    /// <summary>
    /// Width and height start at 1, and TableItemFormatter writes CellSize only when either value
    /// differs from 1.
    /// </summary>
    private int _iWidth = 1;
    private int _iHeight = 1;
    /// <summary>
    /// X holds the column and Y holds the row, both zero-based; SetContext clamps both so neither
    /// is below -1.
    /// </summary>
    private Point _pos = new Point();
    private string _key = null;

    private ColorTable _colTable = null;
    private ItemOrient _orient = ItemOrient.None;
    private TolScaleMode _scaleMode = TolScaleMode.None;

    /// <summary>
    /// A cell built this way has no table, so GetRow and GetColumn return null until SetContext is
    /// called.
    /// </summary>
    public TableItem() : base(CollectionBase.DefaultCapacity) {
      Init();
    }

    public TableItem(TableBase t) : base(CollectionBase.DefaultCapacity) {
      _table = t;
      Init();
    }

    /// <summary>
    /// Both constructors run this, so every new cell starts with an empty text color.
    /// </summary>
    void Init() {
      TextColor = Color.Empty;
    }

    /// <summary>
    /// Children are disposed before the list is cleared, because they can no longer be reached
    /// afterwards. The color table is disposed along with the cell.
    /// </summary>
    public virtual void Dispose() {
      foreach (IScaledDrawable child in this)
        child.Dispose();

      base.Clear();

      _table = null;
      _attrib = null;
      _right = null;
      _bottom = null;
      _brush = null;
      _key = null;

      if (_colTable!= null) {
        _colTable.Dispose();
        _colTable = null;
      }

    }


    [Category("Alias")]
    public string AliasKey {
      set {
        _key = value;
      }
      get {
        return _key;
      }
    }
    [Category("Alias")]
    public string AliasId {
      get {
        // Built from the zero-based position and the runtime type name; for a TableItem at row 2,
        // column 3 this gives "[TableItem] r=2;c=3".
        return "[" + GetType().Name + "] r=" + _pos.Y + ";c=" + _pos.X;
      }
    }

    [Category("Alias"),
    Editor(typeof(CollectionEditor), typeof(UITypeEditor))]
    public virtual ICollection AliasElements {
      // Builds a new list on every call, holding only the children that implement IAlias; changes
      // to the returned list do not change the cell.
      get {
        ArrayList l = new ArrayList();

        foreach (IScaledDrawable child in this) {
          IAlias d = child as IAlias;
          if (d != null)
            l.Add(d);
        }

        return l;
      }
    }

    /// <summary>
    /// Hides the base indexer with a typed one. The getter returns null for an entry that is not an
    /// IScaledDrawable. The setter ignores null, calls Init on the new child and raises no change
    /// event.
    /// </summary>
    public new IScaledDrawable this[int index] {
      get {
        return _list[index] as IScaledDrawable;
      }
      set {
        if (value != null) {
          _list[index] = value;
          value.Init(this);
        }
      }
    }

    [Category("Elements")]
    public ITableElementList Items {
      get {
        return this;
      }
      
    }
    
    [Category("Position")]
    public int Row {
      get {
        return _pos.Y;
      }
    }

    internal void SetContext(TableBase t, int row, int col) {
      _table = t;
      // Any value below -1 is raised to -1; for example, a row of -5 is stored as -1.
      _pos.Y = Math.Max(row, -1);
      _pos.X = Math.Max(col, -1);
    }

    [Category("Position")]
    public int Column {
      get {
        return _pos.X;
      }
    }

    public ICollection GetRow() {
      // Passes the zero-based row to the owning table; returns null while the cell has no table.
      return (_table!= null) ? _table.GetRow(_pos.Y) : null;
    }

    public ICollection GetColumn() {
      return (_table!= null) ? _table.GetColumn(_pos.X) : null;
    }

    [Category("Size")]
    public int CellWidth {
      set {
        _iWidth = value;
      }
      get {
        return _iWidth;
      }
    }

    [Category("Size")]
    public int CellHeight {
      set {
        _iHeight = value;
      }
      get {
        return _iHeight;
      }
    }

    [Category("Alignment")]
    public ItemOrient Orientation {
      set {
        _orient = value;
      }
      get {
        return _orient;
      }
    }

    [Category("Alignment")]
    public HorAlign HorAlign {
      set {
        _attrib.HorAlign = value;
      }
      get {
        return _attrib.HorAlign;
      }
    }
    [Category("Alignment")]
    public VertAlign VertAlign {
      set {
        _attrib.VertAlign = value;
      }
      get {
        return _attrib.VertAlign;
      }
    }
    [Category("Alignment")]
    public Align Align {
      set {
        _attrib.Align = value;
      }
      get {
        return _attrib.Align;
      }
    }

    [Category("Text")]
    public Font Font {
      set {
        _attrib.Font = value;
      }
      get {
        return _attrib.Font;
      }
    }

    [Category("Text")]
    public Color TextColor {
      set {
        _attrib.TextColor = value;
      }
      get {
        return _attrib.TextColor;
      }
    }

    [Category("Text")]
    public TextStyle TextStyle {
      set {
        _attrib.TextStyle = value;
      }
      get {
        return _attrib.TextStyle;
      }
    }

    [Category("Number")]
    public Unit Unit {
      set {
        _attrib.Unit = value;
      }
      get {
        return _attrib.Unit;
      }
    }

    [Category("Number")]
    public UnitPrefix Prefix {
      set {
        _attrib.Prefix = value;
      }
      get {
        return _attrib.Prefix;
      }
    }

    [Category("Number")]
    public NumberStyle NumberStyle {
      set {
        _attrib.NumberStyle = value;
      }
      get {
        return _attrib.NumberStyle;
      }
    }
    [Category("Number")]
    public int FractDigits {
      set {
        _attrib.FractDigits = value;
      }
      get {
        return _attrib.FractDigits;
      }
    }

    [Category("Image")]
    public ImageAlign ImageAlign {
      set {
        _attrib.ImageAlign = value;
      }
      get {
        return _attrib.ImageAlign;
      }
    }
    [Category("Image")]
    public float ImageScale {
      set {
        _attrib.ImageScale = value;
      }
      get {
        return _attrib.ImageScale;
      }
    }



    [Category("Drawing"),
    Editor(typeof(BrushEditor), typeof(UITypeEditor)),
    TypeConverter(typeof(BrushConverter))]
    public Brush Brush {
      set {
        _brush = value;
      }
      get {
        return _brush;
      }
    }

    [Category("Drawing"),
    Editor(typeof(PenEditor), typeof(UITypeEditor)),
    TypeConverter(typeof(PenConverter))]
    public Pen VertBorderPen {
      set {
        _right = value;
      }
      get {
        return _right;
      }
    }

    [Category("Drawing"),
    Editor(typeof(PenEditor), typeof(UITypeEditor)),
    TypeConverter(typeof(PenConverter))]
    public Pen HorBorderPen {
      set {
        _bottom = value;
      }
      get {
        return _bottom;
      }
    }
    
    [Category("Drawing"),
    Editor(typeof(PenEditor), typeof(UITypeEditor)),
    TypeConverter(typeof(PenConverter))]
    public Pen BorderPens {
      set {
        // Gives both borders the same pen instance, so the getter then returns it.
        _bottom = _right = value;
      }
      get {
        // Returns a pen only when both border fields refer to the same object; if they differ, or
        // both are null, the result is null.
        return (_bottom==_right) ? _bottom : null;
      }
    }

    [Category("Drawing"),
    TypeConverter(typeof(ColorTableConverter))]
    public ColorTable ColorTable {
      set {
        _colTable = value;
      }
      get {
        return _colTable;
      }
    }

    [Category("Drawing")]
    public TolScaleMode TolScaleMode {
      set {
        _scaleMode = value;
      }
      get {
        return _scaleMode;
      }
    }

    public string Description {
      get {
        // Converts to one-based numbers: a cell at row 0, column 2 gives "Cell[1, 3]".
        return "Cell[" + (Row+1) + ", " + (Column+1) + "]";
      }
    }

    /// <summary>
    /// Input that is not a TableItem is ignored. Position, table, alias key and scale mode are not
    /// copied. Pens and brush are shared by reference, while the color table is copied through its
    /// constructor.
    /// </summary>
    public void Set(object orig) {
      TableItem tob = orig as TableItem;
      if (tob != null) {
        _attrib.Set(tob._attrib);
        _right = tob._right;
        _bottom = tob._bottom;
        _brush = tob._brush;
        _iWidth = tob._iWidth;
        _iHeight = tob._iHeight;
        _orient = tob._orient;
        _colTable = ( tob._colTable!=null) ? new ColorTable(tob._colTable) : null;
        // copy items
        base.Clear();
        foreach (IScaledDrawable child in tob) {
          IScaledDrawable item = (IScaledDrawable)child.Copy();
          this.Add(item);
        }
      }
    }

    /// <summary>
    /// Returns the new index, or -1 when the child is null or already in the list.
    /// </summary>
    public int Add(IScaledDrawable child) {
      int idx = -1;
      if (child != null && !_list.Contains(child)) {
        idx = _list.Add(child);
        child.Init(this);
        FireChangedEvent(CollectionOpCode.ItemAdded, child);
      }
      return idx;
    }

    public bool Contains(IScaledDrawable child) {
      return _list.Contains(child);
    }

    public int IndexOf(IScaledDrawable child) {
      return (child!=null) ? _list.IndexOf(child) : -1;
    }

    /// <summary>
    /// Does nothing for a null child, a child already present, or an index outside 0..Count; an
    /// index equal to Count appends.
    /// </summary>
    public void Insert(int index, IScaledDrawable child) {
      if (child != null && (!_list.Contains(child)) && 
          index>= 0 && index <= _list.Count) {
        _list.Insert(index, child);
        child.Init(this);
        FireChangedEvent(CollectionOpCode.ItemAdded, child);
     }
    }

    public void Remove(IScaledDrawable child) {
      if (child != null && (_list.Contains(child) )) {
        _list.Remove(child);
        // Init(null) detaches the child from this cell before the removal event is raised.
        child.Init(null);
        FireChangedEvent(CollectionOpCode.ItemRemoved, child);
     }
    }

    /// <summary>
    /// Children are drawn in list order with the same size and context, so later children are drawn
    /// over earlier ones.
    /// </summary>
    public virtual void Draw(IGraphics g, float width, float height, Object context) {
      foreach (IScaledDrawable child in _list) {
        child.Draw(g, width, height, context);
      }
    }


    public override string ToString() {
      StringBuilder sb = new StringBuilder(256);

      sb.Append('[');
      bool first = true;
      foreach(IScaledDrawable child in this) {
        if(!first)
          sb.Append(", ");
        first = false;
        sb.Append(child.ToString());
      }
      sb.Append(']');

      // An empty cell produces "[]", which is only 2 characters long, so the method returns an
      // empty string. The same happens with a single child whose ToString is empty. One child "x"
      // gives "[x]".
      return (sb.Length >= 3) ? sb.ToString() : "";
    }


    #region IList Members

    object IList.this[int index] {
      get {
        return _list[index];
      }
      set {
        // A value that is not an IScaledDrawable becomes null, which the typed setter ignores.
        this[index] = value as IScaledDrawable;
      }
    }

    int IList.Add(object child) {
      // Objects that are not IScaledDrawable become null, so Add returns -1 and the list is left
      // unchanged.
      return Add(child as IScaledDrawable);
    }

    bool IList.Contains(object val) {
      return this.Contains(val as IScaledDrawable);
    }

    int IList.IndexOf(object child) {
      return IndexOf(child as IScaledDrawable );
    }

    void IList.Insert(int index, object val) {
      Insert(index, val as IScaledDrawable);
    }

    void IList.Remove(object child) {
      Remove(child as IScaledDrawable);
    }

    #endregion


  }
}
