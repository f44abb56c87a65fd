/*
 * Converts enum member names to spaced title-case display text, and display text back to uppercase
 * underscore form.
 */
namespace Common
{
	using System;
	using System.Globalization;

	public static class EnumToStringConvertor
	{
		public static string GetString(Enum enumDataType)
		{
			string text = enumDataType.ToString();
			text = text.Replace('_', ' ');
			TextInfo textInfo = new CultureInfo("en-US", false).TextInfo;
			// Lowercasing first makes ToTitleCase recase all-caps words, so SOME_VALUE becomes
			// Some Value.
			text = textInfo.ToTitleCase(text.ToLower());
			return text;
		}

		public static string Parse(string enumString)
		{
			enumString = enumString.ToUpper();
			enumString = enumString.Replace(' ', '_');
			return enumString;
		}
	}
}
