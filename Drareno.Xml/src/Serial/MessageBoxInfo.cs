/*
 * Holds the settings for a Windows Forms message box so it can be built once and shown later
 * through Show. The owner is optional and stays null when the constructor without an owner is
 * used.
 */
using System.Windows.Forms;
using Drareno.Logging;

namespace Drareno.Serial
{
	public class MessageBoxInfo
	{
		private IWin32Window _owner;
		public string Name;
		public string Text;
		public string Caption;
		public MessageBoxButtons Buttons;
		public MessageBoxIcon Icon;
		
		public MessageBoxInfo(string n, string t, string c, MessageBoxButtons b, MessageBoxIcon i)
			: this(null, n, t, c, b, i)
		{
		}
		
		public MessageBoxInfo(IWin32Window o, string n, string t, string c, MessageBoxButtons b, MessageBoxIcon i)
		{
			_owner = o; 
			Name = n;
			Text = t;
			Caption = c;
			Buttons = b;
			Icon = i;
		}
		
		public DialogResult Show(){
			return MessageBox.Show(_owner, Text, Caption, Buttons, Icon);
		}
	}
}
