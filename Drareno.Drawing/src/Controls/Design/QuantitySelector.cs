using System;
using Drareno.Drawing;
using W = System.Windows.Forms;
using D = System.Drawing;

namespace Drareno.Controls.Design
{

/// <summary> compound Control class for selecting a Quantity</summary>

public class QuantitySelector : PanelBase
{

#region  Constructors

  /// <summary> basic constructor</summary>

  public QuantitySelector()
  {
	valueBox = new MagicTextBox();
	unitCombo = new UnitCombo();
	prefCombo = new UnitPrefixCombo();
    // Signed floating-point input is allowed, and the value starts at 0.
    valueBox.Domain = TextBoxDomain.Numbers;
	valueBox.Number = 0.0;
    valueBox.TextAlign = W.HorizontalAlignment.Right;
    valueBox.ContentValidChanged += new EventHandler(OnContentValidChanged);
    Controls.Add(valueBox);
    Controls.Add(prefCombo);
    Controls.Add(unitCombo);
    // The panel's font is pinned to the default, so the 22-pixel child heights below fit.
    Font = W.Control.DefaultFont;
    TabStop = false;
    // All four fields must be set before UpdateLayout, which reads each of them.
    _valueWidth = 120;
    _prefWidth = 32;
    _unitWidth = 32;
    _insets = 8;
	UpdateLayout();
  }

#endregion   // Constructors

#region  Properties

  /// <summary> the width of the valueBox</summary>

  public int ValueWidth {
    get
    {
	  return _valueWidth;
	}
	set
	{
	  // Negative widths are clamped to 0; each setter re-runs the layout immediately.
	  _valueWidth = Math.Max(value, 0);
	  UpdateLayout();
	}
  }

  /// <summary> the width of the prefixCombo</summary>

  public int PrefixWidth {
    get
    {
	  return _prefWidth;
	}
	set
	{
	  _prefWidth = Math.Max(value, 0);
	  UpdateLayout();
	}
  }

  /// <summary> the width of the unitCombo</summary>

  public int UnitWidth {
    get
    {
	  return _unitWidth;
	}
	set
	{
	  _unitWidth = Math.Max(value, 0);
	  UpdateLayout();
	}
  }

  /// <summary> the distance between valueBox, prefixCombo and unitCombo</summary>

  public int Insets {
    get
    {
	  return _insets;
	}
	set
	{
	  _insets = Math.Max(value, 0);
	  UpdateLayout();
	}
  }

  /// <summary> get/set the Quantity</summary>

  public Quantity Quantity {
    get
    { double v = valueBox.Number;
	  UnitPrefix pref = prefCombo.Prefix;
      Unit u = unitCombo.Unit;
	  return new Quantity(v, pref, u);
	}
	set
	{
	  // The incoming value is copied first; each part is then sent to its own child control.
	  Quantity q = new Quantity(value);
      valueBox.Number = q.Value;
	  prefCombo.Prefix = q.Prefix;
	  unitCombo.Unit = q.Unit;
	}
  }

  /// <summary> whether the content validates</summary> 

  public override bool ContentValid {
	// Only the number box is checked, since the two enum combos can only hold listed values.
	get
	{ return valueBox.ContentValid;
	}
  }

#endregion   // Properties

#region  Methods

  /// <summary> called when disposing the object</summary>
  ///
  /// <param name="disposing"> true if disposing</param>
  
  protected override void Dispose(bool disposing) {
    // The handler is removed even when disposing is false.
    valueBox.ContentValidChanged -= new EventHandler(OnContentValidChanged);
    base.Dispose(disposing);
  }

  /// <summary> computes the layout</summary>

  private void UpdateLayout() {
	// valueBox
    valueBox.Location = new D.Point(0,0);
    valueBox.Size = new D.Size(_valueWidth, 22);
	// prefCombo
    int x = _valueWidth + _insets;
    prefCombo.Location = new D.Point(x,0);
    prefCombo.Size = new D.Size(_prefWidth, 22);
    // unitCombo
    x += _prefWidth + _insets;
    unitCombo.Location = new D.Point(x,0);
    // The unit combo is 24 pixels high while the others are 22; the panel is 25 pixels high to fit
    // it.
    unitCombo.Size = new D.Size(_unitWidth, 24);
    // size
    x += _unitWidth;
    Size = new D.Size(x, 25);
  }

#endregion   // Methods

#region  Data members

  // the value box Control
  private MagicTextBox valueBox;

  // the unit Control
  private UnitCombo unitCombo;

  // the unit prefix Control
  private UnitPrefixCombo prefCombo;
 
  // the value width
  private int _valueWidth;

  // the prefix width
  private int _prefWidth;

  // the unit width
  private int _unitWidth;

  // the insets
  private int _insets;

#endregion   // Data members
}   // QuantitySelector

}   // Drareno.Controls.Design
