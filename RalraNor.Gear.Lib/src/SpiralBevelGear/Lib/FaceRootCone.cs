/*
 * Keeps the inputs and results of a cone probing run as plain properties: the BasicParam given at
 * construction, a list of tooth numbers, a tooth height, a distance between cone apexes, two
 * clearances, an upper and a lower DrarenoBevelPoint, an untyped list of measured data and three
 * flags. CalculateToothNumbers is the only method with logic; no setter checks its value.
 */
using System;
using System.Collections;
namespace RalraNor.Gear.SpiralBevelGear.Lib
{
	[Serializable]
	public class FaceRootCone
	{
		public bool ProbeTwoPointsManually {
    get {
      return probeTwoPointsManually;
    }
    set {
      probeTwoPointsManually = value;
    }
  }

		public bool Isface {
    get {
      return isface;
    }
    set {
      isface = value;
    }
  }

		public bool Ismoveorigin {
    get {
      return ismoveorigin;
    }
    set {
      ismoveorigin = value;
    }
  }

		private int tolTeethNums = 4;

		private double toothHeight = 20;

		private double distFRConeToPitchConeApex;

		private double clearanceDistInZCoord = 20;

		private double clearanceDistFromFRCone = 3;

		private DrarenoBevelPoint upperPoint = new DrarenoBevelPoint();

		private DrarenoBevelPoint lowerPoint = new DrarenoBevelPoint();

		private ArrayList measuredData = new ArrayList();

		private bool probeTwoPointsManually = true;

		private bool isface = true;

		private bool ismoveorigin;

		private int[] teethNumbers = new int[] {1, 11, 22, 32};

		public BasicParam BasicParams;

		public FaceRootCone(BasicParam basicParams)
		{
			this.BasicParams = basicParams;
		}
		/// <summary>
		/// Spreads devTeethNum tooth numbers evenly over tolTeethNum teeth, starting at tooth 1:
		/// entry i is 1 + i * tolTeethNum / devTeethNum, rounded, so 40 and 4 give 1, 11, 21, 31.
		/// Math.Round sends halves to the even integer, so 42 and 4 give 1, 12, 22, 32. It uses the
		/// argument rather than TolTeethNums, replaces TeethNumbers and returns that same array; a
		/// count of 0 gives an empty array.
		/// </summary>
		public int[] CalculateToothNumbers(int tolTeethNum, int devTeethNum)
		{
			this.TeethNumbers = new int[devTeethNum];
			for (int i = 0; i < devTeethNum; i++)
			{
				this.TeethNumbers[i] = Convert.ToInt32(Math.Round(Convert.ToDouble(1 + (Convert.ToDouble(tolTeethNum) / Convert.ToDouble(devTeethNum)) * i)));
			}
			return this.TeethNumbers;
		}

		/// <summary>
		/// Property of the number of teeth for the evaluation
		/// </summary>
		public int TolTeethNums {
    get {
      return tolTeethNums;
    }
    set {
      tolTeethNums = value;
    }
  }

		public int[] TeethNumbers {
    get {
      return teethNumbers;
    }
    set {
      teethNumbers = value;
    }
  }

		public double ToothHeight {
    get {
      return toothHeight;
    }
    set {
      toothHeight = value;
    }
  }

		public double DistFRConeApexToPitchConeApex {
    get {
      return distFRConeToPitchConeApex;
    }
    set {
      distFRConeToPitchConeApex = value;
    }
  }

		public double ClearanceDistFromFRCone {
    get {
      return clearanceDistFromFRCone;
    }
    set {
      clearanceDistFromFRCone = value;
    }
  }

		public double ClearanceDistInZCoord {
    get {
      return clearanceDistInZCoord;
    }
    set {
      clearanceDistInZCoord = value;
    }
  }

		public DrarenoBevelPoint UpperPoint {
    get {
      return upperPoint;
    }
    set {
      upperPoint = value;
    }
  }

		public DrarenoBevelPoint LowerPoint {
    get {
      return lowerPoint;
    }
    set {
      lowerPoint = value;
    }
  }

		public ArrayList MeasuredData {
    get {
      return measuredData;
    }
    set {
      measuredData = value;
    }
  }
	}
}
