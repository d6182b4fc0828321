/*
 * Builds the in-memory model of one project folder and lets callers query and edit it. The
 * constructor requires the folder and its project file to exist. It then loads the project
 * details, the executables keyed by string, a registry parser when that setting is on, and those
 * child directories whose names start and end with a fixed marker string. HasChanges combines the
 * dirty state of all these parts. GetDefaultExecutable picks an executable name by a fixed order
 * of preference.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.IO;
using Peltaro.Deliverables.ThinAppHelper.DataContainer;

/// <summary>
/// Loads one project folder: its details, executables, optional registry keys and the matching
/// child directories.
/// </summary>
public sealed partial class ProjectBuilder
{
    private String fullPath;
    private String fileName;
    private ProjectDetails details;
    private RegistryFileParser registryParser;
    /// <summary>
    /// Holds only the children that pass the marker test in LoadDirectories, and is assigned only
    /// when DirectoryDetails.Load returns a root.
    /// </summary>
    private List<DirectoryDetails> directories;
    /// <summary>
    /// Values may be null: HasChanges counts a null entry as a change and GetDefaultExecutable
    /// skips it.
    /// </summary>
    private Dictionary<String, ExecutableDetails> executables;

    public ProjectBuilder(string path)
    {
        fullPath = Path.GetFullPath(path);
        fileName = Path.GetFileName(path);

        // The folder must exist and contain the file named by GetProjectFilePath; otherwise
        // construction fails with a formatted message that includes the path.
        if (path == null || !Directory.Exists(path) || !File.Exists(GetProjectFilePath(path)))
        {
            throw new Exception(string.Format(StringTable.GetString(-713589241), path));
        }

        details = new ProjectDetails(path);

        executables = ExecutableDetails.LoadExecutables(path);

        // The registry parser exists only when parsing is enabled at construction time;
        // otherwise the registry key methods do nothing or return null.
        if (AppSettings.IsRegistryEnabled())
        {
            registryParser = new RegistryFileParser(path);
        }

        LoadDirectories(path);
    }

    private void LoadDirectories(string path)
    {
        DirectoryDetails root = DirectoryDetails.Load(path);
        if (root != null)
        {
            directories = new List<DirectoryDetails>();
            foreach (DirectoryDetails directory in root.GetChildren())
            {
                // The same string is tested as both prefix and suffix, so a name must start and
                // end with it; all other children are left out.
                if (directory.GetName().StartsWith(StringTable.GetString(-713592358)) && directory.GetName().EndsWith(StringTable.GetString(-713592358)))
                {
                    directories.Add(directory);
                }
            }
        }
    }

    public String GetFileName()
    {
        return fileName;
    }

    public String GetFullPath()
    {
        return fullPath;
    }

    public ProjectDetails GetDetails()
    {
        return details;
    }

    public Dictionary<string, ExecutableDetails> GetExecutables()
    {
        return executables;
    }

    public List<DirectoryDetails> GetDirectories()
    {
        return directories;
    }

    public List<RegistryKeyItem> GetRegistryKeys()
    {
        if (registryParser == null)
        {
            return null;
        }

        return registryParser.GetItems();
    }

    /// <summary>
    /// Walks the top-level directories in order. A top-level match removes itself by being passed
    /// null; otherwise each entry is asked to remove the target from beneath it. The first success
    /// ends the search, and an unmatched target changes nothing.
    /// </summary>
    public void RemoveDirectory(DirectoryDetails target)
    {
        foreach (DirectoryDetails directory in GetDirectories())
        {
            if (directory == target)
            {
                directory.Remove(null);
                return;
            }

            if (directory.Remove(target))
            {
                return;
            }
        }
    }

    public bool HasChanges()
    {
        // Uses |= instead of returning early, so every part's IsDirty or HasChanges call runs even
        // after a change is found.
        bool changed = details.IsDirty();

        foreach (DirectoryDetails directory in GetDirectories())
        {
            changed |= directory.IsDirty();
        }

        // The setting is read again here, so registry changes count only while registry parsing is
        // still enabled in the settings.
        if (AppSettings.IsRegistryEnabled() && registryParser != null)
        {
            changed |= registryParser.HasChanges();
        }

        {
            List<ExecutableDetails> executableList = new List<ExecutableDetails>(GetExecutables().Values);
            foreach (ExecutableDetails executable in executableList)
            {
                if (executable != null)
                {
                    changed |= executable.IsDirty();
                }
                else
                {
                    // A null executable entry is treated as a change.
                    changed = true;
                }
            }

            return changed;
        }
    }

    public bool IsReadOnly()
    {
        return details.IsManagedByThinAppHelper();
    }

    /// <summary>
    /// Combines the folder with a fixed file name; the constructor requires this file to exist.
    /// </summary>
    public static string GetProjectFilePath(string path)
    {
        return Path.Combine(path, StringTable.GetString(-713592430));
    }

    internal void AddRegistryKey(RegistryKeyItem item)
    {
        if (registryParser == null || item == null)
        {
            return;
        }

        registryParser.AddSection(item);
    }

    internal void RemoveRegistryKey(RegistryKeyItem item)
    {
        if (registryParser == null || item == null)
        {
            return;
        }

        // Removes by the item's complete path, passed as a prefix, rather than by the item object.
        registryParser.RemoveByPrefix(item.CompletePath());
    }

    /// <summary>
    /// Preference order: the Shortcut of the first enabled executable whose shortcut names a
    /// disabled executable; then the last disabled executable with such a shortcut; then the last
    /// enabled one with the fixed extension; then the last enabled root container; then a fixed
    /// fallback. Example: A is disabled and named "App.exe", and B is enabled with Shortcut
    /// "app.exe". The first pass collects "app.exe", B matches it, and "app.exe" is returned at
    /// once.
    /// </summary>
    internal string GetDefaultExecutable()
    {
        string rootExecutable = string.Empty;
        string matchingExtensionExecutable = string.Empty;
        string disabledShortcutExecutable = string.Empty;

        // Names are lower-cased here and shortcuts are lower-cased below, so the match ignores
        // case.
        List<string> disabledNames = new List<string>();
        List<string> keys = new List<string>(executables.Keys);
        foreach (string key in keys)
        {
            ExecutableDetails executable = executables[key];
            if (executable != null && executable.Disabled == Peltaro.Deliverables.ThinAppHelper.DataContainer.YesNoEnum.Yes)
            {
                disabledNames.Add(executable.ExecutableName.ToLower());
            }
        }

        foreach (string key in keys)
        {
            ExecutableDetails executable = executables[key];
            if (executable != null)
            {
                if (executable.Disabled == YesNoEnum.No)
                {
                    if (executable.RootContainer)
                    {
                        rootExecutable = executable.ExecutableName;
                    }

                    // Later matches overwrite earlier ones, so the last qualifying executable in
                    // enumeration order wins.
                    if (Path.GetExtension(executable.ExecutableName).ToUpper() == StringTable.GetString(-713592444))
                    {
                        matchingExtensionExecutable = executable.ExecutableName;
                    }
                }

                // An enabled match returns immediately, while a disabled match is only remembered;
                // this is why shortcut matches outrank every other rule.
                if (!string.IsNullOrEmpty(executable.Shortcut) && disabledNames.Contains(executable.Shortcut.ToLower()))
                {
                    if (executable.Disabled == YesNoEnum.No)
                    {
                        return executable.Shortcut;
                    }
                    else
                    {
                        disabledShortcutExecutable = executable.ExecutableName;
                    }
                }
            }
        }

        if (!string.IsNullOrEmpty(disabledShortcutExecutable))
        {
            return disabledShortcutExecutable;
        }

        if (!string.IsNullOrEmpty(matchingExtensionExecutable))
        {
            return matchingExtensionExecutable;
        }

        if (!string.IsNullOrEmpty(rootExecutable))
        {
            return rootExecutable;
        }

        // Returned when nothing qualifies, including when there are no executables.
        return StringTable.GetString(-713592399);
    }
}
