using BriroDor.Base;
using Id.Cuverie.Data.Entities.Model;

namespace Id.Cuverie.Data.Entities.Manager.Operation
{
    /// <summary>
    /// Manager contract for the "opegrp" rows.
    /// </summary>
    public interface IOperationGroupManager : IManager<opegrp, uint>
    {
    }
}
