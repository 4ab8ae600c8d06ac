/*
 * Collects the pages handed over while loading from XML into a list exposed as Pages, ignoring the
 * options and dirty flag passed to Add. New page numbers come from the XmlHandler.
 */
using System.Collections;
using DrawCon = Drareno.Drawing;
using Util = Drareno.Util;

namespace Drareno.Plotting.Model {
    /// <summary>
    /// Strategy für das Laden aus Xml-Dateien.
    /// </summary>
	internal class XmlLoaderStrategy : Util.LoaderStrategy {
		private ArrayList _pages;
		private XmlHandler _serv;

		public XmlLoaderStrategy (XmlHandler serv, DrawCon.XmlFormatOptions opt, DrawCon.DrawContext dc) : base (opt, dc) {
			_serv = serv;
			_pages = new ArrayList ();
		}

		public ICollection Pages { get { return _pages; } }

		public override void Add (object p, DrawCon.XmlFormatOptions opt, bool dirty) {
			_pages.Add (p);		
		}

		public override int CreatePageNumber () { return _serv.GeneratePageNumber (); }
	}
	}
