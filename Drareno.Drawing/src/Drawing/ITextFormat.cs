using System.Drawing;

namespace Drareno.Drawing
{
	/// <summary>
	/// Intefrace TextFormat
	/// </summary>
	public interface ITextFormat
	{
		Font Font { get; set; }
		Color TextColor { get; set; }
		TextStyle TextStyle { get; set; }
	}//end interface ITextFormat

  public interface ITextFormatable
  {
    /// <summary>
    /// Text is built per draw context, so output can vary with the drawing state.
    /// </summary>
    string FormatText(DrawContext dc);
  }

}//end namespace Drareno.Drawing
