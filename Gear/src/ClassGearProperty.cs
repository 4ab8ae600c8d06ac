/*
 * Holds one gear's parameters and its descriptive record data as a plain property bag, with no
 * calculations or checks. Attributes from System.ComponentModel give each property a display name
 * and group it under "Parameter" or "Description", the way a property grid would list them. Every
 * "Parameter" property is marked read-only for such a grid, while every "Description" property has
 * no ReadOnly attribute. Each property only reads or writes its own private backing field.
 */
using System;

namespace RalraNor.Gear
{
    class ClassGearProperty
    {
        /// <summary>
        /// ReadOnly(true) only stops editing in a designer or grid that honours the attribute; the
        /// public setter still lets code assign Unit.
        /// </summary>
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.DisplayName("Unit")]
        [System.ComponentModel.Category("Parameter")]
        public string Unit
        {
            get { return unit; }
            set { unit = value; }
        }

        [System.ComponentModel.DisplayName("Gear Type")]
        [System.ComponentModel.Category("Parameter")]
        [System.ComponentModel.ReadOnly(true)]
        public string GearType
        {
            get { return gearType; }
            set { gearType = value; }
        }
        /// <summary>
        /// Values are stored exactly as assigned, so a negative or zero angle is kept as it is.
        /// </summary>
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.Category("Parameter")]
        [System.ComponentModel.DisplayName("Helix Angle")]
        public double HelixAngle
        {
            get { return helixAngle; }
            set { helixAngle = value; }
        }

        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.DisplayName("Orientation")]
        [System.ComponentModel.Category("Parameter")]
        public string Orientation
        {
            get { return orientation; }
            set { orientation = value; }
        }
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.DisplayName("Root Circle Diameter")]
        [System.ComponentModel.Category("Parameter")]
        public double RootCircleDiameter
        {
            get { return rootCircleDiameter; }
            set { rootCircleDiameter = value; }
        }
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.DisplayName("Tip Circle Diameter")]
        [System.ComponentModel.Category("Parameter")]
        public double TipCircleDiameter
        {
            get { return tipCircleDiameter; }
            set { tipCircleDiameter = value; }
        }
        /// <summary>
        /// The "[x]" in the display name is text shown next to the label; the value itself is a
        /// plain double with no range limit.
        /// </summary>
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.DisplayName("Addendum Modification Coefficient [x]")]
        [System.ComponentModel.Category("Parameter")]
        public double AddendumModifier
        {
            get { return addendumModifier; }
            set { addendumModifier = value; }
        }
        /// <summary>
        /// The display name reads "Face Width", and the grid shows that label rather than the
        /// property name.
        /// </summary>
        [System.ComponentModel.Category("Parameter")]
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.DisplayName("Face Width")]
        public double FaceWdith
        {
            get { return faceWdith; }
            set { faceWdith = value; }
        }
        [System.ComponentModel.Category("Parameter")]
        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.DisplayName("Pressure Angle")]
        public double PressAngle
        {
            get { return pressAngle; }
            set { pressAngle = value; }
        }
        /// <summary>
        /// Properties in the "Description" category have no ReadOnly attribute, so a grid lets the
        /// user edit them.
        /// </summary>
        [System.ComponentModel.DisplayName("Part Number")]
        [System.ComponentModel.Category("Description")]
        public string PartMachNo
        {
            get { return partMachNo; }
            set { partMachNo = value; }
        }
        [System.ComponentModel.Category("Description")]
        [System.ComponentModel.DisplayName("Machine ID")]
        public string MachineID
        {
            get { return machineID; }
            set { machineID = value; }
        }
        [System.ComponentModel.Category("Description")]
        [System.ComponentModel.DisplayName("Drawing Number")]
        public string DrawingNo
        {
            get { return drawingNo; }
            set { drawingNo = value; }
        }
        /// <summary>
        /// This display name is lowercase, so a grid shows the label exactly as written here.
        /// </summary>
        [System.ComponentModel.DisplayName("inspector")]
        [System.ComponentModel.Category("Description")]
        public string Inspector
        {
            get { return inspector; }
            set { inspector = value; }
        }
         [System.ComponentModel.Category("Description")]
        [System.ComponentModel.DisplayName("Serial Number")]
        public string SerialNumber
        {
            get { return serialNumber; }
            set { serialNumber = value; }
        }

        [System.ComponentModel.ReadOnly(true)]
        [System.ComponentModel.DisplayName("Normal Module")]
        [System.ComponentModel.Category("Parameter")]
        public double NormalModule
        {
            get { return normalModule; }
            set { normalModule = value; }
        }

        /// <summary>
        /// TeethNumber is an int with no lower bound, so 0 or a negative count is accepted.
        /// </summary>
        [System.ComponentModel.DisplayName("Teeth Number")]
        [System.ComponentModel.Category("Parameter")]
        [System.ComponentModel.ReadOnly(true)]
        public int TeethNumber
        {
            
            get { return teethNumber; }
            set { teethNumber = value; }
        }


        /// <summary>
        /// The constructor does nothing; the field initializers below set the starting state.
        /// </summary>
        public ClassGearProperty()
        {
        }


        
        // Description
        //Serial Number
        private string serialNumber = "";
        //Inspector
        private string inspector = "";
        //Drawing No
        private string drawingNo = "";
        //Machine ID
        private string machineID = "";
        //Part No.
        private string partMachNo = "";
        //Normal Parameter
        //spiral direction 
        private string orientation = "";
        //gear type
        private string gearType = "";
        /// <summary>
        /// Unit has no attribute that limits its value, so any text can be stored.
        /// </summary>
        private string unit = "";
        //Teeth No
        private int teethNumber;
        //normal module
        private double normalModule;
        //pressure angle
        private double pressAngle;
        //face width
        private double faceWdith;
        //Addendum Modifier
        private double addendumModifier;
        //Tip Circle Diameter
        private double tipCircleDiameter;
        //Root Circle Diameter
        private double rootCircleDiameter;
        //helix angle
        private double helixAngle;
    }
}
