/*
 * Builds archive entries for files and directories from paths. Names come from a replaceable
 * INameTransform, and timestamps and attributes come from the file system when it is consulted.
 * The settings (time mode, fixed time, attribute mask, attributes to set, and the flag copied to
 * IsUtf8) are plain fields read on each AddEntry or AddDirectory call, so a change affects only
 * later entries. When the file system is skipped or the path is absent, only Fixed mode gives a
 * timestamp. In that case file entries keep their ExternalAttributes unless attributesToSet is
 * nonzero.
 */
using System;
using System.IO;

public sealed partial class FileEntryFactory : IEntryFactory
{
	private INameTransform nameTransform;

	/// <summary>
	/// Defaults to LastWriteTime, the enum's first value, when no constructor sets it.
	/// </summary>
	private FileEntryFactory.TimeMode timeMode;

	private bool flagSet;

	/// <summary>
	/// ORed into ExternalAttributes after masking. A nonzero value also forces attributes onto file
	/// entries whose path is absent.
	/// </summary>
	private int attributesToSet;

	/// <summary>
	/// Starts at the moment the factory is created and is used only in Fixed mode.
	/// </summary>
	private DateTime fixedTime = DateTime.Now;

	/// <summary>
	/// ANDed with the path's own attributes: -1 keeps every bit, so 0x21 stays 0x21, while a mask
	/// of 0x01 keeps only 0x01.
	/// </summary>
	private int attributeMask = -1;

	public FileEntryFactory()
	{
		this.nameTransform = new EntryNameTransform();
	}

	public FileEntryFactory(FileEntryFactory.TimeMode timeMode)
	{
		this.timeMode = timeMode;
		this.nameTransform = new EntryNameTransform();
	}

	public FileEntryFactory(DateTime fixedTime)
	{
		this.timeMode = FileEntryFactory.TimeMode.Fixed;
		this.SetFixedTime(fixedTime);
		this.nameTransform = new EntryNameTransform();
	}

	public INameTransform GetNameTransform()
	{
		return this.nameTransform;
	}

	public void SetNameTransform(INameTransform value)
	{
		// A null argument restores the default transform, so nameTransform is never null.
		if (value == null)
		{
			this.nameTransform = new EntryNameTransform();
			return;
		}
		this.nameTransform = value;
	}

	public FileEntryFactory.TimeMode GetTimeMode()
	{
		return this.timeMode;
	}

	public void SetTimeMode(FileEntryFactory.TimeMode value)
	{
		this.timeMode = value;
	}

	public DateTime GetFixedTime()
	{
		return this.fixedTime;
	}

	public void SetFixedTime(DateTime value)
	{
		// Years before 1970 are rejected with ArgumentException.
		if (value.Year < 1970)
		{
			throw new ArgumentException(StringTable.Get(-713601487), StringTable.Get(-713594693));
		}
		this.fixedTime = value;
	}

	public int GetAttributeMask()
	{
		return this.attributeMask;
	}

	public void SetAttributeMask(int value)
	{
		this.attributeMask = value;
	}

	public int GetAttributesToSet()
	{
		return this.attributesToSet;
	}

	public void SetAttributesToSet(int value)
	{
		this.attributesToSet = value;
	}

	public bool GetFlagSet()
	{
		return this.flagSet;
	}

	public void SetFlagSet(bool value)
	{
		this.flagSet = value;
	}

	public ArchiveEntry AddEntry(string path)
	{
		return this.AddEntry(path, true);
	}

	public ArchiveEntry AddEntry(string path, bool useFileSystem)
	{
		ArchiveEntry entry = new ArchiveEntry(this.nameTransform.TransformFile(path));
		entry.IsUtf8 = this.flagSet;
		int attributes = 0;
		bool applyAttributes = this.attributesToSet != 0;
		FileInfo fileInfo = null;
		if (useFileSystem)
		{
			fileInfo = new FileInfo(path);
		}
		// File facts are read only when useFileSystem is true and the file exists.
		if (fileInfo != null && fileInfo.Exists)
		{
			switch (this.timeMode)
			{
			case FileEntryFactory.TimeMode.CreationTime:
				entry.LastModified = fileInfo.CreationTime;
				break;
			case FileEntryFactory.TimeMode.CreationTimeUtc:
				entry.LastModified = fileInfo.CreationTimeUtc;
				break;
			case FileEntryFactory.TimeMode.LastAccessTime:
				entry.LastModified = fileInfo.LastAccessTime;
				break;
			case FileEntryFactory.TimeMode.LastAccessTimeUtc:
				entry.LastModified = fileInfo.LastAccessTimeUtc;
				break;
			case FileEntryFactory.TimeMode.LastWriteTime:
				entry.LastModified = fileInfo.LastWriteTime;
				break;
			case FileEntryFactory.TimeMode.LastWriteTimeUtc:
				entry.LastModified = fileInfo.LastWriteTimeUtc;
				break;
			case FileEntryFactory.TimeMode.Fixed:
				entry.LastModified = this.fixedTime;
				break;
			default:
				// Reached only for a TimeMode value outside the declared members, such as one cast
				// from an int.
				throw new UnknownTimeModeException(StringTable.Get(-713604654));
			}
			// CompressedSize receives the file's length in bytes as reported by FileInfo.
			entry.CompressedSize = fileInfo.Length;
			applyAttributes = true;
			// Worked case: with file attributes Archive|ReadOnly (0x21), mask -1 and
			// attributesToSet 0x80, this gives 0x21, and the OR below makes it 0xA1.
			attributes = ((int)fileInfo.Attributes & this.attributeMask);
		}
		else if (this.timeMode == FileEntryFactory.TimeMode.Fixed)
		{
			entry.LastModified = this.fixedTime;
		}
		if (applyAttributes)
		{
			attributes |= this.attributesToSet;
			entry.ExternalAttributes = attributes;
		}
		return entry;
	}

	public ArchiveEntry AddDirectory(string path)
	{
		return this.AddDirectory(path, true);
	}

	public ArchiveEntry AddDirectory(string path, bool useFileSystem)
	{
		ArchiveEntry entry = new ArchiveEntry(this.nameTransform.TransformDirectory(path));
		// Directory entries always record a size of zero.
		entry.CompressedSize = 0L;
		int attributes = 0;
		DirectoryInfo directoryInfo = null;
		if (useFileSystem)
		{
			directoryInfo = new DirectoryInfo(path);
		}
		if (directoryInfo != null && directoryInfo.Exists)
		{
			switch (this.timeMode)
			{
			case FileEntryFactory.TimeMode.CreationTime:
				entry.LastModified = directoryInfo.CreationTime;
				break;
			case FileEntryFactory.TimeMode.CreationTimeUtc:
				entry.LastModified = directoryInfo.CreationTimeUtc;
				break;
			case FileEntryFactory.TimeMode.LastAccessTime:
				entry.LastModified = directoryInfo.LastAccessTime;
				break;
			case FileEntryFactory.TimeMode.LastAccessTimeUtc:
				entry.LastModified = directoryInfo.LastAccessTimeUtc;
				break;
			case FileEntryFactory.TimeMode.LastWriteTime:
				entry.LastModified = directoryInfo.LastWriteTime;
				break;
			case FileEntryFactory.TimeMode.LastWriteTimeUtc:
				entry.LastModified = directoryInfo.LastWriteTimeUtc;
				break;
			case FileEntryFactory.TimeMode.Fixed:
				entry.LastModified = this.fixedTime;
				break;
			default:
				throw new UnknownTimeModeException(StringTable.Get(-713604640));
			}
			// Same masking as for files; the directory bit is added below regardless of what the
			// mask removes.
			attributes = ((int)directoryInfo.Attributes & this.attributeMask);
		}
		else if (this.timeMode == FileEntryFactory.TimeMode.Fixed)
		{
			entry.LastModified = this.fixedTime;
		}
		// The directory bit (0x10) is always set, so the entry reads as a folder
		// even when the path is absent.
		attributes = (attributes | this.attributesToSet | (int)FileAttributes.Directory);
		entry.ExternalAttributes = attributes;
		return entry;
	}

	public enum TimeMode
	{
		LastWriteTime,
		LastWriteTimeUtc,
		CreationTime,
		CreationTimeUtc,
		LastAccessTime,
		LastAccessTimeUtc,
		Fixed
	}

	/// <summary>
	/// Turns a path into an entry name: a file's as it is sanitized, a folder's ending in '/'.
	/// </summary>
	private sealed class EntryNameTransform : INameTransform
	{
		public string TransformFile(string path)
		{
			return ArchiveEntry.SanitizeName(path);
		}

		public string TransformDirectory(string path)
		{
			string name = ArchiveEntry.SanitizeName(path);
			// If sanitizing yields a/b the result is a/b/, while a/b/ is returned unchanged.
			return name.EndsWith("/") ? name : name + "/";
		}
	}
}
