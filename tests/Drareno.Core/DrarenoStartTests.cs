using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Drareno.Applic;
using Drareno.Services;
using Drareno.Services.Design;
using Drareno.Services.Drawing;
using Drareno.Services.Log;
using Drareno.Services.Pages;
using Drareno.Services.Plotting;
using Drareno.Services.Printing;
using Xunit;

namespace Tests.Drareno.Core
{
    /// <summary>
    /// Drareno as the Launcher starts it: the registry's start registers the tools, the service bar
    /// shows and hides their views, the log view exports its messages and imports them again.
    /// </summary>
    [Collection("Drareno registry")]
    public class DrarenoStartTests
    {
        private readonly IServiceRegistry _registry;

        public DrarenoStartTests(RegistryFixture fixture)
        {
            _registry = fixture.Registry;
            // The RegEditor registers the tools on its own thread after the registry has started.
            DateTime end = DateTime.Now.AddSeconds(60);
            while (_registry.GetService(typeof(IDialogService)) == null && DateTime.Now < end)
                Thread.Sleep(100);
        }

        // The RegEditor's scan registers Drareno.Drawing, Drareno.Pages, then Drareno.PageViewer, Drareno.ReportViewer
        // and Drareno.PageDesigner, and each tool's service is found in the registry.
        [Fact]
        public void StartRegistersTheToolsInDependencyOrder()
        {
            foreach (Type t in new[] { typeof(IColorService), typeof(IPlotService), typeof(IPageHandler), typeof(IReportService), typeof(IDialogService) })
                Assert.NotNull(_registry.GetService(t));

            Dictionary<string, int> ids = new Dictionary<string, int>();
            for (int id = 0; id < 200; id++)
                if (_registry.GetService(id) is IServiceRegistrator reg && !ids.ContainsKey(reg.GetType().Assembly.GetName().Name))
                    ids[reg.GetType().Assembly.GetName().Name] = id;
            Assert.True(ids["Drareno.Drawing"] < ids["Drareno.Pages"]);
            foreach (string tool in new[] { "Drareno.PageViewer", "Drareno.ReportViewer", "Drareno.PageDesigner" })
                Assert.True(ids["Drareno.Pages"] < ids[tool], tool);

            // The service bar has a button for each view: log, tools, and the RegEditor last.
            ApplicBar bar = ApplicBar.Instance;
            ToolBar tbar = (ToolBar)Field(bar, "_tbar");
            string[] views = (string[])bar.Invoke(new Func<string[]>(() => tbar.Buttons.Cast<ToolBarButton>().Select(b => b.Tag.GetType().Name).ToArray()));
            Assert.Equal(new[] { "LogView", "PvMainView", "RepMainView", "DsgMainView", "RegEditor" }, views);
        }

        // Each button of the service bar shows its view, and a second press hides it again.
        [Fact]
        public void BarButtonsToggleTheirViews()
        {
            ApplicBar bar = ApplicBar.Instance;
            ToolBar tbar = (ToolBar)Field(bar, "_tbar");
            MethodInfo press = typeof(ApplicBar).GetMethod("PerformTBarButtonClick", BindingFlags.NonPublic | BindingFlags.Instance);
            foreach (ToolBarButton button in (ToolBarButton[])bar.Invoke(new Func<ToolBarButton[]>(() => tbar.Buttons.Cast<ToolBarButton>().ToArray())))
            {
                ServiceView view = (ServiceView)button.Tag;
                if (view.Privileged)
                    continue;
                bar.Invoke(new MethodInvoker(() => press.Invoke(bar, new object[] { button })));
                Assert.True(view.ViewVisible, view.Text);
                bar.Invoke(new MethodInvoker(() => press.Invoke(bar, new object[] { button })));
                Assert.False(view.ViewVisible, view.Text);
            }
        }

        // Configure > Horizontal off stacks the bar's buttons in one column from the top row, and on
        // puts them in one row; the bar is tall enough for every button.
        [Fact]
        public void ConfiguredOrientationShowsEveryButton()
        {
            ApplicBar bar = ApplicBar.Instance;
            ToolBar tbar = (ToolBar)Field(bar, "_tbar");
            Form config = (Form)Field(bar, "_configDialog");
            bar.Invoke(new MethodInvoker(() => bar.ViewVisible = true));
            Thread.Sleep(500);
            foreach (bool horizontal in new[] { false, true })
            {
                bar.Invoke(new MethodInvoker(() =>
                {
                    bar.ContextMenu.MenuItems.Cast<MenuItem>().First(m => m.Text == "Configure...").PerformClick();
                    Descendants(config).OfType<CheckBox>().First(c => c.Text == "Horizontal").Checked = horizontal;
                    Descendants(config).OfType<Button>().First(b => b.Text == "OK").PerformClick();
                }));
                Rectangle[] buttons = (Rectangle[])bar.Invoke(new Func<Rectangle[]>(() => tbar.Buttons.Cast<ToolBarButton>().Select(b => b.Rectangle).ToArray()));
                Assert.True(buttons[0].Y < buttons[0].Height, "first button in the top row");
                for (int i = 1; i < buttons.Length; i++)
                    Assert.True(horizontal ? buttons[i].Y == buttons[0].Y : buttons[i].X == buttons[0].X && buttons[i].Y > buttons[i - 1].Y, "button " + i);
                Assert.True(buttons.Last().Bottom <= (int)bar.Invoke(new Func<int>(() => bar.ClientSize.Height)));
            }
            bar.Invoke(new MethodInvoker(() => bar.ViewVisible = false));
        }

        // A message logged through ILogService is written by File > Export to Xml and shown
        // again by File > Import from Xml in an offline view, which Save and Load Profile keep
        // holding the file's messages only. A file that is not XML gives an empty offline view.
        [Fact]
        public void LoggedMessageIsExportedAndImportedBack()
        {
            string text = "export probe " + Guid.NewGuid();
            ILogService log = (ILogService)_registry.GetService(typeof(ILogService));
            log.LogInfo(this, "Probe", text);
            Form view = ((IApplication)log).View;
            string file = Path.Combine(Path.GetTempPath(), "drareno-log-" + Guid.NewGuid() + ".xml");
            try
            {
                view.Invoke(new MethodInvoker(() => MenuWithFileDialog(view, "Export to Xml...", file)));
                Assert.Contains(text, File.ReadAllText(file));

                view.Invoke(new MethodInvoker(() => MenuWithFileDialog(view, "Import from Xml...", file)));
                TabControl tab = (TabControl)view.Invoke(new Func<TabControl>(() => Descendants(view).OfType<TabControl>().First()));
                Assert.Equal(Path.GetFileName(file), (string)view.Invoke(new Func<string>(() => tab.SelectedTab.Text)));
                Func<string> shown = () => (string)view.Invoke(new Func<string>(() => string.Join("\n", Descendants(tab.SelectedTab).OfType<ListView>().First().Items.Cast<ListViewItem>().SelectMany(i => i.SubItems.Cast<ListViewItem.ListViewSubItem>()).Select(s => s.Text))));
                Assert.Contains(text, shown());

                log.LogInfo(this, "Probe", "after export " + text);
                ((ServiceViewBase)view).StoreProperties();
                ((ServiceViewBase)view).RestoreProperties();
                Assert.Contains(text, shown());
                Assert.DoesNotContain("after export", shown());

                File.WriteAllText(file, "not xml");
                view.Invoke(new MethodInvoker(() => MenuWithFileDialog(view, "Import from Xml...", file)));
                Assert.Equal("", shown());
                Assert.Contains("Status: Offline", (string)view.Invoke(new Func<string>(() => string.Join("|", Descendants(view).OfType<StatusBar>().SelectMany(b => b.Panels.Cast<StatusBarPanel>()).Select(p => p.Text)))));
            }
            finally
            {
                File.Delete(file);
            }
        }

        // View > Search... with Search Up, started afresh, finds the message logged last at the
        // very end of the File View.
        [Fact]
        public void SearchUpFindsTheLastLoggedMessage()
        {
            string text = "search probe " + Guid.NewGuid();
            Assert.Contains("\"" + text + "\" found", Search(new[] { text }, true, text));
        }

        // A term searched before and typed again, not picked from the dropdown, is the one searched.
        [Fact]
        public void TermTypedAgainFromTheHistoryIsSearched()
        {
            string first = "first probe " + Guid.NewGuid(), second = "second probe " + Guid.NewGuid();
            Assert.Contains("\"" + first + "\" found", Search(new[] { first, second }, false, first, second, first));
        }

        // A source typed again in the filter dialog, not picked from its dropdown, is the one filtered.
        [Fact]
        public void SourceTypedAgainFromTheHistoryIsFiltered()
        {
            Type type = Type.GetType("Drareno.Logging.FilterDialog, Drareno.Core");
            using (var dialog = (Form)Activator.CreateInstance(type, new object[] { null }))
            {
                ComboBox source = Descendants(dialog).OfType<ComboBox>().First(c => c.Items.Contains("*") && c.Left == 484);
                TextBox box = (TextBox)typeof(ComboBox).GetField("textbox_ctrl", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(source);
                foreach (string typed in new[] { "Probe", "*" })
                {
                    box.Text = typed;
                    type.GetMethod("OnClickOk", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dialog, new object[] { null, EventArgs.Empty });
                }
                object filter = type.GetProperty("Filter", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
                Assert.Equal("*", filter.GetType().GetField("Source").GetValue(filter));
            }
        }

        // Logs the messages, shows the File View and types each term into View > Search... with
        // Find Next; gives the status bar's texts.
        string Search(string[] logged, bool up, params string[] terms)
        {
            ILogService log = (ILogService)_registry.GetService(typeof(ILogService));
            Form view = ((IApplication)log).View;
            view.Invoke(new MethodInvoker(() =>
            {
                ((ServiceView)view).ViewVisible = true;
                TabControl tab = Descendants(view).OfType<TabControl>().First();
                tab.SelectedTab = tab.TabPages.Cast<TabPage>().First(p => p.Text == "File View");
            }));
            foreach (string text in logged)
                log.LogInfo(this, "Probe", text);
            return (string)view.Invoke(new Func<string>(() =>
            {
                view.Menu.MenuItems.Cast<MenuItem>().First(m => m.Text == "View").MenuItems.Cast<MenuItem>().First(m => m.Text == "Search...").PerformClick();
                Form search = Application.OpenForms.Cast<Form>().First(f => f.Text == "Search...");
                Descendants(search).OfType<CheckBox>().First(c => c.Text == "Search Up").Checked = up;
                // Terms are typed into the combo's edit box: its own Text setter would pick a matching item.
                ComboBox combo = Descendants(search).OfType<ComboBox>().First();
                TextBox box = (TextBox)typeof(ComboBox).GetField("textbox_ctrl", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(combo);
                foreach (string term in terms)
                {
                    box.Text = term;
                    Descendants(search).OfType<Button>().First(b => b.Text == "Find Next...").PerformClick();
                }
                search.Hide();
                ((ServiceView)view).ViewVisible = false;
                return string.Join("|", Descendants(view).OfType<StatusBar>().SelectMany(b => b.Panels.Cast<StatusBarPanel>()).Select(p => p.Text));
            }));
        }

        static object Field(object o, string name) =>
            o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);

        // Clicks the File menu item on the view's thread and answers its file dialog with the path.
        static void MenuWithFileDialog(Form view, string item, string path)
        {
            MenuItem menu = view.Menu.MenuItems.Cast<MenuItem>().First(m => m.Text == "File").MenuItems.Cast<MenuItem>().First(m => m.Text == item);
            WindowAnswers.WithFileDialog(view, path, menu.PerformClick);
        }

        static IEnumerable<Control> Descendants(Control c) => WindowAnswers.Descendants(c);
    }
}
