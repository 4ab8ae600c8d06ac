using System;
using System.ComponentModel;
using Drareno.Collections;
using Drareno.Drawing;
using Drareno.Services;
using Drareno.Xml;

namespace Drareno.Shapes
{
    using System.Drawing.Design;

    /// <summary>
    /// Seiten infos
    /// </summary>
	public class DPageInfoShape : DTextShapeBase, IPageInfoShape
	{
        /// <summary>
        /// ctor.
        /// </summary>
		public DPageInfoShape()
		{
		}

        /// <summary>
        /// ctor.
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="phi"></param>
        /// <param name="text"></param>
        /// <param name="field"></param>
        public DPageInfoShape(float x, float y, float phi, String text, PageInfoField field) : base(x, y, phi)
		{
            // Set after the base constructor, so the PageInfoAttrib from InitAttrib is already in
            // place.
            Text = text;
            Field = field;
		}

        /// <summary>
        /// ctor.
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="w"></param>
        /// <param name="h"></param>
        /// <param name="text"></param>
        /// <param name="field"></param>
        public DPageInfoShape(float x, float y, float w, float h, String text, PageInfoField field) : base(x, y, w, h)
		{
            Text = text;
            Field = field;
		}

        /// <summary>
        /// ctor.
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="w"></param>
        /// <param name="h"></param>
        /// <param name="phi"></param>
        /// <param name="text"></param>
        /// <param name="field"></param>
		public DPageInfoShape(float x, float y,float w, float h, float phi, String text, PageInfoField field) : base(x, y, w, h, phi)
		{
            Text = text;
            Field = field;
		}

        /// <summary>
        /// ctor.
        /// </summary>
        /// <param name="r"></param>
        /// <param name="text"></param>
        /// <param name="field"></param>
		public DPageInfoShape(RectF r, String text, PageInfoField field)
            : base(r)
		{
            Text = text;
            Field = field;
		}

        /// <summary>
        /// ctor.
        /// </summary>
        /// <param name="t"></param>
		public DPageInfoShape(DPageInfoShape t)
            : base(t)
        {
            // Only Field is copied here; the rest, including the text, is left to the base copy.
            Field = t.Field;
        }

        #region IShape Members

        public override IShape Copy()
        {
            return new DPageInfoShape(this);
        }

        #endregion
        #region Member variables
        /// <summary>
        /// Converting the TextAttrib to a PageInfoAttrib
        /// </summary>
        private PageInfoAttrib PageInfoAttrib
        {
            // Null if the attribute is of another type, making Field throw.
            get{ return TextAttrib as PageInfoAttrib; }
        }

        /// <summary>
        /// Für IPageInfo
        /// </summary>
        [Category("Content")]
        public PageInfoField Field
        {
            // Stored in the attribute, so it follows it through copies and serialisation.
            get{ return PageInfoAttrib.Field;  }
            set { PageInfoAttrib.Field=value; }
        }
        #endregion
        #region Implementation of abstract Methods
        protected override TextAttrib InitAttrib()
        {
            // Gives every instance the PageInfoAttrib that Field depends on.
            return new PageInfoAttrib();
        }
        #endregion
	}
}
