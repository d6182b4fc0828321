/*
 * Shows a borderless modal status form for a test run, using one shared instance. ShowSplash picks
 * a base path, writes a header to the output, puts the form into its spinning "Testing" state,
 * queues RunProcessWorker on the thread pool and then blocks in ShowDialog. UpdateResultState and
 * SetCancelEnabled re-invoke themselves on the form's thread when called from another thread.
 * OnCancelClick only raises the cancelRequested flag.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using System.Runtime.CompilerServices;

public sealed partial class ProcessRunnerForm : Form
{
    private StatusHandler statusHandler;
    private bool cancelRequested;

    public ProcessRunnerForm()
    {
        InitializeLayout();
    }

    /// <summary>
    /// Created when the type is first used, so every static member acts on this one form and its
    /// label and colour state carries over between runs.
    /// </summary>
    private static ProcessRunnerForm instance = new ProcessRunnerForm();

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void AddStatusListener(StatusHandler value)
	{
		statusHandler += value;
	}

	[MethodImpl(MethodImplOptions.Synchronized)]
	public void RemoveStatusListener(StatusHandler value)
	{
		statusHandler -= value;
	}

	public static void AddGlobalStatusListener(StatusHandler value)
	{
		instance.statusHandler += value;
	}

	public static void RemoveGlobalStatusListener(StatusHandler value)
	{
		instance.statusHandler -= value;
	}

	public static bool ShowSplash(string projectPath)
	{
		// If a run is already on screen, or no path is chosen, this returns false without logging
		// or queuing any work.
		if (instance.Visible) return false;
		string path = PathPicker.SelectPath(string.Empty);
		if (path == null) return false;

		WriteOutputLine("Test Started: " + projectPath);
		WriteOutputLine("Application Base Path: " + path);
		WriteOutputLine(new string('=', 40));

		instance.BackColor = System.Drawing.Color.DarkRed;
		instance.logo.Spinning = true;
		instance.titleLabel.Text = "Testing";
		instance.subtitleLabel.Text = Path.GetFileName(projectPath);
		// The form's width is the wider label plus the subtitle's left offset plus a 5-pixel
		// margin. With labels 119 and 90 wide at Left 41, it is 165.
		instance.Width = Math.Max(instance.titleLabel.Width, instance.subtitleLabel.Width) + instance.subtitleLabel.Left + 5;
		ThreadPool.QueueUserWorkItem(new WaitCallback(RunProcessWorker), new BuildArgs(projectPath, path));
		// ShowDialog blocks the caller until the form closes, so true is returned only after that.
		instance.ShowDialog();
		return true;
	}

	private void UpdateResultState(bool failed)
	{
		// When called from another thread, this applies the result on the form's thread and then
		// waits 2.5 seconds on the calling thread so the result stays visible. A second Invoke
		// then closes the form.
		if (instance.InvokeRequired) { instance.Invoke(new ResultInvoker(UpdateResultState), new object[] { failed }); Thread.Sleep(2500); instance.Invoke(new MethodInvoker(Close)); return; }

		instance.logo.Spinning = false;
		BackColor = failed ? System.Drawing.Color.Red : System.Drawing.Color.Green;
		if (failed) 
		{
			instance.titleLabel.Text = "FAIL";
			Console.Beep(1000, 250);
		}
		else instance.titleLabel.Text = "PASS";
	}

	/// <summary>
	/// If the text holds a null character, each char is cut to its low byte, a leading null char is
	/// dropped, and the bytes are read back as UTF-16 little-endian. For example, "A\0B\0" becomes
	/// "AB". Text without a null is returned unchanged.
	/// </summary>
	private static string StripNullPrefix(string s)
	{
		if (s != null && s.IndexOf('\0') != -1)
		{
			char[] arr = s.ToCharArray();
			byte[] bytes = new byte[(arr[0] == '\0') ? arr.Length-1 : arr.Length];
			for (int i = 0; i < bytes.Length; i++)
			{
				if (arr[0] == '\0') bytes[i] = (byte)arr[i + 1];
				else bytes[i] = (byte)arr[i];
			}
			s = Encoding.Unicode.GetString(bytes);
		}
		return s;
	}

	private void OnCancelClick(object sender, EventArgs e)
	{
		cancelRequested = true;
		SetCancelEnabled(false);
	}

	private void SetCancelEnabled(bool value) 
	{
		if (cancelButton.InvokeRequired) cancelButton.Invoke(new CancelInvoker(SetCancelEnabled), new object[] { value });
		else
		{
			if (value)
			{
				instance.cancelButton.Enabled = true;
				instance.cancelButton.Text = "Cancel";
			}
			else
			{
				instance.cancelButton.Enabled = false;
				instance.cancelButton.Text = "Free resources";
			}
		}
	}

	private sealed class BuildArgs
	{
		private string workingDirectory;
		private string buildScriptPath;

		public BuildArgs(string workingDirectory, string buildScriptPath)
		{
			this.workingDirectory = workingDirectory;
			this.buildScriptPath = buildScriptPath;
		}

		public string GetWorkingDirectory()
		{
			return workingDirectory;
		}

		public string GetBuildScriptPath()
		{
			return buildScriptPath;
		}
	}

	public delegate void StatusHandler(string text);

	private delegate void ResultInvoker(bool value);

	private delegate void CancelInvoker(bool value);
}
