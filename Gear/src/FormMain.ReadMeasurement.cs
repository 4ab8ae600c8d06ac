/*
 * Handles the Open command of the main form. It builds a file filter from the enabled gear module
 * flags, lets the user pick a file, closes what was open and loads the new file into the form's
 * shared gear fields. Native .pdg files are read with BinaryFormatter as a schema number, a gear
 * type and one analysis object. Bevel files are read through DataManagerWrapper. The .gear format
 * is read property by property from a MODGEARHXFILELib interop object and rebuilt into CylGear,
 * CYGMeasure and CYGAnalysis. The dialog's FilterIndex picks the branch, and paths that don't
 * return early share one refresh tail.
 */
using System;
using System.Collections;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using RalraNor.Gear.CylinderGear.Lib;
using RalraNor.Gear.SpiralBevelGear.Lib;

namespace RalraNor.Gear
{
	/// <summary>
	/// Main form of the gear measurement program.
	/// </summary>
	public partial class FormMain : Form
	{
		#region Actions
		/// <summary>
		/// Cylinder-type files fill evaCylGear, mesCylGear and cylinderGear. Bevel files fill
		/// evaBevel, mesBevel and bevelGears. Each branch also sets gearType, fileType,
		/// ActiveFileName and isFileOpened. Every early return after the dialog skips the refresh
		/// tail at the end of the method, so a failed read leaves title, tree and UI state as they
		/// were before.
		/// </summary>
		private void openToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// When either busy flag is set, the click is dropped silently, before any dialog or
			// state change.
			if (isExecuting || isPcdmisLoading)
				return;

			ResourceManager resManager = new ResourceManager(typeof(FormMain));
            // All user-facing texts below come from the Gear.strings resource of the executing
            // assembly. ResourceManager.GetString returns null for a missing key, which gives an
            // empty label or message text.
            ResourceManager strManager = new ResourceManager("Gear.strings", System.Reflection.Assembly.GetExecutingAssembly());
			// The dialog starts in the default gear folder each time. RestoreDirectory puts the
			// previously current directory back when the dialog closes.
			string	strPath = DefaultGearPath;

			openBevelFileDlg.InitialDirectory	= strPath;
			openBevelFileDlg.RestoreDirectory	= true;
			// The hint stays in the status label until the last line of the method clears it.
			// Every early return leaves it showing.
			lblMessage.Text						= strManager.GetString("OpenGearFile");
			if (bCreateLogFile)
				logWriter.WriteLine("User try to open a file.");

			// FilterIndex is 1-based and the list depends on the enabled modules, so one index
			// means different formats. With both modules, 1 is .pdg, 2 is .spb and 3 is .gear.
			// With only the cylinder module, 1 is .pdg and 2 is .gear, and there is no 3. With
			// only the bevel module, 2 is .spb. The index-2 branch below checks isModBevelGearOK
			// again to tell .spb from .gear.
			if (isModBevelGearOK && isModGearOK)
				openBevelFileDlg.Filter	= "Gear File(*.pdg)|*.pdg|SpiralBevelGear(*.spb)|*.spb|PcdmisGearHX(*.gear)|*.gear";
			else if (isModGearOK)
				openBevelFileDlg.Filter = "Gear File(*.pdg)|*.pdg|PcdmisGearHX(*.gear)|*.gear";
			else if (isModBevelGearOK)
				openBevelFileDlg.Filter	= "Gear File(*.pdg)|*.pdg|SpiralBevelGear(*.spb)|*.spb";
			else
			{
                // With neither module enabled no format can be opened, so the method stops before
                // the dialog and the current file stays open.
                MessageBox.Show(strManager.GetString("NoGearOption"));
				return;
			}

			// Cancelling the dialog leaves the current file and all state untouched.
			if (openBevelFileDlg.ShowDialog() != DialogResult.OK)
				return;

			// Child forms and the current file are closed before anything is read. Any failure
			// from here on returns with the previous file already gone.
			CloseAllOpenedForms();
			CloseActiveFile();

			ActiveFileName	= openBevelFileDlg.FileName;
			// The path enters the recent list before the file is read, so a file that then fails
			// to load still appears there.
			InsertFileToRecentList(ActiveFileName);

			// Open a new pdg file
			if (openBevelFileDlg.FilterIndex == 1)
			{
				// fileType 0 marks a native file. The import branches below use 1 for .spb files
				// and 2 for .gear files.
				fileType = 0;
				if (bCreateLogFile)
					logWriter.WriteLine("FilterIndex = 1, Open an new gear file.");
				// Create filestream which used to read and write file
				IFormatter	formatter	= new BinaryFormatter();
				// The formatter asks this binder to resolve every type name read from the stream,
				// so the binder decides which types a .pdg file can turn into.
				formatter.Binder	= new GearFileBinder();
				// Read access with FileShare.Read lets other readers open the file at the same
				// time while refusing writers.
				Stream		stream		= new FileStream(openBevelFileDlg.FileName, FileMode.Open, FileAccess.Read, FileShare.Read);

				// Get file type, 0-Bevel Gear, 1-Cylinder Gear
				try
				{
					// The stream must start with the schema number and then the gear type.
					// gearType has to be known first because it decides which analysis type is
					// deserialized next. An unreadable stream or a failed cast shows the error,
					// closes the stream and returns.
					SchemaNumber			= (int)formatter.Deserialize(stream);
					gearType				= (GearType)formatter.Deserialize(stream);
				}
				catch (Exception ex)
				{
					MessageBox.Show("ERROR: " + ex.Message, strManager.GetString("Error"));
					stream.Close();
					return;
				}

				// Cylinder, vision and portable gears are all stored as a CYGAnalysis. Each of
				// these gear types is first checked against its own module flag.
				if (gearType == GearType.CylinderGear || gearType == GearType.VisionGear || gearType == GearType.PortableGear)
				{
					if (gearType == GearType.CylinderGear && !isModGearOK)
					{
                        // If the module for this gear type is disabled, the user is told. When the
                        // message box returns OK, the stream is closed and nothing is loaded. For
                        // any other result, reading goes on.
                        if (MessageBox.Show(strManager.GetString("NoModGearHX"), "PC-DMIS Gear") == DialogResult.OK)
						{
							stream.Close();
							return;
						}
					}
					if (gearType == GearType.VisionGear && !isModVisionGearOK)
					{
                        if (MessageBox.Show(strManager.GetString("NoModGearVision"), "PC-DMIS Gear") == DialogResult.OK)
						{
							stream.Close();
							return;
						}
					}
					if (gearType == GearType.PortableGear && !isModPortableGearOK)
					{
                        if (MessageBox.Show(strManager.GetString("NoModGearPortable"), "PC-DMIS Gear") == DialogResult.OK)
						{
							stream.Close();
							return;
						}
					}
					try
					{
						// The measure and the gear are taken from inside the one deserialized
						// analysis, so all three fields come from the same object graph.
						evaCylGear	= (CYGAnalysis)formatter.Deserialize(stream);
						mesCylGear	= evaCylGear.cylMeasure;
						cylinderGear= mesCylGear.cylGear;
						// A file with no involute definition type gets one from
						// regKeys["InvoluteRegionInputType"]. Convert.ToInt32 turns the stored
						// value into the enum's integer; for example, a stored "1" becomes
						// (InvoluteInputType)1.
						if (cylinderGear.BasicParams.InvoluteDefineType == InvoluteInputType.None)
						{
							object obj	= this.regKeys["InvoluteRegionInputType"];
							cylinderGear.BasicParams.InvoluteDefineType	= (InvoluteInputType)Convert.ToInt32(obj);
						}
					}
					catch (Exception ex)
					{
						MessageBox.Show("ERROR: " + ex.Message, strManager.GetString("Error"));
						stream.Close();
						return;
					}

					// SpanedTeethNumber is kept at 2 or more. A stored 0 or 1 becomes 2, while a
					// stored 3 stays 3.
					if (mesCylGear.measFeatures.featPitch.EvaParams.SpanedTeethNumber < 2)
						mesCylGear.measFeatures.featPitch.EvaParams.SpanedTeethNumber = 2;
					// isFileOpened is set only once the gear data has been read without error. The
					// status bar then shows the mm text for CYGearUnit.mm and the inch text for
					// any other unit.
					isFileOpened= true;
					//Change file cell
					if (cylinderGear.BasicParams.Unit == CYGearUnit.mm)
                        this.tssUnits.Text = strManager.GetString("MM");
					else
                        this.tssUnits.Text = strManager.GetString("INCH");
				}
				// This is a separate if, not else-if, but gearType holds one value, so at most one
				// of the two gear blocks runs. A gear type that matches neither block only closes
				// the stream and reaches the tail with isFileOpened unchanged.
				if (gearType == GearType.BevelGear)
				{
					// This is the same module check as for cylinder gears, here applied to bevel
					// gears.
					if (!isModBevelGearOK)
					{
                        if (MessageBox.Show(strManager.GetString("NoModGearBV"), "PC-DMIS Gear") == DialogResult.OK)
						{
							stream.Close();
							return;
						}
					}
					// Read data
					try
					{
						// The bevel file holds an Analysis whose bvMeasure carries the gear. The
						// gear is wrapped in a one-element bevelGears list, which matches the
						// shape of the list the .spb import produces.
						evaBevel	= (Analysis)formatter.Deserialize(stream);
					}
					catch (Exception ex)
					{
						MessageBox.Show("ERROR: " + ex.Message, strManager.GetString("Error"));
						stream.Close();
						return;
					}
					mesBevel	= evaBevel.bvMeasure;
					bevelGears	= new ArrayList();
					bevelGears.Add(mesBevel.bvGear);
					isFileOpened= true;

					//Change file cell
					BevelGear	bevelGear	= (BevelGear)bevelGears[0];
					// The unit display works as above: the mm text for BevelUnit.mm and the inch
					// text otherwise.
					if (bevelGear.BasicParams.Unit == BevelUnit.mm)
                        this.tssUnits.Text = strManager.GetString("MM");
					else
                        this.tssUnits.Text = strManager.GetString("INCH");
				}
				// Only the success paths reach this Close. Each error path above closes the stream
				// itself before returning.
				stream.Close();
			}

			// Open a BevelGear file
			if (openBevelFileDlg.FilterIndex == 2)
			{
				// With the bevel module enabled, index 2 is the .spb entry. Without it, index 2 is
				// the .gear entry, and the else branch imports that format instead.
				if (isModBevelGearOK)
				{
					fileType	= 1;
					ActiveFileName	= openBevelFileDlg.FileName;
					gearType	= GearType.BevelGear;
					if (bCreateLogFile)
						logWriter.WriteLine("FilterIndex = 2, Import an old GearBV file.");
					// Use DataManagerWrapper to open the gearbv file
					dataWrapper	= new DataManagerWrapper(openBevelFileDlg.FileName, DefaultGearPath);

					// Use DataManagerWrapper class to create a BevelGear class object
					bevelGears	= dataWrapper.GetBevelObjects();
					if (bevelGears == null || bevelGears.Count == 0)
					{
                        MessageBox.Show(strManager.GetString("FailToCreateGearObject"), strManager.GetString("Error"));
						// This return comes after the old file was closed and the recent list
						// updated. fileType, gearType and dataWrapper are already set to the new
						// .spb file.
						return;
					}

					BevelGear	bevelGear	= (BevelGear)bevelGears[0];
					// The Measure is built from the first gear and then filled by gear name
					// through the wrapper. Basic parameters come in by ref. The topography and
					// pitch features are fetched only when the just-loaded parameters ask for
					// them; otherwise they keep what the Measure constructor gave them.
					mesBevel				= new Measure(bevelGear);
					dataWrapper.GetBasicMeasParams(mesBevel.bvGear.Name, ref mesBevel);
					if (mesBevel.measParams.mesItems.isTopographNeeded)
                        mesBevel.measFeatures.featTopograph = dataWrapper.GetTopographyObject(mesBevel.bvGear.Name);
					if (mesBevel.measParams.mesItems.isPitchNeeded)
						mesBevel.measFeatures.featPitch = dataWrapper.GetPitchObject(mesBevel.bvGear.Name);

					// The analysis is created last, so it wraps the fully filled measure.
					evaBevel	= new Analysis(mesBevel);
					isFileOpened= true;
					isDirty		= false;
				}
				// Import a ModGearHX file
				else
				{
					// This imports the .gear format. The steps match the index-3 branch except for
					// two points: how points are gated by MeasureNow, and how pitch evaluation is
					// set up.
					string fileName = openBevelFileDlg.FileName;

					if (bCreateLogFile)
						logWriter.WriteLine("FilterIndex = 2, Import an old GearHX file.");

					fileType		= 2;
					ActiveFileName	= fileName;
					gearType		= GearType.CylinderGear;
					// These are scratch holders for the current point and the raw left and right
					// value arrays. The arrays are set back to null after each point.
					DrarenoBevelPoint mesPoints	= null;
					double[]	doubleArray		= null;
					double[]	doubleArrayRight= null;
					if (bCreateLogFile)
						logWriter.WriteLine("Create MODGEARHXFILELib.ModGearHXImp object.");

					// The interop object parses the file. Every value below is read from its
					// properties after OpenReadFile has run.
					MODGEARHXFILELib.IModGearHXImp	modGearHXImp	= new MODGEARHXFILELib.ModGearHXImpClass() as MODGEARHXFILELib.IModGearHXImp;

					//read ModGearHX file
					if (bCreateLogFile)
						logWriter.WriteLine("Call OpenReadFile(): {0}", ActiveFileName);
					// OpenReadFile returns 1 when the file could be read. Any other value leads to
					// the error message and an early return from inside the try.
					int tempResult	= modGearHXImp.OpenReadFile(openBevelFileDlg.FileName);
					ActiveFileName	= openBevelFileDlg.FileName;
					if (bCreateLogFile)
						logWriter.WriteLine("End of calling OpenReadFile().");
                    
					// Read gear file infomation
					try
					{
						if (tempResult == 1)
						{
							if (bCreateLogFile)
								logWriter.WriteLine("Create cylinderGear object.");
							// Basic parameters
							cylinderGear	= new CylGear();

							// Basic gear data is copied across unchanged. Integer flags such as
							// IfSegmentGear count as true only when they equal 1, so 2 counts as
							// false.
							cylinderGear.BasicParams.ToothNum									= modGearHXImp.TeethNum;
							cylinderGear.BasicParams.NormModule									= modGearHXImp.NormMod;
							cylinderGear.BasicParams.FaceWidth									= modGearHXImp.FaceWidth;
							cylinderGear.BasicParams.AddendumModifier							= modGearHXImp.AddenModifier;
							cylinderGear.BasicParams.PressAngle									= modGearHXImp.PressAng;
							cylinderGear.BasicParams.HelixAngle									= modGearHXImp.HelixAngle;
							cylinderGear.BasicParams.IsSegmentGear								= modGearHXImp.IfSegmentGear == 1 ? true : false;
							cylinderGear.BasicParams.SegmentIntervalsToothNo					= modGearHXImp.Interval;
							// A Standard code outside 0 to 3 leaves QualityStandard at the value
							// the new CylGear was given.
							switch(modGearHXImp.Standard)
							{
								//	0 - VDI2612 1957 (German) 
								//	1 - AGMA 2000 
								//	2 - DIN 3962 1978 (German) 
								//	3 - BS 436 Part 3 1940
								case 0:
									cylinderGear.BasicParams.QualityStandard					= CYGQualityStandard.VDI;
									break;
								case 1:
									cylinderGear.BasicParams.QualityStandard					= CYGQualityStandard.AGMA;
									break;
								case 2:
									cylinderGear.BasicParams.QualityStandard					= CYGQualityStandard.DIN;
									break;
								case 3:
									cylinderGear.BasicParams.QualityStandard					= CYGQualityStandard.BS;
									break;
								default:
									break;
							}
							cylinderGear.BasicParams.QualityGrade								= modGearHXImp.QualityGrade;
							// GearType code 0 is external and 1 is internal. Any other code keeps
							// the constructor's orientation.
							switch(modGearHXImp.GearType)
							{
								case 0:
									cylinderGear.BasicParams.Orientation						= CYGearOrientation.External;
									break;
								case 1:
									cylinderGear.BasicParams.Orientation						= CYGearOrientation.Internal;
									break;
								default:
									break;
							}
							// HelicalDirection sets two fields together. 0 gives a spur gear with
							// no helix direction, 1 a right-hand helix and 2 a left-hand helix.
							// Other codes change neither field.
							switch(modGearHXImp.HelicalDirection)
							{
								case 0:
									cylinderGear.BasicParams.GearType							= CYGearType.Spur;
									cylinderGear.BasicParams.HelixDirection						= CYGearHelixDirection.None;
									break;
								case 1:
									cylinderGear.BasicParams.GearType							= CYGearType.Helix;
									cylinderGear.BasicParams.HelixDirection						= CYGearHelixDirection.Right;
									break;
								case 2:
									cylinderGear.BasicParams.GearType							= CYGearType.Helix;
									cylinderGear.BasicParams.HelixDirection						= CYGearHelixDirection.Left;
									break;
								default:
									break;
							}
							// Unit code 0 is inch and 1 is mm. The clearance defaults further down
							// read this value, so it must be set before them.
							switch(modGearHXImp.Unit)
							{
								case 0:
									cylinderGear.BasicParams.Unit								= CYGearUnit.inch;
									break;
								case 1:
									cylinderGear.BasicParams.Unit								= CYGearUnit.mm;
									break;
								default:
									break;
							}

							// Profile measure parameters 
							if (bCreateLogFile)
								logWriter.WriteLine("Create mesCylGear object.");
							// CYGMeasure is made from the finished gear. The profile, helix, pitch
							// and tip/root features are then filled in place through references
							// taken from its measFeatures.
							mesCylGear	= new CYGMeasure(cylinderGear);
							CYGProfile	featProfile	= mesCylGear.measFeatures.featProfile;

							featProfile.TeethNumber				= (short)modGearHXImp.ProfileNumTeeth;
							// The teeth list is built from the number of teeth to measure and the
							// gear's total tooth count, so ToothNum must already be set.
							featProfile.TeethList				= this.CalcTeethListString(featProfile.TeethNumber, cylinderGear.BasicParams.ToothNum);
							featProfile.StartDiameter			= modGearHXImp.ProfileStartDiam;
							featProfile.EndDiameter				= modGearHXImp.ProfileEndDiam;
							featProfile.ZCoordMeas				= modGearHXImp.ProfileMeasDepth;
							featProfile.ScanSpeed				= modGearHXImp.ProfileScanSpeed;
							featProfile.ScanDensity				= modGearHXImp.ProfileScanDensity;
							// Eval param
							featProfile.EvaParams.StartEvalRange= modGearHXImp.ProfileStartEval;
							featProfile.EvaParams.EndEvalRange	= modGearHXImp.ProfileEndEval;
							featProfile.EvaParams.EvalCrown		= modGearHXImp.ProfileEvalCrowning	== 1 ? true : false;
							featProfile.EvaParams.MaxCrown		= modGearHXImp.ProfileMaxCrown;
							featProfile.EvaParams.MinCrown		= modGearHXImp.ProfileMinCrown;
							featProfile.EvaParams.MagnDev		= modGearHXImp.ProfileMagDev;
							featProfile.EvaParams.MagnRange		= modGearHXImp.ProfileMagRange;
							featProfile.EvaParams.TolTotalDev	= modGearHXImp.ProfileTolFA;
							featProfile.EvaParams.TolProfError	= modGearHXImp.ProfileTolAGMA;
							featProfile.EvaParams.TolFormDev	= modGearHXImp.ProfileTolFFA;
							featProfile.EvaParams.TolAngleDev	= modGearHXImp.ProfileTolFHA;

							featProfile.MeasureNow				= modGearHXImp.ProfileIfMeasure == 1 ? true : false;
							featProfile.MeasuredData.Clear();	// Clear all the old data

							#region Read profile measuremen points if profile measured
							if (bCreateLogFile)
								logWriter.WriteLine("Reading profile data...");
							// Points are read only when the file reports measured profile teeth.
							// The loop then runs over the configured ProfileNumTeeth, not over
							// ProfileMeasNumTeeth. This branch doesn't check
							// featProfile.MeasureNow.
							if (modGearHXImp.ProfileMeasNumTeeth > 0)
							{
								try
								{
									for (int i = 0; i < featProfile.TeethNumber; i++)
									{
										ToothPoints	toothPoints		= new ToothPoints();

										toothPoints.ToothIndex		= (short)i;							// In PC-DMIS it starts form 0
										// The interop tooth index is set before the inner loops
										// read ProfLNumHits and ProfRNumHits in their conditions.
										modGearHXImp.ProfToothIndex = (short)i;							// In PC-DMIS it starts from 0
										// Left side
										for (short j = 0; j < modGearHXImp.ProfLNumHits; j++)
										{
											// Hits are requested by a 1-based number (j + 1),
											// while teeth are 0-based. The result must be a
											// double[] of at least seven values. The first six
											// pass through unchanged and the seventh is doubled,
											// so a returned 0.75 is stored as 1.5. A shorter array
											// or another type throws and is caught below.
											doubleArray				= (double[])(object)
												(modGearHXImp.get_ProfilePoints((short)i, (short)(j + 1), (short)LRSide.Left));
											mesPoints				= new DrarenoBevelPoint(doubleArray[0], doubleArray[1],
												doubleArray[2], doubleArray[3], doubleArray[4],
												doubleArray[5], doubleArray[6] * 2);
											toothPoints.LeftPoints.Add(mesPoints);
											doubleArray				= null;
										}
										// Right side
										for (short j = 0; j < modGearHXImp.ProfRNumHits; j++)
										{
											doubleArrayRight		= (double[])(object)
												(modGearHXImp.get_ProfilePoints((short)i, (short)(j + 1), (short)LRSide.Right));
											mesPoints				= new DrarenoBevelPoint(doubleArrayRight[0],
												doubleArrayRight[1], doubleArrayRight[2], doubleArrayRight[3],
												doubleArrayRight[4], doubleArrayRight[5], doubleArrayRight[6] * 2);
											toothPoints.RightPoints.Add(mesPoints);
											doubleArrayRight		= null;
										}

										// IsProfileMeasured turns true as soon as one tooth has
										// been stored. With a tooth count of zero the loop never
										// runs, and the flag keeps the CYGMeasure default.
										featProfile.MeasuredData.Add(toothPoints);
										mesCylGear.IsProfileMeasured= true;
									}
								}
								catch (Exception ex)
								{
                                    // Any failure while reading points shows the message and
                                    // clears the flag. Teeth already added stay in MeasuredData.
                                    MessageBox.Show(strManager.GetString("ErrorImportingProfileMeasuredPoints") + ", " + ex.Message, strManager.GetString("Error"));
									mesCylGear.IsProfileMeasured	= false;
								}
							}
							else
								mesCylGear.IsProfileMeasured		= false;
							#endregion

							// Helix param
							CYGHelix		featHelix	= mesCylGear.measFeatures.featHelix;

							featHelix.TeethNumber				= (short)modGearHXImp.HelixNumTeeth;
							// The helix teeth list uses the same gear tooth count as the profile
							// list.
							featHelix.TeethList					= this.CalcTeethListString(featHelix.TeethNumber, cylinderGear.BasicParams.ToothNum);
							featHelix.StartZCoord				= modGearHXImp.HelixStartZ;
							featHelix.EndZCoord					= modGearHXImp.HelixEndZ;
							featHelix.MeasDiameter				= modGearHXImp.HelixMeasDiam;
							featHelix.ScanSpeed					= modGearHXImp.HelixScanSpeed;
							featHelix.ScanDensity				= modGearHXImp.HelixScanDensity;
							// Eval parameters
							featHelix.EvaParams.StartEvalRange	= modGearHXImp.HelixStartEval;
							featHelix.EvaParams.EndEvalRange	= modGearHXImp.HelixEndEval;
							featHelix.EvaParams.EvalCrown		= modGearHXImp.HelixEvalCrowning	== 1 ? true : false;
							featHelix.EvaParams.MaxCrown		= modGearHXImp.HelixMaxCrown;
							featHelix.EvaParams.MinCrown		= modGearHXImp.HelixMinCrown;
							featHelix.EvaParams.MagnDev			= modGearHXImp.HelixMagDev;
							featHelix.EvaParams.MagnRange		= modGearHXImp.HelixMagRange;
							featHelix.EvaParams.TolTotalDev		= modGearHXImp.HelixTolFA;
							featHelix.EvaParams.TolHelixError	= modGearHXImp.HelixTolAGMA;
							featHelix.EvaParams.TolFormDev		= modGearHXImp.HelixTolFFA;
							featHelix.EvaParams.TolAngleDev		= modGearHXImp.HelixTolFHA;

							featHelix.MeasureNow				= modGearHXImp.HelixIfMeasure == 1 ? true : false;
							featHelix.MeasuredData.Clear();		// Clear all the old data

							#region Read helix measured points if helix measured
							if (bCreateLogFile)
								logWriter.WriteLine("Reading helix data...");
							// The same rules apply as for profile points. Reading is gated by
							// HelixMeasNumTeeth only and loops over the configured helix tooth
							// count. Hits are 1-based and the seventh value is doubled.
							if (modGearHXImp.HelixMeasNumTeeth > 0)
							{
								try
								{
									for (int i = 0; i < featHelix.TeethNumber; i++)
									{
										ToothPoints	toothPoints		= new ToothPoints();

										toothPoints.ToothIndex		= (short)i;							// In PC-DMIS it starts from 0
										// HelixToothIndex is set before HelixLNumHits and
										// HelixRNumHits are read by the inner loops.
										modGearHXImp.HelixToothIndex= (short)i;							//C# starts from 0
										// Left side
										for (short j = 0; j < modGearHXImp.HelixLNumHits; j++)
										{
											doubleArray				= (double[])(object)
												(modGearHXImp.get_HelixPoints((short)i, (short)(j + 1), (short)LRSide.Left));
											mesPoints				= new DrarenoBevelPoint(doubleArray[0],
												doubleArray[1], doubleArray[2], doubleArray[3], doubleArray[4],
												doubleArray[5], doubleArray[6] * 2);
											toothPoints.LeftPoints.Add(mesPoints);
											doubleArray				= null;
										}
										// Right side
										for (short j = 0; j < modGearHXImp.HelixRNumHits; j++)
										{
											doubleArrayRight		= (double[])(object)
												(modGearHXImp.get_HelixPoints((short)i, (short)(j + 1), (short)LRSide.Right));
											mesPoints				= new DrarenoBevelPoint(doubleArrayRight[0],
												doubleArrayRight[1], doubleArrayRight[2], doubleArrayRight[3],
												doubleArrayRight[4], doubleArrayRight[5], doubleArrayRight[6] * 2);
											toothPoints.RightPoints.Add(mesPoints);
											doubleArrayRight		= null;
										}

										featHelix.MeasuredData.Add(toothPoints);
										// As with profile, one stored tooth makes the flag true. A
										// zero tooth count leaves the CYGMeasure default.
										mesCylGear.IsHelixMeasured	= true;
									}
								}
								catch (Exception ex)
								{
                                    MessageBox.Show(strManager.GetString("ErrorImportingHelixMeasuredPoints") + ", " + ex.Message, strManager.GetString("Error"));
									// Teeth read before the failure stay in MeasuredData while the
									// flag is cleared.
									mesCylGear.IsHelixMeasured = false;
								}
							}
							else
								mesCylGear.IsHelixMeasured = false;
							#endregion

							CYGPitch		featPitch	= mesCylGear.measFeatures.featPitch;

							featPitch.MeasDiameter				= modGearHXImp.PRDiam;
							featPitch.MeasZCoord				= modGearHXImp.PRZ;
							featPitch.EvaParams.BallSize		= modGearHXImp.PRBallSize;
							featPitch.EvaParams.MaxOverBall		= modGearHXImp.PRMaxOverBalls;
							featPitch.EvaParams.MinOverBall		= modGearHXImp.PRMinOverBalls;
							featPitch.EvaParams.PlotMagnPitch	= (long)modGearHXImp.PRMagPitchErr;
							featPitch.EvaParams.PlotMagnRunout	= (long)modGearHXImp.PRMagRunout;
							featPitch.EvaParams.TolAdjPitchError= modGearHXImp.PRTolAPE;
							featPitch.EvaParams.TolCumPitchError= modGearHXImp.PRTolCPE;
							featPitch.EvaParams.TolIndPitchError= modGearHXImp.PRTolIPE;
							featPitch.EvaParams.TolRunout		= modGearHXImp.PRTolRunout;
							featPitch.EvaParams.ThickNom		= modGearHXImp.PRThickness;
							featPitch.EvaParams.ThickMax		= modGearHXImp.PRThicknessUT;
							featPitch.EvaParams.ThickMin		= modGearHXImp.PRThicknessLT;
							// ThickSteps not read, it is a level inside the Profile branch
							featPitch.MeasureNow				= modGearHXImp.PRIfMeasure == 1 ? true : false;
							// Both pitch point lists are emptied first, so they end up holding
							// only points from this file.
							featPitch.LeftPoints.Clear();
							featPitch.RightPoints.Clear();

							#region Read pitch measured points if pitch measured
							if (bCreateLogFile)
								logWriter.WriteLine("Reading pitch data...");
							// Pitch is read for every tooth of the gear, not for PRMeasNumTeeth
							// teeth, with one left and one right point per tooth. This branch
							// passes the side as the literal 0 and 1.
							if (modGearHXImp.PRMeasNumTeeth > 0)
							{
								try
								{
									mesPoints				= null;
									doubleArray				= null;
									doubleArrayRight		= null;

									// ToothNum is cast to short for the loop and the interop call,
									// so it must fit in a short.
									short	teethNumber	= (short)cylinderGear.BasicParams.ToothNum;
									for (short i = 0; i < teethNumber; i++)
									{
										doubleArray				= (double[])(object)(modGearHXImp.get_PitchPoint(i, 0));
										mesPoints				= new DrarenoBevelPoint(doubleArray[0],
											doubleArray[1], doubleArray[2], doubleArray[3], doubleArray[4],
											doubleArray[5], doubleArray[6] * 2);
										featPitch.LeftPoints.Add(mesPoints);
										doubleArray				= null;

										doubleArrayRight		= (double[])(object)(modGearHXImp.get_PitchPoint(i, 1));
										mesPoints				= new DrarenoBevelPoint(doubleArrayRight[0],
											doubleArrayRight[1], doubleArrayRight[2], doubleArrayRight[3],
											doubleArrayRight[4], doubleArrayRight[5], doubleArrayRight[6] * 2);
										featPitch.RightPoints.Add(mesPoints);
										doubleArrayRight		= null;
									}

									// The flag is set once after the loop. It is true after a
									// finished loop even when the gear has zero teeth.
									mesCylGear.IsPitchMeasured	= true;
								}
								catch (Exception ex)
								{
                                    // Points read before the failure stay in both lists, and the
                                    // flag is false.
                                    MessageBox.Show(strManager.GetString("ErrorImportingPitchMeasuredPoints") + ", " + ex.Message, strManager.GetString("Error"));
									mesCylGear.IsPitchMeasured	= false;
								}
							}
							else
								mesCylGear.IsPitchMeasured		= false;
							#endregion

							// Tip and root parameters
							CYGTipRoot	featTR		= mesCylGear.measFeatures.featTipRoot;

							featTR.TipDiamCircle				= modGearHXImp.TipCirDiam;
							featTR.TipMeasZCoord				= modGearHXImp.TipCirZ;
							featTR.TipTeethNumber				= (short)modGearHXImp.TipCirNumTeeth;
							featTR.TipTeethList					= this.CalcTeethListString(featTR.TipTeethNumber, cylinderGear.BasicParams.ToothNum);
							featTR.TipLowerTol					= modGearHXImp.TipCirLowerTol;
							featTR.TipUpperTol					= modGearHXImp.TipCirUpperTol;
							featTR.RootDiamCircle				= modGearHXImp.RootCirDiam;
							featTR.RootMeasZCoord				= modGearHXImp.RootCirZ;
							featTR.RootTeethNumber				= (short)modGearHXImp.RootCirNumTeeth;
							featTR.RootTeethList				= this.CalcTeethListString(featTR.RootTeethNumber, cylinderGear.BasicParams.ToothNum);
							featTR.RootLowerTol					= modGearHXImp.RootCirLowerTol;
							featTR.RootUpperTol					= modGearHXImp.RootCirUpperTol;
							featTR.MeasureNow					= modGearHXImp.TRIfMeasure == 1 ? true : false;

							// The tip and root diameters are stored twice: in the tip/root feature
							// and in the gear's basic parameters.
							cylinderGear.BasicParams.TipCircleDiam								= modGearHXImp.TipCirDiam;
							cylinderGear.BasicParams.RootCircleDiam								= modGearHXImp.RootCirDiam;

							// Additional parameters
							mesCylGear.measParams.AlignmentFile									= modGearHXImp.AlignFile;
							// One AlignFile value fills three alignment fields.
							mesCylGear.measParams.AlignFileName									= modGearHXImp.AlignFile;
							mesCylGear.measParams.AlignAlignFile								= modGearHXImp.AlignFile;
							mesCylGear.measParams.AlignProbeFile								= modGearHXImp.AlignProbeID;
							// Every integer option here counts as true only when equal to 1.
							mesCylGear.measParams.UserSingleOneTip								= modGearHXImp.UseSingleAngle == 1;
							mesCylGear.measParams.ProbeFile										= modGearHXImp.ProbeID;
							mesCylGear.measParams.AAngle										= modGearHXImp.AAngle;
							mesCylGear.measParams.UseDiffPrb4ProfNLead							= modGearHXImp.DiffPrb4ProfNLead == 1;
							mesCylGear.measParams.ProbeFile4ProfNLead							= modGearHXImp.ProfNLeadPrbID;
							mesCylGear.measParams.PartProgramFile								= modGearHXImp.ProgramName;
							mesCylGear.measParams.UseAnalogProbe								= modGearHXImp.AnalogProbe == 1;
							mesCylGear.measParams.MoveSpeed										= modGearHXImp.MoveSpeed;
							mesCylGear.measParams.TouchSpeed									= modGearHXImp.TouchSpeed;
							mesCylGear.measParams.PrehitDist									= modGearHXImp.PrehitDist;
							mesCylGear.measParams.RetractDist									= modGearHXImp.RetractDist;
							// A zero clearance in the file is treated as unset. The default is 10
							// mm, or 10/25.4 ≈ 0.394 when the unit is not mm.
							if (modGearHXImp.ClrCircle != 0.0)
								mesCylGear.measParams.ClearanceDistance							= modGearHXImp.ClrCircle;
							else
							{
								mesCylGear.measParams.ClearanceDistance							= (cylinderGear.BasicParams.Unit == CYGearUnit.mm ?
									10.0 : 10.0/25.4);
							}
							// The same rule gives a default clearance height of 40 mm, or 40/25.4
							// ≈ 1.575 when the unit is not mm.
							if (modGearHXImp.ClrHeight != 0.0)
								mesCylGear.measParams.ClearanceHeight							= modGearHXImp.ClrHeight;
							else
							{
								mesCylGear.measParams.ClearanceHeight							= (cylinderGear.BasicParams.Unit == CYGearUnit.mm ?
									40.0 : 40.0/25.4);
							}
							// The alignment clearance follows the same rule, defaulting to 10 mm
							// or about 0.394 when the unit is not mm.
							if (modGearHXImp.AlignClr != 0.0)
								mesCylGear.measParams.AlignClearanceDist						= modGearHXImp.AlignClr;
							else
							{
								mesCylGear.measParams.AlignClearanceDist						= (cylinderGear.BasicParams.Unit == CYGearUnit.mm ?
									10.0 : 10.0/25.4);
							}
							mesCylGear.measParams.AlignMoveSpeed								= (int)modGearHXImp.AlignMoveSpeed;
							mesCylGear.measParams.AlignTouchSpeed								= (int)modGearHXImp.AlignTouchSpeed;
							mesCylGear.measParams.AlignPrehitDist								= modGearHXImp.AlignPrehitDist;
							mesCylGear.measParams.AlignRetractDist								= modGearHXImp.AlignRetractDist;
							mesCylGear.measParams.alignPlnPointNum								= modGearHXImp.PlnNumPts;
							mesCylGear.measParams.alignPlnStartAng								= modGearHXImp.PlnStrtAng;
							mesCylGear.measParams.alignPlnEndAng								= modGearHXImp.PlnEndAng;
							mesCylGear.measParams.alignCirPointNum								= modGearHXImp.CirNumPts;
							mesCylGear.measParams.alignCirStartAng								= modGearHXImp.CirStrtAng;
							mesCylGear.measParams.alignCirEndAng								= modGearHXImp.CirEndAng;
							mesCylGear.measParams.alignCylPointNum								= modGearHXImp.CylNumPts;
							mesCylGear.measParams.alignCylStartAng								= modGearHXImp.CylStrtAng;
							mesCylGear.measParams.alignCylEndAng								= modGearHXImp.CylEndAng;
							mesCylGear.measParams.ProbeHasWrist									= modGearHXImp.HasWrist == 1;
							mesCylGear.measParams.AlignProbeHasWrist							= modGearHXImp.AlnHasWrist == 1;
							// The boundary type arrives as text and must match exactly, including
							// case. Any other string keeps the default TypeOfBoundary.
							switch(modGearHXImp.BoundaryType)
							{
								case "Plane":
									mesCylGear.measParams.TypeOfBoundary							= BoundaryType.Plane;
									break;
								case "Sphere":
									mesCylGear.measParams.TypeOfBoundary							= BoundaryType.Sphere;
									break;
								case "Cylinder":
									mesCylGear.measParams.TypeOfBoundary							= BoundaryType.Cylinder;
									break;
								case "Cone":
									mesCylGear.measParams.TypeOfBoundary							= BoundaryType.Cone;
									break;
								default:
									break;
							}
							mesCylGear.measParams.BoundaryRadius								= modGearHXImp.BoundaryRadiusAngle;
							mesCylGear.measParams.CrossingNumber								= modGearHXImp.BoundaryCrossingNum;
							mesCylGear.measParams.MeasureNow									= modGearHXImp.IfMeasure == 1;
							// The polarity is reversed here: a new part program is requested when
							// NewPrg is 0, while the alignment program is new when newAlnPrg is 1.
							mesCylGear.measParams.CreateNewPartProgram							= modGearHXImp.NewPrg == 0;
							mesCylGear.measParams.IsAnalogScan									= modGearHXImp.ScanMode == 1;
							mesCylGear.measParams.AutoEvaluate									= modGearHXImp.IfEvalueAfterMeasure == 1;
							mesCylGear.measParams.AlignType										= modGearHXImp.AlignGearType;
							mesCylGear.measParams.AlignPartProgramFile							= modGearHXImp.AlignPrgFile;
							mesCylGear.measParams.AlignCreateNewPP								= modGearHXImp.newAlnPrg == 1;
							mesCylGear.measParams.AlignFlyOn									= modGearHXImp.AlignFlyOn == 1;
							mesCylGear.measParams.FlyMode										= modGearHXImp.MeasFlyOn == 1;
							mesCylGear.measParams.alignIsCircleExt								= modGearHXImp.AlignCircleType == 1;
							mesCylGear.measParams.alignIsCylinderExt 							= modGearHXImp.AlignCylinderType == 1;
							mesCylGear.measParams.AlignUseMultipleTipsDccCyl 					= modGearHXImp.AlignUseMultiTipsInCYL == 1;
							mesCylGear.measParams.AlignUseMultipleTipsZPoint 					= modGearHXImp.AlignUseMultiTipsInZPoint == 1;
							mesCylGear.measParams.AlignAAngleDccCyl 							= modGearHXImp.AlignAAngCyl;
							mesCylGear.measParams.AlignAAngleZPoint 							= modGearHXImp.AlignAAngZPoint;
							// The file's date and time go both to the measure here and to the plot
							// information below.
							mesCylGear.MeasDataTime												= modGearHXImp.DateTime;
							// Only the exact text RELEARN selects relearn mode. Any other value,
							// including lower case, means execute.
							if (modGearHXImp.ExecMode == "RELEARN")
								mesCylGear.measParams.ExecuteMode								= (int)ExecutionMode.Relearn;
							else
								mesCylGear.measParams.ExecuteMode								= (int)ExecutionMode.Execute;

							// Evaluated gear instance
							if (bCreateLogFile)
								logWriter.WriteLine("Create evaCylGear object.");
							// The analysis is created only after the measure is complete. Its plot
							// header then gets the part and report data, with Remarks going into
							// DrawingNo.
							evaCylGear															= new CYGAnalysis(mesCylGear);
							PlotInformation	plotInfo	= evaCylGear.plotInfo;
							plotInfo.PartNumber													= modGearHXImp.PartName;
							plotInfo.SerialNumber												= modGearHXImp.SerialNumber;
							plotInfo.Inspector													= modGearHXImp.Inspector;
							plotInfo.MachineID													= modGearHXImp.MachineID;
							plotInfo.Notation													= modGearHXImp.Notation;
							plotInfo.DateTime													= modGearHXImp.DateTime;
							plotInfo.ProgramNo													= modGearHXImp.ProgNum;
							plotInfo.DrawingNo													= modGearHXImp.Remarks;
						}
						else
						{
							// A failed OpenReadFile returns from inside the try. isFileOpened is
							// not set and the refresh tail is skipped.
							MessageBox.Show(strManager.GetString("SpecifiedFileCannotOpened"),
								strManager.GetString("Error"));
							return;
						}
					}
					catch (Exception ex)
					{
						// Any other exception is logged and shown. Execution then falls through to
						// mark the file opened and clean, keeping whatever objects were assigned
						// before the failure.
						if (bCreateLogFile)
							logWriter.WriteLine("Error message : " + ex.Message);
						MessageBox.Show(ex.Message);
					}					
					// This is reached after a full import or after a caught exception.
					isFileOpened = true;
					isDirty		 = false;
				}
			}

			// Open a ModGearHX file
			if (openBevelFileDlg.FilterIndex == 3)
			{
				// Index 3 exists only when both modules are enabled, and it is then the .gear
				// entry. It runs the same import as the index-2 else branch.
				string	fileName	= openBevelFileDlg.FileName;
				if (bCreateLogFile)
					logWriter.WriteLine("FilterIndex = 3, Import an old GearHX file.");
				fileType		= 2;
				ActiveFileName	= fileName;
				gearType		= GearType.CylinderGear;
				DrarenoBevelPoint	mesPoints		= null;
				double[]		doubleArray		= null;
				double[]		doubleArrayRight= null;
				if (bCreateLogFile)
					logWriter.WriteLine("Create MODGEARHXFILELib.ModGearHXImp object.");
				MODGEARHXFILELib.IModGearHXImp	modGearHXImp	= new MODGEARHXFILELib.ModGearHXImpClass() as MODGEARHXFILELib.IModGearHXImp;
				//read ModGearHX file
				if (bCreateLogFile)
					logWriter.WriteLine("Call OpenReadFile(): {0}", ActiveFileName);
				// As above, only a result of 1 leads into the import; any other value shows the
				// error and returns.
				int tempResult	= modGearHXImp.OpenReadFile(openBevelFileDlg.FileName);
				ActiveFileName	= openBevelFileDlg.FileName;
				if (bCreateLogFile)
					logWriter.WriteLine("End of calling OpenReadFile().");
				// Read gear file infomation
				try
				{
					if (tempResult == 1)
					{
						if (bCreateLogFile)
							logWriter.WriteLine("Create cylinderGear object.");
						// Basic parameters
						cylinderGear	= new RalraNor.Gear.CylinderGear.Lib.CylGear();

						cylinderGear.BasicParams.ToothNum									= modGearHXImp.TeethNum;
						cylinderGear.BasicParams.NormModule									= modGearHXImp.NormMod;
						cylinderGear.BasicParams.FaceWidth									= modGearHXImp.FaceWidth;
						cylinderGear.BasicParams.AddendumModifier							= modGearHXImp.AddenModifier;
						cylinderGear.BasicParams.PressAngle									= modGearHXImp.PressAng;
						cylinderGear.BasicParams.HelixAngle									= modGearHXImp.HelixAngle;
						cylinderGear.BasicParams.IsSegmentGear								= modGearHXImp.IfSegmentGear == 1 ? true : false;
						cylinderGear.BasicParams.SegmentIntervalsToothNo					= modGearHXImp.Interval;
						// Codes outside 0 to 3 keep the default QualityStandard.
						switch(modGearHXImp.Standard)
						{
							//	0 - VDI2612 1957 (German) 
							//	1 - AGMA 2000 
							//	2 - DIN 3962 1978 (German) 
							//	3 - BS 436 Part 3 1940
							case 0:
								cylinderGear.BasicParams.QualityStandard					= CYGQualityStandard.VDI;
								break;
							case 1:
								cylinderGear.BasicParams.QualityStandard					= CYGQualityStandard.AGMA;
								break;
							case 2:
								cylinderGear.BasicParams.QualityStandard					= CYGQualityStandard.DIN;
								break;
							case 3:
								cylinderGear.BasicParams.QualityStandard					= CYGQualityStandard.BS;
								break;
							default:
								break;
						}
						cylinderGear.BasicParams.QualityGrade								= modGearHXImp.QualityGrade;
						switch(modGearHXImp.GearType)
						{
							case 0:
								cylinderGear.BasicParams.Orientation						= CYGearOrientation.External;
								break;
							case 1:
								cylinderGear.BasicParams.Orientation						= CYGearOrientation.Internal;
								break;
							default:
								break;
						}
						// Same mapping as before: 0 is spur with no direction, 1 is right-hand
						// helix, 2 is left-hand helix.
						switch(modGearHXImp.HelicalDirection)
						{
							case 0:
								cylinderGear.BasicParams.GearType							= CYGearType.Spur;
								cylinderGear.BasicParams.HelixDirection						= CYGearHelixDirection.None;
								break;
							case 1:
								cylinderGear.BasicParams.GearType							= CYGearType.Helix;
								cylinderGear.BasicParams.HelixDirection						= CYGearHelixDirection.Right;
								break;
							case 2:
								cylinderGear.BasicParams.GearType							= CYGearType.Helix;
								cylinderGear.BasicParams.HelixDirection						= CYGearHelixDirection.Left;
								break;
							default:
								break;
						}
						// Unit code 0 is inch and 1 is mm. The clearance defaults below depend on
						// it.
						switch(modGearHXImp.Unit)
						{
							case 0:
								cylinderGear.BasicParams.Unit								= CYGearUnit.inch;
								break;
							case 1:
								cylinderGear.BasicParams.Unit								= CYGearUnit.mm;
								break;
							default:
								break;
						}

						// Profile measure parameters 
						if (bCreateLogFile)
							logWriter.WriteLine("Create mesCylGear object.");
						// The features are filled in place through references into this measure.
						mesCylGear	= new CYGMeasure(cylinderGear);
						CYGProfile	featProfile	= mesCylGear.measFeatures.featProfile;

						featProfile.TeethNumber				= (short)modGearHXImp.ProfileNumTeeth;
						// ToothNum is already set, as the teeth list needs.
						featProfile.TeethList				= CalcTeethListString(featProfile.TeethNumber, cylinderGear.BasicParams.ToothNum);
						featProfile.StartDiameter			= modGearHXImp.ProfileStartDiam;
						featProfile.EndDiameter				= modGearHXImp.ProfileEndDiam;
						featProfile.ZCoordMeas				= modGearHXImp.ProfileMeasDepth;
						featProfile.ScanSpeed				= modGearHXImp.ProfileScanSpeed;
						featProfile.ScanDensity				= modGearHXImp.ProfileScanDensity;
						// Eval param
						featProfile.EvaParams.StartEvalRange= modGearHXImp.ProfileStartEval;
						featProfile.EvaParams.EndEvalRange	= modGearHXImp.ProfileEndEval;
						featProfile.EvaParams.EvalCrown		= modGearHXImp.ProfileEvalCrowning	== 1 ? true : false;
						featProfile.EvaParams.MaxCrown		= modGearHXImp.ProfileMaxCrown;
						featProfile.EvaParams.MinCrown		= modGearHXImp.ProfileMinCrown;
						featProfile.EvaParams.MagnDev		= modGearHXImp.ProfileMagDev;
						featProfile.EvaParams.MagnRange		= modGearHXImp.ProfileMagRange;
						featProfile.EvaParams.TolTotalDev	= modGearHXImp.ProfileTolFA;
						featProfile.EvaParams.TolProfError	= modGearHXImp.ProfileTolAGMA;
						featProfile.EvaParams.TolFormDev	= modGearHXImp.ProfileTolFFA;
						featProfile.EvaParams.TolAngleDev	= modGearHXImp.ProfileTolFHA;

						featProfile.MeasureNow				= modGearHXImp.ProfileIfMeasure == 1 ? true : false;
						featProfile.MeasuredData.Clear();	// Clear all the old data

						#region Read profile measuremen points if profile measured
						if (bCreateLogFile)
							logWriter.WriteLine("Reading profile data...");
						// This branch reads profile points only if the file reports measured teeth
						// and profile measuring is switched on. With MeasureNow false, the flag is
						// cleared even when points exist in the file.
						if (modGearHXImp.ProfileMeasNumTeeth > 0 && featProfile.MeasureNow)
						{
							try
							{
								for (int i = 0; i < featProfile.TeethNumber; i++)
								{
									ToothPoints	toothPoints		= new ToothPoints();

									toothPoints.ToothIndex		= (short)i;							// In PC-DMIS it starts form 0
									modGearHXImp.ProfToothIndex = (short)i;							// In PC-DMIS it starts from 0
									// Left side
									for (short j = 0; j < modGearHXImp.ProfLNumHits; j++)
									{
										// The side is passed as 0 for the left flank and 1 for the
										// right. Hits are 1-based and the seventh value is
										// doubled, as in the other import.
										doubleArray				= (double[])(object)
											(modGearHXImp.get_ProfilePoints((short)i, (short)(j + 1), (short)0));
										mesPoints				= new DrarenoBevelPoint(doubleArray[0], doubleArray[1],
											doubleArray[2], doubleArray[3], doubleArray[4],
											doubleArray[5], doubleArray[6] * 2);
										toothPoints.LeftPoints.Add(mesPoints);
										doubleArray				= null;
									}
									// Right side
									for (short j = 0; j < modGearHXImp.ProfRNumHits; j++)
									{
										doubleArrayRight		= (double[])(object)
											(modGearHXImp.get_ProfilePoints((short)i, (short)(j + 1), (short)1));
										mesPoints				= new DrarenoBevelPoint(doubleArrayRight[0],
											doubleArrayRight[1], doubleArrayRight[2], doubleArrayRight[3],
											doubleArrayRight[4], doubleArrayRight[5], doubleArrayRight[6] * 2);
										toothPoints.RightPoints.Add(mesPoints);
										doubleArrayRight		= null;
									}

									featProfile.MeasuredData.Add(toothPoints);
									// The flag turns true once one tooth is stored.
									mesCylGear.IsProfileMeasured= true;
								}
							}
							catch (Exception ex)
							{
                                MessageBox.Show(strManager.GetString("ErrorImportingProfileMeasuredPoints") + ", " + ex.Message, strManager.GetString("Error"));
								// Already stored teeth stay in MeasuredData.
								mesCylGear.IsProfileMeasured	= false;
							}
						}
						else
							mesCylGear.IsProfileMeasured		= false;
						#endregion

						// Helix param
						CYGHelix		featHelix	= mesCylGear.measFeatures.featHelix;

						featHelix.TeethNumber				= (short)modGearHXImp.HelixNumTeeth;
						featHelix.TeethList					= CalcTeethListString(featHelix.TeethNumber, cylinderGear.BasicParams.ToothNum);
						featHelix.StartZCoord				= modGearHXImp.HelixStartZ;
						featHelix.EndZCoord					= modGearHXImp.HelixEndZ;
						featHelix.MeasDiameter				= modGearHXImp.HelixMeasDiam;
						featHelix.ScanSpeed					= modGearHXImp.HelixScanSpeed;
						featHelix.ScanDensity				= modGearHXImp.HelixScanDensity;
						// Eval parameters
						featHelix.EvaParams.StartEvalRange	= modGearHXImp.HelixStartEval;
						featHelix.EvaParams.EndEvalRange	= modGearHXImp.HelixEndEval;
						featHelix.EvaParams.EvalCrown		= modGearHXImp.HelixEvalCrowning	== 1 ? true : false;
						featHelix.EvaParams.MaxCrown		= modGearHXImp.HelixMaxCrown;
						featHelix.EvaParams.MinCrown		= modGearHXImp.HelixMinCrown;
						featHelix.EvaParams.MagnDev			= modGearHXImp.HelixMagDev;
						featHelix.EvaParams.MagnRange		= modGearHXImp.HelixMagRange;
						featHelix.EvaParams.TolTotalDev		= modGearHXImp.HelixTolFA;
						featHelix.EvaParams.TolHelixError	= modGearHXImp.HelixTolAGMA;
						featHelix.EvaParams.TolFormDev		= modGearHXImp.HelixTolFFA;
						featHelix.EvaParams.TolAngleDev		= modGearHXImp.HelixTolFHA;

						featHelix.MeasureNow				= modGearHXImp.HelixIfMeasure == 1 ? true : false;
						featHelix.MeasuredData.Clear();		// Clear all the old data

						#region Read helix measured points if helix measured
						if (bCreateLogFile)
							logWriter.WriteLine("Reading helix data...");
						// Helix points have the same double gate: measured helix teeth in the file
						// and helix measuring switched on.
						if (modGearHXImp.HelixMeasNumTeeth > 0 && featHelix.MeasureNow)
						{
							try
							{
								for (int i = 0; i < featHelix.TeethNumber; i++)
								{
									ToothPoints	toothPoints		= new ToothPoints();

									toothPoints.ToothIndex		= (short)i;							// In PC-DMIS it starts from 0
									modGearHXImp.HelixToothIndex= (short)i;							//C# starts from 0
									// Left side
									for (short j = 0; j < modGearHXImp.HelixLNumHits; j++)
									{
										// The left side is 0 and the right side is 1. Hits are
										// 1-based and the seventh value is doubled.
										doubleArray				= (double[])(object)
											(modGearHXImp.get_HelixPoints((short)i, (short)(j + 1), (short)0));
										mesPoints				= new DrarenoBevelPoint(doubleArray[0],
											doubleArray[1], doubleArray[2], doubleArray[3], doubleArray[4],
											doubleArray[5], doubleArray[6] * 2);
										toothPoints.LeftPoints.Add(mesPoints);
										doubleArray				= null;
									}
									// Right side
									for (short j = 0; j < modGearHXImp.HelixRNumHits; j++)
									{
										doubleArrayRight		= (double[])(object)
											(modGearHXImp.get_HelixPoints((short)i, (short)(j + 1), (short)1));
										mesPoints				= new DrarenoBevelPoint(doubleArrayRight[0],
											doubleArrayRight[1], doubleArrayRight[2], doubleArrayRight[3],
											doubleArrayRight[4], doubleArrayRight[5], doubleArrayRight[6] * 2);
										toothPoints.RightPoints.Add(mesPoints);
										doubleArrayRight		= null;
									}

									featHelix.MeasuredData.Add(toothPoints);
									// The flag turns true once one tooth is stored.
									mesCylGear.IsHelixMeasured	= true;
								}
							}
							catch (Exception ex)
							{
                                MessageBox.Show(strManager.GetString("ErrorImportingHelixMeasuredPoints") + ", " + ex.Message, strManager.GetString("Error"));
								// Already stored teeth stay in MeasuredData.
								mesCylGear.IsHelixMeasured = false;
							}
						}
						else
							mesCylGear.IsHelixMeasured = false;
						#endregion

						CYGPitch		featPitch	= mesCylGear.measFeatures.featPitch;

						featPitch.MeasDiameter				= modGearHXImp.PRDiam;
						featPitch.MeasZCoord				= modGearHXImp.PRZ;
						featPitch.EvaParams.BallSize		= modGearHXImp.PRBallSize;
						featPitch.EvaParams.MaxOverBall		= modGearHXImp.PRMaxOverBalls;
						featPitch.EvaParams.MinOverBall		= modGearHXImp.PRMinOverBalls;
						featPitch.EvaParams.PlotMagnPitch	= (long)modGearHXImp.PRMagPitchErr;
						featPitch.EvaParams.PlotMagnRunout	= (long)modGearHXImp.PRMagRunout;
						featPitch.EvaParams.TolAdjPitchError= modGearHXImp.PRTolAPE;
						featPitch.EvaParams.TolCumPitchError= modGearHXImp.PRTolCPE;
						featPitch.EvaParams.TolIndPitchError= modGearHXImp.PRTolIPE;
						featPitch.EvaParams.TolRunout		= modGearHXImp.PRTolRunout;
						featPitch.EvaParams.ThickNom		= modGearHXImp.PRThickness;
						featPitch.EvaParams.ThickMax		= modGearHXImp.PRThicknessUT;
						featPitch.EvaParams.ThickMin		= modGearHXImp.PRThicknessLT;
						// This branch also turns off EvalSpanOverTeeth for the pitch evaluation.
						// The index-2 import leaves it as the constructor set it.
						featPitch.EvaParams.EvalSpanOverTeeth	= false;
						// ThickSteps not read, it is a level inside the Profile branch
						featPitch.MeasureNow				= modGearHXImp.PRIfMeasure == 1 ? true : false;
						featPitch.LeftPoints.Clear();
						featPitch.RightPoints.Clear();

						#region Read pitch measured points if pitch measured
						if (bCreateLogFile)
							logWriter.WriteLine("Reading pitch data...");
						// Pitch points are gated only by PRMeasNumTeeth, not by MeasureNow, and
						// one pair is read per gear tooth. Here the sides are given as LRSide
						// values.
						if (modGearHXImp.PRMeasNumTeeth > 0)
						{
							try
							{
								mesPoints				= null;
								doubleArray				= null;
								doubleArrayRight		= null;

								// ToothNum must fit in a short for the loop counter.
								short	teethNumber	= (short)cylinderGear.BasicParams.ToothNum;
								for (short i = 0; i < teethNumber; i++)
								{
									doubleArray				= (double[])(object)(modGearHXImp.get_PitchPoint(i, (short)LRSide.Left));
									mesPoints				= new DrarenoBevelPoint(doubleArray[0],
										doubleArray[1], doubleArray[2], doubleArray[3], doubleArray[4],
										doubleArray[5], doubleArray[6] * 2);
									featPitch.LeftPoints.Add(mesPoints);
									doubleArray				= null;

									doubleArrayRight		= (double[])(object)(modGearHXImp.get_PitchPoint(i, (short)LRSide.Right));
									mesPoints				= new DrarenoBevelPoint(doubleArrayRight[0],
										doubleArrayRight[1], doubleArrayRight[2], doubleArrayRight[3],
										doubleArrayRight[4], doubleArrayRight[5], doubleArrayRight[6] * 2);
									featPitch.RightPoints.Add(mesPoints);
									doubleArrayRight		= null;
								}

								// The flag is set once after the whole loop finishes.
								mesCylGear.IsPitchMeasured	= true;
							}
							catch (Exception ex)
							{
                                MessageBox.Show(strManager.GetString("ErrorImportingPitchMeasuredPoints") + ", " + ex.Message, strManager.GetString("Error"));
								// Points read before the failure stay in the lists.
								mesCylGear.IsPitchMeasured	= false;
							}
						}
						else
							mesCylGear.IsPitchMeasured		= false;
						#endregion

						// Tip and root parameters
						CYGTipRoot	featTR		= mesCylGear.measFeatures.featTipRoot;

						featTR.TipDiamCircle				= modGearHXImp.TipCirDiam;
						featTR.TipMeasZCoord				= modGearHXImp.TipCirZ;
						featTR.TipTeethNumber				= (short)modGearHXImp.TipCirNumTeeth;
						// Tip and root teeth lists use the gear's total tooth count, like the
						// other lists.
						featTR.TipTeethList					= CalcTeethListString(featTR.TipTeethNumber, cylinderGear.BasicParams.ToothNum);
						featTR.TipLowerTol					= modGearHXImp.TipCirLowerTol;
						featTR.TipUpperTol					= modGearHXImp.TipCirUpperTol;
						featTR.RootDiamCircle				= modGearHXImp.RootCirDiam;
						featTR.RootMeasZCoord				= modGearHXImp.RootCirZ;
						featTR.RootTeethNumber				= (short)modGearHXImp.RootCirNumTeeth;
						featTR.RootTeethList				= CalcTeethListString(featTR.RootTeethNumber, cylinderGear.BasicParams.ToothNum);
						featTR.RootLowerTol					= modGearHXImp.RootCirLowerTol;
						featTR.RootUpperTol					= modGearHXImp.RootCirUpperTol;
						featTR.MeasureNow					= modGearHXImp.TRIfMeasure == 1 ? true : false;

						// The diameters go both into the feature and into the gear's basic
						// parameters.
						cylinderGear.BasicParams.TipCircleDiam								= modGearHXImp.TipCirDiam;
						cylinderGear.BasicParams.RootCircleDiam								= modGearHXImp.RootCirDiam;

						// Additional parameters
						mesCylGear.measParams.AlignmentFile									= modGearHXImp.AlignFile;
						mesCylGear.measParams.AlignFileName									= modGearHXImp.AlignFile;
						mesCylGear.measParams.AlignAlignFile								= modGearHXImp.AlignFile;
						mesCylGear.measParams.AlignProbeFile								= modGearHXImp.AlignProbeID;
						mesCylGear.measParams.UserSingleOneTip								= modGearHXImp.UseSingleAngle == 1;
						mesCylGear.measParams.ProbeFile										= modGearHXImp.ProbeID;
						mesCylGear.measParams.AAngle										= modGearHXImp.AAngle;
						mesCylGear.measParams.UseDiffPrb4ProfNLead							= modGearHXImp.DiffPrb4ProfNLead == 1;
						mesCylGear.measParams.ProbeFile4ProfNLead							= modGearHXImp.ProfNLeadPrbID;
						mesCylGear.measParams.PartProgramFile								= modGearHXImp.ProgramName;
						mesCylGear.measParams.UseAnalogProbe								= modGearHXImp.AnalogProbe == 1;
						mesCylGear.measParams.MoveSpeed										= modGearHXImp.MoveSpeed;
						mesCylGear.measParams.TouchSpeed									= modGearHXImp.TouchSpeed;
						mesCylGear.measParams.PrehitDist									= modGearHXImp.PrehitDist;
						mesCylGear.measParams.RetractDist									= modGearHXImp.RetractDist;
						// A zero clearance in the file means use the default of 10 mm, or about
						// 0.394 when the unit is not mm.
						if (modGearHXImp.ClrCircle != 0.0)
							mesCylGear.measParams.ClearanceDistance							= modGearHXImp.ClrCircle;
						else
						{
							mesCylGear.measParams.ClearanceDistance							= (cylinderGear.BasicParams.Unit == CYGearUnit.mm ?
								10.0 : 10.0/25.4);
						}
						// A zero height means use the default of 40 mm, or about 1.575 when the
						// unit is not mm.
						if (modGearHXImp.ClrHeight != 0.0)
							mesCylGear.measParams.ClearanceHeight							= modGearHXImp.ClrHeight;
						else
						{
							mesCylGear.measParams.ClearanceHeight							= (cylinderGear.BasicParams.Unit == CYGearUnit.mm ?
								40.0 : 40.0/25.4);
						}
						// A zero alignment clearance means use the default of 10 mm, or about
						// 0.394 when the unit is not mm.
						if (modGearHXImp.AlignClr != 0.0)
							mesCylGear.measParams.AlignClearanceDist						= modGearHXImp.AlignClr;
						else
						{
							mesCylGear.measParams.AlignClearanceDist						= (cylinderGear.BasicParams.Unit == CYGearUnit.mm ?
								10.0 : 10.0/25.4);
						}
						mesCylGear.measParams.AlignMoveSpeed								= (int)modGearHXImp.AlignMoveSpeed;
						mesCylGear.measParams.AlignTouchSpeed								= (int)modGearHXImp.AlignTouchSpeed;
						mesCylGear.measParams.AlignPrehitDist								= modGearHXImp.AlignPrehitDist;
						mesCylGear.measParams.AlignRetractDist								= modGearHXImp.AlignRetractDist;
						mesCylGear.measParams.alignPlnPointNum								= modGearHXImp.PlnNumPts;
						mesCylGear.measParams.alignPlnStartAng								= modGearHXImp.PlnStrtAng;
						mesCylGear.measParams.alignPlnEndAng								= modGearHXImp.PlnEndAng;
						mesCylGear.measParams.alignCirPointNum								= modGearHXImp.CirNumPts;
						mesCylGear.measParams.alignCirStartAng								= modGearHXImp.CirStrtAng;
						mesCylGear.measParams.alignCirEndAng								= modGearHXImp.CirEndAng;
						mesCylGear.measParams.alignCylPointNum								= modGearHXImp.CylNumPts;
						mesCylGear.measParams.alignCylStartAng								= modGearHXImp.CylStrtAng;
						mesCylGear.measParams.alignCylEndAng								= modGearHXImp.CylEndAng;
						mesCylGear.measParams.ProbeHasWrist									= modGearHXImp.HasWrist == 1;
						mesCylGear.measParams.AlignProbeHasWrist							= modGearHXImp.AlnHasWrist == 1;
						// The text must match exactly; other strings keep the default boundary
						// type.
						switch(modGearHXImp.BoundaryType)
						{
							case "Plane":
								mesCylGear.measParams.TypeOfBoundary							= BoundaryType.Plane;
								break;
							case "Sphere":
								mesCylGear.measParams.TypeOfBoundary							= BoundaryType.Sphere;
								break;
							case "Cylinder":
								mesCylGear.measParams.TypeOfBoundary							= BoundaryType.Cylinder;
								break;
							case "Cone":
								mesCylGear.measParams.TypeOfBoundary							= BoundaryType.Cone;
								break;
							default:
								break;
						}
						mesCylGear.measParams.BoundaryRadius								= modGearHXImp.BoundaryRadiusAngle;
						mesCylGear.measParams.CrossingNumber								= modGearHXImp.BoundaryCrossingNum;
						mesCylGear.measParams.MeasureNow									= modGearHXImp.IfMeasure == 1;
						// A new part program is requested when NewPrg is 0. The alignment program
						// uses the opposite convention (newAlnPrg == 1).
						mesCylGear.measParams.CreateNewPartProgram							= modGearHXImp.NewPrg == 0;
						mesCylGear.measParams.IsAnalogScan									= modGearHXImp.ScanMode == 1;
						mesCylGear.measParams.AutoEvaluate									= modGearHXImp.IfEvalueAfterMeasure == 1;
						mesCylGear.measParams.AlignType										= modGearHXImp.AlignGearType;
						mesCylGear.measParams.AlignPartProgramFile							= modGearHXImp.AlignPrgFile;
						mesCylGear.measParams.AlignCreateNewPP								= modGearHXImp.newAlnPrg == 1;
						mesCylGear.measParams.AlignFlyOn									= modGearHXImp.AlignFlyOn == 1;
						mesCylGear.measParams.FlyMode										= modGearHXImp.MeasFlyOn == 1;
						mesCylGear.measParams.alignIsCircleExt								= modGearHXImp.AlignCircleType == 1;
						mesCylGear.measParams.alignIsCylinderExt 							= modGearHXImp.AlignCylinderType == 1;
						mesCylGear.measParams.AlignUseMultipleTipsDccCyl 					= modGearHXImp.AlignUseMultiTipsInCYL == 1;
						mesCylGear.measParams.AlignUseMultipleTipsZPoint 					= modGearHXImp.AlignUseMultiTipsInZPoint == 1;
						mesCylGear.measParams.AlignAAngleDccCyl 							= modGearHXImp.AlignAAngCyl;
						mesCylGear.measParams.AlignAAngleZPoint 							= modGearHXImp.AlignAAngZPoint;
						mesCylGear.MeasDataTime												= modGearHXImp.DateTime;
						// Only the exact text RELEARN selects relearn mode; anything else means
						// execute.
						if (modGearHXImp.ExecMode == "RELEARN")
							mesCylGear.measParams.ExecuteMode								= (int)ExecutionMode.Relearn;
						else
							mesCylGear.measParams.ExecuteMode								= (int)ExecutionMode.Execute;

						// Evaluated gear instance
						if (bCreateLogFile)
							logWriter.WriteLine("Create evaCylGear object.");
						// The analysis wraps the completed measure, and its plot header takes the
						// report fields, with Remarks going into DrawingNo.
						evaCylGear															= new CYGAnalysis(mesCylGear);
						PlotInformation	plotInfo	= evaCylGear.plotInfo;
						plotInfo.PartNumber													= modGearHXImp.PartName;
						plotInfo.SerialNumber												= modGearHXImp.SerialNumber;
						plotInfo.Inspector													= modGearHXImp.Inspector;
						plotInfo.MachineID													= modGearHXImp.MachineID;
						plotInfo.Notation													= modGearHXImp.Notation;
						plotInfo.DateTime													= modGearHXImp.DateTime;
						plotInfo.ProgramNo													= modGearHXImp.ProgNum;
						plotInfo.DrawingNo													= modGearHXImp.Remarks;
					}
					else
					{
                        // This returns before isFileOpened is set and skips the refresh tail.
                        MessageBox.Show(strManager.GetString("SpecifiedFileCannotOpened"),
							strManager.GetString("Error"));
						return;
					}
				}
				catch (Exception ex)
				{
					// The exception is logged and shown. Execution then falls through to mark the
					// file opened with whatever was assigned before it.
					if (bCreateLogFile)
						logWriter.WriteLine("Error message : " + ex.Message);
					MessageBox.Show(ex.Message);
				}					
				isFileOpened = true;
				isDirty		 = false;
			}

			// The shared tail for every path that did not return: the title from ActiveFileName,
			// then the item tree.
			if (bCreateLogFile)
				logWriter.WriteLine("Reading gear file is complete.");
			UpdateTitle(ActiveFileName);
			UpdateItemsTree();

            // isDirty is cleared here for all paths, including the .pdg branch, which never sets
            // it itself.
            isDirty = false;
			// UI state is refreshed with true, the parameter panel visibility is set and the
			// define-gear handler is called with the same sender and arguments, so the gear
			// definition comes up right after loading.
			UpdateUIStatus(true);
			SetupParameterTreePanelVisibility();
			defineGearToolStripMenuItem_Click(sender, e);
			// This clears the hint set before the dialog opened. Only paths that reach the tail
			// clear it.
			this.lblMessage.Text = "";
		}
		#endregion
	}
}
