/*
 * Holds ruler display settings: whether rulers are shown, their colors, label font and metric
 * units. Set copies another instance or, given null, restores the defaults (disabled, dim gray on
 * gainsboro, black labels, a shared 6-point Arial font, metric); the constructor takes the null
 * path. Equals compares all six fields.
 */
using System;
using System.ComponentModel;
using System.Drawing;

namespace Drareno.Drawing
{
	#region RulerInfo

	[TypeConverter(typeof(ExpandableObjectConverter))]
    public class RulerInfo
	{
		public bool        Enabled;
        public Color       Foreground;
        public Color       Background;
		public Color       LabelColor;
		public Font        Font;
		public bool        Metric;

		/// <summary>
		/// One shared Font instance serves every default RulerInfo.
		/// </summary>
		static readonly Font _default = new Font("Arial", 6);

		//-----------------------------------------------------------
		public RulerInfo()
		{
			Set(null);
		}

		public void Set(RulerInfo info)
		{
			if (info != null)
			{
				Enabled    = info.Enabled;
				Foreground = info.Foreground;
				Background = info.Background;
				LabelColor = info.LabelColor;
				// The Font is shared by reference with the source, not cloned.
				Font       = info.Font;
				Metric     = info.Metric;
			}
			else
			{
				Enabled    = false;
				Foreground = Color.DimGray;
				Background = Color.Gainsboro;
				LabelColor = Color.Black;
				Font       = _default;
				Metric     = true;
			}
		}
		//-----------------------------------------------------------
		public override bool Equals(object obj)
		{
			RulerInfo i = obj as RulerInfo;
			if (i == null)
			{
				return false;
			}
			// Font.Equals is called on this instance's Font, which must therefore be set.
			return Enabled    == i.Enabled   && 
				   Metric     == i.Metric    && 
				   Font.Equals(i.Font)       &&
				   Foreground.Equals(i.Foreground) &&
				   LabelColor.Equals(i.LabelColor) &&
                   Background.Equals(i.Background);
		}
		//-----------------------------------------------------------
		public override int GetHashCode()
		{
			int e  = Enabled ? 17 : 23;
			int m  = Metric  ? 13 : 7;
			// LabelColor is left out of the hash; equal objects still hash equally. Example:
			// Enabled and not Metric gives Foreground*17 + Background*7*65536, which wraps on
			// overflow in an unchecked context.
			int result = Foreground.GetHashCode()*e + Background.GetHashCode()*m*65536;
			if (Font != null)
			{
				result ^= Font.GetHashCode();
			}
			return result;
		}
	}

	#endregion
}
