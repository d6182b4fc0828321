/*
 * Loads manifest resources from the entry assembly, either as UTF-8 text read in 4096-byte chunks
 * or as a bitmap. A missing resource yields an empty string from ReadResourceText and null from
 * LoadResourceImage.
 */
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;

public sealed class ResourceLoader
{
	public static string ReadResourceText(string name)
	{
		StringBuilder stringBuilder = new StringBuilder();
		using (Stream manifestResourceStream = System.Reflection.Assembly.GetEntryAssembly().GetManifestResourceStream(name))
		{
			if (manifestResourceStream != null)
			{
				manifestResourceStream.Position = 0L;
				byte[] buffer = new byte[4096];
				UTF8Encoding utf8Encoding = new UTF8Encoding();
				// One decoder for all chunks, so a character split between two reads is kept whole.
				Decoder utf8Decoder = utf8Encoding.GetDecoder();
				// Sized for the most characters one full 4096-byte read can decode to.
				char[] chars = new char[utf8Encoding.GetMaxCharCount(buffer.Length)];
				for (int read = manifestResourceStream.Read(buffer, 0, buffer.Length); read > 0; read = manifestResourceStream.Read(buffer, 0, buffer.Length))
				{
					stringBuilder.Append(chars, 0, utf8Decoder.GetChars(buffer, 0, read, chars, 0));
				}
			}
		}
		return stringBuilder.ToString();
	}

	public static Image LoadResourceImage(string name)
	{
		Image result = null;
		// This stream is not disposed here, because a Bitmap built from a stream needs the stream
		// open for as long as the image is used.
		Stream manifestResourceStream = System.Reflection.Assembly.GetEntryAssembly().GetManifestResourceStream(name);
		if (manifestResourceStream != null)
		{
			result = new Bitmap(manifestResourceStream);
		}
		return result;
	}
}
