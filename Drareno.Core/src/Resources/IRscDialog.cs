namespace Drareno.Resources
{
	/// <summary>
	/// Choice for a resource file that already exists during an install.
	/// </summary>
	public enum ButtonState
	{
		Overwrite,
		Merge,
		Skip,
		Cancel
	}

	/// <summary>
	/// Tells which choice the user made.
	/// </summary>
	public delegate void ButtonPressedHandler(ButtonState state);

	/// <summary>
	/// The dialog an archive install asks about existing files: it shows the current file and,
	/// while EnableButtons is set, lets the user choose; ApplyToAll keeps the choice for the rest.
	/// </summary>
	public interface IRscDialog
	{
		bool EnableButtons { get; set; }
		string FileName { get; set; }
		bool ApplyToAll { get; set; }
		event ButtonPressedHandler ButtonPressed;
		void Show();
		void Hide();
		void Cancel();
	}
}
