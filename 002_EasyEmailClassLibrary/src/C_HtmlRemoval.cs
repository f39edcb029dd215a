using System;
using System.Text.RegularExpressions;

using EasyEmailClassLibrary;

public static class C_HtmlRemoval
{
	/// <summary>
	/// Compiled regular expression matching HTML tags.
	/// </summary>
	private static Regex _htmlRegex = new Regex("<.*?>", RegexOptions.Compiled);

	/// <summary>
	/// Remove HTML tags from string using Regex.
	/// </summary>
	public static string StripTagsRegex(string source)
	{
		return Regex.Replace(source, "<.*?>", string.Empty);
	}

	/// <summary>
	/// Remove HTML tags from string using Regex Compiled.
	/// </summary>
	public static string StripTagsRegexCompiled(string source)
	{
		return _htmlRegex.Replace(source, string.Empty);
	}

	/// <summary>
	/// Remove HTML tags from string using char array.
	/// </summary>
	public static string StripTagsCharArray(string source)
	{
		// Output is never longer than the input, so one buffer of the same length is enough.
		char[] array = new char[source.Length];
		int arrayIndex = 0;
		bool inside = false;

		for (int i = 0; i < source.Length; i++)
		{
			char let = source[i];
			// Text between '<' and '>' is dropped along with both brackets, and a stray '>' just
			// ends hidden mode.
			if (let == '<')
			{
				inside = true;
				continue;
			}

			if (let == '>')
			{
				inside = false;
				continue;
			}

			if (!inside)
			{
				array[arrayIndex] = let;
				arrayIndex++;
			}
		}
		return new string(array, 0, arrayIndex);
	}

	public static string RemoveHtmlTags(string bodyText)
	{
		if (null != bodyText)
		{
			// Tags are stripped before entities are decoded, so a decoded "&lt;b&gt;" stays as text.
			bodyText = StripTagsRegexCompiled(bodyText);
			bodyText = Global_Fun.ReplaceStrEx(bodyText, "&lt;", "<");
			bodyText = Global_Fun.ReplaceStrEx(bodyText, "&gt;", ">");
			bodyText = Global_Fun.ReplaceStrEx(bodyText, "&nbsp;", " ");
			bodyText = Global_Fun.ReplaceStrEx(bodyText, "&amp;", "&");
		}
		return bodyText;
	}
}
