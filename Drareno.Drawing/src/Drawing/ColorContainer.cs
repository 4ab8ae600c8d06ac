/*
 * Keeps a sorted table of named colors and turns color descriptions into Color values. The first
 * instance, whether made through Instance or by plain construction, becomes the shared one and
 * fills its table through ContainerBase.Init and CreateDefaultProfile. Get looks a name up in the
 * table and otherwise parses it with FromName. FromName accepts a digit-led index, a # hex value,
 * a known color name, or an "alias := description" pair, and stores the result so later lookups
 * hit the table. Set replaces or removes entries under a lock on the table, and the table can be
 * exported to and imported from XML.
 */
#region using

using System;
using System.IO;
using System.Drawing;
using System.Collections;
using System.Xml.Serialization;

using Drareno.Drawing;
using Drareno.Collections;
using Drareno.Util;
using Math = System.Math;
using Drareno.Xml;

#endregion

namespace Drareno.Drawing
{
   [System.ComponentModel.TypeConverter (typeof (System.ComponentModel.ExpandableObjectConverter))]
   public class ColorContainer : ContainerBase, Drareno.Services.Drawing.IColorService
   {
		public static Drareno.Services.Drawing.IColorService Instance
		{
			get
			{
				// Locks the type object so that concurrent first calls create only one instance;
				// the constructor, not this getter, assigns _instance.
				lock (typeof(ColorContainer))
				{
					if (_instance == null)
						new ColorContainer();
					return _instance;
				}
			}
		}

		#region ColorContainer ctor/dtor
		public ColorContainer ()
			: base ()
		{
			// Only the first instance becomes _instance and runs Init; any later instance keeps an
			// empty table.
			if (_instance == null)
			{
				_instance = this;
				Init ();
			}
		}
		#endregion


		#region Static functions
      public static bool IsEmpty (Color c)
      {
         // Alpha zero counts as empty, so any fully transparent color is treated like Color.Empty,
         // and Set never stores one.
         return c.A == 0;
      }
      public static bool Equals (Color a, Color b)
      {
         // Compares only the four channels, so a named color and an ARGB-built color with the same
         // channels are equal.
         return a.A == b.A && a.R == b.R && a.G == b.G && a.B == b.B;
      }
		private static int ParseDec(string s)
		{
			int val = Strings.ParseIntDec (s, false);
			// A parse failure gives index 1; otherwise the absolute value wraps into the table,
			// e.g. "13" gives 13 % 10 = 3, which is "Red".
			return val != int.MinValue ? Math.Abs (val) % INDEXED_COLORS.Length : 1;
		}
		private static int ParseHex (string s)
		{
			return Strings.ParseIntHex (s);
		}
		#endregion

		#region Properties
		public Color this[string name]
		{
			set { Set (name, value); }
			get { return Get (name); }
		}
		public Color this[int index]
		{
			// An index outside the table gives a null name, so the getter returns Color.Empty and
			// the setter does nothing.
			set { Set (GetByIndex (index), value); }
			get { return Get (GetByIndex (index)); }
		}
      #region Presets
		public Color Default
		{
			get { return Get ("Default"); }
		}
      public Color Empty
      {
         get { return Get ("Empty"); }
      }
      public Color Orchid
		{
			get { return Get (INDEXED_COLORS[0]); }
		}
		public Color White
		{
			get { return Get ("White"); }
		}
		public Color Black
		{
			get { return Get (INDEXED_COLORS[2]); }
		}
		public Color Red
		{
			get { return Get (INDEXED_COLORS[3]); }
		}
		public Color Green
		{
			get { return Get (INDEXED_COLORS[4]); }
		}
		public Color Blue
		{
			get { return Get (INDEXED_COLORS[5]); }
		}
		public Color Yellow
		{
			get { return Get (INDEXED_COLORS[6]); }
		}
		public Color Orange
		{
			get { return Get (INDEXED_COLORS[7]); }
		}
		public Color GreenYellow
		{
			get { return Get (INDEXED_COLORS[8]); }
		}
		public Color Cyan
		{
			get { return Get (INDEXED_COLORS[9]); }
		}
      #endregion

      #region Indices
      public int IndexCount
      {
         get { return INDEXED_COLORS.Length; }
      }

      public IEnumerable IndexedColors
      {
         get { return INDEXED_COLORS; }
      }
      #endregion
      #endregion

      #region Init
      protected override void CreateDefaultProfile ()
      {
         // Each Get on a missing name goes through FromName, which stores known colors under their
         // own names, so this loop fills the table.
         foreach (string n in INDEXED_COLORS)
            Get (n);
			for (int i = 0; i < IndexCount; i++)
				Get (i.ToString ());
		   Set ("Default", Color.Black);
		   // Setting an empty color removes the key, so "Empty" is not stored; Get("Empty") then
		   // falls through FromName to Color.Empty because it is not a known color name.
		   Set ("Empty", Color.Empty);
      }
      #endregion

      #region ExportToXml/ImportFromXml
      public override void ExportToXml(Stream stream)
      {
			Data data = new Data ();
         data.List = _list;
         XmlFacade.Format (data, stream);
      }

      public override void ImportFromXml(Stream stream)
      {
         Data data = (Data) XmlFacade.Parse (stream);
         // Replaces the whole table with the parsed one, dropping any entries not in the stream.
         _list = data.List;
      }
      #endregion
      public string GetByIndex(int index)
      {
         return index >= 0 && index < INDEXED_COLORS.Length ? INDEXED_COLORS[index] : null;
      }

      public string ToName(Color color)
      {
         bool found = false;
         string name = "Empty";
         if (!IsEmpty (color))
         {
            // Scans the non-system known colors and returns the first whose channels match, so
            // when two known names share the same channels the earlier enum member wins.
            foreach (KnownColor kc in Enum.GetValues (typeof (KnownColor)))
            {
               Color c = Color.FromKnownColor (kc);
               if (!c.IsSystemColor && Equals (color, c))
               {
                  name = kc.ToString ();
                  found = true;
                  break;
               }
            }
         }
         else
            found = true;
         if (!found)
            name = "#" + color.ToArgb ().ToString ("X8");
         return name;
      }

      public Color FromName(string name)
      {
         Color ret = Color.Empty;
         if (StringNotEmpty (name))
         {
            string colorName = null;
            int ix = name.IndexOf (":=");
            // Requiring ix > 0 keeps a leading ":=" from producing an empty alias.
            if (ix > 0)
            {
               colorName = name.Substring (0, ix).Trim ();
               name = name.Substring (ix + 2).Trim ();
            }
            if (StringNotEmpty (name))
            {
               char c1 = name [0];
               if (char.IsDigit (c1))
                  ret = Color.FromName (INDEXED_COLORS [ParseDec (name)]);
               else if (c1 == '#')
               {
                  string s = name.Substring (1);
						if (s.Length == 6)
							s = "ff" + s;
                  ret = Color.FromArgb (ParseHex (s));
               }
               else
               {
                  ret = Color.FromName (name);
                  if (!ret.IsKnownColor)
                     ret = Color.Empty;
               }
            }
            // An alias is always written, and an empty result removes it. Without an alias, a
            // non-empty result is cached under the spec text itself unless that key already
            // exists.
            if (StringNotEmpty (colorName))
               Set (colorName, ret);
            else if (!IsEmpty (ret) && StringNotEmpty (name) && !_list.Contains (name))
               Set (name, ret);
         }
         return ret;
      }

		public override object GetValue (object val)
		{
			// A value that is not a string becomes null and resolves to Color.Empty.
			return Get (val as string);
		}

      public Color Get(string name)
      {
         Color ret = Color.Empty;
         if (StringNotEmpty (name))
         {
            object val = _list [name];
            if (val != null)
               ret = (Color) val;
            else
            {
               // A miss is resolved by FromName, which may add the name to the table as a side
               // effect.
               ret = FromName (name);
            }
         }
         return ret;
      }

      public Color Get(int index)
      {
         return Get (GetByIndex (index));
      }

      public void Set(string name, string desc)
      {
         if (StringNotEmpty (desc))
            Set (name, FromName (desc));
      }

      public void Set(string name, Color alias)
      {
         if (StringNotEmpty (name))
         {
            lock (_list)
            {
               // Removing first lets the Add below replace an existing entry, since SortedList.Add
               // throws on a duplicate key; an empty alias only deletes the entry.
               if (_list.ContainsKey (name))
                  _list.Remove (name);
               if (!IsEmpty (alias))
                  _list.Add (name, alias);
            }
         }
      }

      public override string ToString ()
      {
         return "[ColorContainer] " + base.ToString ();
      }

      #region Fields

      /// <summary>
      /// These names serve the int indexer, ParseDec and the digit keys, and the array's length is
      /// the modulus in ParseDec.
      /// </summary>
      static readonly string[] INDEXED_COLORS = new string[] {
                                               "Orchid", "Black", "Black",
                                               "Red", "Green", "Blue", "Yellow", "Orange",
                                               "GreenYellow", "Cyan"
                                            };

      static ColorContainer _instance = null;
      #endregion

      #region Nested classes
      /// <summary>
      /// XmlFacade serializes this wrapper; List is the container's own table.
      /// </summary>
      public class Data : ContainerData
      {
         public SortedList List;
      }
      #endregion
   }
}
