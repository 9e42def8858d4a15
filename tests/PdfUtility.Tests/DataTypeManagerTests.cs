/*
 * Checks how DataTypeManager sorts CLR types into MyDataType groups and answers the Is…Type checks
 * by Type, by type name and by MyDataType. Nullable types count as their underlying type, long
 * falls into Int32, and byte counts as Boolean.
 */
using System;
using Xunit;

namespace PdfUtility.Tests
{
	public class DataTypeManagerTests
	{
		[Theory]
		[InlineData(typeof(long), MyDataType.Int32)]
		[InlineData(typeof(double?), MyDataType.Double)]
		[InlineData(typeof(DateTime?), MyDataType.DateTime)]
		[InlineData(typeof(TimeSpan), MyDataType.TimeSpan)]
		[InlineData(typeof(byte), MyDataType.Boolean)]
		[InlineData(typeof(bool?), MyDataType.Boolean)]
		[InlineData(typeof(string), MyDataType.String)]
		[InlineData(typeof(byte[]), MyDataType.ByteArray)]
		public void GetMyDataType_MapsEachTypeList(Type type, MyDataType expected)
		{
			Assert.Equal(expected, DataTypeManager.GetMyDataType(type));
		}

		[Fact]
		public void GetMyDataType_RefusesAnUnknownType()
		{
			// Throws<Exception> passes only for exactly Exception, not for a subclass of it.
			Exception error = Assert.Throws<Exception>(() => DataTypeManager.GetMyDataType(typeof(Guid)));

			Assert.Contains("Guid", error.Message);
		}

		[Fact]
		public void Checks_ByTypeTypeNameAndMyDataType()
		{
			Assert.True(DataTypeManager.IsNumberType(typeof(float)));
			// Byte is not a number type here, which matches its mapping to Boolean.
			Assert.False(DataTypeManager.IsNumberType(typeof(byte)));
			Assert.True(DataTypeManager.IsIntegerType("UInt64"));
			Assert.True(DataTypeManager.IsNumberType("Double"));
			// The Name of typeof(DateTime?) is "Nullable`1", so a nullable type's name is not
			// recognised as a number type.
			Assert.False(DataTypeManager.IsNumberType(typeof(DateTime?).Name));
			Assert.True(DataTypeManager.IsLogicalType("Byte"));
			Assert.False(DataTypeManager.IsStringType("Int32"));
			Assert.True(DataTypeManager.IsNumberType(MyDataType.Double));
			Assert.False(DataTypeManager.IsNumberType(MyDataType.String));
			Assert.True(DataTypeManager.IsByteArrayType(MyDataType.ByteArray));
			Assert.Null(DataTypeManager.GetType(null));
			// GetType works from a value's runtime type, and a null value gives null.
			Assert.Equal(typeof(int), DataTypeManager.GetType(5));
		}
	}
}
