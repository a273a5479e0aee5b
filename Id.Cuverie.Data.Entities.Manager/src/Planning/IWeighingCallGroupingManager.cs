using BriroDor.Base;
using Id.Cuverie.Data.Entities.Model;

namespace Id.Cuverie.Data.Entities.Manager.Planning
{
    /// <summary>
    /// Manager contract for the "planrg" rows.
    /// </summary>
    public interface IWeighingCallGroupingManager : IManager<planrg, uint>
    {
    }
}
