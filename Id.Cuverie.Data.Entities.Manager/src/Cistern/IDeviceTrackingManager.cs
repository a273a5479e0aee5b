using BriroDor.Base;
using Id.Cuverie.Data.Entities.Model;

namespace Id.Cuverie.Data.Entities.Manager.Cistern
{
    /// <summary>
    /// Manager contract for the "devpos" rows.
    /// </summary>
    public interface IDeviceTrackingManager : IManager<devpos, uint>
    {
    }
}
