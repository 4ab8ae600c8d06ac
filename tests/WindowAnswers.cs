using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Tests
{
    // What the window tests share: walking a window's controls, and answering a file dialog as a user would.
    static class WindowAnswers
    {
        public static IEnumerable<Control> Descendants(Control c) =>
            c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(Descendants(x)));

        // Runs the action, whose file dialog gets the path typed into its name box and Save/Open pressed.
        public static void WithFileDialog(Form owner, string path, Action open)
        {
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f != owner && f.Visible && f.Modal).ToArray())
                {
                    Control[] all = Descendants(dialog).ToArray();
                    ComboBox name = all.OfType<ComboBox>().FirstOrDefault(c => c.DropDownStyle == ComboBoxStyle.DropDown);
                    Button ok = all.OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == "Save" || b.Text.Replace("&", "") == "Open");
                    if (name == null || ok == null)
                        continue;
                    timer.Stop();
                    name.Text = path;
                    ok.PerformClick();
                    return;
                }
            };
            timer.Start();
            open();
            timer.Dispose();
        }

        // Runs the action, whose modal dialog or message box gets the named button pressed.
        public static void Pressing(Form owner, string button, Action act)
        {
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != owner && f.Visible && f.Modal);
                Button b = dialog == null ? null : Descendants(dialog).OfType<Button>().FirstOrDefault(x => x.Text == button);
                if (b != null)
                    b.PerformClick();
            };
            timer.Start();
            act();
            timer.Dispose();
        }
    }
}
