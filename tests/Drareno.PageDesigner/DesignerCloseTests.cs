using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using Drareno.Applic;
using Drareno.Controls;
using Drareno.Services;
using Drareno.Services.Design;
using Tests.Drareno.Core;
using Xunit;

namespace Tests.Drareno.PageDesigner
{
    [Collection("Drareno registry")]
    public class DesignerCloseTests
    {
        private readonly ServiceView _view;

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
            string file = Data("page.xml");
            CloseButtonTabControl tab = (CloseButtonTabControl)_view.Invoke(new Func<Control>(() =>
            {
                _view.ViewVisible = true;
                return WindowAnswers.Descendants(_view).OfType<CloseButtonTabControl>().First();
            }));
            try
            {
                Func<int> open = () =>
                {
                    _view.Invoke(new MethodInvoker(() => WindowAnswers.WithFileDialog(_view, file, File("Open...").PerformClick)));
                    DateTime end = DateTime.Now.AddSeconds(30);
                    while ((int)_view.Invoke(new Func<int>(() => tab.TabCount)) == 0 && DateTime.Now < end)
                        Thread.Sleep(100);
                    return (int)_view.Invoke(new Func<int>(() => tab.TabCount));
                };
                Assert.Equal(1, open());
                _view.Invoke(new MethodInvoker(() =>
                {
                    WindowAnswers.Descendants(tab.SelectedTab).First(c => c.CanFocus).Focus();
                    File("Close...").PerformClick();
                }));
                Assert.Equal(0, (int)_view.Invoke(new Func<int>(() => tab.TabCount)));

                Assert.Equal(1, open());
                Assert.Equal("page.xml", (string)_view.Invoke(new Func<string>(() => tab.SelectedTab.Text)));
            }
            finally
            {
                _view.Invoke(new MethodInvoker(() =>
                {
                    while (tab.TabCount > 0)
                        File("Close...").PerformClick();
                    _view.ViewVisible = false;
                }));
            }
        }

        static string Data(string name, [CallerFilePath] string source = "") =>
            Path.Combine(Path.GetDirectoryName(source), "..", "Drareno.Pages", "data", name);

        private MenuItem File(string item) =>
            _view.Menu.MenuItems.Cast<MenuItem>().First(m => m.Text == "File").MenuItems.Cast<MenuItem>().First(m => m.Text == item);
    }
}
