/*
 * A menu item whose submenu lists every registered page service except its own provider and copies
 * that provider's selected pages into whichever service the user clicks. The submenu is built when
 * the item is first selected, not in the constructor. _pageServices is filled in the same order as
 * MenuItems, so a clicked item's Index finds its target service.
 */
namespace Drareno.Controls {
	using System;
	using System.Collections;
	using System.Windows.Forms;
	using System.Drawing;

	using Drareno.Services;
	using Drareno.Services.Pages;

	using Drareno.Drawing;

	public class SendToItem : IconMenuItem {
		private IPageProvider					_service;
		/// <summary>
		/// Parallel to MenuItems: entry i is the service behind submenu item i.
		/// </summary>
		private ArrayList						_pageServices;

		private static IEnumerable GetPageServices() {
			return ServiceRegistry.GetInstance().GetImplementingServices(typeof(IPageService));
		}

		public SendToItem(string text, int image, IPageProvider service) : base(text, image) {
			_service = service;
			_pageServices = new ArrayList();
			// The item only appears in menus, never on the toolbar.
			ShowInToolBar = false;
		}

		protected override void OnSelect(EventArgs e) {
			// Builds the submenu before the base selection handling runs, so it is filled by the
			// time it opens.
			InitItems();
			base.OnSelect (e);
		}
		private void InitItems() {
			// Runs only while the submenu is empty, so the list is built once and later selections
			// reuse it; without a provider nothing is built.
			if ((_service != null) && (MenuItems.Count == 0)) {
				_pageServices.Clear();
				Image image;
				IconMenuItem item;
				foreach (IPageService service in GetPageServices()) {
					// Compares object references so the provider's own service is left out; the
					// Contains check also skips a service that is listed twice.
					if (((object)service != (object)_service) && (!_pageServices.Contains(service))) {
						image   = service.LoadImage();
						item    = new IconMenuItem(service.Name, image);
						item.Click += new EventHandler(OnClickSendTo);
						MenuItems.Add(item);
						_pageServices.Add(service);
					}
				}
			}
		}
		private void OnClickSendTo(object sender, EventArgs e) {
			IconMenuItem item = sender as IconMenuItem;
			// The Index bound guards against an item whose index has no matching entry in
			// _pageServices.
			if ((item != null) && (item.Index < _pageServices.Count)) {
				IPageService service = _pageServices[item.Index] as IPageService;
				if (service != null) {
					ICollection pages = _service.SelectedPages;
					if (pages != null) {
						// Each selected page is added separately; a null selection does nothing.
						foreach (IPage page in pages) {
							service.Add(page);
						}
					}
				}
			}
		}
	}
}
