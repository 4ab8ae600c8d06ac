using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Collections;
using Drareno.Services;
using Drareno.Icons;
using Drareno.Logging;
using Drareno;

namespace Drareno.Controls {
	/// <summary>
	/// A status bar control that shows nothing
	/// </summary>
	public class EmptyStatusBarPanel : StatusBarPanel {
		/// <summary>
		/// Creates a borderless, owner-drawn panel
		/// </summary>
		public EmptyStatusBarPanel() {
			BorderStyle = StatusBarPanelBorderStyle.None;
			Style = StatusBarPanelStyle.OwnerDraw;
		}
	}

	/// <summary>
	/// A status panel that simply shows an activity icon
	/// </summary>
	public class ApplicationBusyPanel : EmptyStatusBarPanel {
		private static readonly int DELAY = 125;
		/// <summary>
		/// Frames 0 to 7 form the busy animation and index 8 is the idle icon. GetIcon and
		/// OnTimerTick depend on this layout.
		/// </summary>
		private static Icon[] _icons = new Icon[9];
		private QueueThread _thread;
		private System.Threading.Timer _timer;
		private bool _busy;
		private StatusBar _bar;
		private int _index;
		private Rectangle _bounds;

		static ApplicationBusyPanel() {
			_icons[0] = IconLoader.LoadIcon("Busy0.ico");
			_icons[1] = IconLoader.LoadIcon("Busy1.ico");
			_icons[2] = IconLoader.LoadIcon("Busy2.ico");
			_icons[3] = IconLoader.LoadIcon("Busy3.ico");
			_icons[4] = IconLoader.LoadIcon("Busy4.ico");
			_icons[5] = IconLoader.LoadIcon("Busy5.ico");
			_icons[6] = IconLoader.LoadIcon("Busy6.ico");
			_icons[7] = IconLoader.LoadIcon("Busy7.ico");
			_icons[8] = IconLoader.LoadIcon("Idle.ico");
		}

		/// <summary>
		/// Creates a new instance of the activity indicator
		/// </summary>
		public ApplicationBusyPanel(StatusBar bar) {
			AutoSize			= StatusBarPanelAutoSize.None;
			Width				= 28;
			// The timer is created stopped. A 125 ms period gives 8 frames per second, so one full
			// cycle takes one second.
			_timer				= new System.Threading.Timer(new TimerCallback(OnTimerTick), null, Timeout.Infinite, DELAY);
			_busy				= false;
			_thread				= new QueueThread(this);
			_bar				= bar;
			_index				= 0;
			_bounds				= new Rectangle();
		}

		/// <summary>
		/// Sets the control's busy state.
		/// </summary>
		public bool Busy {
			get {
				return _busy;
			}
			set {
				// Busy is set from the helper thread in Run. After Dispose, _timer is null and
				// setting Busy does nothing.
				if (_timer != null && _busy != value) {
					_busy = value;
					if (value) {
						_timer.Change(0, DELAY);
					} else {
						_timer.Change(Timeout.Infinite, DELAY);
					}
					if (_bar.IsHandleCreated && !_bar.IsDisposed) {
						_bar.BeginInvoke(new MethodInvoker(_bar.Invalidate));
					}
				}
			}
		}

		/// <summary>
		/// Queues a ThreadStart delegate to be executed on the helper thread
		/// </summary>
		public void PerformTask(ThreadStart task) {
			_thread.Enqueue(task);
		}

		/// <summary>
		/// Cleanly disposes for garbage collection
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (_timer != null) {
				_timer.Dispose();
				_timer = null;
			}
			if (_thread != null) {
				_thread.Terminate();
				_thread = null;
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Gets the current animation frame
		/// </summary>
		internal Icon GetIcon(StatusBarDrawItemEventArgs ev) {
			_bounds = ev.Bounds;
			// The bounds are cached so each timer tick invalidates only this panel. Until the
			// first draw they are empty.
			return _icons[Busy ? _index : 8];
		}

		/// <summary>
		/// Updates the contents of the panel
		/// </summary>
		private void OnTimerTick(object state) {
			// The timer callback runs on a thread-pool thread. Ticks are skipped while the bar has
			// no handle or has been disposed.
			if (_bar.IsHandleCreated && !_bar.IsDisposed) {
				// The index cycles 0 to 7 and never selects the idle frame.
				_index = (_index + 1) % 8;
				_bar.BeginInvoke(new MethodInvoker(delegate { _bar.Invalidate(_bounds); }));
			}
		}

		/// <summary>
		/// Represents a thread that is used to perform non-intrusive
		/// background operations.
		/// </summary>
		/// <remarks>
		/// The code in this implementation is largely self contained.
		/// </remarks>
		private class QueueThread {
			private bool _alive;
			private Thread _thread;
			private Queue _queue;
			private ApplicationBusyPanel _panel;

			/// <summary>
			/// Creates and starts a background helper thread to perform (mostly)
			/// non-intrusive background operations.
			/// </summary>
			public QueueThread(ApplicationBusyPanel panel) {
				RegistryEvents.Shutdown	+= new EventHandler(OnShutdown);
				_panel					= panel;
				_alive					= true;
				_queue					= new Queue();
				_thread					= new Thread(new ThreadStart(Run));
				
				// Queued tasks run in a single-threaded apartment. As a background thread, it does
				// not keep the process alive.
				_thread.SetApartmentState(ApartmentState.STA);
				_thread.Name			= "QueueThread";
				_thread.IsBackground	= true;
				_thread.Start();
			}

			/// <summary>
			/// Terminates the thread when the application is shut down.
			/// </summary>
			private void OnShutdown(object source, EventArgs args) {
				Terminate();
			}

			/// <summary>
			/// Terminates the thread
			/// </summary>
			public void Terminate() {
				if (_alive) {
					_alive		 = false;
					// The pulse wakes Run from Monitor.Wait so it sees _alive is false and leaves
					// its loop.
					lock (_thread) {
						Monitor.Pulse(_thread);
					}
				}
				RegistryEvents.Shutdown -= new EventHandler(OnShutdown);
			}

			/// <summary>
			/// Enqueues an operation to be performed.
			/// </summary>
			public void Enqueue(ThreadStart client) {
				// A delegate equal to one already queued, with the same target and method, is not
				// queued again.
				if (!_queue.Contains(client)) {
					lock (_queue.SyncRoot) {
						_queue.Enqueue(client);
					}
					lock (_thread) {
						Monitor.Pulse(_thread);
					}
				}
			}

			/// <summary>
			/// Runs the thread in an infinite loop.
			/// </summary>
			private void Run() {
				while (_alive) {
					while (_alive && _queue.Count > 0) {
						_panel.Busy = true;
						// The lock is held while the task runs, so Enqueue blocks until the
						// current task returns.
						lock (_queue.SyncRoot) {
							ThreadStart current = _queue.Dequeue() as ThreadStart;
							if (current != null) {
								try {
									current();
								} catch (Exception err) {
									LogService.LogError(this, "Run", "*PANIC* Exception in QueueThread Context. Client=" + current.GetType().FullName, err);
								}
							}
						}
					}
					// Busy is cleared only after the queue is empty.
					_panel.Busy = false;
					lock (_thread) {
						if (_alive && _queue.Count == 0) {
							Monitor.Wait(_thread);
						}
					}
				}
			}
		}
	}
}
