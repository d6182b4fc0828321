/*
 * Keeps an extra field of any header id as raw bytes and returns them from GetData exactly as
 * stored.
 */
using System;

public sealed class UnknownExtraField : IBlockWriter
{
	protected short TagId;

	private byte[] rawData;

	public UnknownExtraField(short signature)
	{
		this.TagId = signature;
	}

	public short HeaderId
	{
		get
		{
			return this.TagId;
		}
	}

	public void SetHeaderId(short value)
	{
		this.TagId = value;
	}

	public void WriteBlock(byte[] data, int offset, int length)
	{
		if (data == null)
		{
			throw new ArgumentNullException(StringTable.Get(-713604683));
		}
		// WriteBlock copies the given slice into a new array. GetData and GetRawData return that
		// array itself, or null before any WriteBlock or SetRawData call.
		this.rawData = new byte[length];
		Array.Copy(data, offset, this.rawData, 0, length);
	}

	public byte[] GetData()
	{
		return this.rawData;
	}

	public byte[] GetRawData()
	{
		return this.rawData;
	}

	public void SetRawData(byte[] value)
	{
		this.rawData = value;
	}
}
