using BriroDor.Base;
using Id.Cuverie.Data.Entities.Model;

namespace Id.Cuverie.Data.Entities.Manager.Composition
{
    /// <summary>
    /// Manager contract for the "compvc" rows.
    /// </summary>
    public interface IClearWinesCompositionManager : IManager<compvc, uint>
    {
    }
}
