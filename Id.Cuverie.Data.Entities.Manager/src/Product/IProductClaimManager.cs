using BriroDor.Base;
using Id.Cuverie.Data.Entities.Model;

namespace Id.Cuverie.Data.Entities.Manager.Product
{
    /// <summary>
    /// Manager contract for the "revend" rows.
    /// </summary>
    public interface IProductClaimManager : IManager<revend, uint>
    {
    }
}
