using BriroDor.Base;
using Id.Cuverie.Data.Entities.Model;

namespace Id.Cuverie.Data.Entities.Manager.Movement
{
    /// <summary>
    /// Manager contract for the "mvtpre" rows.
    /// </summary>
    public interface IMovementPressManager : IManager<mvtpre, uint>
    {
    }
}
