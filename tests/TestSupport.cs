using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Project folders made for a test, and access to the members the windows keep private.
/// </summary>
internal static class TestSupport
{
    public const string KeptFolder = "-713592358Data-713592358";

    public const string Settings = "[BuildOptions]\r\nOutDir=bin\r\nInventoryName=Demo\r\n\r\n" +
        "[Main.exe]\r\nSource=%ProgramFilesDir%\\Demo\\Main.exe\r\nShortcut=Demo.dat\r\nDisabled=0\r\n\r\n" +
        "[Demo.dat]\r\nSource=%ProgramFilesDir%\\Demo\\Main.exe\r\nStartDirectory=bin\r\n";

    /// <summary>
    /// A project folder: the settings file, one kept folder (with a file) and one other folder.
    /// </summary>
    public static string CreateProject(string settings = Settings)
    {
        string dir = NewFolder();
        File.WriteAllText(ProjectBuilder.GetProjectFilePath(dir), settings);
        Directory.CreateDirectory(Path.Combine(dir, KeptFolder));
        File.WriteAllText(Path.Combine(dir, KeptFolder, "file.txt"), "data");
        Directory.CreateDirectory(Path.Combine(dir, "Other"));
        return dir;
    }

    public static string NewFolder()
    {
        string dir = Path.Combine(Path.GetTempPath(), "ph" + Guid.NewGuid().ToString("N").Substring(0, 8));
        Directory.CreateDirectory(dir);
        return dir;
    }

    public static T Get<T>(object target, string field)
    {
        Type type = target as Type ?? target.GetType();
        FieldInfo info = type.GetField(field, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
        return (T)info.GetValue(target is Type ? null : target);
    }

    public static object Call(object target, string method, params object[] args)
    {
        Type type = target as Type ?? target.GetType();
        MethodInfo info = type.GetMethod(method, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
        try
        {
            return info.Invoke(target is Type ? null : target, args);
        }
        catch (TargetInvocationException e)
        {
            throw e.InnerException;
        }
    }

    /// <summary>
    /// Makes a private nested class of the program, e.g. a worker's argument holder.
    /// </summary>
    public static object New(Type outer, string nested, params object[] args)
    {
        Type type = outer.GetNestedType(nested, BindingFlags.NonPublic);
        return Activator.CreateInstance(type, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, args, null);
    }
}

/// <summary>
/// Answers the modal windows a test opens: each name prompt with the next name (Cancel when none is
/// left), each message box with Answer (OK unless set).
/// </summary>
internal sealed class DialogAnswerer : IDisposable
{
    private readonly Queue<string> names;
    private readonly Timer timer = new Timer();

    public int MessageBoxes;
    public DialogResult Answer = DialogResult.OK;

    public DialogAnswerer(params string[] names)
    {
        this.names = new Queue<string>(names);
        timer.Interval = 50;
        timer.Tick += OnTick;
        timer.Start();
    }

    private void OnTick(object sender, EventArgs e)
    {
        foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
        {
            if (!form.Modal || !form.Visible)
                continue;
            if (form is NameInputDialog)
            {
                if (names.Count == 0)
                {
                    form.DialogResult = DialogResult.Cancel;
                    continue;
                }
                foreach (Control control in form.Controls)
                    if (control is TextBox)
                        control.Text = names.Dequeue();
            }
            else
            {
                MessageBoxes++;
                form.DialogResult = Answer;
                continue;
            }
            form.DialogResult = DialogResult.OK;
        }
    }

    public void Dispose()
    {
        timer.Dispose();
    }
}
