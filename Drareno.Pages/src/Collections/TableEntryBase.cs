/*
 * Holds the shared formatting defaults of a table element in one TableItem and exposes them as
 * designer properties for alignment, image, text and number rendering, plus alias identity. Each
 * setter follows the same order: lock the object, raise the event level with the abstract
 * LockEventLevel, write the value into _defTableItem, then call the abstract FireTableEvent so one
 * change notice goes out. Most setters do nothing when the new value equals the current one.
 * Subclasses such as TableBase supply the event handling and may override the alias members.
 */
using System.Drawing;
using System.ComponentModel;
using System.Runtime.CompilerServices;

using Drareno.Drawing;
using Drareno.Alias;

namespace Drareno.Collections
{
	/// <summary>
	/// Description of TableEntryBase.
	/// </summary>
	public abstract class TableEntryBase : IFullAlignable, IImageAlignable, IImageFormat,
		ITextAlignable, ITextFormat, INumberAlignable, IAlignable, INumberFormat,
		IAliasCollection, IAlias, IScaleModeProvider, System.IDisposable
	{
		/// <summary>
		/// Default attributes for this entry; the formatting properties read and write it, and
		/// Dispose sets it to null.
		/// </summary>
		protected TableItem _defTableItem;
		/// <summary>
		/// Backing store for AliasKey; Dispose clears it and Set leaves it untouched.
		/// </summary>
		private string _key;


		// not under synchronized!!!
		internal abstract void LockEventLevel();
		/// <summary>
		/// In TableBase this fires TableChanged with LayoutChanged only if the level raised by
		/// LockEventLevel allows it, then resets the level to Idle.
		/// </summary>
		public abstract void FireTableEvent();


		public TableEntryBase()
		{
			// Created in the base constructor, before any subclass constructor body runs, so the
			// properties can already be read there.
			_defTableItem = new TableItem(null);
		}


		public virtual void Dispose()
		{
			// The null check makes a second Dispose call skip the default item; TableBase calls
			// this last, after disposing its rows and columns.
			if (_defTableItem != null)
			{
				_defTableItem.Dispose();
				_defTableItem = null;
			}
			_key = null;
		}


// --------------------------------------------------------------------------------------


		// --- Design ---

		[Category("Drawing"), TypeConverter(typeof(Drawing.Design.ColorTableConverter))]
		public ColorTable ColorTable
		{
			get { return _defTableItem.ColorTable; }
			set
			{
				// Unlike the other setters, this one does not compare with the current value, so
				// assigning the same table still fires a change event.
				lock (this)
				{
					LockEventLevel();
					_defTableItem.ColorTable = value;
					FireTableEvent();
				}
			}
		}


		[Category("Drawing")]
		public TolScaleMode TolScaleMode
		{
			get { return _defTableItem.TolScaleMode; }
			set
			{
				// Skipping equal values avoids locking and firing an event for an assignment that
				// changes nothing.
				if (_defTableItem.TolScaleMode != value) {
					lock (this)
					{
						LockEventLevel();
						_defTableItem.TolScaleMode = value;
						FireTableEvent();
					}
				}
			}
		}


		// --- Layouting ---

		[Category("Alignment")]
		public ItemOrient Orientation
		{
			get { return _defTableItem.Orientation; }
			set
			{
				if (_defTableItem.Orientation != value) {
					lock (this)
					{
						LockEventLevel();
						_defTableItem.Orientation = value;
						FireTableEvent();
					}
				}
			}
		}


		/// <summary>Horizontal alignment.</summary>
		[Category("Alignment")]
		public HorAlign HorAlign
		{
			get { return _defTableItem.HorAlign; }
			set
			{
				if (_defTableItem.HorAlign != value) {
					lock (this)
					{
						LockEventLevel();
						_defTableItem.HorAlign = value;
						FireTableEvent();
					}
				}
			}
		}


		/// <summary>Vertical alignment.</summary>
		[Category("Alignment")]
		public VertAlign VertAlign
		{
			get { return _defTableItem.VertAlign; }
			set
			{
				if (_defTableItem.VertAlign != value) {
					lock (this)
					{
						LockEventLevel();
						_defTableItem.VertAlign = value;
						FireTableEvent();
					}
				}
			}
		}


		/// <summary>Combined horizontal and vertical alignment.</summary>
		[Category("Alignment")]
		public Align Align
		{
			// Built from the two separate alignments, so it always reflects what HorAlign and
			// VertAlign hold now.
			get { return AlignedAttrib.ToAlign(HorAlign, VertAlign); }
			set
			{
				// Going through both setters means each part fires its own event: changing both
				// parts yields two notices, changing one yields one, an equal value yields none.
				HorAlign = AlignedAttrib.ToHorAlign(value);
				VertAlign = AlignedAttrib.ToVertAlign(value);
			}
		}


		// --- Image rendering handling ---


		/// <summary>Image alignment.</summary>
		[Category("Image")]
		public ImageAlign ImageAlign
		{
			get { return _defTableItem.ImageAlign; }
			set
			{
				if (_defTableItem.ImageAlign != value) {
					lock (this)
					{
						LockEventLevel();
						_defTableItem.ImageAlign = value;
						FireTableEvent();
					}
				}
			}
		}


		/// <summary>Scale image.</summary>
		[Category("Image")]
		public float ImageScale
		{
			get { return _defTableItem.ImageScale; }
			set
			{
				if (_defTableItem.ImageScale != value) {
					lock (this)
					{
						LockEventLevel();
						_defTableItem.ImageScale = value;
						FireTableEvent();
					}
				}
			}
		}


		// --- Text rendering handling ---


		/// <summary>Current font.</summary>
		[Category("Text")]
		public Font Font
		{
			get { return _defTableItem.Font; }
			set
			{
				if (_defTableItem.Font != value) {
					lock (this)
					{
						LockEventLevel();
						_defTableItem.Font = value;
						FireTableEvent();
					}
				}
			}
		}


		/// <summary>Current text color.</summary>
		[Category("Text")]
		public Color TextColor
		{
			get { return _defTableItem.TextColor; }
			set
			{
				if (_defTableItem.TextColor != value) {
					lock (this)
					{
						LockEventLevel();
						_defTableItem.TextColor = value;
						FireTableEvent();
					}
				}
			}
		}


		/// <summary>Text style.</summary>
		[Category("Text")]
		public TextStyle TextStyle
		{
			get { return _defTableItem.TextStyle; }
			set
			{
				if (_defTableItem.TextStyle != value) {
					lock (this)
					{
						LockEventLevel();
						_defTableItem.TextStyle = value;
						FireTableEvent();
					}
				}
			}
		}


		// --- Number rendering handling ---

		[Category("Number")]
		public Unit Unit
		{
			get { return _defTableItem.Unit; }
			set
			{
				if (_defTableItem.Unit != value) {
					lock (this)
					{
						LockEventLevel();
						_defTableItem.Unit = value;
						FireTableEvent();
					}
				}
			}
		}


		[Category("Number")]
		public UnitPrefix Prefix
		{
			get { return _defTableItem.Prefix; }
			set
			{
				if (_defTableItem.Prefix != value) {
					lock (this)
					{
						LockEventLevel();
						_defTableItem.Prefix = value;
						FireTableEvent();
					}
				}
			}
		}


		/// <summary>Number format style.</summary>
		[Category("Number")]
		public NumberStyle NumberStyle
		{
			get { return _defTableItem.NumberStyle; }
			set
			{
				if (_defTableItem.NumberStyle != value) {
					lock (this)
					{
						LockEventLevel();
						_defTableItem.NumberStyle = value;
						FireTableEvent();
					}
				}
			}
		}


		/// <summary>Number of fraction digits.</summary>
		[Category("Number")]
		public int FractDigits
		{
			get { return _defTableItem.FractDigits; }
			set
			{
				if (_defTableItem.FractDigits != value) {
					lock (this)
					{
						LockEventLevel();
						_defTableItem.FractDigits = value;
						FireTableEvent();
					}
				}
			}
		}
		

// --- Alias support: --------------------------------------------

		/// <summary>A string representation describing the collection.</summary>
		[Category("Alias")]
		public virtual string AliasId
		{
			// Uses the runtime type, so a subclass named Grid reports "[Grid]".
			get { return "[" + this.GetType().Name + "]";  }
		}


		[Category("Alias")]
		public string AliasKey
		{
			get { return _key; }
			set { _key = value; }
		}


		[Category("Alias")]
		public virtual System.Collections.ICollection AliasElements
		{
			// No alias children by default; TableBase overrides this to return its rows.
			get { return EMPTY; }
		}


		public virtual void Set(object orig)
		{
			// Only the formatting defaults are copied; null or other types are ignored, AliasKey
			// is not copied, and no change event is fired.
			TableEntryBase tbi = orig as TableEntryBase;
			if (tbi != null)
			{
				_defTableItem.Set(tbi._defTableItem);
			}
		}


		/// <summary>
		/// One shared zero-length array, so the default AliasElements allocates nothing per call.
		/// </summary>
		protected static readonly object[] EMPTY = new object[0];
	}
}
