/*
 * Base class for text shapes that show numbers. It exposes unit, unit prefix, number style and
 * fractional digit count as properties grouped under Number. Each property reads and writes the
 * shape's TextAttrib cast to NumberAttribBase, so a subclass must supply an attribute derived from
 * that type.
 */
using Drareno.Drawing;

namespace Drareno.Shapes
{
    public abstract class DNumberShapeBase : DTextShapeBase
    {
        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public DNumberShapeBase()
        {}
        public DNumberShapeBase(float x, float y, float phi) :
            base(x, y, phi)
        {}
        public DNumberShapeBase(float x, float y, float w, float h) :
            base(x, y, w, h)
        {}
        public DNumberShapeBase(float x, float y,
            float w, float h, float phi) :
            base(x, y, w, h, phi)
        {}
        public DNumberShapeBase(RectF r) :
            base(r)
        {}
        public DNumberShapeBase(DNumberShapeBase t) :
            base(t)
        {}

        private NumberAttribBase BaseAttrib
        {
            // If TextAttrib is not a NumberAttribBase this returns null, and every property below
            // then throws a NullReferenceException.
            get { return TextAttrib as NumberAttribBase; }
        }
        [System.ComponentModel.Category("Number")]
        public Unit Unit
        {
            get { return BaseAttrib.Unit; }
            set { BaseAttrib.Unit = value; }
        }
        [System.ComponentModel.Category("Number")]
        public UnitPrefix Prefix
        {
            get { return BaseAttrib.Prefix; }
            set { BaseAttrib.Prefix = value; }
        }
        [System.ComponentModel.Category("Number")]
        public NumberStyle NumberStyle
        {
            get { return BaseAttrib.NumberStyle; }
            set { BaseAttrib.NumberStyle = value; }
        }
        [System.ComponentModel.Category("Number")]
        public int FractDigits
        {
            // No range check is done here; the value is passed straight to the attribute.
            get { return BaseAttrib.FractDigits; }
            set { BaseAttrib.FractDigits = value; }
        }
    }
}
