using BriroDor.Base;
using Id.Cuverie.Data.Entities.Model;

namespace Id.Cuverie.Data.Entities.Manager.Cistern
{
    /// <summary>
    /// Manager contract for the "mobcit" rows.
    /// </summary>
    public interface ICisternActivityManager : IManager<mobcit, uint>
    {
    }
}
