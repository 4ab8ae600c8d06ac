namespace RalraNor.Gear
{
	partial class FormDataViewer
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( FormDataViewer ) );
			this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
			this.listViewFeatData = new System.Windows.Forms.ListView();
			this.colX = new System.Windows.Forms.ColumnHeader();
			this.colY = new System.Windows.Forms.ColumnHeader();
			this.colZ = new System.Windows.Forms.ColumnHeader();
			this.colI = new System.Windows.Forms.ColumnHeader();
			this.colJ = new System.Windows.Forms.ColumnHeader();
			this.colK = new System.Windows.Forms.ColumnHeader();
			this.colTipDiam = new System.Windows.Forms.ColumnHeader();
			this.colToothNo = new System.Windows.Forms.ColumnHeader();
			this.colFlank = new System.Windows.Forms.ColumnHeader();
			this.txtData = new System.Windows.Forms.TextBox();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.cboTFeatType = new System.Windows.Forms.ToolStripComboBox();
			this.cboTFlank = new System.Windows.Forms.ToolStripComboBox();
			this.cboTToothNo = new System.Windows.Forms.ToolStripComboBox();
			this.btnTExport = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.btnTExit = new System.Windows.Forms.ToolStripButton();
			this.toolStripContainer1.ContentPanel.SuspendLayout();
			this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
			this.toolStripContainer1.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// toolStripContainer1
			// 
			resources.ApplyResources( this.toolStripContainer1, "toolStripContainer1" );
			resources.ApplyResources( this.toolStripContainer1.BottomToolStripPanel, "toolStripContainer1.BottomToolStripPanel" );
			resources.ApplyResources( this.toolStripContainer1.ContentPanel, "toolStripContainer1.ContentPanel" );
			this.toolStripContainer1.ContentPanel.Controls.Add( this.listViewFeatData );
			this.toolStripContainer1.ContentPanel.Controls.Add( this.txtData );
			resources.ApplyResources( this.toolStripContainer1.LeftToolStripPanel, "toolStripContainer1.LeftToolStripPanel" );
			this.toolStripContainer1.Name = "toolStripContainer1";
			resources.ApplyResources( this.toolStripContainer1.RightToolStripPanel, "toolStripContainer1.RightToolStripPanel" );
			resources.ApplyResources( this.toolStripContainer1.TopToolStripPanel, "toolStripContainer1.TopToolStripPanel" );
			this.toolStripContainer1.TopToolStripPanel.Controls.Add( this.toolStrip1 );
			// 
			// listViewFeatData
			// 
			resources.ApplyResources( this.listViewFeatData, "listViewFeatData" );
			this.listViewFeatData.Columns.AddRange( new System.Windows.Forms.ColumnHeader[] {
				this.colX,
				this.colY,
				this.colZ,
				this.colI,
				this.colJ,
				this.colK,
				this.colTipDiam,
				this.colToothNo,
				this.colFlank} );
			this.listViewFeatData.GridLines = true;
			this.listViewFeatData.Name = "listViewFeatData";
			this.listViewFeatData.UseCompatibleStateImageBehavior = false;
			this.listViewFeatData.View = System.Windows.Forms.View.Details;
			// 
			// colX
			// 
			resources.ApplyResources( this.colX, "colX" );
			// 
			// colY
			// 
			resources.ApplyResources( this.colY, "colY" );
			// 
			// colZ
			// 
			resources.ApplyResources( this.colZ, "colZ" );
			// 
			// colI
			// 
			resources.ApplyResources( this.colI, "colI" );
			// 
			// colJ
			// 
			resources.ApplyResources( this.colJ, "colJ" );
			// 
			// colK
			// 
			resources.ApplyResources( this.colK, "colK" );
			// 
			// colTipDiam
			// 
			resources.ApplyResources( this.colTipDiam, "colTipDiam" );
			// 
			// colToothNo
			// 
			resources.ApplyResources( this.colToothNo, "colToothNo" );
			// 
			// colFlank
			// 
			resources.ApplyResources( this.colFlank, "colFlank" );
			// 
			// txtData
			// 
			resources.ApplyResources( this.txtData, "txtData" );
			this.txtData.Name = "txtData";
			// 
			// toolStrip1
			// 
			resources.ApplyResources( this.toolStrip1, "toolStrip1" );
			this.toolStrip1.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
				this.cboTFeatType,
				this.cboTFlank,
				this.cboTToothNo,
				this.btnTExport,
				this.toolStripSeparator1,
				this.btnTExit} );
			this.toolStrip1.Name = "toolStrip1";
			// 
			// cboTFeatType
			// 
			resources.ApplyResources( this.cboTFeatType, "cboTFeatType" );
			this.cboTFeatType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboTFeatType.Name = "cboTFeatType";
			this.cboTFeatType.SelectedIndexChanged += new System.EventHandler( this.cboFeatType_SelectedIndexChanged );
			// 
			// cboTFlank
			// 
			resources.ApplyResources( this.cboTFlank, "cboTFlank" );
			this.cboTFlank.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboTFlank.Name = "cboTFlank";
			this.cboTFlank.SelectedIndexChanged += new System.EventHandler( this.cboFlankMode_SelectedIndexChanged );
			// 
			// cboTToothNo
			// 
			resources.ApplyResources( this.cboTToothNo, "cboTToothNo" );
			this.cboTToothNo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboTToothNo.Name = "cboTToothNo";
			this.cboTToothNo.SelectedIndexChanged += new System.EventHandler( this.cboToothIndex_SelectedIndexChanged );
			// 
			// btnTExport
			// 
			resources.ApplyResources( this.btnTExport, "btnTExport" );
			this.btnTExport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.btnTExport.Name = "btnTExport";
			this.btnTExport.Click += new System.EventHandler( this.btnExport_Click );
			// 
			// toolStripSeparator1
			// 
			resources.ApplyResources( this.toolStripSeparator1, "toolStripSeparator1" );
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			// 
			// btnTExit
			// 
			resources.ApplyResources( this.btnTExit, "btnTExit" );
			this.btnTExit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.btnTExit.Name = "btnTExit";
			this.btnTExit.Click += new System.EventHandler( this.btnExit_Click );
			// 
			// FormDataViewer
			// 
			resources.ApplyResources( this, "$this" );
			this.Controls.Add( this.toolStripContainer1 );
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormDataViewer";
			this.Load += new System.EventHandler( this.FormDataViewer_Load );
			this.toolStripContainer1.ContentPanel.ResumeLayout( false );
			this.toolStripContainer1.ContentPanel.PerformLayout();
			this.toolStripContainer1.TopToolStripPanel.ResumeLayout( false );
			this.toolStripContainer1.TopToolStripPanel.PerformLayout();
			this.toolStripContainer1.ResumeLayout( false );
			this.toolStripContainer1.PerformLayout();
			this.toolStrip1.ResumeLayout( false );
			this.toolStrip1.PerformLayout();
			this.ResumeLayout( false );
		}

		#endregion

		public System.Windows.Forms.TextBox txtData;
		public System.Windows.Forms.ListView listViewFeatData;
		public System.Windows.Forms.ColumnHeader colX;
		public System.Windows.Forms.ColumnHeader colY;
		public System.Windows.Forms.ColumnHeader colZ;
		public System.Windows.Forms.ColumnHeader colI;
		public System.Windows.Forms.ColumnHeader colJ;
		public System.Windows.Forms.ColumnHeader colK;
		private System.Windows.Forms.ColumnHeader colTipDiam;
		public System.Windows.Forms.ColumnHeader colToothNo;
		public System.Windows.Forms.ColumnHeader colFlank;
		private System.Windows.Forms.ToolStripContainer toolStripContainer1;
		private System.Windows.Forms.ToolStrip toolStrip1;
		public System.Windows.Forms.ToolStripComboBox cboTFeatType;
		public System.Windows.Forms.ToolStripComboBox cboTFlank;
		public System.Windows.Forms.ToolStripComboBox cboTToothNo;
		private System.Windows.Forms.ToolStripButton btnTExport;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripButton btnTExit;
	}
}
