/*
 * Abstract tab page whose subclasses supply ContentValid and Apply; OnContentValidChanged, usable
 * as any event handler, rereads ContentValid and raises ContentValidChanged only when it differs
 * from the cached value, which starts true.
 */
using System;
using System.Windows.Forms;
using Drareno.Controls;

namespace Drareno.Controls.Design {
	public abstract class TabPageBase : MagicTabPage {
			
		private bool _valid;
		
		public TabPageBase() {
			_valid = true;
		}
		
		public abstract bool ContentValid {
			get;
		}
		
		public abstract void Apply();
    
		
		public event EventHandler ContentValidChanged;
		
		protected void OnContentValidChanged(Object sender, EventArgs e) {
			bool valid = ContentValid;
			if(valid != _valid) {
				_valid = valid;
				if(ContentValidChanged != null)
					ContentValidChanged(this, EventArgs.Empty);
			}
		}
		
	}
	
}
