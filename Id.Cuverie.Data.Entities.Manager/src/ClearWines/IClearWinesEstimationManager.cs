using BriroDor.Base;
using Id.Cuverie.Data.Entities.Model;

namespace Id.Cuverie.Data.Entities.Manager.ClearWines
{
    /// <summary>
    /// Manager contract for the "vcenga" rows.
    /// </summary>
    public interface IClearWinesEstimationManager : IManager<vcenga, uint>
    {
    }
}
