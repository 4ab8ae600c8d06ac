/*
 * Lays out a group box with a "Begin:" and an "End:" label, each followed by a marker combo box.
 * The SectionMarkers property converts between the two combos' selected marker ids and a single
 * SectionMarkers value.
 */
using System.Windows.Forms;
using System.Drawing;
using Drareno.Plotting;

namespace Drareno.Controls.Design
{
	/// <summary>
	/// Represents a group box to select the begin and end section markers.
	/// </summary>
	internal class SecMrkGroup:
		GroupBox
	{
		/// <summary>
		/// Begin combo; its MarkerId becomes the first argument of the SectionMarkers built in the
		/// getter.
		/// </summary>
		private MarkerCombo smbBox;
		private MarkerCombo smeBox;

		#region Constructor
		
		public SecMrkGroup()
		:	 base()
		{
			// Labels stay local because only the combo boxes are read after construction.
			Label smbLabel = new Label();
			smbBox = new MarkerCombo();
			Label smeLabel = new Label();
			smeBox = new MarkerCombo();

			// 
			// smbLabel
			// 
			smbLabel.Location = new Point(8, 24);
			smbLabel.Size = new Size(48, 24);
			smbLabel.Name = "smbLabel";
			smbLabel.Text = "Begin:";
			smbLabel.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// smbBox
			// 
			smbBox.Location = new Point(56, 24);
			smbBox.Size = new Size(112, 22);
			// 
			// smeLabel
			// 
			smeLabel.Location = new Point(184, 24);
			smeLabel.Size = new Size(48, 24);
			smeLabel.Name = "smeLabel";
			smeLabel.Text = "End:";
			smeLabel.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// smeBox
			// 
			smeBox.Location = new Point(232, 24);
			smeBox.Size = new Size(112, 22);

			// 
			// Control GroupBox
			// 
			this.Controls.Add(smeLabel);
			this.Controls.Add(smbBox);
			this.Controls.Add(smbLabel);
			this.Controls.Add(smeBox);
			this.FlatStyle = FlatStyle.Flat;
			this.TabStop = false;
			this.Location = new System.Drawing.Point(8, 104);
			// The width of 360 holds the end combo, which spans x 232 to 344.
			this.Size = new System.Drawing.Size(360, 56);
			this.Name = "smGroup";
			this.Text = "Section Markers:";
		}

		#endregion
		
		#region Accessors
		
		/// <summary>
		/// Gets or sets the section markers to edit.
		/// </summary>
		public SectionMarkers SectionMarkers
		{
			get {
				// Each read builds a new SectionMarkers from both combos, so changing the returned
				// value does not update the controls.
				int id = smbBox.MarkerId;
				int ie = smeBox.MarkerId;
				return new SectionMarkers(id, ie);
			}
			set {
				// Begin goes to the left combo and End to the right one.
				smbBox.MarkerId = value.Begin;
				smeBox.MarkerId = value.End;
			}
		}

		#endregion
	}
}
