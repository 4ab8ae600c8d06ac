/*
 * Shows the service registry in a three-tab dialog: a list of services, a property view and a scan
 * view. It also has a status bar with the registry state and the next service id. A single static
 * instance is kept. Init stores the registry, subscribes to registry events and passes StartApp,
 * which builds that instance, to an ApplicationStarter. Registry events either rebuild the
 * contents on the UI thread or, on termination, unsubscribe and stop the dialog. UpdateContents
 * fills _types, _services, the list rows and the combo items in the same order, and the
 * index-based actions below rely on those positions matching.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Reflection;
using System.ComponentModel;
using System.Collections;

using Drareno.Icons;
using Drareno.Applic;
using Drareno.Serial;
using Drareno.Controls;
using Drareno.Services;

namespace Drareno.RegEditor
{
	/// <summary>
	/// Dialog to inspect and edit the service registry.
	/// </summary>
	internal class RegEditor : ServiceDialog, IMessageBoxContainer
	{
		// Properties
		public override bool Privileged { get { return true; } }
		protected override ViewProperties ViewProperties
		{
			get
			{
				RegEditorProperties  p = base.ViewProperties as RegEditorProperties;
				// SelectedIndex is -1 when no tab is selected, so it is clamped to 0 before being
				// stored. The cast expects the base object to be a RegEditorProperties, as created
				// by CreateViewProperties.
				p.SelectedPage = Math.Max(0,tab.SelectedIndex);
				p.ViewStatus   = regView.ViewStatus;
				return p;
			}
			set
			{
				RegEditorProperties p = value as RegEditorProperties;
				if (p != null)
				{
					tab.SelectedIndex = p.SelectedPage;
					regView.ViewStatus= p.ViewStatus;
				}
				base.ViewProperties = value;
			}
		}
		/// <summary>
		/// Adds the shutdown box to the forms the base class handles.
		/// </summary>
		protected override System.Collections.ArrayList FormsList
		{
			get 
			{
				System.Collections.ArrayList list = base.FormsList;
				list.Add(_shutdownBox);
				return list;
			}
		}
		/// <summary>
		/// Adds this dialog's confirmation boxes to those collected by the base class.
		/// </summary>
		protected override System.Collections.ArrayList MessageBoxList
		{
			get 
			{
				System.Collections.ArrayList list = base.MessageBoxList;
				list.AddRange(_msgBoxes);
				return list;
			}
		}

		// Execution
		internal static void Init (ServiceRegistry r)
		{
			// Must run before StartApp, because the constructor and UpdateContents read _registry.
			_registry   = r;
			RegistryEvents.RegistryStateChanged += new ServiceEvent(OnRegistryChanged);
			RegistryEvents.ServiceAdded         += new ServiceEvent(OnRegistryChanged);
			RegistryEvents.ServiceRemoved       += new ServiceEvent(OnRegistryChanged);
			new ApplicationStarter ("RegEditor", new ApplicationInit (StartApp), false);
		}

		private static void StartApp ()
		{
			new RegEditor();
		}

		private static void OnRegistryChanged (object source, ServiceEventArgs args)
		{
			if (_instance != null)
			{
				// On termination, the handlers are removed. A new delegate built from the same
				// static method compares equal, so -= detaches the original subscription. After
				// that, the instance is stopped and cleared so no later event touches it.
				if (args.Tag == ServiceEventArgs.OpCode.RegistryTerminating)
				{
					// Unregister Registry Domain
					RegistryEvents.RegistryStateChanged -= new ServiceEvent(OnRegistryChanged);
					RegistryEvents.ServiceAdded         -= new ServiceEvent(OnRegistryChanged);
					RegistryEvents.ServiceRemoved       -= new ServiceEvent(OnRegistryChanged);
					_registry = null;

					// Force Stop
					_instance.Stop();
					_instance = null;
				}
				else if (_instance.IsHandleCreated)
				{
					// Registry events may arrive on another thread, so the refresh is marshalled
					// to the UI thread; BeginInvoke needs the handle created in the constructor.
					// Events before that are shown by the constructor's own UpdateContents.
					_instance.BeginInvoke(new EmptyDelegate(_instance.UpdateContents));
				}
			}
		}

		/// <summary>
		/// _shutdownBox is set to null after disposal, so a repeated stop does not dispose it
		/// twice.
		/// </summary>
		protected override void ExecStop ()
		{
			// Stop Base Class
			base.ExecStop();

			// Dispose Shutdown Box
			if (_shutdownBox != null)
			{
				_shutdownBox.Dispose();
				_shutdownBox = null;
			}
		}

		protected override ViewProperties CreateViewProperties ()
		{
			return new RegEditorProperties();
		}

		#region Constructor

		private static ServiceRegistry _registry;
		private static RegEditor       _instance;

		private TabControl     tab;
		private RegistryView   regView;
		private PropertyView   propView;
		private ScanView       scanView;

		private StatusBarPanel nextServIdPanel;
		private StatusBarPanel regStatusPanel;

		private ArrayList _types;
		private ArrayList _services;

		private string _nextServIdText;
		private string _regStatusText;

		/// <summary>Message Boxes to display :</summary>
		private MessageBoxInfo[] _msgBoxes;

		private ShutdownBox _shutdownBox;
		private Thread _thread;
		
		private RegEditor()
		{
			// Set first so that the static event handler and RegEditorApplic.CreateView can reach
			// the dialog while it is still being built.
			_instance = this;

			_types    = new ArrayList();
			_services = new ArrayList();

			// Index 0 is the only entry. Unregister(int) uses it and temporarily extends its text.
			_msgBoxes = new MessageBoxInfo[]
			{	
				// (0) - Confirmation before a service is unregistered
				new MessageBoxInfo(
				this,
				"UnregisterService",
				"Really unregister Service",
				"Unregister a Service...",
				MessageBoxButtons.YesNo,
				MessageBoxIcon.Warning)
			};

			_shutdownBox          = new ShutdownBox();

			//--- Execute the auto-generated designer code
			tab                   = new TabControl();
			propView              = new PropertyView(this);
			regView               = new RegistryView(this);
			scanView              = new ScanView(this);

			//
			// statusBar
			//
			StatusBar statusBar = new BorderStatusBar();
			StatusBarPanel mainPanel = new EmptyStatusBarPanel();
			nextServIdPanel = new EmptyStatusBarPanel();
			regStatusPanel  = new EmptyStatusBarPanel();

			((System.ComponentModel.ISupportInitialize)(mainPanel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(nextServIdPanel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(regStatusPanel)).BeginInit();
			this.SuspendLayout();
			// 
			// tab
			//
			tab.TabPages.Add(regView);
			tab.TabPages.Add(propView);
			tab.TabPages.Add(scanView);
			tab.Name = "tab";
			tab.Dock = DockStyle.Fill;
			tab.Padding = new System.Drawing.Point(8, 3);
			tab.SelectedIndex = 0;
			tab.SelectedIndexChanged += new EventHandler(OnSelectedTabPageChanged);
			tab.ContextMenu = new ContextMenu 
			(
				new MenuItem[] { LanguageItem, AboutItem, DummyItem }
			);
			
			//
			// statusBar
			//
			this.Controls.Add(tab);
			statusBar.Location = new System.Drawing.Point(0, 432);
			statusBar.Name = "statusBar";
			statusBar.ShowPanels = true;
			statusBar.SizingGrip = false;
			this.Controls.Add(statusBar);
 
			//
			// panel1
			//
			mainPanel.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			mainPanel.Text     = " Contoso Instruments";
			statusBar.Panels.Add(mainPanel);

			//
			// panel2
			//
			regStatusPanel.AutoSize = StatusBarPanelAutoSize.Spring;
			regStatusPanel.Text     = "Registry State: ";
			statusBar.Panels.Add(regStatusPanel);

			//
			// panel3
			//
			nextServIdPanel.AutoSize = StatusBarPanelAutoSize.Spring;
			nextServIdPanel.Text     = "Next Service ID: ";
			statusBar.Panels.Add(nextServIdPanel);
	
			//
			// panel4
			//
			StatusBarPanel panel4 = new EmptyStatusBarPanel();
			panel4.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			panel4.Icon     = IconLoader.LoadIcon("ReadWrite.ico");
			panel4.Text     = "Read/Write";
			statusBar.Panels.Add(panel4);

			//
			// panel5
			//
			StatusBarPanel panel5 = new EmptyStatusBarPanel();
			panel5.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			panel5.Icon     = IconLoader.LoadIcon("ReadOnly.ico");
			panel5.Text     = "Read Only";
			statusBar.Panels.Add(panel5);

			//
			// panel6
			//
			StatusBarPanel panel6 = new EmptyStatusBarPanel();
			panel6.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			panel6.Icon     = IconLoader.LoadIcon("WriteOnly.ico");
			panel6.Text     = "Write Only";
			statusBar.Panels.Add(panel6);

			// 
			// RegEditor
			//
			Icon = IconLoader.LoadIcon("RegEdit.ico");
			Text = "Quindos Service Explorer";
			this.DockPadding.Top = 4;
			this.Name = "RegEditor";
			((System.ComponentModel.ISupportInitialize)(regStatusPanel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(nextServIdPanel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(mainPanel)).EndInit();
			this.ResumeLayout(false);
			//--- End of auto-generated designer code

			// Create the Handle before View Properties are retrieved from the Registry
			CreateHandle();

			RestoreProperties();

			// Register this View
			MenuItem[] items = null;
			// The Shutdown menu entry is added only in stand-alone mode. Otherwise RegisterInBar
			// receives null.
			if (ApplicBar.StandAlone)
			{
				MenuItem shutdownItem   = new IconMenuItem("Shutdown","Exit.ico");
				items = new MenuItem[] { new IconMenuItem("-"), shutdownItem};
				shutdownItem.Click     += new EventHandler(OnNotifyShutdown);
			}
			RegisterInBar(items);

			// Setup Status Bar Controls
			_nextServIdText = nextServIdPanel.Text;
			// The panel captions are kept as prefixes, and UpdateContents appends the current
			// values to them.
			_regStatusText  = regStatusPanel.Text;

			// Setup View
			UpdateContents();
			// Runs after UpdateContents, so the scan view is set up once the service lists are
			// filled.
			scanView.AutoSetup();
		}

		private void UpdateSize ()
		{
			regView.OnResize();
			scanView.OnResize();
		}

		/// <summary>
		/// The stored client size is restored when the dialog is shown, and OnSizeChanged saves it
		/// again on each resize while the view is visible.
		/// </summary>
		protected override void OnVisibleChanged (System.EventArgs args)
		{
			if (Visible)
			{
				RestoreClientSize();
				UpdateSize();
			}
			base.OnVisibleChanged (args);
		}

		protected override void OnSizeChanged (System.EventArgs args)
		{
			if (ViewVisible)
			{
				StoreClientSize();
				UpdateSize();
			}
			base.OnSizeChanged (args);
		}

		private void OnNotifyShutdown (object source, EventArgs args)
		{
			// A non-null _thread means the shutdown box is already open, so a second click does
			// nothing.
			if (_thread != null)
			{
				return;
			}
			// The dialog runs modally on its own STA thread, as Windows Forms requires for UI
			// threads, so this handler returns at once.
			_thread = new Thread(new ThreadStart (ShowBox));
			_thread.SetApartmentState(ApartmentState.STA);
			_thread.Start();
		}

		private void ShowBox ()
		{
			DialogResult result = _shutdownBox.ShowDialog();
			if (result == DialogResult.OK)
			{
				ServiceRegistry.Exit();
			}
			// Cleared after the dialog closes, whatever the result, so Shutdown can be chosen
			// again.
			_thread = null;
		}

		#endregion

		#region Event Handlers
		
		private void OnSelectedTabPageChanged (object sender, System.EventArgs e)
		{
			if (tab.SelectedTab == propView)
			{
				// The combo is synced only when exactly one service row is selected. Because the
				// combo items and list rows are filled in the same order, the row index selects
				// the same service.
				if (regView.ServiceView.SelectedIndices.Count == 1)
				{
					int index = regView.ServiceView.SelectedIndices[0];
					if (index >= 0 && index < propView.ServiceCombo.Items.Count)
					{
						propView.ServiceCombo.SelectedIndex = index;
					}
				}
			}
			else if (tab.SelectedTab == scanView)
			{
				scanView.OnResize();
			}
			else if (tab.SelectedTab == regView)
			{
				regView.OnResize();
			}
		}
		
		/// <summary>
		/// Rebuilds everything from _registry. It also runs from the constructor and through
		/// BeginInvoke on registry events.
		/// </summary>
		private void UpdateContents ()
		{
			// Update Status Bar
			nextServIdPanel.Text = _nextServIdText + _registry.NextServiceId;
			regStatusPanel.Text = _regStatusText + _registry.RegistryState;

			// Update Service List
			ListView sv = regView.ServiceView;
			// The list rows and both parallel lists are cleared together so their indices stay
			// aligned.
			sv.Items.Clear();
			_types.Clear();
			_services.Clear();

			foreach (DictionaryEntry entry in _registry.ServiceEntries)
			{
				ServiceRegistry.ServiceEntry serviceEntry = entry.Value as ServiceRegistry.ServiceEntry; 

				ListViewItem item = new ListViewItem (
					new string[] { 
						"", 
						serviceEntry.Id.ToString(),
						serviceEntry.Type.FullName,
						serviceEntry.Service.GetType().FullName,
						serviceEntry.Service.GetType().Assembly.FullName
					} );

				// Select the image for the service kind
				IApplication application = serviceEntry.Service as IApplication;
				if (application != null)
				{
					// Image 2 marks a started application and 3 a stopped one. ToggleViewState
					// uses the same mapping.
					item.ImageIndex = (application.ViewState == ViewState.Start ? 2 : 3);
				}
				else
				{
					// Image 1 marks a registrator, and 0 any other service.
					item.ImageIndex = (serviceEntry.Service is IServiceRegistrator) ? 1 : 0;
				}

				// In Details view the first column stays blank, and the full names appear in the
				// sub-items.
				if (regView.ViewStatus == View.Details)
				{
					item.Text = "";
				}
				else
				{
					string serviceName = item.SubItems[3].Text;
					// The short name is the part after the last dot, so "A.B.Foo" becomes "Foo". A
					// name without a dot gives index -1 + 1 = 0 and stays whole.
					item.Text = serviceName.Substring(serviceName.LastIndexOf('.')+1); 
				}

				sv.Items.Add(item);
				_types.Add(serviceEntry.Type);
				_services.Add(serviceEntry.Service);
			}

			// Update Combo Box
			ComboBox cb = propView.ServiceCombo;
			cb.Items.Clear();
			foreach (object obj in _services)
			{
				cb.Items.Add(obj.GetType().FullName);
			}

			// Takes the first selected row if there is one, otherwise the first service.
			int index = 0;
			if (sv.SelectedIndices.Count > 0)
			{
				index = sv.SelectedIndices[0];
			}

			if (cb.Items.Count > 0)
			{
				cb.SelectedIndex = index;
			}

			// Update Registrators
			scanView.UpdateRegistrators();

			// Update Size
			UpdateSize();
		}

		#endregion

		#region "Service Actions"

		internal void Unregister (Type type)
		{
			// The match is on the concrete runtime type of the stored service, not on the
			// registered type in _types. Only the first match is unregistered.
			for (int i = 0; i < _types.Count; i++)
			{
				IService srv = (IService)_services[i];
				if (srv.GetType() == type)
				{
					Unregister (i);
					return;
				}
			}
		}

		/// <summary>
		/// The index refers to a position in the parallel lists built by UpdateContents.
		/// </summary>
		internal void Unregister (int index)
		{
			Type type       = (Type)_types[index];
			IService srv    = (IService)_services[index];

			// Display Message Box
			string text = _msgBoxes[0].Text;
			// The service name is appended for this one prompt, and the original text is put back
			// right after, so the names do not pile up across calls.
			_msgBoxes[0].Text += "\n'" + srv.GetType().FullName + "'?";
			DialogResult r = _msgBoxes[0].Show();
			_msgBoxes[0].Text = text;

			// Exit in case of No
			if (r == DialogResult.Yes)
			{
				// A negative result is only logged as a warning. The list is not touched here,
				// because registry events trigger the refresh.
				if (_registry.UnregisterService(type, srv) < 0)
				{
					Logging.LogService.LogWarning(this, "Unregister", "Unable to unregister Service '" + type.FullName + ".");
				}
			}
		}

		internal int Register (IService result)
		{
			// Registers under the IServiceRegistrator type and returns the registry's result
			// unchanged.
			return _registry.RegisterService(typeof(IServiceRegistrator), result);
		}

		internal void UpdateComboBox (int index)
		{
			// Passes the registered type and the service at the combo's index to the property
			// view.
			Type type    = (Type)_types[index];
			object srv   = _services[index];
			propView.Update(type, srv);
		}

		#endregion

		#region "Service Menu Action"

		/// <summary>
		/// Does nothing for services that are not applications or have no view.
		/// </summary>
		internal void ToggleVisibility (int index)
		{
			IApplication app = _services[index] as IApplication; 
			if (app != null && app.View != null)
			{
				app.View.Visible = !app.View.Visible;
			}
		}

		internal void ToggleViewState (int index)
		{
			IApplication app = _services[index] as IApplication; 
			if (app != null)
			{
				app.ViewState = (app.ViewState == ViewState.Start ? ViewState.Stop : ViewState.Start);
				// The row icon is updated right away to match the new state, without a full
				// UpdateContents.
				regView.ServiceView.Items[index].ImageIndex = (app.ViewState == ViewState.Start ? 2 : 3);
			}
		}

		#endregion

		#region "Service Menu State"

		internal bool GetVisibility (int index)
		{
			IApplication app = _services[index] as IApplication;
			if (app != null && app.View != null)
			{
				return app.View.Visible;
			}
			return false;
		}

		internal bool GetViewState (int index)
		{
			IApplication app = _services[index] as IApplication; 
			if (app != null)
			{
				return app.ViewState == ViewState.Start;
			}
			return false;
		}

		#endregion
		/// <summary>
		/// CreateView returns the existing static dialog instead of building one. It is null until
		/// the constructor runs and again after registry termination.
		/// </summary>
		internal class RegEditorApplic : ApplicationBase 
		{
			protected override ServiceView CreateView ()
			{
				return RegEditor._instance;
			}

			protected override void Stop ()
			{	
			}
		}

		protected override ApplicationBase CreateApplication ()
		{
			return new RegEditorApplic();
		}
	}
}
