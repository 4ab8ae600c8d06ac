/*
 * Declares the operations on the set of open diagrams: tracking the selected one, adding and
 * removing pages, file commands from create through save and close, copy, store and restore,
 * configuration, scaling, search and alias editing.
 */
using System.Collections;
using System.Windows.Forms;

using Drareno.Drawing;
using Drareno.Resources;
using Drareno.Services;
using Drareno.Serial;
using Drareno.Util;
using Drareno.Controls;
using Drareno.PageDesign.View;
using Drareno.Services.Log;

namespace Drareno.PageDesign.Services
{
    internal interface IDiagramHandler
    {
        bool Entered { get; }
        IDiagram Selected { get; set; }
        ICollection Diagrams { get; }
        /// <summary>
        /// ScaleMode can only be set, while ScaleFactor can be both read and set.
        /// </summary>
        ScaleMode ScaleMode { set; }
        double ScaleFactor { get; set; }

        void Add(IPage page);
        void AddPage(IPageRef pref, XmlFormatOptions opt, bool dirty);
        void Remove(IPage page);
        void Create();
        void Open();
        void Open(string file);
        void Open(string[] files);
        void Save();
        void SaveAll();
        void Close();
        void CloseAll();
        void Copy();
        void Store();
        void Restore();
        void Configure();
        void CustomizeScale();
        void Search();
        void EditAliases();
        void InvalidateDiagram(bool dirty);
    }
}
