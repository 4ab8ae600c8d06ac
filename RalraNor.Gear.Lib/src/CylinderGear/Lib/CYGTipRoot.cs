/*
 * Serializable tip and root circle measurement settings. For each of tip and root it holds a tooth
 * count, a tooth list string, a selected index, a Z coordinate, a circle diameter and upper and
 * lower tolerances. It also holds shared results such as the circle centre, roundness and runout.
 * Serialization is custom and versioned: GetObjectData writes every field under a fixed key with
 * the current schema number. The deserialization constructor reads back only the groups that the
 * stored number says are present, and later fields keep their initial values.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;


namespace RalraNor.Gear.CylinderGear.Lib
{
  [Serializable()] 
	public class CYGTipRoot :ISerializable
	{
		
		//Tip part
		private bool measNow = false;
		private int tipTeethNum;

		private string strTipTeethList="";
		/// <summary>
		/// Starts at 3. Schema 1 and 2 data carry no index, so deserializing such data leaves 3
		/// here, as it does for the root index.
		/// </summary>
		private int tipSelectedTeethIndex=3;
		private double tipMeasZCoord;
		private double tipDiamCircle;
		private double tipUpperTol;
		private double tipLowerTol;

		//Root part
		private int rootTeethNum;

		private string strRootTeethList="";
		private int rootSelectedTeethIndex=3;
		private double rootMeasZCoord;
		private double rootDiamCircle;
		private double rootUpperTol;
		private double rootLowerTol;

		// Determine the actual is min or max value normally Diameter = 0, radius = 2
		public double minDiam=0;
		public double majDiam;
		//Track the circle(bypass radius+runout as the reference circle)
		public double actRCirX=0;
		public double actRCirY=0;
		public double actRoundness = 0;
		public double actRunout = 0;
		

		//Serialization data schema version
		public static int schema=3;//Add Tip and Root selected teeth indexes.

		public CYGTipRoot()
		{
		}

		/// <summary>
		/// Deserialization constructor called by the formatter. Field initializers run before this
		/// body, so anything not read keeps its default. Example: a schema 2 stream restores the
		/// seventeen base values and both tooth lists, while both selected indexes stay at 3.
		/// </summary>
		public CYGTipRoot(SerializationInfo info, StreamingContext context)
		{
			// The schema key must be present, because GetInt32 throws if it is missing; a stored
			// value below 1 reads nothing further.
			int xschema = info.GetInt32("CYGTipRoot.schema");

			// Each key string here must match the one written in GetObjectData exactly, or reading
			// that name fails.
			if (xschema >= 1)
			{
				measNow= info.GetBoolean("CYGTipRoot.measNow");
				tipTeethNum= info.GetInt32("CYGTipRoot.tipTeethNum");
				tipMeasZCoord= info.GetDouble("CYGTipRoot.tipMeasZCoord");
				tipDiamCircle= info.GetDouble("CYGTipRoot.tipDiamCircle");
				tipUpperTol= info.GetDouble("CYGTipRoot.tipUpperTol");
				tipLowerTol= info.GetDouble("CYGTipRoot.tipLowerTol");
				rootTeethNum= info.GetInt32("CYGTipRoot.rootTeethNum");
				rootMeasZCoord= info.GetDouble("CYGTipRoot.rootMeasZCoord");
				rootDiamCircle= info.GetDouble("CYGTipRoot.rootDiamCircle");
				rootUpperTol= info.GetDouble("CYGTipRoot.rootUpperTol");
				rootLowerTol= info.GetDouble("CYGTipRoot.rootLowerTol");
				minDiam= info.GetDouble("CYGTipRoot.minDiam");
				majDiam= info.GetDouble("CYGTipRoot.majDiam");
				actRCirX= info.GetDouble("CYGTipRoot.actRCirX");
				actRCirY= info.GetDouble("CYGTipRoot.actRCirY");
				actRoundness = info.GetDouble("CYGTipRoot.actRoundness");
				actRunout= info.GetDouble("CYGTipRoot.actRunout");
			}
			// Version 2 added the two tooth list strings.
			if (xschema >= 2)
			{
				strTipTeethList= (string)info.GetString("CYGTipRoot.strTipTeethList");
				strRootTeethList= (string)info.GetString("CYGTipRoot.strRootTeethList");
		}
			// Version 3 added the selected tooth indexes; their keys use the property names rather
			// than the field names.
			if (xschema >= 3)
			{
				tipSelectedTeethIndex= (int)info.GetInt32("CYGTipRoot.TipSelectedTeethIndex");
				rootSelectedTeethIndex= (int)info.GetInt32("CYGTipRoot.RootSelectedTeethIndex");
		}
    }

		/// <summary>
		/// Code access security requires callers to hold serialization formatter permission.
		/// </summary>
		[SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter=true)] 
		public virtual void GetObjectData(SerializationInfo info,StreamingContext context) 
		{ 
 			// Schema is static, so every write is stamped with the current version, 3, whatever
 			// version the object was read from.
 			info.AddValue("CYGTipRoot.schema", schema);    
			info.AddValue("CYGTipRoot.measNow", measNow);    
			info.AddValue("CYGTipRoot.tipTeethNum", tipTeethNum);    
			info.AddValue("CYGTipRoot.tipMeasZCoord", tipMeasZCoord);    
			info.AddValue("CYGTipRoot.tipDiamCircle", tipDiamCircle);    
			info.AddValue("CYGTipRoot.tipUpperTol", tipUpperTol);    
			info.AddValue("CYGTipRoot.tipLowerTol", tipLowerTol);    
			info.AddValue("CYGTipRoot.rootTeethNum", rootTeethNum);    
			info.AddValue("CYGTipRoot.rootMeasZCoord", rootMeasZCoord);    
			info.AddValue("CYGTipRoot.rootDiamCircle", rootDiamCircle);    
			info.AddValue("CYGTipRoot.rootUpperTol", rootUpperTol);    
			info.AddValue("CYGTipRoot.rootLowerTol", rootLowerTol);    
			info.AddValue("CYGTipRoot.minDiam", minDiam);    
			info.AddValue("CYGTipRoot.majDiam", majDiam);    
			info.AddValue("CYGTipRoot.actRCirX", actRCirX);    
			info.AddValue("CYGTipRoot.actRCirY", actRCirY);    
			info.AddValue("CYGTipRoot.actRoundness", actRoundness);    
			info.AddValue("CYGTipRoot.actRunout", actRunout);    
			// Writes follow the reader's version groups. A new field needs a higher schema number
			// and a matching guarded read, so that older streams without the key still load.
			info.AddValue("CYGTipRoot.strTipTeethList",strTipTeethList);
			info.AddValue("CYGTipRoot.strRootTeethList",strRootTeethList);
			// Writes the property values, which equal the backing fields because the accessors do
			// no conversion.
			info.AddValue("CYGTipRoot.TipSelectedTeethIndex",TipSelectedTeethIndex);
			info.AddValue("CYGTipRoot.RootSelectedTeethIndex",RootSelectedTeethIndex);
		}

		//Properties
		public int TipTeethNumber
		{
			get{return tipTeethNum;}
			set{tipTeethNum=value;}
		}
		public string TipTeethList
		{
			get{return strTipTeethList;}
			set{strTipTeethList=value;}
		}
		public double TipMeasZCoord
		{
			get{return tipMeasZCoord;}
			set{tipMeasZCoord=value;}
		}
		public double TipDiamCircle
		{
			get{return tipDiamCircle;}
			set{tipDiamCircle=value;}
		}
		public double TipUpperTol
		{
			get{return tipUpperTol;}
			set{tipUpperTol=value;}
		}
		public double TipLowerTol
		{
			get{return tipLowerTol;}
			set{tipLowerTol=value;}
		}
		public int TipSelectedTeethIndex
		{
			get{return tipSelectedTeethIndex;}
			set{tipSelectedTeethIndex=value;}
		}
		public bool MeasureNow
		{
			get{return measNow;}
			set{measNow=value;}
		}
		public int RootTeethNumber
		{
			get{return rootTeethNum;}
			set{rootTeethNum=value;}
		}
		public string RootTeethList
		{
			get{return strRootTeethList;}
			set{strRootTeethList=value;}
		}
		public double RootMeasZCoord
		{
			get{return rootMeasZCoord;}
			set{rootMeasZCoord=value;}
		}
		public double RootDiamCircle
		{
			get{return rootDiamCircle;}
			set{rootDiamCircle=value;}
		}
		public double RootUpperTol
		{
			get{return rootUpperTol;}
			set{rootUpperTol=value;}
		}
		public double RootLowerTol
		{
			get{return rootLowerTol;}
			set{rootLowerTol=value;}
		}
		public int RootSelectedTeethIndex
		{
			get{return rootSelectedTeethIndex;}
			set{rootSelectedTeethIndex=value;}
		}
	}
}
