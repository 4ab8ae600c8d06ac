using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Drareno.Xml;

// Namespace Declaration
namespace Drareno.Controls
	{
		/// <summary>
		/// A RichTextBox that displays the Xml layout of an object.
		/// </summary>
		public class XmlTextBox : RichTextBox
		{
			/// <summary>
			/// The layouted object.
			/// </summary>
			private object           _object;
			/// <summary>
			/// The format options.
			/// </summary>
			private object           _options;
			/// <summary>
			/// The attributes used for serialization.
			/// </summary>
			private IDictionary      _attribs;
			/// <summary>
			/// The source layout properties.
			/// </summary>
			private SourceLayoutProperties _props;

			/// <summary>
			/// Constructor.
			/// </summary>
			public XmlTextBox()
			{
				// Initialize instance members
				_object  = null;
				_options = null;
				// A SortedList keeps the serialization attributes ordered by key.
				_attribs = new SortedList();

				// Initialize the control components
				Dock      = DockStyle.Fill;
				ReadOnly  = true;
				WordWrap  = false;
			}

			/// <summary>
			/// Gets or sets the layout options.
			/// </summary>
			public SourceLayoutProperties Properties
			{
				get {return _props;}
				set 
				{
					// With no earlier properties the layout is always rebuilt; otherwise only when
					// the layout differs.
					bool layoutChanged = true;
					if(_props != null)
					{
						// Detach old changed handler
						_props.Changed -= new SourceLayoutPropertiesChanged(OnPropertiesChanged);
						// Check whether layout has changed
						layoutChanged = !_props.EqualsLayout(value);
					}
					_props = value;

					// Handle change of properties
					OnPropertiesChanged(_props, layoutChanged);
				
					// Add own changed handler
					if(_props != null)
						_props.Changed += new SourceLayoutPropertiesChanged(OnPropertiesChanged);
				}
			}

			/// <summary>
			/// Gets or sets the layout object.
			/// </summary>
			public object LayoutObject
			{
				get {return _object;}
				set 
				{
					_object = value;
					UpdateLayout();
				}
			}

			/// <summary>
			/// Gets or sets the format options.
			/// </summary>
			public object FormatOptions
			{
				get {return _options;}
				set 
				{
					// Null is ignored, so once set the options cannot be cleared, and setting the
					// same object again does not rebuild.
					if((_options != value) && (value != null))
					{
						_options = value;
						UpdateLayout();
					}
				}
			}

			/// <summary>
			/// Handles the KeyDown event.
			/// </summary>
			protected override void OnKeyDown(KeyEventArgs e)
			{
				// Check for Escape key code
				if(e.KeyCode == Keys.Escape)
				{
					// Cancel view
					ContextMenu.MenuItems[2].PerformClick();
				}
				
				// Base Class Call: KeyDown
				base.OnKeyDown(e);
			}

			/// <summary>
			/// Handles the change of the properties.
			/// </summary>
			private void OnPropertiesChanged(SourceLayoutProperties props, bool layoutChanged)
			{
				// Setting these properties here is needed even when the layout is unchanged, since
				// only colours or font may differ.
				if(props != null)
				{
					Font      = props.Font;
					ForeColor = props.ForeColor;
					BackColor = props.BackColor;
					WordWrap  = props.WordWrap;
				}

				// Update layout if the properties have changed
				if(layoutChanged)
					UpdateLayout();
			}

			/// <summary>
			/// Updates the layout.
			/// </summary>
			private void UpdateLayout()
			{
				// Check whether to update the layout
				if(Visible && _object != null)
				{
					// Turn layout updating off
					SuspendLayout();

					// Clear the attribute list
					_attribs.Clear();

					// Add the Version attribute
					System.Version version = _object.GetType().Assembly.GetName().Version;
					// The Version attribute comes from the assembly of the object's type, not from
					// this control.
					_attribs.Add("Version", version);

					// Check whether to write with options
					if(_options!= null)
					{
						_attribs.Add("Options", _options);
					}

					// A string is shown as it is, without XML formatting.
					string text = _object as string;

					if (text == null)
					{
						// Try to format the object
						XmlFacade.Format(_object, _attribs, out text);
					}
 
					// Check whether to use layout properties
					if(_props != null && !_props.IsDefault)
					{
						// Format the object with the layout properties that have been
						//   defined before
						Rtf = _props.Format(text);
					}
					else
					{
						// Unformat the layout
						Rtf  = "";
						Text = text;
					}

					// Turn layout updating on
					ResumeLayout();
				}
				else
					Text = "";
			}

			/// <summary>
			/// Performs the Disposal of the control.
			/// </summary>
			protected override void Dispose(bool disposing)
			{
				// Detach layouted object
				_object  = null;

				// Dispose the attribute list
				if(_attribs != null)
				{
					_attribs.Clear();
					_attribs = null;
				}
				
				// Dispose source layout properties
				if(_props != null)
				{
					// Detach the layout properties
					_props.Changed -= new SourceLayoutPropertiesChanged(OnPropertiesChanged);
					_props = null;
				}

				base.Dispose (disposing);
			}
		}
	}
