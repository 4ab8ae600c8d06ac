/*
 * Lists types that implement IServiceRegistrator, found by loading assemblies from disk, in a tab
 * page whose context menu and double click register, unregister or drop them. Types reach the list
 * through AddListItem, which instantiates each one to read its status. The private _result list
 * and the ListView rows are kept in the same order, so a selected row index also indexes _result.
 * Registration goes through the RegEditor passed to the constructor, and failures are reported
 * through the shared MessageBoxInfo array. AutoSetup scans the program directory, orders
 * registrators so that assemblies referenced by others are registered first, and adds each one to
 * the list.
 */
using System;
using System.IO;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;

using Drareno.Icons;
using Drareno.Services;
using Drareno.Serial;
using Drareno.Logging;
using Drareno.Controls;

namespace Drareno.RegEditor
{
	/// <summary>
	/// A tab page listing the Service Registrators found in Assemblies.
	/// </summary>
	internal class ScanView : TabPage, IMessageBoxContainer
	{
		// Controls
		private System.Windows.Forms.ListView resultView;
		private System.Windows.Forms.ColumnHeader colTypes;
		private System.Windows.Forms.ColumnHeader colAssembly;
		private System.Windows.Forms.ColumnHeader colStatus;
		private System.Windows.Forms.MenuItem autoscanItem;
		private System.Windows.Forms.MenuItem registerItem;
		private System.Windows.Forms.MenuItem unregisterItem;
		private System.Windows.Forms.MenuItem removeItem;
		private RegEditor _regEdit;
		/// <summary>
		/// Types shown in resultView, one per row and in row order; OnRemove, OnRegister and
		/// OnUnregister depend on this to map a selected row index to its Type.
		/// </summary>
		private ArrayList _result;
		/// <summary>
		/// Message templates: 0 for scan failures, 1 for a negative register result, 2 for
		/// exceptions while registering, and 3 only as title and filter of the assembly file
		/// dialog. Handlers append details to Text or Caption, show the box, then restore the
		/// original strings so the template can be reused.
		/// </summary>
		private MessageBoxInfo[] _msgBoxes;

		/// <summary>
		/// Constructor.
		/// </summary>
		public ScanView(RegEditor regEdit)
		{
			_regEdit  = regEdit;
			_result   = new ArrayList();

			// ---- The ScanView control
			Text = "Registrator View";
			Name = "registratorView";
			_msgBoxes  = new MessageBoxInfo[] {new MessageBoxInfo(regEdit, "AssemblyScanFailure", "Exception caught:", "Scanning of Assembly failed", MessageBoxButtons.OK, MessageBoxIcon.Error),
											   new MessageBoxInfo(regEdit, "RegistrationFailed1", "Unable to register", "Registration failed: Invalid Service ID!", MessageBoxButtons.OK, MessageBoxIcon.Warning),
											   new MessageBoxInfo(regEdit, "RegistrationFailed2", "Registration failed: caught", "Unable to register", MessageBoxButtons.OK, MessageBoxIcon.Warning),
											   new MessageBoxInfo(regEdit, "AssemblySelection", "Select an Assembly or Executable...", "Assemblies (*.dll)|*.dll|Executables (*.exe)|*.exe|All Files (*.*)|*.*", MessageBoxButtons.OK, MessageBoxIcon.Warning)};

			// Initialize the icons
			ImageList icons = IconLoader.LoadImages(new String[]{"GreenDot.ico", "WhiteDot.ico", "RedDot.ico"});
			icons.ImageSize = new System.Drawing.Size(16, 16);

			// Initialize resultView
			resultView = new System.Windows.Forms.ListView();
			colTypes = new System.Windows.Forms.ColumnHeader();
			colAssembly = new System.Windows.Forms.ColumnHeader();
			colStatus = new System.Windows.Forms.ColumnHeader();

			// The ContextMenu
			ContextMenu menu  = new ContextMenu();
			autoscanItem   = new IconMenuItem("Scan Assemblies", "Wizard.ico");
			MenuItem selectItem    = new IconMenuItem("Select Assembly...", "SelectAssembly.ico");
			registerItem   = new IconMenuItem("Register...", "Register.ico");
			unregisterItem = new IconMenuItem("Unregister...", "Unregister.ico");
			removeItem     = new IconMenuItem("Remove from View", "Remove.ico");

			resultView.SuspendLayout();

			// The ListView
			resultView.ContextMenu    = menu;
			resultView.Dock           = System.Windows.Forms.DockStyle.Fill;
			resultView.GridLines      = true;
			resultView.Location       = new System.Drawing.Point(4, 4);
			resultView.Name           = "resultView";
			resultView.Size           = new System.Drawing.Size(768, 391);
			resultView.View           = System.Windows.Forms.View.Details;
			resultView.FullRowSelect  = true;
			// The icon order green, white, red matches the RegistratorStatus values 0, 1 and 2,
			// which AddListItem uses directly as ImageIndex.
			resultView.SmallImageList = icons;
			// A double click runs OnToggleRegister, which relies on the menu item states set by
			// OnSelectedIndexChanged.
			resultView.DoubleClick   += new EventHandler(OnToggleRegister);
			resultView.SelectedIndexChanged += new EventHandler(OnSelectedIndexChanged);
			Controls.Add(resultView);

			// The Columns
			colStatus.Text      = "Status";
			colStatus.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// Status is added first, so it is column 0 and holds each row's first sub-item;
			// OnSelectedIndexChanged reads SubItems[0] to decide which action to enable.
			resultView.Columns.Add(colStatus);

			colStatus.Width	  = 120;
			colTypes.Text     = "ServiceRegistrator";
			colTypes.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			colTypes.Width    = 240;
			resultView.Columns.Add(colTypes);

			colAssembly.Text      = "Assembly";
			colAssembly.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
			resultView.Columns.Add(colAssembly);
			// A width of -2 sizes the last column to fill the remaining width of the list.
			colAssembly.Width = -2;

			// The Context Menu
			autoscanItem.Click  += new EventHandler(OnAutoScan);
			menu.MenuItems.Add(autoscanItem);
			
			selectItem.Click  += new EventHandler(OnSearchRegistrator);
			menu.MenuItems.Add(selectItem);
			
			menu.MenuItems.Add(new IconMenuItem("-"));
			// Register, Unregister and Remove start disabled and are enabled per selection in
			// OnSelectedIndexChanged.
			registerItem.Enabled    = false;
			registerItem.Click += new EventHandler(OnRegister);
			menu.MenuItems.Add(registerItem);
			
			unregisterItem.Enabled    = false;
			unregisterItem.Click += new EventHandler(OnUnregister);
			menu.MenuItems.Add(unregisterItem);

			menu.MenuItems.Add(new IconMenuItem("-"));			
			removeItem.Enabled = false;
			removeItem.Click += new EventHandler(OnRemove);
			menu.MenuItems.Add(removeItem);
			
			resultView.ResumeLayout(false);
		}

		public MessageBoxInfo[] MessageBoxes
		{
			get {return _msgBoxes;}
		}
		
		/// <summary>
		/// Updates all Registrators with the new one's.
		/// </summary>
		internal void UpdateRegistrators()
		{
			// Save the old list
			ArrayList saveList = _result;
			// Reset the list of Types
			_result = new ArrayList();
			// Now refresh the list of Types
			resultView.Items.Clear();
			// Each saved Type goes back through AddListItem against an empty _result, so every row
			// is rebuilt with a freshly read status while the order is kept; saveList is the old
			// list object and is cleared afterwards.
			foreach(Type type in saveList)
			{
				AddListItem(type);
			}

			saveList.Clear();
		}
		
		/// <summary>
		/// Handles the 'Search' Click event.
		/// </summary>
		internal void OnSearchRegistrator(object source, EventArgs args)
		{
			OpenFileDialog dlg = new OpenFileDialog();
			
			dlg.Title         = _msgBoxes[3].Text;
			dlg.Filter        = _msgBoxes[3].Caption;
			dlg.FilterIndex   = 1;
			// The dialog opens in the directory of the assembly holding this class, the same
			// directory AutoSetup scans.
			dlg.InitialDirectory = Path.GetDirectoryName(GetType().Assembly.Location);
			dlg.RestoreDirectory = false;
			dlg.AddExtension  = true;
			dlg.DefaultExt    = ".dll";
			dlg.Multiselect   = false;

			DialogResult result = dlg.ShowDialog();
			string name = dlg.FileName;
			// The file name is read before disposal; on Cancel it is ignored.
			dlg.Dispose();
			
			// Search all types within selected assembly
			if(result == DialogResult.OK)
				ScanAssembly(name);
		}
		
		/// <summary>
		/// Adds a Type to the List.
		/// </summary>
		private void AddListItem(Type t)
		{
			if(t == null) return;
			
			// Check whether this is a new type
			bool found = false;
			RegistratorStatus status = RegistratorStatus.Unregistered;
			// Linear search by Type identity; a Type already listed is neither instantiated nor
			// added again, so scanning the same assembly twice adds no duplicate rows.
			foreach(Type type in _result)
			{
				if(t == type)
				{
					found = true;
					break;
				}
			}
			
			if(!found)
			{
				try
				{
					// A new instance is created only to read Registered. Without a public
					// parameterless constructor cons is null and the resulting exception is
					// caught, so the Type is still listed, with Error status, and logged.
					ConstructorInfo cons = t.GetConstructor(Type.EmptyTypes);
					IServiceRegistrator reg = (IServiceRegistrator)cons.Invoke(Type.EmptyTypes);
					if(reg.Registered) status = RegistratorStatus.Registered;
				}
				catch(Exception e)
				{
					// Unable to construct type
					status = RegistratorStatus.Error;
					LogService.LogError(this, "AddListItem", "Start of Registrator '"+t.FullName+"' failed", e);
				}
			}

			if(!found)
			{
				// Add to list
				ListViewItem item = new ListViewItem(new string[]{status.ToString(), t.FullName, t.Assembly.FullName});
				// The row and the Type are appended together so the row index and the _result
				// index stay equal.
				item.ImageIndex = (int)status;
				resultView.Items.Add(item);
				_result.Add(t);
			}
			// else ignore it
		}
		
		private void ScanAssembly(string name)
		{
			Assembly ass;
			ConstructorInfo con;

			try
			{
				// Any exception, including one from GetTypes, ends the scan of this assembly;
				// types added before it stay in the list.
				ass = Assembly.LoadFrom(name);
				foreach(Type t in ass.GetTypes())
				{
					// Only consider Types that implement the IServiceRegistrator interface
					if(!t.IsAbstract && typeof(IServiceRegistrator).IsAssignableFrom(t))
					{
						// Look for the matching constructor
						con = t.GetConstructor(Type.EmptyTypes);
						// Only types with a public parameterless constructor are listed, matching
						// what AddListItem and Register invoke.
						if((con != null) && con.IsPublic)
						{
							// Construct the instance
							AddListItem(t);
						}
					}
				}
			}
			catch(Exception e)
			{
				// Unable to load Assembly
				string saveDesc = _msgBoxes[0].Text;
				// The detail is appended for this display only and the original Text is restored,
				// because the same MessageBoxInfo is reused for later failures.
				_msgBoxes[0].Text += "\n'"+e.Message+"'";
				_msgBoxes[0].Show();
				_msgBoxes[0].Text = saveDesc;
				
				LogService.LogError(this, "ScanAssembly", "Scanning of Assembly '"+name+"' failed", e);
			}
			
			// Runs after success or failure so column widths follow the new item count.
			OnResize();
		}
		
		private void OnRemove(object source, System.EventArgs args)
		{
			if(resultView.SelectedIndices.Count == 1)
			{
				// Remove from view
				int index = resultView.SelectedIndices[0];
				// Both collections drop the same index so they stay aligned.
				_result.RemoveAt(index);
				resultView.Items.RemoveAt(index);
			}
		}

		private void OnSelectedIndexChanged(object sender, System.EventArgs e)
		{
			registerItem.Enabled   = false;
			unregisterItem.Enabled = false;
			removeItem.Enabled     = false;
			if(resultView.SelectedItems.Count == 1)
			{
				ListViewItem item = resultView.SelectedItems[0];
				if(item != null)
				{
					removeItem.Enabled = true;

					// Enable/Disable registration/unregistration
					string statStr = item.SubItems[0].Text;
					// The decision compares display text with enum names, so a row in Error state
					// enables only Remove.
					if(statStr == RegistratorStatus.Registered.ToString())
						unregisterItem.Enabled = true;
					else if(statStr == RegistratorStatus.Unregistered.ToString())
						registerItem.Enabled = true;
				}
			}
		}

		private void OnToggleRegister(object source, System.EventArgs args)
		{
			// Unregister is tried first; with a Registered row only it is enabled, with an
			// Unregistered row only Register is, and with no single selection or an Error row
			// nothing runs.
			if(unregisterItem.Enabled) OnUnregister(source, args);
			else if(registerItem.Enabled) OnRegister(source, args);
		}

		private void OnUnregister(object source, System.EventArgs args)
		{
			if(resultView.SelectedIndices.Count != 1)
				return;

			// Unregister the Service Registrator instance
			int index = resultView.SelectedIndices[0];
			Type type   = (Type)_result[index];
			// Unregistration is handed to RegEditor with the Type rather than an instance.
			_regEdit.Unregister(type);
		}

		private void OnRegister(object source, System.EventArgs args)
		{
			if(resultView.SelectedIndices.Count != 1)
				return;

			// Register the Service Registrator instance
			int index = resultView.SelectedIndices[0];
			Type type   = (Type)_result[index];
			Register(type);
		}
		
		/// <summary>
		/// Registers a Type.
		/// </summary>
		private void Register(Type type)
		{
			try
			{
				ConstructorInfo cons = type.GetConstructor(Type.EmptyTypes);
				// A fresh instance is built; if it already reports Registered, nothing is done and
				// no message appears.
				IServiceRegistrator reg = (IServiceRegistrator)cons.Invoke(Type.EmptyTypes);
				if(!reg.Registered)
				{
					int result = _regEdit.Register(reg);
					// A negative result from RegEditor.Register counts as failure; zero or more
					// counts as success.
					if(result < 0)
					{
						// Unable to register service
						string desc = _msgBoxes[1].Text;
						_msgBoxes[1].Text += "\n'"+type.FullName+"'.";
						_msgBoxes[1].Show();
						_msgBoxes[1].Text = desc;
						
						LogService.LogError(this, "OnRegister", "Registration of Service '"+type.FullName+"' failed!", null);
					}
				}
			}
			catch(Exception e)
			{
				// Unable to register Service
				string desc    = _msgBoxes[2].Text;
				string caption = _msgBoxes[2].Caption;
				// Caption gets the type name and Text gets the exception message and stack trace;
				// both are restored after display.
				_msgBoxes[2].Caption += " '"+type.FullName+"'!";
				_msgBoxes[2].Text += " "+e.Message+"\n"+e.StackTrace;
				_msgBoxes[2].Show();
				_msgBoxes[2].Text = desc;
				_msgBoxes[2].Caption = caption;
				
				LogService.LogError(this, "OnRegister", "Registration of Service '"+type.FullName+"' failed!", e);
			}
		}
		
		/// <summary>
		/// Handles the Resize event.
		/// </summary>
		internal void OnResize()
		{
			// With items, -1 sizes a column to its longest entry; with an empty list the fixed
			// widths 92 and 240 are used instead.
			colStatus.Width     = resultView.Items.Count > 0 ? -1 : 92;
			colTypes.Width      = resultView.Items.Count > 0 ? -1 : 240;
			colAssembly.Width   = -2;
		}

		/// <summary>
		/// Scans the directory for Assemblies and setup Service Registration.
		/// </summary>
		private void OnAutoScan(object source, System.EventArgs args)
		{
			// (Auto)Start Registrator Setup
			AutoSetup();
		}

		/// <summary>
		/// Performs auto setup.
		/// </summary>
		internal void AutoSetup()
		{
			Assembly ownAss = GetType().Assembly;
			string path     = Path.GetDirectoryName(ownAss.Location);

			// Setup Assembly/Registrator table
			ArrayList table = new ArrayList();
			// The own assembly is entered with ServiceRegRegistrator only; the scan below skips
			// that assembly, so no other registrator in it is picked up. Any scanned assembly that
			// references this one therefore depends on this entry and is registered after it.
			table.Add(new Entry(ownAss, typeof(ServiceRegRegistrator)));

			foreach(string tstRg in new String[]{"*.dll", "*.exe"})
				foreach(string name in Directory.GetFiles(path, tstRg))
				{
					// A file that fails to load or reflect is logged and skipped; the rest of the
					// directory is still scanned.
					try
					{
						// Load Assembly
						Assembly ass = Assembly.LoadFrom(name);
						// Comparing by full name skips the own assembly even when LoadFrom returns
						// it again from its file.
						if(ass.FullName != ownAss.FullName)
						{
							// Scan for Service Registrator
							foreach(Type t in ass.GetTypes())
							{
								// Only consider Types that implement the IServiceRegistrator interface
								if(!t.IsAbstract && typeof(IServiceRegistrator).IsAssignableFrom(t))
								{
									// Look for the matching constructor
									ConstructorInfo con = t.GetConstructor(Type.EmptyTypes);
									if((con != null) && con.IsPublic)
									{
										// Add to Assembly/Registrator table
										table.Add(new Entry(ass, t));
									}
								}
							}
						}
					}
					catch(Exception ex)
					{
						// Unable to load Assembly
						LogService.LogError(this, "AutoSetup", "Scanning of Assembly '"+name+"' failed", ex);
					}
				}

			// Calc dependencies
			foreach(object o in table)
			{
				Entry entry      = (Entry)o;
				Assembly ass     = entry.Assembly;
				// Dependencies are only recorded for referenced assemblies that are themselves in
				// the table. A reference matches once per entry of that assembly, so an assembly
				// with two registrators adds two equal names, and removing both entries later
				// removes both names.
				AssemblyName[] names = ass.GetReferencedAssemblies();
				foreach(AssemblyName name in names)
				{
					foreach(object e in table)
					{
						Entry entry2 = (Entry)e;
						if(entry2.Assembly.FullName == name.FullName)
						{
							entry.AddDependency(name.FullName);
						}
					}
				}
			}
			
			// Find Assemblies without dependencies
			bool hasChanged = true;
			while(hasChanged)
			{
				hasChanged = false;
				// Walks backwards so RemoveAt(i) does not shift indices still to be visited.
				// Example: A references B, both with one registrator, so A holds dependency B. B
				// is registered and removed, A's dependency is released, and A resolves later in
				// the same pass or the next; passes repeat until one removes nothing.
				for(int i=table.Count-1; i >= 0; i--)
				{
					Entry entry  = (Entry)table[i];
					Assembly ass = entry.Assembly;
					if(entry.Resolved)
					{
						// Check if Registrator is still registered ->
						//   e.g. may be registered during process itself
						Type reg = entry.Registrator;
						// Register runs before AddListItem so the listed status already reflects
						// this registration.
						Register(reg);
						AddListItem(reg);
						
						// Remove the entry and release the dependencies on it
						table.RemoveAt(i);
						foreach(object o in table)
						{
							Entry dep = (Entry)o;
							dep.RemoveDependency(ass.FullName);
						}
						hasChanged = true;
					}
				}
			}
			
			// Log Dependency errors
			foreach(object o in table)
			{
				// Entries left here are those whose dependencies never cleared, such as two
				// assemblies referencing each other; they are neither registered nor listed, only
				// logged.
				Entry entry  = (Entry)o;
				Assembly ass = entry.Assembly;
				LogService.LogWarning(this, "AutoSetup", "Unable to resolve dependencies of Assembly '"+ass.GetName().Name+"'");
			}
		}

		/// <summary>
		/// The Registrator state.
		/// </summary>
		private enum RegistratorStatus
		{
			/// <summary>
			/// The values double as image indices for the green, white and red icons loaded in the
			/// constructor.
			/// </summary>
			Registered,
			Unregistered,
			Error
		}

		/// <summary>
		/// The Assembly/Registrator entry.
		/// </summary>
		public class Entry
		{
			public Assembly Assembly;
			public Type     Registrator;
			/// <summary>
			/// Full names of table assemblies that this entry's assembly references and that have
			/// not yet been removed from the table; duplicates are allowed.
			/// </summary>
			private ArrayList dependencies;
			
			public Entry(Assembly ass, Type reg)
			{
				Assembly      = ass;
				Registrator   = reg;
				dependencies = new ArrayList();
			}
			
			public bool Resolved
			{
				// True once every dependency has been removed.
				get {return dependencies.Count < 1;}
			}

			public void AddDependency(string name)
			{
				dependencies.Add(name);
			}
			
			public void RemoveDependency(string ass)
			{
				foreach(string name in dependencies)
					if(ass == name)
					{
						// Removes one matching name and stops, leaving the enumeration before the
						// changed list is iterated again, which ArrayList would reject with an
						// exception.
						dependencies.Remove(name);
						break;
					}
			}
		}
	}
	
}
