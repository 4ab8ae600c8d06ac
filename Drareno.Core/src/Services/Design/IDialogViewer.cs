using System;

namespace Drareno.Services.Design
{
	/// <summary>
	/// Shows dialog panels of a given type for an argument, and closes them.
	/// </summary>
	public interface IDialogViewer
	{
		IDialog ShowDialog(Type type, string text, object arg);
		void CloseDialog(object arg);
	}
}
