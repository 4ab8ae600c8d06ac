using System;
using D = System.Drawing;
using Drareno.Drawing;

namespace Drareno.Controls.Design
{

/// <summary> a Combo box for selecting an Alignment</summary>

public class AlignCombo : EnumCombo
{
  /// <summary>
  /// EnumCombo takes its item values from this type.
  /// </summary>
  protected override Type ContainedType {
    get {
      return typeof(Align);
    }
  }
  /// <summary> get/set the align</summary>

  public Align Align {
    get
    {
	  // The cast throws if nothing is selected, because SelectedItem is then null.
	  return (Align) SelectedItem;
    }
    set
    {
	  // The value is boxed; it is selected only if an equal item is in the list.
	  SelectedItem = value;
	}
  }

#region  Constructors

  /// <summary> built in constructor</summary>

  public AlignCombo() : base()
  { }
  
#endregion   // Constructors

};  // AlignCombo

/// <summary> a Combo box for selecting an Image Alignment</summary>

public class ImageAlignCombo : EnumCombo
{
  /// <summary>
  /// Same pattern as AlignCombo: the type fixes the list and the getter casts SelectedItem.
  /// </summary>
  protected override Type ContainedType {
    get {
      return typeof(ImageAlign);
    }
  }
  /// <summary> get/set the image align</summary>

  public ImageAlign ImageAlign {
    get
    {
	  // Throws when the selection is empty.
	  return (ImageAlign) SelectedItem;
    }
    set
    {
	  SelectedItem = value;
	}
  }

#region  Constructors

  /// <summary> built in constructor</summary>

  public ImageAlignCombo() : base()
  { }
  
#endregion   // Constructors

};  // ImageAlignCombo

/// <summary> a Combo box for selecting a TextStyle</summary>

public class TextStyleCombo : EnumCombo
{
  /// <summary>
  /// The TextStyle values fill the list.
  /// </summary>
  protected override Type ContainedType {
    get {
      return typeof(TextStyle);
    }
  }
  /// <summary> get/set the style</summary>

  public TextStyle TextStyle {
    get
    {
	  // Throws when the selection is empty.
	  return (TextStyle) SelectedItem;
    }
    set
    {
	  SelectedItem = value;
	}
  }

#region  Constructors

  /// <summary> built in constructor</summary>

  public TextStyleCombo() : base()
  { }
  
#endregion   // Constructors

};  // TextStyleCombo

/// <summary> a Combo box for selecting numbered list type</summary>

public class NumStyleCombo : EnumCombo
{
  /// <summary>
  /// The class name differs from the enum it wraps, NumberStyle.
  /// </summary>
  protected override Type ContainedType {
    get {
      return typeof(NumberStyle);
    }
  }

  /// <summary> get/set the number style</summary>

  public NumberStyle NumberStyle {
    get
    {
	  // Throws when the selection is empty.
	  return (NumberStyle) SelectedItem;
    }
    set
    {
	  SelectedItem = value;
	}
  }

#region  Constructors

  /// <summary> built in constructor</summary>

  public NumStyleCombo() : base()
  { }
  
#endregion   // Constructors

};  // NumStyleCombo

/// <summary> a Combo box for selecting a MapMode</summary>

public class MapModeCombo : EnumCombo
{
  protected override Type ContainedType {
    get {
      // This is the enum nested inside ColorTable.
      return typeof(ColorTable.MapMode);
    }
  }
  /// <summary> get/set the map mode</summary>

  public ColorTable.MapMode MapMode {
    get
    {
	  // Throws when the selection is empty.
	  return (ColorTable.MapMode) SelectedItem;
    }
    set
    {
	  SelectedItem = value;
	}
  }

#region  Constructors

  /// <summary> built in constructor</summary>

  public MapModeCombo() : base()
  { }
  
#endregion   // Constructors

};  // MapModeCombo

/// <summary> a Combo box for selecting a Dash Style</summary>

public class DashCombo : EnumCombo
{
  protected override Type ContainedType {
    get {
      // These are System.Drawing.Drawing2D values, so the selection can go straight to a Pen.
      return typeof(D.Drawing2D.DashStyle);
    }
  }
  /// <summary> returns the selected item</summary>

  public D.Drawing2D.DashStyle DashStyle {
    get
    {
	  // Throws when the selection is empty.
	  return (D.Drawing2D.DashStyle) SelectedItem;
    }
    set
    {
	  SelectedItem = value;
	}
  }

#region  Constructors

  /// <summary> built in constructor</summary>

  public DashCombo() : base()
  { }
  
#endregion   // Constructors

}   // DashCombo

/// <summary> a Combo box for selecting a PenAlignment</summary>

public class PenAlignCombo : EnumCombo
{
  protected override Type ContainedType {
    get {
      // This is the GDI+ pen alignment enum.
      return typeof(D.Drawing2D.PenAlignment);
    }
  } 
  /// <summary> returns the selected item</summary>

  public D.Drawing2D.PenAlignment PenAlignment {
    get
    {
	  // Throws when the selection is empty.
	  return (D.Drawing2D.PenAlignment) SelectedItem;
    }
    set
    {
	  SelectedItem = value;
	}
  }

#region  Constructors

  /// <summary> built in constructor</summary>

  public PenAlignCombo() : base()
  { }
  
#endregion   // Constructors

}   // PenAlignCombo

/// <summary> a Combo box for selecting a Line Join</summary>

public class LineJoinCombo : EnumCombo
{
  protected override Type ContainedType {
    get {
      // This is the GDI+ line join enum.
      return typeof(D.Drawing2D.LineJoin);
    }
  }
  /// <summary> returns the selected item</summary>

  public D.Drawing2D.LineJoin LineJoin {
    get
    {
	  // Throws when the selection is empty.
	  return (D.Drawing2D.LineJoin) SelectedItem;
    }
    set
    {
	  SelectedItem = value;
	}
  }

#region  Constructors

  /// <summary> built in constructor</summary>

  public LineJoinCombo() : base()
  { }
  
#endregion   // Constructors

}   // LineJoinCombo

/// <summary> a Combo box for selecting a Hatch Style</summary>

public class HatchStyleCombo : EnumCombo
{
  protected override Type ContainedType {
    get {
      // This is the GDI+ hatch style enum, which has many values, so the list is long.
      return typeof(D.Drawing2D.HatchStyle);
    }
  }
 /// <summary> returns the selected item</summary>

  public D.Drawing2D.HatchStyle HatchStyle {
    get
    {
	  // Throws when the selection is empty.
	  return (D.Drawing2D.HatchStyle) SelectedItem;
    }
    set
    {
	  SelectedItem = value;
	}
  }

#region  Constructors

  /// <summary> built in constructor</summary>

  public HatchStyleCombo() : base()
  { }
  
#endregion   // Constructors

}   // HatchStyleCombo

/// <summary> a Combo box for selecting a Unit</summary>

public class UnitCombo : EnumCombo
{
  protected override Type ContainedType {
    get {
      // QuantitySelector uses this as its unit part.
      return typeof(Unit);
    }
  }
  /// <summary> returns the selected item</summary>

  public Unit Unit {
    get
    {
	  // Throws when the selection is empty, which QuantitySelector.Quantity reads directly.
	  return (Unit) SelectedItem;
    }
    set
    {
	  SelectedItem = value;
	}
  }

#region  Constructors

  /// <summary> built in constructor</summary>

  public UnitCombo() : base()
  { }
  
#endregion   // Constructors

}   // UnitCombo

/// <summary> a Combo box for selecting a Unit Prefix</summary>

public class UnitPrefixCombo : EnumCombo
{
  protected override Type ContainedType {
    get {
      // QuantitySelector uses this as its prefix part.
      return typeof(UnitPrefix);
    }
  }
  /// <summary> returns the selected item</summary>

  public UnitPrefix Prefix {
    get
    {
	  // Throws when the selection is empty.
	  return (UnitPrefix) SelectedItem;
    }
    set
    {
	  SelectedItem = value;
	}
  }

#region  Constructors

  /// <summary> built in constructor</summary>

  public UnitPrefixCombo() : base()
  { }
  
#endregion   // Constructors

}   // UnitPrefixCombo

}   // Drareno.Controls.Design
