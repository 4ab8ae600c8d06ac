/*
 * Floating window for one LeafSection, shown inside an inner panel; the window marks the section's
 * title active while it is activated.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Drareno.Forms
{
	internal class LeafSectionForm : DockableForm
	{
		private Panel		_panel;
	
		public LeafSectionForm(LeafSection leaf)
		{
			TitlePanel = leaf;
			
			Size border = DefaultProperties.BorderSize;
			
			_panel = new Panel();
			// With the default 8-pixel border, the panel sits at (4,4) and OnSizeChanged keeps it
			// 8 pixels smaller. This leaves a 4-pixel frame where the form itself receives the
			// mouse for resizing.
			_panel.Location = new Point (border.Width / 2, border.Height / 2);
			
			Controls.Add (_panel);
			Text = leaf.Title.Text;
			BackColor = Color.LightGray;
			MinimumSize = leaf.Title.MinSize;
			
			Icon = leaf.Icon;
		}

		public override bool Active
		{
			set
			{
				TitlePanel.Title.Active = value;
			}
		}

		public bool InsertLeaf
		{
			set
			{
				if (value)
				{
					_panel.Controls.Add (TitlePanel);
				}
				else
				{
					_panel.Controls.Remove (TitlePanel);
				}
			}
		}

		protected override void OnSizeChanged (EventArgs e)
		{
			Size border = DefaultProperties.BorderSize;
			
			_panel.Size = new Size (Width - border.Width, Height - border.Height);
			
			base.OnSizeChanged (e);
		}

		public override string ToString()
		{
			return TitlePanel.ToString();
		}
	}
}
