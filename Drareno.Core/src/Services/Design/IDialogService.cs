using System;

namespace Drareno.Services.Design
{
	/// <summary>
	/// An application that shows dialog panels; the one holding the focus is asked first.
	/// </summary>
	public interface IDialogService
	{
		IDialog ShowDialog(Type type, string text, object arg);
		bool ContainsFocus { get; }
	}
}
