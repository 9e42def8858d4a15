/*
 * Extension methods that convert any object to DateTime, Decimal or int through System.Convert. A
 * null gives the type's zero value, and a value that cannot be converted throws.
 */
using System;

namespace Infra.TypeExtension
{
	public static class ObjectExtension
	{
		public static DateTime ToDateTime(this Object value)
		{
			return Convert.ToDateTime(value);
		}

		public static Decimal ToDecimal(this Object value)
		{
			return Convert.ToDecimal(value);
		}

		public static int ToInt(this Object value)
		{
			return Convert.ToInt32(value);
		}
	}
}
