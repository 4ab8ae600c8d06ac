/*
 * Lets the user pick an XML file and shows it three ways: as re-serialized text, as a node tree in
 * an XmlPropertyGrid, and as the list produced by the report data parser. Loading happens only
 * through the file picker. The parsed list is kept in _data, and the Data property hands out
 * copies of it.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Xml;
using System.IO;

namespace Drareno.PrintViewer.View {
	
	internal class XmlParserTestBox : System.Windows.Forms.Form {
		private System.Windows.Forms.Panel topPanel;
		private System.Windows.Forms.Label fileLabel;
		private System.Windows.Forms.TextBox fileBox;
		private System.Windows.Forms.Button selectButton;
		private System.Windows.Forms.TabControl tab;
		private System.Windows.Forms.TabPage sourceTab;
		private System.Windows.Forms.TabPage propTab;
		private System.Windows.Forms.Panel bottomPanel;
		private System.Windows.Forms.Button ok;
		private System.Windows.Forms.RichTextBox textBox;
		private Drareno.Xml.Design.XmlPropertyGrid grid;
		private System.Windows.Forms.TabPage dataTab;
		private System.Windows.Forms.PropertyGrid data;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Starts as an empty list, so Data returns an empty list before any file is loaded; each
		/// successful load replaces it with the parser's result.
		/// </summary>
		private ArrayList _data = new ArrayList();
		
		public XmlParserTestBox()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.topPanel = new System.Windows.Forms.Panel();
			this.selectButton = new System.Windows.Forms.Button();
			this.fileBox = new System.Windows.Forms.TextBox();
			this.fileLabel = new System.Windows.Forms.Label();
			this.tab = new System.Windows.Forms.TabControl();
			this.sourceTab = new System.Windows.Forms.TabPage();
			this.textBox = new System.Windows.Forms.RichTextBox();
			this.propTab = new System.Windows.Forms.TabPage();
			this.grid = new Drareno.Xml.Design.XmlPropertyGrid();
			this.bottomPanel = new System.Windows.Forms.Panel();
			this.ok = new System.Windows.Forms.Button();
			this.dataTab = new System.Windows.Forms.TabPage();
			this.data = new System.Windows.Forms.PropertyGrid();
			this.topPanel.SuspendLayout();
			this.tab.SuspendLayout();
			this.sourceTab.SuspendLayout();
			this.propTab.SuspendLayout();
			this.bottomPanel.SuspendLayout();
			this.dataTab.SuspendLayout();
			this.SuspendLayout();
			// 
			// topPanel
			// 
			this.topPanel.Controls.Add(this.selectButton);
			this.topPanel.Controls.Add(this.fileBox);
			this.topPanel.Controls.Add(this.fileLabel);
			this.topPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.topPanel.Location = new System.Drawing.Point(0, 0);
			this.topPanel.Name = "topPanel";
			this.topPanel.Size = new System.Drawing.Size(432, 56);
			this.topPanel.TabIndex = 0;
			// 
			// selectButton
			// 
			this.selectButton.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
			this.selectButton.Location = new System.Drawing.Point(384, 16);
			this.selectButton.Name = "selectButton";
			this.selectButton.Size = new System.Drawing.Size(32, 24);
			this.selectButton.TabIndex = 2;
			this.selectButton.Text = "...";
			this.selectButton.Click += new System.EventHandler(this.selectButton_Click);
			// 
			// fileBox
			// 
			this.fileBox.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.fileBox.BackColor = System.Drawing.Color.White;
			this.fileBox.Location = new System.Drawing.Point(72, 16);
			this.fileBox.Name = "fileBox";
			this.fileBox.ReadOnly = true;
			this.fileBox.Size = new System.Drawing.Size(296, 22);
			this.fileBox.TabIndex = 1;
			this.fileBox.Text = "";
			// 
			// fileLabel
			// 
			this.fileLabel.Location = new System.Drawing.Point(16, 16);
			this.fileLabel.Name = "fileLabel";
			this.fileLabel.Size = new System.Drawing.Size(40, 24);
			this.fileLabel.TabIndex = 0;
			this.fileLabel.Text = "File:";
			this.fileLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tab
			// 
			this.tab.Controls.Add(this.sourceTab);
			this.tab.Controls.Add(this.propTab);
			this.tab.Controls.Add(this.dataTab);
			this.tab.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tab.Location = new System.Drawing.Point(0, 56);
			this.tab.Name = "tab";
			this.tab.SelectedIndex = 0;
			this.tab.Size = new System.Drawing.Size(432, 452);
			this.tab.TabIndex = 1;
			// 
			// sourceTab
			// 
			this.sourceTab.Controls.Add(this.textBox);
			this.sourceTab.Location = new System.Drawing.Point(4, 25);
			this.sourceTab.Name = "sourceTab";
			this.sourceTab.Size = new System.Drawing.Size(424, 423);
			this.sourceTab.TabIndex = 0;
			this.sourceTab.Text = "Source View";
			// 
			// textBox
			// 
			this.textBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textBox.Location = new System.Drawing.Point(0, 0);
			this.textBox.Name = "textBox";
			this.textBox.Size = new System.Drawing.Size(424, 423);
			this.textBox.TabIndex = 0;
			this.textBox.Text = "";
			// 
			// propTab
			// 
			this.propTab.Controls.Add(this.grid);
			this.propTab.Location = new System.Drawing.Point(4, 25);
			this.propTab.Name = "propTab";
			this.propTab.Size = new System.Drawing.Size(424, 423);
			this.propTab.TabIndex = 1;
			this.propTab.Text = "Xml View";
			// 
			// grid
			// 
			this.grid.CommandsVisibleIfAvailable = true;
			this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grid.HelpVisible = false;
			this.grid.LargeButtons = false;
			this.grid.LineColor = System.Drawing.SystemColors.ScrollBar;
			this.grid.Location = new System.Drawing.Point(0, 0);
			this.grid.Name = "grid";
			this.grid.Size = new System.Drawing.Size(424, 423);
			this.grid.TabIndex = 0;
			this.grid.Text = "PropertyGrid";
			this.grid.ToolbarVisible = false;
			this.grid.ViewBackColor = System.Drawing.SystemColors.Window;
			this.grid.ViewForeColor = System.Drawing.SystemColors.WindowText;
			// 
			// bottomPanel
			// 
			this.bottomPanel.Controls.Add(this.ok);
			this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.bottomPanel.Location = new System.Drawing.Point(0, 508);
			this.bottomPanel.Name = "bottomPanel";
			this.bottomPanel.Size = new System.Drawing.Size(432, 44);
			this.bottomPanel.TabIndex = 2;
			// 
			// ok
			// 
			this.ok.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
			this.ok.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.ok.Location = new System.Drawing.Point(312, 8);
			this.ok.Name = "ok";
			this.ok.Size = new System.Drawing.Size(88, 28);
			this.ok.TabIndex = 0;
			this.ok.Text = "OK";
			// 
			// dataTab
			// 
			this.dataTab.Controls.Add(this.data);
			this.dataTab.Location = new System.Drawing.Point(4, 25);
			this.dataTab.Name = "dataTab";
			this.dataTab.Size = new System.Drawing.Size(424, 423);
			this.dataTab.TabIndex = 2;
			this.dataTab.Text = "Data View";
			// 
			// data
			// 
			this.data.CommandsVisibleIfAvailable = true;
			this.data.Dock = System.Windows.Forms.DockStyle.Fill;
			this.data.HelpVisible = false;
			this.data.LargeButtons = false;
			this.data.LineColor = System.Drawing.SystemColors.ScrollBar;
			this.data.Location = new System.Drawing.Point(0, 0);
			this.data.Name = "data";
			this.data.Size = new System.Drawing.Size(424, 423);
			this.data.TabIndex = 0;
			this.data.ToolbarVisible = false;
			this.data.ViewBackColor = System.Drawing.SystemColors.Window;
			this.data.ViewForeColor = System.Drawing.SystemColors.WindowText;
			// 
			// XmlParserTestBox
			// 
			this.AcceptButton = this.ok;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.CancelButton = this.ok;
			this.ClientSize = new System.Drawing.Size(432, 552);
			this.Controls.Add(this.tab);
			this.Controls.Add(this.topPanel);
			this.Controls.Add(this.bottomPanel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "XmlParserTestBox";
			this.ShowInTaskbar = false;
			this.Text = "XmlParser Test";
			this.topPanel.ResumeLayout(false);
			this.tab.ResumeLayout(false);
			this.sourceTab.ResumeLayout(false);
			this.propTab.ResumeLayout(false);
			this.bottomPanel.ResumeLayout(false);
			this.dataTab.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void selectButton_Click(object sender, System.EventArgs e) {
			OpenFileDialog dialog = new OpenFileDialog();
			dialog.Multiselect = false;
			dialog.DefaultExt = ".xml";
			dialog.CheckFileExists = true;
			dialog.CheckPathExists = true;
			dialog.Filter = "*.xml|*.xml|*.*|*.*";
			dialog.Title = "Open XML File...";
			dialog.AddExtension = true;

			if (DialogResult.OK == dialog.ShowDialog()) {
				fileBox.Text = dialog.FileName;
				this.LoadFile(dialog.FileName);
			}

			dialog.Dispose();
		}
		
		/// <summary>
		/// Builds a new list on every read, holding each item's Copy(), so callers cannot change
		/// the loaded data. Each element must be an RData, or the foreach cast throws
		/// InvalidCastException.
		/// </summary>
		public ArrayList Data {
			get {
				ArrayList result = new ArrayList();
				foreach (Printing.Data.RData data in _data) {
					Printing.Data.RData copy = data.Copy();
					result.Add(copy);
				}
				return result;
			}
		}
		
		private void LoadFile(string file) {
			try {
				// The views are cleared first, so a file that fails to load early does not leave
				// the previous file's content on screen.
				textBox.Text = "";
				grid.SelectedObject = null;

				XmlDocument doc = new XmlDocument();
				// With no resolver, external DTDs and entities referenced by the file are not
				// fetched.
				doc.XmlResolver = null;
				doc.Load(file);

				// The text shown is the document as written back out by XmlDocument, not the raw
				// file bytes.
				StringWriter writer = new StringWriter();
				doc.Save(writer);
				textBox.Text = writer.ToString();

				grid.SelectedObject = new Drareno.Xml.Design.XmlNodeWrapper(doc);

				_data = Printing.Xml.DataParser.Parse(doc);
				data.SelectedObject = _data;
			}	catch (Exception e) {
				Drareno.Services.Logger.LogError(this, "Load", "Unable to open XML file", e);
			}
		}
	}
}
