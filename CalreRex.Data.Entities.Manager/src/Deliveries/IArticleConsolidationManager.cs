using CalreRex.Data.Entities.Model;
using BriroDor.Base;
using System.Threading.Tasks;

namespace CalreRex.Data.Entities.Manager.Deliveries
{
    /// <summary>
    /// Interface pour lire et modifier des options de consolidation des apports <see cref="pappoar">
    /// </summary>
    public interface IArticleConsolidationManager : IManager<pappoar, uint>
    {
        /// <summary>
        /// Obtient les informations de l'article par défaut de la société.
        /// </summary>
        /// <param name="dal">source de données.</param>
        /// <returns>Informations de l'article par défaut de la société.</returns>
        Task<particl> GetDefaultArticle(ILanteNiaDal dal);
    }
}
