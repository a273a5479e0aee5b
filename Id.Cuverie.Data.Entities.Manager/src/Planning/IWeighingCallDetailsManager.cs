using BriroDor.Base;
using Id.Cuverie.Data.Entities.Model;

namespace Id.Cuverie.Data.Entities.Manager.Planning
{
    /// <summary>
    /// Manager contract for the "planad" rows.
    /// </summary>
    public interface IWeighingCallDetailsManager : IManager<planad, uint>
    {
    }
}
