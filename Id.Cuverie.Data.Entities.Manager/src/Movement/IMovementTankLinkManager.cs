using BriroDor.Base;
using Id.Cuverie.Data.Entities.Model;

namespace Id.Cuverie.Data.Entities.Manager.Movement
{
    /// <summary>
    /// Manager contract for the "mvtlcc" rows.
    /// </summary>
    public interface IMovementTankLinkManager : IManager<mvtlcc, uint>
    {
    }
}
