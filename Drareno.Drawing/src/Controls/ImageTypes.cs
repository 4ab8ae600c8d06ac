/*
 * Holds five image file types as two index-aligned arrays (descriptions and extensions) and joins
 * them into a file-dialog filter string. The string is built on first use and cached.
 */
using System.Text;
using System.Windows.Forms;

namespace Drareno.Controls
{
	public class ImageTypes
	{
		#region private Static 

		static string[] FORMATS = new string[]{
												  "Graphics Interchange Format (*.gif)",
												  "Windows Bitmap (*.bmp)",
												  "JPEG File Interchange Format (*.jpg)",
												  "Portable Network Graphics (*.png)",
												  "Tagged Image File Format (*.tif)"
											  };
		/// <summary>
		/// Must stay index-aligned with FORMATS, because FilterString pairs entries by position.
		/// </summary>
		static string[] EXTENSIONS = new string[]{
													 ".gif",
													 ".bmp",
													 ".jpg",
													 ".png",
													 ".tif"
												 };
		

		#endregion // Static

		#region public Static Properties

		public static string[] ImageFormats
		{
			get { return FORMATS; }
		}

		public static string[] ImageExtensions
		{
			get { return EXTENSIONS; }
		}

		static string _filter = null;
		public static string FilterString
		{
			get
			{
				// Built once. Later calls return the cached string, so changing either array's
				// contents afterwards does not change the filter.
				if(_filter == null)
				{
					StringBuilder sb = new StringBuilder();
					for(int n=0;n<FORMATS.Length;n++)
					{
						// Pairs are joined by '|', giving for example "Graphics Interchange Format
						// (*.gif)|*.gif|Windows Bitmap (*.bmp)|*.bmp|...".
						if(n > 0)
							sb.Append('|');
						sb.Append(FORMATS[n]);
						sb.Append("|*");
						sb.Append(EXTENSIONS[n]);
					}
					_filter = sb.ToString();
				}
				return _filter;
			}
		}
		#endregion // Static Properties

		#region Constructor

		public ImageTypes()
		{
		}

		#endregion // Constructor
	}
}
