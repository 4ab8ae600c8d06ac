using System;
using Drareno.Services;

namespace Drareno.Launcher
{
    static class Program
    {
        /// <summary>
        /// Creates the service registry; the log service, RegEditor, ApplicBar and the registered tools run on
        /// their own threads until ServiceRegistry.Exit.
        /// </summary>
        [STAThread]
        static void Main()
        {
            ServiceRegistry.GetInstance();
        }
    }
}
