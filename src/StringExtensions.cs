using System;
using System.Text.RegularExpressions;

/// <summary>
/// String helpers for the word list.
/// </summary>
public static class StringExtensions {

	/// <summary>
	/// Turns escapes written in the word list (\n, \t, \\, \", \uXXXX) into their characters. A text
	/// with no backslash, or with an escape that cannot be read, comes back unchanged.
	/// </summary>
	public static string UnescapeCharacters (this string text) {
		if (string.IsNullOrEmpty (text) || text.IndexOf ('\\') < 0) {
			return text;
		}
		try {
			return Regex.Unescape (text);
		} catch (ArgumentException) {
			return text;
		}
	}

}
