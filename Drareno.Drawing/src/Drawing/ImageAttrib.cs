/*
 * Draws an optional image inside a given width and height, placing it by horizontal, vertical and
 * image alignment and by a scale factor. The image, its name, its image alignment and its scale
 * live in an ImageRef that AliasValue exposes, while the alignment and the alias key come from
 * AlignedAlias. Local values left unset (None alignments, NaN scale) fall back to an
 * IImageAlignable context passed to Draw or GetMinimumSize, and then to defaults such as centering
 * and scale 1. Image sizes are divided by Scaling.ScreenScale before layout.
 */
using Microsoft.Win32;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using Drareno.Services;
using Drareno.Drawing.Design;
using Drareno.Alias;

namespace Drareno.Drawing
{
  public class ImageAttrib : AlignedAlias, IImageAlignable, IScaledDrawable
  {
    //defines content and modifies aligned drawing

    //image data
    private ImageRef _image;
    private bool _visible;

    public static float MinImageScale
    {
      get
      {
        return 0.01f;
      }
    }

    public ImageAttrib()
    {
      Init();
    }

    public ImageAttrib(Image image)
    {
      Init();
      Image = image;
    }

    public ImageAttrib(Image image, ImageAlign imAlign)
    {
      Init();
      Image = image;
      ImageAlign = imAlign;
    }

    public ImageAttrib(Image image, ImageAlign imAlign, Align align)
    {
      Init();
      Image = image;
      ImageAlign = imAlign;
      Align = align;
    }

    /// <summary>
    /// The base copies the alignment and the alias key. Init then creates a new ImageRef object for
    /// this copy, and SetAttrib fills it from the source's image fields.
    /// </summary>
    public ImageAttrib(ImageAttrib attrib)
      : base(attrib)
    {
      Init();
      SetAttrib(attrib);
    }

    /// <summary>
    /// Every constructor must run this before it sets Image or any other content property, because
    /// those properties all forward to _image, which is null until it is created here.
    /// </summary>
    private void Init()
    {
      _image = new ImageRef();
      Clear();
    }

    //---------------------------------------------------------------------

    public override void Dispose()
    {
      // The image is cleared from the ImageRef before the ImageRef is dropped. After Dispose, the
      // content properties fail because _image is null.
      if (_image != null)
      {
        _image.Set(null);
        _image = null;
      }
      base.Dispose();
    }

    //---------------------------------------------------------------------

    internal ImageRef ImageRef
    {
      get { return _image; }
    }

    public bool Visible
    {
      get { return _visible; }
      set { _visible = value; }
    }

    [Category("Content")]
    public Image Image
    {
      get { return _image.Image; }
      set { _image.Image = value; }
    }

    [Category("Content")]
    [TypeConverter(typeof(Drareno.Drawing.Design.ImageConverter))]
    public string ImageName
    {
      get { return _image.ImageName; }
      set { _image.ImageName = value; }
    }

    [Category("Image")]
    public ImageAlign ImageAlign
    {
      get { return _image.ImageAlign; }
      set { _image.ImageAlign = value; }
    }

    [Category("Image")]
    public float ImageScale
    {
      get { return _image.ImageScale; }
      set { _image.ImageScale = value; }
    }

    public override bool IsEmpty
    {
      get
      {
        // The defaults set by Clear are visible, NaN scale, None alignment and no image, so a
        // hidden attribute never counts as empty.
        return base.IsEmpty && _visible && Double.IsNaN(ImageScale) &&
          ImageAlign == ImageAlign.None && _image.Image == null;
      }
    }

    public override object AliasValue
    {
      // Unlike the base class, the alias value here is the ImageRef and not this object. A value
      // that is not an ImageRef reaches ImageRef.Set as null.
      get { return _image; }
      set { _image.Set(value as ImageRef); }
    }

    //-------------------------------------------------------------------------

    private void Clear()
    {
      Image = null;
      ImageAlign = ImageAlign.None;
      ImageScale = float.NaN;
      Visible = true;
    }

    private void SetAttrib(ImageAttrib attr)
    {
      if (attr != null)
      {
        Image = attr.Image;
        ImageAlign = attr.ImageAlign;
        ImageScale = attr.ImageScale;
        Visible = attr.Visible;
      }
      else
      {
        Clear();
      }
    }

    //---------------------------------------------------------------------

    public override void Set(object orig)
    {
      // The base copies the alignment and the alias key first. A source that is not an ImageAttrib
      // then resets the image content to its defaults through Clear.
      base.Set(orig);
      SetAttrib(orig as ImageAttrib);
    }

    public new void Init(object context)
    {
    }

    public override object Copy()
    {
      return new ImageAttrib(this);
    }

    public SizeF GetMinimumSize(IGraphics g, object context)
    {
      if (_image.Image != null)
      {
        IImageAlignable imgCtx = context as IImageAlignable;

        // A local scale wins over the context's scale, and with neither one the scale is 1.
        // Example: a 200x100 image at scale 0.5 with ScreenScale 1 gives 100x50.
        float scale = !float.IsNaN(ImageScale) ? ImageScale :
          imgCtx != null ? imgCtx.ImageScale : 1;
        float x = _image.Image.Width * scale / Scaling.ScreenScale;
        float y = _image.Image.Height * scale / Scaling.ScreenScale;
        return new SizeF(x, y);
      }
      else
        return new SizeF();
    }

    public void Draw(IGraphics g, float width, float height)
    {
      // Only local settings are used here; a NaN scale becomes 1 in the private Draw.
      Draw(g, width, height, HorAlign, VertAlign, ImageAlign, ImageScale);
    }

    public void Draw(IGraphics g, float width, float height, object context)
    {
      Draw(g, width, height, context as IImageAlignable);
    }

    public void Draw(IGraphics g, float width, float height, IImageAlignable context)
    {
      if (context == null)
      {
        Draw(g, width, height);
      }
      else
      {
        // external context is overriden by local and then used in Draw
        HorAlign hor = HorAlign != HorAlign.None ? HorAlign : context.HorAlign;
        VertAlign ver = VertAlign != VertAlign.None ? VertAlign : context.VertAlign;
        ImageAlign img = ImageAlign != ImageAlign.None ? ImageAlign : context.ImageAlign;
        float scl = !float.IsNaN(ImageScale) ? ImageScale : context.ImageScale;

        Draw(g, width, height, hor, ver, img, scl); 
      }
    } 

    //---------------------------------------------------------------------
    private void Draw(IGraphics g, float width, float height, HorAlign ha, VertAlign va, ImageAlign ia, float scale)
    {
      // A hidden attribute draws nothing, whatever the alignment.
      if (!_visible)
        return;

      if (float.IsNaN(scale))
        scale = 1;

      if (_image.Image != null)
      {
        //image below should be scaled unless Stretch is allowed
        float w = _image.Image.Width * scale / Scaling.ScreenScale;
        float h = _image.Image.Height * scale / Scaling.ScreenScale;

        // A zero or negative area leaves no box to fit the image into, so the image is drawn at
        // its scaled natural size at the origin.
        if (width * height < Single.Epsilon)
        {
          g.DrawImage(_image.Image, 0, 0, w, h);
        }
        else
        {

          float x, y;

          // Plain keeps the scaled size and only positions the image; Left and Top stay at 0, and
          // None centers. Example: with width 100 and w 40, Right gives x 60 and Center gives x
          // 30.
          if (ia == ImageAlign.Plain)
          {
            x = 0;
            y = 0;

            switch (ha)
            {
              case HorAlign.None:
              case HorAlign.Center: x = (width - w) / 2f; break;
              case HorAlign.Right: x = width - w; break;
            }
            switch (va)
            {
              case VertAlign.None:
              case VertAlign.Middle: y = (height - h) / 2f; break;
              case VertAlign.Bottom: y = height - h; break;
            }

            g.DrawImage(_image.Image, x, y, w, h);
          }
          else
          if (ia == ImageAlign.Stretched)
          {
            // Stretched fills the whole box and ignores the aspect ratio.
            g.DrawImage(_image.Image, 0, 0, width, height);
          }
          else
          if (ia == ImageAlign.Maximized || ia == ImageAlign.None)
          {
            // Finds the largest rectangle with the image's aspect ratio that fits in the box.
            // Example: w 40, h 20 (ratio 2) in a 100x100 box gives cw = min(200, 100) = 100 and ch
            // = min(50, 100) = 50, so centering puts y at 25.
            float ratio = (float)w / h;
            float cw = Math.Min(height * ratio, width);
            float ch = Math.Min(width / ratio, height);
            x = 0;
            y = 0;

            switch (ha)
            {
              case HorAlign.None:
              case HorAlign.Center: x = (width - cw) / 2f; break;
              case HorAlign.Right: x = width - cw; break;
            }
            switch (va)
            {
              case VertAlign.None:
              case VertAlign.Middle: y = (height - ch) / 2f; break;
              case VertAlign.Bottom: y = height - ch; break;
            }

            g.DrawImage(_image.Image, x, y, cw, ch);
          }
          else
          {
            // Brick, FlipX, FlipY, FlipXY
            x = 0;
            // Tiles the box from the top left with scaled copies, and the last tile in a row or
            // column may reach past the box. Brick shifts every second row left by half a tile.
            y = 0;

            bool odd = false;
            bool flipX = false;
            bool flipY = false;

            while (y < height)
            {
              x = ia == ImageAlign.Brick && odd ? (-w / 2) : 0;

              while (x < width)
              {
                g.DrawImage(_image.Image, x, y, w, h);
                x += w;

                if (ia == ImageAlign.FlipX || ia == ImageAlign.FlipXY)
                {
                  // RotateFlip changes the shared Image in place, so flipX tracks the parity and
                  // any leftover flip is undone at the end of the row; each row then starts in the
                  // original orientation.
                  _image.Image.RotateFlip(RotateFlipType.RotateNoneFlipX);
                  flipX = !flipX;
                }
              }

              y += h;
              odd = !odd;

              if (flipX)
              {
                _image.Image.RotateFlip(RotateFlipType.RotateNoneFlipX);
                flipX = false;
              }

              if (ia == ImageAlign.FlipY || ia == ImageAlign.FlipXY)
              {
                // Rotate180FlipX is a vertical flip, so successive rows alternate top to bottom.
                // flipY tracks the parity so that the image is restored after the loop.
                _image.Image.RotateFlip(RotateFlipType.Rotate180FlipX);
                flipY = !flipY;
              }
            }

            if (flipY)
            {
              _image.Image.RotateFlip(RotateFlipType.Rotate180FlipX);
              flipY = false;
            }
          }
        }
      }
    }

    public override string ToString()
    {
      // The image is shown by its name, otherwise by its pixel size, otherwise as <null>.
      return string.Format("align={0}, image={1}, scale={2}",
        ImageAlign.ToString(),
        _image.ImageName != null ? _image.ImageName :
          _image.Image != null ? _image.Image.Size.ToString() : "<null>", ImageScale);
    }
  }
}
