namespace Drareno.Drawing {
	/// <summary>
	/// Marker of the data a container saves to and restores from XML through the generic
	/// formatter.
	/// </summary>
	public interface IContainerData {
	}

	/// <summary>
	/// Base of the nested Data classes of the containers (ExportToXml/ImportFromXml).
	/// </summary>
	public class ContainerData : IContainerData {
	}
}
