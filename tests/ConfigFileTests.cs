/*
 * Exercises ConfigFile, an INI-style reader and writer, on a file in a folder from
 * TestSupport.NewFolder. Values written by each typed writer are read back, and section and key
 * listings are checked before and after deletes. The profile rules that callers depend on are
 * checked against text written straight to disk: names ignore case, values are trimmed, missing
 * keys give defaults, and an empty value deletes its key. Two last tests check that a constructor
 * flag refuses a missing file and that LicenseChecker.Verify returns false.
 */
using System.IO;
using Xunit;

/// <summary>
/// ConfigFile over the profile functions of stubs/winapi.c, and the licence check.
/// </summary>
public class ConfigFileTests
{
    /// <summary>
    /// The false argument is the one that, as MissingFileIsRefusedWhenItMustExist shows by
    /// contrast, lets the file be absent when the ConfigFile is made.
    /// </summary>
    private static ConfigFile NewFile()
    {
        return new ConfigFile(Path.Combine(TestSupport.NewFolder(), "test.ini"), false);
    }

    [Fact]
    public void ReadsBackWhatItWrote()
    {
        ConfigFile ini = NewFile();
        ini.WriteValue("First", "Text", "hello world");
        ini.WriteInt("First", "Number", -42);
        ini.WriteLong("Second", "Big", 1L << 40);
        ini.WriteBytes("Second", "Bytes", new byte[] { 1, 2, 3 });

        Assert.Equal("hello world", ini.ReadStringOrEmpty("First", "Text"));
        Assert.Equal(-42, ini.ReadIntOrZero("First", "Number"));
        Assert.Equal(1L << 40, ini.ReadLongOrZero("Second", "Big"));
        Assert.Equal(new byte[] { 1, 2, 3 }, ini.ReadBytes("Second", "Bytes"));
        // Section names come back in the order they were first written, and GetKeysInSection
        // returns whole key=value lines in write order rather than bare key names.
        Assert.Equal(new[] { "First", "Second" }, ini.GetSectionNames());
        Assert.Equal(new[] { "Text=hello world", "Number=-42" }, ini.GetKeysInSection("First"));

        // After DeleteKey the key counts as missing, so ReadString returns the supplied default;
        // after DeleteSection its key list is empty rather than an error.
        ini.DeleteKey("First", "Text");
        Assert.Equal("gone", ini.ReadString("First", "Text", "gone"));
        ini.DeleteSection("Second");
        Assert.Equal(new[] { "First" }, ini.GetSectionNames());
        Assert.Empty(ini.GetKeysInSection("Second"));
    }

    [Fact]
    public void KeyNamesSplitAtTheStringTablesSeparator()
    {
        ConfigFile ini = NewFile();
        // The key name contains a separator text, and GetKeyNamesInSection must return only the
        // part before it, "name", dropping the rest.
        ini.WriteValue("S", "name-713619230rest", "v");
        Assert.Equal(new[] { "name" }, ini.GetKeyNamesInSection("S"));
    }

    [Fact]
    public void ProfileRulesTheCallersRelyOn()
    {
        ConfigFile ini = NewFile();
        // Written by hand with CRLF line ends and spaces around the key, the equals sign and the
        // value, so the parsing of text ConfigFile did not write itself is checked.
        File.WriteAllText(ini.FullPath, "[Main]\r\n  Key =  padded value  \r\n");

        // Names ignore case, values are trimmed, a missing key gives the default.
        Assert.Equal("padded value", ini.ReadStringOrEmpty("MAIN", "key"));
        // A null default still yields an empty string, not null.
        Assert.Equal("", ini.ReadString("Main", "Missing", null));
        Assert.Equal(7, ini.ReadInt("Main", "Missing", 7));

        // Writing an existing key under another case replaces it; an empty value deletes it.
        ini.WriteValue("main", "KEY", "new");
        // The section is found as main though it was written as Main, and the stored key takes the
        // case of the latest write, KEY, with no second entry.
        Assert.Equal(new[] { "KEY=new" }, ini.GetKeysInSection("Main"));
        ini.WriteString("Main", "Key", "");
        Assert.Empty(ini.GetKeysInSection("Main"));
    }

    [Fact]
    public void MissingFileIsRefusedWhenItMustExist()
    {
        // Passing true requires the file to exist, so the absent none.ini makes the constructor
        // throw ApplicationException.
        Assert.Throws<System.ApplicationException>(() => new ConfigFile(Path.Combine(TestSupport.NewFolder(), "none.ini"), true));
    }

    [Fact]
    public void LicenceCheckRefusesHere()
    {
        Assert.False(new LicenseChecker(new byte[8]).Verify());
    }
}
