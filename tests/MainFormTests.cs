/*
 * Drives MainForm the way a user would. A project is opened through the form's recent projects
 * panel, which makes it AppSettings' current project. The tests then check that each tab's control
 * is bound to that same project instance and that edits made in the form mark it as changed.
 * Controls are reached by their field names through TestSupport.Get, and the form is shown before
 * anything is opened.
 */
using System.Linq;
using System.Windows.Forms;
using Peltaro.Deliverables.ThinAppHelper.DataContainer;
using Xunit;

/// <summary>
/// The main window joining the panel and the tabs.
/// </summary>
public class MainFormTests
{
    /// <summary>
    /// Reads AppSettings' current project after the panel opens the folder, so the assertions
    /// compare against the very instance the form displays.
    /// </summary>
    private static ProjectBuilder OpenThroughPanel(MainForm form)
    {
        TestSupport.Get<RecentProjectsPanel>(form, "recentProjectsPanel").OpenPath(TestSupport.CreateProject());
        return AppSettings.GetCurrentProject();
    }

    [Fact]
    public void OpenedProjectShowsInEveryTab()
    {
        using (MainForm form = new MainForm())
        {
            form.Show();
            ProjectBuilder project = OpenThroughPanel(form);

            Assert.Same(project.GetDetails(), TestSupport.Get<PropertyGrid>(form, "detailsGrid").SelectedObject);
            ListBox executables = TestSupport.Get<ListBox>(form, "executablesList");
            // Items are compared as sorted text because the list order is not asserted.
            Assert.Equal(new[] { "Demo.dat", "Main.exe" }, executables.Items.Cast<object>().Select(e => e.ToString()).OrderBy(n => n));
            executables.SelectedIndex = 0;
            // Selecting an executable must put that same item object into the executable grid.
            Assert.Same(executables.SelectedItem, TestSupport.Get<PropertyGrid>(form, "executableGrid").SelectedObject);
            ListBox folders = TestSupport.Get<ListBox>(form, "foldersList");
            Assert.Equal(TestSupport.KeptFolder, folders.GetItemText(folders.Items[0]));
            TreeView registry = TestSupport.Get<TreeView>(TestSupport.Get<RegistryTreeEditor>(form, "registryEditor"), "treeView");
            Assert.Equal(project.GetFileName(), registry.Nodes[0].Text);

            // Tab index 2 is selected before the only kept folder is selected and removed; the
            // removal must both empty the list and mark the project changed.
            TestSupport.Get<TabControl>(form, "tabControl").SelectedIndex = 2;
            folders.SelectedIndex = 0;
            TestSupport.Get<Button>(form, "removeFolderButton").PerformClick();
            Assert.Empty(folders.Items);
            Assert.True(project.HasChanges());
        }
    }

    [Fact]
    public void ChangedSettingMarksTheProjectChanged()
    {
        using (MainForm form = new MainForm())
        {
            form.Show();
            ProjectBuilder project = OpenThroughPanel(form);
            Assert.False(project.HasChanges());

            PropertyGrid grid = TestSupport.Get<PropertyGrid>(form, "detailsGrid");
            // The property is changed directly, then the grid's OnPropertyValueChanged is invoked
            // through TestSupport.Call as a user edit would raise it, and the form's handler must
            // flag the project as changed.
            project.GetDetails().CompressionType = CompressionTypes.Small;
            TestSupport.Call(grid, "OnPropertyValueChanged", new PropertyValueChangedEventArgs(null, CompressionTypes.Fast));
            Assert.True(project.HasChanges());
        }
    }
}
