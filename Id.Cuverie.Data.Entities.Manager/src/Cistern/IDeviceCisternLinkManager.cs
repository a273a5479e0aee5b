using BriroDor.Base;
using Id.Cuverie.Data.Entities.Model;

namespace Id.Cuverie.Data.Entities.Manager.Cistern
{
    /// <summary>
    /// Manager contract for the "devcit" rows.
    /// </summary>
    public interface IDeviceCisternLinkManager : IManager<devcit, uint>
    {
    }
}
