using BriroDor.Base;
using Id.Cuverie.Data.Entities.Model;

namespace Id.Cuverie.Data.Entities.Manager.Carrier
{
    /// <summary>
    /// Manager contract for the "transp" rows.
    /// </summary>
    public interface ICarrierManager : IManager<transp, uint>
    {
    }
}
