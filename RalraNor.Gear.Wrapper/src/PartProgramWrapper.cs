/*
 * Builds part-program commands through the PCDLRN automation objects. Nearly every Insert method
 * first moves the insertion point to the end of the program and adds one command of a fixed type.
 * It then fills that command's fields, marks it, and usually places the insertion point right
 * after it. All of them reach the program through partProgram.Commands, so the wrapped program set
 * in the constructor is the state they share. The tip method can also execute its command on a
 * worker thread and block the caller until a flag clears. Gear settings and measured-data lists
 * are kept alongside as public state.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace RalraNor.Gear
{


	#region Process parse gear data

	/// <summary>
	/// Wraps a part program and inserts measurement commands into it.
	/// </summary>
	public partial class PartProgramWrapper
	{
		#region Fields super
		/// <summary>
		/// The program every Insert method writes into, set once by the constructor; each method
		/// reads partProgram.Commands from it.
		/// </summary>
		public PCDLRN.PartProgram partProgram;
		/// <summary>
		/// Command handed to the worker thread started by InsertTipCommand; it is set just before
		/// that thread starts.
		/// </summary>
		public PCDLRN.Command currentCommand;
		public bool isRotated;
		/// <summary>
		/// Set true by InsertTipCommand before it starts the worker thread; that method then loops
		/// until the flag becomes false again.
		/// </summary>
		private bool isExecuting;
		public bool isConvexOnRightSide;
		private bool isMeasFailed;

		/// <summary>
		/// Gear data fields below are public state only; no method here reads or writes them.
		/// </summary>
		public int cyToothNum;
		public RalraNor.Gear.CylinderGear.Lib.CYGPitch cyPitch;
		public RalraNor.Gear.CylinderGear.Lib.CYGProfile cyProfile;
		public RalraNor.Gear.CylinderGear.Lib.CYGHelix cyHelix;
		public RalraNor.Gear.CylinderGear.Lib.CYGTipRoot cyTiproot;

		public string currentTipName;
		private string currentFeatName;
		private int currentToothNo;
		private int currentRows;
		private int currentColumns;
		private RalraNor.Gear.SpiralBevelGear.Lib.FlankMode currentFlank;
		private int hitNo;

		#region Add for Supervisor.
		/// <summary>
		/// Result lists start empty; the property setters below replace a whole list rather than
		/// copying items into it.
		/// </summary>
		private ArrayList masterflankMeasuredData = new ArrayList();
		private ArrayList topographyData = new ArrayList();
		private ArrayList pitchMeasuredData = new ArrayList();
		private ArrayList runoutMeasuredData = new ArrayList();
		private Measure measure;

		public ArrayList MasterFlankMeasuredData
		{
			get { return masterflankMeasuredData; }
			set { masterflankMeasuredData = value; }
		}
		public ArrayList TopographyData
		{
			get { return topographyData; }
			set { topographyData = value; }
		}
		public ArrayList PitchMeasuredData
		{
			get { return pitchMeasuredData; }
			set { pitchMeasuredData = value; }
		}
		public ArrayList RunoutMeasuredData
		{
			get { return runoutMeasuredData; }
			set { runoutMeasuredData = value; }
		}
		/// <summary>
		/// Plain flag with no logic behind it; nothing here sets it.
		/// </summary>
		public bool IsMeasFailed
		{
			get { return isMeasFailed; }
			set { isMeasFailed = value; }
		}
		#endregion

		public RalraNor.Gear.SpiralBevelGear.Lib.MasterFlank masterFlank;
		public RalraNor.Gear.SpiralBevelGear.Lib.Topograph topography;
		public RalraNor.Gear.SpiralBevelGear.Lib.Pitch pitch;
		public RalraNor.Gear.SpiralBevelGear.Lib.DrarenoBevelPoint RefPoint1;
		public RalraNor.Gear.SpiralBevelGear.Lib.DrarenoBevelPoint RefPoint2;


		#endregion

		#region Construct and destruct

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="prtPcdmis">part program to wrap</param>
		/// <param name="isGearHX">not used</param>
		public PartProgramWrapper(PCDLRN.PartProgram prtPcdmis, bool isGearHX)
		{
			// Only the program is kept; isGearHX is never read.
			this.partProgram = prtPcdmis;
		}

		#endregion

		#region Public
		/// <summary>
		/// Reads the units live from the wrapped program on each access, so it follows any change
		/// made to the program's units.
		/// </summary>
		private PCDLRN.UNITTYPE Unit
		{
			get { return this.partProgram.Units; }
		}

		/// <summary>
		/// One progress form is created with each wrapper instance, before the constructor body
		/// runs.
		/// </summary>
		public FormMessageProgress frmMsg = new FormMessageProgress();

		#region frequent used methods for inserting commands

		#region Insert command : AutoTrigger
		/// <summary>
		/// Adds an auto-trigger command. Toggle index 2 is chosen when the flag is true and 1 when
		/// it is false, for both the mode and the beep fields, the same pattern
		/// InsertCompensationCommand documents as ON/OFF. The trigger radius is written as text
		/// with double.ToString().
		/// </summary>
		public PCDLRN.Command InsertAutoTriggerCommand(bool On, bool BeepOn, double TriggerRadius)
		{
			PCDLRN.Commands cmds = partProgram.Commands;

			// Every insert starts here so the new command lands at the end of the program,
			// whatever the insertion point was before.
			SetInsertionAtEnd();

			PCDLRN.Command cmd = partProgram.Commands.Add(PCDLRN.OBTYPE.AUTO_TRIGGER_COMMAND, true);

			if (cmd != null)
			{
				if (On)
				{
					cmd.SetToggleString(2, PCDLRN.ENUM_FIELD_TYPES.AUTOTRIG_MODE, 0);
				}
				else
				{
					cmd.SetToggleString(1, PCDLRN.ENUM_FIELD_TYPES.AUTOTRIG_MODE, 0);
				}

				if (BeepOn)
				{
					cmd.SetToggleString(2, PCDLRN.ENUM_FIELD_TYPES.AUTOTRIG_MODE_BEEP, 0);
				}
				else
				{
					cmd.SetToggleString(1, PCDLRN.ENUM_FIELD_TYPES.AUTOTRIG_MODE_BEEP, 0);
				}

				cmd.PutText(TriggerRadius.ToString(), PCDLRN.ENUM_FIELD_TYPES.AUTOTRIG_DIST_DELTA, 0);
				// Mark is called only after all fields are filled, in every method here.
				cmd.Mark();
			}

			// Moving the insertion point after the new command makes the next insert follow it in
			// program order.
			cmds.InsertionPointAfter(cmd);

			return cmd;
		}
		#endregion

		#region Insert command : RADIUS COMPENSATION
		/// <summary>
		/// Adds a radius-compensation command that is switched on with auto-detect when tag is true
		/// and switched off otherwise.
		/// </summary>
		public PCDLRN.Command InsertCompensationCommand(bool tag)
		{
			PCDLRN.Commands cmds = partProgram.Commands;

			SetInsertionAtEnd();

			PCDLRN.Command cmd = partProgram.Commands.Add(PCDLRN.OBTYPE.RADIUS_COMPENSATION_COMMAND, true);

			if (cmd != null)
			{
				if (tag)
				{
					//tag = true, means "ON, AUTO DETECT"
					cmd.SetToggleString(2, PCDLRN.ENUM_FIELD_TYPES.RADIUS_COMPENSATION_TYPE, 0);
				}
				else
				{
					//tag = false, Means "OFF"
					cmd.SetToggleString(1, PCDLRN.ENUM_FIELD_TYPES.RADIUS_COMPENSATION_TYPE, 0);
				}
				cmd.Mark();
			}

			cmds.InsertionPointAfter(cmd);

			return cmd;
		}
		#endregion

		#region Insert command : AUTO POINT
		/// <summary>
		/// Adds a pattern-point command named pntID whose input feature is the existing feature
		/// objectID.
		/// </summary>
		public PCDLRN.Command InsertAutoPnt(string pntID, string objectID)
		{
			PCDLRN.Commands cmds = partProgram.Commands;

			SetInsertionAtEnd();

			PCDLRN.Command cmd = partProgram.Commands.Add(PCDLRN.OBTYPE.PATTERN_POINT_COMMAND, true);

			if (cmd != null)
			{
				cmd.ID = pntID;

				PCDLRN.FeatCmd feat = cmd.FeatureCommand;

				// The input feature is given by its ID string, so objectID has to name a feature
				// in the program for the link to resolve.
				feat.AddInputFeat(objectID);

				cmd.Mark();
			}

			cmds.InsertionPointAfter(cmd);

			return cmd;
		}
		#endregion

		#region Insert command : SCAN
		/// <summary>
		/// Adds a basic scan. The raw Type and Filter numbers are cast straight to the library's
		/// method and filter enums, so the caller must pass values those enums define. Returns null
		/// when the command could not be added.
		/// </summary>
		public PCDLRN.Command InsertBasicScanCommand(string ScnID, long Type, long Filter)
		{
			PCDLRN.Commands cmds = partProgram.Commands;

			SetInsertionAtEnd();

			PCDLRN.Command cmd = partProgram.Commands.Add(PCDLRN.OBTYPE.BASIC_SCAN_COMMAND, true);

			if (cmd != null)
			{
				PCDLRN.BasicScan bscan = (PCDLRN.BasicScan)cmd.BasicScanCommand;

				bscan.Method = (PCDLRN.BSCANMETH_ENUM)Type;
				bscan.Filter = (PCDLRN.BSF_ENUM)Filter;

				// The scan's ID goes in through the FEATURE_ID text field, not through cmd.ID as
				// in the other methods.
				cmd.PutText(ScnID, PCDLRN.ENUM_FIELD_TYPES.FEATURE_ID, 0);

				cmd.Mark();

				cmds.InsertionPointAfter(cmd);

				return cmd;
			}
			return null;
		}
		#endregion

		#region Insert command : VISION INDUCTIVE
		/// <summary>
		/// Adds a vision edge point from numeric arrays: data[0..2] is the position and vec[0..2]
		/// the direction. Each value is written to both the target and the actual field, so the two
		/// start out equal. Both arrays need at least three elements.
		/// </summary>
		public PCDLRN.Command InsertVisionEdgePoint(double[] data, double[] vec, string FeatID,
			bool topLightOn, double topLightIntensity,
			bool bottomLightOn, double bottomLightIntensity,
			bool ringLightOn, double ringLightIntensity,
			double magnification, int TargetHitColor, int NominalColor)
		{
			PCDLRN.Commands cmds = partProgram.Commands;

			PCDLRN.Command cmd;

			string str = "";

			SetInsertionAtEnd();

			cmd = partProgram.Commands.Add(PCDLRN.OBTYPE.VISION_EDGE_POINT, true);

			if (cmd != null)
			{
				cmd.ID = FeatID;
				// Toggle index 1 is always chosen for the edge-point mode in each edge-point
				// variant.
				cmd.SetToggleString(1, PCDLRN.ENUM_FIELD_TYPES.VISION_EDGE_POINT_MODE, 0);

				// "{0}" formats with the current culture's default double text, with no fixed
				// number of decimals.
				str = string.Format("{0}", data[0]);
				cmd.PutText(str, PCDLRN.ENUM_FIELD_TYPES.VISION_EDGE_POINT_X_TARGET, 0);
				cmd.PutText(str, PCDLRN.ENUM_FIELD_TYPES.VISION_EDGE_POINT_X_ACTUAL, 0);

				str = string.Format("{0}", data[1]);
				cmd.PutText(str, PCDLRN.ENUM_FIELD_TYPES.VISION_EDGE_POINT_Y_TARGET, 0);
				cmd.PutText(str, PCDLRN.ENUM_FIELD_TYPES.VISION_EDGE_POINT_Y_ACTUAL, 0);

				str = string.Format("{0}", data[2]);
				cmd.PutText(str, PCDLRN.ENUM_FIELD_TYPES.VISION_EDGE_POINT_Z_TARGET, 0);
				cmd.PutText(str, PCDLRN.ENUM_FIELD_TYPES.VISION_EDGE_POINT_Z_ACTUAL, 0);

				str = string.Format("{0}", vec[0]);
				cmd.PutText(str, PCDLRN.ENUM_FIELD_TYPES.VISION_EDGE_POINT_I_TARGET, 0);
				cmd.PutText(str, PCDLRN.ENUM_FIELD_TYPES.VISION_EDGE_POINT_I_ACTUAL, 0);

				str = string.Format("{0}", vec[1]);
				cmd.PutText(str, PCDLRN.ENUM_FIELD_TYPES.VISION_EDGE_POINT_J_TARGET, 0);
				cmd.PutText(str, PCDLRN.ENUM_FIELD_TYPES.VISION_EDGE_POINT_J_ACTUAL, 0);

				str = string.Format("{0}", vec[2]);
				cmd.PutText(str, PCDLRN.ENUM_FIELD_TYPES.VISION_EDGE_POINT_K_TARGET, 0);
				cmd.PutText(str, PCDLRN.ENUM_FIELD_TYPES.VISION_EDGE_POINT_K_ACTUAL, 0);

				// The three lights share one field type, picked apart by index: 1 is top, 2 is
				// bottom, 3 is ring. The same indexes are used for the on/off field below.
				cmd.PutText(topLightIntensity.ToString(), PCDLRN.ENUM_FIELD_TYPES.VISION_EDGE_POINT_TOP_LIGHT, 1);
				cmd.PutText(bottomLightIntensity.ToString(), PCDLRN.ENUM_FIELD_TYPES.VISION_EDGE_POINT_TOP_LIGHT, 2);
				cmd.PutText(ringLightIntensity.ToString(), PCDLRN.ENUM_FIELD_TYPES.VISION_EDGE_POINT_TOP_LIGHT, 3);
				cmd.PutText(topLightOn ? "ON" : "OFF", PCDLRN.ENUM_FIELD_TYPES.VISION_EDGE_POINT_TOP_LIGHTON, 1);
				cmd.PutText(bottomLightOn ? "ON" : "OFF", PCDLRN.ENUM_FIELD_TYPES.VISION_EDGE_POINT_TOP_LIGHTON, 2);
				cmd.PutText(ringLightOn ? "ON" : "OFF", PCDLRN.ENUM_FIELD_TYPES.VISION_EDGE_POINT_TOP_LIGHTON, 3);

				cmd.PutText(magnification.ToString(), PCDLRN.ENUM_FIELD_TYPES.VISION_BASIC_CONST_SET_MAGNIFICATION, 0);

				// The two colour arguments are passed through as toggle indexes without any range
				// check.
				cmd.SetToggleString(TargetHitColor, PCDLRN.ENUM_FIELD_TYPES.VISION_EDGE_POINT_FORECOLOR, 0);
				cmd.SetToggleString(NominalColor, PCDLRN.ENUM_FIELD_TYPES.VISION_EDGE_POINT_TEXTCOLOR, 0);

				cmd.Mark();

				cmds.InsertionPointAfter(cmd);
			}
			return cmd;
		}
		#endregion

		#region Insert command : VISION INDUCTIVE:: Overload 2
		/// <summary>
		/// Same command as the numeric overload, but each coordinate and direction component is
		/// passed in as an expression string. This lets a field refer to variables, which are
		/// resolved when the program evaluates them. Both target and actual get the same
		/// expression.
		/// </summary>
		public PCDLRN.Command InsertVisionEdgePoint(string strX, string strY, string strZ,
			string strI, string strJ, string strK,
			string FeatID, 
			bool topLightOn, double topLightIntensity,
			bool bottomLightOn, double bottomLightIntensity,
			bool ringLightOn, double ringLightIntensity,
			double magnification, int TargetHitColor, int NominalColor)
		{
			PCDLRN.Commands cmds = partProgram.Commands;

			SetInsertionAtEnd();

			PCDLRN.Command cmd = partProgram.Commands.Add(PCDLRN.OBTYPE.VISION_EDGE_POINT, true);

			if (cmd != null)
			{
				cmd.ID = FeatID;
				cmd.SetToggleString(1, PCDLRN.ENUM_FIELD_TYPES.VISION_EDGE_POINT_MODE, 0);

				cmd.SetExpression(strX, PCDLRN.ENUM_FIELD_TYPES.VISION_EDGE_POINT_X_TARGET, 0);
				cmd.SetExpression(strY, PCDLRN.ENUM_FIELD_TYPES.VISION_EDGE_POINT_Y_TARGET, 0);
				cmd.SetExpression(strZ, PCDLRN.ENUM_FIELD_TYPES.VISION_EDGE_POINT_Z_TARGET, 0);

				cmd.SetExpression(strX, PCDLRN.ENUM_FIELD_TYPES.VISION_EDGE_POINT_X_ACTUAL, 0);
				cmd.SetExpression(strY, PCDLRN.ENUM_FIELD_TYPES.VISION_EDGE_POINT_Y_ACTUAL, 0);
				cmd.SetExpression(strZ, PCDLRN.ENUM_FIELD_TYPES.VISION_EDGE_POINT_Z_ACTUAL, 0);

				cmd.SetExpression(strI, PCDLRN.ENUM_FIELD_TYPES.VISION_EDGE_POINT_I_TARGET, 0);
				cmd.SetExpression(strJ, PCDLRN.ENUM_FIELD_TYPES.VISION_EDGE_POINT_J_TARGET, 0);
				cmd.SetExpression(strK, PCDLRN.ENUM_FIELD_TYPES.VISION_EDGE_POINT_K_TARGET, 0);

				cmd.SetExpression(strI, PCDLRN.ENUM_FIELD_TYPES.VISION_EDGE_POINT_I_ACTUAL, 0);
				cmd.SetExpression(strJ, PCDLRN.ENUM_FIELD_TYPES.VISION_EDGE_POINT_J_ACTUAL, 0);
				cmd.SetExpression(strK, PCDLRN.ENUM_FIELD_TYPES.VISION_EDGE_POINT_K_ACTUAL, 0);

				cmd.PutText(topLightIntensity.ToString(), PCDLRN.ENUM_FIELD_TYPES.VISION_EDGE_POINT_TOP_LIGHT, 1);
				cmd.PutText(bottomLightIntensity.ToString(), PCDLRN.ENUM_FIELD_TYPES.VISION_EDGE_POINT_TOP_LIGHT, 2);
				cmd.PutText(ringLightIntensity.ToString(), PCDLRN.ENUM_FIELD_TYPES.VISION_EDGE_POINT_TOP_LIGHT, 3);
				cmd.PutText(topLightOn ? "ON" : "OFF", PCDLRN.ENUM_FIELD_TYPES.VISION_EDGE_POINT_TOP_LIGHTON, 1);
				cmd.PutText(bottomLightOn ? "ON" : "OFF", PCDLRN.ENUM_FIELD_TYPES.VISION_EDGE_POINT_TOP_LIGHTON, 2);
				cmd.PutText(ringLightOn ? "ON" : "OFF", PCDLRN.ENUM_FIELD_TYPES.VISION_EDGE_POINT_TOP_LIGHTON, 3);

				cmd.PutText(magnification.ToString(), PCDLRN.ENUM_FIELD_TYPES.VISION_BASIC_CONST_SET_MAGNIFICATION, 0);

				cmd.SetToggleString(TargetHitColor, PCDLRN.ENUM_FIELD_TYPES.VISION_EDGE_POINT_FORECOLOR, 0);
				cmd.SetToggleString(NominalColor, PCDLRN.ENUM_FIELD_TYPES.VISION_EDGE_POINT_TEXTCOLOR, 0);

				cmd.Mark();

				cmds.InsertionPointAfter(cmd);
			}
			return cmd;
		}
		#endregion

		#region Insert command : VISION INDUCTIVE::Overload 3
		/// <summary>
		/// Edge point with a numeric position taken from data[0..2]. The direction is written as
		/// expressions on the array named FeatID + "A". For example, FeatID "P7" yields P7A[1],
		/// P7A[2] and P7A[3] for I, J and K. data must have at least six elements, because data[3]
		/// to data[5] are read before the command is added.
		/// </summary>
		public PCDLRN.Command InsertVisionEdgePoint(double[] data, string FeatID,
			bool topLightOn, double topLightIntensity,
			bool bottomLightOn, double bottomLightIntensity,
			bool ringLightOn, double ringLightIntensity,
			double magnification, int TargetHitColor, int NominalColor)
		{
			PCDLRN.Commands cmds = partProgram.Commands;

			PCDLRN.Command cmd;

			string str = string.Format("ARRAY({0:F7}", data[3]);
			string temp;

			for (int i = 4; i < 6; i++)
			{
				temp = string.Format(",{0:F7}", data[i]);
				str += temp;
			}
			str += ")";
			// temp becomes the array name the direction expressions index into; PCDLRN indexes
			// arrays from 1, so [1] to [3] are I, J and K.
			temp = FeatID + "A";

			SetInsertionAtEnd();

			cmd = partProgram.Commands.Add(PCDLRN.OBTYPE.VISION_EDGE_POINT, true);

			if (cmd != null)
			{
				cmd.ID = FeatID;
				cmd.SetToggleString(1, PCDLRN.ENUM_FIELD_TYPES.VISION_EDGE_POINT_MODE, 0);

				// str is reused here for the position text, replacing the ARRAY(...) string built
				// above.
				str = string.Format("{0}", data[0]);
				cmd.PutText(str, PCDLRN.ENUM_FIELD_TYPES.VISION_EDGE_POINT_X_TARGET, 0);
				cmd.PutText(str, PCDLRN.ENUM_FIELD_TYPES.VISION_EDGE_POINT_X_ACTUAL, 0);

				str = string.Format("{0}", data[1]);
				cmd.PutText(str, PCDLRN.ENUM_FIELD_TYPES.VISION_EDGE_POINT_Y_TARGET, 0);
				cmd.PutText(str, PCDLRN.ENUM_FIELD_TYPES.VISION_EDGE_POINT_Y_ACTUAL, 0);

				str = string.Format("{0}", data[2]);
				cmd.PutText(str, PCDLRN.ENUM_FIELD_TYPES.VISION_EDGE_POINT_Z_TARGET, 0);
				cmd.PutText(str, PCDLRN.ENUM_FIELD_TYPES.VISION_EDGE_POINT_Z_ACTUAL, 0);

				cmd.SetExpression(temp + "[1]", PCDLRN.ENUM_FIELD_TYPES.VISION_EDGE_POINT_I_TARGET, 0);
				cmd.SetExpression(temp + "[2]", PCDLRN.ENUM_FIELD_TYPES.VISION_EDGE_POINT_J_TARGET, 0);
				cmd.SetExpression(temp + "[3]", PCDLRN.ENUM_FIELD_TYPES.VISION_EDGE_POINT_K_TARGET, 0);

				cmd.SetExpression(temp + "[1]", PCDLRN.ENUM_FIELD_TYPES.VISION_EDGE_POINT_I_ACTUAL, 0);
				cmd.SetExpression(temp + "[2]", PCDLRN.ENUM_FIELD_TYPES.VISION_EDGE_POINT_J_ACTUAL, 0);
				cmd.SetExpression(temp + "[3]", PCDLRN.ENUM_FIELD_TYPES.VISION_EDGE_POINT_K_ACTUAL, 0);

				cmd.PutText(topLightIntensity.ToString(), PCDLRN.ENUM_FIELD_TYPES.VISION_EDGE_POINT_TOP_LIGHT, 1);
				cmd.PutText(bottomLightIntensity.ToString(), PCDLRN.ENUM_FIELD_TYPES.VISION_EDGE_POINT_TOP_LIGHT, 2);
				cmd.PutText(ringLightIntensity.ToString(), PCDLRN.ENUM_FIELD_TYPES.VISION_EDGE_POINT_TOP_LIGHT, 3);
				cmd.PutText(topLightOn ? "ON" : "OFF", PCDLRN.ENUM_FIELD_TYPES.VISION_EDGE_POINT_TOP_LIGHTON, 1);
				cmd.PutText(bottomLightOn ? "ON" : "OFF", PCDLRN.ENUM_FIELD_TYPES.VISION_EDGE_POINT_TOP_LIGHTON, 2);
				cmd.PutText(ringLightOn ? "ON" : "OFF", PCDLRN.ENUM_FIELD_TYPES.VISION_EDGE_POINT_TOP_LIGHTON, 3);

				cmd.PutText(magnification.ToString(), PCDLRN.ENUM_FIELD_TYPES.VISION_BASIC_CONST_SET_MAGNIFICATION, 0);

				cmd.SetToggleString(TargetHitColor, PCDLRN.ENUM_FIELD_TYPES.VISION_EDGE_POINT_FORECOLOR, 0);
				cmd.SetToggleString(NominalColor, PCDLRN.ENUM_FIELD_TYPES.VISION_EDGE_POINT_TEXTCOLOR, 0);

				cmd.Mark();

				cmds.InsertionPointAfter(cmd);
			}
			return cmd;
		}
		#endregion

		#region Insert command : VISION PROFILE 2D
		/// <summary>
		/// Adds a bare vision 2D profile with only its ID set; its other fields keep whatever
		/// defaults the library gives.
		/// </summary>
		public PCDLRN.Command InsertVisionProfile2D(string FeatID)
		{
			PCDLRN.Commands cmds = partProgram.Commands;

			SetInsertionAtEnd();

			PCDLRN.Command cmd = partProgram.Commands.Add(PCDLRN.OBTYPE.VISION_PROFILE2D, true);

			if (cmd != null)
			{
				cmd.ID = FeatID;

				cmd.Mark();

				cmds.InsertionPointAfter(cmd);
			}

			return cmd;
		}
		#endregion

		#region Insert command : VISION LINE
		/// <summary>
		/// Adds a bare vision line with only its ID set; like the profile, it is marked and the
		/// insertion point moves after it.
		/// </summary>
		public PCDLRN.Command InsertVisionLine(string FeatID)
		{
			PCDLRN.Commands cmds = partProgram.Commands;

			SetInsertionAtEnd();

			PCDLRN.Command cmd = partProgram.Commands.Add(PCDLRN.OBTYPE.VISION_LINE, true);

			if (cmd != null)
			{
				cmd.ID = FeatID;

				cmd.Mark();

				cmds.InsertionPointAfter(cmd);

			}
			return cmd;
		}
		#endregion

		#region Insert command : VECTOR POINT
		/// <summary>
		/// Adds a vector point whose position is the numeric data[0..2] and whose direction is read
		/// from the array FeatID + "A", the same scheme as edge-point overload 3. It fills these
		/// through the VISION_EDGE_POINT field types. Returns null if the add fails, and data needs
		/// at least six elements.
		/// </summary>
		public PCDLRN.Command InsertVectorPoint(double[] data, string FeatID)
		{
			PCDLRN.Commands cmds = partProgram.Commands;

			string str = string.Format("ARRAY({0:F7}", data[3]);
			string temp;

			for (int i = 4; i < 6; i++)
			{
				temp = string.Format(",{0:F7}", data[i]);
				str += temp;
			}
			str += ")";
			temp = FeatID + "A";

			SetInsertionAtEnd();

			PCDLRN.Command cmd = partProgram.Commands.Add(PCDLRN.OBTYPE.VECTOR_POINT, true);

			if (cmd != null)
			{
				cmd.ID = FeatID;
				cmd.SetToggleString(1, PCDLRN.ENUM_FIELD_TYPES.VISION_EDGE_POINT_MODE, 0);

				str = string.Format("{0}", data[0]);
				cmd.PutText(str, PCDLRN.ENUM_FIELD_TYPES.VISION_EDGE_POINT_X_TARGET, 0);
				cmd.PutText(str, PCDLRN.ENUM_FIELD_TYPES.VISION_EDGE_POINT_X_ACTUAL, 0);

				str = string.Format("{0}", data[1]);
				cmd.PutText(str, PCDLRN.ENUM_FIELD_TYPES.VISION_EDGE_POINT_Y_TARGET, 0);
				cmd.PutText(str, PCDLRN.ENUM_FIELD_TYPES.VISION_EDGE_POINT_Y_ACTUAL, 0);

				str = string.Format("{0}", data[2]);
				cmd.PutText(str, PCDLRN.ENUM_FIELD_TYPES.VISION_EDGE_POINT_Z_TARGET, 0);
				cmd.PutText(str, PCDLRN.ENUM_FIELD_TYPES.VISION_EDGE_POINT_Z_ACTUAL, 0);

				cmd.SetExpression(temp + "[1]", PCDLRN.ENUM_FIELD_TYPES.VISION_EDGE_POINT_I_TARGET, 0);
				cmd.SetExpression(temp + "[2]", PCDLRN.ENUM_FIELD_TYPES.VISION_EDGE_POINT_J_TARGET, 0);
				cmd.SetExpression(temp + "[3]", PCDLRN.ENUM_FIELD_TYPES.VISION_EDGE_POINT_K_TARGET, 0);

				cmd.SetExpression(temp + "[1]", PCDLRN.ENUM_FIELD_TYPES.VISION_EDGE_POINT_I_ACTUAL, 0);
				cmd.SetExpression(temp + "[2]", PCDLRN.ENUM_FIELD_TYPES.VISION_EDGE_POINT_J_ACTUAL, 0);
				cmd.SetExpression(temp + "[3]", PCDLRN.ENUM_FIELD_TYPES.VISION_EDGE_POINT_K_ACTUAL, 0);

				cmd.Mark();

				cmds.InsertionPointAfter(cmd);

				return cmd;
			}

			return null;
		}
		#endregion

		#region Insert command : VECTOR POINT BallCenter
		/// <summary>
		/// Adds a vector point whose position is offset along its own direction by the variable
		/// PROB_RAD. For data[0] = 12.34567 and FeatID "P1", X becomes the expression
		/// "12.3457+P1A[1]*PROB_RAD". Both P1A and PROB_RAD are looked up when the expression is
		/// evaluated.
		/// </summary>
		public PCDLRN.Command InsertVectorPointBallCenter(double[] data, string FeatID)
		{
			PCDLRN.Commands cmds = partProgram.Commands;

			string str = string.Format("ARRAY({0:F7}", data[3]);
			string temp;

			for (int i = 4; i < 6; i++)
			{
				temp = string.Format(",{0:F7}", data[i]);
				str += temp;
			}
			str += ")";
			temp = FeatID + "A";

			SetInsertionAtEnd();

			PCDLRN.Command cmd = partProgram.Commands.Add(PCDLRN.OBTYPE.VECTOR_POINT, true);

			if (cmd != null)
			{
				cmd.ID = FeatID;
				cmd.SetToggleString(1, PCDLRN.ENUM_FIELD_TYPES.VISION_EDGE_POINT_MODE, 0);

				//dataX'=dataX+PROB_RAD*<FeatID>A[1]
				string strBase = string.Format("{0:F4}", data[0]);
				// The base value is rounded to four decimals by F4, so any finer digits in data
				// are dropped from the expression.
				cmd.SetExpression(strBase + "+" + temp + "[1]*PROB_RAD", PCDLRN.ENUM_FIELD_TYPES.VISION_EDGE_POINT_X_TARGET, 0);
				cmd.SetExpression(strBase + "+" + temp + "[1]*PROB_RAD", PCDLRN.ENUM_FIELD_TYPES.VISION_EDGE_POINT_X_ACTUAL, 0);

				//dataY'=dataY+PROB_RAD*<FeatID>A[2]
				strBase = string.Format("{0:F4}", data[1]);
				cmd.SetExpression(strBase + "+" + temp + "[2]*PROB_RAD", PCDLRN.ENUM_FIELD_TYPES.VISION_EDGE_POINT_Y_TARGET, 0);
				cmd.SetExpression(strBase + "+" + temp + "[2]*PROB_RAD", PCDLRN.ENUM_FIELD_TYPES.VISION_EDGE_POINT_Y_ACTUAL, 0);

				//dataZ'=dataZ+PROB_RAD*<FeatID>A[3]
				strBase = string.Format("{0:F4}", data[2]);
				cmd.SetExpression(strBase + "+" + temp + "[3]*PROB_RAD", PCDLRN.ENUM_FIELD_TYPES.VISION_EDGE_POINT_Z_TARGET, 0);
				cmd.SetExpression(strBase + "+" + temp + "[3]*PROB_RAD", PCDLRN.ENUM_FIELD_TYPES.VISION_EDGE_POINT_Z_ACTUAL, 0);

				// The direction fields refer to the same array as the offset terms, so the offset
				// always runs along the point's own vector.
				cmd.SetExpression(temp + "[1]", PCDLRN.ENUM_FIELD_TYPES.VISION_EDGE_POINT_I_TARGET, 0);
				cmd.SetExpression(temp + "[2]", PCDLRN.ENUM_FIELD_TYPES.VISION_EDGE_POINT_J_TARGET, 0);
				cmd.SetExpression(temp + "[3]", PCDLRN.ENUM_FIELD_TYPES.VISION_EDGE_POINT_K_TARGET, 0);

				cmd.SetExpression(temp + "[1]", PCDLRN.ENUM_FIELD_TYPES.VISION_EDGE_POINT_I_ACTUAL, 0);
				cmd.SetExpression(temp + "[2]", PCDLRN.ENUM_FIELD_TYPES.VISION_EDGE_POINT_J_ACTUAL, 0);
				cmd.SetExpression(temp + "[3]", PCDLRN.ENUM_FIELD_TYPES.VISION_EDGE_POINT_K_ACTUAL, 0);

				cmd.Mark();

				cmds.InsertionPointAfter(cmd);

				return cmd;
			}

			return null;
		}
		#endregion

		#region Insert command : CHANGE MOVE SPEED
		/// <summary>
		/// Speed is written as given, as text; no number format or range is applied here.
		/// </summary>
		public PCDLRN.Command InsertMoveSpeedCommand(string Speed)
		{
			PCDLRN.Commands cmds = partProgram.Commands;

			SetInsertionAtEnd();

			PCDLRN.Command cmd = partProgram.Commands.Add(PCDLRN.OBTYPE.CHANGE_MOVE_SPEED_COMMAND, true);

			if (cmd != null)
			{
				cmd.PutText(Speed, PCDLRN.ENUM_FIELD_TYPES.CHANGE_MOVE_SPEED, 0);

				cmd.Mark();

				cmds.InsertionPointAfter(cmd);
			}

			return cmd;
		}
		#endregion

		#region Insert command : CHANGE TOUCH SPEED
		/// <summary>
		/// Same pattern as the move speed, for the touch speed field.
		/// </summary>
		public PCDLRN.Command InsertTouchSpeedCommand(string Speed)
		{
			PCDLRN.Commands cmds = partProgram.Commands;

			SetInsertionAtEnd();

			PCDLRN.Command cmd = partProgram.Commands.Add(PCDLRN.OBTYPE.CHANGE_TOUCH_SPEED_COMMAND, true);

			if (cmd != null)
			{
				cmd.PutText(Speed, PCDLRN.ENUM_FIELD_TYPES.CHANGE_TOUCH_SPEED, 0);

				cmd.Mark();

				cmds.InsertionPointAfter(cmd);
			}

			return cmd;
		}
		#endregion

		#region Insert command : CHANGE SCAN SPEED
		/// <summary>
		/// Same pattern again, for the scan speed field.
		/// </summary>
		public PCDLRN.Command InsertScanSpeedCommand(string Speed)
		{
			PCDLRN.Commands cmds = partProgram.Commands;

			SetInsertionAtEnd();

			PCDLRN.Command cmd = partProgram.Commands.Add(PCDLRN.OBTYPE.CHANGE_SCAN_SPEED_COMMAND, true);

			if (cmd != null)
			{
				cmd.PutText(Speed, PCDLRN.ENUM_FIELD_TYPES.CHANGE_SCAN_SPEED, 0);

				cmd.Mark();

				cmds.InsertionPointAfter(cmd);
			}

			return cmd;
		}
		#endregion

		#region Insert command : POINTS
		/// <summary>
		/// Adds a point command, then a move-point and a rapid-retract command behind it. Unlike
		/// most methods here, it does not call InsertionPointAfter, so the insertion point stays
		/// where those adds left it. Returns null if the point could not be added, and in that case
		/// the follow-up commands are not added either.
		/// </summary>
		public PCDLRN.Command InsertPointCommand(string featID)
		{
			PCDLRN.Commands cmds = partProgram.Commands;

			SetInsertionAtEnd();

			PCDLRN.Command cmd = partProgram.Commands.Add(PCDLRN.OBTYPE.POINT_COMMAND, true);

			if (cmd != null)
			{
				cmd.ID = featID;
				partProgram.Commands.Add(PCDLRN.OBTYPE.MOVE_POINT_COMMAND, true);
				partProgram.Commands.Add(PCDLRN.OBTYPE.RAPID_RETRACT_MOVE_COMMAND, true);

				// Only the point command itself is marked; the two move commands added after it
				// are not.
				cmd.Mark();

				return cmd;
			}

			return null;
		}
		#endregion

		#region Insert command : POINT DENSITY
		public PCDLRN.Command InsertPointDensityCommand(string PointDensity)
		{
			PCDLRN.Commands cmds = partProgram.Commands;

			SetInsertionAtEnd();

			PCDLRN.Command cmd = partProgram.Commands.Add(PCDLRN.OBTYPE.POINT_DENSITY_COMMAND, true);

			if (cmd != null)
			{
				cmd.PutText(PointDensity, PCDLRN.ENUM_FIELD_TYPES.POINT_DENSITY_DENSITY, 0);

				cmd.Mark();

				cmds.InsertionPointAfter(cmd);
			}

			return cmd;
		}
		#endregion

		#region Insert command : TIP
		/// <summary>
		/// Adds an ACTIVATE_TIP command for tipID. When action is true, the command is also
		/// executed before this method returns; when it is false, the command is only inserted.
		/// </summary>
		public PCDLRN.Command InsertTipCommand(string tipID, bool action)
		{
			// Runs before any command is touched, so whatever it sets up is in place for the
			// execution branch.
			this.GetPcdmisApplicationObject();

			PCDLRN.Commands cmds = partProgram.Commands;
			PCDLRN.Command cmd = null;
			PCDLRN.ActiveTip actTip = null;

			SetInsertionAtEnd();
			//Execute the tip command inserted right now.
			if (action)
			{
				//If the last command is "ACTIVATE_TIP", remove it. (If don't remove, it can not create tip command.)
				if (cmds.Item(cmds.Count).Type == PCDLRN.OBTYPE.ACTIVATE_TIP)
				{
					// cmds.Item(cmds.Count) is the last command, which assumes PCDLRN's collection
					// is indexed from 1. The existing comment says a trailing tip command blocks
					// creating a new one.
					cmds.Item(cmds.Count).Remove();
				}

				cmd = partProgram.Commands.Add(PCDLRN.OBTYPE.ACTIVATE_TIP, true);

				actTip = cmd.ActiveTipCommand;
				actTip.TipID = tipID;

				cmd.Mark();

				// The flag must be set before the thread starts, or the wait loop below could see
				// false and return at once.
				this.isExecuting = true;
				this.currentCommand = cmd;
				System.Threading.ThreadStart ts = new System.Threading.ThreadStart(this.ExecutingCommand);
				System.Threading.Thread thread = new System.Threading.Thread(ts);
				thread.Start();

				// Busy-waits on the calling thread and pumps UI messages so the form stays
				// responsive. Nothing in this method clears the flag, so the loop ends only when
				// ExecutingCommand sets it back to false.
				while (this.isExecuting)
				{
					Application.DoEvents();
				}

				cmds.InsertionPointAfter(cmd);
			}
			//Not to Execute the tip command inserted right now.(only insert)
			else
			{
				// Insert-only path: no trailing tip command is removed and nothing is executed.
				cmd = partProgram.Commands.Add(PCDLRN.OBTYPE.ACTIVATE_TIP, true);
				actTip = cmd.ActiveTipCommand;
				actTip.TipID = tipID;

				cmd.Mark();

				cmds.InsertionPointAfter(cmd);
			}

			return cmd;
		}
		#endregion

		#region Insert command : SET SCALAR VARIABLE
		/// <summary>
		/// Adds a set-scalar-variable command. VarID goes into the array-ID field and InitVal into
		/// the first dimension-size field, both at index 1. Returns null if the add fails.
		/// </summary>
		public PCDLRN.Command InsertVariableCommand(string VarID, string InitVal)
		{
			PCDLRN.Commands cmds = partProgram.Commands;

			SetInsertionAtEnd();

			PCDLRN.Command cmd = partProgram.Commands.Add(PCDLRN.OBTYPE.SET_SCALAR_VARIABLE, true);

			if (cmd != null)
			{
				cmd.PutText(VarID, PCDLRN.ENUM_FIELD_TYPES.VARIABLE_ARRAY_ID, 1);
				cmd.PutText(InitVal, PCDLRN.ENUM_FIELD_TYPES.VARIABLE_ARRAY_DIMENSION_SIZE_1, 1);

				// No InsertionPointAfter call follows, so the insertion point is left where Add
				// put it.
				cmd.Mark();

				return cmd;
			}

			return null;
		}
		#endregion

		#endregion

		#endregion

	}
	#endregion
}
