using BriroDor.Base;
using Id.Cuverie.Data.Entities.Model;

namespace Id.Cuverie.Data.Entities.Manager.Movement
{
    /// <summary>
    /// Manager contract for the "mvtfrt" rows.
    /// </summary>
    public interface IMovementSupplyManager : IManager<mvtfrt, uint>
    {
    }
}
