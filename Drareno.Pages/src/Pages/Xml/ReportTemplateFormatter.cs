/*
 * Formats ReportTemplate pages and adds LayoutAttributes when they are not empty. On parse, the
 * AddShape override turns every child frame into a non-selectable DockedFrame.
 */
using System.Xml;
using Drareno.Drawing;
using Drareno.Xml;

namespace Drareno.Pages.Xml
{
	public class ReportTemplateFormatter : PageBaseFormatter
	{
		#region Constructors
		public ReportTemplateFormatter()
		{
			SetType(typeof(ReportTemplate));
		}
		#endregion Constructors
		#region Methods
		public override void Format( XmlDocument doc, XmlElement node, object obj )
		{
			base.Format( doc, node, obj );
			XmlElement elt = (XmlElement)node.LastChild;
			ReportTemplate page = (ReportTemplate)obj;
			if ( !page.LayoutAttributes.IsEmpty )
			{
				XmlFormatter.Append( doc, elt, "LayoutAttributes", page.LayoutAttributes );
			}
		}
		public override object Parse( XmlElement elt )
		{
			ReportTemplate page = (ReportTemplate)base.Parse( elt );
			XmlElement par = elt["LayoutAttributes"];
			if ( par!=null )
			{
				page.LayoutAttributes = (LayoutAttributes)XmlFormatter.Extract( par, typeof(LayoutAttributes) );
			}
			return page;
		}

		protected override void AddShape( Drareno.Drawing.IFrame frame, Drareno.Drawing.IShape shape )
		{
			IFrame shFrame = shape as IFrame;
			if ( shFrame!=null )
			{
				DockedFrame dk = shape as DockedFrame;
				if ( dk==null )
				{
					dk = new DockedFrame( shFrame.Name );
					// The loop ends only once shFrame.Shapes is empty, so it depends on each Add
					// moving the first shape out of shFrame. Only the name and the child shapes
					// carry over to the new frame.
					while ( shFrame.Shapes.Count>0 )
					{
						IShape shp = shFrame.Shapes[0] as IShape;
						dk.Shapes.Add( shp );
					}
					shape = dk;
				}
				// Converted and already docked frames alike become non-selectable, while non-frame
				// shapes pass through unchanged.
				dk.Selectable = false;
			}
			base.AddShape( frame, shape );
		}
		#endregion Methods
	}
} //end of root namespace
