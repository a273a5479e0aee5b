using BriroDor.Base;
using Id.Cuverie.Data.Entities.Model;

namespace Id.Cuverie.Data.Entities.Manager.Product
{
    /// <summary>
    /// Manager contract for the "ccharop" rows.
    /// </summary>
    public interface ISpecificationsOperationsManager : IManager<ccharop, uint>
    {
    }
}
