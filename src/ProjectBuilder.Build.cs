/*
 * Saves a project's state and writes a build report. Build persists the details, prunes removed
 * directories and unneeded files, and saves registry changes when they are enabled. It then writes
 * or deletes each executable's entry in the project file. WriteReport writes a timestamped text
 * log of the directories and executables under _BuildLogs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Peltaro.Deliverables.ThinAppHelper.DataContainer;
using System.Diagnostics;

public sealed partial class ProjectBuilder
{
    public bool Build()
    {
        try
        {
            #region Check dirs and files...remove unneeded ones
            string projectFile = GetProjectFilePath(fullPath);
            string defaultExecutable = GetDefaultExecutable();

            details.SaveToFile();

            //remove old files from all lists
            foreach (DirectoryDetails directory in GetDirectories().ToArray())
            {
                // The loop runs over a copy, so removing from the live list does not break it;
                // removeUnneededFiles still runs on a directory that was just taken out.
                if (directory.IsRemoved())
                    GetDirectories().Remove(directory);
                directory.removeUnneededFiles();
            }

            if (AppSettings.IsRegistryEnabled() && registryParser != null)
                registryParser.SaveChanges(fullPath);
            #endregion

            #region Save executables
            //iterate Key Pairs
            List<string> keyEnum = new List<string>(executables.Keys);
            // The keys are copied first because null entries are removed from the dictionary
            // inside the loop. A null value marks an executable to delete: its entry is removed
            // from the project file and from the dictionary.
            foreach (string key in keyEnum)
            {
                ExecutableDetails exec = executables[key];
                if (exec != null)
                    exec.SaveDetails(projectFile, details.OutDir, defaultExecutable);
                else
                {
                    ExecutableDetails.TryDeleteEntry(projectFile, key);
                    executables.Remove(key);
                }
            }

            ExecutableDetails.InitializeEntry(projectFile, details.OutDir, defaultExecutable);
            #endregion

        }
        catch (Exception e)
        {
            // Any failure returns false, and the steps already done stay in place.
            Trace.TraceError("ERROR saving data: {0}", e.ToString());
            return false;
        }
        return true;
    }



    internal bool WriteReport()
    {
        string logDir = Path.Combine(fullPath, "_BuildLogs");
        // The timestamp goes down to the second, followed by the output file name. Because of
        // CreateNew, a second report in the same second fails and returns false.
        string logFile = Path.Combine(logDir, DateTime.Now.ToString("yyyy-MM-dd_HH-mm.ss") + ".build_" + GetFileName() + ".txt");

        // The folder is created outside the try, so an error here propagates to the caller instead
        // of returning false.
        if (!Directory.Exists(logDir))
        {
            Directory.CreateDirectory(logDir);
        }

        //Create log file
        try
        {
            using (FileStream fs = new FileStream(logFile, FileMode.CreateNew, FileAccess.Write, FileShare.Read))
            {
                using (TextWriter writer = new StreamWriter(fs))
                {
                    writer.WriteLine("*** Start {0} ***", System.DateTime.Now.ToString("yyyy-MM-dd HH:mm.ss"));
                    writer.WriteLine("Out-Filename:  {0}", GetFileName());
                    writer.WriteLine("Project path:  {0}", GetFullPath());
                    writer.WriteLine(new string('=', 80));

                    #region Directories
                    foreach (DirectoryDetails directory in directories)
                    {
                        writer.WriteLine(directory.createLog());
                    }
                    #endregion

                    #region Executables
                    foreach (ExecutableDetails executable in new List<ExecutableDetails>(GetExecutables().Values))
                    {
                        writer.WriteLine(executable.DescribeDetails());
                    }
                    #endregion


                    writer.Flush();
                }
            }
        }
        catch (Exception e)
        {
            Trace.TraceError("ERROR writing log file Snapshot data: {0}", e.ToString());
            return false;
        }
        return true;
    }
}
