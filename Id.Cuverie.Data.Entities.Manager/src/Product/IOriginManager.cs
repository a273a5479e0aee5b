using BriroDor.Base;
using Id.Cuverie.Data.Entities.Model;

namespace Id.Cuverie.Data.Entities.Manager.Product
{
    /// <summary>
    /// Manager contract for the "origine" rows.
    /// </summary>
    public interface IOriginManager : IManager<origine, uint>
    {
    }
}
