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
		// A read may return fewer bytes than asked, so reading goes on until the array is full or
		// the stream ends; a stream that ends early gives null.
		int total = 0;
		int read;
		while (total < length && (read = inputStream.Read(array, total, (int)length - total)) > 0)
		{
			total += read;
		}
		if (total != length)
		{
			return null;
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
