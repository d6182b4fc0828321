using System;
using System.IO;

public sealed partial class UnixTimeExtraField : IBlockWriter
{
	public UnixTimeExtraField()
	{
	}

	/// <summary>
	/// Bit 1 is modified, bit 2 accessed, bit 4 created. Each set bit adds one 4-byte signed second
	/// count, in that order.
	/// </summary>
	private UnixTimeExtraField.TimestampFlags flags;

	private DateTime modifiedTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

	private DateTime accessedTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

	private DateTime createdTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

	/// <summary>
	/// 0x5455, the extended timestamp field.
	/// </summary>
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
			using (LittleEndianStream efileBinaryReader = new LittleEndianStream(memoryStream))
			{
				// Flags read here replace any set earlier. Times absent from the block keep their
				// old values but are dropped from GetData.
				this.flags = (UnixTimeExtraField.TimestampFlags)((byte)efileBinaryReader.ReadByte());
				// Each time is read only when its 4 bytes are there: a central directory block
				// holds the flag byte and the modified time alone, whatever the flags say.
				if ((int)((byte)((byte)this.flags & 1)) != 0 && length >= 5)
				{
					int num = efileBinaryReader.ReadInt();
					this.modifiedTime = (new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc) + new TimeSpan(0, 0, 0, num, 0)).ToLocalTime();
				}
				if ((int)((byte)((byte)this.flags & 2)) != 0 && memoryStream.Position + 4 <= length)
				{
					int num2 = efileBinaryReader.ReadInt();
					this.accessedTime = (new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc) + new TimeSpan(0, 0, 0, num2, 0)).ToLocalTime();
				}
				if ((int)((byte)((byte)this.flags & 4)) != 0 && memoryStream.Position + 4 <= length)
				{
					int num3 = efileBinaryReader.ReadInt();
					this.createdTime = (new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc) + new TimeSpan(0, 0, 0, num3, 0)).ToLocalTime();
				}
			}
		}
	}

	/// <summary>
	/// Example: flags 1|4 give 9 bytes, namely the flag byte, then modified, then created.
	/// </summary>
	public byte[] GetData()
	{
		byte[] result;
		using (MemoryStream memoryStream = new MemoryStream())
		{
			using (LittleEndianStream efileBinaryWriter = new LittleEndianStream(memoryStream))
			{
				efileBinaryWriter.SetOwnsStream(false);
				efileBinaryWriter.WriteByte((byte)this.flags);
				if ((int)((byte)((byte)this.flags & 1)) != 0)
				{
					DateTime dateTime = this.modifiedTime.ToUniversalTime();
					DateTime t = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
					TimeSpan timeSpan = dateTime - t.ToUniversalTime();
					// Fractional seconds are truncated by the int cast.
					int value = (int)timeSpan.TotalSeconds;
					efileBinaryWriter.WriteInt(value);
				}
				if ((int)((byte)((byte)this.flags & 2)) != 0)
				{
					DateTime dateTime2 = this.accessedTime.ToUniversalTime();
					DateTime t2 = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
					TimeSpan timeSpan2 = dateTime2 - t2.ToUniversalTime();
					int value2 = (int)timeSpan2.TotalSeconds;
					efileBinaryWriter.WriteInt(value2);
				}
				if ((int)((byte)((byte)this.flags & 4)) != 0)
				{
					DateTime dateTime3 = this.createdTime.ToUniversalTime();
					DateTime t3 = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
					TimeSpan timeSpan3 = dateTime3 - t3.ToUniversalTime();
					int value3 = (int)timeSpan3.TotalSeconds;
					efileBinaryWriter.WriteInt(value3);
				}
				result = memoryStream.ToArray();
			}
		}
		return result;
	}

	public static bool IsValidUnixTime(DateTime dateTime)
	{
		// The bounds are the signed 32-bit second range either side of 1970-01-01, from
		// -2147483648 to 2147483647.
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
		// Setting a time also sets its flag bit, so GetData writes it.
		this.flags = (UnixTimeExtraField.TimestampFlags)((byte)((byte)this.flags | 1));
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
		this.flags = (UnixTimeExtraField.TimestampFlags)((byte)((byte)this.flags | 2));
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
		this.flags = (UnixTimeExtraField.TimestampFlags)((byte)((byte)this.flags | 4));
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
