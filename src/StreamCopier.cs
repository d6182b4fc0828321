/*
 * Copies one stream into another a byte at a time until the source returns -1. Both methods throw
 * ArgumentNullException for a null stream. They differ in which stream they dispose and in how the
 * reading or writing side is wrapped.
 */
using System;
using System.IO;

public sealed class StreamCopier
{
	private StreamCopier()
	{
	}

	public static void CopyStream(Stream inputStream, Stream outputStream)
	{
		if (inputStream == null)
		{
			throw new ArgumentNullException(StringTable.Get(-713598958));
		}
		if (outputStream == null)
		{
			throw new ArgumentNullException(StringTable.Get(-713598973));
		}
		// The output stream is disposed when copying ends, so the caller cannot use it afterwards.
		using (outputStream)
		{
			using (ForwardReader streamReader = new ForwardReader(inputStream))
			{
				for (int num = streamReader.ReadByte(); num != -1; num = streamReader.ReadByte())
				{
					outputStream.WriteByte((byte)num);
				}
			}
		}
	}

	public static void CopyStreamBuffered(Stream inputStream, Stream outputStream, int bufferSize)
	{
		if (inputStream == null)
		{
			throw new ArgumentNullException(StringTable.Get(-713598958));
		}
		if (outputStream == null)
		{
			throw new ArgumentNullException(StringTable.Get(-713598973));
		}
		// Here the input is disposed instead, and output goes through a BufferedStreamWriter sized
		// by bufferSize, which is disposed once all bytes are written.
		using (inputStream)
		{
			using (BufferedStreamWriter streamWriter = new BufferedStreamWriter(outputStream, bufferSize))
			{
				for (int num = inputStream.ReadByte(); num != -1; num = inputStream.ReadByte())
				{
					streamWriter.WriteByte((byte)num);
				}
			}
		}
	}
}
