using BriroDor.Base;
using Id.Cuverie.Data.Entities.Model;

namespace Id.Cuverie.Data.Entities.Manager.Movement
{
    /// <summary>
    /// Manager contract for the "mvttir" rows.
    /// </summary>
    public interface IMovementTirageManager : IManager<mvttir, uint>
    {
    }
}
