using BriroDor.Base;
using Id.Cuverie.Data.Entities.Model;

namespace Id.Cuverie.Data.Entities.Manager.Interface
{
    /// <summary>
    /// Manager contract for the "suidoc" rows.
    /// </summary>
    public interface IDocadminInterfaceTraceManager : IManager<suidoc, uint>
    {
    }
}
