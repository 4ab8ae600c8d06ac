/*
 * Defines data holders for bevel gear work. PlotInformation keeps the text fields of a plot
 * header. PrintPageInformation carries page format, orientation, size and margins as strings fixed
 * at construction. BevelGear groups a gear's name and flags with its master flank, its basic
 * parameters and two reference points. None of these classes computes anything, and the two
 * serializable ones are saved with default field-by-field serialization.
 */
using System;
using System.Runtime.Serialization.Formatters.Binary;

namespace RalraNor.Gear.SpiralBevelGear.Lib
{
	[Serializable]
	public class PlotInformation
	{
		/// <summary>
		/// Every field here starts as an empty string, so the getters return null only if null is
		/// assigned.
		/// </summary>
		private string drawingNo = "";
        public string DrawingNo
        {
            get { return drawingNo; }
            set { drawingNo = value; }
        }

		private string programNo = "";
        public string ProgramNo
        {
            get { return programNo; }
            set { programNo = value; }
        }

		private string partNumber = "";
        public string PartNumber
        {
            get { return partNumber; }
            set { partNumber = value; }
        }

		private string notation = "";
        public string Notation
        {
            get { return notation; }
            set { notation = value; }
        }

		private string serialNumber = "";
        public string SerialNumber
        {
            get { return serialNumber; }
            set { serialNumber = value; }
        }

		private string inspector = "";
        public string Inspector
        {
            get { return inspector; }
            set { inspector = value; }
        }

		private string machineID = "";
        public string MachineID
        {
            get { return machineID; }
            set { machineID = value; }
        }

		/// <summary>
		/// Stored as plain text; this class does not parse, check or format the date.
		/// </summary>
		private string dateTime = "";
        public string DateTime
        {
            get { return dateTime; }
            set { dateTime = value; }
        }
	}

    /// <summary>
    /// Not marked serializable and has no setters, so its values can be set only through the
    /// constructor.
    /// </summary>
    public class PrintPageInformation
    {
        private string _format;
        public string Format
        {
            get { return _format; }
        }
        private string _orientation;
        public string Orientation
        {
            get { return _orientation; }
        }
        private string _width;
        public string Width
        {
            get { return _width; }

        }
        private string _height;
        public string Height
        {
            get { return _height; }
        }
        private string _marginLeft;
        public string MarginLeft
        {
            get { return _marginLeft; }
        }
        private string _marginRight;
        public string MarginRight
        {
            get { return _marginRight; }
        }
        private string _marginTop;
        public string MarginTop
        {
            get { return _marginTop; }
        }
        private string _marginBottom;
        public string MarginBottom
        {
            get { return _marginBottom; }
        }

        /// <summary>
        /// Stores each argument exactly as given, with no parsing or unit conversion; width, height
        /// and margins are in whatever units the caller passes.
        /// </summary>
        public PrintPageInformation(string format, string orientation,
            string width, string height, string marginLeft, string marginRight,
            string marginTop, string marginBottom)
        {
            _format = format;
            _orientation = orientation;
            _width = width;
            _height = height;
            _marginLeft = marginLeft;
            _marginRight = marginRight;
            _marginTop = marginTop;
            _marginBottom = marginBottom;
        }
    }



/// <summary>
/// Summary description for BevelGear.
/// </summary>


[Serializable]

public class BevelGear
{
	private string bvName;
	private string refTipName;
	private bool isMasterGridCreated = false;
	private bool isRefPointsHit = false;

	private MasterFlank masterFlank = new MasterFlank();
	private BasicParam basicParams = new BasicParam();
	/// <summary>
	/// Created with two slots that start as null; the setter can replace it with an array of any
	/// length, or with null.
	/// </summary>
	private DrarenoBevelPoint[] refPoints = new DrarenoBevelPoint[2];

	/// <summary>
	/// The only constructor, so every gear must be given a name when it is created; RefTipName
	/// stays null until it is set.
	/// </summary>
	public BevelGear(string name)
	{
		Name = name;
	}

	/// <value> 
	///	Name property 
	///	</value>
	public string Name
	{
		set{ bvName = value;}
		get{ return bvName;}
	}
	/// <value> 
	///	Name property for RefTip 
	///	</value>
	public string RefTipName
	{
		set{ refTipName = value;}
		get{ return refTipName;}
	}
    /// <value> 
    ///	Property for IsMasterGridCreated 
    ///	</value>
    public bool IsMasterGridCreated
    {
        // Starts false and changes only when a caller sets it; nothing in this class sets it.
        set { isMasterGridCreated = value; }
        get { return isMasterGridCreated; }
    }

	/// <summary>
	/// Property for MasterFlank
	/// </summary>
	public MasterFlank MasterFlk
	{
		set{ masterFlank = value;}
		get{ return masterFlank;}
	}
	
	/// <summary>
	/// Property for BasicParam
	/// </summary>
	public BasicParam BasicParams
	{
		set{ basicParams = value;}
		get{ return basicParams;}
	}

	/// <summary>
	/// Property for RefPoints
	/// </summary>
	public DrarenoBevelPoint[] RefPoints
	{
		set {refPoints = value;}
		get {return refPoints;}
	}

	/// <summary>
	/// Property for IsRefPointsHit
	/// </summary>
	public bool IsRefPointsHit
	{
		// Starts false; like IsMasterGridCreated, it is a plain flag that callers set.
		set {isRefPointsHit = value;}
		get {return isRefPointsHit;}
	}
}

}
