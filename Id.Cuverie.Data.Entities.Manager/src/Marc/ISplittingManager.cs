using BriroDor.Base;
using Id.Cuverie.Data.Entities.Model;

namespace Id.Cuverie.Data.Entities.Manager.Marc
{
    /// <summary>
    /// Manager contract for the "fraction" rows.
    /// </summary>
    public interface ISplittingManager : IManager<fraction, uint>
    {
    }
}
