using BriroDor.Base;
using Id.Cuverie.Data.Entities.Model;

namespace Id.Cuverie.Data.Entities.Manager.Product
{
    /// <summary>
    /// Manager contract for the "produit" rows.
    /// </summary>
    public interface IProductManager : IManager<produit, uint>
    {
    }
}
