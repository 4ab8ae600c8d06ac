using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Drareno.Controls;
using Drareno.Serial;
using Drareno.Services;

namespace Drareno.Applic
{
	/// <summary>
	/// Main window of a service. It can be shown and hidden from any thread, registers itself in
	/// the service bar, offers the About box, and is torn down by Stop on its own thread. Closing
	/// it by the user only hides it.
	/// </summary>
	public abstract class ServiceView : ServiceViewBase, IFormContainer, IMessageBoxContainer
	{
		private IApplication _model;
		private bool _visible;
		private bool _exiting;
		private bool _inBar;
		private Size _viewSize;
		private AboutDialog _aboutDialog;
		private IconMenuItem _aboutItem;
		private MenuItem _dummyItem;

		private delegate void BoolDlg(bool flag);

		protected ServiceView() : this(null)
		{
		}

		/// <summary>
		/// A view created without a model gets the one CreateApplication makes, when first asked.
		/// </summary>
		protected ServiceView(IApplication model)
		{
			_model = model;
			_visible = false;
			_exiting = false;
			_inBar = false;

			StartPosition = FormStartPosition.Manual;
			ClientSize = DefaultWindowSize;
			MinimumSize = DefaultMinWindowSize;
			Location = DefaultLocation;

			_aboutDialog = new AboutDialog(this);
			_aboutItem = new IconMenuItem("About...", "Info.ico");
			_aboutItem.Click += new EventHandler(OnClickAbout);

			// Hidden place holder that ends the views' context menus.
			_dummyItem = new MenuItem("-");
			_dummyItem.Visible = false;

			RegistryEvents.Shutdown += new EventHandler(OnShutdown);
		}

		#region Model

		/// <summary>
		/// The application this view shows.
		/// </summary>
		public IApplication Model
		{
			get
			{
				if (_model == null)
				{
					_model = CreateApplication();
				}
				return _model;
			}
		}

		/// <summary>
		/// Creates the model of a view that was built without one; none by default.
		/// </summary>
		protected virtual ApplicationBase CreateApplication()
		{
			return null;
		}

		/// <summary>
		/// Image of the view in lists and menus; the window icon by default.
		/// </summary>
		public virtual Image LoadImage()
		{
			return Icon != null ? Icon.ToBitmap() : null;
		}

		#endregion

		#region Menu items

		/// <summary>
		/// Opens the About box of the view's assembly.
		/// </summary>
		public MenuItem AboutItem
		{
			get { return _aboutItem; }
		}

		public MenuItem DummyItem
		{
			get { return _dummyItem; }
		}

		private void OnClickAbout(object sender, EventArgs e)
		{
			if (_aboutDialog != null && !_aboutDialog.IsDisposed)
			{
				_aboutDialog.Title = Text;
				_aboutDialog.Icon = Icon;
				_aboutDialog.Show();
				_aboutDialog.BringToFront();
			}
		}

		#endregion

		#region Visibility

		/// <summary>
		/// Privileged views are toggled by the service bar only in its debug mode.
		/// </summary>
		public virtual bool Privileged
		{
			get { return false; }
		}

		/// <summary>
		/// Whether the view is meant to be shown; setting it shows or hides the window on its own
		/// thread.
		/// </summary>
		public bool ViewVisible
		{
			get { return _visible; }
			set
			{
				if (InvokeRequired)
				{
					Invoke(new BoolDlg(SetViewVisible), new object[] { value });
				}
				else
				{
					SetViewVisible(value);
				}
			}
		}

		private void SetViewVisible(bool visible)
		{
			_visible = visible;
			Visible = visible;
			if (visible)
			{
				if (WindowState == FormWindowState.Minimized)
				{
					WindowState = FormWindowState.Normal;
				}
				Activate();
			}
		}

		/// <summary>
		/// True from the start of the tear-down on.
		/// </summary>
		public bool Exiting
		{
			get { return _exiting; }
		}

		/// <summary>
		/// Remembers the client size of the normal window, so it can be set again after the view
		/// was hidden or minimized; until then the view keeps the size it was built with.
		/// </summary>
		protected void StoreClientSize()
		{
			if (WindowState == FormWindowState.Normal && !ClientSize.IsEmpty)
			{
				_viewSize = ClientSize;
			}
		}

		protected void RestoreClientSize()
		{
			if (WindowState == FormWindowState.Normal && !_viewSize.IsEmpty)
			{
				ClientSize = _viewSize;
			}
		}

		/// <summary>
		/// The user's close only hides a modeless view; the view ends with Stop or the
		/// application.
		/// </summary>
		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			if (!_exiting && !Modal && e.CloseReason == CloseReason.UserClosing)
			{
				e.Cancel = true;
				ViewVisible = false;
			}
			base.OnFormClosing(e);
		}

		#endregion

		#region Properties

		/// <summary>
		/// Adds the window's size and place to the persisted properties.
		/// </summary>
		protected override ViewProperties ViewProperties
		{
			get
			{
				ViewProperties props = base.ViewProperties;
				props.ClientSize = _viewSize.IsEmpty ? ClientSize : _viewSize;
				props.Location = Location;
				props.State = WindowState == FormWindowState.Maximized ? FormWindowState.Maximized : FormWindowState.Normal;
				return props;
			}
			set
			{
				// Size and place still at the container's defaults were never stored, so the
				// view keeps its own.
				ViewProperties defaults = value != null ? CreateViewProperties() : null;
				if (value != null && (value.ClientSize != defaults.ClientSize || value.Location != defaults.Location))
				{
					if (!value.ClientSize.IsEmpty)
					{
						_viewSize = value.ClientSize;
						RestoreClientSize();
					}
					if (SystemInformation.VirtualScreen.Contains(value.Location))
					{
						Location = value.Location;
					}
					if (value.State != FormWindowState.Minimized)
					{
						WindowState = value.State;
					}
				}
				base.ViewProperties = value;
			}
		}

		#endregion

		#region Forms and message boxes

		/// <summary>
		/// The view's own forms; derived views add theirs to the list.
		/// </summary>
		protected virtual ArrayList FormsList
		{
			get
			{
				ArrayList list = new ArrayList();
				list.Add(_aboutDialog);
				return list;
			}
		}

		/// <summary>
		/// The view's message boxes; derived views add theirs to the list.
		/// </summary>
		protected virtual ArrayList MessageBoxList
		{
			get { return new ArrayList(StaticBoxes); }
		}

		public Form[] Forms
		{
			get { return (Form[])FormsList.ToArray(typeof(Form)); }
		}

		public MessageBoxInfo[] MessageBoxes
		{
			get { return (MessageBoxInfo[])MessageBoxList.ToArray(typeof(MessageBoxInfo)); }
		}

		#endregion

		#region Service bar

		protected void RegisterInBar()
		{
			RegisterInBar(null);
		}

		/// <summary>
		/// Adds a button for this view to the service bar. Its drop-down menu shows and hides the
		/// view, followed by the given items.
		/// </summary>
		protected void RegisterInBar(MenuItem[] items)
		{
			ContextMenu menu = new ContextMenu();
			MenuItem showItem = new IconMenuItem("Show", "Show.ico");
			showItem.Click += new EventHandler(OnClickShow);
			MenuItem hideItem = new IconMenuItem("Hide", "Hide.ico");
			hideItem.Click += new EventHandler(OnClickHide);
			menu.MenuItems.Add(showItem);
			menu.MenuItems.Add(hideItem);
			if (items != null)
			{
				menu.MenuItems.AddRange(items);
			}
			_inBar = true;
			ApplicBar.Instance.Add(this, menu);
		}

		private void OnClickShow(object sender, EventArgs e)
		{
			if (!Privileged || ApplicBar.Instance.PrivilegedMode)
			{
				ViewVisible = true;
			}
		}

		private void OnClickHide(object sender, EventArgs e)
		{
			ViewVisible = false;
		}

		#endregion

		#region Stop

		/// <summary>
		/// Tears the view down on its own thread: ExecStop, then the window is disposed. From
		/// another thread the tear-down is queued, since callers may hold the view's lock, which
		/// disposing takes as well.
		/// </summary>
		public void Stop()
		{
			if (InvokeRequired)
			{
				BeginInvoke(new MethodInvoker(StopView));
			}
			else
			{
				StopView();
			}
		}

		/// <summary>
		/// Called by the model when it stops.
		/// </summary>
		public void DisposeView()
		{
			Stop();
		}

		private void StopView()
		{
			if (!_exiting && !IsDisposed)
			{
				ExecStop();
				Dispose();
			}
		}

		/// <summary>
		/// Views still running when the registry shuts down stop themselves.
		/// </summary>
		private void OnShutdown(object source, EventArgs args)
		{
			if (!_exiting && IsHandleCreated)
			{
				// Waits for the tear-down: the application exits next, and Mono's Application.Exit
				// raises Closing on this thread while it holds the list of forms, which a view still
				// disposing its forms on its own thread waits for.
				if (InvokeRequired) Invoke(new MethodInvoker(StopView)); else StopView();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				RegistryEvents.Shutdown -= new EventHandler(OnShutdown);
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Leaves the service bar and disposes the view's forms; derived views release their own
		/// parts after calling it.
		/// </summary>
		protected virtual void ExecStop()
		{
			_exiting = true;
			if (_inBar)
			{
				_inBar = false;
				ApplicBar.Instance.Remove(this);
			}
			Visible = false;
			foreach (Form form in Forms)
			{
				if (form != null && form != this)
				{
					form.Dispose();
				}
			}
		}

		#endregion
	}
}
