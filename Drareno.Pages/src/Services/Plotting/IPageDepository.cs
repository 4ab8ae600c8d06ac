/*
 * Declares a store of numbered pages. Page numbers come from GeneratePageNumber and MaxPageNumber
 * and are checked with IsValid. Pages are added from a page object, from format and size, from a
 * buffer or as HPGL, placed into containers, synced, selected and removed.
 */
namespace Drareno.Services.Plotting
{
    public interface IPageDepository
    {
        int  GeneratePageNumber();
        int  MaxPageNumber { get; }
        bool IsValid(int pageNr);
        void AddPage(int pageNr, Drareno.Drawing.IPage page);
        void AddPage(int pageNr, string format, string layout, float width, float height);
        /// <summary>
        /// The buffer overloads carry a zipped flag for compressed data.
        /// </summary>
        void AddPage(int pageNr, byte[] buffer, bool zipped);
        void AddHpglPage(int pageNr);
        void InsertHpglCmds(int pageNr, byte[] buffer, bool append, bool zipped);
        void AddContainer(int pageNr, string format, string layout, float width, float height);
        /// <summary>
        /// Both insert overloads address a container by contNr and take a position; the source is
        /// either a page number or a file name.
        /// </summary>
        void InsertPage(int contNr, int pageNr, int position);
        void InsertPage(int contNr, string fileName, int position);
        void SetContainerProps(int contNr, int pageCount,
            bool rotateLeft);
        void DelPage(int pageNr);
        void DelAllPages();
        void RemovePage(Drareno.Drawing.IPage page);
        void Sync(int pageNr);
        void SelectPage(int pageNr, int tag);
        void SetPageFormat(int pageNr, string format, string orient, float width, float height);
        void SetPageMargins(int pageNr, float left, float right, float top, float bottom);
    }
}
