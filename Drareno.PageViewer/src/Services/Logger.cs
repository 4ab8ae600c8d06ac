/*
 * Sends error, warning, debug and info messages to a log service taken from the service registry,
 * or writes them with Debug.WriteLine when no such service is found. Each method retries the
 * lookup while the cached service is still null, so a service registered later is picked up.
 */
using System;

using System.Diagnostics;

using Drareno.Services;
using Drareno.Services.Log;

namespace Drareno.Services {
  internal class Logger {
    /// <summary>
    /// Cached service, shared by all methods; stays null until a lookup returns one.
    /// </summary>
    private static ILogService _logService = null;

    internal static void InitLogService() {
      if(_logService == null) {
        IServiceRegistry reg = ServiceRegistry.GetInstance();
        _logService = (ILogService)reg.GetService(typeof(ILogService));
      }
    }
    public static void LogError(
      object sender, string method, string message, Exception exc) {

      if(_logService == null) InitLogService();
      if(_logService != null) {
        _logService.LogError(sender, method, message, exc);
      } else {
        // A sender of type Foo, method "Bar" and message "x" give "[Foo.Bar] Error: x"; a null
        // sender drops the type prefix, giving "[Bar] Error: x".
        Debug.WriteLine("[" + (sender != null ? sender.GetType().Name+"." : "") 
          + method + "] Error: " + message
          + (exc != null ? " - caught: " + exc.Message : ""));
        if(exc != null) Debug.WriteLine(exc.StackTrace.ToString());
      }
    }
    public static void LogWarning(
      object sender, string method, string message) {

      if(_logService == null) InitLogService();
      if(_logService != null) {
        _logService.LogWarning(sender, method, message);
      } else {
        Debug.WriteLine("[" + (sender != null ? sender.GetType().Name+"." : "") 
          + method + "] Warning: " + message);
      }
    }
    public static void LogDebug(
      object sender, string method, string message) {

      if(_logService == null) InitLogService();
      if(_logService != null) {
        _logService.LogDebug(sender, method, message);
      } else {
        Debug.WriteLine("[" + (sender != null ? sender.GetType().Name+"." : "") 
          + method + "] Debug: " + message);
      }
    }
    public static void LogInfo(object sender, string method, string message) {
      if(_logService == null) InitLogService();
      if(_logService != null) {
        _logService.LogInfo(sender, method, message);
      } else {
        Debug.WriteLine("[" + (sender != null ? sender.GetType().Name+"." : "") 
          + method + "] Info: "+ message);
      }
    }
    /// <summary>
    /// The private constructor blocks instances, so the class is used only through its static
    /// methods.
    /// </summary>
    private Logger() { }
  }
}
