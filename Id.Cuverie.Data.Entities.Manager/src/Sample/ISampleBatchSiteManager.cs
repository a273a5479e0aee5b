using BriroDor.Base;
using Id.Cuverie.Data.Entities.Model;

namespace Id.Cuverie.Data.Entities.Manager.Sample
{
    /// <summary>
    /// Manager contract for the "anlosit" rows.
    /// </summary>
    public interface ISampleBatchSiteManager : IManager<anlosit, uint>
    {
    }
}
