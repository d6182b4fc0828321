/*
 * Program entry point. It installs handlers for unhandled exceptions and, when the TraceFile app
 * setting names a file, sends trace output there. It then checks the licence and runs MainForm on
 * the STA thread.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using System.Configuration;

public sealed partial class CrashReporter
{

    [STAThread]
    static void Main(string[] args)
    {
        new CrashReporter().Main();
    }

    public void Main()
    {

        // Registered before anything else runs. With CatchException, UI-thread exceptions go to
        // OnThreadException instead of ending the process, while exceptions on other threads reach
        // OnUnhandledException.
        Application.ThreadException += this.OnThreadException;
        Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
        AppDomain.CurrentDomain.UnhandledException += OnUnhandledException;

        string tracefile = ConfigurationManager.AppSettings["TraceFile"];

        if (!String.IsNullOrEmpty(tracefile))
        {
            Trace.Listeners.Add(new TextWriterTraceListener(tracefile));
            Trace.TraceInformation("{0} started",
                Path.GetFileNameWithoutExtension(System.Windows.Forms.Application.ExecutablePath));
        }

        LicenseChecker checker = new LicenseChecker(new byte[] { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 });
        if (!checker.Verify())
        {
            DialogResult result = MessageBox.Show(@"You are not allowed to run this program!
Exiting application.", "Unlock - ThinApp Tasks!", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            if (result != DialogResult.No)
                return;
        }



        System.Windows.Forms.Application.EnableVisualStyles();
        // WinForms throws if this is called after a window exists, so it stays ahead of new
        // MainForm().
        System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);
        Application.Run(new MainForm());
    }

    DialogResult ShowExceptionDialog(string caption, Exception e)
    {
        // The message includes the stack trace; it is traced and passed to LogException before the
        // Abort, Retry or Ignore choice is returned to the caller.
        string message = "ERROR: " + e.Message + "\r\n\r\n" + e.StackTrace;
        Trace.TraceError(message);
        LogException(e);
        return MessageBox.Show(message, caption, MessageBoxButtons.AbortRetryIgnore, MessageBoxIcon.Error);
    }
}
