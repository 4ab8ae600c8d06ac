/*
 * Logs messages through one process-wide logging application that is created lazily and can be
 * torn down again. The instance getter asks an ApplicationStarter to run StartApp, whose
 * constructor stores itself in _instance. The public static methods read that field once into a
 * local and pass the message on to it. When no instance is set they drop the message, or print it
 * to the console if LOG_CONSOLE is true. Messages reach the LogView made by CreateView, and
 * Destroy stops that view and clears the instance.
 */
using System;
using System.Collections;

using Drareno.Applic;
using Drareno.Services;
using Drareno.Services.Log;

namespace Drareno.Logging {
	/// <summary>
	/// Application that provides logging service
	/// </summary>
	internal class LogService : ApplicationBase, ILogService {
		private LogView			_view;
		static readonly bool LOG_CONSOLE = false;


		#region Factory

		/// <summary>
		/// Assigned only by the private constructor and cleared only by Destroy; every static
		/// logging method reads it.
		/// </summary>
		private static LogService		_instance = null;
		
		/// <summary>
		/// Get singleton instance of application; do nothing if already created
		/// </summary>
		internal static ILogService Instance {
			get {
				// Locking on the type object makes two first callers create a single starter
				// rather than two.
				lock (typeof(LogService)) {
					if (_instance == null) {
						// Start appliaction
						new ApplicationStarter("LogService", new ApplicationInit(StartApp));
					}
					// Non-null only once the constructor run by StartApp has assigned _instance;
					// otherwise the caller gets null.
					return _instance;
				}
			}
		}
		
		/// <summary>
		/// Method called in separate thread to start log service
		/// </summary>
		private static new void StartApp() {
			LogService service = new LogService();
		}

		/// <summary>
		/// Stop execution and delete instance
		/// </summary>
		internal static void Destroy() {
			LogService service = _instance;
			// The instance is kept when no view has been created yet, so it is cleared only after
			// its view has been told to stop.
			if (service != null && service._view != null) {
				service._view.StopLogging();
				_instance = null;
			}
		}

		#endregion

		#region Static interface for logging

		/// <summary>
		/// Static interface to log messages
		/// </summary>
		public static void Log(LogLevel level, object sender, string method, string message, Exception exception) {
			// Reading the field once means a Destroy running between the null check and the call
			// cannot leave a null reference here.
			ILogService	logger = _instance;

			if (logger != null) {
				logger.Log(level, sender, method, message, exception);
			} 
		}

		/// <summary>
		/// Static interface to log messages
		/// </summary>
		public static void LogError(object sender, string method, string message, Exception exception) {
			ILogService logger = _instance;

			if (logger != null) {
				logger.Log(LogLevel.Error, sender, method, message, exception);
			} else if (LOG_CONSOLE) {
				// A sender of type Foo with method "Run" and message "x" prints "[Foo.Run] Error:
				// x"; a null sender drops the "Foo." prefix.
				Console.WriteLine("[" + ((sender != null ? sender.GetType().Name + "." : "")) + method + "] Error: " + message + ((exception != null) ? " - caught: " + exception.Message : ""));
				if (exception != null) {
					Console.WriteLine(exception.StackTrace.ToString());
				}
			}
		}

		/// <summary>
		/// Static interface to log messages
		/// </summary>
		public static void LogWarning(object sender, string method, string message) {
			ILogService logger = _instance;

			if (logger != null) {
				logger.Log(LogLevel.Warning, sender, method, message, null);
			} else if (LOG_CONSOLE) {
				Console.WriteLine("[" + ((sender != null ? sender.GetType().Name + "." : "")) + method + "] Warning: " + message);
			}
		}

		/// <summary>
		/// Static interface to log messages
		/// </summary>
		public static void LogInfo(object sender, string method, string message) {
			ILogService logger = _instance;

			if (logger != null) {
				logger.Log(LogLevel.Info, sender, method, message, null);
			} else if (LOG_CONSOLE) {
				Console.WriteLine("[" + ((sender != null ? sender.GetType().Name + "." : "")) + method + "] Info: " + message);
			}
		}

		/// <summary>
		/// Static interface to log messages
		/// </summary>
		public static void LogDebug(object sender, string method, string message) {
			ILogService logger = _instance;

			if (logger != null) {
				logger.Log(LogLevel.Debug, sender, method, message, null);
			} else if (LOG_CONSOLE) {
				Console.WriteLine("[" + ((sender != null ? sender.GetType().Name + "." : "")) + method + "] Debug: " + message);
			}
		}		
		
		#endregion

		#region Constructors & Destructors

		private LogService() {
			// Publishing the instance here is what makes the Instance getter and the static
			// methods see it.
			_instance = this;
		}

		#endregion

		#region overrides from ApplicationBase

		/// <summary>
		/// Create visual representation
		/// </summary>
		protected override ServiceView CreateView() {
			_view = new LogView();
			return _view;
		}

		/// <summary>
		/// Terminate this service
		/// </summary>
		protected override void Stop() {
		}
		#endregion

		#region ILogService Members

		/// <summary>
		/// Relies on CreateView having set _view before the first message arrives.
		/// </summary>
		void ILogService.Log(LogLevel level, object sender, string method, string message, System.Exception exception) {
			_view.Log(level, sender, method, message, exception);
		}

		void ILogService.LogError(object sender, string method, string message, System.Exception exception) {
			// Goes through the static Log, which reads _instance rather than this, so messages
			// sent to an instance after Destroy are dropped.
			Log(LogLevel.Error, sender, method, message, exception);
		}

		void ILogService.LogWarning(object sender, string method, string message) {
			Log(LogLevel.Warning, sender, method, message, null);
		}

		void ILogService.LogInfo(object sender, string method, string message) {
			Log(LogLevel.Info, sender, method, message, null);
		}

		void ILogService.LogDebug(object sender, string method, string message) {
			Log(LogLevel.Debug, sender, method, message, null);
		}

		IList ILogService.FilterMessages(ILogFilter filter) {
			return _view.FilterMessages(filter);
		}

		#endregion
	}
}
