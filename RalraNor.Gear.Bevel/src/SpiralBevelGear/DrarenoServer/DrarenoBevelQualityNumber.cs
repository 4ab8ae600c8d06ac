using System;

namespace RalraNor.Gear.SpiralBevelGear.DrarenoServer
{
	/// <summary>
	/// Pitch and runout tolerances and quality numbers of bevel gears by standard:
	///   0 - AGMA 2009-B01: accuracy grades 2 (finest) to 11, tolerances in µm from the mean pitch
	///       diameter dm (mm) and the mean normal module mn (mm);
	///   1 - AGMA 390.03a: quality numbers 3 to 15 (15 finest), tolerances in 0.0001 in from dm
	///       (in) and the diametral pitch mn2 (1/in), the AGMA pitch and runout formulas of GearMath;
	///   2 - DIN 3965: qualities 1 (finest) to 12, tolerances in µm from the DIN tables of GearMath
	///       by mn (mm) and dm (mm).
	/// Deviation parameters: "fp" single pitch, "fu" adjacent pitch, "Fp" total cumulative pitch,
	/// "Rp" range of the single pitch deviations, "Fr" runout.
	/// </summary>
	public class DrarenoBevelQualityNumber
	{
		public DrarenoBevelQualityNumber()
		{
		}

		/// <summary>
		/// mode "T": TolVal = the tolerance of grade QNum, in mm, or in inch when inch is "Y"; 0 when
		/// the grade or size is outside the standard. QNum is not changed.
		/// mode "Q": QNum = the finest grade whose tolerance holds deviation (given in the unit of
		/// the standard: µm, or 0.0001 in for standard 1) and TolVal its tolerance in that unit;
		/// QNum -1 when no grade holds it.
		/// </summary>
		public void GearBVTolQua(ref int QNum, ref double TolVal, int std, string mode, string par,
			double deviation, double dm, double mn, double mn2, string inch)
		{
			if (mode == "T")
			{
				double	tol		=	Tolerance(std, par, QNum, dm, mn, mn2);
				// Standard 1 works in 0.0001 in, the others in µm.
				double	tolMM	=	std == 1 ? tol * 0.00254 : tol / 1000.0;
				TolVal			=	inch == "Y" ? tolMM / 25.4 : tolMM;
				return;
			}
			if (mode != "Q")
				return;

			int		finest	=	std == 0 ? 2 : (std == 1 ? 15 : 1);
			int		coarsest=	std == 0 ? 11 : (std == 1 ? 3 : 12);
			int		step	=	finest < coarsest ? 1 : -1;
			double	dev		=	Math.Abs(deviation);
			QNum			=	-1;
			for (int q = finest; q != coarsest + step; q += step)
			{
				double	tol		=	Tolerance(std, par, q, dm, mn, mn2);
				if (tol > 0.0 && dev <= tol)
				{
					QNum		=	q;
					TolVal		=	tol;
					return;
				}
			}
		}

		/// <summary>Tolerance of one grade in the unit of the standard; 0 outside its range.</summary>
		private double Tolerance(int std, string par, int q, double dm, double mn, double mn2)
		{
			// fu and Rp are differences of two single pitch deviations that each stay within
			// ±fp, except where the DIN tables give fu its own value.
			if (par == "Rp" || (par == "fu" && std != 2))
				return 2.0 * Tolerance(std, "fp", q, dm, mn, mn2);

			double	tol		=	0.0;
			int		grade	=	q;
			switch (std)
			{
				case 0:
					if (q < 2 || q > 11)
						return 0.0;
					double	factor	=	Math.Pow(Math.Sqrt(2.0), q - 4);
					double	fp		=	(0.003 * dm + 0.3 * mn + 5.0) * factor;
					double	Fp		=	(0.025 * dm + 0.3 * mn + 19.0) * factor;
					if (par == "fp")
						tol			=	fp;
					else if (par == "Fp")
						tol			=	Fp;
					else if (par == "Fr")
						tol			=	0.8 * Fp;
					GearMath.GearRound(ref tol, tol, "ISO", "MM");
					return tol;
				case 1:
					// The accumulated pitch is held to the runout tolerance. The tooth number is
					// the one of the mean pitch circle, dm * P; the face width (1) is only range
					// checked for these parameters.
					string	agmaPar	=	par == "Fp" ? "Fr" : par;
					GearMath.GearTols(0, "T", agmaPar, ref grade, ref tol, 0.0, mn2, 0.0, dm * 25.4, 1.0, dm * mn2, 0, 0, 20.0, 0.0, 0.0);
					return tol;
				case 2:
					GearMath.GearTols(1, "T", par, ref grade, ref tol, 0.0, mn, 0.0, dm, 0.0, 0.0, 1, 0, 20.0, 0.0, 0.0);
					return tol;
			}
			return 0.0;
		}
	}
}
