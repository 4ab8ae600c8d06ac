/*
 * Holds the basic cylindrical gear parameters as private fields behind plain get/set properties,
 * and stores them in a SerializationInfo under keys that start with "CYGBasicParam.".
 * GetObjectData writes every field each time. The deserialization constructor first reads the
 * stored version, then reads the keys that belong to that version, so the key strings in the two
 * methods must stay identical. Clone builds a fresh instance and copies each field into it.
 * Nothing here checks or derives values: sizes such as the pitch and base circle diameters are
 * kept exactly as set.
 */
using System;
using System.Text;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace RalraNor.Gear.CylinderGear.Lib
{
	/// <summary>
	/// None (-1) means the involute input has not been chosen. It is also the value loaded from
	/// data older than version 2.
	/// </summary>
	public enum InvoluteInputType
	{
		/// <summary>
		/// The numbers of these members matter: GetObjectData stores the enum value, and the
		/// constructor turns it back with GetValue, so renumbering a member would change what saved
		/// data loads as.
		/// </summary>
		None = -1,
		Diameter = 0,
		RollLength = 1,
		RollAngle = 2
	}
  /// <summary>
  /// Basic cylindrical gear parameters, saved with a versioned layout and copied through Clone.
  /// </summary>
  [Serializable()] 
  public class CYGBasicParam:ISerializable, ICloneable
  {
    /// <summary>
    /// Current layout version. Version 2 added involuteDefineType.
    /// </summary>
    private int schema = 2;
    /// <summary>
    /// New instances default to millimetres.
    /// </summary>
    private CYGearUnit cyUnit = CYGearUnit.mm;
    /// <summary>
    /// The setters store any value given, zero and negative included, and nothing here checks
    /// toothNum, normModule or normDiaPitch against each other.
    /// </summary>
    private int toothNum;
    private double normModule;
    private double normDiaPitch;
    private double pressAngle;
    private double helixAngle;
    private double addenModifier;
    private double tipCirleDiam;
    private double rootCirleDiam;
    private double faceWidth;
    private int qualityGrade;
    private bool isSegmentGear;
    /// <summary>
    /// Starting as an empty string means a new instance writes "" rather than null, but the setter
    /// does not stop null from being stored.
    /// </summary>
    private string segIntervalsToothNo = "";
    /// <summary>
    /// These three enums have no initializer, so a new instance holds their 0 members: AGMA,
    /// External and Left.
    /// </summary>
    private CYGQualityStandard qualityStandard;
    private CYGearOrientation gearOrientation;
    private CYGearHelixDirection gearHelixDir;
    private double transvPressureAngle;
    private double calcToothThickness;
    private double spaceWidth;
	/// <summary>
	/// Both diameters are only stored here and are never computed from the module or the tooth
	/// count.
	/// </summary>
	private double baseCircleDiam;
	private double pitchCircleDiam;
	/// <summary>
	/// With no initializer this starts as Spur, which is 0.
	/// </summary>
	private CYGearType gearType;

	private InvoluteInputType involuteDefineType = InvoluteInputType.None;

    #region Custructors
    /// <summary>
    /// Leaves the initializers in place: schema 2, mm units, involute input None and an empty
    /// segment string, while every number is 0 and every flag is false.
    /// </summary>
    public CYGBasicParam()
    {
    }
    /// <summary>
    /// Version 1 fields are read as one block. involuteDefineType is read only when the stored
    /// version is at least 2, so older data keeps None.
    /// </summary>
    public CYGBasicParam(SerializationInfo info, StreamingContext context)
    {

      // The version key is read before anything else; if it is absent the read throws, so stored
      // data must always carry it.
      int xschema = info.GetInt32("CYGBasicParam.schema");

      // For a stored version of 0 or below neither block runs, and every field keeps the value it
      // got from its initializer.
      if (xschema >= 1)
      {
        // Reads are looked up by key name, so the order here need not follow the order in
        // GetObjectData.
        toothNum = info.GetInt32("CYGBasicParam.toothNum");
        normModule = info.GetDouble("CYGBasicParam.normModule");
        normDiaPitch = info.GetDouble("CYGBasicParam.normDiaPitch");
        faceWidth = info.GetDouble("CYGBasicParam.faceWidth");
        // Enums are stored as boxed values and read back with GetValue and their enum type.
        cyUnit = (CYGearUnit)info.GetValue("CYGBasicParam.cyUnit", typeof(CYGearUnit));
        pressAngle = info.GetDouble("CYGBasicParam.pressAngle");
        helixAngle = info.GetDouble("CYGBasicParam.helixAngle");
        addenModifier = info.GetDouble("CYGBasicParam.addenModifier");
        tipCirleDiam = info.GetDouble("CYGBasicParam.tipCirleDiam");
        rootCirleDiam = info.GetDouble("CYGBasicParam.rootCirleDiam");
        qualityGrade = info.GetInt32("CYGBasicParam.qualityGrade");
        isSegmentGear = info.GetBoolean("CYGBasicParam.isSegmentGear");
        segIntervalsToothNo = info.GetString("CYGBasicParam.segIntervalsToothNo");
        qualityStandard = (CYGQualityStandard)info.GetValue("CYGBasicParam.qualityStandard", typeof(CYGQualityStandard));
        gearOrientation = (CYGearOrientation)info.GetValue("CYGBasicParam.gearOrientation", typeof(CYGearOrientation));
        gearHelixDir = (CYGearHelixDirection)info.GetValue("CYGBasicParam.gearHelixDir", typeof(CYGearHelixDirection));
        transvPressureAngle = info.GetDouble("CYGBasicParam.transvPressureAngle");
        calcToothThickness = info.GetDouble("CYGBasicParam.calcToothThickness");
        spaceWidth = info.GetDouble("CYGBasicParam.spaceWidth");
		baseCircleDiam = info.GetDouble("CYGBasicParam.baseCircleDiam");
		pitchCircleDiam = info.GetDouble("CYGBasicParam.pitchCircleDiam");
		gearType = (CYGearType)info.GetValue("CYGBasicParam.gearType", typeof(CYGearType));
      }

	  // For example, data stored at version 1 passes the first check and skips this one, so
	  // involuteDefineType stays None; data at version 2 or higher reads it from storage.
	  if(xschema >= 2)
	  {
		  involuteDefineType = (InvoluteInputType)info.GetValue("CYGBasicParam.involuteDefineType", typeof(InvoluteInputType));

	  }
	}
    #endregion

    /// <summary>
    /// The formatter calls this method while saving; it does not read back anything it writes.
    /// </summary>
    [SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter=true)] 
    public virtual void GetObjectData(SerializationInfo info,StreamingContext context) 
    { 
      // The version written comes from the instance. Loaded objects do not set it, so they write 2
      // again.
      info.AddValue("CYGBasicParam.schema", schema);    
      // Every key written here has a matching read in the constructor, and a new field needs a new
      // key in both places.
      info.AddValue("CYGBasicParam.toothNum", toothNum);    
      info.AddValue("CYGBasicParam.normModule", normModule);    
      info.AddValue("CYGBasicParam.normDiaPitch", normDiaPitch);    
      info.AddValue("CYGBasicParam.faceWidth", faceWidth);    
      info.AddValue("CYGBasicParam.cyUnit", cyUnit); 
      info.AddValue("CYGBasicParam.pressAngle", pressAngle);    
      info.AddValue("CYGBasicParam.helixAngle", helixAngle);    
      info.AddValue("CYGBasicParam.addenModifier", addenModifier); 
      info.AddValue("CYGBasicParam.tipCirleDiam", tipCirleDiam);    
      info.AddValue("CYGBasicParam.rootCirleDiam", rootCirleDiam);    
      info.AddValue("CYGBasicParam.qualityGrade", qualityGrade);    
      info.AddValue("CYGBasicParam.isSegmentGear", isSegmentGear); 
      info.AddValue("CYGBasicParam.segIntervalsToothNo", segIntervalsToothNo); 
      info.AddValue("CYGBasicParam.qualityStandard", qualityStandard);    
      info.AddValue("CYGBasicParam.gearOrientation", gearOrientation); 
      info.AddValue("CYGBasicParam.gearHelixDir", gearHelixDir);    
      info.AddValue("CYGBasicParam.transvPressureAngle", transvPressureAngle);    
      info.AddValue("CYGBasicParam.calcToothThickness", calcToothThickness);
	  info.AddValue("CYGBasicParam.spaceWidth", spaceWidth);
	  info.AddValue("CYGBasicParam.baseCircleDiam", baseCircleDiam);
	  info.AddValue("CYGBasicParam.pitchCircleDiam", pitchCircleDiam);
	  info.AddValue("CYGBasicParam.gearType", gearType);
	  // Written every time. The reader takes it only for version 2 and up.
	  info.AddValue("CYGBasicParam.involuteDefineType", involuteDefineType);
		}

    #region Properties
    /// <summary>
    /// All properties only pass values through, with no checks and no change notification, so
    /// callers must keep related values consistent themselves.
    /// </summary>
    public int ToothNum
    {
      get { return toothNum; }
      set { toothNum = value; }
    }

    public double NormModule
    {
      get { return normModule; }
      set { normModule = value; }
    }

    public double NormDiaPitch
    {
      get { return normDiaPitch; }
      set { normDiaPitch = value; }
    }

    public double FaceWidth
    {
      get { return faceWidth; }
      set { faceWidth = value; }
    }

    public CYGearUnit Unit
    {
      get { return cyUnit; }
      set { cyUnit = value; }
    }

    public double PressAngle
    {
      get { return pressAngle; }
      set { pressAngle = value; }
    }

    public double HelixAngle
    {
      get { return helixAngle; }
      set { helixAngle = value; }
    }

    public double AddendumModifier
    {
      get { return addenModifier; }
      set { addenModifier = value; }
    }

	/// <summary>
	/// The property is spelled Circle, while the field and its key keep "Cirle"; saved data loads
	/// only while the key string keeps that spelling.
	/// </summary>
	public double TipCircleDiam
	{
		get { return tipCirleDiam; }
		set { tipCirleDiam = value; }
	}

    public double RootCircleDiam
    {
      get { return rootCirleDiam; }
      set { rootCirleDiam = value; }
    }

    public int QualityGrade
    {
      get { return qualityGrade; }
      set { qualityGrade = value; }
    }

    public bool IsSegmentGear
    {
      get { return isSegmentGear; }
      set { isSegmentGear = value; }
    }

    /// <summary>
    /// The string is stored and returned as it is and is not parsed here.
    /// </summary>
    public string SegmentIntervalsToothNo
    {
      get { return segIntervalsToothNo; }
      set { segIntervalsToothNo = value; }
    }

    public CYGQualityStandard QualityStandard
    {
      get { return qualityStandard; }
      set { qualityStandard = value; }
    }

    public CYGearOrientation Orientation
    {
      get { return gearOrientation; }
      set { gearOrientation = value; }
    }

    public CYGearHelixDirection HelixDirection
    {
      get { return gearHelixDir; }
      set { gearHelixDir = value; }
    }

    public double TransvPressureAngle
    {
      get { return transvPressureAngle; }
      set { transvPressureAngle = value; }
    }

    public double CalcToothThickness
    {
      get { return calcToothThickness; }
      set { calcToothThickness = value; }
    }

    public double SpaceWidth
    {
      get { return spaceWidth; }
      set { spaceWidth = value; }
    }
	public double BaseCircleDiam
	{
		get { return baseCircleDiam; }
		set { baseCircleDiam = value; }
	}
    #endregion

	/// <summary>
	/// Although it sits outside the Properties region, this property works the same way as the
	/// others.
	/// </summary>
	public double PitchCircleDiam
	{
		get { return pitchCircleDiam; }
		set { pitchCircleDiam = value; }
	}

	public CYGearType GearType
	{
		get { return gearType; }
		set { gearType = value; }
	}

	/// <summary>
	/// A value of None, which is -1, means no involute input has been chosen yet.
	/// </summary>
	public InvoluteInputType InvoluteDefineType
	{
		get { return involuteDefineType; }
		set { involuteDefineType = value; }
	}

    #region ICloneable 成员

    /// <summary>
    /// Field-by-field copy. All fields are value types or strings, so the copy shares no mutable
    /// state with the original. Any new field must also be added here.
    /// </summary>
    public object Clone()
    {
      // The new instance starts with its initializer values, and each one is then overwritten by
      // the assignments below, which follow alphabetical order of the field names.
      CYGBasicParam retParam = new CYGBasicParam();
      retParam.addenModifier = this.addenModifier;
	  retParam.baseCircleDiam = this.baseCircleDiam;
      retParam.calcToothThickness = this.calcToothThickness;
      retParam.cyUnit = this.cyUnit;
      retParam.faceWidth = this.faceWidth;
      retParam.gearHelixDir = this.gearHelixDir;
      retParam.gearOrientation = this.gearOrientation;
	  retParam.gearType = this.gearType;
      retParam.helixAngle = this.helixAngle;
	  retParam.involuteDefineType = this.involuteDefineType;
      retParam.isSegmentGear = this.isSegmentGear;
      retParam.normDiaPitch = this.normDiaPitch;
      retParam.normModule = this.normModule;
      retParam.pitchCircleDiam = this.pitchCircleDiam;
      retParam.pressAngle = this.pressAngle;
      retParam.qualityGrade = this.qualityGrade;
      retParam.qualityStandard = this.qualityStandard;
      retParam.rootCirleDiam = this.rootCirleDiam;
      // The version is copied so the clone writes the same layout.
      retParam.schema = this.schema;
      retParam.segIntervalsToothNo = this.segIntervalsToothNo;
      retParam.spaceWidth = this.spaceWidth;
      retParam.tipCirleDiam = this.tipCirleDiam;
      retParam.toothNum = this.toothNum;
      retParam.transvPressureAngle = this.transvPressureAngle;
      // The result is returned as object to satisfy ICloneable, so callers must cast it back to
      // CYGBasicParam.
      return retParam; 
    }

    #endregion
  }
}
