using System.Windows.Forms;

public static class PathPicker
{
    /// <summary>
    /// Asks for a folder, starting at start; null when cancelled.
    /// </summary>
    public static string SelectPath(string start)
    {
        using (FolderBrowserDialog dialog = new FolderBrowserDialog())
        {
            dialog.SelectedPath = start;
            return dialog.ShowDialog() == DialogResult.OK ? dialog.SelectedPath : null;
        }
    }
}
