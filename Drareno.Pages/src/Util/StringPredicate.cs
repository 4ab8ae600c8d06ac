namespace Drareno.Util {
	//	============================================================================

	public delegate bool StringPredicate(string arg);
}
