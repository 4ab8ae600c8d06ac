/*
 * An abstract labeled entry that adds a width and a height. Reset sets the defaults, width 0 and
 * height 10, and is used by the default constructor and by Clear. The copy constructor and Set
 * copy both sizes from another RFrameBase, and Set ignores any other type.
 */
namespace Drareno.Printing.Data
{
	/// <summary>
	/// Summary description for RFrameBase.
	/// </summary>
	public abstract class RFrameBase : RLabeledEntry
	{
		#region Fields private
		private float _width;
		private float _height;
		#endregion

		public RFrameBase()
		{
			this.Reset();
		}

		/// <summary>
		/// Reset is not called here; both sizes come from orig.
		/// </summary>
		public RFrameBase(RFrameBase orig) : base(orig)
		{
			this.SetIntern(orig);
		}

		public float Width
		{
			get { return _width; }
			set { _width = value; }
		}
		public float Height
		{
			get { return _height; }
			set { _height = value; }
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
			this.Width = 0;
			this.Height = 10;
		}

		private void SetIntern(RFrameBase orig)
		{
			this.Width = orig.Width;
			this.Height = orig.Height;
		}
		/// <summary>
		/// Only an RFrameBase is accepted; for any other object, nothing changes and no event is
		/// raised.
		/// </summary>
		public override void Set(object orig)
		{
			RFrameBase ch = orig as RFrameBase;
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

	}
}
