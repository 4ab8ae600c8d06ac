using System.Drawing;

namespace Drareno.Logging
{
	/// <summary>
	/// Whether a log list page follows new messages (Online), holds them back (Paused), shows an
	/// imported file (Offline, also named Static).
	/// </summary>
	internal enum LStatus
	{
		Online,
		Paused,
		Offline,
		Static = Offline
	}

	/// <summary>
	/// What the log tab control asks of each of its pages.
	/// </summary>
	internal interface ILogPage
	{
		ViewData ViewData { get; }
		Color TextForeColor { get; set; }
		Color TextBackColor { get; set; }
		Font TextFont { get; set; }
		int Search(string pattern, int offset, bool searchUp, bool ignoreCase);
		Point TranslatePosition(int pos);
		void Clear();
		void ScrollToEnd();
		void CheckMaxLines();
	}
}
