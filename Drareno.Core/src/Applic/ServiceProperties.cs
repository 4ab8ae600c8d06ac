namespace Drareno.Applic
{
	/// <summary>
	/// Base of the persisted property containers of services and views; their public fields are
	/// written and read by the generic ViewPropsFormatter.
	/// </summary>
	public abstract class ServiceProperties
	{
	}
}
