using BriroDor.Base;
using Id.Cuverie.Data.Entities.Model;

namespace Id.Cuverie.Data.Entities.Manager.Base
{
    /// <summary>
    /// Manager contract for the "cru" rows.
    /// </summary>
    public interface IVineyardManager : IManager<cru, uint>
    {
    }
}
