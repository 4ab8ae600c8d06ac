using System;

namespace Drareno.Drawing
{
	/// <summary>
	/// Generic Attribute with NumberRef - suitable for GetList() results.
	/// Value implementation: (only contains simple number here, but derived classes like ReferenceAttrib are capable of replacing it)
	///   SetAttrib(): Value = n.Value;
	///   Value:       return _number.Value;
	/// </summary>
	public class NumberAttrib : NumberAttribBase
	{
		/// <summary>
		/// Created lazily by the Text and Value setters. Every constructor sets Value, so it exists
		/// after construction, but the getters don't guard against null.
		/// </summary>
		protected NumberRef _number;

		public NumberAttrib() : base()
		{
			Value = 0;
		}
		public NumberAttrib(double v) : base()
		{
			Value = v;
		}
		public NumberAttrib(NumberAttrib attrib)
			: base(attrib)
		{
			// Only the numeric value is copied, into this object's own NumberRef, so the copy
			// doesn't share with the source.
			SetAttrib(attrib);
		}

		public override void Dispose()
		{
			_number = null;
			base.Dispose();
		}

		#region 'Public' Properties

		public override string Text
		{
			get { return _number.Text; }
			set 
			{ 
				if(_number == null)
					_number = new NumberRef();
				_number.Text = TextAttrib.ParseText(value);
			}
		}

		/// <summary>
		/// Get/Set the whole NumberRef with Text and Value
		/// </summary>
		[System.ComponentModel.Category("Content")]
		public double Value
		{
			get { return _number.Value; }
			set 
			{
				if(_number == null)
					_number = new NumberRef();
				_number.Value = value;
			}
		}
		#endregion // 'Public' Properties

		public override object AliasValue
		{
			get{ return _number; }
			set
			{
				NumberRef num = value as NumberRef;
				if(num != null)
				{
					// Empty incoming text keeps the current text. The value is always copied,
					// never the NumberRef itself.
					if(num.Text != null && num.Text.Length > 0)
						Text = num.Text;
					Value = num.Value;
					if(num.Format != null)
						NumberFormat = num.Format;
				}
				else
				{
					StringRef str = value as StringRef;
					if(str != null)
						Value = Drareno.Util.Strings.ParseDouble(str.Text, false);
				}
			}
		}

		public override bool IsEmpty
		{
			// Empty also requires the number to be zero.
			get{ return base.IsEmpty && _number.Value == 0; }
		}

		private void SetAttrib(NumberAttrib attr)
		{
			if(attr != null)
				Value = attr.Value;
			else
				Value = 0;
		}

		public override void Set(object orig)
		{
			base.Set(orig);
			SetAttrib(orig as NumberAttrib);
		}

		#region Attribute Implementation
		public override object Copy()
		{
			return new NumberAttrib(this);
		}
		#endregion // Attribute Implementation

		#region Interface IValueProvider
		public override double GetValue(object context)
		{
			return Value;
		}
		#endregion // Interface IValueProvider
	}
}
