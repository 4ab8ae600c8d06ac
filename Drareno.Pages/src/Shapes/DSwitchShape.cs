using System.ComponentModel;
using System.Drawing.Design;
using Drareno.Collections;
using Drareno.Drawing;
using Drareno.Drawing.Design;
using Drareno.Xml;

namespace Drareno.Shapes
{
    /// <summary>
    /// Formelshape
    /// </summary>
    public class DSwitchShape : DTextShapeBase, ISwitchShape
    {
        /// <summary>
        /// ctor.
        /// </summary>
        public DSwitchShape()
        {
        }

        /// <summary>
        /// ctor.
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="phi"></param>
        public DSwitchShape(float x, float y, float phi) : base(x, y, phi)
        {
        }

        /// <summary>
        /// ctor.
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="w"></param>
        /// <param name="h"></param>
        public DSwitchShape(float x, float y, float w, float h) : base(x, y, w, h)
        {
        }

        /// <summary>
        /// cotr.
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="w"></param>
        /// <param name="h"></param>
        /// <param name="phi"></param>
        public DSwitchShape(float x, float y,float w, float h, float phi) : base(x, y, w, h, phi)
        {
        }

        /// <summary>
        /// ctor.
        /// </summary>
        /// <param name="r"></param>
        public DSwitchShape(RectF r) : base(r)
        {
        }

        /// <summary>
        /// ctor.
        /// </summary>
        /// <param name="t"></param>
        public DSwitchShape(DSwitchShape t) : base(t)
        {
        }
        
        /// <summary>
        /// Converting the TextAttrib to a SwitchAttrib
        /// </summary>
        private SwitchAttrib SwitchAttrib
        {
            // Null when the attribute is not a SwitchAttrib; Expression and Key would then throw.
            get { return TextAttrib as SwitchAttrib; }
        }
        
        /// <summary>
        /// Für ISwitch. Als Zeilenumbruch muß in der formel "\r\n" verwendet werden
        /// </summary>
        [Editor(typeof(TextEditor), typeof(UITypeEditor))]
        [Category("Content")]
        public string Expression
        {
            // Line breaks in the expression must be written as "\r\n".
            get { return SwitchAttrib.Expression; }
            set { SwitchAttrib.Expression=value; }
        }

        /// <summary>
        /// Für ISwitch
        /// </summary>
        [Editor(typeof(TextEditor), typeof(UITypeEditor))]
        [Category("Content")]
        public string Key
        {
            get { return SwitchAttrib.Key;  }
            set { SwitchAttrib.Key=value; }
        }
    
        #region Implementation of abstract Methods
        public override IShape Copy() 
        {
            return new DSwitchShape(this);
        }
        
        /// <summary>
        /// Makes sure every instance carries a SwitchAttrib, which the properties below rely on.
        /// </summary>
        protected override TextAttrib InitAttrib()
        {
            return new SwitchAttrib();
        }
        #endregion
    }
}
