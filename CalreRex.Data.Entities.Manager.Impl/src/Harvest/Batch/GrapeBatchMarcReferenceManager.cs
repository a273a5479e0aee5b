using CalreRex.Data.Entities.Manager.Base;
using CalreRex.Data.Entities.Manager.Harvest.Batch;
using CalreRex.Data.Entities.Manager.Impl.Base;
using CalreRex.Data.Entities.Model;
using BriroDor.EntityFramework.Base;

namespace CalreRex.Data.Entities.Manager.Impl.Harvest.Batch
{
    /// <summary>
    /// Gestionnaire des préférences marcs.
    /// </summary>
    public class GrapeBatchMarcReferenceManager : AbstractManager<preflme, uint>, IGrapeBatchMarcReferenceManager
    {
        /// <summary>
        /// Extrait la clé primaire d'une préférence marc.
        /// </summary>
        /// <param name="obj">Objet duquel on extrait la clé</param>
        /// <returns>Valeur de la clé primaire de l'objet passé en paramètre</returns>
        public override uint GetKey(preflme obj) => obj?.NUMENR_XX ?? 0;
    }
}
