/*
 * Shortens a string to at most maxLength characters, cutting back to the last space and appending
 * a suffix.
 */
using System;

namespace CylaLio
{
    public static class StringExtensions
	{
		public static string Truncate(this string str, int maxLength, string suffix)
		{
			if (str.Length > maxLength)
			{
				str = str.Substring(0, maxLength - suffix.Length);
				// E.g. "hello world foo", 10, "...": "hello w" becomes "hello", then "hello...".
				// With no space, only the suffix remains.
				str = str.Substring(0, Math.Min(str.Length, str.LastIndexOf(" ") == -1 ? 0 : str.LastIndexOf(" ")));
				str += suffix;
			}
			return str.Trim();
		}
	}
}
