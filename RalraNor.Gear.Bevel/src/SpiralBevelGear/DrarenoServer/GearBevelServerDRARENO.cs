using System;

namespace RalraNor.Gear.SpiralBevelGear.DrarenoServer
{
	/// <summary>
	/// Common base of the bevel gear servers (master flank, topography, pitch).
	/// </summary>
	[Serializable]
	public abstract class GearBevelServerDRARENO
	{
	}
}
