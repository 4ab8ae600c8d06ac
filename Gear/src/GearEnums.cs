namespace RalraNor.Gear
{
	/// <summary>
	/// Index of the teeth-list combo boxes (SelectedTeethIndex): 1 is the explicit-list choice
	/// (index 0 is "All").
	/// </summary>
	public enum SelectedToothMode
	{
		STM_SEL = 1
	}

	/// <summary>
	/// Stored in the measuring parameters' ExecuteMode: the order of cboExecMode (defined, relearn).
	/// </summary>
	public enum ExecutionMode
	{
		Execute = 0,
		Relearn = 1
	}

	/// <summary>
	/// Flank side argument of the ModGearHX file reader's point getters.
	/// </summary>
	public enum LRSide
	{
		Left = 0,
		Right = 1
	}

	/// <summary>
	/// Values of FormMain.fileType: 0 is a gear file opened from disk (saved in place), 1 an
	/// imported SpiralBevel file, 2 an imported ModGearHX file.
	/// </summary>
	public static class FileType
	{
		public const int GEAR_FILE = 0;
	}

	/// <summary>
	/// Index of cboScanType: 0 touch trigger, 1 analog scan.
	/// </summary>
	public enum ScanType
	{
		AnalogScan = 1
	}

	/// <summary>
	/// Codes of the FileNamePostfix1/2 options (cboPostfix1/2 order).
	/// </summary>
	public enum FILE_NAME_POSTFIX
	{
		None = 0,
		Number = 1,
		DateTime = 2
	}
}
