/*
 * Holds a comment entry as an ordered list of text lines, readable line by line or as one
 * newline-joined string. Every mutator uses the same Changing guard, so a batch of edits raises a
 * single OnChanged from the outermost call. It also supplies per-line aliases for output.
 */
using System;
using System.Collections;

using System.Text;

using Drareno.Alias;
using Drareno.Drawing;
using Drareno.Util;

namespace Drareno.Printing.Data
{
	/// <summary>
	/// Summary description for RComment.
	/// </summary>
	public class RComment : REntry
	{
		private static readonly char[] NL = { '\n' };

		private LineList _lines;

		public RComment ()
		{
			_lines = new LineList ();
		}

		public RComment (RComment orig)
			: base (orig)
		{
			_lines = new LineList ();
			SetIntern (orig);
		}

		public ILineCollection Lines
		{
			get
			{
				return _lines;
			}
		}

		/// <summary>
		/// Joins lines with '\n' and adds no trailing separator, so an empty list yields an empty
		/// string.
		/// </summary>
		public string Text
		{
			get
			{
				bool first = true;
				StringBuilder sb = new StringBuilder (256);
				foreach (string line in _lines)
				{
					if (!first)
					{
						sb.Append ('\n');
					}
					first = false;
					sb.Append (line);
				}
				return sb.ToString ();
			}
			// Replaces "\n\r" pairs with '\n' before splitting, so "a\n\rb" gives the lines "a"
			// and "b", and an empty string gives one empty line. AddLine sees Changing already
			// true, so only this setter raises OnChanged.
			set
			{
				bool change = Changing;
				Changing = true; 

				_lines.Clear ();
				string[] res = value.Replace ("\n\r", "\n").Split (NL);
				foreach (string line in res)
				{
					AddLine (line);
				}
				if (!change)
				{
					Changing = false;
					OnChanged (this); 
				}
			}
		}

		public override bool IncludeInToc
		{
			get
			{
				return false;
			}
		}

		protected override AliasDummy NameAlias
		{
			get
			{
				return null;
			}
		}

		public override RData Copy ()
		{
			return new RComment (this);
		}

		private void SetIntern (RComment orig)
		{
			_lines.Clear ();
			foreach (string line in orig.Lines)
			{
				AddLine (line);
			}
		}

		public override void Set (object orig)
		{
			RComment comm = orig as RComment;
			if (comm != null)
			{
				bool change = Changing;
				Changing = true; 

				base.Set (orig);
				SetIntern (comm);

				if (!change)
				{
					Changing = false;
					OnChanged (this); 
				}
			}
		}

		public override void Clear ()
		{
			bool change = Changing;
			Changing = true; 

			base.Clear ();
			_lines.Clear ();

			if (!change)
			{
				Changing = false;
				OnChanged (this); 
			}
		}

		public void AddLine (string str)
		{
			bool change = Changing;
			Changing = true; 

			_lines.Add (str);

			if (!change)
			{
				Changing = false;
				OnChanged (this); 
			}
		}

		/// <summary>
		/// An out-of-range index is ignored and raises no change event.
		/// </summary>
		public void RemoveLine (int index)
		{
			if (index >= 0 && index < _lines.Count)
			{
				bool change = Changing;
				Changing = true; 

				_lines.RemoveAt (index);

				if (!change)
				{
					Changing = false;
					OnChanged (this); 
				}
			}
		}

		public override ICollection GetAliases ()
		{
			return CreateAliases ();
		}

		/// <summary>
		/// Returns the common aliases and, for a valid line index, adds a "Comment" alias keyed
		/// "Cmt$_" that holds that line's text; otherwise it returns only the common ones.
		/// </summary>
		public ICollection GetAliases (int line)
		{
			IList aliases = CreateAliases ();
			if (line >= 0 && line < _lines.Count)
			{
				string text = Lines[line];
				aliases.Add (new AliasDummy ("Comment", "Cmt$_",
					new StringRef (text)));
			}
			return aliases;
		}

		public override string ToString ()
		{
			return "[Comment] " + Name + "\"" + Text + '"';
		}
	}
}
