/*
 * Reads and writes the ZIP extended timestamp extra field (header 0x5455). The field is one flag
 * byte, then a signed 32-bit count of seconds since 1970 UTC for each time whose bit is set, in
 * the order modified, accessed, created. WriteBlock converts the stored seconds to local DateTime
 * values, and GetData converts them back to UTC seconds. The setters both range-check a time and
 * turn on its flag bit, so GetData writes exactly the times whose bits are set.
 */
using System;
using System.IO;

public sealed partial class UnixTimeExtraField : IBlockWriter
{
	public UnixTimeExtraField()
	{
	}

	private TimestampFlags flags;

	/// <summary>
	/// Defaults to the 1970 epoch, which GetData writes as 0.
	/// </summary>
	private DateTime modifiedTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

	private DateTime accessedTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

	private DateTime createdTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

	public short HeaderId
	{
		get
		{
			return 21589;
		}
	}

	public void WriteBlock(byte[] data, int offset, int length)
	{
		using (MemoryStream memoryStream = new MemoryStream(data, offset, length, false))
		{
			using (LittleEndianStream reader = new LittleEndianStream(memoryStream))
			{
				this.flags = (TimestampFlags)reader.ReadByte();
				// Each time is read only when its 4 bytes are there: a central directory block
				// holds the flag byte and the modified time alone, whatever the flags say.
				if ((this.flags & TimestampFlags.ModificationTime) != 0 && length >= 5)
				{
					// For example, stored seconds 946684800 give 1 January 2000 00:00 UTC, which
					// is then converted to local time.
					this.modifiedTime = (new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc) + new TimeSpan(0, 0, 0, reader.ReadInt(), 0)).ToLocalTime();
				}
				// The position test skips a time when a flag claims more times than the block's
				// bytes hold.
				if ((this.flags & TimestampFlags.AccessTime) != 0 && memoryStream.Position + 4 <= length)
				{
					this.accessedTime = (new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc) + new TimeSpan(0, 0, 0, reader.ReadInt(), 0)).ToLocalTime();
				}
				if ((this.flags & TimestampFlags.CreateTime) != 0 && memoryStream.Position + 4 <= length)
				{
					this.createdTime = (new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc) + new TimeSpan(0, 0, 0, reader.ReadInt(), 0)).ToLocalTime();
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
				writer.WriteByte((byte)this.flags);
				if ((this.flags & TimestampFlags.ModificationTime) != 0)
				{
					// Each time is converted to UTC and written as whole seconds, with fractions
					// cut off by the int cast. Flags 0x03 give 9 bytes: the flag byte, then the
					// modified and accessed times.
					writer.WriteInt((int)(this.modifiedTime.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds);
				}
				if ((this.flags & TimestampFlags.AccessTime) != 0)
				{
					writer.WriteInt((int)(this.accessedTime.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds);
				}
				if ((this.flags & TimestampFlags.CreateTime) != 0)
				{
					writer.WriteInt((int)(this.createdTime.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds);
				}
				result = memoryStream.ToArray();
			}
		}
		return result;
	}

	public static bool IsValidUnixTime(DateTime dateTime)
	{
		// The bounds are the times at -2^31 and 2^31-1 seconds from the 1970 epoch, the range a
		// signed 32-bit field can hold. The value is compared as given, without conversion to UTC.
		return !(dateTime < new DateTime(1901, 12, 13, 20, 45, 52)) && !(dateTime > new DateTime(2038, 1, 19, 3, 14, 7));
	}

	public DateTime GetModifiedTime()
	{
		return this.modifiedTime;
	}

	public void SetModifiedTime(DateTime value)
	{
		if (!UnixTimeExtraField.IsValidUnixTime(value))
		{
			throw new ArgumentOutOfRangeException(StringTable.Get(-713594693));
		}
		// Setting a time turns on its bit so GetData includes it. Bits are cleared only when
		// WriteBlock replaces the whole flag byte.
		this.flags |= TimestampFlags.ModificationTime;
		this.modifiedTime = value;
	}

	public DateTime GetAccessedTime()
	{
		return this.accessedTime;
	}

	public void SetAccessedTime(DateTime value)
	{
		if (!UnixTimeExtraField.IsValidUnixTime(value))
		{
			throw new ArgumentOutOfRangeException(StringTable.Get(-713594693));
		}
		this.flags |= TimestampFlags.AccessTime;
		this.accessedTime = value;
	}

	public DateTime GetCreatedTime()
	{
		return this.createdTime;
	}

	public void SetCreatedTime(DateTime value)
	{
		if (!UnixTimeExtraField.IsValidUnixTime(value))
		{
			throw new ArgumentOutOfRangeException(StringTable.Get(-713594693));
		}
		this.flags |= TimestampFlags.CreateTime;
		this.createdTime = value;
	}

	[Flags]
	public enum TimestampFlags : byte
	{
		ModificationTime = 1,
		AccessTime = 2,
		CreateTime = 4
	}
}
