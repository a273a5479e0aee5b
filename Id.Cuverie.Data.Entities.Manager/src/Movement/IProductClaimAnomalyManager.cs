using BriroDor.Base;
using Id.Cuverie.Data.Entities.Model;

namespace Id.Cuverie.Data.Entities.Manager.Movement
{
    /// <summary>
    /// Manager contract for the "revanom" rows.
    /// </summary>
    public interface IProductClaimAnomalyManager : IManager<revanom, uint>
    {
    }
}
