/*
 * Routes error, warning, debug and info messages to the ILogService found in the service registry,
 * and falls back to Debug output when no such service is registered. While the cached service is
 * still null, each public method retries the lookup first, so a service registered after earlier
 * calls is picked up by the next call.
 */
using System;
using System.Diagnostics;

using Drareno.Serial;
using Drareno.Services.Log;

namespace Drareno.Services 
{
    internal class Logger
    {
        /// <summary>
        /// The private constructor keeps the class static-only.
        /// </summary>
        private Logger() {}

        /// <summary>
        /// Cached once found; it stays null, and is looked up again on each call, until the
        /// registry returns a service.
        /// </summary>
        private static ILogService _logService = null;

        internal static void InitLogService()
        {
            if(_logService == null) {
                IServiceRegistry reg = ServiceRegistry.GetInstance();
                _logService = reg.GetService(typeof(ILogService)) as ILogService;
            }
        }

        public static void LogError(object sender, string method, string message, Exception exc) 
        {
            if(_logService == null) {
                InitLogService();
            }
            if(_logService == null) {
                // Fallback format: for a sender of type Foo, method "Bar" and message "x" this
                // writes "[Foo.Bar] Error: x", plus " - caught: " and the exception message when
                // exc is given; a null sender drops the "Foo." part.
                Debug.WriteLine("[" + (sender != null ? sender.GetType().Name + "." : "") + 
                    method + "] Error: " + message + (exc != null ? " - caught: " +
                    exc.Message : ""));
                if(exc != null) {
                    Debug.WriteLine(exc.StackTrace.ToString());
                }
            }
            else {
                _logService.LogError(sender, method, message, exc);
            }
        }
        
        public static void LogWarning(object sender, string method, string message) 
        {
            if(_logService == null) {
                InitLogService();
            }
            if(_logService == null) {
                Debug.WriteLine("[" + (sender != null ? sender.GetType().Name + "." : "") + 
                    method + "] Warning: " + message);
            }
            else {
                _logService.LogWarning(sender, method, message);
            }
        }
        
        public static void LogDebug(object sender, string method, string message) 
        {
            if(_logService == null) {
                InitLogService();
            }
            if(_logService == null) {
                Debug.WriteLine("[" + (sender != null ? sender.GetType().Name + "." : "") + 
                    method + "] Debug: " + message);
            }
            else {
                _logService.LogDebug(sender, method, message);
            }
        }
        
        public static void LogInfo(object sender, string method, string message) 
        {
            if(_logService == null) {
                InitLogService();
            }
            if(_logService == null) {
                Debug.WriteLine("[" + (sender != null ? sender.GetType().Name + "." : "") + 
                    method + "] Info: " + message);
            }
            else {
                _logService.LogInfo(sender, method, message);
            }
        }

    }
}
