/*
 * Internal group base that adds a ShowAll switch on top of GroupBase's content-validity
 * notification. Subclasses implement both members.
 */
using System.Windows.Forms;
using Drareno;

namespace Drareno.Controls.Design
{
	/* ----------------------------------------------------------------- */
	/// <summary>
	/// PropGroupBase class
	/// </summary>
	/* ----------------------------------------------------------------- */
	internal abstract class PropGroupBase : GroupBase
	{
		protected PropGroupBase() : base() {
		}

		public abstract bool ShowAll { get; set; }
	}
}
