using System;

namespace RalraNor.Gear.SpiralBevelGear.DrarenoServer
{
	/// <summary>
	/// Master flank server, held by DrarenoWrapper beside the topography and pitch servers.
	/// </summary>
	[Serializable]
	public class GearBevelMasterDRARENO : GearBevelServerDRARENO
	{
		private bool status;

		public GearBevelMasterDRARENO(bool status)
		{
			this.status = status;
		}
	}
}
