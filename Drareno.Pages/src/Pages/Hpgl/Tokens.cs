/*
 * Defines the HPGL command tokens, each a Token subclass built with a two-letter command id and a
 * display name. Tokens that take arguments capture them when Format is called with the Parser.
 * RealToken, for example, reads one real value and falls back to a per-type default. Draw later
 * replays the stored arguments by calling the matching Parser method, passing the IGraphics target
 * where the command needs it. Copy builds a new token through a private copy constructor, so
 * values already read carry over into the copy. IP, SC and RO do their work during Format against
 * the PaperInfo rather than in Draw, and PG answers true from Split.
 */
using System;
using Drareno.Drawing;

namespace Drareno.Pages.Hpgl
{
	abstract class RealToken : Token
	{
		/// <summary>
		/// Fallback handed to ReadReal in Format; SL passes 0, while LT, FT, SP and XB pass -99.
		/// </summary>
		float _default;
		/// <summary>
		/// Filled by Format and consumed by the subclass Draw; until Format runs it keeps the float
		/// field's initial 0.
		/// </summary>
		protected float _val;
		protected RealToken(string id,string name, float defVal):base(id,name)
		{
			_default=defVal;
		}
		/// <summary>
		/// Copies both the default and the value already read, so a token made by Copy draws with
		/// the same argument as its source.
		/// </summary>
		protected RealToken(RealToken t):base(t)
		{
			_default=t._default;
			_val=t._val;
		}
	
		public override void Format(Parser parser, PaperInfo info)
		{
			// Each call overwrites the previous value, so formatting the same token twice keeps
			// only the latest argument.
			_val=parser.ReadReal(_default);
		}
	}
	class PageFeedToken: Token
	{
		public PageFeedToken():base("PG","Page Feed")
		{}

		/// <summary>
		/// The only token here that overrides Split, and it returns true regardless of parser
		/// state.
		/// </summary>
		public override bool Split(Parser parser)
		{
			return true;
		}
	}
	class InputPointsToken : Token
	{
		public InputPointsToken():base("IP","Input Points")
		{}

		public override void Format(Parser parser, PaperInfo info)
		{
			// With a null PaperInfo the parser is not called at all for this token.
			if (info!=null) parser.InputPoints(info);
		}
	}
	class ScaleToken : Token
	{
		public ScaleToken():base("SC","Scale")
		{}

		public override void Format(Parser parser, PaperInfo info)
		{
			// As with IP, nothing happens here when PaperInfo is null.
			if (info!=null) parser.Scale(info);
		}
	}
	class RotateToken : Token
	{
		public RotateToken():base("RO","Rotate Coord System")
		{}

		public override void Format(Parser parser, PaperInfo info)
		{
			// Rotation is applied only when PaperInfo is supplied; otherwise Format does nothing.
			if (info!=null) parser.Rotate(info);
		}
	}
	
	class DefaultToken : Token
	{
		public DefaultToken():base("DF","Default")
		{}

		/// <summary>
		/// The reset runs at draw time, so it takes effect in the same order as the surrounding
		/// drawing commands.
		/// </summary>
		public override void Draw(Parser parser, IGraphics g)
		{
			parser.Default();
		}

		/// <summary>
		/// The token holds no argument fields, so a fresh instance is an exact copy.
		/// </summary>
		public override Token Copy()
		{
			return new DefaultToken();
		}
	}
	class InitializeToken : Token
	{
		public InitializeToken():base("IN","Initialize")
		{}

		/// <summary>
		/// The body is empty, so IN has no effect when the tokens are drawn.
		/// </summary>
		public override void Draw(Parser parser, IGraphics g)
		{
		}

	}
	class PenDownToken : PointsToken
	{
		public PenDownToken():base("PD","Pen Down"){}
		/// <summary>
		/// Private, so it is reached only through Copy.
		/// </summary>
		PenDownToken(PenDownToken t):base(t){}

		/// <summary>
		/// Pen-down, pen-up and both plot tokens hand their whole point collection to the parser in
		/// one call.
		/// </summary>
		public override void Draw(Parser parser, IGraphics g)
		{
			parser.PenDown(g,_points);
		}

		public override Token Copy()
		{
			return new PenDownToken(this);
		}
	}
	class PenUpToken : PointsToken
	{
		public PenUpToken():base("PU","Pen Up"){}
		PenUpToken(PenUpToken t):base(t){}

		public override void Draw(Parser parser, IGraphics g)
		{
			parser.PenUp(g,_points);
		}

		public override Token Copy()
		{
			return new PenUpToken(this);
		}
	}

	class PlotAbsToken : PointsToken
	{
		public PlotAbsToken():base("PA","Plot Absolute"){}
		PlotAbsToken(PlotAbsToken t):base(t){}

		public override void Draw(Parser parser, IGraphics g)
		{
			parser.PlotAbs(g,_points);
		}

		public override Token Copy()
		{
			return new PlotAbsToken(this);
		}
	}

	class PlotRelToken : PointsToken
	{
		public PlotRelToken():base("PR","Plot Relative"){}
		PlotRelToken(PlotRelToken t):base(t){}

		public override void Draw(Parser parser, IGraphics g)
		{
			parser.PlotRel(g,_points);
		}

		public override Token Copy()
		{
			return new PlotRelToken(this);
		}
	}
	/// <summary>
	/// Rectangle tokens carry a single point rather than a list, and pass it to the parser
	/// unchanged.
	/// </summary>
	class RectAbsToken : PointToken
	{
		public RectAbsToken():base("EA","Edge Rectangle Absolute"){}
		RectAbsToken(RectAbsToken t):base(t){}

		public override void Draw(Parser parser, IGraphics g)
		{
			parser.RectAbs(g,_point);
		}

		public override Token Copy()
		{
			return new RectAbsToken(this);
		}
	}
	class RectRelToken : PointToken
	{
		public RectRelToken():base("ER","Edge Rectangle Relative"){}
		RectRelToken(RectRelToken t):base(t){}

		public override void Draw(Parser parser, IGraphics g)
		{
			parser.RectRel(g,_point);
		}

		public override Token Copy()
		{
			return new RectRelToken(this);
		}
	}
	class FillRectAbsToken : PointToken
	{
		public FillRectAbsToken():base("RA","Fill Rectangle Absolute"){}
		FillRectAbsToken(FillRectAbsToken t):base(t){}

		public override void Draw(Parser parser, IGraphics g)
		{
			parser.FillRectAbs(g,_point);
		}

		public override Token Copy()
		{
			return new FillRectAbsToken(this);
		}
	}
	class FillRectRelToken : PointToken
	{
		public FillRectRelToken():base("RR","Fill Rectangle Relative"){}
		FillRectRelToken(FillRectRelToken t):base(t){}

		public override void Draw(Parser parser, IGraphics g)
		{
			parser.FillRectRel(g,_point);
		}

		public override Token Copy()
		{
			return new FillRectRelToken(this);
		}
	}
	class AbsCharSizeToken : RealPairToken
	{
		public AbsCharSizeToken():base("SI","Absolute Character Size"){}
		AbsCharSizeToken(AbsCharSizeToken t):base(t){}

		/// <summary>
		/// Passes the pair in its stored order, _n first and then _m; CP, DI and ES follow the same
		/// pattern.
		/// </summary>
		public override void Draw(Parser parser, IGraphics g)
		{
			parser.CharSize(_n,_m);
		}

		public override Token Copy()
		{
			return new AbsCharSizeToken(this);
		}
	}
	class CharPlotToken :RealPairToken
	{
		public CharPlotToken():base("CP","Character Plot"){}
		CharPlotToken(CharPlotToken t):base(t){}

		public override void Draw(Parser parser, IGraphics g)
		{
			parser.CharPlot(_n,_m);
		}

		public override Token Copy()
		{
			return new CharPlotToken(this);
		}
	}
	class CharSlantToken : RealToken
	{
		/// <summary>
		/// Defaults to 0, unlike the integer-style tokens below, which default to -99.
		/// </summary>
		public CharSlantToken():base("SL","Character Slant",0){}
		CharSlantToken(CharSlantToken t):base(t){}

		public override void Draw(Parser parser, IGraphics g)
		{
			parser.CharSlant(_val);
		}

		public override Token Copy()
		{
			return new CharSlantToken(this);
		}
	}
	class DirectionAbsToken :RealPairToken
	{
		public DirectionAbsToken():base("DI","Direction Absolute"){}
		DirectionAbsToken(DirectionAbsToken t):base(t){}

		public override void Draw(Parser parser, IGraphics g)
		{
			parser.DirectionAbs(_n,_m);
		}

		public override Token Copy()
		{
			return new DirectionAbsToken(this);
		}
	}
	class ExtraSpaceToken :RealPairToken
	{
		public ExtraSpaceToken():base("ES","Extra Space"){}
		ExtraSpaceToken(ExtraSpaceToken t):base(t){}

		public override void Draw(Parser parser, IGraphics g)
		{
			parser.ExtraSpace(_n,_m);
		}

		public override Token Copy()
		{
			return new ExtraSpaceToken(this);
		}
	}
	class LabelToken : StringToken
	{
		public LabelToken():base("LB","Label"){}
		LabelToken(LabelToken t):base(t){}

		public override void Draw(Parser parser, IGraphics g)
		{
			parser.Label(g,_string);
		}

		public override Token Copy()
		{
			return new LabelToken(this);
		}
	}
	class LineTypeToken : RealToken
	{
		public LineTypeToken():base("LT","Line Type",-99f){}
		LineTypeToken(LineTypeToken t):base(t){}

		public override void Draw(Parser parser, IGraphics g)
		{
			// The cast truncates toward zero, so a stored 2.7 selects 2 and -2.7 selects -2.
			parser.LineType(g,(int)_val);
		}

		public override Token Copy()
		{
			return new LineTypeToken(this);
		}
	}
	class FillTypeToken : RealToken
	{
		public FillTypeToken():base("FT","Fill Type",-99f){}
		FillTypeToken(FillTypeToken t):base(t){}

		public override void Draw(Parser parser, IGraphics g)
		{
			// FT is not given the graphics target, unlike LT and SP, so it only changes parser
			// state.
			parser.FillType((int)_val);
		}

		public override Token Copy()
		{
			return new FillTypeToken(this);
		}
	}
	class SelectPenToken :RealToken
	{
		public SelectPenToken():base("SP","Select Pen",-99f){}
		SelectPenToken(SelectPenToken t):base(t){}

		public override void Draw(Parser parser, IGraphics g)
		{
			// Truncated the same way as LT; the -99 default is passed through unchanged as an int.
			parser.SelectPen(g,(int)_val);
		}

		public override Token Copy()
		{
			return new SelectPenToken(this);
		}
	}
	/// <summary>
	/// The charset tokens take no arguments and only switch parser state when drawn.
	/// </summary>
	class SelectAltCharsToken : Token
	{
		public SelectAltCharsToken():base("SA","Select Alt Charset")
		{}

		public override void Draw(Parser parser, IGraphics g)
		{
			parser.SelectAltChars();
		}
	}
	class SelectStdCharsToken : Token
	{
		public SelectStdCharsToken():base("SS","Select Std Charset")
		{}

		public override void Draw(Parser parser, IGraphics g)
		{
			parser.SelectStdChars();
		}
	}
	class DesignateAltCharsToken : Token
	{
		public DesignateAltCharsToken():base("CA","Designate Alt Charset")
		{}

		public override void Draw(Parser parser, IGraphics g)
		{
			parser.DesignateAltChars();
		}
	}
	class DesignateStdCharsToken : Token
	{
		public DesignateStdCharsToken():base("CS","Designate Std Charset")
		{}

		public override void Draw(Parser parser, IGraphics g)
		{
			parser.DesignateStdChars();
		}
	}
	class InputWindowToken :Token
	{
		public InputWindowToken():base("IW","Input Window")
		{}

		public override void Draw(Parser parser, IGraphics g)
		{
			parser.InputWindow();
		}
	}
	class ExtraSymbolToken : RealToken
	{
		public ExtraSymbolToken():base("XB","Extra Symbol",-99f){}
		ExtraSymbolToken(ExtraSymbolToken t):base(t){}

		public override void Draw(Parser parser, IGraphics g)
		{
			// XB also truncates its real argument to an int before it reaches the parser.
			parser.ExtraSymbol(g,(int)_val);
		}

		public override Token Copy()
		{
			return new ExtraSymbolToken(this);
		}
	}
	/// <summary>
	/// EP, FP, GM and PM supply only an id and a name; everything else they do comes from
	/// DummyToken.
	/// </summary>
	class EdgePolygonToken : DummyToken
	{
		public EdgePolygonToken():base("EP","Edge Polygon"){}
	}
	class FillPolygonToken : DummyToken
	{
		public FillPolygonToken():base("FP","Fill Polygon"){}
	}
	class GraphicsMemoryToken : DummyToken
	{
		public GraphicsMemoryToken():base("GM","Graphics Memory"){}
	}
	class PolygonModeToken :DummyToken
	{
		public PolygonModeToken():base("PM","Polygon Mode"){}
	}

}
