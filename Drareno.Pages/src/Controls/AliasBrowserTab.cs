/*
 * A tab page that shows a page's alias tree in a tree view and lets the user inspect aliases, edit
 * their keys, and generate or clear keys over a selected subtree. Assigning Page rebuilds the
 * tree, tagging each tree node with its alias; selecting a node fills the id box, key box and
 * property grid through ChangeSelection. Every key change recomputes the node's icon from two
 * facts, whether the alias is a leaf and whether it has a key. While the key box is being edited,
 * the owning dialog's EnableOk is switched off until the edit is validated.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Drareno.Alias;
using Drareno.Drawing;
using Drareno.Icons;

namespace Drareno.Controls {
	/// <summary>
	/// Docked layout: tree on the left, a splitter, and on the right the id and key rows, the value
	/// grid and a bottom panel of key-generation controls.
	/// </summary>
	internal class AliasBrowserTab : System.Windows.Forms.TabPage {
		private TreeView treeView;
		private TextBox idBox;
		private TextBox keyBox;
		private TextBox prefixBox;
		private PropertyGrid dataGrid;
		private Button generate;
		private Button clear;
		
		/// <summary>
		/// Replaced on each Page assignment, which also rebuilds the tree view from it.
		/// </summary>
		private IPage _page;
		/// <summary>
		/// Owning dialog, used here only to toggle EnableOk around key editing.
		/// </summary>
		private AliasEditorDialog _dialog;
		
		/////////////////////////////////////////////////////////////////////////
		/// Ctor
		/////////////////////////////////////////////////////////////////////////

		public AliasBrowserTab(AliasEditorDialog dialog) {
			_dialog = dialog;
			
			// Create widgets
			Panel 
				browserPanel = new Panel(), 
				leftPanel = new Panel(), 
				rightPanel = new Panel(), 
				botPanel = new Panel(), 
				keyPanel = new Panel();
			Splitter
				splitter = new Splitter();
			Label
				keyLabel = new Label(),
				entryLabel = new BLabel(),
				idLabel = new Label(),
				valueLabel = new Label(),
				subKeyLabel = new Label(),
				prefixLabel = new Label();

			treeView = new TreeView();
			idBox = new FlatTextBox();
			keyBox = new FlatTextBox();
			dataGrid = new PropertyGrid();
			prefixBox = new FlatTextBox();
			generate = new FlatButton();
			clear = new FlatButton();

			// Create context menu for tree view.
			System.Windows.Forms.ImageList images = IconLoader.LoadImages(new string[] { "Container.ico", "Field.ico", "GrayContainer.ico", "GrayField.ico" });
			// Positions 0 to 3 in this list are the image indexes passed to the IconMenuItem
			// constructors below.
			System.Windows.Forms.ImageList treeViewMenuImages = IconLoader.LoadImages(new string[] { "SelectPrev.ico", "SelectNext.ico", "Expand.ico", "Collapse.ico" });
			
			IconContextMenu contextMenu = new IconContextMenu();
			contextMenu.ImageList = treeViewMenuImages;
			
			IconMenuItem previousItem = new IconMenuItem("Select Previous", 0);
			IconMenuItem nextItem = new IconMenuItem("Select Next", 1);
			IconMenuItem expand = new IconMenuItem("Expand All", 2);
			IconMenuItem collapse = new IconMenuItem("Collapse All", 3);
			
			previousItem.Click += new EventHandler(OnClickPrevious);
			nextItem.Click += new EventHandler(OnClickNext);
			expand.Click += new EventHandler(OnClickExpand);
			collapse.Click += new EventHandler(OnClickCollapse);

			previousItem.Shortcut = Shortcut.F5;
			nextItem.Shortcut = Shortcut.F6;
			expand.Shortcut = Shortcut.F7;
			collapse.Shortcut = Shortcut.F8;
			
			contextMenu.MenuItems.Add(previousItem);
			contextMenu.MenuItems.Add(nextItem);
			contextMenu.MenuItems.Add(expand);
			contextMenu.MenuItems.Add(collapse);
			
			treeView.ContextMenu = contextMenu;

			// Suspend layout while initializing
			browserPanel.SuspendLayout();
			keyPanel.SuspendLayout();
			leftPanel.SuspendLayout();
			rightPanel.SuspendLayout();
			botPanel.SuspendLayout();
			SuspendLayout();
			
			// 
			// this TabPage
			// 
			this.Controls.Add(browserPanel);
			this.Location = new System.Drawing.Point(4, 25);
			this.Size = new System.Drawing.Size(496, 339);
			this.Name = "browser";
			this.Text = "Browse";

			// 
			// browser panel
			// 
			browserPanel.Controls.Add(rightPanel);
			browserPanel.Controls.Add(splitter);
			browserPanel.Controls.Add(leftPanel);
			browserPanel.Dock = DockStyle.Fill;
			browserPanel.DockPadding.All = 8; 
			browserPanel.Location = new System.Drawing.Point(0, 0);
			browserPanel.Size = new System.Drawing.Size(552, 408);
			browserPanel.Name = "browsePanel";

			// 
			// left panel
			// 
			leftPanel.Controls.Add(treeView);
			leftPanel.Controls.Add(entryLabel);
			leftPanel.Dock = DockStyle.Left;
			leftPanel.Location = new System.Drawing.Point(8, 8);
			leftPanel.Size = new System.Drawing.Size(320, 392);
			leftPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			leftPanel.Name = "leftPanel";
			leftPanel.TabIndex = 0;

			// 
			// treeview label
			// 
			entryLabel.Dock = DockStyle.Top;
			entryLabel.Location = new System.Drawing.Point(0, 0);
			entryLabel.Size = new System.Drawing.Size(200, 24);
			entryLabel.Name = "entryLabel";
			entryLabel.Text = "Entries:";
			entryLabel.TextAlign = ContentAlignment.MiddleLeft;

			// 
			// treeView
			// 
			treeView.Dock = DockStyle.Fill;
			treeView.ImageIndex = -1;
			treeView.SelectedImageIndex = -1;
			treeView.ImageList = images;
			treeView.Location = new System.Drawing.Point(0, 24);
			treeView.Size = new System.Drawing.Size(320, 368);
			treeView.LabelEdit = false;
			treeView.BorderStyle = System.Windows.Forms.BorderStyle.None;
			treeView.AfterSelect += new TreeViewEventHandler(OnAfterSelect);
			treeView.TabIndex = 1;
			treeView.HideSelection = false;

			// 
			// splitter
			// 
			splitter.Location = new System.Drawing.Point(208, 8);
			splitter.Size = new System.Drawing.Size(4, 392);
			splitter.TabStop = false;

			// 
			// right panel			
			// 
			rightPanel.Controls.Add(dataGrid);
			rightPanel.Controls.Add(valueLabel);
			rightPanel.Controls.Add(keyLabel);
			rightPanel.Controls.Add(idLabel);
			rightPanel.Controls.Add(botPanel);
			rightPanel.DockPadding.All = 4;
			rightPanel.Dock = DockStyle.Fill;
			rightPanel.Location = new System.Drawing.Point(216, 8);
			rightPanel.Size = new System.Drawing.Size(328, 392);
			rightPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			rightPanel.Name = "rightPanel";
			rightPanel.TabIndex = 2;

			// 
			// botPanel
			// 
			botPanel.Controls.Add(subKeyLabel);
			botPanel.Controls.Add(prefixBox);
			botPanel.Controls.Add(generate);
			botPanel.Controls.Add(clear);
			botPanel.Controls.Add(prefixLabel);
			botPanel.Dock = DockStyle.Bottom;
			botPanel.Location = new System.Drawing.Point(0, 200);
			botPanel.Size = new System.Drawing.Size(328, 96);
			botPanel.Name = "botPanel";

			// 
			// sub key label
			// 
			subKeyLabel.Location = new System.Drawing.Point(0, 0);
			subKeyLabel.Size = new System.Drawing.Size(320, 32);
			subKeyLabel.TextAlign = ContentAlignment.MiddleLeft;
			subKeyLabel.Text = "Process \"Alias\" Subkeys...";
			subKeyLabel.Name = "subKeyLabel";

			// 
			// prefix label
			// 
			prefixLabel.Location = new System.Drawing.Point(0, 32);
			prefixLabel.Size = new System.Drawing.Size(80, 32);
			prefixLabel.TextAlign = ContentAlignment.MiddleLeft;
			prefixLabel.Text = "Prefix:";
			prefixLabel.Name = "prefixLabel";

			// 
			// prefix box
			// 
			prefixBox.Anchor = AnchorStyles.Left | AnchorStyles.Right;
			prefixBox.Location = new System.Drawing.Point(80, 36);
			prefixBox.Size = new System.Drawing.Size(140, 64);
			prefixBox.Text = "";

			// 
			// generate button
			// 
			generate.Location = new System.Drawing.Point(232, 36);
			generate.Size = new System.Drawing.Size(88, 24);
			generate.Anchor = AnchorStyles.Right;
			generate.Text = "Generate";
			generate.Name = "generate";
			generate.Click += new System.EventHandler(OnClickGenerate);

			// 
			// clear button
			// 
			clear.Location = new System.Drawing.Point(232, 72);
			clear.Size = new System.Drawing.Size(88, 24);
			clear.Anchor = AnchorStyles.Right;
			clear.Text = "Clear All";
			clear.Name = "clear";
			clear.Click += new System.EventHandler(OnClickClear);

			// 
			// id label
			// 
			idLabel.Controls.Add(idBox);
			idLabel.Dock = DockStyle.Top;
			idLabel.Location = new System.Drawing.Point(0, 8);
			idLabel.Size = new System.Drawing.Size(328, 32);
			idLabel.Name = "idLabel";
			idLabel.Text = "Alias Id:";
			idLabel.TextAlign = ContentAlignment.MiddleLeft;
			
			// 
			// id box
			// 
			idBox.ForeColor = System.Drawing.SystemColors.GrayText;
			idBox.BackColor = System.Drawing.SystemColors.Window;
			idBox.Anchor = AnchorStyles.Left | AnchorStyles.Right;
			idBox.Location = new System.Drawing.Point(80, 4);
			idBox.Size = new System.Drawing.Size(244, 23);
			idBox.Text = "";
			idBox.TextAlign = HorizontalAlignment.Left;
			idBox.TabIndex = 3;
			idBox.Enabled = false;

			// 
			// key label
			// 
			keyLabel.Controls.Add(keyBox);
			keyLabel.Dock = DockStyle.Top;
			keyLabel.Location = new System.Drawing.Point(0, 40);
			keyLabel.Size = new System.Drawing.Size(328, 32);
			keyLabel.Name = "keyLabel";
			keyLabel.Text = "Alias Key:";
			keyLabel.TextAlign = ContentAlignment.MiddleLeft;
			
			// 
			// key box
			// 
			keyBox.ForeColor = System.Drawing.SystemColors.GrayText;
			keyBox.BackColor = System.Drawing.SystemColors.Window;
			keyBox.Anchor = AnchorStyles.Left | AnchorStyles.Right;
			keyBox.Location = new System.Drawing.Point(80, 4);
			keyBox.Size = new System.Drawing.Size(244, 23);
			keyBox.Text = "";
			keyBox.TextAlign = HorizontalAlignment.Left;
			keyBox.TabIndex = 3;
			// Enter disables the dialog's OK and Validated re-enables it after the new key is
			// stored, so OK stays off while a key edit is pending.
			keyBox.Validated += new System.EventHandler(OnValidateKeyBox);
			keyBox.Enter += new System.EventHandler(OnEnterKeyBox); 
			keyBox.Leave += new System.EventHandler(OnLeaveKeyBox);
			// ChangeSelection enables it once an alias is selected.
			keyBox.Enabled = false;

			// 
			// value label
			// 
			valueLabel.Dock = DockStyle.Top;
			valueLabel.Location = new System.Drawing.Point(0, 72);
			valueLabel.Size = new System.Drawing.Size(328, 32);
			valueLabel.Name = "valueLabel";
			valueLabel.Text = "Alias Value:";
			valueLabel.TextAlign = ContentAlignment.MiddleLeft;

			// 
			// data grid 
			// 
			dataGrid.CommandsVisibleIfAvailable = true; // it looks as if the control will replace this value with a readonly one
			dataGrid.Dock = DockStyle.Fill;
			dataGrid.LargeButtons = false;
			dataGrid.HelpVisible = false;
			dataGrid.ToolbarVisible = false;
			dataGrid.Location = new System.Drawing.Point(0, 100);
			dataGrid.Size = new System.Drawing.Size(328, 368);
			dataGrid.LineColor = System.Drawing.SystemColors.ScrollBar;
			dataGrid.ViewBackColor = System.Drawing.SystemColors.Window;
			dataGrid.ViewForeColor = System.Drawing.SystemColors.WindowText;
			dataGrid.TabIndex = 4;

			// end of initializer
			
			// Resume layout
			browserPanel.ResumeLayout(false);
			keyPanel.ResumeLayout(false);
			leftPanel.ResumeLayout(false);
			rightPanel.ResumeLayout(false);
			botPanel.ResumeLayout(false);
			ResumeLayout(false);
		}
		

		/////////////////////////////////////////////////////////////////////////
		/// Implementation methods
		/////////////////////////////////////////////////////////////////////////

		#region Implementation methods

		#region Root setter
		
		public IPage Page {
			// Rebuilds the tree from scratch: existing nodes are cleared first, so a null page or
			// a null alias root leaves the tree empty. The tree is fully expanded afterwards, but
			// no node is selected here; UpdateSelection does that.
			set
			{
				// Suspend tree layout
				treeView.SuspendLayout();
				treeView.Nodes.Clear();
				
				_page = value;
				
				// Init information with page data
				if (_page != null) {
					AliasNode root = AliasNode.CreateAliasTree(_page, true);
					
					if (root != null) {
						// Recursively initialize the tree view with all given alias.
						TreeNode m_root = InitTreeView(root);
						
						// Add nodes to tree view
						treeView.Nodes.Add(m_root);
					}
				}
				
				// Expand the whole tree
				treeView.ExpandAll();

				// Resume layout
				treeView.ResumeLayout(false);
			}
		}

		#endregion

		#region Selection changes

		/// <summary>
		/// Blanks the edit fields, then selects the root node so its AfterSelect fills them again;
		/// focus then moves to the next tab-stop control inside this tab, wrapping around.
		/// </summary>
		internal void UpdateSelection() {
			// Init selection
			ChangeSelection(null);
			treeView.SelectedNode = treeView.Nodes.Count > 0 ? treeView.Nodes[0] : null;
			SelectNextControl(this, true, true, true, true);
		}
		
		#endregion

		#region Tree initializer
		
		/// <summary>
		/// Builds a TreeNode for aNode and, depth first, one for every descendant, keeping the
		/// alias tree's shape and child order.
		/// </summary>
		private TreeNode InitTreeView(AliasNode aNode) {
			// Get node alias
			IAlias alias = aNode.Alias; 
			IAliasLeaf leaf = alias as IAliasLeaf;

			// Create node from alias
			TreeNode tnode = new TreeNode();
			tnode.Text = aNode.Alias.AliasId;

			// Set images
			int rslt = (leaf == null ? 0 : 1) + (alias.AliasKey != null && alias.AliasKey.Length > 0 ? 0 : 2);

			tnode.ImageIndex = tnode.SelectedImageIndex = rslt;

			// Tag it
			tnode.Tag = alias;

			// Recursively add all children
			foreach (AliasNode anode in aNode.Nodes) {
				TreeNode m_node = InitTreeView(anode);
				tnode.Nodes.Add(m_node);
			}
			
			// Return 
			return tnode;
		}
		
		#endregion

		#region Tree events

		private void OnAfterSelect(object sender, TreeViewEventArgs e) {
			ChangeSelection(e.Node.Tag as IAlias);
		}
		
		/// <summary>
		/// A null alias, from no selection or a non-alias tag, blanks both boxes and disables the
		/// key box. Only leaves show a value in the property grid; containers leave it empty.
		/// </summary>
		private void ChangeSelection(IAlias alias) {
			IAliasLeaf leaf = alias as IAliasLeaf;
			
			dataGrid.SelectedObject = leaf == null ? null : leaf.AliasValue;
			idBox.Text = alias == null ? "" : alias.AliasId;
			keyBox.Text = alias == null || alias.AliasKey == null ? "" : alias.AliasKey;
			keyBox.Enabled = alias != null;
			keyBox.ForeColor = alias != null ? SystemColors.WindowText : SystemColors.GrayText;
		}

		/// <summary>
		/// Paired with OnValidateKeyBox: the dialog's OK stays disabled from the moment the key box
		/// gains focus until its edit is validated.
		/// </summary>
		private void OnEnterKeyBox(object sender, EventArgs e) {
			// On enter key box consider leaving it active 
			_dialog.EnableOk = false;
		}
		
		private void OnLeaveKeyBox(object sender, EventArgs e) {
			SelectNextControl(this, true, true, true, true);
		}

		/// <summary>
		/// Writes the edited key back to the selected node's alias, storing empty text as null so
		/// it counts as missing, then recomputes the icon with the same sum as InitTreeView.
		/// </summary>
		private void OnValidateKeyBox(object sender, EventArgs e) {
			// Get selection
			TreeNode sel = treeView.SelectedNode;
			IAlias alias = sel.Tag as IAlias;
			IAliasLeaf leaf = alias as IAliasLeaf;
			
			if (alias != null) {
				string key = keyBox.Text;
				
				alias.AliasKey = key.Length > 0 ? key : null;
				
				// Set images
				int rslt = (leaf == null ? 0 : 1) + (alias.AliasKey != null && alias.AliasKey.Length > 0 ? 0 : 2);
				sel.ImageIndex = sel.SelectedImageIndex = rslt;  
			}
			
			// On leave key box consider leaving it active
			_dialog.EnableOk = true;
		}
		
		// Recursively search for the element in the treeview tola than tells it to refresh its state 
		private bool LookupTreeNode(TreeNode node, IAlias alias) {
			// Process found item
			if (node.Tag == alias) {
				IAliasLeaf leaf = alias as IAliasLeaf; 

				// Set images
				int rslt = (leaf == null ? 0 : 1) + (alias.AliasKey != null && alias.AliasKey.Length > 0 ? 0 : 2);
				node.ImageIndex = node.SelectedImageIndex = rslt;  
				
				return true;
			}
			
			// Look for items within children
			foreach(TreeNode tn in node.Nodes) {
				if (LookupTreeNode(tn, alias))
					return true;  
			}
			
			// Unable to find any children with that value 
			return false;
		}

		#endregion

		#region Pane commands 
		
		/// <summary>
		/// Steps back in pre-order: to the previous sibling's deepest last descendant, or else to
		/// the parent. With nothing selected it jumps to the tree's last node; on the root nothing
		/// happens, because GetLeftBrother returns null there.
		/// </summary>
		private void OnClickPrevious(object sender, EventArgs e) {
			TreeNode sel = treeView.SelectedNode;
			
			if (sel != null) {
				TreeNode prev = GetLeftBrother(sel);
				
				if (prev != null) {
					treeView.SelectedNode = prev;
				}
			} else if (treeView.Nodes.Count > 0) {
				treeView.SelectedNode = GetRightLeaf(treeView.Nodes[0]);
			}
		}
		
		/// <summary>
		/// Steps forward in pre-order: into the first child if there is one, otherwise to the next
		/// sibling of the node or of its nearest ancestor that has one. At the tree's last node the
		/// selection stays put; with nothing selected the root is chosen.
		/// </summary>
		private void OnClickNext(object sender, EventArgs e) {
			TreeNode sel = treeView.SelectedNode;
			
			if (sel != null) {
				if (sel.Nodes.Count > 0) {
					treeView.SelectedNode = sel.FirstNode;
				} else {
					TreeNode next = GetRightBrother(sel);
				
					if (next != null) {
						treeView.SelectedNode = next;
					}
				}
			} else  if (treeView.Nodes.Count > 0) {
				treeView.SelectedNode = treeView.Nodes[0];
			}
		}
		
		private void OnClickCollapse(object sender, EventArgs e) {
			treeView.CollapseAll();
		}
		
		private void OnClickExpand(object sender, EventArgs e) {
			treeView.ExpandAll();
		}
		
		/// <summary>
		/// Example: with root R holding A (children A1, A2) and B, the node before B is A2 and the
		/// node before A is R.
		/// </summary>
		private static TreeNode GetLeftBrother(TreeNode n) {
			// Invalid node
			if (n == null || n.Parent == null)
				return null;

			TreeNode p = n.Parent;

			// Index of the previous sibling
			int idx = p.Nodes.IndexOf(n) - 1; 

			if (idx >= 0) {
				// Rightest leaf of the previous sibling
				return GetRightLeaf(p.Nodes[idx]);	 
			} else {
				return n.Parent;
			}
		}
		
		/// <summary>
		/// Climbs parents until one has a following sibling; in R{A{A1,A2},B}, A2 yields B, while B
		/// climbs to R, whose missing parent ends the search with null.
		/// </summary>
		private static TreeNode GetRightBrother(TreeNode n) {
			// Invalid node
			if (n == null || n.Parent == null)
				return null;

			TreeNode p = n.Parent;
			
			// Index of the next sibling
			int idx = p.Nodes.IndexOf(n) + 1; 

			if (idx < p.Nodes.Count) {
				return p.Nodes[idx];	 
			} else {
				return GetRightBrother(n.Parent);
			}
		}
		
		// Returns this node or its rightmost leaf
		private static TreeNode GetRightLeaf(TreeNode n) {
			if (n != null && n.Nodes.Count > 0) {
				return GetRightLeaf(n.LastNode);
			} else
				return n; 
		}
		
		#endregion

		#region Key/Value generation
		
		/// <summary>
		/// Works only on the selected node's subtree and falls back to the prefix "alias" when the
		/// prefix box is empty; the fields are refreshed afterwards because the selected alias may
		/// have gained a key.
		/// </summary>
		private void OnClickGenerate(object sender, EventArgs e) {
			TreeNode root = treeView.SelectedNode; 
			if (root == null)
				return;
			string prefix = prefixBox.Text.Length > 0 ? prefixBox.Text : "alias"; 
			
			// Recursively generate key
			GenerateAliasKeys(root, prefix);
			ChangeSelection(root.Tag as IAlias);
		}
		
		/// <summary>
		/// Gives each keyless leaf in the subtree the prefix it receives and keeps existing keys.
		/// Children get prefix_1, prefix_2 and so on by position, except that a non-leaf node with
		/// a single child passes the prefix on unchanged. Example: a container with leaves L1 and
		/// L2 under "alias" gives them alias_1 and alias_2; a container holding only L1 gives it
		/// "alias".
		/// </summary>
		private void GenerateAliasKeys(TreeNode node, string prefix) {
			// Get alias
			IAlias alias = node.Tag as IAlias;
			
			// Ignore empty aliases
			if (alias != null) {
				IAliasLeaf leaf = alias as IAliasLeaf;
				
				// If it is a leaf without a key
				if (leaf != null && (alias.AliasKey == null || alias.AliasKey.Length < 1)) {
					// Set key
					alias.AliasKey = prefix; 
					
					// Update tree node
					UpdateTreeNode(node);
				}
				
				// Should we use prefix for children?
				// Three wayz: (a) Node is a leaf, prefix will be used. (b) There's only 1 child thereafter, prefix will be used. 
				// (c) More than 1 child thereafter, prefix_N will be used.
					
				// Recursively generate key
				int c = 1;
				
				// c counts every child, including those whose tag is not an alias, so numbering
				// follows tree position; a leaf node numbers its children even when it has only
				// one.
				foreach (TreeNode n in node.Nodes) {
					string m_prefix = leaf == null && node.Nodes.Count < 2 ? prefix : prefix + "_" + c;
					
					GenerateAliasKeys(n, m_prefix);
					c++;
				}
			}
		}

		/// <summary>
		/// Clears keys on the selected node and all its descendants, then refreshes the edit fields
		/// to show the emptied key.
		/// </summary>
		private void OnClickClear(object sender, EventArgs e) {
			TreeNode root = treeView.SelectedNode; 
			if (root == null)
				return;
			
			ClearAliasKeys(root);
			ChangeSelection(root.Tag as IAlias);
		}
		
		/// <summary>
		/// Keys are set to "" rather than null; both count as missing for icons and for
		/// GenerateAliasKeys. Recursion stops below any node whose tag is not an alias.
		/// </summary>
		private void ClearAliasKeys(TreeNode node) {
			// Get alias
			IAlias alias = node.Tag as IAlias;
			
			// Ignore empty aliases
			if (alias != null) {
				// Clear key
				alias.AliasKey = "";
				
				// Update tree node
				UpdateTreeNode(node);
				
				// Recursively clear keys
				foreach (TreeNode n in node.Nodes) {
					ClearAliasKeys(n);
				}
			}
		}
	
		/// <summary>
		/// Recomputes one node's icon after its key changed, using the same formula as
		/// InitTreeView; nodes whose tag is not an alias keep their icon.
		/// </summary>
		private void UpdateTreeNode(TreeNode sel) {
			IAlias alias = sel.Tag as IAlias;
			IAliasLeaf leaf = alias as IAliasLeaf;

			// Ignore empty aliases
			if (alias != null) {
				// Set images
				sel.ImageIndex = sel.SelectedImageIndex = (leaf == null ? 0 : 1) + (alias.AliasKey != null && alias.AliasKey.Length > 0 ? 0 : 2);
			}
		}
		#endregion
		#endregion

		/////////////////////////////////////////////////////////////////////////
		/// Balance label class
		/////////////////////////////////////////////////////////////////////////

		#region Balance label class

		private class BLabel : Label {
			// Attempt to draw a balance on top
			protected override void OnPaintBackground(PaintEventArgs pe) {
				// Used for the "Entries:" caption above the tree.
				base.OnPaintBackground(pe);
				// The border rectangle starts on the bottom pixel row and extends below the
				// control, so only its etched top edge shows, as a line along the label's bottom.
				ControlPaint.DrawBorder3D(pe.Graphics, 0, Height - 1, Width, Height - 1, Border3DStyle.Etched);
			}
		}
		
		#endregion
	}
}
