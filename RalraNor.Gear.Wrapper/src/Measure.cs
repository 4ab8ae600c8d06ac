/*
 * Holds one spiral bevel gear's measurement record and writes and reads it through ISerializable
 * under fixed key names. The schema number is written with the data, and the reading constructor
 * takes the other keys only when the stored schema is at least 1; otherwise the fields keep their
 * defaults, with no gear.
 */
using System;
using System.Runtime.Serialization;

using RalraNor.Gear.SpiralBevelGear.Lib;

namespace RalraNor.Gear
{
    #region Measure Class

    /// <summary>
    /// Saved measurement record for a spiral bevel gear: the gear, parameters, features, time
    /// stamp and which checks were measured, serialized by key name like CYGMeasure.
    /// </summary>
    [Serializable]
    public class Measure : ISerializable
    {
        #region Variables and Properties

        /// <summary>
        /// Written into every saved record. When adding fields, raise it and read the new keys only
        /// under a matching schema check.
        /// </summary>
        public static int schema = 1;

        /// <summary>
        /// Stays null until the constructor or deserialization supplies the gear.
        /// </summary>
        public BevelGear bvGear = null;
        public MeasParams measParams = new MeasParams();
        public MeasFeature measFeatures = new MeasFeature();

        private String measDataTime = "";
        public string MeasDataTime
        {
            get { return measDataTime; }
            set { measDataTime = value; }
        }

        private Boolean isPitchMeasured = false;
        public Boolean IsPitchMeasured
        {
            get { return isPitchMeasured; }
            set { isPitchMeasured = value; }
        }
        private Boolean isTopographyMeasured = false;
        public Boolean IsTopographyMeasured
        {
            get { return isTopographyMeasured; }
            set { isTopographyMeasured = value; }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Parameters and features start as new empty objects; only the gear is given.
        /// </summary>
        public Measure(BevelGear gearObj)
        {
            bvGear = gearObj;
        }

        #endregion

        #region Serialization

        /// <summary>
        /// Called by the formatter; each key name must match the one written in GetObjectData
        /// exactly, or the read throws.
        /// </summary>
        public Measure(SerializationInfo info, StreamingContext context)
        {
            int objectSchema = info.GetInt32("Measure.schema");
            if (objectSchema >= 1)
            {
                measDataTime = info.GetString("Measure.measDataTime");
                isPitchMeasured = info.GetBoolean("Measure.isPitchMeasured");
                isTopographyMeasured = info.GetBoolean("Measure.isTopographyMeasured");

                // The gear, parameters and features are restored through their own serialization.
                bvGear = (BevelGear)info.GetValue("Measure.bvGear", typeof(BevelGear));
                measParams = (MeasParams)info.GetValue("Measure.measParams", typeof(MeasParams));
                measFeatures = (MeasFeature)info.GetValue("Measure.measFeatures", typeof(MeasFeature));
            }
        }

        /// <summary>
        /// Keys are read by name, so the order of the AddValue calls does not matter; callers need
        /// serialization permission.
        /// </summary>
        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Measure.schema", schema);

            info.AddValue("Measure.measDataTime", measDataTime);
            info.AddValue("Measure.isPitchMeasured", this.isPitchMeasured);
            info.AddValue("Measure.isTopographyMeasured", this.isTopographyMeasured);

            info.AddValue("Measure.bvGear", bvGear);
            info.AddValue("Measure.measParams", measParams);
            info.AddValue("Measure.measFeatures", measFeatures);
        }
        #endregion
    }

    #endregion
}
