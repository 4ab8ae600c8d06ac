#region Using directives

using System;
using System.Collections;

using Drareno.Printing.Model;
using Drareno.Util;


#endregion

namespace Drareno.Printing.Model
{
	/// <summary>
	/// This supports the XML read functionality of the PrintService.
	/// Supports multiple print-frames contained within a file.
	/// </summary>
	internal class XmlLoaderStrategy : LoaderStrategy
	{
		private ArrayList _reports;
		private PrintService _serv;
		
		public XmlLoaderStrategy(PrintService serv, Drareno.Drawing.XmlFormatOptions opt, Drareno.Drawing.DrawContext dc)
		: base(opt, dc)
		{
			_serv = serv;
			_reports = new ArrayList();
		}
		
		public ICollection Reports
		{
			get { return _reports; }
		}
		
		/// <summary>
		/// Every object handed in is kept as one more report, in arrival order; the format options
		/// and dirty flag are not used here, so several print frames from one file all end up in
		/// Reports.
		/// </summary>
		public override void Add(object p, Drareno.Drawing.XmlFormatOptions opt, bool dirty)
		{
			_reports.Add(p);
		}

		/// <summary>
		/// Always reports page number 0.
		/// </summary>
		public override Int32 CreatePageNumber()
		{
			return 0;
		}
	}
}
