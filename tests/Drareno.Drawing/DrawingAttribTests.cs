using System.Collections;
using System.ComponentModel;
using System.IO;
using Drareno.Alias;
using Drareno.Drawing;
using Drareno.Drawing.Design;
using Drareno.Xml;
using Xunit;

namespace Tests.Drareno.Drawing
{
    public class DrawingAttribTests
    {
        // A page's alias tree: the attributes it draws, found by their alias keys.
        class AliasPage : IAliasCollection
        {
            readonly ArrayList _items;
            public AliasPage(params IAlias[] items) { _items = new ArrayList(items); }
            public string AliasId { get { return "Page"; } }
            public string AliasKey { get; set; }
            public ICollection AliasElements { get { return _items; } }
        }

        // A number sent with its format ("fp2") lands on a number attribute that carries the
        // unit mm; the text shows the value in that format with the unit.
        [Fact]
        public void NumberAttribShowsValueInItsFormatAndUnit()
        {
            NumberAttrib num = new NumberAttrib();
            num.AliasKey = "Dia";
            num.Unit = Unit.Metre;
            num.Prefix = UnitPrefix.Milli;
            AliasUtil.InsertAliases(new AliasPage(num),
                new[] { new AliasEntry("Dia", new NumberRef("", 12.3456, "fp2")) });

            Assert.Equal("12.35 mm", num.FormatText(null));
            num.Text = "D = %v %u";
            Assert.Equal("D = 12.35 mm", num.FormatText(null));
        }

        // An expression over two aliases is evaluated once the page's aliases are filled in,
        // and drawn with its own number format; operator precedence and parentheses hold.
        [Fact]
        public void ExprAttribEvaluatesOverTwoAliases()
        {
            NumberAttrib a = new NumberAttrib { AliasKey = "Ele$A" };
            NumberAttrib b = new NumberAttrib { AliasKey = "B" };
            ExprAttrib expr = new ExprAttrib("(Ele$A + %(B)) / 4 - B * 2^2");
            expr.NumberStyle = NumberStyle.Fixpoint;
            expr.FractDigits = -1;
            AliasPage page = new AliasPage(a, b, expr);

            AliasUtil.InsertAliases(page, new[] {
                new AliasEntry("Ele$A", new NumberRef(10.5)),
                new AliasEntry("B", new StringRef("1,5")) });
            AliasUtil.EvaluateAliases(page, typeof(ExprAttrib), null);

            Assert.Equal("-3", expr.FormatText(null));
            expr.Text = "%e = %v";
            Assert.Equal("(Ele$A + %(B)) / 4 - B * 2^2 = -3", expr.FormatText(null));
        }

        // A report value kept in XML comes back under its id and key (the id was read into the
        // key before).
        [Fact]
        public void AliasDummyKeepsIdKeyAndValueThroughXml()
        {
            XmlFormatterRegistry.Init();
            string xml;
            XmlFacade.Format(new AliasDummy("Label", "Frame$_", new StringRef("Gear 12")), out xml);
            AliasDummy r = (AliasDummy)XmlFacade.Parse(new StringReader(xml));

            Assert.Equal("Label", r.AliasId);
            Assert.Equal("Frame$_", r.AliasKey);
            Assert.Equal("Gear 12", ((StringRef)r.AliasValue).Text);
        }

        // A colour added through the table's entry list under a new key leaves the colour at key 0.
        [Fact]
        public void ColorTableEntryAddedUnderNewKeyKeepsKeyZero()
        {
            ColorTable table = new ColorTable();
            table.Add(0, System.Drawing.Color.Blue);
            ColorTable.Entry entry = new ColorTable.Entry();
            entry.Key = 5;
            entry.Value = System.Drawing.Color.Red;
            table.Entries.Add(entry);

            Assert.True(table.Contains(0));
            Assert.True(table.Contains(5));
        }

        // A point deviating at angle 0 keeps its deviation through XML, where the angle is left out.
        [Fact]
        public void PointDeviationAtAngleZeroSurvivesXml()
        {
            XmlFormatterRegistry.Init();
            string xml;
            XmlFacade.Format(new Pt2d(1, 2, 0, 3), out xml);
            Pt2d p = (Pt2d)XmlFacade.Parse(new StringReader(xml));

            Assert.Equal(4, p.DevX, 3);
        }

        // Fortran style writes an exact power of ten as the power alone.
        [Fact]
        public void FortranStyleWritesPowerOfTen()
        {
            NumberAttrib num = new NumberAttrib { AliasKey = "N" };
            AliasUtil.InsertAliases(new AliasPage(num), new[] { new AliasEntry("N", new NumberRef("", 100, "ft")) });

            Assert.Equal("10**2", num.FormatText(null));
        }

        // Reset on an edited draw context entry in a property grid gives the context its value back.
        [Fact]
        public void DrawContextEntryResetRestoresTheContextValue()
        {
            DrawContext dc = new DrawContext();
            dc["Width"] = 1f;
            PropertyDescriptor pd = new DrawContextConverter().GetProperties(null, dc, null)["Width"];
            pd.SetValue(dc, 2f);
            pd.ResetValue(dc);

            Assert.Equal(1f, dc["Width"]);
        }
    }
}
