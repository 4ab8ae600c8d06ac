using Drareno.Alias;
using Drareno.Drawing;  // DrawContext, IPage

namespace Drareno.Pages 
{
  /// <summary>
  /// A context for calculations within the section, including the following alias:
  /// <para>
  /// '*Root.Page' - the IPage that represents the root frame,
  /// </para>
  /// <para>
  /// '*Root.Alias' - the alias of the IPage that represents the root frame.
  /// </para>
  /// </summary>
  public class PageDrawContext : FrameDrawContext 
  {
    public PageDrawContext() : this(null, null, null) 
    { // Default empty constructor.
    }
    public PageDrawContext(DrawContext context, IPage page, IAlias root) : base(context, page) 
    {
      // The root alias and the root page are stored under fixed keys that calculations look up by
      // name.
      this["*Root.Alias"] = root;
      this["*Root.Page"] = page;
    }
  }
}
