using System.Diagnostics.CodeAnalysis;

[assembly: SuppressMessage("Microsoft.Maintainability", "CA1811:AvoidUncalledPrivateCode", Scope="member", Target="RalraNor.Gear.SpiralBevelGear.Plot.CurveOptions.set_Line(RalraNor.Gear.SpiralBevelGear.Plot.CurveOptions/LineOptions)")]
[assembly: SuppressMessage("Microsoft.Maintainability", "CA1811:AvoidUncalledPrivateCode", Scope="member", Target="RalraNor.Gear.SpiralBevelGear.Plot.CurveOptions.set_Points(RalraNor.Gear.SpiralBevelGear.Plot.CurveOptions/PointOptions)")]
[assembly: SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId="Double", Scope="member", Target="RalraNor.Gear.SpiralBevelGear.Plot.Curve.#getYData(RalraNor.Gear.SpiralBevelGear.Plot.PlotCurve,System.Int32)")]
[assembly: SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId="Xml", Scope="member", Target="RalraNor.Gear.SpiralBevelGear.Plot.Curve.#PlotCurve(System.Double[],System.Double[],System.String,System.Drawing.Color)")]
[assembly: SuppressMessage("Microsoft.Maintainability", "CA1811:AvoidUncalledPrivateCode", Scope="member", Target="RalraNor.Gear.SpiralBevelGear.Plot.Line.#getYData(RalraNor.Gear.SpiralBevelGear.Plot.PlotCurve,System.Int32)")]
[assembly: SuppressMessage("Microsoft.Maintainability", "CA1811:AvoidUncalledPrivateCode", Scope="member", Target="RalraNor.Gear.SpiralBevelGear.Plot.Curve.#getYData(RalraNor.Gear.SpiralBevelGear.Plot.PlotCurve,System.Int32)")]
[assembly: SuppressMessage("Microsoft.Design", "CA1003:UseGenericEventHandlerInstances", Scope="type", Target="RalraNor.Gear.SpiralBevelGear.Plot.PlotTransform.DeviationEventHandler")]
[assembly: SuppressMessage("Microsoft.Design", "CA1003:UseGenericEventHandlerInstances", Scope="type", Target="RalraNor.Gear.SpiralBevelGear.Plot.PlotTransform.ODB2EventHandler")]
[assembly: SuppressMessage("Microsoft.Design", "CA1003:UseGenericEventHandlerInstances", Scope="type", Target="RalraNor.Gear.SpiralBevelGear.Plot.PlotGearTransform.GearItemEventHandler")]
[assembly: SuppressMessage("Microsoft.Design", "CA1003:UseGenericEventHandlerInstances", Scope="type", Target="RalraNor.Gear.SpiralBevelGear.Plot.PlotGearTransform.CarrierEventHandler")]
