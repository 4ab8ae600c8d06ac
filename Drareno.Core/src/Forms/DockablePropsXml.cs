/*
 * Plain data classes for a docking layout stored as a tree. The root carries one section. A split
 * section carries two child sections, the secondary side's alignment, a primary size and an
 * orientation flag. A leaf section carries a window's hide, dock, resize and box flags, its state,
 * bounds and title colors. All are public fields with defaults.
 */
namespace Drareno.Forms 
{ 
    using System.Drawing;
    using System.Windows.Forms;
    public class RootSectionProps : Drareno.Applic.ViewProperties, SectionProps
	{
        public SectionProps SectionProps		= null;
	}

	public class LeafSectionProps : SectionProps
	{
        public bool Hidden				        = false;
        public bool Hideable					= true;
        public bool Docked						= true;
        public bool Dockable					= true;
        public bool HorResizable				= true;
        public bool VertResizable				= true;
        public bool MaximizeBox					= true;
        public bool MinimizeBox					= true;
        public FormWindowState FormState		= FormWindowState.Normal;
        public Rectangle FormBounds				= new Rectangle(0, 0, 0, 0);
        public Color ActiveTitleColor;
        public Color InactiveTitleColor;
	}

	public class SplitSectionProps : SectionProps
	{
        public SectionProps Primary				= null;
        public SectionProps Secondary			= null;
        public SecAlign SecondaryAlign			= SecAlign.Far;
        public double PrimarySize				= 0.5;
        public bool Vertical					= false; 

	}

}
