/*
 * Points the inherited search-path item conversion at the shared template container, which is
 * captured once when the converter is constructed.
 */
namespace Drareno.Printing.Design
{
    public class TemplateConverter : Drareno.Drawing.Design.SearchPathItemConverter
    {
        private Services.Printing.ITemplateService _container;

        public TemplateConverter() : base()
        {
            _container = TemplateContainer.Instance;
        }

        /// <summary>
        /// The base converter consults this property, so the template service is used as a
        /// search-path service.
        /// </summary>
        protected override Services.Drawing.ISearchPathService Container
        {
            get { return _container; }
        }

    }
}
