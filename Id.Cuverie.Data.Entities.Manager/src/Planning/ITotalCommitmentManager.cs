using BriroDor.Base;
using Id.Cuverie.Data.Entities.Model;

namespace Id.Cuverie.Data.Entities.Manager.Planning
{
    /// <summary>
    /// Manager contract for the "engtot" rows.
    /// </summary>
    public interface ITotalCommitmentManager : IManager<engtot, uint>
    {
    }
}
