/*
 * Holds grid snapping settings for drawing. A disabled grid defers to its parent chain for its
 * effective position and size spacing. Setters call PushState to record the effective spacings,
 * change a field, then call PopState, which raises Changed only if either spacing differs. A child
 * subscribes to its parent's Changed and forwards it while disabled, so a change higher up reaches
 * disabled descendants.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.Runtime.CompilerServices;

using Drareno.Util;

namespace Drareno.Drawing
{
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class GridInfo
	{
		private GridInfo	_parent;
		private bool		_enabled;
		private bool		_metric;
		private bool		_alignPositions;
		private bool		_alignSizes;
		private float		_gridSize;
		/// <summary>
		/// When set, Changed is not raised to subscribers, but the spacing snapshots are still
		/// taken.
		/// </summary>
		private bool		_ignoreChanges;
		/// <summary>
		/// True only inside Set, so events from the parent are not forwarded while values are
		/// copied.
		/// </summary>
		private bool		_changing;
		private float		_posGridSize;
		private float		_sizesGridSize;
		private EventHandler	_changed;


		public GridInfo()
		{
			Set(null);
		}

		public GridInfo(GridInfo parent)
		{
			Parent = parent;
			Set(null);
		}


		public event EventHandler Changed
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add			{ _changed = (EventHandler)Delegate.Combine(_changed, value); }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove		{ _changed = (EventHandler)Delegate.Remove(_changed, value); }
		}


		public GridInfo Parent
		{
			get			{ return _parent; }
			set
			{
				if (_parent != value)
				{
					// Snapshot before swapping parents, so that a new parent with different
					// spacing raises Changed for a disabled grid.
					PushState();

					if (_parent != null)
						_parent._changed -= new EventHandler(OnParentChanged);

					_parent = value;

					if (_parent != null)
						_parent._changed += new EventHandler(OnParentChanged);

					PopState();
				}
			}
		}

		public bool IgnoreChanges
		{
			get			{ return _ignoreChanges; }
			set			{ _ignoreChanges = value; }
		}
		/// <summary>
		/// Metric affects only ToString text, not effective spacing, so it raises no Changed.
		/// </summary>
		public bool Metric
		{
			get			{ return _metric; }
			set			{ _metric = value; }
		}
		public bool Enabled
		{
			get			{ return _enabled; }
			set
			{
				if (_enabled != value)
				{
					PushState();
					_enabled = value;
					PopState();
				}
			}
		}
		public bool AlignPositions
		{
			get			{ return _alignPositions; }
			set
			{
				if (_alignPositions != value)
				{
					PushState();
					_alignPositions = value;
					PopState();
				}
			}
		}
		public bool AlignSizes
		{
			get			{ return _alignSizes; }
			set
			{
				if (_alignSizes != value)
				{
					PushState();
					_alignSizes = value;
					PopState();
				}
			}
		}
		public float GridSize
		{
			get			{ return _gridSize; }
			set
			{
				// Negative sizes are clamped, so -5 is stored as 0.
				float size = System.Math.Max(value, 0);
				if (_gridSize != size)
				{
					PushState();
					_gridSize = size;
					PopState();
				}
			}
		}


		public float PositionsGridSize
		{
			get
			{
				float size = 0;
				// An enabled grid never inherits: with AlignPositions false it yields 0 even if
				// its parent aligns.
				if (_enabled)
				{
					if (_alignPositions)
						size = _gridSize;
				}
				else if (_parent != null)
					size = _parent.PositionsGridSize;
				return size;
			}
		}
		public float SizesGridSize
		{
			get
			{
				float size = 0;
				if (_enabled)
				{
					if (_alignSizes)
						size = _gridSize;
				}
				else if (_parent != null)
					size = _parent.SizesGridSize;
				return size;
			}
		}
		public float OverallGridSize
		{
			get
			{
				float size = 0;
				if (_enabled)
					size = _gridSize;
				else if (_parent != null)
					size = _parent.OverallGridSize;
				return size;
			}
		}


		public void Set(GridInfo info)
		{
			_changing = true;
			PushState();

			if (info != null)
			{
				GridSize		= info.GridSize;
				AlignPositions	= info.AlignPositions;
				AlignSizes		= info.AlignSizes;
				Enabled			= info.Enabled;
				Metric			= info.Metric;
			}
			else
			{
				GridSize		= 0;
				AlignPositions	= false;
				AlignSizes		= false;
				Enabled			= false;
				// Null resets the grid to disabled, with size 0 and metric units.
				Metric			= true;
			}

			_changing = false;
			PopState();
		}


		private void PushState()
		{
			_posGridSize = PositionsGridSize;
			_sizesGridSize = SizesGridSize;
		}
		private void PopState()
		{
			if (_posGridSize != PositionsGridSize || _sizesGridSize != SizesGridSize)
				OnChanged(this, EventArgs.Empty);
		}
		protected virtual void OnChanged(object sender, EventArgs args)
		{
			if (!_ignoreChanges && _changed != null)
				_changed(sender, args);
		}
		private void OnParentChanged(object sender, EventArgs args)
		{
			// An enabled grid ignores parent changes because its own fields decide its spacing.
			if (!Enabled && !_changing)
				OnChanged(sender, args);
		}


		public override string ToString()
		{
			// A disabled grid shows its parent's text, or "-" when it has no parent.
			if (!_enabled)
				return _parent != null ? _parent.ToString() : "-";
			else
			{
				StringBuilder sb = new StringBuilder();

				if (Metric)
				{
					sb.Append(Strings.Format((double)GridSize, 1));
					sb.Append(" mm");
				}
				else
				{
					// GridSize is kept in millimetres, so it is divided by 25.4 for inches, and
					// trailing zeros are trimmed from the three-decimal text.
					sb.Append(Strings.Format((double)(GridSize / 25.4f), 3).TrimEnd('0'));
					sb.Append(" in");
				}

				// The suffix is S for sizes, P for positions, and SP for both.
				if (AlignSizes)
					sb.Append(AlignPositions ? " SP" : " S");
				else if (AlignPositions)
					sb.Append(" P");
				return sb.ToString();
			}
		}
	}
}
