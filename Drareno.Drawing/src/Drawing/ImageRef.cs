using System.Drawing;

namespace Drareno.Drawing
{
	/// <summary>
	/// An image with its name, alignment and scale, shared by reference as an alias value.
	/// </summary>
	public class ImageRef : IDataRef, IImageFormat
	{
		private Image _image;
		private string _name;
		private ImageAlign _align = ImageAlign.None;
		private float _scale = float.NaN;

		public ImageRef()
		{
		}

		/// <summary>
		/// The image is looked up by name in the <see cref="ImageContainer"/>.
		/// </summary>
		public ImageRef(string name)
		{
			ImageName = name;
		}

		public ImageRef(Image image)
		{
			_image = image;
		}

		public Image Image
		{
			get { return _image; }
			set
			{
				_image = value;
				_name = null;
			}
		}

		/// <summary>
		/// Setting resolves the image through the ImageContainer; an image set directly is named
		/// by the container, if it holds it.
		/// </summary>
		public string ImageName
		{
			get { return _name != null ? _name : (_image != null ? ImageContainer.Instance.ToName(_image) : null); }
			set
			{
				_image = (value != null && value.Length > 0) ? ImageContainer.Instance.Get(value) : null;
				_name = value;
			}
		}

		public ImageAlign ImageAlign
		{
			get { return _align; }
			set { _align = value; }
		}

		/// <summary>
		/// NaN when unset.
		/// </summary>
		public float ImageScale
		{
			get { return _scale; }
			set { _scale = value; }
		}

		/// <summary>
		/// Copies image, name, alignment and scale of r; null clears them.
		/// </summary>
		public void Set(ImageRef r)
		{
			if (r != null)
			{
				_image = r._image;
				_name = r._name;
				_align = r._align;
				_scale = r._scale;
			}
			else
			{
				_image = null;
				_name = null;
				_align = ImageAlign.None;
				_scale = float.NaN;
			}
		}

		public override string ToString()
		{
			string name = ImageName;
			return name != null ? name : "";
		}
	}
}
