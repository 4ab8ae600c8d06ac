/*
 * Spacing that reports every change to a SpacingObserver callback with left, right, top and
 * bottom. Constructor values are applied before the callback is stored, so they are not reported.
 */
namespace Drareno.Drawing
{
  public class SpacingSubject: Spacing
  {		
    SpacingObserver _del;

    public SpacingSubject(SpacingObserver del)
    {
      _del = del;
    }

    public SpacingSubject(SpacingObserver del, float l, float r, float t, float b) : base(l, r, t, b)
    {
      _del = del;
    }

     protected override void Update()
     {
       if(_del != null) _del(this.Left, this.Right, this.Top, this.Bottom);      
     }
  }
}
