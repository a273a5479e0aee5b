using BriroDor.Base;
using Id.Cuverie.Data.Entities.Model;

namespace Id.Cuverie.Data.Entities.Manager.Planning
{
    /// <summary>
    /// Manager contract for the "plregul" rows.
    /// </summary>
    public interface ISituationRegularizationManager : IManager<plregul, uint>
    {
    }
}
