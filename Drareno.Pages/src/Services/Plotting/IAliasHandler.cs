/*
 * Declares alias entry operations addressed by path: export and import by file, insertion from a
 * byte buffer that may be zipped, and setting text, number, image or marker entries by key.
 */
namespace Drareno.Services.Plotting
{
    public interface IAliasHandler
    {
        void ExportAliasEntries(string path, string fileName);
        void ImportAliasEntries(string path, string fileName);
        void InsertAliasEntries(string path, byte[] buffer, bool zipped);
        /// <summary>
        /// The table variant adds row and col to the buffer insertion.
        /// </summary>
        void InsertTblAliasEntries(string path, int row, int col, byte[] buffer, bool zipped);
        void SetAliasTextEntry(string path, string key, string text);
        void SetAliasNumberEntry(string path, string key, string text, float number, string format);
        void SetAliasImageEntry(string path, string key, string image, string align, float scale);
        void SetAliasMarkerEntry(string path, string key, string marker);
    }
}
