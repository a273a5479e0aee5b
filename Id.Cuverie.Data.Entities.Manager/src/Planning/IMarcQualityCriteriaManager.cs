using BriroDor.Base;
using Id.Cuverie.Data.Entities.Model;

namespace Id.Cuverie.Data.Entities.Manager.Planning
{
    /// <summary>
    /// Manager contract for the "critrm" rows.
    /// </summary>
    public interface IMarcQualityCriteriaManager : IManager<critrm, uint>
    {
    }
}
