/*
 * Holds a selection detail and an element index. A new instance starts as Outside with index -1,
 * which ToString omits as no index.
 */
using System;

namespace Drareno.Drawing
{
	public class SelectionArgument
	{
		//
		//	attributes
		//
		public SelectionDetail Detail;
		public int Index;

		//
		//	construction
		//
		public SelectionArgument()
		{
			this.Detail = SelectionDetail.Outside;
			this.Index = -1;
		}

		//
		//	misc
		//
		public override string ToString()
		{
			string txt = "[SelectionArgument] "+this.Detail;
			if(this.Index >= 0)
			{
				txt += "; Index = "+this.Index;
			}
			return txt;
		}
	}
}
