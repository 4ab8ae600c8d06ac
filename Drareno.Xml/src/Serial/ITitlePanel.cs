/*
 * Exposes two settable strings, Title and Help, on an implementer.
 */
using System;

namespace Drareno.Serial
{
	public interface ITitlePanel
	{
		String Title{ get; set; }
		String Help{ get; set; }
	}
}
