/*
 * Part of a form class that turns gear and measurement settings into scan commands for a part
 * program. CreateProfileAndLead reads the gear's basic parameters and the measurement parameters
 * through the MDI parent, which must be a FormMain. It inserts a basic scan command through
 * prtWrapper and fills its fields from the first and last entries of a point array, then loads
 * every point as a nominal hit. SetBoundary supplies the boundary toggle index for that command.
 * CalculateHelixMovePoint writes one x, y, z position on the tip circle into a caller's array,
 * turned by involute and helix angles.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using RalraNor.Gear.CylinderGear.Lib;
using PCDLRN;
using HASPSERVLib;
using MODGEARHXFILELib;

namespace RalraNor.Gear
{
	/// <summary>
	/// Form for CYG Measurement Parameters setup
	/// </summary>
	public partial class FormCYGMeasure : System.Windows.Forms.Form
	{
		/// <summary>
		/// Maps a boundary type to the toggle index for FIELD_TYPE_OF_BOUNDARY. Only Cylinder and
		/// Sphere change with the probe: analog gives Cylinder 3 and Sphere 4, the other branch
		/// swaps them. Cone 5, Plane 1 and Slot 2 stay the same, and any other value falls back to
		/// that branch's cylinder code, e.g. Sphere without an analog probe returns 3.
		/// </summary>
		public int SetBoundary(BoundaryType type, bool isAnalogProbe)
		{
			int res = 0;
			
			if (isAnalogProbe)
			{
				switch (type)//(EBoundType)
				{
					case BoundaryType.Cylinder:
						res = 3;//eCylindricalBoundary:
						break;
					case BoundaryType.Cone:
						res = 5;//eConicalBoundary:
						break;
					case BoundaryType.Plane:
						res = 1;//ePlanarBoundary:
						break;
					case BoundaryType.Slot:
						res = 2;//eSlotBoundary:
						break;
					case BoundaryType.Sphere:
						res = 4;//eSphericalBoundary:
						break;
					default:
						res = 3;//eCylindricalBoundary:
						break;
				}
			}
			else
			{
				switch (type)//(EBoundType)
				{
					case BoundaryType.Cylinder:
						res = 4;//eCylindricalBoundary:
						break;
					case BoundaryType.Cone:
						res = 5;//eConicalBoundary:
						break;
					case BoundaryType.Plane:
						res = 1;//ePlanarBoundary:
						break;
					case BoundaryType.Slot:
						res = 2;//eSlotBoundary:
						break;
					case BoundaryType.Sphere:
						res = 3;//eSphericalBoundary:
						break;
					default:
						res = 4;//eCylindricalBoundary:
						break;
				}
			}

			return res;
		}

        /// <summary>
        /// pData must hold at least NumHits points and NumHits must be at least 1, since the last
        /// point is read at NumHits - 1. Returns null when the scan command cannot be inserted.
        /// </summary>
        public PCDLRN.Command CreateProfileAndLead(point6[] pData, string ScnID, int NumHits)
		{
			// A parent that is not a FormMain makes this cast throw, and a null parent fails on
			// the next line.
			FormMain mainForm = (FormMain)this.MdiParent;
			CylGear cylGear = mainForm.cylinderGear;
			CYGBasicParam basicParams = cylGear.BasicParams;
			CYGMeasure mesCylGear =  (CYGMeasure)(mainForm.mesCylGear);
			CYGMeasParams measParams = mesCylGear.measParams;
			CYGPitch measPitch = mesCylGear.measFeatures.featPitch;//0
			CYGProfile measProfile = mesCylGear.measFeatures.featProfile;//1
			CYGHelix measHelix = mesCylGear.measFeatures.featHelix;//2
			CYGTipRoot measTipRoot = mesCylGear.measFeatures.featTipRoot;//3

			double diameter = CalcPitchCircleDiameter();
			int profileDensity = (int)measProfile.ScanDensity;
			int helixDensity = (int)measHelix.ScanDensity;
			// Command ids passed to InsertBasicScanCommand: a plain or gear variant of the scan,
			// and a feature id for a plain or analog scan.
			const long       BasicScanCID =  100010;
			const long       BasicGearScanCID =  100145;
			const long       FeatCID      =  200010;
			const long       AnaScanCID   =  200060;

			PartProgram prg = this.prtWrapper.partProgram;
			Commands cs = prg.Commands;
			
			Command cmd;
			int			bType;//boundary type
			int			velocity;
			long		iScanCommand = BasicScanCID;
			long		iFeatCommand;
			double		unit = 1.0;//if the subsc is in mm, the measured value is in microns
			bool		isGear = false;//is the scan a radial or helix scan                    
			string		cmdVal;
			string		tmpStr;

			// Probe usage: analog probe with analog scan gives 3 when ExecuteMode is 1 and 1
			// otherwise. An analog probe without a scan gives 2, and no analog probe gives 1.
			int			iProbe = 1;//0 - non meas. pts., 1 - mech probing, 2 - analog scan
			int			pType = 2;//0 - mech.meas.points, //2 - scan points
			
			if(measParams.UseAnalogProbe)
			{
				if(measParams.IsAnalogScan)
				{
					if(measParams.ExecuteMode == 1)
						iProbe = 3;//analog
					else
						iProbe = 1;//prb & ana
				}
				else
				{
					iProbe = 2;//analog
				}
			}
			else
				iProbe = 1;

			// This boundary value is overwritten by SetBoundary before it is written to the
			// command.
			bType = 3;//boundary type is cylinder			
			velocity = 2;

			if(measParams.UseAnalogProbe && measParams.IsAnalogScan)
				iFeatCommand = AnaScanCID;
			else
				iFeatCommand = FeatCID;
			// A case-sensitive match, so only an id containing "LEAD" in capitals selects the lead
			// (helix) path.
			if(ScnID.IndexOf("LEAD") != -1)
				isGear = true;
			// The gear scan id is used only for lead scans on gears whose orientation is not
			// External.
			if(isGear && basicParams.Orientation != CYGearOrientation.External)
				iScanCommand = BasicGearScanCID;
			
			if(basicParams.Unit == CYGearUnit.mm)
				unit = 25.4;
			else
				unit = 1.0;
			// Invariant culture keeps number text free of locale separators when written into
			// command fields.
			cmdVal = String.Format(CultureInfo.InvariantCulture, "{0}", NumHits);
			cmd = prtWrapper.InsertBasicScanCommand(ScnID, iScanCommand, iFeatCommand);

			if(cmd != null)
			{
				// For a lead scan on a helical gear, the approach is zeroed and travel runs along
				// +Z. The radius is half the pitch diameter with four decimals, e.g. diameter 50
				// gives "25.0000".
				if(isGear && basicParams.HelixDirection != CYGearHelixDirection.None)
				{
					cmd.PutText("0.0",ENUM_FIELD_TYPES.FIELD_SCAN_START_APPROACH_X,1000001);
					cmd.PutText("0.0",ENUM_FIELD_TYPES.FIELD_SCAN_START_APPROACH_Y,1000001);
					cmd.PutText("0.0",ENUM_FIELD_TYPES.FIELD_SCAN_START_APPROACH_Z,1000001);
					cmd.PutText("0.0",ENUM_FIELD_TYPES.FIELD_SCAN_START_TRAVEL_I,1000001);
					cmd.PutText("0.0",ENUM_FIELD_TYPES.FIELD_SCAN_START_TRAVEL_J,1000001);
					cmd.PutText("1.0",ENUM_FIELD_TYPES.FIELD_SCAN_START_TRAVEL_K,1000001);

					tmpStr = String.Format(CultureInfo.InvariantCulture, "{0:F4}", diameter / 2);
					cmd.PutText(tmpStr,ENUM_FIELD_TYPES.FIELD_MEASURED_FEATURE_RADIUS,1000001);
				}
				if(measParams.UseAnalogProbe)
				{
					// unit only scales this distance: 0.1 for inch gears, 0.1 × 25.4 = 2.54 for mm
					// gears.
					tmpStr = String.Format(CultureInfo.InvariantCulture, "{0}", 0.1 * unit);
					cmd.PutText(tmpStr,ENUM_FIELD_TYPES.FIELD_MAX_SCAN_DISTANCE,1000006);
				}
				cmd.SetToggleString(velocity,ENUM_FIELD_TYPES.FIELD_SCAN_TYPE,1000005);
				cmd.PutText(cmdVal,ENUM_FIELD_TYPES.FIELD_NUMBER_OF_POINTS,0);
				cmd.PutText("0",ENUM_FIELD_TYPES.FIELD_ENABLE_FLAG,0);
				cmd.PutText("0",ENUM_FIELD_TYPES.FIELD_OUTPUT_RESULTS_OPTIONS,1000001);
				
				cmd.SetToggleString(pType,ENUM_FIELD_TYPES.FIELD_CLOUD_OF_POINT_TYPE,1000006);
				cmd.SetToggleString(iProbe,ENUM_FIELD_TYPES.FIELD_PROBE_USAGE_FLAG,1000003);
				cmd.SetToggleString(1,ENUM_FIELD_TYPES.FIELD_VISIBILITY,0);
				
				cmd.SetToggleString(1,ENUM_FIELD_TYPES.FIELD_ONDICE_DATA_TAKEN,0);
				cmd.PutText(ScnID,ENUM_FIELD_TYPES.FIELD_NAME,0);

				// Spacing is the straight distance from the first to the last point divided by the
				// feature's PointsNumber - 1, not NumHits. For example, 10 mm with 11 profile
				// points gives 1 mm.
				double lng = GearMath.Distance2Pts(pData[0], pData[NumHits - 1]);
				if(!isGear)
					tmpStr = String.Format(CultureInfo.InvariantCulture, "{0}", lng / (measProfile.PointsNumber - 1));
				else
					tmpStr = String.Format(CultureInfo.InvariantCulture, "{0}", lng / (measHelix.PointsNumber - 1));

				cmd.PutText(tmpStr,ENUM_FIELD_TYPES.FIELD_POINT_SPACING_FEATURE_MULT_FACT,1000002);
				

				// xyzijk holds position x, y, z in slots 0 to 2 and the vector i, j, k in slots 3
				// to 5. The first point sets the start position here.
				tmpStr = String.Format(CultureInfo.InvariantCulture, "{0}", pData[0].xyzijk[0]);
				cmd.PutText(tmpStr,ENUM_FIELD_TYPES.FIELD_ORIGIN_X,1000001);
				tmpStr = String.Format(CultureInfo.InvariantCulture, "{0}", pData[0].xyzijk[1]);
				cmd.PutText(tmpStr,ENUM_FIELD_TYPES.FIELD_ORIGIN_Y,1000001);
				tmpStr = String.Format(CultureInfo.InvariantCulture, "{0}", pData[0].xyzijk[2]);
				cmd.PutText(tmpStr,ENUM_FIELD_TYPES.FIELD_ORIGIN_Z,1000001);

				// The start vector is kept in its own array because the scan Y axis below is built
				// from it.
				double[] data1 = new double[3];
				data1[0] = pData[0].xyzijk[3];
				data1[1] = pData[0].xyzijk[4];
				data1[2] = pData[0].xyzijk[5];

				tmpStr = String.Format(CultureInfo.InvariantCulture, "{0}", data1[0]);
				cmd.PutText(tmpStr,ENUM_FIELD_TYPES.FIELD_ORIGIN_TRAV_DIR_I,1000001);
				tmpStr = String.Format(CultureInfo.InvariantCulture, "{0}", data1[1]);
				cmd.PutText(tmpStr,ENUM_FIELD_TYPES.FIELD_ORIGIN_TRAV_DIR_J,1000001);
				tmpStr = String.Format(CultureInfo.InvariantCulture, "{0}", data1[2]);
				cmd.PutText(tmpStr,ENUM_FIELD_TYPES.FIELD_ORIGIN_TRAV_DIR_K,1000001);


				// n is the index of the last point and serves for the end fields, the boundary and
				// the hit loop.
				int n = NumHits - 1;

				double[] data2 = new double[3];
				data2[0] = pData[n].xyzijk[0];
				data2[1] = pData[n].xyzijk[1];
				data2[2] = pData[n].xyzijk[2];

				tmpStr = String.Format(CultureInfo.InvariantCulture, "{0}", data2[0]);
				cmd.PutText(tmpStr,ENUM_FIELD_TYPES.FIELD_END_X,1000001);
				tmpStr = String.Format(CultureInfo.InvariantCulture, "{0}", data2[1]);
				cmd.PutText(tmpStr,ENUM_FIELD_TYPES.FIELD_END_Y,1000001);
				tmpStr = String.Format(CultureInfo.InvariantCulture, "{0}", data2[2]);
				cmd.PutText(tmpStr,ENUM_FIELD_TYPES.FIELD_END_Z_PT_NO_APPR,1000001);

				double[] data22 = new double[3];
				data22[0] = pData[n].xyzijk[3];
				data22[1] = pData[n].xyzijk[4];
				data22[2] = pData[n].xyzijk[5];

				tmpStr = String.Format(CultureInfo.InvariantCulture, "{0}", data22[0]);
				cmd.PutText(tmpStr,ENUM_FIELD_TYPES.FIELD_END_TRAV_DIR_I,1000001);
				tmpStr = String.Format(CultureInfo.InvariantCulture, "{0}", data22[1]);
				cmd.PutText(tmpStr,ENUM_FIELD_TYPES.FIELD_END_TRAV_DIR_J,1000001);
				tmpStr = String.Format(CultureInfo.InvariantCulture, "{0}", data22[2]);
				cmd.PutText(tmpStr,ENUM_FIELD_TYPES.FIELD_END_TRAV_DIR_K,1000001);

				//calculate the a-c-a-c vectors
				double[] dataRES = new double[3];
				// The scan X axis is the unit vector from the first point to the last.
				dataRES[0] = pData[n].xyzijk[0] - pData[0].xyzijk[0];
				dataRES[1] = pData[n].xyzijk[1] - pData[0].xyzijk[1];
				dataRES[2] = pData[n].xyzijk[2] - pData[0].xyzijk[2];

				GearMath.Normalize(ref dataRES);
				
				tmpStr = String.Format(CultureInfo.InvariantCulture, "{0}", dataRES[0]);
				cmd.PutText(tmpStr,ENUM_FIELD_TYPES.FIELD_SCAN_X_AXIS_I,1000001);
				tmpStr = String.Format(CultureInfo.InvariantCulture, "{0}", dataRES[1]);
				cmd.PutText(tmpStr,ENUM_FIELD_TYPES.FIELD_SCAN_X_AXIS_J,1000001);
				tmpStr = String.Format(CultureInfo.InvariantCulture, "{0}", dataRES[2]);
				cmd.PutText(tmpStr,ENUM_FIELD_TYPES.FIELD_SCAN_X_AXIS_K,1000001);

				// GearMath.Cross writes its result back into dataRES. The scan direction combined
				// with the start vector gives the scan Y axis.
				GearMath.Cross(ref dataRES, data1);

				tmpStr = String.Format(CultureInfo.InvariantCulture, "{0}", dataRES[0]);
				cmd.PutText(tmpStr,ENUM_FIELD_TYPES.FIELD_SCAN_Y_AXIS_I,1000001);
				tmpStr = String.Format(CultureInfo.InvariantCulture, "{0}", dataRES[1]);
				cmd.PutText(tmpStr,ENUM_FIELD_TYPES.FIELD_SCAN_Y_AXIS_J,1000001);
				tmpStr = String.Format(CultureInfo.InvariantCulture, "{0}", dataRES[2]);
				cmd.PutText(tmpStr,ENUM_FIELD_TYPES.FIELD_SCAN_Y_AXIS_K,1000001);

				// A second cross with the end vector gives the boundary direction written below.
				GearMath.Cross(ref dataRES, data22);

				bType = SetBoundary(measParams.TypeOfBoundary, measParams.UseAnalogProbe);

				cmd.SetToggleString(bType,ENUM_FIELD_TYPES.FIELD_TYPE_OF_BOUNDARY,1000004);

				// The boundary is centred on the last point of the scan.
				tmpStr = String.Format(CultureInfo.InvariantCulture, "{0}", data2[0]);
				cmd.PutText(tmpStr,ENUM_FIELD_TYPES.FIELD_BOUND_CENTER_OR_POS_X,1000004);
				tmpStr = String.Format(CultureInfo.InvariantCulture, "{0}", data2[1]);
				cmd.PutText(tmpStr,ENUM_FIELD_TYPES.FIELD_BOUND_CENTER_OR_POS_Y,1000004);
				tmpStr = String.Format(CultureInfo.InvariantCulture, "{0}", data2[2]);
				cmd.PutText(tmpStr,ENUM_FIELD_TYPES.FIELD_BOUND_CENTER_OR_POS_Z,1000004);

				tmpStr = String.Format(CultureInfo.InvariantCulture, "{0}", dataRES[0]);
				cmd.PutText(tmpStr,ENUM_FIELD_TYPES.FIELD_BOUND_DIR_X,1000004);
				tmpStr = String.Format(CultureInfo.InvariantCulture, "{0}", dataRES[1]);
				cmd.PutText(tmpStr,ENUM_FIELD_TYPES.FIELD_BOUND_DIR_Y,1000004);
				tmpStr = String.Format(CultureInfo.InvariantCulture, "{0}", dataRES[2]);
				cmd.PutText(tmpStr,ENUM_FIELD_TYPES.FIELD_BOUND_DIR_Z,1000004);

				// NUM_OF_PLANES is always written from CrossingNumber, and the Cylinder case
				// writes it again. Cone and Plane add a diameter of twice BoundaryRadius, Slot
				// adds BoundaryRadius as is, and Sphere adds nothing.
				cmd.PutText(measParams.CrossingNumber.ToString(),ENUM_FIELD_TYPES.FIELD_NUM_OF_PLANES,1000004);


				
				switch(measParams.TypeOfBoundary)
				{
					case BoundaryType.Cylinder:
						cmd.PutText(measParams.CrossingNumber.ToString(),ENUM_FIELD_TYPES.FIELD_NUM_OF_PLANES,1000004);
						break;
					case BoundaryType.Cone:
						cmd.PutText((measParams.BoundaryRadius*2).ToString(CultureInfo.InvariantCulture),ENUM_FIELD_TYPES.FIELD_ROT_SRF_1_DIM,1000004);
						break;
					case BoundaryType.Plane:
						cmd.PutText((measParams.BoundaryRadius*2).ToString(CultureInfo.InvariantCulture),ENUM_FIELD_TYPES.FIELD_ROT_SRF_1_DIM,1000004);
						break;
					case BoundaryType.Slot://slot type
						cmd.PutText((measParams.BoundaryRadius).ToString(CultureInfo.InvariantCulture),ENUM_FIELD_TYPES.FIELD_SQ_SRF_1_DIM,1000004);
						break;
				}

				// Hits are numbered from 1, and each gets nominal xyz and ijk from its point. When
				// FeatureCommand is null, the command is still returned without hits.
				FeatCmd  cmdFeat = cmd.FeatureCommand;
				if(cmdFeat != null)
				{
					cmdFeat.NumHits = n + 1;
					for(int i = 0; i <= n; i++)//ECSetHit
					{
						cmdFeat.SetHit(i + 1, FHITDATA_TYPES.FHITDATA_CART_COORDS,FDATA_DATASET.FDATA_NOMINAL,pData[i].xyzijk[0],pData[i].xyzijk[1],pData[i].xyzijk[2]);
						cmdFeat.SetHit(i + 1, FHITDATA_TYPES.FHITDATA_IJK_COORDS,FDATA_DATASET.FDATA_NOMINAL,pData[i].xyzijk[3],pData[i].xyzijk[4],pData[i].xyzijk[5]);
					}
				}
				return cmd;
			}
			else
			{
				return null;
			}
		}
        
		/// <summary>
	    /// Method for calculating the the coordinates of the points
		/// for a helix movement
	    /// </summary>
		public void CalculateHelixMovePoint(ref double[] data, int Dir, double width, double depth)
		{
			// Like CreateProfileAndLead, this needs a FormMain as MDI parent to reach the gear
			// parameters.
			FormMain mainForm = (FormMain)this.MdiParent;
			CylGear cylGear = mainForm.cylinderGear;
			CYGBasicParam basicParams = cylGear.BasicParams;
			CYGMeasure mesCylGear =  (CYGMeasure)(mainForm.mesCylGear);
			CYGMeasParams measParams = mesCylGear.measParams;
			CYGPitch measPitch = mesCylGear.measFeatures.featPitch;//0
			CYGProfile measProfile = mesCylGear.measFeatures.featProfile;//1
			CYGHelix measHelix = mesCylGear.measFeatures.featHelix;//2
			CYGTipRoot measTipRoot = mesCylGear.measFeatures.featTipRoot;//3

			double diameter = CalcPitchCircleDiameter();

			double pAngle = basicParams.TransvPressureAngle;
			// width becomes an x offset of the result. External gears measure across SpaceWidth
			// with width made negative, while other orientations use CalcToothThickness with width
			// positive.
			width = Math.Abs(width);
			double MeasPos;
			if(basicParams.Orientation == CYGearOrientation.External)
			{
				MeasPos = basicParams.SpaceWidth;
				width = -1.0 * width;
			}
			else
				MeasPos = basicParams.CalcToothThickness;
			//calculate the thickness for tip diameter
			double temp1 = Math.Atan(Math.Tan(basicParams.HelixAngle * DEG2RAD));
			// alpha is the pressure angle at the pitch diameter; BaseCircleDiam larger than the
			// diameter makes Acos return NaN. theta1 shifts MeasPos by the diameter times the
			// difference of the two involute functions tan(a) - a.
			double alpha = Math.Acos(basicParams.BaseCircleDiam / diameter);
			double invAlCone = Math.Tan(pAngle * DEG2RAD) - pAngle * DEG2RAD;
			double invAlHelix = Math.Tan(alpha) - alpha;
			double theta1 = MeasPos - diameter * (invAlHelix - invAlCone);
			// Dividing an arc length by the diameter gives half the angle it spans on the radius,
			// e.g. theta1 3 on diameter 50 gives 0.06 rad.
			double theta  = theta1 / diameter;

			double beta = diameter / 2;

			double dia = diameter;
			// Since dia equals diameter, this reduces to the helix angle in radians. It is negated
			// for a left hand and zero for no helix.
			double cone_angle = Math.Atan(dia / diameter * Math.Tan(basicParams.HelixAngle * DEG2RAD));
			if(basicParams.HelixDirection == CYGearHelixDirection.Left)
				cone_angle *= -1.0;
			if(basicParams.HelixDirection == CYGearHelixDirection.None)
				cone_angle = 0;

			theta  = theta1 / dia;

		    beta = dia / 2;

			double rad   = basicParams.TipCircleDiam / 2;
			// alpha1 is the turn of the helix over the axial distance |MeasZCoord| + depth. For
			// example, 10 with cone_angle 15° and dia 50 gives 2 × 10 × tan(-15°) / 50 ≈ -0.107
			// rad.
			double alpha1 = 2 * (Math.Abs(measPitch.MeasZCoord) + depth) * Math.Tan(-cone_angle) / dia;
			if(basicParams.HelixDirection == CYGearHelixDirection.None)
				alpha1 = 0;

			// Both orientation branches use the same formulas; orientation acts only through
			// MeasPos and the sign of width above. Dir 0 turns by -theta and any other Dir by
			// +theta, placing the point on the tip radius at z = depth.
			if(basicParams.Orientation == CYGearOrientation.External)
			{
				if(Dir == 0)
				{
					data[0] = rad * Math.Cos(-theta + alpha1) + width;
					data[1] = rad * Math.Sin(-theta + alpha1);
					data[2] = depth;
				}
				else
				{
					data[0] = rad * Math.Cos(theta + alpha1) + width;
					data[1] = rad * Math.Sin(theta + alpha1);
					data[2] = depth;
				}
			}
			else
			{
				if(Dir == 0)
				{
					data[0] = rad * Math.Cos(-theta + alpha1) + width;
					data[1] = rad * Math.Sin(-theta + alpha1);
					data[2] = depth;
				}
				else
				{
					data[0] = rad * Math.Cos(theta + alpha1) + width;
					data[1] = rad * Math.Sin(theta + alpha1);
					data[2] = depth;
				}
			}
		}
    }
}
