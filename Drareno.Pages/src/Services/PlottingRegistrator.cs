/*
 * Adds the plot, print, marker and plot-attribute services to a service registry and removes them
 * again. The plot and print services are held in static fields, so all instances share one
 * registration state. A non-null plot service means the services are registered, and
 * RegisterServices does nothing until UnregisterServices has cleared it. Unregistering goes in
 * reverse order and detaches each held service from the registry before dropping it.
 */
using System.Drawing.Printing;

using Drareno.Drawing;
using Drareno.Plotting.Model;
using Drareno.Printing.Model;
using Drareno.Services.Drawing;
using Drareno.Services.Plotting;
using Drareno.Services.Printing;
using Drareno.Printer;

namespace Drareno.Services
{
    public class PlottingRegistrator : IServiceRegistrator
    {
        /// <summary>
        /// These fields are static, so they are shared by every registrator instance.
        /// </summary>
        private static PlotService _plotService;
        private static PrintService _printService;

        public PlottingRegistrator()
        {}
        /// <summary>
        /// オブザーバ登録済みの\nConform to IServiceRegistrator.Registered
        /// </summary>
        public bool Registered
        {
            get { return _plotService!=null; }
        }

        /// <summary>
        /// サービスの登録
        /// </summary>
        /// <param name="registry"></param>
        public void RegisterServices(IServiceRegistry registry)
        {
            lock(this)
            {
                // Register this after other model listeners because this
                // check the registry to see what services are available
                if(_plotService==null)
                {
                    Logger.LogInfo(this, "RegisterServices",
                        "Register Plotting Services");
                    // Create the instances and add the services to the service registry
                    _plotService = PlotService.Instance as PlotService;
                    // Each service is given the registry before it is published in it.
                    _plotService.SetRegistry(registry);
                    registry.RegisterService(typeof(IPlotService), _plotService);
                    _printService = PrintService.Instance as PrintService;
                    _printService.SetRegistry(registry);
                    registry.RegisterService(typeof(IPrintService), _printService);
                    // The marker and attribute containers are registered as their singleton
                    // instances and are not kept in fields.
                    registry.RegisterService(typeof(IMarkerService), MarkerContainer.Instance);
                    registry.RegisterService(typeof(IPlotAttribService), PlotAttribContainer.Instance);
                }
            }
        }

        /// <summary>
        /// 登録したサービスの登録抹消
        /// </summary>
        /// <param name="registry"></param>
        public void UnregisterServices(IServiceRegistry registry)
        {
            lock(this)
            {
                if (_plotService!=null)
                {
                    Logger.LogInfo(this, "UnregisterServices",
                        "Unregister Plotting Services");
                    // Services are removed in the reverse order of registration.
                    registry.UnregisterService(typeof(IPlotAttribService),
                        PlotAttribContainer.Instance);
                    registry.UnregisterService(typeof(IMarkerService),
                        MarkerContainer.Instance);
                    registry.UnregisterService(typeof(IPrintService),
                        _printService);
                    _printService.SetRegistry(null);
                    _printService = null;
                    registry.UnregisterService(typeof(IPlotService),
                        _plotService);
                    _plotService.SetRegistry(null);
                    // The plot service is cleared last, so Registered stays true until the
                    // teardown is nearly complete.
                    _plotService = null;
                    // The print document observer is terminated only after both services have left
                    // the registry.
                    PrintDocObserver.Terminate();
                }
            }
        }
    }
}
