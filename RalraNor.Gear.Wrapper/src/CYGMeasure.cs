/*
 * Holds one cylinder-gear measurement: the gear, a parameter object, a feature object, a date-time
 * text and four flags named for pitch, profile, helix and tip-root measurement. It is serialized
 * through ISerializable. GetObjectData writes a schema number and every field under keys prefixed
 * with the class name. The serialization constructor reads them back only when the stored schema
 * is 1 or more. CYGAnalysis stores a CYGMeasure as one of its own serialized values, so these keys
 * travel inside that object's data.
 */
using System;
using System.Text;
using System.Runtime.Serialization;

using RalraNor.Gear.SpiralBevelGear.Lib;
using RalraNor.Gear.CylinderGear.Lib;

namespace RalraNor.Gear
{
    #region CYGMeasure Class

    [Serializable]
    public class CYGMeasure : ISerializable
    {
        #region Variables and Properties

        /// <summary>
        /// Compared by the reading constructor; a stored value below 1 skips every field and keeps
        /// the initial values: a null gear, new parameter and feature objects, empty text and false
        /// flags.
        /// </summary>
        public static int schema = 1;

        public CylGear cylGear = null;
        public CYGMeasParams measParams = new CYGMeasParams();
        public CYGMeasFeature measFeatures = new CYGMeasFeature();

        /// <summary>
        /// Kept as plain text; nothing here parses or checks it, and it is written as the empty
        /// string if never assigned.
        /// </summary>
        private String measDataTime = "";
        public string MeasDataTime
        {
            get { return measDataTime; }
            set { measDataTime = value; }
        }

        /// <summary>
        /// The four flags are plain get/set pairs with no side effects; they change only through
        /// these setters or deserialization.
        /// </summary>
        private Boolean isPitchMeasured = false;
        public Boolean IsPitchMeasured
        {
            get { return isPitchMeasured; }
            set { isPitchMeasured = value; }
        }
        private Boolean isProfileMeasured = false;
        public Boolean IsProfileMeasured
        {
            get { return isProfileMeasured; }
            set { isProfileMeasured = value; }
        }
        private Boolean isHelixMeasured = false;
        public Boolean IsHelixMeasured
        {
            get { return isHelixMeasured; }
            set { isHelixMeasured = value; }
        }
        private Boolean isTipRootMeasured = false;
        public Boolean IsTipRootMeasured
        {
            get { return isTipRootMeasured; }
            set { isTipRootMeasured = value; }
        }

        #endregion

        #region Constructor

        public CYGMeasure(CylGear gearObj)
        {
            cylGear = gearObj;
        }

        #endregion

        #region Serialization

        public CYGMeasure(SerializationInfo info, StreamingContext context)
        {
            int objectSchema = info.GetInt32("CYGMeasure.schema");
            if (objectSchema >= 1)
            {
                // SerializationInfo throws SerializationException when a key is missing, so every
                // key read here must have been written by GetObjectData under the same name.
                measDataTime = info.GetString("CYGMeasure.measDataTime");
                isPitchMeasured = info.GetBoolean("CYGMeasure.isPitchMeasured");
                isProfileMeasured = info.GetBoolean("CYGMeasure.isProfileMeasured");
                isHelixMeasured = info.GetBoolean("CYGMeasure.isHelixMeasured");
                isTipRootMeasured = info.GetBoolean("CYGMeasure.isTipRootMeasured");

                cylGear = (CylGear)info.GetValue("CYGMeasure.cylGear", typeof(CylGear));
                measParams = (CYGMeasParams)info.GetValue("CYGMeasure.measParams", typeof(CYGMeasParams));
                measFeatures = (CYGMeasFeature)info.GetValue("CYGMeasure.measFeatures", typeof(CYGMeasFeature));
            }
        }

        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("CYGMeasure.schema", schema);
            
            info.AddValue("CYGMeasure.measDataTime", measDataTime);
            info.AddValue("CYGMeasure.isPitchMeasured", this.isPitchMeasured);
            info.AddValue("CYGMeasure.isProfileMeasured", this.isProfileMeasured);
            info.AddValue("CYGMeasure.isHelixMeasured", this.isHelixMeasured);
            info.AddValue("CYGMeasure.isTipRootMeasured", this.isTipRootMeasured);

            info.AddValue("CYGMeasure.cylGear", cylGear);
            info.AddValue("CYGMeasure.measParams", measParams);
            info.AddValue("CYGMeasure.measFeatures", measFeatures);
        }
        #endregion
    }

    #endregion
}
