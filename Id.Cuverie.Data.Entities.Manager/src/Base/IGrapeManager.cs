using BriroDor.Base;
using Id.Cuverie.Data.Entities.Model;

namespace Id.Cuverie.Data.Entities.Manager.Base
{
    /// <summary>
    /// Manager contract for the "cepage" rows.
    /// </summary>
    public interface IGrapeManager : IManager<cepage, uint>
    {
    }
}
