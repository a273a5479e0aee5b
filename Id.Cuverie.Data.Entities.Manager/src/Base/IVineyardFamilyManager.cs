using BriroDor.Base;
using Id.Cuverie.Data.Entities.Model;

namespace Id.Cuverie.Data.Entities.Manager.Base
{
    /// <summary>
    /// Manager contract for the "famcru" rows.
    /// </summary>
    public interface IVineyardFamilyManager : IManager<famcru, uint>
    {
    }
}
