/*
 * Copies what the user entered on the cylinder gear definition form into the basic gear
 * parameters, measurement features and plot header info, and then hands them to the main form.
 * OnApply first runs VerifyGearParameters. It then reads each tab that is still present in the tab
 * control, converting text with Convert; any exception is caught, shown and turned into a false
 * result. The profile, helix and tip/root tabs pass their teeth list text through
 * LengthenTeethListString and SortTeethListString and count it with CalcTeethListCount, and they
 * reject the apply when measuring is requested with too few teeth. ValidateAll separately enables
 * OK and Apply from the boolean Tag flags of the relevant text boxes.
 */
using System;
using System.Resources;
using System.Reflection;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using RalraNor.Gear.CylinderGear;
using RalraNor.Gear.CylinderGear.Lib;

namespace RalraNor.Gear
{
	public partial class FormCYGDefine : System.Windows.Forms.Form
	{

		/// <summary>
		/// Returns true only when every present tab converts cleanly and passes its teeth count
		/// check. It returns false when VerifyGearParameters fails, when a teeth check fails, or
		/// when any conversion throws. The main form is updated only at the very end, so an early
		/// false leaves it unchanged.
		/// </summary>
		public bool OnApply ()
		{
			if (!VerifyGearParameters ())
			{
				return false;
			}

			// The main form is the target that receives the collected parameters after all tabs
			// have been read.
			FormMain formmain = (FormMain)(parentForm);
			
			// Localized message texts are looked up by key from the "Gear.strings" resources of
			// this assembly.
			ResourceManager stringResource = new ResourceManager ("Gear.strings", Assembly.GetExecutingAssembly ());
			
			try {
				double tipCircleDiam, rootCircleDiam;
				// Each block runs only when its page is still in TabPages, because IndexOf returns
				// -1 for a removed page. For a removed page, the matching stored values keep
				// whatever they held before.
				if (tabCtrlParams.TabPages.IndexOf (tabPageParams) != -1)
				{
					// Empty teeth number text becomes 0 instead of throwing. The other fields
					// below have no such guard, so empty text in them throws FormatException and
					// ends up in the catch.
					basicCylParams.ToothNum = (txtCYGTeethNumber.Text != "") ? System.Convert.ToInt32 (txtCYGTeethNumber.Text) : 0;
					basicCylParams.NormModule = System.Convert.ToDouble (txtCYGNormModule.Text);
					basicCylParams.HelixAngle = System.Convert.ToDouble (txtHelixAngle.Text);
					basicCylParams.PressAngle =  System.Convert.ToDouble (txtCYGPressAngle.Text);
					basicCylParams.FaceWidth =  System.Convert.ToDouble (txtCYGFaceWidth.Text);
					basicCylParams.AddendumModifier =  System.Convert.ToDouble (txtCYGAddenModifier.Text);

					// A spur gear always gets HelixDirection None. A helical gear with neither
					// direction radio checked also falls back to None.
					if (rdoSpur.Checked) {
						basicCylParams.GearType = CYGearType.Spur;
						basicCylParams.HelixDirection = CYGearHelixDirection.None;
					} else {
						basicCylParams.GearType = CYGearType.Helix;
						if (rdoLeftHelix.Checked) {
							basicCylParams.HelixDirection = CYGearHelixDirection.Left;
						} else if (rdoRightHelix.Checked) {
							basicCylParams.HelixDirection = CYGearHelixDirection.Right;
						} else {
							basicCylParams.HelixDirection = CYGearHelixDirection.None;
						}
					}
					
					// Anything other than external is stored as internal, and anything other than
					// mm is stored as inch.
					if (rdoExtGear.Checked)
						basicCylParams.Orientation = CYGearOrientation.External;
					else 
						basicCylParams.Orientation = CYGearOrientation.Internal;

					if (rdoMM.Checked)
						basicCylParams.Unit = CYGearUnit.mm;
					else
						basicCylParams.Unit = CYGearUnit.inch;

					basicCylParams.QualityGrade = System.Convert.ToInt32 (txtGrade.Text); 
					
					// The four checks are independent ifs. If none of the radios is checked,
					// QualityStandard keeps its previous value.
					if (rdoAGMA.Checked) basicCylParams.QualityStandard = CYGQualityStandard.AGMA;
					
					if (rdoDIN.Checked) basicCylParams.QualityStandard = CYGQualityStandard.DIN;
					
					if (rdoISO.Checked) basicCylParams.QualityStandard = CYGQualityStandard.ISO;
					
					if (rdoJIS.Checked) basicCylParams.QualityStandard = CYGQualityStandard.JIS;

					// The outputs are reset and then filled by reference from the parameters just
					// read, with the constants 1 and 0.25 passed as the two extra inputs.
					tipCircleDiam = 0;
					rootCircleDiam = 0;
					CalcMaxMinDiameter (basicCylParams.ToothNum, basicCylParams.NormModule, basicCylParams.HelixAngle, 
						basicCylParams.AddendumModifier, 1, 0.25, ref tipCircleDiam, ref rootCircleDiam);
					// For an internal gear the computed pair is swapped. For example, a computed
					// tip of 52 and root of 45 are stored as TipCircleDiam 45 and RootCircleDiam
					// 52.
					if (basicCylParams.Orientation == CYGearOrientation.External)
					{
						basicCylParams.TipCircleDiam = tipCircleDiam;
						basicCylParams.RootCircleDiam = rootCircleDiam;
					}
					else
					{
						basicCylParams.TipCircleDiam = rootCircleDiam;
						basicCylParams.RootCircleDiam = tipCircleDiam; 
					}
	
					// The gear counts as a segment gear whenever the "complete gear" radio is not
					// checked. The range text is stored exactly as typed, without parsing.
					basicCylParams.IsSegmentGear = !rdoCompleteGearYes.Checked;
					basicCylParams.SegmentIntervalsToothNo = txtPartialTeethRange.Text;
				}


				if (tabCtrlParams.TabPages.IndexOf (tabPagePitch) != -1)
				{
					measFeature.featPitch.MeasureNow = chkCYGPitchMeasureNow.Checked;
					measFeature.featPitch.MeasDiameter = System.Convert.ToDouble (txtCYGPitchMeasDiam.Text);
					measFeature.featPitch.MeasZCoord = System.Convert.ToDouble (txtCYGPitchMeasZCoord.Text);
					measFeature.featPitch.EvaParams.PlotMagnPitch = System.Convert.ToDouble (txtCYGPlotMagnPitchErr.Text);
					measFeature.featPitch.EvaParams.PlotMagnRunout = System.Convert.ToDouble (txtCYGPlotMagnRunoutErr.Text);
					measFeature.featPitch.EvaParams.TolCumPitchError = System.Convert.ToDouble (txtCYGPitchEvalTolCumError.Text);
					measFeature.featPitch.EvaParams.TolCumKTeethPitchError = System.Convert.ToDouble (txtCYGPitchEvalTolCumKTeethPitchError.Text);
					// The K value comes from a numeric up-down, whose decimal Value is converted
					// to int.
					measFeature.featPitch.EvaParams.TolCumKValue = System.Convert.ToInt32 (numCYGPitchEvalKValue.Value);
					measFeature.featPitch.EvaParams.TolIndPitchError = System.Convert.ToDouble (txtCYGPitchEvalTolIndError.Text);
					measFeature.featPitch.EvaParams.TolAdjPitchError = System.Convert.ToDouble (txtCYGPitchEvalTolAdjError.Text);
					measFeature.featPitch.EvaParams.TolRunout = System.Convert.ToDouble (txtCYGPitchEvalTolRunout.Text);
					measFeature.featPitch.EvaParams.EvalThicknessSpaceWidth = chkCYGPitchEvalThickSpaceWidth.Checked;
					measFeature.featPitch.EvaParams.ThickNom = System.Convert.ToDouble (txtCYGPitchEvalThickNominal.Text);
					measFeature.featPitch.EvaParams.ThickMax = System.Convert.ToDouble (txtCYGPitchEvalThickMax.Text);
					measFeature.featPitch.EvaParams.ThickMin = System.Convert.ToDouble (txtCYGPitchEvalThickMin.Text);
					measFeature.featPitch.EvaParams.EvalDimensionOverBalls = chkCYGPitchEvalDimOverBalls.Checked;
					measFeature.featPitch.EvaParams.BallSize = System.Convert.ToDouble (txtCYGPitchEvalBallSize.Text);
					measFeature.featPitch.EvaParams.MaxOverBall = System.Convert.ToDouble (txtCYGPitchEvalMaxDimOverBall.Text);
					measFeature.featPitch.EvaParams.MinOverBall = System.Convert.ToDouble (txtCYGPitchEvalMinDimOverBall.Text);
					measFeature.featPitch.EvaParams.EvalSpanOverTeeth = chkCYGPitchEvalSpanOverTeeth.Checked;
                    measFeature.featPitch.EvaParams.SpanedTeethNumber = System.Convert.ToInt32(numCYGPitchEvalNumberSpanOverTeeth.Value);
					measFeature.featPitch.EvaParams.SpanMax = System.Convert.ToDouble (txtCYGPitchEvalMaxSpanOverTeeth.Text);
					measFeature.featPitch.EvaParams.SpanMin = System.Convert.ToDouble (txtCYGPitchEvalMinSpanOverTeeth.Text);
					measFeature.featPitch.ReportSetting.IsGridLineDrawn = chkPitchDrawGridLine.Checked;
				}

				if (tabCtrlParams.TabPages.IndexOf (tabPageProfile) != -1)
				{
					// SelectedIndex is stored as is, which is -1 when nothing is selected in the
					// combo box.
					measFeature.featProfile.SelectedTeethIndex = cboCYGProfileTeethNumber.SelectedIndex;
					// The teeth list is trimmed, lengthened and then sorted. Both the stored
					// string and the stored count come from the processed result, not the raw
					// text, so the count check further down sees the normalized list.
					string strTeethList = txtCYGProfileTeethList.Text.Trim ();
					
					strTeethList = LengthenTeethListString (strTeethList);
					
					strTeethList = SortTeethListString (strTeethList);
					
					measFeature.featProfile.TeethList = strTeethList;
					
					measFeature.featProfile.TeethNumber = CalcTeethListCount (strTeethList);

					measFeature.featProfile.StartDiameter = System.Convert.ToDouble (txtCYGProfileMeasStartDiam.Text);
					measFeature.featProfile.EndDiameter = System.Convert.ToDouble (txtCYGProfileMeasEndDiam.Text);
					measFeature.featProfile.ZCoordMeas = System.Convert.ToDouble (txtCYGProfileMeasZCoord.Text);
					// Only indices 0 to 2 are mapped to a flank. Any other index, such as -1,
					// leaves MeasFlank at its previous value.
					switch (cboCYGProfileFlanks.SelectedIndex)
					{
						case 0:
							measFeature.featProfile.MeasFlank = GearFlanks.Left;
							break;
							
						case 1:
							measFeature.featProfile.MeasFlank = GearFlanks.Right;
							break;
						
						case 2:
							measFeature.featProfile.MeasFlank = GearFlanks.Both;
							break;
					}
					measFeature.featProfile.EvaParams.StartEvalRange = System.Convert.ToDouble (txtCYGProfileEvalStartRange.Text);
					measFeature.featProfile.EvaParams.EndEvalRange = System.Convert.ToDouble (txtCYGProfileEvalEndRange.Text);
					measFeature.featProfile.EvaParams.TolTotalDev = System.Convert.ToDouble (txtCYGProfileEvalTolTotalDev.Text);
					measFeature.featProfile.EvaParams.TolAngleDev = System.Convert.ToDouble (txtCYGProfileEvalTolAngDev.Text);
					measFeature.featProfile.EvaParams.TolFormDev = System.Convert.ToDouble (txtCYGProfileEvalTolFormDev.Text);
					measFeature.featProfile.EvaParams.TolProfError = System.Convert.ToDouble(txtCYGProfileEvalTolProfError.Text);
					measFeature.featProfile.EvaParams.MagnRange = System.Convert.ToDouble (txtCYGProfileEvalMagnRange.Text);
					measFeature.featProfile.EvaParams.MagnDev = System.Convert.ToDouble (txtCYGProfileEvalMagnDev.Text);
					measFeature.featProfile.EvaParams.MaxCrown = System.Convert.ToDouble (txtCYGProfileEvalMaxCrown.Text);
					measFeature.featProfile.EvaParams.MinCrown = System.Convert.ToDouble (txtCYGProfileEvalMinCrown.Text);
					measFeature.featProfile.EvaParams.EvalCrown = chkCYGProfileEvalCrown.Checked;
					
					measFeature.featProfile.ReportSetting.IsGridLineDrawn = chkProfDrawGridLine.Checked;
					measFeature.featProfile.ReportSetting.IsKChartDrawn = chkProfileDrawKChart.Checked;
					// The form's K-chart setting object is assigned directly to the feature.
					measFeature.featProfile.KChartSetting = KChartSettingProfile;					
					measFeature.featProfile.MeasureNow = chkCYGProfileMeasureNow.Checked;
					// Requesting a profile measurement with an empty teeth list is rejected. The
					// fields already written above remain in this form's own objects, but nothing
					// has been passed to the main form yet.
					if (measFeature.featProfile.MeasureNow && measFeature.featProfile.TeethNumber == 0)
					{
						MessageBox.Show (stringResource.GetString ("NonZeroTeetnNumberProfile"), "PC-DMIS Gear");
						// The profile tab is selected by its position, index 2, rather than by the
						// page object.
						tabCtrlParams.SelectedIndex = 2;
						return false;
					}
				}
				
				// The helix tab follows the same steps as the profile tab: process the teeth list,
				// read the values, map the flank and check the teeth count.
				if (tabCtrlParams.TabPages.IndexOf (tabPageHelix) != -1)
				{
					measFeature.featHelix.SelectedTeethIndex = cboCYGHelixTeethNumber.SelectedIndex;
					string strTeethList = txtCYGHelixTeethList.Text.Trim ();
					
					strTeethList = LengthenTeethListString (strTeethList);
					
					strTeethList = SortTeethListString (strTeethList);
					
					measFeature.featHelix.TeethList = strTeethList;
					
					measFeature.featHelix.TeethNumber = CalcTeethListCount (strTeethList);
					
					measFeature.featHelix.StartZCoord = System.Convert.ToDouble (txtCYGHelixMeasStartZCoord.Text);
					measFeature.featHelix.EndZCoord = System.Convert.ToDouble (txtCYGHelixMeasEndZCoord.Text);
					measFeature.featHelix.MeasDiameter = System.Convert.ToDouble (txtCYGHelixMeasDiam.Text);
					// As with the profile, a flank index outside 0 to 2 leaves MeasFlank
					// unchanged.
					switch (cboCYGHelixFlanks.SelectedIndex)
					{
						case 0:
							measFeature.featHelix.MeasFlank = GearFlanks.Left;
							break;
							
						case 1:
							measFeature.featHelix.MeasFlank = GearFlanks.Right;
							break;
						
						case 2:
							measFeature.featHelix.MeasFlank = GearFlanks.Both;
							break;
					}
					
					measFeature.featHelix.EvaParams.StartEvalRange = System.Convert.ToDouble (txtCYGHelixEvalStartRange.Text);
					measFeature.featHelix.EvaParams.EndEvalRange = System.Convert.ToDouble (txtCYGHelixEvalEndRange.Text);
					measFeature.featHelix.EvaParams.TolTotalDev = System.Convert.ToDouble (txtCYGHelixEvalTolTotalDev.Text);
					measFeature.featHelix.EvaParams.TolAngleDev = System.Convert.ToDouble (txtCYGHelixEvalTolAngDev.Text);
					measFeature.featHelix.EvaParams.TolFormDev = System.Convert.ToDouble (txtCYGHelixEvalTolFormDev.Text);
					measFeature.featHelix.EvaParams.TolHelixError = System.Convert.ToDouble (txtCYGHelixEvalTolLeadError.Text);
					measFeature.featHelix.EvaParams.MagnRange = System.Convert.ToDouble (txtCYGHelixEvalMagnRange.Text);
					measFeature.featHelix.EvaParams.MagnDev = System.Convert.ToDouble (txtCYGHelixEvalMagnDev.Text);
					measFeature.featHelix.EvaParams.MaxCrown = System.Convert.ToDouble (txtCYGHelixEvalMaxCrown.Text);
					measFeature.featHelix.EvaParams.MinCrown = System.Convert.ToDouble (txtCYGHelixEvalMinCrown.Text);
					measFeature.featHelix.EvaParams.EvalCrown = chkCYGHelixEvalCrown.Checked;
					
					measFeature.featHelix.ReportSetting.IsGridLineDrawn = chkHelixDrawGridLine.Checked;
					measFeature.featHelix.ReportSetting.IsKChartDrawn = chkHelixDrawKChart.Checked;
					measFeature.featHelix.KChartSetting = KChartSettingLead;					
					measFeature.featHelix.MeasureNow = chkCYGHelixMeasureNow.Checked;
					if (measFeature.featHelix.MeasureNow && measFeature.featHelix.TeethNumber == 0)
					{
						MessageBox.Show (stringResource.GetString ("NonZeroTeetnNumberHelix"), "PC-DMIS Gear");
						// The helix tab is selected by its position, index 3.
						tabCtrlParams.SelectedIndex = 3;
						return false;
					}
				}

				// Tip and root each keep their own teeth list, count, diameter, Z coordinate and
				// tolerances. The two share one MeasureNow flag.
				if (tabCtrlParams.TabPages.IndexOf (tabPageTipRoot) != -1)
				{
					measFeature.featTipRoot.TipSelectedTeethIndex = cboCYGTipTeethNumber.SelectedIndex;
					string strTeethList = txtCYGTipTeethList.Text.Trim ();
					
					strTeethList = LengthenTeethListString (strTeethList);
					
					strTeethList = SortTeethListString (strTeethList);
					
					measFeature.featTipRoot.TipTeethList = strTeethList;

					measFeature.featTipRoot.TipTeethNumber = CalcTeethListCount (strTeethList);

					measFeature.featTipRoot.TipDiamCircle = System.Convert.ToDouble (txtCYGTipDiam.Text);
					measFeature.featTipRoot.TipMeasZCoord = System.Convert.ToDouble (txtCYGTipZCoord.Text);
					measFeature.featTipRoot.TipUpperTol = System.Convert.ToDouble (txtCYGTipUpperTol.Text);
					measFeature.featTipRoot.TipLowerTol = System.Convert.ToDouble (txtCYGTipLowerTol.Text);
					
					measFeature.featTipRoot.RootSelectedTeethIndex = cboCYGRootTeethNumber.SelectedIndex;
					strTeethList = txtCYGRootTeethList.Text.Trim ();
					
					strTeethList = LengthenTeethListString (txtCYGRootTeethList.Text);
					
					strTeethList = SortTeethListString (strTeethList);
					
					measFeature.featTipRoot.RootTeethList = strTeethList;

					measFeature.featTipRoot.RootTeethNumber = CalcTeethListCount (strTeethList);

					measFeature.featTipRoot.RootDiamCircle = System.Convert.ToDouble (txtCYGRootDiam.Text);
					measFeature.featTipRoot.RootMeasZCoord = System.Convert.ToDouble (txtCYGRootZCoord.Text);
					measFeature.featTipRoot.RootUpperTol = System.Convert.ToDouble (txtCYGRootUpperTol.Text);
					measFeature.featTipRoot.RootLowerTol = System.Convert.ToDouble (txtCYGRootLowerTol.Text);
	
					measFeature.featTipRoot.MeasureNow = chkCYGTipRootMeasureNow.Checked;
		
					// When both lists are empty, MeasureNow is forced off, so the check below is
					// skipped even if the checkbox was ticked.
					if (measFeature.featTipRoot.TipTeethNumber == 0
							&& measFeature.featTipRoot.RootTeethNumber == 0)
					{
						measFeature.featTipRoot.MeasureNow = false;
					}
					
					if (measFeature.featTipRoot.MeasureNow == true)
					{
						// Measuring requires at least 3 teeth in both lists. For example, tip 5
						// and root 2 is rejected, and so is tip 0 with root 4.
						if (measFeature.featTipRoot.TipTeethNumber < 3 || measFeature.featTipRoot.RootTeethNumber < 3)
						{
							MessageBox.Show (stringResource.GetString ("TipRootTeethNumGreaterZero"), "PC-DMIS Gear");
							// The tip/root tab is selected by its position, index 4.
							tabCtrlParams.SelectedIndex = 4;
							return false;
						}
					}
				}
				
				// The text header fields are copied into plotInfo without any conversion, so this
				// block cannot throw a format error.
				if (tabCtrlParams.TabPages.IndexOf (tabPageAnalysisSetup) != -1)
				{
						plotInfo.PartNumber = this.txtPartMachineNo.Text;
						plotInfo.ProgramNo = this.txtPartNumber.Text;
						plotInfo.Notation = this.txtNotation.Text;
						plotInfo.Inspector = this.txtInspector.Text;
						plotInfo.MachineID = this.txtMachineID.Text;
						plotInfo.SerialNumber = this.txtSerialNumber.Text;
						plotInfo.DrawingNo = this.txtDrawingNo.Text;
						plotInfo.DateTime = this.txtDateTime.Text;
				}

				// References to the measured point lists currently held by the main form are
				// captured before its features are replaced at the next step. They are then
				// written back onto the new features, so data already measured stays attached.
				// Capturing them after the assignment would pick up the lists from this form's
				// feature object instead.
				ArrayList alPitchLeft = formmain.mesCylGear.measFeatures.featPitch.LeftPoints;
				ArrayList alPitchRight = formmain.mesCylGear.measFeatures.featPitch.RightPoints;
				ArrayList alProfileMeasuredData = formmain.mesCylGear.measFeatures.featProfile.MeasuredData;
				ArrayList alHelixMeasuredData = formmain.mesCylGear.measFeatures.featHelix.MeasuredData;
				// The gear parameters, features and plot info are published to the main form only
				// after every tab has been read and checked.
				formmain.cylinderGear.BasicParams = basicCylParams;
				formmain.mesCylGear.measFeatures = measFeature;
				formmain.mesCylGear.measFeatures.featPitch.LeftPoints = alPitchLeft;
				formmain.mesCylGear.measFeatures.featPitch.RightPoints = alPitchRight;
				formmain.mesCylGear.measFeatures.featProfile.MeasuredData = alProfileMeasuredData;
				formmain.mesCylGear.measFeatures.featHelix.MeasuredData = alHelixMeasuredData;
				formmain.evaCylGear.plotInfo = plotInfo;
				// The unit label is refreshed only after a successful apply.
				UpdateMainStatusBar ();
			} catch (Exception exception) {
                // Any exception raised in the try block is shown with a Stop icon under the
                // localized "Error" title, and the method returns false. Assignments made before
                // the failing line stay in this form's objects.
                MessageBox.Show(exception.Message, stringResource.GetString("Error"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return false;
            }

			return true;
		}

		/// <summary>
		/// Sets the main form's unit status label to the localized "MM" or "INCH" text, depending
		/// on the mm radio button.
		/// </summary>
		private void UpdateMainStatusBar ()
		{
			FormMain formmain = (FormMain)(MdiParent);
			
			ResourceManager stringResource = new ResourceManager ("Gear.strings", Assembly.GetExecutingAssembly ());
			
			if (rdoMM.Checked) {
				formmain.tssUnits.Text = stringResource.GetString ("MM");
			} else {
				formmain.tssUnits.Text = stringResource.GetString ("INCH");
			}
		}

		/// <summary>
		/// Recomputes whether OK and Apply may be pressed. Each text box's Tag must hold a boxed
		/// bool validity flag, because the casts throw if a Tag is null or not a bool.
		/// </summary>
		private void ValidateAll ()
		{
			FormMain formmain = (FormMain)(MdiParent);
			
			bool flag = true;

			// The basic gear fields are always required, whichever measurements are enabled.
			btnOK.Enabled = (bool)txtCYGNormModule.Tag && 
					(bool)txtCYGTeethNumber.Tag && 
					(bool)txtCYGPressAngle.Tag && 
					(bool)txtCYGAddenModifier.Tag && 
					(bool)txtCYGFaceWidth.Tag &&
					(bool)txtGrade.Tag  &&
					(bool)txtHelixAngle.Tag;
			// The partial teeth range is required only for a segment gear.
			if (!rdoCompleteGearYes.Checked)
			{
				flag = (bool)(txtPartialTeethRange.Tag);
				btnOK.Enabled &= flag;
			}

			// Each measurement group is ANDed in only while its Measure Now box is checked, so a
			// disabled group never blocks OK. The K-teeth tolerance box and the span-over-teeth
			// boxes are not part of the pitch check.
			if (chkCYGPitchMeasureNow.Checked)
			{
				flag = (bool)txtCYGPitchMeasDiam.Tag && 
					(bool)txtCYGPitchMeasZCoord.Tag && 
					(bool)txtCYGPlotMagnPitchErr.Tag &&
					(bool)txtCYGPlotMagnRunoutErr.Tag &&
					(bool)txtCYGPitchEvalTolCumError.Tag && 
					(bool)txtCYGPitchEvalTolIndError.Tag &&  
					(bool)txtCYGPitchEvalTolAdjError.Tag &&  
					(bool)txtCYGPitchEvalTolRunout.Tag && 
					(bool)txtCYGPitchEvalBallSize.Tag &&  
					(bool)txtCYGPitchEvalMinDimOverBall.Tag &&  
					(bool)txtCYGPitchEvalMaxDimOverBall.Tag &&  
					(bool)txtCYGPitchEvalThickNominal.Tag &&  
					(bool)txtCYGPitchEvalThickMin.Tag &&  
					(bool)txtCYGPitchEvalThickMax.Tag;
					
				btnOK.Enabled &= flag;
			}
			if (chkCYGProfileMeasureNow.Checked)
			{
				flag = (bool)txtCYGProfileMeasStartDiam.Tag && 
					(bool)txtCYGProfileMeasEndDiam.Tag && 
					(bool)txtCYGProfileMeasZCoord.Tag && 
					(bool)txtCYGProfileEvalStartRange.Tag && 
					(bool)txtCYGProfileEvalEndRange.Tag && 
					(bool)txtCYGProfileEvalMagnDev.Tag && 
					(bool)txtCYGProfileEvalMagnRange.Tag && 
					(bool)txtCYGProfileEvalTolAngDev.Tag && 
					(bool)txtCYGProfileEvalTolTotalDev.Tag && 
					(bool)txtCYGProfileEvalTolFormDev.Tag && 
                    (bool)txtCYGProfileEvalTolProfError.Tag;
				// The crown limits are required only when crown evaluation is on.
				if (chkCYGProfileEvalCrown.Checked)
				{
					flag &= (bool)(txtCYGProfileEvalMaxCrown.Tag);
					flag &= (bool)(txtCYGProfileEvalMinCrown.Tag);
				}
				btnOK.Enabled &= flag;
			}

			if (chkCYGHelixMeasureNow.Checked)
			{
				flag = (bool)txtCYGHelixMeasDiam.Tag && 
					(bool)txtCYGHelixMeasStartZCoord.Tag && 
					(bool)txtCYGHelixMeasEndZCoord.Tag && 
					(bool)txtCYGHelixEvalStartRange.Tag && 
					(bool)txtCYGHelixEvalEndRange.Tag && 
					(bool)txtCYGHelixEvalMagnDev.Tag && 
					(bool)txtCYGHelixEvalMagnRange.Tag && 
					(bool)txtCYGHelixEvalTolAngDev.Tag && 
					(bool)txtCYGHelixEvalTolTotalDev.Tag && 
					(bool)txtCYGHelixEvalTolFormDev.Tag && 
					(bool)txtCYGHelixEvalTolLeadError.Tag;
				// As with the profile, the helix crown limits count only while helix crown
				// evaluation is checked.
				if (chkCYGHelixEvalCrown.Checked)
				{
					flag &= (bool)txtCYGHelixEvalMinCrown.Tag;
					flag &= (bool)txtCYGHelixEvalMaxCrown.Tag;
				}
				btnOK.Enabled &= flag;
			}

			// The tip and root fields are validated together under their single shared Measure Now
			// box.
			if (chkCYGTipRootMeasureNow.Checked)
			{
				flag = (bool)txtCYGTipDiam.Tag && 
					(bool)txtCYGTipZCoord.Tag && 
					(bool)txtCYGTipUpperTol.Tag && 
					(bool)txtCYGTipLowerTol.Tag && 
					(bool)txtCYGRootDiam.Tag && 
					(bool)txtCYGRootZCoord.Tag && 
					(bool)txtCYGRootUpperTol.Tag && 
					(bool)txtCYGRootLowerTol.Tag;

				btnOK.Enabled &= flag;
			}

			// Apply is always enabled exactly when OK is.
			btnApply.Enabled = btnOK.Enabled;
		}
	
		/// <summary>
		/// These are the conversion factors between radians and degrees.
		/// </summary>
		private static double RAD2DEG = 180.0 / Math.PI;
		private static double DEG2RAD = Math.PI / 180.0;
		private static int MAX_TEETHNUMBER = 16;

	}
}
