/*
 * Holds a gear's record as plain properties: five free-text identifiers in the "Description"
 * category and three numeric parameters in "Parameter", each tagged with System.ComponentModel
 * attributes that label and group it for tools reading component metadata. Nothing is checked or
 * derived; each getter returns its backing field and each setter overwrites it.
 */
using System.ComponentModel;
using RalraNor.Gear;

namespace RalraNor.Gear
{
    class ClassBevelGearProperty
    {
        #region 雙曲面齒輪參數
        /// <summary>
        /// The string fields start empty rather than null, so their getters return non-null text
        /// until a caller assigns null.
        /// </summary>
        string serialNumber = "";
        string inspector = "";
        string drawingNo = "";
        string machineID = "";
        string partMachNo = "";
        /// <summary>
        /// The numeric fields have no initialiser and read as 0 until set.
        /// </summary>
        double faceWdith;
        int teethNumber;
        double normalModule;
        /// <summary>
        /// 零件號碼
        /// </summary>
        [CategoryAttribute("Description"), DisplayName("Part Number")]
        public string PartMachNo
        {
            get { return partMachNo; }
            // Any string, including null, is stored unchanged.
            set { partMachNo = value; }
        }
        /// <summary>
        /// 機器編號
        /// </summary>
        [CategoryAttribute("Description"), DisplayName("Machine ID")]
        public string MachineID
        {
            get { return machineID; }
            set { machineID = value; }
        }
        /// <summary>
        /// 圖號
        /// </summary>
        [CategoryAttribute("Description"), DisplayName("Drawing Number")]
        public string DrawingNo
        {
            get { return drawingNo; }
            set { drawingNo = value; }
        }
        /// <summary>
        /// 品管員姓名
        /// </summary>
        [CategoryAttribute("Description"), DisplayName("inspector")]
        public string Inspector
        {
            get { return inspector; }
            set { inspector = value; }
        }
        /// <summary>
        /// 序號
        /// </summary>
        [CategoryAttribute("Description"), DisplayName("Serial Number")]
        public string SerialNumber
        {
            get { return serialNumber; }
            set { serialNumber = value; }
        }
        /// <summary>
        /// 齒數
        /// </summary>
        [CategoryAttribute("Parameter"), ReadOnlyAttribute(true), DisplayName("Teeth Number")]
        public int TeethNumber
        {
            get { return teethNumber; }
            // ReadOnlyAttribute(true) only tells metadata consumers to block editing; this public
            // setter still lets code assign any value, including zero or negative counts.
            set { teethNumber = value; }
        }
        /// <summary>
        /// 法向模數
        /// </summary>
        [CategoryAttribute("Parameter"), ReadOnlyAttribute(true), DisplayName("Normal Module")]
        public double NormalModule
        {
            get { return normalModule; }
            set { normalModule = value; }
        }
        /// <summary>
        /// 齒面寬度
        /// </summary>
        [CategoryAttribute("Parameter"), ReadOnlyAttribute(true), DisplayName("Face Width")]
        public double FaceWdith
        {
            // The property keeps the field's spelling, so callers must use FaceWdith exactly.
            get { return faceWdith; }
            set { faceWdith = value; }
        }
        #endregion
    }
}
