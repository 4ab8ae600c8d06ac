/*
 * Shows archive entry paths as a checkable list with a tri-state "Select All" box. Setting Entries
 * finds the longest shared directory prefix, removes it from each label, and stores it so
 * SelectedEntries can put it back on the checked labels. The two check handlers share the
 * _changing flag: while one is updating controls, the events those updates raise are ignored by
 * the other.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Drareno.Controls
{
	public class ArchiveBrowser : Form
	{
		CheckedListBox		entryList;
		CheckBox			checkAll;
		/// <summary>
		/// Shared directory prefix, ending in a separator, removed from every label; it is "" when
		/// the entries share no directory and null until Entries is first set.
		/// </summary>
		string				_prefix = null;
		/// <summary>
		/// Set while one check handler updates the other control, so the event raised in response
		/// returns at once.
		/// </summary>
		bool				_changing = false;

		public ArchiveBrowser (Form owner)
		{
			Owner = owner;
			
			Button				okButton = new FlatButton();
			Button				cancelButton = new FlatButton();
			entryList = new CheckedListBox ();
			checkAll = new FlatCheckBox();

			SuspendLayout();

			// 
			// list
			// 
			entryList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			entryList.Location = new System.Drawing.Point(16, 16);
			entryList.Size = new System.Drawing.Size(304, 164);

			entryList.ItemCheck += new ItemCheckEventHandler (OnItemChecked);
			entryList.CheckOnClick = true;

			// 
			// checkAll
			// 
			checkAll.AutoCheck = true;

			checkAll.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			checkAll.Location = new System.Drawing.Point(20, 184);
			checkAll.Size = new System.Drawing.Size(304, 24);
			checkAll.Text = "Select All";
			checkAll.Name = "checkAll";
  			checkAll.CheckedChanged += new EventHandler (OnCheckAllChanged);

			//
			// okButton
			//
			okButton.Anchor = AnchorStyles.Bottom;
			okButton.DialogResult = DialogResult.OK;
			okButton.Location = new Point (60, 224);
			okButton.Size = new Size (96, 28);
			okButton.Name = "ok";
			okButton.Text = "OK";
				
			//
			// cancelButton
			//
			cancelButton.Anchor = AnchorStyles.Bottom;
			cancelButton.DialogResult = DialogResult.Cancel;
			cancelButton.Location = new Point (180, 224);
			cancelButton.Size = new Size (96, 28);
			cancelButton.Name = "cancel";
			cancelButton.Text = "cancel";

			Controls.Add (entryList);
			Controls.Add (checkAll);
			Controls.Add (okButton);
			Controls.Add (cancelButton);

			AcceptButton = okButton;
			CancelButton = cancelButton;
			
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
            
            ClientSize = new System.Drawing.Size(336, 260);
			MinimumSize = new Size (304, 152);
			FormBorderStyle = FormBorderStyle.SizableToolWindow;
			StartPosition = FormStartPosition.CenterParent;

			Name = "ArchiveBrowser";
			Text = "Browse Archive...";

			ResumeLayout(false);
		}
		
		public string[] Entries
		{
			set
			{
				entryList.SuspendLayout ();
				entryList.Items.Clear ();
				
				if (value != null)
				{
					// Shrinks the prefix character by character against each entry, then cuts it
					// back to the last separator. Example: "data/a1.txt" and "data/a2.txt" share
					// "data/a", which becomes "data/" so no label starts mid-name.
					if (value.Length > 0 && value[0] != null)
					{
						_prefix = value[0];
						for (int i = 1; i < value.Length; i++)
						{
							int		j = 0;

							while (j < Math.Min (_prefix.Length, value[i].Length) &&
									_prefix[j] == value[i][j]) j++;
							_prefix = _prefix.Substring (0, j);
						}
							
						// The primary separator is searched first; the alternate one is tried only
						// when the primary is absent.
						int		k = _prefix.LastIndexOf (System.IO.Path.DirectorySeparatorChar);
						if (k < 0) k = _prefix.LastIndexOf (System.IO.Path.AltDirectorySeparatorChar);
						if (k >= 0)
							_prefix = _prefix.Substring (0, k + 1);
						else
							_prefix = "";
					}
					else
					{
						_prefix = "";
					}
					
					string		entry;
					string		label;
					
					foreach (string name in value)
					{
						entry = name;
						if (entry != null)
						{
							// The prefix is a leading part of every non-null entry, so Substring
							// removes exactly the shared directories.
							label = entry.Substring (_prefix.Length);
							entryList.Items.Add (label);
						}
					}
				}
				
				// If the box was checked, resetting it runs OnCheckAllChanged over the new items,
				// which are already unchecked.
				checkAll.CheckState = CheckState.Unchecked;
				entryList.ResumeLayout (false);
			}
		}

		public string[] SelectedEntries
		{
			get
			{
				string[]	names = new string [entryList.CheckedItems.Count];
				int			count = 0;

				// Putting the prefix back on each checked label rebuilds the full entry name.
				foreach (string name in entryList.CheckedItems)
				{
					names [count] = _prefix + name;
					count++;
				}

				return names;
			}
		}
		
		void OnCheckAllChanged(object sender, EventArgs e)
		{
			if (!_changing)
			{
				_changing = true;
				bool	check = checkAll.Checked;
			
				for (int i = 0; i < entryList.Items.Count; i++)
				{
					// Each SetItemChecked raises ItemCheck, which OnItemChecked ignores while
					// _changing is set.
					entryList.SetItemChecked (i, check);
				}
				_changing = false;
			}
		}
		
		void OnItemChecked (object sender, ItemCheckEventArgs e)
		{
			if (!_changing)
			{
				_changing = true;
				int		sum = 0;
				int		count = entryList.Items.Count;
				
				for (int i = 0; i < count; i++)
				{
					// ItemCheck fires before the item changes, so GetItemChecked still gives the
					// old state for e.Index; the XOR flips that one item to count its new state.
					// Example: three items, two checked, the third being checked gives sum 3, so
					// the box becomes Checked.
					if ((i == e.Index) ^ entryList.GetItemChecked (i))
						sum++;
				}
				
				checkAll.CheckState = (sum == 0? CheckState.Unchecked:
										(sum == count? CheckState.Checked:
											CheckState.Indeterminate));
				
				_changing = false;
			}
		}
	}
}
