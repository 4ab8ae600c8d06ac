using System;

namespace Drareno.Services.Log
{
	/// <summary>
	/// One logged message as the log view keeps it.
	/// </summary>
	public interface ILogMessage
	{
		string LogLevel { get; }
		string TimeStamp { get; }
		string Thread { get; }
		string Assembly { get; }
		string Namespace { get; }
		string Source { get; }
		string Text { get; }
		Exception Exception { get; }
	}
}
