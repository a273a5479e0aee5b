using BriroDor.Base;
using Id.Cuverie.Data.Entities.Model;

namespace Id.Cuverie.Data.Entities.Manager.Cistern
{
    /// <summary>
    /// Manager contract for the "mcloca" rows.
    /// </summary>
    public interface ICisternTrackingManager : IManager<mcloca, uint>
    {
    }
}
