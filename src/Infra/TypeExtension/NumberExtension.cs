using System;

namespace Infra.TypeExtension
{
	public static class NumberExtension
	{
		/// <summary>
		/// The value in the given format and the current culture.
		/// </summary>
		public static String Formatted(this Decimal value, String format)
		{
			return value.ToString(format);
		}

		public static String Formatted(this int value, String format)
		{
			return value.ToString(format);
		}
	}
}
