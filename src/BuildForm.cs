/*
 * Runs a project build on a thread-pool thread: the WorkItemHolder's project is built after a 50
 * ms pause, any exception counts as a failure, and the outcome goes to the form's shared instance
 * through ShowResult.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;

public sealed partial class BuildForm : Form
{
    private static void RunBuildWorker(object paramObject)
    {
        WorkItemHolder @params = paramObject as WorkItemHolder;
        bool buildFailed = true;

        if (@params == null)
            return;

        Thread.Sleep(50);

        try
        {
            buildFailed = !@params.GetProject().Build();
        }
        catch (Exception e)
        {
            Trace.TraceError(e.ToString());
        }
        instance.ShowResult(buildFailed);
    }
}
