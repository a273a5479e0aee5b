using BriroDor.Base;
using Id.Cuverie.Data.Entities.Model;

namespace Id.Cuverie.Data.Entities.Manager.Composition
{
    /// <summary>
    /// Manager contract for the "compcr" rows.
    /// </summary>
    public interface IReferenceClassicCompositionManager : IManager<compcr, uint>
    {
    }
}
