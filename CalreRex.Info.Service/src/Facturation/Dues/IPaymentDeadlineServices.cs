using CalreRex.Info.Model.Facturation.Dues;
using Id.Service.Base;
using System.Threading.Tasks;
using System.Collections.Generic;

namespace CalreRex.Info.Service.Facturation.Dues
{
    /// <summary>
    /// Gestion des Délais de paiement.
    /// </summary>
    public interface IPaymentDeadlineServices : IService
    {
        /// <summary>
        /// Récupère la liste de tous les délais de paiement.
        /// </summary>
        /// <param name="company">Identifiant de la société.</param>
        /// <param name="options">Options d'affichage de la liste.</param>
        /// <returns>Liste des délais de paiement.</returns>
        Task<IList<PaymentDeadlineInfo>> GetAll(string company, SimplePaymentDeadlineFindModel options);

        /// <summary>
        /// Renvoie le détail d'un délai de paiement.
        /// </summary>
        /// <param name="company">Identifiant de la société </param>
        /// <param name="id">Identifiant du délai de paiement.</param>
        /// <returns>Informations détaillées du délai de paiement.</returns>
        Task<PaymentDeadlineInfo> Get(string company, string id);

        /// <summary>
        /// Recherche des délais de paiement selon différents filtres.
        /// </summary>
        /// <param name="model">Filtres de recherche.</param>
        /// <returns>Liste des délais de paiement correspondant aux filtres.</returns>
        Task<IList<PaymentDeadlineInfo>> Find(PaymentDeadlineFindModel model);

        /// <summary>
        /// Récupère la liste de tous les instantannés des délais de paiement.
        /// </summary>
        /// <param name="company">Identifiant de la société.</param>
        /// <param name="options">Options d'affichage de la liste.</param>
        /// <returns>Liste des instantannés des délais de paiement.</returns>
        Task<IList<PaymentDeadlineSnapshotInfo>> GetAllSnapshots(string company, SimplePaymentDeadlineFindModel options);

        /// <summary>
        /// Renvoie le détail d'un instantannés de délai de paiement.
        /// </summary>
        /// <param name="company">Identifiant de la société </param>
        /// <param name="id">Identifiant du délai de paiement.</param>
        /// <returns>Informations détaillées du délai de paiement.</returns>
        Task<PaymentDeadlineSnapshotInfo> GetSnapshot(string company, string id);

        /// <summary>
        /// Recherche des instantannés de délais de paiement selon différents filtres.
        /// </summary>
        /// <param name="model">Filtres de recherche.</param>
        /// <returns>Liste des instantannés de délais de paiement correspondant aux filtres.</returns>
        Task<IList<PaymentDeadlineSnapshotInfo>> FindSnapshots(PaymentDeadlineFindModel model);
    }
}
