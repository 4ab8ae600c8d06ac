/*
 * A dialog for building a comma-separated list of "start-end" tooth ranges. Each range is kept
 * both as an item in lstToothRange and in the SegmentToothRange string. Ranges are added one at a
 * time from the start and end spinners, or, with auto range checked, generated as a series of
 * evenly shifted copies that replace the current list. Removing one entry or all entries rebuilds
 * or empties the string so it matches the list. OK and Cancel close the dialog with the matching
 * DialogResult, and the caller then reads the public fields.
 */
using System;
using System.Windows.Forms;

namespace RalraNor.Gear
{
	public class FormSegInterval : System.Windows.Forms.Form
	{
		#region private elements control
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label lblStartToothNo;
		private System.Windows.Forms.Label lblEndToothNo;
		public System.Windows.Forms.ListBox lstToothRange;
		public System.Windows.Forms.NumericUpDown numStartToothNo;
		private System.Windows.Forms.Button btnAddRange;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		public int TotalTeethNumber;
		public System.Windows.Forms.NumericUpDown numEndToothNo;
		private System.Windows.Forms.CheckBox chkAutoRange;
		public System.Windows.Forms.Label lblSegmentNum;
		public System.Windows.Forms.NumericUpDown numSegmentNum;
		private System.Windows.Forms.Button btnClearAll;
		private System.Windows.Forms.Button btnClear;
		#endregion

		/// <summary>
		/// Holds the same ranges as lstToothRange, in list order, joined by commas with no spaces,
		/// such as "1-4,4-9".
		/// </summary>
		public string SegmentToothRange = "";

		#region Control Methods

		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSegInterval));
			this.lblStartToothNo = new System.Windows.Forms.Label();
			this.lblEndToothNo = new System.Windows.Forms.Label();
			this.lstToothRange = new System.Windows.Forms.ListBox();
			this.numStartToothNo = new System.Windows.Forms.NumericUpDown();
			this.numEndToothNo = new System.Windows.Forms.NumericUpDown();
			this.btnAddRange = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.chkAutoRange = new System.Windows.Forms.CheckBox();
			this.lblSegmentNum = new System.Windows.Forms.Label();
			this.numSegmentNum = new System.Windows.Forms.NumericUpDown();
			this.btnClearAll = new System.Windows.Forms.Button();
			this.btnClear = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.numStartToothNo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numEndToothNo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numSegmentNum)).BeginInit();
			this.SuspendLayout();
			// 
			// lblStartToothNo
			// 
			resources.ApplyResources(this.lblStartToothNo, "lblStartToothNo");
			this.lblStartToothNo.Name = "lblStartToothNo";
			// 
			// lblEndToothNo
			// 
			resources.ApplyResources(this.lblEndToothNo, "lblEndToothNo");
			this.lblEndToothNo.Name = "lblEndToothNo";
			// 
			// lstToothRange
			// 
			resources.ApplyResources(this.lstToothRange, "lstToothRange");
			this.lstToothRange.Name = "lstToothRange";
			// 
			// numStartToothNo
			// 
			resources.ApplyResources(this.numStartToothNo, "numStartToothNo");
			this.numStartToothNo.Name = "numStartToothNo";
			this.numStartToothNo.ValueChanged += new System.EventHandler(this.numStartToothNo_ValueChanged);
			// 
			// numEndToothNo
			// 
			resources.ApplyResources(this.numEndToothNo, "numEndToothNo");
			this.numEndToothNo.Name = "numEndToothNo";
			// 
			// btnAddRange
			// 
			resources.ApplyResources(this.btnAddRange, "btnAddRange");
			this.btnAddRange.Name = "btnAddRange";
			this.btnAddRange.Click += new System.EventHandler(this.btnAddRange_Click);
			// 
			// btnOK
			// 
			resources.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Name = "btnOK";
			// 
			// btnCancel
			// 
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Name = "btnCancel";
			// 
			// chkAutoRange
			// 
			resources.ApplyResources(this.chkAutoRange, "chkAutoRange");
			this.chkAutoRange.Checked = true;
			this.chkAutoRange.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkAutoRange.Name = "chkAutoRange";
			this.chkAutoRange.CheckedChanged += new System.EventHandler(this.chkAutoRange_CheckedChanged);
			// 
			// lblSegmentNum
			// 
			resources.ApplyResources(this.lblSegmentNum, "lblSegmentNum");
			this.lblSegmentNum.Name = "lblSegmentNum";
			// 
			// numSegmentNum
			// 
			resources.ApplyResources(this.numSegmentNum, "numSegmentNum");
			this.numSegmentNum.Name = "numSegmentNum";
			this.numSegmentNum.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// btnClearAll
			// 
			resources.ApplyResources(this.btnClearAll, "btnClearAll");
			this.btnClearAll.Name = "btnClearAll";
			this.btnClearAll.UseVisualStyleBackColor = true;
			this.btnClearAll.Click += new System.EventHandler(this.btnClearAll_Click);
			// 
			// btnClear
			// 
			resources.ApplyResources(this.btnClear, "btnClear");
			this.btnClear.Name = "btnClear";
			this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
			// 
			// FormSegInterval
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.btnClear);
			this.Controls.Add(this.btnClearAll);
			this.Controls.Add(this.numSegmentNum);
			this.Controls.Add(this.lblSegmentNum);
			this.Controls.Add(this.chkAutoRange);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnAddRange);
			this.Controls.Add(this.numEndToothNo);
			this.Controls.Add(this.numStartToothNo);
			this.Controls.Add(this.lstToothRange);
			this.Controls.Add(this.lblEndToothNo);
			this.Controls.Add(this.lblStartToothNo);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormSegInterval";
			this.Load += new System.EventHandler(this.FormSegInterval_Load);
			((System.ComponentModel.ISupportInitialize)(this.numStartToothNo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numEndToothNo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numSegmentNum)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	#endregion

	public FormSegInterval()
		{
			InitializeComponent();
		}

		private void FormSegInterval_Load(object sender, System.EventArgs e)
		{
	
		}

		/// <summary>
		/// Adds ranges to both the list box and SegmentToothRange, either as one manual range or as
		/// a generated auto series.
		/// </summary>
		private void btnAddRange_Click(object sender, System.EventArgs e)
		{
			string temp1,temp2,rangen;
			int Segments,OpenRangeStart,OpenRangeEnd,MaxRange;
			bool is_auto_range = chkAutoRange.Checked;

			SegmentToothRange.Trim();

			// Manual mode appends one range to whatever is already listed.
			if (!is_auto_range)
			{
				// set range limit start to end
				temp1 = numStartToothNo.Value.ToString();
				temp2 = numEndToothNo.Value.ToString();

				rangen = temp1 +"-"+temp2;

				lstToothRange.Items.Add(rangen);

				if (SegmentToothRange != "")
				{
					SegmentToothRange = SegmentToothRange + ",";
				}
				SegmentToothRange = SegmentToothRange + rangen;
				
				// Moving the start up to the old end chains the next range onto this one. Through
				// numStartToothNo_ValueChanged, this also raises the end spinner's minimum. For
				// example, adding 3-7 leaves the start at 7.
				numStartToothNo.Value = numEndToothNo.Value;
			}
			else {
				// Auto range start to end
				int iStarting,iStep;

				
				// remove all index
				lstToothRange.Items.Clear();
				// Auto mode discards earlier entries, so the list holds only the generated series.
				SegmentToothRange = "";

				Segments = (int)numSegmentNum.Value;
				OpenRangeStart = (int)numStartToothNo.Value;
				OpenRangeEnd =  (int)numEndToothNo.Value;
				MaxRange = (int)numSegmentNum.Maximum;

				// Integer division sets the offset between segments. For example, if the segment
				// spinner's Maximum were 12 and Segments were 3, iStep would be 4.
				iStep = MaxRange/Segments;

                for (int i=0; i<Segments; i++)
				{
					// Each segment is the start-to-end window shifted by i*iStep. With start 1,
					// end 2 and iStep 4, three segments give "1-2,5-6,9-10".
					iStarting = i * iStep + OpenRangeStart;
					temp1 = iStarting.ToString();
					temp2 = (i * iStep + OpenRangeEnd).ToString();
					rangen = temp1 +"-"+temp2;
					lstToothRange.Items.Add(rangen);
					if (SegmentToothRange != "")
					{
						SegmentToothRange = SegmentToothRange + ",";
					}
					SegmentToothRange = SegmentToothRange + rangen;

				}

						
			}
		}

		/// <summary>
		/// The segment count only matters in auto mode, so its label and spinner are enabled only
		/// while the box is checked.
		/// </summary>
		private void chkAutoRange_CheckedChanged(object sender, System.EventArgs e)
		{
			CheckBox thisCheckBox = (CheckBox)sender;
			lblSegmentNum.Enabled = thisCheckBox.Checked;
			numSegmentNum.Enabled = thisCheckBox.Checked;
		}

		/// <summary>
		/// Keeps end at or above start by raising end's minimum, and pushes end up when it falls
		/// below the new start.
		/// </summary>
		private void numStartToothNo_ValueChanged(object sender, System.EventArgs e)
		{
			numEndToothNo.Minimum = numStartToothNo.Value;

			if (numEndToothNo.Value < numStartToothNo.Value) {
				numEndToothNo.Value = numStartToothNo.Value;
			}


		}

		private void btnClearAll_Click(object sender, EventArgs e)
		{
			lstToothRange.Items.Clear();
			SegmentToothRange = "";
		}

		/// <summary>
		/// Removes the selected entry, then rebuilds SegmentToothRange from the remaining items so
		/// the string stays in step with the list.
		/// </summary>
		private void btnClear_Click(object sender, EventArgs e)
		{
			lstToothRange.Items.Remove(lstToothRange.SelectedItem);
			SegmentToothRange = "";
			foreach (object item in lstToothRange.Items)
			{
				if (SegmentToothRange != "")
				{
					SegmentToothRange = SegmentToothRange + ",";
				}
				SegmentToothRange = SegmentToothRange + item.ToString();
			}
		}




	}
}
