/*
 * UI tests that drive the running designer through its main menu and raw window messages, as a
 * user would. The constructor waits for the shared registry to offer the dialog service and takes
 * the application's view from it. Each test makes the view visible, opens a diagram through File >
 * Open with WindowAnswers answering the file dialog, and then checks the tab control. In finally
 * it closes every tab and hides the view again, so the next test starts from an empty designer.
 * Every read or change of a control is marshalled onto the view's thread through _view.Invoke.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using Drareno.Applic;
using Drareno.Controls;
using Drareno.Drawing;
using Drareno.Pages.Design;
using Drareno.Services;
using Drareno.Services.Design;
using Drareno.Shapes;
using Tests.Drareno.Core;
using Xunit;

namespace Tests.Drareno.PageDesigner
{
    /// <summary>
    /// The RegistryFixture comes from the xUnit collection named here. Classes in one collection
    /// don't run in parallel, so tests never act on the single shared view at the same time.
    /// </summary>
    [Collection("Drareno registry")]
    public class DesignerCloseTests
    {
        private readonly ServiceView _view;

        /// <summary>
        /// Polls every 100 ms for up to 60 s until the registry offers IDialogService. If it never
        /// does, the cast gives null and reading View throws NullReferenceException, failing the
        /// test.
        /// </summary>
        public DesignerCloseTests(RegistryFixture fixture)
        {
            DateTime end = DateTime.Now.AddSeconds(60);
            while (fixture.Registry.GetService(typeof(IDialogService)) == null && DateTime.Now < end)
                Thread.Sleep(100);
            _view = (ServiceView)((IApplication)fixture.Registry.GetService(typeof(IDialogService))).View;
        }

        // File > Close of the only diagram, clicked into as a user does, leaves an empty designer,
        // and File > Open then shows the next diagram in it.
        [Fact]
        public void ClosingTheOnlyDiagramThenOpeningOneShowsIt()
        {
            CloseButtonTabControl tab = ShowTabs();
            try
            {
                // Open returns the tab count once a tab has appeared, so 1 means exactly the one
                // diagram was loaded.
                Assert.Equal(1, Open(tab, Data("page.xml")));
                _view.Invoke(new MethodInvoker(() =>
                {
                    // First throws InvalidOperationException if the tab holds no focusable
                    // control.
                    WindowAnswers.Descendants(tab.SelectedTab).First(c => c.CanFocus).Focus();
                    File("Close...").PerformClick();
                }));
                // TabCount is read on the view's thread. 0 means the close removed the tab without
                // leaving any placeholder.
                Assert.Equal(0, (int)_view.Invoke(new Func<int>(() => tab.TabCount)));

                Assert.Equal(1, Open(tab, Data("page.xml")));
                // The tab is titled with the file name only, not the full path from Data.
                Assert.Equal("page.xml", (string)_view.Invoke(new Func<string>(() => tab.SelectedTab.Text)));
            }
            finally
            {
                CloseAll(tab);
            }
        }

        // A click on the close button at the right of the tab strip closes the diagram as File > Close
        // does; Mono gives the click to the tab control itself, not to its parent.
        [Fact]
        public void TheTabStripCloseButtonClosesTheDiagram()
        {
            CloseButtonTabControl tab = ShowTabs();
            try
            {
                Assert.Equal(1, Open(tab, Data("page.xml")));
                _view.Invoke(new MethodInvoker(() =>
                {
                    // Calling the protected Control.WndProc through reflection hands the messages
                    // straight to the tab control, with no real mouse input or hit-testing by the
                    // parent.
                    MethodInfo wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);
                    // lParam packs y in the high word and x in the low word; << binds tighter than
                    // |, and - tighter than <<. For a tab 400 px wide this is x 384, y 10: 10 <<
                    // 16 | 384 = 655744, a point 16 px from the strip's right edge.
                    IntPtr at = (IntPtr)(10 << 16 | tab.Width - 16);
                    // wParam is 1 (left button held) only on the button-down message; the move and
                    // the release carry 0.
                    foreach (int msg in new[] { 0x200, 0x201, 0x202 })    // WM_MOUSEMOVE, WM_LBUTTONDOWN, WM_LBUTTONUP
                        wndProc.Invoke(tab, new object[] { Message.Create(tab.Handle, msg, (IntPtr)(msg == 0x201 ? 1 : 0), at) });
                }));
                Assert.Equal(0, (int)_view.Invoke(new Func<int>(() => tab.TabCount)));
            }
            finally
            {
                CloseAll(tab);
            }
        }

        // Frame A holds frame B; rect C, on top, overlaps B outside A. With A and C selected, C is
        // dragged by its border and let go over B: C moves into B, and A, which holds B, stays
        // where it is instead of going into its own child.
        [Fact]
        public void DraggingAFrameOntoItsOwnChildLeavesItInPlace()
        {
            // A unique name per run, so runs never share a file and the finally block deletes only
            // its own file.
            string file = Path.Combine(Path.GetTempPath(), "nested-" + Guid.NewGuid().ToString("N") + ".xml");
            // Page 210 x 297 with C (DRect, 45,50, 30x20) first, then frame A (0,0, 40x40) holding
            // frame B at 20,20. C comes before A in the collection, so Shapes[0] below is C.
            System.IO.File.WriteAllText(file, "<Root><Page><Geometry X=\"0\" Y=\"0\" W=\"210\" H=\"297\" /><Shapes><FrameShapeCollection>"
                + "<DRect><Geometry X=\"45\" Y=\"50\" W=\"30\" H=\"20\" /></DRect>"
                + "<Frame><Geometry X=\"0\" Y=\"0\" W=\"40\" H=\"40\" /><Name Value=\"A\" /><Shapes><FrameShapeCollection>"
                + "<Frame><Geometry X=\"20\" Y=\"20\" W=\"40\" H=\"40\" /></Frame>"
                + "</FrameShapeCollection></Shapes></Frame></FrameShapeCollection></Shapes></Page></Root>");
            CloseButtonTabControl tab = ShowTabs();
            try
            {
                Open(tab, file);
                IShape[] shown = (IShape[])_view.Invoke(new Func<IShape[]>(() =>
                {
                    // First throws if the selected tab holds no DPageControl.
                    DPageControl ctrl = WindowAnswers.Descendants(tab.SelectedTab).OfType<DPageControl>().First();
                    _view.Menu.MenuItems.Cast<MenuItem>().First(m => m.Text == "View").MenuItems.Cast<MenuItem>()
                        .First(m => m.Text == "Selection").MenuItems.Cast<MenuItem>().First(m => m.Text == "Select All").PerformClick();
                    // Just above the top edge of C, where B lies.
                    float x = 5, y = -ShapeDrawUtil.GrabSize / 2;
                    // Shapes[0] is C, the DRect written first in the file, and B is the only shape
                    // inside A.
                    IShape c = (IShape)ctrl.Page.Shapes[0];
                    IFrame b = (IFrame)ctrl.Page.FindFrame("A").Shapes[0];
                    // Converts the point from C's local coordinates to page coordinates in place.
                    c.ToPageCoord(ref x, ref y);
                    // Page units times ScreenScale give pixels, truncated to int and packed as y
                    // << 16 | x, the same layout as in the close-button test.
                    IntPtr at = (IntPtr)((int)(y * ctrl.ScreenScale) << 16 | (int)(x * ctrl.ScreenScale));
                    MethodInfo wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);
                    // Down, move, then up at one point is a drag. wParam is 1 while the button is
                    // held and 0 on release.
                    foreach (int msg in new[] { 0x201, 0x200, 0x202 })    // WM_LBUTTONDOWN, WM_MOUSEMOVE, WM_LBUTTONUP
                        wndProc.Invoke(ctrl, new object[] { Message.Create(ctrl.Handle, msg, (IntPtr)(msg == 0x202 ? 0 : 1), at) });
                    // Results are collected on the view's thread: A's parent must still be the
                    // page, and C's parent must now be B.
                    return new IShape[] { ctrl.Page, ctrl.Page.FindFrame("A").Parent, b, c.Parent };
                }));
                Assert.Same(shown[0], shown[1]);
                Assert.Same(shown[2], shown[3]);
            }
            finally
            {
                // CloseAll runs inside WindowAnswers.Pressing with "OK", so a dialog shown while
                // the changed diagram closes is answered instead of blocking the view's thread.
                _view.Invoke(new MethodInvoker(() => WindowAnswers.Pressing(_view, "OK", () => CloseAll(tab))));
                // The temp file is deleted only after the diagram using it is closed.
                System.IO.File.Delete(file);
            }
        }

        /// <summary>
        /// Shows the view first, then returns the first CloseButtonTabControl among its
        /// descendants. First throws if the view has none.
        /// </summary>
        private CloseButtonTabControl ShowTabs() => (CloseButtonTabControl)_view.Invoke(new Func<Control>(() =>
        {
            _view.ViewVisible = true;
            return WindowAnswers.Descendants(_view).OfType<CloseButtonTabControl>().First();
        }));

        /// <summary>
        /// Only waits while the count is 0, for up to 30 s at 100 ms steps. If the designer already
        /// holds a tab it returns at once, and if nothing opens it returns 0.
        /// </summary>
        private int Open(CloseButtonTabControl tab, string file)
        {
            _view.Invoke(new MethodInvoker(() => WindowAnswers.WithFileDialog(_view, file, File("Open...").PerformClick)));
            DateTime end = DateTime.Now.AddSeconds(30);
            while ((int)_view.Invoke(new Func<int>(() => tab.TabCount)) == 0 && DateTime.Now < end)
                Thread.Sleep(100);
            return (int)_view.Invoke(new Func<int>(() => tab.TabCount));
        }

        /// <summary>
        /// Clicks File &gt; Close until no tab is left, then hides the view again so the next test
        /// starts hidden.
        /// </summary>
        private void CloseAll(CloseButtonTabControl tab) => _view.Invoke(new MethodInvoker(() =>
        {
            while (tab.TabCount > 0)
                File("Close...").PerformClick();
            _view.ViewVisible = false;
        }));

        /// <summary>
        /// CallerFilePath fills in this source file's path at compile time, so the data file is
        /// found relative to the source tree (tests/Drareno.Pages/data/name), not the build output.
        /// </summary>
        static string Data(string name, [CallerFilePath] string source = "") =>
            Path.Combine(Path.GetDirectoryName(source), "..", "Drareno.Pages", "data", name);

        /// <summary>
        /// Matches menu texts exactly, including the "..." suffix. First throws
        /// InvalidOperationException if either item is missing.
        /// </summary>
        private MenuItem File(string item) =>
            _view.Menu.MenuItems.Cast<MenuItem>().First(m => m.Text == "File").MenuItems.Cast<MenuItem>().First(m => m.Text == item);
    }
}
