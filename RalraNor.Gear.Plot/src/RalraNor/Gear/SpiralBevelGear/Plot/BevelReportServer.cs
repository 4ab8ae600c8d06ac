/*
 * Drives an external plot server to build gear inspection report pages. Initialize stores the
 * server folder and culture, starts the server from that folder and resets the page count.
 * CreateTopoReports and CreatePitchReports then draw pages: each page loads a culture-specific XML
 * layout frame, sets the page format and margins, shows the viewer and fills the shared parameter
 * table T1. It then draws curves, labels and table cells into named fields of that frame.
 * Topography pages read spike and deviation/tolerance arrays indexed by a tooth slot, and pitch
 * pages turn per-tooth pitch and runout lists into staircase and bar curves. Measured values are
 * scaled by 1000 and a unit-dependent factor before printing, and a cell whose raw value exceeds a
 * limit above 0.00001 gets a marker string.
 */
using System;
using RalraNor.Gear.SpiralBevelGear.Lib;
using System.Collections;

namespace RalraNor.Gear.SpiralBevelGear.Plot
{
    /// <summary>
    /// Wraps a BevelPlotServer to lay out the topography and pitch/runout report pages. Call
    /// Initialize before any report, because it sets the server path used for the layout files.
    /// </summary>
    public class BevelReportServer
    {
        #region data members

        /// <summary>
        /// Set by Initialize or by the PathPlotServer setter. The executable path and both layout
        /// paths are built by appending a string that starts with a backslash, so the folder should
        /// be given without a trailing one.
        /// </summary>
        string _pathPlotServer = string.Empty;
        /// <summary>
        /// Matched by the layout-name switches, which compare strings exactly and case-sensitively.
        /// The report methods read this field rather than taking a culture argument.
        /// </summary>
        string _culture = string.Empty;

        /// <summary>
        /// Counts pages drawn since the last Initialize or DeleteAllPages. Each report-page method
        /// adds one, so after single deletions it can be higher than the number of pages left.
        /// </summary>
        private int _pageNumber;
        /// <summary>
        /// Created in the constructor, so it is not null unless a caller assigns it. Every method
        /// here forwards to it. Callers that draw through it directly do not move PageNumber.
        /// </summary>
        public BevelPlotServer PlotServer;
        #endregion data members

        #region properties

        /// <summary>
        /// Setting this alone leaves the server executable path unchanged, because only Initialize
        /// assigns ServerFileName. It does change the folder where later layout files are looked
        /// up.
        /// </summary>
        public string PathPlotServer
        {
            get { return _pathPlotServer; }
            set { _pathPlotServer = value; }
        }

        /// <summary>
        /// Writable from outside, and nothing here checks its value. The report methods only ever
        /// increment it.
        /// </summary>
        public int PageNumber
        {
            get { return _pageNumber; }
            set { _pageNumber = value; }
        }

        /// <summary>
        /// Changing this between reports switches the layout language of the next page without
        /// reconnecting the server.
        /// </summary>
        public string Culture
        {
            get { return _culture; }
            set { _culture = value; }
        }
        #endregion properties

        #region constructors
        /// <summary>
        /// Only the plot server object is made here. The connection is requested later, in
        /// Initialize.
        /// </summary>
        public BevelReportServer()
        {
            PlotServer = new BevelPlotServer();
        }

        #endregion constructors

        #region methods
        /// <summary>
        /// Raw text goes straight to the server, with no frame load and no change to PageNumber.
        /// </summary>
        public void WriteToPlotterServer(string inString)
        {
            PlotServer.WriteToPlotterServer(inString);
        }
        /// <summary>
        /// The server executable is expected directly under pathPlotServer. The page count restarts
        /// at 0.
        /// </summary>
        public void Initialize(string pathPlotServer, string culture)
        {
            // Both values are stored for the layout-name helpers. The culture is not validated
            // here, and an unlisted name later selects the English layouts.
            _pathPlotServer = pathPlotServer;
            _culture = culture;

            // For a folder Srv the executable becomes Srv\Plosrv.exe. A folder that already ends
            // in a backslash gives two separators.
            PlotServer.ServerFileName = pathPlotServer + @"\Plosrv.exe";
            // ServerFileName is assigned first so that the connect call that follows uses the new
            // executable path.
            PlotServer.ConnectServer();
            // Calling Initialize again restarts numbering at 0, even though no pages are deleted
            // here.
            PageNumber = 0;
        }

        /// <summary>
        /// The return value is a constant true and carries no status from the server call.
        /// PageNumber and the stored path are left unchanged.
        /// </summary>
        public bool CloseServer()
        {
            PlotServer.CloseServer();
            return true;
        }

        /// <summary>
        /// Fills the gear data and job cells of table T1 by (row, column).
        /// </summary>
        public void FillParamsInTable(BevelGear gearObject, PlotInformation info)
        {
            // Only columns 3, 6 and 9 are written, and column 3 skips row 5. ToString with no
            // format uses the current thread culture, so decimal separators follow the machine
            // setting rather than _culture.
            PlotServer.AddString("T1", gearObject.BasicParams.Orientation.ToString(), 1, 3);
            PlotServer.AddString("T1", gearObject.BasicParams.ToothNum.ToString(), 2, 3);
            PlotServer.AddString("T1", gearObject.BasicParams.NormModule.ToString(), 3, 3);
            PlotServer.AddString("T1", gearObject.BasicParams.MeanSpiralAngle.ToString(), 4, 3);
            // Cone values are written as "angle,apex" with at most three decimals, and trailing
            // zeros are dropped, so 20.500 and -3.250 print as "20.5,-3.25". Under a culture whose
            // decimal separator is a comma, this joined text becomes hard to read.
            PlotServer.AddString("T1", string.Format("{0:0.###},{1:0.###}", gearObject.BasicParams.ConePitch.halfAngle, gearObject.BasicParams.ConePitch.zCoordOfApex), 6, 3);

            PlotServer.AddString("T1", string.Format("{0:0.###},{1:0.###}", gearObject.BasicParams.ConeFace.halfAngle, gearObject.BasicParams.ConeFace.zCoordOfApex), 1, 6);
            PlotServer.AddString("T1", string.Format("{0:0.###},{1:0.###}", gearObject.BasicParams.ConeRoot.halfAngle, gearObject.BasicParams.ConeRoot.zCoordOfApex), 2, 6);
            PlotServer.AddString("T1", string.Format("{0:0.###}", gearObject.BasicParams.OuterPitchConeDist), 3, 6);
            PlotServer.AddString("T1", gearObject.BasicParams.ToothWidth.ToString(), 4, 6);

            // Mounting distance and correction value share one cell, in the same comma-joined form
            // as the cone values.
            PlotServer.AddString("T1", string.Format("{0:0.###},{1:0.###}", gearObject.BasicParams.MountingDist, gearObject.BasicParams.CorrectionValue), 5, 6);

            string str = string.Empty;
            // A standard not listed here leaves the name empty in cell (6,6).
            switch (gearObject.BasicParams.EvalStandard)
            {
                // Only these three standards have display names. The same three standards set the
                // class letters and the fu quality rule in CreatePitchReports.
                case EvaluationStandards.AGMA_2009:
                    str = @"AGMA 2009";
                    break;
                case EvaluationStandards.AGMA_390_03A:
                    str = @"AGMA 390.03a";
                    break;
                case EvaluationStandards.DIN_3965:
                    str = @"DIN 3965";
                    break;
            }
            // The quality number is shown with no decimals through {1:0}, and the unit is printed
            // by its default string form. For AGMA 2009, quality 10 and unit mm this gives "AGMA
            // 2009,10,mm".
            PlotServer.AddString("T1", string.Format("{0},{1:0},{2}", str, gearObject.BasicParams.QualityNumber, gearObject.BasicParams.Unit), 6, 6);


            //plot interface
            PlotServer.AddString("T1", info.PartNumber, 1, 9);
            // The job fields fill rows 2 to 6 of column 9, below the part number, and are passed
            // as given with no formatting.
            PlotServer.AddString("T1", info.MachineID, 2, 9);
            PlotServer.AddString("T1", info.SerialNumber, 3, 9);
            PlotServer.AddString("T1", info.Notation, 4, 9);
            PlotServer.AddString("T1", info.Inspector, 5, 9);
			PlotServer.AddString("T1", info.DateTime, 6, 9);
            
        }
        /// <summary>
        /// Resets PageNumber together with the pages. DeletePage does not touch it.
        /// </summary>
        public void DeleteAllPages()
        {
            PlotServer.DelAllPages();
            PageNumber = 0;
		}

        /// <summary>
        /// The index is forwarded unchanged and is not checked against PageNumber.
        /// </summary>
        public void DeletePage(int index)
        {
            PlotServer.DelPage(index);
        }

        public void SetFocus()
        {
            PlotServer.SetFocus();
        }

        /// <summary>
        /// Page number and mode are forwarded unchanged, and their meaning is defined by the server
        /// call.
        /// </summary>
        public void SelPage(int PageNo, int mode)
        {
            PlotServer.SelPage(PageNo, mode);
        }

        /// <summary>
        /// The tag is forwarded unchanged. Nothing here waits on the call or checks a result.
        /// </summary>
        public void Sync(int tag)
        {
            PlotServer.Sync(tag);
        }

        /// <summary>
        /// All three values are forwarded unchanged to the server.
        /// </summary>
        public void SetContainerProps(int contNr, int pageCount, int rotateLeft)
        {
            PlotServer.SetContainerProps(contNr, pageCount, rotateLeft);
        }

        /// <summary>
        /// Cultures that are not listed fall back to the English layout. The path is built on
        /// _pathPlotServer, so Initialize must run first.
        /// </summary>
        string GetTopoXmlFileName(string culture)
        {
            // The initial value equals the default branch, so every path through the switch ends
            // with a name. Names such as "en-GB" or "zh-CN" match no case and get the English
            // file.
            string topoFileName = "SpiralBevelTopographyLayout_en.xml";
            switch (culture)
            {
                // Chinese is recognised only under the name zh-CHS, so a specific culture such as
                // zh-CN falls through to English.
                case "zh-CHS":
                    topoFileName = "SpiralBevelTopographyLayout_zh.xml";
                    break;
                case "en-US":
                    topoFileName = "SpiralBevelTopographyLayout_en.xml";
                    break;
                case "fr-FR":
                    topoFileName = "SpiralBevelTopographyLayout_fr.xml";
                    break;
                case "de-DE":
                    topoFileName = "SpiralBevelTopographyLayout_de.xml";
                    break;
                case "es-ES":
                    topoFileName = "SpiralBevelTopographyLayout_es.xml";
                    break;
                case "ja-JP":
                    // The Japanese file uses the suffix _jp, not the culture prefix ja, so the
                    // suffixes cannot be derived from the culture name.
                    topoFileName = "SpiralBevelTopographyLayout_jp.xml";
                    break;
                case "pl-PL":
                    topoFileName = "SpiralBevelTopographyLayout_pl.xml";
                    break;
                default:
                    topoFileName = "SpiralBevelTopographyLayout_en.xml";
                    break;
            }

            // For de-DE and folder Srv this returns
            // Srv\XmlFiles\SpiralBevelTopographyLayout_de.xml. Whether the file exists is not
            // checked here.
            return _pathPlotServer + @"\XmlFiles\" + topoFileName;
        }

        /// <summary>
        /// Uses the same culture table as GetTopoXmlFileName, choosing from the pitch/runout layout
        /// set. Unlisted cultures fall back to English, and _pathPlotServer must already be set by
        /// Initialize.
        /// </summary>
        string GetPitchXmlFileName(string culture)
        {
            string pitchFileName = "SpiralBevelPitchRunoutLayout_en.xml";
            switch (culture)
            {
                case "zh-CHS":
                    pitchFileName = "SpiralBevelPitchRunoutLayout_zh.xml";
                    break;
                case "en-US":
                    pitchFileName = "SpiralBevelPitchRunoutLayout_en.xml";
                    break;
                case "fr-FR":
                    pitchFileName = "SpiralBevelPitchRunoutLayout_fr.xml";
                    break;
                case "de-DE":
                    pitchFileName = "SpiralBevelPitchRunoutLayout_de.xml";
                    break;
                case "es-ES":
                    pitchFileName = "SpiralBevelPitchRunoutLayout_es.xml";
                    break;
                case "ja-JP":
                    pitchFileName = "SpiralBevelPitchRunoutLayout_jp.xml";
                    break;
                case "pl-PL":
                    pitchFileName = "SpiralBevelPitchRunoutLayout_pl.xml";
                    break;
                default:
                    pitchFileName = "SpiralBevelPitchRunoutLayout_en.xml";
                    break;
            }

            // For es-ES and folder Srv the result is
            // Srv\XmlFiles\SpiralBevelPitchRunoutLayout_es.xml.
            return _pathPlotServer + @"\XmlFiles\" + pitchFileName;
        }

        /// <summary>
        /// Returns 0 when the index is -1 or not below the tooth count. The caller passes k, which
        /// equals the count for the average tooth, so 0 here selects the "Average Tooth" heading.
        /// </summary>
        int GetToothNoFromIndex(Topograph topo, int index)
        {
            // total is the number of measured teeth. The average slot equals total, so it fails
            // the index < total test below.
            int total = topo.TeethNumbers.Length;
            int i = 0;
            // For TeethNumbers {3, 7, 12}, index 1 returns 7, while index 3 (the average slot) and
            // -1 both return 0.
            if (index != -1 && index < total)
            {
                i = topo.TeethNumbers[index];
            }
            else
                i = 0;
            return i;
        }

        #region CreateReports
        /// <summary>
        /// Always asks for the viewer to be shown. Each report page calls this once, after its
        /// frame and page format are set.
        /// </summary>
        private void ShowPageViewer()
        {
            PlotServer.ShowPageViewer(true);
        }

        /// <summary>
        /// Draws one topography page. An index of -1 selects the average tooth, and any other index
        /// selects an entry of topo.TeethNumbers. Each call loads a fresh frame and increments
        /// PageNumber.
        /// </summary>
        public void CreateTopoReportForOneTooth(BevelGear gearObject, PlotInformation PlotInfo, Topograph topo, int index,
            PrintPageInformation PageInfo, string ProductionVersion, string Unit, string DateTime, string Standard)
        {
            // The flank mode is read once and compared below against the gear's convex side to
            // choose which side's profile and helix curves appear.
            FlankMode flank = topo.Flank;
            int[] aryToothNum = topo.TeethNumbers;
            int total = aryToothNum.Length;
            // k is the first index into Spikes_R, Spikes_L and DevTol. With 4 measured teeth,
            // index 2 reads slot 2 and index -1 reads slot 4.
            int k = index;
            // The average tooth sits in the slot after the last measured tooth. Every [k, ...]
            // array read below must therefore have TeethNumbers.Length + 1 entries in its first
            // dimension.
            if (k == -1) k = total;

            #region Initialization
            // Every page starts from a freshly loaded topography layout for the stored culture.
            // The field and table names used below (PLOFLD1, T1, T5, VER, UNIT and the rest) are
            // addressed inside that frame.
            PlotServer.LoadFrame(GetTopoXmlFileName(_culture));
            
            // Page 0 takes its format, orientation, width and height from PageInfo as given.
            PlotServer.SetPageFormat(0, PageInfo.Format, PageInfo.Orientation, PageInfo.Width, PageInfo.Height);

            // If the margins are fractional, Convert.ToInt32 rounds halves to the even integer, so
            // 12.5 becomes 12 and 13.5 becomes 14.
            PlotServer.SetMargins(0, System.Convert.ToInt32(PageInfo.MarginLeft), System.Convert.ToInt32(PageInfo.MarginRight),
                                        System.Convert.ToInt32(PageInfo.MarginTop), System.Convert.ToInt32(PageInfo.MarginBottom));

            // The viewer is shown before any content is drawn on the new frame.
            ShowPageViewer();
            #endregion Initialization

            // T1 is filled right after the frame load and before any curve is drawn.
            FillParamsInTable(gearObject, PlotInfo);
            // The count rises here, before the page is finished, so an exception later in this
            // method still leaves it incremented.
            PageNumber++;
            #region TopoAndContactPattern
            // numC and numL come from the concave grid but bound the loops over both Spikes_R and
            // Spikes_L. Both spike arrays therefore need at least numL entries in their second
            // dimension and numC in their third.
            int numC = topo.ConcaveColumnsNum;
            int numL = topo.ConcaveLinesNum;

            // There is one point list per grid line and one per grid column. The second flank
            // block reuses these arrays and replaces every list in them.
            ArrayList[] aryaryLPoints_1 = new ArrayList[numL];
            ArrayList[] aryaryLPoints_2 = new ArrayList[numC];
            // This is the number of nominal grid segments. For numL = 5 and numC = 9 it is 2 * (3
            // + 7) = 20. NomGrid must have that many rows, each holding x1, y1, x2, y2.
            ArrayList[] aryaryLPoints_3 = new ArrayList[2 *
                                (numL-2 + (numC-2))];

            // One two-point list per grid node, so a 5 by 9 grid gives 45 spike lists per side.
            ArrayList[] aryaryLPoints_Spike_R = new ArrayList[numL * numC];
            ArrayList[] aryaryLPoints_Spike_L = new ArrayList[numL * numC];
            // Only element 0 of each five-slot mark array is filled and drawn.
            ArrayList[] aryaryLPoints_Mark_R = new ArrayList[5];
            ArrayList[] aryaryLPoints_Mark_L = new ArrayList[5];
            LPoint point = new LPoint();
            #region Draw NominalGrid
            // All segment lists are created in a separate pass, so every slot is non-null when the
            // drawing loop adds to it.
            for (int i = 0; i < 2 *
                                (numL - 2 + (numC - 2)); i++)
                aryaryLPoints_3[i] = new ArrayList();
            for (int i = 0; i < 2 *
                                (numL - 2 + (numC - 2)); i++)
            {
                // Row i of NomGrid is one straight segment, drawn as a two-point curve from its
                // first pair of values to its second.
                point.x = topo.DeviationData.NomGrid[i, 0];
                point.y = topo.DeviationData.NomGrid[i, 1];
                aryaryLPoints_3[i].Add(point);

                point.x = topo.DeviationData.NomGrid[i, 2];
                point.y = topo.DeviationData.NomGrid[i, 3];
                aryaryLPoints_3[i].Add(point);
                // The {0:#} format prints nothing for 0, so names are built from i + 1. Segment 0
                // becomes Prof1 and segment 19 becomes Prof20.
                PlotServer.DrawCurve(CurveStyle.DrawCurve, "PLOFLD1", 0, 0, "Prof" + string.Format("{0:#}", i + 1), CurveColors.black, aryaryLPoints_3[i]);
            }
            #endregion Draw NominalGrid

            #region Spike_R
            ///////////////// draw flank

            if ((flank == FlankMode.BothFlanks) || 
                (flank == (gearObject.BasicParams.IsConvexOnRightSide
                    ? FlankMode.ConvexFlank : FlankMode.ConcaveFlank)))
            {
                // The right-side block runs when both flanks are requested or when the requested
                // flank is on the right side, which is convex if IsConvexOnRightSide is true and
                // concave otherwise.
                for (int i = 0; i < numL; i++)
                    aryaryLPoints_1[i] = new ArrayList();
                // For each line j the tips of all numC columns are joined in column order. A 5 by
                // 9 grid gives 5 profile curves of 9 points each, named Prof_R1 to Prof_R5.
                for (int j = 0; j < numL; j++)
                {
                    for (int k2 = 0; k2 < numC; k2++)
                    {
                        // Spike entries 2 and 3 are the deviated tip point, and entries 0 and 1
                        // are the nominal base point. Joining the tips along a line j across all
                        // columns gives one profile curve.
                        point.x = topo.DeviationData.Spikes_R[k, j, k2, 2];
                        point.y = topo.DeviationData.Spikes_R[k, j, k2, 3];
                        aryaryLPoints_1[j].Add(point);
                    }
                    PlotServer.DrawCurve(CurveStyle.DrawCurve, "PLOFLD1", 0, 0, "Prof_R" + string.Format("{0:#}", j + 1), CurveColors.Red, aryaryLPoints_1[j]);
                }
                // Fresh lists are made for the helix pass so that the profile lists above are not
                // extended.
                for (int i = 0; i < numC; i++)
                    aryaryLPoints_2[i] = new ArrayList();
                // Here the line index varies inside the loop. A 5 by 9 grid gives 9 helix curves
                // of 5 points each, named Helix_R1 to Helix_R9.
                for (int j = 0; j < numC; j++)
                {
                    for (int k2 = 0; k2 < numL; k2++)
                    {
                        // The same tips are joined along a column j across all lines, which gives
                        // one helix curve.
                        point.x = topo.DeviationData.Spikes_R[k, k2, j, 2];
                        point.y = topo.DeviationData.Spikes_R[k, k2, j, 3];
                        aryaryLPoints_2[j].Add(point);
                    }
                    PlotServer.DrawCurve(CurveStyle.DrawCurve, "PLOFLD1", 0, 0, "Helix_R" + string.Format("{0:#}", j + 1), CurveColors.Red, aryaryLPoints_2[j]);
                }

            }
            #endregion Spike_R

            #region Spike_L
            ///////////////// coast flank
            if ((flank == FlankMode.BothFlanks) ||
                (flank == (gearObject.BasicParams.IsConvexOnRightSide
                    ? FlankMode.ConcaveFlank : FlankMode.ConvexFlank)))
            {
                // The left-side block runs for both flanks or for the flank opposite the one
                // chosen for the right side. It recreates the shared list arrays, so nothing from
                // the right-side curves carries over.
                for (int i = 0; i < numL; i++)
                    aryaryLPoints_1[i] = new ArrayList();
                for (int j = 0; j < numL; j++)
                {
                    for (int k2 = 0; k2 < numC; k2++)
                    {
                        // Tips again come from entries 2 and 3, now read from Spikes_L, and they
                        // are drawn in the same colour as the right side.
                        point.x = topo.DeviationData.Spikes_L[k, j, k2, 2];
                        point.y = topo.DeviationData.Spikes_L[k, j, k2, 3];
                        aryaryLPoints_1[j].Add(point);
                    }
                    PlotServer.DrawCurve(CurveStyle.DrawCurve, "PLOFLD1", 0, 0, "Prof_L" + string.Format("{0:#}", j + 1), CurveColors.Red, aryaryLPoints_1[j]);
                }
                for (int i = 0; i < numC; i++)
                    aryaryLPoints_2[i] = new ArrayList();
                for (int j = 0; j < numC; j++)
                {
                    for (int k2 = 0; k2 < numL; k2++)
                    {
                        point.x = topo.DeviationData.Spikes_L[k, k2, j, 2];
                        point.y = topo.DeviationData.Spikes_L[k, k2, j, 3];
                        aryaryLPoints_2[j].Add(point);
                    }
                    PlotServer.DrawCurve(CurveStyle.DrawCurve, "PLOFLD1", 0, 0, "Helix_L" + string.Format("{0:#}", j + 1), CurveColors.Red, aryaryLPoints_2[j]);
                }
            }
            #endregion Spike_L


            // The individual spikes, from base to tip, are drawn for both sides whatever the flank
            // mode. Only the connecting profile and helix curves above depend on the flank mode.
            for (int i = 0; i < (numL * numC); i++)
                aryaryLPoints_Spike_R[i] = new ArrayList();
            int k1 = 0;
            for (int j = 0; j < numL; j++)
            {
                for (int k2 = 0; k2 < numC; k2++)
                {
                    point.x = topo.DeviationData.Spikes_R[k, j, k2, 0];
                    point.y = topo.DeviationData.Spikes_R[k, j, k2, 1];
                    aryaryLPoints_Spike_R[k1].Add(point);
                    point.x = topo.DeviationData.Spikes_R[k, j, k2, 2];
                    point.y = topo.DeviationData.Spikes_R[k, j, k2, 3];
                    aryaryLPoints_Spike_R[k1].Add(point);
                    PlotServer.DrawCurve(CurveStyle.DrawCurve, "PLOFLD1", 0, 0, "Spike_R" + string.Format("{0:#}", k1 + 1), CurveColors.Red, aryaryLPoints_Spike_R[k1]);
                    k1++;
                }
            }

            for (int i = 0; i < (numL * numC); i++)
                aryaryLPoints_Spike_L[i] = new ArrayList();
            // k1 restarts at 0, so the left spikes are numbered Spike_L1 upward on their own.
            k1 = 0;
            for (int j = 0; j < numL; j++)
            {
                for (int k2 = 0; k2 < numC; k2++)
                {
                    point.x = topo.DeviationData.Spikes_L[k, j, k2, 0];
                    point.y = topo.DeviationData.Spikes_L[k, j, k2, 1];
                    aryaryLPoints_Spike_L[k1].Add(point);
                    point.x = topo.DeviationData.Spikes_L[k, j, k2, 2];
                    point.y = topo.DeviationData.Spikes_L[k, j, k2, 3];
                    aryaryLPoints_Spike_L[k1].Add(point);
                    PlotServer.DrawCurve(CurveStyle.DrawCurve, "PLOFLD1", 0, 0, "Spike_L" + string.Format("{0:#}", k1 + 1), CurveColors.Red, aryaryLPoints_Spike_L[k1]);
                    k1++;
                }
            }

            // For NomPointCV[0..1] = (1, 0) and NomPointCV[3..4] = (0, 1) the expression is 0 * 0
            // - 1 * 1 = -1, which gives num2 = 0.
            int num1 = numL * numC / 2;
            int num2, num3, num4, num5;
            if ((topo.DeviationData.NomPointCV[3] * topo.DeviationData.NomPointCV[1] -
                topo.DeviationData.NomPointCV[4] * topo.DeviationData.NomPointCV[0]) > 0)
                num2 = 1;
            else
                num2 = 0;

            if (num2 == 1)
            {
                // The convex column and line pick the node for Mark_R on Spikes_R, and the concave
                // column and line pick the node for Mark_L on Spikes_L.
                num3 = topo.ConvexRefPointColumn;
                num4 = topo.ConvexRefPointLine;
                num5 = topo.ConcaveRefPointColumn;
                num1 = topo.ConcaveRefPointLine;
            }
            else
            {
                num5 = topo.ConcaveRefPointColumn;
                num1 = topo.ConcaveRefPointLine;
                num3 = topo.ConvexRefPointColumn;
                num4 = topo.ConvexRefPointLine;
            }

            #region Plot Mark Points
            // Mark_R is centred on the base point of the reference node (entries 0 and 1), not on
            // its deviated tip.
            aryaryLPoints_Mark_R[0] = new ArrayList();
            // The reference point column and line are 1-based, so they must lie in 1..numC and
            // 1..numL.
            double x = topo.DeviationData.Spikes_R[k, num4 - 1, num3 - 1, 0]; //坐标平移
            double y = topo.DeviationData.Spikes_R[k, num4 - 1, num3 - 1, 1]; //坐标平移
            // This angle has a tangent of 35/60 ≈ 0.583, so xshift ≈ 1.167. The mark is a 4 × 6
            // outline whose vertical sides are sheared by xshift. The fifth point repeats the
            // first so the outline closes.
            double tanb1 = System.Math.Atan2(35, 60);
 
            // With the reference base at (10, 20), the first vertex is (12, 21.833) and the third
            // is (8, 18.167).
            double xshift = 2 * System.Math.Tan(tanb1);
            point.x = x + 2;
            point.y = y + 3 - xshift;
            aryaryLPoints_Mark_R[0].Add(point);
            point.x = x - 2;
            point.y = y + 3 + xshift;
            aryaryLPoints_Mark_R[0].Add(point);
            point.x = x - 2;
            point.y = y - 3 + xshift;
            aryaryLPoints_Mark_R[0].Add(point);
            point.x = x + 2;
            point.y = y - 3 - xshift;
            aryaryLPoints_Mark_R[0].Add(point);
            point.x = x + 2;
            point.y = y + 3 - xshift;
            aryaryLPoints_Mark_R[0].Add(point);
            PlotServer.DrawCurve(CurveStyle.DrawCurve, "PLOFLD1", 0, 0, "Mark_R", CurveColors.black, aryaryLPoints_Mark_R[0]);

            // Mark_L uses the concave line num1 and column num5, which are 1-based like the pair
            // used for Mark_R.
            aryaryLPoints_Mark_L[0] = new ArrayList();
            x = topo.DeviationData.Spikes_L[k, num1 - 1, num5 - 1, 0]; //坐标平移
            y = topo.DeviationData.Spikes_L[k, num1 - 1, num5 - 1, 1]; //坐标平移
            // This mark is sheared the other way from Mark_R. The signs of xshift are swapped at
            // every vertex.
            point.x = x + 2;
            point.y = y + 3 + xshift;
            aryaryLPoints_Mark_L[0].Add(point);
            point.x = x - 2;
            point.y = y + 3 - xshift;
            aryaryLPoints_Mark_L[0].Add(point);
            point.x = x - 2;
            point.y = y - 3 - xshift;
            aryaryLPoints_Mark_L[0].Add(point);
            point.x = x + 2;
            point.y = y - 3 + xshift;
            aryaryLPoints_Mark_L[0].Add(point);
            point.x = x + 2;
            point.y = y + 3 + xshift;
            aryaryLPoints_Mark_L[0].Add(point);
            PlotServer.DrawCurve(CurveStyle.DrawCurve, "PLOFLD1", 0, 0, "Mark_L", CurveColors.black, aryaryLPoints_Mark_L[0]);

            #region Plot Tooth no
            /////////////////column
            double datumX1 = 50, datumX2 = 190, x1;
            // Each line number is drawn twice, with first coordinate 14 and 163 and the same
            // second coordinate x1, as " 1", " 2" and so on, since {0:0.#} shows whole numbers
            // without decimals.
            for (int i = 1; i <= numL; i++)
            {
                // Labels run from x = 149 downward in steps of 140 / (numL - 1). For numL = 5 the
                // step is 35, giving 149, 114, 79, 44, 9. A numL of 1 makes the step infinite.
                x1 = 149 - (i - 1) * (datumX2 - datumX1) / (numL - 1);
                PlotServer.DrawString("PLOFLD1", " " + string.Format("{0:0.#}", (float)i),
                    14, (float)x1, 30, 5, 0, "AR", 3, "Black", 0x00020001, 0, 0);
                PlotServer.DrawString("PLOFLD1", " " + string.Format("{0:0.#}", (float)i),
                    163, (float)x1, 30, 5, 0, "AR", 3, "Black", 0x00020001, 0, 0);
            }
            /////////////////line
            double datumY1 = 20;
            double datumY2 = 80;
            double datumY3 = 160;
            double y1, y2;
            // Column numbers are also drawn twice. One copy runs up from 18 and the other runs
            // down from 159, and both share the second coordinate y2.
            for (int i = 1; i <= numC; i++)
            {
                // The step is 60 / (numC - 1). The second column of labels is offset by the same
                // slope of 0.583 that is used for the marks.
                y1 = 18 + (i - 1) * (datumY2 - datumY1) / (numC - 1);
                y2 = 155 + (i - 1) * (datumY2 - datumY1) / (numC - 1) * System.Math.Tan(tanb1);

                PlotServer.DrawString("PLOFLD1", " " + string.Format("{0:0.#}", (float)i),
                     (float)y1, (float)y2, 30, 5, 0, "AR", 3, "Black", 0x00020001, 0, 0);

                // For numC = 9 and i = 2 the step is 7.5, so the rising label is at 25.5, the
                // mirrored one at 151.5, and both at y2 ≈ 159.4.
                y1 = datumY3 - 1 - (i - 1) * (datumY2 - datumY1) / (numC - 1);
                PlotServer.DrawString("PLOFLD1", " " + string.Format("{0:0.#}", (float)i),
                     (float)y1, (float)y2, 30, 5, 0, "AR", 3, "Black", 0x00020001, 0, 0);
            }
            #endregion

            #region Plot Ave and PtP 

            // The divider is 1 for millimetres (values in µm) and 10 for inches (values in 10^-4 in).
            // Values are shown as value * 1000 * divider. For example, 0.0123 prints as 12.3 in
            // millimetres and as 123.0 in inches.
            double divider = 10;
            // Any unit other than mm is treated as inches here.
            if (gearObject.BasicParams.Unit != BevelUnit.mm)
                divider = 10;
            else
                divider = 1;

            // Entry i goes to (arydoubleXT5[i], arydoubleYT5[i]), so entry 2 is printed at (22,
            // 17).
            double[] arydoubleXT5 = { 22, 72, 22, 72 };
            double[] arydoubleYT5 = { 148, 176, 17, 48 };

            double[] arydoublePtP = new double[4];

            for (int i = 0; i <= 3; i++)
            {
                // DevTol entries 0..3 in the second dimension hold the four peak-to-peak values.
                // The third index 0 is the measured value.
                arydoublePtP[i] = divider * 1000 * topo.DeviationData.DevTol[
                                        k, i, 0];

                // {0:F1} always shows one decimal, so a scaled value of 12.34 prints as " 12.3".
                PlotServer.DrawString("PLOFLD1", " " + string.Format("{0:F1}", (float)arydoublePtP[i]),
                        (float)arydoubleXT5[i], (float)arydoubleYT5[i], 30, 5, 0, "AR", 3, "Black", 0x00020001, 0, 0);
            }

            // The averages share the second coordinates of the peak-to-peak values, so each
            // average sits level with its partner. Entry 0 is printed at (152, 148), beside (22,
            // 148).
            double[] arydoubleXT7 = { 152, 102, 152, 102 };
            double[] arydoubleYT7 = { 148, 176, 17, 48 };

            double[] arydoubleAve = new double[4];

            for (int i = 0; i <= 3; i++)
            {
                // Entries 9..12 hold the four averages. They are placed at the mirrored x
                // positions 152 and 102.
                arydoubleAve[i] = divider * 1000 * topo.DeviationData.DevTol[
                                        k, i + 9, 0];

                PlotServer.DrawString("PLOFLD1", " " + string.Format("{0:F1}", (float)arydoubleAve[i]),
                        (float)arydoubleXT7[i], (float)arydoubleYT7[i], 30, 5, 0, "AR", 3, "Black", 0x00020001, 0, 0);
            }
            #endregion Plot Ave and PtP

            #region Plot Arrows
            // These are the components of a unit vector at 210°, that is (-cos 30°, -sin 30°).
            // Each short cross tick is drawn 1 unit either side of its centre.
            double arrowLeft1a = -0.5 * System.Math.Sqrt(3.0);
            double arrowLeft1b = -0.5;

            // The arrow is a cross tick centred here, a shaft, and a second tick at the shaft's
            // end.
            double xc = 25;
            double yc = 172;

            // With (a, b) = (-0.866, -0.5), the first tick runs from (25.866, 172.5) to (24.134,
            // 171.5).
            double x3 = xc - arrowLeft1a * 1.0;
            double y3 = yc - arrowLeft1b * 1.0;
            double x4 = xc + arrowLeft1a * 1.0;
            double y4 = yc + arrowLeft1b * 1.0;
            PlotServer.DrawLine("PLOFLD1", "P3", (float)x3, (float)y3,
                                     (float)x4, (float)y4);

            x3 = xc;
            y3 = yc;
            // The shaft end adds a to x but subtracts b from y. In millimetres it ends at (16.34,
            // 177), which lies left and to a larger second coordinate, not along the tick
            // direction.
            x4 = xc + arrowLeft1a * 10.0;
            y4 = yc - arrowLeft1b * 10.0;
            // In inches the arrow shaft grows from 10 to 12.7 units along the same
            // direction.
            if (divider > 5)
            {
                // The extra 2.7 moves the inch shaft end to about (14.00, 178.35).
                x4 = x4 + arrowLeft1a * 2.7; //Adjusting for correct alignment
            }

            if (divider > 5)
            {
                y4 = y4 - arrowLeft1b * 2.7;
            }
            PlotServer.DrawLine("PLOFLD1", "P3", (float)x3, (float)y3,
                                     (float)x4, (float)y4);
            // The second tick is centred on the shaft end, so it follows the inch adjustment. In
            // millimetres it spans (17.21, 177.5) to (15.47, 176.5).
            xc = x4;
            yc = y4;
            x3 = xc - arrowLeft1a * 1.0;
            y3 = yc - arrowLeft1b * 1.0;
            x4 = xc + arrowLeft1a * 1.0;
            y4 = yc + arrowLeft1b * 1.0;
            PlotServer.DrawLine("PLOFLD1", "P3", (float)x3, (float)y3,
                                     (float)x4, (float)y4);
            #endregion

            // The scale label below uses the format 0.#, so 10000 / 3000 shows as 3.3.
            double plotMagnification = topo.EvalParams.PlotMagnication;
            // Only millimetres give a divider below 5. The scale label reads 10000 /
            // magnification in µm and 5000 / magnification in 10^-4 in. For example, a
            // magnification of 1000 gives 10 and 5.
            if (divider < 5)
            {
                // The millimetre label is placed at (18, 178), and the inch label is placed at
                // (14.55, 180).
                PlotServer.DrawString("PLOFLD1", " " + string.Format("{0:0.#}",
                   (10000.0 / plotMagnification)) + " @@03BC" + "m",
                    18, 178, 30, 5, 30, "AR", 3, "Black", 0x00020001, 0, 0);
            }
            else
            {
                PlotServer.DrawString("PLOFLD1", " " + string.Format("{0:0.#}",
                    (5000.0 / plotMagnification)) + " x10-4 in",
                    14.55f, 180, 30, 5, 30, "AR", 3, "Black", 0x00020001, 0, 0);
            }

            #endregion Plot Mark Points

            #endregion TopoAndContactPattern

            #region PageTop
            /////////////////TOP-LEFT/////////////////
            PlotServer.DrawString("VER", ProductionVersion,
                0, 0, 0, 0, 0, "AR", 1.8f, "Black", 0x00020001, 0, 0);

            // The version string goes into VER without brackets. Unit, date and standard are each
            // wrapped as "[ value ]", for example "[ mm ]", into their own named fields.
            string str = "[ " + Unit + " ]";
            PlotServer.DrawString("UNIT", str, 0, 0, 0, 0, 0,
                "AR", 1.8f, "Black", 0x00020001, 0, 0);

            str = "[ " + DateTime + " ]";
            PlotServer.DrawString("DATETIME", str, 0, 0, 0, 0, 0,
                "AR", 1.8f, "Black", 0x00020001, 0, 0);

            str = "[ " + Standard + " ]";
            PlotServer.DrawString("STANDARD", str, 0, 0, 0, 0, 0,
                "AR", 1.8f, "Black", 0x00020001, 0, 0);

            /////////////////TOP-MIDDLE T5/////////////////
            double tol1, tol2, tol3, tol4, tol5,
                tol6, tol7, tol8, tol9, tol10;
            double tol11, tol12, tol13, tol14, tol15,
                tol16, tol17, tol18, tol19, tol20;
            // Entries 4..8 and 13..17 are two groups of five checked values. Third index 0 holds
            // the measured value, and third index 1 holds its limit.
            tol1 = topo.DeviationData.DevTol[k, 4, 0];
            tol2 = topo.DeviationData.DevTol[k, 5, 0];
            tol3 = topo.DeviationData.DevTol[k, 6, 0];
            tol4 = topo.DeviationData.DevTol[k, 7, 0];
            tol5 = topo.DeviationData.DevTol[k, 8, 0];

            tol11 = topo.DeviationData.DevTol[k, 4, 1];
            tol12 = topo.DeviationData.DevTol[k, 5, 1];
            tol13 = topo.DeviationData.DevTol[k, 6, 1];
            tol14 = topo.DeviationData.DevTol[k, 7, 1];
            tol15 = topo.DeviationData.DevTol[k, 8, 1];

            tol6 = topo.DeviationData.DevTol[k, 13, 0];
            tol7 = topo.DeviationData.DevTol[k, 14, 0];
            tol8 = topo.DeviationData.DevTol[k, 15, 0];
            tol9 = topo.DeviationData.DevTol[k, 16, 0];
            tol10 = topo.DeviationData.DevTol[k, 17, 0];

            tol16 = topo.DeviationData.DevTol[k, 13, 1];
            tol17 = topo.DeviationData.DevTol[k, 14, 1];
            tol18 = topo.DeviationData.DevTol[k, 15, 1];
            tol19 = topo.DeviationData.DevTol[k, 16, 1];
            tol20 = topo.DeviationData.DevTol[k, 17, 1];

            // Table rows are filled in reverse entry order. Row 1 takes entry 4, row 2 takes entry
            // 8, and so on down to row 5, which takes entry 5. The limit columns below follow the
            // same order.
            PlotServer.AddString("T5", string.Format("{0:F1}", divider * 1000 * tol1), 1, 2);
            PlotServer.AddString("T5", string.Format("{0:F1}", divider * 1000 * tol5), 2, 2);
            PlotServer.AddString("T5", string.Format("{0:F1}", divider * 1000 * tol4), 3, 2);
            PlotServer.AddString("T5", string.Format("{0:F1}", divider * 1000 * tol3), 4, 2);
            PlotServer.AddString("T5", string.Format("{0:F1}", divider * 1000 * tol2), 5, 2);

            // Column 5 takes the second group's measured values in the same reversed order.
            // Columns 4 and 7 below take the limits, so each row pairs a value with its own limit.
            PlotServer.AddString("T5", string.Format("{0:F1}", divider * 1000 * tol6), 1, 5);
            PlotServer.AddString("T5", string.Format("{0:F1}", divider * 1000 * tol10), 2, 5);
            PlotServer.AddString("T5", string.Format("{0:F1}", divider * 1000 * tol9), 3, 5);
            PlotServer.AddString("T5", string.Format("{0:F1}", divider * 1000 * tol8), 4, 5);
            PlotServer.AddString("T5", string.Format("{0:F1}", divider * 1000 * tol7), 5, 5);

            // Limits are scaled by the same divider * 1000 as the values, so both columns read in
            // the same display unit.
            PlotServer.AddString("T5", string.Format("{0:F1}", divider * 1000 * tol11), 1, 4);
            PlotServer.AddString("T5", string.Format("{0:F1}", divider * 1000 * tol15), 2, 4);
            PlotServer.AddString("T5", string.Format("{0:F1}", divider * 1000 * tol14), 3, 4);
            PlotServer.AddString("T5", string.Format("{0:F1}", divider * 1000 * tol13), 4, 4);
            PlotServer.AddString("T5", string.Format("{0:F1}", divider * 1000 * tol12), 5, 4);

            PlotServer.AddString("T5", string.Format("{0:F1}", divider * 1000 * tol16), 1, 7);
            PlotServer.AddString("T5", string.Format("{0:F1}", divider * 1000 * tol20), 2, 7);
            PlotServer.AddString("T5", string.Format("{0:F1}", divider * 1000 * tol19), 3, 7);
            PlotServer.AddString("T5", string.Format("{0:F1}", divider * 1000 * tol18), 4, 7);
            PlotServer.AddString("T5", string.Format("{0:F1}", divider * 1000 * tol17), 5, 7);


            // A cell is marked only when the value exceeds its limit and the limit is above
            // 0.00001. A zero limit therefore leaves the value unchecked.
            if (tol1 > tol11 && tol11 > 0.00001)
                PlotServer.AddString("T5", @"@@25C4", 1, 3);
            // The comparisons use the raw, unscaled values, so the divider has no effect on which
            // cells are marked. First-group markers go in column 3.
            if (tol5 > tol15 && tol15 > 0.00001)
                PlotServer.AddString("T5", @"@@25C4", 2, 3);
            if (tol4 > tol14 && tol14 > 0.00001)
                PlotServer.AddString("T5", @"@@25C4", 3, 3);
            if (tol3 > tol13 && tol13 > 0.00001)
                PlotServer.AddString("T5", @"@@25C4", 4, 3);
            if (tol2 > tol12 && tol12 > 0.00001)
                PlotServer.AddString("T5", @"@@25C4", 5, 3);

            // Second-group markers go in column 6 in the same row order as columns 5 and 7, so row
            // 2 compares entry 17 with its limit.
            if (tol6 > tol16 && tol16 > 0.00001)
                PlotServer.AddString("T5", @"@@25C4", 1, 6);
            if (tol10 > tol20 && tol20 > 0.00001)
                PlotServer.AddString("T5", @"@@25C4", 2, 6);
            if (tol9 > tol19 && tol19 > 0.00001)
                PlotServer.AddString("T5", @"@@25C4", 3, 6);
            if (tol8 > tol18 && tol18 > 0.00001)
                PlotServer.AddString("T5", @"@@25C4", 4, 6);
            if (tol7 > tol17 && tol17 > 0.00001)
                PlotServer.AddString("T5", @"@@25C4", 5, 6);
            #endregion PageTop

            #region TopRight
            //Tooth No
            int no = GetToothNoFromIndex(topo, k);
            // Zero comes only from GetToothNoFromIndex's fallback, so it stands for the average
            // page.
            if (no != 0)
                PlotServer.DrawString("PLOFLD1", "Tooth No. " + string.Format("{0:0.#}", (float)no), 
                    80, 6, 30, 5, 0, "AR", 4, "Black", 0x00020001, 0, 0);
            else
                 PlotServer.DrawString("PLOFLD1", "Average Tooth",
                     80, 6, 30, 5, 0, "AR", 4, "Black", 0x00020001, 0, 0);
            #endregion TopRight

        }

        public void CreateTopoReports(BevelGear bevelgearSpiral, PlotInformation PlotInfo, Topograph topo,
            PrintPageInformation PageInfo, string ProductionVersion, string Unit, string DateTime, string Standard)
        {
            // noTotal equals the loop's upper bound, so only the final pass, i == noTotal, maps to
            // -1.
            int noTotal = topo.TeethNumbers.Length;
            // The loop bound uses <= on purpose, so it makes one pass more than there are teeth.
            // The extra pass sends index -1, which adds the average-tooth page. For example, 5
            // measured teeth give 6 pages.
            for (int i = 0; i <= topo.TeethNumbers.Length; i++)
            {
                int index;
                // With no measured teeth the loop still runs once and draws only the average page.
                if (i < noTotal)
                {
                    index = i;
                }
                else
                {
                    index = -1;
                }

                // Each pass draws a full page, so PageNumber rises by TeethNumbers.Length + 1 over
                // the loop.
                CreateTopoReportForOneTooth(bevelgearSpiral, PlotInfo, topo, index, PageInfo, ProductionVersion, Unit,
                    DateTime, Standard);
            }
        }

        #region DrawCurveReports

        /// <summary>
        /// Builds a staircase in which each value is held from x = j to x = j + 1. For 3 values the
        /// points are (0,v0), (1,v0), (1,v1), (2,v1), (2,v2), (3,v2), followed by a closing point
        /// at x = 3 whose y is left unset.
        /// </summary>
        private void DrawLeftCumulativePitchErrorCurve(Pitch pitch)
        {
            ArrayList aryfluctuation = new ArrayList();
            // The count comes from devfpi, but the values are read from devFpi, so devFpi needs at
            // least that many entries.
            uint dMeaNumber = (uint)pitch.DeviationData.devfpi.Count;
            int j = 0;
            // Points come in pairs. j advances after the even point, so the odd point reads
            // devFpi[j - 1], the same value at the next x.
            for (int i = 0; i < 2 * dMeaNumber; i++)
            {
                LPoint p = new LPoint();
                p.x = j;
                if ((i % 2) == 0)
                {
                    p.y = ((PitchDevData)pitch.DeviationData.devFpi[j]).leftFlank;
                    j++;
                }
                else
                    p.y = ((PitchDevData)pitch.DeviationData.devFpi[j - 1]).leftFlank;
                aryfluctuation.Add(p);
                // The closing point is added after the last pair. With a count of 0 the loop never
                // runs, and the list stays empty with no closing point.
                if (i == (2 * dMeaNumber - 1))
                {
                    p = new LPoint();
                    p.x = j;
                    aryfluctuation.Add(p);
                }
            }

            //For fluctuation
            PlotServer.DrawCurve(CurveStyle.DrawCurve, "PLOFLD1", 22, 42.5f, "Name2", CurveColors.Red, aryfluctuation);
        }

        /// <summary>
        /// Builds the same staircase as the left version from rightFlank. It is drawn as Name4 at
        /// offset (22, 117.5), while the left curve is Name2 at (22, 42.5).
        /// </summary>
        private void DrawRightCumulativePitchErrorCurve(Pitch pitch)
        {
            ArrayList aryfluctuation = new ArrayList();
            uint dMeaNumber = (uint)pitch.DeviationData.devfpi.Count;
            int j = 0;
            for (int i = 0; i < 2 * dMeaNumber; i++)
            {
                LPoint p = new LPoint();
                p.x = j;
                if ((i % 2) == 0)
                {
                    p.y = ((PitchDevData)pitch.DeviationData.devFpi[j]).rightFlank;
                    j++;
                }
                else
                    p.y = ((PitchDevData)pitch.DeviationData.devFpi[j - 1]).rightFlank;
                aryfluctuation.Add(p);
                if (i == (2 * dMeaNumber - 1))
                {
                    p = new LPoint();
                    p.x = j;
                    aryfluctuation.Add(p);
                }
            }

            //For fluctuation
            PlotServer.DrawCurve(CurveStyle.DrawCurve, "PLOFLD1", 22, 117.5f, "Name4", CurveColors.Red, aryfluctuation);
        }

        private void DrawLeftIndividualPitchErrorCurve(Pitch pitch)
        {
            ArrayList arixyIndividual = new ArrayList();
            uint dMeaNumber = (uint)pitch.DeviationData.devfpi.Count;
            // Bars are numbered from 1, so tooth i sits at x = i + 1.
            for (int i = 0; i < dMeaNumber; i++)
            {
                // With 3 teeth the bars are (1, v0), (2, v1) and (3, v2), drawn as Name1 at offset
                // (22, 5).
                LPoint p = new LPoint();
                p.x = i + 1;
                p.y = ((PitchDevData)pitch.DeviationData.devfpi[i]).leftFlank;
                arixyIndividual.Add(p);
            }

            //For individual
            PlotServer.DrawCurve(CurveStyle.BarChart, "PLOFLD1", 22f, 5f, "Name1", CurveColors.Red, arixyIndividual);
        }

        /// <summary>
        /// Mirrors the left bar chart using rightFlank values, drawn as Name3 at offset (22, 80).
        /// </summary>
        private void DrawRightIndividualPitchErrorCurve(Pitch pitch)
        {
            ArrayList arixyIndividual = new ArrayList();
            uint dMeaNumber = (uint)pitch.DeviationData.devfpi.Count;
            for (int i = 0; i < dMeaNumber; i++)
            {
                LPoint p = new LPoint();
                p.x = i + 1;
                p.y = ((PitchDevData)pitch.DeviationData.devfpi[i]).rightFlank;

                arixyIndividual.Add(p);
            }

            //For individual
            PlotServer.DrawCurve(CurveStyle.BarChart, "PLOFLD1", 22, 80, "Name3", CurveColors.Red, arixyIndividual);
        }

        /// <summary>
        /// Runout bars go to PLOFLD2 rather than PLOFLD1, at offset (22, 3) under the name Name5.
        /// Their count also follows devfpi.
        /// </summary>
        private void DrawRunoutErrorCurve(Pitch pitch)
        {
            ArrayList arixyRunout = new ArrayList();
            uint dMeaNumber = (uint)pitch.DeviationData.devfpi.Count;
            // devFr must hold at least devfpi.Count entries.
            for (int i = 0; i < dMeaNumber; i++)
            {
                LPoint p = new LPoint();
                p.x = i + 1;
                p.y = pitch.DeviationData.devFr[i];
                arixyRunout.Add(p);
            }

            //For RunOut
            PlotServer.DrawCurve(CurveStyle.BarChart, "PLOFLD2", 22, 3, "Name5", CurveColors.Red, arixyRunout);
        }

        /// <summary>
        /// Draws the two staircases, then the two bar charts, then runout. Together they use the
        /// curve names Name1 to Name5 across PLOFLD1 and PLOFLD2.
        /// </summary>
        private void DrawPitchRunoutErrorCurve(Pitch pitch)
        {
            DrawLeftCumulativePitchErrorCurve(pitch);
            DrawRightCumulativePitchErrorCurve(pitch);
            DrawLeftIndividualPitchErrorCurve(pitch);
            DrawRightIndividualPitchErrorCurve(pitch);
            DrawRunoutErrorCurve(pitch);
        }

        #endregion DrawCurveReports


        /// <summary>
        /// Draws the pitch and runout page. It loads the frame, sets the page format, draws the
        /// curves and scales, and then fills tables T1, T5, T7 and T9.
        /// </summary>
        public void CreatePitchReports(BevelGear gearObject, PlotInformation PlotInfo,
            Pitch pitch, PrintPageInformation PageInfo,
            string ProductionVersion, string Unit, string DateTime, string Standard)
        {
            // Like a topography page, this page first loads a fresh frame, then sets format and
            // margins and shows the viewer before any content.
            PlotServer.LoadFrame(GetPitchXmlFileName(_culture));

            PlotServer.SetPageFormat(0, PageInfo.Format, PageInfo.Orientation,
                PageInfo.Width, PageInfo.Height);

            PlotServer.SetMargins(0, System.Convert.ToInt32(PageInfo.MarginLeft),
                System.Convert.ToInt32(PageInfo.MarginRight), System.Convert.ToInt32(PageInfo.MarginTop),
                System.Convert.ToInt32(PageInfo.MarginBottom));

            ShowPageViewer();

            FillParamsInTable(gearObject, PlotInfo);
            // One pitch page per call, so the count rises once here.
            PageNumber++;

            // This magnification feeds both the graduation labels and the frame scale below.
            double plotMagnification = pitch.EvaParams.PlotMagnication;

            double ratio, magnification;
            // The ratio of 25.4 and the factor of 10 apply to inches (values in 10^-4 in), not to
            // millimetres (values in µm). They scale both the frame and the printed values.
            if (gearObject.BasicParams.Unit == BevelUnit.mm)
            {
                ratio = 1;
                magnification = 1;
            }
            else
            {
                ratio = 25.4;
                magnification = 10.0;
            }

            //Tick line for individual and runout
            double[] Grade_Scal = new double[]{18.5, 56.2, 93.8, 130.8, 17.3};
            double datum1;
            double datum2;
            // In millimetres the ticks are drawn ±10 around each Grade_Scal centre, and
            // otherwise ±12.7. There are four centres in PLOFLD1, and the fifth belongs to
            // PLOFLD2.
            if (ratio < 10)
            {
                // ratio < 10 holds only for millimetres. For the centre 18.5 the millimetre ticks
                // sit at 8.5 and 28.5 and the inch ticks at 5.8 and 31.2, each spanning 6 to 9 in
                // the first coordinate.
                datum1 = 6;
                datum2 = 9 + 0;
                for (int i = 0; i <= 3; i++)
                {
                    PlotServer.DrawLine("PLOFLD1", "P2", (float)datum1, (float)(Grade_Scal[i] - 10 * 1), (float)datum2, (float)(Grade_Scal[i] - 10 * 1));
                    PlotServer.DrawLine("PLOFLD1", "P2", (float)datum1, (float)(Grade_Scal[i] + 10 * 1), (float)datum2, (float)(Grade_Scal[i] + 10 * 1));
                }
                PlotServer.DrawLine("PLOFLD2", "P2", (float)datum1, (float)(Grade_Scal[4] - 10 * 1), (float)datum2, (float)(Grade_Scal[4] - 10 * 1));
                PlotServer.DrawLine("PLOFLD2", "P2", (float)datum1, (float)(Grade_Scal[4] + 10 * 1), (float)datum2, (float)(Grade_Scal[4] + 10 * 1));

            }
            else
            {
                datum1 = 6;
                datum2 = 9 + 0;
                for (int i = 0; i <= 3; i++)
                {
                    PlotServer.DrawLine("PLOFLD1", "P2", (float)datum1, (float)(Grade_Scal[i] - 10 * 1.27), (float)datum2, (float)(Grade_Scal[i] - 10 * 1.27));
                    PlotServer.DrawLine("PLOFLD1", "P2", (float)datum1, (float)(Grade_Scal[i] + 10 * 1.27), (float)datum2, (float)(Grade_Scal[i] + 10 * 1.27));
                }
                PlotServer.DrawLine("PLOFLD2", "P2", (float)datum1, (float)(Grade_Scal[4] - 10 * 1.27), (float)datum2, (float)(Grade_Scal[4] - 10 * 1.27));
                PlotServer.DrawLine("PLOFLD2", "P2", (float)datum1, (float)(Grade_Scal[4] + 10 * 1.27), (float)datum2, (float)(Grade_Scal[4] + 10 * 1.27));

            }

            //Plot No of Graduation
            if (ratio < 10)
            {
                // Each of the five scales gets a positive label in subfield PVn and a negative one
                // in NVn, all at offset 0,0. The value is 10000 / magnification, so 2000 shows "
                // 5" and "-5".
                PlotServer.DrawString("PLOFLD1\\PV1", " " + string.Format("{0:0.#}", (float)(10000.0F / plotMagnification)) + " @@03BC" + "m",
                    0, 0, 30, 5, 0, "AR", 3, "Black", 0x00020001, 0, 0);
                PlotServer.DrawString("PLOFLD1\\NV1", "-" + string.Format("{0:0.#}", (float)(10000.0F / plotMagnification)) + " @@03BC" + "m",
                    0, 0, 30, 5, 0, "AR", 3, "Black", 0x00020001, 0, 0);
                PlotServer.DrawString("PLOFLD1\\PV2", " " + string.Format("{0:0.#}", (float)(10000.0F / plotMagnification)) + " @@03BC" + "m",
                    0, 0, 30, 5, 0, "AR", 3, "Black", 0x00020001, 0, 0);
                PlotServer.DrawString("PLOFLD1\\NV2", "-" + string.Format("{0:0.#}", (float)(10000.0F / plotMagnification)) + " @@03BC" + "m",
                    0, 0, 30, 5, 0, "AR", 3, "Black", 0x00020001, 0, 0);
                PlotServer.DrawString("PLOFLD1\\PV3", " " + string.Format("{0:0.#}", (float)(10000.0F / plotMagnification)) + " @@03BC" + "m",
                    0, 0, 30, 5, 0, "AR", 3, "Black", 0x00020001, 0, 0);
                PlotServer.DrawString("PLOFLD1\\NV3", "-" + string.Format("{0:0.#}", (float)(10000.0F / plotMagnification)) + " @@03BC" + "m",
                    0, 0, 30, 5, 0, "AR", 3, "Black", 0x00020001, 0, 0);
                PlotServer.DrawString("PLOFLD1\\PV4", " " + string.Format("{0:0.#}", (float)(10000.0F / plotMagnification)) + " @@03BC" + "m",
                    0, 0, 30, 5, 0, "AR", 3, "Black", 0x00020001, 0, 0);
                PlotServer.DrawString("PLOFLD1\\NV4", "-" + string.Format("{0:0.#}", (float)(10000.0F / plotMagnification)) + " @@03BC" + "m",
                    0, 0, 30, 5, 0, "AR", 3, "Black", 0x00020001, 0, 0);

                PlotServer.DrawString("PLOFLD2\\PV5", " " + string.Format("{0:0.#}", (float)(10000.0F / plotMagnification)) + " @@03BC" + "m",
                    0, 0, 30, 5, 0, "AR", 3, "Black", 0x00020001, 0, 0);
                PlotServer.DrawString("PLOFLD2\\NV5", "-" + string.Format("{0:0.#}", (float)(10000.0F / plotMagnification)) + " @@03BC" + "m",
                    0, 0, 30, 5, 0, "AR", 3, "Black", 0x00020001, 0, 0);
            }
            else
            {
                // Inch labels use 5000 / magnification, half the millimetre figure, so a
                // magnification of 2000 reads 2.5 with the x10-4 in suffix.
                PlotServer.DrawString("PLOFLD1\\PV1", " " + string.Format("{0:0.#}",
                    (float)(5000.0F / plotMagnification)) + " x10-4 in", 0, 0, 30, 5, 0, "AR", 3, "Black", 0x00020001, 0, 0);
                PlotServer.DrawString("PLOFLD1\\NV1", "-" + string.Format("{0:0.#}", (float)(5000.0F / plotMagnification)) + " x10-4 in",
                    0, 0, 30, 5, 0, "AR", 3, "Black", 0x00020001, 0, 0);
                PlotServer.DrawString("PLOFLD1\\PV2", " " + string.Format("{0:0.#}", (float)(5000.0F / plotMagnification)) + " x10-4 in",
                    0, 0, 30, 5, 0, "AR", 3, "Black", 0x00020001, 0, 0);
                PlotServer.DrawString("PLOFLD1\\NV2", "-" + string.Format("{0:0.#}", (float)(5000.0F / plotMagnification)) + " x10-4 in",
                    0, 0, 30, 5, 0, "AR", 3, "Black", 0x00020001, 0, 0);
                PlotServer.DrawString("PLOFLD1\\PV3", " " + string.Format("{0:0.#}", (float)(5000.0F / plotMagnification)) + " x10-4 in",
                    0, 0, 30, 5, 0, "AR", 3, "Black", 0x00020001, 0, 0);
                PlotServer.DrawString("PLOFLD1\\NV3", "-" + string.Format("{0:0.#}", (float)(5000.0F / plotMagnification)) + " x10-4 in",
                    0, 0, 30, 5, 0, "AR", 3, "Black", 0x00020001, 0, 0);
                PlotServer.DrawString("PLOFLD1\\PV4", " " + string.Format("{0:0.#}", (float)(5000.0F / plotMagnification)) + " x10-4 in",
                    0, 0, 30, 5, 0, "AR", 3, "Black", 0x00020001, 0, 0);
                PlotServer.DrawString("PLOFLD1\\NV4", "-" + string.Format("{0:0.#}", (float)(5000.0F / plotMagnification)) + " x10-4 in",
                    0, 0, 30, 5, 0, "AR", 3, "Black", 0x00020001, 0, 0);

                PlotServer.DrawString("PLOFLD2\\PV5", " " + string.Format("{0:0.#}", (float)(5000.0F / plotMagnification)) + " x10-4 in",
                    0, 0, 30, 5, 0, "AR", 3, "Black", 0x00020001, 0, 0);
                PlotServer.DrawString("PLOFLD2\\NV5", "-" + string.Format("{0:0.#}", (float)(5000.0F / plotMagnification)) + " x10-4 in",
                    0, 0, 30, 5, 0, "AR", 3, "Black", 0x00020001, 0, 0);
            }


            //plot text
            double Fp_left, fp_left, fu_left, Rp_left;       
            double Fp_left_Q_act, fp_left_Q_act, fu_left_Q_act, Rp_left_Q_act;    
            double Fp_left_tol, fp_left_tol, fu_left_tol, Rp_left_tol;          
            double Fp_left_Q_nom, fp_left_Q_nom, fu_left_Q_nom, Rp_left_Q_nom;    


            double Fp_right, fp_right, fu_right, Rp_right;		                
            double Fp_right_Q_act, fp_right_Q_act, fu_right_Q_act, Rp_right_Q_act;
            double Fp_right_tol, fp_right_tol, fu_right_tol, Rp_right_tol;
            double Fp_right_Q_nom, fp_right_Q_nom, fu_right_Q_nom, Rp_right_Q_nom;

    
            double Fr, Fr_Q_act, Fr_tol, Fr_Q_nom;; 
  

            double ThickNom, ThickMax, ThickMin, ThickAve;
            int indexThickMax, indexThickMin;
            double ThickMaxReq, ThickMinReq;


            // The results are read into locals first. Each flank has four measured values, four
            // actual qualities, four tolerances and four nominal qualities, and runout has one of
            // each.
            Fp_left = pitch.DeviationData.FpLeft;
            fp_left = pitch.DeviationData.fpLeft;
            fu_left = pitch.DeviationData.fuLeft;
            Rp_left = pitch.DeviationData.RpLeft; 
        
            Fp_left_Q_act = pitch.DeviationData.FpLeftQact;
            fp_left_Q_act = pitch.DeviationData.fpLeftQact;
            fu_left_Q_act = pitch.DeviationData.fuLeftQact;
            Rp_left_Q_act = pitch.DeviationData.RpLeftQact; 

		
            Fp_left_tol = pitch.DeviationData.FpLeftTol;
            fp_left_tol = pitch.DeviationData.fpLeftTol;
            fu_left_tol = pitch.DeviationData.fuLeftTol;
            Rp_left_tol = pitch.DeviationData.RpLeftTol; 

        
            Fp_left_Q_nom = pitch.DeviationData.FpLeftQnom;
            fp_left_Q_nom = pitch.DeviationData.fpLeftQnom;
            fu_left_Q_nom = pitch.DeviationData.fuLeftQnom;
            Rp_left_Q_nom = pitch.DeviationData.RpLeftQnom;


            Fp_right = pitch.DeviationData.FpRight;
            fp_right = pitch.DeviationData.fpRight;
            fu_right = pitch.DeviationData.fuRight;
            Rp_right = pitch.DeviationData.RpRight; 

        
            Fp_right_Q_act = pitch.DeviationData.FpRightQact;
            fp_right_Q_act = pitch.DeviationData.fpRightQact;
            fu_right_Q_act = pitch.DeviationData.fuRightQact;
            Rp_right_Q_act = pitch.DeviationData.RpRightQact; 

        
            Fp_right_tol = pitch.DeviationData.FpRightTol;
            fp_right_tol = pitch.DeviationData.fpRightTol;
            fu_right_tol = pitch.DeviationData.fuRightTol;
            Rp_right_tol = pitch.DeviationData.RpRightTol; 

        
            Fp_right_Q_nom = pitch.DeviationData.FpRightQnom;
            fp_right_Q_nom = pitch.DeviationData.fpRightQnom;
            fu_right_Q_nom = pitch.DeviationData.fuRightQnom;
            Rp_right_Q_nom = pitch.DeviationData.RpRightQnom;


            Fr = pitch.DeviationData.Fr;
            Fr_Q_act = pitch.DeviationData.FrQact;
            Fr_tol = pitch.DeviationData.FrTol;
            Fr_Q_nom = pitch.DeviationData.FrQnom;


            // The nominal thickness and the required limits come from the evaluation parameters.
            // The measured extremes, the average and the tooth indices of the extremes come from
            // the deviation data.
            ThickNom = pitch.EvaParams.ThickNom;
            ThickMax = pitch.DeviationData.ThickMax;
            ThickMin = pitch.DeviationData.ThickMin;
            ThickAve = pitch.DeviationData.ThickAve;
            indexThickMax = pitch.DeviationData.indexThickMax;
            indexThickMin = pitch.DeviationData.indexThickMin;

            ThickMaxReq = pitch.EvaParams.ThickMax;
            ThickMinReq = pitch.EvaParams.ThickMin;

            // All five curves are drawn before the frame scale is set. Both fields then get the
            // same scale.
            DrawPitchRunoutErrorCurve(pitch);

            // The frame scale is 10 / (magnification * ratio). For a magnification of 1000 this is
            // 0.01 in millimetres and about 0.000394 in inches.
            PlotServer.SetFramePScale("PLOFLD1", 1, 10.0F / (float)(plotMagnification * ratio), 50, 0);
            PlotServer.SetFramePScale("PLOFLD2", 1, 10.0F / (float)(plotMagnification * ratio), 50, 0);

            /////////////////TOP-LEFT/////////////////
            PlotServer.DrawString("VER", ProductionVersion,
                0, 0, 0, 0, 0, "AR", 1.8f, "Black", 0x00020001, 0, 0);

            // The header block matches the topography page: VER, plus bracketed UNIT, DATETIME and
            // STANDARD.
            string str = "[ " + Unit + " ]";
            PlotServer.DrawString("UNIT", str, 0, 0, 0, 0, 0,
                "AR", 1.8f, "Black", 0x00020001, 0, 0);

            str = "[ " + DateTime + " ]";
            PlotServer.DrawString("DATETIME", str, 0, 0, 0, 0, 0,
                "AR", 1.8f, "Black", 0x00020001, 0, 0);

            str = "[ " + Standard + " ]";
            PlotServer.DrawString("STANDARD", str, 0, 0, 0, 0, 0,
                "AR", 1.8f, "Black", 0x00020001, 0, 0);

            /////////////////TOP-MIDDLE T1/////////////////
            PlotServer.AddString("T1", gearObject.BasicParams.Orientation.ToString(), 1, 3);
            PlotServer.AddString("T1", gearObject.BasicParams.ToothNum.ToString(), 2, 3);
            PlotServer.AddString("T1", gearObject.BasicParams.NormModule.ToString(), 3, 3);
            PlotServer.AddString("T1", gearObject.BasicParams.MeanSpiralAngle.ToString(), 4, 3);
            PlotServer.AddString("T1", string.Format("{0:0.###},{1:0.###}", gearObject.BasicParams.ConePitch.halfAngle, gearObject.BasicParams.ConePitch.zCoordOfApex), 6, 3);

            double face_angle = gearObject.BasicParams.ConeFace.halfAngle;
            double face_Z = gearObject.BasicParams.ConeFace.zCoordOfApex;
            double pitch_angle = gearObject.BasicParams.ConePitch.halfAngle;;
            double pitch_Z = gearObject.BasicParams.ConePitch.zCoordOfApex;
            double root_angle = gearObject.BasicParams.ConeRoot.halfAngle;
            double root_Z = gearObject.BasicParams.ConeRoot.zCoordOfApex;
            GearOrientation evaLtrType = gearObject.BasicParams.Orientation;
            double spiral_angle = gearObject.BasicParams.NormModule;
            int z_no = gearObject.BasicParams.ToothNum;
            ThickDef l0 = gearObject.BasicParams.ToothThickness;
            double bf = gearObject.BasicParams.ToothWidth;

            #region T5
            // Values are printed as value * 1000 * magnification. For example, 0.0123 prints as
            // 12.3 in millimetres and 123.0 in inches.
            PlotServer.AddString("T5", string.Format("{0:F1}", 1000 * fp_left * magnification), 1, 3);
            // The row order is fp, Fp, fu, Rp for both flanks. Left values go in column 3 and
            // right values in column 10, so 0.0123 prints as 12.3 in millimetres.
            PlotServer.AddString("T5", string.Format("{0:F1}", 1000 * Fp_left * magnification), 2, 3);
            PlotServer.AddString("T5", string.Format("{0:F1}", 1000 * fu_left * magnification), 3, 3);
            PlotServer.AddString("T5", string.Format("{0:F1}", 1000 * Rp_left * magnification), 4, 3);

            PlotServer.AddString("T5", string.Format("{0:F1}", 1000 * fp_right * magnification), 1, 10);
            PlotServer.AddString("T5", string.Format("{0:F1}", 1000 * Fp_right * magnification), 2, 10);
            PlotServer.AddString("T5", string.Format("{0:F1}", 1000 * fu_right * magnification), 3, 10);
            PlotServer.AddString("T5", string.Format("{0:F1}", 1000 * Rp_right * magnification), 4, 10);

            // Runout uses row 1 of T7. The value is in column 3, the tolerance in 7, the marker in
            // 4, the class letter in 5 and 8, the actual quality in 6 and the nominal quality in
            // 9.
            PlotServer.AddString("T7", string.Format("{0:F1}", 1000 * Fr * magnification), 1, 3);

            // Tolerances go in column 7 for the left flank and 14 for the right, scaled like the
            // values, so 0.025 shows as 25.0 in millimetres and 250.0 in inches.
            PlotServer.AddString("T5", string.Format("{0:F1}", fp_left_tol * 1000 * magnification), 1, 7);
            PlotServer.AddString("T5", string.Format("{0:F1}", Fp_left_tol * 1000 * magnification), 2, 7);
            PlotServer.AddString("T5", string.Format("{0:F1}", fu_left_tol * 1000 * magnification), 3, 7);
            PlotServer.AddString("T5", string.Format("{0:F1}", Rp_left_tol * 1000 * magnification), 4, 7);

            PlotServer.AddString("T5", string.Format("{0:F1}", fp_right_tol * 1000 * magnification), 1, 14);
            PlotServer.AddString("T5", string.Format("{0:F1}", Fp_right_tol * 1000 * magnification), 2, 14);
            PlotServer.AddString("T5", string.Format("{0:F1}", fu_right_tol * 1000 * magnification), 3, 14);
            PlotServer.AddString("T5", string.Format("{0:F1}", Rp_right_tol * 1000 * magnification), 4, 14);

            PlotServer.AddString("T7", string.Format("{0:F1}", Fr_tol * 1000 * magnification), 1, 7);
            #endregion
            
            /////////////////TOP-MIDDLE T9/////////////////
            if (pitch.EvaParams.EvalToothThickness)
            {
                // {0:F4} prints four decimals without the 1000 scaling, so 3.14159 prints as
                // 3.1416 whatever the unit.
                PlotServer.AddString("T9", string.Format("{0:F4}", ThickNom), 1, 2);

                // Cell 3 holds the spread. For a maximum of 3.21 and a minimum of 3.18 it prints
                // 0.0300.
                PlotServer.AddString("T9", string.Format("{0:F4}", ThickMax - ThickMin), 1, 3);
                PlotServer.AddString("T9", string.Format("{0:F4}", ThickMax), 1, 4);
                // The maximum and minimum are each flagged when they fall outside the required
                // range from ThickMinReq to ThickMaxReq.
                if (ThickMax > ThickMaxReq || ThickMax < ThickMinReq)
                    PlotServer.AddString("T9", @"@@25C4", 1, 5);
                // The tooth index of the maximum is written as its plain integer text, and the
                // minimum's index follows the same way in column 9.
                PlotServer.AddString("T9", string.Format(indexThickMax.ToString()), 1, 6);
                PlotServer.AddString("T9", string.Format("{0:F4}", ThickMin), 1, 7);
                if (ThickMin < ThickMinReq || ThickMin > ThickMaxReq)
                    PlotServer.AddString("T9", @"@@25C4", 1, 8);
                PlotServer.AddString("T9", string.Format(indexThickMin.ToString()), 1, 9);
                PlotServer.AddString("T9", string.Format("{0:F4}", ThickAve), 1, 10);
            }
            else
                PlotServer.AddString("T9", "", 1, 1);

            /////////////////TOP-MIDDLE
            if (fp_left > fp_left_tol && fp_left_tol > 0.00001)
                PlotServer.AddString("T5", @"@@25C4", 1, 4);
            // Each marker sits one column right of its value, in columns 4 and 11 of T5 and column
            // 4 of T7. A limit at or below 0.00001 disables that check.
            if (Fp_left > Fp_left_tol && Fp_left_tol > 0.00001)
                PlotServer.AddString("T5", @"@@25C4", 2, 4);
            if (fu_left > fu_left_tol && fu_left_tol > 0.00001)
                PlotServer.AddString("T5", @"@@25C4", 3, 4);
            if (Rp_left > Rp_left_tol && Rp_left_tol > 0.00001)
                PlotServer.AddString("T5", @"@@25C4", 4, 4);

            if (fp_right > fp_right_tol && fp_right_tol > 0.00001)
                PlotServer.AddString("T5", @"@@25C4", 1, 11);
            if (Fp_right > Fp_right_tol && Fp_right_tol > 0.00001)
                PlotServer.AddString("T5", @"@@25C4", 2, 11);
            if (fu_right > fu_right_tol && fu_right_tol > 0.00001)
                PlotServer.AddString("T5", @"@@25C4", 3, 11);
            if (Rp_right > Rp_right_tol && Rp_right_tol > 0.00001)
                PlotServer.AddString("T5", @"@@25C4", 4, 11);

            if (Fr > Fr_tol && Fr_tol > 0.00001)
                PlotServer.AddString("T7", @"@@25C4", 1, 4);

            // iis is 0 for AGMA 2009, 1 for AGMA 390.03a and 2 for DIN 3965. Any other standard
            // keeps 0.
            int iis = 0;
            switch (gearObject.BasicParams.EvalStandard)
            {
                case EvaluationStandards.AGMA_2009:
                    iis = 0;
                    break;
                case EvaluationStandards.AGMA_390_03A:
                    iis = 1;
                    break;
                case EvaluationStandards.DIN_3965:
                    iis = 2;
                    break;
            }

            // Index 3 is never assigned, so row 4 of T5 always gets a blank class. Index 2 stays
            // blank under AGMA 2009.
            String[] letterTolerClass = {" ", " ", " ", " ", " " };
            if (iis == 0)
                letterTolerClass[0] = letterTolerClass[1] = letterTolerClass[4] = "B";
            if (iis == 1)
                letterTolerClass[0] = letterTolerClass[1] = letterTolerClass[2] =
                    letterTolerClass[4] = "A";

            if (iis == 2)
                letterTolerClass[0] = letterTolerClass[1] = letterTolerClass[2] =
                    letterTolerClass[4] = "D";

            // Row r of T5 takes letterTolerClass[r - 1] in four columns (5, 8, 12 and 15), and T7
            // row 1 takes element 4 in columns 5 and 8.
            PlotServer.AddString("T5", letterTolerClass[0], 1, 5);
            PlotServer.AddString("T5", letterTolerClass[0], 1, 8);
            PlotServer.AddString("T5", letterTolerClass[0], 1, 12);
            PlotServer.AddString("T5", letterTolerClass[0], 1, 15);

            PlotServer.AddString("T5", letterTolerClass[1], 2, 5);
            PlotServer.AddString("T5", letterTolerClass[1], 2, 8);
            PlotServer.AddString("T5", letterTolerClass[1], 2, 12);
            PlotServer.AddString("T5", letterTolerClass[1], 2, 15);

            PlotServer.AddString("T5", letterTolerClass[2], 3, 5);
            PlotServer.AddString("T5", letterTolerClass[2], 3, 8);
            PlotServer.AddString("T5", letterTolerClass[2], 3, 12);
            PlotServer.AddString("T5", letterTolerClass[2], 3, 15);

            PlotServer.AddString("T5", letterTolerClass[3], 4, 5);
            PlotServer.AddString("T5", letterTolerClass[3], 4, 8);
            PlotServer.AddString("T5", letterTolerClass[3], 4, 12);
            PlotServer.AddString("T5", letterTolerClass[3], 4, 15);

            PlotServer.AddString("T7", letterTolerClass[4], 1, 5);
            PlotServer.AddString("T7", letterTolerClass[4], 1, 8);

            // A negative actual quality prints "XX" in its cell.
            if (fp_left_Q_act >= 0)
                PlotServer.AddString("T5", string.Format("{0:0.#}", fp_left_Q_act), 1, 6);
            else
                PlotServer.AddString("T5", "XX", 1, 6);

            // Right-flank actual qualities go in column 13 and left-flank ones in column 6. The
            // format 0.# prints 8.0 as "8" and 8.5 as "8.5".
            if (fp_right_Q_act >= 0)
                PlotServer.AddString("T5", string.Format("{0:0.#}", fp_right_Q_act), 1, 13);
            else
                PlotServer.AddString("T5", "XX", 1, 13);

            if (Fp_left_Q_act >= 0)
                PlotServer.AddString("T5", string.Format("{0:0.#}", Fp_left_Q_act), 2, 6);
            else
                PlotServer.AddString("T5", "XX", 2, 6);

            if (Fp_right_Q_act >= 0)
                PlotServer.AddString("T5", string.Format("{0:0.#}", Fp_right_Q_act), 2, 13);
            else
                PlotServer.AddString("T5", "XX", 2, 13);

            // The fu quality is written only for AGMA 390.03a and DIN 3965.
            if (iis == 1 || iis == 2)
            {
                // Under AGMA 2009 or an unlisted standard, cells (3,6) and (3,13) are not written
                // at all.
                if (fu_left_Q_act >= 0)
                    PlotServer.AddString("T5", string.Format("{0:0.#}", fu_left_Q_act), 3, 6);
                else
                    PlotServer.AddString("T5", "XX", 3, 6);
                if (fu_right_Q_act >= 0)
                    PlotServer.AddString("T5", string.Format("{0:0.#}", fu_right_Q_act), 3, 13);
                else
                    PlotServer.AddString("T5", "XX", 3, 13);
            }

            // The runout actual quality goes into T7 column 6 under the same "XX" rule.
            if (Fr_Q_act >= 0)
                PlotServer.AddString("T7", string.Format("{0:0.#}", Fr_Q_act), 1, 6);
            else
                PlotServer.AddString("T7", "XX", 1, 6);

            // A negative nominal quality leaves its cell blank rather than printing "XX".
            if (fp_left_Q_nom >= 0)
                PlotServer.AddString("T5", string.Format("{0:0.#}", fp_left_Q_nom), 1, 9);
            // Nominal qualities go in column 9 for the left flank and 16 for the right, using the
            // same 0.# format as the actual qualities.
            if (fp_right_Q_nom >= 0)
                PlotServer.AddString("T5", string.Format("{0:0.#}", fp_right_Q_nom), 1, 16);

            if (Fp_left_Q_nom >= 0)
                PlotServer.AddString("T5", string.Format("{0:0.#}", Fp_left_Q_nom), 2, 9);
            if (Fp_right_Q_nom >= 0)
                PlotServer.AddString("T5", string.Format("{0:0.#}", Fp_right_Q_nom), 2, 16);


            if (iis == 1 || iis == 2)
            {
                if (fu_left_Q_nom >= 0)
                    PlotServer.AddString("T5", string.Format("{0:0.#}", fu_left_Q_nom), 3, 9);
                if (fu_right_Q_nom >= 0)
                    PlotServer.AddString("T5", string.Format("{0:0.#}", fu_right_Q_nom), 3, 16);
            }

            // The runout nominal quality goes into T7 cell (1,9) and is skipped when negative.
            if (Fr_Q_nom >= 0)
                PlotServer.AddString("T7", string.Format("{0:0.#}", Fr_Q_nom), 1, 9);
        }
        #endregion CreateReports
        #endregion methods
    }
}
