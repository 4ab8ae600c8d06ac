/*
 * Turns the gear parameters held by the MDI parent FormMain into measurement geometry and program
 * commands. CalcValues derives and writes back transverse pressure angle, pitch, base, tip and
 * root diameters, tooth thickness, space width and scan point counts. The point builders read
 * those values, so CalcValues must run first. They produce an XYZ position plus direction vector
 * for flank points on the pitch circle, root and tip points and pitch move points, and pass them
 * to prtWrapper. The string builders produce IF conditions over the tooth index I, and StartPcdmis
 * creates the PCDLRN automation object.
 */
#define MDIVERSION
#define INHERITCOMDLG
#define INHERITFORMMENU
#define CFORMTEXTCHG

using System;
using System.Collections;
using System.Windows.Forms;
using HASPSERVLib;

using RalraNor.Gear.CylinderGear.Lib;
using MagicLibrary;

namespace RalraNor.Gear
{
	public partial class FormCYGMeasure :  System.Windows.Forms.Form
	{	
		public bool IsDirty {
			get{return isDirty;}
			set{isDirty = value;}
		}


		/// <summary>
		/// Creates the PCDLRN.Application COM object and stores it on FormMain hidden. In portable
		/// or offline mode it first overwrites AutomationStartupOptions.txt with the startup
		/// switches. After a failure the error is shown and failLoadingPcdmis is set,
		/// pcdApplication ends up null, and isPcdmisLoaded is still set to true with
		/// isPcdmisLoading cleared.
		/// </summary>
		private void StartPcdmis()
		{
			FormMain frm = this.MdiParent as FormMain ;
			Type PCDType  = null;
			object PCD= null ;
			try
			{
				PCDType = typeof(PCDLRN.Application);
				// The options file is written only when a switch is needed. sPath is joined to the
				// file name with no separator added, so it must already end with one.
				if (frm.PortableModeOn || !frm.OnlineMode )
				{
					string sPath= SOLLETIXPath.GetLastPCDSystemHiddenDataPath();
					
					System.IO.StreamWriter objStreamWriter = new System.IO.StreamWriter(sPath + "AutomationStartupOptions.txt");
					if(frm.PortableModeOn)
					{
						string sMacType = "ROMER";
						// Any PortableMacType value not listed below keeps the "ROMER" default.
						switch(frm.PortableMacType)
						{
							case PortableMachineType.AXILA: //case 3:
								sMacType = "AXILA"; 
								break;
                            case PortableMachineType.FARO: //case 4:
								sMacType = "FARO"; 
								break;
							case PortableMachineType.LEICA: //case 1:
								sMacType = "LEICA"; 
								break;
							case PortableMachineType.LEICARIO: //case 7:
								sMacType = "LEICARIO"; 
								break;
							case PortableMachineType.LEICATPS: //case 6:
								sMacType = "LEICATPS"; 
								break;
							case PortableMachineType.ROMER: //case 0:
								sMacType = "ROMER"; 
								break;
							case PortableMachineType.ROMERRDS: //case 5:
								sMacType = "ROMERRDS"; 
								break;
							case PortableMachineType.SMXLASER: //case 2:
								sMacType = "SMXLASER"; 
								break;
						}
						// Both switches share one line, e.g. "/portable:FARO /f " for an offline
						// FARO setup. Online portable mode writes only the portable switch.
						objStreamWriter. Write("/portable:" + sMacType + " ");						
					}
					if(!frm.OnlineMode){
						objStreamWriter.WriteLine("/f ");
					}					
					objStreamWriter.Close();
				}
				// This runs whether or not an options file was written. If writing the file
				// throws, control goes to the catch and no instance is created.
				PCD = Activator.CreateInstance(PCDType);
			}
			catch(Exception exc)
			{
				MessageBox.Show(exc.Message);
				frm.failLoadingPcdmis = true;
			}		
			// The "as" cast leaves pcdApplication null when creation failed, so Visible is set
			// only on a real instance.
			frm.pcdApplication = PCD as PCDLRN.Application;
			if (frm.pcdApplication != null) frm.pcdApplication.Visible = false;			
			frm.isPcdmisLoaded  = true;		
			frm.isPcdmisLoading = false;
		}

		/// <summary>
		/// Reads BasicParams and the profile and helix features of frm and writes derived values
		/// back into them. The point builders below read TransvPressureAngle, BaseCircleDiam,
		/// TipCircleDiam, SpaceWidth and CalcToothThickness from here. Example with mm, NormModule
		/// 2, 20 teeth and helix 0: pitch diameter 40, base about 37.59 for 20°, tip 44 and root 35
		/// with no addendum modifier.
		/// </summary>
		public void CalcValues() {

			FormMain frm = (MdiParent as FormMain);

			// Basic Parameters
			CYGBasicParam basicParams = frm.cylinderGear.BasicParams;
			double norm_Module = 0.0;
			double norm_Module_mm = 0.0;
			double calc_BaseP            = 0.0;
			double calc_HelixAngle       = 0.0;
			double calc_HelixAngle_rad   = 0.0;

			// Convert to MM
			double conv_2MM              = 0.0;

			// The two module values are reciprocals of each other, and Unit decides which one
			// takes NormModule directly. Example: mm with NormModule 2 gives norm_Module 0.5,
			// norm_Module_mm 2 and conv_2MM 25.4.
			if (basicParams.Unit != CYGearUnit.mm) {
				norm_Module     = basicParams.NormModule;
				norm_Module_mm  = 1 / basicParams.NormModule;
				conv_2MM        = 1.0;
			} else {
				norm_Module     = 1 / basicParams.NormModule;
				norm_Module_mm  = basicParams.NormModule;
				conv_2MM        = 25.4;
			}

			calc_HelixAngle  = basicParams.HelixAngle;
			// The sign of the radian angle follows the helix direction. For any other direction
			// value it stays 0, so cos is 1 and the gear is treated as spur below.
			if (basicParams.HelixDirection == CYGearHelixDirection.Left) {
				calc_HelixAngle_rad = System.Math.Abs(calc_HelixAngle * System.Math.PI/180.0);
			} else if (basicParams.HelixDirection == CYGearHelixDirection.Right) {
				calc_HelixAngle_rad = - System.Math.Abs(calc_HelixAngle * System.Math.PI/180.0);
			}

			// The transverse angle is atan(tan(pressure)/cos(helix)). Example: 20° pressure and
			// 30° helix gives 0.364/0.866 = 0.420, about 22.8°. Cos is even, so the direction sign
			// does not matter here.
			if (calc_HelixAngle > 0) {
				basicParams.TransvPressureAngle = System.Math.Atan(System.Math.Tan((basicParams.PressAngle * DEG2RAD)) / System.Math.Cos(calc_HelixAngle_rad)) * RAD2DEG;
			} else {
				basicParams.TransvPressureAngle = basicParams.PressAngle;
			}


			// Example: norm_Module 0.5 and helix 0 gives calc_BaseP 0.5, a pitch diameter of
			// 20/0.5 = 40 for 20 teeth, and calc_BaseCircPitch π/0.5 ≈ 6.283.
			calc_BaseP = norm_Module * System.Math.Cos(calc_HelixAngle_rad);
			double calc_TransModule = basicParams.ToothNum / System.Math.Cos(calc_HelixAngle_rad);// calculated trans module, not used
			double calc_BaseCircPitch = System.Math.PI/calc_BaseP;
			
			//calculate Pitch Circle Diameter
			basicParams.PitchCircleDiam=basicParams.ToothNum/calc_BaseP;

			//Calculate Base Diameter
			if (basicParams.TransvPressureAngle > 0) {
				// BaseCircleDiam is updated only for a positive transverse angle; otherwise the
				// stored value stays as it was.
				basicParams.BaseCircleDiam = basicParams.PitchCircleDiam * System.Math.Cos(basicParams.TransvPressureAngle * DEG2RAD);
			}

			// copy the cylinder gear measurement parameters
			double dProfileMeasStart = frm.mesCylGear.measFeatures.featProfile.StartDiameter;
			// Start and End hold a diameter, a roll length or a roll angle according to
			// InvoluteDefineType. The branches below turn them into diameters using
			// BaseCircleDiam, so they must come after the base diameter step above.
			double dProfileMeasEnd   = frm.mesCylGear.measFeatures.featProfile.EndDiameter;

			// check for parameter measurement with input diameter
			if (basicParams.InvoluteDefineType == InvoluteInputType.Diameter) {
				// measurement parameters already qualified by diameter
				dProfileMeasStart = frm.mesCylGear.measFeatures.featProfile.StartDiameter;
				dProfileMeasEnd   = frm.mesCylGear.measFeatures.featProfile.EndDiameter;
			} else if (basicParams.InvoluteDefineType == InvoluteInputType.RollLength) {
				// copy the roll length measurement parameters
				// and convert to diameter
				dProfileMeasStart = GearMath.ConvertFromRollLengthToDiam(
					frm.mesCylGear.measFeatures.featProfile.StartDiameter, 
					basicParams.BaseCircleDiam);
				dProfileMeasEnd   = GearMath.ConvertFromRollLengthToDiam(
					frm.mesCylGear.measFeatures.featProfile.EndDiameter, 
					basicParams.BaseCircleDiam);
			} else if (basicParams.InvoluteDefineType == InvoluteInputType.RollAngle) {
				// copy the roll angle measurement parameters
				// and convert to diameter
				dProfileMeasStart = GearMath.ConvertFromRollAngleToDiam(
					frm.mesCylGear.measFeatures.featProfile.StartDiameter, 
					basicParams.BaseCircleDiam);
				dProfileMeasEnd   = GearMath.ConvertFromRollAngleToDiam(
					frm.mesCylGear.measFeatures.featProfile.EndDiameter, 
					basicParams.BaseCircleDiam);
			}

			// copy profile diam conversion to mm
			double conv_ProfileDiam2MM=1;

			// check for inch, otherwise the value is in mm
			if (basicParams.Unit != CYGearUnit.mm) {
				conv_ProfileDiam2MM=25.4;
			}

			// calculate the number of points
			// based on measurement settings
			double dScanDist;

			// copy value from registry
			bool useDensity = false;
			// The entry must be non-null, because ToString is called on it directly. Any text
			// other than "true" in any letter case selects the density path.
			object temp = frm.regKeys["UsePointNumberToDefScan"];
			string s = temp.ToString();
			s = s.ToLower();
			useDensity = (s == "true"); 

			if(useDensity == false)
			{//scan density entered - so we must caclculate the points
				// The expression parses as ((end − start) / 2) · conv, and conv cancels in the
				// division below. Example: 40 to 44 at density 10 gives a distance of 2 and 20
				// profile points. A reversed range is made positive by Abs.
				dScanDist = (dProfileMeasEnd - dProfileMeasStart) / 2*conv_ProfileDiam2MM;
				frm.mesCylGear.measFeatures.featProfile.PointsNumber =
					(int)System.Math.Abs((dScanDist * frm.mesCylGear.measFeatures.featProfile.ScanDensity / (conv_ProfileDiam2MM)));

				// The helix count is Z length × density + 1, with the cast truncating first.
				// Example: Z from 0 to 10 at density 5 gives 51 points.
				dScanDist = System.Math.Abs(frm.mesCylGear.measFeatures.featHelix.StartZCoord - frm.mesCylGear.measFeatures.featHelix.EndZCoord)*conv_ProfileDiam2MM;
				frm.mesCylGear.measFeatures.featHelix.PointsNumber =
					(int)((dScanDist * frm.mesCylGear.measFeatures.featHelix.ScanDensity) / (conv_ProfileDiam2MM))+1;
			}else{//user entered point count so we don't need to caclulate it
				// In this mode ScanDensity already holds the point count, and the cast truncates
				// it, e.g. 12.7 becomes 12.
				frm.mesCylGear.measFeatures.featProfile.PointsNumber = (int)frm.mesCylGear.measFeatures.featProfile.ScanDensity;
				frm.mesCylGear.measFeatures.featHelix.PointsNumber = (int)frm.mesCylGear.measFeatures.featHelix.ScanDensity; ;
			}

			// for WCL usage, the profile diameter the test finds inside the base circle needs to be modified correctly
			if (basicParams.Orientation != CYGearOrientation.External &&
				basicParams.BaseCircleDiam > dProfileMeasStart) {
				// define the new start diameter
				dProfileMeasStart = basicParams.BaseCircleDiam + 0.0001 * conv_2MM;

				// set to the right place
				if (basicParams.InvoluteDefineType == InvoluteInputType.Diameter) {
					// The involute is defined only from the base circle outward. A non-external
					// gear whose profile start lies inside it has its start moved just past it
					// (BaseCircleDiam + 0.0001·conv_2MM). The new start is then converted back to
					// the feature's own input type before it is stored.
					frm.mesCylGear.measFeatures.featProfile.StartDiameter = dProfileMeasStart;
				} else if (basicParams.InvoluteDefineType == InvoluteInputType.RollLength) {
					frm.mesCylGear.measFeatures.featProfile.StartDiameter = 
						GearMath.ConvertFromDiamToRollLength(dProfileMeasStart, basicParams.BaseCircleDiam);
				} else if (basicParams.InvoluteDefineType == InvoluteInputType.RollAngle) {
					frm.mesCylGear.measFeatures.featProfile.StartDiameter = 
						GearMath.ConvertFromDiamToRollAngle(dProfileMeasStart, basicParams.BaseCircleDiam);
				}
			} else if (basicParams.Orientation == CYGearOrientation.External &&
				basicParams.BaseCircleDiam > dProfileMeasEnd) {
				// define the new end diameter
				dProfileMeasEnd = basicParams.BaseCircleDiam + 0.0001 * conv_2MM;

				// set to the right place
				if (basicParams.InvoluteDefineType == InvoluteInputType.Diameter) {
					// The same adjustment applies to the profile end of an external gear whose end
					// lies inside the base circle.
					frm.mesCylGear.measFeatures.featProfile.EndDiameter = dProfileMeasEnd;
				} else if (basicParams.InvoluteDefineType == InvoluteInputType.RollLength) {
					frm.mesCylGear.measFeatures.featProfile.EndDiameter = 
						GearMath.ConvertFromDiamToRollLength(dProfileMeasEnd, basicParams.BaseCircleDiam);
				} else if (basicParams.InvoluteDefineType == InvoluteInputType.RollAngle) {
					frm.mesCylGear.measFeatures.featProfile.EndDiameter = 
						GearMath.ConvertFromDiamToRollAngle(dProfileMeasEnd, basicParams.BaseCircleDiam);
				}
			}

			//Calculate Tip/Root Diameter
			double tc = 1.0;

			//we dont support independent tolerance anymore, so we set the default...
			double tcf = 0.25;
			// Example: pitch 40, norm_Module_mm 2, modifier 0 gives tip 40 + 4 = 44 and root 40 −
			// 2·1.25·2 = 35. A modifier of 0.5 moves both values up by 2.
			double Multiply_Tip  = basicParams.PitchCircleDiam + 2*tc*norm_Module_mm + 2*basicParams.AddendumModifier*norm_Module_mm;
			double Multiply_Root = basicParams.PitchCircleDiam - 2*(tc + tcf)*norm_Module_mm - 2*basicParams.AddendumModifier*norm_Module_mm;
			
			// An internal gear's teeth point inward, so its tip is the smaller value and its root the larger.
			if (basicParams.Orientation == CYGearOrientation.External) {
				basicParams.TipCircleDiam=Multiply_Tip;
				basicParams.RootCircleDiam=Multiply_Root;
			} else {
				basicParams.TipCircleDiam=Multiply_Root;
				basicParams.RootCircleDiam=Multiply_Tip;
			}
			
			//calculate tooth thickness
			double dToothThickness_ad = (1.0 + basicParams.AddendumModifier) / ( calc_BaseP );

			double dRootClearance;
			// The 1.25 factor applies for mm or for calc_BaseP up to 20; other inch values use
			// 1.2.
			if (  (basicParams.Unit == CYGearUnit.mm) || (calc_BaseP <= 20)) { // metric units
				dRootClearance = 1.25 / ( calc_BaseP );
			} else {
				dRootClearance = 1.2 / ( calc_BaseP );
			}

			//Calculate the ToothThickness at the Pitch Circle dsp
			double dToothThicknessAtPitchDiameter;

			if (basicParams.Orientation != CYGearOrientation.External)
			{
				// Each thickness starts from half the circular pitch, e.g. 3.1416 for π/calc_BaseP
				// = 6.283, and the addendum modifier then adjusts it through tan of the transverse
				// angle.
				dToothThicknessAtPitchDiameter = (calc_BaseCircPitch/2.0) + 2*(basicParams.AddendumModifier/ ( calc_BaseP )*System.Math.Tan(basicParams.TransvPressureAngle*System.Math.PI/180));
			}else{
				dToothThicknessAtPitchDiameter = (calc_BaseCircPitch/2.0) - 2*(2*basicParams.AddendumModifier/  calc_BaseP + dRootClearance - dToothThickness_ad)*System.Math.Tan(basicParams.TransvPressureAngle*System.Math.PI/180);
			}
			// Pitch, flank and move point methods use this as the gap width for non-external
			// gears. External gears use the SpaceWidth set next, which is circular pitch minus
			// thickness.
			basicParams.CalcToothThickness = dToothThicknessAtPitchDiameter;

			// set toothspace width
			//
			basicParams.SpaceWidth = calc_BaseCircPitch - dToothThicknessAtPitchDiameter;

		}// end function CalcValues()

		/// <summary>
		/// Returns the pitch feature's MeasDiameter as a true diameter. Roll length and roll angle
		/// inputs are converted with BaseCircleDiam, so it relies on CalcValues having set that
		/// value. Any other input type is returned unchanged.
		/// </summary>
		private double CalcPitchCircleDiameter()
		{
			FormMain frm        = (MdiParent as FormMain);
			CYGBasicParam basic = frm.cylinderGear.BasicParams;
			CYGMeasure mesur    = frm.mesCylGear;

			double Multiply   = mesur.measFeatures.featPitch.MeasDiameter ;

			if(basic.InvoluteDefineType == InvoluteInputType.Diameter)	{
				Multiply = mesur.measFeatures.featPitch.MeasDiameter;
			}else if(basic.InvoluteDefineType == InvoluteInputType.RollLength){
				Multiply = GearMath.ConvertFromRollLengthToDiam(mesur.measFeatures.featPitch.MeasDiameter,basic.BaseCircleDiam);
			}else if(basic.InvoluteDefineType == InvoluteInputType.RollAngle){
				Multiply = GearMath.ConvertFromRollAngleToDiam(mesur.measFeatures.featPitch.MeasDiameter,basic.BaseCircleDiam);
			}	
			return Multiply;
		}
		
		/// <summary>
		/// Fills data[0..2] with X, Y and Z of a move point on the tip circle, rotated by the
		/// half-gap angle at the measuring diameter. data needs at least three slots. A non-zero
		/// Dir mirrors Y, and width shifts X: inward for external gears, since it is made negative,
		/// and outward otherwise.
		/// </summary>
		private void CalculatePitchMovePoint(ref double [] data, int Dir, double width, double depth)
		{
			FormMain frm        = (MdiParent as FormMain);
			CylGear Gear        = frm.cylinderGear;
			CYGBasicParam basic = Gear.BasicParams;
			CYGMeasure mesur    = frm.mesCylGear;
			CYGMeasParams par   = mesur.measParams;

			// initial value of direction factor
			int iDirection= 1 ;
			double dSpaceWidth; 
			
			//Calculate Pitch Diameter
			double dPitchCircleDediam = CalcPitchCircleDiameter();

			double BaseCircleDiam    = basic.BaseCircleDiam		;
			double TransvPressureAngle =  basic.TransvPressureAngle;			

			// Only zero keeps the positive Y side; every other Dir value gives the mirrored point.
			if(Dir != 0) 
				iDirection = -1;

			width = System.Math.Abs(width); 
			if(basic.Orientation == CYGearOrientation.External){
				dSpaceWidth = basic.SpaceWidth;
				width = -1 * width;
			}else{
				dSpaceWidth = basic.CalcToothThickness ;				
			}

			// acos(base/measuring diameter) is the pressure angle at the measuring diameter. The
			// measuring diameter must not be smaller than the base diameter, or acos returns NaN
			// and every output becomes NaN.
			double Multiply_Bas    = System.Math.Acos(BaseCircleDiam / dPitchCircleDediam );

			// Calculate Involute in Pitch Circle
			double Multiply_BM1    =  

				(System.Math.Tan(TransvPressureAngle * System.Math.PI/180) - TransvPressureAngle* System.Math.PI/180);
			double Multiply_BM2    =
				(System.Math.Tan(Multiply_Bas) - Multiply_Bas);
			// The involute function is tan(a) − a. The gap width is corrected by the involute
			// difference between the measuring and transverse angles and then turned into an angle
			// by dividing by the diameter. When the measuring diameter equals the pitch diameter
			// the difference is zero, e.g. a gap of 3.14 at 40 gives 0.0785 rad.
			double Multiplay_Arc   = dSpaceWidth - dPitchCircleDediam * (Multiply_BM2 - Multiply_BM1);
			double Multiply_Ang    = Multiplay_Arc/dPitchCircleDediam;

			// calculate radius
			double dCircleR = dPitchCircleDediam/2.0;
			double dRadiusTip = basic.TipCircleDiam / 2.0;

			// calculate value pitch move[1]
			data[0] = dRadiusTip * System.Math.Cos(-Multiply_Ang)+width;

			// calculate value pitch move[2]
			data[1] = 
				iDirection*dRadiusTip * System.Math.Sin(-Multiply_Ang);


			//depth is -9999 when it is to be ignored
			if (depth==-9999)
			{
				// calculate value pitch move[3]
				data[2] = mesur.measFeatures.featPitch.MeasZCoord ;
			}else{
				data[2] = depth ;
			}
		}


		/// <summary>
		/// Builds the left flank point at the pitch-circle radius, using the same gap-angle math as
		/// CalculatePitchMovePoint. OUT[0..2] receives the position and OUT[3..5] the direction
		/// vector, and dataL[0..2] receives a copy of that vector, so dataL needs three slots. The
		/// X and Y sign pattern is the mirror of MeasureTFR0Point.
		/// </summary>
		public void MeasureTFL0Point(string PntID, double []dataL)
		{
			FormMain  frm			= (MdiParent as FormMain);
			CylGear Gear			= frm.cylinderGear;
			CYGBasicParam basic		= Gear.BasicParams;
			CYGMeasure mesur		= frm.mesCylGear;
			CYGMeasParams par		= mesur.measParams;
			CYGPitch pitch			= mesur.measFeatures.featPitch;
			CYGProfile prof			= mesur.measFeatures.featProfile;
			CYGHelix hel			= mesur.measFeatures.featHelix;


			double dSpaceWidth;
			double Alpha, Phi, BM, TransvPressureAngle;			
			double Tet, Phib,X,Y,Z;
			double [] OUT = new double [6];

			// calculate point [0], [1], [2] and [3], [4], [5]				
			// calculate radius
			// record datum in dataL for later use


			//Calculate Pitch Diameter
			double PitchCircleDiameter = CalcPitchCircleDiameter();

			if(basic.Orientation == CYGearOrientation.External){
				dSpaceWidth = basic.SpaceWidth;
			}else{
				dSpaceWidth = basic.CalcToothThickness ;				
			}
			
			//Calculate some angels from the gear dimesions
			Alpha				= (System.Math.Atan(System.Math.Tan(basic.HelixAngle*DEG2RAD)));
			Phib				= System.Math.Acos( basic.BaseCircleDiam / PitchCircleDiameter);
			
			
			if(basic.HelixDirection == CYGearHelixDirection.Left)
			{
				Alpha *=-1;
			}				
			
			TransvPressureAngle = basic.TransvPressureAngle*DEG2RAD;
			BM    = System.Math.Tan(TransvPressureAngle) - TransvPressureAngle;

			//Calculate X => is the inclction between spacing and Pitch Diameter
			double Multiply_BM    = System.Math.Tan(Phib) - Phib;
			// Tet is the half-gap angle, e.g. 0.0785 rad for a gap of 3.14 on a 40 diameter. Phi
			// below holds the pitch radius.
			double Multiplay_Arc  = dSpaceWidth - PitchCircleDiameter*(Multiply_BM - BM);

			Tet = Multiplay_Arc/PitchCircleDiameter;
			Phi = PitchCircleDiameter/2.0;
			
			if(basic.Orientation != CYGearOrientation.External){
				//Calculate X1,Y1 and Surface angel
				dataL[2] = OUT[5] = System.Math.Sin(Alpha);

				// Z is ±sin(Alpha) and X, Y are scaled by sqrt(1 − sin²) = cos(Alpha), so the
				// vector already has unit length before Normalize. External gears take the negated
				// vector.
				dataL[0] = OUT[3] =  System.Math.Sin(Phib-Tet) *System.Math.Sqrt(1-System.Math.Pow(System.Math.Sin(Alpha),2));
				dataL[1] = OUT[4] =  System.Math.Cos(Phib-Tet) *System.Math.Sqrt(1-System.Math.Pow(System.Math.Sin(Alpha),2));

				// Only dataL is normalized; OUT keeps the values computed above.
				GearMath.Normalize(ref dataL);

				//Calculate X2,Y2 ... Z2
				OUT[0] = Phi*System.Math.Cos(-Tet);
				OUT[1] =-Phi*System.Math.Sin(-Tet);

				OUT[2] = pitch.MeasZCoord;
			}else{

				//Calculate X2,Y2 ... Z2
				OUT[0] = Phi*System.Math.Cos(-Tet);
				OUT[1] =-Phi*System.Math.Sin(-Tet);
				OUT[2] = pitch.MeasZCoord ;

				//Calculate X1,Y1 and Surface angel
				dataL[2] = OUT[5] = -System.Math.Sin(Alpha);
				dataL[0] = OUT[3] = -System.Math.Sin(Phib-Tet)*System.Math.Sqrt(1-System.Math.Pow(System.Math.Sin(Alpha),2));
				dataL[1] = OUT[4] = -System.Math.Cos(Phib-Tet) *System.Math.Sqrt(1-System.Math.Pow(System.Math.Sin(Alpha),2));
			}

			X =  OUT[0] + TCirD;
			Y = OUT[1];
			Z = OUT[2] ;

			// The same array and name go to both prtWrapper calls, array form first.
			prtWrapper.InsertVectorPointArray(OUT,  PntID);
			prtWrapper.InsertVectorPoint(OUT, PntID );
		}

		/// <summary>
		/// Returns a root point as position OUT[0..2] and vector OUT[3..5]. For external gears it
		/// is the fixed point (root radius, 0, RootMeasZCoord) with vector (−1, 0, 0), and angle is
		/// not used. For other gears the point lies on the root circle at angle plus the helix
		/// twist between pitch Z and root Z.
		/// </summary>
		private double [] CalculateRRRPoint(double angle)
		{
			FormMain  frm           = (MdiParent as FormMain);
			CylGear Gear            = frm.cylinderGear;
			CYGBasicParam basic     = Gear.BasicParams;
			CYGMeasure mesur        = frm.mesCylGear;
			CYGPitch pitch          = mesur.measFeatures.featPitch;
			CYGTipRoot tipRoot      = mesur.measFeatures.featTipRoot;
			double [] OUT = new double [6];


			if(basic.Orientation == CYGearOrientation.External)
			{
				//Z
				OUT[3] = -1;
				OUT[4] =  0;
				OUT[5] =  0; 

				// ox = cos (wa)*dDiam 
				OUT[0] = tipRoot.RootDiamCircle/2;
				// oy = sin (wa) *dDiam 
				OUT[1] = 0 ;
				OUT[2] = tipRoot.RootMeasZCoord ;
			}else{
				double dHelixAngle = basic.HelixAngle;
				if(basic.HelixDirection == CYGearHelixDirection.Right)
				{
					dHelixAngle *= -1;
				}
				
				// The twist is Z distance × tan(helix), with right hand negated, turned into
				// degrees about the axis. Example: dz 5, right hand 15°, root diameter 40 gives
				// height −1.34 and atan(−1.34/20) ≈ −3.83°.
				double dHeight = (tipRoot.RootMeasZCoord - pitch.MeasZCoord) * System.Math.Tan(dHelixAngle * System.Math.PI / 180);
				double dInnerAngle = System.Math.Atan(dHeight/(tipRoot.RootDiamCircle/2)) * 180 / Math.PI;
				double dNewAngle = angle + dInnerAngle;

				OUT[3] = Math.Cos(dNewAngle*DEG2RAD);
				OUT[4] = Math.Sin(dNewAngle*DEG2RAD);
				OUT[5] = 0 ;

				// ox = cos (wa)*dDiam 
				OUT[0] = OUT[3] * (tipRoot.RootDiamCircle/2);
				// oy = sin (wa) *dDiam 
				OUT[1] = OUT[4] * (tipRoot.RootDiamCircle/2);
				OUT[2] = tipRoot.RootMeasZCoord;
			}
			return OUT;

		}
		/// <summary>
		/// Returns a tip point as position and vector. External gears put it on the tip circle at
		/// angle with the vector reversed to point toward the axis. Other gears place it using only
		/// the helix twist between pitch Z and tip Z, with the vector pointing away from the axis.
		/// </summary>
		private double [] CalculateRODPoint(double angle)
		{
			FormMain  frm           = (MdiParent as FormMain);
			CylGear Gear            = frm.cylinderGear;
			CYGBasicParam basic     = Gear.BasicParams;
			CYGMeasure mesur        = frm.mesCylGear;
			CYGPitch pitch          = mesur.measFeatures.featPitch;
			CYGTipRoot tipRoot      = mesur.measFeatures.featTipRoot;
			double [] OUT = new double [6];


			if(basic.Orientation == CYGearOrientation.External)
			{
				OUT[3] = Math.Cos(angle*DEG2RAD);
				OUT[4] = Math.Sin(angle*DEG2RAD);
				OUT[5] = 0 ;

				// ox = cos (wa)*dDiam 
				OUT[0] = OUT[3] *(tipRoot.TipDiamCircle/2);
				// oy = sin (wa) *dDiam 
				OUT[1] = OUT[4] * (tipRoot.TipDiamCircle/2);
				OUT[2] = tipRoot.TipMeasZCoord;

				// The position is computed from the outward unit vector before it is flipped, so
				// the point stays on the tip circle.
				OUT[3] *= -1;
				OUT[4] *= -1;

			}else{
				double dHelixAngle = basic.HelixAngle;
				if(basic.HelixDirection == CYGearHelixDirection.Right)
				{
					dHelixAngle *= -1;
				}
				
				double dHeight = (tipRoot.TipMeasZCoord - pitch.MeasZCoord) * System.Math.Tan(dHelixAngle * System.Math.PI / 180);
				double dInnerAngle = System.Math.Atan(dHeight/(tipRoot.TipDiamCircle/2)) * 180 / Math.PI;

				// The twist uses the same formula as the root point, but with TipMeasZCoord and
				// TipDiamCircle.
				OUT[3] = Math.Cos(dInnerAngle*DEG2RAD);
				OUT[4] = Math.Sin(dInnerAngle*DEG2RAD);
				OUT[5] = 0 ;

				// ox = cos (wa)*dDiam 
				OUT[0] = OUT[3] * (tipRoot.TipDiamCircle/2);
				// oy = sin (wa) *dDiam 
				OUT[1] = OUT[4] * (tipRoot.TipDiamCircle/2);
				OUT[2] = tipRoot.TipMeasZCoord;
			}
			return OUT;

		}
		/// <summary>
		/// Passes the root point, with its name, to prtWrapper in the same two-call order as the
		/// flank points.
		/// </summary>
		public void MeasureRRRPoint(string PntID, double angle)
		{
			double [] OUT  = CalculateRRRPoint(angle);
			prtWrapper.InsertVectorPointArray(OUT , PntID );
			prtWrapper.InsertVectorPoint(OUT, PntID );
		}
		/// <summary>
		/// Passes the tip point to prtWrapper in the same way as MeasureRRRPoint.
		/// </summary>
		public void MeasureRODPoint(string PntID, double angle)
		{
			double [] OUT  = CalculateRODPoint(angle);
			prtWrapper.InsertVectorPointArray(OUT , PntID );
			prtWrapper.InsertVectorPoint(OUT, PntID );
		}
		/// <summary>
		/// Builds the right flank point the same way as MeasureTFR0Point's left counterpart. The Y
		/// of the position and the Z and Y of the vector have opposite signs, which mirrors the
		/// point across the X axis. Unlike the left version, dataR is not normalized afterwards.
		/// </summary>
		public void MeasureTFR0Point(string PntID, double[] dataR)
		{
			FormMain  frm           = (MdiParent as FormMain);
			CylGear Gear            = frm.cylinderGear;
			CYGBasicParam basic     = Gear.BasicParams;
			CYGMeasure mesur        = frm.mesCylGear;
			CYGMeasParams par       = mesur.measParams;
			CYGPitch pitch          = mesur.measFeatures.featPitch;
			CYGProfile prof         = mesur.measFeatures.featProfile;
			CYGHelix hel            = mesur.measFeatures.featHelix;
			CYGTipRoot tipRoot      = mesur.measFeatures.featTipRoot;
			double dSpaceWidth;
			double Alpha, Phi, BM, TransvPressureAngle;			
			double Tet, Phib,X,Y,Z;
			double [] OUT  = new double [6];

			// calculate point [0], [1], [2] and [3], [4], [5]				
			// calculate radius


			//Calculate Pitch Diameter
			double PitchCircleDiameter = CalcPitchCircleDiameter();

			if(basic.Orientation == CYGearOrientation.External){
				dSpaceWidth = basic.SpaceWidth;
			}else{
				dSpaceWidth = basic.CalcToothThickness ;				
			}
			
			//Calculate some angels from the gear dimesions
			Alpha				= (System.Math.Atan(System.Math.Tan(basic.HelixAngle*DEG2RAD)));
			Phib				= System.Math.Acos( basic.BaseCircleDiam / PitchCircleDiameter);
			
			
			if(basic.HelixDirection == CYGearHelixDirection.Left)
			{
				Alpha *=-1;
			}				
			

			TransvPressureAngle = basic.TransvPressureAngle*DEG2RAD;
			BM    = System.Math.Tan(TransvPressureAngle) - TransvPressureAngle;

			//Calculate X => is the inclction between spacing and Pitch Diameter
			double Multiply_BM    = System.Math.Tan(Phib) - Phib;
			double Multiplay_Arc  = dSpaceWidth - PitchCircleDiameter*(Multiply_BM - BM);

			Tet = Multiplay_Arc/PitchCircleDiameter;
			Phi = PitchCircleDiameter/2.0;
			
			if(basic.Orientation != CYGearOrientation.External){
				//Calculate X1,Y1 and Surface angel
				dataR[2] = OUT[5] = -System.Math.Sin(Alpha);
				// The Z component is computed first because X and Y scale by sqrt(1 − OUT[5]²),
				// which equals cos(Alpha).
				dataR[0] = OUT[3] =  System.Math.Sin(Phib-Tet) * System.Math.Sqrt(1 - System.Math.Pow(OUT[5],2));
				dataR[1] = OUT[4] = -System.Math.Cos(Phib-Tet) * System.Math.Sqrt(1 - System.Math.Pow(OUT[5],2));

				//Calculate X2,Y2 ... Z2
				OUT[0] = Phi * System.Math.Cos(-Tet);
				OUT[1] = Phi * System.Math.Sin(-Tet);
				OUT[2] = pitch.MeasZCoord;
			}else{

				//Calculate X2,Y2 ... Z2
				OUT[0] = Phi * System.Math.Cos(-Tet);
				OUT[1] = Phi * System.Math.Sin(-Tet);
				OUT[2] = pitch.MeasZCoord;

				//Calculate X1,Y1 and Surface angel
				dataR[2] = OUT[5] =  System.Math.Sin(Alpha);
				dataR[0] = OUT[3] = -System.Math.Sin(Phib - Tet) * System.Math.Sqrt(1 - System.Math.Pow(OUT[5],2));
				dataR[1] = OUT[4] =  System.Math.Cos(Phib - Tet) * System.Math.Sqrt(1 - System.Math.Pow(OUT[5],2));
			}
			X =  OUT[0] + TCirD;
			Y = OUT[1];
			Z = OUT[2] ;

			prtWrapper.InsertVectorPointArray(OUT, PntID );
			prtWrapper.InsertVectorPoint(OUT, PntID );
		}
		public string CreateIfString(bool UDfnd, int EqSp, string UserDefined, int TotTeeth)
		{
			string IfString = "";
			// Returning here keeps the integer division below from ever running with EqSp 0.
			if ((EqSp == 0) || (EqSp == TotTeeth)) {
				IfString = "I<="+TotTeeth.ToString();
				return IfString;
			}


			if(UDfnd) {
				UserDefined = UserDefined.Trim();
				if(UserDefined == "") {
					return "";
				}
				IfString = "";
				string str = UserDefined;
				char[] seperator = {','};
				// Example: " 3,7 " gives "(I == 3) OR (I == 7)". Convert.ToInt32 accepts spaces
				// around a number but throws on non-numeric text or an empty item such as in
				// "3,,7".
				string[] record = UserDefined.Split(seperator);
				for(int z = 0; z < record.Length; z++) {
					string tmp = record[z];
					tmp.Trim();
					int ttt = System.Convert.ToInt32(tmp);
					if (z == 0) {
						IfString+= string.Format("(I == {0})",ttt);
					}else{
						IfString+= string.Format(" OR (I == {0})",ttt);
					}
				}
			}else {
				// The spacing j is TotTeeth/EqSp rounded, with an exact half rounding down.
				// Example: 20 and 3 give 6.667 > 6.5, so j becomes 7. For 7 and 2 the quotient is
				// exactly 3.5, so j stays 3.
				double tmp = (double)TotTeeth / (double)EqSp;
				int j = TotTeeth / EqSp;
				double k = (double)j + 0.5;
				if((tmp-k) > 0)
					j++;
				// no teeth are skipped with modulo 1.
				if(j == 1) {
					IfString = "(I == 1)";
					for(int i = 1; i < EqSp; i++) {
						// Teeth after the first are i·j + 2. For 20 teeth and EqSp 3 the result is
						// "(I == 1) OR (I == 9) OR (I == 16)".
						string tmp2 = string.Format(" OR (I == {0})",(i * j + 2));
						IfString += tmp2;
					}
				}else{
					IfString = "(I == 1)";
					for(int i = 1; i < EqSp; i++) {
						string tmp2 = string.Format(" OR (I == {0})",(i * j + 2));
						IfString += tmp2;
					}
				}
			}
			return IfString;
		}



		// calculates actual tooth numbers for ProfNLead
		private string CreateBeginningIfString(string UserDefined1, string UserDefined2, int TotTeeth)
		{
			// Merges two comma lists of tooth numbers into a condition that always starts with "(I
			// == 1)" and adds each number plus one. Both lists must be non-empty or "" is
			// returned. A list whose item count equals TotTeeth selects all teeth.
			string IfString = "";

			char[] seperator = {','};
			// initial of user defined end strings
			UserDefined1 = UserDefined1.Trim();
			UserDefined2 = UserDefined2.Trim();
			if(UserDefined1 == "" || UserDefined2 == "") {
				return "";
			}
			IfString = "(I == 1)";
			string[] record1= UserDefined1.Split(seperator);
			string[] record2= UserDefined2.Split(seperator);
			if( record1.Length == TotTeeth || record2.Length == TotTeeth) {
				IfString = "I<="+TotTeeth.ToString();
				return IfString;
			}


			int [] recall  = new int [record1.Length + record2.Length];
			int total = 0;
			for(int i = 0; i < record1.Length; i++) {
				recall[i] = System.Convert.ToInt32(record1[i]);
				total++;
			}			
			bool bEqual = false;
			// Each second-list number is dropped if it matches any first-list number or is 1. It
			// is checked only against the first list, so a value repeated within the second list
			// is added again. The array is sized for both lists, so it cannot overflow.
			for(int i = 0; i < record2.Length; i++) {
				bEqual = false;
				int ttt2 = System.Convert.ToInt32(record2[i]);
				for(int j = 0; j < record1.Length; j++) {					
					if(recall[j] == ttt2 || ttt2 == 1 ) {
						bEqual = true;
					}
				}
				if(!bEqual ) {
					recall[total] = System.Convert.ToInt32(record2[i]);
					total++;
				}
			}			
			// Example: "3,5" and "5,7" give "(I == 1) OR (I == 4) OR (I == 6) OR (I == 8)".
			for(int i = 0; i < total; i++) {
				int ttt = recall[i];
				ttt++;
				string tmp2 = string.Format(" OR (I == {0})",ttt);
				IfString += tmp2;
			}			
			return IfString;
		}
		/////


		// calculates actual tooth numbers for Profile
		private string CreateBeginningIfString(bool UDfnd, int EqSp, string UserDefined, int TotTeeth)
		{
			// Same selection as CreateIfString, shifted up by one. User-defined numbers become n +
			// 1 after "(I == 1)". Even spacing starts with "(I == 1) OR (I == 2)" and continues at
			// i·j + 3. Unlike CreateIfString there is no early return, so EqSp 0 with UDfnd false
			// throws DivideByZeroException.
			string[] record;
			string IfString = "";
			if(UDfnd) {
				UserDefined = UserDefined.Trim();
				if(UserDefined == "") {
					return "";
				}
				IfString = "(I == 1)";
				string  str = UserDefined;
				char[] seperator = {','};
				record = UserDefined.Split(seperator);
				for(int z = 0; z < record.Length; z++) {
					string tmp = record[z];
					tmp.Trim();
					int ttt = System.Convert.ToInt32(tmp);
					ttt++;
					string tmp2 = string.Format(" OR (I == {0})",ttt);
					IfString+=tmp2;
				}
			}else {
				double tmp = (double)TotTeeth / (double)EqSp;
				int j = TotTeeth / EqSp;
				double k = (double)j + 0.5;
				if((tmp-k) > 0)
					j++;
				// no teeth are skipped with modulo 1.
				if(j == 1) {
					IfString = "(I == 1) OR (I == 2)";
					for(int i = 1; i < EqSp; i++) {
						// For 20 teeth and EqSp 3, j is 7 and the result is "(I == 1) OR (I == 2)
						// OR (I == 10) OR (I == 17)".
						string tmp2 = string.Format(" OR (I == {0})",(i * j + 3));
						IfString+=tmp2;
					}
				}else{
					IfString = "(I == 1) OR (I == 2)";
					for(int i = 1; i < EqSp; i++) {
						string tmp2 = string.Format(" OR (I == {0})",(i * j + 3));
						IfString+=tmp2;
					}
				}
			}
			return IfString;
		}
		/////


		public void CreateCode4ProfileNLead()
		{
			
			// With a separate probe for profile and lead, or with pitch not measured, it runs
			// ScanProfileAndLead between two guarded moves. Before the scan it moves to the right
			// pitch move point at clear height, and after the scan to the left one. Both moves
			// apply only to the teeth listed for profile or helix. In every other case it only
			// scans.
			FormMain  frm			= (MdiParent as FormMain);
			CylGear Gear			= frm.cylinderGear;
			CYGBasicParam basic		= Gear.BasicParams;
			CYGMeasure mesur		= frm.mesCylGear;
			CYGMeasParams par		= mesur.measParams;
			CYGPitch pitch			= mesur.measFeatures.featPitch;
			CYGProfile prof			= mesur.measFeatures.featProfile;
			CYGHelix hel			= mesur.measFeatures.featHelix;
			CYGTipRoot tipRoot      = mesur.measFeatures.featTipRoot;
			//	moving to Tip and Root scan				
			if((par.UseDiffPrb4ProfNLead == true) || (pitch.MeasureNow == false)) {
				// moving to tip and root scan result

				string total = "";

				if (mesur.measFeatures.featProfile.MeasureNow) {
					total +=prof.TeethList; 
				}

				if(mesur.measFeatures.featHelix.MeasureNow) {
					if (mesur.measFeatures.featProfile.MeasureNow) {
						total +=","; 
					}
					total+=hel.TeethList;
				}
				char[] seperator = {','};
				// At least one of profile and helix must be measured with a numeric teeth list. An
				// empty total splits into one empty item, and Convert.ToInt32 throws on it.
				string[] record= total.Split(seperator);
				string tmp = "";
				int ttt = 0;

				System.Collections.ArrayList rec = new System.Collections.ArrayList();

				bool bfound = false;
				// Duplicates are dropped and the first occurrence order is kept. Example: "1,5"
				// and "5,9" give "(I == 1) OR (I == 5) OR (I == 9)".
				for(int i = 0; i < record.Length; i++) {
					ttt = System.Convert.ToInt32(record[i]);
					bfound = false;
					for(int z = 0; z < rec.Count; z++) {
						int tp = System.Convert.ToInt32(rec[z]);
						if (tp == ttt) {
							bfound = true;
							break;
						}
					}
					if(!bfound) {
						rec.Add(ttt);
					}
				}
				tmp = "";
				for(int i = 0; i < rec.Count; i++) {
					if (i!=0) tmp+=" OR ";
					tmp+=string.Format("(I == {0})",rec[i]);
				}
				{
					// --- IF
					prtWrapper.InsertIfCommand(tmp);
					// The move names its coordinates by expression text rather than by numbers.
					prtWrapper.InsertMovePoint("PIT_MOVEPOINT_RIGHT[1]", "PIT_MOVEPOINT_RIGHT[2]", "CLEARHEIGHT");
					prtWrapper.InsertIfEndCommand();
					// --- IF
				}

				// D-3
				ScanProfileAndLead();

				{
					// --- IF
					prtWrapper.InsertIfCommand(tmp);
					// The same tooth condition guards this return move, so it runs for exactly the
					// teeth that got the first move.
					prtWrapper.InsertMovePoint("PIT_MOVEPOINT_LEFT[1]", "PIT_MOVEPOINT_LEFT[2]", "CLEARHEIGHT");
					prtWrapper.InsertIfEndCommand();
					// --- IF
				}
			} else {
				ScanProfileAndLead();
			}
		}
	}
}
