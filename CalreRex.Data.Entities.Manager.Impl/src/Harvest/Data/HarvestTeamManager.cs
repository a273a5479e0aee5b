using CalreRex.Data.Entities.Manager.Base;
using CalreRex.Data.Entities.Manager.Impl.Base;
using CalreRex.Data.Entities.Manager.Harvest.Data;
using CalreRex.Data.Entities.Model;
using BriroDor.EntityFramework.Base;

namespace CalreRex.Data.Entities.Manager.Impl.Harvest.Data
{
    /// <summary>
    /// Gestionnaire des équipes livreurs de récolte.
    /// </summary>
    public class HarvestTeamManager : AbstractManager<pequipe, uint>, IHarvestTeamManager
    {
        /// <summary>
		/// Extrait la clé primaire d'une équipe.
		/// </summary>
		/// <param name="obj">Objet duquel on extrait la clé</param>
		/// <returns>Valeur de la clé primaire de l'objet passé en paramètre</returns>
        public override uint GetKey(pequipe obj) => obj?.NUMENR_XX ?? 0;
    }
}
