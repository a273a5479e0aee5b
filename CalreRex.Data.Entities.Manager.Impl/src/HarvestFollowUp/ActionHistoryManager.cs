using CalreRex.Data.Entities.Manager.Impl.Base;
using CalreRex.Data.Entities.Model;
using System;
using CalreRex.Data.Entities.Manager.Base;
using CalreRex.Data.Entities.Manager.HarvestFollowUp;
using CalreRex.Data.Base.Manager.Impl;
using BriroDor.EntityFramework.Base;

namespace CalreRex.Data.Entities.Manager.Impl.HarvestFollowUp
{
    /// <summary>
    /// Gestionnaire des historiques des actions.
    /// </summary>
    public class ActionHistoryManager : AbstractManager<phislot, uint>, IActionHistoryManager
    {
        /// <summary>
        /// Extrait la clé primaire d'un Action Historique.
        /// </summary>
        /// <param name="obj">Objet duquel on extrait la clé</param>
        /// <returns>Valeur de la clé primaire de l'objet passé en paramètre</returns>
        public override uint GetKey(phislot obj) => obj?.NUMENR_XX ?? 0;

        /// <summary>
        /// Newest actions come first, sorting by the instant field in descending order.
        /// </summary>
        protected override string GetDefaultOrder() => $"it.{PhislotFields.INSTAN_XX} desc";
    }
}
