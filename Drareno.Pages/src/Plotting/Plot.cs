using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;

using Drareno.Alias;
using Drareno.Collections;
using Drareno.Drawing;

using Drareno.Util;

namespace Drareno.Plotting
{
	/// <summary>
	/// Basisklasse für Kurvenplots.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public abstract class Plot : IAlignable, IAliasCollection
	{
		/// <summary>
		/// Position fields; the setters raise Changed only when a value really changes.
		/// </summary>
		float						_x;
		float						_y;
		bool						_clip;
		AlignedAttrib				_attrib;

		string						_key;

		/// <summary>
		/// Erzeugt eine neue Instanz.
		/// </summary>
		public Plot()
		{
			// Clipping is on by default.
			_clip					= true;
			_attrib					= new AlignedAttrib();
		}

		#region Implementierung von IAlignable, Zugriff auf Deckfähigkeit von _attrib

		/// <summary>
		/// Liefert/setzt die horizontale Ausrichtung.
		/// </summary>
		[Category("Alignment")]
		public HorAlign	HorAlign
		{
			// Alignment is passed through to _attrib and raises no Changed event, unlike X, Y and
			// Clip.
			get { return _attrib.HorAlign; }
			set { _attrib.HorAlign = value; }
		}

		/// <summary>
		/// Liefert/setzt die vertikale Ausrichtung.
		/// </summary>
		[Category("Alignment")]
		public VertAlign VertAlign
		{
			get { return _attrib.VertAlign; }
			set { _attrib.VertAlign = value; }
		}

		/// <summary>
		/// Liefert die kombinierte Ausrichtung.
		/// </summary>
		[Category("Alignment")]
		public Align	Align
		{
			get { return _attrib.Align; }
			set { _attrib.Align = value; }
		}
		#endregion

		/// <summary>
		/// Liefert/setzt die x-Position des Plots.
		/// </summary>
		[Category("Geometry")]
		public float X
		{
			get { return _x; }
			set
			{
				if (_x != value)
				{
					_x		= value;
					Sync();
				}
			}
		}

		/// <summary>
		/// Liefert/setzt die y-Position des Plots.
		/// </summary>
		[Category("Geometry")]
		public float Y
		{
			get { return _y; }
			set
			{
				if (_y != value)
				{
					_y		= value;
					Sync();
				}
			}
		}

		/// <summary>
		/// Liefert/setzt die Schneideflag für die Zeichenfläche.
		/// </summary>
		[Category("Drawing")]
		public bool Clip
		{
			get { return _clip; }
			set
			{
				if (_clip != value)
				{
					_clip	= value;
					Sync();
				}
			}
		}

		/// <summary>
		/// Liefert die Größe des Plots inklusive Legendeneinträge.
		/// </summary>
		[Browsable(false)]
		public abstract SizeF Size
		{
			get;
		}

		//-------------------------------------------------------------

		public event EventHandler	Changed;

		/// <summary>
		/// Raises Changed without any state change, so callers can force a redraw or refresh.
		/// </summary>
		public void Sync()
		{
			OnPlotChanged(EventArgs.Empty);
		}

		/// <summary>
		/// Löst das Changed-Event aus.
		/// </summary>
		protected virtual void OnPlotChanged(EventArgs args)
		{
			if (Changed != null)
			{
				Changed(this, args);
			}
		}

		//-------------------------------------
		// IAlias
		//-------------------------------------

		/// <summary>
		/// Liefert keine Element zurück.
		/// </summary>
		[Category("Alias")]
		public virtual ICollection AliasElements
		{
			// The shared empty array keeps subclasses from allocating one per call.
			get { return EMPTY; }
		}

		/// <summary>
		/// Liefert die Identifikation des IAlias.
		/// </summary>
		[Category("Alias")]
		public string	AliasId
		{
			// The id depends on the position, so it changes whenever X or Y changes.
			get { return ToString(); }
		}

		/// <summary>
		/// Liefert/setzt den Bezeichner des Alias.
		/// </summary>
		/// <remarks>Ein Alias ist erst nach der Zuweisung eines Schlüsselwertes aufrufbar.</remarks>
		[Category("Alias")]
		public string	AliasKey
		{
			get { return _key; }
			set { _key = value; }
		}

		/// <summary>
		/// Liefert die Type-Description als Zeichenkette.
		/// </summary>
		public override string ToString()
		{
			return "[" + GetType().Name + "] x=" + Strings.Format(_x) + "; y=" + Strings.Format(_y);
		}

		/// <summary>
		/// Liefert die Type-Description als Zeichenkette.
		/// </summary>
		public string Description
		{
			get { return GetType().Name + "[" + Strings.Format(_x) + ", " + Strings.Format(_y) + "]"; }
		}

		//-------------------------------------

		/// <summary>
		/// Constant for an empty Array instance.
		/// </summary>
		protected static readonly object[]	EMPTY	= new object[0];
	}
}
