/*
 * Main window that shows the current project and routes menu actions to it. The constructor
 * subscribes to build output and registers ShowProject as the AppSettings start handler;
 * ShowProject fills the grids, lists and registry editor. Save, build, folder removal and close
 * all act on AppSettings.GetCurrentProject(), and Dispose removes the output listener added at
 * construction.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Peltaro.Deliverables.ThinAppHelper.DataContainer;

/// <summary>
/// The main window: the recent projects on the left, the open project's settings, executables,
/// folders, registry and build output in tabs on the right.
/// </summary>
public sealed class MainForm : Form
{
    private MenuStrip menuStrip;
    private RecentProjectsPanel recentProjectsPanel;
    private TabControl tabControl;
    private PropertyGrid detailsGrid;
    private ListBox executablesList;
    private PropertyGrid executableGrid;
    private ListBox foldersList;
    private Button removeFolderButton;
    private RegistryTreeEditor registryEditor;
    private TextBox outputTextBox;
    /// <summary>
    /// Kept so Dispose can remove the same delegate that was registered.
    /// </summary>
    private ProcessRunnerForm.StatusHandler outputHandler;

    public MainForm()
    {
        InitializeComponent();
        outputHandler = new ProcessRunnerForm.StatusHandler(OnOutputLine);
        ProcessRunnerForm.AddGlobalStatusListener(outputHandler);
        AppSettings.AddStartHandler(new AppSettings.AppStartHandler(ShowProject));
        // A change in the recent projects panel opens the settings dialog, as the Settings menu
        // item does.
        recentProjectsPanel.AddChangedHandler(new EventHandler(OnSettingsClick));
        recentProjectsPanel.RefreshAll();
    }

    private void ShowProject(ProjectBuilder project)
    {
        detailsGrid.SelectedObject = project.GetDetails();
        // Cleared first so the grid does not keep showing an executable of the previous project.
        executableGrid.SelectedObject = null;
        executablesList.Items.Clear();
        foreach (ExecutableDetails executable in project.GetExecutables().Values)
        {
            executablesList.Items.Add(executable);
        }
        foldersList.Items.Clear();
        foreach (DirectoryDetails directory in project.GetDirectories())
        {
            foldersList.Items.Add(directory);
        }
        registryEditor.ShowProject(project);
    }

    private void OnOutputLine(string text)
    {
        // BeginInvoke posts the append to the text box's UI thread without waiting, so lines may
        // come from any thread.
        outputTextBox.BeginInvoke(new MethodInvoker(delegate { outputTextBox.AppendText(text + Environment.NewLine); }));
    }

    private void OnOpenClick(object sender, EventArgs e)
    {
        string path = PathPicker.SelectPath(string.Empty);
        if (path != null)
        {
            recentProjectsPanel.OpenPath(path);
        }
    }

    private void OnSaveClick(object sender, EventArgs e)
    {
        ProjectBuilder project = AppSettings.GetCurrentProject();
        // The report is written only when ShowProgress returns true.
        if (project != null && BuildForm.ShowProgress(project))
        {
            project.WriteReport();
        }
    }

    private void OnBuildClick(object sender, EventArgs e)
    {
        ProjectBuilder project = AppSettings.GetCurrentProject();
        if (project != null)
        {
            ProcessRunnerForm.ShowSplash(project.GetFullPath());
        }
    }

    private void OnSettingsClick(object sender, EventArgs e)
    {
        SettingsForm.ShowSettings();
        recentProjectsPanel.RefreshFileList();
    }

    private void OnExitClick(object sender, EventArgs e)
    {
        Close();
    }

    /// <summary>
    /// Any edit in the details grid marks the shown project details dirty.
    /// </summary>
    private void OnDetailsValueChanged(object sender, PropertyValueChangedEventArgs e)
    {
        ((ProjectDetails)detailsGrid.SelectedObject).MarkDirty();
    }

    private void OnExecutableSelected(object sender, EventArgs e)
    {
        executableGrid.SelectedObject = executablesList.SelectedItem;
    }

    private void OnFolderFormat(object sender, ListControlConvertEventArgs e)
    {
        e.Value = ((DirectoryDetails)e.ListItem).GetName();
    }

    private void OnRemoveFolderClick(object sender, EventArgs e)
    {
        ProjectBuilder project = AppSettings.GetCurrentProject();
        DirectoryDetails directory = foldersList.SelectedItem as DirectoryDetails;
        if (project != null && directory != null)
        {
            project.RemoveDirectory(directory);
            foldersList.Items.Remove(directory);
        }
    }

    private void OnMainFormClosing(object sender, FormClosingEventArgs e)
    {
        ProjectBuilder project = AppSettings.GetCurrentProject();
        if (project == null || !project.HasChanges())
        {
            return;
        }
        DialogResult result = MessageBox.Show("Save changes?", Text, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
        if (result == DialogResult.Yes)
        {
            OnSaveClick(sender, e);
        }
        // Yes saves and then closes, No closes without saving, Cancel keeps the window open.
        e.Cancel = result == DialogResult.Cancel;
    }

    protected override void Dispose(bool disposing)
    {
        ProcessRunnerForm.RemoveGlobalStatusListener(outputHandler);
        base.Dispose(disposing);
    }

    /// <summary>
    /// Controls are added in the given order, and WinForms docks the last added first, so callers
    /// list the Fill control before its Left or Bottom neighbour.
    /// </summary>
    private void AddTab(string text, params Control[] controls)
    {
        TabPage page = new TabPage(text);
        page.Controls.AddRange(controls);
        tabControl.TabPages.Add(page);
    }

    /// <summary>
    /// The same docking rule applies to the form: the menu strip docks at the top first, the panel
    /// takes the left, and the tab control fills what remains.
    /// </summary>
    private void InitializeComponent()
    {
        menuStrip = new MenuStrip();
        recentProjectsPanel = new RecentProjectsPanel();
        tabControl = new TabControl();
        detailsGrid = new PropertyGrid();
        executablesList = new ListBox();
        executableGrid = new PropertyGrid();
        foldersList = new ListBox();
        removeFolderButton = new Button();
        registryEditor = new RegistryTreeEditor();
        outputTextBox = new TextBox();
        SuspendLayout();

        ToolStripMenuItem projectMenu = new ToolStripMenuItem("Project");
        projectMenu.DropDownItems.Add("Open...", null, new EventHandler(OnOpenClick));
        projectMenu.DropDownItems.Add("Save", null, new EventHandler(OnSaveClick));
        projectMenu.DropDownItems.Add("Build package...", null, new EventHandler(OnBuildClick));
        projectMenu.DropDownItems.Add("Settings...", null, new EventHandler(OnSettingsClick));
        projectMenu.DropDownItems.Add("Exit", null, new EventHandler(OnExitClick));
        menuStrip.Items.Add(projectMenu);

        recentProjectsPanel.Dock = DockStyle.Left;

        detailsGrid.Dock = DockStyle.Fill;
        detailsGrid.PropertyValueChanged += new PropertyValueChangedEventHandler(OnDetailsValueChanged);

        executablesList.Dock = DockStyle.Left;
        executablesList.Width = 180;
        executablesList.SelectedIndexChanged += new EventHandler(OnExecutableSelected);
        executableGrid.Dock = DockStyle.Fill;

        foldersList.Dock = DockStyle.Fill;
        foldersList.FormattingEnabled = true;
        foldersList.Format += new ListControlConvertEventHandler(OnFolderFormat);
        removeFolderButton.Dock = DockStyle.Bottom;
        removeFolderButton.Text = "Remove";
        removeFolderButton.Click += new EventHandler(OnRemoveFolderClick);

        registryEditor.Dock = DockStyle.Fill;

        outputTextBox.Dock = DockStyle.Fill;
        outputTextBox.Multiline = true;
        outputTextBox.ReadOnly = true;
        outputTextBox.ScrollBars = ScrollBars.Both;

        tabControl.Dock = DockStyle.Fill;
        AddTab("Project", detailsGrid);
        AddTab("Executables", executableGrid, executablesList);
        AddTab("Folders", foldersList, removeFolderButton);
        AddTab("Registry", registryEditor);
        AddTab("Output", outputTextBox);

        ClientSize = new Size(1100, 640);
        Controls.Add(tabControl);
        Controls.Add(recentProjectsPanel);
        Controls.Add(menuStrip);
        MainMenuStrip = menuStrip;
        Text = "Package Helper";
        FormClosing += new FormClosingEventHandler(OnMainFormClosing);
        ResumeLayout(false);
        PerformLayout();
    }
}
