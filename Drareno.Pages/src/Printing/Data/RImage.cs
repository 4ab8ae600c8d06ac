/*
 * Report data entry that holds an Image on top of the frame data kept by RFrameBase. Clear and Set
 * raise the Changing flag around the base and local updates, then fire a single OnChanged at the
 * end, but only if no outer update already held the flag. Copy and the copy constructor share the
 * same Image reference.
 */
using System.Drawing;

namespace Drareno.Printing.Data
{
	public class RImage : RFrameBase
	{
		private Image _content = null;

		//
		// Constructor
		//
		public RImage() : base()
		{
			Reset ();
		}
		public RImage(RImage orig) : base(orig)
		{
			SetIntern (orig);
		}

		//
		// Properties
		//
		public Image Content {
			get { return _content; }
			set { _content = value; }
		}

		//
		// Methods
		//
		public override RData Copy ()
		{
			return new RImage(this);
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

		private void SetIntern(RImage orig)
		{
			Content = orig.Content;
		}
		public override void Set (object orig)
		{
			RImage data = orig as RImage;
			// An object of any other type is ignored and raises no change.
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
			return "[Image] " + Name + " \"" + Label + '"';
		}
	}
}
