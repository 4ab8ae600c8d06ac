/*
 * Lets the user edit a cylindrical gear definition in an MDI child window and move that definition
 * to and from a .def file. The constructor attaches the form to the main window and takes its own
 * copy of the main gear's basic parameters; the Load handler then refreshes the form once through
 * UpdateSign. Import reads an INI-style file section by section (Parameters, Pitch/Runout,
 * Profile, Helix/Lead, Tip/Root Circle, Plot Information) straight into the controls, and export
 * writes the same keys back from the controls. The default-value buttons send each evaluation tab
 * to its own Calc routine. Closing the form passes its window state back to the main form and
 * clears the main form's references to it.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using RalraNor.Gear.CylinderGear.Lib;
using RalraNor.Gear.SpiralBevelGear.Lib;

namespace RalraNor.Gear
{
		public partial class FormCYGDefine : System.Windows.Forms.Form
		{
			/// <summary>
			/// On an explicit dispose, the designer's components container is released before the
			/// base form cleans up its own handles. When called from a finalizer (disposing false),
			/// managed components are not touched.
			/// </summary>
			protected override void Dispose( bool disposing )
			{
				if( disposing )
				{
					if (components != null) 
					{
						components.Dispose();
					}
				}
				base.Dispose( disposing );
			}
			/// <summary>
			/// The new instance here is replaced in the constructor by the object returned from the
			/// main gear's BasicParams.Clone(), so this initializer's value never survives
			/// construction.
			/// </summary>
			public CYGBasicParam basicCylParams = new CYGBasicParam();
			/// <summary>
			/// Created with the form, so it is non-null until something reassigns it.
			/// </summary>
			public CYGMeasFeature measFeature = new CYGMeasFeature();
			public PlotInformation plotInfo = new PlotInformation();

			/// <summary>
			/// Thin wrapper over isDirty. The import handler assigns the field directly, so any
			/// logic added to this setter would not run on import.
			/// </summary>
			public bool IsDirty
			{
				get
				{
					return this.isDirty;
				}
				set
				{
					this.isDirty = value;
				}
			}

			
			/// <summary>
			/// Both flags start true, so the standard K chart is assumed until other code changes
			/// them. The two ArrayLists start empty and are untyped, so any reader must cast their
			/// elements.
			/// </summary>
			public bool isProfileStandardKChart = true;
			public bool isHelixStandardKChart = true;
			public ArrayList arrayProfileModKChart = new ArrayList();
			public ArrayList arrayHelixModKChart = new ArrayList();
			
			
			/// <summary>
			/// InitializeComponent must run first so the controls exist before anything touches
			/// them. Setting MdiParent makes this a child window of main, and parentForm keeps a
			/// typed reference to the same object. If main.cylinderGear or its BasicParams is null,
			/// the Clone call throws and the form is never built.
			/// </summary>
			public FormCYGDefine(FormMain main)
			{
				InitializeComponent();
				this.MdiParent = main;
				this.parentForm = main;

				this.basicCylParams = (CYGBasicParam)main.cylinderGear.BasicParams.Clone();

			}

			/// <summary>
			/// Runs once, when the form first loads and before it is shown. By then the constructor
			/// has already built the controls and copied the basic parameters, so UpdateSign works
			/// on the cloned values.
			/// </summary>
			private void FormCYGParamsDef_Load(object sender, System.EventArgs e)
			{
				FormMain main = (FormMain)this.MdiParent;

				UpdateSign();

			}

			/// <summary>
			/// The cast needs MdiParent to still be the FormMain given in the constructor. After
			/// recording the window state, the handler tells the parent that no define window is
			/// open, drops the parent's reference to this form, and resets the toolbar check state.
			/// </summary>
			private void FormCYGParamsDef_FormClosed(object sender, FormClosedEventArgs e)
			{
				FormMain parent = (FormMain)this.MdiParent;
				Form next = null;

				// Maximized sets the parent's flag to true and Normal sets it to false. A
				// minimized form matches neither branch, so the flag keeps whatever value it
				// already had.
				if (this.WindowState == FormWindowState.Maximized)
					parent.isSubWindowMaximized = true;
				else if (this.WindowState == FormWindowState.Normal)
					parent.isSubWindowMaximized = false;

				if (next != null)
					next.Show();

				// These three steps run whatever the window state was, so the parent is always
				// left with no define window recorded after a close.
				parent.isDefineWindowOpened = false;
				parent.frmCYGDefine = null;
				parent.ResetToolbarCheckedState();
			}

			/// <summary>
			/// Cancelling the dialog leaves every control as it was. Text values go into text boxes
			/// as read, with no validation at this point. Radio-button switches compare exact
			/// uppercase strings; an empty or unknown value matches no case and leaves the current
			/// selection alone. Boolean keys are lowercased and compared with "true", so the
			/// "True"/"False" text written by export reads back correctly.
			/// </summary>
			private void btnImportGearDefFile_Click(object sender, System.EventArgs e)
			{
				OpenFileDialog dlg = new OpenFileDialog();
				dlg.Filter = "Gear Definition files (*.def)|*.def";
				if(dlg.ShowDialog() == DialogResult.OK)
				{
					string fileName = dlg.FileName;
					IniFile iniFile = new IniFile(fileName);

					//Gear Parameters
					this.txtCYGTeethNumber.Text = iniFile.IniReadValue("Parameters", "TeethNumber");
					// Like every text field in this handler, this one takes the raw string. A
					// missing or malformed number only shows up later, when other code parses the
					// box.
					this.txtCYGNormModule.Text = iniFile.IniReadValue("Parameters", "NormModule");
					this.txtCYGFaceWidth.Text = iniFile.IniReadValue("Parameters", "FaceWidth");
					this.txtCYGAddenModifier.Text = iniFile.IniReadValue("Parameters", "AddendumModifier");
					this.txtCYGPressAngle.Text = iniFile.IniReadValue("Parameters", "PressAngle");
					// Unlike the boolean keys, these switch values are case-sensitive: "mm" would
					// match neither case, and the previous unit choice would stay checked.
					switch(iniFile.IniReadValue("Parameters", "Unit"))
					{
						case "MM":
							this.rdoMM.Checked = true;
							break;
						case "INCH":
							this.rdoInch.Checked = true;
							break;
					}
					switch(iniFile.IniReadValue("Parameters", "GearType"))
					{
						case "EXT":
							this.rdoExtGear.Checked = true;
							break;
						case "INT":
							this.rdoIntGear.Checked = true;
							break;
					}
					switch(iniFile.IniReadValue("Parameters", "HelicalDirection"))
					{
						case "SPUR":
							this.rdoSpur.Checked = true;
							break;
						case "LEFT":
							this.rdoLeftHelix.Checked = true;
							break;
						case "RIGHT":
							this.rdoRightHelix.Checked = true;
							break;
					}
					this.txtHelixAngle.Text = iniFile.IniReadValue("Parameters", "HelixAngle");
					switch(iniFile.IniReadValue("Parameters", "Standard"))
					{
						case "DIN":
							this.rdoDIN.Checked = true;
							break;
						case "AGMA":
							this.rdoAGMA.Checked = true;
							break;
						case "ISO":
							this.rdoISO.Checked = true;
							break;
						case "JIS":
							this.rdoJIS.Checked = true;
							break;
					}
					this.txtGrade.Text = iniFile.IniReadValue("Parameters", "Grade");
					// Any text other than "true" (ignoring case), including an empty value,
					// selects the "No" button. A file without this key therefore marks the gear as
					// incomplete.
					if (iniFile.IniReadValue("Parameters", "IsCompleteGear").ToLower() == "true")
						this.rdoCompleteGearYes.Checked = true;
					else
						this.rdoCompleteGearNo.Checked = true;
					// The partial teeth range is copied as text. Export appends "\r\n" to this
					// key's value, so what comes back depends on how IniFile stores and reads that
					// line break.
					this.txtPartialTeethRange.Text = iniFile.IniReadValue("Parameters", "TeethRangeForIncompleteGear");
					
					//Pitch
					this.txtCYGPitchMeasDiam.Text = iniFile.IniReadValue("Pitch/Runout", "MeasDiameter");
					// Each Pitch/Runout key feeds exactly one control, and export writes the same
					// keys from the same controls, so the two handlers must be changed together.
					this.txtCYGPitchMeasZCoord.Text = iniFile.IniReadValue("Pitch/Runout", "MeasZCoord");
					this.chkCYGPitchMeasureNow.Checked = (iniFile.IniReadValue("Pitch/Runout", "MeasureNow").ToLower() == "true");
					this.txtCYGPlotMagnPitchErr.Text = iniFile.IniReadValue("Pitch/Runout", "PlotMagnificationForPitch");
					this.txtCYGPlotMagnRunoutErr.Text = iniFile.IniReadValue("Pitch/Runout", "PlotMagnificationForRunout");
					this.txtCYGPitchEvalTolCumError.Text = iniFile.IniReadValue("Pitch/Runout", "TolerCumulativePitchError");
					this.txtCYGPitchEvalTolCumKTeethPitchError.Text = iniFile.IniReadValue("Pitch/Runout", "TolerCumulativeKTeethPitchError");
					this.txtCYGPitchEvalTolIndError.Text = iniFile.IniReadValue("Pitch/Runout", "TolerIndividualPitchError");
					this.txtCYGPitchEvalTolAdjError.Text = iniFile.IniReadValue("Pitch/Runout", "TolerAdjacentPitchError");
					this.txtCYGPitchEvalTolRunout.Text = iniFile.IniReadValue("Pitch/Runout", "TolerRunout");
					// Convert.ToDecimal parses with the current culture and throws on text that is
					// not a number. Setting NumericUpDown.Value throws if the number lies outside
					// the control's Minimum..Maximum. Either failure stops the import partway,
					// with earlier controls already changed.
					this.numCYGPitchEvalKValue.Value = Convert.ToDecimal(iniFile.IniReadValue("Pitch/Runout", "KTeethNumber"));
					this.chkCYGPitchEvalDimOverBalls.Checked = (iniFile.IniReadValue("Pitch/Runout", "EvalDimensionOverBalls").ToLower() == "true");
					this.txtCYGPitchEvalBallSize.Text = iniFile.IniReadValue("Pitch/Runout", "BallSize");
					this.txtCYGPitchEvalMaxDimOverBall.Text = iniFile.IniReadValue("Pitch/Runout", "MaxBallSize");
					this.txtCYGPitchEvalMinDimOverBall.Text = iniFile.IniReadValue("Pitch/Runout", "MinBallSize");
					this.chkCYGPitchEvalThickSpaceWidth.Checked = (iniFile.IniReadValue("Pitch/Runout", "EvalThickSpaceWidth").ToLower() == "true");
					this.txtCYGPitchEvalThickNominal.Text = iniFile.IniReadValue("Pitch/Runout", "NominalThickness");
					this.txtCYGPitchEvalThickMax.Text = iniFile.IniReadValue("Pitch/Runout", "MaxThickness");
					this.txtCYGPitchEvalThickMin.Text = iniFile.IniReadValue("Pitch/Runout", "MinThickness");
					this.chkCYGPitchEvalSpanOverTeeth.Checked = (iniFile.IniReadValue("Pitch/Runout", "EvalSpanOverTeeth").ToLower() == "true");
					// Same conversion rules as KTeethNumber: a non-numeric value or one outside
					// the up-down's range throws here.
					this.numCYGPitchEvalNumberSpanOverTeeth.Value = Convert.ToDecimal(iniFile.IniReadValue("Pitch/Runout", "SpanOverTeethNumber"));
					this.txtCYGPitchEvalMaxSpanOverTeeth.Text = iniFile.IniReadValue("Pitch/Runout", "MaxSpanOverTeethNumber");
					this.txtCYGPitchEvalMinSpanOverTeeth.Text = iniFile.IniReadValue("Pitch/Runout", "MinSpanOverTeethNumber");
					this.chkPitchDrawGridLine.Checked = (iniFile.IniReadValue("Pitch/Runout", "DrawGridLine").ToLower() == "true");
					
					//Profile
					if (iniFile.IniReadValue("Profile", "SelectedTeethIndex") != string.Empty)
						this.cboCYGProfileTeethNumber.SelectedIndex = Convert.ToInt32(iniFile.IniReadValue("Profile", "SelectedTeethIndex"));
					// The selected-teeth index just above is applied only when its text is
					// non-empty; otherwise the combo box keeps its current selection.
					this.txtCYGProfileMeasStartDiam.Text = iniFile.IniReadValue("Profile", "MeasStartRange");
					this.txtCYGProfileMeasEndDiam.Text = iniFile.IniReadValue("Profile", "MeasEndRange");
					this.txtCYGProfileMeasZCoord.Text = iniFile.IniReadValue("Profile", "MeasZCoord");
					// Unlike the teeth index, an empty flank value does not keep the old
					// selection: it resets the combo box to its first item. For example, a file
					// without MeasFlank always selects flank index 0.
					if(iniFile.IniReadValue("Profile", "MeasFlank") != "")
						this.cboCYGProfileFlanks.SelectedIndex = Convert.ToInt32(iniFile.IniReadValue("Profile", "MeasFlank"));
					else
						this.cboCYGProfileFlanks.SelectedIndex = 0;
					// Checkbox keys follow the same rule as IsCompleteGear: only "true" in any
					// case checks the box.
					this.chkCYGProfileMeasureNow.Checked = (iniFile.IniReadValue("Profile", "MeasureNow").ToLower() == "true");
					this.txtCYGProfileEvalStartRange.Text = iniFile.IniReadValue("Profile", "EvalStartRange");
					this.txtCYGProfileEvalEndRange.Text = iniFile.IniReadValue("Profile", "EvalEndRange");
					this.txtCYGProfileEvalMagnDev.Text = iniFile.IniReadValue("Profile", "PlotMagnificationForDeviation");
					this.txtCYGProfileEvalMagnRange.Text = iniFile.IniReadValue("Profile", "PlotMagnificationForRange");
					this.txtCYGProfileEvalTolAngDev.Text = iniFile.IniReadValue("Profile", "TolerAngleError");
					this.txtCYGProfileEvalTolFormDev.Text = iniFile.IniReadValue("Profile", "TolerFormError");
					this.txtCYGProfileEvalTolTotalDev.Text = iniFile.IniReadValue("Profile", "TolerTotalError");
					this.txtCYGProfileEvalTolProfError.Text = iniFile.IniReadValue("Profile", "TolerProfileError");
					this.chkCYGProfileEvalCrown.Checked = (iniFile.IniReadValue("Profile", "EvalCrowning").ToLower() == "true");
					this.txtCYGProfileEvalMaxCrown.Text = iniFile.IniReadValue("Profile", "MaxCrowning");
					this.txtCYGProfileEvalMinCrown.Text = iniFile.IniReadValue("Profile", "MinCrowning");
					// The K-chart checkbox is restored from the file, but the
					// isProfileStandardKChart flag and the K-chart lists are not read here.
					this.chkProfileDrawKChart.Checked = (iniFile.IniReadValue("Profile", "DrawKChart").ToLower() == "true");
					this.chkProfDrawGridLine.Checked = (iniFile.IniReadValue("Profile", "DrawGridLine").ToLower() == "true");

					//Helix
					if (iniFile.IniReadValue("Helix/Lead", "SelectedTeethIndex") != string.Empty)
						this.cboCYGHelixTeethNumber.SelectedIndex = Convert.ToInt32(iniFile.IniReadValue("Helix/Lead", "SelectedTeethIndex"));
					// The Helix/Lead block mirrors the Profile block key for key, except that it
					// uses a diameter instead of a Z coordinate and a lead tolerance instead of a
					// profile tolerance.
					this.txtCYGHelixMeasStartZCoord.Text = iniFile.IniReadValue("Helix/Lead", "MeasStartRange");
					this.txtCYGHelixMeasEndZCoord.Text = iniFile.IniReadValue("Helix/Lead", "MeasEndRange");
					this.txtCYGHelixMeasDiam.Text = iniFile.IniReadValue("Helix/Lead", "MeasDiameter");
					// As in the profile section, a missing flank falls back to index 0.
					if(iniFile.IniReadValue("Helix/Lead", "MeasFlank") != "")
						this.cboCYGHelixFlanks.SelectedIndex = Convert.ToInt32(iniFile.IniReadValue("Helix/Lead", "MeasFlank"));
					else
						this.cboCYGHelixFlanks.SelectedIndex = 0;
					this.chkCYGHelixMeasureNow.Checked = (iniFile.IniReadValue("Helix/Lead", "MeasureNow").ToLower() == "true");
					this.txtCYGHelixEvalStartRange.Text = iniFile.IniReadValue("Helix/Lead", "EvalStartRange");
					this.txtCYGHelixEvalEndRange.Text = iniFile.IniReadValue("Helix/Lead", "EvalEndRange");
					this.txtCYGHelixEvalMagnDev.Text = iniFile.IniReadValue("Helix/Lead", "PlotMagnificationForDeviation");
					this.txtCYGHelixEvalMagnRange.Text = iniFile.IniReadValue("Helix/Lead", "PlotMagnificationForRange");
					this.txtCYGHelixEvalTolAngDev.Text = iniFile.IniReadValue("Helix/Lead", "TolerAngleError");
					this.txtCYGHelixEvalTolFormDev.Text = iniFile.IniReadValue("Helix/Lead", "TolerFormError");
					this.txtCYGHelixEvalTolTotalDev.Text = iniFile.IniReadValue("Helix/Lead", "TolerTotalError");
					this.txtCYGHelixEvalTolLeadError.Text = iniFile.IniReadValue("Helix/Lead", "TolerHelixLeadError");
					this.chkCYGHelixEvalCrown.Checked = (iniFile.IniReadValue("Helix/Lead", "EvalCrowning").ToLower() == "true");
					this.txtCYGHelixEvalMaxCrown.Text = iniFile.IniReadValue("Helix/Lead", "MaxCrowning");
					this.txtCYGHelixEvalMinCrown.Text = iniFile.IniReadValue("Helix/Lead", "MinCrowning");
					this.chkHelixDrawKChart.Checked = (iniFile.IniReadValue("Helix/Lead", "DrawKChart").ToLower() == "true");
					this.chkHelixDrawGridLine.Checked = (iniFile.IniReadValue("Helix/Lead", "DrawGridLine").ToLower() == "true");


					//Tip/Root Circle
					this.chkCYGTipRootMeasureNow.Checked = (iniFile.IniReadValue("Tip/Root Circle", "MeasureNow").ToLower() == "true");
					// A non-empty index is converted with Convert.ToInt32 and assigned to
					// SelectedIndex. Export writes -1 when nothing is selected, and assigning -1
					// clears the selection. A value at or beyond the item count makes
					// ComboBox.SelectedIndex throw ArgumentOutOfRangeException.
					if (iniFile.IniReadValue("Tip/Root Circle", "TipSelectedTeethIndex") != string.Empty)
						this.cboCYGTipTeethNumber.SelectedIndex = Convert.ToInt32(iniFile.IniReadValue("Tip/Root Circle", "TipSelectedTeethIndex"));
					this.txtCYGTipDiam.Text = iniFile.IniReadValue("Tip/Root Circle", "NominalTipCircleDiameter");
					this.txtCYGTipUpperTol.Text = iniFile.IniReadValue("Tip/Root Circle", "UpperTolerTipCircle");
					this.txtCYGTipLowerTol.Text = iniFile.IniReadValue("Tip/Root Circle", "LowerTolerTipCircle");
					this.txtCYGTipZCoord.Text = iniFile.IniReadValue("Tip/Root Circle", "MeasTipCircleZCoord");
					// The root index follows the same rule as the tip index, and the two combo
					// boxes are independent.
					if (iniFile.IniReadValue("Tip/Root Circle", "RootSelectedTeethIndex") != string.Empty)
						this.cboCYGRootTeethNumber.SelectedIndex = Convert.ToInt32(iniFile.IniReadValue("Tip/Root Circle", "RootSelectedTeethIndex"));
					this.txtCYGRootDiam.Text = iniFile.IniReadValue("Tip/Root Circle", "NominalRootCircleDiameter");
					this.txtCYGRootUpperTol.Text = iniFile.IniReadValue("Tip/Root Circle", "UpperTolerRootCircle");
					this.txtCYGRootLowerTol.Text = iniFile.IniReadValue("Tip/Root Circle", "LowerTolerRootCircle");
					this.txtCYGRootZCoord.Text = iniFile.IniReadValue("Tip/Root Circle", "MeasRootCircleZCoord");

					//Plot info.
					this.txtPartNumber.Text = iniFile.IniReadValue("Plot Information", "ProgramNo");
					// Plot information is plain text. The ProgramNo key goes into txtPartNumber
					// here, and export writes ProgramNo from that same box, so the pairing is
					// consistent both ways.
					this.txtSerialNumber.Text = iniFile.IniReadValue("Plot Information", "SerialNumber");
					this.txtInspector.Text = iniFile.IniReadValue("Plot Information", "Inspector");
					this.txtMachineID.Text = iniFile.IniReadValue("Plot Information", "MachineID");
					this.txtDrawingNo.Text = iniFile.IniReadValue("Plot Information", "DrawingNo");
					this.txtPartMachineNo.Text = iniFile.IniReadValue("Plot Information", "PartMachineNo");
					this.txtNotation.Text = iniFile.IniReadValue("Plot Information", "Notation");
				

					// The form is marked dirty only after every read has succeeded. If a
					// conversion above throws, the controls changed before it keep their new
					// values while isDirty stays as it was.
					isDirty = true;
				}

			}

			/// <summary>
			/// Cancelling the dialog writes nothing. Each control is written under the same section
			/// and key the importer reads. Booleans are written with bool.ToString
			/// ("True"/"False"), which the importer accepts because it lowercases before comparing.
			/// The string passed for the last key of each section ends with "\r\n".
			/// </summary>
			private void btnExport_Click(object sender, System.EventArgs e)
			{
				SaveFileDialog dlg = new SaveFileDialog();
				dlg.Filter = "Gear Definition files (*.def)|*.def";
				if(dlg.ShowDialog() == DialogResult.OK)
				{
					string fileName = dlg.FileName;
					IniFile iniFile = new IniFile(fileName);
					//write to the def file
					//Gear Parameters
					if (this.rdoExtGear.Checked == true)
						iniFile.IniWriteValue("Parameters", "GearType", "EXT");
					else
						iniFile.IniWriteValue("Parameters", "GearType", "INT");

					// Numeric parameters are written as the text in their boxes, so an unparsed or
					// empty box is saved exactly as typed.
					iniFile.IniWriteValue("Parameters", "TeethNumber", this.txtCYGTeethNumber.Text);
					iniFile.IniWriteValue("Parameters", "NormModule", this.txtCYGNormModule.Text);		
					iniFile.IniWriteValue("Parameters", "PressAngle", this.txtCYGPressAngle.Text);		
					iniFile.IniWriteValue("Parameters", "AddendumModifier", this.txtCYGAddenModifier.Text);
					iniFile.IniWriteValue("Parameters", "FaceWidth", this.txtCYGFaceWidth.Text);

					// If none of the three helix buttons is checked, this handler writes no
					// HelicalDirection value. The importer then finds no matching case and keeps
					// its current radio selection.
					if (this.rdoSpur.Checked == true)
						iniFile.IniWriteValue("Parameters", "HelicalDirection", "SPUR");
					else if (this.rdoLeftHelix.Checked == true)
						iniFile.IniWriteValue("Parameters", "HelicalDirection", "LEFT");
					else if (this.rdoRightHelix.Checked == true)					
						iniFile.IniWriteValue("Parameters", "HelicalDirection", "RIGHT");
					
					// The helix angle is written even for a spur gear, so the saved angle text
					// round-trips whatever the direction.
					iniFile.IniWriteValue("Parameters", "HelixAngle", this.txtHelixAngle.Text);
					// This is also a two-way choice: anything other than mm is saved as "INCH".
					if (this.rdoMM.Checked == true)
						iniFile.IniWriteValue("Parameters", "Unit", "MM");
					else
						iniFile.IniWriteValue("Parameters", "Unit", "INCH");

					// As with the helix direction, no Standard value is written when none of the
					// four standard buttons is checked.
					if (this.rdoDIN.Checked == true)
						iniFile.IniWriteValue("Parameters", "Standard", "DIN");
					else if (this.rdoAGMA.Checked == true)
						iniFile.IniWriteValue("Parameters", "Standard", "AGMA");
					else if (this.rdoISO.Checked == true)					
						iniFile.IniWriteValue("Parameters", "Standard", "ISO");
					else if (this.rdoJIS.Checked == true)					
						iniFile.IniWriteValue("Parameters", "Standard", "JIS");
					iniFile.IniWriteValue("Parameters", "Grade", this.txtGrade.Text);
					
					// This is saved as "True" or "False", and the importer maps "true" in any case
					// to the Yes button and everything else to No.
					iniFile.IniWriteValue("Parameters", "IsCompleteGear", this.rdoCompleteGearYes.Checked.ToString());
					iniFile.IniWriteValue("Parameters", "TeethRangeForIncompleteGear", this.txtPartialTeethRange.Text + "\r\n");

					//pitch/runout
					iniFile.IniWriteValue("Pitch/Runout", "MeasDiameter", this.txtCYGPitchMeasDiam.Text);
					iniFile.IniWriteValue("Pitch/Runout", "MeasZCoord", this.txtCYGPitchMeasZCoord.Text);
					iniFile.IniWriteValue("Pitch/Runout", "MeasureNow", this.chkCYGPitchMeasureNow.Checked.ToString());
					iniFile.IniWriteValue("Pitch/Runout", "PlotMagnificationForPitch", this.txtCYGPlotMagnPitchErr.Text);
					iniFile.IniWriteValue("Pitch/Runout", "PlotMagnificationForRunout", this.txtCYGPlotMagnRunoutErr.Text);
					iniFile.IniWriteValue("Pitch/Runout", "TolerCumulativePitchError", this.txtCYGPitchEvalTolCumError.Text);
					iniFile.IniWriteValue("Pitch/Runout", "TolerCumulativeKTeethPitchError", this.txtCYGPitchEvalTolCumKTeethPitchError.Text);
					iniFile.IniWriteValue("Pitch/Runout", "TolerIndividualPitchError", this.txtCYGPitchEvalTolIndError.Text);
					iniFile.IniWriteValue("Pitch/Runout", "TolerAdjacentPitchError", this.txtCYGPitchEvalTolAdjError.Text);
					iniFile.IniWriteValue("Pitch/Runout", "TolerRunout", this.txtCYGPitchEvalTolRunout.Text);
					// Decimal.ToString uses the current culture, as does Convert.ToDecimal on
					// import. A value like 3 is written as "3" and reads back unchanged when both
					// run under the same culture.
					iniFile.IniWriteValue("Pitch/Runout", "KTeethNumber", this.numCYGPitchEvalKValue.Value.ToString());
					iniFile.IniWriteValue("Pitch/Runout", "EvalDimensionOverBalls", this.chkCYGPitchEvalDimOverBalls.Checked.ToString());
					iniFile.IniWriteValue("Pitch/Runout", "BallSize", this.txtCYGPitchEvalBallSize.Text);
					iniFile.IniWriteValue("Pitch/Runout", "MaxBallSize", this.txtCYGPitchEvalMaxDimOverBall.Text);
					iniFile.IniWriteValue("Pitch/Runout", "MinBallSize", this.txtCYGPitchEvalMinDimOverBall.Text);
					iniFile.IniWriteValue("Pitch/Runout", "EvalThickSpaceWidth", this.chkCYGPitchEvalThickSpaceWidth.Checked.ToString());
					iniFile.IniWriteValue("Pitch/Runout", "NominalThickness", this.txtCYGPitchEvalThickNominal.Text);
					iniFile.IniWriteValue("Pitch/Runout", "MaxThickness", this.txtCYGPitchEvalThickMax.Text);
					iniFile.IniWriteValue("Pitch/Runout", "MinThickness", this.txtCYGPitchEvalThickMin.Text);
					iniFile.IniWriteValue("Pitch/Runout", "EvalSpanOverTeeth", this.chkCYGPitchEvalSpanOverTeeth.Checked.ToString());
					iniFile.IniWriteValue("Pitch/Runout", "SpanOverTeethNumber", this.numCYGPitchEvalNumberSpanOverTeeth.Value.ToString());
					iniFile.IniWriteValue("Pitch/Runout", "MaxSpanOverTeethNumber", this.txtCYGPitchEvalMaxSpanOverTeeth.Text);
					iniFile.IniWriteValue("Pitch/Runout", "MinSpanOverTeethNumber", this.txtCYGPitchEvalMinSpanOverTeeth.Text);
					// The "\r\n" is part of the value passed for DrawGridLine; the importer still
					// reads it with ToLower() == "true".
					iniFile.IniWriteValue("Pitch/Runout", "DrawGridLine", this.chkPitchDrawGridLine.Checked.ToString() + "\r\n");

					//Profile
					iniFile.IniWriteValue("Profile", "SelectedTeethIndex", this.cboCYGProfileTeethNumber.SelectedIndex.ToString());
					iniFile.IniWriteValue("Profile", "MeasStartRange", this.txtCYGProfileMeasStartDiam.Text);
					iniFile.IniWriteValue("Profile", "MeasEndRange", this.txtCYGProfileMeasEndDiam.Text);
					iniFile.IniWriteValue("Profile", "MeasZCoord", this.txtCYGProfileMeasZCoord.Text);
					// The flank is stored as a list index, not as item text. Reordering the combo
					// box items would change what an existing file selects.
					iniFile.IniWriteValue("Profile", "MeasFlank", this.cboCYGProfileFlanks.SelectedIndex.ToString());
					iniFile.IniWriteValue("Profile", "MeasureNow", this.chkCYGProfileMeasureNow.Checked.ToString());
					iniFile.IniWriteValue("Profile", "EvalStartRange", this.txtCYGProfileEvalStartRange.Text);
					iniFile.IniWriteValue("Profile", "EvalEndRange", this.txtCYGProfileEvalEndRange.Text);
					iniFile.IniWriteValue("Profile", "PlotMagnificationForDeviation", this.txtCYGProfileEvalMagnDev.Text);
					iniFile.IniWriteValue("Profile", "PlotMagnificationForRange", this.txtCYGProfileEvalMagnRange.Text);
					iniFile.IniWriteValue("Profile", "TolerAngleError", this.txtCYGProfileEvalTolAngDev.Text);
					iniFile.IniWriteValue("Profile", "TolerFormError", this.txtCYGProfileEvalTolFormDev.Text);
					iniFile.IniWriteValue("Profile", "TolerTotalError", this.txtCYGProfileEvalTolTotalDev.Text);
					iniFile.IniWriteValue("Profile", "TolerProfileError", this.txtCYGProfileEvalTolProfError.Text);
					// Crowning limits are written even when the crowning checkbox is off, so they
					// survive a round trip either way.
					iniFile.IniWriteValue("Profile", "EvalCrowning", this.chkCYGProfileEvalCrown.Checked.ToString());
					iniFile.IniWriteValue("Profile", "MaxCrowning", this.txtCYGProfileEvalMaxCrown.Text);
					iniFile.IniWriteValue("Profile", "MinCrowning", this.txtCYGProfileEvalMinCrown.Text);
					iniFile.IniWriteValue("Profile", "DrawKChart", this.chkProfileDrawKChart.Checked.ToString());
					iniFile.IniWriteValue("Profile", "DrawGridLine", this.chkProfDrawGridLine.Checked.ToString() + "\r\n");

					//Helix 
					iniFile.IniWriteValue("Helix/Lead", "SelectedTeethIndex", this.cboCYGHelixTeethNumber.SelectedIndex.ToString());
					iniFile.IniWriteValue("Helix/Lead", "MeasStartRange", this.txtCYGHelixMeasStartZCoord.Text);
					iniFile.IniWriteValue("Helix/Lead", "MeasEndRange", this.txtCYGHelixMeasEndZCoord.Text);
					iniFile.IniWriteValue("Helix/Lead", "MeasDiameter", this.txtCYGHelixMeasDiam.Text);
					iniFile.IniWriteValue("Helix/Lead", "MeasFlank", this.cboCYGHelixFlanks.SelectedIndex.ToString());
					iniFile.IniWriteValue("Helix/Lead", "MeasureNow", this.chkCYGHelixMeasureNow.Checked.ToString());
					iniFile.IniWriteValue("Helix/Lead", "EvalStartRange", this.txtCYGHelixEvalStartRange.Text);
					iniFile.IniWriteValue("Helix/Lead", "EvalEndRange", this.txtCYGHelixEvalEndRange.Text);
					iniFile.IniWriteValue("Helix/Lead", "PlotMagnificationForDeviation", this.txtCYGHelixEvalMagnDev.Text);
					iniFile.IniWriteValue("Helix/Lead", "PlotMagnificationForRange", this.txtCYGHelixEvalMagnRange.Text);
					iniFile.IniWriteValue("Helix/Lead", "TolerAngleError", this.txtCYGHelixEvalTolAngDev.Text);
					iniFile.IniWriteValue("Helix/Lead", "TolerFormError", this.txtCYGHelixEvalTolFormDev.Text);
					iniFile.IniWriteValue("Helix/Lead", "TolerTotalError", this.txtCYGHelixEvalTolTotalDev.Text);
					iniFile.IniWriteValue("Helix/Lead", "TolerHelixLeadError", this.txtCYGHelixEvalTolLeadError.Text);
					iniFile.IniWriteValue("Helix/Lead", "EvalCrowning", this.chkCYGHelixEvalCrown.Checked.ToString());
					iniFile.IniWriteValue("Helix/Lead", "MaxCrowning", this.txtCYGHelixEvalMaxCrown.Text);
					iniFile.IniWriteValue("Helix/Lead", "MinCrowning", this.txtCYGHelixEvalMinCrown.Text);
					iniFile.IniWriteValue("Helix/Lead", "DrawKChart", this.chkHelixDrawKChart.Checked.ToString());
					iniFile.IniWriteValue("Helix/Lead", "DrawGridLine", this.chkHelixDrawGridLine.Checked.ToString() + "\r\n");

					//Tip/Root Circle
					iniFile.IniWriteValue("Tip/Root Circle", "MeasureNow", this.chkCYGTipRootMeasureNow.Checked.ToString());
					iniFile.IniWriteValue("Tip/Root Circle", "TipSelectedTeethIndex", this.cboCYGTipTeethNumber.SelectedIndex.ToString());
					iniFile.IniWriteValue("Tip/Root Circle", "NominalTipCircleDiameter", this.txtCYGTipDiam.Text);
					iniFile.IniWriteValue("Tip/Root Circle", "UpperTolerTipCircle", this.txtCYGTipUpperTol.Text);
					iniFile.IniWriteValue("Tip/Root Circle", "LowerTolerTipCircle", this.txtCYGTipLowerTol.Text);
					iniFile.IniWriteValue("Tip/Root Circle", "MeasTipCircleZCoord", this.txtCYGTipZCoord.Text);
					iniFile.IniWriteValue("Tip/Root Circle", "RootSelectedTeethIndex", this.cboCYGRootTeethNumber.SelectedIndex.ToString());
					iniFile.IniWriteValue("Tip/Root Circle", "NominalRootCircleDiameter", this.txtCYGRootDiam.Text);
					iniFile.IniWriteValue("Tip/Root Circle", "UpperTolerRootCircle", this.txtCYGRootUpperTol.Text);
					iniFile.IniWriteValue("Tip/Root Circle", "LowerTolerRootCircle", this.txtCYGRootLowerTol.Text);
					iniFile.IniWriteValue("Tip/Root Circle", "MeasRootCircleZCoord", this.txtCYGRootZCoord.Text + "\r\n");

					//Plot Information
					iniFile.IniWriteValue("Plot Information", "ProgramNo", this.txtPartNumber.Text);
					iniFile.IniWriteValue("Plot Information", "SerialNumber", this.txtSerialNumber.Text);
					iniFile.IniWriteValue("Plot Information", "Inspector", this.txtInspector.Text);
					iniFile.IniWriteValue("Plot Information", "MachineID", this.txtMachineID.Text);
					iniFile.IniWriteValue("Plot Information", "DrawingNo", this.txtDrawingNo.Text);
					iniFile.IniWriteValue("Plot Information", "PartMachineNo", this.txtPartMachineNo.Text);
					iniFile.IniWriteValue("Plot Information", "Notation", this.txtNotation.Text + "\r\n");
				}
			}

			/// <summary>
			/// The routine is chosen by tab position, not by tab name. Index 1 runs the pitch
			/// defaults, 2 profile, 3 helix and 4 tip/root circle. Index 0 and any other index
			/// match no case and do nothing; for example, pressing this button on the first tab
			/// changes no control.
			/// </summary>
			private void btnDefaultValue_Click(object sender, System.EventArgs e)
			{
				switch(this.tabCtrlParams.SelectedIndex)
				{
					case 1:
						CalcPitchDefParams();
						break;
					case 2:
						CalcProfileDefParams();
						break;
					case 3:
						CalcHelixDefParams();
						break;
					case 4:
						CalcTipRootCirDefParam();
						break;
				}
			}

			/// <summary>
			/// Each per-tab button calls the same routine as the shared default button does for
			/// that tab, so both give identical defaults.
			/// </summary>
			private void btnDefParamsPitch_Click(object sender, System.EventArgs e)
			{
				CalcPitchDefParams();
			}

			/// <summary>
			/// Same routine the shared button runs when tab index 2 is selected.
			/// </summary>
			private void btnDefParamsProfile_Click(object sender, System.EventArgs e)
			{
				CalcProfileDefParams();
			}

			/// <summary>
			/// Same routine the shared button runs when tab index 3 is selected.
			/// </summary>
			private void btnDefParamsHelix_Click(object sender, System.EventArgs e)
			{
				CalcHelixDefParams();
			}

			/// <summary>
			/// Same routine the shared button runs when tab index 4 is selected.
			/// </summary>
			private void btnDefParamsTipRootCir_Click(object sender, System.EventArgs e)
			{
				CalcTipRootCirDefParam();
			}
			

		}
}
