using CalreRex.Info.Model.Messaging;
using Id.Service.Base;

namespace CalreRex.Info.Service.Messaging
{
    /// <summary>
    /// Service de gestion des messages envoyés aux utilisateurs
    /// </summary>
    public interface IMessageServices : IService
    {
        /// <summary>
        /// Interroge les messages.
        /// </summary>
        /// <param name="withExpired">Indique si on souhaite récupérer les messages expirés.</param>
        /// <returns>Les messages.</returns>
        Task<IList<MessageInfo>> GetAll(bool withExpired = false);

        /// <summary>
        /// Interroge un message.
        /// </summary>
        /// <param name="id">Identifiant du message.</param>
        /// <returns>Le message.</returns>
        Task<MessageInfo?> Get(string id);

        /// <summary>
        /// Interroge le statut du message.
        /// </summary>
        /// <param name="id">Identifiant du message.</param>
        /// <returns>Le statut du message.</returns>
        Task<IList<AcknowledgmentReceiptMessageInfo>> GetMessageStatus(string id);

        /// <summary>
        /// Interroge les messages de l'utilisateur.
        /// </summary>
        /// <param name="withExpired">Indique si on souhaite récupérer les messages expirés.</param>
        /// <returns>Les messages.</returns>
        Task<IList<MessageInfo>> GetUserMessages(bool withExpired = false);
    }
}
