using System;
using System.Runtime.Serialization.Formatters.Binary;

namespace RalraNor.Gear.SpiralBevelGear.Lib
{
	[Serializable]
	public class BasicParam
	{
        private int toothNum;

        private double normModule;

        private double meanSpiralAngle;

        private double toothWidth;

		/// <summary>
		/// Unit defaults to millimetres.
		/// </summary>
		private BevelUnit bvUnit = BevelUnit.mm;

        private double outerPitchConeDist;

        private GearOrientation gearOrientation;

        private SpiralBevelType gearType;
        
        private FlankType typeofFlank;

        private double mountDistance;

        private double diffAngle;

		private double correctionValue;

        private bool isConvexOnRightSide;

        private EvaluationStandards evaStandards;

		/// <summary>
		/// Default quality number 6 until set.
		/// </summary>
		private int qualityNumber = 6;

        private bool invertVector = false;

		public ConeDef ConePitch = new ConeDef();
		
		public ConeDef ConeFace = new ConeDef();

		public ConeDef ConeRoot = new ConeDef();

		/// <summary>
		/// Unlike the cone definitions this is not created here and stays at its default until
		/// assigned.
		/// </summary>
		public ThickDef ToothThickness; 

		/// <summary>
		/// Base Constructor
		/// </summary>
		public BasicParam()
		{
		}

		/// <value>  
		/// Property for Number of teeth 
		/// </value>
		public int ToothNum
		{
			get{ return toothNum;}
			set{ toothNum = value;}
		}
	
		/// <value>  
		/// Property for Module
		/// </value>
		public double NormModule
		{
			get{ return normModule;}
			set{ normModule = value;}
		}

		/// <value>  
		/// Property for MeanSpiralAngle
		/// </value>
		public double MeanSpiralAngle
		{
			get{ return meanSpiralAngle;}
			set{ meanSpiralAngle = value;}
		}

		/// <value>  
		/// Property for ToothWidth
		/// </value>
		public double ToothWidth
		{
			get
			{ 
				return toothWidth;
			}
			set
			{ 
				toothWidth = value;
			}
		}

		/// <value>  
		/// Property for Unit
		/// </value>
		public BevelUnit Unit
		{
			get{ return bvUnit;}
			set{ bvUnit = value;}
		}
		
		/// <value>  
		/// Property for OuterPitchConeDist
		/// </value>
		public double OuterPitchConeDist
		{
			get{ return outerPitchConeDist;}
			set{ outerPitchConeDist = value;}
		}

		/// <value>  
		/// Property for Orientation
		/// </value>
		public GearOrientation Orientation
		{
			get{ return gearOrientation;}
			set{ gearOrientation = value;}
		}

		/// <value>  
		/// Property for GearType
		/// </value>
		public SpiralBevelType GearType
		{
			get{ return gearType;}
			set{ gearType = value;}
		}
		/// <value>  
		/// Property for Typeofflank
		/// </value>
		public FlankType TypeOfFlank
		{
			get{ return typeofFlank;}
			set{ typeofFlank = value;}
		}

		/// <value>  
		/// Property for MountingDist
		/// </value>
		public double MountingDist
		{
			get{ return mountDistance;}
			set{ mountDistance = value;}
		}
		/// <value>  
		/// Property for Difference angle
		/// </value>
		public double DifferenceAngle
		{
			get{ return diffAngle;}
			set{ diffAngle = value;}
		}
			
		/// <value>  
		/// Property for CorrectionValue
		/// </value>
		public double CorrectionValue
		{
			get{ return correctionValue;}
			set{ correctionValue = value;}
		}
	
		/// <value>  
		/// Property for IsConvexOnRightSide
		/// </value>
		public bool IsConvexOnRightSide
		{
			get{ return isConvexOnRightSide;}
			set{ isConvexOnRightSide = value;}
		}
	
		/// <value>  
		/// Property for EvaluationStandards
		/// </value>
		public EvaluationStandards EvalStandard
		{
			set{ evaStandards = value;}
			get{ return evaStandards;}
		}

		/// <value>  
		/// Property for QualityNumber
		/// </value>
		public int QualityNumber
		{
			set{ qualityNumber = value;}
			get{ return qualityNumber;}
		}

		/// <value>  
		/// Property for InvertVector
		/// </value>
		public bool InvertVector
		{
			set{ invertVector = value;}
			get{ return invertVector;}
		}


    }
}
