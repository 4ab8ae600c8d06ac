using System.Xml;
using Drareno.Xml.Formatter;
using Drareno.Xml.Formatter.Collections;

namespace Drareno.Collections.Xml
{
/// <summary> Xml Formatter for IgnoreCase StringCollections</summary>

public class StringCollectionFormatter : IListFormatter
{

#region  Constructors

  /// <summary> built in constructor</summary>

  public StringCollectionFormatter() : base()
  {
    // The type is registered so that this formatter handles StringCollection values.
    SetType(typeof(StringCollection));
  }

#endregion   // Constructors

#region  Methods

  /// <summary> called to format an object into a Dom element.</summary>
  ///
  /// <param name="doc"> the Xml Document node to recycle (or null).</param>
  ///
  /// <param name="node"> the Node to append</param>
  ///
  /// <param name="obj"> the StringCollection object</param>

  public override void Format(XmlDocument doc, XmlElement node, object obj) {
    base.Format(doc, node, obj);
    StringCollection sc = (StringCollection) obj;
    if (sc.IgnoreCase) {
	  // This relies on the base Format having just appended the collection element as the node's
	  // last child.
	  XmlElement elt = (XmlElement) node.LastChild;
	  // The attribute is written only when the flag is true, so a missing attribute means case is
	  // significant.
	  elt.SetAttribute("IgnoreCase", sc.IgnoreCase.ToString());
    }
  }

  /// <summary> parse a DOM element and return a corresponding object</summary>
  ///
  /// <param name="elt"> the Xml Element</param>
  ///
  /// <returns> the object.</returns>

  public override object Parse(XmlElement elt) {
    StringCollection obj = (StringCollection) base.Parse(elt);
    string s = elt.GetAttribute("IgnoreCase");
	// Any non-empty attribute value turns the flag on, including "False".
	if (s.Length > 0)
      obj.IgnoreCase = true;
    return obj;
  }

#endregion   // Methods

} // StringCollectionFormatter

}   // Drareno.Collections.Xml
