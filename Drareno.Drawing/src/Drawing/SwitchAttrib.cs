using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Design;

namespace Drareno.Drawing
{
	/// <summary>
	/// Attributes for text elements
	/// </summary>
	public class SwitchAttrib : TextAttrib
	{
		/// <summary>
		/// Parsed from Expression; maps each trimmed choice name to its untrimmed text. The entry
		/// named "" is the default.
		/// </summary>
		private StringRef _expr;
		private StringRef _key;
		private SortedList _map;	// of strings

		/// <summary>
		/// Constructor
		/// </summary>
		public SwitchAttrib()
		{
			Init();
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public SwitchAttrib(SwitchAttrib attrib) : base(attrib)
		{
			// Fields must exist before SetAttrib, because the Expression setter clears and refills
			// _map.
			Init();
			SetAttrib(attrib);
		}

		private void Init()
		{
			_expr = new StringRef();
			_key = new StringRef();
			_map = new SortedList();
		}

		/// <summary>
		/// Dispose the object
		/// </summary>
		public override void Dispose()
		{
			_expr = null;
			_key = null;
			if (_map != null)
			{
				_map.Clear();
				_map = null;
			}

			base.Dispose();
		}

		/// <summary>
		/// Accessor to the alias value
		/// </summary>
		public override object AliasValue
		{
			get
			{
				return _key;
			}

			set
			{
				_key.Set(value as StringRef);
			}
		}

		/// <summary>
		/// Key value
		/// </summary>
		[Editor(typeof(Design.TextEditor), typeof(UITypeEditor))]
		[Category("Content")]
		public string Key
		{
			get
			{
				return _key.Text;
			}
			set
			{
				_key.Text = value;
			}
		}

		/// <summary>
		/// Resolved value
		/// </summary>
		[Category("Content")]
		public string Value
		{
			get
			{
				// A key that is not in the map gives null here, not an exception. The lookup then
				// falls back to the "" entry, and finally to an empty string.
				string val = _map[_key.Text] as string;
				if (val == null)
				{
					val = _map[""] as string;		// default
				}
				if (val == null)
				{
					val = "";
				}
				return val;
			}
		}

		/// <summary>
		/// Switch expression
		/// </summary>
		[Category("Content")]
		[Editor(typeof(Design.TextEditor), typeof(UITypeEditor))]
		public virtual string Expression
		{
			get
			{
				return _expr.Text;
			}
			set
			{
				string expr = TextAttrib.ParseText(value);
				_expr.Text = expr;
				// Clearing first means choices from an earlier expression never survive a
				// reassignment.
				_map.Clear();
				int a = 0;
				while (a < expr.Length)
				{
					// Entries take the form name:=[text]; and a later duplicate name overwrites
					// the earlier one. For example, "a:=[x]; b:=[y]" gives a->"x" and b->"y". Any
					// text after the last entry that lacks ":=[" is ignored.
					int b = expr.IndexOf(":=[", a);	// multi-line
					if (b < 0)
					{
						return;
					}
					string name = expr.Substring(a, b-a).Trim();
					a = b + 3;
					// Searching for "];" first lets a value hold a lone "]". For example,
					// "a:=[x]y];" gives "x]y".
					int c = expr.IndexOf("];", a);
					string val;
					if (c < 0)
					{
						c = expr.IndexOf("]", a);				// end-of-expression
						if (c < 0)
						{
							val = expr.Substring(a);
							a = expr.Length;
						}
						else
						{
							val = expr.Substring(a, c-a);
							a = c + 1;
						}
					}
					else
					{
						val = expr.Substring(a, c-a);
						a = c + 2;
					}
					_map[name] = val;
				}
			}
		}

		/// <summary>
		/// Copy from a SwitchAttrib source object
		/// </summary>
		private void SetAttrib(SwitchAttrib attr)
		{
			if (attr != null)
			{
				Expression = attr.Expression;
				Key = attr.Key;
			}
		}

		/// <summary>
		/// Copy from an source object
		/// </summary>
		public override void Set(object orig)
		{
			base.Set(orig);
			SetAttrib(orig as SwitchAttrib);
		}

		/// <summary>
		/// Create a copy of the object
		/// </summary>
		public override object Copy()
		{
			return new SwitchAttrib(this);
		}

		/// <summary>
		/// Format text
		/// </summary>
		public override string FormatText(DrawContext dc)
		{
			SwitchFormatParser ep = new SwitchFormatParser(dc, this);
			return ep.Format(Text);
		}
	}
}
