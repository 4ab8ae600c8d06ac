/*
 * Adds an alias key and a type-based alias id to the horizontal and vertical alignment held by
 * AlignedAttrib, so an alignment can serve as an alias leaf. The copy constructor and Set carry
 * the key along with the alignment. AliasValue returns the object itself, and setting it with any
 * AlignedAttrib copies that alignment in through Set.
 */
using Microsoft.Win32;
using System;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using Drareno.Drawing.Design;
using Drareno.Alias;

namespace Drareno.Drawing
{
  public class AlignedAlias : AlignedAttrib, IAliasLeaf, IDisposable
  {
    private string _aliasKey;

    public AlignedAlias()
    {
    }

    public AlignedAlias(HorAlign hor, VertAlign vert)
      : base(hor, vert)
    {
    }

    public AlignedAlias(Align align)
      : base(align)
    {
    }

    public AlignedAlias(AlignedAlias alias)
      : base(alias)
    {
      AliasKey = alias.AliasKey;
    }

    [Category("Alias")]
    public string AliasId
    {
      get { return "[" + GetType().Name + "]"; }
    }

    [Category("Alias")]
    public string AliasKey
    {
      get { return _aliasKey; }
      set { _aliasKey = value; }
    }

    [Category("Alias")]
    public virtual object AliasValue
    {
      get { return this; }
      set
      {
        AlignedAttrib attr = value as AlignedAttrib;

        if (attr != null)
          Set(attr);
      }
    }

    public virtual void Dispose()
    {
    }

    public override void Set(object orig)
    {
      base.Set(orig);

      AlignedAlias alias = orig as AlignedAlias;
      // A source that is not an AlignedAlias, including a plain AlignedAttrib given through
      // AliasValue, clears the key instead of keeping the old one.
      AliasKey = alias != null ? alias.AliasKey : null;
    }

    public override object Copy()
    {
      return new AlignedAlias(this);
    }
  }
}
