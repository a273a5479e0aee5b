using CalreRex.Data.Entities.Manager.Base;
using CalreRex.Data.Entities.Manager.Harvest.Batch;
using CalreRex.Data.Entities.Manager.Impl.Base;
using CalreRex.Data.Entities.Model;
using BriroDor.EntityFramework.Base;

namespace CalreRex.Data.Entities.Manager.Impl.Harvest.Batch
{
	/// <summary>
	/// Gestionnaire des destinataires des lots de raisins.
	/// </summary>
	public class GrapesBatchRecipientManager : AbstractManager<pbplotd, uint>, IGrapesBatchRecipientManager
	{
		/// <summary>
		/// Extrait la clé primaire d'un destinataire de lot.
		/// </summary>
		/// <param name="obj">Objet duquel on extrait la clé</param>
		/// <returns>Valeur de la clé primaire de l'objet passé en paramètre</returns>
        public override uint GetKey(pbplotd obj) => obj?.NUMENR_XX ?? 0;
    }
}
