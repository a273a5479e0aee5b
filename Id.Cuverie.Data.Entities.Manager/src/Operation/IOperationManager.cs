using BriroDor.Base;
using Id.Cuverie.Data.Entities.Model;

namespace Id.Cuverie.Data.Entities.Manager.Operation
{
    /// <summary>
    /// Manager contract for the "operent" rows.
    /// </summary>
    public interface IOperationManager : IManager<operent, uint>
    {
    }
}
