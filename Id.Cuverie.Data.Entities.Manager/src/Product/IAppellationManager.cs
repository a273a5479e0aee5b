using BriroDor.Base;
using Id.Cuverie.Data.Entities.Model;

namespace Id.Cuverie.Data.Entities.Manager.Product
{
    /// <summary>
    /// Manager contract for the "appell" rows.
    /// </summary>
    public interface IAppellationManager : IManager<appell, uint>
    {
    }
}
