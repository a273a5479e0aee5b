using System.Threading.Tasks;
using CalreRex.Info.Model.Facturation.Attestation;
using Id.Service.Base;
using Microsoft.AspNetCore.Mvc;
using System.Collections.Generic;

namespace CalreRex.Info.Service.Facturation.Attestation
{
    /// <summary>
    /// Gestion des attestations.
    /// </summary>
    public interface IAttestationServices : IService
    {
        /// <summary>
        /// Récupération du document de l'attestation.
        /// </summary>
        /// <param name="societe">Code de la société facturante.</param>
        /// <param name="type">Type de l'attestation.</param> 
        /// <param name="annee">Année d'émission de l'attestation.</param>
        /// <param name="tiers">Tiers pour lequel l'attestation doit être émise.</param>
        /// <returns>Le document de l'attestation.</returns>
        Task<IActionResult> GetDocument(string societe, string type, string annee, string tiers);

        /// <summary>
        /// Récupération des informations des attestations générées.
        /// </summary>
        /// <param name="societe">Code de la société facturante.</param>
        /// <param name="type">Type de l'attestation.</param> 
        /// <param name="annee">Année d'émission de l'attestation.</param>
        /// <returns>Liste des informations des attestations.</returns>
        Task<IList<AttestationDocumentInfo>> GetDocumentInformations(string societe, string type, string annee = null);
    }
}
