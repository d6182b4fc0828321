/*
 * Places an HTML fragment on the Windows clipboard in the HTML format, wrapped in a header of byte
 * offsets followed by a fixed prefix and suffix.
 */
using System.IO;
using System.Text;
using System.Windows.Forms;

public sealed class HtmlClipboard
{
	public static void CopyHtmlToClipboard(string data)
	{
		Encoding encoding = Encoding.UTF8;
		string headerFormat = StringTable.Get(-713598516);
		string prefix = StringTable.Get(-713598628) + encoding.WebName + StringTable.Get(-713598671);
		string suffix = StringTable.Get(-713598722);
		string emptyHeader = string.Format(headerFormat, new object[]
		{
			0,
			0,
			0,
			0
		});
		// Offsets are UTF-8 byte counts. With a 100-byte header, 50-byte prefix, 20-byte data and
		// 30-byte suffix, the values are 100, 200, 150 and 170. The header is measured with zeros,
		// so this holds only if the format gives the real offsets the same width.
		int headerLength = encoding.GetByteCount(emptyHeader);
		int prefixLength = encoding.GetByteCount(prefix);
		int dataLength = encoding.GetByteCount(data);
		int suffixLength = encoding.GetByteCount(suffix);
		string value = string.Format(headerFormat, new object[]
		{
			headerLength,
			headerLength + prefixLength + dataLength + suffixLength,
			headerLength + prefixLength,
			headerLength + prefixLength + dataLength
		}) + prefix + data + suffix;
		DataObject dataObject = new DataObject();
		dataObject.SetData(DataFormats.Html, new MemoryStream(encoding.GetBytes(value)));
		Clipboard.SetDataObject(dataObject, true);
	}
}
