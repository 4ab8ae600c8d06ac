/*
 * Orders event scopes by number: Idle 0, Table 1, RowOrColumn 2, Item 3.
 */
namespace Drareno.Collections
{
	internal enum EventLevel
	{
		Idle   = 0,
		Table  = 1,
		RowOrColumn = 2,
		Item   = 3,
	}

}
