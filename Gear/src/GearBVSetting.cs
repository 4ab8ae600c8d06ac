/*
 * Holds settings as plain values, mostly behind get/set properties that store and return them with
 * no checks, so negative distances or speeds pass through unchanged.
 */
using System.Windows.Forms;
using RalraNor.Gear;

namespace RalraNor.Gear
{
    public class GearBVSetting
    {
        /// <summary>
        /// Public fields rather than properties; callers read and write them directly.
        /// </summary>
        public bool isPcdmisVisible = false; //Is PC-DMIS VISIBLE in the program
        public bool isXpLike = true;
		/// <summary>
		/// Has no initializer, so WorkingFolder returns null until set.
		/// </summary>
		private string defaultWorkingFoder;

		public string WorkingFolder
		{
			get { return defaultWorkingFoder; }
			set { defaultWorkingFoder = value; }
		}
		private bool outputLogFile;	//Output Debug log file

		public bool OutputLogFile
		{
			get { return outputLogFile; }
			set { outputLogFile = value; }
		}

		private double prehitDist = 1.0;

		public double PrehitDist
		{
			get { return prehitDist; }
			set { prehitDist = value; }
		}
		private double retractDist = 1.0;

		public double RetractDist
		{
			get { return retractDist; }
			set { retractDist = value; }
		}
		private int touchSpeed = 10;

		public int TouchSpeed
		{
			get { return touchSpeed; }
			set { touchSpeed = value; }
		}
		private int moveSpeed = 80;

		public int MoveSpeed
		{
			get { return moveSpeed; }
			set { moveSpeed = value; }
		}
	}
}
