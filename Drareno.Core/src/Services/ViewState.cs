namespace Drareno.Services
{
	/// <summary>
	/// Whether an application has its view (Start) or not (Stop).
	/// </summary>
	public enum ViewState
	{
		Start,
		Stop
	}
}
