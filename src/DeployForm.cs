/*
 * Shows one shared window while a folder is zipped into a target file on a thread-pool thread.
 * BackupFolder styles the window, queues RunDeployWorker and then blocks in ShowDialog. The worker
 * calls ZipArchiver.WriteArchive and hands the outcome to ShowResult, which marshals to the UI
 * thread, shows the result and closes the window.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;

public sealed partial class DeployForm : Form
{
    private static void RunDeployWorker(object paramObject)
    {
        DeployArgs @params = paramObject as DeployArgs;
        // Stays true unless WriteArchive returns, so any exception reports a failed backup.
        bool deployFailed = true;

        if (@params == null)
            return;

        // ShowDialog is called only after the work item is queued, so this short pause gives the
        // window time to appear before the worker can finish and call Invoke on it.
        Thread.Sleep(50);

        try
        {
            ZipArchiver.WriteArchive(@params.GetSourcePath(), @params.GetTargetPath());
            deployFailed = false;
        }
        catch (Exception e)
        {
            Trace.TraceError(e.ToString());
        }
        instance.ShowResult(deployFailed);
    }

    /// <summary>
    /// Created once, when the class is first used, and reused for every backup; the Visible check
    /// in BackupFolder stops a second backup from starting while the window shows.
    /// </summary>
    private static DeployForm instance = new DeployForm();

    public DeployForm()
    {
        InitializeLayout();
    }

    /// <summary>
    /// Zips the source folder into the target file while the window shows; false while a backup
    /// is already showing.
    /// </summary>
    public static bool BackupFolder(string source, string target)
    {
        if (instance.Visible) return false;

        instance.BackColor = System.Drawing.Color.DarkRed;
        instance.logo.Spinning = true;
        instance.titleLabel.Text = "Backup";
        instance.subtitleLabel.Text = System.IO.Path.GetFileName(target);
        // Sizes the window to the wider of the two labels, plus the subtitle's left offset and a
        // 5-pixel margin.
        instance.Width = Math.Max(instance.titleLabel.Width, instance.subtitleLabel.Width) + instance.subtitleLabel.Left + 5;
        ThreadPool.QueueUserWorkItem(new WaitCallback(RunDeployWorker), new DeployArgs(source, target));
        instance.ShowDialog();
        return true;
    }

    private void ShowResult(bool failed)
    {
        // From the worker, this marshals to the UI thread, keeps the result visible for 2.5
        // seconds and then closes the window.
        if (InvokeRequired) { Invoke(new ResultInvoker(ShowResult), new object[] { failed }); Thread.Sleep(2500); Invoke(new MethodInvoker(Close)); return; }

        logo.Spinning = false;
        BackColor = failed ? System.Drawing.Color.Red : System.Drawing.Color.Green;
        titleLabel.Text = failed ? "Backup Failed" : "Backup Succeeded";
    }

    private sealed class DeployArgs
    {
        private string sourcePath;
        private string targetPath;

        public DeployArgs(string sourcePath, string targetPath)
        {
            this.sourcePath = sourcePath;
            this.targetPath = targetPath;
        }

        public string GetSourcePath()
        {
            return sourcePath;
        }

        public string GetTargetPath()
        {
            return targetPath;
        }
    }

    private delegate void ResultInvoker(bool failed);
}
