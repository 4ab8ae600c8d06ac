/*
 * Loads icons and bitmaps from resources embedded in this assembly, named relative to this class's
 * namespace. Any missing resource or load failure yields null instead of an exception. LoadImages
 * and LoadImage(name, list) add one entry per name to an ImageList, so a missing resource becomes
 * a red-crossed placeholder and later image indexes stay aligned with the names.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Collections;

namespace Drareno.Icons
{
	internal class IconLoader
	{
		private IconLoader( )
		{ }

		internal static Icon LoadIcon( string name )
		{
			Icon icon = null;
			Type type = typeof( IconLoader );
			
			try
			{
				// The resource name is resolved relative to the namespace of the type, so "x.ico"
				// is looked up as "Drareno.Icons.x.ico".
				Stream iconStream = type.Module.Assembly.GetManifestResourceStream( type, name );
				if( iconStream != null )
				{
					icon = new Icon( iconStream );
				}
			}
			catch( Exception )
			{ }
			
			return icon;
		}
		
		
		internal static Image LoadImage( string name )
		{
			Bitmap bitmap = null;
			Type type = typeof( IconLoader );
			
			try
			{
				Stream bitmapStream = type.Module.Assembly.GetManifestResourceStream( type, name );
				if( bitmapStream != null )
				{
					bitmap = new Bitmap( bitmapStream );
				}
			}
			catch( Exception )
			{ }
			
			return bitmap;
		}

		internal static ImageList LoadImages( ICollection names )
		{
			ImageList imageList = new ImageList( );
			
			foreach( string name in names )
				LoadImage( name, imageList );
			
			return imageList;
		}
		
		internal static void LoadImage( string name, ImageList list )
		{
			Image im = LoadImage( name );
			if( im != null )
			{
				list.Images.Add( im );
			}
			else
			{
				// The placeholder is sized from the list's ImageSize; for a 16x16 list the two
				// diagonals run from (0,0) to (15,15) and from (15,0) to (0,15).
				int w = list.ImageSize.Width;
				int h = list.ImageSize.Height;
				im = new Bitmap( w, h );
				Graphics g = Graphics.FromImage( im );
				g.Clear( Color.White );
				g.DrawLine( Pens.Red, 0, 0, w-1, h-1 );
				g.DrawLine( Pens.Red, w-1, 0, 0, h-1 );
				list.Images.Add( im );
			}
		}
	}
}
