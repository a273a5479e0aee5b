using BriroDor.Base;
using Id.Cuverie.Data.Entities.Model;

namespace Id.Cuverie.Data.Entities.Manager.Editions
{
    /// <summary>
    /// Manager contract for the "docpdf" rows.
    /// </summary>
    public interface IPdfDocumentManager : IManager<docpdf, uint>
    {
    }
}
