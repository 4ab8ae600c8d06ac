using System;
using System.Windows.Forms;

namespace CytaVik.Gear.RegistryEditor
{
    static class Program
    {
        /// <summary>
        /// The registry editor's entry point.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new FormGearRegEditor());
        }
    }
}
