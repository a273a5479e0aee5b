using BriroDor.Base;
using Id.Cuverie.Data.Entities.Model;

namespace Id.Cuverie.Data.Entities.Manager.Tasting
{
    /// <summary>
    /// Manager contract for the "ydegres" rows.
    /// </summary>
    public interface ITastingReservationManager : IManager<ydegres, uint>
    {
    }
}
