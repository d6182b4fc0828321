using System;
using System.IO;
using System.Text;

public sealed class StreamBytes
{
	public static byte[] ReadStreamBytes(Stream inputStream)
	{
		if (inputStream == null)
		{
			return null;
		}
		// Streams of 2 GiB or more return null, because an array is indexed by int; 2147483648 is
		// int.MaxValue + 1.
		long length = inputStream.Length;
		if (length >= 2147483648L)
		{
			return null;
		}
		byte[] array = new byte[length];
		// Reading always starts from the beginning whatever the current position, so the stream
		// must be seekable.
		inputStream.Position = 0L;
		int num = inputStream.Read(array, 0, (int)length);
		if ((long)num != length)
		{
			return array;
		}
		return array;
	}

	public static string ReadStreamAsString(Stream inputStream)
	{
		byte[] bytes = StreamBytes.ReadStreamBytes(inputStream);
		if (bytes != null)
		{
			return Encoding.ASCII.GetString(bytes);
		}
		return null;
	}

	public static string ReadStreamAsBase64(Stream inputStream)
	{
		byte[] inArray = StreamBytes.ReadStreamBytes(inputStream);
		if (inArray != null)
		{
			return Convert.ToBase64String(inArray);
		}
		return null;
	}
}
