using BriroDor.Base;
using Id.Cuverie.Data.Entities.Model;

namespace Id.Cuverie.Data.Entities.Manager.Base
{
    /// <summary>
    /// Manager contract for the "crucep" rows.
    /// </summary>
    public interface IVineyardGrapeManager : IManager<crucep, uint>
    {
    }
}
