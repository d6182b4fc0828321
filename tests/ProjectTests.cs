/*
 * Covers ProjectBuilder over a project folder made by TestSupport.CreateProject. The tests check
 * what opening reads from the settings file, what Build writes back, and which removed folders end
 * up in the user's trash. They also cover the report written under _BuildLogs, how the default
 * executable is chosen, and what counts as a change. Saved results are reread with a separate
 * ConfigFile, so values are checked as stored rather than as held in memory. EnumParser's string
 * and integer conversions, with their fallbacks, are checked at the end.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Peltaro.Deliverables.ThinAppHelper.DataContainer;
using Xunit;

/// <summary>
/// Opening and saving a project folder through ProjectBuilder.
/// </summary>
public class ProjectTests
{
    [Fact]
    public void OpensTheSettingsExecutablesAndKeptFolders()
    {
        ProjectBuilder project = new ProjectBuilder(TestSupport.CreateProject());

        Assert.Equal("bin", project.GetDetails().OutDir);
        Assert.Equal("Demo", project.GetDetails().SandboxName);
        Assert.Equal(new[] { "Demo.dat", "Main.exe" }, project.GetExecutables().Keys.OrderBy(k => k));
        // Demo.dat is flagged as the root container, and Main.exe's Shortcut names it; a freshly
        // opened project reports no changes.
        Assert.True(project.GetExecutables()["Demo.dat"].RootContainer);
        Assert.Equal("Demo.dat", project.GetExecutables()["Main.exe"].Shortcut);
        Assert.Equal(new[] { TestSupport.KeptFolder }, project.GetDirectories().Select(d => d.GetName()));
        Assert.False(project.HasChanges());
    }

    [Fact]
    public void BuildWritesTheSettingsBackAndTrashesRemovedFolders()
    {
        // Disabled=0 in the default settings becomes Disabled=Yes, so the project opens with a
        // disabled executable; Main.exe is then set to No, and Build must store that as 0.
        string dir = TestSupport.CreateProject(TestSupport.Settings.Replace("Disabled=0", "Disabled=Yes"));
        // A folder with a unique name is added beside the fixture's kept folder, so removing it
        // leaves TestSupport.KeptFolder in place; the fixed text around the GUID is used as it
        // stands.
        string keptName = "-713592358" + Guid.NewGuid().ToString("N") + "-713592358";
        Directory.CreateDirectory(Path.Combine(dir, keptName));
        ProjectBuilder project = new ProjectBuilder(dir);
        project.GetExecutables()["Main.exe"].Disabled = YesNoEnum.No;
        project.RemoveDirectory(project.GetDirectories().Single(d => d.GetName() == keptName));
        Assert.True(project.HasChanges());

        // Build returns true on success; removing a folder and changing one executable were enough
        // for HasChanges to be true beforehand.
        Assert.True(project.Build());

        ConfigFile ini = new ConfigFile(ProjectBuilder.GetProjectFilePath(dir), true);
        // After Build the file is marked as managed and Main.exe is stored with Disabled 0, its
        // Shortcut kept and its StartDirectory empty. The root container Demo.dat gets a
        // StartDirectory under OutDir bin and an empty Shortcut, and compression is written by
        // name. The project then reads as read-only and unchanged.
        Assert.Equal("TRUE", ini.ReadStringOrEmpty("BuildOptions", "ManagedByThinAppHelper"));
        Assert.Equal("0", ini.ReadStringOrEmpty("Main.exe", "Disabled"));
        Assert.Equal("Demo.dat", ini.ReadStringOrEmpty("Main.exe", "Shortcut"));
        Assert.Equal("", ini.ReadStringOrEmpty("Main.exe", "StartDirectory"));
        Assert.Equal(Path.Combine("bin", "-713596769"), ini.ReadStringOrEmpty("Demo.dat", "StartDirectory"));
        Assert.Equal("", ini.ReadStringOrEmpty("Demo.dat", "Shortcut"));
        Assert.Equal("Fast", ini.ReadStringOrEmpty("Compression", "CompressionType"));
        Assert.True(project.IsReadOnly());
        Assert.False(project.HasChanges());

        // The removed folder must have moved from the project into the per-user trash under HOME,
        // and it is deleted from there afterwards; the kept folder must remain in the project.
        string trashed = Path.Combine(Environment.GetEnvironmentVariable("HOME"), ".local/share/Trash/files", keptName);
        Assert.False(Directory.Exists(Path.Combine(dir, keptName)));
        Assert.True(Directory.Exists(trashed));
        Directory.Delete(trashed);
        Assert.True(Directory.Exists(Path.Combine(dir, TestSupport.KeptFolder)));
        // The report written after the removal must not list the removed folder.
        Assert.True(project.WriteReport());
        Assert.DoesNotContain(keptName, File.ReadAllText(Directory.GetFiles(Path.Combine(dir, "_BuildLogs")).Single()));
    }

    [Fact]
    public void BuildInitialisesTheDefaultExecutable()
    {
        // Only one executable exists, and with its root-container flag turned off nothing
        // qualifies as the default. Build must therefore add the fallback section and point
        // Tool.exe's Shortcut at it.
        string dir = TestSupport.CreateProject("[BuildOptions]\r\nOutDir=out\r\n\r\n[Tool.exe]\r\nSource=x\r\nStartDirectory=out\r\n");
        ProjectBuilder project = new ProjectBuilder(dir);
        project.GetExecutables()["Tool.exe"].RootContainer = false;

        Assert.True(project.Build());

        ConfigFile ini = new ConfigFile(ProjectBuilder.GetProjectFilePath(dir), true);
        // The added section gets a Source under %ProgramFilesDir% and a StartDirectory under this
        // project's OutDir, out.
        Assert.Equal("%ProgramFilesDir%/", ini.ReadStringOrEmpty("-713592399", "Source"));
        Assert.Equal(Path.Combine("out", "-713596769"), ini.ReadStringOrEmpty("-713592399", "StartDirectory"));
        Assert.Equal("-713592399", ini.ReadStringOrEmpty("Tool.exe", "Shortcut"));
    }

    [Fact]
    public void WriteReportListsFoldersAndExecutables()
    {
        string dir = TestSupport.CreateProject();
        ProjectBuilder project = new ProjectBuilder(dir);

        Assert.True(project.WriteReport());

        string report = File.ReadAllText(Directory.GetFiles(Path.Combine(dir, "_BuildLogs")).Single());
        // The report gives the project path, the full path of each kept folder and, for each
        // executable, its name and its Disabled setting.
        Assert.Contains("Project path:  " + project.GetFullPath(), report);
        Assert.Contains(Path.Combine(project.GetFullPath(), TestSupport.KeptFolder), report);
        Assert.Contains("Exelutable: Main.exe", report);
        Assert.Contains("Disabled: No", report);
    }

    [Fact]
    public void DefaultExecutableFollowsItsPriorities()
    {
        ProjectBuilder project = new ProjectBuilder(TestSupport.CreateProject());
        ExecutableDetails main = project.GetExecutables()["Main.exe"];
        ExecutableDetails root = project.GetExecutables()["Demo.dat"];

        // The enabled root container, when no shortcut points at a disabled executable.
        Assert.Equal("Demo.dat", project.GetDefaultExecutable());

        // An enabled executable whose shortcut names a disabled one: that shortcut.
        root.Disabled = YesNoEnum.Yes;
        // Main.exe is enabled, and its Shortcut, Demo.dat from the settings, names the now
        // disabled root, so that shortcut text is returned.
        Assert.Equal("Demo.dat", project.GetDefaultExecutable());
        root.ExecutableName = "Data.dat";
        main.Shortcut = "DATA.DAT";
        // The shortcut is matched to an executable name ignoring case, and the result is the
        // shortcut text as written, DATA.DAT, not the executable's own name.
        Assert.Equal("DATA.DAT", project.GetDefaultExecutable());

        // A disabled executable with such a shortcut comes next.
        main.Disabled = YesNoEnum.Yes;
        main.Shortcut = "Data.dat";
        // Once Main.exe is also disabled, its own name is returned rather than its shortcut.
        Assert.Equal("Main.exe", project.GetDefaultExecutable());

        // Nothing fits: the fixed fallback name.
        main.Shortcut = "";
        Assert.Equal("-713592399", project.GetDefaultExecutable());
    }

    [Fact]
    public void HasChangesSeesEveryPart()
    {
        // Registry support is switched on before any project is opened, since the last case adds a
        // registry key.
        AppSettings.SetRegistryEnabled(true);
        Func<ProjectBuilder> open = () => new ProjectBuilder(TestSupport.CreateProject());
        ProjectBuilder project = open();
        // Each case opens a fresh project and changes one part only: the details object, one
        // executable's field, or the registry key list.
        project.GetDetails().MarkDirty();
        Assert.True(project.HasChanges());

        project = open();
        project.GetExecutables()["Main.exe"].Icon = "icon.ico";
        Assert.True(project.HasChanges());

        project = open();
        project.AddRegistryKey(new RegistryKeyItem("HKEY_USERS\\X", IsolationModesExt.Full));
        Assert.True(project.HasChanges());
    }

    [Fact]
    public void FolderWithoutSettingsFileIsRefused()
    {
        // A new empty folder has no settings file, so the constructor throws; Assert.Throws
        // demands exactly Exception, not a subclass.
        Assert.Throws<Exception>(() => new ProjectBuilder(TestSupport.NewFolder()));
    }

    [Fact]
    public void DuplicateSectionsStopOnlyWhenTheUserSaysStop()
    {
        // The settings text gets a second [Main.exe] section with a different Source.
        string dir = TestSupport.CreateProject(TestSupport.Settings + "\r\n[Main.exe]\r\nSource=other.exe\r\n");
        using (DialogAnswerer answerer = new DialogAnswerer { Answer = DialogResult.No })
        {
            // Answering No to the duplicate prompt lets loading go on, and the first section's
            // Source is the one kept.
            Assert.Equal("%ProgramFilesDir%\\Demo\\Main.exe", new ProjectBuilder(dir).GetExecutables()["Main.exe"].Source);
            answerer.Answer = DialogResult.Yes;
            // Answering Yes stops the load with an Exception; one prompt appears per open, two in
            // all.
            Assert.Throws<Exception>(() => new ProjectBuilder(dir));
            Assert.Equal(2, answerer.MessageBoxes);
        }
    }

    [Fact]
    public void EnumParserFallsBack()
    {
        // Names parse ignoring case and a numeric string maps by value. Null, empty, unknown names
        // and out-of-range numbers such as 7 or -1 give the supplied fallback, and integer input
        // behaves the same way.
        Assert.Equal(CompressionTypes.Small, EnumParser.ConvertStringToEnum("small", CompressionTypes.Fast));
        Assert.Equal(YesNoEnum.Yes, EnumParser.ConvertStringToEnum("1", YesNoEnum.No));
        Assert.Equal(CompressionTypes.Fast, EnumParser.ConvertStringToEnum((string)null, CompressionTypes.Fast));
        Assert.Equal(CompressionTypes.Fast, EnumParser.ConvertStringToEnum("", CompressionTypes.Fast));
        Assert.Equal(CompressionTypes.Fast, EnumParser.ConvertStringToEnum("Huge", CompressionTypes.Fast));
        Assert.Equal(YesNoEnum.No, EnumParser.ConvertStringToEnum("7", YesNoEnum.No));
        Assert.Equal(MSIInstallAllUsersEnum.BasedOnRight, EnumParser.ConvertStringToEnum(2, MSIInstallAllUsersEnum.PerMachine));
        Assert.Equal(MSIInstallAllUsersEnum.PerMachine, EnumParser.ConvertStringToEnum(-1, MSIInstallAllUsersEnum.PerMachine));

        // Isolation modes convert both ways, Inherited becoming WriteCopy. Registry type names
        // parse ignoring case, REG_NONE is reported as Unknown, and the undefined hive has an
        // empty name.
        Assert.Equal(IsolationModes.Merged, EnumParser.ConvertFrom(IsolationModesExt.Merged));
        Assert.Equal(IsolationModes.WriteCopy, EnumParser.ConvertFrom(IsolationModesExt.Inherited));
        Assert.Equal(IsolationModesExt.Full, EnumParser.ConvertFrom(IsolationModes.Full));
        Assert.Equal(RegistryType.StringMulti, EnumParser.ParseRegistryType("reg_multi_sz"));
        Assert.Equal(RegistryType.Unknown, EnumParser.ParseRegistryType("REG_NONE"));
        Assert.Equal("REG_QWORD", EnumParser.ToRegistryTypeName(RegistryType.QWord));
        Assert.Equal("", EnumParser.GetHiveName(RegistryHiveType.UNDEFINED));
        Assert.Equal("HKEY_USERS", EnumParser.GetHiveName(RegistryHiveType.HKEY_USERS));
    }
}
