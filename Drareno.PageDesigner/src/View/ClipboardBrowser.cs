namespace Drareno.PageDesign.View {

using System;
using System.Collections;
using Drareno.Drawing;
using Drareno.PageDesign.Services;
using Drareno.Shapes;

//
// class ClipboardBrowser: implement IClipboard
//
internal class ClipboardBrowser : IClipboard, IDisposable{

    //
    // Member
    //
    private ArrayList _buffer;
    /// <summary>
    /// Holds what a single selection container copied of its own inner selection; null when shapes
    /// were copied instead.
    /// </summary>
    private object _innerSelection;

    //
    // Constructor
    //
    public ClipboardBrowser() {
        _buffer = new ArrayList();
        _innerSelection = null;
    }

    //
    // Dispose
    //
    public void Dispose() {
        if (_buffer != null) {
            _buffer.Clear();
            _buffer = null;
        }
        _innerSelection = null;
    }

    //
    // Changed: clipboard changed event
    //
    public event EventHandler Changed;

    //
    // OuterSelection: the clip (IList) selected out of the clipboard
    //
    public IList OuterSelection {
        get {
            int n = _buffer.Count;
            // Shapes are returned in reverse order of the buffer and copied again, so each paste
            // gets fresh instances and the buffer is never handed out.
            IShape[] list = new IShape[n];
            for(int i = 0; i < _buffer.Count; i++) {
                IShape shape = _buffer[i] as IShape;
                list[n - 1 - i] = shape.Copy();
            }
            return list;
        }
    }

    //
    // InnerSelection: the clip (ICopyable) selected within the clipboard
    //
    public object InnerSelection {
        get {
            return _innerSelection;
        }
    }

    //
    // IsEmpty: whether the clipboad is empty or not
    //
    public bool IsEmpty {
        get {
            // Empty only when neither shapes nor an inner selection are held.
            return _buffer.Count < 1 && _innerSelection == null;
        }
    }

    //
    // Clear: clear the clipboard data
    //
    public void Clear() {
        // Clear removes shapes and any inner selection and raises Changed only if something was
        // removed.
        if(_buffer.Count > 0 || _innerSelection != null) {
            _buffer.Clear();
            _innerSelection = null;
            OnClipboardChanged();
        }
    }

    //
    // Add: add (input) elements to the clipboard
    //
    public bool Add(IList elements) {
        // Each Add replaces the previous clip entirely.
        _buffer.Clear();
        _innerSelection = null;

        // A single container that yields an inner copy is stored as that copy, and no shapes are
        // buffered.
        if (elements.Count == 1) {
            ISelectionContainer container = elements[0] as ISelectionContainer;
            if (container != null) {
                _innerSelection = container.CopySelected();
            }
        }

        if (_innerSelection == null) {
            foreach(IShape shape in elements) {
                IShape copied = shape.Copy();
                // Copies are detached from their parents, so the parents' total rotation is added
                // and the origin is moved to page coordinates to keep the on-page position and
                // angle.
                float phi = (float) ShapeUtil.GetTotalPhi(shape.Parent);
                float x = 0;
                float y = 0;
                shape.ToPageCoord(ref x, ref y);
                // Move shifts every point of the copy; a line's X and Y set its start point only.
                copied.Move(x - copied.X, y - copied.Y);
                copied.Phi = copied.Phi + phi;
                _buffer.Add(copied);
            }
        }
        OnClipboardChanged();
        // Returns true only when an inner selection was stored.
        return _innerSelection != null;
    }

    //
    // OnClipboardChanged: raise Changed event
    //
    protected virtual void OnClipboardChanged() {
        if(Changed != null) {
            Changed(this, EventArgs.Empty);
        }
    }
}
}
