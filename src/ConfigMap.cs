/*
 * Turns a command-line argument array into a switch-to-value map, a StringDictionary whose keys
 * are case-insensitive. Each argument is split by a StringTable pattern into at most three parts.
 * The single variable pendingSwitch pairs a switch with a value that arrives in the next argument.
 * The first value stored for a switch is kept and later ones are ignored, and GetValue returns
 * null for a switch that never appeared.
 */
using System;
using System.Collections.Specialized;
using System.Reflection;
using System.Text.RegularExpressions;

[DefaultMember("Item")]
public sealed class ConfigMap
{
	private StringDictionary values;

	public ConfigMap(string[] args)
	{
		this.values = new StringDictionary();
		Regex switchRegex = new Regex(StringTable.Get(-713595379), RegexOptions.IgnoreCase | RegexOptions.Compiled);
		Regex valueRegex = new Regex(StringTable.Get(-713595360), RegexOptions.IgnoreCase | RegexOptions.Compiled);
		string pendingSwitch = null;
		foreach (string argument in args)
		{
			// One part is a bare value for the pending switch. Two parts are a switch alone: it
			// becomes pending once any earlier pending switch has received the StringTable
			// default. Three parts carry the switch and its value together. Values are cleaned
			// with valueRegex before they are stored.
			string[] parts = switchRegex.Split(argument, 3);
			switch (parts.Length)
			{
			case 1:
				if (pendingSwitch != null)
				{
					if (!this.values.ContainsKey(pendingSwitch))
					{
						parts[0] = valueRegex.Replace(parts[0], StringTable.Get(-713598504));
						this.values.Add(pendingSwitch, parts[0]);
					}
					pendingSwitch = null;
				}
				break;
			case 2:
				if (pendingSwitch != null && !this.values.ContainsKey(pendingSwitch))
				{
					this.values.Add(pendingSwitch, StringTable.Get(-713598525));
				}
				pendingSwitch = parts[1];
				break;
			case 3:
				if (pendingSwitch != null && !this.values.ContainsKey(pendingSwitch))
				{
					this.values.Add(pendingSwitch, StringTable.Get(-713598525));
				}
				pendingSwitch = parts[1];
				if (!this.values.ContainsKey(pendingSwitch))
				{
					parts[2] = valueRegex.Replace(parts[2], StringTable.Get(-713598504));
					this.values.Add(pendingSwitch, parts[2]);
				}
				pendingSwitch = null;
				break;
			}
		}
		// A switch still pending at the end gets the same default as one followed directly by
		// another switch.
		if (pendingSwitch != null && !this.values.ContainsKey(pendingSwitch))
		{
			this.values.Add(pendingSwitch, StringTable.Get(-713598525));
		}
	}

	public string GetValue(string key)
	{
		return this.values[key];
	}
}
