using System.Threading.Tasks;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc;
using CalreRex.Info.Model.Facturation.Deposit;
using Id.Service.Base;

namespace CalreRex.Info.Service.Facturation.Payment
{
    /// <summary>
    /// Interface de récupération des appels de fonds.
    /// </summary>
    public interface IDepositServices : IService
    {
        /// <summary>
        /// Récupération de tous les appels de fonds voir un seul appel de fonds de la société.
        /// </summary>
        /// <param name="societe">Identifiant de la société.</param>
        /// <param name="id">Identifiant de l'appel de fonds.</param>
        /// <param name="details">False pour récupérer tous les appels de fonds sinon recupération seulement de la ligne info et nombre d'identifiant.</param>
        /// <returns>Liste de tous les appels de fonds.</returns>   
        Task<IList<DepositSnapshotInfo>> GetAllDeposits(string societe, bool details = false);
        /// <summary>
        /// Returns a single deposit call of the company, identified by id. The details flag has the
        /// same meaning as in GetAllDeposits.
        /// </summary>
        Task<DepositSnapshotInfo> GetDeposit(string societe, string id, bool details = false);


        /// <summary>
        /// Récupération d'avis d'appel de fonds dans une société.
        /// </summary>
        /// <param name="societe">Identifiant de la société.</param>
        /// <param name="tiers">Identifiant du tiers.</param>
        /// <returns>Liste de tous les avis d'appel de fonds.</returns>   
        Task<IList<DueDateNoticeInfo>> GetAllDueDateNotices(string societe, string tiers = null);
        /// <summary>
        /// Returns one due date notice. Unlike GetAllDueDateNotices, the third party is required
        /// here, so a notice is identified by company, third party and id.
        /// </summary>
        Task<DueDateNoticeInfo> GetDueDateNotice(string societe, string tiers, string id);



        /// <summary>
        /// Récupère le PDF de l'avis d'appel de fonds pour un identifiant avec un type de document.
        /// </summary>
        /// <param name="id">Identifiant de l'avis ou de l'appel de fonds.</param>
        /// <param name="type">Type de document.</param>
        /// <returns>Document de la facture.</returns>
        Task<IActionResult> GetNoticeDocument(string societe, string tiers, string id, string type);
    }
}
