public sealed partial class RecentProjectsPanel : System.Windows.Forms.UserControl
{
    #region Designer generated

    protected override void Dispose(bool disposing)
    {
        if (disposing) {
            if (components != null) components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RecentProjectsPanel));
		this.grpMruList = new System.Windows.Forms.GroupBox();
		this.btnReload = new System.Windows.Forms.Button();
		this.lblCurrentFolder = new System.Windows.Forms.Label();
		this.lblLastFolder = new System.Windows.Forms.Label();
		this.lstExpansions = new System.Windows.Forms.ListBox();
		this.grpMru = new System.Windows.Forms.GroupBox();
		this.lnkReserved5 = new System.Windows.Forms.LinkLabel();
		this.lnkReserved4 = new System.Windows.Forms.LinkLabel();
		this.lnkReserved3 = new System.Windows.Forms.LinkLabel();
		this.lnkReserved2 = new System.Windows.Forms.LinkLabel();
		this.lnkReserved1 = new System.Windows.Forms.LinkLabel();
		this.grpCurrentFolder = new System.Windows.Forms.GroupBox();
		this.pnlBackup = new System.Windows.Forms.Panel();
		this.pnlOpenExplorer = new System.Windows.Forms.Panel();
		this.lblFolderName = new System.Windows.Forms.Label();
		this.ttMru = new System.Windows.Forms.ToolTip(this.components);
		this.ctxMruList = new System.Windows.Forms.ContextMenuStrip(this.components);
		this.ctxMruList_OpenExplorer = new System.Windows.Forms.ToolStripMenuItem();
		this.grpMruList.SuspendLayout();
		this.grpMru.SuspendLayout();
		this.grpCurrentFolder.SuspendLayout();
		this.ctxMruList.SuspendLayout();
		this.SuspendLayout();
		// 
		// grpMruList
		// 
		this.grpMruList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
					| System.Windows.Forms.AnchorStyles.Left)
					| System.Windows.Forms.AnchorStyles.Right)));
		this.grpMruList.Controls.Add(this.btnReload);
		this.grpMruList.Controls.Add(this.lblCurrentFolder);
		this.grpMruList.Controls.Add(this.lblLastFolder);
		this.grpMruList.Controls.Add(this.lstExpansions);
		this.grpMruList.Location = new System.Drawing.Point(3, 144);
		this.grpMruList.Name = "grpMruList";
		this.grpMruList.Size = new System.Drawing.Size(471, 241);
		this.grpMruList.TabIndex = 4;
		this.grpMruList.TabStop = false;
		this.grpMruList.Text = "Previous Thinstalls";
		// 
		// btnReload
		// 
		this.btnReload.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.btnReload.FlatAppearance.BorderSize = 0;
		this.btnReload.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		this.btnReload.Image = ((System.Drawing.Image)(resources.GetObject("btnReload.Image")));
		this.btnReload.Location = new System.Drawing.Point(446, 17);
		this.btnReload.Name = "btnReload";
		this.btnReload.Size = new System.Drawing.Size(16, 16);
		this.btnReload.TabIndex = 3;
		this.ttMru.SetToolTip(this.btnReload, "Refresh Last Folder");
		this.btnReload.UseVisualStyleBackColor = true;
		this.btnReload.Click += new System.EventHandler(this.btnReload_Click);
		// 
		// lblCurrentFolder
		// 
		this.lblCurrentFolder.AutoSize = true;
		this.lblCurrentFolder.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.lblCurrentFolder.Location = new System.Drawing.Point(17, 20);
		this.lblCurrentFolder.Name = "lblCurrentFolder";
		this.lblCurrentFolder.Size = new System.Drawing.Size(72, 13);
		this.lblCurrentFolder.TabIndex = 2;
		this.lblCurrentFolder.Text = "Last Folder :";
		// 
		// lblLastFolder
		// 
		this.lblLastFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
					| System.Windows.Forms.AnchorStyles.Right)));
		this.lblLastFolder.Location = new System.Drawing.Point(95, 20);
		this.lblLastFolder.Name = "lblLastFolder";
		this.lblLastFolder.Size = new System.Drawing.Size(342, 13);
		this.lblLastFolder.TabIndex = 1;
		this.lblLastFolder.Text = "lblLastFolder";
		this.ttMru.SetToolTip(this.lblLastFolder, ".");
		this.lblLastFolder.DoubleClick += new System.EventHandler(this.lblLastFolder_DoubleClick);
		// 
		// lstExpansions
		// 
		this.lstExpansions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
					| System.Windows.Forms.AnchorStyles.Left) 
					| System.Windows.Forms.AnchorStyles.Right)));
		this.lstExpansions.FormattingEnabled = true;
		this.lstExpansions.IntegralHeight = false;
		this.lstExpansions.Location = new System.Drawing.Point(20, 36);
		this.lstExpansions.Name = "lstExpansions";
		this.lstExpansions.Size = new System.Drawing.Size(442, 199);
		this.lstExpansions.TabIndex = 0;
		this.lstExpansions.DoubleClick += new System.EventHandler(this.lstExpansions_DoubleClick);
		// 
		// grpMru
		// 
		this.grpMru.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
					| System.Windows.Forms.AnchorStyles.Right)));
		this.grpMru.Controls.Add(this.lnkReserved5);
		this.grpMru.Controls.Add(this.lnkReserved4);
		this.grpMru.Controls.Add(this.lnkReserved3);
		this.grpMru.Controls.Add(this.lnkReserved2);
		this.grpMru.Controls.Add(this.lnkReserved1);
		this.grpMru.Location = new System.Drawing.Point(3, 48);
		this.grpMru.Name = "grpMru";
		this.grpMru.Size = new System.Drawing.Size(468, 90);
		this.grpMru.TabIndex = 5;
		this.grpMru.TabStop = false;
		this.grpMru.Text = "Project Folders";
		// 
		// lnkReserved5
		// 
		this.lnkReserved5.AutoSize = true;
		this.lnkReserved5.Location = new System.Drawing.Point(17, 68);
		this.lnkReserved5.Name = "lnkReserved5";
		this.lnkReserved5.Size = new System.Drawing.Size(79, 13);
		this.lnkReserved5.TabIndex = 5;
		this.lnkReserved5.TabStop = true;
		this.lnkReserved5.Text = "lnkReserved5";
		this.ttMru.SetToolTip(this.lnkReserved5, "Reverved for future use");
		this.lnkReserved5.DoubleClick += new System.EventHandler(this.lnkReserved_DoubleClick);
		this.lnkReserved5.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkReserved_LinkClicked);
		// 
		// lnkReserved4
		// 
		this.lnkReserved4.AutoSize = true;
		this.lnkReserved4.Location = new System.Drawing.Point(17, 55);
		this.lnkReserved4.Name = "lnkReserved4";
		this.lnkReserved4.Size = new System.Drawing.Size(79, 13);
		this.lnkReserved4.TabIndex = 4;
		this.lnkReserved4.TabStop = true;
		this.lnkReserved4.Text = "lnkReserved4";
		this.ttMru.SetToolTip(this.lnkReserved4, "Reverved for future use");
		this.lnkReserved4.DoubleClick += new System.EventHandler(this.lnkReserved_DoubleClick);
		this.lnkReserved4.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkReserved_LinkClicked);
		// 
		// lnkReserved3
		// 
		this.lnkReserved3.AutoSize = true;
		this.lnkReserved3.Location = new System.Drawing.Point(17, 42);
		this.lnkReserved3.Name = "lnkReserved3";
		this.lnkReserved3.Size = new System.Drawing.Size(79, 13);
		this.lnkReserved3.TabIndex = 3;
		this.lnkReserved3.TabStop = true;
		this.lnkReserved3.Text = "lnkReserved3";
		this.ttMru.SetToolTip(this.lnkReserved3, "Reverved for future use");
		this.lnkReserved3.DoubleClick += new System.EventHandler(this.lnkReserved_DoubleClick);
		this.lnkReserved3.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkReserved_LinkClicked);
		// 
		// lnkReserved2
		// 
		this.lnkReserved2.AutoSize = true;
		this.lnkReserved2.Location = new System.Drawing.Point(17, 29);
		this.lnkReserved2.Name = "lnkReserved2";
		this.lnkReserved2.Size = new System.Drawing.Size(79, 13);
		this.lnkReserved2.TabIndex = 2;
		this.lnkReserved2.TabStop = true;
		this.lnkReserved2.Text = "lnkReserved2";
		this.ttMru.SetToolTip(this.lnkReserved2, "Reverved for future use");
		this.lnkReserved2.DoubleClick += new System.EventHandler(this.lnkReserved_DoubleClick);
		this.lnkReserved2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkReserved_LinkClicked);
		// 
		// lnkReserved1
		// 
		this.lnkReserved1.AutoSize = true;
		this.lnkReserved1.Location = new System.Drawing.Point(17, 16);
		this.lnkReserved1.Name = "lnkReserved1";
		this.lnkReserved1.Size = new System.Drawing.Size(79, 13);
		this.lnkReserved1.TabIndex = 1;
		this.lnkReserved1.TabStop = true;
		this.lnkReserved1.Text = "lnkReserved1";
		this.ttMru.SetToolTip(this.lnkReserved1, "Reverved for future use");
		this.lnkReserved1.DoubleClick += new System.EventHandler(this.lnkReserved_DoubleClick);
		this.lnkReserved1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkReserved_LinkClicked);
		// 
		// grpCurrentFolder
		// 
		this.grpCurrentFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
					| System.Windows.Forms.AnchorStyles.Right)));
		this.grpCurrentFolder.Controls.Add(this.pnlBackup);
		this.grpCurrentFolder.Controls.Add(this.pnlOpenExplorer);
		this.grpCurrentFolder.Controls.Add(this.lblFolderName);
		this.grpCurrentFolder.Location = new System.Drawing.Point(3, 3);
		this.grpCurrentFolder.Name = "grpCurrentFolder";
		this.grpCurrentFolder.Size = new System.Drawing.Size(468, 39);
		this.grpCurrentFolder.TabIndex = 6;
		this.grpCurrentFolder.TabStop = false;
		this.grpCurrentFolder.Text = "Current Project Folder";
		// 
		// pnlBackup
		// 
		this.pnlBackup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.pnlBackup.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlBackup.BackgroundImage")));
		this.pnlBackup.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
		this.pnlBackup.Location = new System.Drawing.Point(424, 15);
		this.pnlBackup.Name = "pnlBackup";
		this.pnlBackup.Size = new System.Drawing.Size(16, 16);
		this.pnlBackup.TabIndex = 3;
		this.ttMru.SetToolTip(this.pnlBackup, "Backup as Zip");
		this.pnlBackup.Visible = false;
		this.pnlBackup.Click += new System.EventHandler(this.lstExpansions_Backup_Click);
		// 
		// pnlOpenExplorer
		// 
		this.pnlOpenExplorer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
		this.pnlOpenExplorer.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pnlOpenExplorer.BackgroundImage")));
		this.pnlOpenExplorer.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
		this.pnlOpenExplorer.Location = new System.Drawing.Point(446, 15);
		this.pnlOpenExplorer.Name = "pnlOpenExplorer";
		this.pnlOpenExplorer.Size = new System.Drawing.Size(16, 16);
		this.pnlOpenExplorer.TabIndex = 2;
		this.ttMru.SetToolTip(this.pnlOpenExplorer, "Open in Explorer");
		this.pnlOpenExplorer.Visible = false;
		this.pnlOpenExplorer.Click += new System.EventHandler(this.lstExpansions_OpenExplorer_Click);
		// 
		// lblFolderName
		// 
		this.lblFolderName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
					| System.Windows.Forms.AnchorStyles.Right)));
		this.lblFolderName.Location = new System.Drawing.Point(17, 15);
		this.lblFolderName.Name = "lblFolderName";
		this.lblFolderName.Size = new System.Drawing.Size(401, 16);
		this.lblFolderName.TabIndex = 0;
		this.lblFolderName.Text = "lblFolderName";
		// 
		// ctxMruList
		// 
		this.ctxMruList.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.ctxMruList_OpenExplorer});
		this.ctxMruList.Name = "ctxMruList";
		this.ctxMruList.Size = new System.Drawing.Size(114, 26);
		// 
		// ctxMruList_OpenExplorer
		// 
		this.ctxMruList_OpenExplorer.Name = "ctxMruList_OpenExplorer";
		this.ctxMruList_OpenExplorer.Size = new System.Drawing.Size(113, 22);
		this.ctxMruList_OpenExplorer.Text = "&Open...";
		this.ctxMruList_OpenExplorer.Click += new System.EventHandler(this.ctxMruList_OpenExplorer_Click);
		// 
		// AssemblyMRUList
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.Controls.Add(this.grpCurrentFolder);
		this.Controls.Add(this.grpMru);
		this.Controls.Add(this.grpMruList);
		this.Name = "AssemblyMRUList";
		this.Size = new System.Drawing.Size(474, 388);
		this.grpMruList.ResumeLayout(false);
		this.grpMruList.PerformLayout();
		this.grpMru.ResumeLayout(false);
		this.grpMru.PerformLayout();
		this.grpCurrentFolder.ResumeLayout(false);
		this.ctxMruList.ResumeLayout(false);
		this.ResumeLayout(false);
	}

	#endregion

	private System.ComponentModel.IContainer components;
	private System.Windows.Forms.GroupBox grpMruList;
	private System.Windows.Forms.ListBox lstExpansions;
	private System.Windows.Forms.GroupBox grpMru;
	private System.Windows.Forms.LinkLabel lnkReserved5;
	private System.Windows.Forms.LinkLabel lnkReserved4;
	private System.Windows.Forms.LinkLabel lnkReserved3;
	private System.Windows.Forms.LinkLabel lnkReserved2;
	private System.Windows.Forms.LinkLabel lnkReserved1;
	private System.Windows.Forms.Label lblLastFolder;
	private System.Windows.Forms.Label lblCurrentFolder;
	private System.Windows.Forms.GroupBox grpCurrentFolder;
	private System.Windows.Forms.Panel pnlBackup;
	private System.Windows.Forms.Panel pnlOpenExplorer;
	private System.Windows.Forms.Label lblFolderName;
	private System.Windows.Forms.ToolTip ttMru;
	private System.Windows.Forms.ContextMenuStrip ctxMruList;
	private System.Windows.Forms.ToolStripMenuItem ctxMruList_OpenExplorer;
	private System.Windows.Forms.Button btnReload;
}
