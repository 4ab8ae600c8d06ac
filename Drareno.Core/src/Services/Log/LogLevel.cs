namespace Drareno.Services.Log
{
	/// <summary>
	/// Log levels; (int)level is the image index of the level's icon (Error, Warning, Info, Debug,
	/// blank), so the order is fixed.
	/// </summary>
	public enum LogLevel
	{
		Error,
		Warning,
		Info,
		Debug,
		Empty,
		None
	}
}
