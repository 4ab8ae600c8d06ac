using System;
using System.Windows.Forms;

using Drareno.Serial;
using Drareno.Plotting;

namespace Drareno.Controls.Design
{
	/// <summary>
	/// This class represents a tab page to edit the scaling properties of a PlotAxis instance.
	/// </summary>
	internal class UnitBarTabPage : AxisTabPageBase
	{
		//
		//	attributes
		//
		private PlotAxis _axis;
		private UnitsGroup unitsGroup;
		private BarGroup barGroup;

		//
		//	construction
		//
		/// <summary>
		/// Creates a new UnitBarTabPage object.
		/// </summary>
		public UnitBarTabPage()
		{
			this.unitsGroup = new UnitsGroup();
			this.barGroup = new BarGroup();
			// Layout stays suspended while the groups are wired and added, and ResumeLayout(false)
			// skips an immediate layout pass.
			this.unitsGroup.SuspendLayout();
			this.barGroup.SuspendLayout();
			this.unitsGroup.ContentValidChanged += new System.EventHandler(this.OnContentValidChanged);
			this.barGroup.ContentValidChanged += new System.EventHandler(this.OnContentValidChanged);
			// The bar group is added before the units group, and this order sets docking and
			// z-order among the two.
			this.Controls.Add(this.barGroup);
			this.Controls.Add(this.unitsGroup);
			this.AutoScroll = true;
			this.Name = "unitBarTab";
			this.Title = "#3";
			this.unitsGroup.ResumeLayout(false);
			this.barGroup.ResumeLayout(false);
		}

		//
		//	properties
		//
		/// <summary>
		/// Sets the PlotAxis of which the scaling properties should be obtained.
		/// </summary>
		public override PlotAxis PlotAxis
		{
			set
			{
				// Setting null clears the axis but leaves the groups showing the previous axis's
				// values.
				_axis = value;
				if(_axis != null)
				{
					this.unitsGroup.Unit = _axis.Unit;
					this.barGroup.Bar = _axis.Bar;
				}
			}
		}

		/// <summary>
		/// Gets a value indicating whether the page content is valid
		/// to be written to the underlying plot axis.
		/// </summary>
		public override bool ContentValid
		{
			// The page is valid only when both groups are valid; either group changing validity
			// raises OnContentValidChanged.
			get {return this.unitsGroup.ContentValid && this.barGroup.ContentValid;}
		}

		//
		//	methods
		//
		protected override void Dispose(bool disposing)
		{
			// A new delegate to the same method and target unhooks the one added in the
			// constructor.
			this.unitsGroup.ContentValidChanged -= new System.EventHandler(this.OnContentValidChanged);
			this.barGroup.ContentValidChanged -= new System.EventHandler(this.OnContentValidChanged);

			base.Dispose(disposing);
		}

		/// <summary>
		/// Applies the edited contents of the page to the underlying plot axis object.
		/// </summary>
		public override void Apply()
		{
			// Nothing is written unless both groups are valid and an axis is set, so the unit and
			// bar are never applied partly.
			if(this.ContentValid && _axis!=null)
			{
				_axis.Unit = this.unitsGroup.Unit;
				_axis.Bar = this.barGroup.Bar;
			}
		}
	}
}
