namespace Drareno.Persistence
{
	/// <summary>
	/// Hives a registry service can be bound to; the order is that of RegKeyService's hive table.
	/// </summary>
	public enum BaseKey
	{
		ClassesRoot,
		CurrentUser,
		LocalMachine,
		Users,
		CurrentConfig
	}

	/// <summary>
	/// Values below the product's key of one hive, addressed by sub key and value name.
	/// </summary>
	public interface IRegistryService
	{
		object this[string key, string attr] { get; set; }
		BaseKey BaseKey { get; }
		string RootKey { get; }
		void SetString(string key, string attr, string val);
		void SetInteger(string key, string attr, int val);
		void SetBytes(string key, string attr, byte[] val);
		void SetValue(string key, string attr, object val);
		string GetString(string key, string attr);
		int GetInteger(string key, string attr);
		byte[] GetBytes(string key, string attr);
		object GetValue(string key, string attr);
	}

	/// <summary>
	/// Creates registry services per hive.
	/// </summary>
	public interface IRegistryServiceFactory : Drareno.Services.IService
	{
		IRegistryService CreateRegistryService(BaseKey key);
	}
}
