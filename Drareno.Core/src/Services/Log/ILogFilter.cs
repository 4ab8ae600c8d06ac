namespace Drareno.Services.Log
{
	/// <summary>
	/// Selects logged messages.
	/// </summary>
	public interface ILogFilter
	{
		bool Match(ILogMessage msg);
	}
}
