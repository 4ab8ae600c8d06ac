/*
 * Keeps a single shared registry of named GDI+ brushes and converts between brushes and text
 * names. Brushes sit in _list under string keys. Get(name) returns a stored brush or builds one
 * through FromName, which parses plain color names or starred definitions for solid, hatch,
 * texture and gradient brushes and stores the result. ToName goes the other way: it finds a stored
 * brush by reference or by equal settings through Lookup, or else encodes the brush's settings as
 * text. Colors and images come from the color and image containers captured when the instance is
 * built.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.IO;

using Drareno.Services;
using Drareno.Services.Serial;
using Drareno.Services.Drawing;
using Drareno.Drawing.Design;
using Drareno.Xml;
using Drareno.Util;
using Math = System.Math;

namespace Drareno.Drawing
{
	// named collection of brushes
	public class BrushContainer : ContainerBase, IBrushService

	{
		/// <summary>
		/// Assigned once in the constructor; every index lookup and color name conversion below
		/// goes through _colors.
		/// </summary>
		private static IColorService _colors;
		private static IImageService _images;

		private static BrushContainer _instance = null;
		public static IBrushService Instance
		{
			get {
				// The type lock lets only one thread run the constructor, which stores itself in
				// _instance, so the result of new is discarded.
				lock ( typeof( BrushContainer ) )
				{
					if ( _instance == null ) new BrushContainer();
					return _instance;
				}
			}
		}

		/// <summary>
		/// Matches case-insensitively; null or unparseable text falls back to Tile, so "clamp"
		/// gives Clamp and "x" gives Tile.
		/// </summary>
		private static WrapMode ParseWrapMode ( string wrap )
		{
			WrapMode mode = WrapMode.Tile;
			if ( wrap != null )
				try { mode = (WrapMode) Enum.Parse( typeof( WrapMode ), wrap, true ); }
				catch ( Exception ) {}
			return mode;
		}

		/// <summary>
		/// Same pattern as ParseWrapMode, falling back to Horizontal.
		/// </summary>
		private static HatchStyle ParseHatchStyle( string hatch )
		{
			HatchStyle style = HatchStyle.Horizontal;
			if ( hatch != null )
				try { style = (HatchStyle) Enum.Parse( typeof( HatchStyle ), hatch, true ); }
				catch ( Exception ) {}
			return style;
		}


		/// <summary>
		/// After the reference and null checks, brushes are compared by settings only when both are
		/// the same one of the four handled types; any other pair of distinct brushes is unequal.
		/// </summary>
		public static bool Equals( Brush br1, Brush br2 )
		{
            if ( br1 == br2 ) return true;
            if ( br1 == null || br2 == null ) return false;

			SolidBrush sb1 = br1 as SolidBrush;
			SolidBrush sb2 = br2 as SolidBrush;
			if ( sb1 != null && sb2 != null )
				return EqualsSolid( sb1, sb2 );

			TextureBrush tb1 = br1 as TextureBrush;
			TextureBrush tb2 = br2 as TextureBrush;
			if ( tb1 != null && tb2 != null )
				return EqualsTexture( tb1, tb2 );

			HatchBrush hb1 = br1 as HatchBrush;
			HatchBrush hb2 = br2 as HatchBrush;
			if ( hb1 != null && hb2 != null )
				return EqualsHatch( hb1, hb2 );

			LinearGradientBrush lgb1 = br1 as LinearGradientBrush;
			LinearGradientBrush lgb2 = br2 as LinearGradientBrush;
			if ( lgb1 != null && lgb2 != null )
				return EqualsGradient( lgb1, lgb2 );

			// default: compare references (br1 != br2 -> then can't compare to anything.)
			return false;
		}

		public static bool EqualsSolid( SolidBrush br1, SolidBrush br2 )
		{
            if ( br1 == br2 ) return true;
            if ( br1 == null || br2 == null ) return false;

			return ColorContainer.Equals( br1.Color, br2.Color );
		}

		public static bool EqualsTexture( TextureBrush br1, TextureBrush br2 )
		{
            if ( br1 == br2 ) return true;
            if ( br1 == null || br2 == null ) return false;

			// Textures match only when they share the same Image object and the same wrap mode.
			return br1.Image == br2.Image && br1.WrapMode == br2.WrapMode;
		}

		public static bool EqualsHatch( HatchBrush br1, HatchBrush br2 )
		{
            if ( br1 == br2 ) return true;
            if ( br1 == null || br2 == null ) return false;

			return (
				ColorContainer.Equals(br1.BackgroundColor, br2.BackgroundColor) &&
				ColorContainer.Equals(br1.ForegroundColor, br2.ForegroundColor) &&
				br1.HatchStyle == br2.HatchStyle
				);
		}

		/// <summary>
		/// Gradients match on wrap mode, gamma, rectangle, both end colors and transform; blend
		/// settings are not compared.
		/// </summary>
		public static bool EqualsGradient( LinearGradientBrush br1, LinearGradientBrush br2 )
		{
            if ( br1 == br2 ) return true;
            if ( br1 == null || br2 == null ) return false;

			if ( br1.WrapMode != br2.WrapMode )
				return false;

			if ( br1.GammaCorrection != br2.GammaCorrection )
				return false;

			RectangleF rect1 = br1.Rectangle;
			RectangleF rect2 = br2.Rectangle;
			if ( ! rect1.Equals( rect2 ) )
				return false;

			Color[] cr1 = br1.LinearColors;
			Color[] cr2 = br2.LinearColors;
			if ( ! ColorContainer.Equals( cr1[0], cr2[0] ) )
				return false;
			if ( ! ColorContainer.Equals( cr1[1], cr2[1] ) )
				return false;

			return br1.Transform.Equals( br2.Transform );
		}


		/// <summary>
		/// Runs its body only for the first instance: it registers itself, captures the color and
		/// image services, then calls Init, so both services are set before anything Init triggers.
		/// </summary>
		private BrushContainer()
		{
			if ( _instance == null )
			{
				_instance = this;
				_colors = ColorContainer.Instance;
				_images = ImageContainer.Instance;
				Init();
			}
		}

		public Brush this[ int index ]
		{
			// The index becomes a name through the color service, and the brush is fetched or
			// stored under that name.
			get { return Get( _colors.GetByIndex( index ) ); }
			set { Set( _colors.GetByIndex( index ), value ); }
		}

		public Brush this[ string name ]
		{
			get { return Get( name ); }
			set { Set( name, value ); }
		}

		public int IndexCount
		{
			get { return _colors.IndexCount; }
		}

        [TypeConverter(typeof(BrushConverterStd))]
        public Brush Empty
		{
			// Get("Empty") reaches the explicit "Empty" case in FromName and yields a solid brush
			// of Color.Empty, even though that color counts as empty.
			get { return Get("Empty"); }
		}

        [TypeConverter(typeof(BrushConverterStd))]
        public Brush Hill
		{
			get { return Get("Hill"); }
		}
       
        [TypeConverter(typeof(BrushConverterStd))]
        public Brush Valley
		{
			get { return Get("Valley"); }
		}
       
        [TypeConverter(typeof(BrushConverterStd))]
        public Brush Gradient
		{
			get { return Get("Gradient"); }
		}
     
        [TypeConverter(typeof(BrushConverterStd))]
        public Brush Orchid
		{
			get { return Get( _colors.GetByIndex( 0 ) ); }
		}

        [TypeConverter(typeof(BrushConverterStd))]
        public Brush White
		{
			get { return Get("White"); }
		}
      
        [TypeConverter(typeof(BrushConverterStd))]
        public Brush Black
		{
			get { return Get( _colors.GetByIndex( 2 ) ); }
		}
    
        [TypeConverter(typeof(BrushConverterStd))]
        public Brush Red
		{
			get { return Get( _colors.GetByIndex( 3 ) ); }
		}
   
        [TypeConverter(typeof(BrushConverterStd))]
        public Brush Green
		{
			get { return Get( _colors.GetByIndex( 4 ) ); }
		}
    
        [TypeConverter(typeof(BrushConverterStd))]
        public Brush Blue
		{
			get { return Get( _colors.GetByIndex( 5 ) ); }
		}
      
        [TypeConverter(typeof(BrushConverterStd))]
        public Brush Yellow
		{
			get { return Get( _colors.GetByIndex( 6 ) ); }
		}
       
        [TypeConverter(typeof(BrushConverterStd))]
        public Brush Orange
		{
			get { return Get( _colors.GetByIndex( 7 ) ); }
		}

        [TypeConverter(typeof(BrushConverterStd))]
        public Brush GreenYellow
		{
			get { return Get( _colors.GetByIndex( 8 ) ); }
		}

        [TypeConverter(typeof(BrushConverterStd))]
        public Brush Cyan
		{
			get { return Get( _colors.GetByIndex( 9 ) ); }
		}

		/// <summary>
		/// Seeds the registry. Resolving each indexed color name through Get stores the parsed
		/// brush. Two hatch brushes and a gradient are then added directly, and Default is bound to
		/// the Empty brush.
		/// </summary>
		protected override void CreateDefaultProfile()
		{
			// create some
			foreach ( string name in _colors.IndexedColors )
			{
				Get( name );
			}
			for ( int b = 0; b < _colors.IndexCount; b++ )
			{
				// Passes "0", "1" and so on to FromName as plain color names; only those the color
				// service turns into a non-empty color are stored.
				Get( b.ToString() );
			}

			HatchBrush hill = new HatchBrush(
				HatchStyle.Vertical,
				Color.Red, Color.LightPink
				);
			_list.Add( "Hill", hill );

			HatchBrush valley = new HatchBrush(
				HatchStyle.Horizontal,
				Color.Blue, Color.LightBlue
				);
			_list.Add( "Valley", valley );

			LinearGradientBrush gradient = new LinearGradientBrush(
				new RectangleF( 0, 0, 280, 280 ),
				Color.DodgerBlue, Color.White,
				LinearGradientMode.Horizontal
				);
			// The end color peaks at 70% across, x = 196 of the 280-wide rectangle, and falls back
			// to DodgerBlue on both sides.
			gradient.SetBlendTriangularShape( 0.7f );
			_list.Add( "Gradient", gradient );

			Set( "Default", Empty );
		}

		public override void ExportToXml( Stream stream )
		{
			// Wraps the whole name-to-brush list in Data for the XML formatter.
			Data tryingout = new Data();
			tryingout.List = _list;

			XmlFacade.Format( tryingout, stream );
		}

		public override void ImportFromXml( Stream stream )
		{
			Data tryingout = (Data) XmlFacade.Parse( stream );
			// Replaces the registry wholesale with the parsed list.
			_list = tryingout.List;
		}

		/// <summary>
		/// Under the shared GDI lock, a registered name is preferred. Otherwise the brush is
		/// encoded by type: a solid as its color name, a hatch as "*h:style;fore;back", a texture
		/// as "*t:image;wrap;scale", a gradient as "*g:x;y;w;h;c0;c1;wrap;angle". A null brush
		/// gives an empty string.
		/// </summary>
		public string ToName(Brush brush)
		{
			string name = null;
			lock( ContainerBase.GdiSyncRoot )
			{
				if ( brush != null )
				{
					DictionaryEntry ent = Lookup( brush );
					if ( !IsEmptyEntry( ent ) )
					{
						name = ent.Key as string;
					}
				
					if ( name == null )
					{
						SolidBrush solid = brush as SolidBrush;
						if ( solid != null )
						{
							// If the color service returns no name, the brush falls through to the
							// "*u:" case.
							name = _colors.ToName( solid.Color );
						}
					}
				
					if ( name == null )
					{
						HatchBrush hatch = brush as HatchBrush;
						if ( hatch != null )
						{
							name = "*h:" + hatch.HatchStyle +";"+ _colors.ToName( hatch.ForegroundColor ) +";"+ _colors.ToName( hatch.BackgroundColor );
						}
					}
				
					if ( name == null )
					{
						TextureBrush texture = brush as TextureBrush;
						if ( texture != null )
						{
							string tex = _images.ToName( texture.Image );
							if ( tex == null )
							{
								tex = "<unknown>";
							}
							// Transform element 0 is written as the scale, matching the uniform
							// ScaleTransform applied when textures are built; an image without a
							// name is written as <unknown>.
							name = "*t:" + tex +";"+ texture.WrapMode +";"+ XmlUtil.FromFloat( texture.Transform.Elements[0] );
						}
					}
					
					if ( name == null )
					{
						LinearGradientBrush gradient = brush as LinearGradientBrush;
						if ( gradient != null )
						{
							RectangleF rect = gradient.Rectangle;
							string c0 = _colors.ToName( gradient.LinearColors[0] );
							string c1 = _colors.ToName ( gradient.LinearColors[1] );
							float[] elts = gradient.Transform.Elements;
							// Recovers the rotation as atan2(m12, m11) in degrees, so elements (0,
							// 1) give 90.
							float angle = (float)( ( Math.Atan2( (double)elts[1], (double)elts[0] ) ) * Util.Math.RAD2DEG );
							name =
								"*g:" +
								XmlUtil.FromFloat( rect.X ) +";"+
								XmlUtil.FromFloat( rect.Y ) +";"+
								XmlUtil.FromFloat( rect.Width  ) +";"+
								XmlUtil.FromFloat( rect.Height ) +";"+
								c0 +";"+ c1 +";"+
								gradient.WrapMode +";"+ Util.Strings.Format( (double)angle );
						}
					}
					
					if ( name == null )
					{
						// Unknown types get "*u:" plus the hash code in eight hex digits; FromName
						// only logs a warning for such names.
						name = "*u:" + brush.GetHashCode().ToString( "X8" );
					}
				}
				else
				{
					name = "";
				}
			}
			return name;
		}

		/// <summary>
		/// Under the shared GDI lock, an optional "alias:=" prefix is split off and the rest is
		/// looked up in _list or parsed. A plain name is a color, "*" alone gives an empty solid,
		/// and "*s:", "*h:", "*t:" and "*g:" carry definitions after the three-character prefix. A
		/// bare prefix such as "*h" gives a stock brush marked init.
		/// </summary>
		public Brush FromName( string name )
		{
			Brush brush = null;

			lock ( ContainerBase.GdiSyncRoot )
			{
				if ( ContainerBase.StringNotEmpty( name ) )
				{
					// check for "name:=optional"
					string optional = null;
					int co = name.IndexOf(":=");
					// co > 0 requires text before ":=", so "Border := *s:Red" splits into the
					// alias "Border" and the name "*s:Red".
					if ( co > 0 )
					{
						optional = name.Substring( 0, co ).Trim();
						name = name.Substring( co +2 ).Trim();
					}
				
					bool init = false;
					if ( ContainerBase.StringNotEmpty( name ) )
					{
						if ( _list.Contains( name ) )
						{
							brush = _list[ name ] as Brush;
						}
						else
						{
							char ch1 = name[0];
							if ( ch1 == '*' )
							{
								if ( name.Length == 1 )
								{
									brush = new SolidBrush( Color.Empty );
									init = true;
								}
								else
								{
									switch ( name[1] )
									{
										case 's': // solid
											// Length above 3 means text follows "*s:"; the color
											// is accepted if it is non-empty or literally "Empty".
											if ( name.Length > 3 )
											{
												Color color = _colors.FromName( name.Substring( 3 ) );
												if ( name.Substring( 3 )=="Empty" || !ColorContainer.IsEmpty( color ) )
												{
													brush = new SolidBrush( color );
												}
											}
											else
											{
												brush = new SolidBrush( Color.Empty );
												init = true;
											}
											break;

										case 'h': // hatch
											if ( name.Length > 3 )
											{
												// *h:hatch;for[;back]
												string[] tok = name.Substring( 3 ).Split(';');
												HatchStyle style =  ParseHatchStyle( tok[0] );
												if ( tok.Length > 1 )
												{
													Color fore = _colors.FromName( tok[1] );
													if ( tok.Length > 2 )
													{
														Color back = _colors.FromName( tok[2] );
														brush = new HatchBrush( style, fore, back );
													}
													else
													{
														// With no background token, the hatch uses the
														// two-argument constructor, whose background is
														// black.
														brush = new HatchBrush( style, fore );
													}
												}
												else
												{
													// With only a style token, brush stays null and
													// nothing is stored under the name.
													Logger.LogWarning( this, "FromName", "Unable to define HatchBrush - not enough arguments ('*h:' %hatchStyle ';' %foreColor [';' %backColor])." );
												}
											}
											else
											{
												brush = new HatchBrush( HatchStyle.BackwardDiagonal, Color.White );
												init = true;
											}
											break;

										case 't': // texture
											if ( name.Length > 3 )
											{
												// *t:image[;wrap[;scale]]
												string[] tok = name.Substring( 3 ).Split(';');
												Image image = _images.Get( tok[0] );
												if ( image !=null )
												{
													WrapMode mode = ParseWrapMode( tok.Length>1 ? tok[1] : null );
													RectangleF bounds = new RectangleF( 0, 0, (float)image.Width, (float)image.Height );
													TextureBrush tbrush = new TextureBrush( image, mode, bounds );
													// Without a third token the image is drawn at a
													// tenth of its size; "*t:img;Tile;0.5" draws it at
													// half.
													float scale = 0.1f;
													if ( tok.Length>2 )
													{
														scale = Strings.ParseFloat( tok[2] );
													}
													tbrush.ScaleTransform( scale, scale );
													brush = tbrush;
												}
												else
												{
													Logger.LogWarning( this, "FromName", "Unable to define TextureBrush - TextureImage not found: '" +tok[0]+ "'" );
												}
											}
											else
											{
												brush = new TextureBrush( _images.Default );
												init = true;
											}
											break;

										case 'g': // gradient
											if ( name.Length > 3 )
											{
												// *g:x;y;w;h;c0;c1[;wrap[;angle]]
												string[] tok = name.Substring( 3 ).Split(';');
												// At least six tokens are needed: x, y, w, h and the
												// two colors.
												if ( tok.Length > 5 )
												{
													// bounds
													float x = Strings.ParseFloat( tok[0] );
													float y = Strings.ParseFloat( tok[1] );
													float w = Strings.ParseFloat( tok[2] );
													float h = Strings.ParseFloat( tok[3] );
													RectangleF bounds = new RectangleF( x, y, w, h );

													// color0, color1
													Color c0 = _colors.FromName( tok[4] );
													Color c1 = _colors.FromName( tok[5] );

													// wrap optional
													WrapMode mode = ParseWrapMode( tok.Length > 6 ? tok[6] : null );

													// angle optional
													float angle = tok.Length > 7 ? Strings.ParseFloat( tok[7] ) : 0;

													// make it
													LinearGradientBrush gbrush = new LinearGradientBrush( bounds, c0, c1, angle );
													// LinearGradientBrush rejects Clamp, so that mode is
													// never assigned and the brush keeps its default.
													if ( mode != WrapMode.Clamp )
													{
														gbrush.WrapMode = mode;
													}
													brush = gbrush;
												}
												else
												{
													Logger.LogWarning( this, "FromName", "Unable to define LinearGradientBrush - not enough arguments ('*g:' %x ';' %y ';' %w ';' %h ';' %col1 ';' %col2 [';' %wrap [';' %angle]])." );
												}
											}
											else
											{
												brush = new LinearGradientBrush( new RectangleF( 0, 0, 100, 100 ), Color.Blue, Color.White, 0f );
												init = true;
											}
											break;

										case 'u': // 'undefined' ... try default -> warning and ignore
											// Names from ToName's fallback cannot be rebuilt, so
											// brush stays null.
											Logger.LogWarning( this, "FromName", "Unable to parse '"+name+"'") ;
											break;
									}
								}
							}
							else
							{
								Color color = _colors.FromName( name );
								if ( name=="Empty" || !ColorContainer.IsEmpty( color ) )
								{
									brush = new SolidBrush( color );
								}
							}
						}
					}

					// With an alias, the result is stored under the alias, and a null result
					// removes any entry of that name. Otherwise only a parsed brush not marked
					// init is stored, under its definition string.
					if ( StringNotEmpty( optional ) )
					{// save 'optional=image'
						Set( optional, brush );
					}
					else if ( brush != null && ContainerBase.StringNotEmpty( name ) && !init )
					{ // save 'styledefinition=image'
						Set( name, brush );
					}
				}
			}

			return brush;
		}


		public override object GetValue( object val )
		{
			// A value that is not a string reaches Get as null.
			return Get( val as string );
		}

		/// <summary>
		/// If Lookup finds a registered brush by reference or by equal settings, that one is
		/// returned, so callers share one instance. Otherwise the brush is registered under its
		/// ToName encoding and returned as is.
		/// </summary>
		public Brush Get( Brush brush )
		{
			if ( brush != null )
			{
				DictionaryEntry ent = Lookup( brush );
				if ( !IsEmptyEntry( ent ) )
				{
					return ent.Value as Brush;
				}
				else
					Set( ToName( brush ), brush );
			}
			return brush;
		}

		/// <summary>
		/// Two passes let an identical reference win over an equal brush listed earlier; keys that
		/// IsIndex flags are skipped in both. EmptyEntry means no match.
		/// </summary>
		private DictionaryEntry Lookup( Brush brush )
		{
			lock( _list )
			{
				// check for same reference first
				foreach ( DictionaryEntry ent in _list )
				{
					// The casts rely on every key being a string and every value a Brush.
					string key  = (string) ent.Key;
					Brush  val  = (Brush)  ent.Value;
				
					if ( IsIndex( key ) )
						continue;

					if ( brush == val )
					{
						return ent;
					}
				}
				
				// check for equal brush settings
				foreach ( DictionaryEntry ent in _list )
				{
					string key  = (string) ent.Key;
					Brush  val  = (Brush)  ent.Value;
				
					if ( IsIndex( key ) )
						continue;

					if ( Equals( brush, val ) )
					{
						return ent;
					}
				}
			}
			return EmptyEntry;
		}

		public Brush Get( string name )
		{
			Brush brush = null;
			if ( StringNotEmpty( name ) )
			{
				// A stored entry wins; otherwise FromName builds one and usually stores it, so a
				// repeat call with the same name hits _list.
				object obj = _list[ name ];
				if ( obj != null )
					brush = obj as Brush;
				else
					brush = FromName( name );
			}
			return brush;
		}

		public Brush Get( int index )
		{
			return Get( _colors.GetByIndex( index ) );
		}

		public void SetSolid( string name, string color )
		{
			if ( name == null ) return;
			if ( color == null || color.Length < 1 )
			{
				// An empty color falls back to the name, so SetSolid("Red", null) uses the color
				// "Red".
				color = name;
			}
			Set( name, new SolidBrush( _colors.Get( color ) ) );
		}

		public void SetHatch( string name, string style, string fore, string back )
		{
			if ( name == null ) return;
			// The style defaults to Vertical for "Hill" and Horizontal otherwise; parsing here is
			// case-sensitive, and unknown text keeps the default.
			HatchStyle hs = name=="Hill" ? HatchStyle.Vertical : HatchStyle.Horizontal;
			if ( style != null && style.Length > 0 )
				try { hs = (HatchStyle) Enum.Parse( typeof( HatchStyle ), style ); }
				catch ( ArgumentException ) {}

			Color color1 = _colors.Get ( fore );
			if ( back != null )
			{
				Color color2 = _colors.Get( back );
				Set( name, new HatchBrush( hs, color1, color2 ) );
			}
			else
			{
				Set( name, new HatchBrush( hs, color1 ) );
			}
		}

		public void SetGradient( string name, RectangleF bounds, string start, string end, float angle, string wrap )
		{
			if ( name == null ) return;
			Color color1 = _colors.Get( start );
			Color color2 = _colors.Get( end );
			WrapMode mode = ParseWrapMode( wrap );
			LinearGradientBrush brush =
				new LinearGradientBrush( bounds, color1, color2, -angle );
			if ( mode != WrapMode.Clamp)
			{
				brush.WrapMode = mode;
			}
			Set( name, brush );
		}

		public void SetTexture( string name, string texture, float scale, string wrap )
		{
			if ( name == null ) return;
			Image image = _images.Get( texture );
			// An unknown image stores nothing and leaves any existing entry in place.
			if ( image !=null )
			{
				WrapMode mode = ParseWrapMode( wrap );
				TextureBrush brush = new TextureBrush( image, mode );
				brush.ScaleTransform( scale, scale );
				Set( name, brush );
			}
		}

		public void Set( string name, Brush brush )
		{
			if ( ContainerBase.StringNotEmpty( name ) )
			{
				lock ( _list )
				{
					// An existing entry is always removed first, so a null brush simply deletes
					// the name.
					if ( _list.Contains( name ) )
					{
						_list.Remove( name );
					}
					if ( brush != null )
					{
						_list.Add( name, brush );
					}
				}
			}
		}

		public override string ToString()
		{
			return "[BrushContainer] "+base.ToString();
		}


		/// <summary>
		/// Serialized form of the registry: the sorted name-to-brush list.
		/// </summary>
		public class Data : ContainerData
		{
			public SortedList List;

			public Data() : base() {}
		}
	}
}
