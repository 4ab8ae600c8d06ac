namespace RalraNor.TalroTor
{
	/// <summary>
	/// What a InputTextBox text box accepts. All (the default) and FileName put no restriction on the keys.
	/// </summary>
	public enum InputTypeEnum
	{
		All,
		FileName,
		Integer,
		Real,
		UnsignedInteger,
		UnsignedIntegerSequence,
		UnsignedReal
	}
}
