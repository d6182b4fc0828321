/*
 * Each test drives one window job through reflection on private static workers and nested argument
 * classes, then reads private labels on the form's static `instance` field to see the outcome. The
 * build job's output is collected through a global status listener. The backup job is checked by
 * opening the zip it writes. Tests run one at a time because the assembly turns off parallel runs,
 * which matters because the backup test changes the shared-path setting.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using Xunit;

/// <summary>
/// The save, build and backup windows' jobs.
/// </summary>
public class WindowTests
{
    private static string RunBuildWorker(ProjectBuilder project)
    {
        // `Call` rethrows the inner exception, so a failure inside the worker surfaces as itself
        // rather than as a reflection wrapper.
        TestSupport.Call(typeof(BuildForm), "RunBuildWorker", TestSupport.New(typeof(BuildForm), "WorkItemHolder", project));
        return TestSupport.Get<Label>(TestSupport.Get<BuildForm>(typeof(BuildForm), "instance"), "label1").Text;
    }

    [Fact]
    public void SaveReportsSuccessAndFailure()
    {
        string dir = TestSupport.CreateProject();
        ProjectBuilder project = new ProjectBuilder(dir);
        Assert.Equal("Capture Succeeded", RunBuildWorker(project));

        // The same `ProjectBuilder` is reused, so the failure comes only from the settings file
        // missing when the second capture runs.
        File.Delete(ProjectBuilder.GetProjectFilePath(dir));
        Assert.Equal("Capture Failed", RunBuildWorker(project));
    }

    private static List<string> RunBuild(string dir)
    {
        List<string> lines = new List<string>();
        ProcessRunnerForm.StatusHandler listener = lines.Add;
        // The listener is removed in `finally` so lines from later runs or tests never reach this
        // list.
        ProcessRunnerForm.AddGlobalStatusListener(listener);
        try
        {
            // Each run gets a fresh second folder from `NewFolder`.
            TestSupport.Call(typeof(ProcessRunnerForm), "RunProcessWorker", TestSupport.New(typeof(ProcessRunnerForm), "BuildArgs", dir, TestSupport.NewFolder()));
        }
        finally
        {
            ProcessRunnerForm.RemoveGlobalStatusListener(listener);
        }
        return lines;
    }

    [Fact]
    public void BuildRunsTheScriptAndStreamsItsOutput()
    {
        string dir = TestSupport.CreateProject();
        List<string> lines = RunBuild(dir);

        // Lines read after the script has ended arrive joined in one text.
        string output = string.Join("\r\n", lines);
        Assert.Contains("[Main.exe]\r\n", output);
        Assert.Contains("[Demo.dat]\r\n", output);
        Assert.Equal("***BUILD SUCCEEDED***", lines.Last());
        ProcessRunnerForm form = TestSupport.Get<ProcessRunnerForm>(typeof(ProcessRunnerForm), "instance");
        Assert.Equal("PASS", TestSupport.Get<Label>(form, "titleLabel").Text);

        // The script fails for a project folder that is gone.
        Directory.Delete(dir, true);
        // The title label is checked on the form read before this run, so it must flip from PASS
        // to FAIL on that same object.
        Assert.Equal("***BUILD FAILED***", RunBuild(dir).Last());
        Assert.Equal("FAIL", TestSupport.Get<Label>(form, "titleLabel").Text);
    }

    [Fact]
    public void BackupZipsTheProjectFolder()
    {
        string dir = TestSupport.CreateProject();
        string backups = TestSupport.NewFolder();
        AppSettings.SetSharedPath(backups);
        RecentProjectsPanel panel = new RecentProjectsPanel();
        panel.OpenPath(dir);

        // The backup button; the window closes itself once the zip is written.
        TestSupport.Call(TestSupport.Get<Panel>(panel, "pnlBackup"), "OnClick", EventArgs.Empty);

        string name = Path.GetFileName(dir);
        // `Single` requires exactly one zip named after the project folder plus an underscore
        // suffix. That holds because the shared path points at a new, empty folder.
        using (ZipArchive zip = ZipFile.OpenRead(Directory.GetFiles(backups, name + "_*.zip").Single()))
        {
            // Entry names start with the folder's name and are compared in ordinal order. The
            // empty `Other` folder appears as its own entry ending in a slash. The kept folder
            // appears only through its file.
            Assert.Equal(new[] { name + "/-713592358Data-713592358/file.txt", name + "/-713592430", name + "/Other/" },
                zip.Entries.Select(e => e.FullName).OrderBy(n => n, StringComparer.Ordinal));
            using (StreamReader reader = new StreamReader(zip.GetEntry(name + "/-713592430").Open()))
                Assert.Equal(TestSupport.Settings, reader.ReadToEnd());
        }

        // A folder directly under the root keeps its whole name.
        string top = Path.Combine(Path.GetPathRoot(dir), name);
        Directory.CreateDirectory(top);
        File.WriteAllText(Path.Combine(top, "a.txt"), "a");
        try
        {
            ZipArchiver.WriteArchive(top, Path.Combine(backups, "top.zip"));
            using (ZipArchive zip = ZipFile.OpenRead(Path.Combine(backups, "top.zip")))
                Assert.Equal(name + "/a.txt", zip.Entries.Single().FullName);
        }
        finally
        {
            // The folder sits outside the temp area, so it is deleted even when an assertion
            // fails.
            Directory.Delete(top, true);
        }
    }
}
