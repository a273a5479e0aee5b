using BriroDor.Base;
using Id.Cuverie.Data.Entities.Model;

namespace Id.Cuverie.Data.Entities.Manager.Sample
{
    /// <summary>
    /// Manager contract for the "anaprod" rows.
    /// </summary>
    public interface ISampleProductManager : IManager<anaprod, uint>
    {
    }
}
