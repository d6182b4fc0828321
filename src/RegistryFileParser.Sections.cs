/*
 * Turns regular-expression matches over registry text into RegistryKeyItem sections and their
 * values, and writes sections back out as per-hive mapping files. Sections live in the items
 * dictionary keyed by lower-cased complete path, so lookups ignore case. The caller tracks the
 * current key and the pending value name across matches by ref. A section match sets the key, and
 * a value match consumes the pending name and attaches a value to that key.
 */
using System;
using System.Collections.Generic;
using Peltaro.Deliverables.ThinAppHelper.DataContainer;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using System.Text;

internal sealed partial class RegistryFileParser
{

    /// <summary>
    /// Populate registry field.
    /// </summary>
    /// <returns>True if the match holds a registry value, false otherwise.</returns>
    private bool ParseRegistryMatch(Match match,
                                    ref RegistryKeyItem key,
                                    ref string curRegValueName,
                                    ref bool addCurRegEntryLaterOn)
    {
        const string controlGroup = "Open";
        // Only matches with the Open group are value lines; anything else returns false so the
        // caller can try other patterns.
        if (match.Groups[controlGroup].Success)
        {
            {
                const string groupName = "Type";
                const string groupValue = "Value";
                string currentRegValueType = match.Groups[groupName].Value;
                string currentRegValueValue = match.Groups[groupValue].Value;
                bool currentRegValueIsMacro = match.Groups["isMacro"].Value == "$";

                // With no current key the value line is consumed and dropped, but the pending name
                // and macro flag are not cleared.
                if (key == null)
                    return true;

                if (!key.ValueNameExists(curRegValueName))
                {
                    //Add Registry field
                    RegistryValue newRegValue = RegistryValue.Create(curRegValueName,
                                                                       addCurRegEntryLaterOn,
                                                                       currentRegValueType,
                                                                       currentRegValueValue,
                                                                       currentRegValueIsMacro);
                    key.AddValue(newRegValue);

                }
                else
                {
                    Trace.TraceWarning("Entry {0} multiple occurrences in {1}!", curRegValueName, key.CompletePath());

                    // A repeated name gets the first free numeric suffix: with Foo and Foo_1
                    // present, the new value is named Foo_2.
                    int cnt = 0;
                    string name = string.Format("{0}", curRegValueName);
                    while (key.ValueNameExists(name))
                    {
                        cnt++;
                        name = string.Format("{0}_{1}", curRegValueName, cnt);
                    }

                    RegistryValue regValue = RegistryValue.Create(name,
                                            addCurRegEntryLaterOn,
                                            currentRegValueType,
                                            currentRegValueValue,
                                            currentRegValueIsMacro);
                    key.AddValue(regValue);
                }
                // Resets the pending name and flag so the next value line does not reuse them.
                curRegValueName = null;
                addCurRegEntryLaterOn = false;
                return true;
            }
        }
        return false;
    }


    private bool ParseSectionMatch(Match match, string startCommentKey, ref RegistryKeyItem key)
    {
        if (match.Groups["Section"].Success)
        {
            string isolationMode = match.Groups["IsolationMode"].Value;
            string regKeyKeyPath = match.Groups["KeyPath"].Value;
            // Cleared first, so when the path lacks the required prefix the caller has no key and
            // the values that follow are dropped.
            key = null;

            // The path is lower-cased before the prefix test, so startCommentKey must be in lower
            // case to match.
            if (!regKeyKeyPath.ToLower().StartsWith(startCommentKey))
                return false;

            if (!items.ContainsKey(regKeyKeyPath.ToLower()))
            {
                key = new RegistryKeyItem(regKeyKeyPath, EnumParser.ConvertStringToEnum(isolationMode, IsolationModesExt.Inherited));
                items.Add(key.CompletePath().ToLower(), key);
            }
            else
            {
                // A repeated section reuses the existing key, so its values merge into one item.
                Trace.TraceWarning("Entry {0} multiple occurrences in Registry Data List!", regKeyKeyPath);
                key = items[regKeyKeyPath.ToLower()];
            }
            return true;
        }
        return false;
    }

    private void WriteSectionFile(Dictionary<string, StreamWriter> fileWriter, RegistryKeyItem key, string keyPath)
    {
        if (key == null)
            return;
        //Hive and Key
        if (key.GetHiveType() == RegistryHiveType.UNDEFINED && key.RegEntries.Count == 0)
            return;

        // Keys with an undefined hive and no values were already skipped. The first path segment
        // picks the output file: HKEY_CURRENT_USER\Software\X goes to
        // hkey_current_user_Mapping_File.rmp in keyPath.
        string regCompleteKeyPath = key.CompletePath();
        string[] keyParts = regCompleteKeyPath.Split(new char[] { '\\' });

        if (keyParts.Length < 1)
            return;

        string file = keyParts[0].ToLower();



        StreamWriter writer;
        if (!fileWriter.ContainsKey(file.ToLower()))
        {
            // Each file is opened once per dictionary, overwriting any old file and writing
            // UTF-16. The caller owns the dictionary and must close the writers.
            writer = new StreamWriter(Path.Combine(keyPath, string.Format("{0}_Mapping_File.rmp", file)),
                                false,
                                Encoding.Unicode);
            fileWriter.Add(file, writer);
        }

        writer = fileWriter[file];

        if (writer == null)
        {
            Trace.TraceError("NO WRITER MAIN BRANCH FILE:{0}", file);
            return;
        }

        // Each key is written as a header line, a REGKEY line with the hive name and path, one
        // ToRegLine per value and a blank line.
        writer.Write("[{0},C:\\%SystemRoot%\\System32\\regsvr32.exe /s ,58]\r\n" +
             "REGKEY:{0}:{1}\r\n",
            EnumParser.GetHiveName(key.GetHiveType()),
            key.CompletePath());

        //Values
        if (key.RegEntries.Count > 0)
        {
            foreach (RegistryValue regValue in key.RegEntries)
            {
                writer.WriteLine(regValue.ToRegLine());
            }
        }
        writer.WriteLine();
    }
    /// <summary>
    /// Add registry data.
    /// </summary>
    /// <param name="key">Registry data.</param>
    public void AddSection(RegistryKeyItem key)
    {
        if (key == null)
            return;

        // Duplicates are found by lower-cased path and ignored; only a real addition marks the
        // parser dirty.
        if (items.ContainsKey(key.CompletePath().ToLower()))
        {
            Trace.TraceInformation("Entry already exists!");
            return;
        }

        items.Add(key.CompletePath().ToLower(), key);

        dirty = true;
    }

}
