/*
 * Represents a page break entry in report data. It carries no content of its own, stays out of the
 * table of contents, has no name alias and reports an empty alias collection.
 */
using System.Collections;
using Drareno.Drawing;
using Drareno.Alias;

namespace Drareno.Printing.Data {
    /// <summary>
    /// report designer page break
    /// </summary>
    public class RPageBreak : REntry {
        #region Constructor
        public RPageBreak() {
        }

        /// <summary>
        /// Copy uses this constructor, so a copied break holds only what the base copy constructor
        /// carries over.
        /// </summary>
        public RPageBreak(RPageBreak orig) : base(orig) {
        }
        #endregion

        #region Properties
        public override bool IncludeInToc {
            get { return false; }
        }

        protected override AliasDummy NameAlias {
            get { return null; }
        }
        #endregion

        #region Methods
        public override RData Copy() { return new RPageBreak(this); }

        /// <summary>
        /// a page break has no underlying data declarations
        /// </summary>
        public override ICollection GetAliases() {
            return EMPTY;
        }

        public override string ToString() { return "[PageBreak]"; }
        #endregion

        #region Class data
        /// <summary>
        /// Shared zero-length array returned by GetAliases, so every call hands back the same
        /// instance.
        /// </summary>
        static object[] EMPTY = new object[0];
        #endregion
    }
}
