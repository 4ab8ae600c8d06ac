/*
 * Builds the designer's main menu bar and six context menus, wires their commands to handlers, and
 * keeps enabled and checked states in step with the selected diagram. The constructor creates the
 * items, arranges File, Edit, View, Panes, Diagrams, Tools and Help, and assigns shortcuts. It
 * then calls UpdateMenuItems once, so the starting states match whatever the view already has
 * selected. Click handlers forward to the view's DiagramHandler, to the view itself, or to static
 * SelectionUtil methods, which receive the selected diagram. UpdateMenuItems runs again on every
 * clipboard change and whenever other code calls it, and recomputes states through the private
 * write-only properties. The Panes submenu only works once Leaves has been set, with each leaf
 * paired by position with one pane item.
 */
namespace Drareno.PageDesign.View
{
	using System;
	using System.Windows.Forms;
	using Drareno.Controls;
	using Drareno.Forms;
	using Drareno.Icons;

	using Drareno.PageDesign.Services;
	using Drareno.Services.Pages;

	/*/View/DsgMainMenu|Document view menu/*/
	internal class DsgMainMenu : MruMainMenu, IconMenu
	{
		/// <summary>
		/// Zoom step. Zoom In multiplies the scale factor by this value and Zoom Out divides by it,
		/// so two steps double or halve the scale. From 1.0, one Zoom In gives about 1.414 and a
		/// second gives 2.0.
		/// </summary>
		private static readonly float SQRT2 = (float)Math.Sqrt(2);
		/// <summary>
		/// Icon files loaded into the shared ImageList. The numbers passed to IconMenuItem below
		/// match positions in this array: 0 is Open.ico for Open..., 30 is New.ico for New..., 46
		/// is SaveSel.ico for Store.... Adding an entry anywhere but the end therefore shifts every
		/// later number.
		/// </summary>
		private static readonly string[] ICONS = new string[] {
			"Open.ico", "Copy.ico", "Save.ico", "SaveAll.ico", "Close.ico", "CloseAll.ico", "Exit.ico", "RotateLeft.ico",
			"RotateRight.ico", "ZoomIn.ico", "ZoomOut.ico", "BestFit.ico", "FitToWidth.ico", "FitToHeight.ico",
			"Settings.ico", "Xml.ico", "Properties.ico", "Cut.ico", "Paste.ico", "Delete.ico", "ClipBoard.ico", "Copy2.ico",
			"AlignLeft.ico", "AlignRight.ico", "AlignTop.ico", "AlignBottom.ico", "AlignCenter.ico", "AlignGrid.ico",
			"ToFront.ico", "ToBack.ico", "New.ico", "Transform.ico", "AlignSizes.ico", "Find.ico", "Style.ico",
			"Undelete.ico", "Context.ico", "Configure.ico", "SelectAll.ico", "SendTo.ico", "DblOn.ico", "ActualSize.ico",
			"UnselectAll.ico", "AlignMiddle.ico", "AlignGridRec.ico", "OpenSel.ico", "SaveSel.ico"
		};
		/// <summary>
		/// Returns a new separator on every read, so each separator added below is a distinct item
		/// rather than one shared instance.
		/// </summary>
		private static IconMenuItem SEP{ get { return new IconMenuItem("-"); } }

		/// <summary>
		/// Items kept as fields are the ones that the state setters switch later, that handlers
		/// read back, or that the context menus are built from. Items wired only once stay as
		/// constructor locals.
		/// </summary>
		private IconMenuItem itemSave;
		private IconMenuItem itemSaveAll;
		private IconMenuItem itemCopyPage;
		private IconMenuItem itemClose;
		private IconMenuItem itemCloseAll;
		private IconMenuItem itemView;
		private IconMenuItem itemAlign;
		private IconMenuItem itemOrder;
		private IconMenuItem itemToFront;
		private IconMenuItem itemToBack;
		private IconMenuItem itemProperties;
		private IconMenuItem itemSource;
		private IconMenuItem itemSearch;
		private IconMenuItem itemAlias;
		private IconMenuItem itemEdit;
		private IconMenuItem itemCut;
		private IconMenuItem itemCopySelect;
		private IconMenuItem itemPaste;
		private IconMenuItem itemDelete;
		private IconMenuItem itemUndelete;
		private IconMenuItem itemSelectAll;
		private IconMenuItem itemRestore;
		private IconMenuItem itemStore;
		private IconMenuItem itemPanes;
		private IconMenuItem itemSendTo;

		/// <summary>
		/// Context menus exposed through the internal properties below. Their items are new
		/// IconMenuItems built from the main-menu items in the constructor.
		/// </summary>
		private IconContextMenu _openMenu;
		private IconContextMenu _tabMenu;
		private IconContextMenu _pageMenu;
		private IconContextMenu _selectMenu;
		private IconContextMenu _sourceMenu;
		private IconContextMenu _toolBarMenu;

		private DsgMainView _view;
		/// <summary>
		/// Paired by index with the Panes submenu items (Explorer, Property, Diagram) in
		/// OnPopupPanes and OnClickView. Null until Leaves is set.
		/// </summary>
		private LeafSection[] _leaves = null;

		/// <summary>
		/// The Enabled values set here are only starting values. The closing UpdateMenuItems call
		/// overwrites every item that the state setters manage.
		/// </summary>
		public DsgMainMenu(DsgMainView view, IPageService model)
		{
			// Rerunning UpdateMenuItems on every clipboard change keeps Paste enabled exactly
			// while the clipboard is not empty.
			view.Clipboard.Changed += new EventHandler(OnClipboardChanged);
			this._view = view;
			// One ImageList, loaded from ICONS, is shared by the main menu and by each context
			// menu that is given it below.
			System.Windows.Forms.ImageList lst = IconLoader.LoadImages( ICONS );
			this.ImageList = lst;

			IconMenuItem itemFile		= new IconMenuItem("File");
			IconMenuItem itemNew		= new IconMenuItem("New...", 30);
				this.itemCopyPage	= new IconMenuItem("Copy Diagram", 1);
			IconMenuItem itemOpen		= new IconMenuItem("Open...", 0);
				this.itemSave		= new IconMenuItem("Save...", 2);
				this.itemSaveAll	= new IconMenuItem("Save All...", 3);
				this.itemClose		= new IconMenuItem("Close...", 4);
				this.itemCloseAll	= new IconMenuItem("Close All...", 5);
				// SendToItem receives the page service; this is the only place model is used.
				this.itemSendTo		= new SendToItem("Send To...", 39, model);
			IconMenuItem itemExit		= new IconMenuItem("Exit", 6);
			this.itemEdit			= new IconMenuItem("Edit");
				this.itemSource		= new IconMenuItem("Xml Listing", 15);
				this.itemSearch		= new IconMenuItem("Search", 33);
				this.itemProperties	= new IconMenuItem("Properties...", 16);
				this.itemAlias		= new IconMenuItem("Edit Aliases", 36);
			this.itemView			= new IconMenuItem("View");
				IconMenuItem itemSel		= new IconMenuItem("Selection");
					this.itemCut		= new IconMenuItem("Cut", 17);
					this.itemCopySelect	= new IconMenuItem("Copy", 21);
					this.itemPaste		= new IconMenuItem("Paste", 18);
					this.itemDelete		= new IconMenuItem("Delete", 19);
					this.itemUndelete	= new IconMenuItem("Undelete", 35);
					IconMenuItem itemSDel		= new IconMenuItem("ShiftDelete");
					IconMenuItem itemIns		= new IconMenuItem("Insert");
					this.itemSelectAll	= new IconMenuItem("Select All", 38);
					this.itemRestore	= new IconMenuItem("Restore...", 45);
					this.itemStore		= new IconMenuItem("Store...", 46);
				IconMenuItem itemZoom		= new IconMenuItem("Zoom");
					IconMenuItem itemIn			= new IconMenuItem("Zoom In", 9);
					IconMenuItem itemOut		= new IconMenuItem("Zoom Out", 10);
					IconMenuItem itemCustomZoom	= new IconMenuItem("Set Zoom Factor...");
					IconMenuItem itemBestFit	= new IconMenuItem("Fit to Screen", 11);
					IconMenuItem itemFitWidth	= new IconMenuItem("Fit to Width", 12);
					IconMenuItem itemFitHeight	= new IconMenuItem("Fit to Height", 13);
				this.itemOrder			= new IconMenuItem("View Order");
					this.itemToFront  = new IconMenuItem("To Front", 28);
					this.itemToBack   = new IconMenuItem("To Back", 29);
				this.itemAlign			= new IconMenuItem("Alignment");
					IconMenuItem itemAlnLeft	= new IconMenuItem("Left", 22);
					IconMenuItem itemAlnRight	= new IconMenuItem("Right", 23);
					IconMenuItem itemAlnTop		= new IconMenuItem("Top", 24);
					IconMenuItem itemAlnBottom	= new IconMenuItem("Bottom", 25);
					IconMenuItem itemAlnCenter	= new IconMenuItem("Center", 26);
					IconMenuItem itemAlnMiddle	= new IconMenuItem("Middle", 43);
					IconMenuItem itemAlnPos		= new IconMenuItem("Align Positions", 27);
					IconMenuItem itemAlnSizes	= new IconMenuItem("Align Sizes", 32);
					IconMenuItem itemActualSize	= new IconMenuItem("Actual Size", 41);
			this.itemPanes			= new IconMenuItem("Panes");
				IconMenuItem itemPaneExplorer = new DockStatusMenuItem("Explorer Pane");
				IconMenuItem itemPaneProperty = new DockStatusMenuItem("Property Pane");
				IconMenuItem itemPaneDiagram  = new DockStatusMenuItem("Diagram Pane");
			IconMenuItem itemTools		= new IconMenuItem("Tools");
				// The Language, Contents and About items come ready-made from the view. They are
				// only placed here and get no handlers in this class.
				MenuItem itemLang		= view.LanguageItem;
					IconMenuItem itemSettings	= new IconMenuItem("Settings...", 14);
					IconMenuItem itemToolBar	= new IconMenuItem("Toolbar...", 37);
				IconMenuItem itemLayout		= new IconMenuItem("Xml Layout Style", 34);
				IconMenuItem itemSaveProps	= new IconMenuItem("Save Profile...");
				IconMenuItem itemLoadProps	= new IconMenuItem("Load Profile...");
			IconMenuItem itemHelp		= new IconMenuItem("Help");
				MenuItem itemContents   = view.ContentsItem;
				MenuItem itemAbout		= view.AboutItem;

			// PagesItem and RecentFilesItem belong to the MruMainMenu base; this class only
			// renames the first and places both.
			this.PagesItem.Text = "Diagrams";
			this.MenuItems.Add(itemFile);
			this.MenuItems.Add(this.itemEdit);
			this.MenuItems.Add(this.itemView);
			this.MenuItems.Add(this.itemPanes);
			this.MenuItems.Add(this.PagesItem);
			this.MenuItems.Add(itemTools);
			this.MenuItems.Add(itemHelp);
				itemFile.MenuItems.Add(itemNew);
				itemFile.MenuItems.Add(itemOpen);
				itemFile.MenuItems.Add(this.itemCopyPage);
				itemFile.MenuItems.Add(this.itemSave);
				itemFile.MenuItems.Add(this.itemSaveAll);
				itemFile.MenuItems.Add(this.itemClose);
				itemFile.MenuItems.Add(this.itemCloseAll);
				itemFile.MenuItems.Add(SEP);
				itemFile.MenuItems.Add(this.itemSendTo);
				itemFile.MenuItems.Add(SEP);
				itemFile.MenuItems.Add(this.RecentFilesItem);
				itemFile.MenuItems.Add(SEP);
				itemFile.MenuItems.Add(itemExit);
				itemNew.Shortcut			= Shortcut.CtrlN;
				itemNew.Click += new System.EventHandler( this.OnClickNew );
				itemOpen.Shortcut			= Shortcut.CtrlO;
				itemOpen.Click += new System.EventHandler( this.OnClickOpen );
				// The document commands start disabled, and ViewActive enables them once a diagram
				// is selected.
				this.itemCopyPage.Enabled	= false;
				this.itemCopyPage.Shortcut	= Shortcut.CtrlT;
				this.itemCopyPage.Click += new System.EventHandler( this.OnClickCopy );
				this.itemSave.Enabled		= false;
				this.itemSave.Shortcut		= Shortcut.CtrlS;
				this.itemSave.Click += new System.EventHandler( this.OnClickSave );
				this.itemSaveAll.Enabled	= false;
				this.itemSaveAll.Click += new System.EventHandler( this.OnClickSaveAll );
				this.itemSaveAll.Shortcut	= Shortcut.CtrlShiftS;
				this.itemClose.Enabled		= false;
				this.itemClose.Click += new System.EventHandler( this.OnClickClose );
				this.itemClose.Shortcut		= Shortcut.CtrlQ;
				this.itemCloseAll.Enabled	= false;
				this.itemCloseAll.Click += new System.EventHandler( this.OnClickCloseAll );
				this.itemCloseAll.Shortcut	= Shortcut.CtrlShiftQ;
				this.itemSendTo.Enabled		= false;
				// Send To lists its targets when selected; Mono opens a submenu only for an item that
				// already has items, so the list is made when the File menu opens.
				itemFile.Popup += delegate { this.itemSendTo.PerformSelect(); };
				itemExit.Click += new System.EventHandler( this.OnClickExit );
				itemExit.ShowInToolBar = false;
			// Edit holds only Properties and Edit Aliases. Xml Listing and Search are set up with
			// it but are placed under Tools.
			this.itemEdit.Enabled = false;
			this.itemEdit.MenuItems.Add(this.itemProperties);
			this.itemEdit.MenuItems.Add(this.itemAlias);
				this.itemSource.Shortcut	= Shortcut.CtrlL;
				this.itemSource.Click += new System.EventHandler( this.OnClickSource );
				this.itemSearch.Shortcut	= Shortcut.CtrlF;
				// Search is usable only while the Xml listing is shown, because ShowSource sets
				// Search's Enabled to the listing's check state.
				this.itemSearch.Enabled		= false;
				this.itemSearch.Click += new System.EventHandler( this.OnClickSearch );
				this.itemAlias.Shortcut		= Shortcut.CtrlM;
				this.itemAlias.Click += new System.EventHandler( this.OnClickAlias );
				this.itemProperties.Shortcut = Shortcut.CtrlI;
				this.itemProperties.Click += new System.EventHandler( this.OnClickProperties );
			this.itemView.Enabled = false;
			this.itemView.MenuItems.Add(itemSel);
			this.itemView.MenuItems.Add(itemZoom);
			this.itemView.MenuItems.Add(this.itemAlign);
			this.itemView.MenuItems.Add(this.itemOrder);
				itemSel.MenuItems.Add(this.itemCut ); 
				itemSel.MenuItems.Add(this.itemCopySelect );
				itemSel.MenuItems.Add(this.itemPaste );
				itemSel.MenuItems.Add(this.itemDelete );
				itemSel.MenuItems.Add(this.itemUndelete );
				itemSel.MenuItems.Add(itemSDel );
				itemSel.MenuItems.Add(itemIns );
				itemSel.MenuItems.Add(SEP );
				itemSel.MenuItems.Add(this.itemSelectAll );
				itemSel.MenuItems.Add(SEP);
				itemSel.MenuItems.Add(this.itemRestore);
				itemSel.MenuItems.Add(this.itemStore);
				// The selection commands start disabled. ItemsSelected, EnablePaste and
				// EnableUndelete switch them, and EnableStore and EnableRestore switch Store and
				// Restore.
				this.itemCut.Enabled = false;
				this.itemCut.Shortcut = Shortcut.CtrlX;
				this.itemCut.Click += new System.EventHandler( this.OnClickCut );
				this.itemCopySelect.Enabled = false;
				this.itemCopySelect.Shortcut = Shortcut.CtrlC;
				this.itemCopySelect.Click += new System.EventHandler( this.OnClickCopySelect );

				this.itemPaste.Enabled = false;
				this.itemPaste.Shortcut = Shortcut.CtrlV;
				this.itemPaste.Click += new System.EventHandler( this.OnClickPaste );

				this.itemDelete.Enabled = false;
				this.itemDelete.Shortcut = Shortcut.Del;
				this.itemDelete.Click += new System.EventHandler( this.OnClickDelete );

				this.itemUndelete.Enabled = false;
				this.itemUndelete.Shortcut = Shortcut.CtrlZ;
				this.itemUndelete.Click += new System.EventHandler( this.OnClickUndelete );

				// Shift+Delete and Insert are hidden items that stay enabled. UpdateMenuItems
				// never changes them.
				itemSDel.Enabled = true;
				itemSDel.Shortcut = Shortcut.ShiftDel;
				itemSDel.Visible = false;
				itemSDel.Click += new System.EventHandler( this.OnClickShiftDelete );

				itemIns.Enabled = true;
				itemIns.Shortcut = Shortcut.Ins;
				itemIns.Visible = false;
				itemIns.Click += new System.EventHandler( this.OnClickInsert );

				// Select All is also left enabled, and UpdateMenuItems never switches it.
				this.itemSelectAll.Enabled = true;
				this.itemSelectAll.Shortcut = Shortcut.CtrlA;
				this.itemSelectAll.Click += new System.EventHandler( this.OnClickSelectAll );
				this.itemRestore.Enabled = false;
				this.itemRestore.Shortcut	= Shortcut.CtrlR;
				this.itemRestore.Click += new System.EventHandler( this.OnClickRestoreSelect );
				this.itemStore.Enabled = false;
				this.itemStore.Shortcut		= Shortcut.CtrlK;
				this.itemStore.Click += new System.EventHandler( this.OnClickStoreSelect );
				itemZoom.MenuItems.Add(itemIn );
				itemZoom.MenuItems.Add(itemOut );
				itemZoom.MenuItems.Add(itemCustomZoom );
				itemZoom.MenuItems.Add(SEP );
				itemZoom.MenuItems.Add(itemBestFit );
				itemZoom.MenuItems.Add(itemFitWidth );
				itemZoom.MenuItems.Add(itemFitHeight );

				// The zoom items are never disabled one by one. Only the View submenu as a whole
				// is switched, by ViewActive.
				itemIn.Shortcut = Shortcut.F5;
				itemIn.Click += new System.EventHandler( this.OnClickZoomIn );
				itemOut.Shortcut = Shortcut.F6;
				itemOut.Click += new System.EventHandler( this.OnClickZoomOut );
				itemBestFit.Shortcut = Shortcut.CtrlB;
				itemBestFit.Click += new System.EventHandler( this.OnClickBestFit );
				itemFitWidth.Shortcut = Shortcut.CtrlW;
				itemFitWidth.Click += new System.EventHandler( this.OnClickFitWidth );
				itemFitHeight.Shortcut = Shortcut.CtrlH;
				itemFitHeight.Click += new System.EventHandler( this.OnClickFitHeight );
				itemCustomZoom.Click += new System.EventHandler(OnClickCustomZoom);

				this.itemAlign.MenuItems.Add(itemAlnLeft );
				this.itemAlign.MenuItems.Add(itemAlnRight );
				this.itemAlign.MenuItems.Add(itemAlnTop );
				this.itemAlign.MenuItems.Add(itemAlnBottom );
				this.itemAlign.MenuItems.Add(itemAlnCenter );
				this.itemAlign.MenuItems.Add(itemAlnMiddle );
				this.itemAlign.MenuItems.Add(SEP );
				this.itemAlign.MenuItems.Add(itemAlnPos );
				this.itemAlign.MenuItems.Add(itemAlnSizes );
				this.itemAlign.MenuItems.Add(itemActualSize );

				itemAlnLeft.Shortcut		= Shortcut.F7;
				itemAlnLeft.Click += new System.EventHandler( this.OnClickAlnLeft );
				itemAlnRight.Shortcut		= Shortcut.CtrlF7;
				itemAlnRight.Click += new System.EventHandler( this.OnClickAlnRight );
				itemAlnTop.Shortcut			= Shortcut.F8;
				itemAlnTop.Click += new System.EventHandler( this.OnClickAlnTop );
				itemAlnBottom.Shortcut		= Shortcut.CtrlF8;
				itemAlnBottom.Click += new System.EventHandler( this.OnClickAlnBottom );
				itemAlnCenter.Shortcut		= Shortcut.F9;
				itemAlnCenter.Click += new System.EventHandler( this.OnClickAlnCenter );
				itemAlnMiddle.Shortcut		= Shortcut.ShiftF9;
				itemAlnMiddle.Click += new System.EventHandler( this.OnClickAlnMiddle );
				itemAlnPos.Shortcut			= Shortcut.F10;
				itemAlnPos.Click += new System.EventHandler( this.OnClickAlnPos );
				itemAlnSizes.Shortcut		= Shortcut.F11;
				itemAlnSizes.Click += new System.EventHandler( this.OnClickAlnSizes );
				itemActualSize.Shortcut		= Shortcut.CtrlF11;
				itemActualSize.Click += new System.EventHandler( this.OnClickActualSize );
				this.itemOrder.MenuItems.Add(this.itemToFront );
				this.itemOrder.MenuItems.Add(this.itemToBack );

				this.itemToFront.Shortcut = Shortcut.F12;
				this.itemToFront.Click += new System.EventHandler( this.OnClickToFront );
				this.itemToBack.Shortcut = Shortcut.CtrlF12;
				this.itemToBack.Click += new System.EventHandler( this.OnClickToBack );
			this.itemPanes.MenuItems.Add(itemPaneExplorer );
			this.itemPanes.MenuItems.Add(itemPaneProperty );
			this.itemPanes.MenuItems.Add(itemPaneDiagram );
			// Each time the Panes submenu opens, its items' dock states are refreshed from the
			// leaves.
			this.itemPanes.Popup += new System.EventHandler(OnPopupPanes);
			// All three pane items share OnClickView, which tells them apart by their position in
			// the Panes submenu.
			itemPaneExplorer.RadioCheck = true;
			itemPaneExplorer.Click += new System.EventHandler(OnClickView);
			itemPaneProperty.RadioCheck = true;
			itemPaneProperty.Click += new System.EventHandler(OnClickView);
			itemPaneDiagram.RadioCheck = true;
			itemPaneDiagram.Click += new System.EventHandler(OnClickView);
				itemTools.MenuItems.Add(itemLang);
				itemTools.MenuItems.Add(SEP );
				itemTools.MenuItems.Add(itemSettings );
				itemTools.MenuItems.Add(itemToolBar );
				itemTools.MenuItems.Add(SEP );
				itemTools.MenuItems.Add(this.itemSource );
				itemTools.MenuItems.Add(this.itemSearch );
				itemTools.MenuItems.Add(itemLayout );
				itemTools.MenuItems.Add(SEP );
				itemTools.MenuItems.Add(itemSaveProps );
				itemTools.MenuItems.Add(itemLoadProps );
					itemSettings.Shortcut		= Shortcut.CtrlShiftK;
					itemSettings.Click += new System.EventHandler( this.OnClickSettings );
					itemToolBar.Shortcut		= Shortcut.CtrlShiftT;
					itemToolBar.Click += new System.EventHandler(OnClickToolBar);
					itemToolBar.ShowInToolBar = false;

					itemLayout.Shortcut		= Shortcut.CtrlShiftL;
					itemLayout.Click += new System.EventHandler(OnClickLayout);

					itemSaveProps.Click += new System.EventHandler(OnClickSaveProps);
					itemLoadProps.Click += new System.EventHandler(OnClickLoadProps);
				itemHelp.MenuItems.Add(itemContents);
				itemHelp.MenuItems.Add(itemAbout);

			// Tab menu: the per-document commands, each one a new item built from the matching
			// main-menu item.
			this._tabMenu = new IconContextMenu();
			this._tabMenu.ImageList = lst;
			this._tabMenu.MenuItems.Add( new IconMenuItem(this.itemCopyPage ) );
			this._tabMenu.MenuItems.Add( new IconMenuItem(this.itemSave ) );
			this._tabMenu.MenuItems.Add( new IconMenuItem(this.itemClose ) );
			this._tabMenu.MenuItems.Add( SEP );
			this._tabMenu.MenuItems.Add( new IconMenuItem(this.itemSource ) );
			this._tabMenu.MenuItems.Add( new IconMenuItem(this.itemProperties ) );
			this._tabMenu.MenuItems.Add( new IconMenuItem(this.itemAlias ) );

			this._openMenu = new IconContextMenu();
			this._openMenu.ImageList = lst;
			this._openMenu.MenuItems.Add( new IconMenuItem(itemNew ) );
			this._openMenu.MenuItems.Add( new IconMenuItem(itemOpen ) );

			// Selection menu: cut, copy, paste, delete, select all, store and restore, and the two
			// order commands.
			this._selectMenu = new IconContextMenu();
			this._selectMenu.MenuItems.Add( new IconMenuItem(this.itemCut ) );
			this._selectMenu.MenuItems.Add( new IconMenuItem(this.itemCopySelect ) );
			this._selectMenu.MenuItems.Add( new IconMenuItem(this.itemPaste ) );
			this._selectMenu.MenuItems.Add( new IconMenuItem(this.itemDelete ) );
			this._selectMenu.MenuItems.Add( new IconMenuItem(this.itemUndelete ) );
			this._selectMenu.MenuItems.Add( SEP );
			this._selectMenu.MenuItems.Add( new IconMenuItem(this.itemSelectAll ) );
			this._selectMenu.MenuItems.Add( SEP );
			this._selectMenu.MenuItems.Add( new IconMenuItem(this.itemRestore ) );
			this._selectMenu.MenuItems.Add( new IconMenuItem(this.itemStore ) );
			this._selectMenu.MenuItems.Add( SEP );
			this._selectMenu.MenuItems.Add( new IconMenuItem(this.itemToFront ) );
			this._selectMenu.MenuItems.Add( new IconMenuItem(this.itemToBack ) );

			// The page menu nests the Selection, Zoom, Alignment and View Order submenus through
			// items built from them.
			this._pageMenu = new IconContextMenu();
			this._pageMenu.ImageList = lst;
			this._pageMenu.MenuItems.Add( new IconMenuItem(itemSel ) );
			this._pageMenu.MenuItems.Add( new IconMenuItem(itemZoom ) );
			this._pageMenu.MenuItems.Add( new IconMenuItem(this.itemAlign ) );
			this._pageMenu.MenuItems.Add( new IconMenuItem(this.itemOrder ) );

			this._sourceMenu = new IconContextMenu();
			this._sourceMenu.ImageList = lst;
			this._sourceMenu.MenuItems.Add( new IconMenuItem(this.itemSearch ) );
			this._sourceMenu.MenuItems.Add( new IconMenuItem(itemLayout ) );
			this._sourceMenu.MenuItems.Add( new IconMenuItem(this.itemSource ) );

			this._toolBarMenu = new IconContextMenu();
			this._toolBarMenu.ImageList = lst;
			this._toolBarMenu.MenuItems.Add( new IconMenuItem(itemToolBar) );

			// Brings every managed item in line with the view's current selection. With no diagram
			// selected, all of them end up off.
			this.UpdateMenuItems();
		}

		/// <summary>
		/// Write-only. It must be set before the Panes menu first opens, because OnPopupPanes reads
		/// _leaves.Length with no null check.
		/// </summary>
		internal LeafSection[] Leaves
		{
			set
			{
				this._leaves = value;
			}
		}

		/// <summary>
		/// Expose the context menus built in the constructor as plain ContextMenu.
		/// </summary>
		internal ContextMenu OpenMenu	{ get { return this._openMenu; } }
		internal ContextMenu TabMenu	{ get { return this._tabMenu; } }
		internal ContextMenu PageMenu	{ get { return this._pageMenu; } }
		internal ContextMenu SelectMenu { get { return this._selectMenu; } }
		internal ContextMenu SourceMenu { get { return this._sourceMenu; } }
		internal ContextMenu ToolBarMenu{ get { return this._toolBarMenu; } }

		/// <summary>
		/// Returns the handler's selected diagram, or null when there is no view or no
		/// DiagramHandler. The selection, alignment and order handlers pass this straight on.
		/// </summary>
		private IDiagram Selected{ get{ return (this._view == null	|| this._view.DiagramHandler == null) ? null : this._view.DiagramHandler.Selected; } }
		/// <summary>
		/// Switches the document commands together in one chained assignment, including the Edit
		/// and View submenus as a whole.
		/// </summary>
		private bool ViewActive
		{
			set
			{
				this.itemProperties.Enabled =
				this.itemSave.Enabled =
				this.itemSaveAll.Enabled =
				this.itemCopyPage.Enabled =
				this.itemClose.Enabled =
				this.itemCloseAll.Enabled =
				this.itemEdit.Enabled =
				this.itemSource.Enabled =
				this.itemSearch.Enabled =
				this.itemView.Enabled =
				this.itemSource.Enabled =
				this.itemAlias.Enabled =
				this.itemSendTo.Enabled = value;
			}
		}
		/// <summary>
		/// Reading returns Cut's Enabled, which is the last value written here. Writing switches
		/// the commands that need a selected shape, including the whole Alignment and View Order
		/// submenus.
		/// </summary>
		private bool ItemsSelected
		{
			get
			{
				return this.itemCut.Enabled;
			}
			set
			{
				this.itemToFront.Enabled =
				this.itemToBack.Enabled =
				this.itemOrder.Enabled =
				this.itemAlign.Enabled =
				this.itemCut.Enabled =
				this.itemCopySelect.Enabled =
				this.itemDelete.Enabled = value;
			}
		}
		/// <summary>
		/// Sets the Xml Listing check mark and Search's availability together. It then pushes the
		/// value to the selected diagram if there is one; with no diagram, only the menu changes.
		/// </summary>
		private bool ShowSource
		{
			set
			{
				this.itemSource.Checked =
				this.itemSearch.Enabled = value;
				IDiagram page = this.Selected;
				if ( page != null )
					{ page.ShowSource = value; }
			}
		}
		/// <summary>
		/// Single-item setters used by UpdateMenuItems. Each one maps one condition to one item.
		/// </summary>
		private bool EnablePaste
		{
			set
			{
				this.itemPaste.Enabled = value;
			}
		}
		private bool EnableUndelete
		{
			set
			{
				this.itemUndelete.Enabled = value;
			}
		}
		private bool EnableStore
		{
			set
			{
				this.itemStore.Enabled = value;
			}
		}
		private bool EnableRestore
		{
			set
			{
				this.itemRestore.Enabled = value;
			}
		}

		/// <summary>
		/// Base-class hooks for the Diagrams list. Unlike Selected, they read DiagramHandler
		/// without a null check, so they need a view that has a handler.
		/// </summary>
		protected override object SelectedPage{ get { return this._view.DiagramHandler.Selected; } }
		protected override System.Collections.ICollection Pages { get {return this._view.DiagramHandler.Diagrams; } }

		/// <summary>
		/// Recomputes every managed item from the selected diagram, then calls the base
		/// OnStatusChanged.
		/// </summary>
		internal void UpdateMenuItems()
		{
			IDiagram page = this.Selected;
			if ( page != null )
			{
				Drareno.PageDesign.View.SelectionNode root = page.RootNode;
				System.Collections.ArrayList sels = root.SelectedShapes;
				Drareno.PageDesign.View.SelectionNode first = root.FirstSelected;
				// Counts the selected shapes that are pages, for the Store rule below.
				int cnt = 0;
				foreach ( Drareno.Drawing.IShape shape in sels )
				{
					if ( shape is Drareno.Drawing.IPage ) { ++cnt; }
				}
				// ViewActive must run before ShowSource. ViewActive enables Search, and ShowSource
				// then disables it again if the listing is hidden.
				this.ViewActive = true;
				this.ShowSource = page.ShowSource;
				// The shape commands need a first selection that is not the root node. When
				// nothing or only the root is selected, they stay off.
				this.ItemsSelected = 	first != null && first != root;
				this.EnablePaste = !this._view.Clipboard.IsEmpty;
				this.EnableUndelete = Drareno.PageDesign.View.SelectionUtil.EnableUndelete;
				// Store needs at least one selected shape and no page among them. Two non-page
				// shapes give cnt 0 and enable Store; a shape plus a page gives cnt 1 and disables
				// it.
				this.EnableStore = sels.Count >= 1 && cnt == 0;
				// Restore is offered only when the first selected shape is a frame.
				this.EnableRestore = first != null && first.Shape is Drareno.Drawing.IFrame;
			}else
			{
				// With no diagram, everything is switched off. ShowSource finds no page here, so
				// only the menu items change.
				this.ViewActive = false;
				this.ShowSource = false;
				this.ItemsSelected = false;
				this.EnablePaste = false;
				this.EnableUndelete = false;
				this.EnableStore = false;
				this.EnableRestore = false;
			}
			// Called in both branches, after all states have been set.
			this.OnStatusChanged();
		}

		protected override void OnClickMRU(object sender, System.EventArgs e)
		{
			// The clicked recent-file item's Text goes to Open unchanged as the path, so it must
			// hold the whole path.
			string path = ((MenuItem)sender).Text;
			this._view.DiagramHandler.Open(path);
		}

		private void OnClipboardChanged(object source, System.EventArgs e)
		{
			this.UpdateMenuItems();
		}

		/// <summary>
		/// Builds a Diagrams label from the one-based index and the file name without folders.
		/// Index 0 with DefaultFileName docs\plan.xml gives "1: plan.xml". Any object other than an
		/// IDiagram leaves pg null, and the next line then throws.
		/// </summary>
		protected override string ResolvePageName(object page)
		{
			IDiagram pg = page as IDiagram;
			return (pg.Index+1).ToString() + ": " + System.IO.Path.GetFileName(pg.Page.DefaultFileName);
		}

		/// <summary>
		/// Checks the clicked entry and selects the IDiagram held in its Tag.
		/// </summary>
		protected override void OnClickPageItem(object sender, System.EventArgs e)
		{
			IconMenuItem item = (IconMenuItem)sender;
			item.Checked = true;
			IDiagram page = (IDiagram)item.Tag;
			this._view.DiagramHandler.Selected = page;
		}

		private void OnClickOpen(object sender, System.EventArgs e)
		{
			this._view.DiagramHandler.Open();
		}

		private void OnClickSave(object sender, System.EventArgs e)
		{
			this._view.DiagramHandler.Save();
		}
		private void OnClickSaveAll(object sender, System.EventArgs e)
		{
			this._view.DiagramHandler.SaveAll();
		}

		private void OnClickClose(object sender, System.EventArgs e)
		{
			this._view.DiagramHandler.Close();
		}
		private void OnClickCloseAll(object sender, System.EventArgs e)
		{
			this._view.DiagramHandler.CloseAll();
		}
		private void OnClickCopy(object sender, System.EventArgs e)
		{
			this._view.DiagramHandler.Copy();
		}

		private void OnClickExit(object sender, System.EventArgs e)
		{
			this._view.Close();
		}

		private void OnClickSource(object sender, System.EventArgs e)
		{
			// Toggles the listing: an unchecked item turns it on, and a checked one turns it off.
			this.ShowSource = !this.itemSource.Checked;
		}
		#region Search

		private void OnClickSearch(object sender, System.EventArgs e)
		{
			this._view.DiagramHandler.Search();
		}
		#endregion
		#region Xml Layout

		private void OnClickLayout(object sender, System.EventArgs e)
		{
			this._view.ConfigureLayout();
		}
		#endregion
		#region Properties

		private void OnClickProperties(object sender, System.EventArgs e)
		{
			this._view.DiagramHandler.Configure();
		}
		#endregion
		#region Aliases

		private void OnClickAlias(object sender, System.EventArgs e)
		{
			this._view.DiagramHandler.EditAliases();
		}
		#endregion
		#region Zoom

		private void OnClickZoomIn(object sender, System.EventArgs e)
		{
			// Scale 0.5 becomes about 0.707.
			this._view.DiagramHandler.ScaleFactor *= SQRT2;
		}

		private void OnClickZoomOut(object sender, System.EventArgs e)
		{
			// Cancels one Zoom In, up to float rounding.
			this._view.DiagramHandler.ScaleFactor /= SQRT2;
		}

		/// <summary>
		/// The fit commands set a ScaleMode instead of a factor, so the handler works out the
		/// scale.
		/// </summary>
		private void OnClickBestFit(object sender, System.EventArgs e)
		{
			this._view.DiagramHandler.ScaleMode = ScaleMode.BestFit;
		}

		private void OnClickFitWidth(object sender, System.EventArgs e)
		{
			this._view.DiagramHandler.ScaleMode = ScaleMode.MaxWidth;
		}

		private void OnClickFitHeight(object sender, System.EventArgs e)
		{
			this._view.DiagramHandler.ScaleMode = ScaleMode.MaxHeight;
		}

		private void OnClickCustomZoom(object sender, System.EventArgs e)
		{
			this._view.DiagramHandler.CustomizeScale();
		}

		#endregion

		private void OnClickSettings(object sender, System.EventArgs e)
		{
			this._view.CustomizeSettings();
		}
		private void OnClickToolBar(object sender, System.EventArgs e)
		{
			this._view.ConfigureToolBar();
		}

		#region Profile
		private void OnClickSaveProps(object sender, System.EventArgs e)
		{
			this._view.StoreProperties(true);
		}
		private void OnClickLoadProps(object sender, System.EventArgs e)
		{
			this._view.RestoreProperties(true);
		}
		#endregion

		/// <summary>
		/// Refreshes each pane item from the leaf at the same index. An item is enabled when its
		/// pane is hidden or allows docking, so a visible pane that cannot dock cannot be changed
		/// here. This needs _leaves to be set, with no more entries than the three Panes items.
		/// </summary>
		private void OnPopupPanes(object sender, System.EventArgs e)
		{
			for ( int i = 0; i < this._leaves.Length; i++  )
			{
				DockStatusMenuItem item = this.itemPanes.MenuItems[i] as DockStatusMenuItem;
				Drareno.Forms.LeafSection leaf = this._leaves[i];
				// Hidden takes priority over Docked: Hidden false with Docked false gives
				// Undocked, and Hidden true gives Hidden whatever Docked says.
				item.DockStatus = leaf.Hidden ? DockStatus.Hidden : (leaf.Docked ? DockStatus.Docked : DockStatus.Undocked);
				item.Enabled = leaf.Hidden || leaf.EnableDocking;
			}
		}
		/// <summary>
		/// Applies the status the clicked item holds when this handler runs to the leaf at that
		/// item's position. Hidden hides the pane; Docked or Undocked shows it and sets Docked to
		/// match.
		/// </summary>
		private void OnClickView(object sender, System.EventArgs e)
		{
			DockStatusMenuItem item = sender as DockStatusMenuItem;
			int index = this.itemPanes.MenuItems.IndexOf(item);
			if ( item.DockStatus == DockStatus.Hidden )
			{
				this._leaves[index].Hidden = true;
			}else
			{
				this._leaves[index].Hidden = false;
				this._leaves[index].Docked = (item.DockStatus == DockStatus.Docked);
			}
		}

		#region Cut / Copy / Paste ...

		/*/cut/*/
		private void OnClickCut(object source, System.EventArgs e)
		{
			// Selected can be null here, for example when a shortcut fires with no diagram open.
			SelectionUtil.Cut(this.Selected);
		}

		private void OnClickCopySelect(object source, System.EventArgs e)
		{
			SelectionUtil.Copy(this.Selected);
		}

		/*/paste/*/
		private void OnClickPaste(object source, System.EventArgs e)
		{
			SelectionUtil.Paste(this.Selected);
		}

		/*/delete/*/
        /*/すべて/*/
		private void OnClickDelete(object source, System.EventArgs e)
		{
			// Deletion runs only when DiagramHandler or DiagramViewer reports Entered. Otherwise
			// the Del shortcut does nothing here.
			if ( this._view.DiagramHandler.Entered || this._view.DiagramViewer.Entered )
			{
				SelectionUtil.Delete(this.Selected, false);
			}
		}
        /*/選択のみ/*/
		private void OnClickShiftDelete(object source, System.EventArgs e)
		{
			// Same guard as OnClickDelete. The only difference is the second argument: true here,
			// false there.
			if ( this._view.DiagramHandler.Entered || this._view.DiagramViewer.Entered )
			{
				SelectionUtil.Delete(this.Selected, true);
			}
		}
		private void OnClickInsert(object source, System.EventArgs e)
		{
			// Insert has no Entered guard, unlike the two delete commands.
			SelectionUtil.Insert(this.Selected);
		}

		private void OnClickUndelete(object source, System.EventArgs e)
		{
			// Undelete takes no diagram. Its availability comes from SelectionUtil.EnableUndelete,
			// which UpdateMenuItems reads.
			SelectionUtil.Undelete();
		}

		/*/select all/*/
		private void OnClickSelectAll(object source, System.EventArgs e)
		{
			SelectionUtil.SelectAll(this.Selected);
		}

		/*/store as another file/*/
		private void OnClickStoreSelect(object source, System.EventArgs e)
		{
			// Store and Restore go through DiagramHandler rather than SelectionUtil.
			this._view.DiagramHandler.Store();
		}

		private void OnClickRestoreSelect(object source, System.EventArgs e)
		{
			this._view.DiagramHandler.Restore();
		}
		#endregion

		private void OnClickNew(object sender, System.EventArgs e)
		{
			// New never gets disabled, so it works with no diagram open.
			this._view.DiagramHandler.Create();
		}

		#region Alignment

		/// <summary>
		/// The Alignment submenu is enabled only while a non-root shape is selected, through
		/// ItemsSelected. The shortcuts still reach these handlers.
		/// </summary>
		private void OnClickAlnLeft(object sender, System.EventArgs e)
		{
			SelectionUtil.AlignLeft(this.Selected);
		}

		private void OnClickAlnRight(object sender, System.EventArgs e)
		{
			SelectionUtil.AlignRight(this.Selected);
		}

		private void OnClickAlnTop(object sender, System.EventArgs e)
		{
			SelectionUtil.AlignTop(this.Selected);
		}

		private void OnClickAlnBottom(object sender, System.EventArgs e)
		{
			SelectionUtil.AlignBottom(this.Selected);
		}

		private void OnClickAlnCenter(object sender, System.EventArgs e)
		{
			SelectionUtil.AlignCenter(this.Selected);
		}

		private void OnClickAlnMiddle(object sender, System.EventArgs e)
		{
			SelectionUtil.AlignMiddle(this.Selected);
		}

		private void OnClickAlnPos(object sender, System.EventArgs e)
		{
			SelectionUtil.AlignPositions(this.Selected);
		}

		private void OnClickAlnSizes(object sender, System.EventArgs e)
		{
			SelectionUtil.AlignSizes(this.Selected);
		}
		private void OnClickActualSize(object sender, System.EventArgs e)
		{
			SelectionUtil.ActualSize(this.Selected);
		}
		#endregion

		#region Order

		/// <summary>
		/// The two order commands are enabled together with View Order, through ItemsSelected.
		/// </summary>
		private void OnClickToFront(object sender, System.EventArgs e)
		{
			SelectionUtil.ToFront(this.Selected);
		}

		private void OnClickToBack(object sender, System.EventArgs e)
		{
			SelectionUtil.ToBack(this.Selected);
		}

		#endregion
	}
}
