using System;
using System.Threading;
using System.Windows.Forms;
using Drareno.Logging;
using Drareno.Services;
using Drareno.Services.Log;
using Drareno.Services.Persistence;
using Drareno.Persistence;

namespace Drareno.Applic {
public delegate void ApplicationInit();

/// <summary>
/// Starts a named STA thread that runs the init delegate and then a message loop until that
/// thread's loop ends.
/// </summary>
public class ApplicationStarter {

  public ApplicationStarter(string name, ApplicationInit init) : this(name, init, true) { }

  public ApplicationStarter(string name, ApplicationInit init, bool blocking) {
    // Under Mono the applications share one UI thread: the X11 driver hands a scrolled window's
    // NoExpose event to whichever UI thread reads first, and the scrolling thread then waits for
    // it forever. A host that shows a form when the first application starts lends its thread,
    // and a blocking start waits there for its init. Without host forms they share the first
    // starter's thread, where a blocking start from another thread keeps its own thread, since
    // its caller may hold a lock the shared thread waits for.
    for (int i = 0; !_begun && Type.GetType("Mono.Runtime") != null && i < Application.OpenForms.Count; i++)
      if (_shared == null && Application.OpenForms[i].Visible) _shared = _host = Application.OpenForms[i];
    _begun = true;
    if (_shared != null && _shared == _host && blocking && _shared.InvokeRequired) {
      _shared.Invoke(init);
      return;
    }
    if (_shared != null && !_shared.InvokeRequired) {
      init();
      return;
    }
    if (_shared != null && !blocking) {
      _shared.BeginInvoke(init);
      return;
    }
    if (blocking) {
      this.Debug("<ctor>", init, "create Event");
      _event = new ManualResetEvent(false);
    }
    _init = init;
    this.Debug("<ctor>", init, "start Thread");
    Thread t = new Thread(new ThreadStart(this.Run));
    t.SetApartmentState(ApartmentState.STA);
    t.Name = name;
    t.Start();
    // When blocking, the constructor returns only after init has finished on the new thread, so
    // controls it created already exist.
    if (blocking) {
      this.Debug("<ctor>", init, "wait for Event...");
      _event.WaitOne();
      _event.Close();
      _event = null;
    }
    this.Debug("<ctor>", init, "done.");
  }

  private void Run() {
    ApplicationInit init = _init;
    this.Debug("Run", init, "init Application");
    Control shared = null;
    if (_shared == null && Type.GetType("Mono.Runtime") != null && Application.OpenForms.Count == 0) {
      shared = new Control();
      if (shared.Handle != IntPtr.Zero) _shared = shared;
    }
    // Init runs on the new thread before its message loop, so forms and controls it creates belong
    // to this thread.
    _init();
    _init = null;
    // Signalled only after init returns; if init throws, the event is never set and a blocking
    // constructor waits forever.
    if (_event != null) {
      this.Debug("Run", init, "set Event");
      _event.Set();
    }
    this.Debug("Run", init, "start Message Loop");
    try {
      // Runs a message loop without a main form; it lasts until Application.ExitThread or
      // Application.Exit ends it.
      Application.Run();
    } catch (ThreadAbortException) {
      // The host unloads its domain while the loop still runs (a test host after its last test).
    } catch (Exception e) {
      string msg = e.ToString();
      if (e.InnerException != null)
        msg += "\n\n----------Inner Exception:----------\n" + e.InnerException.ToString();
      MessageBox.Show(msg, "[ApplicationStarter.run] <<Panic>>", MessageBoxButtons.OK, MessageBoxIcon.Stop);
    }
    if (shared != null) _shared = null;
    this.Debug("Run", init, "Thread terminating.");
  }

  /// <summary>
  /// Ends the shared thread's message loop once its applications have stopped; a host's loop is
  /// the host's own.
  /// </summary>
  internal static void ExitShared() {
    Control shared = _shared;
    if (shared != null && shared == _host) _shared = _host = null;
    else if (shared != null) shared.BeginInvoke(new MethodInvoker(Application.ExitThread));
  }

  private void Debug(String m, ApplicationInit i, String s) {
  }

  private static Control _shared;
  private static Form _host;
  private static bool _begun;
  private ManualResetEvent _event;
  private ApplicationInit _init;
}

}
