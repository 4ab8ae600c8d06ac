/*
 * Pairs a cylinder-gear measurement with a PlotInformation object and stores both through custom
 * ISerializable code. GetObjectData writes a schema number and the two fields under fixed keys.
 * The serialization constructor reads the fields back only when the stored schema is 1 or higher.
 * A lower value leaves cylMeasure null and plotInfo as the new PlotInformation made by its field
 * initializer.
 */
using System;
using System.Runtime.Serialization;

using RalraNor.Gear.CylinderGear.Lib;
using RalraNor.Gear.SpiralBevelGear.Lib;

namespace RalraNor.Gear
{
    #region CYGAnalysis Class

    [Serializable]
    public class CYGAnalysis : ISerializable
    {
        #region Variables and Properties

        /// <summary>
        /// Written into every serialized CYGAnalysis and checked when reading; the keys written
        /// below must match the keys read by the constructor.
        /// </summary>
        public static int schema = 1;

        public CYGMeasure cylMeasure = null;
        public PlotInformation plotInfo = new PlotInformation();

        #endregion

        #region Constructor

        public CYGAnalysis(CYGMeasure measure)
        {
            cylMeasure = measure;
        }

        #endregion

        #region Serialization

        public CYGAnalysis(SerializationInfo info, StreamingContext context)
        {
            int objectSchema = info.GetInt32("CYGAnalysis.schema");
            if (objectSchema >= 1)
            {
                cylMeasure = (CYGMeasure)info.GetValue("CYGAnalysis.cylMeasure", typeof(CYGMeasure));
                plotInfo = (PlotInformation)info.GetValue("CYGAnalysis.plotInfo", typeof(PlotInformation));
            }
        }

        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("CYGAnalysis.schema", schema);
            info.AddValue("CYGAnalysis.cylMeasure", cylMeasure);
            info.AddValue("CYGAnalysis.plotInfo", plotInfo);
        }

        #endregion
    }

    #endregion
}
