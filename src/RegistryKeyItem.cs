/*
 * One registry key of the project, held by its full path, with an isolation mode and a list of
 * values. The modified flag is set only by MarkModified and cleared by ResetModified; AddValue and
 * SetRegistryIsolationMode leave it as it is.
 */
using System;
using System.Collections.Generic;
using Peltaro.Deliverables.ThinAppHelper.DataContainer;

/// <summary>
/// A registry key of the project, e.g. HKEY_CURRENT_USER\Software\X, with its isolation mode and
/// values.
/// </summary>
public sealed class RegistryKeyItem
{
    private string path;
    private IsolationModesExt isolationMode;
    private bool modified;
    private List<RegistryValue> regEntries = new List<RegistryValue>();

    public RegistryKeyItem(string path, IsolationModesExt mode)
    {
        this.path = path;
        this.isolationMode = mode;
    }

    public List<RegistryValue> RegEntries
    {
        get { return regEntries; }
    }

    public string CompletePath()
    {
        return path;
    }

    public bool ValueNameExists(string name)
    {
        // Names match ignoring case, so "Path" and "PATH" count as the same value.
        return regEntries.Exists(value => string.Equals(value.Name, name, StringComparison.OrdinalIgnoreCase));
    }

    public void AddValue(RegistryValue value)
    {
        // Appends with no name check; ValueNameExists is the way to avoid a second entry of the
        // same name.
        regEntries.Add(value);
    }

    public IsolationModesExt GetIsolationMode()
    {
        return isolationMode;
    }

    public void SetRegistryIsolationMode(IsolationModesExt mode)
    {
        isolationMode = mode;
    }

    public RegistryHiveType GetHiveType()
    {
        // The hive is the text before the first backslash, matched ignoring case against the
        // enum's names: "HKEY_CURRENT_USER\Software\X" compares "HKEY_CURRENT_USER", and no match
        // gives UNDEFINED.
        string hive = path.Split('\\')[0];
        foreach (RegistryHiveType type in Enum.GetValues(typeof(RegistryHiveType)))
        {
            if (string.Equals(type.ToString(), hive, StringComparison.OrdinalIgnoreCase))
            {
                return type;
            }
        }
        return RegistryHiveType.UNDEFINED;
    }

    /// <summary>
    /// Called after every change to the key: marks it modified, so the next save writes it.
    /// </summary>
    public void MarkModified()
    {
        modified = true;
    }

    public bool IsModified()
    {
        return modified;
    }

    public void ResetModified()
    {
        modified = false;
    }
}
