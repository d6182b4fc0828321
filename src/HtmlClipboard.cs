using System.IO;
using System.Text;
using System.Windows.Forms;

public sealed class HtmlClipboard
{
	/// <summary>
	/// CF_HTML needs a header with byte offsets. The header is formatted with zeros only to measure
	/// it, so its length must not change once the real numbers go in.
	/// </summary>
	public static void CopyHtmlToClipboard(string data)
	{
		Encoding uTF = Encoding.UTF8;
		string text = StringTable.Get(-713598516);
		string text2 = StringTable.Get(-713598628) + uTF.WebName + StringTable.Get(-713598671);
		string text3 = StringTable.Get(-713598722);
		string arg = string.Format(text, new object[]
		{
			0,
			0,
			0,
			0
		});
		int byteCount = uTF.GetByteCount(arg);
		int byteCount2 = uTF.GetByteCount(text2);
		int byteCount3 = uTF.GetByteCount(data);
		int byteCount4 = uTF.GetByteCount(text3);
		// Example: header 100, prefix 50, data 20 and suffix 30 bytes give 100, 200, 150, 170.
		string value = string.Format(text, new object[]
		{
			byteCount,
			byteCount + byteCount2 + byteCount3 + byteCount4,
			byteCount + byteCount2,
			byteCount + byteCount2 + byteCount3
		}) + text2 + data + text3;
		DataObject dataObject = new DataObject();
		dataObject.SetData(DataFormats.Html, new MemoryStream(uTF.GetBytes(value)));
		Clipboard.SetDataObject(dataObject, true);
	}
}
