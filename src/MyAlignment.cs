/*
 * Declares three horizontal alignment values: left, center and right.
 */
namespace PdfUtility
{
  public enum MyAlignment
  {
    Left,
    Center,
    Right,
  }
}
