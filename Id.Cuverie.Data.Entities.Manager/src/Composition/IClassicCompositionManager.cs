using Id.Cuverie.Data.Entities.Model;
using BriroDor.Base;

namespace Id.Cuverie.Data.Entities.Manager.Composition
{
    public interface IClassicCompositionManager : IManager<compoc, uint>
    {
        /// <summary>
        /// Getting all classic compositions by givin criteria
        /// </summary>
        /// <param name="dal">Sql connection handler</param>
        /// <param name="criteria">searching criteria</param>
        Task<IList<compoc>> GetAll(ILanteNiaDal dal, CompositionCriteria criteria);

        /// <summary>
        /// Groups compositions matching the criteria by the given break levels, in the order
        /// listed.
        /// </summary>
        Task<IList<compoc>> Aggregate(ILanteNiaDal dal, CompositionCriteria criteria, IList<BreakCriteria> breaks);
    }
}
