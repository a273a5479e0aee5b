using BriroDor.Base;
using Id.Cuverie.Data.Entities.Model;

namespace Id.Cuverie.Data.Entities.Manager.Barrel
{
    /// <summary>
    /// Manager contract for the "evenfut" rows.
    /// </summary>
    public interface IBarrelEventManager : IManager<evenfut, uint>
    {
    }
}
