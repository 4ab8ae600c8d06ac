/*
 * Exposes a non-generic resource dictionary plus an UpdateResources call whose effect implementers
 * define.
 */
namespace Drareno.Serial
{
	public interface IResourceContainer
	{
		System.Collections.IDictionary  Resources { get; }
		void UpdateResources();
	}
}
