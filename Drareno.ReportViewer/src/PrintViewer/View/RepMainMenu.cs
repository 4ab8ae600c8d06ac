/*
 * Builds the report viewer's main menu and five context menus, gives each item its shortcut and
 * click handler, and passes nearly every click on to the RepMainView given to the constructor.
 * Items whose enabled or checked state changes at run time are kept in fields. The ViewActive,
 * Selected and ShowSource setters, with the private EnableView and EnableZoom setters, switch
 * whole groups of them together and call OnStatusChanged after a change. The constructor ends by
 * setting ViewActive to false, so a new menu starts with its document commands disabled until the
 * view reports an open report. Overrides of base-class members give it the view's tab pages, the
 * selected report and page names, and handle clicks on recent-file and page entries.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Collections;

using Drareno.Applic;
using Drareno.Controls;
using Drareno.Icons;
using Drareno.Util;
using Drareno.Services;
using Drareno.Services.Pages;
using Drareno.Services.Printing;
using Drareno.Services.Common;

namespace Drareno.PrintViewer.View
{
	/// <summary>
	/// Serves as the main menu itself, through MainMenu, and as the holder of the tab, page,
	/// source, open and toolbar context menus, so a click on a context-menu copy reaches the same
	/// handler as the main-menu item.
	/// </summary>
	internal class RepMainMenu : MruMainMenu, IMenuContainer
	{
		/// <summary>
		/// Step size for Zoom In and Zoom Out. Those handlers pass -SQRT2 (about -1.414) and
		/// -1/SQRT2 (about -0.707) to SetScale.
		/// </summary>
		private static readonly double SQRT2 = System.Math.Sqrt(2.0);
		/// <summary>
		/// Positions in this array line up with the numbers passed to the IconMenuItem constructors
		/// below: 1 is Open.ico, 19 is Properties.ico and 34 is pdf.ico. Inserting or removing an
		/// entry shifts every later position, so those numbers must be changed with it.
		/// </summary>
		private static readonly string[] ICONS =   
        {
            "New.ico",
            "Open.ico",
            "Copy.ico",
            "Save.ico",
            "SaveAll.ico",
            "Close.ico",
            "CloseAll.ico",
            "Print.ico",
            "Preview.ico",
            "Export.ico",
            "SendTo.ico",
            "Exit.ico",
            "AutoScale.ico",
            "DblOn.ico",
            "ZoomIn.ico",
            "ZoomOut.ico", 
            "Xml.ico",
            "Find.ico",
            "Edit.ico",
            "Properties.ico",
            "Context.ico",
            "Settings.ico",
            "Configure.ico",
            "Printer.ico",
            "Style.ico",
            "Commands.ico",
            "BestFit.ico",
            "FitToWidth.ico",
            "FitToHeight.ico",
            "Template.ico",
            "RotateLeft.ico",
            "RotateRight.ico",
            "Trigger.ico",
            "Goto.ico",
            "pdf.ico",
        };

		// Menus ----------------------------------
		private static IconMenuItem SEP
		{
			// Returns a new item on every read, so each separator added below is its own object
			// and no single item is shared between menus.
			get
			{
				return new IconMenuItem("-");
			}

		}
		/// <summary>
		/// Kept in fields because the state setters below enable, disable or check these items
		/// after construction. Items used only inside the constructor stay local.
		/// </summary>
		private IconMenuItem itemCopy;
		private IconMenuItem itemSave;
		private IconMenuItem itemSaveAll;
		private IconMenuItem itemClose;
		private IconMenuItem itemCloseAll;
		private IconMenuItem itemPrint;
		private IconMenuItem itemPreview;
		private IconMenuItem itemExport;
		private IconMenuItem itemSendTo;

		private IconMenuItem itemEdit;
		private IconMenuItem itemSource;
		private IconMenuItem itemSearch;
		private IconMenuItem itemTemplate;

		private IconMenuItem itemView;
		private IconMenuItem itemTrigger;
		private IconMenuItem itemDblBuffer;
		private IconMenuItem itemRotateLeft;
		private IconMenuItem itemRotateRight;
		private IconMenuItem itemAutoScale;
		private IconMenuItem itemGoto;
		private IconMenuItem itemZoomIn;
		private IconMenuItem itemZoomOut;
		private IconMenuItem itemBestFit;
		private IconMenuItem itemFitWidth;
		private IconMenuItem itemFitHeight;
		private IconMenuItem itemCustomZoom;

		private IconMenuItem itemProps;
		private IconMenuItem itemAlias;
		private IconMenuItem itemConfigPdf;

		/// <summary>
		/// Context menus the view can show for the open area, tab headers, page image, XML source
		/// and toolbar. They are exposed through the properties below.
		/// </summary>
		private IconContextMenu _openMenu;
		private IconContextMenu _tabMenu;
		private IconContextMenu _pageMenu;
		private IconContextMenu _sourceMenu;
		private IconContextMenu _toolBarMenu;
		private RepMainView _view;

		/// <summary>
		/// Builds the whole menu tree in one pass: it creates the items, adds them to their parent
		/// menus, sets shortcuts and handlers, adds copies of chosen items to the context menus,
		/// and finally applies the inactive state.
		/// </summary>
		public RepMainMenu(RepMainView form, IReportService model)
		{
			this._view = form;

			this._openMenu = new IconContextMenu();
			this._tabMenu = new IconContextMenu();
			this._pageMenu = new IconContextMenu();
			this._sourceMenu = new IconContextMenu();
			this._toolBarMenu = new IconContextMenu();

			// One ImageList is shared by the main menu and all five context menus, so the icon
			// numbers given to items mean the same image in every menu.
			ImageList images = IconLoader.LoadImages(ICONS);
			base.ImageList = images;
			this._openMenu.ImageList = images;
			this._tabMenu.ImageList = images;
			this._pageMenu.ImageList = images;
			this._sourceMenu.ImageList = images;
			this._toolBarMenu.ImageList = images;

			IconMenuItem itemFile = new IconMenuItem("File");
			IconMenuItem itemOpen = new IconMenuItem("Open...", 1);
			this.itemCopy = new IconMenuItem("Copy", 2);
			this.itemSave = new IconMenuItem("Save...", 3);
			this.itemSaveAll = new IconMenuItem("Save All...", 4);
			this.itemClose = new IconMenuItem("Close...", 5);
			this.itemCloseAll = new IconMenuItem("Close All...", 6);
			this.itemPrint = new IconMenuItem("Print", 7);
			this.itemPreview = new IconMenuItem("Preview...", 8);
			this.itemExport = new IconMenuItem("Export Pages...", 9);
			// Send To is a SendToItem built with the report service passed in, not a plain item;
			// its submenu is filled as described at the Popup handler below.
			this.itemSendTo = new SendToItem("Send To...", 10, model);
			IconMenuItem itemExit = new IconMenuItem("Exit", 11);

			this.itemEdit = new IconMenuItem("Edit");
			this.itemProps = new IconMenuItem("Properties...", 19);
			this.itemAlias = new IconMenuItem("Edit Aliases...", 20);
			this.itemTemplate = new IconMenuItem("Select Template...", 29);
			this.itemTrigger = new IconMenuItem("Perform Layout", 32);

			this.itemView = new IconMenuItem("View");
			this.itemAutoScale = new IconMenuItem("AutoScale", 12);
			this.itemDblBuffer = new IconMenuItem("Double Buffering", 13);
			this.itemRotateLeft = new IconMenuItem("Rotate Left", 30);
			this.itemRotateRight = new IconMenuItem("Rotate Right", 31);
			this.itemZoomIn = new IconMenuItem("Zoom In", 14);
			this.itemZoomOut = new IconMenuItem("Zoom Out", 15);
			this.itemBestFit = new IconMenuItem("Best Fit", 26);
			this.itemFitWidth = new IconMenuItem("Fit to Width", 27);
			this.itemFitHeight = new IconMenuItem("Fit to Height", 28);
			this.itemCustomZoom = new IconMenuItem("Set Zoom Factor...");
			this.itemGoto = new IconMenuItem("Goto Page...", 33);
			IconMenuItem itemGotoMenu = new IconMenuItem("Goto Page");
			IconMenuItem itemFirst = new IconMenuItem("First Page");
			IconMenuItem itemPrev = new IconMenuItem("Previous Page");
			IconMenuItem itemNext = new IconMenuItem("Next Page");
			IconMenuItem itemLast = new IconMenuItem("Last Page");

			IconMenuItem itemTools = new IconMenuItem("Tools");
			IconMenuItem itemSettings = new IconMenuItem("Settings...", 21);
			IconMenuItem itemSetToolbar = new IconMenuItem("Toolbar...", 22);
			IconMenuItem itemSetPrinter = new IconMenuItem("Printer...", 23);
			this.itemConfigPdf = new IconMenuItem("PDFCreator Options...", 34);
			this.itemSource = new IconMenuItem("Xml Listing", 16);
			this.itemSearch = new IconMenuItem("Search...", 17);
			IconMenuItem itemLayout = new IconMenuItem("Xml Layout Style...", 24);
			IconMenuItem itemStoreLayout = new IconMenuItem("Save Profile...");
			IconMenuItem itemLoadLayout = new IconMenuItem("Load Profile...");

			IconMenuItem itemHelp = new IconMenuItem("Help");
			IconMenuItem itemCommands = new IconMenuItem("Print Commands", 25);
			// The Contents, Language and Always-on-top items come ready-made from the view; the
			// language item and the About item are added without any handler set here.
			MenuItem itemContents = form.ContentsItem;
			MenuItem itemLang = this._view.LanguageItem;
			IconMenuItem itemOnTop = this._view.GetOnTopItem(images);

			// PagesItem comes from the base class and becomes the Reports top-level menu, placed
			// between View and Tools.
			base.PagesItem.Text = "Reports";

			// Menu creation for Main Menu and Context menues
			this.MenuItems.Add(itemFile);
			this.MenuItems.Add(this.itemEdit);
			this.MenuItems.Add(this.itemView);
			this.MenuItems.Add(this.PagesItem);
			this.MenuItems.Add(itemTools);
			this.MenuItems.Add(itemHelp);

			itemFile.MenuItems.Add(itemOpen);
			itemFile.MenuItems.Add(this.itemCopy);
			itemFile.MenuItems.Add(this.itemSave);
			itemFile.MenuItems.Add(this.itemSaveAll);
			itemFile.MenuItems.Add(this.itemClose);
			itemFile.MenuItems.Add(this.itemCloseAll);
			itemFile.MenuItems.Add(SEP);
			itemFile.MenuItems.Add(this.itemPrint);
			itemFile.MenuItems.Add(this.itemPreview);
			itemFile.MenuItems.Add(this.itemExport);
			itemFile.MenuItems.Add(SEP);
			itemFile.MenuItems.Add(this.itemSendTo);
			// Send To lists its targets when selected; Mono opens a submenu only for an item that
			// already has items, so the list is made when the File menu opens.
			itemFile.Popup += delegate { itemSendTo.PerformSelect(); };
			itemFile.MenuItems.Add(SEP);
			itemFile.MenuItems.Add(base.RecentFilesItem);
			itemFile.MenuItems.Add(SEP);
			itemFile.MenuItems.Add(itemExit);

			itemOpen.Shortcut = Shortcut.CtrlO;
			itemOpen.Click += new EventHandler(OnClickOpen);
			this.itemCopy.Shortcut = Shortcut.CtrlT;
			this.itemCopy.Click += new EventHandler(OnClickCopy);
			// Copy keeps its Ctrl+T shortcut and handler but is hidden in the File menu; its copy
			// in the tab context menu is still added below.
			this.itemCopy.Visible = false;
			this.itemSave.Shortcut = Shortcut.CtrlS;
			this.itemSave.Click += new EventHandler(OnClickSave);
			this.itemSaveAll.Shortcut = Shortcut.CtrlShiftS;
			this.itemSaveAll.Click += new EventHandler(OnClickSaveAll);
			this.itemClose.Shortcut = Shortcut.CtrlQ;
			this.itemClose.Click += new EventHandler(OnClickClose);
			this.itemCloseAll.Shortcut = Shortcut.CtrlShiftQ;
			this.itemCloseAll.Click += new EventHandler(OnClickCloseAll);
			this.itemPrint.Shortcut = Shortcut.CtrlP;
			this.itemPrint.Click += new EventHandler(OnPrint);
			this.itemPreview.Shortcut = Shortcut.CtrlV;
			this.itemPreview.Click += new EventHandler(OnPreview);
			this.itemExport.Shortcut = Shortcut.CtrlE;
			this.itemExport.Click += new EventHandler(OnClickExport);
			itemExit.Click += new EventHandler(OnClickExit);
			itemExit.ShowInToolBar = false;

			this.itemEdit.MenuItems.Add(this.itemProps);
			this.itemEdit.MenuItems.Add(this.itemAlias);
			this.itemEdit.MenuItems.Add(SEP);
			this.itemEdit.MenuItems.Add(this.itemTemplate);
			this.itemEdit.MenuItems.Add(this.itemTrigger);

			this.itemProps.Shortcut = Shortcut.CtrlI;
			this.itemProps.Click += new EventHandler(OnClickProperties);
			this.itemAlias.Shortcut = Shortcut.CtrlM;
			this.itemAlias.Click += new EventHandler(OnClickAlias);
			this.itemTemplate.Shortcut = Shortcut.CtrlU;
			this.itemTemplate.Click += new EventHandler(OnClickTemplate);
			this.itemTrigger.Shortcut = Shortcut.CtrlZ;
			this.itemTrigger.Click += new EventHandler(OnClickTriggerLayout);

			// The on-top item from the view heads the View menu, so the EnableView loop enables
			// and disables it along with the rest of the View items.
			itemView.MenuItems.Add(itemOnTop);
			itemView.MenuItems.Add(SEP);
			itemView.MenuItems.Add(this.itemAutoScale);
			itemView.MenuItems.Add(this.itemDblBuffer);
			itemView.MenuItems.Add(SEP);
			itemView.MenuItems.Add(this.itemRotateLeft);
			itemView.MenuItems.Add(this.itemRotateRight);
			itemView.MenuItems.Add(SEP);
			itemView.MenuItems.Add(this.itemZoomIn);
			itemView.MenuItems.Add(this.itemZoomOut);
			itemView.MenuItems.Add(this.itemCustomZoom);
			itemView.MenuItems.Add(SEP);
			itemView.MenuItems.Add(this.itemBestFit);
			itemView.MenuItems.Add(this.itemFitWidth);
			itemView.MenuItems.Add(this.itemFitHeight);
			itemView.MenuItems.Add(SEP);
			itemView.MenuItems.Add(itemGotoMenu);
			itemView.MenuItems.Add(this.itemGoto);

			this.itemAutoScale.Shortcut = Shortcut.CtrlA;
			this.itemAutoScale.CheckBox = true;
			this.itemAutoScale.Click += new EventHandler(OnClickAutoScale);
			this.itemDblBuffer.Shortcut = Shortcut.CtrlD;
			this.itemDblBuffer.CheckBox = true;
			this.itemDblBuffer.Click += new EventHandler(OnClickDoubleBuffer);
			this.itemRotateLeft.Shortcut = Shortcut.F3;
			this.itemRotateLeft.Click += new EventHandler(OnClickRotate);
			this.itemRotateRight.Shortcut = Shortcut.F4;
			this.itemRotateRight.Click += new EventHandler(OnClickRotate);
			this.itemZoomIn.Shortcut = Shortcut.F5;
			this.itemZoomIn.Click += new EventHandler(OnClickZoomIn);
			this.itemZoomOut.Shortcut = Shortcut.F6;
			this.itemZoomOut.Click += new EventHandler(OnClickZoomOut);
			this.itemCustomZoom.Click += new EventHandler(OnClickCustomZoom);
			this.itemBestFit.Shortcut = Shortcut.CtrlB;
			this.itemBestFit.Click += new EventHandler(OnClickBestFit);
			this.itemFitWidth.Shortcut = Shortcut.CtrlW;
			this.itemFitWidth.Click += new EventHandler(OnClickFitWidth);
			this.itemFitHeight.Shortcut = Shortcut.CtrlH;
			this.itemFitHeight.Click += new EventHandler(OnClickFitHeight);
			this.itemGoto.Shortcut = Shortcut.CtrlG;
			this.itemGoto.Click += new EventHandler(OnClickGoto);

			// The Goto Page submenu is hidden. Each of its four items carries a PageNav value in
			// Tag, which OnClickGotoPage reads to choose the step.
			itemGotoMenu.Visible = false;
			itemGotoMenu.MenuItems.Add(itemFirst);
			itemGotoMenu.MenuItems.Add(itemPrev);
			itemGotoMenu.MenuItems.Add(itemNext);
			itemGotoMenu.MenuItems.Add(itemLast);
			itemFirst.Tag = PageNav.FirstPage;
			itemFirst.Shortcut = Shortcut.F11;
			itemFirst.Click += new EventHandler(OnClickGotoPage);
			itemPrev.Tag = PageNav.PrevPage;
			itemPrev.Shortcut = Shortcut.F9;
			itemPrev.Click += new EventHandler(OnClickGotoPage);
			itemNext.Tag = PageNav.NextPage;
			itemNext.Shortcut = Shortcut.F10;
			itemNext.Click += new EventHandler(OnClickGotoPage);
			itemLast.Tag = PageNav.LastPage;
			itemLast.Shortcut = Shortcut.F12;
			itemLast.Click += new EventHandler(OnClickGotoPage);


			itemTools.MenuItems.Add(itemLang);
			itemTools.MenuItems.Add(SEP);
			itemTools.MenuItems.Add(itemSetPrinter);
			itemTools.MenuItems.Add(this.itemConfigPdf);
			itemTools.MenuItems.Add(itemSettings);
			itemTools.MenuItems.Add(itemSetToolbar);
			itemTools.MenuItems.Add(SEP);
			itemTools.MenuItems.Add(this.itemSource);
			itemTools.MenuItems.Add(this.itemSearch);
			itemTools.MenuItems.Add(itemLayout);
			itemTools.MenuItems.Add(SEP);
			itemTools.MenuItems.Add(itemStoreLayout);
			itemTools.MenuItems.Add(itemLoadLayout);

			itemSettings.Shortcut = Shortcut.CtrlShiftK;
			itemSettings.Click += new EventHandler(OnClickSettings);
			itemSetToolbar.Shortcut = Shortcut.CtrlShiftT;
			itemSetToolbar.Click += new EventHandler(OnSelectToolBar);
			itemSetToolbar.ShowInToolBar = false;
			itemSetPrinter.Shortcut = Shortcut.CtrlShiftW;
			itemSetPrinter.Click += new EventHandler(OnSelectPrinter);
			this.itemConfigPdf.Shortcut = Shortcut.CtrlShiftN;
			this.itemConfigPdf.Click += new EventHandler(OnConfigPrinter);
			// This false is only a first value: the ViewActive assignment at the end of the
			// constructor sets it again from ReportViewerRegistrator.AllowConfigurePrinter.
			this.itemConfigPdf.Enabled = false;
			this.itemSource.Shortcut = Shortcut.CtrlL;
			this.itemSource.Checked = false;
			this.itemSource.Click += new EventHandler(OnClickSource);
			this.itemSearch.Shortcut = Shortcut.CtrlF;
			// Search starts disabled and is turned on by the ShowSource setter together with the
			// Xml Listing check mark.
			this.itemSearch.Enabled = false;
			this.itemSearch.Click += new EventHandler(OnClickSearch);
			itemLayout.Shortcut = Shortcut.CtrlShiftL;
			itemLayout.Click += new EventHandler(OnClickLayout);
			itemStoreLayout.Click += new EventHandler(OnClickSaveProps);
			itemLoadLayout.Click += new EventHandler(OnClickLoadProps);

			itemHelp.MenuItems.Add(itemContents);
			itemHelp.MenuItems.Add(itemCommands);
			itemHelp.MenuItems.Add(this._view.AboutItem);
			itemCommands.Click += new EventHandler(OnClickCommands);
			// Checked once, at construction: if PrintCommands.chm is added to the startup folder
			// later, this item stays disabled until the menu is built again.
			itemCommands.Enabled = File.Exists(this.Commands);
			itemOnTop.Click += new EventHandler(OnClickOnTop);

			// The context menus hold new IconMenuItem objects built from the main items, not the
			// main items themselves.
			this._tabMenu.MenuItems.Add(new IconMenuItem(this.itemCopy));
			this._tabMenu.MenuItems.Add(new IconMenuItem(this.itemSave));
			this._tabMenu.MenuItems.Add(new IconMenuItem(this.itemClose));
			this._tabMenu.MenuItems.Add(SEP);
			this._tabMenu.MenuItems.Add(new IconMenuItem(this.itemPrint));
			this._tabMenu.MenuItems.Add(new IconMenuItem(this.itemExport));
			this._tabMenu.MenuItems.Add(SEP);
			this._tabMenu.MenuItems.Add(new IconMenuItem(this.itemSource));
			this._tabMenu.MenuItems.Add(new IconMenuItem(this.itemProps));
			this._tabMenu.MenuItems.Add(new IconMenuItem(this.itemAlias));
			this._tabMenu.MenuItems.Add(SEP);
			this._tabMenu.MenuItems.Add(new IconMenuItem(this.itemTemplate));
			this._tabMenu.MenuItems.Add(new IconMenuItem(this.itemTrigger));
			 
			this._openMenu.MenuItems.Add(new IconMenuItem(itemOpen));
			this._pageMenu.MenuItems.Add(new IconMenuItem(this.itemAutoScale));
			this._pageMenu.MenuItems.Add(new IconMenuItem(this.itemDblBuffer));
			this._pageMenu.MenuItems.Add(SEP);
			this._pageMenu.MenuItems.Add(new IconMenuItem(this.itemZoomIn));
			this._pageMenu.MenuItems.Add(new IconMenuItem(this.itemZoomOut));
			this._sourceMenu.MenuItems.Add(new IconMenuItem(this.itemSearch));
			this._sourceMenu.MenuItems.Add(new IconMenuItem(itemLayout));
			this._sourceMenu.MenuItems.Add(new IconMenuItem(this.itemSource));
			// After this line the constructor sets ViewActive to false, which disables the file,
			// view and zoom commands until a report is shown.
			this._toolBarMenu.MenuItems.Add(new IconMenuItem(itemSetToolbar));
                  
			// Initial States ------
			this.ViewActive = false;      
		}

		/// <summary>
		/// Returns this instance, so callers using the container interface get the main menu
		/// itself.
		/// </summary>
		public IconMainMenu MainMenu
		{
			get
			{
				return this;
			}
		}

		public ContextMenu OpenMenu
		{
			get
			{
				return this._openMenu;
			}
		}

		public ContextMenu TabMenu
		{
			get
			{
				return this._tabMenu;
			}
		}

		public ContextMenu ToolBarMenu
		{
			get
			{
				return this._toolBarMenu;
			}
		}

		internal ContextMenu PageMenu
		{
			get
			{
				return this._pageMenu;
			}
		}

		internal ContextMenu SourceMenu
		{
			get
			{
				return this._sourceMenu;
			}
		}

		/// <summary>
		/// Keeps the menu in step with the newly selected image panel. A panel turns the view
		/// commands on and copies its AutoScale and DoubleBuffer flags to the check marks; zoom
		/// stays off while AutoScale is on. Null turns both groups off.
		/// </summary>
		internal RepImagePanel Selected
		{
			set
			{
				if (value != null)
				{
					this.EnableView = true;
					this.EnableZoom = !value.AutoScale;
					this.itemAutoScale.Checked = value.AutoScale;
					this.itemDblBuffer.Checked = value.DoubleBuffer;
				}
				else
				{
					this.EnableView = false;
					this.EnableZoom = false;
				}
				OnStatusChanged();
			}
		}

		internal bool ViewActive
		{
			set
			{
				// A chained assignment: every listed item and EnableView receive the same value.
				// EnableView runs before EnableZoom, and that order matters: the EnableView loop
				// also switches the zoom items, so EnableZoom then turns them back off when
				// AutoScale is checked.
				this.itemSave.Enabled = this.itemSaveAll.Enabled =
					this.itemCopy.Enabled = this.itemClose.Enabled = this.itemCloseAll.Enabled =
					this.itemProps.Enabled = this.itemExport.Enabled = this.itemSendTo.Enabled = 
					this.EnableView = value;

				this.EnableZoom = value && !this.itemAutoScale.Checked;
				// Print and Preview also need a valid printer name from the view; with an active
				// view but no valid printer, both stay disabled.
				this.itemPrint.Enabled = this.itemPreview.Enabled = value && this._view.PrinterNameValid;
				this.itemConfigPdf.Enabled = ReportViewerRegistrator.AllowConfigurePrinter;

				OnStatusChanged();
			}
		}
		/// <summary>
		/// Does nothing when the requested state equals the current check mark, so repeated calls
		/// do not re-run the view's ShowSource. Search is enabled only while the source is shown.
		/// </summary>
		internal bool ShowSource
		{
			set
			{
				if (this.itemSource.Checked != value)
				{
					this.itemSource.Checked = this.itemSearch.Enabled = value;
					this.OnStatusChanged();
					this._view.ShowSource(value);
				}
			}
		}

		/// <summary>
		/// Switches all six zoom commands as one group and uses Zoom In's state as the group state.
		/// For example, when AutoScale is checked and the items are already disabled, setting false
		/// again changes nothing and raises no status change.
		/// </summary>
		private bool EnableZoom
		{
			set
			{
				if (this.itemZoomIn.Enabled != value)
				{
					this.itemZoomIn.Enabled = this.itemZoomOut.Enabled =
						this.itemBestFit.Enabled = this.itemFitWidth.Enabled = this.itemFitHeight.Enabled =
						this.itemCustomZoom.Enabled = value;
					OnStatusChanged();
				}
			}
		}

		/// <summary>
		/// Uses the View menu's own Enabled flag as the guard. When it changes, Edit, Xml Listing,
		/// Search, the View menu and each item directly under View get the new value, which
		/// includes the zoom and rotate items.
		/// </summary>
		private bool EnableView
		{
			set
			{				  
				if(this.itemView.Enabled != value)
				{
					this.itemEdit.Enabled = this.itemSource.Enabled = this.itemSearch.Enabled = 
						this.itemView.Enabled = value;
					foreach (MenuItem item in this.itemView.MenuItems)
					{
						if (item != this.itemSearch)
						{
							item.Enabled = value;
						}
					}
					OnStatusChanged();
				}										 
			}
		}				
		/// <summary>
		/// Built from the application's startup folder each time it is read; the constructor and
		/// OnClickCommands both use it.
		/// </summary>
		private string Commands
		{
			get
			{
				return Drareno.Util.FileUtil.CreatePath(Application.StartupPath, "PrintCommands.chm");
			}
		}

		/// <summary>
		/// Gives the base class the view's tab pages, from which it builds the Reports menu.
		/// </summary>
		protected override System.Collections.ICollection Pages
		{
			get
			{
				return this._view.Pages;
			}
		}

		/// <summary>
		/// The selected report, not its tab page, is what PagesAreEqual compares against.
		/// </summary>
		protected override object SelectedPage
		{
			get
			{
				return this._view.SelectedReport;
			}
		}


		/// <summary>
		/// Matches a tab page to the selected report by comparing its Report reference. Each page
		/// must be a RepTabPage: any other object makes page null and the Report access throws.
		/// </summary>
		protected override bool PagesAreEqual(object curr, object selected)
		{
			RepTabPage page = curr as RepTabPage;
			return page.Report == selected;
		}


		private void OnClickExit(object sender, EventArgs e)
		{
			this._view.Close();
		}


		private void OnClickOpen(object sender, EventArgs e)
		{
			this._view.Open();
		}

		private void OnClickCopy(object sender, EventArgs e)
		{
			this._view.Copy();
		}

		private void OnClickSave(object sender, EventArgs e)
		{
			this._view.Save();
		}

		private void OnClickSaveAll(object sender, EventArgs e)
		{
			this._view.SaveAll();
		}

		private void OnClickClose(object sender, EventArgs e)
		{
			this._view.ClosePage();
		}

		private void OnClickCloseAll(object sender, EventArgs e)
		{
			this._view.CloseAll();
		}

		private void OnPrint(object source, EventArgs args) 
		{
			this._view.PrintReport();
		}

		private void OnPreview(object source, EventArgs args) 
		{
			this._view.PreviewReport();
		}

		private void OnClickExport(object sender, EventArgs e)
		{
			this._view.ExportReport();
		}

		/// <summary>
		/// The handler flips the check mark itself and passes the new state to the view, so the
		/// mark and the panel setting stay in step.
		/// </summary>
		private void OnClickDoubleBuffer(object sender, EventArgs args)
		{
			bool status = this.itemDblBuffer.Checked = !this.itemDblBuffer.Checked;
			this._view.ToggleDoubleBuffer(status);
			OnStatusChanged();
		}
	
		/// <summary>
		/// Both rotate items share this handler; the sender tells the direction, true for Rotate
		/// Left and false for Rotate Right.
		/// </summary>
		private void OnClickRotate(object sender, EventArgs e)
		{
			this._view.SetRotate(sender == this.itemRotateLeft);
		}

		/// <summary>
		/// While AutoScale is checked the zoom commands are disabled, so a manual zoom can't
		/// conflict with automatic scaling. Unchecking it enables them again.
		/// </summary>
		private void OnClickAutoScale(object sender, EventArgs args)
		{
			bool status = this.itemAutoScale.Checked = !this.itemAutoScale.Checked;
			this.EnableZoom = !this.itemAutoScale.Checked;
			this._view.SetAutoScale(status);
		}

		/// <summary>
		/// Zoom In and Zoom Out differ only in the factor; see SQRT2.
		/// </summary>
		private void OnClickZoomIn(object sender, EventArgs e)
		{
			this._view.SetScale(-SQRT2);
		}

		private void OnClickZoomOut(object sender, EventArgs e)
		{
			this._view.SetScale(-1.0 / SQRT2);
		}

		private void OnClickBestFit(object sender, EventArgs e)
		{
			this._view.ScaleToFit(ScaleMode.BestFit);
		}

		private void OnClickFitWidth(object sender, EventArgs e)
		{
			this._view.ScaleToFit(ScaleMode.MaxWidth);
		}

		private void OnClickFitHeight(object sender, EventArgs e)
		{
			this._view.ScaleToFit(ScaleMode.MaxHeight);
		}

		private void OnClickCustomZoom(object sender, EventArgs e)
		{
			this._view.CustomizeScale();
		}

		/// <summary>
		/// Goes through the ShowSource setter rather than calling the view directly, so the check
		/// mark, Search and the status update change together.
		/// </summary>
		private void OnClickSource(object sender, EventArgs e)
		{
			this.ShowSource = !this.itemSource.Checked;
		}

		private void OnClickSearch(object sender, EventArgs e)
		{
			this._view.SearchSource();
		}

		private void OnClickTemplate(object sender, EventArgs e)
		{
			this._view.SelectTemplate();
		}

		private void OnClickTriggerLayout(object sender, EventArgs e)
		{
			this._view.TriggerLayout();
		}

		private void OnClickLayout(object sender, EventArgs e)
		{
			this._view.ConfigureLayout();
		}

		private void OnClickGoto(object sender, EventArgs e)
		{
			this._view.GotoPage();
		}

		private void OnClickProperties(object sender, EventArgs e)
		{
			this._view.ShowProperties();
		}

		private void OnClickAlias(object sender, EventArgs e)
		{
			this._view.EditAliases();
		}

		private void OnClickSettings(object sender, EventArgs e)
		{
			this._view.ShowSettings();
		}

		private void OnSelectPrinter(object sender, EventArgs e)
		{
			this._view.SelectPrinter();
		}

		private void OnConfigPrinter(object sender, EventArgs e)
		{
			ReportViewerRegistrator.ConfigurePrinter();
		}

		private void OnSelectToolBar(object sender, EventArgs e)
		{
			this._view.ConfigureToolBar();
		}

		private void OnClickLoadProps(object sender, EventArgs e)
		{
			this._view.RestoreProperties(true);
		}

		private void OnClickSaveProps(object sender, EventArgs e)
		{
			this._view.StoreProperties(true);
		}

		/// <summary>
		/// The clicked recent-file item's Text is passed to the view's Open as the file to load.
		/// </summary>
		protected override void OnClickMRU(object sender, System.EventArgs e)
		{
			this._view.Open(((MenuItem)sender).Text);
		}

		/// <summary>
		/// The Reports menu shows each tab by its report's Name; a page that isn't a RepTabPage
		/// makes rtp null and throws here.
		/// </summary>
		protected override string ResolvePageName(object page)
		{
			RepTabPage rtp = page as RepTabPage;
			return rtp.Report.Name;
		}

		/// <summary>
		/// Each Reports menu entry holds its RepTabPage in Tag; the entry is checked before the
		/// view switches to that tab.
		/// </summary>
		protected override void OnClickPageItem(object sender, EventArgs e)
		{
			IconMenuItem mi = (IconMenuItem)sender;
			mi.Checked = true;
			this._view.SelectedTab = (RepTabPage)mi.Tag;
		}

		/// <summary>
		/// Changes no setting here; it only raises OnStatusChanged after the on-top item supplied
		/// by the view is clicked.
		/// </summary>
		internal void OnClickOnTop(object sender, System.EventArgs e)
		{
			OnStatusChanged();
		}

		/// <summary>
		/// Opens the help file at the Commands path. Any exception, such as a missing or unreadable
		/// file, is logged with that path and not passed on.
		/// </summary>
		private void OnClickCommands(object sender, EventArgs e)
		{
			try
			{
				Help.ShowHelp(this._view, Commands);
			}
			catch (Exception ex)
			{
				Logger.LogError(this, "OnClickCommand", "Unable to load file '" + Commands + "'", ex);
			}
		}

		/// <summary>
		/// Reads the PageNav value stored in Tag by the constructor (first, previous, next or last)
		/// and asks the view to move to that page.
		/// </summary>
		private void OnClickGotoPage(object sender, EventArgs e)
		{
			IconMenuItem mi = sender as IconMenuItem;
			PageNav nav = (PageNav)mi.Tag;
			this._view.SelectPage(nav);
		}
	}
}
