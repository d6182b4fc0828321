using System;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;

public sealed partial class DeployForm : Form
{
    private static void RunDeployWorker(object paramObject)
    {
        DeployArgs @params = paramObject as DeployArgs;
        bool deployFailed = true;

        if (@params == null)
            return;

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
}
