/*
 * Shows each registered entry as a row of a ListView on a tab page and offers a context menu for
 * acting on the selected row. The menu switches the view style, starts or stops an application,
 * shows or hides it, and unregisters the entry. Each action needs exactly one selected row and
 * passes that row's index to the owning RegEditor, which does the work and reports state through
 * GetViewState and GetVisibility. OnSelectedIndexChanged enables only the menu items that fit the
 * selected row's state, and it runs again after each toggle so the menu stays in step.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using Drareno.Applic;
using Drareno.Controls;
using Drareno.Logging;
using Drareno.Services;
using Drareno.Services.Log;

namespace Drareno.RegEditor {
	/// <summary>
	/// Row indices are handed straight to RegEditor, so the rows must stay in the same order as
	/// RegEditor's entries.
	/// </summary>
	internal class RegistryView : TabPage {
		private ListView				serviceView;
		private ColumnHeader			colIcon;
		private ColumnHeader			colServId;
		private ColumnHeader			colTypes;
		private ColumnHeader			colServices;
		private ColumnHeader			colAssembly;

		private ContextMenu				listMenu;
		private MenuItem				viewItem;
		private IconMenuItem			detailsViewItem;
		private IconMenuItem			largeIconViewItem;
		private IconMenuItem			smallIconViewItem;
		private MenuItem				startAppItem;
		private MenuItem				stopAppItem;
		private MenuItem				showAppItem;
		private MenuItem				hideAppItem;
		private MenuItem				unregisterItem;

		private RegEditor				_regEdit;

		public RegistryView(RegEditor regEdit) {
			_regEdit = regEdit;

			serviceView						= new ListView();
			colIcon							= new ColumnHeader();
			colServId						= new ColumnHeader();
			colTypes						= new ColumnHeader();
			colServices						= new ColumnHeader();
			colAssembly						= new ColumnHeader();
			listMenu						= new ContextMenu();
			viewItem						= new IconMenuItem("View Style");
			detailsViewItem					= new IconMenuItem("Details");
			largeIconViewItem				= new IconMenuItem("Icons");
			smallIconViewItem				= new IconMenuItem("List");
			startAppItem					= new IconMenuItem("Start", "Start.ico");
			stopAppItem						= new IconMenuItem("Stop", "Stop.ico");
			showAppItem						= new IconMenuItem("Show", "Show.ico");
			hideAppItem						= new IconMenuItem("Hide", "Hide.ico");
			unregisterItem					= new IconMenuItem("Unregister...", "Unregister.ico");

			serviceView.SuspendLayout();

			// Both lists add the images in the same order, so one ImageIndex picks the matching
			// icon at either size: 0 and 1 are the service and registrator icons, 2 and 3 the
			// running and stopped application icons.
			ImageList smallImageList		= new ImageList();
			smallImageList.ImageSize		= new Size(16, 16);
			smallImageList.Images.Add(Icons.IconLoader.LoadIcon("ServiceSmall.ico"));
			smallImageList.Images.Add(Icons.IconLoader.LoadIcon("RegistratorSmall.ico"));
			smallImageList.Images.Add(Icons.IconLoader.LoadIcon("ApplicationSmall.ico"));
			smallImageList.Images.Add(Icons.IconLoader.LoadIcon("StoppedApplicationSmall.ico"));
			ImageList largeImageList		= new ImageList();
			largeImageList.ImageSize		= new Size(64, 64);
			largeImageList.Images.Add(Icons.IconLoader.LoadIcon("Service.ico"));
			largeImageList.Images.Add(Icons.IconLoader.LoadIcon("Registrator.ico"));
			largeImageList.Images.Add(Icons.IconLoader.LoadIcon("Application.ico"));
			largeImageList.Images.Add(Icons.IconLoader.LoadIcon("StoppedApplication.ico"));


			serviceView.ContextMenu			= listMenu;
			serviceView.Dock				= System.Windows.Forms.DockStyle.Fill;
			serviceView.GridLines			= true;
			serviceView.Location			= new System.Drawing.Point(4, 4);
			serviceView.Name				= "serviceView";
			serviceView.Size				= new System.Drawing.Size(768, 391);
			serviceView.View				= View.Details;
			serviceView.FullRowSelect		= true;
			serviceView.SmallImageList		= smallImageList;
			serviceView.LargeImageList		= largeImageList;
			serviceView.LabelWrap	        = true;
			// Double-clicking a row runs the same handler as the Unregister menu item.
			serviceView.DoubleClick			+= new EventHandler(OnRemoveService);
			serviceView.SelectedIndexChanged+= new EventHandler(OnSelectedIndexChanged);
			this.Controls.Add(serviceView);
			
			colIcon.Text					= "";
			colIcon.TextAlign				= System.Windows.Forms.HorizontalAlignment.Left;
			colIcon.Width					= 48;
			serviceView.Columns.Add(colIcon);

			colServId.Text					= "ID";
			colServId.TextAlign				= System.Windows.Forms.HorizontalAlignment.Center;
			colServId.Width					= 48;
			serviceView.Columns.Add(colServId);

			colTypes.Text					= "Registered Type";
			colTypes.TextAlign				= System.Windows.Forms.HorizontalAlignment.Left;
			colTypes.Width					= 240;
			serviceView.Columns.Add(colTypes);

			colServices.Text				= "Registered Service";
			colServices.TextAlign			= System.Windows.Forms.HorizontalAlignment.Left;
			colServices.Width				= 240;
			serviceView.Columns.Add(colServices);

			colAssembly.Text				= "Assembly";
			colAssembly.TextAlign			= System.Windows.Forms.HorizontalAlignment.Left;
			serviceView.Columns.Add(colAssembly);
			// A width of -2 makes this last column stretch over the rest of the list's width.
			colAssembly.Width				= -2;

			// List menu
			listMenu.MenuItems.Add(viewItem);
			listMenu.MenuItems.Add(new IconMenuItem("-"));
			// Start, stop, show and hide start disabled and only become usable once
			// OnSelectedIndexChanged sees one selected row.
			startAppItem.Enabled			= false;
			startAppItem.Click				+= new EventHandler(OnStartApplication);
			listMenu.MenuItems.Add(startAppItem);
			stopAppItem.Enabled				= false;
			// Stop shares the start handler because RegEditor toggles the state; Hide likewise
			// shares the show handler.
			stopAppItem.Click				+= new EventHandler(OnStartApplication);
			listMenu.MenuItems.Add(stopAppItem);
			showAppItem.Enabled				= false;
			showAppItem.Click				+= new EventHandler(OnShowApplication);
			listMenu.MenuItems.Add(showAppItem);
			hideAppItem.Enabled				= false;
			hideAppItem.Click				+= new EventHandler(OnShowApplication);
			listMenu.MenuItems.Add(hideAppItem);

			// View submenu
			detailsViewItem.Checked			= true;
			detailsViewItem.RadioCheck		= true;
			detailsViewItem.Click			+= new EventHandler(OnViewChanged);
			viewItem.MenuItems.Add(detailsViewItem);
			largeIconViewItem.Checked		= false;
			largeIconViewItem.RadioCheck	= true;
			largeIconViewItem.Click			+= new EventHandler(OnViewChanged);
			viewItem.MenuItems.Add(largeIconViewItem);
			smallIconViewItem.Checked		= false;
			smallIconViewItem.RadioCheck	= true;
			smallIconViewItem.Click			+= new EventHandler(OnViewChanged);
			viewItem.MenuItems.Add(smallIconViewItem);

			listMenu.MenuItems.Add(new IconMenuItem("-"));
			unregisterItem.Click			+= new EventHandler(OnRemoveService);
			listMenu.MenuItems.Add(unregisterItem);

			this.Text						= "Service View";
			this.Name						= "serviceView";
			this.Dock						= System.Windows.Forms.DockStyle.Fill;
			// Passing false resumes layout without forcing an immediate layout pass.
			serviceView.ResumeLayout(false);
		}

		internal ListView ServiceView {
			get {
				return serviceView;
			}
		}

		internal View ViewStatus {
			get {
				// The style comes from the radio items' checked state; when neither Details nor
				// Icons is checked it is taken as List.
				return detailsViewItem.Checked ? View.Details
					: largeIconViewItem.Checked ? View.LargeIcon : View.List;
			}

			set {
				if (ViewStatus != value) {
					// Exactly one of the three radio items ends up checked, which keeps the getter
					// consistent with the style just set.
					detailsViewItem.Checked = (value == View.Details);
					largeIconViewItem.Checked = (value == View.LargeIcon);
					smallIconViewItem.Checked = (value == View.List);

					serviceView.View = value;
					foreach (ListViewItem item in serviceView.Items) {
						if (value == View.Details) {
							// In Details the first column only shows the icon, so the label is
							// cleared.
							item.Text = "";
						} else {
							// SubItems[3] is the fourth column, "Registered Service".
							string typeName = item.SubItems[3].Text;
							// Only the part after the last dot is kept, so
							// "Drareno.Logging.LogService" becomes "LogService". A name with no
							// dot gives -1 + 1 = 0 and stays whole.
							item.Text = typeName.Substring(typeName.LastIndexOf('.') + 1);
						}
					}
					OnResize();
				}
			}
		}

		internal void OnResize() {
			if (ViewStatus == View.Details) {
				// A width of -1 fits the column to its contents. Widths are only refreshed in
				// Details, the only style that shows columns.
				colIcon.Width = -1;
				colServId.Width = 48;
				colTypes.Width = -1;
				colServices.Width = -1;
				colAssembly.Width = -2;
			}
		}

		private void OnRemoveService(object source, EventArgs args) {
			if (serviceView.SelectedIndices.Count == 1) {
				_regEdit.Unregister(serviceView.SelectedIndices[0]);
			}
		}

		private void OnViewChanged(object sender, EventArgs e) {
			ViewStatus = (sender == detailsViewItem) ? View.Details : ((sender == largeIconViewItem) ? View.LargeIcon : View.List);
		}

		private void OnShowApplication(object sender, EventArgs e) {
			if (serviceView.SelectedIndices.Count == 1) {
				_regEdit.ToggleVisibility(serviceView.SelectedIndices[0]);
				OnSelectedIndexChanged(sender, e);
			}
		}

		private void OnStartApplication(object sender, EventArgs e) {
			if (serviceView.SelectedIndices.Count == 1) {
				_regEdit.ToggleViewState(serviceView.SelectedIndices[0]);
				OnSelectedIndexChanged(sender, e);
			}
		}

		private void OnSelectedIndexChanged(object sender, EventArgs e) {
			if (serviceView.SelectedItems.Count == 1) {
				int			index = serviceView.SelectedIndices[0];
				// Image indices 2 and 3 are the application icons, so only those rows count as
				// applications.
				bool		isApp = (serviceView.SelectedItems[0].ImageIndex >= 2) ? true : false;
				bool		started = _regEdit.GetViewState(index);
				bool		visible = _regEdit.GetVisibility(index);

				// For a started and visible application, only Stop and Hide are enabled; for one
				// not started, only Start. Rows that are not applications disable all four items.
				startAppItem.Enabled = isApp && !started;
				stopAppItem.Enabled = isApp && started;
				// When the selection count is not one, nothing here runs and the items keep their
				// previous state.
				showAppItem.Enabled = isApp && (started == true) && !visible;
				hideAppItem.Enabled = isApp && (started == true) && visible;
			}
		}
	}
}
