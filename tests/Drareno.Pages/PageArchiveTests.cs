using System;
using System.IO;
using Drareno.Drawing;
using Drareno.Pages;
using Drareno.Util;
using Xunit;

namespace Tests.Drareno.Pages
{
    public class PageArchiveTests
    {
        [Fact]
        public void SecondPageAddedToAnArchiveKeepsTheFirst()
        {
            string dir = Path.Combine(Path.GetTempPath(), "archive-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string zip = Path.Combine(dir, "pages.zip");
            try
            {
                // The first archive is written stored (level 0), the second one deflated, so the
                // kept entry compresses to another size when it is copied over.
                Page page1 = new Page(1);
                page1.PageInfo.Description = "first";
                PageArchive first = new PageArchive(zip, 0);
                Assert.True(first.Save(page1, "one.xml", XmlFormatOptions.Default));
                Assert.True(first.Close());

                IPage one = PageUtil.Load(zip + "@one.xml") as IPage;
                Assert.NotNull(one);
                Assert.Equal("first", one.PageInfo.Description);
                Assert.True(PageArchive.ContainsEntry(zip, "one.xml"));

                Page page2 = new Page(2, new PaperInfo(PaperFormat.A3, PageOrientation.Landscape));
                page2.PageInfo.Description = "second";
                PageArchive second = new PageArchive(zip);
                Assert.True(second.Save(page2, "two.xml", XmlFormatOptions.Default));
                Assert.True(second.Close());

                string[] entries = PageUtil.List(new[] { zip });
                Array.Sort(entries);
                Assert.Equal(new[] { zip + "@one.xml", zip + "@two.xml" }, entries);
                Assert.Equal("first", ((IPage)PageUtil.Load(zip + "@one.xml")).PageInfo.Description);
                IPage two = (IPage)PageUtil.Load(zip + "@two.xml");
                Assert.Equal("second", two.PageInfo.Description);
                Assert.Equal(420F, two.PaperInfo.Width);
                // The backup made while rewriting lies beside the archive and is gone afterwards.
                Assert.Equal(new[] { zip }, Directory.GetFiles(dir));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        // When the archive can't be moved aside (its backup name is taken by a folder), it is
        // left as it was instead of being rewritten empty.
        [Fact]
        public void ArchiveThatCannotBeMovedAsideKeepsItsPages()
        {
            string dir = Path.Combine(Path.GetTempPath(), "archive-" + Guid.NewGuid().ToString("N"));
            string zip = Path.Combine(dir, "pages.zip");
            Directory.CreateDirectory(dir);
            try
            {
                PageArchive first = new PageArchive(zip);
                Assert.True(first.Save(new Page(1), "one.xml", XmlFormatOptions.Default));
                Assert.True(first.Close());
                Directory.CreateDirectory(Path.Combine(dir, "pages_0.zip"));

                PageArchive second = new PageArchive(zip);
                second.Close();
                Assert.True(PageArchive.ContainsEntry(zip, "one.xml"));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        // A page without its own extension in an archive with one keeps its name; only the page
        // extension is added.
        [Fact]
        public void PageInADottedArchiveKeepsItsNameWithThePageExtension()
        {
            Page page = new Page(1);
            page.Archive = "pages.zip";
            page.File = "one";

            Assert.Equal("pages.zip@one" + FileUtil.PAGE_EXT, page.DefaultFileName);
        }
    }
}
