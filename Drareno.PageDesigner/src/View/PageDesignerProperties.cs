/*
 * Holds the page designer's settings: default attributes for new items, paper, grid and ruler
 * layout, directories, file-filter indexes, list lengths, and toolbar and dialog placement.
 * Set(null) restores defaults, while Set(s) copies another instance. In that copy, simple values
 * and references are assigned directly, but GridInfo, RulerInfo, Spacing, Padding, PaperInfo,
 * DrawContext and LayoutProperties are copied through their own Set methods. The constructor
 * therefore creates the objects those calls need before applying defaults. DeletedEntry records a
 * diagram, a parent shape and a list of shapes, and releases them on Dispose.
 */
using System;
using System.Drawing;
using System.IO;
using System.Collections;

using Drareno.Drawing;
using Drareno.Controls;
using Drareno.Forms;

namespace Drareno.PageDesign.View
{
	public class PageDesignerProperties : RootSectionProps
	{
		public Font TextFont;
		public Color TextColor;
		public TextStyle TextStyle;
		public Pen Pen;
		public Brush Brush;
		public bool Clip;
		public Align Align;
		public BorderStyle BorderStyle;
		public float BorderRadius;
		public NumberStyle NumberStyle;
		public int FractDigits;
		public Unit Unit;
		public UnitPrefix Prefix;
		public ImageAlign ImageAlign;
		public float ImageScale;
		public SizeF ItemSize;
		public Size TableSize;
		public Spacing Spacing;
		public Padding Padding;
		public PaperInfo PaperInfo;
		public double ScaleFactor;
		public GridInfo GridInfo;
		public RulerInfo RulerInfo;
		public int MenuLength;
		public int MruLength;
		public int HistoryLength;
		private ArrayList _mruList;
		public string DiagramDir;
		public string PageDir;
		public string AliasDir;
		public string[] AliasFilters;
		public int  OpenFilter;
		public int  CreateFilter;
		public XmlFormatOptions	FormatOptions;
		public DrawContext DrawContext;
		public SourceLayoutProperties LayoutProperties;
		public int[] ToolBarStatus;
		public System.Windows.Forms.DockStyle ToolBarDock;
		public Rectangle DialogBounds;
		public Rectangle AliasBounds;

		public PageDesignerProperties() 
		{
			// Set(null) never creates LayoutProperties, yet Set(s) calls LayoutProperties.Set, so
			// it must exist from the start.
			LayoutProperties = new SourceLayoutProperties();
			_mruList = new ArrayList();
			// Fills every other field with its default; DrawContext, GridInfo and the rest are
			// created here before any copy can use them.
			Set(null);
		}

		public ICollection MruList
		{
			get
			{
				// Returns the live list, so changes made through it alter these settings.
				return _mruList;
			}
			set
			{
				// Copies the elements into the list this object owns instead of keeping the
				// caller's collection; null just empties it.
				_mruList.Clear();
				if (value!=null) _mruList.AddRange(value);
			}
		}

		public void Set(PageDesignerProperties s)
		{
			if (s!=null)
			{
				DiagramDir      = s.DiagramDir;
				OpenFilter      = s.OpenFilter;
				CreateFilter    = s.CreateFilter;
				PageDir         = s.PageDir;
				MenuLength		= s.MenuLength;
				MruLength       = s.MruLength;
				HistoryLength   = s.HistoryLength;
				TextFont        = s.TextFont;
				TextColor       = s.TextColor;
				TextStyle       = s.TextStyle;
				Pen             = s.Pen;			
				Brush           = s.Brush;			
				Align           = s.Align;		
				Clip            = s.Clip;			
				BorderStyle     = s.BorderStyle;	
				BorderRadius    = s.BorderRadius;	
				NumberStyle     = s.NumberStyle;	
				FractDigits     = s.FractDigits;	
				Unit            = s.Unit;			
				Prefix			= s.Prefix;		
				ImageAlign		= s.ImageAlign;
				ImageScale		= s.ImageScale;    
				ItemSize        = s.ItemSize;		
				TableSize       = s.TableSize;		
				ScaleFactor     = s.ScaleFactor;	
				FormatOptions	= s.FormatOptions;
				DrawContext.Set(s.DrawContext);
				ToolBarStatus   = s.ToolBarStatus;
				ToolBarDock     = s.ToolBarDock;
				// Goes through the MruList setter, so the entries are copied rather than the list
				// being shared with s.
				MruList 		= s.MruList;
				DialogBounds    = s.DialogBounds;
				AliasBounds     = s.AliasBounds;
				AliasDir        = s.AliasDir;
				AliasFilters    = s.AliasFilters;
				GridInfo.Set(s.GridInfo);
				RulerInfo.Set(s.RulerInfo);
				Spacing.Set(s.Spacing);
				Padding.Set(s.Padding);
				PaperInfo.Set(s.PaperInfo);
				LayoutProperties.Set(s.LayoutProperties);
			}
			else
			{
				// Besides item attributes this also resets toolbar, dialog bounds and alias
				// settings.
				ResetItemProperties();
				// Both the diagram and page directories start at the process's current directory.
				DiagramDir	    = PageDir = Directory.GetCurrentDirectory();
				OpenFilter      = 3;
				CreateFilter    = 1;
				MenuLength      = 25;
				MruLength       = 5;
				_mruList.Clear();
				HistoryLength   = 20;
				PaperInfo       = new PaperInfo(PaperFormat.A4,PageOrientation.Portrait);
				ScaleFactor     = 1;
				GridInfo        = new GridInfo();
				RulerInfo       = new RulerInfo();
				FormatOptions	= XmlFormatOptions.Default;
				DrawContext     = new DrawContext(true,(DrawContext)null);
			}
		}

		public void ResetItemProperties()
		{
			TextFont        = null;
			TextColor       = Color.Empty;
			TextStyle       = 0;
			Pen             = PenContainer.Instance.Black;   			
			Brush           = null;		
			Clip            = false;		
			Align           = 0;			
			BorderStyle     = 0;	
			BorderRadius    = 0;
			NumberStyle     = 0;
			FractDigits     = NumberFormat.UnusedFractDigits;
			Unit            = 0;
			Prefix			= 0;		
			ImageAlign		= 0;
			// NaN never equals any value, itself included, so code reading ImageScale must test it
			// with float.IsNaN.
			ImageScale		= float.NaN;    
			// New items default to 40 by 30 and new tables to 2 rows by 2 columns.
			ItemSize        = new SizeF(40,30);		
			TableSize       = new Size(2,2);
			Spacing         = new Spacing();
			Padding         = new Padding();
			ToolBarStatus   = new int[0];
			ToolBarDock     = System.Windows.Forms.DockStyle.Top;
			DialogBounds   = new Rectangle();
			AliasBounds     = new Rectangle();
			AliasDir        = "";
			AliasFilters    = new string[0];
		}

		public DiagramProperties ToDiagramProperties()
		{
			// Only the format options and scale factor carry over to a diagram.
			DiagramProperties p = new DiagramProperties();
			p.FormatOptions	= FormatOptions;
			p.ScaleFactor   = ScaleFactor;
			return p;
		}
	}

}//Drareno.PageDesign.View

namespace Drareno.PageDesign.View
{
	internal class DeletedEntry: IDisposable
	{
		public Drareno.PageDesign.Services.IDiagram Diagram;
		public IShape Parent;
		public ArrayList Shapes;
		/// <summary>
		/// The parent and diagram come from the selection node; Shapes starts empty for the caller
		/// to fill.
		/// </summary>
		public DeletedEntry(SelectionNode n)
		{
			Parent = n.Shape;
			Diagram= n.Diagram;
			Shapes = new ArrayList();
		}
		public void Dispose()
		{
			Parent  = null;
			Diagram = null;
			// A second Dispose finds Shapes already null and only clears the other references
			// again.
			if (Shapes!=null)
			{
				Shapes.Clear();
				Shapes = null;
			}
		}
	}
}
