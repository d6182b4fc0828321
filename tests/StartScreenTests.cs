/*
 * Tests RecentProjectsPanel, SettingsForm and the AppSettings values behind them. The constructor
 * turns off the custom projects path and blanks the recent-location settings MRULocation1 to
 * MRULocation5. These settings live in Settings.Default and are shared by every panel, so each
 * test starts from an empty recent list. Opening a project through the panel updates that list and
 * the current project. RefreshFileList then redraws the panel's labels and list from the settings.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Peltaro.Deliverables.ThinAppHelper.Properties;
using Xunit;

/// <summary>
/// The recent projects panel, the settings window and AppSettings behind them.
/// </summary>
public class StartScreenTests
{
    private readonly RecentProjectsPanel panel = new RecentProjectsPanel();

    public StartScreenTests()
    {
        AppSettings.SetUseCustomProjectsPath(false);
        // Five slots, 1 to 5, the same ones the recent-list test reads back.
        for (int i = 1; i <= 5; i++)
            Settings.Default["MRULocation" + i] = "";
    }

    [Fact]
    public void OpeningAProjectUpdatesTheRecentList()
    {
        string parent = TestSupport.NewFolder();
        // Six projects are opened in turn, one more than the list holds, so the oldest, P0, drops
        // out.
        string[] dirs = new string[6];
        for (int i = 0; i < dirs.Length; i++)
        {
            dirs[i] = Path.Combine(parent, "P" + i);
            Directory.CreateDirectory(dirs[i]);
            File.WriteAllText(ProjectBuilder.GetProjectFilePath(dirs[i]), TestSupport.Settings);
            panel.OpenPath(dirs[i]);
        }
        // Slot 4 is overwritten with P2's path in upper case, and reopening P2 must find it
        // ignoring case, move it to the front and keep no second copy. After six opens the list is
        // P5,P4,P3,P2,P1, and reopening P2 gives P2,P5,P4,P3,P1.
        Settings.Default.MRULocation4 = dirs[2].ToUpper();
        panel.OpenPath(dirs[2]);

        Assert.Equal(dirs[2], AppSettings.GetCurrentProject().GetFullPath());
        Assert.Equal(new[] { dirs[2], dirs[5], dirs[4], dirs[3], dirs[1] },
            Enumerable.Range(1, 5).Select(i => (string)Settings.Default["MRULocation" + i]));
        // The panel shows the folder's last part as its name and the full path in the first link.
        // The projects folder is the parent of the newest recent entry.
        Assert.Equal("P2", TestSupport.Get<Label>(panel, "lblFolderName").Text);
        Assert.Equal(dirs[2], TestSupport.Get<LinkLabel>(panel, "lnkReserved1").Text);
        Assert.Equal(parent, AppSettings.GetProjectsFolder());
    }

    [Fact]
    public void LongPathsAreShortenedKeepingTheLastPart()
    {
        // A 40-character folder name makes the path long enough to be shortened.
        string dir = Path.Combine(TestSupport.NewFolder(), new string('a', 40), "App");
        Directory.CreateDirectory(dir);
        File.WriteAllText(ProjectBuilder.GetProjectFilePath(dir), TestSupport.Settings);
        panel.OpenPath(dir);
        panel.RefreshFileList();

        // The link keeps the first 51 characters, then a fixed text, then the separator and last
        // part as found in the path.
        Assert.Equal(dir.Substring(0, 51) + "-713615375/App", TestSupport.Get<LinkLabel>(panel, "lnkReserved1").Text);

        // A typed path with the other separator, and a text with none.
        AppSettings.SetUseCustomProjectsPath(true);
        // With backslash separators the shortened text keeps 46 characters and the backslash
        // before the last part.
        string typed = "C:\\" + new string('b', 50) + "\\Projects";
        AppSettings.SetCustomProjectsPath(typed);
        panel.RefreshFileList();
        Assert.Equal(typed.Substring(0, 46) + "-713615375\\Projects", TestSupport.Get<Label>(panel, "lblLastFolder").Text);
        // A text with no separator is shown whole even at 60 characters.
        AppSettings.SetCustomProjectsPath(new string('c', 60));
        panel.RefreshFileList();
        Assert.Equal(new string('c', 60), TestSupport.Get<Label>(panel, "lblLastFolder").Text);
    }

    [Fact]
    public void LastFolderListsOnlyProjects()
    {
        string parent = TestSupport.NewFolder();
        // Plain has no settings file and is left out; One and Two each have an empty one, which is
        // enough for them to be listed.
        Directory.CreateDirectory(Path.Combine(parent, "Plain"));
        foreach (string name in new[] { "One", "Two" })
        {
            Directory.CreateDirectory(Path.Combine(parent, name));
            File.WriteAllText(ProjectBuilder.GetProjectFilePath(Path.Combine(parent, name)), "");
        }
        AppSettings.SetUseCustomProjectsPath(true);
        AppSettings.SetCustomProjectsPath(parent);

        panel.RefreshFileList();

        // Order is not asserted, so the names are sorted before comparing.
        Assert.Equal(new[] { "One", "Two" }, TestSupport.Get<ListBox>(panel, "lstExpansions").Items.Cast<string>().OrderBy(n => n));
        Assert.Equal(parent, TestSupport.Get<Label>(panel, "lblLastFolder").Text);
    }

    [Fact]
    public void ProjectsFolderCases()
    {
        // With no custom path and no recent entry the projects folder is empty. With a recent
        // entry it is that entry's parent, and once the custom path is turned on that path takes
        // precedence.
        Assert.Equal("", AppSettings.GetProjectsFolder());
        Settings.Default.MRULocation1 = "/projects/App";
        Assert.Equal("/projects", AppSettings.GetProjectsFolder());
        AppSettings.SetUseCustomProjectsPath(true);
        AppSettings.SetCustomProjectsPath("/custom");
        Assert.Equal("/custom", AppSettings.GetProjectsFolder());
    }

    [Fact]
    public void SettingsWindowShowsAndSavesTheSettings()
    {
        // Settings are given known values so the form's initial display can be checked before any
        // edit.
        AppSettings.SetCustomProjectsPath("/a");
        AppSettings.SetSharedPath("/b");
        AppSettings.SetToolPath("/c");
        AppSettings.SetHideBuildScreens(false);
        AppSettings.SetHideBetaWarning(true);
        AppSettings.SetRegistryEnabled(true);
        using (SettingsForm form = new SettingsForm())
        {
            form.Show();
            Assert.Equal("/b", TestSupport.Get<TextBox>(form, "sharedPathTextBox").Text);
            // The checkbox shows the opposite of HideBetaWarning, which was set to true.
            Assert.False(TestSupport.Get<CheckBox>(form, "showBetaWarningCheckBox").Checked);
            // With the custom path turned off, its text box starts read-only.
            Assert.True(TestSupport.Get<TextBox>(form, "projectsPathTextBox").ReadOnly);

            // Choosing the custom radio button, editing every field and clicking OK saves them
            // all; checking the beta warning box stores HideBetaWarning as false.
            TestSupport.Get<RadioButton>(form, "customProjectsPathRadioButton").Checked = true;
            TestSupport.Get<TextBox>(form, "projectsPathTextBox").Text = "/x";
            TestSupport.Get<TextBox>(form, "sharedPathTextBox").Text = "/y";
            TestSupport.Get<TextBox>(form, "toolPathTextBox").Text = "/z";
            TestSupport.Get<CheckBox>(form, "hideBuildScreensCheckBox").Checked = true;
            TestSupport.Get<CheckBox>(form, "showBetaWarningCheckBox").Checked = true;
            TestSupport.Get<CheckBox>(form, "registryEnabledCheckBox").Checked = false;
            TestSupport.Get<Button>(form, "okButton").PerformClick();
        }
        Assert.True(AppSettings.GetUseCustomProjectsPath());
        Assert.Equal("/x", AppSettings.GetCustomProjectsPath());
        Assert.Equal("/y", AppSettings.GetSharedPath());
        Assert.Equal("/z", AppSettings.GetToolPath());
        Assert.True(AppSettings.GetHideBuildScreens());
        Assert.False(AppSettings.GetHideBetaWarning());
        Assert.False(AppSettings.IsRegistryEnabled());
    }
}
