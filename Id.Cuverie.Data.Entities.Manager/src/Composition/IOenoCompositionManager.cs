using BriroDor.Base;
using Id.Cuverie.Data.Entities.Model;

namespace Id.Cuverie.Data.Entities.Manager.Composition
{
    /// <summary>
    /// Manager contract for the "compoe" rows.
    /// </summary>
    public interface IOenoCompositionManager : IManager<compoe, uint>
    {
    }
}
