/*
 * Singleton factory that turns a BaseKey into a new RegKeyService built from the key's integer
 * value; the private constructor makes the static Instance the only object of this class.
 */
using Drareno.Services;

namespace Drareno.Persistence
{
	/// <summary>
	/// Creates the registry-backed services, one per hive.
	/// </summary>
	internal class RegKeyServiceFactory : IRegistryServiceFactory, IService
	{
		private static RegKeyServiceFactory _instance = new RegKeyServiceFactory();

		internal static IRegistryServiceFactory Instance
		{
			get { return _instance; }
		}

		private RegKeyServiceFactory()
		{
		}

		public IRegistryService CreateRegistryService(BaseKey key)
		{
			return new RegKeyService((int)key);
		}
	}
}
