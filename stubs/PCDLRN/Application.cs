// Stand-in for PC-DMIS automation (the PCDLRN COM type library of the CMM software and its machine).
// Plain: no CMM and no COM. It keeps the part programs, commands and features the Gear code creates, and
// executing a part program "measures" every feature at its nominal points, so the hits read back are
// computed from the code's own input. Only the members the Gear code calls exist.
using System;
using System.Collections.Generic;

namespace PCDLRN
{
    public interface IApplication
    {
        PartPrograms PartPrograms { get; }
        void WriteRegistryString(string section, string entry, string value, bool global);
    }

    /// <summary>The PC-DMIS application object; created directly (Mono has no COM activation).</summary>
    public class Application : IApplication
    {
        private readonly Dictionary<string, object> registry = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        public Application()
        {
            PartPrograms = new PartPrograms(this);
            Machines = new Machines();
            ApplicationSettings = new ApplicationSettings();
        }

        public PartPrograms PartPrograms { get; private set; }
        public PartProgram ActivePartProgram { get { return PartPrograms.Active; } }
        public Machines Machines { get; private set; }
        public ApplicationSettings ApplicationSettings { get; private set; }
        public bool Visible { get; set; }
        public string VersionString { get { return "4.2 MR1"; } }

        public void Maximize() { }
        public void Quit() { PartPrograms.CloseAll(); }

        public int GetRegistryInt(string section, string entry, int defaultValue) { return Convert.ToInt32(GetRegistry(section, entry, defaultValue)); }
        public double GetRegistryDouble(string section, string entry, double defaultValue) { return Convert.ToDouble(GetRegistry(section, entry, defaultValue)); }
        public string GetRegistryString(string section, string entry, string defaultValue) { return Convert.ToString(GetRegistry(section, entry, defaultValue)); }
        public void WriteRegistryInt(string section, string entry, int value, bool global = false) { registry[section + "\\" + entry] = value; }
        public void WriteRegistryDouble(string section, string entry, double value, bool global = false) { registry[section + "\\" + entry] = value; }
        public void WriteRegistryString(string section, string entry, string value, bool global = false) { registry[section + "\\" + entry] = value; }

        private object GetRegistry(string section, string entry, object defaultValue)
        {
            object value;
            return registry.TryGetValue(section + "\\" + entry, out value) ? value : defaultValue;
        }
    }

    public class ApplicationSettings
    {
        public int WarnOkRotPh9 { get; set; }
        public int WarnOkMovPh9 { get; set; }
        public int WarnOKUsePh9 { get; set; }
    }

    public delegate void OpenRemotePanelDialogHandler(PartProgram PartProg, int DialogId, int hWnd, string Message, int BtnId1, int BtnId2, int BtnId3, int BtnId4, int DefaultBtn);
    public delegate void StatusMessageHandler(string Msg);

    /// <summary>Application events; nothing raises the remote panel dialog here.</summary>
    public class ApplicationObjectEvents
    {
        public ApplicationObjectEvents(Application app) { }
        public event OpenRemotePanelDialogHandler OnOpenRemotePanelDialog;
        public event StatusMessageHandler OnUpdateStatusMessage;
    }

    public class Machines
    {
        private readonly List<Machine> list = new List<Machine> { new Machine("CMM1") };
        public int Count { get { return list.Count; } }
        /// <summary>1-based.</summary>
        public Machine Item(int index) { return list[index - 1]; }
    }

    public delegate void MachineCommandHandler(int Code);
    public delegate void LearnHitHandler(double X, double Y, double Z, double I, double J, double K);

    public class Machine
    {
        public Machine(string name) { Name = name; ProbePosition = new PointData(); }
        public string Name { get; private set; }
        public PointData ProbePosition { get; private set; }
        public event MachineCommandHandler Command;
        public event LearnHitHandler LearnHit;
    }

    public class PointData
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }
        public double I { get; set; }
        public double J { get; set; }
        public double K { get; set; }
    }

    /// <summary>Machine-to-part transformation. The stand-in measures in part coordinates, so it is the identity.</summary>
    public class DmisMatrix
    {
        public void TransformDataForward(ref PointData data, ENUM_TRANSFORMATION_TYPES type, ENUM_PLANE_TYPE plane) { }
        public void TransformDataBack(ref PointData data, ENUM_TRANSFORMATION_TYPES type, ENUM_PLANE_TYPE plane) { }
    }
}
