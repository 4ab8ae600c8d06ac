/*
 * Declares a disposable, copyable object that can be shown or hidden, initialised with a context,
 * asked for its minimum size, and drawn scaled into a given width and height.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Design;

namespace Drareno.Drawing
{
	/// <summary>
	/// Interface IScaledDrawable
	/// </summary>
	[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
	public interface IScaledDrawable : IDisposable
	{
    [System.ComponentModel.Category("Drawing")]
		bool Visible { get; set; }
		void Init(object context);
		object Copy();
		SizeF GetMinimumSize(IGraphics g, object context);
		void Draw(IGraphics g, float width, float height);
		/// <summary>
		/// Same as the three-argument Draw, plus a context object like the one Init and
		/// GetMinimumSize take.
		/// </summary>
		void Draw(IGraphics g, float width, float height, object context);
	}//end interface IScaledDrawable

}//end namespace Drareno.Drawing
