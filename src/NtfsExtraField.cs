/*
 * Reads and writes the ZIP NTFS extra field (header 0x000A). The field is a 4-byte reserved value
 * followed by tag/size records, and tag 1 holds three 8-byte Windows file times in the order
 * modified, accessed, created. WriteBlock parses that layout into the three DateTime fields, and
 * GetData writes them back as a single tag-1 record. The setters refuse times outside the
 * file-time range.
 */
using System;
using System.IO;

public sealed class NtfsExtraField : IBlockWriter
{
	public NtfsExtraField()
	{
	}

	/// <summary>
	/// Defaults to file time 0, which is 1 January 1601 UTC, returned as local time.
	/// </summary>
	private DateTime accessedTime = DateTime.FromFileTime(0L);

	private DateTime modifiedTime = DateTime.FromFileTime(0L);

	private DateTime createdTime = DateTime.FromFileTime(0L);

	public short HeaderId
	{
		get
		{
			return 10;
		}
	}

	public void WriteBlock(byte[] data, int offset, int length)
	{
		using (MemoryStream memoryStream = new MemoryStream(data, offset, length, false))
		{
			using (LittleEndianStream reader = new LittleEndianStream(memoryStream))
			{
				reader.ReadInt();
				while (reader.Position < reader.Length)
				{
					// Records other than tag 1 are skipped by their size. Parsing stops at the
					// first tag 1, and one shorter than 24 bytes leaves all three times unchanged.
					int tag = reader.ReadShort();
					int size = reader.ReadShort();
					if (tag == 1)
					{
						if (size < 24)
						{
							break;
						}
						this.modifiedTime = DateTime.FromFileTime(reader.ReadLong());
						this.accessedTime = DateTime.FromFileTime(reader.ReadLong());
						this.createdTime = DateTime.FromFileTime(reader.ReadLong());
						break;
					}
					else
					{
						reader.Seek(size, SeekOrigin.Current);
					}
				}
			}
		}
	}

	public byte[] GetData()
	{
		byte[] result;
		using (MemoryStream memoryStream = new MemoryStream())
		{
			using (LittleEndianStream writer = new LittleEndianStream(memoryStream))
			{
				writer.SetOwnsStream(false);
				// The output is the reserved 0, tag 1, size 24 and the three times in the same
				// order WriteBlock reads them.
				writer.WriteInt(0);
				writer.WriteShort(1);
				writer.WriteShort(24);
				writer.WriteLong(this.modifiedTime.ToFileTime());
				writer.WriteLong(this.accessedTime.ToFileTime());
				writer.WriteLong(this.createdTime.ToFileTime());
				result = memoryStream.ToArray();
			}
		}
		return result;
	}

	public static bool IsValidFileTime(DateTime dateTime)
	{
		bool result = true;
		try
		{
			// ToFileTimeUtc throws for times before 1601 UTC, and that exception is what marks a
			// value invalid.
			dateTime.ToFileTimeUtc();
		}
		catch
		{
			result = false;
		}
		return result;
	}

	public DateTime GetModifiedTime()
	{
		return this.modifiedTime;
	}

	public void SetModifiedTime(DateTime value)
	{
		if (!NtfsExtraField.IsValidFileTime(value))
		{
			throw new ArgumentOutOfRangeException(StringTable.Get(-713594693));
		}
		this.modifiedTime = value;
	}

	public DateTime GetCreatedTime()
	{
		return this.createdTime;
	}

	public void SetCreatedTime(DateTime value)
	{
		if (!NtfsExtraField.IsValidFileTime(value))
		{
			throw new ArgumentOutOfRangeException(StringTable.Get(-713594693));
		}
		this.createdTime = value;
	}

	public DateTime GetAccessedTime()
	{
		return this.accessedTime;
	}

	public void SetAccessedTime(DateTime value)
	{
		if (!NtfsExtraField.IsValidFileTime(value))
		{
			throw new ArgumentOutOfRangeException(StringTable.Get(-713594693));
		}
		this.accessedTime = value;
	}
}
