using BriroDor.Base;
using Id.Cuverie.Data.Entities.Model;

namespace Id.Cuverie.Data.Entities.Manager.Site
{
    /// <summary>
    /// Manager contract for the "lieu" rows.
    /// </summary>
    public interface ILocationManager : IManager<lieu, uint>
    {
    }
}
