using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using Peltaro.Deliverables.ThinAppHelper.DataContainer;

/// <summary>
/// A user control used to edit the registry configuration of a ThinApp project
/// </summary>
public sealed partial class RegistryTreeEditor : UserControl
{
	/// <summary>
	/// The selection state decides whether the remove button is enabled and whether remove acts on
	/// a path or on values.
	/// </summary>
	private SelectionState selectionState = SelectionState.None;
	private enum SelectionState { None, Path, Value }
	private RegistryKeyItem selectedKey = null;
	
	/// <summary>
	/// Creates an instance of the registry tree editor
	/// </summary>
	public RegistryTreeEditor()
	{
		InitializeComponent();
	}

	#region Public member functions
	/// <summary>
	/// Loads the project details into the control replacing any prior loaded project details
	/// </summary>
	/// <param name="Project">The project details to load</param>
	public void ShowProject(ProjectBuilder Project)
	{
		// Remove all existing nodes
		treeView.Nodes.Clear();
		ShowKey(null);
		// With no nodes left, nothing can be removed, so the remove button is disabled.
		SetSelectionState(SelectionState.None);
		
		// Only insert nodes if we have a valid project details object
		if(Project != null)
		{
			// Create the root node to signify the project
			AddProjectNode(Project);
		}
	}
	#endregion

	#region Private member helper functions
	/// <summary>
	/// Shows the values of the given registry key in the list view
	/// </summary>
	/// <param name="Key">The registry key to show</param>
	public void ShowKey(RegistryKeyItem Key)
	{
		// Suspend any layout updates whilst we update the list view of values
		valueListView.Items.Clear();
		// BeginUpdate stops the list view redrawing while the list is refilled. EndUpdate in the
		// finally block turns redrawing back on even if filling the list throws.
		valueListView.BeginUpdate();
		// The grid is cleared because the items it could point at are being replaced.
		propertyGrid.SelectedObject = null;
		try
		{
			// This key is kept so that OnPropertyValueChanged can check for name clashes and
			// refresh this key later.
			this.selectedKey = Key;

			// Clear the path
			pathLabel.Text = string.Empty;
			if (Key != null)
			{
				// Show the path of the key
				pathLabel.Text = Key.CompletePath();

				// For each value insert a list view item containing an icon signifying
				// the registry value type and the value name
				foreach (RegistryValue RegistryValueItem in Key.RegEntries)
				{
					string[] SubItems = new string[] { RegistryValueItem.GetName(), RegistryValueItem.GetTypeName(), RegistryValueItem.GetValue() };
					ListViewItem LvItem = new ListViewItem(SubItems, ClassifyValueType(RegistryValueItem.Type));
					// The item key is the value name, so IndexOfKey can find the value again after
					// the list is rebuilt.
					LvItem.Name = SubItems[0];
					LvItem.Tag = RegistryValueItem;

					valueListView.Items.Add(LvItem);
				}
			}
		}
		finally
		{
			// Resume layout updates now the update of the list view is finished
			valueListView.EndUpdate();
		}
	}

	private int ClassifyValueType(string ValueType)
	{
		const int StringValueIcon = 1;
		const int ExpandStringValueIcon = 1;
		const int MultiStringValueIcon = 1;

		// Type names are compared case-insensitively. The three string types use icon 1 in the
		// value image list, and every other type uses icon 0.
		switch(ValueType.ToUpper())
		{
			case "REG_SZ":
				return StringValueIcon;

			case "REG_EXPAND_SZ":
				return ExpandStringValueIcon;

			case "REG_MULTI_SZ":
				return MultiStringValueIcon;

			default:
				return 0;
		}
	}

	private void SetFullIsolation(object sender, EventArgs e)
	{
		ApplyIsolationMode(Peltaro.Deliverables.ThinAppHelper.DataContainer.IsolationModesExt.Full);
	}

	private void SetMergedIsolation(object sender, EventArgs e)
	{
		ApplyIsolationMode(Peltaro.Deliverables.ThinAppHelper.DataContainer.IsolationModesExt.Merged);
	}

	private void SetWriteCopyIsolation(object sender, EventArgs e)
	{
		ApplyIsolationMode(Peltaro.Deliverables.ThinAppHelper.DataContainer.IsolationModesExt.WriteCopy);
	}

	private void SetInheritedIsolation(object sender, EventArgs e)
	{
		ApplyIsolationMode(Peltaro.Deliverables.ThinAppHelper.DataContainer.IsolationModesExt.Inherited);
	}

	private void OnAddKeyClicked(object sender, EventArgs e)
	{
		PromptAndAddKey();
	}

	private void PromptAndAddKey()
	{
		// Prompt for a name for the new path - do not allow an empty name and
		// exit if the user cancels the dialog
		using (NameInputDialog PromptForName = new NameInputDialog("Enter the name for the new application entry"))
		{
			bool PromptForNameAgain = true;
			while(PromptForNameAgain)
			{
				if(PromptForName.ShowPrompt(PromptForName.GetEntry()) != DialogResult.OK)
				{
					// User no longer wants to enter a name so exit
					return;					
				}

				// An empty entry reopens the prompt. ShowPrompt is given the previous entry, so
				// the user's text is kept between attempts.
				PromptForNameAgain = (PromptForName.GetEntry() == string.Empty);
			}

			// Create the new node and assign a name
			AddKeyNode(PromptForName.GetEntry());
		}
	}

	private void OnRemoveClicked(object sender, EventArgs e)
	{
		switch (selectionState)
		{
			case SelectionState.Path:
				RemoveSelectedNode();
				break;

			case SelectionState.Value:
				RemoveSelectedValues();
				break;
		}
	}

	private void RemoveSelectedNode()
	{
		// Ensure we have a valid selected item
		TreeNode NodeToRemove = treeView.SelectedNode;
		if(NodeToRemove == null)
		{
			return;
		}

		// Nothing can be deleted without a project
		if (AppSettings.GetCurrentProject() == null)
		{
			MessageBox.Show("No project is loaded", "ThinApp Helper", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			return;
		}

		// Cannot delete the root node
		if(NodeToRemove.Tag is Peltaro.Deliverables.ThinAppHelper.DataContainer.ProjectDetails)
		{
			MessageBox.Show("Cannot delete the entire project", "ThinApp Helper", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			return;
		}

		// Prompt as to whether to really delete the node
		if(MessageBox.Show("Are you sure you wish to delete the selected path", "Delete path", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
		{
			return;
		}
		
		// Delete as appropriate to the node type
		if(NodeToRemove.Tag is RegistryKeyItem)
		{
			// Remove from the project details too
			AppSettings.GetCurrentProject().RemoveRegistryKey(NodeToRemove.Tag as RegistryKeyItem);

			// Remove the node and fool the tree view in to not redrawing when we do this until we get
			// chance to select the parent node first so it is correctly highlighted
			treeView.SuspendLayout();
			try
			{
				// The tree is hidden while it changes so the intermediate selection is never
				// drawn. The finally block makes it visible again even if the change throws.
				treeView.Visible = false;
				// The previous visible node is selected before the node is removed, so the
				// highlight moves to the node above rather than being left with no selection.
				treeView.SelectedNode = NodeToRemove.PrevVisibleNode;
				NodeToRemove.Remove();
			}
			finally
			{
				treeView.ResumeLayout();
				treeView.Visible = true;
			}
		}
	}

	private void AddKeyNode(string NodeName)
	{
		if ((AppSettings.GetCurrentProject() == null) || (AppSettings.GetCurrentProject().GetDetails() == null) || (AppSettings.GetCurrentProject().GetRegistryKeys() == null))
		{
			return;
		}

		TreeNode ParentNode = treeView.SelectedNode;
		if (ParentNode == null)
		{
			return;
		}
		
		// See if a child with this name already exists and if so simply select it
		TreeNode ExistingNode = FindChildNode(ParentNode, NodeName);
		if (ExistingNode != null)
		{
			treeView.SelectedNode = ExistingNode;
			return;
		}
		
		// Get the project path if the parent node is the project, otherwise get
		// the path that the parent node is containing in the associated data
		string ParentPath = null;
		// A path under a key is built from the parent's full path. Directly under the project
		// root, the name alone is the path. For any other parent tag, ParentPath stays null.
		if (ParentNode.Tag is RegistryKeyItem)
		{
			ParentPath = (ParentNode.Tag as RegistryKeyItem).CompletePath() + "\\" + NodeName;
		}
		if (ParentNode.Tag is Peltaro.Deliverables.ThinAppHelper.DataContainer.ProjectDetails)
		{
			ParentPath = NodeName;
		}

		// Create a new registry path entry and assign to the new node, ensuring it has
		// a default state of inherited
		RegistryKeyItem NewRegistryPath = new RegistryKeyItem(ParentPath, Peltaro.Deliverables.ThinAppHelper.DataContainer.IsolationModesExt.Inherited);

		AppSettings.GetCurrentProject().AddRegistryKey(NewRegistryPath);
		// The new path is added to the project before its node is made, and its default mode is
		// Inherited.
		NewRegistryPath.MarkModified();
		TreeNode Node = new TreeNode(NodeName, GetImageIndex(NewRegistryPath.GetIsolationMode()), GetImageIndex(NewRegistryPath.GetIsolationMode()) + 4);
		Node.Tag = NewRegistryPath;

		// Suspend any visual changes until we have selected the new node we are about to add
		// to ensure it is always highlighted on the first appearance
		treeView.SuspendLayout();
		try
		{
			// Update visually
			treeView.Visible = false;
			ParentNode.Nodes.Add(Node);
			treeView.SelectedNode = Node;
		}
		finally
		{
			// Resume visual changes
			treeView.ResumeLayout();
			treeView.Visible = true;
		}
	}

	private void ApplyIsolationMode(Peltaro.Deliverables.ThinAppHelper.DataContainer.IsolationModesExt State)
	{
		if ((AppSettings.GetCurrentProject() == null) || (AppSettings.GetCurrentProject().GetRegistryKeys() == null))
		{
			return;
		}

		// Ensure there is a valid selected node
		TreeNode SelectedNode = treeView.SelectedNode;
		if ((SelectedNode == null) || (SelectedNode.Tag == null))
		{
			return;
		}

		// Do different things depending upon the type of node we are changing - when changing
		// the project we also need to ensure the changes are reflected in the isolation properties
		// which are actually kept within the project
		if (SelectedNode.Tag is RegistryKeyItem)
		{
			RegistryKeyItem SelectedNodeRegistry = SelectedNode.Tag as RegistryKeyItem;

			// Only a path with an explicit mode is added to the project's registry keys. Placeholder
			// nodes made by AddKeyPath stay out of the project until they get a mode other than
			// Inherited.
			if (State != Peltaro.Deliverables.ThinAppHelper.DataContainer.IsolationModesExt.Inherited)
			{
				if (!AppSettings.GetCurrentProject().GetRegistryKeys().Contains(SelectedNodeRegistry))
				{
					AppSettings.GetCurrentProject().AddRegistryKey(SelectedNodeRegistry);
				}
			}

			// This check runs after the step that adds the key, which is skipped for Inherited, so a
			// refusal here leaves the project's registry keys unchanged.
			if ((SelectedNodeRegistry.RegEntries.Count > 0) && (State == Peltaro.Deliverables.ThinAppHelper.DataContainer.IsolationModesExt.Inherited))
			{
				MessageBox.Show("Cannot use inherit for a path which has assigned values - delete the values first", "ThinApp Helper", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}

			// Assign the new state and then refresh calculated properties
			SelectedNodeRegistry.SetRegistryIsolationMode(State);
			// After the mode changes, the path's calculated properties are refreshed.
			SelectedNodeRegistry.MarkModified();
		}
		
		if (SelectedNode.Tag is Peltaro.Deliverables.ThinAppHelper.DataContainer.ProjectDetails)
		{
			// The project root must keep a concrete mode because Inherited has nothing above it to
			// inherit from. The icon is then left as it was.
			if (State == Peltaro.Deliverables.ThinAppHelper.DataContainer.IsolationModesExt.Inherited)
			{
				MessageBox.Show("Cannot use inherit for the entire project - add values first", "ThinApp Helper", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}

			// Assign the new state
			(SelectedNode.Tag as Peltaro.Deliverables.ThinAppHelper.DataContainer.ProjectDetails).RegistryIsolationMode = EnumParser.ConvertFrom(State);
			
			// Flag the project as changed
			(SelectedNode.Tag as Peltaro.Deliverables.ThinAppHelper.DataContainer.ProjectDetails).MarkDirty();
		}
		
		// Refresh the graphical representation for the selected node
		treeView.SuspendLayout();
		try
		{
			treeView.Visible = false;
			SelectedNode.ImageIndex = GetImageIndex(State);
			// The tree image list keeps each mode's selected icon four slots after its normal
			// icon, so Full 0 pairs with 4 and Inherited 3 pairs with 7. Every place that sets
			// SelectedImageIndex relies on this +4 offset.
			SelectedNode.SelectedImageIndex = SelectedNode.ImageIndex + 4;
		}
		finally
		{
			treeView.ResumeLayout();
			treeView.Visible = true;
		}
	}

	private void AddProjectNode(ProjectBuilder Project)
	{
		// Create the root node to signify the project
		TreeNode Node = treeView.Nodes.Add(Project.GetFileName());
		Node.Tag = Project.GetDetails();
		Node.ImageIndex = GetIsolationIndex(Project.GetDetails().RegistryIsolationMode);
		Node.SelectedImageIndex = Node.ImageIndex + 4;
		
		// See if we have project details to load
		if (Project != null)
		{
			// The project details contain a list of pre-defined registry paths to be included,
			// so insert nodes for each of those
			if (Project.GetRegistryKeys() != null)
			{
				foreach (RegistryKeyItem RegistryPath in Project.GetRegistryKeys())
				{
					AddKeyPath(Node, RegistryPath);
				}
			}
		}

		// Make sure we can see any paths we just loaded
		Node.Expand();
	}

	/// <summary>
	/// This inserts one node per backslash-separated component under the parent node and reuses
	/// nodes that already exist. For "HKEY_CURRENT_USER\Software\X", the new intermediate nodes get
	/// Inherited placeholder items with the paths "HKEY_CURRENT_USER" and
	/// "HKEY_CURRENT_USER\Software". The last node is then given the real item and its mode.
	/// </summary>
	private void AddKeyPath(TreeNode ParentNode, RegistryKeyItem RegistryPath)
	{
		// See if we already have a child node in this position and if not create one
		TreeNode Node = ParentNode;
		StringBuilder SubPath = new StringBuilder();
		foreach (string SubName in RegistryPath.CompletePath().Split('\\'))
		{
			// Create a component of the path and locate that within the existing nodes
			if (SubPath.Length != 0)
			{
				SubPath.Append("\\");
			}
			SubPath.Append(SubName);
			TreeNode FindNode = FindChildNode(Node, SubName);

			// If the node does not already exist we need to create a new one
			if (FindNode == null)
			{
				// Use the inherited graphical representation and assign the
				// path so far as the node's path (since components are added one by one)
				FindNode = Node.Nodes.Add(SubName);
				FindNode.ImageIndex = GetImageIndex(Peltaro.Deliverables.ThinAppHelper.DataContainer.IsolationModesExt.Inherited);
				FindNode.Tag = new RegistryKeyItem(SubPath.ToString(), Peltaro.Deliverables.ThinAppHelper.DataContainer.IsolationModesExt.Inherited);
				FindNode.SelectedImageIndex = FindNode.ImageIndex + 4;
			}

			// The found or created node will be used as the container for any child nodes
			Node = FindNode;
		}

		// Now we have the last node of the path we set the isolation state which
		// is used to set the correct graphical representation
		Node.ImageIndex = GetImageIndex(RegistryPath.GetIsolationMode());
		Node.SelectedImageIndex = Node.ImageIndex + 4;
		// The last node's tag is replaced by the project's own item, even when an earlier load
		// made a placeholder for this path.
		Node.Tag = RegistryPath;
	}

	private static TreeNode FindChildNode(TreeNode Node, string Name)
	{
		// Loop through all the children of a specified node and see if any match the name given
		TreeNode FindNode = null;
		foreach (TreeNode Subname in Node.Nodes)
		{
			// Node names are matched case-insensitively, so "software" and "Software" count as one
			// key.
			if (Subname.Text.ToLower() == Name.ToLower())
			{
				FindNode = Subname;
				break;
			}
		}
		
		// Return the outcome of the search
		return FindNode;
	}

	/// <summary>
	/// This maps an isolation mode to its normal icon slot in the tree image list (0 to 3). Any
	/// mode not listed gives -1.
	/// </summary>
	private int GetImageIndex(Peltaro.Deliverables.ThinAppHelper.DataContainer.IsolationModesExt State)
	{
		// Convert the ThinApp isolation states in to appropriate indexes within the
		// graphical representations within the tree image list
		switch (State)
		{
			case Peltaro.Deliverables.ThinAppHelper.DataContainer.IsolationModesExt.Inherited:
				return 3;

			case Peltaro.Deliverables.ThinAppHelper.DataContainer.IsolationModesExt.WriteCopy:
				return 2;

			case Peltaro.Deliverables.ThinAppHelper.DataContainer.IsolationModesExt.Merged:
				return 1;

			case Peltaro.Deliverables.ThinAppHelper.DataContainer.IsolationModesExt.Full:
				return 0;
		}
		
		return -1;
	}

	/// <summary>
	/// The project-level enum has no Inherited member, so the root node can only get Full, Merged
	/// or WriteCopy icons. Anything else gives -1.
	/// </summary>
	private int GetIsolationIndex(Peltaro.Deliverables.ThinAppHelper.DataContainer.IsolationModes State)
	{
		// Convert the ThinApp isolation states in to appropriate indexes within the
		// graphical representations within the tree image list
		switch (State)
		{
			case Peltaro.Deliverables.ThinAppHelper.DataContainer.IsolationModes.WriteCopy:
				return 2;

			case Peltaro.Deliverables.ThinAppHelper.DataContainer.IsolationModes.Merged:
				return 1;

			case Peltaro.Deliverables.ThinAppHelper.DataContainer.IsolationModes.Full:
				return 0;
		}

		return -1;
	}

	private void OnTreeNodeSelected(object sender, TreeViewEventArgs e)
	{
		// Update the list of values within the selected node
		treeView.SuspendLayout();
		try
		{
			treeView.Visible = false;
			TreeNode CurrentNode = treeView.SelectedNode;
			if (CurrentNode.Tag is RegistryKeyItem)
			{
				ShowKey(treeView.SelectedNode.Tag as RegistryKeyItem);
			}
			else
			{
				ShowKey((RegistryKeyItem)null);
			}
		}
		finally
		{
			treeView.ResumeLayout();
			treeView.Visible = true;
		}

		// Focus the tree view to give the impression it's still the control with focus
		treeView.Focus();

		// Update the availability of various commands
		SetSelectionState(SelectionState.Path);
	}

	private void SetSelectionState(SelectionState View)
	{
		this.selectionState = View;
		switch(this.selectionState)
		{
			case SelectionState.Path:
			case SelectionState.Value:
				removeButton.Enabled = true;
				break;
				
			case SelectionState.None:
				removeButton.Enabled = false;
				break;
		}
	}

	private void OnValueSelectionChanged(object sender, EventArgs e)
	{
		// Inspect the selected value within the list view
		propertyGrid.SelectedObject = null;
		// The property grid shows a value only when exactly one value is selected.
		if (valueListView.SelectedItems.Count != 1)
		{
			return;
		}
		RegistryValue StoredValue = valueListView.SelectedItems[0].Tag as RegistryValue;
		if (StoredValue == null)
		{
			return;
		}

		// If the selected value is valid update the property grid
		propertyGrid.SelectedObject = StoredValue;
		SetSelectionState(SelectionState.Value);
	}

	private void OnPropertyGridHelp(object sender, HelpEventArgs hlpevent)
	{
		// Launch the help page for registry paths as required
		PropertyGrid ItemGrid = sender as PropertyGrid;
		if (ItemGrid == null)
		{
			return;
		}

		if (ItemGrid.SelectedGridItem == null)
		{
			return;
		}

		ProcessStartInfo Psi = new ProcessStartInfo("http://registry-help.example/w/how_to_add_registry_paths_to_a_thinapp_package");
		Process.Start(Psi);
	}

	private void OnValueListMouseClick(object sender, MouseEventArgs e)
	{
		SetSelectionState(SelectionState.Value);
	}

	private void OnValueItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
	{
		SetSelectionState(SelectionState.Value);
	}

	private void OnNewKeyMenuClick(object sender, EventArgs e)
	{
		PromptAndAddKey();
	}

	private void OnRemoveMenuClick(object sender, EventArgs e)
	{
		RemoveSelectedNode();
	}

	private void OnPresetMenuClick(object sender, EventArgs e)
	{
		ToolStripDropDownItem DropDownItem = sender as ToolStripDropDownItem;
		if (DropDownItem == null)
		{
			return;
		}

		// Presets work only when the tree has exactly one root. Only that root's direct children
		// are compared with the menu item's text, ignoring case. A match just selects that child.
		// Otherwise the preset is added as a new key directly under the root.
		if (treeView.Nodes.Count != 1)
		{
			return;
		}

		TreeNode Root = treeView.Nodes[0];
		if (Root == null)
		{
			return;
		}

		foreach (TreeNode Node in Root.Nodes)
		{
			RegistryKeyItem RegistryPath = Node.Tag as RegistryKeyItem;
			if (RegistryPath != null)
			{
				if (RegistryPath.CompletePath().ToLower() == DropDownItem.ToString().ToLower())
				{
					treeView.SelectedNode = Node;
					return;
				}
			}
		}

		treeView.SelectedNode = Root;
		AddKeyNode(DropDownItem.ToString());
	}

	private void OnAddKeyMenuClick(object sender, EventArgs e)
	{
		PromptAndAddKey();
	}

	private void OnTreeNodeRightClick(object sender, TreeNodeMouseClickEventArgs e)
	{
		if (e.Button == MouseButtons.Right)
		{
			// A right-click selects the clicked node first, so the context menu acts on that node
			// and not on the earlier selection.
			treeView.SelectedNode = e.Node;
		}
	}
	#endregion

	private void OnAddStringValueClick(object sender, EventArgs e)
	{
		AddValue(RegistryType.String);
	}

	private void OnAddBinaryValueClick(object sender, EventArgs e)
	{
		AddValue(RegistryType.Binary);
	}

	private void OnAddDWordValueClick(object sender, EventArgs e)
	{
		AddValue(RegistryType.DWord);
	}

	private void OnAddQWordValueClick(object sender, EventArgs e)
	{
		AddValue(RegistryType.QWord);
	}

	private void OnAddMultiStringValueClick(object sender, EventArgs e)
	{
		AddValue(RegistryType.StringMulti);
	}

	private void OnAddExpandStringValueClick(object sender, EventArgs e)
	{
		AddValue(RegistryType.StringExpandable);
	}

	private void AddValue(RegistryType ValueType)
	{
		if ((AppSettings.GetCurrentProject() == null) || (AppSettings.GetCurrentProject().GetDetails() == null) || (AppSettings.GetCurrentProject().GetRegistryKeys() == null))
		{
			return;
		}

		// Ensure we have an editable structure
		TreeNode SelectedNode = treeView.SelectedNode;
		if (SelectedNode == null)
		{
			return;
		}
		
		// Ensure we have a valid registry path which may be edited
		RegistryKeyItem RegistryPath = SelectedNode.Tag as RegistryKeyItem;
		if (RegistryPath == null)
		{
			return;
		}

		// Prompt for the new name
		using (NameInputDialog PromptForName = new NameInputDialog("Enter the name for the new registry value"))
		{
			bool PromptForNameAgain = true;
			while (PromptForNameAgain)
			{
				if (PromptForName.ShowPrompt(PromptForName.GetEntry()) != DialogResult.OK)
				{
					return; // User changed their mind
				}

				// The prompt reopens while a value of that name already exists in this key.
				PromptForNameAgain = RegistryPath.ValueNameExists(PromptForName.GetEntry());
			}

			// Create the appropriate new value type and add
			RegistryValue New = RegistryValue.CreateDefault(PromptForName.GetEntry(), false, ValueType);
			if (New != null)
			{
				// Make sure when we add the first value the path state is updated if we are
				// currently using the default inherited behaviour so the containing
				// path is brought along with the project's isolation mode
				if ((RegistryPath.GetIsolationMode() == Peltaro.Deliverables.ThinAppHelper.DataContainer.IsolationModesExt.Inherited))
				{
					// A path still in Inherited mode first takes the project's isolation mode,
					// before the value is added. ApplyIsolationMode refuses Inherited for a path
					// that holds values, and the switch also adds the path to the project's
					// registry keys.
					this.ApplyIsolationMode(EnumParser.ConvertFrom(AppSettings.GetCurrentProject().GetDetails().RegistryIsolationMode));
				}

				// Add the value to the path and refresh the list of values in the UI
				RegistryPath.AddValue(New);
				ShowKey(RegistryPath);

				// Select the new value
				int SelectIndex = valueListView.Items.IndexOfKey(PromptForName.GetEntry());
				if (SelectIndex != -1)
				{
					valueListView.EnsureVisible(SelectIndex);
					valueListView.SelectedIndices.Add(SelectIndex);
				}

				// Refresh the calculated properties to include the new value
				RegistryPath.MarkModified();
			}
		}
	}

	private void OnPropertyValueChanged(object sender, PropertyValueChangedEventArgs e)
	{
		RegistryValue SelectedObject = propertyGrid.SelectedObject as RegistryValue;
		if ((selectedKey == null) || (SelectedObject == null))
		{
			return;
		}

		// Revert the name change when the new name is invalid or already used
		// by another value of the same path
		if (e.ChangedItem.Label == "Name")
		{
			string OldValue = e.OldValue as string;
			string NewValue = e.ChangedItem.Value as string;
			// The grid has already written the new name into the value. It is put back to the old
			// name so that a rejected rename leaves the value unchanged. The duplicate check is
			// case-insensitive, so a change of case alone, such as "Path" to "path", is allowed.
			SelectedObject.Name = OldValue;

			if ((OldValue == null) || (NewValue == null) || ((OldValue.ToLower() != NewValue.ToLower()) && selectedKey.ValueNameExists(NewValue)))
			{
				MessageBox.Show("Name already exists", "New name");
				return;
			}

			SelectedObject.Name = NewValue;
		}

		// Refresh the registry path, then refresh the UI to ensure
		// calculated properties are fully synchronised and highlight the changed value
		selectedKey.MarkModified();
		ShowKey(selectedKey);
		// The lookup uses the name after any revert, so it finds the value whether or not the
		// rename was accepted.
		int SelectIndex = valueListView.Items.IndexOfKey(SelectedObject.Name);
		if(SelectIndex != -1)
		{
			valueListView.EnsureVisible(SelectIndex);
			valueListView.SelectedIndices.Add(SelectIndex);
		}
	}

	private void OnExpandAllClick(object sender, EventArgs e)
	{
		TreeNode SelectedNode = treeView.SelectedNode;
		if (SelectedNode == null)
		{
			return;
		}

		try
		{
			// Expanding many nodes inside BeginUpdate and EndUpdate avoids a redraw for each node.
			treeView.BeginUpdate();
			SelectedNode.ExpandAll();
		}
		finally
		{
			treeView.EndUpdate();
		}
	}
}
