namespace Drareno.Drawing
{
  /// <summary>
  /// Enum NumberStyle
  /// </summary>
  public enum NumberStyle
  {
    /// <summary>
    /// Distinct styles, not flags; None means no style is chosen.
    /// </summary>
    None = 0
    ,Fortran = 1
    ,Scientific = 2
    ,Fixpoint = 3
    ,General = 4
    ,Angle = 5
    // Fixpoint with one fractional digit, and fixpoint that never drops the fractional part.
    ,Float1 = 6
    ,ForceFract = 7
	}// end enum NumberStyle
}
