using CalreRex.Info.Model.Articles;
using Id.Service.Base;
using System.Threading.Tasks;
using System.Collections.Generic;

namespace CalreRex.Info.Service.Articles
{
    /// <summary>
    /// Articles and their unit conversions. Passing null for source or destination removes that
    /// filter.
    /// </summary>
    public interface IArticleServices : IService
    {
        /// <summary>
        /// Renvoie la liste des articles.
        /// </summary>
        /// <returns>Liste des articles.</returns>
        Task<List<ArticleInfo>> GetAll();

        /// <summary>
        /// Renvoie la fiche d'un article.
        /// </summary>
        /// <param name="id">Identifiant de l'article.</param>
        /// <returns>Fiche article.</returns>
        Task<ArticleInfo> Get(string id);

        /// <summary>
        /// Renvoie les informations de conversion des articles avec les filtres fournis.
        /// </summary>
        /// <param name="source">Filtre sur l'unité source (facultatif).</param>
        /// <param name="destination">Filtre sur l'unité destination (facultatif).</param>
        /// <returns>List des informations de conversion d'un article</returns>
        Task<IList<ConversionArticleInfo>> GetConversion(string source = null, string destination = null);
    }
}
