/*
 * Analysis value kinds numbered from 1; the default 0 matches neither.
 */
namespace Id.Cuverie.Model.Sample;

public enum AnalysisType
{
    Numeric = 1,
    Alphanumeric = 2
}
