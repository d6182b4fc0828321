/*
 * Loads the tip*.log files at the top of one folder into a key-sorted list of RegistryKeyItem and
 * tracks whether anything changed. LoadFile runs each line through one regular expression and
 * passes every match to three parsers in turn. The parsers share the current item, file name and
 * readonly flag through ref parameters. HasChanges combines each item's modified state with the
 * parser-wide dirty flag. SaveChanges writes the items only when AppSettings enables the registry,
 * but clears both kinds of change marker in either case.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

internal sealed partial class RegistryFileParser
{
    private bool dirty;
    private SortedList<string, RegistryKeyItem> items = new SortedList<string, RegistryKeyItem>();

	public RegistryFileParser(string path)
    {
        DirectoryInfo directory = new DirectoryInfo(path);
        foreach (FileInfo fileInfo in directory.GetFiles("tip*.log", SearchOption.TopDirectoryOnly))
        {
            LoadFile(fileInfo.FullName);
        }       
    }

    /// <summary>
    /// Returns a copy in key order, so callers may add to or remove from the sorted list while
    /// looping over the result.
    /// </summary>
    public List<RegistryKeyItem> GetItems()
    {
        return new List<RegistryKeyItem>(items.Values);
    }

    public void MarkDirty()
    {
        dirty = true;
    }

    public bool HasChanges()
    {
        foreach (RegistryKeyItem item in GetItems())
        {
            if (item.IsModified())
            {
                return true;
            }
        }
        return dirty;
    }

    private void ClearDirty()
    {
        foreach (RegistryKeyItem item in GetItems())
        {
            item.ResetModified();
        }
        dirty = false;
    }

    private void LoadFile(string name)
    {
        Regex regex = new Regex(@"\[(?<operation>.*)\:\ (?<file>.*)\]\ ((?<createaccess>.*)\ (w(.*)_access)?)");
        using (FileStream stream = new FileStream(name, FileMode.Open, FileAccess.Read, FileShare.Read))
        {
            // The log's lowercased name without extension, such as tip01 for TIP01.log, is passed
            // to every section parse of this file.
            string location = Path.GetFileNameWithoutExtension(name).ToLower();
            using (TextReader rdr = new StreamReader(stream))
            {
                RegistryKeyItem currentFile = null;
                string currentFileName = string.Empty;
                bool currentFileReadonly = false;

                string line = rdr.ReadLine();
                while (line != null)
                {
                    bool isMatch = false;
                    Match match = regex.Match(line);
                    if (match.Success)
                    {
                        // The non-short-circuit |= runs all three parsers on every matching line,
                        // and their order matters. The section parse runs before ReadHeader
                        // updates the file name and readonly flag, and the registry parse then
                        // sees the updated values.
                        isMatch |= ParseSectionMatch(match, location, ref currentFile);
                        isMatch |= ReadHeader(match, ref currentFileName, ref currentFileReadonly);
                        isMatch |= ParseRegistryMatch(match, ref currentFile, ref currentFileName, ref currentFileReadonly);
                    }
                    line = rdr.ReadLine();
                }
            }
        }
    }

    private bool ReadHeader(Match match, ref string currentFileName, ref bool currentFileReadonly)
    {
        // The operation group is not optional in the pattern, so this branch is taken for every
        // matched line. Only the exact text OPEN_ALWAYS marks the file readonly.
        if (match.Groups["operation"].Success)
        {
            currentFileName = match.Groups["file"].Value;
            currentFileReadonly = match.Groups["createaccess"].Value == "OPEN_ALWAYS";
            return true;
        }
        return false;
    }

    public void SaveChanges(string path)
    {
        if (AppSettings.IsRegistryEnabled())
        {
            // One dictionary of writers is shared across all items, and every writer in it is
            // closed after the loop.
            Dictionary<string, StreamWriter> log = new Dictionary<string, StreamWriter>();
            foreach (RegistryKeyItem item in GetItems())
            {
                WriteSectionFile(log, item, path);
            }               
            {
                // Close streams
                List<string> logKeys = new List<string>();
                logKeys.AddRange(log.Keys);
                foreach (string key in logKeys)
                {
                    log[key].Close();
                    log[key] = null;
                }
                log = null;
            }
        }
        // Runs even when registry writing is disabled, so HasChanges returns false afterwards in
        // both cases.
        ClearDirty();
    }

    /// <summary>
    /// The appended backslash limits matches to whole key segments. With value HKLM\Soft, the key
    /// HKLM\Software becomes HKLM\Software\ and does not start with HKLM\Soft\, while HKLM\Soft\Run
    /// does.
    /// </summary>
    public void RemoveByPrefix(string value)
    {
        // A null or empty prefix removes nothing and leaves the dirty flag unchanged.
        if (String.IsNullOrEmpty(value))
            return;

        // Walks backwards so that removals don't shift the indices still to visit. The key itself
        // and the keys beneath it match, ignoring case.
        for (int x = (items.Count - 1); x >= 0; x--)
            if ((items.Keys[x] + @"\").StartsWith(value + @"\", true, new System.Globalization.CultureInfo("en-US")))
                items.RemoveAt(x);
        // Set even when no key matched.
        dirty = true;
    }
}
