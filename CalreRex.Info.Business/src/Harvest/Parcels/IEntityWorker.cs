using System.Collections.Generic;
using System.Threading.Tasks;
using CalreRex.Info.Model.Harvest.Parcels;

namespace CalreRex.Info.Business.Harvest.Parcels
{
    /// <summary>
    /// Instances come from IWorkersFactory.CreateEntitiesWorker, which takes a year argument.
    /// </summary>
    public interface IEntityWorker
    {
        /// <summary>Gets all entities</summary>
        Task<IList<EntityInfo>> GetEntities();

        /// <summary>Gets an entity from its identifier</summary>
        Task<EntityInfo> GetEntity(string id);
    }
}
