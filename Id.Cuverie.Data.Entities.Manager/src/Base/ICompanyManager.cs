using BriroDor.Base;
using Id.Cuverie.Data.Entities.Model;

namespace Id.Cuverie.Data.Entities.Manager.Base
{
    /// <summary>
    /// Manager contract for the "societe" rows.
    /// </summary>
    public interface ICompanyManager : IManager<societe, uint>
    {
    }
}
