using BriroDor.Base;
using Id.Cuverie.Data.Entities.Model;

namespace Id.Cuverie.Data.Entities.Manager.Planning
{
    /// <summary>
    /// Manager contract for the "planap" rows.
    /// </summary>
    public interface IWeighingCallHeaderManager : IManager<planap, uint>
    {
    }
}
