using BriroDor.Base;
using Id.Cuverie.Data.Entities.Model;

namespace Id.Cuverie.Data.Entities.Manager.Sample
{
    /// <summary>
    /// Manager contract for the "anatra" rows.
    /// </summary>
    public interface ISampleGroupTraceabilitySettingsManager : IManager<anatra, uint>
    {
    }
}
