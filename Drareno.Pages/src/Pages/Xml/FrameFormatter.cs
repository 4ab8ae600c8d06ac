/*
 * Writes a Frame's name, alignment attributes, spacing, padding, clipping, border mode and child
 * shapes on top of the rectangle data from RectFormatter, and reads them back. Optional values are
 * written only when they differ from the defaults tested here. Parse therefore leaves any property
 * whose element or attribute is absent as base.Parse produced it. Child shapes go through the
 * virtual AddShape, which subclasses override to change how parsed shapes are inserted.
 */
using System;
using System.Xml;
using Drareno.Xml;
using Drareno.Drawing;
using Drareno.Shapes.Xml;

namespace Drareno.Pages.Xml
{
	public class FrameFormatter : RectFormatter
	{
		#region Constructors
		public FrameFormatter() : base()
		{
			SetType(typeof(Frame));
		}
		#endregion Constructors
		#region Methods
		public override void Format( XmlDocument doc, XmlElement node, object obj )
		{
			base.Format(doc, node, obj);
			// Takes the element that base.Format appended last; the attributes and children below
			// are added to it.
			XmlElement elt = (XmlElement)node.LastChild;
			Frame frame = (Frame)obj;
			if ( frame.QdsName!=null && frame.QdsName.Length>0 )
			{
				elt.SetAttribute( "QdsName", frame.QdsName );
			}
			if ( frame.Grouped )
			{
				// Grouped is written only when true, so Parse needs only to detect the value true.
				elt.SetAttribute( "Grouped", frame.Grouped.ToString() );
			}
			XmlFormatter.Append( doc, elt, "Name", frame.Name );
			XmlFormatter.Append( doc, elt, "Attributes", frame.Attributes );
			if ( !frame.Spacing.IsEmpty )
			{
				XmlFormatter.Append( doc, elt, "Spacing", frame.Spacing );
			}
			if ( !frame.Padding.IsEmpty )
			{
				XmlFormatter.Append( doc, elt, "Padding", frame.Padding );
			}
			if ( frame.Clip )
			{
				XmlFormatter.Append( doc, elt, "Clip", frame.Clip );
			}
			if ( frame.BorderMode!=BorderMode.Centered )
			{
				XmlFormatter.Append( doc, elt, "BorderMode", frame.BorderMode );
			}
			if ( frame.Shapes.Count>0 )
			{
				XmlFormatter.Append( doc, elt, "Shapes", frame.Shapes );
			}
		}

		public override object Parse( XmlElement elt )
		{
			Frame frame = (Frame)base.Parse( elt );
			string grp = elt.GetAttribute( "Grouped" );
			// ToLower makes the check case-insensitive, so "True" and "TRUE" also set Grouped.
			if ( grp!=null && grp.ToLower()=="true" )
			{
				frame.Grouped = true;
			}
			string nam = elt.GetAttribute( "QdsName" );
			if ( nam!=null && nam.Length>0 )
			{
				frame.QdsName = nam;
			}
			foreach ( XmlElement node in elt.ChildNodes )
			{
				switch ( node.Name )
				{
					case "Name":
						frame.Name = (string)XmlFormatter.Extract( node, typeof(string) );
						break;
					case "Attributes":
					// Alignment is read as another name for Attributes, just as Frames is for
					// Shapes.
					case "Alignment":
						frame.Attributes = (IFullAlignable)XmlFormatter.Extract( node, typeof(IFullAlignable) );
						break;
					case "Spacing":
						// Set copies into the existing Spacing object rather than replacing it,
						// and Padding below is handled the same way.
						frame.Spacing.Set( (Spacing)XmlFormatter.Extract( node, typeof(Spacing) ) );
						break;
					case "Padding":
						frame.Padding.Set( (Padding)XmlFormatter.Extract( node, typeof(Padding) ) );
						break;
					case "Clip":
						frame.Clip = (bool)XmlFormatter.Extract( node, typeof(bool) );
						break;
					case "BorderMode":
						frame.BorderMode = (BorderMode)XmlFormatter.Extract( node, typeof(BorderMode) );
						break;
					case "Shapes":
					case "Frames":
						// Each child of Shapes or Frames must parse to a FrameShapeCollection,
						// whose shapes are then added one by one.
						foreach ( XmlElement subnode in node.ChildNodes )
						{
							FrameShapeCollection subcoll = (FrameShapeCollection)XmlFormatter.Parse( subnode );
							foreach ( IShape shape in subcoll )
							{
								AddShape( frame, shape );
							}
						}
						break;
				}
			}
			return frame;
		}
		protected virtual void AddShape( Drareno.Drawing.IFrame frame, Drareno.Drawing.IShape shape )
		{
			frame.Shapes.Add( shape );
		}
		#endregion Methods
	}
} //end of root namespace
