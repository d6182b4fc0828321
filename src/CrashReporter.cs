/*
 * Handles exceptions that escape the application. Exceptions on the UI thread go through a dialog
 * whose result decides whether the application exits. Other exceptions are written to the Windows
 * event log, a stop message is shown, and the application exits. If showing the dialog or writing
 * the log fails, a plain message box is shown and the application exits. Application.Exit sits in
 * finally blocks, so the exit still happens when that message box throws.
 */
using System.Windows.Forms;
using System;
using System.Diagnostics;
using System.Threading;

public sealed partial class CrashReporter
{
    public CrashReporter()
    {
    }

    // Handle the UI exceptions by showing a dialog box, and asking the user whether or not they wish to abort execution.
    private void OnThreadException(object sender, ThreadExceptionEventArgs e)
    {
        // Starts as Cancel, so a dialog that throws is never read as Abort below; the catch block
        // handles the exit for that case itself.
        DialogResult result = DialogResult.Cancel;
        try
        {
            result = ShowExceptionDialog(StringTable.GetString(-713618241), e.Exception);
        }
        catch
        {
            try
            {
                MessageBox.Show(StringTable.GetString(-713618343), StringTable.GetString(-713618343), MessageBoxButtons.AbortRetryIgnore, MessageBoxIcon.Stop);
            }

            finally
            {
                Application.Exit();
            }
        }

        // Exits the program when the user clicks Abort.
        if (result == DialogResult.Abort)
            Application.Exit();
    }

    // Handle the non-UI exceptions by logging them, informing the user and exiting the application.
    private void OnUnhandledException(object sender, UnhandledExceptionEventArgs e)
    {
        // LogException runs before the message box, so the entry is recorded even if showing the
        // message fails.
        Exception exception = (Exception)e.ExceptionObject;
        LogException(exception);
        try
        {
            MessageBox.Show(StringTable.GetString(-713618311), StringTable.GetString(-713618293), MessageBoxButtons.OK, MessageBoxIcon.Stop);
        }
        finally
        {
            Application.Exit();
        }
    }

    private void LogException(Exception exception)
    {
        try
        {
            String prefix = StringTable.GetString(-713617515);
            // The event source is created only when absent, so only the first run registers it and
            // later runs reuse it.
            if (!EventLog.SourceExists(StringTable.GetString(-713618293)))
            {
                EventLog.CreateEventSource(StringTable.GetString(-713618293), StringTable.GetString(-713617631));
            }
            using (EventLog eventLog = new EventLog())
            {
                eventLog.Source = StringTable.GetString(-713618293);
                // The entry is the prefix, the exception message, a separator string and the stack
                // trace, written at Error level.
                eventLog.WriteEntry(prefix + exception.Message + StringTable.GetString(-713617709) + exception.StackTrace, EventLogEntryType.Error);
            }
        }
        catch (Exception logError)
        {
            // If logging itself fails, the user sees the logging error's message and the
            // application exits, even when that message box throws.
            try
            {
                MessageBox.Show(StringTable.GetString(-713617719) + logError.Message, StringTable.GetString(-713617738), MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
            finally
            {
                Application.Exit();
            }
        }
    }
}
