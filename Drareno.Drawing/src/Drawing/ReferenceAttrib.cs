/*
 * A number attribute that shares a NumberRef object with its source instead of copying its value,
 * so both holders see later changes. Sharing happens when a NumberRef is assigned through
 * AliasValue, when a copy is made and when Set receives another ReferenceAttrib. Other alias
 * values fall back to the base conversion.
 */
using System;

namespace Drareno.Drawing
{
	/// <summary>
	/// Number attribute that shares the assigned NumberRef instead of copying its value.
	/// </summary>
	public class ReferenceAttrib : NumberAttrib
	{
		public ReferenceAttrib() : base()
		{
		}
		public ReferenceAttrib(double v) : base(v)
		{
		}
		/// <summary>
		/// The base constructor copies the value into its own NumberRef, and SetAttrib then
		/// replaces it with the source's shared instance.
		/// </summary>
		public ReferenceAttrib(ReferenceAttrib attrib) : base(attrib)
		{
			SetAttrib(attrib);
		}

		public override object AliasValue
		{
			get{ return base.AliasValue; }
			set
			{
				NumberRef num = value as NumberRef;
				if(num != null)
				{
					string text = num.Text;
					// An incoming NumberRef without text keeps this attribute's current text.
					// Writing that text back alters the shared object.
					if(text == null || text.Length < 1)
						text = _number.Text;
					_number = num;
					_number.Text = text;
					if(num.Format != null)
						NumberFormat = num.Format;
				}
				else
				{
					base.AliasValue = value;
				}
			}
		}

		public override void Set(object orig)
		{
			base.Set(orig);
			// base.Set copies the value first. If orig is a ReferenceAttrib, the NumberRef is then
			// shared instead.
			SetAttrib(orig as ReferenceAttrib);
		}

		#region Attribute Implementation
		public override object Copy()
		{
			return new ReferenceAttrib(this);
		}
		#endregion // Attribute Implementation

		private void SetAttrib(ReferenceAttrib attrib)
		{
			if(attrib != null)
			{
				_number = attrib._number;
			}
		}
	}
}
