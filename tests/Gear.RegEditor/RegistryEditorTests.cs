/*
 * Checks that the Gear options a form reads from the current user's registry survive a round trip
 * through an exported text file. The test seeds every GearRegistryKeys property into the Options
 * key, shows FormGearRegEditor, and reads the form's private m_keysGear field by reflection. It
 * then invokes the export and import handlers with a scripted file dialog, compares every property
 * against the loaded snapshot, and invokes the restore handler for a third comparison. The finally
 * block removes the file and the key, then rewrites any values the user had before.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CytaVik.Gear.RegistryEditor;
using Microsoft.Win32;
using Xunit;

namespace Tests.Gear.RegEditor
{
    public class RegistryEditorTests
    {
        // Export to a .txt and Import it back through the form's own buttons gives the options read at load.
        [Fact]
        public void ExportedOptionsImportBackEqual()
        {
            // The user's own Gear options are put back afterwards.
            System.Collections.Generic.Dictionary<string, object> saved;
            using (RegistryKey options = Registry.CurrentUser.CreateSubKey(@"Software\SOLLETIX\Gear\Options"))
            {
                saved = options.GetValueNames().ToDictionary(n => n, n => options.GetValue(n));
                // Seeds one value per property, chosen by property type: bool gets True, string
                // gets its name plus text, and every other type gets 2, so each property holds a
                // known non-empty value before load.
                foreach (PropertyInfo p in typeof(GearRegistryKeys).GetProperties())
                    options.SetValue(p.Name, p.PropertyType == typeof(bool) ? "True" : p.PropertyType == typeof(string) ? p.Name + " text" : "2");
                options.SetValue("Language", "German");
            }
            string file = Path.Combine(Path.GetTempPath(), "gear-options-" + Guid.NewGuid() + ".txt");
            var form = new FormGearRegEditor();
            try
            {
                form.Show();
                Application.DoEvents();
                var loaded = (GearRegistryKeys)Field(form, "m_keysGear");
                Assert.Equal(Languages.German, loaded.Language);

                Click(form, "btnExport_Click", file);
                Assert.True(File.Exists(file));
                Click(form, "btnImport_Click", file);

                var imported = (GearRegistryKeys)Field(form, "m_keysGear");
                // A distinct instance shows that import built a new object, so the equality loop
                // below is not comparing one object with itself.
                Assert.NotSame(loaded, imported);
                foreach (PropertyInfo p in typeof(GearRegistryKeys).GetProperties())
                    Assert.Equal(p.GetValue(loaded), p.GetValue(imported));

                // Restore brings back every option read at load.
                form.GetType().GetMethod("btnRestore_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { form, EventArgs.Empty });
                var restored = (GearRegistryKeys)Field(form, "m_keysGear");
                foreach (PropertyInfo p in typeof(GearRegistryKeys).GetProperties())
                    Assert.Equal(p.GetValue(loaded), p.GetValue(restored));
            }
            finally
            {
                form.Dispose();
                File.Delete(file);
                Registry.CurrentUser.DeleteSubKeyTree(@"Software\SOLLETIX\Gear\Options");
                // The key was deleted outright, so when the user had no values beforehand it is
                // left absent rather than recreated empty.
                if (saved.Count > 0)
                    using (RegistryKey options = Registry.CurrentUser.CreateSubKey(@"Software\SOLLETIX\Gear\Options"))
                        foreach (var value in saved)
                            options.SetValue(value.Key, value.Value);
            }
        }

        static object Field(Form form, string name) =>
            form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);

        // Runs a button handler whose file dialog is answered with the given path, as a user would type it.
        static void Click(Form form, string handler, string path) =>
            WindowAnswers.WithFileDialog(form, path, () =>
                form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { form, EventArgs.Empty }));
    }
}
