using CalreRex.Data.Entities.Manager.Base;
using CalreRex.Data.Entities.Manager.Harvest.Batch;
using CalreRex.Data.Entities.Manager.Impl.Base;
using CalreRex.Data.Entities.Model;
using BriroDor.EntityFramework.Base;

namespace CalreRex.Data.Entities.Manager.Impl.Harvest.Batch
{
	/// <summary>
	/// Gestionnaire des détails de transfert des lots de raisins.
	/// </summary>
	public class GrapesBatchTransferDetailManager : AbstractManager<ptslotd, uint>, IGrapesBatchTransferDetailManager
	{
		/// <summary>
		/// Extrait la clé primaire d'un détail de transfert.
		/// </summary>
		/// <param name="obj">Objet duquel on extrait la clé</param>
		/// <returns>Valeur de la clé primaire de l'objet passé en paramètre</returns>
        public override uint GetKey(ptslotd obj) => obj?.NUMENR_XX ?? 0;
    }
}
