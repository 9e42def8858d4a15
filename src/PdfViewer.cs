/*
 * Opens the given path by passing it to Process.Start through a throwaway instance.
 */
using System.Diagnostics;

namespace PdfUtility
{
  public class PdfViewer
  {
    public static void View(string fullName)
    {
      PdfViewer viewer = new PdfViewer();
      viewer.view(fullName);
    }

    private void view(string fullName)
    {
      Process.Start(fullName);
    }
  }
}
