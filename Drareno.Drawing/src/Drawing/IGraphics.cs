using System;
using System.Drawing;
using System.Drawing.Drawing2D;


namespace Drareno.Drawing {
	
	///	<summary>
	///	A wrapper interface for graphics objects as abstraction from GDI+ objects.
	/// <para/>
	/// Implements in fact all properties and methods of the GDI+ <see cref="System.Drawing.Graphics" />
	/// class. But additional with custom drawString methodes and a couple of non-GDI+ core methods.
	///	</summary>
	///
	public interface IGraphics {

		/// <summary>
		/// The inner Graphics object.
		/// </summary>
		///
		Graphics InnerGraphics { get ; }
		
		/// <summary>
		/// Whether background should be painted.
		/// </summary>
		/// <remarks>
		/// Some methods use this property to decide whether background should be
		/// drawn or not. The IGraphics interface itself does not handle this property directly.
		/// </remarks>
		///
		bool DrawBackground { get ; }
	
		/// <summary>
		/// Whether it's a postscript graphics.
		/// </summary>
		///
		bool PostScript { get; }

		/// <summary>
		/// Gets or sets the Clip-Region.
		/// </summary>
		/// <seealso cref="System.Drawing.Graphics.Clip"/>
		///
		Region Clip { get ; set ; }

		/// <summary>
		/// Gets or sets the Transform.
		/// </summary>
		/// <seealso cref="System.Drawing.Graphics.Transform"/>
		///
		Matrix Transform { get ; set ; }
		
		/// <summary>
		/// Gets or sets the Page unit.
		/// </summary>
		/// <seealso cref="System.Drawing.Graphics.PageUnit"/>
		///
		GraphicsUnit PageUnit { get ; set ; }

		/// <summary>
		/// Gets or sets the Page scale.
		/// </summary>
		/// <seealso cref="System.Drawing.Graphics.PageScale"/>
		///
		float PageScale { get ; set ; }

		/// <summary>
		/// Gets the Dpi x.
		/// </summary>
		/// <seealso cref="System.Drawing.Graphics.DpiX"/>
		///
		float DpiX { get ; }
		
		/// <summary>
		/// Gets the Dpi y.
		/// </summary>
		/// <seealso cref="System.Drawing.Graphics.DpiY"/>
		///
		float DpiY { get ; }
		
		/// <summary>
		/// Gets or sets the Interpolation mode.
		/// </summary>
		/// <seealso cref="System.Drawing.Graphics.InterpolationMode"/>
		///
		InterpolationMode InterpolationMode { get; set; }
		
		/// <summary>
		/// Saves the current "Graphics State" on top of it's internal "Graphics State Stack".
		/// </summary>
		/// <returns>
		/// The current GraphicsState.
		/// </returns>
		/// <seealso cref="System.Drawing.Graphics.Save" />
		///
		GraphicsState Save();
		
		/// <summary>
		/// Restores the GraphicsState.
		/// </summary>
		/// <param name="state">
		/// The state to restore to.
		/// </param>
		/// <seealso cref="System.Drawing.Graphics.Restore" />
		///
		void Restore(GraphicsState state);
		
		/// <summary>
		/// Sets the clipping region. Combines the given rect by the given combineMode with the clip.
		/// </summary>
		/// <param name="rect">
		/// The rectangle.
		/// </param>
		/// <param name="mode">
		/// The combine mode.
		/// </param>
		///
		/// <seealso cref="System.Drawing.Graphics.SetClip"/>
		///
		void SetClip(RectangleF rect, CombineMode mode);
		
		/// <summary>
		/// Sets the clipping region. Combines the given region by the given combineMode with the clip.
		/// </summary>
		/// <param name="reg">
		/// The region.
		/// </param>
		/// <param name="mode">
		/// The combine mode.
		/// </param>
		///
		/// <seealso cref="System.Drawing.Graphics.SetClip"/>
		///
		void SetClip(Region reg, CombineMode mode);

		/// <summary>
		/// Adds the given translation to the TransMatrix with the given order.
		/// </summary>
		/// <param name="tx">
		/// The translation x.
		/// </param>
		/// <param name="ty">
		/// The translation y.
		/// </param>
		///
		/// <seealso cref="System.Drawing.Graphics.TranslateTransform"/>
		///
		void TranslateTransform(float tx, float ty);

		/// <summary>
		/// Adds the given scaling to the TransMatrix with the given order.
		/// </summary>
		/// <param name="sx">
		/// The scale x.
		/// </param>
		/// <param name="sy">
		/// The scale y.
		/// </param>
		///
		/// <seealso cref="System.Drawing.Graphics.ScaleTransform"/>
		///
		void ScaleTransform(float sx, float sy);

		/// <summary>
		/// Adds the given rotation to the TransMatrix with the given order.
		/// </summary>
		/// <param name="phi">
		/// The rotation phi.
		/// </param>
		///
		/// <seealso cref="System.Drawing.Graphics.RotateTransform"/>
		///
		void RotateTransform(float phi);
		
		/// <summary>
		/// Measures the string.
		/// </summary>
		/// <remarks>
		/// The returned size includes leading and following whitespace chars due to GDI+ historic reasons
		/// (esp. space since it would label a breakable char). Thus, CR/LF and TAB are returned as 0-width chars,
		/// a single CR as 1-width char. This must be corrected, when this method is used for layout (typically
		/// an additional system-wide constant suffices).
		/// </remarks>
		/// <param name="text">
		/// The text.
		/// </param>
		/// <param name="font">
		/// The font.
		/// </param>
		/// <returns>
		/// The measured Size.
		/// </returns>
		/// <seealso cref="System.Drawing.Graphics.MeasureString(System.String, System.Drawing.Font)"/>
		///
		SizeF MeasureString(string text, Font font);

		/// <summary>
		/// Measures the string.
		/// </summary>
		/// <param name="text">
		/// The text.
		/// </param>
		/// <param name="font">
		/// The font.
		/// </param>
		/// <param name="size">
		/// The size.
		/// </param>
		/// <param name="format">
		/// The format.
		/// </param>
		/// <returns>
		/// The measured Size.
		/// </returns>
		/// <seealso cref="System.Drawing.Graphics.MeasureString(System.String, System.Drawing.Font)"/>
		///
		SizeF MeasureString(string text, Font font, SizeF size, StringFormat format);

		/// <summary>
		/// Measures the string.
		/// </summary>
		/// <param name="text">
		/// The text.
		/// </param>
		/// <param name="font">
		/// The font.
		/// </param>
		/// <param name="origin">
		/// The origin.
		/// </param>
		/// <param name="format">
		/// The format.
		/// </param>
		/// <returns>
		/// The measured Size.
		/// </returns>
		/// <seealso cref="System.Drawing.Graphics.MeasureString(System.String, System.Drawing.Font)"/>
		///
		SizeF MeasureString(string text, Font font, PointF origin, StringFormat format);

		/// <summary>
		/// Gets the font height. Usefull for e.g. line spacing.
		/// </summary>
		/// <param name="f">
		/// The font to get the height from.
		/// </param>
		/// <returns>
		/// The font height of the given font in pixel units of the current page scale.
		/// </returns>
		///
		float GetFontHeight(Font f);

		/// <summary>
		/// Draws string.
		/// </summary>
		/// <param name="text">
		/// The text.
		/// </param>
		/// <param name="font">
		/// The font.
		/// </param>
		/// <param name="brush">
		/// The brush.
		/// </param>
		/// <param name="x">
		/// The x.
		/// </param>
		/// <param name="y">
		/// The y.
		/// </param>
		/// <seealso cref="System.Drawing.Graphics.DrawString(System.String, System.Drawing.Font, System.Drawing.Brush, System.Single, System.Single)" />
		///
		void DrawString(string text, Font font, Brush brush, float x, float y);

		/// <summary>
		/// Draws string.
		/// </summary>
		/// <param name="text">
		/// The text.
		/// </param>
		/// <param name="font">
		/// The font.
		/// </param>
		/// <param name="brush">
		/// The brush.
		/// </param>
		/// <param name="x">
		/// The x.
		/// </param>
		/// <param name="y">
		/// The y.
		/// </param>
		/// <param name="format">
		/// The format.
		/// </param>
		/// <seealso cref="System.Drawing.Graphics.DrawString(System.String, System.Drawing.Font, System.Drawing.Brush, System.Single, System.Single, System.Drawing.StringFormat)" />
		///
		void DrawString(string text, Font font, Brush brush, float x, float y, StringFormat format);

		/// <summary>
		/// Draws string.
		/// </summary>
		/// <param name="text">
		/// The text.
		/// </param>
		/// <param name="font">
		/// The font.
		/// </param>
		/// <param name="brush">
		/// The brush.
		/// </param>
		/// <param name="rect">
		/// The rect.
		/// </param>
		/// <seealso cref="System.Drawing.Graphics.DrawString(System.String, System.Drawing.Font, System.Drawing.Brush, System.Drawing.RectangleF)" />
		///
		void DrawString(string text, Font font, Brush brush, RectangleF rect);

		/// <summary>
		/// Draws string.
		/// </summary>
		/// <param name="text">
		/// The text.
		/// </param>
		/// <param name="font">
		/// The font.
		/// </param>
		/// <param name="brush">
		/// The brush.
		/// </param>
		/// <param name="rect">
		/// The rect.
		/// </param>
		/// <param name="format">
		/// The format.
		/// </param>
		/// <seealso cref="System.Drawing.Graphics.DrawString(System.String, System.Drawing.Font, System.Drawing.Brush, System.Drawing.RectangleF, System.Drawing.StringFormat)" />
		///
		void DrawString(string text, Font font, Brush brush, RectangleF rect, StringFormat format);
		
		/// <summary>
		/// Draw string centered at rect using transform given by phi.
		/// </summary>
		/// <param name="text">
		/// The text.
		/// </param>
		/// <param name="font">
		/// The font.
		/// </param>
		/// <param name="brush">
		/// The brush.
		/// </param>
		/// <param name="rect">
		/// The rect.
		/// </param>
		/// <param name="format">
		/// The format.
		/// </param>
		/// <param name="phi">
		/// The phi.
		/// </param>
		/// <seealso cref="System.Drawing.Graphics.DrawString(System.String, System.Drawing.Font, System.Drawing.Brush, System.Drawing.RectangleF, System.Drawing.StringFormat)" />
		///
		void DrawString(string text, Font font, Brush brush, RectangleF rect, StringFormat format, float phi);

		/// <summary>
		/// Draws string.
		/// </summary>
		/// <param name="text">
		/// The text.
		/// </param>
		/// <param name="font">
		/// The font.
		/// </param>
		/// <param name="brush">
		/// The brush.
		/// </param>
		/// <param name="rect">
		/// The rect.
		/// </param>
		/// <param name="format">
		/// The format.
		/// </param>
		/// <param name="background">
		/// The background.
		/// </param>
		///
		void DrawString(string text, Font font, Brush brush, RectangleF rect, StringFormat format, Brush background);

		/// <summary>
		/// Draws an image.
		/// </summary>
		/// <param name="im">
		/// The image.
		/// </param>
		/// <param name="x">
		/// The x-offset.
		/// </param>
		/// <param name="y">
		/// The y-offset.
		/// </param>
		/// <seealso cref="System.Drawing.Graphics.DrawImage(System.Drawing.Image, System.Single, System.Single)" />
		///
		void DrawImage(Image im, float x, float y);

		/// <summary>
		/// Draws an image.
		/// </summary>
		/// <param name="im">
		/// The image.
		/// </param>
		/// <param name="x">
		/// The x-offset.
		/// </param>
		/// <param name="y">
		/// The y-offset.
		/// </param>
		/// <param name="w">
		/// The image width
		/// </param>
		/// <param name="h">
		/// the image height.
		/// </param>
		/// <seealso cref="System.Drawing.Graphics.DrawImage(System.Drawing.Image, System.Single, System.Single)" />
		///
		void DrawImage(Image im, float x, float y, float w, float h);

		/// <summary>
		/// Draws a path.
		/// </summary>
		/// <param name="p">
		/// The pen.
		/// </param>
		/// <param name="path">
		/// The path.
		/// </param>
		/// <seealso cref="System.Drawing.Graphics.DrawPath" />
		///
		void DrawPath(Pen p, GraphicsPath path);

		/// <summary>
		/// Fills a path.
		/// </summary>
		/// <param name="b">
		/// The brush.
		/// </param>
		/// <param name="path">
		/// The path.
		/// </param>
		///
		void FillPath(Brush b, GraphicsPath path);

		/// <summary>
		/// Fills a path.
		/// </summary>
		/// <param name="b">
		/// The brush.
		/// </param>
		/// <param name="path">
		/// The path.
		/// </param>
		/// <param name="foreground">
		/// TRUE for painting foreground (i.e. stroke + fill), false for painting background only (i.e. fill only).
		/// </param>
		///
		void FillPath(Brush b, GraphicsPath path, bool foreground) ;

		/// <summary>
		/// Draws a line.
		/// </summary>
		/// <param name="p">
		/// The pen.
		/// </param>
		/// <param name="x0">
		/// The first x-position.
		/// </param>
		/// <param name="y0">
		/// The first y-position.
		/// </param>
		/// <param name="x1">
		/// The second x-position.
		/// </param>
		/// <param name="y1">
		/// The second y-position.
		/// </param>
		/// <seealso cref="System.Drawing.Graphics.DrawLine"/>
		///
		void DrawLine(Pen p, float x0, float y0, float x1, float y1);

		/// <summary>
		/// Draws lines .
		/// </summary>
		/// <param name="p">
		/// The pen.
		/// </param>
		/// <param name="points">
		/// The points.
		/// </param>
		/// <seealso cref="System.Drawing.Graphics.DrawLines"/>
		///
		void DrawLines(Pen p, PointF[] points);

		/// <summary>
		/// Draws a rectangle.
		/// </summary>
		/// <param name="p">
		/// The pen.
		/// </param>
		/// <param name="x">
		/// The x.
		/// </param>
		/// <param name="y">
		/// The y.
		/// </param>
		/// <param name="w">
		/// The width.
		/// </param>
		/// <param name="h">
		/// The height.
		/// </param>
		/// <seealso cref="System.Drawing.Graphics.DrawRectangle"/>
		///
		void DrawRectangle(Pen p, float x, float y, float w, float h);

		/// <summary>
		/// Draws a rectangle.
		/// </summary>
		/// <param name="p">
		/// The pen.
		/// </param>
		/// <param name="rect">
		/// The rect.
		/// </param>
		/// <seealso cref="System.Drawing.Graphics.DrawRectangle"/>
		///
		void DrawRectangle(Pen p, RectangleF rect);

		/// <summary>
		/// Fills a rectangle.
		/// </summary>
		/// <param name="b">
		/// The brush.
		/// </param>
		/// <param name="x">
		/// The x.
		/// </param>
		/// <param name="y">
		/// The y.
		/// </param>
		/// <param name="w">
		/// The width.
		/// </param>
		/// <param name="h">
		/// The height.
		/// </param>
		/// <seealso cref="System.Drawing.Graphics.FillRectangle"/>
		///
		void FillRectangle(Brush b, float x, float y, float w, float h);

		/// <summary>
		/// Fills a rectangle.
		/// </summary>
		/// <param name="b">
		/// The brush.
		/// </param>
		/// <param name="rect">
		/// The rect.
		/// </param>
		/// <seealso cref="System.Drawing.Graphics.FillRectangle"/>
		///
		void FillRectangle(Brush b, RectangleF rect);

		/// <summary>
		/// Draws an ellipse.
		/// </summary>
		/// <param name="p">
		/// The pen.
		/// </param>
		/// <param name="x">
		/// The x.
		/// </param>
		/// <param name="y">
		/// The y.
		/// </param>
		/// <param name="w">
		/// The width.
		/// </param>
		/// <param name="h">
		/// The height.
		/// </param>
		/// <seealso cref="System.Drawing.Graphics.DrawEllipse"/>
		///
		void DrawEllipse(Pen p, float x, float y, float w, float h);

		/// <summary>
		/// Fills an ellipse.
		/// </summary>
		/// <param name="b">
		/// The brush.
		/// </param>
		/// <param name="x">
		/// The x.
		/// </param>
		/// <param name="y">
		/// The y.
		/// </param>
		/// <param name="w">
		/// The width.
		/// </param>
		/// <param name="h">
		/// The height.
		/// </param>
		/// <seealso cref="System.Drawing.Graphics.FillEllipse"/>
		///
		void FillEllipse(Brush b, float x, float y, float w, float h);

		/// <summary>
		/// Draws an arc.
		/// </summary>
		/// <param name="p">
		/// The pen.
		/// </param>
		/// <param name="x">
		/// The x.
		/// </param>
		/// <param name="y">
		/// The y.
		/// </param>
		/// <param name="w">
		/// The width.
		/// </param>
		/// <param name="h">
		/// The height.
		/// </param>
		/// <param name="start">
		/// The start angle.
		/// </param>
		/// <param name="sweep">
		/// The sweep angle.
		/// </param>
		/// <seealso cref="System.Drawing.Graphics.DrawArc"/>
		///
		void DrawArc(Pen p, float x, float y, float w, float h, float start, float sweep);

		/// <summary>
		/// Draws a polygon.
		/// </summary>
		/// <param name="p">
		/// The pen.
		/// </param>
		/// <param name="points">
		/// The points.
		/// </param>
		/// <seealso cref="System.Drawing.Graphics.DrawPolygon"/>
		///
		void DrawPolygon(Pen p, PointF[] points);
		
		/// <summary>
		/// Fills a polygon.
		/// </summary>
		/// <param name="b">
		/// The brush.
		/// </param>
		/// <param name="points">
		/// The points.
		/// </param>
		/// <seealso cref="System.Drawing.Graphics.FillPolygon(System.Drawing.Brush, System.Drawing.PointF[])"/>
		///
		void FillPolygon(Brush b, PointF[] points);

		/// <summary>
		/// Fills a polygon.
		/// </summary>
		/// <param name="b">
		/// The brush.
		/// </param>
		/// <param name="points">
		/// The points.
		/// </param>
		/// <param name="mode">
		/// The fill mode.
		/// </param>
		/// <seealso cref="System.Drawing.Graphics.FillPolygon(System.Drawing.Brush, System.Drawing.PointF[], System.Drawing.Drawing2D.FillMode)"/>
		///
		void FillPolygon(Brush b, PointF[] points, FillMode mode);
	}
}
