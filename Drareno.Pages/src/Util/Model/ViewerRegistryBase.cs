/*
 * The shared base for viewer registries. It keeps a list of viewer applications and has subclasses
 * set up and fill each viewer through InitViewer and AddItems. It also saves the chosen printer to
 * the current user's registry and applies window settings to the viewers' forms. Calls that change
 * a form are sent to that form's own thread through Invoke.
 */
namespace Drareno.Util.Model {
	using System;
	using System.Collections;
	using System.Windows.Forms;
	using System.Drawing;

	using Microsoft.Win32;

	using Drareno.Services;
	using Drareno.Controls;

	internal abstract class ViewerRegistryBase {
		private class ViewerWrapper {
			private Form _view;

			public ViewerWrapper(Form view) {
				_view = view;
			}

			public void SetTopMost(bool top) {
				// The form is shown before it is made topmost; clearing topmost does not hide it.
				if (top && !_view.Visible) {
					_view.Visible = true;
				}
				_view.TopMost = top;
			}
		}
		private delegate void BoolDelegate(bool top);

		private string						_rootKey;
		/// <summary>
		/// Subclasses loop over this list directly to broadcast calls.
		/// </summary>
		protected ArrayList _viewers        = null;

		protected abstract void InitViewer(IApplication viewer, bool init);
		protected abstract void AddItems(IApplication viewer, ICollection items, bool init);

		public ViewerRegistryBase() {
			_rootKey    = null;
			_viewers    = new ArrayList();
		}

        public string RootKey {
            get { return _rootKey; }
            set { _rootKey = value; }
        }

        public virtual void UsePrinter(string name) {
			// Without a RootKey nothing is saved. Otherwise the key under the current user is
			// opened or created and PrinterName is written to it.
			if (_rootKey != null) {
				lock(this) {
					RegistryKey key = Registry.CurrentUser.CreateSubKey(_rootKey);
					if (key != null) {
						key.SetValue("PrinterName", name);
						key.Close();
					}
				}
			}
		}

		public bool ContainsViewer(object viewer) {
			return _viewers.Contains(viewer);
		}

		/// <summary>
		/// Okay, provide initial element list to be displayed
		/// </summary>
		public void AddViewer(IApplication viewer, ICollection items) {
			// A null or already-registered viewer is ignored.
			if ((viewer != null) && (!_viewers.Contains(viewer))) {
				lock(this) {
					_viewers.Add(viewer);
					// The viewer is added to the list first, then initialised, then given its
					// items, so a subclass has a ready viewer before items arrive.
					InitViewer(viewer, true);
					AddItems(viewer, items, true);
				}
			}
		}

		/// <summary>
		/// Okay, provide initial element which should be removed
		/// </summary>
		public void RemoveViewer(IApplication viewer, ICollection items) {
			if ((viewer != null) && (_viewers.Contains(viewer))) {
				lock(this) {
					// Removal follows the same order as adding: the viewer is detached from the
					// list, released by InitViewer(false), and then its items are taken away.
					_viewers.Remove(viewer);
					InitViewer(viewer, false);
					AddItems(viewer, items, false);
				}
			}
		}

        /// <summary>
        /// Use double buffering
        /// </summary>
		public void SetDoubleBuffer(bool value) {
			foreach (IApplication viewer in _viewers) {
				if (viewer.View != null) {
					IPlotPanelClient client = viewer.View as IPlotPanelClient;
					if (client != null) {
						// Invoke runs the call on the form's own thread and waits until it
						// finishes.
						viewer.View.Invoke(new BoolDelegate(client.SetDoubleBuffer), new object[] { value });
					}
				}
			}
		}

	    /// <summary>
	    /// Let our first viewer have the request
	    /// </summary>
        public void RequestFocus(bool top) {
			// Only the first viewer that has a form is affected, because the loop stops after it.
			foreach (IApplication viewer in _viewers) {
				if (viewer.View != null) {
					ViewerWrapper wrapper = new ViewerWrapper(viewer.View);
					viewer.View.Invoke(new BoolDelegate(wrapper.SetTopMost), new object[] { top });
					break;
				}
			}
		}

        /// <summary>
        /// Arrange our viewers in a cascade manner
        /// </summary>
        public void SetWindowBounds(int x, int y, int w, int h) {
            Rectangle bounds = new Rectangle(x, y, w, h);
            // Each following viewer is shifted down and right by one caption height. For example,
            // with a caption height of 22 the second window starts at (x+22, y+22). A viewer
            // without a form is skipped and does not move the offset.
            int dxy = SystemInformation.CaptionHeight;

            foreach (IApplication viewer in _viewers) {
                if (viewer.View != null) {
                    viewer.View.Bounds = bounds;
                    bounds.X += dxy;
                    bounds.Y += dxy;
                }
            }
        }
	}
}
