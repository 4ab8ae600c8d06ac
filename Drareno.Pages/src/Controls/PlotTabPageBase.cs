/*
 * Base for a tab page that shows either a plot panel with rulers or, in its place, the XML source
 * of its Storable, and that marks unsaved state in the tab caption. Calls to InvalidateView are
 * debounced: each one arms a one-shot timer tagged with a fresh token, and only the callback whose
 * token is still current marshals Repaint onto the UI thread. Subclasses supply Storable and draw
 * into PagePanel.
 */
using System;

using Drareno.Drawing;
using Drareno.Forms;

using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using Timer = System.Threading.Timer;

namespace Drareno.Controls
{
	public abstract class PlotTabPageBase : TabPage, IStorableRef
	{
		private delegate void BoolDlg(bool value);
		private delegate void EmptyCallback();

		private Panel 				_pagePanel;
		private XmlTextBox		 	_sourceBox;
		private	Rulers 				_rulers;
		private bool				_dirty;
		
		private Timer				_repainter;
		/// <summary>
		/// Generation counter for repaint requests; a timer callback repaints only if its state
		/// still equals this value.
		/// </summary>
		private int					_repaintToken;
		private int					_repaintTimeout;

		public abstract IStorable Storable { get; }


		public PlotTabPageBase(int timeout, RulerInfo info, SourceLayoutProperties srcLayout, ContextMenu srcMenu)
		{
			_dirty			= false;
			
			_repaintToken	= 0;
			_repaintTimeout	= timeout;
			
			SuspendLayout();
			
			// Create source box
			_sourceBox					= new XmlTextBox();
			_sourceBox.Visible			= false;
			_sourceBox.Properties		= srcLayout;
			_sourceBox.ContextMenu		= srcMenu;
			_sourceBox.FormatOptions	= XmlFormatOptions.Default;
			
			// Create panel holding the plotter
			_pagePanel		= new Panel();
			_pagePanel.Dock	= DockStyle.Fill;
			_pagePanel.Visible = true;
			
			// Add controls
			Controls.Add(_sourceBox);
			Controls.Add(_pagePanel);

			// Create rulers, size depends on control size
			_rulers = new Rulers(_pagePanel, info, 25);
			
			DockPadding.All = 2;
			BackColor		= SystemColors.ControlDark;
			
			ResumeLayout(false);
			PerformLayout();
		}

		protected override void Dispose(bool d)
		{
			if (_pagePanel != null) {
				_pagePanel.Dispose();
				_pagePanel = null;
			}
			if (_sourceBox != null) {
				_sourceBox.Dispose();
				_sourceBox = null;
			}
			if (_repainter != null) {
				_repainter.Dispose();
				_repainter = null;
			}
			base.Dispose(d);
		}

		protected Panel PagePanel
		{
			get {
				return _pagePanel;
			}
		}

		protected Rulers Rulers
		{
			get {
				return _rulers;
			}
		}

		public bool Dirty
		{
			set {
				// The setter may be called from any thread; off the UI thread it blocks in Invoke
				// until ExecSetDirty has run there.
				if (InvokeRequired) {
					BoolDlg d = new BoolDlg(ExecSetDirty);
					Invoke(d, new object[] { value });
				}
				else {
					ExecSetDirty(value);
				}
			}
			get {
				return _dirty;
			}
		}

		private void ExecSetDirty(bool value)
		{
			// The caption only changes on a real change of state, e.g. "Plot" becomes "Plot *" and
			// later returns to "Plot"; the EndsWith checks keep the suffix from being doubled.
			if (_dirty != value) {
				_dirty = value;
		
				// Add indication of save state
				if (_dirty && !Text.EndsWith(" *")) {
					Text += " *";
				}
				else if (!_dirty && Text.EndsWith(" *")) {
					Text = Text.Substring(0, Text.Length - 2);
				}
			}
		}

		public XmlFormatOptions FormatOptions
		{
			get { return (XmlFormatOptions)_sourceBox.FormatOptions; }
			set { _sourceBox.FormatOptions = value; }
		}

		public TextBoxBase SourceBox
		{
			get { return _sourceBox; }
		}

		public bool ShowSource
		{
			get {
				return _sourceBox.Visible;
			}
			set {
				if (_sourceBox.Visible != value) {
					_pagePanel.Visible = !value; // cannot be both
					_sourceBox.Visible = value;
					UpdateSourceLayout();
				}
			}
		}

		public void UpdateRulers()
		{
			_rulers.Update();
		}

		public void UpdateSourceLayout()
		{
			try {
				if (_sourceBox != null) {
					// A hidden source box is detached; failures, including from a subclass's
					// Storable getter, are logged rather than thrown.
					_sourceBox.LayoutObject = _sourceBox.Visible ? Storable : null;
				}
			}
			catch (Exception e) {
				Services.Logger.LogError(this, "UpdateSourceLayout", "", e);
			}
		}

		public virtual void InvalidateView()
		{
			_repaintToken++;
			// Example: three quick calls give tokens 1, 2 and 3; the first two callbacks find a
			// newer token and do nothing, so one repaint follows the last call.
			_repainter = new Timer(new TimerCallback(OnTimeout), _repaintToken, _repaintTimeout, -1);
		}
		
		private void OnTimeout(object state)
		{
			// Threading timer callbacks run on the thread pool, hence the Invoke; IsHandleCreated
			// skips pages without a window handle.
			if ((int)state == _repaintToken && IsHandleCreated) {
				try {
					Invoke(new EmptyCallback(Repaint), null);
				}
				catch (ObjectDisposedException) {
					// the form got closed in the mean time
				}
				if (_repainter != null) {
					_repainter.Dispose();
					_repainter = null;				
				}
			}
		}
		
		private void Repaint()
		{
			if (!_sourceBox.Visible) {
				_pagePanel.Invalidate(true);
				// Mono's Invalidate(true) reaches only the direct children; the image panel lies
				// one level deeper.
				foreach (Control c in _pagePanel.Controls) c.Invalidate(true);
			}
			else {
				UpdateSourceLayout();
			}
			
			// Bumping the token after a repaint turns any timer still pending for the old token
			// into a no-op.
			_repaintToken++;
		}
	}
}
