/*
 * Declares seven named data kinds, from Int32 through ByteArray, as enum values.
 */
namespace PdfUtility
{
  public enum MyDataType
  {
    Int32,
    String,
    DateTime,
    TimeSpan,
    Double,
    Boolean,
    ByteArray,
  }
}
