/*
 * Tests ControlSerializer, which exports a form's texts to XML, imports them again in a chosen
 * language and normalizes a stored text resource against a form that changed. MakeForm builds the
 * same small form each time, with a title, a menu item, a label and a status bar panel, so both
 * tests start from known texts. The tests edit the exported XmlDocument directly to play the part
 * of a translator.
 */
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Drareno.Serial;
using Xunit;

namespace Tests.Drareno.Xml
{
    public class ControlSerializerTests
    {
        static Form MakeForm()
        {
            Form f = new Form { Name = "View", Text = "Log" };
            MenuItem file = new MenuItem("File");
            file.MenuItems.Add(new MenuItem("Open"));
            f.Menu = new MainMenu(new[] { file });
            f.Controls.Add(new Label { Name = "info", Text = "Ready" });
            StatusBar bar = new StatusBar();
            bar.Panels.Add("Online");
            f.Controls.Add(bar);
            return f;
        }

        // A view's texts are exported, translated, and imported in the chosen language from the
        // stream its language list was read from.
        [Fact]
        public void ExportedTextsComeBackInTheChosenLanguage()
        {
            ControlSerializer ser = new ControlSerializer();
            Form f = MakeForm();
            XmlDocument doc = ser.ExportToXml(f);
            // Every element carrying an "en" text gets a "de" text built from it, e.g. "Log"
            // becomes "de-Log".
            foreach (XmlElement e in doc.SelectNodes("//*[@en]"))
                e.SetAttribute("de", "de-" + e.GetAttribute("en"));
            // Appending a <de> element to Root/Languages is what declares the new language. The
            // languages come back in document order, en then de.
            doc["Root"]["Languages"].AppendChild(doc.CreateElement("de"));
            MemoryStream stream = new MemoryStream();
            // Save leaves the stream's position at its end, and the same stream goes unrewound to
            // both calls below.
            doc.Save(stream);

            Assert.Equal(new[] { "en", "de" }, ser.GetSupportedLanguages(stream));
            ser.ImportFromXml(f, stream, "de");

            Assert.Equal("de-Log", f.Text);
            Assert.Equal("de-Open", f.Menu.MenuItems[0].MenuItems[0].Text);
            // Controls[0] is the label and Controls[1] the status bar, in the order MakeForm added
            // them.
            Assert.Equal("de-Ready", f.Controls[0].Text);
            Assert.Equal("de-Online", ((StatusBar)f.Controls[1]).Panels[0].Text);
        }

        // Normalizing a stored resource against the current form marks what the form lost and
        // inserts what it gained, keeping the stored translations.
        [Fact]
        public void NormalizeMarksObsoleteAndInsertedElements()
        {
            ControlSerializer ser = new ControlSerializer();
            Form f = MakeForm();
            XmlDocument stored = ser.ExportToXml(f);
            ((XmlElement)stored.SelectSingleNode("//info/Text")).SetAttribute("de", "Bereit");
            // Index 1 is the status bar, so it turns Obsolete while the new button "go" turns
            // Inserted.
            f.Controls.RemoveAt(1);
            f.Controls.Add(new Button { Name = "go", Text = "Go" });

            ser.NormalizeTextResource(stored, ser.ExportToXml(f));

            Assert.Equal("Obsolete", ((XmlElement)stored.SelectSingleNode("//StatusBar")).GetAttribute("Status"));
            Assert.Equal("Inserted", ((XmlElement)stored.SelectSingleNode("//go")).GetAttribute("Status"));
            Assert.Equal("Bereit", ((XmlElement)stored.SelectSingleNode("//info/Text")).GetAttribute("de"));
        }
    }
}
