using CalreRex.Info.Model.Harvest;
using Id.Service.Base;
using System.Threading.Tasks;
using System.Collections.Generic;
using SystemTextJsonPatch;

namespace CalreRex.Info.Service.Harvest
{
    /// <summary>
    /// Interface de récupération ou création des lots de vendanges.
    /// </summary>
    public interface IGrapeBatchServices : IService
    {
        /// <summary>
        /// Retourne la liste des lots selon une année et un centre.
        /// </summary>
        /// <param name="annee">Année de recherche.</param>
        /// <param name="centre">Centre dans lequel les lots ont été pesés.</param>
        /// <param name="withDetails">Spécifie si il faut réccupérer le détail du lot.</param>
        /// <returns></returns>
        Task<IList<GrapeBatchInfo>> GetAll(string annee, string centre, bool withDetails = false);
        /// <summary>
        /// Searches grape batches by the criteria in the model, unlike GetAll, which is limited to
        /// one year and one centre. A batch is identified by the triple year, centre and number,
        /// which Get, Update and Patch all take. Use Update (PUT) only with a complete batch, since
        /// any field left out is written as null. Use Patch to change a subset of fields, for
        /// example when saving a draft.
        /// </summary>
        Task<IList<GrapeBatchInfo>> Find(GrapeBatchFindModel model);


        /// <summary>
        /// Retourne un lot de vendanges à partir d'un identifiant lot, remplis le lot antecedent s'il est existant.
        /// </summary>
        /// <param name="annee">Année de recherche.</param>
        /// <param name="centre">Centre dans lequel le lot à été pesé.</param>
        /// <param name="numero">Numero du lot</param>
        /// <param name="withDetails">Spécifie si il faut réccupérer le détail du lot.</param>
        /// <returns></returns>
        Task<GrapeBatchInfo> Get(string annee, string centre, string numero, bool withDetails = false);


        /// <summary>
        /// Crée un lot de vendanges à la place du lot passé en argument.
        /// </summary>
        /// <param name="lot">Lot à créer.</param>
        /// <returns></returns>
        Task<GrapeBatchInfo> Create(GrapeBatchInfo lot);


        /// <summary>
        /// Met à jour un lot de vendange (commit complet).
        /// Attention: Tous les champs doivent être fournis sinon c'est comme si on les mettait à null!!!!
        /// Cette méthode ne doit pas être utilisé pour envoyer un lot en mode brouillon, on s'autorise à ne
        /// pas renseigner beaucoup d'information pour ce mode. Pour le brouillon, il faut utiliser un PATCH.
        /// Si néanmoins, l'application présente tous les champs de modification du lot dans la pop-up, il est
        /// judicieux d'utiliser le PUT pour le cas du mode brouillon.
        /// </summary>
        /// <param name="annee">Année de recherche.</param>
        /// <param name="centre">Centre dans lequel le lot à été pesé.</param>
        /// <param name="numero">Numero du lot</param>
        /// <param name="lot">Objet client du lot a modifier.</param>
        /// <returns></returns>
        System.Threading.Tasks.Task Update(string annee, string centre, string numero, GrapeBatchInfo lot);


        /// <summary>
        /// Modification partielle d'un lot
        /// Utilisation d'un PATCH qui permet de ne modifier qu'un sous ensemble des champs d'un lot
        /// ATTENTION: Mettre à jour les champs avec précaution, des règles non respectées peuvent faire planter le serveur!!
        /// </summary>
        /// <param name="annee">Année de recherche.</param>
        /// <param name="centre">Centre dans lequel le lot à été pesé.</param>
        /// <param name="numero">Numero du lot</param>
        /// <param name="patch">Ensemble des champs à modifier et des opérations à effectuer.</param>
        /// <returns></returns>
        Task Patch(string annee, string centre, string numero, JsonPatchDocument<GrapeBatchInfo> patch);

        /// <summary>
        /// Met à jour les informations de la livraison du lot si passage à "paye".
        /// </summary>
        /// <param name="model">Informations du lot.</param>
        /// <returns></returns>
        Task UpdateDeliveryInformations(UpdateDeliveryInformationsModel model);
    }
}
