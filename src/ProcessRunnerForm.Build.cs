/*
 * Runs the package build script on a worker thread and streams its output. RunProcessWorker
 * unpacks BuildArgs and calls RunProcess, which starts createpackageandbuild.bat from the
 * application folder. The project folder and an optional build script path are passed as
 * arguments. Each output line goes to the form's status handler and the trace log, and the loop
 * stops early once the form's cancelRequested flag is set. The result reaches the form through
 * UpdateResultState.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Threading;

public sealed partial class ProcessRunnerForm : Form
{
    #region Build Thread Variables
    private static void WriteOutputLine(string line)
    {
        if (instance.statusHandler != null)
            instance.statusHandler.Invoke(line);
        Trace.TraceInformation("Build output: " + line);
    }

    private static void RunProcessWorker(object paramObject)
    {
        BuildArgs @params = paramObject as BuildArgs;
        // Starts as failed, so a thrown exception reports a failure.
        bool buildFailed = true;

        if (@params == null)
            return;

        Thread.Sleep(50);

        try
        {
            buildFailed = !RunProcess(@params.GetWorkingDirectory(),
                                      @params.GetBuildScriptPath());
        }
        catch (Exception e)
        {
            Trace.TraceError(e.ToString());
        }
        instance.UpdateResultState(buildFailed);
    }

    private static bool RunProcess(string workingDir,
                                   string buildScriptPath)
    {
        string scriptFile = Path.Combine(AppSettings.GetApplicationDirectory(), "createpackageandbuild.bat");
        // These checks only write trace messages; the script is started regardless of their
        // outcome.
        if (!File.Exists(scriptFile))
            Trace.TraceInformation("\"createpackageandbuild.bat\" not found!");

        if (!Directory.Exists(workingDir))
            Trace.TraceInformation("Working dir \"workingDir\" doesn't exists!");

        if (string.IsNullOrEmpty(buildScriptPath))
            Trace.TraceInformation("No \"buildScriptPath\" specified!");
        else if (!Directory.Exists(buildScriptPath))
            Trace.TraceInformation("Working dir \"workingDir\" doesn't exists!");

        try
        {
            ProcessStartInfo psi = new ProcessStartInfo(scriptFile);


            // The process runs in the application folder, so relative paths in the arguments
            // resolve against that folder. Example: working folder C:\p with no script gives the
            // argument "C:\p"; with script S it gives "C:\p" "S".
            psi.WorkingDirectory = AppSettings.GetApplicationDirectory();

            if (string.IsNullOrEmpty(buildScriptPath))
                psi.Arguments = string.Format(@"""{0}""", workingDir);
            else
                psi.Arguments = string.Format(@"""{0}"" ""{1}""", workingDir, buildScriptPath);

            psi.RedirectStandardOutput = true;
            // Redirecting standard output requires UseShellExecute to be false.
            psi.UseShellExecute = false;
            psi.CreateNoWindow = true;
            // Cleared before the start, so a cancel left over from an earlier run does not stop
            // this one.
            instance.cancelRequested = false;
            instance.SetCancelEnabled(true);

            Process proc = Process.Start(psi);
            string strLine;

            while (!proc.HasExited && !instance.cancelRequested)
            {
                // ReadLine blocks until the script prints a line or closes its output, so a cancel
                // request is noticed only after the next line arrives.
                strLine = proc.StandardOutput.ReadLine();
                strLine = StripNullPrefix(strLine);
                if (!string.IsNullOrEmpty(strLine))
                    WriteOutputLine(strLine);
                else
                    Thread.Sleep(50);
            }

            if (instance.cancelRequested && !proc.HasExited)
            {
                proc.Kill();
                WriteOutputLine("\r\n***********User aborted build");
            }

            // Any output still buffered after the exit or kill is read to the end and written as
            // one block.
            StringBuilder sb = new StringBuilder();
            strLine = proc.StandardOutput.ReadLine();
            while (strLine != null)
            {
                sb.Append(strLine + "\r\n");
                strLine = proc.StandardOutput.ReadLine();
            }

            WriteOutputLine(sb.ToString());
            // The script's exit code is read only when it was not cancelled, since a killed
            // process may not have finished yet.
            bool failed = instance.cancelRequested || proc.ExitCode != 0;
            WriteOutputLine(failed ? "***BUILD FAILED***" :
                                     "***BUILD SUCCEEDED***");
            return !failed;

        }
        catch (Exception ex)
        {
            Trace.TraceError("ERROR building package: {0}", ex.ToString());
            Trace.TraceInformation("Build failed!");
        }
        return false;
    }
    #endregion
}
