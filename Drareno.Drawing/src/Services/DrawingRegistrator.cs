using Drareno.Util;
namespace Drareno.Services {
    /// <summary>Provides Assembly-wide services registration.</summary>
    public class DrawingRegistrator : IServiceRegistrator, IService {
        /// <summary>
        /// Static, so the flag is shared by every DrawingRegistrator instance and registration
        /// happens once per process, however many registrators are created.
        /// </summary>
        private static bool _registered = false;
        /// <summary>Service registrator, called by ServiceRegister to register
        /// default services for this assembly.</summary>
        public DrawingRegistrator() {
            
        }
        /// <summary>Tests, if the services were registered, or not. Usefull to give
        /// the top application a chance to register services first.</summary>
        public bool Registered { get { return _registered; } }
        /// <summary>Registers the default services for the current assembly (Drareno.Drawing).
        /// The services are registered only once.</summary>
        /// <param name="registry">The <see cref="IServiceRegistry"/> implementation to use.
        /// </param>
        public void RegisterServices(IServiceRegistry registry) {
            lock(this) {
                // The check and the assignment below sit under the same lock, so two callers on
                // this instance cannot both register.
                if ( !_registered ) {
                    Logger.LogInfo(this, "RegisterServices",
                        "Register DrawingContainers");
                    // Set before the calls below, so a nested call to RegisterServices made while
                    // registering returns without registering a second time.
                    _registered = true;
                    registry.RegisterService(typeof(Drawing.IColorService),
                        Drareno.Drawing.ColorContainer.Instance);
                    registry.RegisterService(typeof(Drawing.IPenService),
                        Drareno.Drawing.PenContainer.Instance);
                    registry.RegisterService(typeof(Drawing.IBrushService),
                        Drareno.Drawing.BrushContainer.Instance);
                    registry.RegisterService(typeof(Drawing.IFontService),
                        Drareno.Drawing.FontContainer.Instance);
                    registry.RegisterService(typeof(Drawing.IImageService),
                        Drareno.Drawing.ImageContainer.Instance);
					// The editors in this assembly find the active dialog service through
					// DialogServiceLocator, so the registry is handed over here.
					DialogServiceLocator.Registry = registry;
                }
            }
        }
        /// <summary>Unregisters services, previously registered with <see cref="RegisterServices"/>.
        /// </summary>
        /// <param name="registry">The <see cref="IServiceRegistry"/> implementation to use.</param>
        public void UnregisterServices(IServiceRegistry registry) {
            lock(this) {
                if ( _registered ) {
                    Logger.LogInfo(this, "UnregisterServices",
                        "Unregister DrawingContainers");
                    
                    // Each type is paired with the same singleton instance that RegisterServices
                    // registered for it.
                    registry.UnregisterService(typeof(Drawing.IColorService),
                        Drareno.Drawing.ColorContainer.Instance);
                    registry.UnregisterService(typeof(Drawing.IPenService),
                        Drareno.Drawing.PenContainer.Instance);
                    registry.UnregisterService(typeof(Drawing.IBrushService),
                        Drareno.Drawing.BrushContainer.Instance);
                    registry.UnregisterService(typeof(Drawing.IFontService),
                        Drareno.Drawing.FontContainer.Instance);
                    registry.UnregisterService(typeof(Drawing.IImageService),
                        Drareno.Drawing.ImageContainer.Instance);

                    // Cleared only after every service is removed, so a later RegisterServices
                    // call registers them again.
                    _registered = false;
                }
            }
        }
    }
}
