/*
 * Builds the viewer's menu bar (File, Edit, View, Pages, Tools, Help) and five context menus, and
 * turns clicks on their items into calls on the PvMainView passed to the constructor. Every menu
 * shares one ImageList loaded from ICONS, so an item's icon number is a position in that array.
 * The ViewActive, ShowSource and Selected setters keep the enabled and checked states of items in
 * step with the view. They work through the EnableView and EnableZoom helpers and then call
 * OnStatusChanged. The constructor ends by setting ViewActive to false, so page commands start
 * disabled until the view reports an active page.
 */
using System;
using System.Collections;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;

using Drareno.Drawing;
using Drareno.Controls;
using Drareno.Services;
using Drareno.Services.Common;
using Drareno.Services.Pages;
using Drareno.Util;
using Drareno.Plotting;
using Drareno.Icons;

namespace Drareno.PageViewer.View
{
	/// <summary>
	/// PagesItem and RecentFilesItem are inherited from MruMainMenu and only placed here. The
	/// MenuMain, OpenMenu, TabMenu and ToolBarMenu properties serve the IMenuContainer role.
	/// </summary>
	internal class PvMainMenu : MruMainMenu, IMenuContainer
	{
		//***	MENU ITEMS

		private IconMenuItem itemCopy, itemSave, itemSaveAll, itemClose, itemCloseAll;
		/// <summary>
		/// Items whose enabled or checked state changes after construction are kept as fields.
		/// Items that only need a handler stay local to the constructor.
		/// </summary>
		private IconMenuItem itemPrint, itemPrintAll;
		private IconMenuItem itemPreview, itemPreviewAll;
		private IconMenuItem itemExport, itemExportAll, itemSnapshot;
		private IconMenuItem itemSendTo, itemEdit, itemSource, itemSearch;
		private IconMenuItem itemProperties, itemAlias;
		private IconMenuItem itemZoomIn, itemZoomOut, itemBestFit;
		private IconMenuItem itemFitWidth, itemFitHeight;
		private IconMenuItem itemView, itemAutoScale, itemDblBuffer;
		private IconMenuItem itemRotateLeft, itemCustomZoom;
		private IconMenuItem itemConfigPdf;

		//***	MENUS

		private IconContextMenu _openMenu, _tabMenu, _pageMenu, _sourceMenu, _toolBarMenu;

		//***	MEMBERS

		private PvMainView _view;

		/// <summary>
		/// A new separator is built on each read, because a WinForms menu item can belong to only
		/// one menu at a time. Adding one shared instance again would move it instead of adding a
		/// second line.
		/// </summary>
		private static IconMenuItem SEP { get { return new IconMenuItem("-"); } }


		/// <summary>
		/// The image list is assigned first, then items are built, placed and given shortcuts and
		/// handlers. After that the context menus are filled, and last ViewActive is cleared. model
		/// is used only by the Send To item.
		/// </summary>
		public PvMainMenu(PvMainView form, IPageService model)
		{
			//  MEMBERS

			_view = form;
			_openMenu = new IconContextMenu();
			_tabMenu = new IconContextMenu();
			_pageMenu = new IconContextMenu();
			_sourceMenu = new IconContextMenu();
			_toolBarMenu = new IconContextMenu();

			//  ICONS

			ImageList images = IconLoader.LoadImages(ICONS);
			// The same list goes to the main menu and every context menu, so an index such as 16
			// shows ZoomIn.ico wherever the item appears.
			ImageList = images;	
			_openMenu.ImageList = images;	
			_tabMenu.ImageList = images;	
			_pageMenu.ImageList = images;	
			_sourceMenu.ImageList = images;
			_toolBarMenu.ImageList = images;	

			//	ITEMS for the main menu
			
			IconMenuItem itemFile = new IconMenuItem("File");
			// The second argument is a position in ICONS: 0 is Open.ico and 26 is
			// OpenContainer.ico. Items built without it, such as "Set Zoom Factor...", get no icon
			// number here.
			IconMenuItem itemOpen = new IconMenuItem("Open...", 0);
			IconMenuItem itemOpenCont = new IconMenuItem("Open in Container...", 26);
			itemCopy = new IconMenuItem("Copy", 1);
			itemSave = new IconMenuItem("Save...", 2);
			itemSaveAll = new IconMenuItem("Save All...", 3);
			itemClose = new IconMenuItem("Close...", 4);
			itemCloseAll = new IconMenuItem("Close All...", 5);
			itemPrint = new IconMenuItem("Print", 6);
			itemPrintAll = new IconMenuItem("Print All", 7);
			itemPreview = new IconMenuItem("Preview...", 8);
			itemPreviewAll = new IconMenuItem("Preview All...", 9);
			itemExport = new IconMenuItem("Export...", 11);
			itemExportAll = new IconMenuItem("Export All...", 32);
			itemSnapshot = new IconMenuItem("Export Snapshot...", 33);
			// Send To is built from its own subclass and is the only item given the page service
			// passed to the constructor.
			itemSendTo = new SendToItem("Send To...", 28, model);
			IconMenuItem itemExit = new IconMenuItem("Exit", 12);
			itemEdit = new IconMenuItem("Edit");
			itemSource = new IconMenuItem("Xml Listing", 15);
			itemSearch = new IconMenuItem("Search...", 23);
			itemProperties = new IconMenuItem("Properties...", 10);
			itemAlias = new IconMenuItem("Edit Aliases...", 25);
			itemView = new IconMenuItem("View");
			itemAutoScale = new IconMenuItem("Autoscale", 30);
			itemDblBuffer = new IconMenuItem("Double Buffering", 29);
			itemRotateLeft = new IconMenuItem("Rotate Left", 13);
			IconMenuItem itemRotateRight = new IconMenuItem("Rotate Right", 14);
			itemZoomIn = new IconMenuItem("Zoom In", 16);
			itemZoomOut = new IconMenuItem("Zoom Out", 17);
			itemCustomZoom = new IconMenuItem("Set Zoom Factor...");
			itemBestFit = new IconMenuItem("Best Fit", 18);
			itemFitWidth = new IconMenuItem("Fit to Width", 19);
			itemFitHeight = new IconMenuItem("Fit to Height", 20);
			IconMenuItem itemTools = new IconMenuItem("Tools");
			IconMenuItem itemSettings = new IconMenuItem("Settings...", 21);
			IconMenuItem itemToolBar = new IconMenuItem("Toolbar...", 27);
			IconMenuItem itemPrinter = new IconMenuItem("Printer...", 22);
			itemConfigPdf = new IconMenuItem("PDFCreator Options...", 34);
			IconMenuItem itemLayout = new IconMenuItem("Xml Layout Style...", 24);
			IconMenuItem itemSaveProps = new IconMenuItem("Save Profile...");
			IconMenuItem itemLoadProps = new IconMenuItem("Load Profile...");
			IconMenuItem itemHelp = new IconMenuItem("Help");
			// Contents, the on-top item, the language item and About come ready-made from the
			// view. This menu only places them and adds one click handler to the on-top item.
			MenuItem itemContents = _view.ContentsItem;
			IconMenuItem itemCommands = new IconMenuItem("Plot Commands", 31);
			IconMenuItem itemOnTop = _view.GetOnTopItem( images );
			
			//  menu MENUS

			PagesItem.Text = "Pages";
			this.MenuItems.Add(itemFile);
			this.MenuItems.Add(itemEdit);
			this.MenuItems.Add(itemView);
			this.MenuItems.Add(PagesItem);
			this.MenuItems.Add(itemTools);
			this.MenuItems.Add(itemHelp);
			    
			//  FILE MENU

			itemFile.MenuItems.Add(itemOpen);
			itemFile.MenuItems.Add(itemOpenCont);
			itemFile.MenuItems.Add(itemCopy);
			itemFile.MenuItems.Add(itemSave);
			itemFile.MenuItems.Add(itemSaveAll);
			itemFile.MenuItems.Add(itemClose);
			itemFile.MenuItems.Add(itemCloseAll);
			itemFile.MenuItems.Add(SEP);
			itemFile.MenuItems.Add(itemPrint);
			itemFile.MenuItems.Add(itemPrintAll);
			itemFile.MenuItems.Add(itemPreview);
			itemFile.MenuItems.Add(itemPreviewAll);
			itemFile.MenuItems.Add(itemExport);
			itemFile.MenuItems.Add(itemExportAll);
			itemFile.MenuItems.Add(itemSnapshot);
			itemFile.MenuItems.Add(SEP);
			itemFile.MenuItems.Add(itemSendTo);
			// Send To lists its targets when selected; Mono opens a submenu only for an item that
			// already has items, so the list is made when the File menu opens.
			itemFile.Popup += delegate { itemSendTo.PerformSelect(); };
			itemFile.MenuItems.Add(SEP);
			itemFile.MenuItems.Add(this.RecentFilesItem);
			itemFile.MenuItems.Add(SEP);
			itemFile.MenuItems.Add(itemExit);

			//  FILE MENU HANDLERS

			itemOpen.Shortcut = Shortcut.CtrlO;
			itemOpen.Click += new EventHandler(OnClickOpen);
			itemOpenCont.Shortcut = Shortcut.CtrlShiftO;
			itemOpenCont.Click += new EventHandler(OnClickOpenContainer);
			itemOpenCont.Visible=false;
			itemSave.Shortcut = Shortcut.CtrlS;
			itemSave.Click += new EventHandler(OnClickSave);
			itemSaveAll.Shortcut = Shortcut.CtrlShiftS;
			itemSaveAll.Click += new EventHandler(OnClickSaveAll);
			itemClose.Shortcut = Shortcut.CtrlQ;
			itemClose.Click += new EventHandler(OnClickClose);
			itemCloseAll.Shortcut = Shortcut.CtrlShiftQ;
			itemCloseAll.Click += new EventHandler(OnClickCloseAll);
			itemCopy.Shortcut = Shortcut.CtrlT;
			itemCopy.Click += new EventHandler(OnClickCopy);
			itemCopy.Visible=false;
			itemPrint.Shortcut = Shortcut.CtrlP;
			itemPrint.Click += new EventHandler(OnPrint);
			itemPrintAll.Shortcut = Shortcut.CtrlShiftP;
			itemPrintAll.Click += new EventHandler(OnPrintAll);
			itemPreview.Shortcut = Shortcut.CtrlV;
			itemPreview.Click += new EventHandler(OnPreview);
			itemPreviewAll.Shortcut = Shortcut.CtrlShiftV;
			itemPreviewAll.Click += new EventHandler(OnPreviewAll);
			itemExport.Shortcut = Shortcut.CtrlE;
			itemExport.Click += new EventHandler(OnClickExport);
			itemExportAll.Shortcut = Shortcut.CtrlShiftE;
			itemExportAll.Click += new EventHandler(OnClickExportAll);
			itemSnapshot.Shortcut = Shortcut.CtrlIns;
			itemSnapshot.Click += new EventHandler(OnClickSnapshot);
			itemExit.Click += new EventHandler(OnClickExit);
			itemExit.ShowInToolBar = false;
			
			//  EDIT MENU

			itemEdit.MenuItems.Add(itemProperties);
			itemEdit.MenuItems.Add(itemAlias);

			//  EDIT HANDLERS
		
			itemSource.Shortcut	= Shortcut.CtrlL;
			// Source starts unchecked and Search disabled. The ShowSource setter later keeps
			// Search enabled exactly when Source is checked.
			itemSource.Checked = false;
			itemSource.Click += new EventHandler(OnClickSource);
			itemSearch.Shortcut = Shortcut.CtrlF;
			itemSearch.Enabled = false;
			itemSearch.Click += new EventHandler(OnClickSearch);
			itemProperties.Shortcut	= Shortcut.CtrlI;
			itemProperties.Click += new EventHandler(OnClickProperties);
			itemAlias.Shortcut = Shortcut.CtrlM;
			itemAlias.Click += new EventHandler(OnClickAlias);
			
			//  VIEW MENU

			itemView.MenuItems.Add(itemOnTop);
			itemView.MenuItems.Add(SEP);
			itemView.MenuItems.Add(itemAutoScale);
			itemView.MenuItems.Add(itemDblBuffer);
			itemView.MenuItems.Add(SEP);
			itemView.MenuItems.Add(itemRotateLeft);
			itemView.MenuItems.Add(itemRotateRight);
			itemView.MenuItems.Add(SEP);
			itemView.MenuItems.Add(itemZoomIn);
			itemView.MenuItems.Add(itemZoomOut);
			itemView.MenuItems.Add(itemCustomZoom);
			itemView.MenuItems.Add(SEP);
			itemView.MenuItems.Add(itemBestFit);
			itemView.MenuItems.Add(itemFitWidth);
			itemView.MenuItems.Add(itemFitHeight);

			//  VIEW MENU HANDLERS

			itemAutoScale.Shortcut = Shortcut.CtrlA;
			itemAutoScale.Checked = true;
			itemAutoScale.CheckBox=true;
			itemAutoScale.Click += new EventHandler(OnClickAutoScale);
			itemDblBuffer.Shortcut = Shortcut.CtrlD;
			itemDblBuffer.Checked = true;
			itemDblBuffer.CheckBox=true;
			itemDblBuffer.Click += new EventHandler(OnClickDoubleBuffer);
			itemRotateLeft.Shortcut	= Shortcut.F3;
			itemRotateLeft.Click += new EventHandler(OnClickRotate);
			itemRotateRight.Shortcut = Shortcut.F4;
			itemRotateRight.Click += new EventHandler(OnClickRotate);
			itemZoomIn.Shortcut = Shortcut.F5;
			itemZoomIn.Click += new EventHandler(OnClickZoomIn);
			itemZoomOut.Shortcut = Shortcut.F6;
			itemZoomOut.Click += new EventHandler(OnClickZoomOut);
			itemCustomZoom.Click += new EventHandler(OnClickCustomZoom);
			itemBestFit.Shortcut = Shortcut.CtrlB;
			itemBestFit.Click += new EventHandler(OnClickBestFit);
			itemFitWidth.Shortcut = Shortcut.CtrlW;
			itemFitWidth.Click += new EventHandler(OnClickFitWidth);
			itemFitHeight.Shortcut = Shortcut.CtrlH;
			itemFitHeight.Click += new EventHandler(OnClickFitHeight);
			
			//  TOOLS MENU HANDLERS

			itemSettings.Shortcut = Shortcut.CtrlShiftK;
			itemSettings.Click += new EventHandler(OnClickSettings);
			itemToolBar.Shortcut = Shortcut.CtrlShiftT;
			itemToolBar.Click += new EventHandler(OnSelectToolBar);
			itemToolBar.ShowInToolBar = false;
			itemPrinter.Shortcut = Shortcut.CtrlShiftW;
			itemPrinter.Click += new EventHandler(OnSelectPrinter);
			itemConfigPdf.Shortcut = Shortcut.CtrlShiftN;
			itemConfigPdf.Click += new EventHandler(OnConfigPrinter);
			// Starts disabled. Every ViewActive write then sets it from
			// PageViewerRegistrator.AllowConfigurePrinter.
			itemConfigPdf.Enabled = false;
			itemLayout.Shortcut = Shortcut.CtrlShiftL;
			itemLayout.Click += new EventHandler(OnClickLayout);
			itemSaveProps.Click += new EventHandler(OnClickSaveProps);
			itemLoadProps.Click += new EventHandler(OnClickLoadProps);

			//  TOOLS MENU

			MenuItem itemLanguage = _view.LanguageItem;
			itemTools.MenuItems.Add(itemLanguage);
			itemTools.MenuItems.Add(SEP);
			itemTools.MenuItems.Add(itemPrinter);
			itemTools.MenuItems.Add(itemConfigPdf);
			itemTools.MenuItems.Add(itemSettings);
			itemTools.MenuItems.Add(itemToolBar);
			itemTools.MenuItems.Add(SEP);
			itemTools.MenuItems.Add(itemSource);
			itemTools.MenuItems.Add(itemSearch);
			itemTools.MenuItems.Add(itemLayout);
			itemTools.MenuItems.Add(SEP);
			itemTools.MenuItems.Add(itemSaveProps);
			itemTools.MenuItems.Add(itemLoadProps);

			//  HELP MENU

			itemHelp.MenuItems.Add( itemContents );
			itemHelp.MenuItems.Add( itemCommands );
			itemHelp.MenuItems.Add( _view.AboutItem );


			//  ITEM HANDLERS

			itemOnTop.Click += new EventHandler( OnClickOnTop );
			itemCommands.Click += new EventHandler(OnClickCommands);
			// The file is checked once, here. If PlotCommands.chm is absent from the startup
			// folder at construction, the item stays disabled for the life of the menu.
			itemCommands.Enabled = File.Exists( Commands );
			
			//  CONTEXT MENUS
			/*	tab menu
			 *	copy (snap shot), save snap shot and page, 
			 *	close (this page [close-All]), properties, alias editor	
			 */
			_tabMenu.MenuItems.Add(new IconMenuItem(itemCopy));
			_tabMenu.MenuItems.Add(new IconMenuItem(itemSave));
			_tabMenu.MenuItems.Add(new IconMenuItem(itemClose));
			_tabMenu.MenuItems.Add(SEP);
			_tabMenu.MenuItems.Add(new IconMenuItem(itemPrint));
			_tabMenu.MenuItems.Add(new IconMenuItem(itemExport));
			_tabMenu.MenuItems.Add(new IconMenuItem(itemSnapshot));
			_tabMenu.MenuItems.Add(SEP);
			_tabMenu.MenuItems.Add(new IconMenuItem(itemSource));
			_tabMenu.MenuItems.Add(new IconMenuItem(itemProperties));
			_tabMenu.MenuItems.Add(new IconMenuItem(itemAlias));

			/*	Open-menu
			 *	open, open-in-container
			 */
			_openMenu.MenuItems.Add(new IconMenuItem(itemOpen));
			_openMenu.MenuItems.Add(new IconMenuItem(itemOpenCont));


			/*	page-menu
			 *	same as view menu
			 */
			_pageMenu.MenuItems.Add(new IconMenuItem(itemAutoScale));
			_pageMenu.MenuItems.Add(new IconMenuItem(itemDblBuffer));
			_pageMenu.MenuItems.Add(SEP);
			_pageMenu.MenuItems.Add(new IconMenuItem(itemRotateLeft));
			_pageMenu.MenuItems.Add(new IconMenuItem(itemRotateRight));
			_pageMenu.MenuItems.Add(SEP);
			_pageMenu.MenuItems.Add(new IconMenuItem(itemZoomIn));
			_pageMenu.MenuItems.Add(new IconMenuItem(itemZoomOut));
			_pageMenu.MenuItems.Add(new IconMenuItem(itemCustomZoom));
			_pageMenu.MenuItems.Add(SEP);
			_pageMenu.MenuItems.Add(new IconMenuItem(itemBestFit));
			_pageMenu.MenuItems.Add(new IconMenuItem(itemFitWidth));
			_pageMenu.MenuItems.Add(new IconMenuItem(itemFitHeight));

			_sourceMenu.MenuItems.Add(new IconMenuItem(itemSearch));
			_sourceMenu.MenuItems.Add(new IconMenuItem(itemLayout));
			_sourceMenu.MenuItems.Add(new IconMenuItem(itemSource));

			_toolBarMenu.MenuItems.Add(new IconMenuItem(itemToolBar));

			ViewActive = false;
		}


		/// <summary>
		/// Returns this instance so the container interface can hand out the menu bar itself.
		/// </summary>
		public IconMainMenu MainMenu { get { return this; } }


		public ContextMenu OpenMenu { get { return _openMenu; } }


		public ContextMenu TabMenu { get { return _tabMenu; } }


		public ContextMenu ToolBarMenu { get { return _toolBarMenu; } }


		internal ContextMenu PageMenu { get { return _pageMenu; } }

		internal ContextMenu SourceMenu { get { return _sourceMenu; } }


		/// <summary>
		/// Write-only. File, export, properties and Send To items follow value. Zoom follows value
		/// only while Autoscale is unchecked, and print and preview need value and a valid printer
		/// name from the view. The PDF options item ignores value. EnableView must run before
		/// EnableZoom, because EnableView also rewrites the zoom items inside the View menu.
		/// </summary>
		internal bool ViewActive
		{
			set
			{ 
				//copy, save, close
				EnableView = itemSendTo.Enabled =
					itemSnapshot.Enabled = itemExportAll.Enabled = 
					itemExport.Enabled = itemProperties.Enabled = 
					itemCloseAll.Enabled = itemClose.Enabled = 
					itemCopy.Enabled = itemSaveAll.Enabled = itemSave.Enabled = value;

				// Example: value true with Autoscale checked. EnableView has just enabled the zoom
				// items, so EnableZoom(false) finds itemZoomIn enabled and disables all six. With
				// Autoscale unchecked, EnableZoom(true) finds them enabled already and leaves
				// them.
				EnableZoom = value && !itemAutoScale.Checked;

				//print
				itemPrint.Enabled = itemPrintAll.Enabled = 
					itemPreview.Enabled = itemPreviewAll.Enabled = 
					value && _view.PrinterNameValid;

				itemConfigPdf.Enabled = PageViewerRegistrator.AllowConfigurePrinter;

				OnStatusChanged();
			}
		}

		/// <summary>
		/// Acts only when the requested state differs from the Source check, so a repeated value
		/// does not call the view again. The check and Search's enabled state change before the
		/// status event and the view call.
		/// </summary>
		internal bool ShowSource
		{
			set
			{
				if (itemSource.Checked != value)
				{
					itemSearch.Enabled = itemSource.Checked = value;
					OnStatusChanged();
					_view.ShowSource(value);
				}
			}
		}


		/// <summary>
		/// Syncs the menu to a selected image panel. View commands are turned on, zoom is allowed
		/// unless the panel autoscales, and the Autoscale and Double Buffering checks are copied
		/// from the panel. Null turns view and zoom commands off. File and print items are left to
		/// ViewActive.
		/// </summary>
		internal PvImagePanel Selected
		{
			set
			{
				if (value != null)
				{
					EnableView = true;
					EnableZoom = !value.AutoScale;
					itemAutoScale.Checked = value.AutoScale;
					itemDblBuffer.Checked = value.DoubleBuffer;
				}
				else
				{
					EnableView = false;
					EnableZoom = false;
				}
				OnStatusChanged();
			}
		}


		/// <summary>
		/// itemZoomIn stands for the group of six, which is rewritten only when its enabled state
		/// differs from value. This holds as long as the six are switched together, here or by
		/// EnableView's loop over the View menu.
		/// </summary>
		private bool EnableZoom
		{
			set
			{
				if (itemZoomIn.Enabled != value)
				{
					itemZoomIn.Enabled = value;
					itemZoomOut.Enabled = value;
					itemCustomZoom.Enabled = value;
					itemBestFit.Enabled = value;
					itemFitHeight.Enabled = value;
					itemFitWidth.Enabled = value;
				}
			}
		}

		/// <summary>
		/// itemView's enabled state guards the block, so passing the current value does nothing.
		/// Past the guard it sets Edit, Source, Search and the View menu itself. It then sets every
		/// entry of the View menu, including separators and the on-top, autoscale, rotate and zoom
		/// items.
		/// </summary>
		private bool EnableView
		{
			set
			{	
				//rotate left right and zoom in out
				if( itemView.Enabled != value )
				{
					itemEdit.Enabled = itemSource.Enabled = 
						itemSearch.Enabled = itemView.Enabled = value;
					foreach( MenuItem item in this.itemView.MenuItems )
						if( item != this.itemSearch )
							item.Enabled = value;
				}
			}
		}


		/// <summary>
		/// Path to PlotCommands.chm in the application's startup folder. It is used both for the
		/// enabled check in the constructor and to open the help file.
		/// </summary>
		private string Commands {get {return FileUtil.CreatePath(Application.StartupPath, "PlotCommands.chm");}}

		/// <summary>
		/// These overrides give the base menu the view's tab pages and the currently selected tab
		/// page.
		/// </summary>
		protected override ICollection Pages { get { return _view.Pages; } }

		protected override object SelectedPage { get {return _view.SelectedTabPage; } }



		//=========================================================================================
		//***	Event-handling
		//=========================================================================================

		private void OnClickExit(object sender, EventArgs e) { _view.Close(); }

		private void OnClickOpen(object sender, EventArgs e) { _view.Open(); }

		private void OnClickOpenContainer(object sender, EventArgs e) { _view.OpenContainer();}

		private void OnClickSave(object sender, EventArgs e) { _view.Save(); }

		private void OnClickSaveAll(object sender, EventArgs e) { _view.SaveAll(); }

		private void OnClickClose(object sender, EventArgs e) { _view.ClosePage(); }

		private void OnClickCloseAll(object sender, EventArgs e) { _view.CloseAll(); }

		private void OnClickCopy(object sender, EventArgs e) { _view.Copy(); }

		private void OnClickProperties(object sender, EventArgs e) { _view.ShowProperties(); }

		private void OnClickAlias(object sender, EventArgs e) { _view.EditAliases(); }

		private void OnClickExport(object sender, System.EventArgs e) { _view.Export(); }

		private void OnClickExportAll(object sender, System.EventArgs e) { _view.ExportAll(); }

		private void OnClickSnapshot(object sender, System.EventArgs e) { _view.ExportSnapshot(); }

		private void OnPrint(object source, EventArgs args) { _view.PrintPage(); }

		private void OnPrintAll(object source, EventArgs args) { _view.PrintAll(); }

		private void OnPreview(object source, EventArgs args) { _view.PreviewPage(); }

		private void OnPreviewAll(object source, EventArgs args) { _view.PreviewAll(); }

		/// <summary>
		/// Flips the check and keeps zoom enabled as its inverse. If Autoscale was checked, set is
		/// false, the check clears, the zoom items become enabled and the view gets
		/// SetAutoScale(false).
		/// </summary>
		private void OnClickAutoScale(object sender, EventArgs args)
		{
			bool set=!itemAutoScale.Checked;
			EnableZoom = !(itemAutoScale.Checked = set);
			_view.SetAutoScale( set );
		}
	
		/// <summary>
		/// The check is flipped first, and the new state is what the view receives before the
		/// status change is reported.
		/// </summary>
		private void OnClickDoubleBuffer(object sender, EventArgs args)
		{
			bool db = itemDblBuffer.Checked = !itemDblBuffer.Checked;
			_view.ToggleDoubleBuffer( db );
			OnStatusChanged();
		}

		/// <summary>
		/// One handler serves both rotate items. The left item passes true; any other sender, the
		/// right item included, passes false.
		/// </summary>
		private void OnClickRotate(object sender, EventArgs e) { _view.SetRotate( sender == itemRotateLeft ); }

		/// <summary>
		/// Goes through ShowSource, so the Search item and the view's listing follow the new check.
		/// </summary>
		private void OnClickSource(object sender, EventArgs e) { this.ShowSource = !itemSource.Checked; }

		private void OnClickSearch(object sender, EventArgs e) { _view.SearchSource(); }

		private void OnClickLayout(object sender, EventArgs e) { _view.ConfigureLayout(); }

		/// <summary>
		/// Zoom steps use √2 ≈ 1.414 and its reciprocal ≈ 0.707, so one step in and one out have
		/// reciprocal sizes. Both are passed negated, and how SetScale reads the sign is left to
		/// the view.
		/// </summary>
		private static readonly double SQRT2 = System.Math.Sqrt(2.0);

		private void OnClickZoomIn(object sender, EventArgs e) { _view.SetScale(-SQRT2); }

		private void OnClickZoomOut(object sender, EventArgs e) { _view.SetScale(-1.0/SQRT2); }
		
		private void OnClickCustomZoom(object sender, EventArgs e) { _view.CustomizeScale(); }

		/// <summary>
		/// Best fit, fit to width and fit to height share one view call and differ only in the
		/// ScaleMode passed.
		/// </summary>
		private void OnClickBestFit(object sender, EventArgs e) { _view.ScaleToFit(Services.Common.ScaleMode.BestFit); }

		private void OnClickFitWidth(object sender, EventArgs e) { _view.ScaleToFit(Services.Common.ScaleMode.MaxWidth); }

		private void OnClickFitHeight(object sender, EventArgs e) { _view.ScaleToFit(Services.Common.ScaleMode.MaxHeight); }
		
		private void OnClickSettings(object sender, EventArgs e) { _view.ShowSettings(); }

		private void OnSelectPrinter(object sender, EventArgs e) { _view.SelectPrinter(); }

		private void OnConfigPrinter(object sender, EventArgs e) { PageViewerRegistrator.ConfigurePrinter(); }

		private void OnSelectToolBar(object sender, EventArgs e) { _view.ConfigureToolBar(); }

		private void OnClickSaveProps(object sender, EventArgs e) { _view.StoreProperties( true ); }

		private void OnClickLoadProps(object sender, EventArgs e){ _view.RestoreProperties( true ); }

		/// <summary>
		/// A recent-file item's text is used directly as the path to open.
		/// </summary>
		protected override void OnClickMRU(object sender, System.EventArgs e)
		{
			_view.Open( ((MenuItem)sender).Text );
		}


		/// <summary>
		/// If the help file cannot be shown, the exception is logged with the path and not
		/// rethrown, so the menu keeps working.
		/// </summary>
		private void OnClickCommands(object sender, EventArgs e)
		{ 
			try
			{
				Help.ShowHelp(_view, Commands);
			}
			catch(Exception exc)
			{
				Logger.LogError(this, "OnClickCommand", "Unable to load file '" + Commands + "'", exc);
			}
		}

		/// <summary>
		/// Builds the label for a page entry as page number, colon and file name without folders.
		/// For example, PageNumber 3 with DefaultFileName data/report.xml gives "3: report.xml".
		/// The object must be a PvTabPage or the cast throws.
		/// </summary>
		protected override String ResolvePageName(Object page)
		{ 
			IPage p = ((PvTabPage)page).Page;
			return p.PageNumber + ": " + Path.GetFileName(p.DefaultFileName);
		}


		/// <summary>
		/// The clicked item's Tag holds its PvTabPage. The item is checked and the view switches to
		/// that tab.
		/// </summary>
		protected override void OnClickPageItem(object sender, EventArgs e)
		{
			IconMenuItem item = (IconMenuItem)sender;
			item.Checked = true;
			PvTabPage page = (PvTabPage)item.Tag;
			_view.SelectedTabPage = page;
		}
		
		/// <summary>
		/// The on-top item comes from the view; this menu only reports a status change when it is
		/// clicked.
		/// </summary>
		internal void OnClickOnTop(object sender, EventArgs e)
		{ OnStatusChanged(); }



		//=========================================================================================
		//***	Icons
		//=========================================================================================

		private static readonly string[] ICONS = new string[]
		{"Open.ico",	    //0
			"Copy.ico",	    //1
			"Save.ico",	    //2
			"SaveAll.ico",	    //3
			"Close.ico",	    //4
			"CloseAll.ico",	    //5
			"Print.ico",
			"PrintAll.ico",	    //7
			"Preview.ico",	    //8
			"PreviewAll.ico",   //9
			"Properties.ico",   //10
			"Export.ico",	    //11
			"Exit.ico",
			"RotateLeft.ico",
			"RotateRight.ico",
			"Xml.ico",
			"ZoomIn.ico",	    //16
			"ZoomOut.ico",	    //17 
			"BestFit.ico",	    //18
			"FitToWidth.ico",   //19
			"FitToHeight.ico",  //20
			"Settings.ico",	    //21
			"Printer.ico",
			"Find.ico",
			"Style.ico",
			"Context.ico",
			"OpenContainer.ico",
			"Configure.ico",	    // Configure
			"SendTo.ico",
			"DblOn.ico",
			"AutoScale.ico",
			"Commands.ico",
			"ExportAll.ico",
			"Photo.ico",    //33 snapshot
			"pdf.ico"	    //34 PDF printer options
		};
	}
}
