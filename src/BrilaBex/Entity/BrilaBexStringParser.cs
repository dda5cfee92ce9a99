/*
 * Splits on "***", dropping empty entries, and splits each entry at its first '#' into value and
 * text. An entry without '#' uses itself for both. lingo is not used.
 */
using System;
using System.Collections;

namespace Brilabex.Admin.Biz.Entity;

/// <summary>Parses a list kept in a hidden field as "value#text***value#text***" into ParsedItem objects.</summary>
public static class BrilaBexStringParser
{
    public static ArrayList ParseString(string value, string lingo)
    {
        ArrayList result = new ArrayList();
        if (string.IsNullOrEmpty(value)) return result;
        foreach (string entry in value.Split(new[] { "***" }, StringSplitOptions.RemoveEmptyEntries))
        {
            int i = entry.IndexOf('#');
            // Example: "5#A#B***7***" gives value 5 with text "A#B", then value 7 with text 7.
            result.Add(i < 0
                ? new ParsedItem { SelectedValue = entry, SelectedText = entry }
                : new ParsedItem { SelectedValue = entry.Substring(0, i), SelectedText = entry.Substring(i + 1) });
        }
        return result;
    }
}

[Serializable]
public class ParsedItem
{
    public string SelectedValue { get; set; }
    public string SelectedText { get; set; }
}
