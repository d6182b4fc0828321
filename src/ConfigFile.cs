/*
 * Reads and writes a Windows INI-style file through the kernel32 private-profile functions, always
 * passing the absolute path fixed by the constructor. Typed reads go through ReadInt or ReadString
 * and convert the text: decimal for long, Base64 for bytes, and a fixed set of spellings for bool.
 * Typed writes turn their value into text and pass it to WriteValue. Every public write and delete
 * checks the API result, throws Win32Exception on zero and then flushes. The InCurrentSection
 * variants use CurrentSection, which the caller sets before calling them.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

public sealed class ConfigFile
{
	/// <summary>
	/// When mustExist is false a missing file is accepted, because WritePrivateProfileString
	/// creates the file on the first write. FullPath is resolved here since the profile API looks
	/// for a bare file name in the Windows directory, not the current one.
	/// </summary>
	public ConfigFile(string path, bool mustExist)
	{
		if (mustExist && !File.Exists(path))
		{
			throw new ApplicationException(StringTable.Get(-713598835) + path + StringTable.Get(-713598791));
		}
		this.FilePath = path;
		this.FullPath = new FileInfo(path).FullName;
	}

	[DllImport("kernel32", CharSet = CharSet.Ansi, SetLastError = true)]
	private static extern int GetPrivateProfileInt(string lpApplicationName, string lpKeyName, int nDefault, string lpFileName);

	public int ReadInt(string section, string key, int defaultValue)
	{
		// GetPrivateProfileInt returns defaultValue when the section or key is absent.
		return ConfigFile.GetPrivateProfileInt(section, key, defaultValue, this.FullPath);
	}

	public int ReadIntOrZero(string section, string key)
	{
		return this.ReadInt(section, key, 0);
	}

	public int ReadIntInCurrentSection(string key, int defaultValue)
	{
		return this.ReadInt(this.CurrentSection, key, defaultValue);
	}

	public int ReadIntOrZeroInCurrentSection(string key)
	{
		return this.ReadIntInCurrentSection(key, 0);
	}

	[DllImport("kernel32", CharSet = CharSet.Ansi, SetLastError = true)]
	private static extern int WritePrivateProfileString(string lpApplicationName, string lpKeyName, string lpString, string lpFileName);

	[DllImport("kernel32", CharSet = CharSet.Ansi, SetLastError = true)]
	private static extern int GetPrivateProfileString(string lpApplicationName, string lpKeyName, string lpDefault, byte[] lpReturnedString, int nSize, string lpFileName);

	public string ReadString(string section, string key, string defaultValue)
	{
		// The API returns the count of characters copied, without the terminating null, and that
		// many bytes of the shared buffer are decoded with Encoding.Default. A missing key gives
		// defaultValue back.
		int length = ConfigFile.GetPrivateProfileString(section, key, defaultValue, this.buffer, this.buffer.Length, this.FullPath);
		return Encoding.Default.GetString(this.buffer, 0, length);
	}

	public string ReadStringOrEmpty(string section, string key)
	{
		return this.ReadString(section, key, string.Empty);
	}

	public string ReadStringInCurrentSection(string key)
	{
		return this.ReadStringOrEmpty(this.CurrentSection, key);
	}

	public long ReadLong(string section, string key, long defaultValue)
	{
		// The default travels as its decimal text and is parsed back, so a missing key yields
		// defaultValue. A stored value that is not a valid long makes long.Parse throw
		// FormatException.
		return long.Parse(this.ReadString(section, key, defaultValue.ToString()));
	}

	public long ReadLongOrZero(string section, string key)
	{
		return this.ReadLong(section, key, 0L);
	}

	public long ReadLongInCurrentSection(string key, long defaultValue)
	{
		return this.ReadLong(this.CurrentSection, key, defaultValue);
	}

	public long ReadLongOrZeroInCurrentSection(string key)
	{
		return this.ReadLongInCurrentSection(key, 0L);
	}

	public byte[] ReadBytes(string section, string key)
	{
		// A missing key reads as the empty string, which Convert.FromBase64String turns into an
		// empty array. Text that is not Base64 throws FormatException.
		return Convert.FromBase64String(this.ReadStringOrEmpty(section, key));
	}

	public byte[] ReadBytesInCurrentSection(string key)
	{
		return this.ReadBytes(this.CurrentSection, key);
	}

	public bool ReadBool(string section, string key, bool defaultValue)
	{
		// The default is formatted with bool.ToString and upper-cased like any stored text. It is
		// then compared with two StringTable spellings for true and two for false, and any other
		// text throws ApplicationException naming the key and section.
		string text = this.ReadString(section, key, defaultValue.ToString()).ToUpper();
		if (text == StringTable.Get(-713598808) || text == StringTable.Get(-713593229))
		{
			return true;
		}
		if (text == StringTable.Get(-713598891) || text == StringTable.Get(-713594074))
		{
			return false;
		}
		throw new ApplicationException(StringTable.Get(-713598911) + key + StringTable.Get(-713598849) + section + StringTable.Get(-713598870));
	}

	public bool ReadBoolOrFalse(string section, string key)
	{
		return this.ReadBool(section, key, false);
	}

	public bool ReadBoolInCurrentSection(string key, bool defaultValue)
	{
		return this.ReadBool(this.CurrentSection, key, defaultValue);
	}

	public bool ReadBoolOrFalseInCurrentSection(string key)
	{
		return this.ReadBoolOrFalse(this.CurrentSection, key);
	}

	public void WriteString(string section, string key, string value)
	{
		// A null or empty value removes the key instead of writing an empty entry.
		if (string.IsNullOrEmpty(value))
		{
			this.DeleteKey(section, key);
			return;
		}
		this.WriteValue(section, key, value);
	}

	public void WriteValue(string section, string key, string value)
	{
		// A null value passed to WritePrivateProfileString removes the key; WriteBytes and
		// WriteBytesRange use this for null arrays.
		int result = ConfigFile.WritePrivateProfileString(section, key, value, this.FullPath);
		if (result == 0)
		{
			throw new Win32Exception();
		}
		this.Flush();
	}

	public void WriteInt(string section, string key, int value)
	{
		this.WriteValue(section, key, value.ToString());
	}

	public void WriteIntInCurrentSection(string key, int value)
	{
		this.WriteInt(this.CurrentSection, key, value);
	}

	public void WriteStringInCurrentSection(string key, string value)
	{
		this.WriteValue(this.CurrentSection, key, value);
	}

	public void WriteLong(string section, string key, long value)
	{
		this.WriteValue(section, key, value.ToString());
	}

	public void WriteLongInCurrentSection(string key, long value)
	{
		this.WriteLong(this.CurrentSection, key, value);
	}

	public void WriteBytes(string section, string key, byte[] value)
	{
		if (value == null)
		{
			this.WriteValue(section, key, null);
			return;
		}
		this.WriteBytesRange(section, key, value, 0, value.Length);
	}

	public void WriteBytesInCurrentSection(string key, byte[] value)
	{
		this.WriteBytes(this.CurrentSection, key, value);
	}

	public void WriteBytesRange(string section, string key, byte[] value, int offset, int length)
	{
		if (value == null)
		{
			this.WriteValue(section, key, null);
			return;
		}
		// Only value[offset] through value[offset+length-1] are encoded. For example, offset 2 and
		// length 3 of a 10-byte array give 4 Base64 characters.
		this.WriteValue(section, key, Convert.ToBase64String(value, offset, length));
	}

	public void WriteBool(string section, string key, bool value)
	{
		this.WriteValue(section, key, value.ToString());
	}

	public void WriteBoolInCurrentSection(string key, bool value)
	{
		this.WriteBool(this.CurrentSection, key, value);
	}

	public void DeleteKey(string section, string key)
	{
		int result = ConfigFile.WritePrivateProfileString(section, key, null, this.FullPath);
		if (result == 0)
		{
			throw new Win32Exception();
		}
		this.Flush();
	}

	public void DeleteKeyInCurrentSection(string key)
	{
		this.DeleteKey(this.CurrentSection, key);
	}

	public void DeleteSection(string section)
	{
		// A null string is passed as the section contents, and a zero result throws just as the
		// key operations do.
		int result = ConfigFile.WritePrivateProfileSection(section, null, this.FullPath);
		if (result == 0)
		{
			throw new Win32Exception();
		}
		this.Flush();
	}

	[DllImport("kernel32", CharSet = CharSet.Ansi, SetLastError = true)]
	private static extern int WritePrivateProfileSection(string lpAppName, string lpString, string lpFileName);

	public string[] GetSectionNames()
	{
		// Names come back separated by null characters. A result of "Main\0Paths\0" is trimmed and
		// split into ["Main", "Paths"], and a zero length gives an empty array.
		int length = ConfigFile.GetPrivateProfileSectionNames(this.buffer, this.buffer.Length, this.FullPath);
		if (length == 0)
		{
			return new string[0];
		}
		string names = Encoding.Default.GetString(this.buffer, 0, length);
		// new char[1] holds a single '\0', which is both the trimmed character and the separator.
		char[] separator = new char[1];
		return names.TrimEnd(separator).Split(separator);
	}

	[DllImport("kernel32", CharSet = CharSet.Ansi, SetLastError = true)]
	private static extern int GetPrivateProfileSectionNames(byte[] lpReturnedString, int nSize, string lpFileName);

	public string[] GetKeysInSection(string section)
	{
		// Entries come back null-separated and are split as in GetSectionNames, so each element is
		// one whole line of the section.
		int length = ConfigFile.GetPrivateProfileSection(section, this.buffer, this.buffer.Length, this.FullPath);
		if (length == 0)
		{
			return new string[0];
		}
		string entries = Encoding.Default.GetString(this.buffer, 0, length);
		char[] separator = new char[1];
		return entries.TrimEnd(separator).Split(separator);
	}

	[DllImport("kernel32", CharSet = CharSet.Ansi, SetLastError = true)]
	private static extern int GetPrivateProfileSection(string lpAppName, byte[] lpReturnedString, int nSize, string lpFileName);

	public string[] GetKeyNamesInSection(string section)
	{
		string[] entries = this.GetKeysInSection(section);
		if (entries.Length == 0)
		{
			return entries;
		}
		string[] names = new string[entries.Length];
		for (int i = 0; i < names.Length; i++)
		{
			// Each name is the text before the first occurrence of a StringTable separator. An
			// entry without it makes IndexOf return -1, and Substring then throws
			// ArgumentOutOfRangeException.
			names[i] = entries[i].Substring(0, entries[i].IndexOf(StringTable.Get(-713619230)));
		}
		return names;
	}

	/// <summary>
	/// Calling WritePrivateProfileString with section, key and value all null asks Windows to flush
	/// its cached copy of the file to disk; this call's result is not checked.
	/// </summary>
	private void Flush()
	{
		ConfigFile.WritePrivateProfileString(null, null, null, this.FullPath);
	}

	public readonly string FilePath;

	public readonly string FullPath;

	/// <summary>
	/// Section used by every InCurrentSection method; it is null until the caller assigns it.
	/// </summary>
	public string CurrentSection;

	/// <summary>
	/// Shared by all reads on this instance, so each result is decoded before the next call
	/// overwrites it. Its 32767 bytes bound how much one read can return.
	/// </summary>
	private byte[] buffer = new byte[32767];
}
