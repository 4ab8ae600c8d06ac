/*
 * Shows a page whose content is a command string handed to Parser along with a private PaperInfo.
 * Unless the user has changed the page's paper, that PaperInfo is copied onto it. Margins are
 * rescaled by the width ratio between the two. Drawing translates to the bottom-left margin corner
 * and scales by that same ratio before the parser draws.
 */
using System.Drawing.Drawing2D;
using System.ComponentModel;

using Drareno.Drawing;
using Drareno.Pages.Hpgl;

namespace Drareno.Pages
{
	public class HpglPage : PageBase, IHpglPage
	{
		private Parser _parser;
		private PaperInfo	_myPaperInfo;

		#region Lifetime

		public HpglPage() 
			: base()
		{
			Init();
		}
	
		public HpglPage(int pnr) 
			: base(pnr)
		{
			Init();
		}

		public HpglPage(int pnr, PaperInfo paper) 
			: base(pnr, paper)
		{
			Init();
		}

		private void Init()
		{
			_myPaperInfo = new PaperInfo();
		}

		override public void Dispose()
		{
			_parser			= null;
			_myPaperInfo	= null;

			base.Dispose();
		}

		#endregion

		#region Properties

		[Category("Content")]
		public string Commands
		{
			get { return _parser != null ? _parser.Commands : null; }
			set 
			{ 
				if (value != null)
				{
					// The parser receives _myPaperInfo, so the copy below comes after parsing.
					_parser = new Parser(value, _myPaperInfo);

					if (!PaperInfo.UserChanged)
						PaperInfo.Set(_myPaperInfo);

				}
				else
					_parser = null;

				Sync();
			}
		}

		[Category("Content")]
		public int CommandsLength
		{
			// -1 separates "no commands" from an empty string, which gives 0.
			get { return _parser != null && _parser.Commands != null ? _parser.Commands.Length : -1; }
		}

		#endregion

		#region Private properties / methods
		
		[Category("Layout")]
		public PaperInfo HpglPaperInfo
		{
			get{return _myPaperInfo;}
		}

		protected override void OnPaperInfoChanged()
		{
			if (_myPaperInfo != null)
			{
				// Width ratio, e.g. page 200 over parsed 400 gives 0.5, so a parsed margin of 20
				// becomes 10.
				float f = _paper.Width / _myPaperInfo.Width;

				_paper.LeftMargin	= _myPaperInfo.LeftMargin * f;
				_paper.RightMargin	= _myPaperInfo.RightMargin * f;
				_paper.TopMargin	= _myPaperInfo.TopMargin * f;
				_paper.BottomMargin	= _myPaperInfo.BottomMargin * f;
			}

			base.OnPaperInfoChanged();
		}

		protected override void DrawBackground(IGraphics g, object context)
		{
			base.DrawBackground (g, context);

			if (_parser == null)
				return;

			// Saved so the translate and scale below are undone after drawing.
			Matrix m = g.Transform;

			float f		= PaperInfo.Width / _myPaperInfo.Width; 
			float dleft	= PaperInfo.LeftMargin;
			float dbot	= PaperInfo.BottomMargin;

			g.TranslateTransform(dleft, Height - dbot);
			g.ScaleTransform(f, f);
			_parser.Draw(g, context);

			g.Transform = m;
		}

		#endregion
	}
}
