using System;
using System.Collections;
using Drareno.Drawing;

namespace Drareno.Pages.Hpgl
{
	/// <summary>
	/// One HP-GL/2 instruction. Lookup hands out one prototype per mnemonic; Format reads the
	/// instruction's arguments through the parser, Copy keeps the parsed state for Draw.
	/// </summary>
	internal abstract class Token
	{
		static Hashtable _table;

		string _id;
		string _name;

		protected Token(string id, string name)
		{
			_id=id;
			_name=name;
		}
		protected Token(Token t)
		{
			_id=t._id;
			_name=t._name;
		}

		public string Id
		{
			get { return _id; }
		}
		public string Name
		{
			get { return _name; }
		}

		/// <summary>
		/// Reads the arguments; by default they are skipped by the scanner.
		/// </summary>
		public virtual void Format(Parser parser, PaperInfo info)
		{
		}
		/// <summary>
		/// True when the instruction ends a page.
		/// </summary>
		public virtual bool Split(Parser parser)
		{
			return false;
		}
		public virtual void Draw(Parser parser, IGraphics g)
		{
		}
		/// <summary>
		/// Tokens without parsed state share one instance.
		/// </summary>
		public virtual Token Copy()
		{
			return this;
		}

		public override string ToString()
		{
			return _id+" ("+_name+")";
		}

		/// <summary>
		/// The prototype for the mnemonic, null for the end of the buffer and for unknown mnemonics.
		/// </summary>
		public static Token Lookup(string mnemonic)
		{
			if (mnemonic==null) return null;

			lock (typeof(Token))
			{
				if (_table==null)
				{
					Hashtable t=new Hashtable();
					Token[] all=new Token[]
					{
						new PageFeedToken(), new InputPointsToken(), new ScaleToken(), new RotateToken(),
						new DefaultToken(), new InitializeToken(), new PenDownToken(), new PenUpToken(),
						new PlotAbsToken(), new PlotRelToken(), new RectAbsToken(), new RectRelToken(),
						new FillRectAbsToken(), new FillRectRelToken(), new AbsCharSizeToken(), new CharPlotToken(),
						new CharSlantToken(), new DirectionAbsToken(), new ExtraSpaceToken(), new LabelToken(),
						new LineTypeToken(), new FillTypeToken(), new SelectPenToken(), new SelectAltCharsToken(),
						new SelectStdCharsToken(), new DesignateAltCharsToken(), new DesignateStdCharsToken(),
						new InputWindowToken(), new ExtraSymbolToken(), new EdgePolygonToken(), new FillPolygonToken(),
						new GraphicsMemoryToken(), new PolygonModeToken()
					};
					foreach (Token tok in all) t[tok.Id]=tok;
					_table=t;
				}
			}
			return (Token)_table[mnemonic.ToUpper()];
		}
	}

	/// <summary>
	/// Instructions taking a list of points (PD, PU, PA, PR).
	/// </summary>
	internal abstract class PointsToken : Token
	{
		protected object _points;

		protected PointsToken(string id, string name):base(id,name)
		{}
		protected PointsToken(PointsToken t):base(t)
		{
			_points=t._points;
		}

		public override void Format(Parser parser, PaperInfo info)
		{
			_points=parser.ReadPoints();
		}
	}

	/// <summary>
	/// Instructions taking one point (EA, ER, RA, RR).
	/// </summary>
	internal abstract class PointToken : Token
	{
		protected object _point;

		protected PointToken(string id, string name):base(id,name)
		{}
		protected PointToken(PointToken t):base(t)
		{
			_point=t._point;
		}

		public override void Format(Parser parser, PaperInfo info)
		{
			_point=parser.ReadPoint();
		}
	}

	/// <summary>
	/// Instructions taking two reals (SI, CP, DI, ES); a missing value stays Single.MinValue.
	/// </summary>
	internal abstract class RealPairToken : Token
	{
		protected float _n;
		protected float _m;

		protected RealPairToken(string id, string name):base(id,name)
		{}
		protected RealPairToken(RealPairToken t):base(t)
		{
			_n=t._n;
			_m=t._m;
		}

		public override void Format(Parser parser, PaperInfo info)
		{
			_n=parser.ReadReal(Single.MinValue);
			_m=parser.ReadReal(Single.MinValue);
		}
	}

	/// <summary>
	/// Instructions taking a text (LB).
	/// </summary>
	internal abstract class StringToken : Token
	{
		protected string _string;

		protected StringToken(string id, string name):base(id,name)
		{}
		protected StringToken(StringToken t):base(t)
		{
			_string=t._string;
		}

		public override void Format(Parser parser, PaperInfo info)
		{
			_string=parser.ReadLabel();
		}
	}

	/// <summary>
	/// Instructions that are recognised but not drawn: no copy goes into the draw list.
	/// </summary>
	internal abstract class DummyToken : Token
	{
		protected DummyToken(string id, string name):base(id,name)
		{}

		public override Token Copy()
		{
			return null;
		}
	}
}
