namespace Drareno.Collections {
	///	<summary>
	///	An event delegate for collection change events.
	///	</summary>
	///
	public delegate void CollectionEvent(object source, CollectionEventArgs args);

	///	<summary>
	///	Opcodes for Collection events.
	///	</summary>
	///
	public enum CollectionOpCode {

		/// <summary>
		/// Values are explicit, so the numbers stay fixed if members are reordered.
		/// </summary>
		ItemAdded   = 0 , 
		ItemRemoved = 1 , 
		ItemChanged = 2 , 
		Cleared     = 3
	}
}
