using BriroDor.Base;
using Id.Cuverie.Data.Entities.Model;

namespace Id.Cuverie.Data.Entities.Manager.Base
{
    /// <summary>
    /// Manager contract for the "modeta" rows.
    /// </summary>
    public interface IFusionReportManager : IManager<modeta, uint>
    {
        string EntityName { get; }
    }
}
