using BriroDor.Base;
using Id.Cuverie.Data.Entities.Model;

namespace Id.Cuverie.Data.Entities.Manager.Product
{
    /// <summary>
    /// Manager contract for the "fampro" rows.
    /// </summary>
    public interface IProductFamilyManager : IManager<fampro, uint>
    {
    }
}
