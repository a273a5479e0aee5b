using BriroDor.Base;
using Id.Cuverie.Data.Entities.Model;

namespace Id.Cuverie.Data.Entities.Manager.Planning
{
    /// <summary>
    /// Manager contract for the "engag" rows.
    /// </summary>
    public interface ICommitmentManager : IManager<engag, uint>
    {
    }
}
