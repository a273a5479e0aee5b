using BriroDor.Base;
using Id.Cuverie.Data.Entities.Model;

namespace Id.Cuverie.Data.Entities.Manager.Movement
{
    /// <summary>
    /// Manager contract for the "mvtpla" rows.
    /// </summary>
    public interface IMovementScheduleManager : IManager<mvtpla, uint>
    {
    }
}
