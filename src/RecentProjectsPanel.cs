/*
 * Shows the current project, five recent-location links and the subfolders of the projects folder,
 * and opens a project when one of them is double-clicked. RefreshAll registers the panel's update
 * methods with AppSettings and fills both lists. UpdateMruUI rebuilds the links from the five
 * MRULocation settings, and RefreshFileList rebuilds the folder list. Every open goes through
 * OpenPath. The backup and explorer icons act on AppSettings' current project.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

public sealed partial class RecentProjectsPanel : UserControl
{
    #region MruLocation class

    sealed partial class MruLocation
    {
        private string path;
        private string name;

        /// <summary>
        /// A null, empty or nonexistent location leaves both fields null, so ToString and FullName
        /// return null for that entry.
        /// </summary>
        public MruLocation(string location)
        {
            if (string.IsNullOrEmpty(location)) return;
            if (!Directory.Exists(location)) return;
            name = RecentProjectsPanel.ShortenPath(location);
            path = location;
        }

        public override string ToString()
        {
            return ShortName();
        }

        public string ShortName()
        {
            return name;
        }

        public string FullName()
        {
            return path;
        }
    }

    #endregion

    /// <summary>
    /// Raised with the sender and null event data when the last-folder label is double-clicked.
    /// Handlers are added and removed under the panel's lock.
    /// </summary>
    private EventHandler MruUpdated;

	public RecentProjectsPanel() 
	{
		InitializeComponent(); 
	}

	public void RefreshAll()
	{
		// After these registrations AppSettings can call UpdateCurrentFolder and UpdateMruUI
		// itself. The two direct calls that follow fill the panel once now.
		AppSettings.AddStartHandler(new AppSettings.AppStartHandler(UpdateCurrentFolder));
		AppSettings.AddStateHandler(new AppSettings.AppStateHandler(UpdateMruUI));
		UpdateMruUI();
		RefreshFileList();
	}

	private void UpdateCurrentFolder(ProjectBuilder project)
	{
		// The placeholder text and hidden buttons are set first, so a null project leaves the panel
		// in its no-project state.
		lblFolderName.Text = StringTable.Get(-713592821);
		pnlBackup.Visible = false;
		pnlOpenExplorer.Visible = false;
		if (project != null)
		{
			// Clears the list selection so that no folder entry looks picked while a project is
			// open.
			lstExpansions.SelectedIndex = -1;
			lblFolderName.Text = project.GetFileName();
			pnlBackup.Visible = true;
			pnlOpenExplorer.Visible = true;
		}
	}

	/// <summary>
	/// Texts shorter than 55 characters pass unchanged. Otherwise the tail from the last separator
	/// is kept, with the string-table marker in front of it. If that tail is 50 characters or
	/// fewer, the first 55 minus its length characters are also kept before the marker. For an
	/// 80-character path whose last separator is at index 70, the tail is 10 characters and the
	/// first 45 are kept.
	/// </summary>
	private static string ShortenPath(string text)
	{
		if (text.Length < 55) return text;
		int lastIndexOfSlash = text.LastIndexOfAny(new char[] { '\\', '/' });
		// A text with no separator at all is shown unchanged.
		if (lastIndexOfSlash == -1) return text;
		if ((text.Length - lastIndexOfSlash) > 50)
			return StringTable.Get(-713615375) + text.Substring(lastIndexOfSlash);
		return text.Substring(0, 55 - (text.Length - lastIndexOfSlash)) + StringTable.Get(-713615375) + text.Substring(lastIndexOfSlash);
	}

	/// <summary>
	/// Matches the AppStateHandler signature. The project passed in is ignored because the
	/// parameterless overload reads the current project itself.
	/// </summary>
	private void UpdateMruUI(ProjectBuilder project)
	{
		UpdateMruUI();
	}

	public void OpenPath(string path)
	{
		// The links are redrawn only when the project opened. A failed open leaves the panel as it
		// was.
		if (AppSettings.OpenProject(path))
		{
			UpdateMruUI();
		}
	}

	private void UpdateMruUI()
	{
		lblFolderName.Text = AppSettings.GetCurrentProject() == null ? StringTable.Get(-713592794) : AppSettings.GetCurrentProject().GetFileName();
		// Each of the five settings slots feeds one link, and the link's Text and tooltip are
		// derived from that slot. An empty or missing slot therefore gives a link with no text.
		lnkReserved1.Tag = new MruLocation(Peltaro.Deliverables.ThinAppHelper.Properties.Settings.Default.MRULocation1);
		lnkReserved2.Tag = new MruLocation(Peltaro.Deliverables.ThinAppHelper.Properties.Settings.Default.MRULocation2);
		lnkReserved3.Tag = new MruLocation(Peltaro.Deliverables.ThinAppHelper.Properties.Settings.Default.MRULocation3);
		lnkReserved4.Tag = new MruLocation(Peltaro.Deliverables.ThinAppHelper.Properties.Settings.Default.MRULocation4);
		lnkReserved5.Tag = new MruLocation(Peltaro.Deliverables.ThinAppHelper.Properties.Settings.Default.MRULocation5);
		lnkReserved1.Text = lnkReserved1.Tag.ToString();
		lnkReserved2.Text = lnkReserved2.Tag.ToString();
		lnkReserved3.Text = lnkReserved3.Tag.ToString();
		lnkReserved4.Text = lnkReserved4.Tag.ToString();
		lnkReserved5.Text = lnkReserved5.Tag.ToString();
		ttMru.SetToolTip(lnkReserved1, Peltaro.Deliverables.ThinAppHelper.Properties.Settings.Default.MRULocation1 + StringTable.Get(-713591872));
		ttMru.SetToolTip(lnkReserved2, Peltaro.Deliverables.ThinAppHelper.Properties.Settings.Default.MRULocation2 + StringTable.Get(-713591872));
		ttMru.SetToolTip(lnkReserved3, Peltaro.Deliverables.ThinAppHelper.Properties.Settings.Default.MRULocation3 + StringTable.Get(-713591872));
		ttMru.SetToolTip(lnkReserved4, Peltaro.Deliverables.ThinAppHelper.Properties.Settings.Default.MRULocation4 + StringTable.Get(-713591872));
		ttMru.SetToolTip(lnkReserved5, Peltaro.Deliverables.ThinAppHelper.Properties.Settings.Default.MRULocation5 + StringTable.Get(-713591872));
	}

	public void RefreshFileList()
	{
		// Show last
		lblLastFolder.Text = ShortenPath(AppSettings.GetProjectsFolder());
		ttMru.SetToolTip(lblLastFolder, AppSettings.GetProjectsFolder() + StringTable.Get(-713591810));

		// Show files
		string[] files = AppSettings.GetMatchingDirectories(AppSettings.GetProjectsFolder());
		lstExpansions.SuspendLayout();
		try
		{
			// The list stays hidden while it is refilled. The finally block shows it again even if
			// the loop throws.
			lstExpansions.Visible = false;
			lstExpansions.SelectedIndex = -1;
			lstExpansions.Items.Clear();
			// A null result leaves the list empty.
			if (files != null) foreach (string file in files)
				{
					// Only folder names are stored. The double-click handler rebuilds the full
					// path from GetProjectsFolder.
					lstExpansions.Items.Add(Path.GetFileName(file));
				}
		}
		finally
		{
			lstExpansions.ResumeLayout();
			lstExpansions.Visible = true;
		}
	}

	#region Events
	private void lnkReserved_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
	{
		// A single click only focuses the link. Opening happens on double-click.
		LinkLabel label = (sender as LinkLabel);
		if (label != null) label.Focus();
	}

	private void lnkReserved_DoubleClick(object sender, EventArgs e)
	{
		LinkLabel label = (sender as LinkLabel);
		MruLocation link = null;
		// Senders that are not link labels, or whose Tag is not an MruLocation, are ignored.
		if (label != null && label.Tag is MruLocation) link = label.Tag as MruLocation;
		if (link != null)
		{
			OpenPath(link.FullName());
		}
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void AddChangedHandler(EventHandler value)
	{
		MruUpdated += value;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void RemoveChangedHandler(EventHandler value)
	{
		MruUpdated -= value;
	}

	private void lblLastFolder_DoubleClick(object sender, EventArgs e)
	{
		// Handlers receive null as the event data.
		if (MruUpdated != null) MruUpdated(sender, null);
	}

	private void lstExpansions_DoubleClick(object sender, EventArgs e)
	{
		if (lstExpansions.SelectedItem == null) return;
		// Relies on GetProjectsFolder still naming the folder the list was filled from.
		OpenPath(Path.Combine(AppSettings.GetProjectsFolder(), lstExpansions.SelectedItem.ToString()));
	}

	private void btnReload_Click(object sender, EventArgs e)
	{
		RefreshFileList();
	}

	/// <summary>
	/// Reloads the folder list. It does not open anything.
	/// </summary>
	private void ctxMruList_OpenExplorer_Click(object sender, EventArgs e)
	{
		RefreshFileList();
	}

	private void lstExpansions_Backup_Click(object sender, EventArgs e)
	{
		// BackupProject's checks and target folder read the shared path from AppSettings again.
		// This caller passes that same value as backupPath.
		BackupProject(AppSettings.GetCurrentProject(), AppSettings.GetSharedPath());
	}

	private void lstExpansions_OpenExplorer_Click(object sender, EventArgs e)
	{
		AppSettings.OpenExplorer();
	}
	#endregion

	/// <summary>
	/// Shows an error box and stops if the project is null or its folder doesn't exist, or if the
	/// shared path is empty or not a folder. Otherwise it zips the project folder into the shared
	/// path. The archive is named from the project's file name, an underscore, and the current
	/// local year, month, day, hour and minute joined by underscores.
	/// </summary>
	private void BackupProject(ProjectBuilder project, string backupPath)
	{
		// Chech for exists & write
		if (project == null || !Directory.Exists(project.GetFullPath()))
		{
			MessageBox.Show(StringTable.Get(-713591935), StringTable.Get(-713606527), MessageBoxButtons.OK, MessageBoxIcon.Hand);
			return;
		}
		if (string.IsNullOrEmpty(AppSettings.GetSharedPath()) || !Directory.Exists(AppSettings.GetSharedPath()))
		{
			MessageBox.Show(StringTable.Get(-713591980), StringTable.Get(-713606527), MessageBoxButtons.OK, MessageBoxIcon.Hand);
			return;
		}
		// Backup
		DeployForm.BackupFolder(
			project.GetFullPath(),
			Path.Combine(AppSettings.GetSharedPath(), project.GetFileName() + "_" + DateTime.Now.ToString("yyyy_MM_dd_HH_mm") + ".zip"));
	}
}
