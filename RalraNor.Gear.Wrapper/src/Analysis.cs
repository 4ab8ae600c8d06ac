using System;
using System.Runtime.Serialization;

using RalraNor.Gear.SpiralBevelGear.Lib;
using RalraNor.Gear.SpiralBevelGear.DrarenoServer;

namespace RalraNor.Gear
{
    #region Analysis Class

    /// <summary>
    /// Saved analysis record of a spiral bevel gear: the measurement it was made from, plot
    /// settings and the chosen evaluations. It is the third object of a bevel .pdg file.
    /// </summary>
    [Serializable]
    public class Analysis : ISerializable
    {
        #region Variables and Properties

        public static int schema = 1;

        public Measure bvMeasure = null;
        public PlotInformation plotInfo = new PlotInformation();

        /// <summary>
        /// Index of the evaluation window's display/print choice.
        /// </summary>
        private int outputType = 0;
        public int OutputType
        {
            get { return outputType; }
            set { outputType = value; }
        }

        private bool isTopographyNeeded = true;
        public bool IsTopographyNeeded
        {
            get { return isTopographyNeeded; }
            set { isTopographyNeeded = value; }
        }

        private bool isPitchNeeded = true;
        public bool IsPitchNeeded
        {
            get { return isPitchNeeded; }
            set { isPitchNeeded = value; }
        }

        #endregion

        #region Constructor

        public Analysis(Measure measure)
        {
            bvMeasure = measure;
        }

        #endregion

        #region Evaluation

        /// <summary>
        /// Runs the evaluations chosen in the evaluation window; false when one of them fails.
        /// </summary>
        public bool CalcAllDeviations()
        {
            if (bvMeasure == null)
                return false;
            if (isTopographyNeeded && !CalcTopoDeviations())
                return false;
            if (isPitchNeeded && !CalcPitchDeviations())
                return false;
            return true;
        }

        /// <summary>
        /// Index, pitch, runout and thickness deviations of the measured pitch points.
        /// </summary>
        public bool CalcPitchDeviations()
        {
            if (bvMeasure == null || bvMeasure.bvGear == null)
                return false;
            Pitch pitch = bvMeasure.measFeatures.featPitch;
            if (!pitch.HasMeasurementData)
                return false;
            bool ok = new GearBevelPitchDRARENO(false).CalculateDeviations(bvMeasure.bvGear, bvMeasure.measParams.ProbeDiam, ref pitch);
            bvMeasure.measFeatures.featPitch = pitch;
            return ok;
        }

        /// <summary>
        /// Topography deviations of the measured flank grids against the nominal grids of the
        /// same teeth (the master flank turned onto each tooth), into featTopograph.DeviationData.
        /// </summary>
        public bool CalcTopoDeviations()
        {
            if (bvMeasure == null || bvMeasure.bvGear == null)
                return false;
            Topograph topo = bvMeasure.measFeatures.featTopograph;
            if (!topo.HasMeasurementData || topo.NominalData.Count == 0)
                return false;
            return CalcTopoDeviations(bvMeasure.bvGear, topo);
        }

        // Plot field of the topography page (the report's label positions): the left flank grid
        // spans x 20..80, the right one x 157..97 mirrored; lines run from y 149 (first line) down
        // to y 9, and each column step rises by the slope 35/60 of the report's marks. Spikes stand
        // along the third axis of that oblique view, the direction of the report's scale arrow.
        private const double PlotLeftX = 20, PlotRightX = 157, PlotWidth = 60;
        private const double PlotTopY = 149, PlotHeight = 140;

        /// <summary>
        /// Deviation of a point is the distance of the measured point from the nominal one along
        /// the nominal normal, counted from the deviation at the flank's reference point (which
        /// the report marks). Per tooth index k of TeethNumbers, and the average of the measured
        /// teeth at k = TeethNumbers.Length:
        /// Pts_L/Pts_R[k, line, col] the deviations; Spikes_L/R[k, line, col, 0..3] base x, y and
        /// tip x, y in the plot field (tip = base + deviation * PlotMagnication, in mm);
        /// DevTol[k, n, 0] value and [k, n, 1] limit: n 0..3 the deviations at the corners of the
        /// left flank (first line first column, first line last column, last line first column,
        /// last line last column), n 4..8 its total, line at face (last column), line at root
        /// (first column), profile at toe (first line) and profile at heel (last line) as ranges;
        /// n 9..17 the same for the right flank. The right flank is the convex one when the convex
        /// flank is on the right side.
        /// </summary>
        private static bool CalcTopoDeviations(BevelGear gear, Topograph topo)
        {
            int[] teeth = topo.TeethNumbers;
            int total = teeth.Length;
            int numL = Math.Max(topo.ConvexLinesNum, topo.ConcaveLinesNum);
            int numC = Math.Max(topo.ConvexColumnsNum, topo.ConcaveColumnsNum);
            double[,,] devCV = new double[total + 1, numL, numC];
            double[,,] devCC = new double[total + 1, numL, numC];
            int countCV = 0, countCC = 0;

            foreach (PointsMatrix measured in topo.MeasuredData)
            {
                int k = Array.IndexOf(teeth, measured.ToothNo);
                PointsMatrix nominal = FindTooth(topo, measured.ToothNo);
                if (k < 0 || nominal == null)
                    continue;
                if (FlankDeviations(measured.ConvexPoints, nominal.ConvexPoints,
                        topo.ConvexRefPointLine - 1, topo.ConvexRefPointColumn - 1, devCV, k))
                    countCV++;
                if (FlankDeviations(measured.ConcavePoints, nominal.ConcavePoints,
                        topo.ConcaveRefPointLine - 1, topo.ConcaveRefPointColumn - 1, devCC, k))
                    countCC++;
            }
            if (countCV + countCC == 0)
                return false;
            Average(devCV, total, countCV);
            Average(devCC, total, countCC);

            bool cvRight = gear.BasicParams.IsConvexOnRightSide;
            double scale = topo.EvalParams.PlotMagnication * (gear.BasicParams.Unit == BevelUnit.inch ? 25.4 : 1.0);
            TopographTolerance tol = topo.EvalParams.Tolerance;
            TopographyDevInfo info = new TopographyDevInfo();
            info.Spikes_L = new double[total + 1, numL, numC, 4];
            info.Spikes_R = new double[total + 1, numL, numC, 4];
            info.DevTol = new double[total + 1, 18, 2];
            int linesCV = topo.ConvexLinesNum, colsCV = topo.ConvexColumnsNum;
            int linesCC = topo.ConcaveLinesNum, colsCC = topo.ConcaveColumnsNum;
            double[] limitsCV = { tol.totalDeviationCV, tol.lineAtFaceCV, tol.lineAtRootCV, tol.profileAtToeCV, tol.profileAtHeelCV };
            double[] limitsCC = { tol.totalDeviationCC, tol.lineAtFaceCC, tol.lineAtRootCC, tol.profileAtToeCC, tol.profileAtHeelCC };
            for (int k = 0; k <= total; k++)
            {
                if (cvRight)
                {
                    FillFlank(info.Spikes_R, info.DevTol, 9, devCV, k, linesCV, colsCV, true, scale, limitsCV);
                    FillFlank(info.Spikes_L, info.DevTol, 0, devCC, k, linesCC, colsCC, false, scale, limitsCC);
                }
                else
                {
                    FillFlank(info.Spikes_R, info.DevTol, 9, devCC, k, linesCC, colsCC, true, scale, limitsCC);
                    FillFlank(info.Spikes_L, info.DevTol, 0, devCV, k, linesCV, colsCV, false, scale, limitsCV);
                }
            }
            info.Pts_R = cvRight ? devCV : devCC;
            info.Pts_L = cvRight ? devCC : devCV;

            // Inner grid lines of both flanks (the outline does not depend on the grid size), in
            // the concave grid size the report counts them with.
            int segs = Math.Max(0, linesCC - 2) + Math.Max(0, colsCC - 2);
            info.NomGrid = new double[2 * segs, 4];
            int s = 0;
            for (int side = 0; side < 2; side++)
            {
                bool right = side == 1;
                for (int i = 1; i < linesCC - 1; i++, s++)
                    SetSegment(info.NomGrid, s, PlotPoint(i, 0, linesCC, colsCC, right), PlotPoint(i, colsCC - 1, linesCC, colsCC, right));
                for (int j = 1; j < colsCC - 1; j++, s++)
                    SetSegment(info.NomGrid, s, PlotPoint(0, j, linesCC, colsCC, right), PlotPoint(linesCC - 1, j, linesCC, colsCC, right));
            }

            PointsMatrix master = gear.MasterFlk.NominalPointsMatrix;
            info.NomPointCV = RefPoint(master == null ? null : master.ConvexPoints, topo.ConvexRefPointLine - 1, topo.ConvexRefPointColumn - 1);
            info.NomPointCC = RefPoint(master == null ? null : master.ConcavePoints, topo.ConcaveRefPointLine - 1, topo.ConcaveRefPointColumn - 1);
            topo.DeviationData = info;
            return true;
        }

        private static PointsMatrix FindTooth(Topograph topo, int toothNo)
        {
            foreach (PointsMatrix nominal in topo.NominalData)
                if (nominal.ToothNo == toothNo)
                    return nominal;
            return null;
        }

        /// <summary>
        /// Normal deviations of one measured flank into dev[k, ...], counted from the reference
        /// point; false when the flank was not measured.
        /// </summary>
        private static bool FlankDeviations(DrarenoBevelPoint[,] measured, DrarenoBevelPoint[,] nominal,
            int refLine, int refCol, double[,,] dev, int k)
        {
            if (measured == null || nominal == null)
                return false;
            int lines = Math.Min(measured.GetLength(0), nominal.GetLength(0));
            int cols = Math.Min(measured.GetLength(1), nominal.GetLength(1));
            if (lines == 0 || cols == 0 || measured[0, 0] == null)
                return false;
            for (int i = 0; i < lines; i++)
                for (int j = 0; j < cols; j++)
                {
                    DrarenoBevelPoint m = measured[i, j], n = nominal[i, j];
                    if (m == null || n == null)
                        continue;
                    dev[k, i, j] = (m.X - n.X) * n.I + (m.Y - n.Y) * n.J + (m.Z - n.Z) * n.K;
                }
            if (refLine >= 0 && refLine < lines && refCol >= 0 && refCol < cols)
            {
                double refDev = dev[k, refLine, refCol];
                for (int i = 0; i < lines; i++)
                    for (int j = 0; j < cols; j++)
                        dev[k, i, j] -= refDev;
            }
            return true;
        }

        /// <summary>
        /// The average tooth, in the slot after the last tooth: the mean of the measured teeth.
        /// </summary>
        private static void Average(double[,,] dev, int total, int count)
        {
            if (count == 0)
                return;
            for (int i = 0; i < dev.GetLength(1); i++)
                for (int j = 0; j < dev.GetLength(2); j++)
                {
                    double sum = 0;
                    for (int k = 0; k < total; k++)
                        sum += dev[k, i, j];
                    dev[total, i, j] = sum / count;
                }
        }

        private static void FillFlank(double[,,,] spikes, double[,,] devTol, int first, double[,,] dev, int k,
            int lines, int cols, bool right, double scale, double[] limits)
        {
            double b = Math.Atan2(35, 60);
            double nx = right ? Math.Cos(b) : -Math.Cos(b), ny = Math.Sin(b);
            for (int i = 0; i < lines; i++)
                for (int j = 0; j < cols; j++)
                {
                    double[] p = PlotPoint(i, j, lines, cols, right);
                    spikes[k, i, j, 0] = p[0];
                    spikes[k, i, j, 1] = p[1];
                    spikes[k, i, j, 2] = p[0] + dev[k, i, j] * scale * nx;
                    spikes[k, i, j, 3] = p[1] + dev[k, i, j] * scale * ny;
                }
            if (lines == 0 || cols == 0)
                return;
            devTol[k, first, 0] = dev[k, 0, 0];
            devTol[k, first + 1, 0] = dev[k, 0, cols - 1];
            devTol[k, first + 2, 0] = dev[k, lines - 1, 0];
            devTol[k, first + 3, 0] = dev[k, lines - 1, cols - 1];
            devTol[k, first + 4, 0] = Range(dev, k, 0, lines - 1, 0, cols - 1);
            devTol[k, first + 5, 0] = Range(dev, k, 0, lines - 1, cols - 1, cols - 1);
            devTol[k, first + 6, 0] = Range(dev, k, 0, lines - 1, 0, 0);
            devTol[k, first + 7, 0] = Range(dev, k, 0, 0, 0, cols - 1);
            devTol[k, first + 8, 0] = Range(dev, k, lines - 1, lines - 1, 0, cols - 1);
            for (int n = 0; n < 5; n++)
                devTol[k, first + 4 + n, 1] = limits[n];
        }

        private static double Range(double[,,] dev, int k, int i0, int i1, int j0, int j1)
        {
            double min = double.MaxValue, max = double.MinValue;
            for (int i = i0; i <= i1; i++)
                for (int j = j0; j <= j1; j++)
                {
                    min = Math.Min(min, dev[k, i, j]);
                    max = Math.Max(max, dev[k, i, j]);
                }
            return max - min;
        }

        private static double[] PlotPoint(int line, int col, int lines, int cols, bool right)
        {
            double dx = cols > 1 ? PlotWidth / (cols - 1) : 0;
            double dy = lines > 1 ? PlotHeight / (lines - 1) : 0;
            double x = right ? PlotRightX - col * dx : PlotLeftX + col * dx;
            double y = PlotTopY - line * dy + col * dx * 35.0 / 60.0;
            return new double[] { x, y };
        }

        private static void SetSegment(double[,] grid, int s, double[] p1, double[] p2)
        {
            grid[s, 0] = p1[0];
            grid[s, 1] = p1[1];
            grid[s, 2] = p2[0];
            grid[s, 3] = p2[1];
        }

        /// <summary>
        /// X, Y, Z, I, J, K of the master flank's reference point.
        /// </summary>
        private static double[] RefPoint(DrarenoBevelPoint[,] grid, int line, int col)
        {
            double[] point = new double[6];
            if (grid == null || line < 0 || col < 0 || line >= grid.GetLength(0) || col >= grid.GetLength(1) || grid[line, col] == null)
                return point;
            DrarenoBevelPoint p = grid[line, col];
            point[0] = p.X; point[1] = p.Y; point[2] = p.Z;
            point[3] = p.I; point[4] = p.J; point[5] = p.K;
            return point;
        }

        #endregion

        #region Serialization

        public Analysis(SerializationInfo info, StreamingContext context)
        {
            int objectSchema = info.GetInt32("Analysis.schema");
            if (objectSchema >= 1)
            {
                bvMeasure = (Measure)info.GetValue("Analysis.bvMeasure", typeof(Measure));
                plotInfo = (PlotInformation)info.GetValue("Analysis.plotInfo", typeof(PlotInformation));
                outputType = info.GetInt32("Analysis.outputType");
                isTopographyNeeded = info.GetBoolean("Analysis.isTopographyNeeded");
                isPitchNeeded = info.GetBoolean("Analysis.isPitchNeeded");
            }
        }

        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Analysis.schema", schema);
            info.AddValue("Analysis.bvMeasure", bvMeasure);
            info.AddValue("Analysis.plotInfo", plotInfo);
            info.AddValue("Analysis.outputType", outputType);
            info.AddValue("Analysis.isTopographyNeeded", isTopographyNeeded);
            info.AddValue("Analysis.isPitchNeeded", isPitchNeeded);
        }

        #endregion
    }

    #endregion
}
