/*
 * Extends the menu item XML formatter with a DockStatus value. Format lets the base class write
 * the item, then appends DockStatus to the node's last child. Parse builds the item through the
 * base class, then restores DockStatus from the element's child of that name.
 */
using System.Xml;
using Drareno.Xml;
using Drareno.Controls.Xml;



namespace Drareno.Controls.Xml
 {
  /// <summary>
  /// Formatter for DockStatusMenuItem
  /// </summary>
  public class DockStatusMenuItemFormatter: Drareno.Xml.Formatter.Controls.MenuItemFormatter
   {
    public DockStatusMenuItemFormatter() 
     { SetType(typeof(DockStatusMenuItem)); }

    public override void    Format(XmlDocument doc, XmlElement node, object obj) 
     { base.Format(doc, node, obj);
       XmlElement res = (XmlElement)node.LastChild;
       DockStatusMenuItem mi = (DockStatusMenuItem)obj; 
       XmlFormatter.Append(doc,res,"DockStatus",mi.DockStatus);
     }
    public override object Parse(XmlElement elt) 
     { DockStatusMenuItem mi = (DockStatusMenuItem)base.Parse(elt);
       XmlElement res = elt["DockStatus"];
       mi.DockStatus = (DockStatus)XmlFormatter.Extract(res,typeof(DockStatus));
       return mi;
     }
   }
 }
