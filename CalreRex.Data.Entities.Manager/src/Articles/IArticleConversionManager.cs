using CalreRex.Data.Entities.Model;
using BriroDor.Base;
using System.Threading.Tasks;

namespace CalreRex.Data.Entities.Manager.Articles
{
    /// <summary>
    /// Interface pour lire et modifier des lignes de conversion des articles <see cref="partcnv"/>
    /// </summary>
    public interface IArticleConversionManager : IManager<partcnv, uint>
    {
        /// <summary>
        /// Charge les paramètres de conversion d'un article
        /// </summary>
        /// <param name="dal">source de données</param>
        /// <param name="src">article source</param>
        /// <param name="dst">article destination</param>
        /// <returns>Les paramètres de conversion de l'article</returns>
        Task<ArticleConversionParameter> GetConversionParameters(ILanteNiaDal dal, string src, string dst);

    }
}
