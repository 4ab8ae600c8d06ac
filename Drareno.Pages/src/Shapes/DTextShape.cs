/*
 * A text shape whose constructors hand position, size and angle to DTextShapeBase and then set
 * Text. Copy is built on the copying constructor, and InitAttrib supplies a plain TextAttrib.
 */
using System;
using Drareno.Drawing;

namespace Drareno.Shapes {
	public class DTextShape : DTextShapeBase, ITextShape {

        public DTextShape() {
        }
        public DTextShape(float x, float y, float phi, String text) : base (x, y, phi) {
			Text       = text;
        }

        public DTextShape(float x, float y, float w, float h, String text) : base (x, y, w, h) {
			Text       = text;
		}

        public DTextShape(float x, float y, float w, float h, float phi, String text)
            : base(x, y, w, h, phi) {
			Text       = text;
		}

        public DTextShape(RectF r, String text) : base (r) {
			Text       = text;
		}

        /// <summary>
        /// Text is not set here; everything carried over comes from the base constructor.
        /// </summary>
        public DTextShape(DTextShape t) : base ((DTextShapeBase)t) {
        }
        /// <summary>
        /// Takes attribute values through TextAttrib.Set instead of a text string.
        /// </summary>
        internal DTextShape(float x, float y, float w, float h, float phi, TextAttrib attrib)
			:base(x,y,w,h,phi) {
			TextAttrib.Set(attrib);
        }

		override public IShape Copy() {
			return new DTextShape(this);
		}

		override protected TextAttrib InitAttrib() {
			return new TextAttrib();
		}
	}
}
