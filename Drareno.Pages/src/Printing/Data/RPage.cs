/*
 * Report data entry that holds an IPage as its content on top of the labeled entry data of
 * RLabeledEntry. Clear and Set hold the Changing flag while the base and local fields update, so
 * an outermost call fires exactly one OnChanged. Copy shares the same page reference.
 */
using Drareno.Drawing;

namespace Drareno.Printing.Data
{
	public class RPage : RLabeledEntry
	{
		//
		// Attributes
		//
		private IPage _content = null;

		//
		// Constructor
		//
		public RPage() : base()
		{
			Reset ();
		}
		public RPage(RPage orig) : base(orig)
		{
			SetIntern (orig);
		}

		//
		// Properties
		//
		public IPage Content {
			get { return _content; }
			set { _content = value; }
		}

		//
		// Methods
		//
		public override RData Copy ()
		{
			return new RPage(this);
		}
		public override void Clear()
		{
			bool changing = Changing;
			Changing = true;

			base.Clear ();
			Reset ();

			if (!changing)
			{
				Changing = false;
				OnChanged (this);
			}
		}
		private void Reset()
		{
			Content = null;
		}

		private void SetIntern(RPage orig)
		{
			Content = orig.Content;
		}
		public override void Set (object orig)
		{
			// Anything that is not an RPage is ignored and raises no change.
			RPage data = orig as RPage;
			if (data != null)
			{
				bool changing = Changing;
				Changing = true;

				base.Set (orig);
				SetIntern (data);

				if (!changing)
				{
					Changing = false;
					OnChanged (this);
				}
			}
		}
		public override string ToString()
		{
			return "[Page] " + Name + " \"" + Label + '"';
		}
	}
}
