using BriroDor.Base;
using Id.Cuverie.Data.Entities.Model;

namespace Id.Cuverie.Data.Entities.Manager.Base
{
    /// <summary>
    /// Manager contract for the "stade" rows.
    /// </summary>
    public interface IWinemakingStageManager : IManager<stade, uint>
    {
    }
}
