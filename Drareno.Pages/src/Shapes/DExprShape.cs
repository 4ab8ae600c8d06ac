/*
 * A text shape whose content is an expression string kept in its attribute object. InitAttrib
 * creates an ExprAttrib as that object, and the private ExprAttrib property casts it back so that
 * Expression can read and write it. The editor and category attributes place Expression under
 * Content with a text editor in a property grid.
 */
using Drareno.Alias;
using Drareno.Drawing;

namespace Drareno.Shapes
{
    public class DExprShape : DNumberShapeBase, IExprShape
    {
        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public DExprShape()
        {}
        public DExprShape(float x, float y, float phi) :
            base(x, y, phi)
        {}
        public DExprShape(float x, float y, float w, float h) :
            base(x, y, w, h)
        {}
        public DExprShape(float x, float y,
            float w, float h, float phi) :
            base(x, y, w, h, phi)
        {}
        public DExprShape(RectF r) :
            base(r)
        {}
        public DExprShape(DExprShape t) :
            base(t)
        {}

        private Drawing.ExprAttrib ExprAttrib
        {
            // The as cast yields null if TextAttrib is of another type, and Expression would then
            // throw a NullReferenceException.
            get { return TextAttrib as Drawing.ExprAttrib; }
        }
        #region IExprShape メンバ

        [System.ComponentModel.Editor(typeof(Drareno.Drawing.Design.TextEditor),typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.Category("Content")]
        public string Expression
        {
            get { return ExprAttrib.Expression; }
            set { ExprAttrib.Expression = value; }
        }

        #endregion

        #region ICopyable メンバ

        public override IShape Copy()
        {
            return new DExprShape(this);
        }

        #endregion

        protected override Drawing.TextAttrib InitAttrib()
        {
            // This supplies the attribute that the ExprAttrib property relies on.
            return new Drawing.ExprAttrib();
        }
    }
}
