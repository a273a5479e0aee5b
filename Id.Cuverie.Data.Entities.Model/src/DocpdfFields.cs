/*
 * Column names of docpdf as strings; none is its unique key GUIDOC_XX, so rows sharing these
 * values may repeat.
 */
namespace Id.Cuverie.Data.Entities.Model;

public static class DocpdfFields
{
    public static readonly string ANNEEV_XX = "ANNEEV_XX";
    public static readonly string CODTIE_TI = "CODTIE_TI";
    public static readonly string DATDEB_XX = "DATDEB_XX";
    public static readonly string DATFIN_XX = "DATFIN_XX";
    public static readonly string TYPDOC_XX = "TYPDOC_XX";
}
