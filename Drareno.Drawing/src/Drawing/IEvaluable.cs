namespace Drareno.Drawing {
	///	<summary>
	///	An object that yields a numeric value for a context.
	///	</summary>
	///
	public interface IEvaluable {

		/// <summary>
		/// Gets the value.
		/// </summary>
		/// <param name="context">
		/// The context.
		/// </param>
		/// <returns>
		/// The value for the context.
		/// </returns>
		///
		double GetValue(object context);
	}
}
