using Drareno.Applic;
using Drareno.Services;

namespace Drareno.Forms
{
	/// <summary>
	/// A view laid out as a tree of dockable sections; the layout is persisted with the view's
	/// properties, which must be RootSectionProps.
	/// </summary>
	public abstract class RootSectionForm : ServiceView
	{
		protected RootSectionForm(IApplication model) : base(model)
		{
		}

		public abstract Section RootSection
		{
			get;
		}

		private System.Drawing.Size _rootSize;

		/// <summary>
		/// Each time the root section gets a new size, the splits share it out by their
		/// proportions (a docked side pane otherwise keeps its first, default size).
		/// </summary>
		protected override void OnLayout(System.Windows.Forms.LayoutEventArgs e)
		{
			base.OnLayout(e);
			Section root = RootSection;
			if (root != null && root.ClientSize != _rootSize)
			{
				_rootSize = root.ClientSize;
				root.UpdateSize(_rootSize);
			}
		}

		protected override ViewProperties ViewProperties
		{
			get
			{
				ViewProperties props = base.ViewProperties;
				RootSectionProps rootProps = props as RootSectionProps;
				if (rootProps != null && RootSection != null)
				{
					rootProps.SectionProps = RootSection.SectionProps;
				}
				return props;
			}
			set
			{
				RootSectionProps rootProps = value as RootSectionProps;
				if (rootProps != null && rootProps.SectionProps != null && RootSection != null)
				{
					RootSection.SectionProps = rootProps.SectionProps;
				}
				base.ViewProperties = value;
			}
		}
	}
}
