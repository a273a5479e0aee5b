using BriroDor.Base;
using Id.Cuverie.Data.Entities.Model;

namespace Id.Cuverie.Data.Entities.Manager.Base
{
    /// <summary>
    /// Manager contract for the "pcritqu" rows.
    /// </summary>
    public interface IQualityCriterionManager : IManager<pcritqu, uint>
    {
    }
}
