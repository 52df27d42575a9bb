using System.Text.RegularExpressions;

/// <summary>
/// String helpers for the word list.
/// </summary>
public static class StringExtensions {

	/// <summary>
	/// Turns escapes written in the word list (\n, \t, \\, \", \uXXXX) into their characters.
	/// </summary>
	public static string UnescapeCharacters (this string text) {
		return Regex.Unescape (text);
	}

}
