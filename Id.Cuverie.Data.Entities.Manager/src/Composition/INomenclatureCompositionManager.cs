using BriroDor.Base;
using Id.Cuverie.Data.Entities.Model;

namespace Id.Cuverie.Data.Entities.Manager.Composition
{
    /// <summary>
    /// Manager contract for the "compon" rows.
    /// </summary>
    public interface INomenclatureCompositionManager : IManager<compon, uint>
    {
    }
}
