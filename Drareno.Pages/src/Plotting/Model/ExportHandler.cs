/*
 * Renders frames or whole pages of the container into bitmap images, written either as separate
 * image files or as entries of a page archive when the target path has an archive extension. The
 * public export methods first resolve the target (creating directories or opening the archive),
 * then pass the frame and target to the private ExportFrame, which sizes, draws and saves the
 * bitmap, and finally close any archive they opened. Drawing happens under
 * ContainerBase.GdiSyncRoot, the same lock the print document takes while drawing pages.
 */
using System;
using System.IO;
using Drareno.Drawing;
using Drareno.Printer;
using Drareno.Services;
using Drareno.Util;

namespace Drareno.Plotting.Model {
public abstract class ExportHandler : ContainerHandler
{
  //################//
	//### Protected ###//
  //################//

  protected PageArchive CreateArchiveAndDir(ref string dir) {
  	PageArchive pa = null;
  	try {
	  	string archname = null;
  		if (FileUtil.HasArchiveExt(dir)) {
  		  archname = dir;
  		  dir = Path.GetDirectoryName(dir);
  		}
			if (dir.Length > 0 && !Directory.Exists(dir)) {
				Directory.CreateDirectory(dir);
			}
  		if (archname != null) {
  		  pa = new PageArchive(archname);
  		}
  	} catch (Exception exc) {
  		Logger.LogError(this, "CreateArchiveAndDir", "Unable to create directory: " + dir, exc);
  		dir = null;
  	}
    return pa;
  }

  /// <summary>
  /// Only a file with an archive extension opens an archive; file is then reduced to its bare name,
  /// e.g. "out/pages.zip" becomes "pages", and ExportFrame later adds the image extension for the
  /// entry. Otherwise null is returned and file is left unchanged.
  /// </summary>
  protected PageArchive CreateArchive(ref string file) {
  	PageArchive pa = null;
  	try {
  		if (FileUtil.HasArchiveExt(file)) {
  			string dir = Path.GetDirectoryName(file);
  			if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir)) {
  				Directory.CreateDirectory(dir);
  			}
  			pa = new PageArchive(file);
  			file = Path.GetFileNameWithoutExtension(file);
  		}
  	} catch (Exception exc) {
  		Logger.LogError(this, "CreateArchive", "Unable to create archive: " + file, exc);
  	}
    return pa;
  }

  protected IFrame LookupFrame(string path) {
	  IFrame f = GetFrame(path);
    UpdateAlias(path, f);
		return f;
  }
  
  //############//
	//### util ###//
  //############//

  System.Drawing.Imaging.ImageFormat GetImageFormat(string file) {
    System.Drawing.Imaging.ImageFormat imf = System.Drawing.Imaging.ImageFormat.Jpeg;
    int n = file.LastIndexOf('.');
    string ext = (n >= 0 && n < file.Length - 1) ? file.Substring(n + 1) : file;
    switch (ext.ToLower()) {
      case "bmp": imf = System.Drawing.Imaging.ImageFormat.Bmp; break;
      case "jpeg":
      case "jfif":
      case "jpg": imf = System.Drawing.Imaging.ImageFormat.Jpeg; break;
      case "png": imf = System.Drawing.Imaging.ImageFormat.Png; break;
      case "tif":
      case "tiff": imf = System.Drawing.Imaging.ImageFormat.Tiff; break;
      case "gif": imf = System.Drawing.Imaging.ImageFormat.Gif; break;
    }
    return imf;
  }
  
  /// <summary>
  /// Maps the formats returned by GetImageFormat back to one canonical extension each, so "jpeg"
  /// and "jfif" both end up as ".jpg" and "tiff" as ".tif".
  /// </summary>
  string GetExtension(System.Drawing.Imaging.ImageFormat imf) {
    if (imf == System.Drawing.Imaging.ImageFormat.Jpeg)
      return ".jpg";
    if (imf == System.Drawing.Imaging.ImageFormat.Bmp)
      return ".bmp";
    if (imf == System.Drawing.Imaging.ImageFormat.Gif)
      return ".gif";
    if (imf == System.Drawing.Imaging.ImageFormat.Png)
      return ".png";
    if (imf == System.Drawing.Imaging.ImageFormat.Tiff)
      return ".tif";
    return ".jpg";
  }
  
  //###############//
	//### Methods ###//
  //###############//

  public void ExportAllPages(string dir, int width, int height, string imFmt) {
    PageArchive pa = CreateArchiveAndDir(ref dir);
    if (dir == null)
      return;
    // The extension is fixed once from imFmt, so all pages share one format.
    string ext = GetExtension(GetImageFormat(imFmt));
    foreach (IPage page in Pages) {
      string file = PageArchive.ExtractFileName(page.DefaultFileName, ".jpg");
      file = Path.ChangeExtension(file, ext);
      // Inside an archive the bare name is the entry name; only plain files are joined with the
      // directory.
      if (pa == null) {
        file = FileUtil.CreatePath(dir, file);
      }
      if (Logging) LogDebug("ExportAllPages", "Exporting Page #" + page.PageNumber + " to '" + file + "'...");

      // export page to file
    	try {
  			ExportFrame(page, pa, file, width, height, imFmt);
    	} catch (Exception exc) {
    		Logger.LogError(this, "ExportAllPages", "Unable to export to file '" + file + "'", exc);
    	}
    }
    // The archive is closed only after every page has been written into it.
    if (pa != null) {
      pa.Close();
    }
  }

  /// <summary>
  /// Without an explicit format, ExportFrame derives the format from the file name.
  /// </summary>
  public void ExportPage(int pageNr, string file, int width, int height) {
    PageArchive pa = CreateArchive(ref file);
		ExportFrame(GetPage(pageNr), pa, file, width, height, null);
    if (pa != null) {
      pa.Close();
    }
  }

  public void ExportPage(int pageNr, string file, int width, int height, string imFmt) {
    PageArchive pa = CreateArchive(ref file);
		ExportFrame(GetPage(pageNr), pa, file, width, height, imFmt);
    if (pa != null) {
      pa.Close();
    }
  }

	public void ExportFrame(string path, string file, int width, int height) {
    PageArchive pa = CreateArchive(ref file);
		ExportFrame(LookupFrame(path), pa, file, width, height, null);
    if (pa != null) {
      pa.Close();
    }
	}
	
	public void ExportFrame(string path, string file, int width, int height, string imFmt) {
    PageArchive pa = CreateArchive(ref file);
		ExportFrame(LookupFrame(path), pa, file, width, height, imFmt);
    if (pa != null) {
      pa.Close();
    }
	}
	
	/// <summary>
	/// A null frame is silently skipped. Any drawing or saving error is logged, not rethrown.
	/// </summary>
	void ExportFrame(IFrame frame, PageArchive archive, string file, int width, int height, string imFmt) {
		if (frame != null) {
		  if (Logging) LogDebug("ExportFrame", FormatPath(frame.FullName) + ", file=" + file
		  							+ ", w=" + Format(width) + ", h=" + Format(height) + ", imf=" + imFmt);
			lock (ContainerBase.GdiSyncRoot) {
				float ratio = frame.Width / frame.Height;
				// A zero size means "derive it": both zero uses the frame size times the screen
				// scale; one zero keeps the frame's aspect ratio. For a 200 by 100 frame with
				// width 0 and height 300, the ratio is 2 and width becomes 600.
				if (width == 0) {
				  if (height == 0) {
				    width = (int)(frame.Width * Scaling.ScreenScale + 0.5);
				    height = (int)(frame.Height * Scaling.ScreenScale + 0.5);
				  }
				  else
				    width = (int)(height * ratio + 0.5);
				}
				else if (height == 0) {
				  height = (int)(width / ratio + 0.5);
				}
				
				if (imFmt == null || imFmt.Length < 1)
				  imFmt = file;
				  
				System.Drawing.Imaging.ImageFormat imf = GetImageFormat(imFmt);
				
				string ext = GetExtension(imf);
				
				// The format's extension is appended when missing or different, e.g. file "out"
				// with no format gives Jpeg and "out.jpg", while "out.png" with format "jpg"
				// becomes "out.png.jpg".
				if (!Path.HasExtension(file) || !FileUtil.CompareExtension(file, ext)) {
					file += ext;
				}
				try {
					using (System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(width, height)) {
						using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bmp)) {
							// Scaling by size minus one maps the frame onto the last pixel row and
							// column instead of past them.
							float xFac = (width - 1) / frame.Width;
							float yFac = (height - 1) / frame.Height;
							g.ScaleTransform(xFac, yFac);
							g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
							g.Clear(System.Drawing.Color.White);
							// Because the translation is prepended to the scale, the frame's
							// top-left corner (X, Y) lands at bitmap pixel (0, 0).
							g.TranslateTransform(-frame.X, -frame.Y);
							IPage page = frame.Page;
							// Frames without a page are drawn with the shared default context.
							DrawContext d = page != null ? page.DrawContext : DrawContext.DefaultContext;
							GraphicsContext gc = new GraphicsContext(g, d);
							frame.Draw(gc, d);
							if (archive != null) {
							  archive.Export(bmp, file);
							}
							else {
  							bmp.Save(file, imf);
							}
						}
					}
				} catch (Exception exc) {
					Logger.LogError(this, "ExportFrame", "Export of Frame '" + frame.FullName + "' failed!", exc);
				}
			}
		}
	}
}}
