using System;
using System.Windows.Forms;

using Drareno.Plotting;

namespace Drareno.Controls.Design
{
	/// <summary>
	/// Summary description for PlotEditorBase.
	/// </summary>
	internal abstract class PlotEditorBase : Control
	{
		/// <summary>
		/// Create an PlotEditor of an appropriate type
		/// </summary>
		/// <param name="coll"></param>
		/// <returns></returns>
		public static PlotEditorBase CreateEditor(PlotCollection coll)
		{
			// The editor follows the collection's element type, so an empty collection still gets
			// the right editor.
			return CreateEditor(coll.ElementType);
		}

		/// <summary>
		/// Create a PlotEditor of an appropriate type
		/// </summary>
		/// <param name="plot"></param>
		/// <returns></returns>
		public static PlotEditorBase CreateEditor(Plot plot)
		{
			// Only the exact runtime type matches; a subclass of LinearPlot or PolarPlot gets no
			// editor.
			return CreateEditor(plot.GetType());
		}

		/// <summary>
		/// Create a new Plot of the appopriate type
		/// </summary>
		/// <param name="coll"></param>
		/// <returns></returns>
		public static Plot CreatePlot(PlotCollection coll)
		{
			Type elementType = coll.ElementType;

			try
			{
				// Only types with a public parameterless constructor can be created; any other
				// type returns null without logging.
				System.Reflection.ConstructorInfo info = elementType.GetConstructor(Type.EmptyTypes);
				if (info != null)
				{
					// If the constructed object is not a Plot, the cast yields null and that null
					// is returned.
					return info.Invoke(Type.EmptyTypes) as Plot;
				}
			}
			catch(Exception x)
			{
				// Construction failures are logged and swallowed, so callers must handle a null
				// result.
				Services.Logger.LogError(
					null, "PlotEditorBase.CreatePlot",
					"Unable to create Plot of type '" + elementType + "'", x);
			}

			return null;
		}


		/// <summary>
		/// service function to identify the appropriate PlotEditor to the type
		/// </summary>
		/// <param name="type"></param>
		/// <returns></returns>
		private static PlotEditorBase CreateEditor(Type type)
		{
			try
			{
				// Type comparison is exact; unknown types fall through and return null.
				if (type == typeof(LinearPlot))
				{
					return new LinearPlotEditor();
				}
				if (type == typeof(PolarPlot))
				{
					return new PolarPlotEditor();
				}
			}
			catch(Exception x)
			{
				Services.Logger.LogError(null, "PlotEditorBase.CreateEditor",
					"Unable to create PlotEditor for type '" + type + "'", x);
			}
			return null;
		}

		/// <summary>
		/// assign the new Plot to the UI
		/// </summary>
		public abstract Drareno.Plotting.Plot Plot { set; }

		/// <summary>
		/// Transfer states
		/// </summary>
		public abstract void Apply();

		/// <summary>
		/// retrieve content's validity states
		/// </summary>
		public abstract bool ContentValid { get; }

		/// <summary>
		/// Retrieve the event handler associated with content validness
		/// </summary>
		public event EventHandler ContentValidChanged;

		/// <summary>
		/// Constructor
		/// </summary>
		internal PlotEditorBase()
		{
			this.Dock = DockStyle.Fill;
		}

		/// <summary>
		/// Raises event associated
		/// </summary>
		/// <param name="source"></param>
		/// <param name="args"></param>
		protected void OnContentValidChanged(object source, EventArgs args)
		{
			// Raised with this editor as sender, whichever child group or tab reported the change.
			if (this.ContentValidChanged != null)
				this.ContentValidChanged(this, EventArgs.Empty);
		}
	}
}
