/*
 * Holds integer codes 0 through 11 for page sizes and a lazily built list of display labels. Each
 * label's index in Descricoes equals its constant, so A4 = 4 selects "A4 (210 x 297)". The labels
 * give width by height, in millimeters for the ISO A and B sizes.
 */
using System.Collections.Generic;

namespace PdfUtility
{
  public class TamanhoDePagina
  {
    /// <summary>
    /// Stays null until Descricoes is first read.
    /// </summary>
    private static List<string> descricoes;
    public const int A0 = 0;
    public const int A1 = 1;
    public const int A2 = 2;
    public const int A3 = 3;
    public const int A4 = 4;
    public const int B0 = 5;
    public const int B1 = 6;
    public const int B2 = 7;
    public const int B3 = 8;
    public const int B4 = 9;
    public const int Letter = 10;
    public const int Legal = 11;

    /// <summary>
    /// Builds the list on first access. Every caller then receives the same shared list instance,
    /// not a copy.
    /// </summary>
    public static List<string> Descricoes
    {
      get
      {
        if (TamanhoDePagina.descricoes == null)
          TamanhoDePagina.inicializaDescricoes();
        return TamanhoDePagina.descricoes;
      }
    }

    private static void inicializaDescricoes()
    {
      // The order of these Adds must match the constant values above, because callers pair an
      // index with a code.
      TamanhoDePagina.descricoes = new List<string>();
      TamanhoDePagina.descricoes.Add("A0 (841 x 1189)");
      TamanhoDePagina.descricoes.Add("A1 (594 x 841)");
      TamanhoDePagina.descricoes.Add("A2 (420 x 594)");
      TamanhoDePagina.descricoes.Add("A3 (297 x 420)");
      TamanhoDePagina.descricoes.Add("A4 (210 x 297)");
      TamanhoDePagina.descricoes.Add("B0 (1000 x 1414)");
      TamanhoDePagina.descricoes.Add("B1 (707 x 1000)");
      TamanhoDePagina.descricoes.Add("B2 (500 x 707)");
      TamanhoDePagina.descricoes.Add("B3 (353 x 500)");
      TamanhoDePagina.descricoes.Add("B4 (250 x 353)");
      TamanhoDePagina.descricoes.Add("Letter (216 x 279)");
      TamanhoDePagina.descricoes.Add("Legal (216 x 356)");
    }
  }
}
