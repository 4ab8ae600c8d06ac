/*
 * Page that shows its frames as tabs: a row of tab buttons is drawn at the top, and only the
 * selected docked frame is painted and made selectable. DrawShapes records the button width
 * returned by the tab drawing, and IsInside uses it to turn a hit on the button strip into a
 * switch request. SwitchTo moves the selection by counting only Frame shapes.
 */
using System;
using System.ComponentModel;
using Drareno.Alias;
using Drareno.Collections;
using Drareno.Xml;
using Drareno.Drawing;
using Drareno.Drawing.Xml;
using Drareno.Shapes;

namespace Drareno.Pages
{
    public class ReportTemplate : PageBase, IReportTemplate
    {
        private static Drareno.Services.Drawing.IPenService _pens = Drareno.Drawing.PenContainer.Instance;
        private static Drareno.Services.Drawing.IBrushService _brushes = Drareno.Drawing.BrushContainer.Instance;
        private static Drareno.Services.Drawing.IFontService _fonts = Drareno.Drawing.FontContainer.Instance;

        private LayoutAttributes _layoutAttr = new LayoutAttributes();
        private float _buttonOffset = 0f;
        private Frame _selected = null;

        public ReportTemplate()
        {
        }

        public ReportTemplate(int pnr)
            : base(pnr)
        {
        }

        public ReportTemplate(int pnr, PaperInfo paper)
            : base(pnr, paper)
        {
        }

        [Category("Layout")]
        public LayoutAttributes LayoutAttributes
        {
            get { return _layoutAttr; }
            // The setter passes value to Set on the held instance instead of replacing the field.
            set { _layoutAttr.Set(value); }
        }

        public override void Dispose()
        {
            _layoutAttr = null;
            _selected = null;

            base.Dispose();
        }

        protected override void OnCollectionChanged(object source, CollectionEventArgs args)
        {
            // If the removed shape was the selected frame, the selection falls back to the first
            // frame.
            if ((args.Tag == CollectionOpCode.ItemRemoved) && (_selected == args.Item))
            {
                SwitchTo(0);
            }

            base.OnCollectionChanged(source, args);
        }

        public override bool IsInside(float x, float y, SelectionArgument arg) 
        {
            bool inside = base.IsInside(x, y, arg);

            // Test ob Grafik Buttons selektiert wurden
            if (inside && (arg != null) && ((2 <= y) && (y <= 8)) && (_buttonOffset > 0))
            {
                // Applies only when y lies in 2..8 and a button width is known from a previous
                // draw. For example, x - Left + ButtonSpacing/2 = 45 with an offset of 20 gives
                // index 2, which is then clamped to 0..Shapes.Count-1.
                int index = (int) ((x - Left + (ShapeDrawUtil.ButtonSpacing / 2)) / _buttonOffset);
                arg.Index = System.Math.Max(System.Math.Min(index, Shapes.Count - 1), 0);
                arg.Detail = SelectionDetail.Switch;
            }

            return inside;
        }

        public override void SwitchTo(int index)
        {
            if (_selected != null)
            {
                _selected.Selectable = false;
            }

            // Null when the page has fewer frames than index, which leaves no frame selected.
            _selected = LookupFrame(index);

            if (_selected != null)
            {
                _selected.Selectable = true;
            }
        }

        private Frame LookupFrame(int index)
        {
            int k = 0;
            Frame fr;

            // The index counts Frame shapes only; other shapes are skipped.
            foreach (IShape c in Shapes)
            {
                fr = c as Frame;

                if (fr != null)
                {
                    if (k == index)
                    {
                        return fr;
                    }

                    k++;
                }
            }

            return null;
        }

        protected override void DrawShapes(IGraphics g, object context)
        {
            // Stores the returned button width as the hit-test step for IsInside.
            _buttonOffset = ShapeDrawUtil.DrawTabButtons(g, this, _selected);

            if (Shapes.Count > 0)
            {
                DrawContext bc = context as DrawContext;

                if (bc != null)
                {
                    context = new FrameDrawContext(bc, this);
                }

                if (_selected == null) SwitchTo(0);

                // Draws from last to first; docked frames other than the selected one are skipped,
                // and every other shape is drawn.
                for (int k = Shapes.Count - 1; k >= 0; k--)
                {
                    IShape c = Shapes[k] as IShape;

                    DockedFrame df = c as DockedFrame;

                    if ((df != null) && (df != _selected))
                    {
                        continue;
                    }

                    c.Draw(g, context);
                }
            }
        }
    }
}
