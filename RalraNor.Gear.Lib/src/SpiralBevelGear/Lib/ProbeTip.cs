/*
 * Serializable probe tip: a Vector direction (I, J, K) plus a name and a diameter, which stay null
 * and zero when the parameterless constructor is used.
 */
using System;

namespace RalraNor.Gear.SpiralBevelGear.Lib
{
	[Serializable()]
	public class ProbeTip:Vector
	{
		private string name;
		private double diam;

		//Properties
		public string Name
		{
			get{return name;}
			set{name=value;}
		}

		public double Diameter
		{
			get{return diam;}
			set{diam=value;}
		}

		public ProbeTip() : base()
		{
		}
		public ProbeTip(string name, double i, double j, double k, double diam) : base(i,j,k)
		{
			this.name=name;
			this.diam=diam;
		}
	}
}
