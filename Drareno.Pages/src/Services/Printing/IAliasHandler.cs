/*
 * Sets alias entries by handle and key, with variants for text, numbers and images.
 */
namespace Drareno.Services.Printing {
	//	============================================================================

	public interface IAliasHandler {	
		void SetAliasTextEntry(string handle, string key, string text);

		/// <summary>
		/// Takes both a text and a float number, plus a format string.
		/// </summary>
		void SetAliasNumberEntry(string path, string key, string text, float number, string format);

		void SetAliasImageEntry(string handle, string key,  string image, string align, float scale);

		/// <summary>
		/// Byte-buffer variant of SetAliasImageEntry, passing bytes and a zipped flag in place of
		/// an image name.
		/// </summary>
		void SetAliasImage(string handle, string key, string align, float scale, byte[] buffer, bool zipped);
	}
}
