using System;

using RalraNor.Gear.CylinderGear.Lib;

namespace RalraNor.Gear.SpiralBevelGear.Lib
{
    /// <summary>
    /// Used when users select only one tip angle mode to Calculate Coast and Drive Tip Angle
    /// </summary>
    ///
    /// <remarks>
    /// If AutoAlignTip is selection, Global class will use AngleA to calculae Drive and Coast tip angle.
    ///  
    /// </remarks>

    [Serializable]
    public class GlobalConfiguration
    {
        /// <summary>
        /// AngleA is only consulted for tip assignment; with another TipType it does not take part
        /// in choosing the drive and coast tip angles.
        /// </summary>
        private TipAssignmentType tipType = TipAssignmentType.AutoAlign;

        /// <summary>
        /// Default 90.0 applies until a caller sets it, and is the value stored for any instance
        /// never assigned.
        /// </summary>
        private double angleA = 90.0;

        /// <summary>
        /// Left at the enum's default member until set; nothing here checks it against the tip
        /// type.
        /// </summary>
        private FlankMode activeFlank;

        private Rotation toothNoRotation;

        /// <summary>
        /// Property for TipType
        /// </summary>
        public TipAssignmentType TipType
        {
            get { return tipType; }
            set { tipType = value; }
        }
        /// <summary>
        /// Property for AngleA
        /// </summary>
        public double AngleA
        {
            get { return angleA; }
            set { angleA = value; }
        }
        /// <summary>
        /// Property for Flank
        /// </summary>
        public FlankMode ActiveFlank
        {
            get { return activeFlank; }
            set { activeFlank = value; }
        }
        /// <summary>
        /// Property for WheelRotation
        /// </summary>
        public Rotation ToothIndexRotation
        {
            // Backed by toothNoRotation; the property and field names differ, so search for both
            // when tracing uses.
            get { return toothNoRotation; }
            set { toothNoRotation = value; }
        }

    }

    /// <summary>
    /// Measured features: topograph and pitch.
    /// </summary>
    [Serializable]
    public class MeasFeature
    {
        /// <summary>
        ///  The instance of Topograph class 
        /// </summary>
        public Topograph featTopograph = new Topograph();

        /// <summary>
        /// The instance Pitch class
        /// </summary>
        public Pitch featPitch = new Pitch();

    }


}
