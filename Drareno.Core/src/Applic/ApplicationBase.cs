/*
 * Wraps a ServiceView form as an application whose name, icon image, languages and text resources
 * are read from that view, with fallbacks or null while no view exists. Construction starts the
 * application at once, and ViewState switches between creating the view through CreateView and
 * disposing it. After Dispose, Start does nothing, so the view cannot be created again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

using Drareno.Services;

namespace Drareno.Applic
{
	public abstract class ApplicationBase : ILocalizedApplication
	{
		private Image _image;
		private ServiceView _view;
		private bool _disposed;

		/// <summary>
		/// Called from Start, which the constructors run, so an override runs before the derived
		/// class's own constructor body.
		/// </summary>
		protected abstract ServiceView CreateView();

		public ApplicationBase() : this(null) {}
		public ApplicationBase(ServiceView view)
		{
			_view = view;
			_disposed = false;
			Start();
		}
		public string Name
		{
			get
			{
				return _view != null ? _view.Text : GetType().Name;
			}
		}
		public Image Image
		{
			get
			{
				// The bitmap is built once from the view's icon and cached, and it stays cached
				// even after Stop clears the view.
				if (_image == null && _view != null && _view.Icon != null)
				{
					Bitmap image = _view.Icon.ToBitmap();
					
					image.MakeTransparent (Color.FromArgb (9, 15, 8));

					_image = image;
				}
				return _image;
			}
		}
		public string TextResourceFileName
		{
			get
			{
				return _view != null ? _view.TextResourceFileName : null;
			}
		}
		public Form View
		{
			get
			{
				return _view;
			}
		}
		public ViewState ViewState
		{
			// Start and Stop depend only on whether a view currently exists; the setter ignores
			// any other value.
			get
			{
				return _view != null ? ViewState.Start : ViewState.Stop;
			}
			set
			{
				if (value == ViewState.Start)
				{
					Start();
				}
				else if (value == ViewState.Stop)
				{
					Stop();
				}
			}
		}
	    public string[] SupportedLanguages
		{
			get
			{
				return _view != null ? _view.SupportedLanguages : null;
			}
	    }
		public bool Disposed
		{
			get
			{
				return _disposed;
			}
		}
		public void Dispose()
		{
			lock (this)
			{
				if (!_disposed)
				{
					_disposed = true;
					Stop();
				}
			}
		}
		protected virtual void Start()
		{
			if (!_disposed)
			{
				IntPtr ignore;

				lock (this)
				{
					if (_view == null)
					{
						_view = CreateView();
						// Reading Handle forces the window handle to be created now, without
						// showing the form.
						ignore = _view.Handle;
					}
				}
			}
		}
		protected virtual void Stop()
		{
			lock (this)
			{
				if (_view != null)
				{
					_view.DisposeView();
					_view = null;
				}
			}
		}
		public void StoreTextResource(XmlDocument res)
		{
			if (_view != null)
			{
				_view.StoreTextResource(res);
			}
		}
		public void RestoreTextResource()
		{
			if (_view != null)
			{
				_view.RestoreTextResource();
			}
		}
		public XmlDocument CreateTextResource()
		{
			return _view != null ? _view.CreateTextResource() : null;
		}
		public void MergeTextResources(XmlDocument res, XmlDocument ins)
		{
			if (_view != null)
			{
				_view.MergeTextResources(res, ins);
			}
		}
		public void ImportTextResource(XmlDocument res)
		{
			if (_view != null)
			{
				_view.ImportTextResource(res);
			}
		}
		public XmlDocument ExportTextResource()
		{
			return _view != null ? _view.ExportTextResource () : null;
		}
		public Image LoadImage()
		{
			return _view.LoadImage();
		}
	}
}
