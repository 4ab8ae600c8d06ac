using System;
using Drareno.Drawing;
using Drareno.Services;
using Drareno.Services.Drawing;
using W = System.Windows.Forms;
using D = System.Drawing;

namespace Drareno.Controls.Design
{
/// <summary> a Combo box for selecting a Resource.
/// </summary>

public abstract class ContainerCombo : TextComboBox
{

#region  Constructors

  /// <summary> default constructor (no search path)</summary>

  public ContainerCombo() : base()
  {
	// Starts cleared, so ContentValid depends only on Valid until the control first gets focus.
	_entered = false;
    DropDownStyle = W.ComboBoxStyle.DropDown;
	DropDownWidth = 256;
	// The list is filled once at construction and again on every drop-down, so new container
	// entries show up.
	Init();
  }

#endregion   // Constructors

#region  Properties

  /// <summary> whether the content validates</summary> 

  public bool ContentValid
  {
	// Reports invalid for the whole time the box has focus, and becomes valid only after a
	// validation pass succeeds.
	get
	{ return Valid && (_entered == false);
	}
  }

#endregion   // Properties

#region  Events

  /// <summary> ContentValid property changed</summary>

  public event EventHandler ContentValidChanged;

  /// <summary> generate a ContentValidChanged event</summary>

  protected virtual void OnContentValidChanged() {
	if (ContentValidChanged != null) {
	 ContentValidChanged(this, EventArgs.Empty);
	}
  }

#endregion   // Events

#region  Methods

  /// <summary> called to verify input.</summary>
  ///
  /// <returns> whether the Resource name is valid</returns>

  protected abstract bool Valid {
    get;
  }

  /// <summary> called to initalize list</summary>

  protected abstract void Init();

  /// <summary> called when the pulldown is invoked</summary>

  protected override void OnDropDown(EventArgs e) {
	// The list is rebuilt before the base shows it; each Init restores the current selection.
	Init();
	base.OnDropDown(e);
  }

  /// <summary> called when input gets the focus</summary>

  protected override void OnEnter(EventArgs e) {
	_entered = true;
	// Listeners are told right away that content went invalid on entry.
	OnContentValidChanged();
	base.OnEnter (e);
  }

  /// <summary> called when the text is validating</summary>

  protected override void OnValidating(System.ComponentModel.CancelEventArgs e) {
	// Valid is read once here; in the subclasses that read can also change Text, Items and the
	// selection.
	if (Valid) {
	 _entered = false;
	 OnContentValidChanged();
	} else {
	 // Cancelling keeps focus in the box, and _entered stays set, so ContentValid remains false.
	 e.Cancel = true;
	}
	base.OnValidating(e);
  }

#endregion   // Methods

  // set on entering, cleared after successful validation
  protected bool _entered;

}   // ContainerCombo

/// <summary> Combo Box for selecting a Color</summary>

public class ColorCombo : ContainerCombo
{

#region  Constructors

  /// <summary> default Constructor</summary>

  public ColorCombo() : base()
  { }
  
#endregion   // Constructors

#region  Properties

  /// <summary> get/set the selected Color</summary>

  public D.Color Color {
	get
	{ string nam = SelectedItem as string;
	  D.Color c = D.Color.Empty;
	  if (nam != null && nam.Length > 0) {
	   // Looked up by the selected name, not the typed text; an empty or missing selection gives
	   // Color.Empty.
	   c = _colors[nam];
	  }
	  return c;
	}
	set
	{ string nam = _colors.ToName(value);
      // A name not already listed is added first so that SelectedItem can take it.
      if (nam != null && !Items.Contains(nam)) {
	   Items.Add(nam);
      }
      SelectedItem = nam;
    }
  }

#endregion   // Properties

#region  Methods

  /// <summary> implements ContainerCombo's abstract property</summary>

  protected override bool Valid {
    get
    { string txt = Text;
      D.Color c = _colors[txt];
      // Blank text and the literal "Empty" pass as valid even though they resolve to an empty
      // colour.
      bool b = !ColorContainer.IsEmpty(c) || (txt == "") || (txt == "Empty");
      // The parsed colour is written back, so reading Valid changes the selection as a side
      // effect.
      Color = c;
      return b;
    }
  }

  /// <summary> implements ContainerCombo's abstract method</summary>

  protected override void Init() {
	// The selection is saved before Items.Clear, which drops it, and restored at the end.
	D.Color c = Color;
	Items.Clear();
	// The leading blank entry lets the user pick no colour; the same pattern is used in every
	// combo below.
	Items.Add("");
	foreach (string key in _colors.GetKeyList())
	  Items.Add(key);
	Color = c;
  }

#endregion   // Methods

  // has a reference to a Color service container
  private static IColorService _colors = ColorContainer.Instance;

}   // ColorCombo

/// <summary> Combo Box for selecting a Pen</summary>

public class PenCombo : ContainerCombo
{

#region  Constructors

  /// <summary> default Constructor</summary>

  public PenCombo() : base()
  { }

#endregion   // Constructors

#region  Properties

  /// <summary> get/set the selected Pen</summary>

  public D.Pen Pen {
	get
	{ string nam = SelectedItem as string;
	  D.Pen p = null;
	  if (nam != null && nam.Length > 0) {
	   p = _pens.FromName(nam);
	  }
	  return p;
	}
	set
	{ string nam = _pens.ToName(value);
      if (nam != null && !Items.Contains(nam)) {
	   Items.Add(nam);
      }
      SelectedItem = nam;
    }
  }

#endregion   // Properties

#region  Methods

  /// <summary> implements ContainerCombo's abstract property</summary>

  protected override bool Valid {
    get
    { string txt = Text;
      bool b = true;
      // Empty text is valid and means no pen; in that case the selection is left as it is.
      if (txt.Length > 0) {
        D.Pen p = _pens.FromName(txt);
        if (p != null) {
          string nam = _pens.ToName(p);
          // Text is replaced with the container's own name for the pen, so entered text is
          // normalised to the stored key.
          Text = nam;
          if (!Items.Contains(nam)) {
	       Items.Add(nam);
          }
          SelectedItem = nam;
        }
        b = (p != null);
      }
      return b;
    }
  }

  /// <summary> implements ContainerCombo's abstract method</summary>

  protected override void Init() {
	// The selection is saved before clearing and restored after the list is rebuilt.
	D.Pen p = Pen;
	Items.Clear();
	Items.Add("");
	foreach (string key in _pens.GetKeyList())
	  Items.Add(key);
	Pen = p;
  }

#endregion   // Methods

  // has a reference to a Pen service container
  private static IPenService _pens = PenContainer.Instance;

}   // PenCombo

/// <summary> Combo Box for selecting a Brush</summary>

public class BrushCombo : ContainerCombo
{

#region  Constructors

  /// <summary> default Constructor</summary>

  public BrushCombo() : base()
  { }

#endregion   // Constructors

#region  Properties

  /// <summary> get/set the selected Brush.</summary>

  public D.Brush Brush {
	get
	{ string nam = SelectedItem as string;
	  D.Brush b = null;
	  if (nam != null && nam.Length > 0) {
	   b = _brushes.FromName(nam);
	  }
	  return b;
	}
	set
	{ string nam = _brushes.ToName(value);
      if (nam != null && !Items.Contains(nam)) {
	   Items.Add(nam);
      }
      SelectedItem = nam;
    }
  }

#endregion   // Properties

#region  Methods

  /// <summary> implements ContainerCombo's abstract property</summary>

  protected override bool Valid {
    get
    { string txt = Text;
      bool b = true;
      // Empty text is valid and means no brush; otherwise the name must resolve through the
      // container.
      if (txt.Length > 0) {
        D.Brush br = _brushes.FromName(txt);
        if (br != null) {
          string nam = _brushes.ToName(br);
          // Text is replaced with the container's own name for the brush, so entered text is
          // normalised to the stored key.
          Text = nam;
          if (!Items.Contains(nam)) {
	       Items.Add(nam);
          }
          SelectedItem = nam;
        }
        b = (br != null);
      }
      return b;
    }
  }

  /// <summary> implements ContainerCombo's abstract method</summary>

  protected override void Init() {
	// The selection is saved before clearing and restored after the list is rebuilt.
	D.Brush b = Brush;
	Items.Clear();
	Items.Add("");
	foreach (string key in _brushes.GetKeyList())
	  Items.Add(key);
	Brush = b;
  }

#endregion   // Methods

  // has a reference to a Brush service container
  private static IBrushService _brushes = BrushContainer.Instance;

}   // BrushCombo

/// <summary> Combo Box for selecting an Image</summary>

public class ImageCombo : ContainerCombo
{

#region  Constructors

  /// <summary> default Constructor</summary>

  public ImageCombo() : base()
  { }

#endregion   // Constructors

#region  Properties

  /// <summary> get/set the selected Image
  ///
  /// note: First searches the Image container, and failing that, peforms a
  /// directory search along the search path.  On a successful search, the fully
  /// qualified path is added to the list and selected</summary>

  public string ImageName 
  {
    get
    {
      return SelectedItem as string;
    }
    set
    {
	  // null is treated as the empty string before lookup; a name that does not resolve leaves the
	  // selection unchanged.
	  if (value == null)
	    value = "";
      D.Image im = _images.Get(value);
      if (im != null) {
	    string nam = _images.ToName(im);
        if (nam != null && !Items.Contains(nam)) {
	     Items.Add(nam);
        }
        SelectedItem = nam;
	  }
	}
  }

#endregion   // Properties

#region  Methods

  /// <summary> implements ContainerCombo's abstract property</summary>

  protected override bool Valid {
    get
    { bool b = true;
	  string txt = Text;
	  D.Image im = null;
      if (txt.Length > 0) {
        im = _images.Get(txt);
        b = (im != null);
      }
	  // An invalid or empty entry is passed on as "" and, because it does not resolve, leaves the
	  // current selection in place.
	  ImageName = (im != null) ? _images.ToName(im) : "";
      return b;
    }
  }

  /// <summary> implements ContainerCombo's abstract method</summary>

  protected override void Init() {
	string txt;
	string nam = ImageName;
	Items.Clear();
	Items.Add("");
	// Each source is wrapped on its own, so a failure reading the container still lets the
	// search-path entries load.
	try {
	  foreach (object o in _images.GetKeyList()) {
	    txt = (string) o;
	    Items.Add(txt);
      }
	} catch (Exception e) {
	  Logger.LogError(this, "Init", "(1)", e);
	}
	try {
	  foreach (object o in _images.SearchPath.GetFullList()) {
	    txt = (string) o;
		// A search-path entry is listed only if the container does not already resolve it, which
		// avoids duplicate entries.
		if (_images.Get(txt) == null) {
	      Items.Add(txt);
        }
      }
	} catch (Exception e) {
	  Logger.LogError(this, "Init", "(2)", e);
	}
	// The selection is restored after both sources are loaded, so a path-only name can be matched
	// again.
	ImageName = nam;
  }

#endregion   // Methods

  // has a reference to a Image service container
  private static IImageService _images = ImageContainer.Instance;

}   // ImageCombo

/// <summary> Combo Box for selecting a Font</summary>

public class FontCombo : ContainerCombo
{

#region  Constructors

  /// <summary> default Constructor</summary>

  public FontCombo() : base()
  { }
  
#endregion   // Constructors

#region  Properties

  /// <summary> get/set the selected Font</summary>

  public string FontName {
    get
    {
      return SelectedItem as string;
    }
    set
    {
	  // null is treated as "" in the setter; unlike ImageName, a name that does not resolve
	  // selects the blank entry.
	  if (value == null)
	    value = "";
      FontInfo fi = _fonts.Get(value);
      if (fi != null) {
	   string nam = _fonts.ToName(fi);
       if (nam != null && !Items.Contains(nam)) {
	    Items.Add(nam);
       }
       SelectedItem = nam;
	  } else {
	   SelectedItem = "";
	  }
	}
  }

#endregion   // Properties

#region  Methods

  /// <summary> implements ContainerCombo's abstract property</summary>

  protected override bool Valid {
    get
    { bool b = true;
	  string txt = Text;
	  FontInfo fi = null;
      if (txt.Length > 0) {
        fi = _fonts.Get(txt);
        b = (fi != null);
      }
	  // An unresolved or empty entry clears the selection to the blank item.
	  FontName = (fi != null) ? _fonts.ToName(fi) : "";
      return b;
    }
  }

  /// <summary> implements ContainerCombo's abstract method</summary>

  protected override void Init() {
	// The selection is saved before clearing and restored after the list is rebuilt.
	string nam = FontName;
	Items.Clear();
	Items.Add("");
	foreach (string key in _fonts.GetKeyList())
	  Items.Add(key);
	FontName = nam;
  }

#endregion   // Methods

  // has a reference to a Font service container
  private static IFontService _fonts = FontContainer.Instance;

}   // FontCombo

}   // Drareno.Controls.Design
