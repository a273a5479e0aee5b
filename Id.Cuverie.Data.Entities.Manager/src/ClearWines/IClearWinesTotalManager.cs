using BriroDor.Base;
using Id.Cuverie.Data.Entities.Model;

namespace Id.Cuverie.Data.Entities.Manager.ClearWines
{
    /// <summary>
    /// Manager contract for the "vcengt" rows.
    /// </summary>
    public interface IClearWinesTotalManager : IManager<vcengt, uint>
    {
    }
}
