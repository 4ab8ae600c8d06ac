namespace Drareno.Pages
{
	/// <summary>
	/// Represents a single page.
	/// </summary>
	public class Page : PageBase
	{
		#region Construction

		/// <summary>
		/// Default constructor... calls the base with default values.
		/// </summary>
		public Page(){}

		/// <summary>
		/// Constructs a new page with the page number and default paper.
		/// </summary>
		/// <param name="pnr">The page number.</param>
		public Page(int pnr) : base(pnr){}

		/// <summary>
		/// Constructs a new page with the page number and given paper.
		/// </summary>
		/// <param name="pnr">The page number.</param>
		/// <param name="paper">The paper to use.</param>
		public Page(int pnr, Drawing.PaperInfo paper) : base(pnr, paper){}
		#endregion
	}
}
