using System.Windows.Forms;

partial class RegistryTreeEditor
{
	/// <summary> 
	/// Required designer variable.
	/// </summary>
	private System.ComponentModel.IContainer components = null;

	/// <summary> 
	/// Clean up any resources being used.
	/// </summary>
	/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
	protected override void Dispose(bool disposing)
	{
		if (disposing && (components != null))
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	#region Component Designer generated code

	/// <summary> 
	/// Required method for Designer support - do not modify 
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
		this.components = new System.ComponentModel.Container();
		System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("HKEY_CLASSES_ROOT");
		System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("HKEY_USERS");
		System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("HKEY_CURRENT_USER");
		System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode("Registry", new System.Windows.Forms.TreeNode[] {
        treeNode3});
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RegistryTreeEditor));
		this.mainSplitter = new System.Windows.Forms.SplitContainer();
		this.treeView = new System.Windows.Forms.TreeView();
		this.treeContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
		this.expandAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.contextMenuSeparator = new System.Windows.Forms.ToolStripSeparator();
		this.newKeyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.presetsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.presetMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
		this.presetMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
		this.presetMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
		this.presetMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
		this.presetMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
		this.removeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.treeImageList = new System.Windows.Forms.ImageList(this.components);
		this.toolStripContainer = new System.Windows.Forms.ToolStripContainer();
		this.valueListView = new System.Windows.Forms.ListView();
		this.nameColumn = new System.Windows.Forms.ColumnHeader();
		this.typeColumn = new System.Windows.Forms.ColumnHeader();
		this.dataColumn = new System.Windows.Forms.ColumnHeader();
		this.valueContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
		this.addValueMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.addKeyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.valueMenuSeparator = new System.Windows.Forms.ToolStripSeparator();
		this.addStringValueMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.addBinaryValueMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.addDWordValueMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.addQWordValueMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.addMultiStringValueMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.addExpandStringValueMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.removeValueMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.stateImageList = new System.Windows.Forms.ImageList(this.components);
		this.bottomPanel = new System.Windows.Forms.Panel();
		this.pathLabel = new System.Windows.Forms.Label();
		this.propertyGrid = new System.Windows.Forms.PropertyGrid();
		this.toolStrip = new System.Windows.Forms.ToolStrip();
		this.inheritButton = new System.Windows.Forms.ToolStripButton();
		this.toolbarSeparatorA = new System.Windows.Forms.ToolStripSeparator();
		this.fullButton = new System.Windows.Forms.ToolStripButton();
		this.writeCopyButton = new System.Windows.Forms.ToolStripButton();
		this.mergedButton = new System.Windows.Forms.ToolStripButton();
		this.toolbarSeparatorB = new System.Windows.Forms.ToolStripSeparator();
		this.addKeyButton = new System.Windows.Forms.ToolStripButton();
		this.removeButton = new System.Windows.Forms.ToolStripButton();
		this.toolTip = new System.Windows.Forms.ToolTip(this.components);
		this.mainSplitter.Panel1.SuspendLayout();
		this.mainSplitter.Panel2.SuspendLayout();
		this.mainSplitter.SuspendLayout();
		this.treeContextMenu.SuspendLayout();
		this.toolStripContainer.ContentPanel.SuspendLayout();
		this.toolStripContainer.TopToolStripPanel.SuspendLayout();
		this.toolStripContainer.SuspendLayout();
		this.valueContextMenu.SuspendLayout();
		this.bottomPanel.SuspendLayout();
		this.toolStrip.SuspendLayout();
		this.SuspendLayout();
		// 
		// mainSplitter
		// 
		this.mainSplitter.Dock = System.Windows.Forms.DockStyle.Fill;
		this.mainSplitter.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
		this.mainSplitter.Location = new System.Drawing.Point(0, 0);
		this.mainSplitter.Name = "splitContainerTreeAndCommand";
		// 
		// mainSplitter.Panel1
		// 
		this.mainSplitter.Panel1.Controls.Add(this.treeView);
		// 
		// mainSplitter.Panel2
		// 
		this.mainSplitter.Panel2.Controls.Add(this.toolStripContainer);
		this.mainSplitter.Size = new System.Drawing.Size(464, 398);
		this.mainSplitter.SplitterDistance = 191;
		this.mainSplitter.TabIndex = 0;
		// 
		// treeView
		// 
		this.treeView.ContextMenuStrip = this.treeContextMenu;
		this.treeView.Dock = System.Windows.Forms.DockStyle.Fill;
		this.treeView.FullRowSelect = true;
		this.treeView.HotTracking = true;
		this.treeView.ImageIndex = 6;
		this.treeView.ImageList = this.treeImageList;
		this.treeView.Location = new System.Drawing.Point(0, 0);
		this.treeView.Name = "tvAssignments";
		treeNode1.Name = "Node1";
		treeNode1.Text = "HKEY_CLASSES_ROOT";
		treeNode2.ImageIndex = 5;
		treeNode2.Name = "Node2";
		treeNode2.Text = "HKEY_USERS";
		treeNode3.ImageIndex = 4;
		treeNode3.Name = "Node3";
		treeNode3.Text = "HKEY_CURRENT_USER";
		treeNode4.ImageIndex = 6;
		treeNode4.Name = "Node0";
		treeNode4.Text = "Registry";
		this.treeView.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
        treeNode1,
        treeNode2,
        treeNode4});
		this.treeView.SelectedImageIndex = 0;
		this.treeView.ShowRootLines = false;
		this.treeView.Size = new System.Drawing.Size(191, 398);
		this.treeView.TabIndex = 1;
		this.treeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.OnTreeNodeSelected);
		this.treeView.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.OnTreeNodeRightClick);
		// 
		// treeContextMenu
		// 
		this.treeContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.expandAllMenuItem,
        this.contextMenuSeparator,
        this.newKeyMenuItem,
        this.presetsMenuItem,
        this.removeMenuItem});
		this.treeContextMenu.Name = "cmAssigmentTreeView";
		this.treeContextMenu.Size = new System.Drawing.Size(188, 98);
		// 
		// expandAllMenuItem
		// 
		this.expandAllMenuItem.Name = "cmExpandTree";
		this.expandAllMenuItem.Size = new System.Drawing.Size(187, 22);
		this.expandAllMenuItem.Text = "Expand";
		this.expandAllMenuItem.Click += new System.EventHandler(this.OnExpandAllClick);
		// 
		// contextMenuSeparator
		// 
		this.contextMenuSeparator.Name = "cmTreeViewDelete";
		this.contextMenuSeparator.Size = new System.Drawing.Size(184, 6);
		// 
		// newKeyMenuItem
		// 
		this.newKeyMenuItem.Name = "cmTreeViewNew";
		this.newKeyMenuItem.Size = new System.Drawing.Size(187, 22);
		this.newKeyMenuItem.Text = "Add child";
		this.newKeyMenuItem.Click += new System.EventHandler(this.OnNewKeyMenuClick);
		// 
		// presetsMenuItem
		// 
		this.presetsMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.presetMenuItem1,
        this.presetMenuItem2,
        this.presetMenuItem3,
        this.presetMenuItem4,
        this.presetMenuItem5});
		this.presetsMenuItem.Name = "cmTreeViewSetState";
		this.presetsMenuItem.Size = new System.Drawing.Size(187, 22);
		this.presetsMenuItem.Text = "Set state to";
		// 
		// presetMenuItem1
		// 
		this.presetMenuItem1.Name = "cmTreeViewInherit";
		this.presetMenuItem1.Size = new System.Drawing.Size(208, 22);
		this.presetMenuItem1.Text = "Inherit";
		this.presetMenuItem1.Click += new System.EventHandler(this.OnPresetMenuClick);
		// 
		// presetMenuItem2
		// 
		this.presetMenuItem2.Name = "cmTreeViewOverrideInherit";
		this.presetMenuItem2.Size = new System.Drawing.Size(208, 22);
		this.presetMenuItem2.Text = "Ovr inherit";
		this.presetMenuItem2.Click += new System.EventHandler(this.OnPresetMenuClick);
		// 
		// presetMenuItem3
		// 
		this.presetMenuItem3.Name = "addSiblingToolStripMenuItem";
		this.presetMenuItem3.Size = new System.Drawing.Size(208, 22);
		this.presetMenuItem3.Text = "Remove";
		this.presetMenuItem3.Click += new System.EventHandler(this.OnPresetMenuClick);
		// 
		// presetMenuItem4
		// 
		this.presetMenuItem4.Name = "cmTreeViewWriteCopy";
		this.presetMenuItem4.Size = new System.Drawing.Size(208, 22);
		this.presetMenuItem4.Text = "Write copy";
		this.presetMenuItem4.Click += new System.EventHandler(this.OnPresetMenuClick);
		// 
		// presetMenuItem5
		// 
		this.presetMenuItem5.Name = "cmTreeViewMerge";
		this.presetMenuItem5.Size = new System.Drawing.Size(208, 22);
		this.presetMenuItem5.Text = "Merge";
		this.presetMenuItem5.Click += new System.EventHandler(this.OnPresetMenuClick);
		// 
		// removeMenuItem
		// 
		this.removeMenuItem.Name = "cmTreeViewRemove";
		this.removeMenuItem.Size = new System.Drawing.Size(187, 22);
		this.removeMenuItem.Text = "Remove";
		this.removeMenuItem.Click += new System.EventHandler(this.OnRemoveMenuClick);
		// 
		// treeImageList
		// 
		this.treeImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imTreeViewIcons.ImageStream")));
		this.treeImageList.TransparentColor = System.Drawing.Color.Fuchsia;
		this.treeImageList.Images.SetKeyName(0, "Full.ico");
		this.treeImageList.Images.SetKeyName(1, "Merged.ico");
		this.treeImageList.Images.SetKeyName(2, "WriteCopy.ico");
		this.treeImageList.Images.SetKeyName(3, "Inherited.ico");
		this.treeImageList.Images.SetKeyName(4, "FullSelected.ico");
		this.treeImageList.Images.SetKeyName(5, "Merged.ico");
		this.treeImageList.Images.SetKeyName(6, "Root.ico");
		this.treeImageList.Images.SetKeyName(7, "InheritSelected.ico");
		// 
		// toolStripContainer
		// 
		// 
		// toolStripContainer.ContentPanel
		// 
		this.toolStripContainer.ContentPanel.Controls.Add(this.valueListView);
		this.toolStripContainer.ContentPanel.Controls.Add(this.bottomPanel);
		this.toolStripContainer.ContentPanel.Size = new System.Drawing.Size(269, 373);
		this.toolStripContainer.Dock = System.Windows.Forms.DockStyle.Fill;
		this.toolStripContainer.Location = new System.Drawing.Point(0, 0);
		this.toolStripContainer.Name = "toolStripContainer1";
		this.toolStripContainer.Size = new System.Drawing.Size(269, 398);
		this.toolStripContainer.TabIndex = 17;
		this.toolStripContainer.Text = "toolStripContainer1";
		// 
		// toolStripContainer.TopToolStripPanel
		// 
		this.toolStripContainer.TopToolStripPanel.Controls.Add(this.toolStrip);
		// 
		// valueListView
		// 
		this.valueListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
        this.nameColumn,
        this.typeColumn,
        this.dataColumn});
		this.valueListView.ContextMenuStrip = this.valueContextMenu;
		this.valueListView.Dock = System.Windows.Forms.DockStyle.Fill;
		this.valueListView.FullRowSelect = true;
		this.valueListView.Location = new System.Drawing.Point(0, 0);
		this.valueListView.Name = "lvRegistryValues";
		this.valueListView.ShowGroups = false;
		this.valueListView.Size = new System.Drawing.Size(269, 202);
		this.valueListView.SmallImageList = this.stateImageList;
		this.valueListView.Sorting = System.Windows.Forms.SortOrder.Ascending;
		this.valueListView.StateImageList = this.stateImageList;
		this.valueListView.TabIndex = 4;
		this.valueListView.UseCompatibleStateImageBehavior = false;
		this.valueListView.View = System.Windows.Forms.View.Details;
		this.valueListView.MouseClick += new System.Windows.Forms.MouseEventHandler(this.OnValueListMouseClick);
		this.valueListView.SelectedIndexChanged += new System.EventHandler(this.OnValueSelectionChanged);
		this.valueListView.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.OnValueItemSelectionChanged);
		// 
		// nameColumn
		// 
		this.nameColumn.Text = "Name";
		this.nameColumn.Width = 120;
		// 
		// typeColumn
		// 
		this.typeColumn.Text = "Type";
		this.typeColumn.Width = 65;
		// 
		// dataColumn
		// 
		this.dataColumn.Text = "Data";
		this.dataColumn.Width = 385;
		// 
		// valueContextMenu
		// 
		this.valueContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.addValueMenuItem,
        this.removeValueMenuItem});
		this.valueContextMenu.Name = "cmRegistryValueNames";
		this.valueContextMenu.Size = new System.Drawing.Size(108, 48);
		// 
		// addValueMenuItem
		// 
		this.addValueMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.addKeyMenuItem,
        this.valueMenuSeparator,
        this.addStringValueMenuItem,
        this.addBinaryValueMenuItem,
        this.addDWordValueMenuItem,
        this.addQWordValueMenuItem,
        this.addMultiStringValueMenuItem,
        this.addExpandStringValueMenuItem});
		this.addValueMenuItem.Name = "cmNewValue";
		this.addValueMenuItem.Size = new System.Drawing.Size(107, 22);
		this.addValueMenuItem.Text = "&New";
		// 
		// addKeyMenuItem
		// 
		this.addKeyMenuItem.Name = "cmNewKey";
		this.addKeyMenuItem.Size = new System.Drawing.Size(198, 22);
		this.addKeyMenuItem.Text = "Key";
		this.addKeyMenuItem.Click += new System.EventHandler(this.OnAddKeyMenuClick);
		// 
		// valueMenuSeparator
		// 
		this.valueMenuSeparator.Name = "seperatorNameOperations";
		this.valueMenuSeparator.Size = new System.Drawing.Size(195, 6);
		// 
		// addStringValueMenuItem
		// 
		this.addStringValueMenuItem.Name = "cmEditString";
		this.addStringValueMenuItem.Size = new System.Drawing.Size(198, 22);
		this.addStringValueMenuItem.Text = "String (REG_SZ)";
		this.addStringValueMenuItem.Click += new System.EventHandler(this.OnAddStringValueClick);
		// 
		// addBinaryValueMenuItem
		// 
		this.addBinaryValueMenuItem.Name = "cmEditBinary";
		this.addBinaryValueMenuItem.Size = new System.Drawing.Size(198, 22);
		this.addBinaryValueMenuItem.Text = "Binary (REG_BIN)";
		this.addBinaryValueMenuItem.Click += new System.EventHandler(this.OnAddBinaryValueClick);
		// 
		// addDWordValueMenuItem
		// 
		this.addDWordValueMenuItem.Name = "cmEditDWord";
		this.addDWordValueMenuItem.Size = new System.Drawing.Size(198, 22);
		this.addDWordValueMenuItem.Text = "DWord (REG_DWORD)";
		this.addDWordValueMenuItem.Click += new System.EventHandler(this.OnAddDWordValueClick);
		// 
		// addQWordValueMenuItem
		// 
		this.addQWordValueMenuItem.Name = "cmEditQWord";
		this.addQWordValueMenuItem.Size = new System.Drawing.Size(198, 22);
		this.addQWordValueMenuItem.Text = "QWord (REG_QWORD)";
		this.addQWordValueMenuItem.Click += new System.EventHandler(this.OnAddQWordValueClick);
		// 
		// addMultiStringValueMenuItem
		// 
		this.addMultiStringValueMenuItem.Name = "cmEditMultiString";
		this.addMultiStringValueMenuItem.Size = new System.Drawing.Size(198, 22);
		this.addMultiStringValueMenuItem.Text = "Multi String (REG_MULTI_SZ)";
		this.addMultiStringValueMenuItem.Click += new System.EventHandler(this.OnAddMultiStringValueClick);
		// 
		// addExpandStringValueMenuItem
		// 
		this.addExpandStringValueMenuItem.Name = "cmEditExpandString";
		this.addExpandStringValueMenuItem.Size = new System.Drawing.Size(198, 22);
		this.addExpandStringValueMenuItem.Text = "Expanded String (REG_EXPAND_SZ)";
		this.addExpandStringValueMenuItem.Click += new System.EventHandler(this.OnAddExpandStringValueClick);
		// 
		// removeValueMenuItem
		// 
		this.removeValueMenuItem.Name = "cmRemoveRegistryValues";
		this.removeValueMenuItem.Size = new System.Drawing.Size(107, 22);
		this.removeValueMenuItem.Text = "Remove";
		this.removeValueMenuItem.Click += new System.EventHandler(this.OnRemoveClicked);
		// 
		// stateImageList
		// 
		this.stateImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imRegistryValueIcons.ImageStream")));
		this.stateImageList.TransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(2)))), ((int)(((byte)(252)))));
		this.stateImageList.Images.SetKeyName(0, "Value.ico");
		this.stateImageList.Images.SetKeyName(1, "String.ico");
		// 
		// bottomPanel
		// 
		this.bottomPanel.Controls.Add(this.pathLabel);
		this.bottomPanel.Controls.Add(this.propertyGrid);
		this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
		this.bottomPanel.Location = new System.Drawing.Point(0, 202);
		this.bottomPanel.Name = "panelRegistryValueProperties";
		this.bottomPanel.Size = new System.Drawing.Size(269, 171);
		this.bottomPanel.TabIndex = 3;
		// 
		// pathLabel
		// 
		this.pathLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
		this.pathLabel.Location = new System.Drawing.Point(3, 3);
		this.pathLabel.Name = "lbReferenceToSelectedPath";
		this.pathLabel.Size = new System.Drawing.Size(263, 17);
		this.pathLabel.TabIndex = 3;
		this.pathLabel.Text = "lbReferenceToSelectedPath";
		// 
		// propertyGrid
		// 
		this.propertyGrid.Dock = System.Windows.Forms.DockStyle.Bottom;
		this.propertyGrid.ImeMode = System.Windows.Forms.ImeMode.NoControl;
		this.propertyGrid.Location = new System.Drawing.Point(0, 23);
		this.propertyGrid.Name = "pgRegistryValueProperties";
		this.propertyGrid.PropertySort = System.Windows.Forms.PropertySort.Alphabetical;
		this.propertyGrid.Size = new System.Drawing.Size(269, 148);
		this.propertyGrid.TabIndex = 2;
		this.propertyGrid.ToolbarVisible = false;
		this.toolTip.SetToolTip(this.propertyGrid, "Ensure you escape any control characters such as \\ using a preceeding \\ for example" +
    " Hello\\\\World will be used as Hello\\World");
		this.propertyGrid.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.OnPropertyValueChanged);
		this.propertyGrid.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.OnPropertyGridHelp);
		// 
		// toolStrip
		// 
		this.toolStrip.Dock = System.Windows.Forms.DockStyle.None;
		this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
		this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.inheritButton,
        this.toolbarSeparatorA,
        this.fullButton,
        this.writeCopyButton,
        this.mergedButton,
        this.toolbarSeparatorB,
        this.addKeyButton,
        this.removeButton});
		this.toolStrip.Location = new System.Drawing.Point(3, 0);
		this.toolStrip.Name = "tsToolbar";
		this.toolStrip.Size = new System.Drawing.Size(153, 25);
		this.toolStrip.TabIndex = 0;
		// 
		// inheritButton
		// 
		this.inheritButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		this.inheritButton.Image = ((System.Drawing.Image)(resources.GetObject("tbbNew.Image")));
		this.inheritButton.ImageTransparentColor = System.Drawing.Color.Magenta;
		this.inheritButton.Name = "tbbNew";
		this.inheritButton.Size = new System.Drawing.Size(23, 22);
		this.inheritButton.Text = "&New";
		this.inheritButton.ToolTipText = "Create a new thinapp path";
		this.inheritButton.Click += new System.EventHandler(this.SetInheritedIsolation);
		// 
		// toolbarSeparatorA
		// 
		this.toolbarSeparatorA.Name = "tbbAssignmentSeperator";
		this.toolbarSeparatorA.Size = new System.Drawing.Size(6, 25);
		// 
		// fullButton
		// 
		this.fullButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		this.fullButton.Image = ((System.Drawing.Image)(resources.GetObject("tbbTreeUpdate.Image")));
		this.fullButton.ImageTransparentColor = System.Drawing.Color.Magenta;
		this.fullButton.Name = "tbbTreeUpdate";
		this.fullButton.Size = new System.Drawing.Size(23, 22);
		this.fullButton.Text = "Refresh";
		this.fullButton.Click += new System.EventHandler(this.SetFullIsolation);
		// 
		// writeCopyButton
		// 
		this.writeCopyButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		this.writeCopyButton.Image = ((System.Drawing.Image)(resources.GetObject("tbbInherit.Image")));
		this.writeCopyButton.ImageTransparentColor = System.Drawing.Color.Magenta;
		this.writeCopyButton.Name = "tbbInherit";
		this.writeCopyButton.Size = new System.Drawing.Size(23, 22);
		this.writeCopyButton.Text = "0";
		this.writeCopyButton.Click += new System.EventHandler(this.SetWriteCopyIsolation);
		// 
		// mergedButton
		// 
		this.mergedButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		this.mergedButton.Image = ((System.Drawing.Image)(resources.GetObject("tbbMerge.Image")));
		this.mergedButton.ImageTransparentColor = System.Drawing.Color.Magenta;
		this.mergedButton.Name = "tbbMerge";
		this.mergedButton.Size = new System.Drawing.Size(23, 22);
		this.mergedButton.Text = "1";
		this.mergedButton.Click += new System.EventHandler(this.SetMergedIsolation);
		// 
		// toolbarSeparatorB
		// 
		this.toolbarSeparatorB.Name = "tbbValueSeperator";
		this.toolbarSeparatorB.Size = new System.Drawing.Size(6, 25);
		// 
		// addKeyButton
		// 
		this.addKeyButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		this.addKeyButton.Image = ((System.Drawing.Image)(resources.GetObject("tbbRemove.Image")));
		this.addKeyButton.ImageTransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(4)))), ((int)(((byte)(2)))), ((int)(((byte)(252)))));
		this.addKeyButton.Name = "tbbRemove";
		this.addKeyButton.Size = new System.Drawing.Size(23, 22);
		this.addKeyButton.Text = "Add child";
		this.addKeyButton.Click += new System.EventHandler(this.OnAddKeyClicked);
		// 
		// removeButton
		// 
		this.removeButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
		this.removeButton.Image = ((System.Drawing.Image)(resources.GetObject("tbbSave.Image")));
		this.removeButton.ImageTransparentColor = System.Drawing.Color.Magenta;
		this.removeButton.Name = "tbbSave";
		this.removeButton.Size = new System.Drawing.Size(23, 22);
		this.removeButton.Text = "Remove";
		this.removeButton.Click += new System.EventHandler(this.OnRemoveClicked);
		// 
		// RegistryTreeEditor
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.Controls.Add(this.mainSplitter);
		this.Name = "ApplicationManagerControl";
		this.Size = new System.Drawing.Size(464, 398);
		this.mainSplitter.Panel1.ResumeLayout(false);
		this.mainSplitter.Panel2.ResumeLayout(false);
		this.mainSplitter.ResumeLayout(false);
		this.treeContextMenu.ResumeLayout(false);
		this.toolStripContainer.ContentPanel.ResumeLayout(false);
		this.toolStripContainer.TopToolStripPanel.ResumeLayout(false);
		this.toolStripContainer.TopToolStripPanel.PerformLayout();
		this.toolStripContainer.ResumeLayout(false);
		this.toolStripContainer.PerformLayout();
		this.valueContextMenu.ResumeLayout(false);
		this.bottomPanel.ResumeLayout(false);
		this.toolStrip.ResumeLayout(false);
		this.toolStrip.PerformLayout();
		this.ResumeLayout(false);

	}

	#endregion

	private SplitContainer mainSplitter;
	private TreeView treeView;
	private ToolStripContainer toolStripContainer;
	private ListView valueListView;
	private Panel bottomPanel;
	private PropertyGrid propertyGrid;
	private ContextMenuStrip treeContextMenu;
	private ToolStripSeparator contextMenuSeparator;
	private ToolStripMenuItem newKeyMenuItem;
	private ToolStripMenuItem presetsMenuItem;
	private ToolStripMenuItem presetMenuItem1;
	private ToolStripMenuItem presetMenuItem2;
	private ToolStripMenuItem presetMenuItem3;
	private ToolStripMenuItem presetMenuItem4;
	private ToolStripMenuItem presetMenuItem5;
	private ToolStripMenuItem removeMenuItem;
	private ImageList treeImageList;
	private ImageList stateImageList;
	private ToolTip toolTip;
	private ColumnHeader dataColumn;
	private ToolStrip toolStrip;
	private ToolStripButton inheritButton;
	private ToolStripSeparator toolbarSeparatorA;
	private ToolStripButton fullButton;
	private ToolStripButton writeCopyButton;
	private ToolStripButton mergedButton;
	private ToolStripSeparator toolbarSeparatorB;
	private ToolStripButton addKeyButton;
	private ToolStripButton removeButton;
	private ColumnHeader nameColumn;
	private ColumnHeader typeColumn;
	private ContextMenuStrip valueContextMenu;
	private ToolStripMenuItem addValueMenuItem;
	private ToolStripMenuItem addKeyMenuItem;
	private ToolStripSeparator valueMenuSeparator;
	private ToolStripMenuItem addStringValueMenuItem;
	private ToolStripMenuItem addBinaryValueMenuItem;
	private ToolStripMenuItem addDWordValueMenuItem;
	private ToolStripMenuItem addQWordValueMenuItem;
	private ToolStripMenuItem addMultiStringValueMenuItem;
	private ToolStripMenuItem addExpandStringValueMenuItem;
	private ToolStripMenuItem removeValueMenuItem;
	private ToolStripMenuItem expandAllMenuItem;
	private Label pathLabel;
}
