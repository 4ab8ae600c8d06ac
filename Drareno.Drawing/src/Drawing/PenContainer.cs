using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text.RegularExpressions;
using System.Collections;
using System.ComponentModel;
using System.IO;

using Drareno.Xml;
using Drareno.Util;
using Drareno.Services;
using Drareno.Services.Drawing;
using Drareno.Services.Serial;


namespace Drareno.Drawing {
	/// <summary>
	/// A Services of the <see cref="IPenService"> Interface</see> that manages GDI+ <see cref="System.Drawing.Pen"/>
	/// instances. This class also provides static utility methods for pens.
	/// <para/>
	/// <see cref="PenContainer"/> is a Singleton! Please acces it's public instance using
	/// it's static <see cref="Instance" /> property.
	/// </summary>
	/// <pre>
	/// Resolving of pen names by the <see cref="Get(System.String)" /> method:
	/// =======================================================================
	/// 
	/// P1            ... a pen of color/index 1
	/// P12           ... a pen of color/index 1, dashstyle 2
	/// P123          ... a pen of color/index 1, dashstyle 2, width 3
	/// P1230         ... a pen of color/index 1, dashstyle 2, width 3, alignment 0
	/// Navy;0.5;Dash ... a pen of color Named "Navy", width 0.5, dashstyle Dash
	/// Navy          ... a pen of color Named "Navy"
	/// Navy=Blue     ... a pen of color Named "Blue"
	/// 0             ... a pen of color/index "0": Equivalen with "Get(<i>index</i>)
	/// *             ... a pen with color Empty
	/// L;0.1         ... a pen of brush Named "L", width 0.1:
	///                    Copies fill and pattern from the brush "L",
	///                    while the color and filltype is taken from the pen.
	/// Style1        ... a pen, defined by a Pen-Alias instance that is named "Style1".
	/// </pre>
	/// <para/>
	/// A <see cref="PenContainer"/> is filled with this pens names:
	/// <list type="bullet">
	/// <item><term>Empty</term><description> a pen of color Color.Empty</description></item>
	/// <item><term>Default</term><description> the default pen  (predefined as: P1)</description></item>
	/// <item><term>Default (equal!) Orchid</term><description> Default / P1</description></item>
	/// <item><term>White</term><description> white</description></item>
	/// <item><term>Black (equal!) P2</term><description> Black</description></item>
	/// <item><term>Red (equal!) P3</term><description> Red</description></item>
	/// <item><term>Green (equal!) P4</term><description> Green</description></item>
	/// <item><term>Blue (equal!) P5</term><description> Blue</description></item>
	/// <item><term>Yellow (equal!) P6</term><description> Yellow</description></item>
	/// <item><term>Orange (equal!) P7</term><description> Orange</description></item>
	/// <item><term>GreenYellow (equal!) P8</term><description> GreenYellow</description></item>
	/// <item><term>Cyan (equal!) P9</term><description> Cyan</description></item>
	/// </list>
	/// Attentions: "Equal" means that there are actually two (byte) instances with the same Color/Width/DashStyle.
	/// <para/>
	/// More Pens cann't be added through code, because for missing color indices exists an "automatic" registration.
	/// But alias pens can be defined in the aliases file.
	///
	public class PenContainer : ContainerBase, IPenService {

		// --- Singleton instance ---

		private static PenContainer _instance ;

		/// <summary>
		/// Set once by the constructor from ColorContainer.Instance; every index lookup, color name
		/// and IndexCount in this class goes through it.
		/// </summary>
		private static IColorService _colors ;

		/// <summary>
		/// The single instance of class PenContainer.
		/// </summary>
		public static IPenService Instance {
			get {
				// Monitor locks are reentrant, so a call to Instance made during construction on
				// the same thread gets the object the constructor has already stored.
				lock(typeof(PenContainer)) {
					// The constructor stores itself in _instance, so the result of new is not
					// needed here.
					if(_instance == null) { new PenContainer() ; }
					return _instance ;
				}
			}
		}


		// --- static statics ---

		private static readonly Regex SHORTCUT = new Regex("^P[0-9]+$") ;
		
		/// <summary>
		/// Fallback width for null pens and unparsable widths, and the lower bound applied by
		/// SetPenWidth.
		/// </summary>
		private static readonly float DW = 0.075f ;

		/// <summary>
		/// Indexed by the fourth character of a "P" shortcut. Widths below DW are raised to DW by
		/// SetPenWidth, so entries 0 and 1 both draw at 0.075.
		/// </summary>
		private static readonly float[] WIDTHS = new float[] {
		    0f, 0.001f, 0.15f, 0.325f, 0.5f, 0.75f, 1.0f, 1.5f, 2.0f, 2.5f
		} ;

		/// <summary>
		/// Entries 0 and 1 are both Center, as DASH_STYLES has two Solid entries. ToName's
		/// first-match search yields 0 and can drop the digit, and FromName's default of 1 gives
		/// the same value.
		/// </summary>
		private static readonly PenAlignment[] ALIGNMENTS = new PenAlignment[] {
		    PenAlignment.Center,
		    PenAlignment.Center,
		    PenAlignment.Inset ,
		    PenAlignment.Left  ,
		    PenAlignment.Outset,
		    PenAlignment.Right 
		} ;

		/// <summary>
		/// Indexed by the third character of a "P" shortcut; see ALIGNMENTS for why Solid appears
		/// twice.
		/// </summary>
		private static readonly DashStyle[] DASH_STYLES = new DashStyle[] {
		    DashStyle.Solid,
		    DashStyle.Solid,
		    DashStyle.Dash ,
		    DashStyle.DashDot,
		    DashStyle.DashDotDot,
		    DashStyle.Dot 
		} ;

		/// <summary>
		/// The default width.
		/// </summary>
		/// <seealso cref="ImageContainer.Default" />
		///
		public static float DefaultPenWidth { get { return DW; } }

		/// <summary>
		/// The (infamous) EMPTY tester.
		/// </summary>
		/// <returns>
		/// true when p is null or when p.ColorcontainEmpty.
		/// </returns>
		///
		public static bool IsEmpty(Pen p) {
			return (p == null || ColorContainer.IsEmpty(p.Color)) ;
		}

		/// <summary>
		/// Gets a pen's expected width (computed with scale factors).
		/// </summary>
		/// <param name="p">
		/// The pen.
		/// </param>
		/// <returns>
		/// The pen's expected width, taking care for scaled pens.
		/// </returns>
		///
		public static float GetPenWidth(Pen p) {
			if(p != null) {
				// Elements are m11, m12, m21, m22, dx, dy. The smaller axis scale is used, so
				// Width 1 scaled by 0.5 and 0.75 reports 0.5.
				float[] elements = p.Transform.Elements ;
				float scaleX = System.Math.Min(elements[0], elements[3]) ;
				return p.Width * scaleX ;
			} else {
				// A null pen reports the default width, not zero.
				return DW ;
			}
		}

		/// <summary>
		/// Sets a pen's expected width (computed with scale factors).
		/// </summary>
		/// <param name="p">The pen.</param>
		/// <param name="width">The new pen's width.</param>
		///
		public static void SetPenWidth(Pen p, float width) {
			// The width is applied as a transform scale and Width itself is left unchanged. A pen
			// with Width 0 is not touched, and a null pen throws.
			if(p.Width > 0) {
				// With Width 1, a request of 0.5 gives scale 0.5, and a request of 0.01 is raised
				// to 0.075.
				width = System.Math.Max(width, DW) / p.Width ;  // compute scale-factor
				// Without the reset, the new scale would be multiplied onto any earlier one.
				p.ResetTransform() ;                       // reset orig scaling!
				p.ScaleTransform(width, width) ;              // set new scale
			}
		}

		/// <summary>
		/// Clones a pen for PostScript output (eps).
		/// </summary>
		/// <param name="pen">The pen to clone.</param>
		/// <returns>A cloned pen or null when pen is null.</returns>
		///
		public static Pen CloneForPostScript(Pen pen) {
			Pen ret = null;
			if(pen != null) {
				ret = (Pen)pen.Clone();
				// The effective width is written into Width and the transform is dropped, so the
				// clone carries no scaling.
				ret.ResetTransform() ;
				float width = GetPenWidth(pen) ;
				ret.Width = width;
				// GDI+ dash lengths are multiples of the pen width. From 0.5 up, the pattern is
				// divided by the width so segments keep a fixed length: width 2 gives a dash of 3
				// and gaps of 1. Below 0.5, segments shrink with the pen: width 0.2 gives 0.6 and
				// 0.2.
				float relWidth = width >= 0.5f ? 1f/width : 1f;
				float relDash = 3.0f * relWidth;
				// Styles not listed, such as Solid and Custom, keep the pattern copied by Clone.
				switch(pen.DashStyle) {
					case DashStyle.Dash:
						ret.DashPattern = new float[] { relDash, relWidth };
						break;
					case DashStyle.DashDot:
						ret.DashPattern = new float[] { relDash, relWidth, relWidth, relWidth };
						break;
					case DashStyle.DashDotDot:
						ret.DashPattern = new float[] { relDash, relWidth, relWidth, relWidth, relWidth, relWidth };
						break;
					case DashStyle.Dot:
						ret.DashPattern = new float[] { relWidth, relWidth };
						break;
				}
			}
			return ret;
		}

		/// <summary>
		/// Compares two pens by some properties.
		/// </summary>
		/// <param name="p1">The first pen.</param>
		/// <param name="p2">The 2nd pen.</param>
		/// <returns>
		/// TRUE when the two pens have equal properties, FALSE else.
		/// </returns>
		///
		public static bool Equals(Pen p1, Pen p2) {
			bool ret;
			// Two nulls are equal; a null against a pen is unequal.
			if(p1 == null || p2 == null) {
				ret = (p1 == p2);
			} else {
				try {
					// Inside this class, an unqualified Equals with two pens binds to this
					// overload, so Lookup's property pass uses this comparison.
					ret =
						ColorContainer.Equals(p1.Color, p2.Color) &&
						p1.Alignment      == p2.Alignment        &&
						p1.Width          == p2.Width            &&
						p1.LineJoin       == p2.LineJoin         &&
						p1.MiterLimit     == p2.MiterLimit       &&
						p1.DashStyle      == p2.DashStyle        &&
						p1.DashCap        == p2.DashCap          &&
						p1.DashOffset     == p2.DashOffset       &&
						p1.EndCap         == p2.EndCap           &&
						p1.StartCap       == p2.StartCap         &&
						p1.PenType        == p2.PenType          &&
						p1.Transform.Equals(p2.Transform);
				} catch(Exception) {
					// If reading any property throws, the pens are compared by brush; if that
					// throws too, they count as unequal.
					try {
						ret = BrushContainer.Equals(p1.Brush, p2.Brush);
					} catch(Exception) {
						ret = false ;
					}
				}
			}
			return ret;
		}


		// --- parsing utils ---

		private static float ParsePenWidth(string width) {
			// Null, empty or a NaN parse result all give DW.
			if(width != null && width.Length > 0) {
				float p1 = Drareno.Util.Strings.ParseFloat(width) ;
				if(!float.IsNaN(p1)) { return p1; }
			}
			return DW ;
		}

		private static DashStyle ParseDashStyle(string dash) {
			if(dash != null && dash.Length > 0) {
				try {
					// Names match case-insensitively, and Enum.Parse also accepts numeric strings.
					// Anything it rejects gives Solid.
					return (DashStyle)Enum.Parse(typeof(DashStyle), dash, true);
				} catch(ArgumentException) {}
			}
			return DashStyle.Solid ;
		}

		private static PenAlignment ParsePenAlignment(string align) {
			if(align != null && align.Length > 0) {
				try {
					// Same rules as ParseDashStyle; rejected text gives Center.
					return (PenAlignment)Enum.Parse(typeof(PenAlignment), align, true);
				} catch(ArgumentException) {}
			}
			return PenAlignment.Center ;
		}

		private static LineJoin ParseLineJoin(string join) {
			if(join != null && join.Length > 0) {
				try {
					// Same rules; rejected text gives Miter.
					return (LineJoin)Enum.Parse(typeof(LineJoin), join, true);
				} catch(ArgumentException) {}
			}
			return LineJoin.Miter ;
		}


		// --- package constructors ---
		
		private PenContainer() {
			if(_instance == null) {
				// Stored before Init, so code run by Init that reaches Instance gets this object
				// and does not build a second one.
				_instance = this ;
				_colors = ColorContainer.Instance ;
				Init() ;
			}
		}


		// --- public indexers ---

		/// <summary>
		/// Gets or sets the pen with the specified name.
		/// </summary>
		/// <remarks>
		/// This is the default indexer. You could index this Container by <see cref="System.String"/> strings or <see cref="System.Int32"/> indices.
		/// </remarks>
		/// <param name="name">
		/// The name (or index as string). Must not be null or empty since get/set
		/// with a null or empty string throws a <see cref="System.ArgumentException"/>.
		/// </param>
		/// <returns></returns>
		/// <seealso cref="Get(System.String)" />
		/// <seealso cref="Set(System.String, System.Drawing.Pen)" />
		/// <seealso cref="this[System.Int32]" />
		///
		public Pen this[string name] {
			get { return Get(name); }
			set { Set(name, value); }
		}

		/// <summary>
		/// Gets or sets the pen with the specified index.
		/// </summary>
		/// <param name="index">
		/// The index.
		/// </param>
		/// <returns></returns>
		/// <seealso cref="this[System.String]" />
		///
		public Pen this[int index] {
			// The index resolves to a color name first, so the index and that color's name return
			// the same registered pen.
			get { return Get(_colors.GetByIndex(index)); }
			set { Set(_colors.GetByIndex(index), value); }
		}

		/// <summary>
		/// the number of indices.
		/// <seealso cref="ColorContainer.IndexCount"/>
		/// </summary>
		///
		public int IndexCount { get { return _colors.IndexCount; } }


		// --- public properties for some singleton pens ---

		/// <summary>
		/// Gets the pen with name "Empty".
		/// Equivalent to <c>Get("Empty")</c>.
		/// </summary>
		///
		[TypeConverter(typeof(Drareno.Drawing.Design.PenConverterStd))]
		public Pen Empty { get { return Get("Empty"); } }
		
		/// <summary>
		/// Gets the pen with name "Default".
		/// Equivalent to <c>Get("Default")</c>.
		/// </summary>
		///
		[TypeConverter(typeof(Drareno.Drawing.Design.PenConverterStd))]
		public Pen Default { get { return Get("Default"); } }
		
		/// <summary>
		/// Gets the pen for walltype P1.
		/// Equivalent to <c>Get(0)</c>.
		/// </summary>
		///
		[TypeConverter(typeof(Drareno.Drawing.Design.PenConverterStd))]
		public Pen Orchid { get { return Get(_colors.GetByIndex(0)); } }
		
		/// <summary>
		/// Gets the pen with name "White".
		/// Equivalent to <c>Get("White")</c>.
		/// </summary>
		///
		[TypeConverter(typeof(Drareno.Drawing.Design.PenConverterStd))]
		public Pen White { get { return Get("White"); } }
		
		/// <summary>
		/// Gets the pen for walltype P2.
		/// Equivalent to <c>Get(2)</c>.
		/// </summary>
		///
		[TypeConverter(typeof(Drareno.Drawing.Design.PenConverterStd))]
		public Pen Black { get { return Get(_colors.GetByIndex(2)); } }
		
		/// <summary>
		/// Gets the pen for walltype P3.
		/// Equivalent to <c>Get(3)</c>.
		/// </summary>
		///
		[TypeConverter(typeof(Drareno.Drawing.Design.PenConverterStd))]
		public Pen Red { get { return Get(_colors.GetByIndex(3)); } }
		
		/// <summary>
		/// Gets the pen for walltype P4.
		/// Equivalent to <c>Get(4)</c>.
		/// </summary>
		///
		[TypeConverter(typeof(Drareno.Drawing.Design.PenConverterStd))]
		public Pen Green { get { return Get(_colors.GetByIndex(4)); } }
		
		/// <summary>
		/// Gets the pen for walltype P5.
		/// Equivalent to <c>Get(5)</c>.
		/// </summary>
		///
		[TypeConverter(typeof(Drareno.Drawing.Design.PenConverterStd))]
		public Pen Blue { get { return Get(_colors.GetByIndex(5)); } }
		
		/// <summary>
		/// Gets the pen for walltype P6.
		/// Equivalent to <c>Get(6)</c>.
		/// </summary>
		///
		[TypeConverter(typeof(Drareno.Drawing.Design.PenConverterStd))]
		public Pen Yellow { get { return Get(_colors.GetByIndex(6)); } }
		
		/// <summary>
		/// Gets the pen for walltype P7.
		/// Equivalent to <c>Get(7)</c>.
		/// </summary>
		///
		[TypeConverter(typeof(Drareno.Drawing.Design.PenConverterStd))]
		public Pen Orange { get { return Get(_colors.GetByIndex(7)); } }
		
		/// <summary>
		/// Gets the pen with color/index 8.
		/// Equivalent to <c>Get(8)</c>.
		/// </summary>
		///
		[TypeConverter(typeof(Drareno.Drawing.Design.PenConverterStd))]
		public Pen GreenYellow { get { return Get(_colors.GetByIndex(8)); } }
		
		/// <summary>
		/// Gets the pen with color/index 9.
		/// Equivalent to <c>Get(9)</c>.
		/// </summary>
		///
		[TypeConverter(typeof(Drareno.Drawing.Design.PenConverterStd))]
		public Pen Cyan { get { return Get(_colors.GetByIndex(9)); } }
		
		/// <summary>
		/// Gets the pen for GridPens.
		/// Equivalent to <c>Get("GridPen")</c>.
		/// </summary>
		///
		[TypeConverter(typeof(Drareno.Drawing.Design.PenConverterStd))]
		public Pen GridPen { get { return Get("GridPen"); } }


		// --- data population ---

		override protected void CreateDefaultProfile() {
			foreach(string name in _colors.IndexedColors) {
				// Each Get on an unknown name builds the pen and registers it under that name.
				Get(name); // creates default pen for color names in the index.
			}
			for(int i=0; i<_colors.IndexCount; ++i) {
				Get(Convert.ToString(i));
			}
			Get("Empty") ;
			// Width 0.15 is set on Width directly, with no transform, unlike pens built by
			// FromName.
			Set("GridPen", new Pen(_colors.Get("LightGray"), 0.15f)) ;
			// Additional Sets:
			Set("Default", Get("P1")) ;
		}
		
		public override void ExportToXml(Stream stream) {
			Data d = new Data();
			// The live list goes to the serializer, not a copy.
			d.List = _list;
			XmlFacade.Format(d, stream);
		}
		
		public override void ImportFromXml(Stream stream) {
			Data d = (Data)XmlFacade.Parse(stream);
			// Replaces the whole list, so earlier pens, including the defaults, survive only if
			// the XML holds them. A stream holding anything other than Data makes the cast throw.
			_list = d.List;
		}

		
		// --- public instance methods ---

		/// <summary>
		/// Gets the name of a pen.
		/// </summary>
		/// <param name="pen">
		/// The color to get the name for.
		/// </param>
		/// <returns>
		/// name The name of the pen found in the list, or a newly named pen.
		/// </returns>
		/// <remarks>
		/// The returned name is either it's nominal name (i.e. in an extra list
		/// of <see cref="Pen"> pen</see> to names <see cref="Pen"/> to <see cref="System.String">
		/// name</see> or a newly generated name otherwise.
		/// <para/>
		/// In other words: name is a canocical name for pen a single reference for fast lookup.
		/// In contrast to <c>Name2PenIndex</c> this named color must not be registered.
		/// </remarks>
		///
		public string ToName(Pen pen) {
			string ret ;
			lock(GdiSyncRoot) {
				ret = null ;
				if(pen != null) {
					// A registered name wins; only unregistered pens get a generated name. A null
					// pen gives "".
					DictionaryEntry entry = Lookup(pen) ;
					if(!IsEmptyEntry(entry)) {
						ret = entry.Key as string ;
					}
					if(ret == null) { // not yet found:
						try {
							// Shortcut names are tried only for Miter joins, since a "P" name
							// carries no join. The color must be an indexed color, and dash, width
							// and alignment must each appear in their table.
							if(pen.LineJoin == LineJoin.Miter) { // name depends only on color, dash and width:
								int cidx = -1 ;
								for(int i=0; i<_colors.IndexCount; ++i) {
									if(pen.Color.Equals(_colors[i])) {
										cidx = i ;
										break ;
									}
								}
								if(cidx >= 0) {
									int didx = -1 ;
									for(int i=0; i<DASH_STYLES.Length; ++i) {
										if(pen.DashStyle == DASH_STYLES[i]) {
											didx = i ; break ;
										}
									}
									if(didx >= 0) {
										int widx = -1 ;
										for(int i=0; i<WIDTHS.Length; ++i) {
											float width = GetPenWidth(pen) ;
											// Width matches within EqualsEps tolerance; color,
											// dash and alignment need exact matches.
											if(Drareno.Util.Math.EqualsEps(width, WIDTHS[i])) {
												widx = i ; break ;
											}
										}
										if(widx >= 0) {
											int aidx = -1 ;
											for(int i=0; i<ALIGNMENTS.Length; ++i) {
												if(pen.Alignment == ALIGNMENTS[i]) {
													aidx = i ; break ;
												}
											}
											if(aidx >= 0) {
												// Trailing zero indices are dropped, but a later
												// nonzero index forces all earlier digits. Color
												// index 3 with Dash, width 0.5 and Center gives
												// "P324".
												if(aidx > 0) {
													ret = "P"+cidx+didx+widx+aidx ;
												} else if(widx > 0) {
													ret = "P"+cidx+didx+widx ;
												} else if(didx > 0) {
													ret = "P"+cidx+didx ;
												} else {
													ret = "P"+cidx ;
												}
											}
										}
									}
								}
							}
							// Long form "color;width;dash;align;join", with a field left empty
							// when it holds its default. Navy with width 0.5 and Dash gives
							// "Navy;0.5;Dash"; Navy with only Dash gives "Navy;;Dash".
							if(ret == null) {
								string colorName  = _colors.ToName(pen.Color) ;
								     colorName += ";" ;
								if(GetPenWidth(pen) != DefaultPenWidth) {
									     colorName += XmlUtil.FromFloat(GetPenWidth(pen)) ;
								}
								     colorName += ";" ;
								if(pen.DashStyle != DashStyle.Solid) {
									     colorName += pen.DashStyle;
								}
								     colorName += ";" ;
								if(pen.Alignment != PenAlignment.Center) {
									     colorName += pen.Alignment.ToString() ;
								}
								     colorName += ";" ;
								if(pen.LineJoin != LineJoin.Miter) {
									     colorName += pen.LineJoin.ToString() ;
								}
								int n = colorName.Length ;
								// Trims empty trailing fields. If every character is ';', n
								// reaches 0, the index throws, and control goes to the catch
								// below.
								while(colorName[n-1] == ';') { n-- ; }
								ret = colorName.Substring(0, n) ;
							}
						} catch(Exception x) {
							Logger.LogError(this, "ToName", "Resolving of Pen failed!", x) ;
							
							float penWidth = GetPenWidth(pen) ;
							string name    = BrushContainer.Instance.ToName(pen.Brush);
							if(name != null) {
								// Fallback form "!brush;width", which FromName's '!' branch reads
								// back. The result is "?" when the brush has no name.
								ret = "!" + name + ";" + XmlUtil.FromFloat(penWidth) ;
							} else {
								ret = "?" ;
							}
							Logger.LogDebug(this, "ToName", "(after error) result="+ret) ;
						}
					}
				} else {
					ret = "" ;
				}
				return ret ;
			}
		}

		/// <summary>
		/// Get a pen by name. Returns null if a pen is not found.
		/// </summary>
		/// <param name="name">
		/// The name of the pen.
		/// </param>
		/// <returns>
		/// pen The pen with that name or null if a pen is not found. If the
		/// pen is not found in the list an attempt is made to construct a pen
		/// from the name and color strings.
		/// </returns>
		/// <remarks>
		/// The returned pen is either it's nominal pen in an extra name-to-pen lookup list
		/// (<see cref="PenContainer._list"/>) or an new pen otherwise. New pens are constructed,
		/// using "auto registering" for unresolvable color or brush-names (see remarks below).
		/// </remarks>
		///
		public Pen FromName(string name) {
			Pen ret = null;
			lock(GdiSyncRoot) {
				// Null or empty names give null and register nothing.
				if(StringNotEmpty(name)) {
					string assignTo = null ;
					// "target := source" resolves source and stores the result under target. A
					// ":=" at position 0 is not treated as an assignment.
					int idx = name.IndexOf(":=") ;
					if(idx > 0) {
						assignTo = name.Substring(0, idx).Trim();
						name     = name.Substring(idx+2).Trim();
					}
					if(name.Length > 0) {
						// Resolution order: registered names, "P" shortcuts, "!brush;width", "*",
						// then the long color form for anything still unresolved.
						if(_list.Contains(name)) {
							ret = _list[name] as Pen;
						}
						else if(SHORTCUT.Match(name).Success) { // "fast" shortcuts:
							// If building throws, ret stays null and the name is tried as a color
							// name below.
							try {
								// One digit per field, so "P12" is color 1 with dash 2. Missing
								// dash and alignment default to index 1 (Solid, Center); a missing
								// width defaults to index 0, which SetPenWidth raises to DW.
								int cidx = name.Length > 1 ? (int)Char.GetNumericValue(name[1]) : 1 ; // default
								int didx = name.Length > 2 ? (int)Char.GetNumericValue(name[2]) : 1 ; // default
								int widx = name.Length > 3 ? (int)Char.GetNumericValue(name[3]) : 0 ; // default
								int aidx = name.Length > 4 ? (int)Char.GetNumericValue(name[4]) : 1 ; // default
								// Digits past a table's end are clamped to its last entry, so a
								// dash digit of 8 gives Dot.
								cidx = System.Math.Min(cidx, _colors.IndexCount-1);
								didx = System.Math.Min(didx, DASH_STYLES.Length-1);
								widx = System.Math.Min(widx, WIDTHS    .Length-1);
								aidx = System.Math.Min(aidx, ALIGNMENTS.Length-1);
								ret = new Pen(_colors[cidx]) ;
								SetPenWidth(ret, WIDTHS[widx]) ;
								ret.Alignment = ALIGNMENTS[aidx] ;
								ret.DashStyle = DASH_STYLES[didx] ;
							} catch(Exception) {}
						}
						else if(name[0] == '!') {
							idx = name.IndexOf(';') ;
							string width   = null ;
							string bname = name ;
							if(idx >= 0) {
								// Brush pens get the parsed width on Width directly, with no
								// transform. Without a ';', the whole name including '!' is used
								// as the brush name.
								bname = name.Substring(1, idx-1) ;
								width = name.Substring(idx+1) ;
							}
							Brush brush = BrushContainer.Instance.Get(bname);
							if(brush != null) {
								ret = new Pen(brush, ParsePenWidth(width));
							}
						}
						else if(name == "*") {
							// Never registered (see below), so each "*" yields a new Color.Empty
							// pen.
							ret = new Pen(Color.Empty);
							SetPenWidth(ret, DefaultPenWidth);                 // reset transform!
						}
						// "long" versions:
						if(ret == null) {
							// Fields are split on ',' or ';'. Missing fields default to DW, Solid,
							// Center and Miter.
							string[] parts = name.Split(new char[] { ',', ';' }) ;
							string colorName = parts[0] ;
							string width     = parts.Length > 1 ? parts[1] : null ;
							string dash      = parts.Length > 2 ? parts[2] : null ;
							string align     = parts.Length > 3 ? parts[3] : null ;
							string join      = parts.Length > 4 ? parts[4] : null ;
						
							Color color = _colors.Get(colorName);
							// A pen is built only when the color resolves to a non-empty one, or
							// when "Empty" is asked for by name.
							if(colorName == "Empty" || !ColorContainer.IsEmpty(color)) {
								ret = new Pen(color);
								SetPenWidth(ret, ParsePenWidth(width));      // reset transform!
								ret.DashStyle = ParseDashStyle(dash);
								ret.Alignment = ParsePenAlignment(align);
								ret.LineJoin  = ParseLineJoin(join);
							}
						}
					}
					// Stored under target even when null. Set with null removes target, so "X :=
					// unknown" drops X.
					if(StringNotEmpty(assignTo)) {
						Set(assignTo, ret) ;
					}
					else if(ret != null && StringNotEmpty(name) && name != "*") {
						Set(name, ret) ;
					}
				}
				return ret ;
			}
		}

		/// <seealso cref="IValueService" />
		///
		public override object GetValue(object val) {
			return Get(val as string);
		}

		/// <summary>
		/// Gets the pen.
		/// </summary>
		/// <param name="pen">
		/// The color.
		/// </param>
		/// <returns>
		/// The pen from name or special options (transparent etc.) while
		/// ignoring <see cref="GetString(System.Type, System.String)" />, because
		/// the colorOrPen could directly handled to <see cref="Color.Name" />.
		/// </returns>
		/// <remarks>
		/// The returned pen is either it's nominal pen in an extra pen-to-name lookup list
		/// (<see cref="PenContainer._list"/>) or an new pen otherwise. New pens are constructed,
		/// using "auto registering" for unresolvable pen-names.
		/// </remarks>
		///
		public Pen Get(Pen pen) {
			if(pen != null) {
				// Returns the registered instance equal to pen, which may be a different object
				// than the one passed.
				DictionaryEntry entry = Lookup(pen) ;
				if(!IsEmptyEntry(entry)) {
					return entry.Value as Pen ;
				} else { // not found: register them:
					// Registers the passed pen itself under its generated name and returns it
					// unchanged.
					Set(ToName(pen), pen);
				}
			}
			return pen;
		}

		private DictionaryEntry Lookup(Pen pen) {
			// Two passes, so a reference match anywhere beats a property match earlier in key
			// order. Entries whose names IsIndex accepts are skipped in both passes.
			lock(_list) {
				foreach(object o in _list) {
				DictionaryEntry entry = (DictionaryEntry)o ;
					string name = (string)entry.Key;
					Pen otherPen = (Pen)entry.Value;
					if(!IsIndex(name) && pen == otherPen) {
						return entry ;
					}
				}
				foreach(object o in _list) {
				DictionaryEntry entry = (DictionaryEntry)o ;
					string name = (string)entry.Key;
					Pen otherPen = (Pen)entry.Value;
					if(!IsIndex(name) && Equals(pen, otherPen)) {
						return entry ;
					}
				}
			}
			return EmptyEntry ;
		}

		/// <summary>
		/// Gets a pen from a name.
		/// </summary>
		/// <returns>
		/// The pen.
		/// </returns>
		/// <param name="name">
		/// The name.
		/// </param>
		/// <remarks>
		/// The returned pen is not searched in an extra name-to-pen lookup
		/// list (<see cref="PenContainer._list"/>), but instead created using
		/// "auto registering" for unresolvable pen-names or automatically (via <see cref="FromName(System.String)"/>).
		/// </remarks>
		///
		public Pen Get(string name) {
			Pen ret = null;
			if(StringNotEmpty(name)) {
				// Unknown names go through FromName, which registers what it builds.
				object val = _list[name] ;
				if(val != null) {
					ret = val as Pen ;
				} else {
					ret = FromName(name);
				}
			}
			return ret;
		}

		/// <summary>
		/// Gets a pen from a colorIndex.
		/// </summary>
		/// <param name="index">
		/// The index.
		/// </param>
		/// <returns>
		/// The pen for the colorIndex with transparency zero (that is alpha = 255).
		/// </returns>
		///
		public Pen Get(int index) {
			// Maps the index to a color name, then looks up by name, as this[int] does.
			return Get(_colors.GetByIndex(index));
		}

		/// <summary>
		/// Sets the values for a pen with given name.
		/// </summary>
		/// <param name="name">
		/// The name of the pen.
		/// </param>
		/// <param name="color">
		/// The color name or null for using the name as Color-name.
		/// </param>
		/// <param name="width">
		/// The width of the pen.
		/// </param>
		/// <param name="dash">
		/// The dash-style of the pen.
		/// </param>
		/// <param name="align">
		/// The pen-alignment of the pen.
		/// </param>
		///
		public void Set(string name, string color, float width, string dash, string align) {
			if(StringNotEmpty(name)) {
				// A null or empty color uses the pen name as the color name, so Set("Navy", null,
				// ...) draws in Navy.
				if(!StringNotEmpty(color)) {
					color = name;
				}
				Color _color  = _colors.Get(color) ;
				DashStyle _dash = StringNotEmpty(dash)  ? ParseDashStyle(dash) : DashStyle.Solid;
				PenAlignment _align = StringNotEmpty(align) ? ParsePenAlignment(align) : PenAlignment.Center;
				// An existing pen is changed in place, so every holder of that instance sees the
				// change, for example both "Default" and "P1". LineJoin is left as it was.
				Pen pen = _list[name] as Pen ;
				if(pen != null) {
					pen.Color     = _color;
					pen.DashStyle = _dash ;
					pen.Alignment = _align ;
					SetPenWidth(pen, width);
				} else {
					pen = new Pen(_color);
					pen.DashStyle = _dash ;
					pen.Alignment = _align ;
					SetPenWidth(pen, width);
					Set(name, pen);
				}
			}
		}

		/// <summary>
		/// Sets the pen with the specified name.
		/// </summary>
		/// <param name="name">
		/// The name. Must not be null or empty else behavior is unspecified.
		/// </param>
		/// <param name="pen">
		/// The pen.
		/// </param>
		/// <seealso cref="this[System.String]" />
		/// <seealso cref="this[System.Int32]" />
		///
		public void Set(string name, Pen pen) {
			if(StringNotEmpty(name)) {
				lock(_list) {
					// Replaces any pen under this name; a null pen only removes it. Null or empty
					// names are ignored.
					if(_list.Contains(name)) {
						_list.Remove(name);
					}
					if(pen != null) {
						_list.Add(name, pen);
					}
				}
			}
		}

		/// <summary>
		/// ToString.
		/// </summary>
		/// <returns>
		/// A <see cref="System.String"/>
		/// </returns>
		///
		public override string ToString() {
			return "[PenContainer] " + base.ToString();
		}
		

		// --- public static statics ---

		/// <summary>
		/// The data object used in import and export.
		/// </summary>
		public class Data : ContainerData {
			/// <summary>
			/// On export this is the container's live list; on import it becomes the container's
			/// list.
			/// </summary>
			public SortedList List;
			public Data() : base() {}
		}
	}
}
