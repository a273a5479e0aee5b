using BriroDor.Base;
using Id.Cuverie.Data.Entities.Model;

namespace Id.Cuverie.Data.Entities.Manager.Product
{
    /// <summary>
    /// Manager contract for the "gfampro" rows.
    /// </summary>
    public interface IProductMasterFamilyManager : IManager<gfampro, uint>
    {
    }
}
