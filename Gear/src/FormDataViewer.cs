/*
 * Shows and exports the measured points that the parent FormMain holds for either a cylinder gear
 * or a spiral bevel gear. The three toolbar combo boxes choose the feature, the flank and the
 * tooth. Each change calls DisplayData, which clears the list view, dispatches on gear type and
 * then on feature type, and lets a leaf method add one nine-column row per point. The Export
 * button goes through the same dispatch via ExportToFile, whose helpers append a tab-aligned text
 * table to the shared _dataStream field before it is written to the chosen file. Tooth labels come
 * either from the TeethListForTopography array set by the caller or from comma-separated lists
 * parsed from the feature objects.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.IO;
using System.Globalization;

using RalraNor.Gear.SpiralBevelGear.Lib;
using RalraNor.Gear.CylinderGear.Lib;

namespace RalraNor.Gear
{
	public partial class FormDataViewer : Form
	{
		/// <summary>
		/// Holds the window passed to the constructor. Every display and export method reads the
		/// measured features and gear parameters from it through GetParentWindow.
		/// </summary>
		private FormMain _parentWindow;
		/// <summary>
		/// Export buffer. ExportToFile empties it, exactly one export helper appends a header and
		/// rows, and ExportToFile then writes the whole buffer in one call.
		/// </summary>
		private string _dataStream = string.Empty;
		/// <summary>
		/// Selects the data branch: 0 reads the cylinder-gear measurements and 1 the spiral-bevel
		/// ones. Any other value makes both display and export produce no rows.
		/// </summary>
		private int _gearType;
		private int _teethNum;
		private string _profileTeethList;
		private string _helixTeethList;
		/// <summary>
		/// Indexed by the position of each entry in the topography measured data to label its rows,
		/// so it needs at least as many elements as the entries shown. A null or shorter array
		/// throws inside the topography methods.
		/// </summary>
		private int[] _topoTeethList;

		#region Properties
		public int TeethNumber
		{
			get { return _teethNum; }
			set { _teethNum = value; }
		}
		public int TypeOfGear
		{
			get { return _gearType; }
			set { _gearType = value; }
		}
		/// <summary>
		/// Must be assigned before a bevel topography display or export, because those methods
		/// index it directly for the Tooth column.
		/// </summary>
		public int[] TeethListForTopography
		{
			get { return _topoTeethList; }
			set { _topoTeethList = value; }
		}
		public string TeethListForHelixLead
		{
			get { return _helixTeethList; }
			set { _helixTeethList = value; }
		}
		public string TeethListForProfile
		{
			get { return _profileTeethList; }
			set { _profileTeethList = value; }
		}
		#endregion Properties

		#region Events handlers
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="main">FormMain</param>
		public FormDataViewer( FormMain main )
		{
			InitializeComponent();
			// The parent reference is only read later, when a selection changes or Export is
			// clicked, so storing it after InitializeComponent is enough.
			_parentWindow = main;
		}

		/// <summary>
		/// Load event
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void FormDataViewer_Load( object sender, EventArgs e )
		{
		}

		/// <summary>
		/// SelectedIndexChanged event handler
		/// 'Feature / Measure Type' combo-box.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void cboFeatType_SelectedIndexChanged( object sender, EventArgs e )
		{
			// All three selection handlers rebuild the list from the current indexes of all three
			// combo boxes, so changing one keeps the other two choices. While a box is still empty
			// its index is -1, and DisplayData returns without doing anything.
			try
			{
				DisplayData( _gearType, cboTFeatType.SelectedIndex, cboTFlank.SelectedIndex, cboTToothNo.SelectedIndex );
			}
			catch( Exception ex )
			{
				// Emptied so that rows added before the failure do not stay visible beside the
				// error message.
				listViewFeatData.Items.Clear();
				MessageBox.Show( ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error );
			}
		}

		/// <summary>
		/// SelectedIndexChanged event handler
		/// 'Measurement Feature' - Flank combo-box.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void cboFlankMode_SelectedIndexChanged( object sender, System.EventArgs e )
		{
			try
			{
				// Flank index 0 shows both flanks. Indexes 1 and 2 pick one flank, whose label
				// depends on the gear type: 1 is CV and 2 is CC for a bevel gear, while 1 is L and
				// 2 is R for a cylinder gear.
				DisplayData( _gearType, cboTFeatType.SelectedIndex, cboTFlank.SelectedIndex, cboTToothNo.SelectedIndex );
			}
			catch( Exception ex )
			{
				listViewFeatData.Items.Clear();
				MessageBox.Show( ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error );
			}
		}

		/// <summary>
		/// SelectedIndexChanged event handler
		/// 'Tooth' combo-box.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void cboToothIndex_SelectedIndexChanged( object sender, System.EventArgs e )
		{
			try
			{
				// Tooth index 0 means every tooth. Index n keeps only the n-th entry of the
				// measured data, counted from 1 in list order; this position is not necessarily
				// the tooth number printed in the Tooth column.
				DisplayData( _gearType, cboTFeatType.SelectedIndex, cboTFlank.SelectedIndex, cboTToothNo.SelectedIndex );
			}
			catch( Exception ex )
			{
				listViewFeatData.Items.Clear();
				MessageBox.Show( ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error );
			}
		}

		/// <summary>
		/// Click event
		/// 'Export' button.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnExport_Click( object sender, EventArgs e )
		{
			try
			{
				// The filter limits the dialog to .txt names. The combo indexes are read only
				// after OK, so a cancelled dialog writes nothing.
				SaveFileDialog sfd = new SaveFileDialog();
				sfd.Filter = "Text File(*.txt)|*.txt";

				if( sfd.ShowDialog() == DialogResult.OK )
				{
					int featType = cboTFeatType.SelectedIndex;
					int flank = cboTFlank.SelectedIndex;
					int toothNo = cboTToothNo.SelectedIndex;

					ExportToFile( sfd.FileName, _gearType, featType, flank, toothNo );
				}
			}
			catch( Exception ex )
			{
				// Errors from ExportToFile and its helpers, including file access failures, arrive
				// here and are shown without touching the list view.
				MessageBox.Show( ex.Message, "Error" );
			}
		}

		/// <summary>
		/// Click event
		/// 'Close' button.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnExit_Click( object sender, EventArgs e )
		{
			this.Close();
		}
		#endregion Events handlers

		#region Private methods
		/// <summary>
		/// Gets parent window of this class.
		/// </summary>
		/// <returns>FormMain</returns>
		private FormMain GetParentWindow()
		{
			return _parentWindow;
		}

		/// <summary>
		/// Displays data for supplied parameters.
		/// </summary>
		/// <param name="gearType">Gear type: 0 - cylinder gear, 1 - spiral bevel gear</param>
		/// <param name="featType">Feature type</param>
		/// <param name="flankMode">Flank mode</param>
		/// <param name="toothNo">Tooth index (0 - all)</param>
		public void DisplayData( int gearType, int featType, int flankMode, int toothNo )
		{
			try
			{
				// An unselected flank or tooth box (-1) means there is nothing valid to show yet,
				// so this returns before the clear and the current rows stay as they are.
				if( flankMode == -1 || toothNo == -1 )
					return;

				// The leaf methods clear the list again. A feature index that matches no branch,
				// such as -1, leaves the list empty.
				listViewFeatData.Items.Clear();

				if( gearType == 0 )	// Cylinder gear
				{
					DisplayCYGData( featType, flankMode, toothNo );
				}
				else if( gearType == 1 ) // Spiral bevel gear
				{
					DisplayBVGData( featType, flankMode, toothNo );
				}
			}
			catch( Exception ex_data )
			{
				// Passes the failure up to the combo-box handler that called this method, which
				// shows the message.
				throw ex_data;
			}
		}

		/// <summary>
		/// Exports data to file for supplied parameters.
		/// </summary>
		/// <param name="fileName">Filename</param>
		/// <param name="gearType">Gear type: 0 - cylinder gear, 1 - spiral bevel gear</param>
		/// <param name="featType">Feature type</param>
		/// <param name="mode">Flank mode</param>
		/// <param name="toothNo">Tooth Index(0 - all)</param>
		public void ExportToFile( string fileName, int gearType, int featType, int mode, int toothNo )
		{
			try
			{
				// Check if we have valid data first.
				if( mode == -1 || toothNo == -1 )
					return;

				// Emptied before each export so the file holds only this run's table. If the
				// chosen feature object is null, the helper returns without appending, and an
				// empty file is still written below.
				_dataStream = string.Empty;

				if( gearType == 0 ) // Cylinder gear
				{
					ExportCYGData( featType, mode, toothNo );
				}
				else if( gearType == 1 ) // Spiral bevel gear
				{
					ExportBVGData( featType, mode, toothNo );
				}

				// Export data to file
				StreamWriter sw = new StreamWriter( fileName );
				// StreamWriter built from a path alone creates the file or overwrites an existing
				// one, writing UTF-8 text.
				sw.Write( _dataStream );
				sw.Close();
			}
			catch( Exception ex_export )
			{
				throw ex_export;
			}
		}
		#endregion Private methods

		#region Private methods: Display/Export bevel methods
		/// <summary>
		/// Displays bevel gear measured results for
		/// supplied parameters.
		/// </summary>
		/// <param name="featType">Feature type</param>
		/// <param name="flankMode">Flank mode</param>
		/// <param name="toothNo">Tooth index(0 - all)</param>
		private void DisplayBVGData( int featType, int flankMode, int toothNo )
		{
			try
			{
				FormMain theWindow = GetParentWindow();

				// Pitch was measured
				if( featType == 0 )
				{
					// For a bevel gear, feature index 0 is pitch and 1 is topography; any other
					// index adds no rows.
					DisplayBVGPitchRunoutData( flankMode );
				}
				else
					// Topograph was measured
					if( featType == 1 )
					{
						DisplayBVGTopographyData( flankMode, toothNo );
					}
			}
			catch( Exception exp )
			{
				throw exp;
			}
		}

		/// <summary>
		/// Displays bevel gear pitch measured results for
		/// supplied parameters.
		/// </summary>
		/// <param name="flankMode">Flank mode</param>
		private void DisplayBVGPitchRunoutData( int flankMode )
		{
			// Rows are cleared before the try, so if the loop fails, only the rows added before
			// the failure remain, and the calling handler then clears them.
			listViewFeatData.Items.Clear();

			try
			{
				FormMain theWindow = GetParentWindow();
				// Bevel pitch feature from the parent window. Null means no pitch result is held,
				// and the list stays empty.
				Pitch bevPitch = theWindow.mesBevel.measFeatures.featPitch;

				if( bevPitch == null )
					return;

				ArrayList arList = bevPitch.MeasuredData;

				// Each MeasuredData entry is cast to a PointsMatrix, and only its [0,0] point on
				// each flank is shown. With flank index 0 this gives one CV row and one CC row per
				// entry, with the tooth numbered i+1.
				for( int i = 0; i < bevPitch.MeasuredData.Count; i++ )
				{
					PointsMatrix points = (PointsMatrix)arList[i];
					DrarenoBevelPoint[,] cvPoints = points.ConvexPoints;
					DrarenoBevelPoint[,] ccPoints = points.ConcavePoints;

					if( flankMode == 0 || flankMode == 1 )
					{
						DrarenoBevelPoint p = cvPoints[0, 0];
						// InvariantCulture keeps '.' as the decimal separator, so the only commas
						// are field separators and Split yields exactly nine tokens, lining up
						// with the columns X to Flank. For example, X = 1.5 prints as 1.5000.
						string line = string.Format( CultureInfo.InvariantCulture, "{0:F4},{1:F4},{2:F4},{3:F4},{4:F4},{5:F4},{6:F4},{7},CV", p.X, p.Y, p.Z, p.I, p.J, p.K, p.TipDiam, i + 1 );
						string[] tokens = line.Split( ',' );
						ListViewItem item = new ListViewItem( tokens );
						listViewFeatData.Items.Add( item );
					}
					if( flankMode == 0 || flankMode == 2 )
					{
						DrarenoBevelPoint p = ccPoints[0, 0];
						string line = string.Format( CultureInfo.InvariantCulture, "{0:F4},{1:F4},{2:F4},{3:F4},{4:F4},{5:F4},{6:F4},{7},CC", p.X, p.Y, p.Z, p.I, p.J, p.K, p.TipDiam, i + 1 );
						string[] tokens = line.Split( ',' );
						ListViewItem item = new ListViewItem( tokens );
						listViewFeatData.Items.Add( item );
					}
				}
			}
			catch( Exception )
			{
				// Any cast, index or null failure in the loop is replaced by this single message
				// naming the feature to remeasure. The original exception's text is not passed on.
				throw new Exception( "Bad measurement data, you may need to remeasure pitch." );
			}
		}

		/// <summary>
		/// Displays bevel gear topography measured results for
		/// supplied parameters.
		/// </summary>
		/// <param name="flankMode">Flank mode</param>
		/// <param name="toothNo">Tooth index(0 - all)</param>
		private void DisplayBVGTopographyData( int flankMode, int toothNo )
		{
			listViewFeatData.Items.Clear();

			try
			{
				FormMain theWindow = GetParentWindow();
				Topograph bevTopo = theWindow.mesBevel.measFeatures.featTopograph;

				if( bevTopo == null )
					return;

				ArrayList arList = bevTopo.MeasuredData;

				for( int i = 0; i < bevTopo.MeasuredData.Count; i++ )
				{
					// Tooth filter: toothNo counts measured entries from 1, so toothNo 2 keeps
					// only arList[1], and 0 keeps every entry.
					if( toothNo != 0 && toothNo != i + 1 )
						continue;
					PointsMatrix points = (PointsMatrix)arList[i];
					DrarenoBevelPoint[,] cvPoints = points.ConvexPoints;
					DrarenoBevelPoint[,] ccPoints = points.ConcavePoints;

					if( flankMode == 0 || flankMode == 1 )
					{
						// Each flank grid is walked with its own row and column counts, in
						// row-major order, so a 3 by 4 grid yields 12 rows in the order [0,0],
						// [0,1] and so on to [2,3].
						int rows = points.CV_Rows;
						int cols = points.CV_Columns;

						for( int j = 0; j < rows; j++ )
						{
							for( int k = 0; k < cols; k++ )
							{
								DrarenoBevelPoint p = cvPoints[j, k];
								// The Tooth column shows _topoTeethList[i], the caller's tooth
								// number for this entry, instead of the i+1 used by the pitch
								// view.
								string line = string.Format( CultureInfo.InvariantCulture, "{0:F4},{1:F4},{2:F4},{3:F4},{4:F4},{5:F4},{6:F4},{7},{8}", p.X, p.Y, p.Z, p.I, p.J, p.K, p.TipDiam, _topoTeethList[i], "CV" );
								string[] tokens = line.Split( ',' );
								ListViewItem item = new ListViewItem( tokens );
								listViewFeatData.Items.Add( item );
							}
						}
					}
					if( flankMode == 0 || flankMode == 2 )
					{
						int rows = points.CC_Rows;
						int cols = points.CC_Columns;

						for( int j = 0; j < rows; j++ )
						{
							for( int k = 0; k < cols; k++ )
							{
								DrarenoBevelPoint p = ccPoints[j, k];
								string line = string.Format( CultureInfo.InvariantCulture, "{0:F4},{1:F4},{2:F4},{3:F4},{4:F4},{5:F4},{6:F4},{7},{8}", p.X, p.Y, p.Z, p.I, p.J, p.K, p.TipDiam, _topoTeethList[i], "CC" );
								string[] tokens = line.Split( ',' );
								ListViewItem item = new ListViewItem( tokens );
								listViewFeatData.Items.Add( item );
							}
						}
					}
				}
			}
			catch( Exception )
			{
				throw new Exception( "Bad measurement data, you may need to remeasure topography." );
			}
		}
		#endregion Private methods: Display/Export bevel methods

		#region Private methods: Display/Export cylindrical gear methods
		/// <summary>
		/// Displays cylindrical gear measured results for
		/// supplied parameters.
		/// </summary>
		/// <param name="featType">Feature type</param>
		/// <param name="flankMode">Flank mode</param>
		/// <param name="toothNo">Tooth index(0 - all)</param>
		private void DisplayCYGData( int featType, int flankMode, int toothNo )
		{
			try
			{
				// For a cylinder gear, feature indexes are 0 for pitch, 1 for profile and 2 for
				// helix/lead; other indexes add no rows.
				if( featType == 0 )       // Pitch measured
				{
					DisplayCYGPitchRunoutData( flankMode );
				}
				else if( featType == 1 )  // Profile measured
				{
					DisplayCYGProfileData( flankMode, toothNo );
				}
				else if( featType == 2 )  // Helix/Lead measured
				{
					DisplayCYGHelixLeadData( flankMode, toothNo );
				}
			}
			catch( Exception ex )
			{
				throw ex;
			}
		}

		/// <summary>
		/// Displays cylindrical gear pitch measured results for
		/// supplied parameters.
		/// </summary>
		/// <param name="flankMode">Flank mode</param>
		private void DisplayCYGPitchRunoutData( int flankMode )
		{
			listViewFeatData.Items.Clear();

			try
			{
				FormMain theWindow = GetParentWindow();
				// Cylinder pitch stores right-flank and left-flank points in two separate lists,
				// each element cast to one point per tooth position.
				CYGPitch cygPitch = theWindow.mesCylGear.measFeatures.featPitch;

				if( cygPitch == null )
					return;

				ArrayList arListR = cygPitch.RightPoints;
				ArrayList arListL = cygPitch.LeftPoints;

				// The loop length comes from the right list, and the same index reads the left
				// list. A left list shorter than the right one throws, and the failure is reported
				// as bad pitch data.
				for( int i = 0; i < arListR.Count; i++ )
				{
					// Mapping for cylinder gears: flank index 2 selects the right flank (R) and 1
					// selects the left (L). For each tooth the right row comes before the left
					// row.
					if( flankMode == 0 || flankMode == 2 )
					{
						DrarenoBevelPoint p = (DrarenoBevelPoint)(arListR[i]);
						string line = string.Format( CultureInfo.InvariantCulture, "{0:F4},{1:F4},{2:F4},{3:F4},{4:F4},{5:F4},{6:F4},{7},R", p.X, p.Y, p.Z, p.I, p.J, p.K, p.TipDiam, i + 1 );
						string[] tokens = line.Split( ',' );
						ListViewItem item = new ListViewItem( tokens );
						listViewFeatData.Items.Add( item );
					}
					if( flankMode == 0 || flankMode == 1 )
					{
						DrarenoBevelPoint p = (DrarenoBevelPoint)(arListL[i]);
						string line = string.Format( CultureInfo.InvariantCulture, "{0:F4},{1:F4},{2:F4},{3:F4},{4:F4},{5:F4},{6:F4},{7},L", p.X, p.Y, p.Z, p.I, p.J, p.K, p.TipDiam, i + 1 );
						string[] tokens = line.Split( ',' );
						ListViewItem item = new ListViewItem( tokens );
						listViewFeatData.Items.Add( item );
					}
				}
			}
			catch( Exception )
			{
				throw new Exception( "Bad measurement data, you may need to remeasure pitch." );
			}
		}

		/// <summary>
		/// Displays cylindrical gear profile measured results for
		/// supplied parameters.
		/// </summary>
		/// <param name="flankData">Flank mode</param>
		/// <param name="toothNo">Tooth index(0 - all)</param>
		private void DisplayCYGProfileData( int flankData, int toothNo )
		{
			listViewFeatData.Items.Clear();

			try
			{
				FormMain theWindow = GetParentWindow();
				CYGProfile cygProfile = theWindow.mesCylGear.measFeatures.featProfile;

				if( cygProfile == null )
					return;

				ArrayList arTooth = cygProfile.MeasuredData;

				// One slot per gear tooth, taken from the gear's basic parameters. Slots past the
				// length of the comma list keep the value 0.
				int[] actTeeth = new int[theWindow.cylinderGear.BasicParams.ToothNum];

				// TeethList is a comma-separated list of measured tooth numbers. For "1,9,13",
				// GetToothNumberFromList gives 3 and the loop fills actTeeth with 1, 9 and 13.
				string teethList = cygProfile.TeethList;
				int teeth = this.GetToothNumberFromList( teethList );

				for( int i = 0; i < teeth; i++ )
				{
					actTeeth[i] = GetToothNoFromString( teethList, i );
				}


				// Each MeasuredData entry is a ToothPoints for one measured tooth and is paired
				// with actTeeth at the same index. In the example, entry 1 is labelled tooth 9.
				for( int i = 0; i < arTooth.Count; i++ )
				{
					ToothPoints teeth1 = (ToothPoints)(arTooth[i]);
					ArrayList list1 = teeth1.RightPoints;
					ArrayList list2 = teeth1.LeftPoints;

					// Filtering uses the position i+1, so with the example list, toothNo 2 shows
					// the rows labelled tooth 9.
					if( toothNo == 0 || toothNo == i + 1 )
					{
						if( flankData == 0 || flankData == 2 )
						{
							// Every point stored for the right flank becomes a row. Each flank's
							// loop uses that list's own Count, so the two flanks can contribute
							// different numbers of rows.
							int cvCount = list1.Count;

							for( int j = 0; j < cvCount; j++ )
							{
								DrarenoBevelPoint p = (DrarenoBevelPoint)(list1[j]);
								string line = string.Format( CultureInfo.InvariantCulture, "{0:F4},{1:F4},{2:F4},{3:F4},{4:F4},{5:F4},{6:F4},{7},{8}", p.X, p.Y, p.Z, p.I, p.J, p.K, p.TipDiam, actTeeth[i], "R" );
								string[] tokens = line.Split( ',' );
								ListViewItem item = new ListViewItem( tokens );
								listViewFeatData.Items.Add( item );
							}
						}
						if( flankData == 0 || flankData == 1 )
						{
							int ccCount = list2.Count;

							for( int j = 0; j < ccCount; j++ )
							{
								DrarenoBevelPoint p = (DrarenoBevelPoint)(list2[j]);
								string line = string.Format( CultureInfo.InvariantCulture, "{0:F4},{1:F4},{2:F4},{3:F4},{4:F4},{5:F4},{6:F4},{7},{8}", p.X, p.Y, p.Z, p.I, p.J, p.K, p.TipDiam, actTeeth[i], "L" );
								string[] tokens = line.Split( ',' );
								ListViewItem item = new ListViewItem( tokens );
								listViewFeatData.Items.Add( item );
							}
						}
					}
				}
			}
			catch( Exception )
			{
				throw new Exception( "Bad measurement data, you may need to remeasure profile." );
			}
		}

		/// <summary>
		/// Displays cylindrical gear helix/lead measured results for
		/// supplied parameters.
		/// </summary>
		/// <param name="flankMode">Flank mode</param>
		/// <param name="toothNo">Tooth index(0 - all)</param>
		private void DisplayCYGHelixLeadData( int flankMode, int toothNo )
		{
			listViewFeatData.Items.Clear();

			try
			{
				FormMain theWindow = GetParentWindow();
				// Helix/lead data has the same shape as profile data: a TeethList for labels, plus
				// one ToothPoints per measured tooth with right and left point lists. The rows are
				// built the same way.
				CYGHelix cygHelix = theWindow.mesCylGear.measFeatures.featHelix;

				if( cygHelix == null )
					return;

				ArrayList arTooth = cygHelix.MeasuredData;

				int[] actTeeth = new int[theWindow.cylinderGear.BasicParams.ToothNum];

				string teethList = cygHelix.TeethList;
				int teeth = this.GetToothNumberFromList( teethList );

				for( int i = 0; i < teeth; i++ )
				{
					actTeeth[i] = GetToothNoFromString( teethList, i );
				}

				for( int i = 0; i < arTooth.Count; i++ )
				{
					ToothPoints teeth1 = (ToothPoints)(arTooth[i]);
					ArrayList list1 = teeth1.RightPoints;
					ArrayList list2 = teeth1.LeftPoints;

					if( toothNo == 0 || toothNo == i + 1 )
					{
						if( flankMode == 0 || flankMode == 2 )
						{
							int cvCount = list1.Count;

							for( int j = 0; j < cvCount; j++ )
							{
								DrarenoBevelPoint p = (DrarenoBevelPoint)(list1[j]);
								string line = string.Format( CultureInfo.InvariantCulture, "{0:F4},{1:F4},{2:F4},{3:F4},{4:F4},{5:F4},{6:F4},{7},{8}", p.X, p.Y, p.Z, p.I, p.J, p.K, p.TipDiam, actTeeth[i], "R" );
								string[] tokens = line.Split( ',' );
								ListViewItem item = new ListViewItem( tokens );
								listViewFeatData.Items.Add( item );
							}
						}
						if( flankMode == 0 || flankMode == 1 )
						{
							int ccCount = list2.Count;

							for( int j = 0; j < ccCount; j++ )
							{
								DrarenoBevelPoint p = (DrarenoBevelPoint)(list2[j]);
								string line = string.Format( CultureInfo.InvariantCulture, "{0:F4},{1:F4},{2:F4},{3:F4},{4:F4},{5:F4},{6:F4},{7},{8}", p.X, p.Y, p.Z, p.I, p.J, p.K, p.TipDiam, actTeeth[i], "L" );
								string[] tokens = line.Split( ',' );
								ListViewItem item = new ListViewItem( tokens );
								listViewFeatData.Items.Add( item );
							}
						}
					}
				}
			}
			catch( Exception )
			{
				// Same replacement as the other leaf methods: any failure while building rows
				// becomes a single message asking to remeasure helix/lead.
				throw new Exception( "Bad measurement data, you may need to remeasure Helix/Lead" );
			}
		}

		/// <summary>
		/// Exports bevel gear measured results to file.
		/// </summary>
		/// <param name="featType">Feature type</param>
		/// <param name="flankMode">Flank mode</param>
		/// <param name="toothNo">Tooth index(0 - all)</param>
		private void ExportBVGData( int featType, int flankMode, int toothNo )
		{
			try
			{
				// Same feature indexes as DisplayBVGData: 0 for pitch, 1 for topography. Any other
				// index appends nothing, and the file is written empty.
				if( featType == 0 )		// Pitch was measured
				{
					ExportBVGPitchRunoutData( flankMode );
				}
				else if( featType == 1)		// Topograph was measured
				{
					ExportBVGTopographyData( flankMode, toothNo );
				}
			}
			catch( Exception ex_bvg )
			{
				throw ex_bvg;
			}
		}

		/// <summary>
		/// Exports bevel pitch measured results to file.
		/// </summary>
		/// <param name="flankMode">Flank mode</param>
		private void ExportBVGPitchRunoutData( int flankMode )
		{
			try
			{
				FormMain theWindow = GetParentWindow();
				Pitch bevPitch = theWindow.mesBevel.measFeatures.featPitch;

				if( bevPitch == null )
					return;

				ArrayList arList = bevPitch.MeasuredData;
				string info;

				// Header block: a rule line, the title, a shorter dashed line, the nine column
				// names right-aligned in 13-character fields separated by tabs, and a closing
				// rule.
				info = "====================================================================================================================================================\r\n";
				_dataStream += info;
				info = "  Pitch measured data\r\n";
				_dataStream += info;
				info = "-------------------------------------------------------------------------------------------------------------------------------------------------\r\n";
				_dataStream += info;
				info = "{0,13}\t{1,13}\t{2,13}\t{3,13}\t{4,13}\t{5,13}\t{6,13}\t{7,13}\t{8,13}\r\n";
				info = string.Format( info, "X", "Y", "Z", "I", "J", "K", "TipDiam", "Tooth", "Flank" );
				_dataStream += info;
				info = "====================================================================================================================================================\r\n";
				_dataStream += info;

				// Same selection as the pitch display: the [0,0] point of each flank per entry,
				// with the tooth numbered i+1.
				for( int i = 0; i < bevPitch.MeasuredData.Count; i++ )
				{
					PointsMatrix points = (PointsMatrix)arList[i];
					DrarenoBevelPoint[,] cvPoints = points.ConvexPoints;
					DrarenoBevelPoint[,] ccPoints = points.ConcavePoints;

					if( flankMode == 0 || flankMode == 1 )
					{
						DrarenoBevelPoint p = cvPoints[0, 0];
						// Each number uses F4 in a 13-wide right-aligned field, so -2.5 becomes "
						// -2.5000". No culture is passed here, unlike the display rows, so the
						// current culture's decimal separator is used.
						info = "{0,13:F4}\t{1,13:F4}\t{2,13:F4}\t{3,13:F4}\t{4,13:F4}\t{5,13:F4}\t{6,13:F4}\t{7,13}\t{8,13}\r\n";
						info = string.Format( info, p.X, p.Y, p.Z, p.I, p.J, p.K, p.TipDiam, i + 1, "CV" );
						_dataStream += info;
					}
					if( flankMode == 0 || flankMode == 2 )
					{
						DrarenoBevelPoint p = ccPoints[0, 0];
						info = "{0,13:F4}\t{1,13:F4}\t{2,13:F4}\t{3,13:F4}\t{4,13:F4}\t{5,13:F4}\t{6,13:F4}\t{7,13}\t{8,13}\r\n";
						info = string.Format( info, p.X, p.Y, p.Z, p.I, p.J, p.K, p.TipDiam, i + 1, "CC" );
						_dataStream += info;
					}
				}
			}
			catch( Exception ex_bevpitch )
			{
				// Passed up through ExportBVGData and ExportToFile to btnExport_Click, which shows
				// the message.
				throw ex_bevpitch;
			}
		}

		/// <summary>
		/// Exports bevel topograph measured results to file.
		/// </summary>
		/// <param name="flankMode">Flank mode</param>
		/// <param name="toothNo">Tooth index(0 - all)</param>
		private void ExportBVGTopographyData( int flankMode, int toothNo )
		{
			try
			{
				FormMain theWindow = GetParentWindow();
				Topograph bevTopo = theWindow.mesBevel.measFeatures.featTopograph;

				if( bevTopo == null )
					return;

				ArrayList arList = bevTopo.MeasuredData;
				string info;

				info = "====================================================================================================================================================\r\n";
				_dataStream += info;
				info = "  Topography measured data\r\n";
				_dataStream += info;
				info = "-------------------------------------------------------------------------------------------------------------------------------------------------\r\n";
				_dataStream += info;
				info = "{0,13}\t{1,13}\t{2,13}\t{3,13}\t{4,13}\t{5,13}\t{6,13}\t{7,13}\t{8,13}\r\n";
				info = string.Format( info, "X", "Y", "Z", "I", "J", "K", "TipDiam", "Tooth", "Flank" );
				_dataStream += info;
				info = "====================================================================================================================================================\r\n";
				_dataStream += info;

				// The entry filter and the row-major walk over each grid match
				// DisplayBVGTopographyData, so the file lists rows in the same order the list view
				// shows them.
				for( int i = 0; i < bevTopo.MeasuredData.Count; i++ )
				{
					if( toothNo != 0 && toothNo != i + 1 )
						continue;
					PointsMatrix points = (PointsMatrix)arList[i];
					DrarenoBevelPoint[,] cvPoints = points.ConvexPoints;
					DrarenoBevelPoint[,] ccPoints = points.ConcavePoints;

					if( flankMode == 0 || flankMode == 1 )
					{
						int rows = points.CV_Rows;
						int cols = points.CV_Columns;

						for( int j = 0; j < rows; j++ )
						{
							for( int k = 0; k < cols; k++ )
							{
								DrarenoBevelPoint p = cvPoints[j, k];
								info = "{0,13:F4}\t{1,13:F4}\t{2,13:F4}\t{3,13:F4}\t{4,13:F4}\t{5,13:F4}\t{6,13:F4}\t{7,13}\t{8,13}\r\n";
								// The Tooth field comes from the caller-supplied _topoTeethList at
								// the entry's position, as in the display.
								info = string.Format( info, p.X, p.Y, p.Z, p.I, p.J, p.K, p.TipDiam, _topoTeethList[i], "CV" );
								_dataStream += info;
							}
						}
					}
					if( flankMode == 0 || flankMode == 2 )
					{
						int rows = points.CC_Rows;
						int cols = points.CC_Columns;

						for( int j = 0; j < rows; j++ )
						{
							for( int k = 0; k < cols; k++ )
							{
								DrarenoBevelPoint p = ccPoints[j, k];
								info = "{0,13:F4}\t{1,13:F4}\t{2,13:F4}\t{3,13:F4}\t{4,13:F4}\t{5,13:F4}\t{6,13:F4}\t{7,13}\t{8,13}\r\n";
								info = string.Format( info, p.X, p.Y, p.Z, p.I, p.J, p.K, p.TipDiam, _topoTeethList[i], "CC" );
								_dataStream += info;
							}
						}
					}
				}
			}
			catch( Exception ex_bevtopo )
			{
				throw ex_bevtopo;
			}
		}

		/// <summary>
		/// Exports cylindrical gear measured results to file.
		/// </summary>
		/// <param name="featType">Feature type</param>
		/// <param name="flankMode">Flank mode</param>
		/// <param name="toothNo">Tooth index(0 - all)</param>
		private void ExportCYGData( int featType, int flankMode, int toothNo )
		{
			try
			{
				if( featType == 0 )		// Pitch measured
				{
					ExportCYGPitchRunoutData( flankMode );
				}
				else if( featType == 1 )	// Profile measured
				{
					ExportCYGProfileData( flankMode, toothNo );
				}
				else if( featType == 2 )	// Helix/Lead measured
				{
					ExportCYGHelixLeadData( flankMode, toothNo );
				}
			}
			catch( Exception ex_cyg )
			{
				throw ex_cyg;
			}
		}

		/// <summary>
		/// Exports cylindrical gear pitch measured results to file.
		/// </summary>
		/// <param name="flankMode">Flank mode</param>
		private void ExportCYGPitchRunoutData( int flankMode )
		{
			try
			{
				FormMain theWindow = GetParentWindow();
				CYGPitch cygPitch = theWindow.mesCylGear.measFeatures.featPitch;

				if( cygPitch == null )
					return;

				ArrayList arListR = cygPitch.RightPoints;
				ArrayList arListL = cygPitch.LeftPoints;
				// The row count comes from the right list, and the left list is read at the same
				// index.
				int count = arListR.Count;
				string info;

				info = "====================================================================================================================================================\r\n";
				_dataStream += info;
				info = "  Pitch measured data\r\n";
				_dataStream += info;
				info = "-------------------------------------------------------------------------------------------------------------------------------------------------\r\n";
				_dataStream += info;
				info = "{0,13}\t{1,13}\t{2,13}\t{3,13}\t{4,13}\t{5,13}\t{6,13}\t{7,13}\t{8,13}\r\n";
				info = string.Format( info, "X", "Y", "Z", "I", "J", "K", "TipDiam", "Tooth", "Flank" );
				_dataStream += info;
				info = "====================================================================================================================================================\r\n";
				_dataStream += info;

				for( int i = 0; i < count; i++ )
				{
					// As in the display, flank index 2 writes the R row and 1 writes the L row,
					// with R first for each tooth.
					if( flankMode == 0 || flankMode == 2 )
					{
						DrarenoBevelPoint p = (DrarenoBevelPoint)(arListR[i]);
						info = "{0,13:F4}\t{1,13:F4}\t{2,13:F4}\t{3,13:F4}\t{4,13:F4}\t{5,13:F4}\t{6,13:F4}\t{7,13}\t{8,13}\r\n";
						info = string.Format( info, p.X, p.Y, p.Z, p.I, p.J, p.K, p.TipDiam, i + 1, "R" );
						_dataStream += info;
					}
					if( flankMode == 0 || flankMode == 1 )
					{
						DrarenoBevelPoint p = (DrarenoBevelPoint)(arListL[i]);
						info = "{0,13:F4}\t{1,13:F4}\t{2,13:F4}\t{3,13:F4}\t{4,13:F4}\t{5,13:F4}\t{6,13:F4}\t{7,13}\t{8,13}\r\n";
						info = string.Format( info, p.X, p.Y, p.Z, p.I, p.J, p.K, p.TipDiam, i + 1, "L" );
						_dataStream += info;
					}
				}
			}
			catch( Exception ex_cygpitch )
			{
				throw ex_cygpitch;
			}
		}

		/// <summary>
		/// Exports cylindrical gear profile measured results to file.
		/// </summary>
		/// <param name="flankMode">Flank mode</param>
		/// <param name="toothNo">Tooth index(0 - all)</param>
		private void ExportCYGProfileData( int flankMode, int toothNo )
		{
			try
			{
				FormMain theWindow = GetParentWindow();
				CYGProfile cygProfile = theWindow.mesCylGear.measFeatures.featProfile;

				if( cygProfile == null )
					return;

				ArrayList arTooth = cygProfile.MeasuredData;
				// The loop bound is the number of measured entries, not the gear's tooth count or
				// the length of the comma list.
				int teethNumber = arTooth.Count;
				int loopCount = 0;

				// Tooth labels are parsed from TeethList the same way as in DisplayCYGProfileData.
				int[] actTeeth = new int[theWindow.cylinderGear.BasicParams.ToothNum];

				string teethList = cygProfile.TeethList;
				int teeth = this.GetToothNumberFromList( teethList );

				for( int i = 0; i < teeth; i++ )
				{
					actTeeth[i] = GetToothNoFromString( teethList, i );
				}

				string info;

				info = "====================================================================================================================================================\r\n";
				_dataStream += info;
				info = "  Profile measured data\r\n";
				_dataStream += info;
				info = "-------------------------------------------------------------------------------------------------------------------------------------------------\r\n";
				_dataStream += info;
				info = "{0,13}\t{1,13}\t{2,13}\t{3,13}\t{4,13}\t{5,13}\t{6,13}\t{7,13}\t{8,13}\r\n";
				info = string.Format( info, "X", "Y", "Z", "I", "J", "K", "TipDiam", "Tooth", "Flank" );
				_dataStream += info;
				info = "====================================================================================================================================================\r\n";
				_dataStream += info;

				for( int i = 0; i < teethNumber; i++ )
				{
					ToothPoints teeth1 = (ToothPoints)(arTooth[i]);
					ArrayList list1 = teeth1.RightPoints;
					ArrayList list2 = teeth1.LeftPoints;

					// Keeps the entry whose position, counted from 1, equals toothNo, or keeps
					// every entry when toothNo is 0.
					if( toothNo == 0 || toothNo == i + 1 )
					{
						if( flankMode == 0 || flankMode == 2 )
						{
							// loopCount is shared by both flanks and is set from each list's own
							// Count before that flank's loop.
							loopCount = list1.Count;

							for( int j = 0; j < loopCount; j++ )
							{
								DrarenoBevelPoint p = (DrarenoBevelPoint)(list1[j]);
								info = "{0,13:F4}\t{1,13:F4}\t{2,13:F4}\t{3,13:F4}\t{4,13:F4}\t{5,13:F4}\t{6,13:F4}\t{7,13}\t{8,13}\r\n";
								info = string.Format( info, p.X, p.Y, p.Z, p.I, p.J, p.K, p.TipDiam, actTeeth[i], "R" );
								_dataStream += info;
							}
						}
						if( flankMode == 0 || flankMode == 1 )
						{
							loopCount = list2.Count;

							for( int j = 0; j < loopCount; j++ )
							{
								DrarenoBevelPoint p = (DrarenoBevelPoint)(list2[j]);
								info = "{0,13:F4}\t{1,13:F4}\t{2,13:F4}\t{3,13:F4}\t{4,13:F4}\t{5,13:F4}\t{6,13:F4}\t{7,13}\t{8,13}\r\n";
								info = string.Format( info, p.X, p.Y, p.Z, p.I, p.J, p.K, p.TipDiam, actTeeth[i], "L" );
								_dataStream += info;
							}
						}
					}
				}
			}
			catch( Exception ex_cygprofile )
			{
				throw ex_cygprofile;
			}
		}

		/// <summary>
		/// Exports cylindrical gear helix/lead measured results to file.
		/// </summary>
		/// <param name="flankMode">Flank mode</param>
		/// <param name="toothNo">Tooth index(0 - all)</param>
		private void ExportCYGHelixLeadData( int flankMode, int toothNo )
		{
			try
			{
				FormMain theWindow = GetParentWindow();
				CYGHelix cygHelix = theWindow.mesCylGear.measFeatures.featHelix;

				if( cygHelix == null )
					return;

				// Same structure as ExportCYGProfileData, applied to the helix feature with its
				// own title line.
				ArrayList arTooth = cygHelix.MeasuredData;
				int teethNumber = arTooth.Count;
				int loopCount = 0;

				int[] actTeeth = new int[theWindow.cylinderGear.BasicParams.ToothNum];

				string teethList = cygHelix.TeethList;
				int teeth = this.GetToothNumberFromList( teethList );

				for( int i = 0; i < teeth; i++ )
				{
					actTeeth[i] = GetToothNoFromString( teethList, i );
				}

				string info;

				info = "====================================================================================================================================================\r\n";
				_dataStream += info;
				info = "  Helix/Lead measured data\r\n";
				_dataStream += info;
				info = "-------------------------------------------------------------------------------------------------------------------------------------------------\r\n";
				_dataStream += info;
				info = "{0,13}\t{1,13}\t{2,13}\t{3,13}\t{4,13}\t{5,13}\t{6,13}\t{7,13}\t{8,13}\r\n";
				info = string.Format( info, "X", "Y", "Z", "I", "J", "K", "TipDiam", "Tooth", "Flank" );
				_dataStream += info;
				info = "====================================================================================================================================================\r\n";
				_dataStream += info;

				for( int i = 0; i < teethNumber; i++ )
				{
					ToothPoints teeth1 = (ToothPoints)(arTooth[i]);
					ArrayList list1 = teeth1.RightPoints;
					ArrayList list2 = teeth1.LeftPoints;

					if( toothNo == 0 || toothNo == i + 1 )
					{
						if( flankMode == 0 || flankMode == 2 )
						{
							// Right-flank points are written first, once per point, labelled with
							// the parsed tooth number at this entry's position.
							loopCount = list1.Count;

							for( int j = 0; j < loopCount; j++ )
							{
								DrarenoBevelPoint p = (DrarenoBevelPoint)(list1[j]);
								info = "{0,13:F4}\t{1,13:F4}\t{2,13:F4}\t{3,13:F4}\t{4,13:F4}\t{5,13:F4}\t{6,13:F4}\t{7,13}\t{8,13}\r\n";
								info = string.Format( info, p.X, p.Y, p.Z, p.I, p.J, p.K, p.TipDiam, actTeeth[i], "R" );
								_dataStream += info;
							}
						}
						if( flankMode == 0 || flankMode == 1 )
						{
							loopCount = list2.Count;

							for( int j = 0; j < loopCount; j++ )
							{
								DrarenoBevelPoint p = (DrarenoBevelPoint)(list2[j]);
								info = "{0,13:F4}\t{1,13:F4}\t{2,13:F4}\t{3,13:F4}\t{4,13:F4}\t{5,13:F4}\t{6,13:F4}\t{7,13}\t{8,13}\r\n";
								info = string.Format( info, p.X, p.Y, p.Z, p.I, p.J, p.K, p.TipDiam, actTeeth[i], "L" );
								_dataStream += info;
							}
						}
					}
				}
			}
			catch( Exception ex_cyghelix )
			{
				// Passed up to ExportToFile and then to btnExport_Click.
				throw ex_cyghelix;
			}
		}
		#endregion Private methods: Display/Export cylindrical gear methods

		#region Private methods: Misc methods
		/// <summary>
		/// Analyzes supplied string and gets tooth numbers in string.
		/// Such as, 1,9,13.
		/// </summary>
		/// <param name="str">Token string</param>
		/// <returns>Tooth numbers</returns>
		private int GetToothNumberFromList( string str )
		{
			// Counts entries by splitting on commas: "1,9,13" gives 3 and "5" gives 1. An empty
			// string also gives 1, because Split returns one empty element; a null string throws.
			return str.Split( ',' ).Length;
		}

		/// <summary>
		/// Analyzes supplied string and gets tooth numbers by index.
		/// Such as, 1,9,13.
		/// </summary>
		/// <param name="str">Token string</param>
		/// <param name="index">Tooth index</param>
		/// <returns>Tooth number</returns>
		private int GetToothNoFromString( string str, int index )
		{
			// Splits again on every call and trims the chosen token before converting, so "1,
			// 9,13" at index 1 gives 9. A blank or non-numeric token makes Convert.ToInt32 throw.
			string[] tokens = str.Split( ',' );
			return Convert.ToInt32( tokens[index].Trim() );
		}

		/// <summary>
		/// Formats the floating value.
		/// </summary>
		/// <param name="val">Value</param>
		/// <returns>Formatted value</returns>
		private string FormatFloat(double val)
		{
			// Builds a fixed-width, right-aligned number: the value is padded to eight integer
			// digits and four decimals, the leading zeros are blanked, and a minus sign is placed
			// just before the first digit.
			string strVal = "";
			bool isNagtive = false;

			// Remainder of code is actually for calculating format
			double valToFormat = val;
			// Formatting works on the absolute value so the zero padding is not broken by a sign;
			// the loop further down puts the sign back.
			if (val < 0)
			{
				isNagtive = true;
				valToFormat = Math.Abs(val);
			}

			// For example, -12.5 is formatted here as "00000012.5000", and 0 as "00000000.0000".
			strVal = String.Format("{0:00000000.0000}", valToFormat);

			//Now the fun part, traverse the string and replace
			//the preciding 0's with blanks until we hit the first char
			//that's not a '0'.  As you will see below by the dash operation
			//if the num is negagive you need to leave a slot for the "-" to
			//be placed...
			char[] delimiter = new char[] { '.' };
			// Splits at the first '.', giving "00000012" and "5000" for the example.
			string[] tokens = strVal.Split(delimiter, 2);
			string intPart = tokens[0];
			string decPart = tokens[1];

			char[] intArray = intPart.ToCharArray();
			for (int i = 0; i < intArray.Length; i++)
			{
				char curChar = intArray[i];
				// Leading zeros become spaces, but the last integer digit is kept even when it is
				// 0. So 0 gives "       0" and 12.5 gives "      12".
				if (curChar == '0' && (i < intArray.Length - 1))
				{
					intArray[i] = ' ';
				}
				else
					break;
			}

			//Put it back together and return it... same functionality
			//as above for dash except in decimal part.

			if (isNagtive)
			{
				// For a negative value, the space just before the first non-space character
				// becomes '-', so "      12" turns into "     -12".
				for (int i = 0; i < intArray.Length; i++)
				{
					char curChar = intArray[i];
					if (curChar != ' ')
					{
						intArray[i - 1] = '-';
						break;
					}
				}
			}
			// Reassembles the two parts around '.', so -12.5 returns "     -12.5000". The result
			// is 13 characters long whenever the formatted integer part has at most eight digits.
			return new string(intArray) + "." + decPart;
		}
		#endregion Private methods: Misc methods
	}
}
