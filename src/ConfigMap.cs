using System;
using System.Collections.Specialized;
using System.Reflection;
using System.Text.RegularExpressions;

/// <summary>
/// Parses command-line switches into a case-insensitive StringDictionary. The first value stored
/// for a key wins.
/// </summary>
[DefaultMember("Item")]
public sealed class ConfigMap
{
	private StringDictionary values;

	public ConfigMap(string[] aliases)
	{
		this.values = new StringDictionary();
		Regex regex = new Regex(StringTable.Get(-713595379), RegexOptions.IgnoreCase | RegexOptions.Compiled);
		Regex regex2 = new Regex(StringTable.Get(-713595360), RegexOptions.IgnoreCase | RegexOptions.Compiled);
		string text = null;
		foreach (string text2 in aliases)
		{
			// Splits into up to three pieces. One piece is a bare value for the pending switch,
			// two a switch held pending, three a switch with its value.
			string[] array = regex.Split(text2, 3);
			switch (array.Length)
			{
			case 1:
				if (text != null)
				{
					if (!this.values.ContainsKey(text))
					{
						array[0] = regex2.Replace(array[0], StringTable.Get(-713598504));
						this.values.Add(text, array[0]);
					}
					text = null;
				}
				break;
			case 2:
				if (text != null && !this.values.ContainsKey(text))
				{
					// A pending switch followed by another switch gets the default value.
					this.values.Add(text, StringTable.Get(-713598525));
				}
				text = array[1];
				break;
			case 3:
				if (text != null && !this.values.ContainsKey(text))
				{
					this.values.Add(text, StringTable.Get(-713598525));
				}
				text = array[1];
				if (!this.values.ContainsKey(text))
				{
					array[2] = regex2.Replace(array[2], StringTable.Get(-713598504));
					this.values.Add(text, array[2]);
				}
				text = null;
				break;
			}
		}
		// A switch that ends the list also gets the default value.
		if (text != null && !this.values.ContainsKey(text))
		{
			this.values.Add(text, StringTable.Get(-713598525));
		}
	}

	/// <summary>
	/// Null when the key is absent.
	/// </summary>
	public string GetValue(string key)
	{
		return this.values[key];
	}
}
