/*
 * Handles plot commands that define markers, point attributes and bad-point attributes, and writes
 * them into the global MarkerContainer and PlotAttribContainer singletons. Definitions made here
 * are therefore shared by everything that reads those containers.
 */
using System;

using Drareno.Drawing;
using Drareno.Util;


namespace Drareno.Plotting.Model
{
	// --- fundamental plot commands that work on containers ------

	public abstract class ContainerHandler : ContextAttributeHandler
	{
		public
		void DfnMarker(
			int id, string pen, MarkerId mrk, float size, float phi, bool fill
		) {
			if (Logging) {
				LogDebug(
					"DfnMarker",
					id+" := (pen="+pen+", mrk="+mrk+", size="+Format(size)+", phi="+
						Format(phi)+", fill="+fill+")"
				);
			}

			// Splits the pen at the first colon into an outline pen and a fill pen. For example
			// "A:B:C" gives pen "A" and fill pen "B:C", and "A" gives pen "A" with a null fill
			// pen. A null pen throws here.
			int n = pen.IndexOf(':');
			string fillPen = null;
			if (n >= 0) {
				fillPen = pen.Substring(n+1);
				pen = pen.Substring(0, n);
			}

			MarkerContainer.Instance.Set(
				id, mrk, size, phi, GetPen(pen), GetBrush(fillPen), fill
			);
		}

		public void DfnPointAtt(int id, string pen, int mrk, bool peak)
		{
			if (Logging) {
				LogDebug(
					"DfnPointAtt",
					id+" := (pen="+pen+", mrk="+mrk+", peak="+peak+")"
				);
			}

			PlotAttribContainer.Instance.SetPointAttrib(id, pen, mrk, peak);
		}

		public void DfnBadPointAtt(int id, int pid)
		{
			if (Logging) {
				LogDebug("DfnBadPointAtt", id+" := (pid="+pid+")");
			}
			
			PlotAttribContainer.Instance.SetBadPointAttrib(id, pid);
		}
	} // class ContainerHandler
} // namespace Drareno.Plotting.Model
