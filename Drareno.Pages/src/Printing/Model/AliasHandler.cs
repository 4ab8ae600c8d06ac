using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using DrareNo.Zip;
using Drareno.Services;
using Drareno.Printing.Data;
using Drareno.Drawing;
using Drareno.Alias;
using Drareno.Pages;
using Drareno.Util;

namespace Drareno.Printing.Model
{
	/// <summary>
	/// Provides API functions to administer alias mappings.
	/// </summary>
	public abstract class AliasHandler : ContextAttributeHandler
	{
		/// <summary>
		/// Sets text value of an alias to text.
		/// </summary>
		public void SetAliasTextEntry(string handle, string key, string text)
		{
			if (Logging)
				LogDebug("SetAliasTextEntry",
					"handle="+handle+", key="+key+", text="+text);

			SetAliasValues(handle, key, new StringRef(text));
		}

		/// <summary>
		/// Sets number value of an alias to text, num, and fmt.
		/// </summary>
		public void SetAliasNumberEntry(string handle, string key,
			string text, float number, string format)
		{
			if (Logging)
				LogDebug("SetAliasNumberEntry",
					"handle="+handle+", key="+key+", text="+text+
					", num="+Format(number)+", fmt="+format);

			//set number value by text, num, and fmt
			NumberRef nr = new NumberRef(text, number, format);
			SetAliasValues(handle, key, nr);
		}

		/// <summary>
		/// Sets image alias value.
		/// </summary>
		public void SetAliasImageEntry(string handle, string key,
			string image, string align, float scale)
		{
			if (Logging)
				LogDebug("SetAliasImageEntry",
					"handle="+handle+", key="+key+
					", image="+image+", align="+align+", scale="+Format(scale));

			//set image value, align and scale
			ImageRef imgRef = new ImageRef(image);
			// An unknown or null alignment name leaves the image reference at its default
			// alignment.
			try {imgRef.ImageAlign = (ImageAlign) Enum.Parse(typeof(ImageAlign), align);}
			catch (Exception) {} // Ignore exception, maintain default
			imgRef.ImageScale = scale;
			SetAliasValues(handle, key, imgRef);
		}

		protected Image ExtractImage(byte[] buffer, bool zipped)
		{
			// Extract the image from buffer
			if (zipped)
				try {buffer = ZipUtil.UnzipToBytes(buffer);}
				catch (Exception e)
				{
					// A failed unzip is logged and yields null, so the caller sets no alias.
					Logger.LogError(this, "ExtractImage", "Unable to unzip image", e);
					return null;
				}
			Image img = null;
			// The stream stays open until the copy is done, since an image from a stream may read
			// from it later.
			MemoryStream ms = new MemoryStream(buffer);
			try
			{
				using (Image img8 = Image.FromStream(ms))
				{
					// Transform the image to direct 32bit representation.
					Bitmap img32 = new Bitmap
						(img8.Width, img8.Height, PixelFormat.Format32bppArgb);
					img32.SetResolution
						(img8.HorizontalResolution, img8.VerticalResolution);
					using (Graphics g = Graphics.FromImage(img32))
						g.DrawImage(img8, 0, 0);
					img = img32;
				}
			}
			catch (Exception e)
			{
				Logger.LogError(this, "ExtractImage", "Unable to extract image", e);
			}
			finally {ms.Close();}

			return img;
		}

		/// <summary>
		/// Sets image alias value directly from given image buffer.
		/// </summary>
		public void SetAliasImage(string handle, string key, string align,
			float scale, byte[] buffer, bool zipped)
		{
			if (Logging)
				LogDebug("SetAliasImage",
					"handle="+handle+", key="+key+
					", align="+align+", scale="+Format(scale)+
					", #buffer="+buffer.Length+", zipped="+zipped);

			Image img = ExtractImage(buffer, zipped);
			if (img != null)
			{
				ImageRef imgRef = new ImageRef(img); //Create image ref
				try {imgRef.ImageAlign = (ImageAlign)Enum.Parse(typeof(ImageAlign), align);}
				catch (Exception) {} // Ignore exception, maintain default
				imgRef.ImageScale = scale;
				SetAliasValues(handle, key, imgRef); //set image value, align and scale
			}
		}

		// Implementation of SetAliasValue for named report.
		private void SetAliasValues(string handle, string key, object val)
		{
			IReport r = GetReport(handle);
			if (r == null)
				Logger.LogError(this, "SetAliasValues",
					"Report not found: '"+handle+"'", null);
			else
			{
				// Auto layout is off while the value is set and back on afterwards, so layout runs
				// once with the new value.
				r.AutoLayout = false;
				AliasUtil.SetAliasValue(r.Template, key, val);
				r.AutoLayout = true;
			}
		}
	}
}
