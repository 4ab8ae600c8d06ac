namespace Drareno.Drawing {
	///	<summary>
	///	An object that can draw itself onto an <see cref="IGraphics"/>.
	///	</summary>
	///
	public interface IDrawable {

		/// <summary>
		/// Draws this object.
		/// </summary>
		/// <param name="g">
		/// The graphics.
		/// </param>
		///
		void Draw(IGraphics g);

		/// <summary>
		/// Draws this object using a context.
		/// </summary>
		/// <param name="g">
		/// The graphics.
		/// </param>
		/// <param name="context">
		/// The context.
		/// </param>
		///
		void Draw(IGraphics g, object context);
	}
}
