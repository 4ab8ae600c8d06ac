namespace Drareno.Drawing {
	///	<summary>
	///	An object whose state can be taken over from another object.
	///	</summary>
	///
	public interface IAssignable {

		/// <summary>
		/// Takes over the values of the given object.
		/// </summary>
		/// <param name="orig">
		/// The original object.
		/// </param>
		///
		void Set(object orig);
	}
}
