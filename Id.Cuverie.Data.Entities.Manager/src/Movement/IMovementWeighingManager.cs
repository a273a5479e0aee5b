using BriroDor.Base;
using Id.Cuverie.Data.Entities.Model;

namespace Id.Cuverie.Data.Entities.Manager.Movement
{
    /// <summary>
    /// Manager contract for the "mvtpes" rows.
    /// </summary>
    public interface IMovementWeighingManager : IManager<mvtpes, uint>
    {
    }
}
