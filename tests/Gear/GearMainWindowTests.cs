using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using RalraNor.Gear;
using Xunit;

namespace Tests.Gear
{
    // The window's plot server runs in Drareno's service registry: the collection's fixture starts and ends it.
    [Collection("Drareno registry")]
    public class GearMainWindowTests
    {
        // Behind the licence check (the test sets the module flags itself): the main window loads, a bevel and a
        // cylindrical gear file are made through File > New, and Define, Align, Measure and Evaluate each open
        // their window with its controls laid out.
        [Fact]
        public void MainWindowOpensEachJobFormForBevelAndCylindricalFiles()
        {
            // Under Mono's X11 driver two UI threads can take each other's window events, so the main window runs
            // on the thread of Drareno's windows, as one UI thread.
            Form drareno = (Form)typeof(global::Drareno.Services.ServiceRegistry).Assembly.GetType("Drareno.RegEditor.RegEditor")
                .GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            Exception failure = null;
            drareno.Invoke(new MethodInvoker(() =>
            {
                try { OpenJobForms(); }
                catch (Exception e) { failure = e; }
            }));
            if (failure != null)
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(failure).Throw();
        }

        static void OpenJobForms()
        {
            // Fresh options: the main window creates its defaults again.
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\SOLLETIX\Gear\Options", false);
            var main = new FormMain();
            main.isModGearOK = true;
            main.isModBevelGearOK = true;
            // Closing the main window ends the process; the test only disposes it.
            typeof(Form).GetEvent("Closed").RemoveEventHandler(main, Delegate.CreateDelegate(typeof(EventHandler), main, "FormMain_Closed"));
            string name = "h" + Guid.NewGuid().ToString("N").Substring(0, 8);
            var answer = new Timer { Interval = 200 };
            answer.Tick += (s, e) => AnswerDialog(main);
            answer.Start();
            try
            {
                main.Show();            // the Open dialog it shows at start is cancelled
                Application.DoEvents();

                NewFile(main, name + "bv", 0);
                Assert.True(File.Exists(Path.Combine(main.DefaultGearPath, name + "bv.pdg")));
                Jobs(main, () => main.frmBVGDefine, () => main.frmBVGAlign, () => main.frmBVGMasterFlankMeasure, () => main.frmBVGEval);

                NewFile(main, name + "cy", 1);
                Assert.True(File.Exists(Path.Combine(main.DefaultGearPath, name + "cy.pdg")));
                Jobs(main, () => main.frmCYGDefine, () => main.frmCYGAlign, () => main.frmCYGMeasure, () => main.frmCYGEval);
            }
            finally
            {
                answer.Dispose();
                main.Hide();
                foreach (string f in Directory.GetFiles(main.DefaultGearPath, name + "*"))
                    File.Delete(f);
            }
        }

        static void NewFile(FormMain main, string name, int gearType)
        {
            typeof(FormMain).GetMethod("newToolStripMenuItem_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, new object[] { main, EventArgs.Empty });
            Application.DoEvents();
            FormNewGearFile dialog = main.frmNewFile;
            dialog.txtPartName.Text = name;
            dialog.cboGearType.SelectedIndex = gearType;
            typeof(FormNewGearFile).GetMethod("btnOK_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dialog, new object[] { dialog, EventArgs.Empty });
            Application.DoEvents();
        }

        // Define, Align, Measure and Evaluate from the menu; each window is open when its job has run.
        static void Jobs(FormMain main, Func<Form> define, Func<Form> align, Func<Form> measure, Func<Form> evaluate)
        {
            main.defineGearToolStripMenuItem_Click(main, EventArgs.Empty);
            AssertShown(define(), "Define");
            main.alignGearToolStripMenuItem_Click(main, EventArgs.Empty);
            AssertShown(align(), "Align");
            main.measureGearToolStripMenuItem_Click(main, EventArgs.Empty);
            AssertShown(measure(), "Measure");
            main.evaluateGearToolStripMenuItem_Click(main, EventArgs.Empty);
            AssertShown(evaluate(), "Evaluate");
        }

        // The window is shown with its controls, none lying over a visible sibling.
        static void AssertShown(Form form, string job)
        {
            Application.DoEvents();
            {
                Assert.True(form != null && form.Visible && !form.IsDisposed, job);
                Assert.True(form.Controls.Count > 0, form.Name);
                foreach (Control parent in new Control[] { form }.Concat(Descendants(form)))
                {
                    Control[] kids = parent.Controls.Cast<Control>().Where(c => c.Dock == DockStyle.None && !(parent is TableLayoutPanel)).ToArray();
                    for (int i = 0; i < kids.Length; i++)
                        for (int j = i + 1; j < kids.Length; j++)
                            Assert.False(kids[i].Bounds.IntersectsWith(kids[j].Bounds) && kids[i].Visible && kids[j].Visible,
                                form.Name + ": " + kids[i].Name + " over " + kids[j].Name);
                }
            }
        }

        // Answers the modal dialogs of the run as a user would: the start-up Open dialog is cancelled, a question
        // gets its first button (Yes/OK).
        static void AnswerDialog(FormMain main)
        {
            Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.Visible);
            if (dialog == null)
                return;
            Button[] buttons = Descendants(dialog).OfType<Button>().ToArray();
            Func<string, Button> find = text => buttons.FirstOrDefault(b => b.Text.Replace("&", "") == text);
            Button button = find("Open") != null ? find("Cancel") : find("Yes") ?? find("OK") ?? buttons.FirstOrDefault();
            button?.PerformClick();
        }

        static System.Collections.Generic.IEnumerable<Control> Descendants(Control c) => WindowAnswers.Descendants(c);
    }
}
