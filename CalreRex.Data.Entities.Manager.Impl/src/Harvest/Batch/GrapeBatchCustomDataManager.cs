/*
 * Ties grape batches to the shared custom-field handling by passing the base manager a fixed
 * string, the caller's part index and a fixed number.
 */
using CalreRex.Data.Base.Manager.Impl;
using CalreRex.Data.Entities.Manager.Base;
using CalreRex.Data.Entities.Manager.Harvest.Batch;
using CalreRex.Data.Entities.Manager.Impl.Base;
using CalreRex.Data.Entities.Model;

namespace CalreRex.Data.Entities.Manager.Impl.Harvest.Batch
{
    /// <summary>
    /// Gestionnaire des champs personnalisés des lots de raisins.
    /// </summary>
    public class GrapeBatchCustomDataManager : AbstractCustomDataManager, IGrapeBatchCustomDataManager
    {
        /// <summary>
        /// Only the part index varies between instances; the other two base arguments are the same
        /// for every one.
        /// </summary>
        public GrapeBatchCustomDataManager(int idxPart) : base("PLOT", idxPart, 5) { }
    }
}
