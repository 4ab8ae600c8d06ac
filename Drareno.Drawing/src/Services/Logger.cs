/*
 * Static front end that passes error, warning, debug and info messages to an ILogService fetched
 * from the service registry. If no service is found, each message is written to the debug output
 * as one formatted line instead. While the service is still null, every call repeats the registry
 * lookup, so a service registered later is picked up.
 */
using System;
using Drareno.Services.Log;

namespace Drareno.Services
{
	/// <summary>
	/// Public, so that Drareno.Pages logs through it too.
	/// </summary>
	public class Logger
	{
		static ILogService _logService = null;

		/// <summary>
		/// Private, since only the static members are meant to be used.
		/// </summary>
		private Logger()
		{
		}

		/// <summary>
		/// The lookup result may still be null, in which case the next log call tries again.
		/// </summary>
		internal static void InitLogService()
		{
			if(_logService == null)
			{
				IServiceRegistry reg = ServiceRegistry.GetInstance();		
				_logService = (Drareno.Services.Log.ILogService)((IServiceProvider)reg).GetService(typeof(Drareno.Services.Log.ILogService));
			}
		}

		public static void LogError(object sender, string method, string message, Exception exc)
		{
			if(_logService == null)
				InitLogService();
			if(_logService != null)
				_logService.LogError(sender, method, message, exc);
			else
			{
				// The fallback line looks like "[SearchPath.AddShortCut] Error: message - caught:
				// exception message". The sender prefix is left out when sender is null.
				System.Diagnostics.Debug.WriteLine("[" + (sender != null ? sender.GetType().Name + "." : "") + method + "] Error: " + message + (exc != null ? " - caught: " + exc.Message : ""));
				if(exc != null)
					System.Diagnostics.Debug.WriteLine(exc.StackTrace.ToString());
			}
		}

		public static void LogWarning(object sender, string method, string message)
		{
			if(_logService == null)
				InitLogService();
			if(_logService != null)
				_logService.LogWarning(sender, method, message);
			else
				System.Diagnostics.Debug.WriteLine("[" + (sender != null ? sender.GetType().Name + "." : "") + method + "] Warning: " + message);
		}

		public static void LogDebug(object sender, string method, string message)
		{
			if(_logService == null)
				InitLogService();
			if(_logService != null)
				_logService.LogDebug(sender, method, message);
			else
				System.Diagnostics.Debug.WriteLine("[" + (sender != null ? sender.GetType().Name + "." : "") + method + "] Debug: " + message);
		}

		public static void LogInfo(object sender, string method, string message)
		{
			if(_logService == null)
				InitLogService();
			if(_logService != null)
				_logService.LogInfo(sender, method, message);
			else
				System.Diagnostics.Debug.WriteLine("[" + (sender != null ? sender.GetType().Name + "." : "") + method + "] Info: " + message);
		}
	}
}
