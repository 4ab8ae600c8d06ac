/*
 * Enumerations and one serializable struct shared by the bevel gear code. They cover units,
 * evaluation standards, feature and flank kinds, gear type, generation mode and the manual or DCC
 * choice. ConeDef pairs a cone half angle with the Z coordinate of its apex.
 */
using System;

namespace RalraNor.Gear.SpiralBevelGear.Lib
{
	public enum BevelUnit
	{
		inch=0,
		mm=1
	}

	[Serializable()]
	public struct ConeDef
	{
		public double halfAngle;
		public double zCoordOfApex;
	}

	public enum EvaluationStandards
	{
		AGMA_2009=0,
		AGMA_390_03A=1,
		DIN_3965=2
	}

	/// <summary>
	/// The explicit numbers are what casts to and from int produce, so renumbering a member changes
	/// every such conversion.
	/// </summary>
	public enum FeatType
	{
		MasterFlank=0,
		Topography=1,
		Pitch=2,
		Runout=3,
		RefPoints=4,
		None=5,
		Plane=6,
		Cylinder=7,
		Circle=8,
		Point=9,
		Cone=10,
		Line=11,
		Sphere=12,
		/// <summary>Ellipse feature (PC-DMIS feature conversion).</summary>
		Ellipse=13
	}

	public enum FlankMode
	{
		ConvexFlank=0,
		ConcaveFlank=1,
		BothFlanks=2
	}

	public enum FlankType
	{
		Spiral=0,
		Straight=1
	}

	public enum GearOrientation
	{
		External=0,
		Internal=1
	}

	public enum GearType
	{
		BevelGear=0,
		CylinderGear=1,
		VisionGear=2,
		PortableGear=3,
		None=4,
		/// <summary>Hypoid gear; has no helix measurement.</summary>
		Hypoid=5
	}

	public enum GenerateMode
	{
		NoGenerate=0,
		Calculate=1,
		Measure=2
	}

	public enum HelixOrientation
	{
		Left=0,
		Right=1,
		None=2
	}

	public enum ManualDCCMode
	{
		Manual=0,
		DCC=1
	}
}
