/*
 * Dialog that lets a user choose to add or delete an element, attribute or comment on one XmlNode.
 * It never edits the node itself; the caller reads the choice from ElementName, ElementType and
 * AddElement after OK. In Add mode the combo box takes a typed name, which is checked against XML
 * naming rules. In Delete mode it becomes a drop-down filled from the node's existing attributes,
 * comment texts or child element names.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Xml;
using System.Text.RegularExpressions;

namespace Drareno.Xml.Design
{
	/// <summary>
	/// Returned by the ElementType property to report which kind of node the user picked.
	/// </summary>
	internal enum ElementType
	{
		Element,
		Attribute,
		Comment
	}
	
	internal enum XmlType
	{
		Element,
		Comment,
		Declaration
	}
	
	internal class NodeEditorDialog : Form
	{
		private static Font NORMAL = new Font( "Microsoft Sans Serif", 
			7.8F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
		private static Font BOLD = new Font( "Microsoft Sans Serif", 
			7.8F, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0)));
		/// <summary>
		/// Accepts a letter or underscore, then word characters, hyphens or dots, with optional
		/// colon-separated parts of the same shape. "ns:item-1" matches, while "1item", "a:" and
		/// empty text fail.
		/// </summary>
		private static Regex XML_NAME = new Regex( @"^[a-zA-Z_](\w|-|\.|_)*(\:[a-zA-Z_](\w|-|\.|_)*)*$" );

		/// <summary>
		/// Scans the node's children once: any non-comment child, text included, sets _hasElements,
		/// and any comment sets _hasComments. These snapshot flags later decide which types Delete
		/// may offer.
		/// </summary>
		public NodeEditorDialog( XmlNodeDescriptor nDesc )
		{
			_node = nDesc.Element.Node;
			_hasElements = false;
			_hasComments = false;
			foreach( XmlNode node in _node.ChildNodes ) {
				if( node is XmlComment ) {
					_hasComments = true;
				} else {
					_hasElements = true;
				}
			}
			_hasAttributes = _node.Attributes != null && _node.Attributes.Count > 0;
		
			Panel panel = new Panel();
			Button cancelButton = new Button();
			ok = new Button();
			groupAction = new GroupBox();
			radioDelete = new RadioButton();
			radioAdd = new RadioButton();
			groupElements = new GroupBox();
			radioElement = new RadioButton();
			radioAttribute = new RadioButton();
			radioComment = new RadioButton();
			// This order sets the fallback priority in EnableRadioButtons: Element, then Comment,
			// then Attribute.
			radioButtons = new RadioButton[] {
				radioElement, radioComment, radioAttribute
			};
			groupText = new GroupBox();
			comboBox = new ComboBox();
			panel.SuspendLayout();
			groupText.SuspendLayout();
			groupElements.SuspendLayout();
			groupAction.SuspendLayout();
			this.SuspendLayout();
			
			// 
			// panel
			// 
			panel.BackColor = System.Drawing.SystemColors.Window;
			// Fill docking stretches the panel over the whole 288x232 client area, overriding the
			// 288x176 size below. That is what keeps the buttons at y 200 inside it.
			panel.Dock = System.Windows.Forms.DockStyle.Fill;
			panel.Location = new System.Drawing.Point(0, 0);
			panel.Name = "panel";
			panel.Size = new System.Drawing.Size(288, 176);
			panel.Controls.AddRange( new Control[] { groupAction, groupElements, groupText, 
				ok, cancelButton } );
			// 
			// groupAction
			// 
			groupAction.Controls.AddRange( new Control[] { radioDelete, radioAdd } );
			groupAction.Location = new System.Drawing.Point(8, 0);
			groupAction.Size = new System.Drawing.Size(272, 48);
			groupAction.Name = "groupAction";
			groupAction.TabStop = false;
			// 
			// radioAdd
			// 
			radioAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			radioAdd.Font = NORMAL;
			radioAdd.Location = new System.Drawing.Point(8, 16);
			radioAdd.Size = new System.Drawing.Size(120, 24);
			radioAdd.Name = "radioAdd";
			radioAdd.Text = "Add";
			radioAdd.AutoCheck = true;
			// Checked before the handler is attached, so construction doesn't run OnActionChanged.
			// The dialog opens in Add mode with an empty name and OK disabled.
			radioAdd.Checked = true;
			radioAdd.CheckedChanged += new System.EventHandler(OnActionChanged);
			// 
			// radioDelete
			// 
			radioDelete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			radioDelete.Font = NORMAL;
			radioDelete.Location = new System.Drawing.Point(144, 16);
			radioDelete.Size = new System.Drawing.Size(120, 24);
			radioDelete.Name = "radioDelete";
			radioDelete.Text = "Delete";
			radioDelete.AutoCheck = true;
			// 
			// groupElements
			// 
			groupElements.Controls.AddRange( new Control[] { radioElement, radioAttribute, radioComment } );
			groupElements.Location = new System.Drawing.Point(8, 48);
			groupElements.Size = new System.Drawing.Size(272, 80);
			groupElements.Name = "groupElements";
			groupElements.TabStop = false;
			// 
			// radioElement
			// 
			radioElement.Checked = true;
			radioElement.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			radioElement.Location = new System.Drawing.Point(8, 16);
			radioElement.Size = new System.Drawing.Size(120, 24);
			radioElement.Name = "radioElement";
			radioElement.Text = "Element";
			radioElement.AutoCheck = true;
			radioElement.Tag = "Element Name:";
			radioElement.CheckedChanged += new System.EventHandler(OnCheckedChanged);
			// 
			// radioAttribute
			// 
			radioAttribute.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			radioAttribute.Location = new System.Drawing.Point(144, 16);
			radioAttribute.Name = "radioAttribute";
			radioAttribute.Size = new System.Drawing.Size(120, 24);
			radioAttribute.Text = "Attribute";
			radioAttribute.AutoCheck = true;
			radioAttribute.Tag = "Attribute Name:";
			radioAttribute.CheckedChanged += new System.EventHandler(OnCheckedChanged);
			// 
			// radioComment
			// 
			radioComment.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			radioComment.Location = new System.Drawing.Point(8, 48);
			radioComment.Size = new System.Drawing.Size(120, 24);
			radioComment.Name = "radioComment";
			radioComment.Text = "Comment";
			radioComment.AutoCheck = true;
			radioComment.Tag = "Comment:";
			radioComment.CheckedChanged += new System.EventHandler(OnCheckedChanged);
			// 
			// groupText
			// 
			groupText.Controls.Add( comboBox );
			groupText.Location = new System.Drawing.Point(8, 136);
			groupText.Size = new System.Drawing.Size(272, 56);
			groupText.TabStop = false;
			groupText.Name = "groupText";
			groupText.Text = "Element Name:";
			// 
			// comboBox
			// 
			comboBox.Location = new System.Drawing.Point(8, 24);
			comboBox.Size = new System.Drawing.Size(256, 24);
			comboBox.Name = "comboBox";
			comboBox.Text = "";
			comboBox.Sorted = true;
			// Simple style lets Add take a typed name; OnActionChanged switches to DropDownList
			// for Delete.
			comboBox.DropDownStyle = ComboBoxStyle.Simple;
			comboBox.TextChanged += new System.EventHandler(OnTextChanged);
			// 
			// okButton
			// 
			ok.BackColor = System.Drawing.SystemColors.Control;
			ok.DialogResult = System.Windows.Forms.DialogResult.OK;
      		ok.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			ok.Font = BOLD;
			ok.Location = new System.Drawing.Point(48, 200);
			ok.Size = new System.Drawing.Size(80, 24);
			ok.Name = "ok";
			ok.Text = "OK";
			ok.Enabled = false;
			// 
			// cancelButton
			// 
			cancelButton.BackColor = System.Drawing.SystemColors.Control;
			cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      		cancelButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			cancelButton.Font = NORMAL;
			cancelButton.Location = new System.Drawing.Point(160, 200);
			cancelButton.Size = new System.Drawing.Size(80, 24);
			cancelButton.Name = "cancel";
			cancelButton.Text = "cancel";
			// 
			// NodeEditorDialog
			// 
			this.Controls.Add(panel);
			this.AcceptButton = ok;
			this.CancelButton = cancelButton;
			this.MinimizeBox = false;
			this.MaximizeBox = false;
			this.ControlBox = false;
			this.ShowInTaskbar = false;
			this.ClientSize = new System.Drawing.Size(288, 232);
			this.BackColor = System.Drawing.SystemColors.ControlLight;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Name = "NodeEditorDialog";
			this.Text = nDesc.Element.Name;
			panel.ResumeLayout(false);
			groupText.ResumeLayout(false);
			this.ResumeLayout(false);
			
		}
		
		/// <summary>
		/// In Delete mode this is the selected list entry, which for comments is the comment's
		/// inner text rather than a name.
		/// </summary>
		public String ElementName
		{
			get {
				return comboBox.Text;
			}
		}
		/// <summary>
		/// Falls back to Element whenever neither Attribute nor Comment is checked, including when
		/// Delete leaves no type button checked at all.
		/// </summary>
		public ElementType ElementType
		{
			get {
				if( radioAttribute.Checked ) {
					return ElementType.Attribute;
				} else if( radioComment.Checked ) {
					return ElementType.Comment;
				}
				return ElementType.Element;
			}
		}
		public bool AddElement
		{
			get {
				return radioAdd.Checked;
			}
		}
		
		/// <summary>
		/// Fires for the button losing the check as well as the one gaining it. The caption comes
		/// from the sender's Tag, which holds each button's label, but validation and the list
		/// depend only on the current check state.
		/// </summary>
		private void OnCheckedChanged( object sender, EventArgs e )
		{
			RadioButton button = sender as RadioButton;
			groupText.Text = button.Tag as String;
			if( radioAdd.Checked ) {
				CheckTextValid();
			} else {
				InitComboBox();
			}
		}
		private void OnTextChanged( object sender, EventArgs e )
		{
			if( radioAdd.Checked ) {
				CheckTextValid();
			}
		}
		/// <summary>
		/// Only radioAdd is wired; because Add and Delete share groupAction, switching either way
		/// changes radioAdd.Checked and lands here. EnableRadioButtons runs first, so the list is
		/// built for a type the node actually has.
		/// </summary>
		private void OnActionChanged( object sender, EventArgs e )
		{
			comboBox.DropDownStyle = radioAdd.Checked ? ComboBoxStyle.Simple : ComboBoxStyle.DropDownList;
			EnableRadioButtons();
			if( radioAdd.Checked ) {
				comboBox.Text = "";
				CheckTextValid();
			} else {
				InitComboBox();
			}
		}
		
		/// <summary>
		/// Add offers every type, while Delete offers only the types the node has. A checked button
		/// that becomes disabled gives way to the first enabled one in radioButtons order. Example:
		/// Delete on a node with attributes but no children moves from Element to Attribute. A node
		/// with neither ends with nothing checked, an empty list and OK disabled.
		/// </summary>
		private void EnableRadioButtons()
		{
			bool enableAll = radioAdd.Checked;
			// Elements
			radioElement.Enabled = enableAll || _hasElements;
			// Comments
			radioComment.Enabled = enableAll || _hasComments;
			// Attributes
			radioAttribute.Enabled = enableAll || _hasAttributes;
			foreach( RadioButton radioButton in radioButtons ) {
				if( !radioButton.Enabled && radioButton.Checked ) {
					radioButton.Checked = false;
					foreach( RadioButton rb in radioButtons ) {
						if( rb.Enabled ) {
							rb.Checked = true;
							break;
						}
					}
					break;
				}
			}
		}
		
		/// <summary>
		/// Comments hold free text, so only element and attribute names are checked. Lowercasing
		/// makes the xml prefix test ignore case: "XmlData" fails and "data" passes. Empty text
		/// fails the pattern, which leaves OK disabled and the text red.
		/// </summary>
		private void CheckTextValid()
		{
			if( !groupText.Visible || radioComment.Checked ) {
				ok.Enabled = true;
			} else {
				String name = comboBox.Text.ToLower();
				if( !name.StartsWith( "xml" ) && XML_NAME.Match( name ).Success ) {
					comboBox.ForeColor = Color.Black;
					ok.Enabled = true;
				} else {
					comboBox.ForeColor = Color.Red;
					ok.Enabled = false;
				}
			}
		}
		
		/// <summary>
		/// Rebuilds the Delete list for the checked type. Duplicate names or texts appear once per
		/// occurrence, and because the combo box is sorted, index 0 is the first entry in sorted
		/// order. OK is enabled only when the list has entries.
		/// </summary>
		private void InitComboBox()
		{
			comboBox.Items.Clear();
			if( radioAttribute.Checked ) {
				foreach( XmlAttribute attrib in _node.Attributes ) {
					comboBox.Items.Add( attrib.Name );
				}
			} else if( radioComment.Checked ) {
				foreach( XmlNode node in _node.ChildNodes ) {
					if( node is XmlComment ) {
						comboBox.Items.Add( node.InnerText );
					}
				}
			} else if( radioElement.Checked ) {
				foreach( XmlNode node in _node.ChildNodes ) {
					// Text nodes are skipped by name, so a node whose only children are text
					// counts in _hasElements yet gives an empty Element list.
					if( !(node is XmlComment) && node.Name != "#text" ) {
						comboBox.Items.Add( node.Name );
					}
				}
			}
			ok.Enabled = comboBox.Items.Count > 0;
			if( ok.Enabled ) {
				comboBox.ForeColor = Color.Black;
			}
			if( comboBox.Items.Count > 0 ) {
				comboBox.SelectedIndex = 0;
			}
		}
		
		private RadioButton radioAdd, radioDelete;
		private RadioButton radioAttribute, radioElement, radioComment;
		private RadioButton[] radioButtons;
		private GroupBox groupText;
		private GroupBox groupAction;
		private GroupBox groupElements;
		private ComboBox comboBox;
		private Button ok;
		
		private XmlNode _node;
		/// <summary>
		/// Set only in the constructor, so they aren't refreshed if the node changes while the
		/// dialog is open.
		/// </summary>
		private bool _hasElements, _hasAttributes, _hasComments;
	}
}
