/*
 * Describes one list view of the log: a display name, an LStatus defaulting to Online, and an
 * optional filter list.
 */
using System.Collections;
using Drareno.Controls;
using Drareno.Xml;

namespace Drareno.Logging
{
	/// <summary>
	/// Summary description for ListViewData.
	/// </summary>
	internal class ListViewData : ViewData
	{
		public string Name = "";
    public LStatus Status = LStatus.Online;

    public ArrayList Filters = null;

    public ListViewData() : base()
    {
    }



    public ListViewData (string name, LStatus status, ArrayList filters) : base()
    {
      Name = name;
      Status = status;
      // Stores the caller's list reference as given, and a null argument leaves Filters null.
      Filters = filters;
    }
	}
}
