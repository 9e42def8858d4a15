using System;
using System.Globalization;

namespace Infra.TypeExtension
{
	public static class StringExtension
	{
		/// <summary>
		/// Pads the value on the right with the filler until it is length characters long; a
		/// length not above the value's own length gives the value back unchanged.
		/// </summary>
		public static String Complete(this String value, int length, String filler)
		{
			if (length <= value.Length)
				return value;

			String completed = value;
			while (completed.Length < length)
				completed += filler;
			return completed.Substring(0, length);
		}

		/// <summary>
		/// First letter upper case and the rest lower case: "data inicial" gives "Data inicial".
		/// </summary>
		public static String Capitalize(this String value)
		{
			if (String.IsNullOrEmpty(value))
				return value;
			return value.Substring(0, 1).ToUpper() + value.Substring(1).ToLower();
		}

		/// <summary>
		/// Every word capitalized: "data inicial" gives "Data Inicial".
		/// </summary>
		public static String CapitalizeAll(this String value)
		{
			if (String.IsNullOrEmpty(value))
				return value;
			return CultureInfo.CurrentCulture.TextInfo.ToTitleCase(value.ToLower());
		}
	}
}
