using BriroDor.Base;
using Id.Cuverie.Data.Entities.Model;

namespace Id.Cuverie.Data.Entities.Manager.Base
{
    /// <summary>
    /// Manager contract for the "pcritva" rows.
    /// </summary>
    public interface IQualityCriterionValueManager : IManager<pcritva, uint>
    {
    }
}
