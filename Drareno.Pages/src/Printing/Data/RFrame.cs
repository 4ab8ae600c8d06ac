/*
 * A frame entry that adds an IFrame Content to the size held by RFrameBase. Copying and Set assign
 * the same Content object rather than duplicating it, and Clear resets Content to null after the
 * base reset, inside one Changing block.
 */
using Drareno.Drawing;

namespace Drareno.Printing.Data
{
	/// <summary>
	/// Summary description for RFrame.
	/// </summary>
	public class RFrame : RFrameBase
	{
		#region Fields private
		private IFrame _content;
		#endregion

		public RFrame() : base()
		{
			// The base constructor has already set the default size; this clears Content.
			this.Reset();
		}

		public RFrame(RFrame orig) : base(orig)
		{
			this.SetIntern(orig);
		}

		public IFrame Content
		{
			get { return _content; }
			set { _content = value; }
		}


		public override RData Copy()
		{
			return new RFrame(this);
		}

		public override void Clear()
		{
			bool c = this.Changing;
			this.Changing = true;

			base.Clear();
			this.Reset();

			if(!c)
			{
				this.Changing = false;
				OnChanged(this);
			}
		}

		private void Reset()
		{
			this.Content = null;
		}

		private void SetIntern(RFrame orig)
		{
			// The property just stores the reference, so the copy and the original share one frame
			// object.
			this.Content = orig.Content;
		}
		public override void Set(object orig)
		{
			RFrame ch = orig as RFrame;
			if (ch != null)
			{
				bool c = this.Changing;
				this.Changing = true;
				base.Set(orig);
				SetIntern(ch);
				if (!c)
				{
					this.Changing = false;
					OnChanged(this);
				}
			}
		}

		public override string ToString()
		{
			return "[Frame] " + Name + " \"" + Label + '"';
		}
	}
}
