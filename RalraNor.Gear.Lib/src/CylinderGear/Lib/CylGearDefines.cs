using System.Security.Permissions;
using RalraNor.Gear.SpiralBevelGear.Lib;
namespace RalraNor.Gear.CylinderGear.Lib
{
	//------------k-chart type
	public enum KChartType
	{
		//Stanard  K-Chart
		StandardKChart=0,
		//Modified K-Chart
		ModifiedKChart=1
	}


	//K chart type
	public enum LeadKChartType
	{
		StandardKChart=0,
		CustomKChart=1
	}

	//K chart type
	public enum ProfileKChartType
	{
		/// <summary>
		/// The first two choices use the reduced pitch diameter. The Custom charts take
		/// user-defined values.
		/// </summary>
		StandardKChartReducedPitchDiam=0,
		ModifiedKChartReducedPitchDiam=1,
		ModifiedKChartWithTipRootRelief=2,
		CustomKChart1=3,
		CustomKChart2=4
	}


	//Gear flanks
	public enum GearFlanks
	{
		//Defines both flanks are checked
		Both=0,
		//Defines only the left flank is checked
		Left=1,
		//Defines only the right flank is checked
		Right=2,
	}

  public enum CYGearUnit
  {
      inch = 0,
      mm = 1
  }
  public enum CYGQualityStandard
  {
      AGMA = 0,
      DIN = 1,
      ISO = 2,
      JIS = 3,
      /// <summary>VDI 2612 (1957) and BS 436 Part 3 (1940): only set by the ModGearHX file import.</summary>
      VDI = 4,
      BS = 5
  }
  public enum CYGearOrientation
  {
      External = 0,
      Internal = 1
  }
  public enum CYGearHelixDirection
  {
      Left = 0,
      Right = 1,
      None = 2
  }
  public enum CYGearType
  {
      Spur = 0,
      Helix = 1
  }
  public enum BoundaryType
  {
      Plane = 0,
      Sphere = 1,
      Cylinder = 2,
      Cone = 3,
      /// <summary>
      /// The name is kept as spelled because the enum name may appear in stored data or code that
      /// refers to it.
      /// </summary>
      OldStype = 4,
      /// <summary>Slot boundary of a scan (two parallel planes at the boundary radius).</summary>
      Slot = 5
  }
  public enum PortableMachineType
  {
      ROMER = 0,
      LEICA = 1,
      SMXLASER = 2,
      AXILA = 3,
      FARO = 4,
      ROMERRDS = 5,
      LEICATPS = 6,
      LEICARIO = 7
  }
  /// <summary>
  /// Right is 0 here, while in CYGearHelixDirection Left is 0. Do not cast one enum to the other.
  /// </summary>
  public enum Side
  {
      Right = 0,
      Left = 1
  }
}
