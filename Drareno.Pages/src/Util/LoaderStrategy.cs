/*
 * Base for loader strategies that keeps the format options and draw context given at construction
 * and exposes them read-only; subclasses override Add, CreatePageNumber and Terminate, whose
 * defaults do nothing or return zero.
 */
using Drareno.Drawing;

namespace Drareno.Util
{
    public abstract class LoaderStrategy
    {
        private XmlFormatOptions _options;
        private DrawContext      _drawContext;
        public LoaderStrategy(XmlFormatOptions opt, DrawContext dc)
        {
            _options = opt;
            _drawContext = dc;
            
        }

        /// <summary>
        /// Gets the DrawContext for the whole drawing context
        /// </summary>
        public DrawContext DrawContext
        {
            get
            {
                return _drawContext;
            }
        }

        /// <summary>
        /// Gets the XmlFormatOptions
        /// </summary>
        public XmlFormatOptions Options
        {
            get
            {
                return _options;
            }
        }

        public virtual void Add(object p, XmlFormatOptions opt, bool dirty)
		{
		}

		/// <summary>
		/// Returns 0 on every call unless a subclass overrides it.
		/// </summary>
		public virtual int CreatePageNumber()
		{ 
			return 0;
		}

		/// <summary>
		/// Does nothing by default.
		/// </summary>
		public virtual void Terminate()
		{
		}
    }
}
