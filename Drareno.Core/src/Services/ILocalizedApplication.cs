using System.Xml;

namespace Drareno.Services
{
	/// <summary>
	/// An application whose texts come from a translatable text resource.
	/// </summary>
	public interface ILocalizedApplication : IApplication, IBrowsableService
	{
		string TextResourceFileName { get; }
		string[] SupportedLanguages { get; }
		bool Disposed { get; }
		void Dispose();
		void StoreTextResource(XmlDocument res);
		void RestoreTextResource();
		XmlDocument CreateTextResource();
		void MergeTextResources(XmlDocument res, XmlDocument ins);
		void ImportTextResource(XmlDocument res);
		XmlDocument ExportTextResource();
	}
}
