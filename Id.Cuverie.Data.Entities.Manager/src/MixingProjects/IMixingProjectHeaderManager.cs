using BriroDor.Base;
using Id.Cuverie.Data.Entities.Model;

namespace Id.Cuverie.Data.Entities.Manager.MixingProjects
{
    /// <summary>
    /// Manager contract for the "mixtione" rows.
    /// </summary>
    public interface IMixingProjectHeaderManager : IManager<mixtione, uint>
    {
    }
}
