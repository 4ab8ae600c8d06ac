/*
 * Builds the right-docked toolbox from which the user picks a shape or frame type to draw. The
 * constructor loads an image list whose slot 0 is the pointer icon and slot 1 a default control
 * image, followed by the icons found for the shape types, and it fills a caption table keyed by
 * type name. InitButtons then adds the pointer, then a heading with the sorted shape items, then a
 * heading with the sorted frame items. Each item's tag is its Type, which SelectedType returns,
 * and selecting a tagged item clears the diagram's current selection.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;

using Drareno.Drawing;
using Drareno.Drawing.Design;
using Drareno.Icons;
using Drareno.Serial;
using Drareno.Util;
using Drareno.Controls;
using Drareno.PageDesign.Services;

namespace Drareno.PageDesign.View
{
    internal class DsgToolBar : ToolBox, IToolBar, IResourceContainer
    {
        private static readonly NumComparer NUM_CMP = new NumComparer();
        /// <summary>
        /// Orders toolbox items by the position of their tag type's name in a fixed list; an item
        /// whose name is not in the list sorts after the other item. Example: DLine (4) against
        /// DRect (6) gives Sign(4 - 6) = -1, so DLine comes first.
        /// </summary>
        private class NumComparer : IComparer
        {
            private static ArrayList _list;

            static NumComparer()
            {
                _list = new ArrayList(new string[] { "Pointer", "Shapes", "Frames", 
                    "DPoint", "DLine", "DPolygon", "DRect", "DCircle", "DCircleSegment", 
                    "DEllipse", "DMarkerShape", "DImageShape", "DTextShape", 
                    "DNumberShape", "DExprShape", "DToleranceShape", 
                    "DSwitchShape", "DPageInfoShape", 
                    
                    "Frame", "TableFrame", "LinearPlotFrame", "PolarPlotFrame", "CylPlotFrame", 
                    
                    "Page", "HpglPage", "ContainerPage", "ReportTemplate" });
            }

            private int GetIndex(object obj)
            {
                // Expects a ToolBoxItem whose Tag is a Type; IndexOf compares the type's simple
                // name, so namespaces play no part.
                ToolBoxItem item = obj as ToolBoxItem;
                Type type = item.Tag as Type;
                return _list.IndexOf(type.Name);
            }

            public int Compare(object a, object b)
            {
                int index1 = GetIndex(a);
                int index2 = GetIndex(b);

                if(index1 < 0) return 1;
                if(index2 < 0) return -1;
                return System.Math.Sign(index1 - index2);
            }

        }


        private static Image GetImageFromResource(Type t, string ext)
        {
            return ToolboxBitmapAttribute.GetImageFromResource(t, t.Name + ext, false);
        }

        /// <summary>
        /// Tries each extension in order and returns the first resource image found, or null when
        /// none exists.
        /// </summary>
        private static Image GetImageFromResource(Type t, string[] exts)
        {
            foreach(string ext in exts) {
                Image image = GetImageFromResource(t, ext);
                if(image != null) return image;
            }
            return null;
        }

        private static readonly string[] RSC_EXT = new string[] { ".bmp", ".gif", ".jpg" };

        private Image _defaultControl;
        private Image _pointerIcon;

        private DiagramPanel _parent;
        private ToolBoxItem _pointer;
        private ToolBoxItem _shapeTitle;
        private ToolBoxItem _frameTitle;
        /// <summary>
        /// Caption table keyed by type name or by the fixed keys Shapes, Frames and Pointer;
        /// SortedList.Add throws on a duplicate key, so no shape type may share a name with another
        /// type or with these keys.
        /// </summary>
        private SortedList _resources;
        private IList _shapeTypes;

        public DsgToolBar(DiagramPanel parent)
        {
            _parent = parent;
            // Kept so that GetImageIndex and InitButtons can turn a type into its list position.
            _shapeTypes = ShapeBuilder.ShapeTypes;
            
            _resources = new SortedList();
            _resources.Add("Shapes", "Shapes");
            _resources.Add("Frames", "Frames");
            _resources.Add("Pointer", "Pointer");

            ImageList imageList = new ImageList();
            imageList.ColorDepth = ColorDepth.Depth8Bit;
            imageList.ImageSize = new Size(16, 16);
            imageList.TransparentColor = Color.Transparent;

            _pointerIcon = IconLoader.LoadImage("Pointer.ico");
            imageList.Images.Add(_pointerIcon);
            _defaultControl = GetImageFromResource(typeof(UserControl), ".bmp");
            // Mono's System.Windows.Forms has no UserControl.bmp; a blank image keeps slot 1.
            if(_defaultControl == null) _defaultControl = new Bitmap(16, 16);
            imageList.Images.Add(_defaultControl);
            foreach(Type shape in _shapeTypes) {
                if(shape == null) continue;
                string name = shape.Name;
                if(!typeof(IFrame).IsAssignableFrom(shape)) {
                    // Non-frame names lose their first character, so DLine is captioned Line,
                    // while TableFrame keeps its full name.
                    name = name.Substring(1);
                } 
                _resources.Add(shape.Name, name);
                Image icon = GetImageFromResource(shape, RSC_EXT);
                if(icon != null) imageList.Images.Add(icon);
            }

            // Image index 0 is the pointer icon; the two title items use -1 and are disabled
            // headings.
            _pointer = new ToolBoxItem("Pointer", 0, null);
            _shapeTitle = new ToolBoxItem("Frames", -1, null);
            _frameTitle = new ToolBoxItem("Shapes", -1, null);
            _shapeTitle.Enabled = false;
            _frameTitle.Enabled = false;

            SuspendLayout();
            this.MyBorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Dock = System.Windows.Forms.DockStyle.Right;
            this.ImageList = imageList;
            this.ContextMenu = new System.Windows.Forms.ContextMenu();
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.ResumeLayout(false);

            this.Width = 120;
            InitButtons();
        }

        protected override void Dispose( bool disposing )
        {
            _defaultControl = null;
            _pointerIcon = null;
            _pointer = null;
            _shapeTitle = null;
            _frameTitle = null;
            if(_resources != null) {
                _resources.Clear();
                _resources = null;
            }
            // The list is ShapeBuilder's own shape table, shared by the whole process: it is only
            // released here, not cleared.
            _shapeTypes = null;
            base.Dispose(disposing);
        }

        protected override void OnSelectItem(object sender, EventArgs e)
        {
            // Only an item that carries a type, meaning a shape or frame tool, clears the
            // diagram's selection; the pointer has a null tag and leaves the selection as it is.
            if(SelectedTab.SelectedItemTag != null && _parent != null && _parent.Selected != null) {
                _parent.Selected.ClearSelection();
            }
            base.OnSelectItem(sender, e);
        }

        private string GetResourceString(string name)
        {
            // The non-generic SortedList returns null for a missing key, so an unknown name is
            // returned as its own caption.
            string value = _resources[name] as string;
            return value ?? name;
        }

        private void InitButtons()
        {
            AddTab("Toolbox", ImageList, null);

            ArrayList shapes = new ArrayList();
            ArrayList frames = new ArrayList();

            foreach(Type shape in _shapeTypes) {
                // Page types and null entries get no toolbox item, though page types still have
                // captions from the constructor.
                if(shape == null || typeof(IPage).IsAssignableFrom(shape)) continue;
                string name = GetResourceString(shape.Name);
                // Index = list position + 2, past the pointer and default-control slots; for the
                // shape at position 3 this gives image 5.
                int index = _shapeTypes.IndexOf(shape) + 2;
                ToolBoxItem item = new ToolBoxItem(name, index, shape);
                if(typeof(IFrame).IsAssignableFrom(shape)) {
                    frames.Add(item);
                }
                else {
                    shapes.Add(item);
                }
            }

            shapes.Sort(NUM_CMP);
            frames.Sort(NUM_CMP);

            // The order of the AddItem calls fixes the visual order: pointer, first heading,
            // shapes, second heading, frames.
            AddItem(_pointer, null, 0);
            AddItem(_shapeTitle, null, 0);

            foreach(ToolBoxItem shape in shapes) AddItem(shape, null, 0);

            AddItem(_frameTitle, null, 0);

            foreach(ToolBoxItem frame in frames) AddItem(frame, null, 0);

            _pointer.Caption = GetResourceString("Pointer");
            _shapeTitle.Caption = GetResourceString("Shapes");
            _frameTitle.Caption = GetResourceString("Frames");
        }

        public Type SelectedType {
            // Null for the pointer, whose tag is null.
            get { return SelectedItemTag as Type; }
        }

        public System.Windows.Forms.ImageList ToolBarImageList {
            get { return ImageList; }
        }

        public void ResetSelectedType()
        {
            int index = SelectedTabIndex;
            SelectedTab.SelectItem(_pointer);
        }

        public int GetImageIndex(IShape shape)
        {
            // Uses the same +2 offset as InitButtons; a type absent from the list gives IndexOf -1
            // and so index 1, the default control image.
            return _shapeTypes.IndexOf(shape.GetType()) + 2;
        }

        public void UpdateResources()
        {
            ToolBoxTab tab = SelectedTab;
            // Only the selected tab and its items are recaptioned, plus the three fixed items by
            // their keys.
            tab.Caption = GetResourceString(tab.Id);
            foreach(ToolBoxItem item in tab.Items) {
                item.Caption = GetResourceString(item.Id);
            }
            _pointer.Caption = GetResourceString("Pointer");
            _shapeTitle.Caption = GetResourceString("Shapes");
            _frameTitle.Caption = GetResourceString("Frames");
        }

        /// <summary>
        /// Exposes the caption table itself, so changes made through this dictionary change what
        /// GetResourceString returns.
        /// </summary>
        public IDictionary Resources {
            get { return _resources; }
        }

        bool IToolBar.Enabled {
            get { return base.Enabled; }
        }
        ImageList IToolBar.ImageList {
            get { return base.ImageList; }
        }
    }
}
