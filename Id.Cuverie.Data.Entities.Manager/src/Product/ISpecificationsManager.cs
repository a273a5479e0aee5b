using BriroDor.Base;
using Id.Cuverie.Data.Entities.Model;

namespace Id.Cuverie.Data.Entities.Manager.Product
{
    /// <summary>
    /// Manager contract for the "ccharge" rows.
    /// </summary>
    public interface ISpecificationsManager : IManager<ccharge, uint>
    {
    }
}
