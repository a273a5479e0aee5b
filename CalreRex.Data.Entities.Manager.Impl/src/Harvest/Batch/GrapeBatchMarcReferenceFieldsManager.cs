using CalreRex.Data.Entities.Manager.Base;
using CalreRex.Data.Entities.Manager.Harvest.Batch;
using CalreRex.Data.Entities.Manager.Impl.Base;
using CalreRex.Data.Entities.Model;
using BriroDor.EntityFramework.Base;

namespace CalreRex.Data.Entities.Manager.Impl.Harvest.Batch
{
    /// <summary>
	/// Gestionnaire des champs complémentaires préférences marcs.
	/// </summary>
	public class GrapeBatchMarcReferenceFieldsManager : AbstractManager<preflmd, uint>, IGrapeBatchMarcReferenceFieldsManager
    {
        /// <summary>
		/// Extrait la clé primaire d'un champ complémentaire de préférence marc.
		/// </summary>
		/// <param name="obj">Objet duquel on extrait la clé</param>
		/// <returns>Valeur de la clé primaire de l'objet passé en paramètre</returns>
        public override uint GetKey(preflmd obj) => obj?.NUMENR_XX ?? 0;
    }
}
