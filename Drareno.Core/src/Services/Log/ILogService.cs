/*
 * Contract for logging a message at a given level, with one shortcut per level (only the error
 * shortcut takes an exception), and for reading stored messages back as a list chosen by a filter.
 */
using System;
using System.Collections;

namespace Drareno.Services.Log
{
	/// <summary>
	/// The log service; callable from any thread.
	/// </summary>
	public interface ILogService : IService
	{
		void Log(LogLevel level, object sender, string method, string message, Exception exception);
		void LogError(object sender, string method, string message, Exception exception);
		void LogWarning(object sender, string method, string message);
		void LogInfo(object sender, string method, string message);
		void LogDebug(object sender, string method, string message);
		IList FilterMessages(ILogFilter filter);
	}
}
