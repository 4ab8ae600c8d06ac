using System;
using System.ComponentModel;

namespace Drareno.Drawing
{
	/// <summary>
	/// A measured value with its nominal and tolerances. The tolerances are offsets from the
	/// nominal (the lower one normally negative), so the zone runs from MinValue to MaxValue.
	/// Utilisation is in percent of the tolerance: 0 at the center, +100 at the upper and -100 at
	/// the lower limit.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class MeasuredValue
	{
		private double			_act;
		private double			_nom;
		private double			_upTol;
		private double			_lowTol;
		private bool			_signed;
		private ToleranceType	_type;

		public MeasuredValue()
		{
			Set(null);
		}

		public MeasuredValue(double act, double nom, double upTol, double lowTol, bool signed, ToleranceType type)
		{
			_act = act;
			_nom = nom;
			_upTol = upTol;
			_lowTol = lowTol;
			_signed = signed;
			_type = type;
		}

		/// <summary>
		/// The actual value as stored.
		/// </summary>
		public double RawActValue
		{
			get { return _act; }
			set { _act = value; }
		}

		/// <summary>
		/// The actual value the tolerance bar and TOLCAS text evaluate.
		/// </summary>
		public double ActValue
		{
			get { return _act; }
		}

		public double NomValue
		{
			get { return _nom; }
			set { _nom = value; }
		}

		public double UpperTol
		{
			get { return _upTol; }
			set { _upTol = value; }
		}

		public double LowerTol
		{
			get { return _lowTol; }
			set { _lowTol = value; }
		}

		/// <summary>
		/// Whether the sign of the values means something (TOLCAS texts swap their signs for a
		/// signed negative nominal).
		/// </summary>
		public bool Signed
		{
			get { return _signed; }
			set { _signed = value; }
		}

		public ToleranceType Type
		{
			get { return _type; }
			set { _type = value; }
		}

		/// <summary>
		/// Lower limit of the tolerance zone.
		/// </summary>
		public double MinValue
		{
			get { return _nom + _lowTol; }
		}

		/// <summary>
		/// Upper limit of the tolerance zone.
		/// </summary>
		public double MaxValue
		{
			get { return _nom + _upTol; }
		}

		/// <summary>
		/// The reference the value is shown against: the middle of the zone for a centered
		/// tolerance, else the nominal.
		/// </summary>
		public double Center
		{
			get { return _type == ToleranceType.Centered ? (MinValue + MaxValue) / 2 : _nom; }
		}

		/// <summary>
		/// True when the reference lies within the tolerance zone.
		/// </summary>
		public bool IsNomValid
		{
			get { return MinValue <= Center && Center <= MaxValue; }
		}

		/// <summary>
		/// Actual minus nominal value.
		/// </summary>
		public double Difference
		{
			get { return ActValue - _nom; }
		}

		/// <summary>
		/// How far the actual value lies outside the tolerance zone; 0 inside it.
		/// </summary>
		public double Deviation
		{
			get
			{
				double act = ActValue;
				if (act > MaxValue) return act - MaxValue;
				if (act < MinValue) return act - MinValue;
				return 0;
			}
		}

		/// <summary>
		/// Deviation from the center in percent of the tolerance on that side. A side without
		/// tolerance gives an infinite utilisation for any deviation towards it.
		/// </summary>
		public double Utilisation
		{
			get
			{
				double center = Center;
				double d = ActValue - center;
				double range = d >= 0 ? MaxValue - center : center - MinValue;
				if (range > 0) return 100 * d / range;
				if (d == 0) return 0;
				return d > 0 ? Double.PositiveInfinity : Double.NegativeInfinity;
			}
		}

		public bool IsEmpty
		{
			get
			{
				return _act == 0 && _nom == 0 && _upTol == 0 && _lowTol == 0
					&& _signed && _type == ToleranceType.Normal;
			}
		}

		/// <summary>
		/// True when the value passes the row filter; threshold is the warn threshold in percent
		/// of the tolerance.
		/// </summary>
		public bool Match(RowFilterMode mode, double threshold)
		{
			double util = Utilisation;
			switch (mode)
			{
				case RowFilterMode.Overflow:			return util > 100;
				case RowFilterMode.UnderFlow:			return util < -100;
				case RowFilterMode.OutOfTolerance:		return System.Math.Abs(util) > 100;
				case RowFilterMode.InsideTolerance:		return System.Math.Abs(util) <= 100;
				case RowFilterMode.OutOfWarnThreshold:	return System.Math.Abs(util) > threshold;
				case RowFilterMode.InsideWarnThreshold:	return System.Math.Abs(util) <= threshold;
				case RowFilterMode.Never:				return false;
				default:								return true;
			}
		}

		/// <summary>
		/// Copies all values; null clears them (signed, normal tolerance).
		/// </summary>
		public void Set(MeasuredValue orig)
		{
			if (orig != null)
			{
				_act = orig._act;
				_nom = orig._nom;
				_upTol = orig._upTol;
				_lowTol = orig._lowTol;
				_signed = orig._signed;
				_type = orig._type;
			}
			else
			{
				_act = _nom = _upTol = _lowTol = 0;
				_signed = true;
				_type = ToleranceType.Normal;
			}
		}

		public override string ToString()
		{
			return ActValue + " (" + _nom + " " + _upTol + "/" + _lowTol + ")";
		}
	}
}
