/*
 * Sends log calls to a logger object registered at runtime. The logger's methods are found by
 * reflection, so it needs no shared interface. When no logger is set, a method is missing, or the
 * call throws, the message goes to Debug.WriteLine instead. Init must run before any logger output
 * appears; until then every call goes to the debug output.
 */
using System;
using System.Reflection;
using System.Diagnostics;

namespace Drareno.Logging
{
	internal class LogService
	{
		private static object _logger = null;
		private static MethodInfo _logError = null;
		private static MethodInfo _logWarning = null;
		private static MethodInfo _logInfo = null;
		private static MethodInfo _logDebug = null;
		
		/// <summary>
		/// Each method is looked up by name only, and a name that is not found stays null, so that
		/// level always uses the debug fallback. The logger's methods must accept the same
		/// arguments, in the same order, that the matching method below passes.
		/// </summary>
		internal static void Init(object logger){
			_logger = logger;
			Type t = logger.GetType();
			_logError = t.GetMethod("LogError");
			_logWarning = t.GetMethod("LogWarning");
			_logInfo = t.GetMethod("LogInfo");
			_logDebug = t.GetMethod("LogDebug");
		}
		
		public static void LogError(object source, string method, string message, Exception exc)
		{
			if(_logger!=null && _logError != null){
				// Any exception from the logger, including an argument mismatch, is swallowed, and
				// the message falls through to the debug output below.
				try{
					_logError.Invoke(_logger, new object[]{source, method, message, exc}); 
					return;
				}catch(Exception){}
			}	
			
			// The fallback line reads like "[TypeName.method] Error: text - caught: exception
			// message". With a null source the type prefix is dropped.
			Debug.WriteLine("[" + (source!=null?source.GetType().Name + ".":"") + method + "] Error: " + message + (exc!=null?" - caught: " + exc.Message:""));
			if(exc!=null){
				Debug.WriteLine(exc.StackTrace.ToString());
			}	
		}
		
		public static void LogWarning(object source, string method, string message)
		{
			if(_logger!=null && _logWarning != null){
				try{
					_logWarning.Invoke(_logger, new object[]{source, method, message}); 	
					return;
				}catch(Exception){}
			}	
			
			Debug.WriteLine("[" + (source!=null?source.GetType().Name + ".":"") + method + "] Warning: " + message);
		}

		public static void LogInfo(object source, string method, string message)
		{
			if(_logger!=null && _logInfo != null){
				try{
					_logInfo.Invoke(_logger, new object[]{source, method, message}); 	
					return;
				}catch(Exception){}
			}	
			
			Debug.WriteLine("[" + (source!=null?source.GetType().Name + ".":"") + method + "] Info: " + message);
		}

		public static void LogDebug(object source, string method, string message)
		{
			if(_logger!=null && _logDebug != null){
				try{
					_logDebug.Invoke(_logger, new object[]{source, method, message}); 	
					return;
				}catch(Exception){}
			}	
			
			Debug.WriteLine("[" + (source!=null?source.GetType().Name + ".":"") + method + "] Debug: " + message);
		}
		
		private LogService()
		{
			
		}
	}
}
