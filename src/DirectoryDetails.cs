/*
 * Mirrors a folder tree on disk and records which folders should go; the tree is read recursively
 * once, at load. Remove only sets flags. removeUnneededFiles sends flagged folders to the recycle
 * bin and prunes them from the tree, and IsDirty reports whether any flag is still set.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;

/// <summary>
/// A folder of the project and its subfolders. A folder marked removed goes to the recycle bin when
/// the project is saved.
/// </summary>
public sealed class DirectoryDetails
{
    private string fullPath;
    private bool removed;
    private List<DirectoryDetails> children = new List<DirectoryDetails>();

    private DirectoryDetails(string path)
    {
        fullPath = Path.GetFullPath(path);
        foreach (string directory in Directory.GetDirectories(fullPath))
        {
            children.Add(new DirectoryDetails(directory));
        }
    }

    public static DirectoryDetails Load(string path)
    {
        if (!Directory.Exists(path))
        {
            return null;
        }
        return new DirectoryDetails(path);
    }

    public List<DirectoryDetails> GetChildren()
    {
        return children;
    }

    public string GetName()
    {
        return Path.GetFileName(fullPath);
    }

    /// <summary>
    /// Null marks this folder removed; otherwise the target is marked where it stands beneath it.
    /// </summary>
    public bool Remove(DirectoryDetails target)
    {
        if (target == null)
        {
            removed = true;
            return true;
        }
        foreach (DirectoryDetails child in children)
        {
            // Search is depth-first by reference: the matching child is flagged, otherwise the
            // search goes into that child, and it stops at the first success.
            if (child == target ? child.Remove(null) : child.Remove(target))
            {
                return true;
            }
        }
        return false;
    }

    public bool IsRemoved()
    {
        return removed;
    }

    public bool IsDirty()
    {
        bool dirty = removed;
        foreach (DirectoryDetails child in children)
        {
            dirty |= child.IsDirty();
        }
        return dirty;
    }

    public void removeUnneededFiles()
    {
        if (removed)
        {
            RecycleBinHelper.DeleteToRecycleBin(fullPath);
            removed = false;
            children.Clear();
        }
        // Iterates a copy, since removing from the list being enumerated would throw; a flagged
        // child is unlinked first, then recycled by its own call.
        foreach (DirectoryDetails child in children.ToArray())
        {
            if (child.removed)
            {
                children.Remove(child);
            }
            child.removeUnneededFiles();
        }
    }

    public string createLog()
    {
        // Pre-order, one full path per line: root C:\p with child a holding b gives C:\p, C:\p\a,
        // C:\p\a\b.
        StringBuilder log = new StringBuilder(fullPath);
        foreach (DirectoryDetails child in children)
        {
            log.AppendLine().Append(child.createLog());
        }
        return log.ToString();
    }
}
