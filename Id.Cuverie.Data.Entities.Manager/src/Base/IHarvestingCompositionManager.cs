using BriroDor.Base;
using Id.Cuverie.Data.Entities.Model;

namespace Id.Cuverie.Data.Entities.Manager.Base
{
    /// <summary>
    /// Manager contract for the "compov" rows.
    /// </summary>
    public interface IHarvestingCompositionManager : IManager<compov, uint>
    {
    }
}
