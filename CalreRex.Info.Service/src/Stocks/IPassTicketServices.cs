using CalreRex.Info.Model.Stocks;
using Id.Service.Base;

namespace CalreRex.Info.Service.Stocks
{
    /// <summary>
    /// Service de gestion des reprises
    /// </summary>
    public interface IPassTicketServices : IService
    {
        /// <summary>
        /// Interroge les reprises.
        /// </summary>
        /// <returns>Les reprises.</returns>
        Task<IList<PassTicketInfo>> GetAll();

        /// <summary>
        /// Interroge une reprise.  
        /// </summary>
        /// <param name="idt">L'identifiant de la reprise.</param>
        /// <returns>La reprise.</returns>
        Task<PassTicketInfo?> Get(string idt);

        /// <summary>
        /// Créé une reprise.  
        /// </summary>
        /// <param name="reprise">Les informations de la reprise.</param>
        /// <returns>La reprise créé.</returns>
        Task<PassTicketInfo> Create(PassTicketHeaderInfo reprise);

        /// <summary>
        /// Supprime une reprise.
        /// </summary>
        /// <param name="idt">L'identifiant de la reprise.</param>
        Task Delete(string idt);

        /// <summary>
        /// Met à jour une reprise.
        /// </summary>
        /// <param name="idt">L'identifiant de la reprise à modifier.</param>
        /// <param name="model">Les informations à mettre à jour.</param>
        /// <returns>La reprise mise à jour.</returns>
        Task<PassTicketInfo> Update(string idt, UpdatePassTicketModel model);

        /// <summary>
        /// Envoyer une fiche de contrôle.  
        /// </summary>
        /// <param name="bon">Les informations de la fiche de contrôle.</param>
        /// <returns>L'identifiant de la pièce reprise créée.</returns>
        Task<string> SubmitPiece(PassTicketBillInfo bon);

        /// <summary>
        /// Supprimer une reprise.
        /// </summary>
        /// <param name="idtGroupe">L'identifiant de la reprise.</param>
        /// <param name="idtType">Le type de l'identifiant.</param>
        Task DeletePiece(string idtGroupe, PassTicketIdentifierType idtType = PassTicketIdentifierType.Group);

        /// <summary>
        /// Supprimer une reprise
        /// </summary>
        /// <param name="idt">Les informations nécessaires à la suppression.</param>
        Task DeletePieceWithIdentifier(PassTicketIdentifier idt);
    }
}
