/*
 * Registers the log service and the file and registry service factory singletons with a registry,
 * and unregisters them. The registered flag is static and guarded by a lock on the type, so across
 * all instances the services are registered at most once until UnregisterServices clears the flag.
 * A second registry receives nothing while the flag is set.
 */
using Drareno.Services;
using Drareno.Services.Persistence;
using Drareno.Services.Log;
using Drareno.Persistence;
using Drareno.Logging;

namespace Drareno.Services {
/// <summary>
/// Registers the log service and the file and registry service factories
/// with a service registry, and unregisters them again.
/// </summary>

public class ServiceRegRegistrator : IServiceRegistrator, IService {
  private static bool _registered = false;

  public ServiceRegRegistrator() { }

  public bool Registered {
    get { return _registered; }
  }

  public void RegisterServices(IServiceRegistry registry) {
    // Locking the type object serialises these calls across every instance, since they share the
    // static flag.
    lock (typeof(ServiceRegRegistrator)) {
      if (!_registered) {
        _registered = true;
        registry.RegisterService(typeof(ILogService), LogService.Instance);
        registry.RegisterService(typeof(IFileServiceFactory), FileServiceFactory.Instance);
        registry.RegisterService(typeof(IRegistryServiceFactory), RegKeyServiceFactory.Instance);
      }
    }
  }

  public void UnregisterServices(IServiceRegistry registry) {
    lock (typeof(ServiceRegRegistrator)) {
      if (_registered) {
        _registered = false;
        // Services are removed in the reverse order of their registration.
        registry.UnregisterService(typeof(IRegistryServiceFactory), RegKeyServiceFactory.Instance);
        registry.UnregisterService(typeof(IFileServiceFactory), FileServiceFactory.Instance);
        registry.UnregisterService(typeof(ILogService), LogService.Instance);
      }
    }
  }

}

}
