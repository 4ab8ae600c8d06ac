/*
 * Drawing context for a report that publishes report-wide values under names starting with "*". It
 * stores the report itself as "*Root.Alias" and registers evaluators that compute the page count,
 * selected page and layout unit settings on demand. Each evaluator reads the current report when
 * it is called. With no report, including after Dispose, the evaluators fall back to fixed
 * defaults: metre with milli prefix, no unit shown, no tolerance scaling and unused fract digits.
 */
using Drareno.Drawing;

namespace Drareno.Printing
{
	public class ReportDrawContext : DrawContext
	{
		private IReport _report = null;

		//
		// Constructor
		//
		public ReportDrawContext() : this(null) {}
		public ReportDrawContext(IReport report) : base(true, null)
		{
			_report = report;

			// add property evaluators
			this["*Max"             ] = new Evaluator(GetPageCount );
			// Unlike the other entries, this stores the report object itself rather than an
			// evaluator.
			this["*Root.Alias"      ] = _report;
			this["*Root.Page"       ] = new Evaluator(GetSelectedPage);
			this["*Unit"            ] = new Evaluator(GetUnit);
			this["*Prefix"          ] = new Evaluator(GetPrefix);
			this["*TolScaleMode"    ] = new Evaluator(GetScaleMode);
			this["*ShowUnit"        ] = new Evaluator(GetShowUnit);
			this["*FractDigits"     ] = new Evaluator(GetFractDigits);
		}
		public IReport Report { get { return _report; } }

		//
		// Properties
		//
		[System.ComponentModel.Category("Report")]
		public int Pages { get { return (_report != null ? _report.Pages.Count : 0); } }

		//
		// Methods
		//
		public override void Dispose()
		{
			// Clearing the report makes every evaluator return its default from then on.
			_report = null;

			base.Dispose ();
		}

		//
		// Property Evaluators
		//
		private object GetPageCount() { return Pages; }
		private object GetSelectedPage() { return (_report != null ? _report.SelectedPage : null); }
		/// <summary>
		/// A metric layout maps to metre with the milli prefix (see GetPrefix), and a non-metric
		/// layout to inch with no prefix.
		/// </summary>
		private object GetUnit() { return (_report != null ? (_report.LayoutAttributes.Metric ? Unit.Metre : Unit.Inch) : Unit.Metre); }
		private object GetPrefix() { return (_report != null ? (_report.LayoutAttributes.Metric ? UnitPrefix.Milli : UnitPrefix.None) : UnitPrefix.Milli); }
		private object GetShowUnit() { return (_report != null ? _report.LayoutAttributes.ShowUnit : (object) false); }
		private object GetScaleMode() { return (_report != null ? _report.LayoutAttributes.TolScaleMode : TolScaleMode.None); }
		private object GetFractDigits() { return (_report != null ? _report.LayoutAttributes.FractDigits : NumberFormat.UnusedFractDigits); }
	}
};
