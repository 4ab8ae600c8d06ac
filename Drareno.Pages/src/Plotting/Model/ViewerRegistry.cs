/*
 * Keeps every registered viewer that is a page handler in step with the plot service. As viewers
 * are added or removed, it attaches or detaches the service, follows printer changes and pushes
 * the service's pages into the viewer. Page, lock, selection and printer calls are then broadcast
 * to each registered viewer. A printer change reported by a viewer goes back to the service, so
 * the viewers and the service stay on the same printer.
 */
namespace Drareno.Plotting.Model {
    using System.Collections;

    using Drareno.Services;
    using Drareno.Services.Common;
	using Drareno.Services.Pages;

    using Drareno.Drawing;
    using Drareno.Util.Model;

    internal class ViewerRegistry : ViewerRegistryBase {
        private PlotService   _model;

        internal ViewerRegistry(PlotService model) {
            _model  = model;
        }

        /// <summary>
        /// Override: initializes the viewer's page handler
        /// </summary>
        protected override void InitViewer(IApplication viewer, bool init) {
			IPageHandler pageHandler = viewer as IPageHandler;
			if (pageHandler != null) {
				// On removal the handler is given null, which cuts it loose from the service.
				pageHandler.Init(init ? _model : null);
                if (init) {
					// Pushes the viewer's current printer to the service right away, before
					// listening for later changes.
					OnPrinterChanged(pageHandler.PrinterName);
                    pageHandler.PrinterChanged += new PrinterDelegate(OnPrinterChanged);
                } else {
                    // Unsubscribing with a new delegate works because delegates compare equal when
                    // their target and method match.
                    pageHandler.PrinterChanged -= new PrinterDelegate(OnPrinterChanged);
                }
            }
        }

        /// <summary>
        /// Override: add or remove our pages
        /// </summary>
        protected override void AddItems(IApplication viewer, ICollection items, bool init) {
			IPageHandler pageHandler = viewer as IPageHandler;
			if (pageHandler != null) {
                // The same method adds the pages when a viewer is registered and removes them when
                // it is unregistered, depending on init.
                foreach (IPage page in items) {
                    if (init) {
						pageHandler.Add(page);
					} else {
						pageHandler.Remove(page);
					}
				}
			}
        }

		public void RequestLock() {
            // Each broadcast casts every registered viewer to IPageHandler as it loops.
            foreach (IPageHandler pageHandler in _viewers) {
				pageHandler.RequestLock();
			}
		}
		public void AddPage(IPage page) {
            foreach (IPageHandler pageHandler in _viewers) {
				pageHandler.Add(page);
			}
		}
		public void RemovePage(IPage page) {
            foreach (IPageHandler pageHandler in _viewers) {
				pageHandler.Remove(page);
			}
		}
		public void RemoveAllPages() {
            foreach (IPageHandler pageHandler in _viewers) {
				pageHandler.RemoveAll();
			}
		}
		public void SelectPage(IPage page) {
            foreach (IPageHandler pageHandler in _viewers) {
				pageHandler.Select(page);
			}
		}

		public override void UsePrinter(string name) {
			// The base class saves the name to the registry first; the name is then passed on to
			// each viewer.
			base.UsePrinter(name);
            foreach (IPageHandler pageHandler in _viewers) {
				pageHandler.UsePrinter(name);
			}
		}
        private void OnPrinterChanged(string printerName) {
			_model.UsePrinter(printerName);
        }
    }
}
