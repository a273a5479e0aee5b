using BriroDor.Base;
using Id.Cuverie.Data.Entities.Model;

namespace Id.Cuverie.Data.Entities.Manager.Marc
{
    /// <summary>
    /// Manager contract for the "impmarc" rows.
    /// </summary>
    public interface IImportedMarcManager : IManager<impmarc, uint>
    {
    }
}
