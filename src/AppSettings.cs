/*
 * Keeps the application's per-user options in the generated Settings store and tracks the one open
 * project as static state. OpenProject builds a ProjectBuilder for a folder and makes it current.
 * It then moves that folder to the head of a five-slot recent list, saves the settings, and
 * notifies the registered start handlers followed by the state handlers. The setters change only
 * the in-memory store; nothing reaches disk until Save is called. GetProjectsFolder and
 * GetMatchingDirectories together find candidate project folders: the direct subfolders whose
 * project file exists.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Peltaro.Deliverables.ThinAppHelper.Properties;

public sealed partial class AppSettings
{
    public delegate void AppStartHandler(ProjectBuilder project);

    public delegate void AppStateHandler(ProjectBuilder project);

    /// <summary>
    /// Multicast delegates: each Add call appends, so a handler added twice runs twice. Both are
    /// invoked from OpenProject on the calling thread.
    /// </summary>
    private static AppStartHandler startHandlers;
    private static AppStateHandler stateHandlers;
    /// <summary>
    /// Null until the first successful OpenProject; a failed open leaves the previous project in
    /// place.
    /// </summary>
    private static ProjectBuilder currentProject;

    public static void AddStartHandler(AppStartHandler handler)
    {
        startHandlers += handler;
    }

    public static void AddStateHandler(AppStateHandler handler)
    {
        stateHandlers += handler;
    }

    public static ProjectBuilder GetCurrentProject()
    {
        return currentProject;
    }

    /// <summary>
    /// Makes the folder the open project and puts it first in the recent list; on an error the
    /// message is shown and the open project stays as it was.
    /// </summary>
    public static bool OpenProject(string path)
    {
        ProjectBuilder project;
        try
        {
            project = new ProjectBuilder(path);
        }
        catch (Exception e)
        {
            MessageBox.Show(e.Message);
            return false;
        }
        currentProject = project;

        // Rebuilds the recent list with the new project first, then the old slots in order,
        // skipping empty slots and any path that is equal ignoring case. Example: with slots
        // A,B,C,D,E, opening C gives C,A,B,D,E, while opening a new F gives F,A,B,C,D and E drops
        // off the end.
        List<string> recent = new List<string>();
        recent.Add(project.GetFullPath());
        for (int i = 1; i <= 5; i++)
        {
            string location = (string)Settings.Default["MRULocation" + i];
            if (!string.IsNullOrEmpty(location) && !recent.Exists(item => string.Equals(item, location, StringComparison.OrdinalIgnoreCase)))
                recent.Add(location);
        }
        // Writes back exactly five slots and clears any slot beyond the list length with an empty
        // string.
        for (int i = 1; i <= 5; i++)
        {
            Settings.Default["MRULocation" + i] = i <= recent.Count ? recent[i - 1] : string.Empty;
        }
        Save();

        // Every start handler runs before any state handler. A handler that throws stops the rest,
        // and the exception escapes OpenProject after the settings have already been saved.
        if (startHandlers != null)
            startHandlers(project);
        if (stateHandlers != null)
            stateHandlers(project);
        return true;
    }

    /// <summary>
    /// The folder whose projects are listed: the custom path when it is used, else the parent of
    /// the most recent project, else "".
    /// </summary>
    public static string GetProjectsFolder()
    {
        if (Settings.Default.UseCustomPath)
            return Settings.Default.CustomPath ?? string.Empty;
        if (string.IsNullOrEmpty(Settings.Default.MRULocation1))
            return string.Empty;
        // GetDirectoryName returns null for a root path such as C:\, and that null becomes the
        // empty string here.
        return Path.GetDirectoryName(Settings.Default.MRULocation1) ?? string.Empty;
    }

    public static bool IsMatchingDirectory(string directory)
    {
        // A folder counts as a project only if the file at ProjectBuilder's project file path
        // exists inside it.
        return File.Exists(ProjectBuilder.GetProjectFilePath(directory));
    }

    public static string GetApplicationDirectory()
    {
        return AppDomain.CurrentDomain.BaseDirectory;
    }

    public static void OpenExplorer()
    {
        if (currentProject != null)
            Process.Start("explorer.exe", "\"" + currentProject.GetFullPath() + "\"");
    }

    public static bool IsRegistryEnabled()
    {
        return Settings.Default.RegistryEnabled;
    }

    public static bool GetUseCustomProjectsPath()
    {
        return Settings.Default.UseCustomPath;
    }

    /// <summary>
    /// This and the other setters only change the in-memory settings; Save must be called to
    /// persist them.
    /// </summary>
    public static void SetUseCustomProjectsPath(bool value)
    {
        Settings.Default.UseCustomPath = value;
    }

    public static string GetCustomProjectsPath()
    {
        return Settings.Default.CustomPath;
    }

    public static void SetCustomProjectsPath(string value)
    {
        Settings.Default.CustomPath = value;
    }

    public static string GetSharedPath()
    {
        return Settings.Default.BackupPath;
    }

    public static void SetSharedPath(string value)
    {
        Settings.Default.BackupPath = value;
    }

    public static string GetToolPath()
    {
        return Settings.Default.ThinAppPath;
    }

    public static void SetToolPath(string value)
    {
        Settings.Default.ThinAppPath = value;
    }

    public static bool GetHideBuildScreens()
    {
        return Settings.Default.HideBuildScreens;
    }

    public static void SetHideBuildScreens(bool value)
    {
        Settings.Default.HideBuildScreens = value;
    }

    public static bool GetHideBetaWarning()
    {
        return Settings.Default.HideBetaWarning;
    }

    public static void SetHideBetaWarning(bool value)
    {
        Settings.Default.HideBetaWarning = value;
    }

    public static void SetRegistryEnabled(bool value)
    {
        Settings.Default.RegistryEnabled = value;
    }

    public static void Save()
    {
        Settings.Default.Save();
    }

    public static string[] GetMatchingDirectories(string path)
    {
        if (path == null)
            return null;

        // Null input and any exception from listing, such as a missing folder or denied access,
        // both give null rather than an empty array, so callers must check for null. Only direct
        // subfolders are checked, not deeper ones.
        try
        {
            List<string> result = new List<string>();
            string[] subDirectories = Directory.GetDirectories(path);
            foreach (string directory in subDirectories)
            {
                if (IsMatchingDirectory(directory))
                    result.Add(directory);
            }
            return result.ToArray();
        }
        catch (Exception e)
        {
            Trace.TraceError("ERROR reading directories of {0}: {1}", GetProjectsFolder(), e.ToString());
        }
        return null;
    }
}
