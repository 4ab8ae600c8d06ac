/*
 * Tests XmlFacade by sending objects through XML and back. It covers plain classes, WinForms
 * controls, failure handling, logger registration and formatter discovery. The constructor runs
 * XmlFormatterRegistry.Init for every test, so the Probe formatter is registered before any round
 * trip. Sample and Inner hold nested, collection and drawing-type members. ProbeFormatter adds an
 * Id attribute to the element the base formatter writes. Recorder gathers logged errors in a
 * static list that the logger test then reads.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Drareno.Xml;
using Drareno.Xml.Formatter;
using Xunit;

namespace Tests.Drareno.Xml
{
    /// <summary>
    /// Public fields of many kinds (string, decimal, drawing structs, Font, a nested object and an
    /// untyped list), so one round trip covers each of them.
    /// </summary>
    public class Sample
    {
        public string Name;
        public decimal Price;
        public Color Color;
        public Font Font;
        public Point Point;
        public Inner Inner;
        public ArrayList Items = new ArrayList();
    }

    public class Inner
    {
        public double Value;
        public Color[] Colors;
        public Hashtable Map = new Hashtable();
    }

    // Found by the registry's scan of the assemblies beside Drareno.Xml.
    public class Probe { public int Id; }

    /// <summary>
    /// SetType in the constructor ties this formatter to Probe, so the registry finds it both by
    /// type and by the name "Probe".
    /// </summary>
    public class ProbeFormatter : XmlFormatterAbstr
    {
        public ProbeFormatter() { SetType(typeof(Probe)); }
        public override void Format(XmlDocument doc, XmlElement node, object obj)
        {
            // The base runs first, and Id is then set on node.LastChild, which assumes the base
            // has appended the Probe's element as the last child of node.
            base.Format(doc, node, obj);
            ((XmlElement)node.LastChild).SetAttribute("Id", ((Probe)obj).Id.ToString());
        }
        public override object Parse(XmlElement elt)
        {
            // The base creates the Probe and Id is read back afterwards; int.Parse throws if the
            // attribute is missing or not a number.
            Probe p = (Probe)base.Parse(elt);
            p.Id = int.Parse(elt.GetAttribute("Id"));
            return p;
        }
    }

    // Receives what Drareno.Xml logs, as the log service does (found by method name).
    public class Recorder
    {
        /// <summary>
        /// Static, so the test can read it after RegisterLogger has taken the instance. It is never
        /// cleared, so entries pile up and the check uses Contains.
        /// </summary>
        public static ArrayList Errors = new ArrayList();
        /// <summary>
        /// Entries look like "method: message (ExceptionType)", with empty parentheses when exc is
        /// null; the assertion in the logger test matches this shape.
        /// </summary>
        public void LogError(object source, string method, string message, Exception exc) { Errors.Add(method + ": " + message + " (" + (exc == null ? "" : exc.GetType().Name) + ")"); }
        public void LogWarning(object source, string method, string message) { }
        public void LogInfo(object source, string method, string message) { }
        public void LogDebug(object source, string method, string message) { }
    }

    public class XmlFacadeTests
    {
        public XmlFacadeTests() { XmlFormatterRegistry.Init(); }

        // An object with nested members, lists, a dictionary and drawing types goes to a string and back.
        [Fact]
        public void FormatThenParseGivesAnEqualObject()
        {
            string family = FontFamily.GenericSansSerif.Name;
            Sample s = new Sample { Name = "gear", Price = 12.5m, Color = Color.FromArgb(255, 10, 20, 30), Point = new Point(3, -4),
                Font = new Font(family, 9.5f, FontStyle.Bold) };
            s.Inner = new Inner { Value = 1.25, Colors = new[] { Color.Red, Color.FromArgb(128, 1, 2, 3) } };
            s.Inner.Map["k"] = new Point(1, 2);
            s.Items.Add("text");
            s.Items.Add(7);
            // The list mixes a string, a boxed int, a Probe and an Inner, so each element has to
            // come back as its own type.
            s.Items.Add(new Probe { Id = 5 });
            s.Items.Add(new Inner { Value = -2 });

            string xml;
            XmlFacade.Format(s, out xml);
            Sample r = (Sample)XmlFacade.Parse(new StringReader(xml));

            Assert.Equal("gear", r.Name);
            Assert.Equal(12.5m, r.Price);
            Assert.Equal(s.Color.ToArgb(), r.Color.ToArgb());
            Assert.Equal(s.Point, r.Point);
            Assert.Equal(family, r.Font.Name);
            Assert.Equal(9.5f, r.Font.Size);
            Assert.Equal(FontStyle.Bold, r.Font.Style);
            Assert.Equal(1.25, r.Inner.Value);
            // Color.Equals also compares the named-color state, so this checks that Red comes back
            // as the known color, not just the same ARGB value.
            Assert.Equal(Color.Red, r.Inner.Colors[0]);
            Assert.Equal(s.Inner.Colors[1].ToArgb(), r.Inner.Colors[1].ToArgb());
            Assert.Equal(new Point(1, 2), r.Inner.Map["k"]);
            Assert.Equal(4, r.Items.Count);
            Assert.Equal("text", r.Items[0]);
            // The boxed value must be an int here; a string "7" or a long would fail.
            Assert.Equal(7, r.Items[1]);
            Assert.Equal(5, ((Probe)r.Items[2]).Id);
            Assert.Equal(-2.0, ((Inner)r.Items[3]).Value);
        }

        // Controls go with their common properties and their child controls.
        [Fact]
        public void ControlsRoundTripWithTheirChildren()
        {
            Panel p = new Panel { Name = "p", Size = new Size(100, 50), BackColor = Color.Blue };
            p.Controls.Add(new Label { Name = "l", Text = "Hello", Location = new Point(5, 6) });
            p.Controls.Add(new Button { Text = "OK" });

            Panel r = (Panel)XmlFacade.Copy(p);

            Assert.Equal(new Size(100, 50), r.Size);
            Assert.Equal(Color.Blue, r.BackColor);
            Assert.Equal(2, r.Controls.Count);
            Assert.Equal("Hello", ((Label)r.Controls[0]).Text);
            Assert.Equal(new Point(5, 6), r.Controls[0].Location);
            Assert.IsType<Button>(r.Controls[1]);
        }

        // An up-down control with a fractional step and range comes back whole.
        [Fact]
        public void NumericUpDownKeepsFractionalStepAndRange()
        {
            // The fractional Increment and Maximum check that decimals are not cut to whole
            // numbers on the way through.
            NumericUpDown r = (NumericUpDown)XmlFacade.Copy(new NumericUpDown { DecimalPlaces = 1, Increment = 0.5m, Maximum = 20.5m, Value = 2.5m });

            Assert.Equal(0.5m, r.Increment);
            Assert.Equal(20.5m, r.Maximum);
            Assert.Equal(2.5m, r.Value);
        }

        // An up-down control's string items and its selection among them come back.
        [Fact]
        public void DomainUpDownKeepsItsStringItems()
        {
            // The collection initializer adds to the existing Items collection, and SelectedIndex
            // 1 selects "High".
            DomainUpDown r = (DomainUpDown)XmlFacade.Copy(new DomainUpDown { Items = { "Low", "High" }, SelectedIndex = 1 });

            Assert.Equal(new object[] { "Low", "High" }, r.Items.ToArray());
            Assert.Equal(1, r.SelectedIndex);
        }

        // A stream that cannot be written makes Format fail for its caller.
        [Fact]
        public void FormatToAStreamThatCannotBeWrittenFails()
        {
            // A MemoryStream over a zero-length buffer with writable false throws on any write,
            // and any exception type passes.
            Assert.ThrowsAny<Exception>(() => XmlFacade.Format(new Probe { Id = 1 }, new MemoryStream(new byte[0], false)));
        }

        // Malformed XML parses to null, and the failure goes to the registered logger.
        [Fact]
        public void MalformedXmlIsReportedToTheLogger()
        {
            XmlFacade.RegisterLogger(new Recorder());
            // Sample is never closed, so the XML reader raises XmlException; Parse returns null
            // instead of throwing.
            Assert.Null(XmlFacade.Parse(new StringReader("<Root><Sample></Root>")));
            Assert.Contains("Parse: Failed to parse object from text reader (XmlException)", Recorder.Errors.ToArray());
        }

        // Init registers the formatters of the assemblies in Drareno.Xml's folder (here the test assembly's).
        [Fact]
        public void InitRegistersFormattersOfAssembliesBesideIt()
        {
            Assert.IsType<ProbeFormatter>(XmlFormatterRegistry.Lookup(typeof(Probe)));
            Assert.IsType<ProbeFormatter>(XmlFormatterRegistry.Lookup("Probe"));
        }
    }
}
