using BriroDor.Base;
using Id.Cuverie.Data.Entities.Model;

namespace Id.Cuverie.Data.Entities.Manager.ClearWines
{
    /// <summary>
    /// Manager contract for the "plreco" rows.
    /// </summary>
    public interface IClearWinesPlanningRecoManager : IManager<plreco, uint>
    {
    }
}
