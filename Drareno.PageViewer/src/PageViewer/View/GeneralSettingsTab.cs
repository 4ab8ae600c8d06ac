/*
 * Settings tab that edits the page and export directories, the default image width, the repaint
 * delay and the MRU list length. Each text box revalidates on every change: numbers must parse as
 * integers and directories must exist. UpdateStatus then greys out invalid boxes and enables the
 * parent dialog's OK button only while all five values are valid. Numeric values are kept in
 * fields that the properties expose, while the directory properties read and write the text boxes
 * directly.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using Drareno.Controls;

namespace Drareno.PageViewer.View
{
	internal class GeneralSettingsTab: TabPage
	{
		/// <summary>
		/// Never shown; its text only serves as the folder browser's description.
		/// </summary>
		Label textPageDir;
		Label textExportDir;
		TextBox boxTimeout, boxPageDir, boxExportDir, boxMru, boxImSize; 
		Button buttonPageDir, buttonExportDir; 
	
		/// <summary>
		/// Last successfully parsed values; they are not overwritten when the box text fails to
		/// parse.
		/// </summary>
		int _mruLength, _timeout, _imSize;
		/// <summary>
		/// All start true because the default texts are set before the change handlers are
		/// attached, so no validation runs during construction.
		/// </summary>
		bool _mruValid, _timeoutValid, _imSizeValid;
		bool _pageDirValid, _exportDirValid;
		SettingsDialog _parent;
		
		public GeneralSettingsTab( SettingsDialog parent )
		{
			_parent = parent;
			// These defaults must match the initial texts given to the boxes below, since those
			// texts are never parsed at startup.
			_mruLength = 5;
			_timeout = 250; 
			_imSize = 1000;
			_mruValid = true;
			_timeoutValid = true;
			_imSizeValid = true;
			_pageDirValid = true;
			_exportDirValid = true;
			Label labelPageDir = new Label( );
			textPageDir = new Label( );
			Label labelExportDir = new Label( );
			textExportDir = new Label( );
			Label labelImSize = new Label( );
			Label labelTimeout = new Label( );
			Label labelImSizeUnit = new Label( );
			Label labelTimeoutUnit = new Label( );
			Label labelMruUnit = new Label( );
			Label labelMru = new Label( );
			buttonPageDir = new FlatButton( );
			buttonExportDir = new FlatButton( );
			boxTimeout = new FlatTextBox( );
			boxPageDir = new FlatTextBox( );
			boxExportDir = new FlatTextBox( );
			boxMru = new FlatTextBox( );
			boxImSize = new FlatTextBox( );

			SuspendLayout( );
			// 
			// labelPageDir
			// 
			labelPageDir.Location = new Point( 8, 8 );
			labelPageDir.Size = new Size( 328, 22 );
			labelPageDir.Name = "labelPageDir";
			labelPageDir.Text = "Page Directory:";
			labelPageDir.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// textPageDir
			// 
			textPageDir.Name = "textPageDir";
			textPageDir.Text = "Please select the Page Directory...";
			textPageDir.Visible = false;
			// 
			// boxPageDir
			// 
			boxPageDir.Location = new Point( 8, 32 );
			boxPageDir.Size = new Size( 328, 22 );
			// Assigned before TextChanged is hooked, so the empty directory counts as valid until
			// the text first changes.
			boxPageDir.Text = "";
			boxPageDir.TextChanged += new EventHandler( OnPageDirChanged );
			// 
			// buttonPageDir
			// 
			buttonPageDir.Location = new Point( 352, 32 );
			buttonPageDir.Size = new Size( 32, 22 );
			buttonPageDir.Name = "buttonPageDir";
			buttonPageDir.Text = "...";
			buttonPageDir.Click += new EventHandler( OnSelectPageDir );
			// 
			// labelExportDir
			// 
			labelExportDir.Location = new Point( 8, 64 );
			labelExportDir.Size = new Size( 328, 22 );
			labelExportDir.Name = "labelExportDir";
			labelExportDir.Text = "Export Directory:";
			labelExportDir.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// textExportDir
			// 
			textExportDir.Name = "textExportDir";
			textExportDir.Text = "Please select the Export Directory...";
			textExportDir.Visible = false;
			// 
			// boxExportDir
			// 
			boxExportDir.Location = new Point( 8, 88 );
			boxExportDir.Size = new Size( 328, 22 );
			boxExportDir.Text = "";
			boxExportDir.TextChanged += new EventHandler( OnExportDirChanged );
			// 
			// buttonExportDir
			// 
			buttonExportDir.Location = new Point( 352, 88 );
			buttonExportDir.Name = "buttonExportDir";
			buttonExportDir.Size = new Size( 32, 22 );
			buttonExportDir.Text = "...";
			buttonExportDir.Click += new EventHandler( OnSelectExportDir );
			// 
			// labelImSize
			// 
			labelImSize.Location = new Point( 8, 128 );
			labelImSize.Size = new Size( 232, 22 );
			labelImSize.Name = "labelImSize";
			labelImSize.Text = "Default Image Width:";
			labelImSize.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// boxImSize
			// 
			boxImSize.Location = new Point( 240, 128 );
			boxImSize.Size = new Size( 64, 22 );
			boxImSize.Text = "1000";
			boxImSize.TextAlign = HorizontalAlignment.Right;
			boxImSize.TextChanged += new EventHandler( OnImSizeChanged );
			// 
			// labelImSizeUnit
			// 
			labelImSizeUnit.Location = new Point( 320, 128 );
			labelImSizeUnit.Size = new Size( 72, 22 );
			labelImSizeUnit.Name = "labelImSizeUnit";
			labelImSizeUnit.Text = "Pixel";
			labelImSizeUnit.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// labelTimeout
			// 
			labelTimeout.Location = new Point( 8, 168 );
			labelTimeout.Size = new Size( 232, 22 );
			labelTimeout.Name = "labelTimeout";
			labelTimeout.Text = "Repaint Delay:";
			labelTimeout.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// boxTimeout
			// 
			boxTimeout.Location = new Point( 240, 168 );
			boxTimeout.Size = new Size( 64, 22 );
			boxTimeout.Text = "250";
			boxTimeout.TextAlign = HorizontalAlignment.Right;
			boxTimeout.TextChanged += new EventHandler( OnTimeoutChanged );
			// 
			// labelTimeoutUnit
			// 
			labelTimeoutUnit.Location = new Point( 320, 168 );
			labelTimeoutUnit.Size = new Size( 72, 22 );
			labelTimeoutUnit.Name = "labelTimeoutUnit";
			labelTimeoutUnit.Text = "ms";
			labelTimeoutUnit.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// labelMru
			// 
			labelMru.Location = new Point( 8, 208 );
			labelMru.Size = new Size( 232, 22 );
			labelMru.Name = "labelMru";
			labelMru.Text = "Maximum Length of MRU List:";
			labelMru.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// boxMru
			// 
			boxMru.Location = new Point( 240, 208 );
			boxMru.Size = new Size( 64, 22 );
			boxMru.Text = "5";
			boxMru.TextAlign = HorizontalAlignment.Right;
			boxMru.TextChanged += new EventHandler( OnMruLengthChanged );
			// 
			// labelMruUnit
			// 
			labelMruUnit.Location = new Point( 320, 208 );
			labelMruUnit.Size = new Size( 72, 22 );
			labelMruUnit.Name = "labelMruUnit";
			labelMruUnit.Text = "Entries";
			labelMruUnit.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// generalSettingsTab
			// 
			Controls.Add( labelPageDir );
			Controls.Add( boxPageDir );
			Controls.Add( buttonPageDir );
			Controls.Add( textPageDir );
			Controls.Add( labelExportDir );
			Controls.Add( boxExportDir );
			Controls.Add( buttonExportDir );
			Controls.Add( textExportDir );
			Controls.Add( labelImSize );
			Controls.Add( boxImSize );
			Controls.Add( labelImSizeUnit );
			Controls.Add( labelTimeout );
			Controls.Add( boxTimeout );
			Controls.Add( labelTimeoutUnit );
			Controls.Add( labelMru );
			Controls.Add( boxMru );
			Controls.Add( labelMruUnit );

			// No child Name is set for the text boxes, so they cannot be found by name.
			Name = "generalSettingsTab";
			Text = "General";
			
			ResumeLayout( false );
		}
		
		protected override void Dispose( bool disposing )
		{
			// textPageDir serves as a marker: it is cleared here, so a second Dispose call skips
			// the unhooking and goes straight to the base class.
			if( textPageDir != null )
			{
				textPageDir = null;
				// Removing a newly created delegate works because delegates compare equal when
				// target and method match.
				buttonPageDir.Click -= new EventHandler( OnSelectPageDir ); 
				buttonPageDir = null;
				boxExportDir.TextChanged -= new EventHandler( OnExportDirChanged );
				boxExportDir = null;
				textExportDir = null;
				boxTimeout.TextChanged -= new EventHandler( OnTimeoutChanged );
				boxTimeout = null;
				boxPageDir.TextChanged -= new EventHandler( OnPageDirChanged );
				boxPageDir =  null;
				buttonExportDir.Click -= new EventHandler( OnSelectExportDir ); 
				buttonExportDir = null;
				boxMru.TextChanged -= new EventHandler( OnMruLengthChanged );
				boxMru = null;
				boxImSize.TextChanged -= new EventHandler( OnImSizeChanged );
				boxImSize = null;
				_parent = null;
			}
			
			base.Dispose( disposing );
		}
		
		public string PageDir
		{
			get { return boxPageDir.Text; }
			set { boxPageDir.Text = value; }
		}
		
		public string ExportDir
		{
			get { return boxExportDir.Text; }
			set { boxExportDir.Text = value; }
		}
		
		public int RepaintTimeout
		{
			get { return _timeout; }
			// Writing the box raises TextChanged when the text differs, which re-parses it and
			// refreshes the OK state.
			set
			{
				_timeout = value;
				boxTimeout.Text = _timeout.ToString( );
			}
		}
		
		public int MruLength
		{
			get { return _mruLength; }
			set 
			{
				_mruLength = value;
				boxMru.Text = _mruLength.ToString( );
			}
		}
		
		public int ImageSize
		{
			get { return _imSize; }
			set
			{
				_imSize = value;
				boxImSize.Text = _imSize.ToString( );
			}
		}
		
		
		/// <summary>
		/// Requires _parent, which Dispose clears; it is reached only through the boxes' change
		/// handlers.
		/// </summary>
		private void UpdateStatus( )
		{
			boxMru.ForeColor = _mruValid ? SystemColors.WindowText : SystemColors.GrayText;
			boxTimeout.ForeColor = _timeoutValid ? SystemColors.WindowText : SystemColors.GrayText;
			boxImSize.ForeColor = _imSizeValid ? SystemColors.WindowText : SystemColors.GrayText;
			boxPageDir.ForeColor = _pageDirValid ? SystemColors.WindowText : SystemColors.GrayText;
			boxExportDir.ForeColor = _exportDirValid ? SystemColors.WindowText : SystemColors.GrayText;
			_parent.EnableOk = _mruValid && _timeoutValid && _imSizeValid && _pageDirValid 
				&& _exportDirValid;
		}
		
		/// <summary>
		/// Any parse failure, such as an empty box or "25x", marks the value invalid but keeps the
		/// last good number: deleting the 0 from "250" stores 25, and then typing "x" leaves 25.
		/// Negative numbers such as "-5" parse and count as valid.
		/// </summary>
		private void OnTimeoutChanged( object sender, EventArgs e )
		{
			try
			{ 
				_timeout = int.Parse( boxTimeout.Text ); 
				_timeoutValid = true;
			}
			catch( Exception )
			{ _timeoutValid = false; }
			UpdateStatus( );
		}

		private void OnMruLengthChanged( object sender, EventArgs e )
		{
			try
			{ 
				_mruLength = int.Parse( boxMru.Text ); 
				_mruValid = true;
			}
			catch( Exception )
			{ _mruValid = false; }
			UpdateStatus( );
		}

		private void OnImSizeChanged( object sender, EventArgs e )
		{
			try
			{ 
				_imSize = int.Parse( boxImSize.Text ); 
				_imSizeValid = true;
			}
			catch( Exception )
			{ _imSizeValid = false; }
			UpdateStatus( );
		}

		
		private void OnPageDirChanged( object sender, EventArgs e )
		{
			// Directory.Exists returns false for an empty path, so clearing the box greys it out
			// and disables OK.
			_pageDirValid = Directory.Exists( boxPageDir.Text );
			UpdateStatus( );
		}
		
		private void OnSelectPageDir( object sender, EventArgs e )
		{
			FolderBrowserDialog browserDialog = new FolderBrowserDialog( );
			// The browser opens at the current text, and accepting writes the chosen path back
			// into the box, which triggers the existence check.
			browserDialog.SelectedPath = boxPageDir.Text;
			browserDialog.RootFolder = Environment.SpecialFolder.MyComputer;
			browserDialog.ShowNewFolderButton = true;
			browserDialog.Description = textPageDir.Text;
			if( DialogResult.OK == browserDialog.ShowDialog( ) )
			{
				boxPageDir.Text = browserDialog.SelectedPath;
			}
			// Disposed after each use because a new dialog is created on every click.
			browserDialog.Dispose( );
		}
		
		private void OnExportDirChanged( object sender, EventArgs e )
		{
			_exportDirValid = Directory.Exists( boxExportDir.Text );
			UpdateStatus( );
		}
		
		private void OnSelectExportDir( object sender, EventArgs e )
		{
			FolderBrowserDialog browserDialog = new FolderBrowserDialog( );
			browserDialog.SelectedPath = boxExportDir.Text;
			browserDialog.RootFolder = Environment.SpecialFolder.MyComputer;
			browserDialog.ShowNewFolderButton = true;
			browserDialog.Description = textExportDir.Text;
			if( DialogResult.OK == browserDialog.ShowDialog( ) )
			{
				boxExportDir.Text = browserDialog.SelectedPath;
			}
			browserDialog.Dispose( );
		}
	}
}
