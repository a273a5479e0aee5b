using BriroDor.Base;
using Id.Cuverie.Data.Entities.Model;

namespace Id.Cuverie.Data.Entities.Manager.Tasting
{
    /// <summary>
    /// Manager contract for the "yasstab" rows.
    /// </summary>
    public interface IAssemblyAffectationManager : IManager<yasstab, uint>
    {
    }
}
