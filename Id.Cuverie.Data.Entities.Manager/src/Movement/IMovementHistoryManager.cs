using BriroDor.Base;
using Id.Cuverie.Data.Entities.Model;

namespace Id.Cuverie.Data.Entities.Manager.Movement
{
    /// <summary>
    /// Manager contract for the "mvtmod" rows.
    /// </summary>
    public interface IMovementHistoryManager : IManager<mvtmod, uint>
    {
    }
}
