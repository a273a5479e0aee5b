using CalreRex.Info.Model.Harvest;
using Id.Service.Base;

namespace CalreRex.Info.Service.Harvest
{
    /// <summary>
    /// Service de gestion des droits de destinataire
    /// </summary>
    public interface IRecipientDutiesServices : IService
    {
        /// <summary>
        /// Interroge les droits de destinataire
        /// </summary>
        /// <param name="model">Modèle d'interrogation.</param>
        /// <returns>Les droits de destinataire.</returns>
        Task<IList<RecipientDutiesInfo>> FindDroitsDestinataires(FindDroitsDestinataireModel model);

        /// <summary>
        /// Interroge les droits de destinataire
        /// </summary>
        /// <param name="annee">Année visée.</param>
        /// <param name="id">Identifiant visé.</param>
        /// <returns>Les droits de destinataire.</returns>
        Task<IList<RecipientDutiesInfo>> GetDroitsDestinataire(string annee, string id);

        /// <summary>
        /// Interroge les droits de livreurs
        /// </summary>
        /// <param name="annee">Année visée.</param>
        /// <param name="id">Identifiant visé.</param>
        /// <returns>Les droits de destinataire.</returns>
        Task<IList<RecipientDutiesInfo>> GetDroitsLivreur(string annee, string id);
    }
}
