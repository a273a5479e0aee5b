using CalreRex.Info.Model.Harvest;
using Id.Service.Base;
using System.Threading.Tasks;
using System.Collections.Generic;

namespace CalreRex.Info.Service.Harvest
{
    /// <summary>
    /// Interface de récupération ou création des transferts.
    /// </summary>
    public interface IGrapeBatchTransferServices : IService
    { 
        /// <summary>
        /// Retourne la liste des transfers selon une année et un centre.
        /// </summary>
        /// <param name="annee">Année de recherche.</param>
        /// <param name="centre">Centre dans lequel les lots ont été pesés.</param>
        /// <param name="withDetails">Spécifie si il faut réccupérer le détail des transferts.</param>
        /// <returns></returns>
        Task<IList<BatchTransferInfo>> GetAll(string annee, string centre, bool withDetails = false);


        /// <summary>
        /// Retourne un transfer dont on donne l'identifiant ou null s'il n'est pas trouvé.
        /// </summary>
        /// <param name="annee">Année de recherche.</param>
        /// <param name="centre">Centre dans lequel le transfer à été créé.</param>
        /// <param name="numero">Numero du transfer.</param>
        /// <param name="withDetails">Spécifie si il faut réccupérer le détail du transfert.</param>
        /// <returns></returns>
        Task<BatchTransferInfo> Get(string annee, string centre, string numero, bool withDetails = false);
        

        /// <summary>
        /// Transfére un ou plusieurs lots dans un autre centre.
        /// </summary>
        /// <param name="transfer">Informations pour le transfert.</param>
        /// <returns></returns>
        Task<BatchTransferInfo> Transfer(BatchTransferModel transfer);
    }
}
