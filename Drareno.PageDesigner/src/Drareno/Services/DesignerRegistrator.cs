/*
 * Registers the shared PageDesigner instance with a service registry under both IApplication and
 * IDialogService, and removes it again. The static field records whether that registration is in
 * place, so every DesignerRegistrator sees the same state.
 */
using Drareno.PageDesign.Services;
using Drareno.Services.Pages;
using Drareno.Services.Design;

namespace Drareno.Services {
    public class DesignerRegistrator : IServiceRegistrator, IService {
        /// <summary>
        /// Non-null from a successful RegisterServices until the next UnregisterServices;
        /// Registered reports exactly this.
        /// </summary>
        private static IPageService _pageDesigner;
        
        public DesignerRegistrator() {}
        public bool Registered {
            get { return (_pageDesigner != null); }
        }

        public void RegisterServices(IServiceRegistry registry) {
            lock(this) {
                // A second call while already registered does nothing, so the instance is not
                // registered twice.
                if(_pageDesigner == null) {
                    Logger.LogInfo(this, "RegisterServices", "Register PageDesigner at ServiceRegistry");

                    _pageDesigner = PageDesigner.Instance;
                    registry.RegisterService(typeof(IApplication), _pageDesigner);
                    registry.RegisterService(typeof(IDialogService), _pageDesigner);
                }
            }
        }

        public void UnregisterServices(IServiceRegistry registry) {
            lock(this) {
                if(_pageDesigner != null) {
                    Logger.LogInfo(this, "UnregisterServices", "Unregister PageDesigner at ServiceRegistry");

                    // Both types are removed with the same instance that was registered, then the
                    // field is cleared so a later RegisterServices registers again.
                    registry.UnregisterService(typeof(IApplication), _pageDesigner);
                    registry.UnregisterService(typeof(IDialogService), _pageDesigner);
                    _pageDesigner = null;
                }
            }
        }
    }
}
