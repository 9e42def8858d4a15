using System;
using System.Linq;

namespace PdfUtility
{
	public class DataTypeManager
	{
		//---------------------------------------------------------------------//
		//                               TIPOS .NET                            //
		//---------------------------------------------------------------------//
		public static Type[] INTEGER_TYPES = new Type[] { typeof(int), typeof(long), typeof(int), typeof(uint), typeof(ulong), typeof(short), typeof(sbyte), typeof(int?) };
		public static Type[] STRING_TYPES = new Type[] { typeof(string), typeof(string)};
		public static Type[] DATETIME_TYPES = new Type[] { typeof(DateTime), typeof(DateTime?) };
		public static Type[] TIME_TYPES = new Type[] { typeof(TimeSpan) };
		public static Type[] DECIMAL_TYPES = new Type[] { typeof(decimal), typeof(float), typeof(double), typeof(decimal?), typeof(float?), typeof(double?) };
		/// <summary>
		/// byte is counted as a logical type, not an integer, so IsNumberType(typeof(byte)) returns
		/// false.
		/// </summary>
		public static Type[] LOGICAL_TYPES = new Type[] { typeof(bool), typeof(bool?), typeof(byte) };
		public static Type[] BYTE_ARRAY_TYPES = new Type[] { typeof(byte[]), typeof(byte[]) };

		//---------------------------------------------------------------------//
		//                                MÉTODOS                              //
		//---------------------------------------------------------------------//
		/// <summary>
		/// Método utilizado por verificar se o tipo informado corresponde a um tipo inteiro.
		/// </summary>
		/// <param name="type">Tipo do campo que será verificado.</param>
		/// <returns>True se for inteiro, caso contrário, False.</returns>
		public static Boolean IsIntegerType(Type type)
		{
			return INTEGER_TYPES.Contains(type);
		}

		/// <summary>
		/// Método utilizado por verificar se o tipo informado corresponde a um tipo string.
		/// </summary>
		/// <param name="type">Tipo do campo que será verificado.</param>
		/// <returns>True se for string, caso contrário, False.</returns>
		public static Boolean IsStringType(Type type)
		{
			return STRING_TYPES.Contains(type);
		}

		/// <summary>
		/// Método utilizado por verificar se o tipo informado corresponde a um tipo data e hora.
		/// </summary>
		/// <param name="type">Tipo do campo que será verificado.</param>
		/// <returns>True se for data e hora, caso contrário, False.</returns>
		public static Boolean IsDateTimeType(Type type)
		{
			return DATETIME_TYPES.Contains(type);
		}

		/// <summary>
		/// Método utilizado por verificar se o tipo informado corresponde a um tipo Time.
		/// </summary>
		/// <param name="type">Tipo do campo que será verificado.</param>
		/// <returns>True se for Time, caso contrário, False.</returns>
		public static Boolean IsTimeType(Type type)
		{
			return TIME_TYPES.Contains(type);
		}

		/// <summary>
		/// Método utilizado por verificar se o tipo informado corresponde a um tipo decimal.
		/// </summary>
		/// <param name="type">Tipo do campo que será verificado.</param>
		/// <returns>True se for decimal, caso contrário, False.</returns>
		public static Boolean IsDecimalType(Type type)
		{
			return DECIMAL_TYPES.Contains(type);
		}

		/// <summary>
		/// Método utilizado por verificar se o tipo informado corresponde a um tipo lógico.
		/// </summary>
		/// <param name="type">Tipo do campo que será verificado.</param>
		/// <returns>True se for lógico, caso contrário, False.</returns>
		public static Boolean IsLogicalType(Type type)
		{
			return LOGICAL_TYPES.Contains(type);
		}

		/// <summary>
		/// Método utilizado por verificar se o tipo informado corresponde a um tipo numérico.
		/// </summary>
		/// <param name="type">Tipo do campo que será verificado.</param>
		/// <returns>True se for um tipo numérico, caso contrário, False.</returns>
		public static Boolean IsNumberType(Type type)
		{
			return IsIntegerType(type) || IsDecimalType(type);
		}

		/// <summary>
		/// Método utilizado por verificar se o tipo informado corresponde ao tipo de um array de bytes.
		/// </summary>
		/// <param name="type">Tipo do campo que será verificado.</param>
		/// <returns>True se for um array de bytes, caso contrário, False.</returns>
		public static Boolean IsByteArrayType(Type type)
		{
			return BYTE_ARRAY_TYPES.Contains(type);
		}

		/// <summary>
		/// Método utilizado por verificar se o tipo informado corresponde a um tipo inteiro.
		/// </summary>
		/// <param name="typeName">Nome do tipo que será verificado.</param>
		/// <returns>True se for inteiro, caso contrário, False.</returns>
		public static Boolean IsIntegerType(String typeName)
		{
			// A nullable type counts under its underlying type's name, as its own Name, "Nullable`1",
			// cannot tell int?, decimal?, DateTime? and other nullable types apart.
			return INTEGER_TYPES.Select(c => (Nullable.GetUnderlyingType(c) ?? c).Name).Contains(typeName);
		}

		/// <summary>
		/// Método utilizado por verificar se o tipo informado corresponde a um tipo string.
		/// </summary>
		/// <param name="typeName">Nome do tipo que será verificado.</param>
		/// <returns>True se for string, caso contrário, False.</returns>
		public static Boolean IsStringType(String typeName)
		{
			return STRING_TYPES.Select(c => c.Name).Contains(typeName);
		}

		/// <summary>
		/// Método utilizado por verificar se o tipo informado corresponde a um tipo data e hora.
		/// </summary>
		/// <param name="typeName">Nome do tipo que será verificado.</param>
		/// <returns>True se for data e hora, caso contrário, False.</returns>
		public static Boolean IsDateTimeType(String typeName)
		{
			return DATETIME_TYPES.Select(c => (Nullable.GetUnderlyingType(c) ?? c).Name).Contains(typeName);
		}

		/// <summary>
		/// Método utilizado por verificar se o tipo informado corresponde a um tipo time.
		/// </summary>
		/// <param name="typeName">Nome do tipo que será verificado.</param>
		/// <returns>True se for time, caso contrário, False.</returns>
		public static Boolean IsTimeType(String typeName)
		{
			return TIME_TYPES.Select(c => c.Name).Contains(typeName);
		}

		/// <summary>
		/// Método utilizado por verificar se o tipo informado corresponde a um tipo decimal.
		/// </summary>
		/// <param name="typeName">Nome do tipo que será verificado.</param>
		/// <returns>True se for decimal, caso contrário, False.</returns>
		public static Boolean IsDecimalType(String typeName)
		{
			return DECIMAL_TYPES.Select(c => (Nullable.GetUnderlyingType(c) ?? c).Name).Contains(typeName);
		}

		/// <summary>
		/// Método utilizado por verificar se o tipo informado corresponde a um tipo lógico.
		/// </summary>
		/// <param name="typeName">Nome do tipo que será verificado.</param>
		/// <returns>True se for lógico, caso contrário, False.</returns>
		public static Boolean IsLogicalType(String typeName)
		{
			// "Byte" matches here, so a byte column named by type name is treated as logical.
			return LOGICAL_TYPES.Select(c => (Nullable.GetUnderlyingType(c) ?? c).Name).Contains(typeName);
		}

		/// <summary>
		/// Método utilizado por verificar se o tipo informado corresponde a um tipo numérico.
		/// </summary>
		/// <param name="typeName">Nome do tipo que será verificado.</param>
		/// <returns>True se for um tipo numérico, caso contrário, False.</returns>
		public static Boolean IsNumberType(String typeName)
		{
			return IsIntegerType(typeName) || IsDecimalType(typeName);
		}

		/// <summary>
		/// Método utilizado por verificar se o tipo informado corresponde ao tipo de um array de bytes.
		/// </summary>
		/// <param name="typeName">Nome do tipo que será verificado.</param>
		/// <returns>True se for um array de bytes, caso contrário, False.</returns>
		public static Boolean IsByteArrayType(String typeName)
		{
			return BYTE_ARRAY_TYPES.Select(c => c.Name).Contains(typeName);
		}

		/// <summary>
		/// Método utilizado por verificar se o tipo informado corresponde a um tipo inteiro.
		/// </summary>
		/// <param name="myDataType">My type de dados Nornedor.</param>
		/// <returns>True se for inteiro, caso contrário, False.</returns>
		public static Boolean IsIntegerType(MyDataType myDataType)
		{
			// Each category maps to a single MyDataType value, so these checks only accept the
			// value that GetMyDataType produces for that category.
			return myDataType == MyDataType.Int32;
		}

		/// <summary>
		/// Método utilizado por verificar se o tipo informado corresponde a um tipo string.
		/// </summary>
		/// <param name="myDataType">My type de dados Nornedor.</param>
		/// <returns>True se for string, caso contrário, False.</returns>
		public static Boolean IsStringType(MyDataType myDataType)
		{
			return myDataType == MyDataType.String;
		}

		/// <summary>
		/// Método utilizado por verificar se o tipo informado corresponde a um tipo data e hora.
		/// </summary>
		/// <param name="myDataType">My type de dados Nornedor.</param>
		/// <returns>True se for data e hora, caso contrário, False.</returns>
		public static Boolean IsDateTimeType(MyDataType myDataType)
		{
			return myDataType == MyDataType.DateTime;
		}

		/// <summary>
		/// Método utilizado por verificar se o tipo informado corresponde a um tipo Time.
		/// </summary>
		/// <param name="myDataType">My type de dados Nornedor.</param>
		/// <returns>True se for Time, caso contrário, False.</returns>
		public static Boolean IsTimeType(MyDataType myDataType)
		{
			return myDataType == MyDataType.TimeSpan;
		}

		/// <summary>
		/// Método utilizado por verificar se o tipo informado corresponde a um tipo decimal.
		/// </summary>
		/// <param name="myDataType">My type de dados Nornedor.</param>
		/// <returns>True se for decimal, caso contrário, False.</returns>
		public static Boolean IsDecimalType(MyDataType myDataType)
		{
			return myDataType == MyDataType.Double;
		}

		/// <summary>
		/// Método utilizado por verificar se o tipo informado corresponde a um tipo lógico.
		/// </summary>
		/// <param name="myDataType">My type de dados Nornedor.</param>
		/// <returns>True se for lógico, caso contrário, False.</returns>
		public static Boolean IsLogicalType(MyDataType myDataType)
		{
			return myDataType == MyDataType.Boolean;
		}

		/// <summary>
		/// Método utilizado por verificar se o tipo informado corresponde a um tipo numérico.
		/// </summary>
		/// <param name="myDataType">My type de dados Nornedor.</param>
		/// <returns>True se for um tipo numérico, caso contrário, False.</returns>
		public static Boolean IsNumberType(MyDataType myDataType)
		{
			return IsIntegerType(myDataType) || IsDecimalType(myDataType);
		}

		/// <summary>
		/// Método utilizado por verificar se o tipo informado corresponde ao tipo de um array de bytes.
		/// </summary>
		/// <param name="myDataType">My type de dados Nornedor.</param>
		/// <returns>True se for um array de bytes, caso contrário, False.</returns>
		public static Boolean IsByteArrayType(MyDataType myDataType)
		{
			return myDataType == MyDataType.ByteArray;
		}

		/// <summary>
		/// Returns null for a null object instead of throwing, so callers can pass missing field
		/// values through.
		/// </summary>
		public static Type GetType(Object o)
		{
			if (o == null)
				return null;

			return o.GetType();
		}

		/// <summary>
		/// Método utilizado para pegar o tipo Nornedor do tipo de dados.
		/// </summary>
		/// <param name="type">tipo do campo.</param>
		/// <returns>Retorna o tipo Nornedor do tipo do campo</returns>
		public static MyDataType GetMyDataType(Type type)
		{
			// Checks run in this order and the first match wins; the lists do not overlap, so the
			// order only decides performance.
			if (IsIntegerType(type))
			{
				return MyDataType.Int32;
			}
			else if (IsDecimalType(type))
			{
				return MyDataType.Double;
			}
			else if (IsDateTimeType(type))
			{
				return MyDataType.DateTime;
			}
			else if (IsTimeType(type))
			{
				return MyDataType.TimeSpan;
			}
			else if (IsLogicalType(type))
			{
				return MyDataType.Boolean;
			}
			else if (IsStringType(type))
			{
				return MyDataType.String;
			}
			else if (IsByteArrayType(type))
			{
				return MyDataType.ByteArray;
			}
			else
				throw new Exception("Tipo de dados não encontrado. " + type.Name);
		}
	}
}
