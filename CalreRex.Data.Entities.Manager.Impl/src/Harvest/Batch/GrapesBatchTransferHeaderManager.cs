using CalreRex.Data.Entities.Manager.Base;
using CalreRex.Data.Entities.Manager.Harvest.Batch;
using CalreRex.Data.Entities.Manager.Impl.Base;
using CalreRex.Data.Entities.Model;
using BriroDor.EntityFramework.Base;

namespace CalreRex.Data.Entities.Manager.Impl.Harvest.Batch
{
	/// <summary>
	/// Gestionnaire des entêtes de transfert des lots de raisins.
	/// </summary>
	public class GrapesBatchTransferHeaderManager : AbstractManager<ptslote, uint>, IGrapesBatchTransferHeaderManager
	{
		/// <summary>
		/// Extrait la clé primaire d'un entête de transfert.
		/// </summary>
		/// <param name="obj">Objet duquel on extrait la clé</param>
		/// <returns>Valeur de la clé primaire de l'objet passé en paramètre</returns>
        public override uint GetKey(ptslote obj) => obj?.NUMENR_XX ?? 0;
    }
}
