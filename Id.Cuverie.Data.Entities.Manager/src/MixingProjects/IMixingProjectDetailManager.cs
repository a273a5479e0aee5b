using BriroDor.Base;
using Id.Cuverie.Data.Entities.Model;

namespace Id.Cuverie.Data.Entities.Manager.MixingProjects
{
    /// <summary>
    /// Manager contract for the "mixtiond" rows.
    /// </summary>
    public interface IMixingProjectDetailManager : IManager<mixtiond, uint>
    {
    }
}
