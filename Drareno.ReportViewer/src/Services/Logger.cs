/*
 * Static logging facade that forwards errors, warnings, debug and info messages to the ILogService
 * found in the service registry. Each call looks the service up only while it is still unknown, so
 * a service registered later is picked up on the next call. Once found, it is cached for the life
 * of the process. Until then, messages are formatted as "[Type.method] Level: message" and written
 * to the debug output.
 */
namespace Drareno.Services
{
    using System;
    using System.Diagnostics;

    using Drareno.Services;
    using Drareno.Services.Log;
    using Drareno.Controls;

    /// <summary>
    /// Centralized implementation of ILogService. See interface for comments.
    /// Object redirects to Logger service if found in service registry,
    /// otherwise copies to debug output.
    /// </summary>
    internal class Logger
    {
        /// <summary>
        /// Queries the registry only while no service is cached; a null result leaves the field
        /// null, so the next call asks again.
        /// </summary>
        internal static void InitLogService()
        {
            if (_logService == null)
            {
                IServiceRegistry svcs = ServiceRegistry.GetInstance();
                _logService = (ILogService)svcs.GetService(typeof(ILogService));
            }
        }

        public static void LogError(object sender, string method, string message, Exception exc)
        {
            if (_logService == null)
            {
                InitLogService();
            }
            if (_logService != null)
            {
                _logService.LogError(sender, method, message, exc);
            }
            else
            {
                // Example: sender of type CreateReportBox, method "InitTemplates", message "(1)"
                // and exception message "x" give "[CreateReportBox.InitTemplates] Error: (1) -
                // caught: x". A null sender drops the type name and its dot.
                string msg = "[" 
                    + ((sender != null)
                        ? sender.GetType().Name + "."
                        : "")
                    + method + "] Error: " + message
                    + ((exc != null) 
                        ? " - caught: " + exc.Message
                        : "");
                Debug.WriteLine(msg);
                if (exc != null)
                {
                    // The stack trace is written on a separate debug line after the message.
                    Debug.WriteLine(exc.StackTrace.ToString());
                }
            }
        }
        
        public static void LogWarning(object sender, string method, string message)
        {
            if (_logService == null)
            {
                InitLogService();
            }
            if (_logService != null)
            {
                _logService.LogWarning(sender, method, message);
            }
            else
            {
                string msg = "[" 
                    + ((sender != null)
                        ? sender.GetType().Name + "."
                        : "")
                    + method + "] Warning: " + message;
                Debug.WriteLine(msg);
            }
        }

        public static void LogDebug(object sender, string method, string message)
        {
            if (_logService == null)
            {
                InitLogService();
            }

            if (_logService != null)
            {
                _logService.LogDebug(sender, method, message);
            }
            else
            {
                string msg = "[" 
                    + ((sender != null) ? sender.GetType().Name + "."  : "")
                    + method + "] Debug: " + message;
                Debug.WriteLine(msg);
            }
        }
        
        public static void LogInfo(object sender, string method, string message)
        {
            if (_logService == null)
            {
                InitLogService();
            }
            if (_logService != null)
            {
                _logService.LogInfo(sender, method, message);
            }
            else
            {
                string msg = "[" 
                    + ((sender != null)
                        ? sender.GetType().Name + "."
                        : "")
                    + method + "] Info: " + message;
                Debug.WriteLine(msg);
            }
        }

        /// <summary>
        /// Only static members are used, so no instances are created.
        /// </summary>
        private Logger(){}

        /// <summary>
        /// Shared by all logging calls. It stays null until the registry returns a service.
        /// </summary>
        private static ILogService _logService = null;
    }
}
