namespace RalraNor.Gear.SpiralBevelGear.Lib
{
	/// <summary>
	/// Selects which grid point is the pitch point, giving its radius and Z. The numeric values may
	/// be stored, so existing numbers must not be renumbered.
	/// </summary>
	public enum PitchPointDefMode
	{		
		//Define pitch point bottom left point
		FirstPoint=0,
		//Define pitch point bottom right point
		LastPoint=1,
		//Define pitch point middle left point
		MiddleLeftPoint=2,
		//Define pitch point middle right point
		MiddleRightPoint=3,
		
		//Define pitch point middle left point
		ConMidLeftPointConvexFlank=4,
		
		//Define pitch point middle right point
		ConMidRightPointConvexFlank=5,

		//Define pitch point middle left point
		ConMidLeftPointConcaveFlank=6,

		//Define pitch point middle right point
		ConMidRightPointConcaveFlank=7,

		//Define pitch point middle left point
		CornerMidLeftPointConvexFlank=8,
		//Define pitch point middle right point
		CornerMidRightPointConvexFlank=9,

		//Define pitch point bottom middle point
		BottomMiddlePointConvexFlank=10,
		//Define pitch point bottom middle point
		BottomMiddlePointConcaveFlank=11
	}
}
