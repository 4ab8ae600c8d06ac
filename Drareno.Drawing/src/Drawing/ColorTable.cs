using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Text;

using Drareno.Util;
using Drareno.Services.Drawing;

namespace Drareno.Drawing {
    /// <summary>
    /// Data structure that stores numerical values and colors in pairs
    /// </summary>
	public class ColorTable : IColorTable, IDisposable {

        /// <summary>
        /// Map reading method
        /// <br/>
        /// <list type = "bullet">
        /// <item> Interpolate: Interpolated colors between the neighbouring entries </item>
        /// <item> ToLower: Color of the lower entry </item>
        /// <item> ToUpper: Color of the upper entry </item>
        /// </list>
        /// </summary>
        public enum MapMode {
            /// <summary> Interpolate colors </summary>
            Interpolate,
            /// <summary> use lower color </summary>
            ToLower,
            /// <summary> use upper color </summary>
            ToUpper
        };

        /// <summary> Map: (double)key -> (Color)val </summary>
        private SortedList _map;

        /// <summary> Map mode </summary>
        private MapMode _mode;

        /// <summary> minimum color </summary>
        private Color _minColor;

        /// <summary> Max color </summary>
        private Color _maxColor;

        /// <summary>
        /// constructor.
        /// </summary>
        public ColorTable() {
            // The map is created before Set, because Set clears it first and then fills in the
            // default colors and mode.
            _map = new SortedList();
            Set(null);
        }

        /// <summary>
        /// constructor.
        /// </summary>
        public ColorTable(ColorTable table) {
            // The entries are copied from the source map into a new map, so the two tables do not
            // share a map; the Color values themselves are structs.
            _map = new SortedList();
            Set(table);
        }

        virtual public void Dispose() {
            // After Dispose the map is null, and any further use of the table throws.
            if (_map != null) {
                _map.Clear();
                _map = null;
            }
        }

        /// <summary>
        /// Determines whether the table is empty.
        /// </summary>
        public bool IsEmpty { get { return _map.Count == 0; } }

        /// <summary>
        /// Minimum color
        /// </summary>
        public Color MinColor { get { return _minColor; } set { _minColor = value; } }

        /// <summary>
        /// Max color
        /// </summary>
        public Color MaxColor { get { return _maxColor; } set { _maxColor = value; } }

        /// <summary>
        /// Map mode
        /// </summary>
        public MapMode Mode { get { return _mode; } set { _mode = value; } }

        /// <summary>
        /// Identifying text.
        /// </summary>
        public string Id {
            get {
                IColorService csv = ColorContainer.Instance;
                StringBuilder b = new StringBuilder();
                b.Append("(min, " + csv.ToName(_minColor) + ") ");
                foreach (DictionaryEntry e in _map) {
                    b.Append('(');
                    b.Append(Strings.Format((double)e.Key));
                    b.Append(", ");
                    b.Append(csv.ToName((Color)e.Value));
                    b.Append(") ");
                }
                b.Append("(max, " + csv.ToName(_maxColor) + ')');
                return b.ToString();
            }
        }

        /// <summary>
        /// Gets the table internal structure.
        /// </summary>
        public System.Collections.IDictionary Elements {
            get { return _map; }
            // Entries are added to the current ones rather than replacing them; a key that is
            // already present makes SortedList.Add throw, and so does a null value.
            set { foreach (DictionaryEntry ent in value) _map.Add(ent.Key, ent.Value); }
        }

        public EntryList Entries { get { return new EntryList(this); } }

        /// <summary>
        /// Empty the table.
        /// </summary>
        public void Clear() {
            _map.Clear();
        }

        /// <summary>
        /// Adds key value to table.
        /// </summary>
        public void Add(double key, Color val) {
            // Any stored key within tolerance of the new key is removed first, so near-equal keys
            // such as 1.0 and 1.0000000001 are kept as a single entry.
            Remove(key);
            _map.Add(key, val);
        }
        
        /// <summary>
        /// Removes the key value from the table.
        /// </summary>
        public void Remove(double key) {
            double k = Lookup(key);
            if (!double.IsNaN(k)) {
                _map.Remove(k);
            }
        }

        /// <summary>
        /// Determines whether the key value exists in the table.
        /// </summary>
        public bool Contains(double key) {
            return !double.IsNaN(Lookup(key));
        }
        
        /// <summary>
        /// Searches for a stored key equal to the key value within tolerance.
        /// </summary>
        private double Lookup(double key) {
            double o;
            // This is a linear scan, because tolerant matching cannot use the exact-key search of
            // the sorted list.
            foreach (DictionaryEntry ent in _map) {
                o = (double)ent.Key;
                if (!Drareno.Util.Math.AbsGreaterEps(o - key)) {
                    return o;
                }
            }
            return double.NaN;
        }

        /// <summary>
        /// Request of color corresponding to the key value.
        /// </summary>
        public Color GetColor(double key) {
            // Infinite sentinels stand for the areas below the first entry and above the last one,
            // carrying the min and max colors.
            DictionaryEntry lo = new DictionaryEntry(Double.NegativeInfinity, _minColor);
            DictionaryEntry hi = new DictionaryEntry(Double.PositiveInfinity, _maxColor);
            double k;
            // The map is sorted by key, so the scan stops at the first key above the value; lo
            // ends up as the last key below it.
            foreach (DictionaryEntry ent in _map) {
                k = (double)ent.Key;
                // An exact key match returns its color in every mode; near matches are only
                // honoured in Interpolate mode, at the outermost entries.
                if (k == key) {
                    return (Color)ent.Value;
                } else if (k > key) {
                    hi = ent;
                    break;
                } else {
                    lo = ent;
                }
            }
            Color c = _minColor;
            double klo, khi;
            Color clo, chi;
            int a0, r0, g0, b0, da, dr, dg, db;
            double ww;
            int a, r, g, b;
            switch (_mode) {
                case MapMode.Interpolate:
                    klo = (double)lo.Key;
                    clo = (Color)lo.Value;
                    khi = (double)hi.Key;
                    chi = (Color)hi.Value;
                    if (Double.IsNegativeInfinity(klo)) {
                        // Use minimum color if the value is below minimum
                        c = Drareno.Util.Math.EqualsEps(key, khi) ? chi : MinColor;
                    } else if (Double.IsPositiveInfinity(khi)) {
                        // Use max color if the value exceeds the maximum
                        c = Drareno.Util.Math.EqualsEps(key, klo) ? clo : MaxColor;
                    } else {
                        // Interpolate color if it is within the range
                        // base color and differences
                        a0 = (int)clo.A;
                        r0 = (int)clo.R;
                        g0 = (int)clo.G;
                        b0 = (int)clo.B;
                        da = (int)chi.A - a0;
                        dr = (int)chi.R - r0;
                        dg = (int)chi.G - g0;
                        db = (int)chi.B - b0;
                        // Ratio between the keys
                        ww = (key - klo) / (khi - klo);
                        // Interpolation
                        a = (int)(a0 + ww * da + 0.5);
                        r = (int)(r0 + ww * dr + 0.5);
                        g = (int)(g0 + ww * dg + 0.5);
                        b = (int)(b0 + ww * db + 0.5);
                        // Clamp to range
                        a = System.Math.Min(System.Math.Max(a, 0), 0xff);
                        r = System.Math.Min(System.Math.Max(r, 0), 0xff);
                        g = System.Math.Min(System.Math.Max(g, 0), 0xff);
                        b = System.Math.Min(System.Math.Max(b, 0), 0xff);
                        // Create a color
                        c = Color.FromArgb(a, r, g, b);
                    }
                    break;
                case MapMode.ToLower:
                    // In ToLower and ToUpper the sentinel colors apply beyond the ends, so a value
                    // below every key gets MinColor in ToLower mode.
                    c = (Color)lo.Value;
                    break;
                case MapMode.ToUpper:
                    c = (Color)hi.Value;
                    break;
            }
            return c;
        }

        /// <summary>
        /// Copies the specified table.
        /// </summary>
        public void Set(ColorTable s) {
            // The entries are cleared, and for a null source the defaults are black for both
            // colors with Interpolate mode.
            Clear();
            if (s != null) {
                MinColor = s.MinColor;
                MaxColor = s.MaxColor;
                Mode = s.Mode;
                // Passing this same table as the source clears its entries before copying them,
                // which leaves it empty.
                Elements = s.Elements;

            } else {
                MinColor = Color.Black;
                MaxColor = Color.Black;
                Mode = MapMode.Interpolate;
            }
        }

		public override String ToString()
		{
            return "[ColorTable] #Entries=" + _map.Count;
		}

        /// <summary>
        /// Entry.
        /// </summary>
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public class Entry {
            
            /// <summary>
            /// Key: numerical value
            /// </summary>
            private double _key, _origKey;
            
            /// <summary>
            /// Val: color
            /// </summary>
            private Color _val;

            /// <summary>
            /// constructor.
            /// </summary>
            public Entry()
            {
                // A new entry starts at key 0, transparent.
                _key = 0;
                _origKey = double.NaN;
                _val = Color.Transparent;
            }

            /// <summary>
            /// constructor.
            /// </summary>
            public Entry(double key, Color val)
            {
                // The original key is kept so that a later edit of Key can find and replace the
                // entry's old position in the table.
                _origKey = _key = key;
                _val = val;
            }

            /// <summary>
            /// Item property
            /// </summary>
            public double Key { get { return _key; } set { _key = value; } }

            /// <summary>
            /// Item property
            /// </summary>
            public Color Value { get { return _val; } set { _val = value; } }

            /// <summary>
            /// Key value the entry was created with
            /// </summary>
            internal double OriginalKey { get { return _origKey; } }

            public override string ToString() {
                return "<" + Strings.Format(_key) + ": " + _val.Name + ">";
            }
        }

        /// <summary>
        /// Entry set.
        /// </summary>
        public class EntryList : ArrayList {
            /// <summary>
            /// This is a snapshot of the table's entries. Edits made through Add and Clear are
            /// written through to the table, but the index setter and Remove only change this list.
            /// </summary>
            ColorTable _table;

            /// <summary>
            /// constructor.
            /// </summary>
            internal EntryList(ColorTable table) {
                _table = table;
                foreach (DictionaryEntry o in table.Elements) {
                    base.Add(new Entry((double)o.Key, (Color)o.Value));
                }
            }

            /// <summary>
            /// Item property
            /// </summary>
            new public ColorTable.Entry this[int index] { get { return base[index] as Entry; } set { base[index] = value; } }

            /// <summary>
            /// Adds an entry at the end.
            /// </summary>
            public override int Add(object obj) {
                Entry ent = obj as Entry;
                // The entry is removed under the key it was created with, then added under its
                // current key, so a changed key moves it rather than duplicating it. A non-Entry
                // argument gives a null and throws.
                if (!double.IsNaN(ent.OriginalKey)) _table.Remove(ent.OriginalKey);
                _table.Add(ent.Key, ent.Value);
                return base.Add(obj);
            }

            /// <summary>
            /// Empty out the contents of the collection.
            /// </summary>
            public override void Clear() {
                _table.Clear();
                base.Clear();
            }
        }
    }
}
