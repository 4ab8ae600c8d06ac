using System;


namespace Drareno.Printing
{
	/// <summary>
	/// Event arguments of a report.
	/// </summary>
	public class ReportEventArgs : EventArgs
	{
		/// <summary>An empty instance.</summary>
		public static readonly ReportEventArgs Empty = new ReportEventArgs();

		/// <summary>Constructs the arguments.</summary>
		public ReportEventArgs()
		{
		}

		/// <summary>Returns the type name.</summary>
		public override string ToString()
		{
			// Fixed text, because the arguments carry no data.
			return "[ReportEventArgs]";
		}
	}
}
