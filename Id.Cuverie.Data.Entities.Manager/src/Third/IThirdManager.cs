using BriroDor.Base;
using Id.Cuverie.Data.Entities.Model;

namespace Id.Cuverie.Data.Entities.Manager.Third
{
    /// <summary>
    /// Manager contract for the "tiers" rows.
    /// </summary>
    public interface IThirdManager : IManager<tiers, uint>
    {
    }
}
