using BriroDor.EntityFramework.Base;
using CalreRex.Data.Entities.Manager.Harvest.Marc;
using CalreRex.Data.Entities.Model;

namespace CalreRex.Data.Entities.Manager.Impl.Harvest.Marc
{

    /// <summary>
    /// Implementation du manager pour <see cref="ppmarcs"/>.
    /// </summary>
    public class MarcManager : AbstractManager<ppmarcs, uint>, IMarcManager
    {
        /// <inheritdoc/>
        public override uint GetKey(ppmarcs? obj) => obj?.NUMENR_XX ?? 0;
    }

    /// <summary>
    /// Implémentation du manager pour les réceptions MARC (<see cref="ppmarac"/>).
    /// </summary>
    public class MarcReceiptManager : AbstractManager<ppmarac, uint>, IMarcReceiptManager
    {
        /// <summary>
        /// Key is the record number NUMENR_XX; a null receipt maps to 0, the same key as in
        /// MarcManager.
        /// </summary>
        public override uint GetKey (ppmarac? obj) => obj?.NUMENR_XX ?? 0;
    }
}
